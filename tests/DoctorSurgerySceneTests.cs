// The doctor game's surgery scene: marker, tongs, scalpel, blood sucker, wound opener,
// grinder, bone straightener, bone joiners, wrench and needle; Next saves the stage.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Plays the surgery stage through with every tool, then checks that a wrong tongs path carries no
/// cotton and that Back saves nothing.
/// </summary>
public class DoctorSurgerySceneTests : PlayTest
{
	/// <summary>
	/// Shared opening: the marker is drawn across y 360, then the tongs pass 950,120 and 1150,120
	/// before the wound centre. The second test takes only the first four steps, the marker ones.
	/// </summary>
	static readonly string[] MarkerAndTongs =
	{
		"press marker", "move 480 360 800 360", "wait 2", "release",
		"press tongs", "move 950 120 1150 120 640 360", "wait 2.5", "release",
	};

	[Fact]
	public void EveryToolInTurnStitchesTheWoundAndNextSavesTheStage()
	{
		PlayerPrefs.SetInt("stagesUnlocked", 1);
		Start("doctor", "click Play", "click Stage2");
		Play(MarkerAndTongs);
		// The scalpel follows the same 480 to 800 line as the marker.
		Play("press Scalpel", "move 480 360 800 360", "wait 2", "release", "press bloodSucker");
		// the sucker pauses 1.5 s at each drop
		foreach (var x in new[] { 790, 730, 670, 610, 550, 490 }) Play($"move {x} 360", "wait 1.5");
		// Each tool is pressed only after the previous step has had time to play out, hence the
		// long waits: 11.5 s after the wrench, 15 s after the needle.
		Play("wait 0.5", "release", "click woundOpenner", "wait 2",
			"press Grinder", "move 700 400 580 400", "wait 2", "release",
			"press BoneStraightner", "move 640 360", "release", "wait 5.5",
			"press BoneJoinerRight", "move 720 300", "wait 1.2", "move 560 300", "release", "wait 1.2",
			"press Rench", "move 640 440", "release", "wait 11.5",
			"press Needle", "move 640 280", "release", "wait 15");
		var game = GameManager.Instance;
		// After a full run: five marker lines, four cuts, six blood drops (one per sucker stop
		// above) and four grinder passes.
		Assert.Equal((5, 4, 6, 4), (game.markerLineCount, game.cutCount, game.bloodCount, game.grinderCount));
		Assert.True(Get("markerLine5").transform.GetChild(0).gameObject.activeSelf);
		Assert.True(Get("ULBone").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("rotateBones"));
		Assert.True(Get("NeedlePerform").GetComponent<AudioSource>().isPlaying);
		Assert.True(Get("balloons").activeSelf);
		Play("click nextBtn");
		// Stage2 with 1 saved raises the count to 2; LevelSelection is loaded once by Play and
		// once by Next.
		Assert.Equal(2, PlayerPrefs.GetInt("stagesUnlocked"));
		Assert.Equal(2, Count("loaded scene LevelSelection"));
		NoScriptErrors();
	}

	[Fact]
	public void TheBowlWaitsForTheCottonAndBackLeavesTheStageUnsaved()
	{
		PlayerPrefs.SetInt("stagesUnlocked", 5);
		Start("doctor", "click Play", "click Stage6");
		// At the start of the stage the marker is the only one of these tools shown.
		Assert.Equal(new[] { "marker" }, new[] { "marker", "tongs", "Scalpel", "bloodSucker", "Needle" }.Where(n => Get(n).activeSelf));
		Play(MarkerAndTongs.Take(4).ToArray());
		// Tongs moved from the wound centre to 1150,120 without passing 950,120 carry no cotton,
		// so the holder sprite stays null.
		Play("press tongs", "move 640 360 1150 120", "wait 1");
		Assert.Null(Get("cottonHolder").GetComponent<Image>().sprite);
		Assert.Equal(0f, Get("liquidOnLine").GetComponent<Image>().color.a); // no liquid on the arm from a bare tongs
		// The 950,120 then 1150,120 path does load the holder and hides the bowl.
		Play("move 950 120 1150 120", "wait 1", "release");
		Assert.NotNull(Get("cottonHolder").GetComponent<Image>().sprite);
		Assert.False(Get("bowl").activeSelf);
		Play("click Back");
		// Back leaves the saved count at 5.
		Assert.Equal(5, PlayerPrefs.GetInt("stagesUnlocked"));
		Assert.Equal(2, Count("loaded scene LevelSelection"));
		NoScriptErrors();
	}
}
