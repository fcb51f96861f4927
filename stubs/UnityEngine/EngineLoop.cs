// A stand-in for the Unity engine's player loop and editor, not a Unity type: it steps frames,
// clears the scene and holds the assets that Resources.Load returns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double resumeAt;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroys = new List<Object>();
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		static readonly List<Routine> _routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(BoxCollider, BoxCollider)> _contacts = new HashSet<(BoxCollider, BoxCollider)>();
		internal static bool constructing;
		static int _frame;
		static double _time;

		/// <summary>One frame: Start, trigger contacts, Update, coroutines, LateUpdate, OnAnimatorIK,
		/// then the frame's destroys (and any asked for between frames, first).</summary>
		public static void Step(float deltaTime)
		{
			DestroyNow();
			Time.deltaTime = deltaTime;
			_time += deltaTime;
			_frame++;
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (!behaviour.started && Live(behaviour))
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			Triggers();
			Run("Update");
			foreach (Routine routine in _routines.ToList())
			{
				if (!routine.owner)
				{
					_routines.Remove(routine);
				}
				else if (routine.frame < _frame && _time >= routine.resumeAt)
				{
					Advance(routine);
				}
			}
			Run("LateUpdate");
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour.started && Live(behaviour) && behaviour.GetComponent<Animator>())
				{
					// This is sent to every started behaviour on an object with an Animator,
					// always with layer 0. Unity sends OnAnimatorIK only when a layer has IK Pass
					// enabled.
					Call(behaviour, "OnAnimatorIK", 0);
				}
			}
			DestroyNow();
		}

		/// <summary>Empties the scene: its objects count as destroyed. The assets go too.</summary>
		public static void Clear()
		{
			foreach (GameObject obj in objects.ToList())
			{
				Remove(obj);
			}
			destroys.Clear();
			assets.Clear();
			_routines.Clear();
			_contacts.Clear();
		}

		/// <summary>Takes the object out of the scene as the asset that Resources.Load(path) returns.</summary>
		public static void AddAsset(string path, GameObject asset)
		{
			objects.RemoveAll(asset.Tree().Contains);
			assets[path] = asset;
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool Live(MonoBehaviour behaviour)
		{
			return behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		static void Run(string message)
		{
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour.started && Live(behaviour))
				{
					Call(behaviour, message);
				}
			}
		}

		internal static void AwakeAll(GameObject obj)
		{
			foreach (MonoBehaviour behaviour in obj.transform.GetComponentsInChildren<MonoBehaviour>())
			{
				if (!behaviour.awoken)
				{
					behaviour.awoken = true;
					Call(behaviour, "Awake");
				}
			}
		}

		internal static void Advance(Routine routine)
		{
			routine.frame = _frame;
			if (!routine.body.MoveNext())
			{
				_routines.Remove(routine);
				return;
			}
			// Any yielded value other than WaitForSeconds resumes on the next frame. Unity instead
			// waits for a yielded nested coroutine or IEnumerator to finish.
			routine.resumeAt = routine.body.Current is WaitForSeconds wait ? _time + wait.seconds : _time;
			if (!_routines.Contains(routine))
			{
				_routines.Add(routine);
			}
		}

		/// <summary>Calls the behaviour's method of that name, with the arguments if it takes them.</summary>
		internal static void Call(MonoBehaviour behaviour, string name, params object[] args)
		{
			Type type = behaviour.GetType();
			if (!_methods.TryGetValue((type, name), out MethodInfo method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
				{
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= args.Length);
				}
				_methods[(type, name)] = method;
			}
			method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
		}

		/// <summary>Enter the first frame two boxes overlap, Stay every frame, Exit when they part.</summary>
		static void Triggers()
		{
			List<BoxCollider> boxes = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider>()).Where(b => b.enabled).ToList();
			var contacts = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++)
			{
				for (int j = i + 1; j < boxes.Count; j++)
				{
					var pair = (boxes[i], boxes[j]);
					// Here only one box needs to be a trigger. Unity also requires a Rigidbody on
					// one of the pair before it sends trigger messages.
					if ((boxes[i].isTrigger || boxes[j].isTrigger) && boxes[i].Overlaps(boxes[j]))
					{
						contacts.Add(pair);
						if (!_contacts.Contains(pair))
						{
							Send(pair, "OnTriggerEnter");
						}
						Send(pair, "OnTriggerStay");
					}
				}
			}
			foreach (var pair in _contacts.Where(p => !contacts.Contains(p)).ToList())
			{
				Send(pair, "OnTriggerExit");
			}
			_contacts = contacts;
		}

		static void Send((BoxCollider a, BoxCollider b) pair, string message)
		{
			foreach (var (self, other) in new[] { (pair.a, pair.b), (pair.b, pair.a) })
			{
				foreach (MonoBehaviour behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToList())
				{
					if (behaviour && other)
					{
						Call(behaviour, message, other);
					}
				}
			}
		}

		static void DestroyNow()
		{
			foreach (Object obj in destroys.ToList())
			{
				if (obj is GameObject gameObject)
				{
					gameObject.transform.parent = null;
					Remove(gameObject);
				}
				else if (obj is Component component)
				{
					component.gameObject.components.Remove(component);
					component.destroyed = true;
				}
			}
			destroys.Clear();
		}

		static void Remove(GameObject obj)
		{
			foreach (GameObject part in obj.Tree().ToList())
			{
				objects.Remove(part);
				part.destroyed = true;
				part.components.ForEach(c => c.destroyed = true);
			}
		}
	}
}
