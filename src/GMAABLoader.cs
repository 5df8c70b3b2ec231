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

	/// <summary>
	/// Carga assetName del bundle de la plataforma; go queda null si falla
	/// </summary>
	IEnumerator Start()
	{
		WWW www = new WWW (assetBundlesPath + AssetBundles.Utility.GetPlatformName () + "Models/" + assetBundleName);
		yield return www;

		if (string.IsNullOrEmpty (www.error))
		{
			AssetBundle bundle = www.assetBundle;
			GameObject asset = bundle.LoadAsset<GameObject> (assetName);

			if (asset != null)
				go = Instantiate (asset);

			bundle.Unload (false);
		}

		onFinish (this);
	}
}
