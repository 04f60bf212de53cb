// The tk2d game's dress-up scene: shirt, cap, electrodes and x-ray, then Next.
using UnityEngine;
using Xunit;

/// <summary>
/// In this game progress is saved as GameLevel, and LevelId is checked to equal the level just
/// finished.
/// </summary>
public class Tk2dDressUpTests : PlayTest
{
	[Fact]
	public void PatientOneIsDressedXrayedAndOpensLevelTwo()
	{
		// The 3.2 s wait lets the Loading cover go; the coordinates in drags are world units.
		Start("tk2d", "click Play", "click Level1", "wait 3.2");
		Assert.True(Get("Chracter1").activeSelf);
		Assert.False(Get("Chracter2").activeSelf);
		Assert.False(Get("Loading").activeSelf);
		Play("drag ShirtTool 0 -0.12", "wait 1");
		Assert.True(Get("Shirt").activeSelf);
		// The cap tool is brought in to x 0 only once the shirt is on.
		Assert.Equal(0f, Get("CapTool").transform.position.x);
		Play("drag CapTool 0 3.2", "wait 1");
		Assert.True(Get("Cap1").activeSelf);
		Assert.False(Get("Cap2").activeSelf);
		Assert.Equal(0f, Get("Electrodes").transform.position.x);
		// With both electrodes placed the x-ray starts, with the machine at -0.3. Three seconds
		// later it has left to -8 and NextButton is in at 2.33.
		Play("drag Electrode1 1.75 -0.87", "drag Electrode2 1.94 -1.94", "wait 2");
		Assert.True(Get("Xray").activeSelf);
		Assert.True(Get("XrayPointer").activeSelf);
		Assert.Equal(-0.3f, Get("Machine").transform.position.x);
		Play("wait 3");
		Assert.Equal(-8f, Get("Machine").transform.position.x);
		Assert.Equal(2.33f, Get("NextButton").transform.position.x);
		Play("click NextButton");
		// Next from level 1 saves GameLevel 2 and moves the Shadow onto Level2.
		Assert.Equal(2, PlayerPrefs.GetInt("GameLevel"));
		Assert.Equal(1, Tk2dGameManager.Instance.LevelId);
		Assert.True(Get("Level2").GetComponent<tk2dButton>().enabled);
		Assert.Equal(Get("Level2").transform.position, Get("Shadow").transform.position);
		NoScriptErrors();
	}

	[Fact]
	public void PatientTwoGetsTheOtherCapWhicheverElectrodeComesFirstAndOpensLevelSix()
	{
		// With 5 saved, Level5 gives Cap2 in place of Cap1, while Chracter2 stays hidden.
		PlayerPrefs.SetInt("GameLevel", 5);
		Start("tk2d", "click Play", "click Level5", "drag ShirtTool 0 -0.12", "wait 1", "drag CapTool 0 3.2", "wait 1");
		Assert.True(Get("Cap2").activeSelf);
		Assert.False(Get("Cap1").activeSelf);
		Assert.False(Get("Chracter2").activeSelf);
		// Electrodes placed in the reverse order still finish the step, and GameLevel goes from 5
		// to 6.
		Play("drag Electrode2 1.94 -1.94", "drag Electrode1 1.75 -0.87", "wait 5", "click NextButton");
		Assert.Equal(6, PlayerPrefs.GetInt("GameLevel"));
		Assert.Equal(5, Tk2dGameManager.Instance.LevelId);
		Assert.Equal(Get("Level6").transform.position, Get("Shadow").transform.position);
		NoScriptErrors();
	}

	[Fact]
	public void AToolDroppedShortGoesBackAndBackReturnsToTheLevels()
	{
		// Pressing the shirt tool shows its pointer faded, with alpha below 1.
		Start("tk2d", "click Play", "click Level1", "press ShirtTool", "wait 0.5");
		Assert.True(Get("ShirtPointer").activeSelf);
		Assert.True(Get("ShirtPointer").GetComponent<tk2dSprite>().color.a < 1);
		// Released at 0,-2, short of the drop point at 0,-0.12, the tool goes back to y about
		// -4.07 (checked to two decimals), and the cap tool stays off screen at x 8.
		Play("move 0 -2", "release", "wait 0.5");
		Assert.Equal(-4.07, Get("ShirtTool").transform.position.y, 2);
		Assert.False(Get("ShirtPointer").activeSelf);
		Assert.False(Get("Shirt").activeSelf);
		Assert.Equal(8f, Get("CapTool").transform.position.x);
		Play("click BackButton");
		Assert.Equal(2, Count("loaded scene LevelSelection"));
		// GameLevel stays at 0, the PlayerPrefs default after the reset.
		Assert.Equal(0, PlayerPrefs.GetInt("GameLevel"));
	}
}
