using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

public class BootTests
{
	[Fact]
	public void TheLogoSceneShowsItsClipsThenTheAppArrivesInTheLoginScene()
	{
		Host.Reset();
		TestApp.NewSingleton<AppScene>();	// a new app's scenes
		Object.DontDestroyOnLoad(new GameObject("g_AppManager", typeof(g_AppManager)));		// as the start creates it
		SceneManager.LoadScene("LogoScene");
		Host.RunFrames(2);
		Assert.NotNull(Object.FindObjectOfType<LogoSceneUI>());
		Assert.Equal("LogoScene", SceneManager.GetActiveScene().name);

		// Two hundred frames are the whole allowance for the logo clips and the scene change, and
		// the asserts fail if the app needs more.
		Host.RunFrames(200);
		Assert.Equal(SceneType.LoginScene, AppScene.sceneType);
		Assert.Equal("LoginScene", SceneManager.GetActiveScene().name);
		Assert.Null(Object.FindObjectOfType<LogoScene>());
		Assert.Null(Object.FindObjectOfType<LogoSceneUI>());
		Assert.Empty(Host.exceptions);
	}

	[Fact]
	public void TheAppManagersKeysOpenTheConsoleAndReloadTheTables()
	{
		Host.Reset();
		Object.DontDestroyOnLoad(new GameObject("g_AppManager", typeof(g_AppManager)));		// as the start creates it
		SceneManager.LoadScene("LoginScene");
		Host.RunFrames(60);
		Assert.True(AppTables.isValid);
		Assert.Null(Object.FindObjectOfType<ConsoleUI>());

		Host.PressKey(KeyCode.Tab);
		Host.RunFrames(2);
		Assert.NotNull(Object.FindObjectOfType<ConsoleUI>());

		// The text is read before F2 so the check after it shows that reloading the tables leaves
		// this lookup valid and unchanged.
		string before = Manage.Utility.GetString(900080);
		Host.PressKey(KeyCode.F2);
		Host.RunFrames(2);
		Assert.True(AppTables.isValid);
		Assert.Equal(before, Manage.Utility.GetString(900080));
		Assert.Empty(Host.exceptions);
	}
}
