/*
 * Runs the asset patch steps against a FolderServer serving a temp folder, with AppConfig pointed
 * at it in the constructor and restored in Dispose. Bundle writes a zip into the served bundles
 * folder and returns its patch list line, and PatchList writes patch_list.txt from such lines.
 * Start replaces the AssetManager and runs the four steps in the login's order: list analysis,
 * caching, then downloads of the Essential and Base phases. Downloaded reads the /bundles/ paths
 * out of the server's request log and clears it, so each start's downloads are counted on their
 * own.
 */
using System;
using System.Collections.Concurrent;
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
	/// <summary>
	/// The values below are captured at construction, before the constructor changes them, and put
	/// back in Dispose.
	/// </summary>
	readonly string savedPersistent = Application.persistentDataPath;
	readonly AppConfig.AppConfigData config = AppConfig.appConfigData;
	readonly BundleMode savedMode = AppConfig.appConfigData.bundleMode;
	readonly string savedURL = AppConfig.appConfigData.patchURL, savedProtocol = AppConfig.appConfigData.patchProtocol;
	readonly ConcurrentQueue<string> requests = new ConcurrentQueue<string>();
	/// <summary>
	/// Serves the cdn folder, whose bundles subfolder the tests fill.
	/// </summary>
	readonly FolderServer server;

	public PatchTests()
	{
		Host.Reset();
		Application.persistentDataPath = Path.Combine(root, "persistent");
		string folder = Path.Combine(root, "cdn");
		Directory.CreateDirectory(Path.Combine(folder, "bundles"));
		// The served folder also carries the server config from the host's resources.
		File.Copy(Path.Combine(Host.resourcesPath, "server_config.json"), Path.Combine(folder, "server_config.json"));
		// Every request line goes into requests, which Downloaded and the failure messages read.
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
		// User and password are cleared, not restored, since only the FTP test sets them.
		config.patchUser = config.patchPassword = string.Empty;
		// A fresh AssetManager, so no cached bundle from this test stays loaded in the next.
		TestApp.NewSingleton<AssetManager>();
		Host.Reset();
		Application.persistentDataPath = savedPersistent;
		try { Directory.Delete(root, true); } catch (IOException) { }
	}

	//-- a bundle file (a zip of named assets) and its patch list line
	string Bundle(string name, string asset, string text, string phase)
	{
		string file = Path.Combine(server.Folder, "bundles", name);
		// ZipArchiveMode.Create will not open an existing file, so an earlier bundle of the same
		// name is deleted first.
		File.Delete(file);
		using (ZipArchive zip = ZipFile.Open(file, ZipArchiveMode.Create))
		using (StreamWriter w = new StreamWriter(zip.CreateEntry(asset).Open()))
			w.Write(text);
		byte[] bytes = File.ReadAllBytes(file);
		// The line is name, name again, lowercase MD5 hex of the zip's bytes, 0, byte size and
		// phase; a change of content changes the hash, which is what triggers a new download.
		return string.Join(" ", name, name, Convert.ToHexString(MD5.HashData(bytes)).ToLowerInvariant(), 0, bytes.Length, phase);
	}

	void PatchList(params string[] lines)
	{
		// Rewritten whole on each call, with the version line first.
		File.WriteAllText(Path.Combine(server.Folder, "patch_list.txt"), "version 1.0\n" + string.Join("\n", lines) + "\n");
	}

	//-- one start of the app: the patch steps of the login's states, on a new AssetManager
	AssetManager Start()
	{
		TestApp.NewSingleton<AssetManager>();
		Host.Reset();
		AssetManager mgr = Singleton<AssetManager>.Inst;
		// Optional bundles are never requested here, since no step runs for that phase.
		Step(mgr, PatchState.AnalisysPatchList, PatchPhase.Essential);
		Step(mgr, PatchState.CachingPatch, PatchPhase.Essential);
		Step(mgr, PatchState.DownloadPatch, PatchPhase.Essential);
		Step(mgr, PatchState.DownloadPatch, PatchPhase.Base);
		return mgr;
	}

	void Step(AssetManager mgr, PatchState state, PatchPhase phase)
	{
		bool done = false;
		// The step finishes asynchronously; its callback sets done, which the wait polls.
		mgr.ExecutePatch(state, () => done = true, phase);
		Assert.True(TestApp.RunUntil(() => done), state + " " + phase + ": " + string.Join("\n", requests));
	}

	string[] Downloaded()
	{
		// Splits each request line into words and keeps those that are bundle paths.
		string[] got = requests.SelectMany(l => l.Split(' ')).Where(w => w.StartsWith("/bundles/")).ToArray();
		// Cleared so the next call sees only later requests.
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
		// The optional sound bundle is listed but not fetched.
		Assert.Equal(new[] { "/bundles/tbl", "/bundles/ui_in_common" }, Downloaded().OrderBy(p => p));

		AssetManager second = Start();
		// The second start finds both bundles in the persistent cache and downloads nothing.
		Assert.Empty(Downloaded());
		Assert.Equal(strings, second.LoadAssetRes<TextAsset>(RESOURCE_TYPE.TBL, string.Empty, "AppStringTBL").text);	// from the cached bundle
		// The bundle's text differs from the built-in resource, showing the asset came from the
		// cache.
		Assert.NotEqual(strings, Resources.Load<TextAsset>("TBL/AppStringTBL").text);

		PatchList(Bundle("tbl", "AppStringTBL.txt", "STR_CHANGED,1,2\n", "Essential"), base_, optional);
		AssetManager third = Start();
		// Only the bundle whose hash changed is fetched again.
		Assert.Equal(new[] { "/bundles/tbl" }, Downloaded());
		Assert.Equal("STR_CHANGED,1,2\n", third.LoadAssetRes<TextAsset>(RESOURCE_TYPE.TBL, string.Empty, "AppStringTBL").text);
	}

	[Fact]
	public void TheDownloadSizeIsAgreedToOnceAndTheLaterPhasesDownloadWithoutAsking()
	{
		PatchList(Bundle("tbl", "AppStringTBL.txt", "STR_PATCHED,1,2\n", "Essential"), Bundle("ui_in_common", "placeholder.txt", "base", "Base"));
		TestApp.NewSingleton<AssetManager>();
		Host.Reset();
		AssetManager mgr = Singleton<AssetManager>.Inst;
		int asked = 0;
		// Counts each agreement question and accepts it straight away.
		mgr.onDownLoadAgreementPopup = (onOK, size) => { ++asked; onOK(); };
		Step(mgr, PatchState.AnalisysPatchList, PatchPhase.Essential);
		Step(mgr, PatchState.CachingPatch, PatchPhase.Essential);
		Step(mgr, PatchState.DownloadPatch, PatchPhase.Essential);
		Step(mgr, PatchState.DownloadPatch, PatchPhase.Base);
		// Asked only once for both download phases.
		Assert.Equal(1, asked);
		Assert.Equal(new[] { "/bundles/tbl", "/bundles/ui_in_common" }, Downloaded().OrderBy(p => p));
	}

	[Fact]
	public void TheFtpPathDownloadsTheSameListWithTheAccountOfTheSetting()
	{
		PatchList(Bundle("tbl", "AppStringTBL.txt", "STR_PATCHED,1,2\n", "Essential"), Bundle("ui_in_common", "placeholder.txt", "base", "Base"),
			Bundle("sound", "placeholder.txt", "optional", "Optional"));
		// The FTP server serves the same folder with the account set below, and using stops it
		// after the start.
		using (FtpServer ftp = new FtpServer(0, server.Folder, "patcher", "secret") { Log = line => requests.Enqueue(line) })
		{
			ftp.Start();
			config.patchProtocol = "FTP";
			config.patchURL = ftp.BaseURL;
			config.patchUser = "patcher";
			config.patchPassword = "secret";
			Start();
		}
		// Unlike HTTP, the optional bundle is fetched here as well.
		Assert.Equal(new[] { "/bundles/sound", "/bundles/tbl", "/bundles/ui_in_common" }, Downloaded().OrderBy(p => p));	// the whole list, as AssetBundle_FTP fetches it
		Assert.DoesNotContain(requests, l => l.Contains("refused"));
	}

	//-- the login's patch question (MessageBoxUI) that shows text, answered
	static void Answer(string text, bool ok)
	{
		// Waits for a visible message box whose text contains the given text; the wait's result is
		// not asserted, and the answer is given regardless.
		TestApp.RunUntil(() => MessageBoxUI.main != null && MessageBoxUI.main.gameObject.activeInHierarchy && MessageBoxUI.main.GetComponentsInChildren<UnityEngine.UI.Text>().Any(t => t.text.Contains(text)), 10f);
		if (ok) MessageBoxUI.main.OnOk(); else MessageBoxUI.main.OnCancel();
		Host.RunFrames(2);
	}

	[Fact]
	public void TheTutorialOfThePatchQuestionPlaysOverTheLoginWhilePatchingGoesOnAndItsQuitCompletesTheLoginsTutorialStep()
	{
		string example = TestApp.StandInFolder("patch-data", "PatchServer");
		foreach (string file in Directory.GetFiles(example, "*", SearchOption.AllDirectories))
			File.Copy(file, Path.Combine(server.Folder, Path.GetRelativePath(example, file)), true);
		// Initialized only when AppData is not yet valid.
		if (!AppData.isValid) { AppConfig.Setting(); AppString.Initialize(); AppData.Initialize(); }	// as the logo scene leaves them
		config.bundleMode = BundleMode.patch;
		config.patchURL = server.BaseURL;
		TestApp.NewSingleton<AssetManager>();
		TestApp.NewSingleton<AppScene>();
		UnityEngine.Object.DontDestroyOnLoad(new GameObject("g_AppManager", typeof(g_AppManager)));		// as the start creates it
		UnityEngine.SceneManagement.SceneManager.LoadScene("LoginScene");
		Host.RunFrames(60);
		// Only the text before the first placeholder brace is matched, since the size is filled in
		// at run time.
		Answer(Manage.Utility.GetString(999035).Split('{')[0], true);							// the download size
		Answer("튜토리얼", true);																	// the tutorial

		LoginScene login = UnityEngine.Object.FindObjectOfType<LoginScene>();
		// The tutorial's game is loaded and no longer loading.
		TestApp.RunUntil(() => Match.Instance.gameMgr != null && !Match.Instance.isLoading, 10f);
		Assert.Equal(Match.PlayModuleType.SingleTutorial, Match.Instance.gameMgr.curModuleType);
		Assert.True(login.isTutorial && !login.sceneUI.gameObject.activeSelf);					// over the login, its UI hidden
		// Declining the second tutorial question while the patch continues, which by then has also
		// fetched the optional bundle.
		Answer("튜토리얼", false);																	// the patch goes on (base, optional) and asks again: no
		Assert.Contains("/bundles/sound", Downloaded());

		Host.PressKey(KeyCode.Escape);																// the back key: the game's exit question
		Host.RunFrames(2);
		// Ok on the exit question ends the tutorial rather than the app.
		MessageBoxUI.main.OnOk();
		TestApp.RunUntil(() => login.sequenceMgr.currentState == LoginSequence.SEQ_PATCH_COMPLETE, 10f);
		Assert.Equal(LoginSequence.SEQ_PATCH_COMPLETE, login.sequenceMgr.currentState);
		// The login went through tutorial-complete on its way to patch-complete.
		Assert.Equal(LoginSequence.SEQ_TUTORIAL_COMPLETE, login.sequenceMgr.previousState);
		Assert.Null(UnityEngine.Object.FindObjectOfType<GamePlayScene>());
		// The login's UI is shown again once the tutorial is over.
		Assert.True(!login.isTutorial && login.sceneUI.gameObject.activeSelf);
		Assert.Empty(Host.exceptions);
	}
}
