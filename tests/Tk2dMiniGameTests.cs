// The tk2d game's germ mini-game: germs wander in their bounds, the gun shoots them, all
// dead saves progress and opens the happy face; time running out shows replay.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the germ mini-game: germs wander, the gun shoots them, and either the last kill or the
/// timer ends the round.
/// </summary>
public class Tk2dMiniGameTests : PlayTest
{
	/// <summary>
	/// Looked up afresh on each use, so after a replay it returns the reloaded scene's MiniGame.
	/// </summary>
	MiniGame Game => Get("MiniGame").GetComponent<MiniGame>();

	/// <summary>
	/// Clamp leaves a value already in range unchanged, so equality means inside x 0.34–1.66 and y
	/// 0.94–3.06. For example, x 1.8 clamps to 1.66, so the germ is out.
	/// </summary>
	static bool InBounds(GameObject germ) =>
		Mathf.Clamp(germ.transform.position.x, 0.34f, 1.66f) == germ.transform.position.x &&
		Mathf.Clamp(germ.transform.position.y, 0.94f, 3.06f) == germ.transform.position.y;

	/// <summary>Taps the background (a shot from the gun) until no germ is left.</summary>
	void ShootAll()
	{
		// At most 40 taps, so a germ that never dies ends the loop and fails the assert below
		// instead of looping for ever.
		for (int i = 0; i < 40 && Game.currentGerms.Count > 0; i++) Play("click BG");
		Assert.Empty(Game.currentGerms);
	}

	[Fact]
	public void PatientOneShootsEveryGermAndGoesOnToTheHappyFace()
	{
		PlayerPrefs.SetInt("GameLevel", 4);
		Start("tk2d", "click Play", "click Level4");
		var germs = Game.currentGerms.ToList();
		var start = germs.Select(g => g.transform.position).ToList();
		// Level 4 starts with three germs; after two seconds each must have moved yet still be in
		// bounds.
		Assert.Equal(3, germs.Count);
		Play("wait 2");
		Assert.All(germs, g => Assert.True(InBounds(g)));
		Assert.All(germs, g => Assert.NotEqual(start[germs.IndexOf(g)], g.transform.position));
		// The gun dragged to x 4 must stop at 2.61, and nothing fires while it is held.
		Play("press Gun", "move 4 -3");
		Assert.Equal(2.61f, Get("Gun").transform.position.x);
		Assert.Null(Get("Fire(Clone)"));
		// Released at x 1, it fires a Fire clone at x 1 and shows GunFlash, which is hidden again
		// within 0.6 s; at least one germ's first child has shrunk to 0.9 scale.
		Play("move 1 -3", "release");
		Assert.Equal(1f, Get("Fire(Clone)").transform.position.x);
		Assert.True(Get("GunFlash").GetComponent<Renderer>().enabled);
		Play("wait 0.6");
		Assert.False(Get("GunFlash").GetComponent<Renderer>().enabled);
		Assert.Contains(germs, g => g.transform.GetChild(0).localScale.x == 0.9f);
		ShootAll();
		// Shot germs are not all gone at once. Each one still there has its third child shown, its
		// collider off and its first child scaled to 0.1 or less.
		var dying = germs.Where(g => g != null).ToList();
		Assert.NotEmpty(dying);
		Assert.All(dying, g => Assert.True(g.transform.GetChild(2).GetComponent<Renderer>().enabled));
		Assert.All(dying, g => Assert.False(g.GetComponent<BoxCollider>().enabled));
		Assert.All(dying, g => Assert.True(g.transform.GetChild(0).localScale.x <= 0.1f));
		// After 1.1 s the happy face loads, and GameLevel rises from 4 to 5.
		Play("wait 1.1");
		Assert.Contains("loaded scene HappyFace", Output);
		Assert.Equal(5, PlayerPrefs.GetInt("GameLevel"));
		Assert.Equal(4, Tk2dGameManager.Instance.LevelId);
		NoScriptErrors();
	}

	[Fact]
	public void TimeRunningOutOffersReplayAndPatientTwoKeepsItsProgress()
	{
		PlayerPrefs.SetInt("GameLevel", 8);
		// Level 8's round has not run out at 59 s but has by 61 s, showing 00:00 and pausing with
		// time scale 0.
		Start("tk2d", "click Play", "click Level8", "wait 59");
		Assert.False(Get("replayButton").activeSelf);
		Play("wait 2");
		Assert.True(Get("replayButton").activeSelf);
		Assert.Equal("00:00", Get("Timer").GetComponent<tk2dTextMesh>().text);
		Assert.Equal(0f, Time.timeScale);
		Play("click replayButton");
		// Replay reloads MiniGame with time scale 1. Winning afterwards still loads HappyFace, but
		// GameLevel stays 8 and LevelId stays 0.
		Assert.Equal(2, Count("loaded scene MiniGame"));
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Get("replayButton").activeSelf);
		ShootAll();
		Play("wait 1.1");
		Assert.Contains("loaded scene HappyFace", Output);
		Assert.Equal(8, PlayerPrefs.GetInt("GameLevel"));
		Assert.Equal(0, Tk2dGameManager.Instance.LevelId);
		NoScriptErrors();
	}
}
