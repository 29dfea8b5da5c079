// A stand-in for the Unity engine, which can't be had here: the host's side, which is not Unity's
// API. It holds the loaded scene, runs the frame loop and takes what a player does; the example
// and the tests call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal string name;
			internal float resumeAt;
			internal bool done;

			// A WaitForSeconds resumes once that much scaled time has passed, any other yield at
			// the next pass.
			internal void Advance()
			{
				try
				{
					done = !body.MoveNext();
				}
				catch (Exception e)
				{
					done = true;
					Report(e, owner, "coroutine");
				}
				if (!done)
					resumeAt = body.Current is WaitForSeconds wait ? Time.time + wait.seconds : Time.time;
			}
		}

		// One call of the GUI: its kind, rect, text or value, and GUI.color.
		public struct Drawing
		{
			public string kind, text;
			public Rect rect;
			public Color color;
		}

		internal class Invoke
		{
			internal MonoBehaviour owner;
			internal string method;
			internal float next, rate;
		}

		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<GameObject> destroyed = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<Invoke> invokes = new List<Invoke>();
		internal static string levelToLoad;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<string, Action> setUps = new Dictionary<string, Action>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static double clock;

		// What the GUI drew in the last frame.
		public static List<Drawing> Drawn { get; private set; } = new List<Drawing>();

		// The active objects of the loaded scene.
		public static IEnumerable<GameObject> Objects
		{
			get
			{
				foreach (GameObject found in scene.ToArray())
					if (found.activeSelf)
						yield return found;
			}
		}

		public static void Register(string level, Action setUp)
		{
			setUps[level] = setUp;
		}

		// The old scene's objects go, and the set-up registered for the level makes the new ones.
		public static void Load(string level)
		{
			scene.Clear();
			routines.Clear();
			invokes.Clear();
			touching.Clear();
			Application.loadedLevelName = level;
			setUps[level]();
		}

		// A prefab: an object outside the scene, never updated or found, for Instantiate to copy.
		public static GameObject Template(string name)
		{
			GameObject template = new GameObject(name);
			scene.Remove(template);
			return template;
		}

		public static void Resource(string path, Object asset)
		{
			Resources.registered[path] = asset;
		}

		// The default base-layer state, then each other state with the bool that leads into it.
		public static void States(Animator animator, string defaultState, params string[] statesAndBools)
		{
			animator.defaultState = animator.state = defaultState;
			for (int i = 0; i < statesAndBools.Length; i += 2)
				animator.boolOfState[statesAndBools[i]] = statesAndBools[i + 1];
		}

		public static string Describe(Animator animator)
		{
			string text = animator.state;
			foreach (KeyValuePair<string, bool> parameter in animator.bools)
				text += " " + parameter.Key + "=" + parameter.Value;
			return text;
		}

		public static void SetAxis(string axisName, float value)
		{
			Input.axes[axisName] = value;
		}

		// The next frame only.
		public static void Press(string buttonName)
		{
			Input.down.Add(buttonName);
		}

		public static void Click(float x, float y)
		{
			GUI.click = new Vector2(x, y);
		}

		public static void Type(string text)
		{
			GUI.typed = text;
		}

		public static void Broadcast(string message)
		{
			foreach (GameObject receiver in Objects)
				receiver.SendMessage(message);
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds * 60); i++)
				Step();
		}

		// One frame of 1/60 s.
		public static void Step()
		{
			Time.deltaTime = Time.timeScale / 60f;
			clock += Time.deltaTime;
			Time.time = (float)clock;
			// Objects made by a Start start in the same frame.
			for (int i = 0; i < scene.Count; i++)
				foreach (MonoBehaviour script in Scripts(scene[i]))
					if (!script.started && script.enabled && script.gameObject.activeSelf)
					{
						script.started = true;
						Call(script, "Start");
					}
			CallAll("Update");
			foreach (Invoke invoke in invokes.ToArray())
				if (Time.time >= invoke.next)
				{
					invoke.next += invoke.rate;
					Call(invoke.owner, invoke.method);
				}
			foreach (Routine routine in routines.ToArray())
				if (!routine.done && Time.time >= routine.resumeAt)
					routine.Advance();
			routines.RemoveAll(routine => routine.done);
			Triggers();
			foreach (GameObject found in Objects)
			{
				Animator animator = found.GetComponent<Animator>();
				if (animator != null && animator.enabled)
					animator.Advance();
			}
			GUI.drawing = new List<Drawing>();
			CallAll("OnGUI");
			Drawn = GUI.drawing;
			GUI.click = null;
			GUI.typed = null;
			Input.down.Clear();
			foreach (GameObject gone in destroyed)
				scene.Remove(gone);
			routines.RemoveAll(routine => destroyed.Contains(routine.owner.gameObject));
			invokes.RemoveAll(invoke => destroyed.Contains(invoke.owner.gameObject));
			destroyed.Clear();
			if (levelToLoad != null)
			{
				string level = levelToLoad;
				levelToLoad = null;
				Load(level);
			}
		}

		// Two active objects with colliders touch while they are less than 1 apart on every axis.
		static void Triggers()
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject found in Objects)
			{
				Collider collider = found.GetComponent<Collider>();
				if (collider != null)
					colliders.Add(collider);
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Vector3 apart = colliders[i].transform.position - colliders[j].transform.position;
					if (Math.Abs(apart.x) < 1 && Math.Abs(apart.y) < 1 && Math.Abs(apart.z) < 1)
						now.Add((colliders[i], colliders[j]));
				}
			foreach ((Collider, Collider) pair in now)
				if (!touching.Contains(pair))
					Touch(pair, "OnTriggerEnter");
			foreach ((Collider, Collider) pair in touching)
				if (!now.Contains(pair))
					Touch(pair, "OnTriggerExit");
			touching = now;
		}

		static void Touch((Collider, Collider) pair, string message)
		{
			pair.Item1.gameObject.SendMessage(message, pair.Item2);
			pair.Item2.gameObject.SendMessage(message, pair.Item1);
		}

		static List<MonoBehaviour> Scripts(GameObject owner)
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (Component component in owner.components.ToArray())
				if (component is MonoBehaviour script)
					scripts.Add(script);
			return scripts;
		}

		static void CallAll(string method)
		{
			foreach (GameObject found in Objects)
				foreach (MonoBehaviour script in Scripts(found))
					if (script.started && script.enabled)
						Call(script, method);
		}

		// As the engine does, an exception is written out and the frame goes on. Gives back what
		// the method returns.
		internal static object Call(MonoBehaviour script, string method, object value = null)
		{
			MethodInfo found;
			if (!methods.TryGetValue((script.GetType(), method), out found))
				methods[(script.GetType(), method)] = found = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found == null)
				return null;
			try
			{
				return found.Invoke(script, found.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException, script, method);
				return null;
			}
		}

		static void Report(Exception e, MonoBehaviour script, string method)
		{
			Console.WriteLine(e.GetType().Name + ": " + e.Message + " in " + script.GetType().Name + "." + method);
		}
	}
}
