// Stand-in for iTween (the tweening library), written from its callers: MoveTo, RotateTo and
// ScaleTo run as a component on their object over "time" seconds of scaled time, linearly, on the
// named axes only, end exactly on the target, then send "oncomplete"; pingPong goes back and forth
// for ever, sending "oncomplete" at each leg's end. A new tween of the same type replaces the
// running one; one identical to it is dropped.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }
	public enum LoopType { none, pingPong }

	static readonly string[] axisNames = { "x", "y", "z" };
	string type, signature, oncomplete;
	GameObject oncompleteTarget;
	readonly bool[] axes = new bool[3];
	float[] from, to;
	float time, elapsed;
	bool pingPong, done;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) =>
		MoveTo(target, Hash("x", position.x, "y", position.y, "z", position.z, "time", time));
	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "MoveTo", args);
	public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "RotateTo", args);
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "ScaleTo", args);

	public static void Stop(GameObject target, string type)
	{
		foreach (var tween in target.GetComponents<iTween>().Where(t => t.type == type)) tween.Finish();
	}

	static float Number(object value) => Convert.ToSingle(value, CultureInfo.InvariantCulture);

	static void Launch(GameObject target, string type, Hashtable args)
	{
		string signature = type + string.Join(";", args.Keys.Cast<string>().OrderBy(k => k.ToLowerInvariant())
			.Select(k => k.ToLowerInvariant() + "=" + (args[k] is GameObject go ? "#" + go.id : Convert.ToString(args[k], CultureInfo.InvariantCulture))));
		var running = target.GetComponents<iTween>().FirstOrDefault(t => t.type == type && !t.done);
		if (running != null && running.signature == signature) return;
		running?.Finish();

		var tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.signature = signature;
		tween.time = args.ContainsKey("time") ? Number(args["time"]) : 1f;
		tween.pingPong = args["looptype"] is LoopType loop && loop == LoopType.pingPong;
		tween.oncomplete = args["oncomplete"] as string;
		tween.oncompleteTarget = args["oncompletetarget"] as GameObject ?? target;
		tween.from = tween.Read();
		tween.to = (float[])tween.from.Clone();
		for (int i = 0; i < 3; i++)
			if (args.ContainsKey(axisNames[i]))
			{
				tween.axes[i] = true;
				float goal = Number(args[axisNames[i]]);
				// rotations take the short way round, as iTween's do
				tween.to[i] = type == "RotateTo" ? tween.from[i] + ((goal - tween.from[i]) % 360 + 540) % 360 - 180 : goal;
			}
	}

	float[] Read()
	{
		var v = type == "MoveTo" ? transform.position : type == "ScaleTo" ? transform.localScale : transform.localEulerAngles;
		return new[] { v.x, v.y, v.z };
	}

	void Write(float t)
	{
		var v = Read();
		for (int i = 0; i < 3; i++)
			if (axes[i]) v[i] = t >= 1 ? to[i] : from[i] + (to[i] - from[i]) * t;
		var value = new Vector3(v[0], v[1], v[2]);
		if (type == "MoveTo") transform.position = value;
		else if (type == "ScaleTo") transform.localScale = value;
		else transform.localEulerAngles = value;
	}

	void Update()
	{
		if (done) return;
		elapsed += Time.deltaTime;
		float t = time <= 0 ? 1 : Math.Min(1, elapsed / time);
		Write(t);
		if (t < 1) return;
		if (pingPong)
		{
			(from, to) = (to, from);
			elapsed = 0;
		}
		else Finish();
		if (oncomplete != null && oncompleteTarget != null) oncompleteTarget.SendMessage(oncomplete);
	}

	void Finish()
	{
		done = true;
		Destroy(this);
	}
}
