// Stand-in for the Unity engine: GameObject and Transform.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		public Transform transform;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			// Unlike Unity, no OnEnable or OnDisable is called; activating only wakes components
			// not yet awoken.
			active = value;
			Engine.Wake(this, true);
		}

		public T AddComponent<T>() where T : Component
		{
			T c = System.Activator.CreateInstance<T>();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour)
				Engine.Wake(this, false);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			List<T> list = new List<T>();
			Gather(list);
			return list.ToArray();
		}

		void Gather<T>(List<T> list)
		{
			foreach (Component c in components)
				if (c is T t)
					list.Add(t);
			foreach (Transform child in transform.children)
				if (child.gameObject.active)
					child.gameObject.Gather(list);
		}
	}

	public class Transform : Component
	{
		internal Transform p;
		internal List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Vector3 forward = new Vector3(0, 0, 1);
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return p; }
			// Unlike Unity, position is a plain field that never follows the parent.
			set
			{
				p?.children.Remove(this);
				p = value;
				p?.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}
}
