/*
 * Coroutine that downloads one asset bundle, instantiates the named prefab from it into go, and
 * then reports back through onFinish.
 */
using UnityEngine;
using System;
using System.Collections;

public class GMAABLoader : MonoBehaviour
{
	public string assetBundlesPath;
	public string assetBundleName;
	public string assetName;
	public Action<GMAABLoader> onFinish;
	public GameObject go;

	IEnumerator Start()
	{
		WWW www = new WWW (assetBundlesPath + AssetBundles.Utility.GetPlatformName () + "Models/" + assetBundleName);
		yield return www;

		if (string.IsNullOrEmpty (www.error))
		{
			AssetBundle bundle = www.assetBundle;
			go = bundle.LoadAsset<GameObject> (assetName);

			if (go != null)
				go = Instantiate (go);

			bundle.Unload (false);
		}

		// Runs on success and failure alike; go is null if the download failed or the asset was
		// missing.
		onFinish (this);
	}
}
