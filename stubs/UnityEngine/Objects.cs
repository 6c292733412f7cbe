// Stand-in for the Unity engine's objects (UnityEngine.Object, GameObject, Component, MonoBehaviour): Unity is
// not rebuilt here, so these hold only what the scripts call and what the player and the tests drive.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// The object goes at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Engine.doomed.Add((GameObject)obj);
		}

		/// <summary>
		/// The one scene is never unloaded, so there is nothing to keep.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
		}

		/// <summary>
		/// A component added to an active object gets Awake at once; on an inactive one, when it is activated.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			if (activeSelf)
			{
				Engine.Awake(component);
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (var component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// Deactivating stops the object's coroutines.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value)
			{
				components.ForEach(Engine.Awake);
			}
			else
			{
				Engine.routines.RemoveAll(routine => routine.owner.gameObject == this);
			}
		}

		/// <summary>
		/// Calls the method of that name, public or not, on every component; an inactive object gets nothing.
		/// </summary>
		public void SendMessage(string methodName)
		{
			if (!activeSelf)
			{
				return;
			}
			foreach (var component in components.ToArray())
			{
				Engine.Call(component, methodName);
			}
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.FindAll(found => found.activeSelf && found.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awoken;
		internal bool started;

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		/// <summary>
		/// Runs the routine at once up to its first yield; the frames resume it after that.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Advance(new Engine.Routine { owner = this, body = routine });
		}
	}
}
