// Stand-in for Unity and its asset-bundle helper (AssetBundles)
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Reflection;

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
			// Returns the original in this stub, unlike Unity, which returns a copy.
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

		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			T component = new T ();
			component.gameObject = this;
			MethodInfo start = typeof(T).GetMethod ("Start", BindingFlags.Instance | BindingFlags.NonPublic);

			if (start != null)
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
			// Only queues the routine; Unity runs it at once until its first yield.
			coroutines.Add (routine);
		}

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
		public string error;
		public byte[] bytes;

		/// <summary>
		/// Downloads synchronously in this stub, unlike Unity's WWW, which downloads in the
		/// background.
		/// </summary>
		public WWW(string url)
		{
			try
			{
				bytes = new WebClient ().DownloadData (url);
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

	public class AssetBundle
	{
		private string[] assetNames;

		public AssetBundle(byte[] bytes)
		{
			assetNames = System.Text.Encoding.UTF8.GetString (bytes).Split ('\r', '\n');
		}

		public T LoadAsset<T>(string name) where T : Object
		{
			if (Array.IndexOf (assetNames, name) >= 0)
				return new GameObject (name) as T;

			return null;
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
		}
	}

	public class Application
	{
		public static string persistentDataPath = Environment.GetEnvironmentVariable ("PERSISTENT_DATA_PATH") ?? Environment.CurrentDirectory;
	}

	public class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine (message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine (message);
		}
	}
}

namespace AssetBundles
{
	public class Utility
	{
		public static string GetPlatformName()
		{
			return "Android";
		}
	}
}
