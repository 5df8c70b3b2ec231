// Stand-in for Unity (namespace UnityEngine) and for its asset-bundle helper (namespace AssetBundles):
// only what the scripts call, so that they run outside the engine; the scene is a list of GameObjects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy(Object obj)
		{
			GameObject.scene.Remove (obj as GameObject);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return original;
		}
	}

	public class GameObject : Object
	{
		public static List<GameObject> scene = new List<GameObject> ();

		public bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			scene.Add (this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		/// <summary>
		/// Adds the component and, as Unity does, runs its IEnumerator Start () as a coroutine
		/// </summary>
		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			T component = new T ();
			component.gameObject = this;
			MethodInfo start = typeof(T).GetMethod ("Start", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

			if (start != null && start.ReturnType == typeof(IEnumerator))
				component.StartCoroutine ((IEnumerator)start.Invoke (component, null));

			return component;
		}
	}

	public class MonoBehaviour : Object
	{
		private static List<IEnumerator> coroutines = new List<IEnumerator> ();

		public GameObject gameObject;

		public void StartCoroutine(IEnumerator routine)
		{
			coroutines.Add (routine);
		}

		/// <summary>
		/// One frame: steps each running coroutine once; true while any is left
		/// </summary>
		public static bool Frame()
		{
			foreach (IEnumerator routine in coroutines.ToArray ())
			{
				if (!routine.MoveNext ())
					coroutines.Remove (routine);
			}

			return coroutines.Count > 0;
		}
	}

	public class WWW
	{
		private static HttpClient client = new HttpClient ();

		public string error;
		public byte[] bytes;

		public WWW(string url)
		{
			try
			{
				if (url.StartsWith ("file://"))
					bytes = File.ReadAllBytes (url.Substring (7));
				else
				{
					HttpResponseMessage response = client.GetAsync (url).Result;
					bytes = response.Content.ReadAsByteArrayAsync ().Result;

					if (!response.IsSuccessStatusCode)
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		public AssetBundle assetBundle
		{
			get { return new AssetBundle (bytes); }
		}
	}

	/// <summary>
	/// Here a bundle is text: the names of the assets it holds, one a line
	/// </summary>
	public class AssetBundle
	{
		private List<string> assetNames;

		public AssetBundle(byte[] bytes)
		{
			assetNames = new List<string> (Encoding.UTF8.GetString (bytes).Split ('\r', '\n'));
		}

		public T LoadAsset<T>(string name) where T : Object
		{
			if (assetNames.Contains (name))
				return new GameObject (name) as T;

			return null;
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			assetNames.Clear ();
		}
	}

	public class Application
	{
		public static string persistentDataPath = Environment.GetEnvironmentVariable ("PERSISTENT_DATA_PATH") ?? Directory.GetCurrentDirectory ();
	}

	public class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine (message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine ("Warning: " + message);
		}
	}
}

namespace AssetBundles
{
	public class Utility
	{
		/// <summary>
		/// The stand-in plays an Android device
		/// </summary>
		public static string GetPlatformName()
		{
			return "Android";
		}
	}
}
