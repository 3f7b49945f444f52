/*
 * Runs the league's end-of-season result step. Enter first closes any open result box. If the
 * league state is End or EndToMain, an OK/Cancel message box follows: OK moves to the Start
 * sub-scene, and Cancel loads the main menu. Otherwise it shows the result UI and wires that UI's
 * start-new-league action to a league-end request. Exit hides the top UI and deactivates the
 * result UI again.
 */
using UnityEngine;

using League;

public class LeagueResultScene : LeagueSubScene
{
	#region Porperty

	public LeagueResultSceneUI subSceneUI { get; private set; }

	#endregion

	public LeagueResultScene(LeagueScene root, LeagueSubScene.Type type, bool bRootScene, bool bBackScene)
		:base(root, type, bRootScene, bBackScene) { }

	#region Framework
	public override void Enter()
	{
		base.Enter();

		LeagueResultBoxUI.Close();

		if (leagueMgr.leagueState == LeagueSeason.ProgressState.End
			|| leagueMgr.leagueState == LeagueSeason.ProgressState.EndToMain)
		{
			MessageBoxUI.Open(MsgType.OkCancel, delegate (MsgID id)
			{
				if (id == MsgID.Ok)
				{
					scene.ChangeSubScene(LeagueSubScene.Type.Start);
				}
				else
				{
					AppScene.Load(SceneType.MainMenuScene, true);
				}
			},
			Manage.Utility.GetString(940058), Manage.Utility.GetString(940057));
		}
		else
		{
			// All scene UI is hidden before the result UI is activated, so only the result view
			// stays visible.
			sceneUI.SetActiveAll(false);
			subSceneUI = sceneUI.ActiveSubSceneUI<LeagueResultSceneUI>(LeagueSceneUI.UIType.Result, true);
			if (null != subSceneUI)
			{
				subSceneUI.onStartNewLeague = OnNewLeagueStart;
				subSceneUI.Apply();
			}
		}
	}



	public override void Exit()
	{
		MainTopUI.Hide();

		if (null != subSceneUI)
		{
			subSceneUI = null;
		}

		if (null != sceneUI)
		{
			sceneUI.InactiveSubSceneUI<LeagueResultSceneUI>(LeagueSceneUI.UIType.Result);
		}

		base.Exit();
	}

	public override bool Back()
	{
		return base.Back();
	}

	#endregion

	#region Callback
	void OnNewLeagueStart()
	{
		// This only sends the league-end request; the sub-scene itself does not change here.
		sceneProtocol.OnSend_R_LEAGUE_END();
	}
	#endregion
}
