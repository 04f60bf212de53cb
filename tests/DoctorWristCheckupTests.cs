// The doctor game's wrist check-up: every tool in turn, Next saving the stage; the second
// patient; back.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Plays the wrist check-up for each patient; with nothing seeded, stagesUnlocked starts at the
/// PlayerPrefs default of 0.
/// </summary>
public class DoctorWristCheckupTests : PlayTest
{
	[Fact]
	public void PatientOneGetsEveryToolInTurnAndNextSavesTheStage()
	{
		// The thermometer dropped at 640,480 must end exactly on thermaPosition and show the
		// temperature.
		Start("doctor", "click Play", "click Stage1", "press thermaAnimator", "move 640 480", "release", "wait 1.5");
		Assert.True(Get("character1").activeSelf);
		Assert.Equal(Get("thermaPosition").transform.position, Get("thermaAnimator").transform.position);
		Assert.True(Get("temprature").activeSelf);
		Play("wait 3.5", "press stethoBtn", "move 640 300", "release", "wait 5");
		Assert.True(Get("bpBtn").activeSelf);
		// Each tool comes in only after the previous step's wait; the oxygen button appears after
		// the drip.
		Play("click bpBtn", "click bpPump", "wait 4", "drag dripBtn 780 300", "wait 6");
		Assert.True(Get("oxyBtn").activeSelf);
		Play("drag oxyBtn 640 480", "wait 5", "click injBtn", "drag injection 540 300");
		// Dragged before it is filled, the injection fills but stays, and its pointer isn't shown yet.
		Assert.Equal(900f, Get("injection").transform.position.x);
		Assert.False(Get("injectionPointer").activeSelf);
		// Five seconds later the injection is filled, so the same drag goes through and ends in
		// the balloons.
		Play("wait 5", "drag injection 540 300", "wait 3");
		Assert.True(Get("balloons").activeSelf);
		Play("click nextBtn");
		// Next moves the saved count from 0 to 1, which makes Stage2 interactable.
		Assert.Equal(1, PlayerPrefs.GetInt("stagesUnlocked"));
		Assert.True(Get("Stage2").GetComponent<Button>().interactable);
		NoScriptErrors();
	}

	[Fact]
	public void StageFiveShowsPatientTwoWhoseMouthTakesTheThermometerAndBackReturns()
	{
		PlayerPrefs.SetInt("stagesUnlocked", 4);
		// With 4 saved, Stage5 is opened, which shows patient two; the same 640,480 drop still
		// gives a temperature.
		Start("doctor", "click Play", "click Stage5", "drag thermaAnimator 640 480", "wait 1.5");
		Assert.False(Get("character1").activeSelf);
		Assert.True(Get("character2").activeSelf);
		Assert.True(Get("temprature").activeSelf);
		Play("click Back");
		Assert.Equal(2, Count("loaded scene LevelSelection"));
	}
}
