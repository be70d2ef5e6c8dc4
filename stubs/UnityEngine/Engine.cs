// Stand-in for the Unity engine's player loop: the scenes that the player registers, the frame
// loop that calls the scripts' messages, coroutines and scene loading. Unity's own player has
// no such public class; the player (play/) and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
		internal float wakeAt;
		internal AsyncOperation operation;
	}

	public static class Engine
	{
		internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly List<Coroutine> coroutines = new List<Coroutine>();
		private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		private static string pendingScene;
		private static bool pendingAdditive;
		private static AsyncOperation pendingOperation;

		/// <summary>
		/// Set by Application.Quit.
		/// </summary>
		public static bool quit;

		/// <summary>
		/// Registers the code that builds a scene; the order of registration gives the build index.
		/// </summary>
		public static void AddScene(string name, Action build)
		{
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		/// <summary>
		/// Ends every scene and clears all that the engine holds, for a fresh start.
		/// </summary>
		public static void Reset()
		{
			Remove(true);
			scenes.Clear();
			coroutines.Clear();
			Input.pressed.Clear();
			Input.mousePosition = new Vector3();
			pendingScene = null;
			pendingOperation = null;
			quit = false;
			Time.time = 0f;
			Time.deltaTime = 0f;
			Time.frameCount = 0;
			Application.loadedLevelName = null;
			Application.loadedLevel = -1;
		}

		/// <summary>
		/// One frame: behaviours new to the scene get Awake and OnEnable, then Start; every live
		/// behaviour gets Update; coroutines whose wait is over go on. At its end, destroyed
		/// objects go and a scene that was asked for loads.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			Time.frameCount++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> fresh = Behaviours(behaviour => !behaviour.awoken);
			foreach (MonoBehaviour behaviour in fresh)
			{
				behaviour.awoken = true;
				Call(behaviour, "Awake");
				Call(behaviour, "OnEnable");
			}
			foreach (MonoBehaviour behaviour in fresh.FindAll(Live))
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in Behaviours(behaviour => behaviour.started))
			{
				Call(behaviour, "Update");
			}
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				bool ready = coroutine.operation != null ? coroutine.operation.isDone : Time.time >= coroutine.wakeAt;
				if (ready && coroutine.frame < Time.frameCount && Live(coroutine.owner))
				{
					Step(coroutine);
				}
			}
			coroutines.RemoveAll(coroutine => !Live(coroutine.owner));
			Input.pressed.Clear();
			Remove(false);
			if (pendingScene != null)
			{
				LoadPending();
			}
		}

		internal static string SceneName(int index)
		{
			return index >= 0 && index < scenes.Count ? scenes[index].Key : null;
		}

		internal static AsyncOperation Load(string name, bool additive)
		{
			AsyncOperation operation = new AsyncOperation();
			if (scenes.FindIndex(scene => scene.Key == name) < 0)
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded: it has not been added.");
				return operation;
			}
			pendingScene = name;
			pendingAdditive = additive;
			pendingOperation = operation;
			return operation;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine();
			coroutine.owner = owner;
			coroutine.routine = routine;
			coroutines.Add(coroutine);
			Step(coroutine);
			return coroutine;
		}

		/// <summary>
		/// Calls the behaviour's parameterless method of that name, declared at any level and of
		/// any access, if it has one.
		/// </summary>
		internal static void Call(MonoBehaviour behaviour, string message)
		{
			Type type = behaviour.GetType();
			MethodInfo method;
			if (!messages.TryGetValue((type, message), out method))
			{
				for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				messages[(type, message)] = method;
			}
			if (method != null)
			{
				method.Invoke(behaviour, null);
			}
		}

		private static void Step(Coroutine coroutine)
		{
			if (!coroutine.routine.MoveNext())
			{
				coroutines.Remove(coroutine);
				return;
			}
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.frame = Time.frameCount;
			coroutine.wakeAt = Time.time + (wait != null ? wait.seconds : 0f);
			coroutine.operation = coroutine.routine.Current as AsyncOperation;
		}

		/// <summary>
		/// Remove marks what it takes away as destroyed, so no list needs searching here.
		/// </summary>
		private static bool Live(MonoBehaviour behaviour)
		{
			return !behaviour.destroyed && behaviour.gameObject.activeSelf;
		}

		private static List<MonoBehaviour> Behaviours(Predicate<MonoBehaviour> match)
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject obj in objects.ToArray())
			{
				foreach (Component component in obj.components.ToArray())
				{
					MonoBehaviour behaviour = component as MonoBehaviour;
					if (behaviour != null && Live(behaviour) && match(behaviour))
					{
						found.Add(behaviour);
					}
				}
			}
			return found;
		}

		/// <summary>
		/// Takes away destroyed objects and components, or with all set every object; each
		/// behaviour that was enabled gets OnDisable.
		/// </summary>
		private static void Remove(bool all)
		{
			foreach (GameObject obj in objects.ToArray())
			{
				foreach (Component component in obj.components.ToArray())
				{
					if (all || obj.destroyed || component.destroyed)
					{
						MonoBehaviour behaviour = component as MonoBehaviour;
						if (behaviour != null && behaviour.awoken && obj.active)
						{
							Call(behaviour, "OnDisable");
						}
						component.destroyed = true;
						obj.components.Remove(component);
					}
				}
				if (all || obj.destroyed)
				{
					obj.destroyed = true;
					objects.Remove(obj);
				}
			}
		}

		private static void LoadPending()
		{
			string name = pendingScene;
			AsyncOperation operation = pendingOperation;
			pendingScene = null;
			if (!pendingAdditive)
			{
				foreach (GameObject obj in objects)
				{
					if (!obj.kept)
					{
						obj.destroyed = true;
					}
				}
				Remove(false);
				Application.loadedLevelName = name;
				Application.loadedLevel = scenes.FindIndex(scene => scene.Key == name);
			}
			scenes.Find(scene => scene.Key == name).Value();
			operation.isDone = true;
		}
	}
}
