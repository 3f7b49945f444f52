using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

// The main menu's mode buttons (its play boards, money and back key with the server stand-in: NetworkTests)
public class MainMenuTests
{
	[Fact]
	public void AModeButtonAsksForThatModesScene()
	{
		Host.Reset();
		AppScene.Load(SceneType.MainMenuScene, true);
		Host.RunFrames(3);

		Button league = Object.FindObjectsOfType<Button>().Single(b => b.name == "btn_League");	// its onClick: MainMenuSceneUI.prefab
		league.OnPointerClick(new PointerEventData(EventSystem.current));
		Host.RunFrames(5);
		Assert.Equal(SceneType.LeagueScene, AppScene.sceneType);
		Assert.Equal("LeagueScene", SceneManager.GetActiveScene().name);
	}
}
