/*
 * Saves and loads XML files in the app's persistent data folder, and loads Unity Resources assets.
 * A name maps to a file with the same name plus .xml, and Exists, SaveClass and LoadClass all use
 * that same path.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;

public static class DataFile
{
	static string FilePath(string name)
	{
		return Path.Combine(Application.persistentDataPath, name + ".xml");
	}
	
	public static bool Exists(string name)
	{
		return File.Exists(FilePath(name));
	}
	
	/// <summary>
	/// XmlSerializer writes only public fields and properties, and skips any marked XmlIgnore.
	/// StreamWriter replaces an existing file of the same name.
	/// </summary>
	public static void SaveClass<T>(string name, T obj)
	{
		using(StreamWriter w = new StreamWriter(FilePath(name)))
		{
			new XmlSerializer(typeof(T)).Serialize(w, obj);
		}
	}
	
	public static T LoadClass<T>(string name)
	{
		// A missing file returns default(T), which is null for classes, so callers must check for
		// it.
		if(!Exists(name)) { return default(T); }
		
		using(StreamReader r = new StreamReader(FilePath(name)))
		{
			return (T)new XmlSerializer(typeof(T)).Deserialize(r);
		}
	}
	
	public static Object LoadResObj(string path)
	{
		return Resources.Load(path, typeof(GameObject));
	}
	
	public static Texture LoadResTexture(string path)
	{
		return Resources.Load(path, typeof(Texture)) as Texture;
	}
}
