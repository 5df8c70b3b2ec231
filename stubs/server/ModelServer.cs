// Stand-in for the game's models server
using System.IO;
using System.Net;

public class ModelServer
{
	public static void Main(string[] args)
	{
		HttpListener listener = new HttpListener ();
		listener.Prefixes.Add ("http://+:" + args[1] + "/get/zip/");
		listener.Start ();

		while (true)
		{
			HttpListenerContext context = listener.GetContext ();
			string path = args[0] + "/" + context.Request.QueryString["id"] + ".zip";

			if (File.Exists (path))
				context.Response.Close (File.ReadAllBytes (path), true);
			else
			{
				context.Response.StatusCode = 404;
				context.Response.Close ();
			}
		}
	}
}
