// Stand-in for the Unity engine: time, input, levels, saved values, assets, the cursor and the log.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get { return (float)Player.time; } }
		public static float deltaTime { get { return Player.DeltaTime; } }
		public static float timeSinceLevelLoad { get { return (float)(Player.time - Player.levelStart); } }
	}

	/// <summary>
	/// This stub defines only these keys, unlike Unity's much larger KeyCode, so any other key name
	/// fails to parse.
	/// </summary>
	public enum KeyCode { None, Space, B, C, D, E, F, G, M, Q, S, T, W, Y }

	/// <summary>
	/// Keys and the left button held by the host; a press or a release is seen for the frame it happens in.
	/// </summary>
	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static bool button, buttonDown, buttonUp;
		public static Vector3 mousePosition { get; set; }

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		/// <summary>
		/// Only button 0 is tracked; other buttons always give false here, whereas Unity also
		/// reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButton(int b) { return b == 0 && button; }
		public static bool GetMouseButtonDown(int b) { return b == 0 && buttonDown; }
		public static bool GetMouseButtonUp(int b) { return b == 0 && buttonUp; }

		public static void Press(KeyCode key)
		{
			if (held.Add(key))
				down.Add(key);
		}

		public static void Release(KeyCode key)
		{
			if (held.Remove(key))
				up.Add(key);
		}

		public static void Button(bool pressed)
		{
			if (button != pressed) {
				button = pressed;
				buttonDown = pressed;
				buttonUp = !pressed;
			}
		}

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
			buttonDown = buttonUp = false;
		}

		internal static void Reset()
		{
			EndFrame();
			held.Clear();
			button = false;
			mousePosition = new Vector3();
		}
	}

	public static class Application
	{
		public static int loadedLevel { get { return Player.loadedLevel; } }

		/// <summary>
		/// The load happens at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name) { Player.pendingLevel = name; }
		public static void LoadLevel(int index) { LoadLevel(Player.Levels[index]); }
	}

	public static class PlayerPrefs
	{
		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return Player.prefs.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Player.prefs[key] = value;
			// Unlike Unity, setting a value here also prints it.
			Player.Print(key + " = " + value);
		}
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			Object asset;
			return Player.resources.TryGetValue(path, out asset) ? asset : null;
		}
	}

	public struct LayerMask
	{
		public static int NameToLayer(string layerName)
		{
			int layer;
			return Player.Layers.TryGetValue(layerName, out layer) ? layer : -1;
		}
	}

	public static class Screen
	{
		public static bool showCursor { get; set; }
	}

	public enum CursorMode { Auto, ForceSoftware }

	public static class Cursor
	{
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
		{
			Player.Print("cursor " + (texture != null ? texture.name : "default"));
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Player.Print("log: " + message); }
	}

	/// <summary>
	/// The player never draws gizmos.
	/// </summary>
	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}
}
