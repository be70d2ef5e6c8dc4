// Stand-in for the Unity engine: objects, game objects and components, with only the members
// that the game's scripts and the player call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>
		/// Removes a game object or a component at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
		}

		/// <summary>
		/// Keeps the object's game object when another scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject gameObject = target as GameObject ?? ((Component) target).gameObject;
			gameObject.kept = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		internal bool active = true;

		public string tag = "Untagged";

		/// <summary>
		/// Every object here sits on the game's canvas, so its transform is a RectTransform.
		/// </summary>
		public readonly Transform transform = new RectTransform();

		public GameObject(string name)
		{
			this.name = name;
			Attach(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf
		{
			get { return active && !destroyed; }
		}

		public void SetActive(bool value)
		{
			if (value == active)
			{
				return;
			}
			active = value;
			foreach (Component component in components.ToArray())
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (behaviour != null && behaviour.awoken)
				{
					Engine.Call(behaviour, value ? "OnEnable" : "OnDisable");
				}
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T) Attach(new T());
		}

		public Component AddComponent(Type type)
		{
			return Attach((Component) Activator.CreateInstance(type));
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T && !component.destroyed)
				{
					return (T) (object) component;
				}
			}
			return default(T);
		}

		/// <summary>
		/// The live objects with the tag, in the order they were made.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.FindAll(obj => obj.tag == tag && obj.activeSelf).ToArray();
		}

		private Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	/// <summary>
	/// A world position and scale, and the place in the hierarchy. A child's position is its own,
	/// not its parent's plus an offset.
	/// </summary>
	public class Transform : Component
	{
		private readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Vector3 position;

		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	/// <summary>
	/// The engine calls Awake, OnEnable, Start, Update and OnDisable by name, public or not.
	/// </summary>
	public class MonoBehaviour : Component
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}
}
