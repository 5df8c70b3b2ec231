/*
 * xUnit tests for model content served by a local HTTP model server. The static constructor starts
 * the server once, each test gets a fresh data folder and an empty scene, and Frames pumps
 * coroutines until every download and load has finished.
 */
using UnityEngine;
using System;
using System.IO;
using System.Threading;
using Xunit;

public class ModelContentTests
{
	static ModelContentTests()
	{
		// The background thread keeps the endless server loop from holding the test process open.
		new Thread (delegate () { ModelServer.Main (new string[] { "../../../../stubs/models", "8932" }); }) { IsBackground = true }.Start ();
		Environment.SetEnvironmentVariable ("http_proxy", "http://127.0.0.1:8932");
		// Gives the listener time to start before the first request.
		Thread.Sleep (1000);
	}

	public ModelContentTests()
	{
		// Each test gets a new temporary folder, so files saved by one test never satisfy another.
		Application.persistentDataPath = Path.GetTempPath () + Guid.NewGuid ();
		GameObject.scene.Clear ();
	}

	private void Frames()
	{
		while (MonoBehaviour.Frame ())
		{
		}
	}

	[Fact]
	public void DownloadsOpensShowsHidesAndDestroys()
	{
		GMAUnityModelContent content = new GMAUnityModelContent (new GMAMetaData { id = "car", phone = "555", share = true }, true);
		Frames ();
		GameObject model = GameObject.scene.Find (go => go.name == "ModelPrefab");
		Assert.True (File.Exists (Application.persistentDataPath + "/Files/car/iOSModels/iosbundle"));
		Assert.True (content.ready);
		// After opening, the model is loaded but stays hidden until Show.
		Assert.False (model.activeSelf);

		content.Show ();
		UIManager ui = UIManager.Instance ();
		Assert.True (model.activeSelf);
		// Expects a tel: prefix on the phone number and no web button for this metadata.
		Assert.Equal ("tel:555", ui.buttonPhone);
		Assert.Null (ui.buttonWWW);
		Assert.True (ui.buttonShare);

		content.Hide ();
		Assert.False (model.activeSelf);

		content.Destroy ();
		Assert.DoesNotContain (model, GameObject.scene);
	}

	[Fact]
	public void PreloadsThenRefreshesFromFileOrDownloadsNewer()
	{
		GMAMetaData meta = new GMAMetaData { id = "car", updated = 1 };
		// Without the second argument the content only preloads: the zip is saved, but ready stays
		// false.
		GMAUnityModelContent content = new GMAUnityModelContent (meta);
		Frames ();
		Assert.True (File.Exists (Application.persistentDataPath + "/Files/car.zip"));
		Assert.False (content.ready);

		content.Refresh (meta);
		// With the same updated value, no new download is expected.
		Assert.Null (content.DownloadProgress);
		Frames ();
		Assert.True (content.ready);

		meta = new GMAMetaData { id = "car", updated = 2 };
		content.Refresh (meta);
		// A newer updated value must start a download that is tracked by DownloadProgress.
		Assert.NotNull (content.DownloadProgress);
		Frames ();
		Assert.Same (meta, content.meta);
		// Exactly one ModelPrefab may remain, so the model loaded before the refresh must have
		// been removed.
		Assert.Single (GameObject.scene, go => go.name == "ModelPrefab");
		Assert.True (content.ready);
	}

	[Fact]
	public void FailedDownloadShowsNoModel()
	{
		// The server has no zip for "none" and answers 404, so the download fails.
		GMAUnityModelContent content = new GMAUnityModelContent (new GMAMetaData { id = "none", redownload = true }, true);
		Frames ();
		content.Show ();
		Assert.Null (content.DownloadProgress);
		Assert.False (content.remoteDownloading);
		Assert.False (content.ready);
	}
}
