/*
 * Manages one model content item: it finds a zip for the content id in persistent storage or
 * requests it through GMADownloader, and when the item is current it unzips the zip into a folder
 * named after the id and loads a prefab from an asset bundle. Control runs from the constructor or
 * Refresh to DownloadLocal or DownloadRemote, then DownloadFinished, ModelDownloaded, UnzipFile,
 * FileUnzipped, LoadModel and ModelLoaded, which sets ready. Show and Hide toggle the loaded
 * model, and Show adds UI buttons based on the metadata.
 */
using UnityEngine;
using System;
using System.IO;

public class GMAUnityModelContent : GMAContent
{
	/// <summary>
	/// The prefab instance from the last bundle load; it is kept inactive until Show, and it is
	/// destroyed whenever a new load replaces it.
	/// </summary>
	private GameObject model;

	/// <summary>
	/// Instantiate content of type model
	/// </summary>
	public GMAUnityModelContent(GMAMetaData meta, bool curr = false)
	{
		// A null meta returns before id, type or the file fields are set, and no download starts.
		if (meta == null)
			return;

		GMALogger.Log ("[GMAUnityModelContent.Constructor] " + meta.id);

		this.meta = meta;
		ready = false;

		type = ContentType.model;

		id = meta.id;
		fileName = id;
		fileExt = ".zip";

		current = curr;

		// When redownload is set, a remote fetch runs even if a local zip already exists.
		if (meta.redownload)
			DownloadRemote ();
		else
			DownloadLocal ();
	}

	/// <summary>
	/// Refresh, if path is not empty use local file, else, use remote file
	/// </summary>
	public override void Refresh(GMAMetaData meta)
	{
		GMALogger.Log ("[GMAUnityModelContent.Refresh] " + id);

		if (meta == null)
			return;

		ready = false;
		// Setting current ensures that ModelDownloaded goes on to unzip and load the model.
		current = true;

		// Only a newer updated value replaces the stored meta and forces a fetch; otherwise the
		// local zip is reused, and DownloadLocal falls back to a remote fetch if the zip is
		// missing.
		if (meta.updated > this.meta.updated)
		{
			this.meta = meta;
			DownloadRemote();
		}
		else
			DownloadLocal ();
	}

	/// <summary>
	/// Descarga
	/// </summary>
	public void DownloadRemote()
	{
		remoteDownloading = true;

		string url = "http://models.example/get/zip?id=" + fileName;

		GMALogger.Log ("[GMAUnityModelContent.DownloadRemote] Downloading " + url);

		// Both callbacks clear this handle before they do anything else.
		DownloadProgress = GMADownloader.Instance().Download(url, DownloadFinished, DownloadError);
	}

	/// <summary>
	/// Descarga desde el archivo local
	/// </summary>
	public void DownloadLocal()
	{
		remoteDownloading = false;
		string path = Application.persistentDataPath + "/Files/" + fileName + fileExt;

		if (File.Exists (path)) 
		{
			GMALogger.LogWarning ("[GMAUnityModelContent.DownloadLocal] File exists");
			ModelDownloaded ();
		}
		else 
		{
			GMALogger.LogWarning ("[GMAUnityModelContent.DownloadLocal] File not exists");
			DownloadRemote ();
		}
	}

	public override void DownloadFinished(object result)
	{
		DownloadProgress = null;

		// Results that are not WWW are dropped, so neither the base handling nor the unzip runs.
		if (!(result is WWW))
			return;

		base.DownloadFinished (result);
		ModelDownloaded ();
	}

	/// <summary>
	/// Error al descargar
	/// </summary>
	public override void DownloadError(object result)
	{
		DownloadProgress = null;

		if (!(result is WWW))
			return;

		base.DownloadError (result);
	}

	public void ModelDownloaded()
	{
		GMALogger.LogWarning ("[GMAUnityModelContent.ModelDownloaded] Preload model");

		contentPath = Application.persistentDataPath + "/Files/" + fileName + fileExt;

		// Content that is not current only records the zip path; the unzip waits until a later
		// Refresh sets current.
		if (current)
			UnzipFile (contentPath);
	}

	/// <summary>
	/// Mostrar
	/// </summary>
	public override void Show()
	{
		if (model != null)
			model.SetActive (true);

		if (meta.phone != string.Empty)
			UIManager.Instance ().ShowButtonPhone (id, "tel:" + meta.phone);

		if (meta.url != string.Empty)
			UIManager.Instance ().ShowButtonWWW (id, meta.url);

		if (meta.share)
			UIManager.Instance ().ShowButtonShare ();

		GMALogger.Log ("[GMAUnityModelContent.Show]");
	}

	/// <summary>
	/// Ocultar
	/// </summary>
	public override void Hide()
	{
		if (model != null)
			model.SetActive (false);

		GMALogger.Log ("[GMAUnityModelContent.Hide]");
	}

	public void LoadModel()
	{
		GameObject go = new GameObject ("ABLoader");
		GMAABLoader loader = go.AddComponent<GMAABLoader> ();

		loader.assetBundlesPath = "file://" + Application.persistentDataPath + "/Files/" + id + "/";
		// The bundle name is the lowercased platform name followed by "bundle", read from the id
		// folder root.
		loader.assetBundleName = AssetBundles.Utility.GetPlatformName().ToLower() + "bundle";
		loader.assetName = "ModelPrefab";
		loader.onFinish = ModelLoaded;
	}

	public void ModelLoaded(GMAABLoader loader)
	{
		// The previous instance is destroyed before the new one is taken, and the temporary loader
		// object is removed afterwards; if loader.go is null, ready stays false.
		GameObject.Destroy (model);
		model = loader.go;

		GameObject.Destroy (loader.gameObject);

		if (model != null) 
		{
			model.SetActive (false);
			ready = true;
			remoteDownloading = false;
		}
	}

	private void UnzipFile(string filePath)
	{
		// For example, ".../Files/abc.zip" becomes ".../Files/abc".
		string path = filePath.Substring (0, filePath.LastIndexOf ('/') + 1) + id;

		Logger.Log ("[GMAUnityModelContent.UnzipFile] Unziping " + filePath + " ("+path+")");

		if (Directory.Exists (path))
			Logger.Log ("[GMAUnityModelContent.UnzipFile] Directory exist " + path);
		else
		{
			Logger.Log ("[GMAUnityModelContent.UnzipFile] Directory doesn't exist " + path);
			Directory.CreateDirectory (path);
		}

		string pathAndroid = path + "/AndroidModels";
		if (Directory.Exists (pathAndroid))
			Logger.Log ("[GMAUnityModelContent.UnzipFile] Directory exist " + pathAndroid);
		else
		{
			Logger.Log ("[GMAUnityModelContent.UnzipFile] Directory doesn't exist " + pathAndroid);
			Directory.CreateDirectory (pathAndroid);
		}

		string pathiOS = path + "/iOSModels";
		if (Directory.Exists (pathiOS))
			Logger.Log ("[GMAUnityModelContent.UnzipFile] Directory exist " + pathiOS);
		else
		{
			Logger.Log ("[GMAUnityModelContent.UnzipFile] Directory doesn't exist " + pathiOS);
			Directory.CreateDirectory (pathiOS);
		}

		zipit.UnZip(filePath,path);

		string[] paths = Directory.GetFiles (path);

		foreach (string p in paths) 
			Debug.LogWarning (p);

		Debug.Log (string.Empty);
		Debug.Log (string.Empty);

		// Only top-level files are checked; names containing "ios" or "android" (any case) move
		// into the matching subfolder, and an empty placeholder is created first so that
		// File.Replace has an existing destination.
		foreach (string p in paths) 
		{
			string lastP = p.Replace ("\\", "/");
			Debug.LogWarning (lastP);

			if (Path.GetFileName (lastP).ToLower ().Contains ("ios")) 
			{
				string newP = lastP.Insert (lastP.LastIndexOf ("/") + 1, "iOSModels/");		
				File.Create (newP).Close();
				File.Replace (lastP, newP, null, true);
			}
			else if (Path.GetFileName (lastP).ToLower ().Contains ("android")) 
			{
				string newP = lastP.Insert (lastP.LastIndexOf ("/") + 1, "AndroidModels/");
				File.Create (newP).Close();
				File.Replace (lastP, newP, null, true);
			}
		}

		Logger.Log ("[GMAUnityModelContent.UnzipFile] File unziped");
		FileUnzipped ();
	}

	public void FileUnzipped()
	{
		Logger.Log ("[GMAUnityModelContent.FileUnzipped]");	

		LoadModel ();
	}

	/// <summary>
	/// Destruye el modelo
	/// </summary>
	public override void Destroy()
	{
		// The base cleanup runs first, then the model instance is destroyed.
		base.Destroy ();
		GameObject.Destroy (model);
	}
}
