// The tk2d game's check-up scene (WristCheckUp): the patient, the loading screen, the caps and
// the tools in turn, thermometer to injection, each waiting off-screen (x 8) until the one before calls it.
using UnityEngine;
using static Build;

static partial class Tk2dScenes
{
	/// <summary>
	/// Builds the tk2d check-up around CheckUpScene. Every tool but the thermometer waits at x 8.
	/// </summary>
	static void WristCheckUp()
	{
		// Away is the x where tools wait. Rest is the thermometer's x. Floor is the y shared by
		// most tools.
		const float Away = 8, Rest = -0.1751425f, Floor = -3.81f;
		// Passing ready as false builds the tool with its box and Animator disabled.
		T Tool<T>(string name, float x, float y, bool ready = true) where T : Component
		{
			var go = Sprite(name, x, y);
			Box(go, 0.6f, 0.6f).enabled = ready;
			go.Add<Animator>().enabled = ready;
			return go.Add<T>();
		}
		// Builds a sprite with a square box, 0.6 wide unless another size is given.
		GameObject Hit(string name, float x, float y, GameObject parent = null, bool active = true, float size = 0.6f)
		{
			var go = Sprite(name, x, y, parent, active);
			Box(go, size, size);
			return go;
		}

		Camera();
		var scene = Obj("CheckUpScene");
		var script = scene.Add<CheckUpScene>();
		script.Chracter1 = Sprite("Chracter1");
		script.Chracter2 = Sprite("Chracter2");
		script.Loading = Sprite("Loading");
		// The bar's x scale of 0 starts it empty.
		Sprite("LoadingBar", parent: script.Loading).transform.localScale = new Vector3(0, 1, 1);
		script.Loading.Add<LoadingScreen>();
		Tk2dButton("Back", -2.5f, 3, scene, "onBackClick");
		var next = Tk2dButton("NextButton", Away, 3, scene, "onNextClick");
		// One pointer, with a 0.4 box, is shared by every tool.
		var pointer = Hit("Pointer", 0, 0, active: false, size: 0.4f);
		var stars = Obj("StarParticle", active: false);
		var particle = Obj("ToolParticle", active: false);
		var effect = Hit("CottonEffect", 1.97f, -1.48f);
		// The cotton effect is transparent and its sound is off.
		effect.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
		effect.Add<AudioSource>().enabled = false;
		var balloons = Sprite("Baloons", 0, 1, active: false);

		var bottle = Hit("InjectionBottle", Away, -2.6f);
		// The cap is a child of the bottle, 0.4 above it, and its message goes to the scene
		// object.
		script.BottleCap = Tk2dButton("BottleCap", 0, 0.4f, scene, "onBottleCapClick", bottle);
		// The injection is not ready, so its box and Animator are off. Its rotation is 270
		// degrees.
		var inj = Tool<DragInjection>("Injection", Away, -3.7f, false);
		inj.transform.localEulerAngles = new Vector3(0, 0, 270);
		inj.gameObject.Add<AudioSource>().enabled = false;
		inj.InjectionCollider = Hit("InjectionCollider", 0, 0, inj.gameObject);
		inj.Pullar = Sprite("Pullar", parent: inj.gameObject);
		inj.Filler = Sprite("Filler", parent: inj.gameObject);
		// A y scale of 0 starts the filler empty.
		inj.Filler.transform.localScale = new Vector3(1, 0, 1);
		(inj.Bottle, inj.Pointer, inj.CottonEffect, inj.Baloons, inj.ToolParticle, inj.NextButton) = (bottle, pointer, effect, balloons, particle, next);
		script.Injection = inj.gameObject;

		var bowl = Hit("Bowl", Away, -2.6f);
		script.DBcap = Tk2dButton("DBcap", 0, 0.4f, scene, "onDBCapClick", bowl);
		var cotton = Hit("Cotton", Away, -2.8f);
		cotton.Add<Animator>().enabled = false;
		// Like the injection, the picker starts not ready.
		var picker = Tool<DragPicker>("Picker", Away, -3.9f, false);
		picker.gameObject.Add<AudioSource>().enabled = false;
		picker.PickerWithCotton = Sprite("PickerWithCotton", parent: picker.gameObject, active: false);
		picker.PickerWithMedic = Sprite("PickerWithMedic", parent: picker.gameObject, active: false);
		(picker.Cotton, picker.Bottle, picker.Pointer, picker.CottonEffect, picker.ToolParticle) = (cotton, bowl, pointer, effect, particle);
		(picker.Injection, picker.InjectionBottle) = (inj.gameObject, bottle);
		script.Picker = picker.gameObject;

		var cylinder = Sprite("OxyCylinder", -2, 1, active: false);
		var oxyNeedle = Obj("OxyNeedle", parent: cylinder);
		oxyNeedle.Add<Animator>().enabled = false;
		var stream = Sprite("OxyStream", -1, 1.5f, active: false);
		stream.Add<AudioSource>().Play();
		// The mask is ready but waits at Away.
		var mask = Tool<DragMask>("Mask", Away, Floor);
		mask.MaskCollider = Hit("MaskCollider", 0, 0, mask.gameObject);
		(mask.OxyCylinder, mask.Pointer, mask.OxyStream, mask.Needle, mask.StarParticle) = (cylinder, pointer, stream, oxyNeedle, stars);
		(mask.Bowl, mask.Picker, mask.Cotton) = (bowl, picker.gameObject, cotton);

		// The drip stand is placed at -Away, which is x -8, on the side opposite the waiting
		// tools.
		var drip = Tool<DragDripPin>("DripPin", Away, Floor);
		drip.pincollider = Hit("pincollider", 0, 0, drip.gameObject);
		(drip.DripStand, drip.Pointer, drip.OxygenMask, drip.StarParticle) = (Sprite("DripStand", -Away, 0.5f), pointer, mask.gameObject, stars);

		var bp = Tool<DragBpMachine>("BpMachine", Away, Floor);
		bp.BpMachine = Sprite("Cuff", 1.92f, -1.38f, active: false);
		// The pump is a child of the inactive cuff and sends ShowBpAnim to the BpMachine tool.
		bp.Pump = Tk2dButton("Pump", -1.76f, -0.49f, bp.gameObject, "ShowBpAnim", bp.BpMachine);
		bp.Pump.Add<AudioSource>().enabled = false;
		bp.Pump.Add<Animator>().enabled = false;
		bp.Needle = Obj("Needle", parent: bp.BpMachine);
		bp.Needle.Add<Animator>().enabled = false;
		(bp.Pointer, bp.dripPin, bp.StarParticle) = (pointer, drip.gameObject, stars);

		// The ECG machine also waits at Away, and its current is a hidden child.
		var ecg = Sprite("EcgMachine", Away, 1);
		var current = Sprite("Current", parent: ecg, active: false);
		current.Add<Animator>();
		current.Add<AudioSource>().Play();
		var stetho = Tool<DragStetho>("Stethoscope", Away, Floor);
		stetho.StethoAfterPick = Hit("StethoAfterPick", 0, 0, stetho.gameObject, false);
		(stetho.EcgMachine, stetho.BpMachine, stetho.Current, stetho.Pointer, stetho.StarParticle) = (ecg, bp.gameObject, current, pointer, stars);

		// Each tool is handed the next one in turn: thermometer, then stethoscope, BpMachine,
		// DripPin, Mask, Picker and Injection. The tools are built in reverse order so that each
		// reference already exists. The thermometer is the only tool placed at Rest, and it is
		// rotated 90 degrees.
		var thermo = Tool<DragThermometer>("Thermometer", Rest, Floor);
		thermo.transform.localEulerAngles = new Vector3(0, 0, 90);
		thermo.ThermoCollider = Hit("ThermoCollider", 0, 0, thermo.gameObject);
		thermo.ThermoAnim = Sprite("ThermoAnim", parent: thermo.gameObject, active: false);
		(thermo.Pointer, thermo.StethoScop, thermo.StarParticle) = (pointer, stetho.gameObject, stars);
	}
}
