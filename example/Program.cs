/*
 * Drives model content from standard input: each line is an action word plus metadata fields, open
 * and preload create content, and the other actions act on the last one created. Queued coroutines
 * then run to completion before the scene and UI state are printed.
 */
using UnityEngine;
using System;

// The host: plays Unity's part
public class Program
{
	public static void Main()
	{
		GMAContent content = null;
		string line;

		while ((line = Console.ReadLine ()) != null)
		{
			// Padding guarantees at least seven fields, so a bare "show" still gets empty strings
			// in fields 1 to 6.
			string[] fields = (line + "      ").Split (' ');
			// Prefixing "0" makes an empty field parse as 0, and "12" becomes "012", which is 12.
			GMAMetaData meta = new GMAMetaData { id = fields[1], updated = long.Parse ("0" + fields[2]), phone = fields[3], url = fields[4], share = fields[5] == "share", redownload = fields[6] == "redownload" };

			if (fields[0] == "open" || fields[0] == "preload")
				content = new GMAUnityModelContent (meta, fields[0] == "open");
			if (fields[0] == "refresh")
				content.Refresh (meta);
			if (fields[0] == "show")
				content.Show ();
			if (fields[0] == "hide")
				content.Hide ();
			if (fields[0] == "destroy")
				content.Destroy ();

			while (MonoBehaviour.Frame ())
			{
			}

			foreach (GameObject go in GameObject.scene)
				Console.WriteLine (go.name + (go.activeSelf ? " shown" : " hidden"));

			UIManager ui = UIManager.Instance ();
			Console.WriteLine ("ready: " + content.ready + ", phone: " + ui.buttonPhone + ", www: " + ui.buttonWWW + ", share: " + ui.buttonShare);
		}
	}
}
