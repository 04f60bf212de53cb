// The tk2d game's germ mini-game (MiniGame), built in code: the gun and its shot, the germs wandering
// in a narrow band (every shot from under it meets a germ), the background and the timer.
using UnityEngine;
using static Build;

static partial class Tk2dScenes
{
	static void MiniGame()
	{
		Camera();
		var bg = Obj("BG");
		bg.transform.position = new Vector3(0, 0, 1);
		Box(bg, 6, 8);
		var game = Obj("MiniGame");
		var script = game.Add<MiniGame>();
		script.dirtSource = game.Add<AudioSource>();
		script.dirtSounds = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
		script.fireArea = Obj("fireArea", 1, -2.2f);
		Off("FireFlash", script.fireArea);
		script.Gun = Obj("Gun", 1, -3);
		script.Gun.Add<GunFire>();
		Box(script.Gun, 1, 1);
		Off("GunFlash", script.Gun);
		script.fire = Obj("Fire");
		script.fire.tag = "Fire";
		script.fire.Add<moveForward>().time = 1;
		Box(script.fire, 0.4f, 0.4f, true);
		Engine.Prefab(script.fire);
		script.glassEffect = Engine.Prefab(Sprite("glassEffect"));
		script.glassEffect.Add<FadeOut>();
		script.replayButton = Tk2dButton("replayButton", 0, -1, game, "onReplay", active: false);
		script.Germs = new[] { Germ("Germ1"), Germ("Germ2") };
		script.maxGerms = 3;
		// the germs' bounds: a shot from the gun's start (x 1) meets a germ anywhere in them (germ and
		// shot half widths 0.9), and a tap on BG (at x 0) is not in the shots' way
		Obj("xMin", 0.4f);
		Obj("xMax", 1.6f);
		Obj("yMin", 0, 1);
		Obj("yMax", 0, 3);
		var timer = Obj("Timer", 0, 3.6f).Add<Timer>();
		timer.timer = timer.gameObject.Add<tk2dTextMesh>();
		(timer.minutes, timer.seconds) = (1, 0);
	}

	/// <summary>A germ prefab: child 0 its health bar, child 2 its dead sprite (hidden).</summary>
	static GameObject Germ(string name)
	{
		var germ = Obj(name);
		germ.Add<Germ>();
		Box(germ, 1.4f, 1.4f);
		germ.Add<MeshRenderer>();
		germ.Add<AudioSource>();
		Obj("HealthBar", 0, 0.9f, germ);
		Obj("HealthFrame", 0, 0.9f, germ);
		Off("Dead", germ);
		return Engine.Prefab(germ);
	}

	static void Off(string name, GameObject parent) => Obj(name, 0, 0, parent).Add<MeshRenderer>().enabled = false;
}
