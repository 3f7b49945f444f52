/*
 * Checks TSceneManager's stack of back scenes using screens that log their calls. Also checks that
 * AppScene loads the Unity scene named after the type and reports each change to its listener.
 */
using System.Collections.Generic;
using Xunit;

public class SceneNavigationTests
{
	/// <summary>
	/// Appends "name.Enter", "name.Execute" or "name.Exit" to the shared log, so a test can assert
	/// the exact order in which the manager calls them.
	/// </summary>
	class Screen : TSceneManager<SceneType>.IScene
	{
		public readonly List<string> log;
		readonly string name;
		public Screen(string name, bool root, bool back, List<string> log) { this.name = name; isRootScene = root; isBackScene = back; this.log = log; }
		public bool isRootScene { get; }
		public bool isBackScene { get; }
		public void Enter() { log.Add(name + ".Enter"); }
		public void Execute() { log.Add(name + ".Execute"); }
		public void Exit() { log.Add(name + ".Exit"); }
	}

	/// <summary>
	/// Menu is the only root scene, and Play is the only one that is not a back scene.
	/// </summary>
	static TSceneManager<SceneType> Manager(List<string> log)
	{
		var mgr = new TSceneManager<SceneType>();
		mgr.Add(SceneType.MainMenuScene, new Screen("Menu", true, true, log));
		mgr.Add(SceneType.LeagueScene, new Screen("League", false, true, log));
		mgr.Add(SceneType.GamePlayScene, new Screen("Play", false, false, log));
		mgr.Add(SceneType.QuickMatchScene, new Screen("Quick", false, true, log));
		return mgr;
	}

	[Fact]
	public void ForwardThroughBackScenesThenReturnPopsThemInOrder()
	{
		var log = new List<string>();
		var mgr = Manager(log);
		Assert.True(mgr.Change(SceneType.MainMenuScene, false));
		Assert.True(mgr.Change(SceneType.LeagueScene, false));
		Assert.True(mgr.Change(SceneType.QuickMatchScene, false));
		// Menu and League were each pushed when the next scene replaced them, so with Quick
		// current the stack holds two.
		Assert.Equal(2, mgr.stackCount);
		// One Update runs only the current scene's Execute, which is the single Execute in the
		// log.
		mgr.Update();

		Assert.True(mgr.Return());
		Assert.Equal(SceneType.LeagueScene, mgr.currentScene);
		Assert.True(mgr.Return());
		Assert.Equal(SceneType.MainMenuScene, mgr.currentScene);
		// With the stack empty, Return fails, Menu stays current and nothing is added to the log.
		Assert.False(mgr.Return());
		Assert.Equal(new[] { "Menu.Enter", "Menu.Exit", "League.Enter", "League.Exit", "Quick.Enter", "Quick.Execute",
			"Quick.Exit", "League.Enter", "League.Exit", "Menu.Enter" }, log);
	}

	[Fact]
	public void ANonBackSceneIsNotReturnedToAndARootSceneClearsTheStack()
	{
		var mgr = Manager(new List<string>());
		mgr.Change(SceneType.MainMenuScene, false);
		mgr.Change(SceneType.GamePlayScene, false);
		mgr.Change(SceneType.LeagueScene, false);
		// Play is not a back scene, so it was never pushed, and Return from League goes straight
		// back to Menu.
		Assert.Equal(1, mgr.stackCount);
		Assert.True(mgr.Return());
		Assert.Equal(SceneType.MainMenuScene, mgr.currentScene);

		mgr.Change(SceneType.LeagueScene, false);
		mgr.Change(SceneType.MainMenuScene, false);
		Assert.Equal(0, mgr.stackCount);
	}

	[Fact]
	public void ChangingToTheCurrentSceneNeedsForce()
	{
		var log = new List<string>();
		var mgr = Manager(log);
		mgr.Change(SceneType.LeagueScene, false);
		// Without force, changing to the current scene returns false and logs nothing; with force,
		// the scene exits and enters again.
		Assert.False(mgr.Change(SceneType.LeagueScene, false));
		Assert.True(mgr.Change(SceneType.LeagueScene, true));
		Assert.Equal(new[] { "League.Enter", "League.Exit", "League.Enter" }, log);
	}

	[Fact]
	public void AppSceneLoadsTheSceneNamedAfterTheTypeAndTellsTheSubScene()
	{
		UnityEngine.StandIn.Host.Reset();
		var heard = new List<string>();
		AppScene.OnChangeScene((type, sub) => heard.Add(type + ":" + sub));

		AppScene.Load(SceneType.MainMenuScene, true);
		// Change sets only the sub scene number, which the listener hears along with the current
		// type.
		AppScene.Change(2);
		AppScene.Load(SceneType.LeagueScene, 1, true);
		UnityEngine.StandIn.Host.RunFrames(1);

		Assert.Equal(SceneType.LeagueScene, AppScene.sceneType);
		Assert.Equal(1, AppScene.Inst.subSceneType);
		Assert.Equal("LeagueScene", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		Assert.NotNull(UnityEngine.GameObject.Find("LeagueScene"));
		Assert.Null(UnityEngine.GameObject.Find("MainMenuScene"));
		Assert.Equal(new[] { "MainMenuScene:0", "MainMenuScene:2", "LeagueScene:1" }, heard);
		// The listener is cleared so that later scene loads do not write to this test's list.
		AppScene.OnChangeScene(null);
	}
}
