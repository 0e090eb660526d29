// Stand-in for the Unity engine's player loop: the host (example/ or the tests) registers the levels and
// drives frames of 0.02 s, key presses, GUI taps, triggers between two objects and application events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Action[] levels;
		public static List<GameObject> roots = new List<GameObject>();
		public static bool quit;
		internal static int pendingLevel = -1;
		internal static double time;
		internal static KeyCode? key;
		static KeyCode? pendingKey;
		static string pendingTap;
		internal static List<Call> invokes = new List<Call>();
		internal static List<Routine> routines = new List<Routine>();

		internal class Call
		{
			public MonoBehaviour owner;
			public string method;
			public double at;
		}

		internal class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public double at;
		}

		// Every object of the loaded level, parents before their children.
		public static List<GameObject> All()
		{
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject root in roots)
				AddTree(root.transform, all);
			return all;
		}

		static void AddTree(Transform transform, List<GameObject> all)
		{
			all.Add(transform.gameObject);
			foreach (Transform child in transform.children)
				AddTree(child, all);
		}

		public static void Press(KeyCode pressed)
		{
			pendingKey = pressed;
		}

		public static void Tap(string style)
		{
			pendingTap = style;
		}

		public static void Frame()
		{
			if (pendingLevel >= 0)
				Load();
			key = pendingKey;
			pendingKey = null;
			List<GameObject> all = All();
			List<MonoBehaviour> behaviours = Behaviours(all);
			List<Rigidbody> bodies = all.ConvertAll(gameObject => gameObject.GetComponent<Rigidbody>());
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (!behaviour.started && Runs(behaviour))
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
			// Unlike Unity, every frame lasts 0.02 s times timeScale and runs FixedUpdate exactly
			// once, where Unity's frame time varies and FixedUpdate may run zero or several times
			// a frame.
			float deltaTime = 0.02f * Time.timeScale;
			time += deltaTime;
			Broadcast(behaviours, "FixedUpdate");
			foreach (Rigidbody body in bodies)
			{
				if (body != null && body.gameObject.activeInHierarchy)
					body.transform.position = body.transform.position + body.velocity * deltaTime;
			}
			Broadcast(behaviours, "Update");
			foreach (Call call in invokes.ToArray())
			{
				if (call.at <= time && Runs(call.owner))
				{
					invokes.Remove(call);
					Send(call.owner, call.method);
				}
			}
			foreach (Routine routine in routines.ToArray())
			{
				// A routine whose object is inactive or whose script is disabled waits here and
				// resumes later; Unity stops coroutines when the object is deactivated and keeps
				// them running when only the script is disabled.
				if (routine.at <= time && Runs(routine.owner) && routines.Remove(routine))
					Resume(routine);
			}
			GUI.pass = new List<string>();
			GUI.tap = pendingTap;
			pendingTap = null;
			Broadcast(behaviours, "OnGUI");
			GUI.tap = null;
			GUI.drawn = GUI.pass;
			key = null;
		}

		static void Load()
		{
			int level = pendingLevel;
			pendingLevel = -1;
			roots.Clear();
			invokes.Clear();
			routines.Clear();
			time = 0;
			Application.loadedLevel = level;
			levels[level]();
		}

		internal static void Resume(Routine routine)
		{
			if (!routine.body.MoveNext())
				return;
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.at = time + (wait == null ? 0 : wait.seconds);
			routines.Add(routine);
		}

		static bool Runs(MonoBehaviour behaviour)
		{
			return behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		static void Broadcast(List<MonoBehaviour> behaviours, string method, params object[] args)
		{
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (Runs(behaviour))
					Send(behaviour, method, args);
			}
		}

		static List<MonoBehaviour> Behaviours(List<GameObject> all)
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject gameObject in all)
			{
				foreach (Component component in gameObject.components)
				{
					if (component is MonoBehaviour)
						behaviours.Add((MonoBehaviour) component);
				}
			}
			return behaviours;
		}

		// Sends OnApplicationPause or OnApplicationQuit to the level's running behaviours.
		public static void Broadcast(string method, params object[] args)
		{
			Broadcast(Behaviours(All()), method, args);
		}

		// Two objects meet: each one's behaviours get OnTriggerEnter with the other's collider.
		public static void Meet(GameObject first, GameObject second)
		{
			Collider firstCollider = first.GetComponent<Collider>();
			Collider secondCollider = second.GetComponent<Collider>();
			foreach (Component component in first.components.ToArray())
				Send(component, "OnTriggerEnter", secondCollider);
			foreach (Component component in second.components.ToArray())
				Send(component, "OnTriggerEnter", firstCollider);
		}

		// Calls the method if the target has it and gives back what it returns.
		internal static object Send(Component target, string method, params object[] args)
		{
			MethodInfo found = target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (found == null)
				return null;
			return found.Invoke(target, BindingFlags.DoNotWrapExceptions, null, found.GetParameters().Length == 0 ? null : args, null);
		}
	}
}
