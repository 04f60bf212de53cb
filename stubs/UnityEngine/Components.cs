// Stand-in for Unity's built-in components that the scripts use: colliders (3D and 2D), renderers,
// Animator (a controller given as timed steps), AudioSource (state only, no sound), ParticleSystem (no effect),
// Camera (screen = world), Canvas, Sprite and AudioClip.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Bounds bounds => new Bounds(transform.position, Vector3.Scale(size, transform.lossyScale));
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal bool Overlaps(BoxCollider2D other)
		{
			Bounds a = Box(), b = other.Box();
			return a.min.x <= b.max.x && a.max.x >= b.min.x && a.min.y <= b.max.y && a.max.y >= b.min.y;
		}

		Bounds Box() => new Bounds(transform.position, Vector3.Scale(size, transform.lossyScale));
	}

	public class Collision2D
	{
		public GameObject gameObject { get; }
		public Transform transform => gameObject.transform;
		internal Collision2D(Collider2D other) { gameObject = other.gameObject; }
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Animator : Behaviour
	{
		sealed class Move
		{
			public string state, next, message, key;
			public float seconds;
		}
		readonly List<Move> steps = new List<Move>();
		float inState;

		public string state { get; private set; } = "Default";

		/// <summary>The scene's controller: in <paramref name="state"/>, after <paramref name="seconds"/>
		/// enabled, send <paramref name="message"/> to this object and go to <paramref name="next"/>.
		/// SetBool(<paramref name="key"/>, true) enters <paramref name="state"/>.</summary>
		public Animator Step(string state, float seconds, string next, string message = null, string key = null)
		{
			steps.Add(new Move { state = state, seconds = seconds, next = next, message = message, key = key });
			return this;
		}

		public void Play(string stateName)
		{
			state = stateName;
			inState = 0;
		}

		public void SetBool(string name, bool value)
		{
			var step = steps.FirstOrDefault(s => s.key == name);
			if (value && step != null) Play(step.state);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);

		void Update()
		{
			inState += Time.deltaTime;
			var step = steps.FirstOrDefault(s => s.state == state);
			if (step == null || inState < step.seconds - 1e-4f) return;
			if (step.message != null) gameObject.SendMessage(step.message);
			Play(step.next);
		}
	}

	public struct AnimatorStateInfo
	{
		readonly string state;
		internal AnimatorStateInfo(string state) { this.state = state; }
		public bool IsName(string name) => state == name;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		/// <summary>
		/// PlayOneShot does nothing in this stub and leaves isPlaying unchanged, unlike Unity,
		/// which plays the clip.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { }
	}

	public class AudioClip : Object
	{
	}

	public class ParticleSystem : Component
	{
		/// <summary>
		/// Play does nothing in this stub, unlike Unity, which starts emitting particles.
		/// </summary>
		public void Play() { }
	}

	public class Camera : Behaviour
	{
		public static Camera main => Engine.Active<Camera>(c => c.enabled).FirstOrDefault(c => c.gameObject.tag == "MainCamera");
		/// <summary>
		/// Both conversions return the point unchanged, unlike Unity, which projects through the
		/// camera.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position) => position;
		public Vector3 ScreenToWorldPoint(Vector3 position) => position;
		public Ray ScreenPointToRay(Vector3 pos) => new Ray(pos);
	}

	public class Canvas : Behaviour
	{
		public Camera worldCamera;
	}

	public class Sprite : Object
	{
	}
}
