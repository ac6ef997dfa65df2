// A plain stand-in for the Unity engine: the frame loop that runs the scripts, and the side the
// start uses to build scenes, run frames and read the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Builds scene N by adding its objects to objects.
		/// </summary>
		public static Action<int> build;
		public static int scene;
		public static List<GameObject> objects = new List<GameObject>();
		/// <summary>
		/// The labels OnGUI drew in the last frame.
		/// </summary>
		public static List<string> labels = new List<string>();

		internal static List<GameObject> doomed = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		internal static int next = -1;
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static int frame;

		internal class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator steps;
			public double due;
		}

		static double time
		{
			get { return frame * 0.02; }
		}

		/// <summary>
		/// Replaces the whole scene; its coroutines end with it.
		/// </summary>
		public static void Load(int index)
		{
			scene = index;
			objects.Clear();
			labels.Clear();
			doomed.Clear();
			routines.Clear();
			started.Clear();
			touching.Clear();
			build(index);
		}

		public static void Run(int frames)
		{
			for(int i = 0; i < frames; i++)
			{
				Frame();
			}
		}

		static void Frame()
		{
			foreach(MonoBehaviour b in Active<MonoBehaviour>().Where(started.Add).ToArray())
			{
				Send(b, "Start");
			}
			Touch();
			foreach(MonoBehaviour b in Active<MonoBehaviour>())
			{
				Send(b, "Update");
			}
			foreach(Routine r in routines.ToArray())
			{
				if(r.due <= time + 1e-6 && routines.Contains(r))
				{
					Step(r);
				}
			}
			labels.Clear();
			foreach(MonoBehaviour b in Active<MonoBehaviour>())
			{
				Send(b, "OnGUI");
			}
			objects.RemoveAll(doomed.Contains);
			routines.RemoveAll(r => doomed.Contains(r.owner.gameObject));
			doomed.Clear();
			Input.before = new HashSet<KeyCode>(Input.held);
			frame++;
			if(next >= 0)
			{
				int index = next;
				next = -1;
				Load(index);
			}
		}

		static T[] Active<T>()
		{
			return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();
		}

		/// <summary>
		/// Sends OnTriggerEnter2D / OnTriggerExit2D to both objects when two boxes start / stop
		/// overlapping.
		/// </summary>
		static void Touch()
		{
			Collider2D[] boxes = Active<Collider2D>();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			foreach(Collider2D a in boxes)
			{
				foreach(Collider2D b in boxes)
				{
					if(a != b && Math.Abs(a.transform.position.x - b.transform.position.x) < 1 &&
					   Math.Abs(a.transform.position.y - b.transform.position.y) < 1)
					{
						now.Add((a, b));
					}
				}
			}
			foreach((Collider2D a, Collider2D b) in now.Except(touching))
			{
				Send(a.gameObject, "OnTriggerEnter2D", b);
			}
			foreach((Collider2D a, Collider2D b) in touching.Except(now))
			{
				Send(a.gameObject, "OnTriggerExit2D", b);
			}
			touching = now;
		}

		static void Send(GameObject o, string method, Collider2D other)
		{
			foreach(MonoBehaviour b in o.components.OfType<MonoBehaviour>())
			{
				Send(b, method, other);
			}
		}

		/// <summary>
		/// The scripts' message methods are private, so they are found by name, as Unity does.
		/// </summary>
		internal static object Send(MonoBehaviour b, string method, params object[] args)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m == null ? null : m.Invoke(b, args);
		}

		/// <summary>
		/// Runs at once up to the first yield.
		/// </summary>
		internal static void StartRoutine(MonoBehaviour owner, string name, IEnumerator steps)
		{
			Routine r = new Routine { owner = owner, name = name, steps = steps };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			if(r.steps.MoveNext())
			{
				r.due = time + ((WaitForSeconds)r.steps.Current).seconds;
			}else
			{
				routines.Remove(r);
			}
		}
	}
}
