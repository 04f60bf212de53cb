// Stand-in for the Unity player loop (the host's part that the stand-in does itself): frames at a
// fixed step, Awake/Start/Update, mouse messages, 2D and 3D contacts, Invoke, coroutines,
// Destroy, DontDestroyOnLoad, Instantiate and scene loading. The player feeds it input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every frame advances a fixed 1/30 s times timeScale, unlike Unity, whose deltaTime
		/// follows real time.
		/// </summary>
		public const float FrameTime = 1f / 30f;
		public static TextWriter Out = Console.Out;
		public static bool QuitRequested { get; internal set; }
		/// <summary>Whether the last frame ended with a scene load.</summary>
		public static bool Loaded { get; private set; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static double now;
		static int frame;
		static bool building;

		sealed class Timer
		{
			public MonoBehaviour owner;
			public Object doomed;
			public double due;
			public int frame;
			public string invoke;
			public IEnumerator routine;
		}
		static readonly List<Timer> timers = new List<Timer>();
		static HashSet<(int, int)> contacts2D = new HashSet<(int, int)>(), contacts3D = new HashSet<(int, int)>();
		static GameObject downOn, pressed;
		static bool downIsClick, pressedIsClick, upPending;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Print(string line) => Out.WriteLine(line);

		/// <summary>A fresh player: every object gone, time and input back to their start.</summary>
		public static void Reset()
		{
			foreach (var o in objects.ToList()) Gone(o);
			objects.Clear();
			timers.Clear();
			contacts2D.Clear();
			contacts3D.Clear();
			downOn = pressed = null;
			upPending = Input.held = Input.down = false;
			Input.key = null;
			Time.timeScale = 1f;
			now = 0;
			frame = 0;
			QuitRequested = false;
			SceneManager.loaded = SceneManager.pending = -1;
			PlayerPrefs.values = null;
		}

		/// <summary>Takes a built object out of the scene: a prefab, waiting for Instantiate.</summary>
		public static GameObject Prefab(GameObject go)
		{
			foreach (var o in Tree(go)) objects.Remove(o);
			return go;
		}

		public static IEnumerable<GameObject> Objects => objects;

		// ---- input, as the player feeds it

		public static void MouseDown(GameObject target, bool click)
		{
			Input.mousePosition = target.transform.position;
			Input.held = Input.down = true;
			downOn = target;
			downIsClick = click;
		}

		public static void MouseMove(Vector3 point) => Input.mousePosition = point;

		public static void MouseUp()
		{
			Input.held = false;
			upPending = true;
		}

		public static void KeyDown(KeyCode key) => Input.key = key;

		// ---- the frame

		public static void Frame()
		{
			frame++;
			Loaded = false;
			Time.deltaTime = FrameTime * Time.timeScale;
			now += Time.deltaTime;
			foreach (var b in Live())
				if (Runs(b) && !b.started)
				{
					b.started = true;
					Call(b, "Start", null, false);
				}
			Mouse();
			foreach (var b in Live())
				if (Runs(b) && b.started) Call(b, "Update", null, false);
			Contacts();
			RunTimers();
			EndOfFrame();
			Input.down = false;
			Input.key = null;
		}

		static List<Behaviour> Live() => Active<Behaviour>(b => true);

		static bool Runs(Behaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

		static bool Alive(GameObject go) => go is not null && !go.destroyed && go.activeInHierarchy;

		/// <summary>
		/// Mouse messages go straight to the object the player named, with none of Unity's raycast
		/// from the pointer. A press, as opposed to a click, fires a uGUI button on the way down,
		/// unlike Unity, where onClick comes on release.
		/// </summary>
		static void Mouse()
		{
			if (downOn is not null)
			{
				pressed = downOn;
				pressedIsClick = downIsClick;
				downOn = null;
				if (!Alive(pressed)) return;
				if (HasCollider(pressed)) pressed.SendMessage("OnMouseDown");
				if (!pressedIsClick) ClickButtons(pressed, false);
			}
			else if (upPending)
			{
				upPending = false;
				var go = pressed;
				pressed = null;
				if (!Alive(go)) return;
				if (HasCollider(go)) go.SendMessage("OnMouseUp");
				if (pressedIsClick) ClickButtons(go, true);
			}
			else if (Input.held && Alive(pressed) && HasCollider(pressed))
				pressed.SendMessage("OnMouseDrag");
		}

		static bool HasCollider(GameObject go) =>
			go.components.Exists(c => c is Collider { enabled: true } || c is Collider2D { enabled: true });

		static void ClickButtons(GameObject go, bool tk2d)
		{
			var button = go.GetComponent<UI.Button>();
			if (button != null && button.interactable) button.onClick.Invoke();
			var tk = go.GetComponent<tk2dButton>();
			if (tk2d && tk != null && tk.enabled && tk.targetObject != null) tk.targetObject.SendMessage(tk.messageName, go);
		}

		static void Contacts()
		{
			var now2D = new HashSet<(int, int)>();
			var boxes = Active<BoxCollider2D>(c => c.enabled);
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider2D a = boxes[i], b = boxes[j];
					if (a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
					var key = (Math.Min(a.id, b.id), Math.Max(a.id, b.id));
					now2D.Add(key);
					bool trigger = a.isTrigger || b.isTrigger, known = contacts2D.Contains(key);
					// 2D pairs get Enter messages, and trigger pairs also get Stay, but no pair
					// ever gets Exit. Unity sends OnTriggerExit2D and OnCollisionExit2D and needs
					// a Rigidbody2D; neither happens here.
					if (trigger && known) Both(a, b, "OnTriggerStay2D", b, a);
					else if (trigger) Both(a, b, "OnTriggerEnter2D", b, a);
					else if (!known) Both(a, b, "OnCollisionEnter2D", new Collision2D(b), new Collision2D(a));
				}
			contacts2D = now2D;

			var now3D = new HashSet<(int, int)>();
			var cubes = Active<BoxCollider>(c => c.enabled);
			for (int i = 0; i < cubes.Count; i++)
				for (int j = i + 1; j < cubes.Count; j++)
				{
					BoxCollider a = cubes[i], b = cubes[j];
					// Only trigger pairs are checked, and only OnTriggerEnter is sent, with no
					// Stay or Exit. No Rigidbody is needed either, unlike Unity.
					if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject || !a.bounds.Intersects(b.bounds)) continue;
					var key = (Math.Min(a.id, b.id), Math.Max(a.id, b.id));
					now3D.Add(key);
					if (!contacts3D.Contains(key)) Both(a, b, "OnTriggerEnter", b, a);
				}
			contacts3D = now3D;
		}

		internal static List<T> Active<T>(Func<T, bool> enabled) where T : Component =>
			objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).Where(enabled).ToList();

		static void Both(Component a, Component b, string message, object toA, object toB)
		{
			if (Alive(a.gameObject)) Send(a.gameObject, message, toA, true);
			if (Alive(b.gameObject)) Send(b.gameObject, message, toB, true);
		}

		static void RunTimers()
		{
			var due = timers.Where(t => t.doomed is null && t.frame < frame && t.due <= now + 1e-6).OrderBy(t => t.due).ToList();
			foreach (var t in due)
			{
				timers.Remove(t);
				if (t.owner.destroyed) continue;
				if (t.invoke != null) Call(t.owner, t.invoke, null, false);
				else if (t.owner.gameObject.activeInHierarchy) Step(t.owner, t.routine);
			}
		}

		static void EndOfFrame()
		{
			foreach (var t in timers.Where(t => t.doomed is not null && t.due <= now + 1e-6).ToList())
			{
				timers.Remove(t);
				Gone(t.doomed);
			}
			if (SceneManager.pending >= 0) Load();
		}

		static void Load()
		{
			int index = SceneManager.pending;
			SceneManager.pending = -1;
			foreach (var go in objects.Where(o => !Root(o).kept).ToList()) Gone(go);
			timers.RemoveAll(t => (t.owner ?? t.doomed).destroyed);
			SceneManager.loaded = index;
			Loaded = true;
			Print("loaded scene " + SceneManager.buildOrder[index].name);
			int first = objects.Count;
			building = true;
			try { SceneManager.buildOrder[index].build(); }
			finally { building = false; }
			foreach (var go in objects.Skip(first).ToList())
				if (go.activeInHierarchy) go.components.ForEach(Awake);
		}

		static GameObject Root(GameObject go) => go.transform.parent == null ? go : Root(go.transform.parent.gameObject);

		static IEnumerable<GameObject> Tree(GameObject go) =>
			new[] { go }.Concat(go.transform.children.SelectMany(c => Tree(c.gameObject)));

		// ---- messages

		internal static void Send(GameObject go, string method, object value, bool withValue)
		{
			if (!go.activeInHierarchy) return;
			foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
				if (!b.destroyed) Call(b, method, value, withValue);
		}

		static void Call(Component target, string name, object value, bool withValue)
		{
			var type = target.GetType();
			if (!methods.TryGetValue((type, name), out var method))
			{
				for (var t = type; t != null && method == null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				methods[(type, name)] = method;
			}
			if (method == null) return;
			try
			{
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { withValue ? value : null });
			}
			catch (TargetInvocationException e)
			{
				Print($"{e.InnerException.GetType().Name} in {type.Name}.{name}: {e.InnerException.Message}");
			}
		}

		internal static void Awake(Component c)
		{
			if (c is Behaviour b && !b.awoken && !building && objects.Contains(c.gameObject))
			{
				b.awoken = true;
				Call(b, "Awake", null, false);
			}
		}

		internal static void Activated(GameObject go)
		{
			foreach (var o in Tree(go).Where(o => o.activeInHierarchy).ToList()) o.components.ForEach(Awake);
		}

		// ---- Invoke, coroutines, Destroy

		internal static void Schedule(MonoBehaviour owner, float delay, string invoke, IEnumerator routine) =>
			timers.Add(new Timer { owner = owner, due = now + delay, frame = frame, invoke = invoke, routine = routine });

		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			try
			{
				if (!routine.MoveNext()) return;
			}
			catch (Exception e)
			{
				Print($"{e.GetType().Name} in {owner.GetType().Name} coroutine: {e.Message}");
				return;
			}
			Schedule(owner, routine.Current is WaitForSeconds w ? w.seconds : 0, null, routine);
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj is null || obj.destroyed) return;
			timers.Add(new Timer { doomed = obj, due = now + t, frame = frame });
		}

		static void Gone(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (var o in Tree(go).ToList())
				{
					o.destroyed = true;
					o.components.ForEach(c => c.destroyed = true);
					objects.Remove(o);
				}
				go.transform.SetParent(null, false);
			}
			else if (obj is Component c && c is not Transform)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		internal static void Keep(Object target)
		{
			var go = target as GameObject ?? (target as Component)?.gameObject;
			if (go is not null) Root(go).kept = true;
		}

		// ---- Instantiate and FindObjectOfType

		internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			var copy = Copy(original, null, map);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.localRotation = rotation;
			foreach (var c in map.Values.OfType<Component>()) Remap(c, map);
			Activated(copy);
			return copy;
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
			go.tag = source.tag;
			go.SetActive(source.activeSelf);
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.SetParent(parent, false);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localScale = source.transform.localScale;
			go.transform.localRotation = source.transform.localRotation;
			foreach (var c in source.components.Where(c => c is not Transform))
				go.components.Add((Component)(map[c] = c.CopyTo(go)));
			foreach (var child in source.transform.children.ToList()) Copy(child.gameObject, go.transform, map);
			return go;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
		}

		internal static Object FindObjectOfType(Type type) => Active<Component>(type.IsInstanceOfType).FirstOrDefault();
	}
}
