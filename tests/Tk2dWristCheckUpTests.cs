// The tk2d game's check-up: the tools in turn, the caps, Next; a tool dropped short.
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the check-up tools in turn and checks that a tool dropped short goes back.
/// </summary>
public class Tk2dWristCheckUpTests : PlayTest
{
	/// <summary>
	/// Uses activeInHierarchy, unlike the surgery tests' activeSelf, so an object under a hidden
	/// parent counts as inactive.
	/// </summary>
	bool Active(string name) => Get(name).activeInHierarchy;
	float X(string name) => Get(name).transform.position.x;

	[Fact]
	public void PatientOneGetsEveryToolInTurnAndNextSavesTheProgress()
	{
		PlayerPrefs.SetInt("GameLevel", 2);
		// Level2 with 2 saved; after 3.2 s isCheckup must be true and the Loading cover gone.
		Start("tk2d", "click Play", "click Level2", "wait 3.2");
		Assert.True(Active("Chracter1"));
		Assert.False(Active("Chracter2"));
		Assert.False(Active("Loading"));
		Assert.True(Tk2dGameManager.Instance.isCheckup);
		Play("drag Thermometer -0.06 2.01", "wait 4.2");
		Assert.True(Active("ThermoAnim"));
		Play("drag Stethoscope 0.52 0.1", "wait 3");
		// The stethoscope starts the Current animator.
		Assert.True(Get("Current").GetComponent<Animator>().enabled);
		Play("wait 4.2", "drag BpMachine 1.92 -1.38");
		Assert.True(Active("Cuff"));
		Play("click Pump");
		Assert.True(Get("Needle").GetComponent<Animator>().enabled);
		// Once the drip pin is placed, the DripStand moves to x -2.78.
		Play("wait 5.2", "drag DripPin -1.928 -1.93", "wait 1");
		Assert.Equal(-2.78f, X("DripStand"));
		Play("wait 4.2", "drag Mask -0.06 2.02");
		Assert.True(Active("OxyCylinder"));
		// The picker dropped at 0,-2.8 goes back to 1.5 while Cotton shows; only after DBcap is
		// clicked does the dip at -1.5,-2.6 load it.
		Play("wait 4.2", "drag Picker 0 -2.8");
		Assert.Equal(1.5f, X("Picker"));
		Assert.True(Active("Cotton"));
		Play("click DBcap", "drag Picker 0 -2.8 -1.5 -2.6", "wait 4.5");
		Assert.True(Active("PickerWithMedic"));
		// An injection dragged before the bottle is open goes back to x 1.2 with Filler at 0.
		// After BottleCap it fills to 1, and the bottle leaves to y -9.
		Play("press Picker", "move 1.97 -1.48", "wait 4", "release", "wait 1.5", "drag Injection -0.95 -2.6");
		Assert.Equal(1.2f, X("Injection"));
		Assert.Equal(0f, Get("Filler").transform.localScale.y);
		Play("click BottleCap", "drag Injection -0.95 -2.6", "wait 4");
		Assert.Equal(1f, Get("Filler").transform.localScale.y);
		Assert.Equal(-9f, Get("InjectionBottle").transform.position.y);
		Play("drag Injection 1.97 -1.48", "wait 4.5");
		Assert.Equal(2.33f, X("NextButton"));
		Assert.True(Active("Baloons"));
		Play("click NextButton");
		// GameLevel goes from 2 to 3 with LevelId 2.
		Assert.Equal(3, PlayerPrefs.GetInt("GameLevel"));
		Assert.Equal(2, Tk2dGameManager.Instance.LevelId);
		Assert.Equal(2, Count("loaded scene LevelSelection"));
		NoScriptErrors();
	}

	[Fact]
	public void PatientTwoShowsAndAToolDroppedShortGoesBack()
	{
		PlayerPrefs.SetInt("GameLevel", 6);
		// The thermometer dropped at 0,0, away from its target, must be at -0.1751425,-3.81 after
		// 0.3 s. The positions are compared as strings, not as values.
		Start("tk2d", "click Play", "click Level6", "wait 3.2", "drag Thermometer 0 0", "wait 0.3");
		Assert.True(Active("Chracter2"));
		Assert.False(Active("Chracter1"));
		Assert.False(Active("Pointer"));
		Assert.False(Active("ThermoAnim"));
		Assert.Equal(new Vector3(-0.1751425f, -3.81f, 0).ToString(), Get("Thermometer").transform.position.ToString());
		Play("wait 4");
		// Four seconds later the stethoscope is still off screen at x 8, since the thermometer
		// step never finished.
		Assert.Equal(8f, X("Stethoscope"));
	}
}
