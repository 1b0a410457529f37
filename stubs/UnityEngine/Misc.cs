// Stand-in for the Unity engine: Debug, Screen, Application, Input, Graphics, Resources, the device keyboard and bridge, WWW and attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed value that any code may change, unlike Unity's, which reports the real screen
		/// width.
		/// </summary>
		public static int width = 1280;
	}

	public static class Application
	{
		public static string persistentDataPath
		{
			get { return Directory.CreateDirectory(Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game")).FullName; }
		}
	}

	public enum KeyCode
	{
		A
	}

	public static class Input
	{
		// Keys released this frame; the host adds to it.
		public static readonly List<KeyCode> keysUp = new List<KeyCode>();

		public static bool GetKeyUp(KeyCode key)
		{
			return keysUp.Contains(key);
		}
	}

	public static class Graphics
	{
		public static void DrawTexture(Rect position, Texture image)
		{
		}
	}

	public static class Resources
	{
		// Assets by path: registered by scene builders (prefabs), else loaded or made on first use.
		public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path, Type type)
		{
			Object o;
			if (assets.TryGetValue(path, out o) && o != null && type.IsInstanceOfType(o))
				return o;
			if (type == typeof(TextAsset))
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
				file = File.Exists(file + ".xml") ? file + ".xml" : file + ".txt";
				if (!File.Exists(file))
					return null;
				o = new TextAsset { text = File.ReadAllText(file) };
			}
			else if (type == typeof(GameObject))
			{
				// Unlike Unity, which gives null for a missing prefab, an unknown path gets a new
				// empty, inactive object.
				GameObject g = new GameObject();
				g.SetActive(false);
				o = g;
			}
			else
				o = (Object)Activator.CreateInstance(type == typeof(Texture) ? typeof(Texture2D) : type);
			o.name = path;
			return assets[path] = o;
		}

		public static T Load<T>(string path) where T : Object
		{
			return (T)Load(path, typeof(T));
		}
	}

	public class TouchScreenKeyboard
	{
		public static TouchScreenKeyboard current;
		public string text;
		public bool active = true;

		public static TouchScreenKeyboard Open(string text)
		{
			if (current != null)
				current.active = false;
			return current = new TouchScreenKeyboard { text = text };
		}
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}
	}

	public class WWW
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		internal readonly Task task;
		public string error;
		public string text = "";

		public WWW(string url, WWWForm form)
		{
			task = Post(url, form);
		}

		async Task Post(string url, WWWForm form)
		{
			try
			{
				HttpResponseMessage response = await http.PostAsync(url, new FormUrlEncodedContent(form.fields));
				text = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}
	}

	public class AndroidJavaClass : IDisposable
	{
		readonly string className;

		public AndroidJavaClass(string className)
		{
			this.className = className;
		}

		public void CallStatic(string methodName, params object[] args)
		{
			// Only logs the call, unlike Unity, which invokes the Java static method.
			Debug.Log("AndroidJavaClass " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}

		// no native reference is held here
		public void Dispose()
		{
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public class ExecuteInEditMode : Attribute
	{
	}
}
