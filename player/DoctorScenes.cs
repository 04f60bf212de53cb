// The doctor (uGUI) game's scenes, built in code as Unity would load them, in canvas pixels: the
// objects and components that the scripts look up, their inspector values, and the uGUI buttons
// wired to the scripts' methods.
using System;
using System.Collections.Generic;
using UnityEngine;
using static Build;

static partial class DoctorScenes
{
	public static List<(string name, Action build)> BuildOrder() => new List<(string, Action)>
	{
		("MainMenu", MainMenu),
		("LevelSelection", LevelSelection),
		("bandageScene", BandageScene),
		("WristCheckup", WristCheckup),
		("SurgeryScene", SurgeryScene),
		("MiniGame", MiniGame),
		("LastScene", LastScene),
	};

	static void MainMenu()
	{
		var canvas = Canvas();
		var script = Obj("MainScene").Add<mainScene>();
		script.exitMenu = Image("exitMenu", 640, 360, canvas, false);
		Button("Yes", 540, 300, script.exitMenu, true, script.YesExit);
		Button("No", 740, 300, script.exitMenu, true, script.NoExit);
		script.lodingImage = Image("lodingImage", 640, 360, canvas, false);
		Button("Play", 640, 360, canvas, true, script.changeScene);
		Button("Rate", 440, 100, canvas, true, script.RateUs);
		Button("MoreFun", 840, 100, canvas, true, script.MoreFun);
	}

	static void LevelSelection()
	{
		var canvas = Canvas();
		var script = Obj("StageSelection").Add<StageSelection>();
		// levels[b - 1] is stage b; Start also reads levels[StageSelected], 8 after the last stage.
		script.levels = new GameObject[9];
		for (int i = 0; i < 9; i++)
		{
			int stage = i + 1;
			var button = i < 8
				? Button("Stage" + stage, 200 + 280 * (i % 4), 500 - 250 * (i / 4), canvas, true, () => script.characterNumber(stage <= 4 ? 1 : 2), () => script.StageSelectionPressed(stage))
				: Button("ComingSoon", 640, 80, canvas, true);
			button.Add<Animator>();
			Image("Lock", 0, 0, button, false);
			script.levels[i] = button;
		}
		script.lodingImage = Image("lodingImage", 640, 360, canvas, false);
		Button("Back", 80, 660, canvas, true, script.changeScene);
	}

	static void LastScene()
	{
		var canvas = Canvas();
		var script = Obj("LastScene").Add<LastScene>();
		script.character1 = Image("character1", 640, 360, canvas, false);
		script.character2 = Image("character2", 640, 360, canvas, false);
		script.balloons = Image("balloons", 640, 500, canvas, false);
		script.homeBtn = Button("homeBtn", 1100, 100, canvas, false, script.changeScene);
		script.NextBtn = Button("NextBtn", 1100, 100, canvas, false, script.changeScene);
		script.lodingImage = Image("lodingImage", 640, 360, canvas, false);
		Button("Rate", 180, 100, canvas, true, script.RateUs);
		Button("MoreFun", 400, 100, canvas, true, script.MoreFun);
	}
}
