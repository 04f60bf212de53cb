// The tk2d game's scenes, built in code as Unity would load them: the objects and components that
// the scripts look up, their inspector values, and the tk2d buttons wired to the scripts' methods.
using System;
using System.Collections.Generic;
using UnityEngine;
using static Build;

static partial class Tk2dScenes
{
	/// <summary>
	/// Positions in this list are the build indices. MainMenu at 0 is the scene a new Player loads,
	/// and these names are what load commands and LoadLevel(string) look up.
	/// </summary>
	public static List<(string name, Action build)> BuildOrder() => new List<(string, Action)>
	{
		("MainMenu", MainMenu),
		("LevelSelection", LevelSelection),
		("DressUp", DressUp),
		("WristCheckUp", WristCheckUp),
		("SurgeryScene", SurgeryScene),
		("MiniGame", MiniGame),
		("HappyFace", HappyFace),
	};

	static void MainMenu()
	{
		Camera();
		var menu = Obj("MainMenu");
		var script = menu.Add<MainMenu>();
		script.exitMenu = Sprite("ExitMenu", active: false);
		// Yes is a child of the hidden ExitMenu, so GameObject.Find cannot reach it until the menu
		// is shown.
		Tk2dButton("Yes", -1, -1, menu, "onExitClick", script.exitMenu);
		var play = Tk2dButton("Play", 0, 0, menu, "onPlayClick").Add<ScaleTo>();
		(play.ScaleUp, play.ScaleDown, play.Speed) = (1.1f, 0.9f, 0.01f);
		Tk2dButton("Rate", -2, -3, menu, "onRateUsClick");
		Tk2dButton("MoreFun", 2, -3, menu, "onMoreFunClick");
		var music = Obj("Music");
		// The music is already playing when the scene is built, before any frame runs.
		music.Add<AudioSource>().Play();
		music.Add<DontDestoryObject>();
	}

	static void LevelSelection()
	{
		Camera();
		var selection = Obj("LevelSelection");
		var script = selection.Add<LevelSelection>();
		script.Buttons = Obj("Buttons");
		script.Locks = Obj("Locks");
		for (int i = 0; i < 8; i++)
		{
			// Buttons sit four to a row, 1.5 apart. For example, Level6 (i = 5) is at (-0.75, -1).
			float x = -2.25f + 1.5f * (i % 4), y = 1 - 2 * (i / 4);
			// Only Level1 starts enabled and unlocked. A disabled tk2dButton sends nothing when
			// clicked.
			Tk2dButton("Level" + (i + 1), x, y, selection, "onLevel" + (i + 1) + "Click", script.Buttons).GetComponent<tk2dButton>().enabled = i == 0;
			Sprite("Lock" + (i + 1), x, y, script.Locks, i != 0);
		}
		// The shadow starts on Level1.
		script.Shadow = Sprite("Shadow", -2.25f, 1);
		Tk2dButton("Home", -2.5f, 3, selection, "onHomeClick");
		script.BackPopup = Sprite("BackPopup", active: false);
		Tk2dButton("Yes", -1, -1, selection, "Yes", script.BackPopup);
	}

	static void HappyFace()
	{
		Camera();
		var face = Obj("HappyFace");
		var script = face.Add<HappyFace>();
		script.NextSurgeryPopup = Sprite("NextSurgeryPopup", active: false);
		Tk2dButton("Yes", -1, -1, face, "Yes", script.NextSurgeryPopup);
		script.Chracter1 = Sprite("Chracter1");
		script.Chracter2 = Sprite("Chracter2");
		// NextPatient and MoreFun share the same spot, (2, -3).
		script.NextPatient = Tk2dButton("NextPatient", 2, -3, face, "onNextClick");
		script.HomeButton = Tk2dButton("HomeButton", -2, -3, face, "onHomeClick");
		script.Rate = Tk2dButton("Rate", 0, -3, face, "onRateUsClick");
		script.MoreFun = Tk2dButton("MoreFun", 2, -3, face, "onMoreFunClick");
	}
}
