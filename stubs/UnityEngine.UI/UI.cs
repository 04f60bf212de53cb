// Stand-in for Unity's uGUI components that the scripts use: Image, Text and Button (its onClick
// is run by the player's taps, through Engine).
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class Text : Behaviour
	{
		public string text;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		/// <summary>
		/// Unlike Unity's event, this has no RemoveListener.
		/// </summary>
		public class ButtonClickedEvent
		{
			readonly List<Action> calls = new List<Action>();
			public void AddListener(Action call) => calls.Add(call);
			public void Invoke() => calls.ForEach(call => call());
		}
	}
}
