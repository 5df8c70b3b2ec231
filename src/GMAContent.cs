/*
 * Base for downloadable content: subclasses supply Refresh, Show and Hide, while the shared
 * callbacks save a finished download to persistentDataPath/Files/ as fileName plus fileExt and log
 * a failed one.
 */
using UnityEngine;
using System.IO;

public enum ContentType
{
	model
}

public abstract class GMAContent
{
	public GMAMetaData meta;
	public ContentType type;
	public string id;
	public string fileName;
	public string fileExt;
	public string contentPath;
	public bool ready;
	public bool current;
	public bool remoteDownloading;
	public WWW DownloadProgress;

	public abstract void Refresh(GMAMetaData meta);
	public abstract void Show();
	public abstract void Hide();

	public virtual void DownloadFinished(object result)
	{
		string path = Application.persistentDataPath + "/Files/";
		// CreateDirectory does nothing if the folder exists, and WriteAllBytes overwrites an older
		// copy of the same file.
		Directory.CreateDirectory (path);
		File.WriteAllBytes (path + fileName + fileExt, ((WWW)result).bytes);
	}

	public virtual void DownloadError(object result)
	{
		GMALogger.LogWarning ("[GMAContent.DownloadError] " + ((WWW)result).error);
		remoteDownloading = false;
	}

	public virtual void Destroy()
	{
		ready = false;
	}
}
