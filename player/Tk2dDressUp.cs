// The tk2d game's dress-up scene: the patient, the shirt, cap and electrode tools with
// their blinking pointers, the x-ray machine, and the Next button that comes in at the end.
using UnityEngine;
using static Build;

static partial class Tk2dScenes
{
	/// <summary>
	/// Builds the dress-up scene around a DressUpScene script. The shirt tool hands on the cap
	/// tool, and the cap tool hands on the electrodes.
	/// </summary>
	static void DressUp()
	{
		Camera();
		var scene = Obj("DressUpScene");
		var script = scene.Add<DressUpScene>();
		script.Loading = Obj("Loading");
		script.Loading.Add<LoadingScreen>();
		// A bar scaled to 0 in x starts with no width.
		Sprite("LoadingBar", parent: script.Loading).transform.localScale = new Vector3(0, 1, 1);
		script.Chracter1 = Sprite("Chracter1");
		script.Chracter2 = Sprite("Chracter2");
		// Both tk2d buttons send their messages to the scene object, which holds DressUpScene.
		Tk2dButton("BackButton", -2.5f, 3.2f, scene, "onbackbuttonclick");
		var next = Tk2dButton("NextButton", 8, -3.6f, scene, "onNextClick");
		// One particle object is shared by the shirt, the cap and both electrodes.
		var particle = Obj("ToolParticle");

		// A tool rests where its OnMouseUp sends it back; its pointer waits, hidden, where the tool goes.
		GameObject Pointer(string name, float x, float y)
		{
			// Every pointer starts inactive, with a 1 by 1 box and a FadeinOut at speed 0.03.
			var go = Sprite(name, x, y, active: false);
			Box(go, 1, 1);
			go.Add<FadeinOut>().Speed = 0.03f;
			return go;
		}
		GameObject Tool(string name, float x, float y, GameObject parent = null)
		{
			var go = Sprite(name, x, y, parent);
			go.Add<Animator>();
			Box(go, 1, 1);
			return go;
		}

		var shirtTool = Tool("ShirtTool", 0, -4.07f);
		var shirt = shirtTool.Add<DragPatientShirt>();
		shirt.Shirt = Sprite("Shirt", active: false);
		shirt.Pointer = Pointer("ShirtPointer", 0, -0.12f);
		shirt.ShirtAfterPick = Sprite("ShirtAfterPick", parent: shirtTool, active: false);
		shirt.ToolParticle = particle;
		// The cap tool starts at x 8, beside the shirt tool.
		shirt.Cap = Tool("CapTool", 8, -4.05f);

		var cap = shirt.Cap.Add<DragPatientCap>();
		cap.Pointer = Pointer("CapPointer", 0, 3.2f);
		cap.Cap1 = Sprite("Cap1", active: false);
		cap.Cap2 = Sprite("Cap2", active: false);
		(cap.Chracter1, cap.Chracter2, cap.Shirt, cap.ToolParticle) = (script.Chracter1, script.Chracter2, shirt.Shirt, particle);
		// The electrodes hang under a parent at x 8, so their local x values of -0.7 and 1.1 put
		// them near x 7.3 and 9.1.
		cap.Electrodes = Obj("Electrodes", 8, 0);

		var one = Tool("Electrode1", -0.7f, -4.4f, cap.Electrodes).Add<DragElectrode1>();
		var two = Tool("Electrode2", 1.1f, -4.4f, cap.Electrodes).Add<DragElectrode2>();
		one.Pointer = Pointer("Electrode1Pointer", 1.75f, -0.868f);
		two.Pointer = Pointer("Electrode2Pointer", 1.94f, -1.94f);
		// These two lines cross-wire the sprites. Each electrode's after-pick sprite is its own
		// child, and the other electrode holds that sprite as ElectrodeAfterPick2.
		one.ElectrodeAfterPick = two.ElectrodeAfterPick2 = Sprite("Electrode1AfterPick", parent: one.gameObject, active: false);
		two.ElectrodeAfterPick = one.ElectrodeAfterPick2 = Sprite("Electrode2AfterPick", parent: two.gameObject, active: false);
		// The background sprite starts fully transparent (alpha 0).
		var background = Sprite("Background", alpha: 0);
		var machine = Obj("Machine", 8, 0);
		var xray = Sprite("Xray", active: false);
		var xrayPointer = Pointer("XrayPointer", 0, 1);
		var balloons = Obj("BaloonParticle", active: false);
		(one.Background, one.Machine, one.Xray, one.XrayPointer, one.NextButton, one.ToolParticle, one.BaloonParticle) = (background, machine, xray, xrayPointer, next, particle, balloons);
		(two.Background, two.Machine, two.Xray, two.XrayPointer, two.NextButton, two.ToolParticle, two.BaloonParticle) = (background, machine, xray, xrayPointer, next, particle, balloons);
	}
}
