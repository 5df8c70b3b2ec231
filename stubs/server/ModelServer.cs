// Stand-in for the game's models server: answers /get/zip?id=ID with the bytes of FOLDER/ID.zip, else 404.
// dotnet run stubs/server/ModelServer.cs -- FOLDER PORT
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
			string path = Path.Combine (args[0], context.Request.QueryString["id"] + ".zip");

			if (File.Exists (path))
			{
				byte[] bytes = File.ReadAllBytes (path);
				context.Response.OutputStream.Write (bytes, 0, bytes.Length);
			}
			else
				context.Response.StatusCode = 404;

			context.Response.Close ();
		}
	}
}
