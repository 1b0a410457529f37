using System;
using System.Collections;
using UnityEngine;

public static class Server
{
	public static string url;
	
	// the service's address is the SERVER_URL setting; nothing here needs the user's pair
	public static void Initialize(string user, string key)
	{
		url = Environment.GetEnvironmentVariable("SERVER_URL") ?? "http://127.0.0.1:8085/";
	}
	
	public static IEnumerator Send(string page, WWWForm form, Action<WWW> callBack)
	{
		WWW www = new WWW(url + page, form);
		yield return www;
		callBack(www);
	}
}
