// The player: does the host's part for one game. It loads the game's scene 0, then plays typed
// commands (load, click, press, move, release, drag, key, wait, show, quit) through Engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Player
{
	/// <summary>
	/// Engine.Reset clears whatever an earlier player left, so each Player starts from an empty
	/// scene. LoadLevel(0) only queues the first scene: the frame that Frames(1) runs loads it at
	/// its end, and Frames then runs one more frame so that the scene's Start methods have run
	/// before the first command.
	/// </summary>
	public Player(string game, TextWriter output)
	{
		Engine.Out = output;
		Engine.Reset();
		SceneManager.SetBuildOrder(game == "tk2d" ? Tk2dScenes.BuildOrder() : DoctorScenes.BuildOrder());
		Application.LoadLevel(0);
		Frames(1);
	}

	/// <summary>Any object of the scene, active or not, by name.</summary>
	public GameObject Get(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

	public void Run(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// Every word after the command is read as a number, and any other word becomes NaN. So
		// "drag Scalpel 0 1" gives [NaN, 0, 1], and the drag guard below checks only the numbers
		// after the first.
		var numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out var n) ? n : float.NaN).ToArray();
		switch (words[0])
		{
			case "load" when words.Length == 2:
				Application.LoadLevel(words[1]);
				Frames(1);
				break;
			// When Target finds nothing, this guard fails and the bottom case for click, press and
			// drag takes the command, so only Target's note is printed. A drag with bad numbers
			// also ends there, and prints nothing.
			case "click" when Target(words) is GameObject clicked:
				Engine.MouseDown(clicked, true);
				Frames(1);
				Engine.MouseUp();
				Frames(1);
				break;
			// Unlike click, a press fires uGUI buttons at once and never fires tk2d ones. It
			// leaves the mouse held for later move and release commands.
			case "press" when Target(words) is GameObject pressed:
				Engine.MouseDown(pressed, false);
				Frames(1);
				break;
			case "move" when numbers.Length >= 2 && numbers.Length % 2 == 0 && !numbers.Any(float.IsNaN):
				Move(numbers);
				break;
			case "release":
				Engine.MouseUp();
				Frames(1);
				break;
			case "drag" when numbers.Length >= 3 && numbers.Length % 2 == 1 && numbers.Skip(1).All(n => !float.IsNaN(n)):
				if (Target(words) is not GameObject dragged) break;
				Engine.MouseDown(dragged, false);
				Frames(1);
				Move(numbers.Skip(1).ToArray());
				Engine.MouseUp();
				Frames(1);
				break;
			// This Enum.TryParse overload is case-sensitive, so the word must spell a KeyCode
			// member exactly. The key lasts one frame.
			case "key" when words.Length == 2 && Enum.TryParse(words[1], out KeyCode key):
				Engine.KeyDown(key);
				Frames(1);
				break;
			// Seconds become whole frames of 1/30 s. For example, wait 1 runs 30 frames, and wait
			// 0.05 gives 1.5, which rounds to 2.
			case "wait" when numbers.Length == 1 && numbers[0] >= 0:
				Frames((int)Math.Round(numbers[0] / Engine.FrameTime));
				break;
			case "show":
				Show(words.Length > 1 ? words[1] : null);
				break;
			case "quit":
				Application.Quit();
				break;
			case "click" or "press" or "drag":
				break;
			default:
				Engine.Print("unknown command: " + line.Trim());
				break;
		}
	}

	static GameObject Target(string[] words)
	{
		if (words.Length < 2) return null;
		var found = GameObject.Find(words[1]);
		if (found == null) Engine.Print("no active object " + words[1]);
		return found;
	}

	/// <summary>
	/// Each point is reached in 20 even frames from wherever the mouse is, so the points chain. For
	/// example, from (0, 0) to (2, 4) the fifth frame is at (0.5, 1). Callers guarantee an even
	/// count.
	/// </summary>
	static void Move(float[] points)
	{
		for (int i = 0; i < points.Length; i += 2)
		{
			Vector3 from = Input.mousePosition, to = new Vector3(points[i], points[i + 1], 0);
			for (int step = 1; step <= 20; step++)
			{
				Engine.MouseMove(from + (to - from) * (step / 20f));
				Frames(1);
			}
		}
	}

	/// <summary>Runs frames; a scene loaded in the last of them gets its first frame too, so its Start has run.</summary>
	static void Frames(int count)
	{
		// The loop stops once a quit is requested. If the last frame loaded a scene, one more
		// frame runs, and this repeats while each extra frame loads again.
		for (int i = 0; i < count && !Engine.QuitRequested; i++) Engine.Frame();
		if (Engine.Loaded && !Engine.QuitRequested) Frames(1);
	}

	void Show(string name)
	{
		if (name == null)
		{
			// With no name, each root object is walked as a tree. List drops inactive objects
			// together with their children.
			foreach (var o in Engine.Objects.Where(o => o.transform.parent == null)) List(o, "");
			return;
		}
		var go = Get(name);
		if (go == null)
		{
			Engine.Print("no object " + name);
			return;
		}
		var t = go.transform;
		Engine.Print(FormattableString.Invariant($"{go.name}: active={go.activeInHierarchy} position={t.position} rotation={t.localEulerAngles.z:0.##} scale={t.localScale}"));
		foreach (var c in go.GetComponents<Component>().Where(c => c is not Transform))
			Engine.Print("  " + c.GetType().Name + State(c));
	}

	static void List(GameObject go, string indent)
	{
		if (!go.activeSelf) return;
		Engine.Print(indent + go.name + " " + go.transform.position);
		for (int i = 0; i < go.transform.childCount; i++) List(go.transform.GetChild(i).gameObject, indent + "  ");
	}

	/// <summary>
	/// The first matching arm wins, so arms for specific types must stay above the Behaviour
	/// catch-all.
	/// </summary>
	static string State(Component c) => c switch
	{
		Animator a => $" enabled={a.enabled} state={a.state}",
		tk2dSprite s => FormattableString.Invariant($" alpha={s.color.a:0.##}"),
		Image i => FormattableString.Invariant($" enabled={i.enabled} alpha={i.color.a:0.##}"),
		Button b => $" interactable={b.interactable}",
		Text x => $" text={x.text}",
		tk2dTextMesh m => $" text={m.text}",
		tk2dButton k => $" enabled={k.enabled}",
		AudioSource s => $" enabled={s.enabled} playing={s.isPlaying}",
		Collider x => $" enabled={x.enabled}",
		Renderer r => $" enabled={r.enabled}",
		Behaviour b => $" enabled={b.enabled}",
		_ => "",
	};
}
