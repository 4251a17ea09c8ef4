// Stand-in for the Unity engine: the player loop that the host drives, and one printed line for each change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host-facing part: the host names the levels, builds each one when it loads, and runs frames.
	/// </summary>
	public static class Player
	{
		public const float DeltaTime = 0.02f;
		public static TextWriter Out = Console.Out;
		public static string[] Levels = new string[0];
		public static Action<string> Build;
		public static Dictionary<string, int> Layers = new Dictionary<string, int>();

		internal static long frame;
		internal static double levelStart;
		internal static int loadedLevel;
		internal static string pendingLevel;
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<Object> doomed = new List<Object>();
		internal static Dictionary<string, int> prefs = new Dictionary<string, int>();
		internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static bool building;

		internal static double time { get { return frame * 0.02; } }

		public static IEnumerable<GameObject> Objects { get { return scene; } }

		public static void Reset()
		{
			frame = 0;
			levelStart = 0;
			loadedLevel = 0;
			pendingLevel = null;
			scene.Clear();
			routines.Clear();
			doomed.Clear();
			prefs.Clear();
			resources.Clear();
			Layers.Clear();
			Input.Reset();
		}

		/// <summary>
		/// Keeps a built object out of the scene as an asset that Resources.Load finds by its name.
		/// </summary>
		public static GameObject Prefab(GameObject go)
		{
			go.Remove();
			resources[go.name] = go;
			return go;
		}

		public static void Load(string level)
		{
			pendingLevel = null;
			foreach (var go in scene)
				go.inScene = false;
			scene.Clear();
			routines.Clear();
			doomed.Clear();
			loadedLevel = Array.IndexOf(Levels, level);
			levelStart = time;
			Print("loaded " + level);
			building = true;
			try { Build(level); } finally { building = false; }
		}

		/// <summary>
		/// One frame: Start, bodies, the host's input events, Update, coroutines, destroys, then a level load.
		/// </summary>
		public static void Frame(Action events = null)
		{
			foreach (var script in Scripts())
				if (!script.started) {
					script.started = true;
					Call(script, "Start", null);
				}
			foreach (var body in Scripts<Rigidbody2D>())
				if (!body.isKinematic && !body.asleep)
					body.transform.position += (Vector3)(body.velocity * DeltaTime);
			if (events != null)
				events();
			foreach (var script in Scripts())
				if (script.started && script.enabled)
					Call(script, "Update", null);
			foreach (var routine in routines.ToList())
				if (!routine.Alive)
					routines.Remove(routine);
				else if (routines.Contains(routine) && time + 1e-6 >= routine.at && !routine.Step())
					routines.Remove(routine);
			foreach (var obj in doomed.ToList())
				Destroyed(obj);
			doomed.Clear();
			Input.EndFrame();
			frame++;
			if (pendingLevel != null)
				Load(pendingLevel);
		}

		static void Destroyed(Object obj)
		{
			var go = obj as GameObject;
			if (go != null) {
				go.Remove();
				go.transform.parent = null;
				Say(go, "destroyed");
				return;
			}
			var c = (Component)obj;
			c.gameObject.components.Remove(c);
			Say(c, c.GetType().Name + " destroyed");
		}

		internal static IEnumerable<T> Scripts<T>() where T : Component
		{
			return scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToList();
		}

		static IEnumerable<MonoBehaviour> Scripts() { return Scripts<MonoBehaviour>(); }

		/// <summary>
		/// Calls a method of any visibility, with the argument when it takes one; an exception is printed and
		/// the game goes on, as in the engine.
		/// </summary>
		internal static bool Call(Component c, string method, object arg)
		{
			var m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return false;
			try {
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				Error(e.InnerException, c.GetType().Name + "." + method);
			}
			return true;
		}

		internal static void Error(Exception e, string where)
		{
			Print("error: " + e.GetType().Name + " in " + where);
		}

		public static void Print(string line)
		{
			if (!building)
				Out.WriteLine("[" + time.ToString("0.00", CultureInfo.InvariantCulture) + "] " + line);
		}

		internal static void SayChange(Object who, object old, object value, string what)
		{
			if (!Equals(old, value))
				Say(who, what);
		}

		/// <summary>
		/// Names the object by its path from the top of the tree, as in "root_BUT/Text: shown".
		/// </summary>
		internal static void Say(Object who, string what)
		{
			var c = who as Component;
			var t = c != null ? c.transform : who is GameObject ? ((GameObject)who).transform : null;
			var path = who.name;
			for (var p = t != null ? t.parent : null; p != null; p = p.parent)
				path = p.name + "/" + path;
			Print(path + ": " + what);
		}
	}

	internal class Routine
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator it;
		internal double at;

		internal bool Alive {
			get { return owner.gameObject.inScene && owner.gameObject.activeInHierarchy && owner.gameObject.components.Contains(owner); }
		}

		/// <summary>
		/// Runs to the next yield; false once the coroutine has ended.
		/// </summary>
		internal bool Step()
		{
			try {
				if (!it.MoveNext())
					return false;
			} catch (Exception e) {
				Player.Error(e, owner.GetType().Name + " coroutine");
				return false;
			}
			var wait = it.Current as WaitForSeconds;
			at = Player.time + (wait != null ? wait.seconds : 0.001);
			return true;
		}
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
