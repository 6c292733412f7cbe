// Stand-in for the Unity engine's frame loop, time, input and coroutine waits: one call to Engine.Step runs one
// frame, as the engine would, for the console player and the tests alike.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public object wait;
			public float until;
			public int frame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		static float clock;
		static int frame;

		/// <summary>
		/// Set by Application.Quit: the player ends after the frame.
		/// </summary>
		public static bool quitRequested;

		public static IReadOnlyList<GameObject> Objects => objects;

		/// <summary>
		/// A new start: no objects, time running, and the prefs read back from their file.
		/// </summary>
		public static void Reset()
		{
			objects.Clear();
			routines.Clear();
			doomed.Clear();
			Input.held.Clear();
			Time.timeScale = 1f;
			quitRequested = false;
			PlayerPrefs.Load();
		}

		/// <summary>
		/// Holds the key down through the next frame.
		/// </summary>
		public static void Press(KeyCode key)
		{
			Input.held.Add(key);
		}

		/// <summary>
		/// One frame of the given real seconds: Start where due, Update and OnGUI on active objects, then the
		/// coroutines, those waiting for the end of the frame last, and then the objects destroyed in it go.
		/// </summary>
		public static void Step(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			var live = new List<Component>();
			foreach (var found in objects.FindAll(found => found.activeSelf))
			{
				live.AddRange(found.components);
			}
			foreach (var component in live)
			{
				if (component.gameObject.activeSelf && !component.started)
				{
					component.started = true;
					Call(component, "Start");
				}
			}
			foreach (var method in new[] { "Update", "OnGUI" })
			{
				foreach (var component in live)
				{
					if (component.gameObject.activeSelf && component.started)
					{
						Call(component, method);
					}
				}
			}
			foreach (var routine in routines.ToArray())
			{
				if (routines.Contains(routine) && !(routine.wait is WaitForEndOfFrame)
					&& (routine.wait is WaitForSeconds ? clock >= routine.until : frame > routine.frame))
				{
					Advance(routine);
				}
			}
			foreach (var routine in routines.FindAll(routine => routine.wait is WaitForEndOfFrame))
			{
				Advance(routine);
			}
			foreach (var found in doomed)
			{
				found.SetActive(false);
				objects.Remove(found);
			}
			doomed.Clear();
			Input.held.Clear();
		}

		internal static void Advance(Routine routine)
		{
			routines.Remove(routine);
			if (!routine.body.MoveNext())
			{
				return;
			}
			routine.wait = routine.body.Current;
			routine.frame = frame;
			if (routine.wait is WaitForSeconds wait)
			{
				routine.until = clock + wait.seconds;
			}
			routines.Add(routine);
		}

		internal static void Awake(Component component)
		{
			if (!component.awoken)
			{
				component.awoken = true;
				Call(component, "Awake");
			}
		}

		internal static void Call(Component component, string methodName)
		{
			var method = component.GetType().GetMethod(methodName,
				BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try
			{
				method?.Invoke(component, null);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}

	public static class Time
	{
		/// <summary>
		/// The frame's seconds times timeScale.
		/// </summary>
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}
	}

	/// <summary>
	/// Counts scaled time, so timeScale 0 holds it.
	/// </summary>
	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}
}
