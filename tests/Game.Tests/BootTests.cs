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
		SceneManager.LoadScene("LogoScene");
		Host.RunFrames(2);
		Assert.NotNull(Object.FindObjectOfType<LogoSceneUI>());
		Assert.Equal("LogoScene", SceneManager.GetActiveScene().name);

		Host.RunFrames(200);
		Assert.Equal(SceneType.LoginScene, AppScene.sceneType);
		Assert.Equal("LoginScene", SceneManager.GetActiveScene().name);
		Assert.Null(Object.FindObjectOfType<LogoScene>());
		Assert.Null(Object.FindObjectOfType<LogoSceneUI>());
		Assert.Empty(Host.exceptions);
	}
}
