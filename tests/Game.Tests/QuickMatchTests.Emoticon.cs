/*
 * Drives a random match from the pushed E_MATCH_MATCHING to play, then checks emoticons both ways:
 * what the match server receives and what the opponent's push shows.
 */
using System.Linq;
using UnityEngine.UI;
using Xunit;
using static TestApp;

// A random match's emoticons through the match server stand-in: the user's sent, the opponent's (a push) shown
public partial class QuickMatchTests
{
	[Fact]
	public void ARandomMatchSendsTheUsersEmoticonAndShowsTheOpponentsWhileTheOptionIsOn()
	{
		JoinRandomQueue();
		Singleton<UserInfo>.Inst.account.accountID = 10001;
		// Turned on before play and back off at the end, so this static setting does not reach
		// other tests.
		GameSetting.UpdateSetting(SettingType.EmoticonOnOff, true);
		game.Push("E_MATCH_MATCHING");
		Assert.True(RunUntil(() => quickMatchMgr.isOpponentReady));
		Click("button_Play");
		Assert.True(RunUntil(() => AppScene.sceneType == SceneType.GamePlayScene && Match.Instance.gameMgr != null
			&& UnityEngine.Object.FindObjectsOfType<Button>().Any(b => b.isActiveAndEnabled && b.name == "button_Emoticon"), 15f));
		Click("GamePlayUI(Clone)/button_Emoticon");
		// Got scans the match server's received messages, so this waits for the outgoing
		// N_MATCH_EMOTICON that the click sends.
		Assert.True(RunUntil(() => Got(match, "N_MATCH_EMOTICON")));
		match.Push("E_MATCH_EMOTICON");
		Assert.True(RunUntil(() => Text("GamePlayUI(Clone)/text_Emoticon") == "Emoticon 2"));
		GameSetting.UpdateSetting(SettingType.EmoticonOnOff, false);
	}
}
