using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Manage.Patch;
using PatchServer;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

// The patch job against the patch server stand-in, started in-process on a free port over a folder the test writes: the
// steps the login's states run (LoginSeq_AnalisysPatch, _Caching, _EssentialPatch, _Patch), each start with a fresh AssetManager.
public class PatchTests : IDisposable
{
	readonly string root = Path.Combine(Path.GetTempPath(), "patch-tests-" + Guid.NewGuid().ToString("N"));
	readonly string savedPersistent = Application.persistentDataPath;
	readonly AppConfig.AppConfigData config = AppConfig.appConfigData;
	readonly BundleMode savedMode = AppConfig.appConfigData.bundleMode;
	readonly string savedURL = AppConfig.appConfigData.patchURL, savedProtocol = AppConfig.appConfigData.patchProtocol;
	readonly ConcurrentQueue<string> requests = new ConcurrentQueue<string>();
	readonly FolderServer server;

	public PatchTests()
	{
		Host.Reset();
		Application.persistentDataPath = Path.Combine(root, "persistent");
		string folder = Path.Combine(root, "cdn");
		Directory.CreateDirectory(Path.Combine(folder, "bundles"));
		File.Copy(Path.Combine(Host.resourcesPath, "server_config.json"), Path.Combine(folder, "server_config.json"));
		server = new FolderServer(0, folder) { Log = line => requests.Enqueue(line) };
		server.Start();
		config.bundleMode = BundleMode.patch;
		config.patchProtocol = "HTTP";
		config.patchURL = server.BaseURL;
	}

	public void Dispose()
	{
		server.Dispose();
		config.bundleMode = savedMode;
		config.patchURL = savedURL;
		config.patchProtocol = savedProtocol;
		config.patchUser = config.patchPassword = string.Empty;
		TestApp.NewSingleton<AssetManager>();
		Host.Reset();
		Application.persistentDataPath = savedPersistent;
		try { Directory.Delete(root, true); } catch (IOException) { }
	}

	//-- a bundle file (a zip of named assets) and its patch list line
	string Bundle(string name, string asset, string text, string phase)
	{
		string file = Path.Combine(server.Folder, "bundles", name);
		File.Delete(file);
		using (ZipArchive zip = ZipFile.Open(file, ZipArchiveMode.Create))
		using (StreamWriter w = new StreamWriter(zip.CreateEntry(asset).Open()))
			w.Write(text);
		byte[] bytes = File.ReadAllBytes(file);
		return string.Join(" ", name, name, Convert.ToHexString(MD5.HashData(bytes)).ToLowerInvariant(), 0, bytes.Length, phase);
	}

	void PatchList(params string[] lines)
	{
		File.WriteAllText(Path.Combine(server.Folder, "patch_list.txt"), "version 1.0\n" + string.Join("\n", lines) + "\n");
	}

	//-- one start of the app: the patch steps of the login's states, on a new AssetManager
	AssetManager Start()
	{
		TestApp.NewSingleton<AssetManager>();
		Host.Reset();
		AssetManager mgr = Singleton<AssetManager>.Inst;
		Step(mgr, PatchState.AnalisysPatchList, PatchPhase.Essential);
		Step(mgr, PatchState.CachingPatch, PatchPhase.Essential);
		Step(mgr, PatchState.DownloadPatch, PatchPhase.Essential);
		Step(mgr, PatchState.DownloadPatch, PatchPhase.Base);
		return mgr;
	}

	void Step(AssetManager mgr, PatchState state, PatchPhase phase)
	{
		bool done = false;
		mgr.ExecutePatch(state, () => done = true, phase);
		Stopwatch clock = Stopwatch.StartNew();
		while (!done && clock.Elapsed.TotalSeconds < 5)
			Host.RunFor(0.02f);
		Assert.True(done, state + " " + phase + ": " + string.Join("\n", requests));
	}

	string[] Downloaded()
	{
		string[] got = requests.SelectMany(l => l.Split(' ')).Where(w => w.StartsWith("/bundles/")).ToArray();
		requests.Clear();
		return got;
	}

	[Fact]
	public void TheFirstStartDownloadsTheEssentialAndBaseBundlesTheNextFindsThemCachedAndANewHashDownloadsAgain()
	{
		string strings = "STR_PATCHED,1,2\n";
		string base_ = Bundle("ui_in_common", "placeholder.txt", "base", "Base"), optional = Bundle("sound", "placeholder.txt", "optional", "Optional");
		PatchList(Bundle("tbl", "AppStringTBL.txt", strings, "Essential"), base_, optional);

		Start();
		Assert.Equal(new[] { "/bundles/tbl", "/bundles/ui_in_common" }, Downloaded().OrderBy(p => p));

		AssetManager second = Start();
		Assert.Empty(Downloaded());
		Assert.Equal(strings, second.LoadAssetRes<TextAsset>(RESOURCE_TYPE.TBL, string.Empty, "AppStringTBL").text);	// from the cached bundle
		Assert.NotEqual(strings, Resources.Load<TextAsset>("TBL/AppStringTBL").text);

		PatchList(Bundle("tbl", "AppStringTBL.txt", "STR_CHANGED,1,2\n", "Essential"), base_, optional);
		AssetManager third = Start();
		Assert.Equal(new[] { "/bundles/tbl" }, Downloaded());
		Assert.Equal("STR_CHANGED,1,2\n", third.LoadAssetRes<TextAsset>(RESOURCE_TYPE.TBL, string.Empty, "AppStringTBL").text);
	}

	[Fact]
	public void TheFtpPathDownloadsTheSameListWithTheAccountOfTheSetting()
	{
		PatchList(Bundle("tbl", "AppStringTBL.txt", "STR_PATCHED,1,2\n", "Essential"), Bundle("ui_in_common", "placeholder.txt", "base", "Base"),
			Bundle("sound", "placeholder.txt", "optional", "Optional"));
		using (FtpServer ftp = new FtpServer(0, server.Folder, "patcher", "secret") { Log = line => requests.Enqueue(line) })
		{
			ftp.Start();
			config.patchProtocol = "FTP";
			config.patchURL = ftp.BaseURL;
			config.patchUser = "patcher";
			config.patchPassword = "secret";
			Start();
		}
		Assert.Equal(new[] { "/bundles/sound", "/bundles/tbl", "/bundles/ui_in_common" }, Downloaded().OrderBy(p => p));	// the whole list, as AssetBundle_FTP fetches it
		Assert.DoesNotContain(requests, l => l.Contains("refused"));
	}
}
