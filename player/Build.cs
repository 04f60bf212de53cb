// Short helpers that the scenes are built with: objects with the components that a tk2d sprite, a
// tk2d button, a uGUI image or a uGUI button has, colliders and cameras.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Build
{
	public static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true, bool ui = false)
	{
		var go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = new Vector3(x, y, 0);
		go.SetActive(active);
		return go;
	}

	public static T Add<T>(this GameObject go) where T : Component => go.AddComponent<T>();

	/// <summary>A tk2d sprite: its renderer and colour.</summary>
	public static GameObject Sprite(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true, float alpha = 1)
	{
		var go = Obj(name, x, y, parent, active);
		go.Add<MeshRenderer>();
		go.Add<tk2dSprite>().color = new Color(1, 1, 1, alpha);
		return go;
	}

	/// <summary>A tk2d button that sends <paramref name="message"/> to <paramref name="target"/>.</summary>
	public static GameObject Tk2dButton(string name, float x, float y, GameObject target, string message, GameObject parent = null, bool active = true)
	{
		var go = Sprite(name, x, y, parent, active);
		Box(go, 1, 1);
		var button = go.Add<tk2dButton>();
		button.targetObject = target;
		button.messageName = message;
		return go;
	}

	/// <summary>A uGUI image.</summary>
	public static GameObject Image(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true)
	{
		var go = Obj(name, x, y, parent, active, true);
		go.Add<Image>();
		return go;
	}

	/// <summary>A uGUI button whose onClick makes the given calls.</summary>
	public static GameObject Button(string name, float x, float y, GameObject parent, bool active, params Action[] onClick)
	{
		var go = Image(name, x, y, parent, active);
		var button = go.Add<Button>();
		foreach (var call in onClick) button.onClick.AddListener(call);
		return go;
	}

	public static BoxCollider Box(GameObject go, float width, float height, bool trigger = false)
	{
		var box = go.GetComponent<BoxCollider>() ?? go.Add<BoxCollider>();
		box.size = new Vector3(width, height, 1);
		box.isTrigger = trigger;
		return box;
	}

	public static BoxCollider2D Box2D(GameObject go, float width, float height, bool trigger = false)
	{
		var box = go.Add<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return box;
	}

	public static Camera Camera(float x = 0, float y = 0)
	{
		var go = Obj("Main Camera", x, y);
		go.tag = "MainCamera";
		go.transform.localPosition = new Vector3(x, y, -10);
		return go.Add<Camera>();
	}

	/// <summary>The doctor game's canvas, in pixels, seen by the main camera.</summary>
	public static GameObject Canvas()
	{
		var camera = Camera(640, 360);
		var go = Obj("Canvas", ui: true);
		go.Add<Canvas>().worldCamera = camera;
		return go;
	}
}
