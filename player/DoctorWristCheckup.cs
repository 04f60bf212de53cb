// The doctor game's wrist check-up, in canvas pixels: checkupController shows the tools in
// turn (thermometer, stethoscope, blood pressure, drip, oxygen, injection); the tools' scripts meet targets.
using UnityEngine;
using static Build;

static partial class DoctorScenes
{
	/// <summary>
	/// Fills one canvas for checkupController with two hidden patients and the check-up tools. Only
	/// the thermometer and the Back button start active.
	/// </summary>
	static void WristCheckup()
	{
		var canvas = Canvas();
		var c = Obj("checkupController").Add<checkupController>();
		c.myCanvas = canvas.GetComponent<Canvas>();
		// Of the tools, only the thermometer is marked pressable here.
		c.thermaPressable = true;
		// Start shows one patient; each has a mouth (tag termaC) for the thermometer and the oxygen mask.
		GameObject Patient(string name)
		{
			var patient = Image(name, 640, 360, canvas, false);
			// The mouth is a child 120 above the patient's centre, so it shows and hides with its
			// patient.
			Box2D(Image("mouth", 0, 120, patient), 80, 40).gameObject.tag = "termaC";
			return patient;
		}
		// Both patients start hidden.
		c.character1 = Patient("character1");
		c.character2 = Patient("character2");
		// An object with an Animator; with a finish state, it gets there 3 s after being enabled.
		GameObject Animated(GameObject go, bool enabled, string finish = null)
		{
			var animator = go.Add<Animator>();
			animator.enabled = enabled;
			if (finish != null) animator.Step("Default", 3, finish);
			return go;
		}
		// Hidden builds an inactive image on the canvas. Target adds a 50 by 50 box to it.
		GameObject Hidden(string name, float x, float y) => Image(name, x, y, canvas, false);
		GameObject Target(string name, float x, float y) => Box2D(Hidden(name, x, y), 50, 50).gameObject;

		// The thermometer is the one active tool. Its Animator runs, and its 40 by 120 box carries
		// thermaColider.
		c.thermaAnimator = Animated(Button("thermaAnimator", 150, 120, canvas, true, c.termaButton), true);
		Box2D(c.thermaAnimator, 40, 120);
		c.thermaAnimator.Add<thermaColider>().checkupSceneObjects = c;
		c.thermaPosition = Obj("thermaPosition", 640, 450, canvas, ui: true);
		// The reading appears at (640, 600), above the thermometer's position at (640, 450).
		c.temprature = Animated(Hidden("temprature", 640, 600), false, "finishThermaAni");

		c.stethoBtn = Button("stethoBtn", 300, 100, canvas, false, c.stethoButton);
		c.stethoWire = Hidden("stethoWire", 300, 100);
		Box2D(c.stethoWire, 50, 50);
		c.stethoWire.Add<stethoColider>().checkupSceneObjects = c;
		c.stethoPosition = Target("stethoPointer", 640, 300);
		c.ecgMachine = Hidden("ecgMachine", 1050, 500);
		c.ecgMachineBack = Hidden("ecgMachineBack", 1050, 500);
		c.ecgCurrent = Animated(Hidden("ecgCurrent", 1050, 500), false, "currentFinish");
		c.ecgCurrent.Add<AudioSource>();

		c.bpBtn = Button("bpBtn", 450, 100, canvas, false, c.bpButton);
		c.bpMachine = Hidden("bpMachine", 1050, 450);
		c.bpNeedle = Animated(Hidden("bpNeedle", 1050, 450), false, "needleAniFinish");
		// The pump is a button whose Animator starts disabled.
		c.bpPump = Animated(Button("bpPump", 950, 250, canvas, false, c.bpPumpButton), false);

		// The drip and oxygen buttons start inactive but with their Animators enabled. Each has
		// its own box and collider script.
		c.dripBtn = Animated(Button("dripBtn", 1150, 120, canvas, false, c.dripButton), true);
		Box2D(c.dripBtn, 50, 80);
		c.dripBtn.Add<dripColider>().checkupSceneObjects = c;
		// The drip's target sits 20 below the point the drip goes to.
		c.dripPointer = Target("dripPointer", 780, 300);
		c.dripPosition = Obj("dripPosition", 780, 320, canvas, ui: true);
		c.dripBottleStand = Hidden("dripBottleStand", 1000, 450);

		c.oxyBtn = Animated(Button("oxyBtn", 1150, 300, canvas, false, c.oxyButton), true);
		Box2D(c.oxyBtn, 60, 60);
		c.oxyBtn.Add<oxyColider>().checkupSceneObjects = c;
		c.oxyPosition = Obj("oxyPosition", 640, 470, canvas, ui: true);
		c.oxyCylinder = Hidden("oxyCylinder", 1000, 400);
		// The needle is a child of the cylinder, so it is seen only when the cylinder is.
		c.CylinderNeedle = Animated(Image("CylinderNeedle", 0, 50, c.oxyCylinder), false);
		c.oxySteam = Animated(Hidden("oxySteam", 640, 500), true, "OxyAniFinish");

		c.injBtn = Button("injBtn", 600, 100, canvas, false, c.injButton);
		// The injection button's Animator starts disabled; its 30 by 100 box carries
		// InjectionColider.
		c.injection = Animated(Button("injection", 900, 250, canvas, false, c.injectionGpTool), false);
		c.injection.Add<AudioSource>();
		Box2D(c.injection, 30, 100);
		c.injection.Add<InjectionColider>().checkupSceneObjects = c;
		c.fluidBottle = Hidden("fluidBottle", 1000, 250);
		c.fluidInBottle = Animated(Hidden("fluidInBottle", 1000, 250), false, "injAniFinish");
		// The object is named injectionPointer but is kept as injPointer.
		c.injPointer = Target("injectionPointer", 540, 300);

		c.balloons = Hidden("balloons", 640, 620);
		c.nextBtn = Button("nextBtn", 1180, 80, canvas, false, c.changeScene);
		Button("Back", 80, 660, canvas, true, c.PreviousScene);
	}
}
