// The tk2d game's surgery scene (SurgeryScene), built in code: the marks, cuts, drops and bones on the
// arm, and the tools from marker to bandage, each waiting off-screen until the one before brings it in.
using System;
using UnityEngine;
using static Build;

static partial class Tk2dScenes
{
	static void SurgeryScene()
	{
		// Tools wait out of view at x 8, at the home height -3.81, unless they are given other
		// coordinates.
		const float off = 8, home = -3.81f;
		Camera();
		var surgery = Obj("SurgeryScript");
		var script = surgery.Add<SurgeryScript>();
		script.Loading = Obj("Loading");
		// The loading bar starts with no width.
		Sprite("LoadingBar", parent: script.Loading).transform.localScale = new Vector3(0, 1, 1);
		script.Loading.Add<LoadingScreen>();
		Tk2dButton("Back", -2.4f, 4, surgery, "onBackClick");
		// One inactive star is shared by every tool.
		var star = Obj("StarParticle", 0, 2, active: false);

		// a mark that a tool meets, a bare collider, a row of marks, a sound off until a script turns it on
		GameObject Spot(string name, float x, float y, GameObject parent = null, bool active = true)
		{
			var spot = Sprite(name, x, y, parent, active);
			Box(spot, 0.3f, 0.3f);
			return spot;
		}
		GameObject Tip(string name, float x, float y, GameObject parent) => Box(Obj(name, x, y, parent), 0.3f, 0.3f).gameObject;
		// The active flag belongs to the row itself, so a hidden row hides all its children. The
		// child callback gets each index from 0, together with the row to use as parent.
		GameObject Row(string name, int count, bool active, Action<int, GameObject> child)
		{
			var row = Obj(name, active: active);
			for (int i = 0; i < count; i++) child(i, row);
			return row;
		}
		GameObject Sound(GameObject go)
		{
			go.Add<AudioSource>().enabled = false;
			return go;
		}
		// a tool: waits off-screen at its home height, with its hint Animator, sound and collider
		T Tool<T>(string name, float x = off, float y = home, float size = 0.3f) where T : Component
		{
			// T is added last, after the sprite, sound, Animator and box, and it is what the tool
			// variable holds.
			var go = Sound(Sprite(name, x, y));
			go.Add<Animator>();
			Box(go, size, size);
			return go.Add<T>();
		}

		// the arm: the skin to clean, the marker's dots and lines, the cuts, the drops, the wound and bones
		var skin = Sound(Sprite("CottonEffect", -0.3f, 2, alpha: 0));
		// Centred at (-0.3, 2), this box spans y 0.2 to 3.8, which covers every dot, cut and drop
		// below.
		Box(skin, 1.2f, 3.6f);
		// Dots and lines share the heights 0.6 + 0.7i: 0.6, 1.3, 2, 2.7 and 3.4.
		var pointers = Row("Pointers", 5, false, (i, row) => Spot("Dot" + (i + 1), -0.3f, 0.6f + 0.7f * i, row));
		var lines = Row("MarkerLines", 5, true, (i, row) => Sprite("Line" + (i + 1), -0.3f, 0.6f + 0.7f * i, row, false));
		var cuts = Row("Wounds", 4, true, (i, row) =>
		{
			// Each cut sits 0.35 above dot i, halfway to the next dot. For example, Cut1 is at
			// 0.95, between 0.6 and 1.3. It stays invisible until its renderer is turned on.
			var cut = Sound(Spot("Cut" + (i + 1), -0.3f, 0.95f + 0.7f * i, row));
			cut.GetComponent<MeshRenderer>().enabled = false;
		});
		var drops = Row("BloodDrops", 6, false, (i, row) =>
		{
			// Drops alternate between two columns and climb by pairs, with i / 2 as integer
			// division. So Drop1 is at (-0.64, 1.05), Drop2 at (0.06, 1.35), Drop3 at (-0.64,
			// 2.05), and so on up to Drop6 at (0.06, 3.35).
			var drop = Sound(Spot("Drop" + (i + 1), i % 2 == 0 ? -0.64f : 0.06f, 1.05f + 0.3f * (i % 2) + i / 2, row));
			Sprite("Blood" + (i + 1), parent: drop);
		});
		var wound = Sprite("Wound", -0.3f, 2, active: false);
		var woundLines = Sprite("WoundLines", -0.3f, 2, active: false);
		var bones = Obj("Bones", active: false);
		var left = Sprite("LeftBone", -0.11f, 1.85f, bones);
		var right = Sprite("RightBone", -0.74f, 1.85f, bones);
		// The bones lean 20° each way, since 340 is -20.
		left.transform.localEulerAngles = new Vector3(0, 0, 20);
		right.transform.localEulerAngles = new Vector3(0, 0, 340);
		// Pieces 1 and 2 lie on the bone at x -0.74, and pieces 3 and 4 on the bone at x -0.11,
		// each at y 1.5 or 2.2.
		var pieces = Row("BonePieces", 4, false, (i, row) => Spot("BonePiece" + (i + 1), i < 2 ? -0.74f : -0.11f, i % 2 == 0 ? 1.5f : 2.2f, row));
		var joiners = Obj("Joiners");
		var join1 = Sprite("Bjoin1", -0.13f, 1.79f, joiners, false);
		var join2 = Sprite("Bjoin2", -0.67f, 1.79f, joiners, false);

		// the tools, last first: each brings in the next (MoveTo x 0 unless the script names another x)
		var bandage = Tool<DragBandage>("Bandage");
		// The wrap starts with no height. Its pointer and collider share its point, (0.43, 3.43).
		bandage.Bandage = Sprite("BandageWrap", 0.43f, 3.43f);
		bandage.Bandage.transform.localScale = new Vector3(1, 0, 1);
		(bandage.Pointer, bandage.BandageCollider, bandage.NextButton, bandage.Baloons, bandage.StarParticle) =
			(Sprite("BandagePointer", 0.43f, 3.43f, active: false), Tip("BandageCollider", 0.43f, 3.43f, null),
			Tk2dButton("NextButton", off, -3.3f, surgery, "onNextClick"), Sprite("Baloons", 0, 2, active: false), star);

		var pin = Tool<DragPin>("Pin");
		// The pin's RotatLeft starts disabled.
		pin.gameObject.Add<RotatLeft>().enabled = false;
		(pin.StitchAnim, pin.Pointer, pin.WoundLine, pin.Bone, pin.Wound, pin.Bjoin, pin.Bandage, pin.StarParticle) =
			(Sprite("StitchAnim", -0.3f, 2, active: false), Spot("StitchPointer", -0.44f, 3.91f, active: false), woundLines, bones, wound, joiners, bandage.gameObject, star);

		var wrench = Tool<DragWrench>("Wrench");
		(wrench.Pointer, wrench.Pin, wrench.StarParticle) = (Spot("ScrewPointer", -0.13f, 2.13f, active: false), pin.gameObject, star);

		var bjoin = Tool<DragBjoin>("Bjoin");
		(bjoin.Pointer1, bjoin.Pointer2, bjoin.Bjoin1, bjoin.Bjoin2, bjoin.rench, bjoin.StarParticle) =
			(Spot("Pointer1", -0.13f, 1.79f, active: false), Spot("Pointer2", -0.67f, 1.79f, active: false), join1, join2, wrench.gameObject, star);

		// its tip meets the pointer when it sits where it jumps to, (0.84, 0.6)
		var straightener = Tool<DragBoneStreighter>("Streighter");
		(straightener.BSCollider, straightener.Pointer, straightener.Bjoin, straightener.LeftBone, straightener.RightBone, straightener.StarParticle) =
			(Tip("BSCollider", -0.95f, 1.28f, straightener.gameObject), Spot("BonePointer", -0.11f, 1.88f, active: false), bjoin.gameObject, left, right, star);

		var grinder = Tool<DragGrinder>("Grinder");
		grinder.Wheel = Sound(Tip("Wheel", 0, 0, grinder.gameObject));
		grinder.Wheel.Add<Animator>().enabled = false;
		(grinder.BonePieces, grinder.Streighter, grinder.StarParticle) = (pieces, straightener.gameObject, star);

		var retracters = Tool<DragRetracters>("Retracters", size: 0.4f);
		for (int i = 0; i < 2; i++) Sprite("Blade" + (i + 1), 0.3f * i - 0.15f, 0, retracters.gameObject).Add<ScaleScript>();
		(retracters.Wound, retracters.WoundLines, retracters.Pointer, retracters.Bones, retracters.BonePieces, retracters.Cut, retracters.grinder, retracters.StarParticle) =
			(wound, woundLines, Spot("WoundPointer", 0.37f, -0.5f, active: false), bones, pieces, cuts, grinder.gameObject, star);
		// Retracters is built after the wrench, so this one link against the last-first order has
		// to be set here.
		wrench.Retracter = retracters.gameObject;

		// turned to z -60, its tip is at (-0.94, 1.55) from it: where it sits on a drop
		var sucker = Tool<DragBloodSucker>("BloodSucker");
		// The offset in the comment above comes from BovieCollider's local point (-1.81, -0.04)
		// turned by -60°: x = -1.81·0.5 - 0.04·0.866 ≈ -0.94, and y = 1.81·0.866 - 0.04·0.5 ≈
		// 1.55. The meter starts with no width.
		sucker.BovieMeter = Sprite("BovieMeter", 0.3f, 0.5f, sucker.gameObject);
		sucker.BovieMeter.transform.localScale = new Vector3(0, 1, 1);
		(sucker.BovieCollider, sucker.BloodDrops, sucker.Retracters, sucker.StarParticle) =
			(Tip("BovieCollider", -1.81f, -0.04f, sucker.gameObject), drops, retracters.gameObject, star);

		var scalpel = Tool<DragScalpel>("Scalpel");
		(scalpel.Wounds, scalpel.ScalpelCollider, scalpel.BloodDrops, scalpel.MarkerLines, scalpel.Bovie, scalpel.StarParticle) =
			(cuts, Tip("ScalpelCollider", 0, 0, scalpel.gameObject), drops, lines, sucker.gameObject, star);

		// Cotton and Bowl wait together, out of view, at (8, -3.3).
		var cotton = Spot("Cotton", off, -3.3f);
		cotton.Add<Animator>();
		var bowl = Spot("Bowl", off, -3.3f);
		// The tongs and the picker both point to this same skin pointer.
		var skinPointer = Sprite("SkinPointer", -0.06f, 1.61f, active: false);
		var tongs = Tool<DragTongs>("Tongs", y: -3.21f);
		// At scale 0.7, the 0.3 boxes of the tongs and of CCotton are 0.21 wide in the world.
		tongs.transform.localScale = new Vector3(0.7f, 0.7f, 1);
		tongs.CCotton = Tip("CCotton", 0, 0, tongs.gameObject);
		// CCotton is a tip with its renderer off. MCotton below is built fully transparent.
		tongs.CCotton.Add<MeshRenderer>().enabled = false;
		(tongs.MCotton, tongs.Pointer, tongs.Cotton, tongs.Bowl, tongs.Scalpel, tongs.CottonEffect, tongs.StarParticle) =
			(Sprite("MCotton", 0, 0, tongs.gameObject, false, 0), skinPointer, cotton, bowl, scalpel.gameObject, skin, star);

		// the picker, on the surgery branch: still until the bottle cap is tapped
		var bottle = Spot("Bottle", -1, -2.6f);
		// As a child of the bottle, the cap sits at (-1, -2.2), and it sends onBottleCapClick to
		// SurgeryScript.
		script.BottleCap = Tk2dButton("BottleCap", 0, 0.4f, surgery, "onBottleCapClick", bottle);
		// Unlike the other tools, the picker starts in view.
		var picker = Tool<DragPicker>("Picker", 1.5f, -3.9f);
		script.Picker = picker.gameObject;
		// Both are turned off. Engine sends mouse messages only to objects with an enabled
		// collider, so the picker cannot be dragged while its collider stays off.
		picker.GetComponent<Animator>().enabled = picker.GetComponent<BoxCollider>().enabled = false;
		(picker.Cotton, picker.PickerWithCotton, picker.PickerWithMedic, picker.Bottle, picker.Pointer, picker.Scalpel, picker.CottonEffect, picker.ToolParticle) =
			(cotton, Sprite("PickerWithCotton", 0, 0, script.Picker, false), Sprite("PickerWithMedic", 0, 0, script.Picker, false), bottle, skinPointer, scalpel.gameObject, skin, star);

		// The marker is the first tool, and it starts in view just left of centre.
		var marker = Tool<DragMarker>("Marker", -0.175f, home);
		(marker.MarkerCollider, marker.MarkerLines, marker.Pointers, marker.Bowl, marker.Tongs, marker.Cotton, marker.StarParticle) =
			(Tip("MarkerCollider", 0, 0, marker.gameObject), lines, pointers, bowl, tongs.gameObject, cotton, star);
	}
}
