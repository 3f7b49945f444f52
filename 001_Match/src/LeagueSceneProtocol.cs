/*
 * Routes league network traffic for the league scene. Initialize registers OnRecvMessage as the
 * receive callback, OnSend_ methods forward requests to GProtocol, and GProtocol parses each reply
 * before the matching handler moves the scene on. Successful replies step the load sequence,
 * switch sub-scenes or open result boxes, while a failed Result shows an Ok message box with its
 * text. Packet types not handled here fall through to GlobalProtocol, and Destroy hands the
 * receive callback back to the global handler. Initialize must succeed before any handler runs,
 * because every scene-derived property reads the stored scene.
 */
using UnityEngine;

using Net;

public class LeagueSceneProtocol : IProtocol
{
    /// <summary>
    /// Cached delegate for the global handler. It is created on the first Destroy and reused on
    /// later ones, and it is shared by all instances because it is static.
    /// </summary>
    static NetworkCallBack.OnRecvMessage lx;

    LeagueScene scene
    {
        get;
        set;
    }

    LeagueSceneUI sceneUI
    {
        get { return scene.sceneUI; }
    }

    LeagueSceneManager sceneMgr
    {
        get { return scene.sceneMgr; }
    }

    NetworkManager netMgr
    {
        get { return Singleton<NetworkManager>.Inst; }
    }

    LeagueManager leagueMgr
    {
        get { return Singleton<LeagueManager>.Inst; }
    }

    LeagueLoadScene loadScene
    {
        // Null unless the current sub-scene is Load, and also null if the current object is not a
        // LeagueLoadScene; handlers use this to act only during loading.
        get { return sceneMgr.currentScene != LeagueSubScene.Type.Load ? null : sceneMgr.currentObject as LeagueLoadScene; }
    }


    LeagueResultScene resultScene
    {
        // Same rule for the Result sub-scene; OnRecv_A_LEAGUE_END uses it to decide where to go
        // next.
        get { return sceneMgr.currentScene != LeagueSubScene.Type.Result ? null : sceneMgr.currentObject as LeagueResultScene; }
    }

    void Log(string logMsg) { Debug.LogFormat("[LEAGUE >> PROTOCOL] {0}", logMsg); }
    void LogWarning(string logMsg) { Debug.LogWarningFormat("[LEAGUE >> PROTOCOL] {0}", logMsg); }
    void LogError(string logMsg) { Debug.LogErrorFormat("[LEAGUE >> PROTOCOL] {0}", logMsg); }

    public bool Initialize(IScene obj)
    {
        // A failed cast leaves scene null and returns false before the callback is registered, so
        // no packets reach this object.
        scene = obj as LeagueScene;
        if (null == scene)
        {
            LogError("LeagueScene object failed!");
            return false;
        }

        netMgr.RegistRecvCallback(OnRecvMessage);
        return true;
    }

    public void Destroy()
    {
        if (null == lx)
            lx = GlobalProtocol.OnRecvMessage;
        // Replacing the callback with the global handler stops league packets reaching this object
        // after the scene is torn down.
        netMgr.RegistRecvCallback(lx);
    }

    #region NETWORK PROTOCOL -->-->-->.......#region NETWORK PROTOCOL -->-->-->.......

    /// <summary>
    /// Dispatches on packet type. A_LEAGUE_MATCH_START and A_LEAGUE_MATCH_END are the pennant race
    /// replies, and any type with no case is passed on to GlobalProtocol with the same reader.
    /// </summary>
    public void OnRecvMessage(PROTOCOL_TYPE pType, PacketRead reader)
    {
        Debug.LogFormat("[ League ] RECV Packet >> {0} !!", pType.ToString());
        switch (pType)
        {
            case PROTOCOL_TYPE.A_LEAGUE_POSTSEASON_INFO:
                OnRecv_A_LEAGUE_POSTSEASON_INFO(reader);
                break;

            case PROTOCOL_TYPE.A_LEAGUE_POSTSEASON_MATCH_START:
                OnRecv_A_LEAGUE_POSTSEASON_MATCHSTART(reader);
                break;

            case PROTOCOL_TYPE.A_LEAGUE_POSTSEASON_MATCH_END:
                OnRecv_A_LEAGUE_POSTSEASON_MATCHEND(reader);
                break;

            case PROTOCOL_TYPE.A_LEAGUE_POSTSEASON_SIMULATION:
                OnRecv_A_LEAGUE_POSTSEASON_SIMULATION(reader);
                break;

            case PROTOCOL_TYPE.A_LEAGUE_POSTSEASON_REWARD:
                OnRecv_A_LEAGUE_POSTSEASON_REWARD(reader);
                break;

            case PROTOCOL_TYPE.A_LEAGUE_END:
                OnRecv_A_LEAGUE_END(reader);
                break;

            case PROTOCOL_TYPE.A_LEAGUE_INFO:
                OnRecv_A_LEAGUE_INFO(reader);
                break;

            case PROTOCOL_TYPE.A_LEAGUE_INFO_TEAM:
                OnRecv_A_LEAGUE_INFO_TEAM(reader);
                break;

            case PROTOCOL_TYPE.A_LEAGUE_INFO_RECORD:
                OnRecv_A_LEAGUE_INFO_RECORD(reader);
                break;

            case PROTOCOL_TYPE.A_LEAGUE_START:
                OnRecv_A_LEAGUE_START(reader);
                break;

            case PROTOCOL_TYPE.A_LEAGUE_DESTROY:
                OnRecv_A_LEAGUE_DESTROY(reader);
                break;

            case PROTOCOL_TYPE.A_LEAGUE_MATCH_START:
                OnRecv_A_LEAGUE_PENNANTRACE_MATCHSTART(reader);
                break;

            case PROTOCOL_TYPE.A_LEAGUE_MATCH_END:
                OnRecv_A_LEAGUE_PENNANTRACE_MATCHEND(reader);
                break;

            case PROTOCOL_TYPE.A_LEAGUE_MATCH_CONTINUE:
                OnRecv_A_LEAGUE_MATCH_CONTINUE(reader);
                break;

            case PROTOCOL_TYPE.A_LEAGUE_REWARD:
                OnRecv_A_LEAGUE_REWARD(reader);
                break;


            default: GlobalProtocol.OnRecvMessage(pType, reader); break;
        }
    }

    public void OnSend_R_LEAGUE_INFO()
    {
        GProtocol.OnSend_R_LEAGUE_INFO();
    }

    private void OnRecv_A_LEAGUE_INFO(PacketRead reader)
    {
        // INFO, INFO_TEAM and INFO_RECORD replies share one shape. On success they advance the
        // load sequence only while the Load sub-scene is active; otherwise GProtocol parses them
        // and nothing else happens.
        Result result = GProtocol.OnRecv_A_LEAGUE_INFO(reader);
        if (result.isOK)
        {
            if (null != loadScene)
                loadScene.NextLoad();
        }
        else
            MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
    }

    public void OnSend_R_LEAGUE_INFO_TEAM()
    {
        GProtocol.OnSend_R_LEAGUE_INFO_TEAM();
    }

    private void OnRecv_A_LEAGUE_INFO_TEAM(PacketRead reader)
    {
        Result result = GProtocol.OnRecv_A_LEAGUE_INFO_TEAM(reader);
        if (result.isOK)
        {
            if (null != loadScene)
                loadScene.NextLoad();
        }
        else
            MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
    }

    public void OnSend_R_LEAGUE_INFO_RECORD()
    {
        GProtocol.OnSend_R_LEAGUE_INFO_RECORD();
    }

    private void OnRecv_A_LEAGUE_INFO_RECORD(PacketRead reader)
    {
        Result result = GProtocol.OnRecv_A_LEAGUE_INFO_RECORD(reader);
        if (result.isOK)
        {
            if (null != loadScene)
                loadScene.NextLoad();
        }
        else
            MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
    }

    public void OnSend_R_LEAGUE_START(League.LeagueType leagueType, int level, int teamTID, LeagueSeason.TeamManager teamMgr)
    {
        GProtocol.OnSend_R_LEAGUE_START((byte)leagueType, (byte)level, teamTID, teamMgr);
    }

    private void OnRecv_A_LEAGUE_START(PacketRead reader)
    {
        // A confirmed start moves into the Load sub-scene, where the INFO replies call NextLoad.
        Result result = GProtocol.OnRecv_A_LEAGUE_START(reader);
        if (result.isOK)
        {
            scene.ChangeSubScene(LeagueSubScene.Type.Load, false);
        }
        else
            MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
    }

    public void OnSend_R_LEAGUE_END()
    {
        GProtocol.OnSend_R_LEAGUE_END();
    }

    private void OnRecv_A_LEAGUE_END(PacketRead reader)
    {
        LeagueEndData recvData = null;
        Result result = GProtocol.OnRecv_A_LEAGUE_END(reader, out recvData);
        if (result.isOK)
        {
            // League state is cleaned up first. If the Result sub-scene is already showing, the
            // player returns to Start; otherwise the Result sub-scene is shown.
            leagueMgr.CleanUp();
            if (null != resultScene)
                scene.ChangeSubScene(LeagueSubScene.Type.Start, false);
            else
                scene.ChangeSubScene(LeagueSubScene.Type.Result, false);
        }
        else
            MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
    }

    public void OnSend_R_LEAGUE_DESTROY()
    {
        GProtocol.OnSend_R_LEAGUE_DESTROY();
    }

    private void OnRecv_A_LEAGUE_DESTROY(PacketRead reader)
    {
        Result result = GProtocol.OnRecv_A_LEAGUE_DESTROY(reader);
        // Destroying the league sends the player back to the Start sub-scene.
        if (result.isOK)
            scene.ChangeSubScene(LeagueSubScene.Type.Start, false);
        else
            MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
    }

    public void OnSend_R_LEAGUE_MATCH_CONTINUE()
    {
        GProtocol.OnSend_R_LEAGUE_MATCH_CONTINUE();
    }

    private void OnRecv_A_LEAGUE_MATCH_CONTINUE(PacketRead reader)
    {
        Result result = GProtocol.OnRecv_A_LEAGUE_MATCH_CONTINUE(reader);
        if (result.isOK)
            scene.OnMatchStart();
        else
        {
            // A failure with client code 1005 is not shown as an error. Instead it moves to the
            // MatchFinish sub-scene with its flag set to true, unlike every other ChangeSubScene
            // call in this class.
            if (result.client == 1005)
                scene.ChangeSubScene(LeagueSubScene.Type.MatchFinish, true);
            else
                MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
        }
    }

    public void OnSend_R_LEAGUE_PENNANTRACE_MATCHSTART(Match.PlayType playType, int uniformTID, int itemUID)
    {
        // LeagueManager converts the play type to a byte before sending. A successful reply starts
        // the match through scene.OnMatchStart, as the continue and postseason start replies do.
        GProtocol.OnSend_R_LEAGUE_MATCH_START(LeagueManager.ConvertPlayTypeToByte(playType), uniformTID, itemUID);
    }

    private void OnRecv_A_LEAGUE_PENNANTRACE_MATCHSTART(PacketRead reader)
    {
        Result result = GProtocol.OnRecv_A_LEAGUE_MATCH_START(reader);
        if (result.isOK)
            scene.OnMatchStart();
        else
            MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
    }

    /// <summary>
    /// Two end paths exist: this N_ variant passes a league value, while the R_ variant below sends
    /// no arguments and its A_LEAGUE_MATCH_END reply opens MatchResult.
    /// </summary>
    public void OnSend_N_LEAGUE_PENNANTRACE_MATCHEND(int league)
    {
        GProtocol.OnSend_N_LEAGUE_MATCH_END(league);
    }

    public void OnSend_R_LEAGUE_PENNANTRACE_MATCHEND()
    {
        GProtocol.OnSend_R_LEAGUE_MATCH_END();
    }

    private void OnRecv_A_LEAGUE_PENNANTRACE_MATCHEND(PacketRead reader)
    {
        Result result = GProtocol.OnRecv_A_LEAGUE_MATCH_END(reader);
        if (result.isOK)
        {
            scene.ChangeSubScene(LeagueSubScene.Type.MatchResult, false);
        }
        else
            MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
    }

    public void OnSend_R_LEAGUE_PENNANTRACE_BREAKTIME()
    {
        Debug.LogError("!!! TODO !!!");
        OnRecv_A_LEAGUE_PENNANTRACE_BREAKTIME(null);
    }

    private void OnRecv_A_LEAGUE_PENNANTRACE_BREAKTIME(PacketRead reader)
    {
        Debug.LogError("!!! TODO !!!");
    }

    public void OnSend_R_LEAGUE_REWARD()
    {
        GProtocol.OnSend_R_LEAGUE_REWARD();
    }

    private void OnRecv_A_LEAGUE_REWARD(PacketRead reader)
    {
        LeagueSeason.SeriesType seriesType = LeagueSeason.SeriesType.None;

        // The parser fills seriesType. On success the result box is opened with
        // scene.OnCompleteResult as its next-step callback.
        Result result = GProtocol.OnRecv_A_LEAGUE_REWARD(reader, out seriesType);
        if (result.isOK)
        {
            League.ResultBoxInfo setInfo = LeagueResultBoxUI.GetSetInfo();
            setInfo.onResultNext = scene.OnCompleteResult;
            LeagueResultBoxUI.Open(setInfo);
        }
        else
            MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
    }

    //==== 가을야구 ====
    public void OnSend_R_LEAGUE_POSTSEASON_INFO()
    {
        GProtocol.OnSend_R_LEAGUE_POSTSEASON_INFO();
    }

    private void OnRecv_A_LEAGUE_POSTSEASON_INFO(PacketRead reader)
    {
        // Postseason info is handled in two contexts, and the result box is closed first in both.
        // During loading it marks the load state Complete and advances the load. Otherwise it
        // calls OnNextRound(false, true, true).
        Result result = GProtocol.OnRecv_A_LEAGUE_POSTSEASON_INFO(reader);
        if (result.isOK)
        {
            LeagueResultBoxUI.Close();
            if (null != loadScene)
            {
                leagueMgr.OnLoadState(League.LoadState.Complete);
                loadScene.NextLoad();
            }
            else
                scene.OnNextRound(false,true,true);
        }
        else
            MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
    }

    public void OnSend_R_LEAGUE_POSTSEASON_MATCHSTART(Match.PlayType playType, int uniformTID, int awayTeamTID, int homeTeamTID, int itemUID)
    {
        // The postseason start also sends explicit away and home team ids along with the converted
        // play type, uniform id and item id.
        GProtocol.OnSend_R_LEAGUE_POSTSEASON_MATCH_START
            (LeagueManager.ConvertPlayTypeToByte(playType), uniformTID, awayTeamTID, homeTeamTID, itemUID);
    }

    private void OnRecv_A_LEAGUE_POSTSEASON_MATCHSTART(PacketRead reader)
    {
        Result result = GProtocol.OnRecv_A_LEAGUE_POSTSEASON_MATCH_START(reader);
        if (result.isOK)
            scene.OnMatchStart();
        else
            MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
    }

    public void OnSend_R_LEAGUE_POSTSEASON_MATCHEND()
    {
        GProtocol.OnSend_R_LEAGUE_POSTSEASON_MATCH_END();
    }

    private void OnRecv_A_LEAGUE_POSTSEASON_MATCHEND(PacketRead reader)
    {
        Result result = GProtocol.OnRecv_A_LEAGUE_POSTSEASON_MATCH_END(reader);
        if (result.isOK)
            scene.ChangeSubScene(LeagueSubScene.Type.MatchResult, false);
        else
            MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
    }

    public void OnSend_R_LEAGUE_POSTSEASON_SIMULATION(LeagueSeason.SeriesType seriesType, int sendStartRoundNumber)
    {
        // Sends the series type and start round number. The reply calls OnNextRound(true, false,
        // true), while the postseason info reply outside loading uses OnNextRound(false, true,
        // true).
        GProtocol.OnSend_R_LEAGUE_POSTSEASON_SIMULATION(seriesType, sendStartRoundNumber);
    }

    private void OnRecv_A_LEAGUE_POSTSEASON_SIMULATION(PacketRead reader)
    {
        Result result = GProtocol.OnRecv_A_LEAGUE_POSTSEASON_SIMULATION(reader);
        if (result.isOK)
            scene.OnNextRound(true, false, true);
        else
            MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
    }

    public void OnSend_R_LEAGUE_POSTSEASON_REWARD()
    {
        GProtocol.OnSend_R_LEAGUE_POSTSEASON_REWARD();
    }

    private void OnRecv_A_LEAGUE_POSTSEASON_REWARD(PacketRead reader)
    {
        Result result = GProtocol.OnRecv_A_LEAGUE_POSTSEASON_REWARD(reader);
        if (result.isOK)
        {
            // A postseason reward reply leads to the Result sub-scene, unlike the regular reward
            // reply, which opens a result box.
            scene.ChangeSubScene(LeagueSubScene.Type.Result, false);
        }
        else
            MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
    }

    /// <summary>
    /// Overwrites the away and home team ids of the user's scheduled match, passing true to both
    /// resets, but only when that match exists and is an all-star game. Otherwise it logs an error,
    /// and Debug.Break pauses the editor.
    /// </summary>
    static void OnCorrectAllStarTeamInfo(int awayTeamTID, int homeTeamTID)
    {
        LeagueSeason.MatchPlay userMatchPlay = Singleton<LeagueManager>.Inst.scheduleMgr.GetUserMatchPlay();
        if (null != userMatchPlay && userMatchPlay.isAllStar)
        {
            userMatchPlay.matchInfo.ResetAwayTeamID(awayTeamTID, true);
            userMatchPlay.matchInfo.ResetHomeTeamID(homeTeamTID, true);
        }
        else
        {
            Debug.LogError("!!!--ERROR--!!!");
            Debug.Break();
        }
    }

    public void OnSend_R_LEAGUE_ALLSTAR_MATCHSTART()
    {
        // No packet is sent: the reply handler is called directly with a null reader.
        OnRecv_A_LEAGUE_ALLSTAR_MATCHSTART(null);
    }

    private void OnRecv_A_LEAGUE_ALLSTAR_MATCHSTART(PacketRead reader)
    {
    }

    public void OnSend_R_LEAGUE_ALLSTAR_MATCHEND()
    {
        Debug.LogError("!!! TODO !!!");
    }

    private void OnRecv_A_LEAGUE_ALLSTAR_MATCHEND(PacketRead reader)
    {
        Debug.LogError("!!! TODO !!!");
    }

    #endregion <--<--<--........#region NETWORK PROTOCOL
}
