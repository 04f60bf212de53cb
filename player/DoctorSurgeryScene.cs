// The doctor game's surgery scene, in canvas pixels: the tools come one by one to the tray
// on the right (their pivot is their tip); the targets that they meet lie on the wound in the middle.
using System;
using UnityEngine;
using UnityEngine.UI;
using static Build;

static partial class DoctorScenes
{
	/// <summary>
	/// Fills one canvas for a surgeryScene script. The tools are built in the order the wound is
	/// treated, each tool with the targets it meets. Every tool except the marker starts inactive
	/// at the tray's point (1100, 400).
	/// </summary>
	static void SurgeryScene()
	{
		var canvas = Canvas();
		var s = Obj("SurgeryScene").Add<surgeryScene>();
		s.myCanvas = canvas.GetComponent<Canvas>();
		// This object sits at x 1500, to the right of the tray at 1100.
		s.toolOutPosition = Obj("toolOutPosition", 1500, 360, canvas, ui: true);
		s.tray = Image("tray", 1100, 400, canvas);

		GameObject Animated(string name, float x, float y, bool active = false, GameObject parent = null)
		{
			// Passing no parent puts the object on the canvas.
			var go = Image(name, x, y, parent ?? canvas, active);
			go.Add<Animator>();
			return go;
		}
		// a tool on the tray: its button starts the drag; its tip, tagged as its targets want, is at its pivot
		GameObject Tool(string name, Action pressed, string tip = null, bool active = false)
		{
			var tool = Button(name, 1100, 400, canvas, active, pressed);
			tool.Add<Animator>();
			// The tip is a 10 by 10 box at local (0, 0), the tool's pivot. A tool built without a
			// tip name gets no tip child.
			if (tip != null) Box2D(Obj(name + "Tip", 0, 0, tool, ui: true), 10, 10).gameObject.tag = tip;
			return tool;
		}
		// a row of targets (inactive until the script shows them): x0, x0 + dx, ... on the line y
		GameObject Row(string name, string item, int count, float x0, float dx, float y, float size, Action<GameObject> add)
		{
			// The row holder is an inactive RectTransform at the canvas origin, so its targets
			// stay hidden until the holder is shown.
			var row = Obj(name, 0, 0, canvas, false, true);
			for (int i = 0; i < count; i++)
			{
				// For the marker lines (count 5, x0 480, dx 80), the targets lie at x 480, 560,
				// 640, 720 and 800 on y 360.
				var target = Image(item + (i + 1), x0 + dx * i, y, row);
				Box2D(target, size, size);
				add(target);
			}
			return row;
		}
		void Joiner(GameObject go, GameObject target)
		{
			// Only a joiner with a target gets a 40 by 40 trigger. A null target adds the script
			// alone.
			if (target != null) Box2D(go, 40, 40, true);
			var joiner = go.Add<BoneJoinerCollider>();
			(joiner.surgerySceneObjects, joiner.CollisionObject) = (s, target);
		}

		// The marker is the only tool built active.
		s.marker = Tool("marker", s.markerPressed, "tip", true);
		s.markerLines = Row("markerLines", "markerLine", 5, 480, 80, 360, 40, t =>
		{
			t.Add<Animator>();
			t.Add<MarkerColider>().surgerySceneObjects = s;
			Image("drawnLine", 0, 0, t, false);
		});

		s.tongs = Tool("tongs", s.tongsPressed);
		// The cotton holder is a child of the tongs at their pivot. Its image is hidden, but its
		// trigger and tongsColider still go with the tongs.
		s.dipCotton = Image("cottonHolder", 0, 0, s.tongs);
		s.dipCotton.GetComponent<Image>().enabled = false;
		s.dipCotton.Add<AudioSource>();
		Box2D(s.dipCotton, 40, 40, true);
		var holder = s.dipCotton.Add<tongsColider>();
		(holder.surgerySceneObjects, holder.yellowCotton, holder.rechargeRate) = (s, new UnityEngine.Sprite(), 0.02f);
		s.cotton = Animated("cotton", 950, 120);
		Box2D(s.cotton, 40, 40);
		s.bowl = Image("bowl", 1150, 120, canvas, false);
		// The bowl's box starts disabled.
		Box2D(s.bowl, 80, 80).enabled = false;
		s.liquidOnLine = Image("liquidOnLine", 640, 360, canvas, false);
		// Alpha 0 makes the liquid's image fully transparent while the object is hidden.
		s.liquidOnLine.GetComponent<Image>().color = new Color(1, 1, 1, 0);
		s.liquidOnLine.Add<AudioSource>();
		// This arm object has a 400 by 120 box but is not kept on the script.
		Box2D(Image("liqiodOnArm", 640, 360, canvas), 400, 120);

		s.Scalpel = Tool("Scalpel", s.scalpelPressed, "knifeTip");
		// The four cuts lie at 520 … 760, with hidden images, so only their colliders meet the
		// knife tip.
		s.cutParts = Row("cutParts", "cut", 4, 520, 80, 360, 40, t =>
		{
			t.GetComponent<Image>().enabled = false;
			t.Add<scalpelColider>().surgerySceneObjects = s;
		});
		s.cutParts.Add<AudioSource>();
		s.cutComplete = Image("cutComplete", 640, 360, canvas, false);

		s.bloodSucker = Tool("bloodSucker", s.bloodSuckerPressed, "BloodSTip");
		s.bloodSuckerFilling = Image("bloodSuckerFilling", 0, 60, s.bloodSucker, false);
		// There are six drops, 60 apart, at x 490 … 790. Each drop's FadeOutBlood starts disabled.
		s.bloodDrops = Row("bloodDrops", "drop", 6, 490, 60, 360, 30, t =>
		{
			t.Add<Animator>();
			t.Add<FadeOutBlood>().enabled = false;
			t.Add<BloodSuckerColider>().surgerySceneObjects = s;
		});

		s.woundOpenner = Button("woundOpenner", 640, 460, canvas, false, s.woundOpennerPressed);
		s.woundOpenner.Add<Animator>().Step("OpennerAni", 1, "opennerOpenned");
		s.wound = Animated("wound", 640, 360);
		s.woundRing = Animated("woundRing", 640, 360);
		s.Bones = Obj("Bones", 0, 0, canvas, false, true);
		// Both bones are active, but they sit under the inactive Bones holder, so they appear only
		// with it.
		s.ULBone = Animated("ULBone", 560, 360, true, s.Bones);
		s.URBone = Animated("URBone", 720, 360, true, s.Bones);
		// The pieces lie at x 580, 620, 660 and 700, on y 400, above the wound's line.
		s.BonesPieces = Row("BonesPieces", "piece", 4, 580, 40, 400, 30, t =>
		{
			t.Add<Animator>();
			t.Add<AudioSource>();
			t.Add<grinderCollider>().surgerySceneObjects = s;
		});
		s.Grinder = Tool("Grinder", s.GrinderPressed);
		s.grinderBlade = Obj("grinderBlade", 0, 0, s.Grinder, ui: true);
		// The blade uses the same tag, "tip", as the marker's tip.
		s.grinderBlade.tag = "tip";
		Box2D(s.grinderBlade, 10, 10);
		s.grinderBlade.Add<Animator>();
		s.grinderBlade.Add<AudioSource>();

		s.BoneStraightner = Tool("BoneStraightner", s.BoneStraightnerPressed, "BSTip");
		s.BoneStraightnerPerform = Animated("BoneStraightnerPerform", 640, 360);
		s.BoneStraightnerPerform.Add<AudioSource>();
		// The straighten target is a child of Bones, so it can be met only once Bones is shown.
		var straighten = Image("straightenTarget", 640, 360, s.Bones);
		Box2D(straighten, 40, 40);
		straighten.Add<BSCollision>().surgerySceneObjects = s;

		s.BoneJoinerRightPos = Animated("BoneJoinerRightPos", 720, 300);
		s.BoneJoinerLeftPos = Animated("BoneJoinerLeftPos", 560, 300);
		Box2D(s.BoneJoinerRightPos, 40, 40);
		Box2D(s.BoneJoinerLeftPos, 40, 40);
		s.BoneJoinerRightApply = Image("BoneJoinerRightApply", 720, 300, canvas, false);
		s.BoneJoinerLeftApply = Image("BoneJoinerLeftApply", 560, 300, canvas, false);
		// The right joiner is a pressable tool. The left one is only an animated image at the
		// tray. Both get a BoneJoinerCollider with their own target position.
		s.BoneJoinerRight = Tool("BoneJoinerRight", s.BoneJoinerRightPressed);
		Joiner(s.BoneJoinerRight, s.BoneJoinerRightPos);
		s.BoneJoinerLeft = Animated("BoneJoinerLeft", 1100, 400);
		Joiner(s.BoneJoinerLeft, s.BoneJoinerLeftPos);

		var nutTarget = Image("nutTarget", 640, 440, s.Bones);
		Box2D(nutTarget, 40, 40);
		var nuts = new GameObject[4];
		// The nuts form a 2 by 2 grid. i % 2 picks x 600 or 680, and i / 2 picks y 330 or 390, so
		// nut3 is at (600, 390).
		for (int i = 0; i < 4; i++) nuts[i] = Obj("nut" + (i + 1) + "Pos", 600 + 80 * (i % 2), 330 + 60 * (i / 2), canvas, ui: true);
		(s.nut1Pos, s.nut2Pos, s.nut3Pos, s.nut4Pos) = (nuts[0], nuts[1], nuts[2], nuts[3]);
		s.Rench = Tool("Rench", s.RenchPressed);
		s.Rench.Add<AudioSource>();
		Joiner(s.Rench, nutTarget);

		s.WoundAnimation = Animated("WoundAnimation", 640, 360);
		// This object's Animator starts disabled.
		s.WoundAnimation.GetComponent<Animator>().enabled = false;
		s.NeedlePos = Image("NeedlePos", 640, 280, canvas);
		// The needle's target box starts disabled.
		Box2D(s.NeedlePos, 40, 40).enabled = false;
		s.NeedlePosDown = Obj("NeedlePosDown", 640, 240, canvas, ui: true);
		s.Needle = Tool("Needle", s.NeedlePressed);
		Joiner(s.Needle, s.NeedlePos);
		s.StichingPositions = new GameObject[7];
		// These names are 0-based (StichingPosition0 to StichingPosition6), and x runs 520, 560 …
		// 760 on y 360.
		for (int i = 0; i < 7; i++) s.StichingPositions[i] = Obj("StichingPosition" + i, 520 + 40 * i, 360, canvas, ui: true);
		s.NeedlePerform = Animated("NeedlePerform", 520, 360);
		// The stitch Animator goes from Default back to Default every 2 s, starting disabled.
		var stitching = s.NeedlePerform.GetComponent<Animator>().Step("Default", 2, "Default", "PlayStichSound");
		stitching.enabled = false;
		s.NeedlePerform.Add<AudioSource>();
		Joiner(s.NeedlePerform, null); // takes PlayStichSound from its Animator

		s.balloons = Image("balloons", 640, 600, canvas, false);
		s.nextBtn = Button("nextBtn", 1180, 80, canvas, false, s.changeScene);
		Button("Back", 80, 660, canvas, true, s.PreviousScene);
	}
}
