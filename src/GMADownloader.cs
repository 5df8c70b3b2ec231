/*
 * Lazily created singleton that starts a download, returns its WWW so callers can track it, and
 * afterwards calls exactly one of the two callbacks, chosen by whether error is empty.
 */
using UnityEngine;
using System;
using System.Collections;

public class GMADownloader : MonoBehaviour
{
	private static GMADownloader instance;

	public static GMADownloader Instance()
	{
		if (instance == null)
			instance = new GameObject ("GMADownloader").AddComponent<GMADownloader> ();

		return instance;
	}

	public WWW Download(string url, Action<object> onFinish, Action<object> onError)
	{
		WWW www = new WWW (url);
		StartCoroutine (WaitDownload (www, onFinish, onError));
		return www;
	}

	private IEnumerator WaitDownload(WWW www, Action<object> onFinish, Action<object> onError)
	{
		yield return www;

		if (string.IsNullOrEmpty (www.error))
			onFinish (www);
		else
			onError (www);
	}
}
