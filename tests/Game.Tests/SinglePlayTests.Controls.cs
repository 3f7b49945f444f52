/*
 * Both tests start a Single match with the user batting first and press the play guides' buttons.
 * After each press they check what it changed: the module, the control type, the camera or the
 * stored setting.
 */
using Match;
using UnityEngine;
using Xunit;
using static TestApp;

// The match's controls on the play guides' frame (GamePlayUI.prefab): watching and playing, the camera, auto contact
public partial class SinglePlayTests
{
	[Fact]
	public void ViewModeHandsTheUsersTeamToTheAIAndManualModeTakesItBackAtTheTurnsEnd()
	{
		Play(FieldType.Away);
		Assert.True(RunUntil(() => state == GameStateType.Ready2Hit && Active("GamePlayUI(Clone)/button_ViewMode") != null));
		Click("GamePlayUI(Clone)/button_ViewMode", frames: 1);
		Assert.Equal(PlayModuleType.SingleView, gameMgr.curModuleType);						// at once, in Ready2Hit
		Assert.Equal(ControlType.AI, gameMgr.awayTeam.controlType);
		Assert.True(RunUntil(() => Active("GamePlayUI(Clone)/button_ManualMode") != null));
		Click("GamePlayUI(Clone)/button_ManualMode", frames: 1);
		// Unlike view mode, the switch back is not immediate; once it happens, the user's batter
		// regains control and his Ready button returns.
		Assert.True(RunUntil(() => gameMgr.curModuleType == PlayModuleType.SinglePlay));		// at the turn's end
		Assert.Equal(ControlType.Player, gameMgr.awayTeam.controlType);
		Assert.True(RunUntil(() => Active("BatterUI(Clone)/button_Ready") != null));
	}

	[Fact]
	public void TheCameraButtonStepsTheBattersViewsRoundAndAutoContactFlipsItsSetting()
	{
		Play(FieldType.Away);
		Assert.True(RunUntil(() => state == GameStateType.Ready2Hit && Active("GamePlayUI(Clone)/button_ViewCam") != null));
		// The first click changes the view, and three clicks bring back the starting one, so the
		// views cycle.
		CameraType first = gameMgr.gameCamera.curBatterCamera;
		Click("GamePlayUI(Clone)/button_ViewCam", frames: 1);
		Assert.NotEqual(first, gameMgr.gameCamera.curBatterCamera);
		Click("GamePlayUI(Clone)/button_ViewCam", frames: 1);
		Click("GamePlayUI(Clone)/button_ViewCam", frames: 1);
		Assert.Equal(first, gameMgr.gameCamera.curBatterCamera);								// its three views
		bool auto = gameMgr.isAutoTracking;
		// The first click is checked against the stored setting and the second against the game
		// manager's flag. Together they show that the toggle flips both ways and that the manager
		// follows the setting.
		Click("GamePlayUI(Clone)/button_AutoContact", frames: 1);
		Assert.Equal(!auto, GameSetting.GetSetting_Bool(SettingType.PlayOptionAutoTracking));
		Click("GamePlayUI(Clone)/button_AutoContact", frames: 1);
		Assert.Equal(auto, gameMgr.isAutoTracking);
	}
}
