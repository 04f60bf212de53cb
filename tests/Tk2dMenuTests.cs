// The tk2d game's menus: main menu, level selection, happy face.
using UnityEngine;
using Xunit;

/// <summary>
/// Covers the main menu, level selection and happy face; the seeded GameLevel decides which levels
/// open.
/// </summary>
public class Tk2dMenuTests : PlayTest
{
	[Fact]
	public void MainMenuRatesOpensLevelsShowsTheAdOnReturnAndKeepsOneMusic()
	{
		// Right after start, one analytics event and one more-fun call are logged and no
		// interstitial is shown; Escape opens ExitMenu.
		Start("tk2d", "key Escape");
		Assert.Equal(1, Count("FirebaseAnalytics.LogEvent MainMenu"));
		Assert.Equal(1, Count("RALNELOR.ShowCustomMoreFun"));
		Assert.Equal(0, Count("AdsCalling.ShowInterstitial"));
		Assert.True(Get("ExitMenu").activeSelf);
		// Escape closes the menu again. Play, Home and Yes then bring back the main menu, the
		// second MainMenu load, and with it the second interstitial.
		Play("key Escape", "click Rate", "click MoreFun", "click Play", "click Home", "click Yes");
		Assert.False(Get("ExitMenu").activeSelf);
		Assert.Contains("OpenURL market://details", Output);
		Assert.Contains("OpenURL market://search", Output);
		Assert.Contains("loaded scene LevelSelection", Output);
		Assert.Equal(2, Count("loaded scene MainMenu"));
		Assert.Equal(2, Count("AdsCalling.ShowInterstitial"));
		// After the main menu loads again, Engine.Objects must hold exactly one object named
		// Music.
		Assert.Single(Engine.Objects, o => o.name == "Music");
		Play("key Escape", "click Yes");
		Assert.True(Engine.QuitRequested);
		NoScriptErrors();
	}

	[Fact]
	public void LevelSelectionOpensLevelsAsFarAsTheProgressAndAsksBeforeGoingHome()
	{
		// With 2 saved, Level2 is open, Level3 is locked with Lock3 shown, and the Shadow sits at
		// Level2's x.
		PlayerPrefs.SetInt("GameLevel", 2);
		Start("tk2d", "click Play");
		Assert.True(Get("Level2").GetComponent<tk2dButton>().enabled);
		Assert.False(Get("Level3").GetComponent<tk2dButton>().enabled);
		Assert.False(Get("Lock2").activeSelf);
		Assert.True(Get("Lock3").activeSelf);
		Assert.Equal(Get("Level2").transform.position.x, Get("Shadow").transform.position.x);
		// Home opens BackPopup, and Escape closes it.
		Play("click Home", "key Escape");
		Assert.False(Get("BackPopup").activeSelf);
		// Clicking a locked level must load no scene.
		Play("click Level3");
		Assert.DoesNotContain("SurgeryScene", Output);
		// Home then Yes logs HOmeClicked, spelled as here, and reloads MainMenu.
		Play("click Home", "click Yes");
		Assert.Contains("FirebaseAnalytics.LogEvent HOmeClicked", Output);
		Assert.Equal(2, Count("loaded scene MainMenu"));
		// Level2 sets Chracter to 1 and opens WristCheckUp, spelled with a capital U, unlike the
		// doctor game's WristCheckup.
		Play("click Play", "click Level2");
		Assert.Equal(1, Tk2dGameManager.Instance.Chracter);
		Assert.Contains("loaded scene WristCheckUp", Output);
	}

	[Fact]
	public void HappyFaceSendsPatientOneToTheNextLevelAfterAsking()
	{
		PlayerPrefs.SetInt("GameLevel", 8);
		// HappyFace is loaded directly after Level4, which gives patient one; the cross-promotion
		// shows and HomeButton stays hidden.
		Start("tk2d", "click Play", "click Level4", "load HappyFace");
		Assert.Contains("AdsCalling.ShowCrossPromotion", Output);
		Assert.True(Get("Chracter1").activeSelf);
		Assert.False(Get("Chracter2").activeSelf);
		Assert.False(Get("HomeButton").activeSelf);
		// NextPatient asks first with a popup; Yes goes to level selection, the second load after
		// Play.
		Play("click NextPatient");
		Assert.True(Get("NextSurgeryPopup").activeSelf);
		Play("click Yes");
		Assert.Equal(2, Count("loaded scene LevelSelection"));
	}

	[Fact]
	public void HappyFaceOffersPatientTwoHomeRateAndMoreFun()
	{
		PlayerPrefs.SetInt("GameLevel", 8);
		Start("tk2d", "click Play", "click Level8", "load HappyFace");
		Assert.True(Get("Chracter2").activeSelf);
		Assert.False(Get("NextPatient").activeSelf);
		// NextPatient is hidden for patient two, so clicking it only prints "no active object
		// NextPatient"; HomeButton goes back to the main menu.
		Play("click Rate", "click MoreFun", "click NextPatient", "click HomeButton");
		Assert.Contains("no active object NextPatient", Output);
		Assert.Contains("OpenURL market://details", Output);
		Assert.Contains("OpenURL market://search", Output);
		Assert.Equal(2, Count("loaded scene MainMenu"));
	}
}
