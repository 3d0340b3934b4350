// Stand-in for the Unity engine's UI (UnityEngine.UI): not Unity, plain state that lets the game's
// scripts run here.
using System;

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}

	public class Slider : Component {
		public float value, maxValue = 1;
	}

	public class Button : Component {
		public bool interactable = true;
		/// <summary>The action that a click runs.</summary>
		public Action onClick;
	}

	public class Image : Component {
		public Sprite sprite;
	}
}
