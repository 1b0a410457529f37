// Stands in for the game's sign-in web service: answers app_login form posts from a local users file (lines email^password^name).
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Web;

public static class SignInService
{
	public static void Start(string url)
	{
		HttpListener l = new HttpListener();
		l.Prefixes.Add(new Uri(url).GetLeftPart(UriPartial.Authority) + "/");
		l.Start();
		Task.Run(() => Serve(l));
	}

	static async Task Serve(HttpListener l)
	{
		while (l.IsListening)
		{
			HttpListenerContext ctx = await l.GetContextAsync();
			NameValueCollection form;
			using (StreamReader r = new StreamReader(ctx.Request.InputStream)) form = HttpUtility.ParseQueryString(r.ReadToEnd());
			byte[] body = Encoding.UTF8.GetBytes(Answer(form));
			ctx.Response.ContentType = "text/plain; charset=utf-8";
			ctx.Response.OutputStream.Write(body, 0, body.Length);
			ctx.Response.Close();
		}
	}

	static string Answer(NameValueCollection form)
	{
		if (form["__action"] == "app_login")
			foreach (string line in File.ReadAllLines(Environment.GetEnvironmentVariable("SIGNIN_USERS") ?? Path.Combine(AppContext.BaseDirectory, "users.txt")))
			{
				string[] f = line.Split('^');
				if (f.Length > 1 && string.Equals(f[0], form["eposta"], StringComparison.OrdinalIgnoreCase) && f[1] == form["pwd"]) return line;
			}
		return "error";
	}
}
