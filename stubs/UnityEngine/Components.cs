// Stand-in for the Unity engine: components (MonoBehaviour with Invoke/StartCoroutine) and asset types; they keep state only.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((this, methodName, Time.time + time));
		}

		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				Engine.routines.Add((this, routine));
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material() };
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[0];

		public void SetVertexCount(int count)
		{
			System.Array.Resize(ref positions, count);
		}

		public void SetPosition(int index, Vector3 position)
		{
			positions[index] = position;
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		bool playing;
		float start;

		/// <summary>
		/// Playback is judged by Time.time against clip.length, not by actual audio output as in
		/// Unity.
		/// </summary>
		public bool isPlaying { get { return playing && (loop || clip != null && Time.time - start < clip.length); } }

		public void Play()
		{
			playing = true;
			start = Time.time;
		}

		public void Stop()
		{
			playing = false;
		}
	}

	public class Animation : Behaviour
	{
		public readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public readonly List<string> queue = new List<string>();
		public string playing;

		/// <summary>
		/// A name with no state gets a new one here, unlike Unity, which gives null.
		/// </summary>
		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name))
					states[name] = new AnimationState { name = name };
				return states[name];
			}
		}

		/// <summary>
		/// Always returns true, even with no clip of that name, where Unity returns false.
		/// </summary>
		public bool Play(string animation)
		{
			playing = animation;
			queue.Clear();
			return true;
		}

		public AnimationState PlayQueued(string animation)
		{
			queue.Add(animation);
			return this[animation];
		}
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1;
	}

	public class Camera : Behaviour
	{
	}
}
