// The doctor game's menus: main menu, stage selection, last scene.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Covers the main menu, stage selection and last scene; the seeded stagesUnlocked decides which
/// stages open and which stage the main menu restores.
/// </summary>
public class DoctorMenuTests : PlayTest
{
	[Fact]
	public void MainMenuRestoresTheStageAndPlaysRatesAndExits()
	{
		// With 3 saved, StageSelected must be 3 right after start, and on this first run the
		// loading image must stay hidden.
		PlayerPrefs.SetInt("stagesUnlocked", 3);
		Start("doctor");
		Assert.False(Get("lodingImage").activeSelf);
		Assert.Equal(3, GameManager.Instance.StageSelected);
		Play("click Rate", "click MoreFun", "click Play");
		Assert.Contains("OpenURL market://details", Output);
		Assert.Contains("OpenURL market://search", Output);
		Assert.Contains("loaded scene LevelSelection", Output);
		// Back returns to the main menu; after three seconds Escape opens the exit menu, and Yes
		// sets Engine.QuitRequested.
		Play("click Back", "wait 3", "key Escape", "click Yes");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void EscapePausesWithTheExitMenuAndNoResumes()
	{
		// The exit menu pauses the game with Time.timeScale 0; a second Escape closes it and
		// restores 1.
		Start("doctor", "key Escape");
		Assert.True(Get("exitMenu").activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Play("key Escape");
		Assert.False(Get("exitMenu").activeSelf);
		Assert.Equal(1f, Time.timeScale);
		// No also closes the menu and resumes. Only Escape and No are used in this test, so the
		// OpenURL details line checked below must come from one of them.
		Play("key Escape", "click No");
		Assert.False(Get("exitMenu").activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("OpenURL market://details", Output);
	}

	[Fact]
	public void TheLoadingImageShowsFromTheSecondRunOnAndHoldsEscape()
	{
		// Each Start builds a new Player, like a second run of the program, while PlayerPrefs
		// carry over. On that second run the loading image shows and Escape does not open the exit
		// menu.
		Start("doctor");
		Start("doctor", "key Escape");
		Assert.True(Get("lodingImage").activeSelf);
		Assert.False(Get("exitMenu").activeSelf);
		// After three seconds the interstitial is requested and the loading image is hidden.
		Play("wait 3");
		Assert.Contains("AdsCalling.ShowInterstitial", Output);
		Assert.False(Get("lodingImage").activeSelf);
	}

	[Fact]
	public void StageSelectionLocksStagesAboveTheSavedOneAndOpensTheChosenStage()
	{
		// With 2 saved, Stage3 is open, with its lock child hidden, while Stage4 is locked with
		// its lock shown: one stage above the saved count is playable.
		PlayerPrefs.SetInt("stagesUnlocked", 2);
		Start("doctor", "click Play");
		Assert.True(Get("Stage3").GetComponent<Button>().interactable);
		Assert.True(Get("Stage3").GetComponent<Animator>().enabled);
		Assert.False(Get("Stage3").transform.GetChild(0).gameObject.activeSelf);
		Assert.False(Get("Stage4").GetComponent<Button>().interactable);
		Assert.True(Get("Stage4").transform.GetChild(0).gameObject.activeSelf);
		// Clicking the locked Stage4 must load no scene; Stage1 sets characterID and
		// SaveplayerPrefs to 1 and opens WristCheckup.
		Play("click Stage4", "click Stage1");
		Assert.DoesNotContain("bandageScene", Output);
		Assert.Equal(1, GameManager.Instance.characterID);
		Assert.Equal(1, GameManager.Instance.SaveplayerPrefs);
		Assert.Contains("loaded scene WristCheckup", Output);
		// "load" switches scenes directly. Back from LevelSelection then gives the second MainMenu
		// load; the first comes from the start.
		Play("load LevelSelection", "click Back");
		Assert.Equal(2, Count("loaded scene MainMenu"));
	}

	[Fact]
	public void StageSelectionStartsAfterTheLastStage()
	{
		// With all 8 saved, the ComingSoon animator runs, and Stage8 selects character 2.
		PlayerPrefs.SetInt("stagesUnlocked", 8);
		Start("doctor", "click Play");
		Assert.True(Get("ComingSoon").GetComponent<Animator>().enabled);
		Play("click Stage8");
		Assert.Equal(2, GameManager.Instance.characterID);
		NoScriptErrors();
	}

	[Fact]
	public void LastSceneResetsTheCountersAndGoesBackToTheStages()
	{
		PlayerPrefs.SetInt("stagesUnlocked", 8);
		// cutCount is set after LastScene has loaded, so the test can show that NextBtn resets it
		// to 0 along with characterID.
		Start("doctor", "click Play", "click Stage4", "load LastScene");
		GameManager.Instance.cutCount = 4;
		Assert.True(Get("character1").activeSelf);
		Assert.True(Get("NextBtn").activeSelf);
		Assert.False(Get("homeBtn").activeSelf);
		Assert.True(Get("balloons").activeSelf);
		// LevelSelection is loaded twice: by Play and by NextBtn.
		Play("click Rate", "click MoreFun", "click NextBtn");
		Assert.Contains("OpenURL market://search", Output);
		Assert.Equal(0, GameManager.Instance.characterID);
		Assert.Equal(0, GameManager.Instance.cutCount);
		Assert.Equal(2, Count("loaded scene LevelSelection"));
	}

	[Fact]
	public void LastSceneGivesPatientTwoTheHomeButton()
	{
		// Stage8 gives patient two, so LastScene shows homeBtn in place of NextBtn.
		PlayerPrefs.SetInt("stagesUnlocked", 8);
		Start("doctor", "click Play", "click Stage8", "load LastScene");
		Assert.True(Get("character2").activeSelf);
		Assert.True(Get("homeBtn").activeSelf);
		Assert.False(Get("NextBtn").activeSelf);
	}
}
