// Stand-in for UnityEngine's Input, fed by the host (engine not available here).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, UpArrow, DownArrow, LeftArrow, RightArrow,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		LeftShift, RightShift, LeftControl, RightControl, Mouse0, Mouse1, Mouse2
	}

	public static partial class Input
	{
		static Dictionary<string, float> _axes = new Dictionary<string, float>();
		static HashSet<string> _held = new HashSet<string>(), _down = new HashSet<string>(), _up = new HashSet<string>();
		static HashSet<KeyCode> _keysDown = new HashSet<KeyCode>();
		static string[] _joysticks = new string[0];

		public static Vector3 mousePosition { get; private set; }
		// a button axis (e.g. Boost) reads 1 while its button is held
		public static float GetAxis(string axisName) { float v; return _axes.TryGetValue(axisName, out v) && v != 0f ? v : _held.Contains(axisName) ? 1f : 0f; }
		public static bool GetButton(string buttonName) { return _held.Contains(buttonName); }
		public static bool GetButtonDown(string buttonName) { return _down.Contains(buttonName); }
		public static bool GetButtonUp(string buttonName) { return _up.Contains(buttonName); }
		/// <summary>
		/// GetKey reads the same per-frame set as GetKeyDown, so it is true only in the frame
		/// PressKey was called, unlike Unity, where it stays true while the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key) { return _keysDown.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return _keysDown.Contains(key); }
		public static string[] GetJoystickNames() { return (string[])_joysticks.Clone(); }

		// the host's side
		public static void SetAxis(string axisName, float value) { _axes[axisName] = value; }
		public static void SetButton(string buttonName, bool pressed)
		{
			if (pressed && _held.Add(buttonName)) _down.Add(buttonName);
			if (!pressed && _held.Remove(buttonName)) _up.Add(buttonName);
		}
		public static void PressKey(KeyCode key) { _keysDown.Add(key); }
		public static void SetJoystickNames(string[] names) { _joysticks = names ?? new string[0]; }
		public static void SetMousePosition(Vector3 position) { mousePosition = position; }

		internal static void EndFrame() { _down.Clear(); _up.Clear(); _keysDown.Clear(); }
	}
}
