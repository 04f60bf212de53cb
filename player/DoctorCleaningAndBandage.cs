// The doctor game's cleaning mini-game (MiniGame) and bandage scene (bandageScene),
// in canvas pixels: the tools wait on the right, the dirt spots and the food lie in rows.
using UnityEngine;
using static Build;

static partial class DoctorScenes
{
	/// <summary>
	/// Fills one canvas for a CleaningGame script. The water spray and its eight dirt spots are
	/// ready at once. The Vaccum button, its seven food items and the Next button start inactive. A
	/// Back button is always shown.
	/// </summary>
	static void MiniGame()
	{
		var canvas = Canvas();
		var game = Obj("CleaningGame").Add<CleaningGame>();
		game.myCanvas = canvas.GetComponent<Canvas>();
		game.bg = Image("bg", 640, 360, canvas);
		game.bg.Add<AudioSource>();
		game.Spray = Button("WaterSpray", 1150, 450, canvas, true, game.SprayClicked);
		game.Spray.Add<Animator>();
		// The spray's trigger starts disabled, so while it stays off the spray meets no dirt spot.
		Box2D(game.Spray, 60, 60, true).enabled = false;
		game.SprayParticle = Obj("SprayParticle", 0, 40, game.Spray, ui: true).Add<ParticleSystem>();
		for (int i = 0; i < 8; i++)
		{
			// The names are 1-based (Dirt1 to Dirt8), and x = 200 + 100 * i puts the spots at 200,
			// 300 … 900, all on y 450.
			var dirt = Image("Dirt" + (i + 1), 200 + 100 * i, 450, canvas);
			// Each spot's sprayCollider is handed the same CleaningGame that holds the spray.
			dirt.Add<sprayCollider>().surgerySceneObjects = game;
			Box2D(dirt, 60, 60, true);
			dirt.Add<Animator>().Step("FadeOut", 1, "Gone", "destroyObject", "IsFadeOut");
		}
		game.Vaccum = Button("Vaccum", 1150, 250, canvas, false, game.VaccumClicked);
		game.Vaccum.Add<Animator>();
		Box2D(game.Vaccum, 60, 60, true).enabled = false;
		var food = new GameObject[7];
		for (int i = 0; i < 7; i++)
		{
			// The food uses the same step, starting at 250, so the seven items lie at 250 … 850 on
			// y 250, below the dirt row.
			food[i] = Image("DirtyFood" + (i + 1), 250 + 100 * i, 250, canvas);
			food[i].Add<VaccumCollider>().surgerySceneObjects = game;
			Box2D(food[i], 60, 60, true);
			// Unlike the dirt spots' Animators, each food Animator starts disabled.
			food[i].Add<Animator>().Step("Sucking", 1, "Gone", "destroyObject", "isSucking").enabled = false;
			food[i].Add<AudioSource>();
		}
		(game.DirtyFood1, game.DirtyFood2, game.DirtyFood3, game.DirtyFood4, game.DirtyFood5, game.DirtyFood6, game.DirtyFood7) =
			(food[0], food[1], food[2], food[3], food[4], food[5], food[6]);
		game.sceneEndParticles = Obj("sceneEndParticles", 640, 360, canvas, ui: true).Add<ParticleSystem>();
		game.NextButton = Button("NextButton", 1150, 100, canvas, false, game.changeScene);
		Button("Back", 80, 660, canvas, true, game.PreviousScene);
	}

	/// <summary>
	/// Fills one canvas with the bandage scene. Only the BandichRoll and Back buttons start active;
	/// the bandage, its performance, the Next button and the balloons are hidden.
	/// </summary>
	static void BandageScene()
	{
		var canvas = Canvas();
		var perform = Image("BandagePerform", 640, 360, canvas, false);
		// BandagePerform's animation event reaches its own object: a second ApplyBandage there takes it.
		var scripts = new[] { Obj("ApplyBandage").Add<ApplyBandage>(), perform.Add<ApplyBandage>() };
		perform.Add<Animator>().Step("Default", 2, "Performed", "showNextBtn");
		// The buttons call only the first ApplyBandage, the one on its own object.
		var roll = Button("BandichRoll", 200, 200, canvas, true, scripts[0].BandichPressed);
		roll.Add<Animator>();
		var bandich = Image("Bandich", 640, 360, canvas, false);
		var needle = Obj("NeedlePos", 640, 360, canvas, ui: true);
		var next = Button("nextBtn", 1150, 100, canvas, false, scripts[0].changeScene);
		var balloons = Image("balloons", 640, 500, canvas, false);
		// Both copies get the same six objects, so either script changes the same scene.
		foreach (var s in scripts)
			(s.BandichRoll, s.Bandich, s.BandagePerform, s.NeedlePos, s.nextBtn, s.balloons) = (roll, bandich, perform, needle, next, balloons);
		Button("Back", 80, 660, canvas, true, scripts[0].PreviousScene);
	}
}
