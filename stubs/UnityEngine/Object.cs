// Stand-in for the Unity engine: Object, with Instantiate (deep copy of a GameObject tree) and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name;
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		public static Object Instantiate(Object original)
		{
			GameObject g = original as GameObject ?? (original as Component)?.gameObject;
			if (g is null)
				return (Object)original.MemberwiseClone();
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<GameObject> copies = new List<GameObject>();
			Collect(g, map, copies);
			foreach (Object o in map.Values)
			{
				o.destroyed = false;
				if (o is MonoBehaviour b)
					b.awoken = b.started = false;
				for (Type t = o.GetType(); t != typeof(object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(o, Remap(f.GetValue(o), map));
			}
			GameObject root = copies[0];
			root.transform.p = null;
			// The copy's root is always made active here, whereas Unity gives the clone the same
			// active state the original had.
			root.active = true;
			Engine.objects.AddRange(copies);
			Engine.Wake(root, true);
			return map[original];
		}

		static void Collect(GameObject g, Dictionary<Object, Object> map, List<GameObject> copies)
		{
			GameObject c = (GameObject)g.MemberwiseClone();
			map[g] = c;
			copies.Add(c);
			foreach (Component k in g.components)
			{
				map[k] = (Object)k.MemberwiseClone();
				if (k is Renderer r)
					foreach (Material m in r.materials)
						map[m] = (Object)m.MemberwiseClone();
			}
			foreach (Transform t in g.transform.children)
				Collect(t.gameObject, map, copies);
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object w;
			if (v is Delegate)
				return null;
			if (v is Object o)
				return map.TryGetValue(o, out w) ? w : o;
			if (!(v is IList l))
				return v;
			IList n = v is Array a ? (IList)a.Clone() : (IList)Activator.CreateInstance(v.GetType(), v);
			for (int i = 0; i < n.Count; i++)
				if (n[i] is Object e && map.TryGetValue(e, out w))
					n[i] = w;
			return n;
		}

		public static void Destroy(Object obj)
		{
			Engine.doomed.Add(obj);
		}

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || (a is null ? b.destroyed : b is null && a.destroyed); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}
}
