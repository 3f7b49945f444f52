/*
 * Routes challenge-scene network traffic. Initialize registers OnRecvMessage with the
 * NetworkManager, and Destroy registers GlobalProtocol's handler. Each public OnSend_ method
 * forwards a request to Net.GProtocol. The matching private OnRecv_ handler lets GProtocol parse
 * the reply and, on success, finds the expected sub-scene through the scene's sceneMgr and calls
 * its Apply, Adjust, OnMatchStart or refresh method. Most failed replies open an OK message box
 * with the server message, and packet types not handled here go on to
 * GlobalProtocol.OnRecvMessage.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Net.Sockets;
using Net;
using Challenge;

// NOTE :
//	챌린지씬 프로토콜
public class ChallengeSceneProtocol : IProtocol
{
    //
    public ChallengeScene scene { get; private set; }
    /// <summary>
    /// Null until Initialize succeeds with a ChallengeScene, and sceneUI is null along with it.
    /// </summary>
    public ChallengeSceneUI sceneUI { get { return (null != scene) ? scene.sceneUI : null; } }
    private NetworkManager netMgr { get { return Singleton<NetworkManager>.Inst; } }

    /// <summary>
    /// Registers the global handler, mirroring the registration of this object's handler in
    /// Initialize.
    /// </summary>
    public void Destroy()
    {
        netMgr.RegistRecvCallback(GlobalProtocol.OnRecvMessage);
    }

    /// <summary>
    /// Returns false without registering anything when obj is not a ChallengeScene.
    /// </summary>
    public bool Initialize(IScene obj)
    {
        this.scene = obj as ChallengeScene;
        if (null == this.scene)
            return false;

        this.netMgr.RegistRecvCallback(this.OnRecvMessage);
        return true;
    }

    public void OnRecvMessage(Net.PROTOCOL_TYPE type, PacketRead reader)
    {
        Debug.LogFormat ("[ Challenge ] RECV Packet >> {0} !!", type.ToString ());
        // Each challenge answer type goes to its own handler. Every other type is passed to
        // GlobalProtocol, so shared messages are still handled while this handler is registered.
        switch (type)
        {
            case Net.PROTOCOL_TYPE.A_CHALLENGE_WEEKLY_USER_RANK:                   OnRecv_A_CHALLENGE_WEEKLY_USER_RANK(reader);                    break;
            case Net.PROTOCOL_TYPE.A_CHALLENGE_FORMER_RANKER:                      OnRecv_A_CHALLENGE_FORMER_RANKER(reader);                       break;

            case Net.PROTOCOL_TYPE.A_CHALLENGE_TIE_BREAK_DAILY_LOBBY_ENTER:        OnRecv_A_CHALLENGE_TIE_BREAK_DAILY_LOBBY_ENTER(reader);         break;
            case Net.PROTOCOL_TYPE.A_CHALLENGE_TIE_BREAK_DAILY_INGAME_START:       OnRecv_A_CHALLENGE_TIE_BREAK_DAILY_INGAME_START(reader);        break;
            case Net.PROTOCOL_TYPE.A_CHALLENGE_TIE_BREAK_DAILY_INGAME_END:         OnRecv_A_CHALLENGE_TIE_BREAK_DAILY_INGAME_END(reader);          break;

            case Net.PROTOCOL_TYPE.A_CHALLENGE_TIE_BREAK_WEEKLY_LOBBY_ENTER:       OnRecv_A_CHALLENGE_TIE_BREAK_WEEKLY_LOBBY_ENTER(reader);        break;
            case Net.PROTOCOL_TYPE.A_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_START:      OnRecv_A_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_START(reader);       break;
            case Net.PROTOCOL_TYPE.A_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_END:        OnRecv_A_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_END(reader);         break;
            case Net.PROTOCOL_TYPE.A_CHALLENGE_WEEKLY_BUY_PLAY_COUNT:              OnRecv_A_CHALLENGE_WEEKLY_BUY_PLAY_COUNT(reader);               break;
            
            case Net.PROTOCOL_TYPE.A_CHALLENGE_LOBBY_ENTER:                        OnRecv_A_CHALLENGE_LOBBY_ENTER(reader);               break;

            default:
                GlobalProtocol.OnRecvMessage(type, reader);
                break;
        }
    }

    //
    public void OnSend_R_CHALLENGE_LOBBY_ENTER()
    {
        Net.GProtocol.OnSend_R_CHALLENGE_LOBBY_ENTER();
    }

    private void OnRecv_A_CHALLENGE_LOBBY_ENTER(PacketRead reader)
    {
        // Starts null and is filled by GProtocol through ref; a non-empty list after a successful
        // reply opens the notice box 960015.
        List<Challenge.WeeklyAchievementReward> weeklyAchievementRewards = null;
        var result = Net.GProtocol.OnRecv_A_CHALLENGE_LOBBY_ENTER(reader, ref weeklyAchievementRewards);
        if (result.isOK)
        {
            if (null != this.scene)
            {
                // Looks up whatever sub-scene is current, typed as the ChallengeSubScene base, so
                // any challenge sub-scene gets Adjust. The notice is shown only when such a
                // sub-scene is found.
                var scene = this.scene.sceneMgr.GetCurrentScene<ChallengeSubScene>(this.scene.sceneMgr.currentScene);
                if (scene != null)
                {
                    scene.Adjust();
                    if (null != weeklyAchievementRewards && 0 < weeklyAchievementRewards.Count)
                    {
                        MessageBoxUI.Open(MsgType.Ok, 960015);
                    }
                }
            }
        }
        else
        {
            // A failed lobby reply is only logged and no message box is shown.
            Debug.LogError("[MainMenuSceneProtocol] <OnRecv_A_CHALLENGE_LOBBY_ENTER> is Failed!!");
        }
    }
    
    public void OnSend_R_CHALLENGE_WEEKLY_USER_RANK(int curPage)
    {
        Net.GProtocol.OnSend_R_CHALLENGE_WEEKLY_USER_RANK(curPage);
    }

    private void OnRecv_A_CHALLENGE_WEEKLY_USER_RANK(PacketRead reader)
    {
        Net.ChallengeRankers rankers;
        var result = Net.GProtocol.OnRecv_A_CHALLENGE_WEEKLY_USER_RANK(reader, out rankers);
        if (result.isOK)
        {
            // If the ranking box is already open it is refreshed in place, which is where page
            // replies land. Otherwise it is opened and its callbacks are wired, with onClickPage
            // leading back to OnSend_R_CHALLENGE_WEEKLY_USER_RANK.
            if (MainUI.IsActiveUI(UI.ChallengeUserRankingBoxUI))
            {
                ChallengeUserRankingBoxUI.Refresh(rankers);
            }
            else
            {
                var ui = ChallengeUserRankingBoxUI.Open(rankers);
                if (null != ui)
                {
                    ui.onClickLineup = Singleton<DataGlobalProtocol>.Inst.OnSend_R_VERSUS_USER_LINEUP;
                    ui.onClickPage = OnSend_R_CHALLENGE_WEEKLY_USER_RANK;
                }
            }
        }
    }

    // 이번주 명예의 전당 입성자들 : 랭킹 박스에
    private void OnRecv_A_CHALLENGE_FORMER_RANKER(PacketRead reader)
    {
        // GProtocol fills only the users list through out, so a ChallengeRankers is created first
        // to hold it. The box opens without page or lineup callbacks and without checking whether
        // it is already showing; a failed reply is ignored.
        Net.ChallengeRankers rankers = new Net.ChallengeRankers();
        var result = Net.GProtocol.OnRecv_A_CHALLENGE_FORMER_RANKER(reader, out rankers.users);
        if (result.isOK)
        {
            ChallengeUserRankingBoxUI.Open(rankers);
        }
    }

    public void OnSend_R_CHALLENGE_WEEKLY_BUY_PLAY_COUNT(int contentTID)
    {
        Net.GProtocol.OnSend_R_CHALLENGE_WEEKLY_BUY_PLAY_COUNT(contentTID);
    }

    private void OnRecv_A_CHALLENGE_WEEKLY_BUY_PLAY_COUNT(PacketRead reader)
    {
        var result = Net.GProtocol.OnRecv_A_CHALLENGE_WEEKLY_BUY_PLAY_COUNT(reader);
        if (result.isOK)
        {
            MainTopUI.Refresh();

            // After the top UI refresh, only the weekly tie-break sub-scene has its play count
            // refreshed; HomerunRace and any other current sub-scene get nothing more.
            switch (this.scene.sceneMgr.currentScene)
            {
                case ChallengeSubScene.Type.HomerunRace: break;
                case ChallengeSubScene.Type.TieBreakWeekly:
                    {
                        var subScene = this.scene.sceneMgr.GetCurrentScene<ChallengeTieBreakWeeklyScene>(ChallengeSubScene.Type.TieBreakWeekly);
                        if (null != subScene)
                        {
                            subScene.Refresh_PlayCount();
                        }
                    } break;
            }
        }
        else
        {
            // On failure, GProtocol's message is shown in an OK box with string 900085 as the last
            // argument, the same pattern every tie-break handler below uses.
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    public void OnSend_R_CHALLENGE_TIE_BREAK_DAILY_LOBBY_ENTER(int contentTID)
    {
        Net.GProtocol.OnSend_R_CHALLENGE_TIE_BREAK_DAILY_LOBBY_ENTER(contentTID);
    }

    private void OnRecv_A_CHALLENGE_TIE_BREAK_DAILY_LOBBY_ENTER(PacketRead reader)
    {
        var result = Net.GProtocol.OnRecv_A_CHALLENGE_TIE_BREAK_DAILY_LOBBY_ENTER(reader);
        if (result.isOK)
        {
            // The sub-scene is requested by its expected type; if it is not found, a successful
            // reply changes nothing in the UI.
            var subScene = this.scene.sceneMgr.GetCurrentScene<ChallengeTieBreakDailyScene>(ChallengeSubScene.Type.TieBreakDaily);
            if (subScene != null)
            {
                subScene.Apply();
            }
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    public void OnSend_R_CHALLENGE_TIE_BREAK_DAILY_INGAME_START(int contentTID)
    {
        Net.GProtocol.OnSend_R_CHALLENGE_TIE_BREAK_DAILY_INGAME_START(contentTID);
    }

    private void OnRecv_A_CHALLENGE_TIE_BREAK_DAILY_INGAME_START(PacketRead reader)
    {
        var result = Net.GProtocol.OnRecv_A_CHALLENGE_TIE_BREAK_DAILY_INGAME_START(reader);
        if (result.isOK)
        {
            var subScene = this.scene.sceneMgr.GetCurrentScene<ChallengeTieBreakDailyScene>(ChallengeSubScene.Type.TieBreakDaily);
            if (subScene != null)
            {
                // The daily sub-scene starts the match only when the server accepts the start
                // request, not when the request is sent.
                subScene.OnMatchStart();
            }
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    /// <summary>
    /// The records of the finished game go out with the content ID, and the answer is applied to
    /// the daily match-result sub-scene.
    /// </summary>
    public void OnSend_R_CHALLENGE_TIE_BREAK_DAILY_INGAME_END(int contentTID, List<Challenge.TieBreak.MatchRecord> lst)
    {
        Net.GProtocol.OnSend_R_CHALLENGE_TIE_BREAK_DAILY_INGAME_END(contentTID, lst);
    }

    private void OnRecv_A_CHALLENGE_TIE_BREAK_DAILY_INGAME_END(PacketRead reader)
    {
        var result = Net.GProtocol.OnRecv_A_CHALLENGE_TIE_BREAK_DAILY_INGAME_END(reader);
        if (result.isOK)
        {
			// The reply goes to the match-result sub-scene, not the daily lobby one; if that
			// sub-scene is not current, Apply is skipped.
			var subScene = this.scene.sceneMgr.GetCurrentScene<ChallengeTieBreakDailyMatchResultScene>(ChallengeSubScene.Type.TieBreakDailyMatchResult);
            if (subScene != null)
            {
                subScene.Apply();
            }
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    public void OnSend_R_CHALLENGE_TIE_BREAK_WEEKLY_LOBBY_ENTER(int contentTID)
    {
        Net.GProtocol.OnSend_R_CHALLENGE_TIE_BREAK_WEEKLY_LOBBY_ENTER(contentTID);
    }

    private void OnRecv_A_CHALLENGE_TIE_BREAK_WEEKLY_LOBBY_ENTER(PacketRead reader)
    {
        var result = Net.GProtocol.OnRecv_A_CHALLENGE_TIE_BREAK_WEEKLY_LOBBY_ENTER(reader);
        if (result.isOK)
        {
            var subScene = this.scene.sceneMgr.GetCurrentScene<ChallengeTieBreakWeeklyScene>(ChallengeSubScene.Type.TieBreakWeekly);
            if (subScene != null)
            {
                subScene.Apply();
            }
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    /// <summary>
    /// Unlike the daily start, the weekly request also carries a difficulty and an opponent TID,
    /// which match the curDifficult and opponentTeamTID that Weekly.SetOpponenetTeam stores.
    /// </summary>
    public void OnSend_R_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_START(int contentTID, int curDifficult, int opponenetTID)
    {
        Net.GProtocol.OnSend_R_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_START(contentTID, curDifficult, opponenetTID);
    }

    private void OnRecv_A_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_START(PacketRead reader)
    {
        var result = Net.GProtocol.OnRecv_A_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_START(reader);
        if (result.isOK)
        {
            var subScene = this.scene.sceneMgr.GetCurrentScene<ChallengeTieBreakWeeklyScene>(ChallengeSubScene.Type.TieBreakWeekly);
            if (subScene != null)
            {
                subScene.OnMatchStart();
            }
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    public void OnSend_R_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_END(int contentTID, List<Challenge.TieBreak.MatchRecord> lst)
    {
        Net.GProtocol.OnSend_R_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_END(contentTID, lst);
    }

    private void OnRecv_A_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_END(PacketRead reader)
    {
        var result = Net.GProtocol.OnRecv_A_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_END(reader);
        if (result.isOK)
        {
            // As on the daily side, the end reply is applied to the weekly match-result sub-scene,
            // not to the weekly lobby scene.
            var subScene = this.scene.sceneMgr.GetCurrentScene<ChallengeTieBreakWeeklyMatchResultScene>(ChallengeSubScene.Type.TieBreakWeeklyMatchResult);
            if (subScene != null)
            {
                subScene.Apply();
            }
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }
}
