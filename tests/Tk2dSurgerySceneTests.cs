// The tk2d surgery scene: marker to bandage, cleaning with the tongs (patient 1) or the picker (patient 2).
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the surgery scene from marker to bandage for both patients and checks that a tool dropped
/// short returns.
/// </summary>
public class Tk2dSurgerySceneTests : PlayTest
{
	/// <summary>
	/// The marker path runs from -0.3,0.6 up to -0.3,3.4, the same path the scalpel takes in
	/// Operate, and it marks all five lines.
	/// </summary>
	const string MarkAllFive = "drag Marker -0.3 0.6 -0.3 3.4";

	void Open(int level)
	{
		PlayerPrefs.SetInt("GameLevel", level);
		// isCheckup is set to true before Start; the first test expects the surgery scene to clear
		// it.
		Tk2dGameManager.Instance.isCheckup = true;
		Start("tk2d", "click Play", "click Level" + level);
	}

	bool Active(string name) => Get(name).activeSelf;
	float X(string name) => Get(name).transform.position.x;

	/// <summary>From the scalpel to Next, each tool brought in by the one before.</summary>
	void Operate()
	{
		// Each tool is moved in by the step before it; the waits give those moves time to finish.
		Play("drag Scalpel -0.3 0.6 -0.3 3.4", "wait 1.2", "press BloodSucker");
		Assert.True(Active("BloodDrops") && !Active("MarkerLines"));
		// FormattableString.Invariant keeps a decimal point in the command whatever the current
		// culture. For a drop at 0,2 the move is to 0.94,0.45.
		foreach (var drop in Enumerable.Range(1, 6).Select(i => Get("Drop" + i).transform.position))
			Play(FormattableString.Invariant($"move {drop.x + 0.94f} {drop.y - 1.55f}"), "wait 2"); // the tip on the drop
		Play("release", "wait 1.2");
		// All six drops must have faded to alpha 0 or below.
		Assert.All(Enumerable.Range(1, 6), i => Assert.True(Get("Drop" + i).GetComponent<tk2dSprite>().color.a <= 0));
		// The grinder is traced up, across and down three sides of a rectangle over the wound.
		Play("drag Retracters 0.37 -0.5", "wait 1.2", "drag Grinder -0.74 1.5 -0.74 2.2 -0.11 2.2 -0.11 1.5", "wait 1.5");
		Assert.True(Active("Wound") && !Active("Wounds"));
		Play("drag Streighter 0.84 0.6", "wait 7.5");
		// Straightened bones: the two z angles must add up to 0.
		Assert.Equal(0f, Get("LeftBone").transform.localEulerAngles.z + Get("RightBone").transform.localEulerAngles.z);
		// Bjoin is dragged twice, to the right join and then to the left one; after the second,
		// its DragBjoin component is gone.
		Play("drag Bjoin -0.13 1.79", "wait 0.6", "drag Bjoin -0.67 1.79", "wait 1.2");
		Assert.True(Active("Bjoin1") && Active("Bjoin2"));
		Assert.Null(Get("Bjoin").GetComponent<DragBjoin>()); // done with both joins, the tool lets go
		// Each of the wrench and the pin gets 13 seconds to play out.
		Play("drag Wrench -0.13 2.13", "wait 13", "drag Pin -0.44 3.91", "wait 13");
		Assert.True(Active("StitchAnim") && !Active("Bones"));
		Play("drag Bandage 0.43 3.43", "wait 4");
		// The bandage is fully wrapped at y scale 1, and then the balloons and NextButton come in.
		Assert.Equal(1f, Get("BandageWrap").transform.localScale.y);
		Assert.True(Active("Baloons"));
		Assert.Equal(2.33f, X("NextButton"));
		Play("click NextButton");
	}

	[Fact]
	public void PatientOneIsOperatedFromMarkerToBandageAndNextSavesProgress()
	{
		// Level 3 is patient one, who is cleaned with the tongs; bowl, cotton and tongs come in at
		// x 0, -1.5 and 1.5.
		Open(3);
		Assert.False(Tk2dGameManager.Instance.isCheckup);
		Play(MarkAllFive, "wait 1.2");
		Assert.All(Enumerable.Range(1, 5), i => Assert.True(Active("Line" + i)));
		Assert.Equal(new[] { 0f, -1.5f, 1.5f }, new[] { X("Bowl"), X("Cotton"), X("Tongs") });
		// The tongs are dipped along -1.5,-3.3 to 0,-3.3 and then held 7 s on the wound at
		// -0.06,1.61, after which the cotton and bowl leave and the scalpel comes in.
		Play("press Tongs", "move -1.5 -3.3 0 -3.3", "wait 2", "move -0.06 1.61", "wait 7", "release", "wait 1.2");
		Assert.False(Active("Cotton"));
		Assert.Equal(-8f, Get("Bowl").transform.position.y);
		Assert.Equal(0f, X("Scalpel"));
		Operate();
		// GameLevel goes from 3 to 4 with LevelId 3, and LevelSelection is loaded by Play and by
		// Next.
		Assert.Equal(4, PlayerPrefs.GetInt("GameLevel"));
		Assert.Equal(3, Tk2dGameManager.Instance.LevelId);
		Assert.Equal(2, Count("loaded scene LevelSelection"));
		NoScriptErrors();
	}

	[Fact]
	public void PatientTwoCleansWithThePickerOnceTheBottleIsOpen()
	{
		Open(7);
		// While the bottle is still capped, the picker dragged to it goes back to x 1.5.
		Play("drag Picker -1.5 -3.3");
		Assert.Equal(1.5f, X("Picker"));
		// With BottleCap clicked and the lines marked, the picker dipped at -1.5,-3.3 and -1,-2.6
		// comes back loaded as PickerWithMedic.
		Play("click BottleCap", MarkAllFive, "wait 1.2", "drag Picker -1.5 -3.3 -1 -2.6", "wait 4.5");
		Assert.True(Active("PickerWithMedic"));
		Play("press Picker", "move -0.06 1.61", "wait 3.5", "release", "wait 1.2");
		Assert.False(Active("CottonEffect"));
		Assert.Equal(0f, X("Scalpel"));
		Operate();
		Assert.Equal(8, PlayerPrefs.GetInt("GameLevel"));
		Assert.Equal(7, Tk2dGameManager.Instance.LevelId);
		NoScriptErrors();
	}

	[Fact]
	public void AToolDroppedShortGoesBackAndBackLeaves()
	{
		Open(3);
		// A marker dragged only to its start point draws Line1 alone. It must end at x -0.1751425,
		// turned to 330 degrees, while the tongs wait off screen at 8.
		Play("drag Marker -0.3 0.6", "wait 0.6");
		Assert.Equal(-0.1751425f, X("Marker"));
		Assert.Equal(330f, Get("Marker").transform.localEulerAngles.z);
		Assert.True(Active("Line1"));
		Assert.False(Active("Line2"));
		Assert.Equal(8f, X("Tongs"));
		Play("click Back");
		Assert.Equal(2, Count("loaded scene LevelSelection"));
	}
}
