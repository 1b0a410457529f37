// Stand-in for the Unity engine: the host's frame loop (Engine), Time and SceneManager.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static float frameTime = 0.02f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<(MonoBehaviour b, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly List<(MonoBehaviour b, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
		internal static string pending;
		static bool building;
		static double clock;

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--)
				Step();
		}

		// One frame: pending destroys and scene load, Start, Update, due Invokes, coroutine steps, LateUpdate, destroys and scene load.
		public static void Step()
		{
			Flush();
			// Unlike Unity, time advances by the fixed frameTime on each Step, not by real elapsed
			// time, so 50 steps make one second.
			Time.deltaTime = frameTime;
			Time.time = (float)(clock += frameTime);
			foreach (MonoBehaviour b in Live())
				if (!b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
			foreach (MonoBehaviour b in Live())
				if (b.started)
					Call(b, "Update");
			foreach (var i in invokes.ToArray())
				if (i.b.destroyed || Time.time >= i.time - 0.0001f)
				{
					invokes.Remove(i);
					if (!i.b.destroyed)
						Call(i.b, i.method);
				}
			// Unlike Unity, a yielded value other than WWW only delays the routine to the next
			// frame, and a yielded WWW stalls the whole frame until its request ends.
			foreach (var r in routines.ToArray())
			{
				if (!r.b.destroyed && r.routine.Current is WWW www)
					www.task.Wait();
				if (r.b.destroyed || !Run(r.routine))
					routines.Remove(r);
			}
			foreach (MonoBehaviour b in Live())
				if (b.started)
					Call(b, "LateUpdate");
			Input.keysUp.Clear();
			Flush();
		}

		static bool Run(IEnumerator routine)
		{
			try
			{
				return routine.MoveNext();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				return false;
			}
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in objects)
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is MonoBehaviour b && b.enabled && b.awoken)
							list.Add(b);
			return list;
		}

		// Calls a parameterless method of any access, found by name on the object's class or its bases.
		internal static void Call(object target, string name)
		{
			MethodInfo m = null;
			var key = (target.GetType(), name);
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = target.GetType(); m == null && t != null; t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[key] = m;
			}
			try
			{
				m?.Invoke(target, null);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}

		// Awake for the components not yet awoken of an active object (and its children when deep); deferred while a scene is built.
		internal static void Wake(GameObject g, bool deep)
		{
			if (building || !g.activeInHierarchy)
				return;
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour b && !b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
			if (deep)
				foreach (Transform t in g.transform.children.ToArray())
					Wake(t.gameObject, true);
		}

		static void Flush()
		{
			while (doomed.Count > 0)
			{
				Object o = doomed[0];
				doomed.RemoveAt(0);
				Kill(o);
			}
			if (pending == null)
				return;
			string scene = pending;
			pending = null;
			foreach (GameObject g in objects.ToArray())
				if (g.transform.parent == null)
					Kill(g);
			invokes.Clear();
			routines.Clear();
			building = true;
			try
			{
				scenes[scene]();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject g in objects.ToArray())
				Wake(g, false);
			Flush();
		}

		static void Kill(Object o)
		{
			if (o.destroyed)
				return;
			o.destroyed = true;
			if (o is Component c)
			{
				c.gameObject.components.Remove(c);
				if (c is MonoBehaviour b && b.awoken)
					Call(b, "OnDestroy");
			}
			if (!(o is GameObject g))
				return;
			foreach (Transform t in g.transform.children.ToArray())
				Kill(t.gameObject);
			foreach (Component k in g.components)
			{
				k.destroyed = true;
				if (k is MonoBehaviour b && b.awoken)
					Call(b, "OnDestroy");
			}
			objects.Remove(g);
			g.transform.parent = null;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			// An unknown name throws KeyNotFoundException from the next Step, where Unity only
			// logs an error.
			Engine.pending = sceneName;
		}
	}
}
