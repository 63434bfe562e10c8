// Replacement for the ControlFreak2 input asset (a paid package, not served by any registry): the
// axes, keys and mouse buttons the scripts read, and the calls with which the host sets them in
// place of the touch screen, keyboard and mouse.
using System.Collections.Generic;
using UnityEngine;

namespace ControlFreak2
{
	public static class CF2Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly Dictionary<KeyCode, int> keyFrames = new Dictionary<KeyCode, int>();
		static readonly HashSet<int> buttons = new HashSet<int>();

		public static float GetAxis(string name) { float value; return axes.TryGetValue(name, out value) ? value : 0; }

		// A key pressed by the host is down during the next frame only.
		public static bool GetKeyDown(KeyCode key) { int frame; return keyFrames.TryGetValue(key, out frame) && frame == Time.frameCount; }

		public static bool GetMouseButton(int button) { return buttons.Contains(button); }

		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static void PressKey(KeyCode key) { keyFrames[key] = Time.frameCount + 1; }

		public static void SetMouseButton(int button, bool held)
		{
			if (held) buttons.Add(button); else buttons.Remove(button);
		}
	}

	public static class CFCursor
	{
		public static bool visible = true;
	}
}
