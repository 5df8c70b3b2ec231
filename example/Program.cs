using UnityEngine;
using System;

/// <summary>
/// The host: plays Unity and the game's content manager, one command a line from standard input
/// </summary>
public class Program
{
	public static void Main()
	{
		GMAContent content = null;
		string line;

		while ((line = Console.ReadLine ()) != null)
		{
			string[] fields = (line + "      ").Split (' ');
			GMAMetaData meta = new GMAMetaData ();
			meta.id = fields[1];
			long.TryParse (fields[2], out meta.updated);
			meta.phone = fields[3];
			meta.url = fields[4];
			meta.share = fields[5] == "share";
			meta.redownload = fields[6] == "redownload";

			if (fields[0] == "open" || fields[0] == "preload")
				content = new GMAUnityModelContent (meta, fields[0] == "open");
			else if (fields[0] == "refresh")
				content.Refresh (meta);
			else if (fields[0] == "show")
				content.Show ();
			else if (fields[0] == "hide")
				content.Hide ();
			else if (fields[0] == "destroy")
				content.Destroy ();

			while (MonoBehaviour.Frame ())
			{
			}

			foreach (GameObject go in GameObject.scene)
				Console.WriteLine (go.name + (go.activeSelf ? " shown" : " hidden"));

			UIManager ui = UIManager.Instance ();
			Console.WriteLine ("ready: " + (content != null && content.ready) + ", phone: " + ui.buttonPhone + ", www: " + ui.buttonWWW + ", share: " + ui.buttonShare);
		}
	}
}
