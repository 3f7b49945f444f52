using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using AnalyticsGateway;
using RaldaVo;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

// The analytics SDK (002_RaldaVo) against the gateway stand-in, started in-process on a free loopback port. Each test has its own
// folder: the SDK's config (UHConfig, gateway_host pointed at the port), its persistent data and the gateway's store.
public class AnalyticsTests : IDisposable
{
	readonly string root = Path.Combine(Path.GetTempPath(), "uh-tests-" + Guid.NewGuid().ToString("N"));
	readonly string savedResources = Host.resourcesPath;
	readonly string savedPersistent = Application.persistentDataPath;
	readonly Gateway gateway;

	public AnalyticsTests()
	{
		EndApp();
		int port = TestApp.FreePort();
		string res = Path.Combine(root, "Resources");
		Directory.CreateDirectory(res);
		string shipped = File.ReadAllText(Path.Combine(savedResources, "UHConfig.json"));
		File.WriteAllText(Path.Combine(res, "UHConfig.json"),
			Regex.Replace(shipped, "\"gateway_host\":\\s*\"[^\"]*\"", "\"gateway_host\": \"http://127.0.0.1:" + port + "\""));
		Host.resourcesPath = res;
		UsePersistentPath(Path.Combine(root, "persistent"));
		gateway = new Gateway(port, Path.Combine(root, "gateway"));
	}

	public void Dispose()
	{
		gateway.Dispose();
		EndApp();
		Host.resourcesPath = savedResources;
		UsePersistentPath(savedPersistent);
		try { Directory.Delete(root, true); } catch (IOException) { }
	}

	//-- FilePath takes its paths from persistentDataPath once, on first use (fixed for an app's life): they follow it here, as it builds them
	static void UsePersistentPath(string path)
	{
		Application.persistentDataPath = path;
		string dir = FilePath.FILE_ROOT_PATH = Application.persistentDataPath;
		FilePath.ACTIONFLOW_FILE_PATH = dir + "/" + FilePath.ACTIONFLOW_FILE_NAME;
		FilePath.USERINFO_FILE_PATH = dir + "/" + FilePath.USERINFO_FILE_NAME;
		FilePath.SESSIONCNT_FILE_PATH = dir + "/" + FilePath.SESSIONCNT_FILE_NAME;
		FilePath.RESEND_REQUEST_FILE_PATH = dir + "/" + FilePath.RESEND_REQUEST_FILE_NAME;
		FilePath.CURRENT_REQUEST_FILE_PATH = dir + "/" + FilePath.CURRENT_REQUEST_FILE_NAME;
		FilePath.CAPTURE_DIR = dir + "/" + FilePath.CAPTURE_FOLDER_NAME + "/";
		FilePath.SESSION_INFO_PATH = dir + "/" + FilePath.SESSION_INFO_NAME;
	}

	//-- the app ends: its scene (the canvases) closes while the SDK's object lives, as a scene change does, then the engine is reset and
	// the SDK's object goes with it (a canvas closed after the SDK's object would make UHMainManager.Get build a new one mid-reset)
	static void EndApp()
	{
		SceneManager.LoadScene("AnalyticsScene");
		Host.LoadPendingScenes();
		Host.Reset();
	}

	//-- an app start: a scene, then the SDK started as the game starts it
	static void StartApp()
	{
		EndApp();
		Host.RunFrames(1);
		UHMainManager.Get.init();
		Assert.Contains(UHMainManager.Get.gameObject, Host.Roots());
	}

	//-- frames at the fixed step (the SDK's waits are in frame time) while the replies arrive in real time, up to the seconds given
	static bool RunUntil(Func<bool> done, double seconds = 5)
	{
		var clock = Stopwatch.StartNew();
		while (!done())
		{
			if (clock.Elapsed.TotalSeconds > seconds) return false;
			Host.RunFrames(1);
			System.Threading.Thread.Sleep(5);
		}
		return true;
	}

	ReceivedRequest[] Got(string kind) { return gateway.Received.Where(r => r.Kind == kind).ToArray(); }

	static GameObject ShowCanvas(string name)
	{
		var go = new GameObject(name);
		go.AddComponent<RectTransform>();
		go.AddComponent<Canvas>();
		go.AddComponent<UHCanvasEnableChecker>();
		return go;
	}

	static void Tap(string objectId)
	{
		var tap = new TabInteraction { position = new[] { 300, 200 }, objectId = objectId, objectDescription = "" };
		UHDataManager.Get.SetTabInteraction(ActionType.ACTION_INTERACTION_TAP, tap.GetJsonObject());
	}

	static int[] Codes(string flow)
	{
		return flow.Split('\n').Where(l => l.Trim().Length > 0).Select(l => JsonDocument.Parse(l).RootElement.GetProperty("t").GetInt32()).ToArray();
	}

	static JsonElement Session(ReceivedRequest r) { return JsonDocument.Parse(r.Json).RootElement.GetProperty("s"); }

	[Fact]
	public void ASessionWithTwoScreensAndATapReachesTheGatewayOpenedAndClosedWithItsActionFlow()
	{
		gateway.Start();
		StartApp();
		Assert.True(RunUntil(() => Constants.SdkStatus == SDK_STATUS.PLAYING));

		GameObject lobby = ShowCanvas("LobbyCanvas");
		Host.RunFrames(5);
		lobby.SetActive(false);
		ShowCanvas("ShopCanvas");
		Host.RunFrames(5);
		Tap("BUTTON::Buy::ShopCanvas::AnalyticsScene::NONE");
		Host.RunFrames(2);

		UHMainManager.Get.Quit();
		Assert.True(RunUntil(() => Got("session-close").Length > 0 && Host.quitRequested));   // the close's reply ends the app

		string session = UHDataManager.Get.sessionInfo.session_Id;
		Assert.Equal(session, Session(Assert.Single(Got("session-open"))).GetProperty("i").GetString());
		ReceivedRequest close = Assert.Single(Got("session-close"));
		Assert.Equal(session, Session(close).GetProperty("i").GetString());
		Assert.Equal(new[]
		{
			(int)ActionType.ACTION_SCREEN_SESSION_START,
			(int)ActionType.ACTION_SCREEN_SCREEN_START,
			(int)ActionType.ACTION_SCREEN_SCREEN_START,
			(int)ActionType.ACTION_INTERACTION_TAP,
			(int)ActionType.ACTION_SCREEN_SESSION_QUIT,
		}, Codes(close.Unpacked));
		Assert.Contains("\"LobbyCanvas\"", close.Unpacked);
		Assert.Contains("\"ShopCanvas\"", close.Unpacked);
		Assert.Contains("BUTTON::Buy::ShopCanvas", close.Unpacked);
		Assert.Empty(Host.exceptions);
	}

	[Fact]
	public void ACloseThatFailsIsKeptInTheBackupAndSentAgainAtTheNextStart()
	{
		StartApp();                                        // the gateway is not running
		ShowCanvas("RetryCanvas");                         // the flow takes actions after a first screen
		Host.RunFrames(5);
		Tap("BUTTON::Retry::RetryCanvas::AnalyticsScene::NONE");
		string first = UHDataManager.Get.sessionInfo.session_Id;
		UHMainManager.Get.Quit();
		Assert.True(RunUntil(() => Host.quitRequested));   // five tries, then the reply handler backs it up and quits
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, FilePath.RESEND_REQUEST_FILE_NAME)));
		Assert.Empty(gateway.Received);

		gateway.Start();
		StartApp();
		Assert.True(RunUntil(() => Got("session-close").Any(r => Session(r).GetProperty("i").GetString() == first)));
		ReceivedRequest resent = Got("session-close").First(r => Session(r).GetProperty("i").GetString() == first);
		Assert.NotEqual(first, UHDataManager.Get.sessionInfo.session_Id);
		Assert.Equal(new[]
		{
			(int)ActionType.ACTION_SCREEN_SESSION_START,
			(int)ActionType.ACTION_SCREEN_SCREEN_START,
			(int)ActionType.ACTION_INTERACTION_TAP,
			(int)ActionType.ACTION_SCREEN_SESSION_QUIT,
		}, Codes(resent.Unpacked));
		Assert.Contains("BUTTON::Retry::RetryCanvas", resent.Unpacked);
		Assert.Empty(Host.exceptions);
	}

	[Fact]
	public void TheSessionCountGrowsAcrossTwoStarts()
	{
		gateway.Start();
		for (int start = 1; start <= 2; start++)
		{
			StartApp();
			Assert.True(RunUntil(() => Constants.SdkStatus == SDK_STATUS.PLAYING && Got("session-open").Length == start));
			Assert.Equal(start, PlayerPrefs.GetInt(Constants.JALVAVAN_SESSION_COUNT, 0));
			Assert.Equal(start, Session(Got("session-open")[start - 1]).GetProperty("c").GetInt32());
		}
		Assert.Empty(Host.exceptions);
	}

	//-- the game started as the start starts it (the resource files given beside the SDK's config) up to the login scene
	void StartTheGame(params string[] files)
	{
		foreach (string file in files.Append("UI/In_Common/MainUI.prefab").Append("server_config.json"))		// the UI root carries the SDK's UGUI part
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Host.resourcesPath, file)));
			File.Copy(Path.Combine(savedResources, file), Path.Combine(Host.resourcesPath, file));
		}
		gateway.Start();
		TestApp.NewSingleton<AppScene>();	// a new app's scenes
		UnityEngine.Object.DontDestroyOnLoad(new GameObject("g_AppManager", typeof(g_AppManager)));	// as the start creates it: the SDK starts with it
		Assert.True(RunUntil(() => Constants.SdkStatus == SDK_STATUS.PLAYING));
		SceneManager.LoadScene("LogoScene");
		Assert.True(RunUntil(() => SceneManager.GetActiveScene().name == "LoginScene", 15));
		Host.RunFor(2f);
	}

	[Fact]
	public void TheGamesScreensAreRecordedAsItsScenesChangeAndTheHostsQuitSendsTheClose()
	{
		StartTheGame();

		Host.ApplicationQuit();
		string flow = Assert.Single(Got("session-close")).Unpacked;
		Assert.Contains("\"a\":\"LogoScene\"", flow);
		Assert.True(flow.Contains("\"a\":\"LoginScene\""), flow);
		Assert.Equal((int)ActionType.ACTION_SCREEN_SESSION_QUIT, Codes(flow).Last());
		Assert.Empty(Host.exceptions);
		UnityEngine.Object.DestroyImmediate(UIManager.uiMainMgr.gameObject);		// the screens close while the SDK's object lives (EndApp)
	}

	[Fact]
	public void AClickOnTheGamesButtonComesToTheSdkAsATapWithTheButtonsObjectId()
	{
		StartTheGame("UI/Login/LoginSceneUI.prefab");
		TestApp.Click("button_Guest/button_Object");		// a touch on it, down in one frame and up in the next

		Host.ApplicationQuit();
		string tap = Assert.Single(Assert.Single(Got("session-close")).Unpacked.Split('\n'), l => l.Contains("\"t\":" + (int)ActionType.ACTION_INTERACTION_TAP + ","));
		Assert.Contains("\"o\":\"BUTTON::button_Object::button_Guest::LoginScene::", tap);
		UnityEngine.Object.DestroyImmediate(UIManager.uiMainMgr.gameObject);
	}
}
