// The doctor game's cleaning mini-game and bandage scene.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test seeds stagesUnlocked before Start and opens the stage one above it, since the PlayTest
/// constructor has wiped PlayerPrefs: 2 opens Stage3, 6 opens Stage7, 3 opens Stage4.
/// </summary>
public class DoctorCleaningAndBandageTests : PlayTest
{
	/// <summary>
	/// Returns the state string of the object's Animator; the tests compare it with "Gone" for a
	/// cleared spot and "Default" for one still there.
	/// </summary>
	static string State(GameObject go) => go.GetComponent<Animator>().state;

	[Fact]
	public void SprayingAllDirtThenVacuumingAllFoodSavesTheStage()
	{
		PlayerPrefs.SetInt("stagesUnlocked", 2);
		// Stage3 is opened, left with Back and opened again, so MiniGame must be logged twice, as
		// the next line checks.
		Start("doctor", "click Play", "click Stage3", "click Back", "click Stage3", "press WaterSpray", "move 200 450", "wait 1");
		Assert.Equal(2, Count("loaded scene MiniGame"));
		// One second of spraying at a single point must send all eight dirt spots to Gone and turn
		// on the food colliders.
		Assert.All(Enumerable.Range(1, 8), i => Assert.Equal("Gone", State(Get("Dirt" + i))));
		Assert.True(Get("DirtyFood1").GetComponent<BoxCollider2D>().enabled);
		// Another 1.5 seconds and a release swap the spray for the vacuum and start the food
		// animators.
		Play("wait 1.5", "release");
		Assert.False(Get("WaterSpray").activeSelf);
		Assert.True(Get("Vaccum").activeSelf);
		Assert.True(Get("DirtyFood7").GetComponent<Animator>().enabled);
		Play("press Vaccum", "move 250 250", "wait 1.5");
		Assert.All(Enumerable.Range(1, 7), i => Assert.Equal("Gone", State(Get("DirtyFood" + i))));
		Assert.False(Get("Vaccum").activeSelf);
		Play("click NextButton");
		// Next raises the saved count from 2 to 3. LevelSelection has then been loaded three
		// times: after Play, after Back and after Next.
		Assert.Equal(3, PlayerPrefs.GetInt("stagesUnlocked"));
		Assert.Equal(3, Count("loaded scene LevelSelection"));
		NoScriptErrors();
	}

	[Fact]
	public void TheVacuumWaitsForTheLastDirtSpot()
	{
		PlayerPrefs.SetInt("stagesUnlocked", 6);
		// Three seconds of spray at 300,450 leave Dirt1 in Default, so the vacuum must stay
		// hidden: the swap waits for every spot to be gone.
		Start("doctor", "click Play", "click Stage7", "press WaterSpray", "move 300 450", "wait 3");
		Assert.Equal("Default", State(Get("Dirt1")));
		Assert.True(Get("WaterSpray").activeSelf);
		Assert.False(Get("Vaccum").activeSelf);
	}

	[Fact]
	public void TheRollAppliesTheBandageAndNextOpensTheLastScene()
	{
		PlayerPrefs.SetInt("stagesUnlocked", 3);
		// Stage4 is also opened twice, so LevelSelection is logged twice: once after Play and once
		// after Back.
		Start("doctor", "click Play", "click Stage4", "click Back", "click Stage4", "press BandichRoll", "release", "wait 0.5");
		Assert.Equal(2, Count("loaded scene LevelSelection"));
		Assert.False(Get("BandichRoll").activeSelf);
		Assert.True(Get("BandichRoll").transform.localEulerAngles.z > 90);
		Assert.Equal(Get("NeedlePos").transform.position, Get("BandichRoll").transform.position);
		Assert.True(Get("Bandich").activeSelf);
		Assert.False(Get("nextBtn").activeSelf);
		// Two more seconds finish the bandaging and show the balloons; nextBtn is hidden until
		// then.
		Play("wait 2");
		Assert.False(Get("BandagePerform").activeSelf);
		Assert.True(Get("balloons").activeSelf);
		Play("click nextBtn");
		// Next raises the saved count from 3 to 4 and opens LastScene, not the stage list.
		Assert.Equal(4, PlayerPrefs.GetInt("stagesUnlocked"));
		Assert.Contains("loaded scene LastScene", Output);
		NoScriptErrors();
	}
}
