/*
 * Routes championship-mode network packets to handlers that update the championship scene.
 * Initialize takes the ChampionshipScene and registers this object's three dispatchers with the
 * NetworkManager, one per protocol family. Destroy registers the GlobalProtocol handlers for the
 * same three families. Each dispatcher switches on the packet type and sends unmatched types to
 * GlobalProtocol. Most handlers pass the reader to the matching Net.GProtocol method, which
 * returns a Net.Result. On success they refresh whichever sub-scene is showing, change sub-scene
 * or send a follow-up request; on failure most open a message box. The public OnSend_ methods only
 * forward requests to Net.GProtocol, so replies always come back through the dispatchers.
 */
#region Import UnityEngine
using UnityEngine;
#endregion // Import UnityEngine

#region Import System

#endregion // Import System

#region Import Project


#endregion // Import Project

/// <summary>
/// Implements IProtocol for the championship scene. Initialize must succeed before any packet
/// arrives, because most handlers use scene or the sub-scene accessors built on it.
/// </summary>
public class ChampionshipSceneProtocol : IProtocol
{
    /// <summary>
    /// Set only by Initialize. It stays null if the object passed in is not a ChampionshipScene,
    /// and sceneUI, sceneMgr and the sub-scene accessors would then throw on use.
    /// </summary>
    private ChampionshipScene scene { get; set; }

    private ChampionshipSceneUI sceneUI
    {
        get { return scene.sceneUI; }
    }

    /// <summary>
    /// Read through scene on every access rather than cached, so it always reflects the scene's
    /// current manager.
    /// </summary>
    private ChampionshipSceneManager sceneMgr
    {
        get { return scene.sceneMgr; }
    }

    /// <summary>
    /// The singleton is looked up on each access. Initialize, Destroy and the cancel and quit
    /// teardown all go through it.
    /// </summary>
    private NetworkManager netMgr
    {
        get { return Singleton<NetworkManager>.Inst; }
    }

    private EventModeManager eventModeMgr
    {
        get { return Singleton<EventModeManager>.Inst; }
    }

    private ChampionshipManager champMgr
    {
        get { return Singleton<ChampionshipManager>.Inst; }
    }

    /// <summary>
    /// Returns the lobby sub-scene only while sceneMgr reports CustomLobby as current and
    /// currentObject casts to the lobby type; otherwise null. Handlers null-check it, so a packet
    /// that arrives while another sub-scene is showing changes data but no lobby UI.
    /// </summary>
    ChampionshipCustomLobbyScene champLobbyScene
    {
        get { return (sceneMgr.currentScene == ChampionshipSubScene.Type.CustomLobby) ? sceneMgr.currentObject as ChampionshipCustomLobbyScene : null; }
    }

    /// <summary>
    /// Same pattern for the room sub-scene, keyed on the CustompRoom enum value. Most room handlers
    /// test this for null before refreshing the room UI.
    /// </summary>
    ChampionshipCustomRoomScene champRoomScene
    {
        get { return (sceneMgr.currentScene == ChampionshipSubScene.Type.CustompRoom) ? sceneMgr.currentObject as ChampionshipCustomRoomScene : null; }
    }

    /// <summary>
    /// Non-null only while CustomResult is the current sub-scene. The reward handler reads it
    /// without a null check.
    /// </summary>
    ChampionshipCustomResultScene champResScene
    {
        get { return (sceneMgr.currentScene == ChampionshipSubScene.Type.CustomResult) ? sceneMgr.currentObject as ChampionshipCustomResultScene : null; }
    }

    /// <summary>
    /// Non-null only while CustomMatchResult is current. The tournament-end handler uses it to
    /// decide whether to request fresh room info.
    /// </summary>
    ChampionshipCustomMatchResultScene champMatchResScene
    {
        get { return (sceneMgr.currentScene == ChampionshipSubScene.Type.CustomMatchResult) ? sceneMgr.currentObject as ChampionshipCustomMatchResultScene : null; }
    }

    #region Debug Log
    /// <summary>
    /// The three log helpers add the same "[EventMode &gt;&gt; Protocol]" prefix, at info, warning
    /// and error level, so these messages can be filtered in the Unity console.
    /// </summary>
    private void Log(string logMsg)
    {
        Debug.LogFormat("[EventMode >> Protocol] {0}", logMsg);
    }

    private void LogWarning(string logMsg)
    {
        Debug.LogWarningFormat("[EventMode >> Protocol] {0}", logMsg);
    }

    private void LogError(string logMsg)
    {
        Debug.LogErrorFormat("[EventMode >> Protocol] {0}", logMsg);
    }
    #endregion // Debug Log

    /// <summary>
    /// Returns false and registers nothing when the cast fails, so no championship dispatcher is
    /// hooked up in that case.
    /// </summary>
    public bool Initialize(IScene obj)
    {
        scene = obj as ChampionshipScene;
        if (null == scene)
        {
            LogError("ChampionshipScene object failed at protocol");
            return false;
        }

        // One dispatcher per message family: the base PROTOCOL_TYPE, PROTOCOL_TYPE_CHX and
        // PROTOCOL_TYPE_AX. Each one needs its own registration.
        netMgr.RegistRecvCallback(this.OnRecvMessage);
        netMgr.RegistRecvCallback(this.OnRecvMessageChx);
        netMgr.RegistRecvCallback(this.OnRecvMessageAx);

        return true;
    }

    /// <summary>
    /// Registers the GlobalProtocol handlers for the same three families that Initialize covered.
    /// It does not clear scene.
    /// </summary>
    public void Destroy()
    {
        netMgr.RegistRecvCallback(GlobalProtocol.OnRecvMessage);
        netMgr.RegistRecvCallback(GlobalProtocol.OnRecvMessageChx);
        netMgr.RegistRecvCallback(GlobalProtocol.OnRecvMessageAx);
    }

    /// <summary>
    /// Dispatcher for base-family packets. It logs the type name, then calls the championship
    /// handler for lobby, join, invite, lineup and MyClub swap replies.
    /// </summary>
    public void OnRecvMessage(Net.PROTOCOL_TYPE pType, PacketRead reader)
    {
        Debug.LogFormat("[ EventMode ] RECV Packet >> {0} !!", pType.ToString());

        switch (pType)
        {
            case Net.PROTOCOL_TYPE.A_CHAMP_JOININFO:
                OnRecv_A_CHAMP_JOININFO(reader);
                break;
            case Net.PROTOCOL_TYPE.A_CHAMP_JOININFO_MEMBER:
                OnRecv_A_CHAMP_JOININFO_MEMBER(reader);
                break;
            case Net.PROTOCOL_TYPE.A_CHAMP_SERVER_CONFIG:
                OnRecv_A_CHAMP_SERVER_CONFIG(reader);
                break;
            case Net.PROTOCOL_TYPE.A_CHAMP_DEFAULT_LIST:
                OnRecv_A_CHAMP_DEFAULT_LIST(reader);
                break;
            case Net.PROTOCOL_TYPE.A_CHAMP_SEARCH:
                OnRecv_A_CHAMP_SEARCH(reader);
                break;
            case Net.PROTOCOL_TYPE.A_CHAMP_CREATE:
                OnRecv_A_CHAMP_CREATE(reader);
                break;
            case Net.PROTOCOL_TYPE.A_CHAMP_JOIN:
                OnRecv_A_CHAMP_JOIN(reader);
                break;
            case Net.PROTOCOL_TYPE.A_CHAMP_SECRET_CHECK:
                OnRecv_A_CHAMP_SECRET_CHECK(reader);
                break;
            case Net.PROTOCOL_TYPE.E_CHAMP_INVITE:
                OnRecv_E_CHAMP_INVITE(reader);
                break;
            case Net.PROTOCOL_TYPE.A_CHAMP_LOBBY_INFO:
                OnRecv_A_CHAMP_LOBBY_INFO(reader);
                break;
            case Net.PROTOCOL_TYPE.A_CHAMP_LINEUP_UPDATE:
                OnRecv_A_CHAMP_LINEUP_UPDATE(reader);
                break;
            case Net.PROTOCOL_TYPE.A_CHAMP_USER_LINEUP_INFO:
                OnRecv_A_CHAMP_USER_LINEUP_INFO(reader);
                break;
            case Net.PROTOCOL_TYPE.A_VERSUS_USER_LINEUP:
                OnRecv_A_VERSUS_USER_LINEUP(reader);
                break;
            case Net.PROTOCOL_TYPE.A_MYCLUB_LINEUP_SWAP:
                OnRecv_A_MYCLUB_LINEUP_SWAP(reader);
                break;
            case Net.PROTOCOL_TYPE.A_MYCLUB_POSITION_SWAP:
                OnRecv_A_MYCLUB_POSITION_SWAP(reader);
                break;

            // Any base-family packet not listed here still gets the shared GlobalProtocol handling
            // while this scene is active.
            default: GlobalProtocol.OnRecvMessage(pType, reader); break;
        }
    }

    public void OnRecvMessageChx(Net.PROTOCOL_TYPE_CHX pType, PacketRead reader)
    {
        Debug.LogFormat("[ EventMode ] RECV Packet >> {0} !!", pType.ToString());

        switch (pType)
        {
            // The CHX A_USER_JOIN goes to the room-join handler. The AX family's A_USER_JOIN below
            // goes to a separate match-join handler, so the same name is handled differently per
            // family.
            case Net.PROTOCOL_TYPE_CHX.A_USER_JOIN: OnRecv_A_USER_JOIN_CHAMP(reader); break;
            case Net.PROTOCOL_TYPE_CHX.E_CHAMP_JOIN: OnRecv_E_CHAMP_JOIN(reader); break;
            case Net.PROTOCOL_TYPE_CHX.A_CHAMP_INFO: OnRecv_A_CHAMP_INFO(reader); break;
            case Net.PROTOCOL_TYPE_CHX.A_CHAMP_STARTTIME_REDUCTION: OnRecv_A_CHAMP_STARTTIME_REDUCTION(reader); break;
            case Net.PROTOCOL_TYPE_CHX.E_CHAMP_STARTTIME_REDUCTION: OnRecv_E_CHAMP_STARTTIME_REDUCTION(reader); break;
            case Net.PROTOCOL_TYPE_CHX.A_CHAMP_QUIT: OnRecv_A_CHAMP_QUIT(reader); break;
            case Net.PROTOCOL_TYPE_CHX.E_CHAMP_QUIT: OnRecv_E_CHAMP_QUIT(reader); break;
            case Net.PROTOCOL_TYPE_CHX.E_CHAMP_TOURNAMENT_START: OnRecv_E_CHAMP_TOURNAMENT_START(reader); break;
            case Net.PROTOCOL_TYPE_CHX.E_CHAMP_TOURNAMENT_UPDATE: OnRecv_E_CHAMP_TOURNAMENT_UPDATE(reader); break;
            case Net.PROTOCOL_TYPE_CHX.E_CHAMP_TOURNAMENT_END: OnRecv_E_CHAMP_TOURNAMENT_END(reader); break;
            case Net.PROTOCOL_TYPE_CHX.A_CHAMP_TOURNAMENT_REWARD: OnRecv_A_CHAMP_TOURNAMENT_REWARD(reader); break;
            case Net.PROTOCOL_TYPE_CHX.E_CHAMP_CANCEL: OnRecv_E_CHAMP_CANCEL(reader); break;
            // The invite acknowledgement goes to OnSend_A_CHAMP_INVITE. Despite its prefix, that
            // method reads the reply packet.
            case Net.PROTOCOL_TYPE_CHX.A_CHAMP_INVITE: OnSend_A_CHAMP_INVITE(reader); break;
            case Net.PROTOCOL_TYPE_CHX.A_CHAMP_TEST: OnRecv_A_CHAMP_TEST(reader); break;
            case Net.PROTOCOL_TYPE_CHX.A_CHAMP_MATCH_START: OnRecv_A_CHAMP_MATCH_START(reader); break;
            case Net.PROTOCOL_TYPE_CHX.E_CHAMP_CHAMGE_READY_STATE: OnRecv_E_CHAMP_CHAMGE_READY_STATE(reader); break;
            case Net.PROTOCOL_TYPE_CHX.A_CHAMP_MATCH_CONTINUE: OnRecv_A_CHAMP_MATCH_CONTINUE(reader); break;
            case Net.PROTOCOL_TYPE_CHX.E_MATCH_MATCHING_CHAMP: OnRecv_E_MATCH_MATCHING_CHAMP(reader); break;
            case Net.PROTOCOL_TYPE_CHX.E_CHAMP_MATCH_RESULT: OnRecv_E_CHAMP_MATCH_RESULT(reader); break;
            case Net.PROTOCOL_TYPE_CHX.E_CHAMP_INVITE_FAIL : OnRecv_E_CHAMP_INVITE_FAIL(reader); break;
            default: GlobalProtocol.OnRecvMessageChx(pType, reader); break;
        }
    }

    /// <summary>
    /// Dispatcher for the AX family. Only match join, match enter and game result are handled here;
    /// everything else goes to GlobalProtocol.
    /// </summary>
    public void OnRecvMessageAx(Net.PROTOCOL_TYPE_AX pType, PacketRead reader)
    {
        Debug.LogFormat("[ EventMode ] RECV Packet >> {0} !!", pType.ToString());

        switch (pType)
        {
            case Net.PROTOCOL_TYPE_AX.A_USER_JOIN: OnRecv_A_USER_JOIN_CHAMPMATCH(reader); break;
            case Net.PROTOCOL_TYPE_AX.E_NETOWRKMATCH_MATCH_ENTER: OnRecv_E_NETOWRKMATCH_MATCH_ENTER_CHAMP(reader); break;
            case Net.PROTOCOL_TYPE_AX.E_MATCH_GAME_RESULT: OnRecv_E_MATCH_GAME_RESULT_CHAMP(reader); break;
            default: GlobalProtocol.OnRecvMessageAx(pType, reader); break;
        }
    }

    ////////////////////////////////////////////////////////////////////////////////////////

    ////////////////////////////////////////////////////////////////////////////////////////
    // ChampionshipLobby
    ////////////////////////////////////////////////////////////////////////////////////////

    ////////////////////////////////////////////////////////////////////////////////////////

    public void OnSend_R_CHAMP_LOBBY_INFO()
    {
        // The lobby-info reply comes back through OnRecv_A_CHAMP_LOBBY_INFO.
        Net.GProtocol.OnSend_R_CHAMP_LOBBY_INFO();
    }

    private void OnRecv_A_CHAMP_LOBBY_INFO(PacketRead reader)
    {
        // A successful reply needs no scene work here; only a failure shows anything.
        Net.Result result = Net.GProtocol.OnRecv_A_CHAMP_LOBBY_INFO(reader);

        if (result.isOK)
        {
        }
        else
        {
            // Failure pattern shared by most handlers: the server message from result.GetMessage()
            // is the body, and the title is string 900085 from Manage.Utility.GetString.
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    ////////////////////////////////////////////////////////////////////////////////////////

    public void OnSend_R_CHAMP_JOININFO(int champIndex, int password)
    {
        // password is 0 when OnRecv_A_CHAMP_SECRET_CHECK finds the room is not secret. Otherwise
        // the password box calls this method through its onEnterSecretRoom delegate.
        Net.GProtocol.OnSend_R_CHAMP_JOININFO(champIndex, password);
    }

    private void OnRecv_A_CHAMP_JOININFO(PacketRead reader)
    {
        Net.Result result = Net.GProtocol.OnRecv_A_CHAMP_JOININFO(reader);

        if (result.isOK)
        {
            // A successful join-info reply moves to the CustompRoom sub-scene, passing true as the
            // second argument.
            scene.ChangeSubScene(ChampionshipSubScene.Type.CustompRoom, true);
        }
        else
        {
            // Return code 60002 gets the fixed message 950105 instead of the server text. The
            // early return stops the generic box from opening as well.
            if ((int)result.returnCode == 60002)
            {
                MessageBoxUI.Open(MsgType.Ok, 950105, 0.0f);
                return;
            }

            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    ////////////////////////////////////////////////////////////////////////////////////////

    public void OnSend_R_CHAMP_JOININFO_MEMBER(int champIndex, int page)
    {
        // page selects which page of the member list to request for room champIndex.
        Net.GProtocol.OnSend_R_CHAMP_JOININFO_MEMBER(champIndex, page);
    }

    private void OnRecv_A_CHAMP_JOININFO_MEMBER(PacketRead reader)
    {
        // Only failures are acted on; success changes no UI here.
        Net.Result result = Net.GProtocol.OnRecv_A_CHAMP_JOININFO_MEMBER(reader);

        if (result.isOK)
        {
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    ////////////////////////////////////////////////////////////////////////////////////////

    public void OnSend_R_CHAMP_SERVER_CONFIG()
    {
        Net.GProtocol.OnSend_R_CHAMP_SERVER_CONFIG();
    }

    private void OnRecv_A_CHAMP_SERVER_CONFIG(PacketRead reader)
    {
        // Also sent as a follow-up after a successful create or join. Only failures are surfaced
        // here.
        Net.Result result = Net.GProtocol.OnRecv_A_CHAMP_SERVER_CONFIG(reader);

        if (result.isOK)
        {
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    ////////////////////////////////////////////////////////////////////////////////////////

    public void OnSend_R_CHAMP_DEFAULT_LIST(int startIdx, int count)
    {
        // startIdx and count go to the server unchanged; the reply is handled in
        // OnRecv_A_CHAMP_DEFAULT_LIST.
        Net.GProtocol.OnSend_R_CHAMP_DEFAULT_LIST(startIdx, count);
    }

    private void OnRecv_A_CHAMP_DEFAULT_LIST(PacketRead reader)
    {
        int filterType = 0;
        int maxPage = 0;
        // The reply also yields the filter type and page count that the lobby list UI needs.
        Net.Result result = Net.GProtocol.OnRecv_A_CHAMP_DEFAULT_LIST(reader, out filterType, out maxPage);

        if (result.isOK)
        {
            // The list UI is updated only while the lobby sub-scene is current. Arriving
            // elsewhere, the reply just passes through GProtocol.
            if (champLobbyScene != null)
            {
                champLobbyScene.subSceneUI.Apply(filterType, maxPage);
            }
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    ////////////////////////////////////////////////////////////////////////////////////////

    public void OnSend_R_CHAMP_SEARCH(Championship.RoomSearchInfo roomSearchInfo)
    {
        // Search replies carry the same filter and page outputs as the default list and feed the
        // same lobby Apply.
        Net.GProtocol.OnSend_R_CHAMP_SEARCH(roomSearchInfo);
    }

    private void OnRecv_A_CHAMP_SEARCH(PacketRead reader)
    {
        int filerType = 0;
        int maxPage = 0;
        // filerType and maxPage come from the reply and are used only on success.
        Net.Result result = Net.GProtocol.OnRecv_A_CHAMP_SEARCH(reader, out filerType, out maxPage);

        if (result.isOK)
        {
            // The empty-result code is still an OK result, so an empty search takes the same Apply
            // path as a non-empty one.
            if (result.returnCode == Net.ReturnCode.S_CHAMP_SEARCH_RESULT_IS_EMPTY)
            {
            }

            if (result.isOK)
            {
                if (champLobbyScene != null)
                {
                    champLobbyScene.subSceneUI.Apply(filerType, maxPage);
                }
            }
            else
            {
                MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
            }
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    ////////////////////////////////////////////////////////////////////////////////////////

    public void OnSend_R_CHAMP_CREATE(Championship.RoomSetInfo roomSetInfo)
    {
        // roomSetInfo holds the settings for the new room; the reply comes to
        // OnRecv_A_CHAMP_CREATE.
        Net.GProtocol.OnSend_R_CHAMP_CREATE(roomSetInfo);
    }

    private void OnRecv_A_CHAMP_CREATE(PacketRead reader)
    {
        Net.Result result = Net.GProtocol.OnRecv_A_CHAMP_CREATE(reader);

        if (result.isOK)
        {
            // On success the creation box is closed and the top bar refreshed before the follow-up
            // request.
            ChampionshipCustomRoomCreationBoxUI.Close();
            MainTopUI.Refresh();


            // A successful create, like a successful join, is followed by a server-config request.
            OnSend_R_CHAMP_SERVER_CONFIG();
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    ////////////////////////////////////////////////////////////////////////////////////////

    public void OnSend_R_CHAMP_JOIN(int champIndex)
    {
        Net.GProtocol.OnSend_R_CHAMP_JOIN(champIndex);
    }

    private void OnRecv_A_CHAMP_JOIN(PacketRead reader)
    {
        Net.Result result = Net.GProtocol.OnRecv_A_CHAMP_JOIN(reader);

        if (result.isOK)
        {
            // Success shows confirmation 950047, refreshes the top bar, then requests server
            // config.
            MessageBoxUI.Open(MsgType.Ok, 950047, 0.0f);
            MainTopUI.Refresh();

            OnSend_R_CHAMP_SERVER_CONFIG();
        }
        else
        {
            // This branch tests result.server, not returnCode as the other handlers do. Code 21817
            // returns the user to the lobby sub-scene before the message opens; other failures
            // leave the sub-scene unchanged.
            if (result.server == 21817)
            {
                scene.ChangeSubScene(ChampionshipSubScene.Type.CustomLobby, true);
                MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
                return;
            }
            else
            {
                MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
            }
        }
    }

    ////////////////////////////////////////////////////////////////////////////////////////

    public void OnSend_R_CHAMP_SECRET_CHECK(int champIndex)
    {
        // Asks whether room champIndex is secret. The reply decides between the password box and a
        // direct join-info request.
        Net.GProtocol.OnSend_R_CHAMP_SECRET_CHECK(champIndex);
    }

    private void OnRecv_A_CHAMP_SECRET_CHECK(PacketRead reader)
    {
        int roomID;
        byte secretYN;

        // roomID and secretYN are filled by the parse and used only on success.
        Net.Result result = Net.GProtocol.OnRecv_A_CHAMP_SECRET_CHECK(reader, out roomID, out secretYN);

        if (result.isOK)
        {
            // A value of 1 takes the password path; any other value joins directly with password
            // 0.
            if (secretYN == 1) // == 비밀방
            {
                // The password box is given the room ID and OnSend_R_CHAMP_JOININFO as
                // onEnterSecretRoom. The delegate must match that method's (champIndex, password)
                // signature.
                Championship.RoomPasswordInput.SetInfo setInfo = ChampionshipCustomRoomPasswordInputBoxUI.GetSetInfo();
                setInfo.roomID = roomID;
                setInfo.onEnterSecretRoom = this.OnSend_R_CHAMP_JOININFO;
                ChampionshipCustomRoomPasswordInputBoxUI.Open(setInfo);
            }
            else
            {
                OnSend_R_CHAMP_JOININFO(roomID, 0);
            }
        }
        else
        {
            // Same 60002 handling as the join-info reply: the fixed message 950105 and no generic
            // box.
            if ((int)result.returnCode == 60002)
            {
                MessageBoxUI.Open(MsgType.Ok, 950105, 0.0f);
                return;
            }

            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }


    ////////////////////////////////////////////////////////////////////////////////////////
    // MyClub

    public void OnSend_R_VERSUS_USER_LINEUP(int accountNo)
    {
        // Asks for the lineup of account accountNo; the reply opens MyClubLineupViewBoxUI.
        Net.GProtocol.OnSend_R_VERSUS_USER_LINEUP(accountNo);
    }

    public void OnRecv_A_VERSUS_USER_LINEUP(PacketRead reader)
    {
        Net.UserLineupInfo userLineupInfo = null;

        // userLineupInfo is read only inside the success branch.
        Net.Result result = Net.GProtocol.OnRecv_A_VERSUS_USER_LINEUP(reader, out userLineupInfo);

        if (result.isOK)
        {
            Lineup.VersusViewSetInfo setInfo = MyClubLineupViewBoxUI.GetSetInfo();
            // When GetSetInfo returns null, nothing opens and no message appears, even on a
            // successful reply.
            if (setInfo != null)
            {
                // The set info is reset before it is filled, then every shown field is taken from
                // userLineupInfo.
                setInfo.Reset();

                setInfo.account = userLineupInfo.account;

                // Manage
                setInfo.manageInfo.teamTID = Manage.Utility.GetTeamTIDFromTeamGroupTID(userLineupInfo.teamGroupTID);
                setInfo.manageInfo.teamRoster = userLineupInfo.teamRoster;

                setInfo.userEmblemTID = userLineupInfo.emblemTID;

                setInfo.headCoachTID = userLineupInfo.staffTID;
                setInfo.uniformTID = userLineupInfo.uniformTID;
                setInfo.uniformEffTID = userLineupInfo.uniformEffTID;
                setInfo.patchTID = userLineupInfo.patchTID;
                setInfo.patchEffTID = userLineupInfo.patchEffTID;
                // The view is marked as not the player's own and opens on the detail tab.
                setInfo.manageInfo.isMyPlayer = false;
                setInfo.manageInfo.isDetailBoxTab = true;

                // The array is allocated with 7 slots only if missing, so an existing array is
                // reused. If actionRec is null the array keeps its contents: zeros when just
                // allocated, otherwise whatever it held after Reset.
                if (setInfo.actionRec == null) setInfo.actionRec = new float[7];
                if (userLineupInfo.actionRec != null)
                {
                    // Slot order: 0 winPoint, 1 winCount, 2 loseCount, 3 drawCount, 4 winRate, 5
                    // streakCount, 6 prevRank, all stored as float.
                    setInfo.actionRec[0] = userLineupInfo.actionRec.winPoint;
                    setInfo.actionRec[1] = userLineupInfo.actionRec.winCount;
                    setInfo.actionRec[2] = userLineupInfo.actionRec.loseCount;
                    setInfo.actionRec[3] = userLineupInfo.actionRec.drawCount;
                    setInfo.actionRec[4] = userLineupInfo.actionRec.winRate;
                    setInfo.actionRec[5] = userLineupInfo.actionRec.streakCount;
                    setInfo.actionRec[6] = userLineupInfo.actionRec.prevRank;
                }

                // highlightRec uses the same 7-slot layout and the same null handling as
                // actionRec.
                if (setInfo.highlightRec == null) setInfo.highlightRec = new float[7];
                if (userLineupInfo.highlightRec != null)
                {
                    setInfo.highlightRec[0] = userLineupInfo.highlightRec.winPoint;
                    setInfo.highlightRec[1] = userLineupInfo.highlightRec.winCount;
                    setInfo.highlightRec[2] = userLineupInfo.highlightRec.loseCount;
                    setInfo.highlightRec[3] = userLineupInfo.highlightRec.drawCount;
                    setInfo.highlightRec[4] = userLineupInfo.highlightRec.winRate;
                    setInfo.highlightRec[5] = userLineupInfo.highlightRec.streakCount;
                    setInfo.highlightRec[6] = userLineupInfo.highlightRec.prevRank;
                }

                MyClubLineupViewBoxUI.Open(setInfo);
            }
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    ////////////////////////////////////////////////////////////////////////////////////////

    public void OnSend_R_MYCLUB_LINEUP_SWAP(int srcUID, int dstUID)
    {
        // srcUID and dstUID name the two lineup entries to swap; the reply closes LineupChangeUI.
        Net.GProtocol.OnSend_R_MYCLUB_LINEUP_SWAP(srcUID, dstUID);
    }

    private void OnRecv_A_MYCLUB_LINEUP_SWAP(PacketRead reader)
    {
        Net.Result result = Net.GProtocol.OnRecv_A_MYCLUB_LINEUP_SWAP(reader);

        if (result.isOK)
        {
            // LineupChangeUI.Close(true) on success and Close(false) on failure. After a
            // successful swap the lineup box is refreshed.
            LineupChangeUI.Close(true);
            ChampionshipCustomLineupBoxUI.RefreshOpen();
            return;
        }
        else
        {
            // isClientOK false marks a client-side failure. Its client code picks a fixed message
            // instead of the server's.
            if (result.isClientOK == false)
            {
                LineupChangeUI.Close(false);

                string stMsg = null;
                // Codes 1 and 2 each have their own text, and 3 and 4 share one. Any other code
                // leaves stMsg null when the box opens.
                switch (result.client)
                {
                    case 1:
                        stMsg = "선수 교체에 실패했습니다.\n게임을 재시작해 주세요.";
                        break;
                    case 2:
                        stMsg = "선수를 찾지 못했습니다. \n 게임을 재시작해 주세요.";
                        break;
                    case 3:
                    case 4:
                        stMsg = "선수의 정보가 서버와 맞지 않습니다.\n게임을 재시작해 주세요.";
                        break;
                }

                MessageBoxUI.Open(MsgType.Ok, stMsg, 0.0f);
                return;
            }

            // A server-side failure shows the server message under a fixed literal title, not
            // string 900085.
            LineupChangeUI.Close(false);
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), "알림");
        }
    }
    ////////////////////////////////////////////////////////////////////////////////////////

    public void OnSend_R_MYCLUB_POSITION_SWAP(int srcUID, int dstUID)
    {
        Net.GProtocol.OnSend_R_MYCLUB_POSITION_SWAP(srcUID, dstUID);
    }

    private void OnRecv_A_MYCLUB_POSITION_SWAP(PacketRead reader)
    {
        // Same flow as the lineup swap, but with no client-code branch: any failure shows the
        // server message.
        Net.Result result = Net.GProtocol.OnRecv_A_MYCLUB_POSITION_SWAP(reader);

        if (result.isOK)
        {
            LineupChangeUI.Close(true);
            ChampionshipCustomLineupBoxUI.RefreshOpen();
        }
        else
        {
            LineupChangeUI.Close(false);
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), "알림");
        }
    }

    ////////////////////////////////////////////////////////////////////////////////////////
    // ChampionshipRoom

    ////////////////////////////////////////////////////////////////////////////////////////

    public void OnSend_R_USER_JOIN_CHAMP(int champIndex)
    {
        // champIndex selects the championship to join; the reply arrives through the CHX
        // A_USER_JOIN case.
        Net.GProtocol.OnSend_R_USER_JOIN_CHAMP(champIndex);
    }

    private void OnRecv_A_USER_JOIN_CHAMP(PacketRead reader)
    {
        Net.Result result = Net.GProtocol.OnRecv_A_USER_JOIN_CHAMP(reader);

        if (result.isOK)
        {
            // If the room sub-scene is not showing, switch to it with false. If it is already
            // showing, request fresh championship info instead.
            if (champRoomScene == null)
            {
                scene.ChangeSubScene(ChampionshipSubScene.Type.CustompRoom, false);
            }
            else
            {
                OnSend_R_CHAMP_INFO();
            }
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    /// <summary>
    /// Event sent when someone joins. The room UI is refreshed only while the room sub-scene is
    /// current.
    /// </summary>
    private void OnRecv_E_CHAMP_JOIN(PacketRead reader)
    {
        Net.Result result = Net.GProtocol.OnRecv_E_CHAMP_JOIN(reader);

        if (result.isOK)
        {
            if (champRoomScene != null)
            {
                champRoomScene.subSceneUI.Refresh();
            }
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    ////////////////////////////////////////////////////////////////////////////////////////

    public void OnSend_R_CHAMP_INFO()
    {
        // The reply is handled in OnRecv_A_CHAMP_INFO. The join, tournament-end and join-reply
        // paths all send this request.
        Net.GProtocol.OnSend_R_CHAMP_INFO();
    }

    private void OnRecv_A_CHAMP_INFO(PacketRead reader)
    {
        Net.Result result = Net.GProtocol.OnRecv_A_CHAMP_INFO(reader);
        
        if (result.isOK)
        {
            // champState is read from champMgr.customMode.roomInfo right after the parse. The
            // Reward state diverts to the CustomResult sub-scene and skips the room and team
            // updates.
            if (champMgr.customMode.roomInfo.champState == Championship.ChampState.Reward)
            {
                scene.ChangeSubScene(ChampionshipSubScene.Type.CustomResult, true);
            }
            else
            {
                // The room UI is activated and applied first, then the team is applied, then the
                // roster-complete callback runs. ApplyTeam runs even when the room sub-scene is
                // not current.
                if (champRoomScene != null)
                {
                    champRoomScene.subSceneUI.SetActive(true);
                    champRoomScene.subSceneUI.Apply();
                }

                // Passes MyClubManager's team group TID and roster to the championship custom
                // mode, so the room holds the player's current club team.
                Singleton<ChampionshipManager>.Inst.customMode.ApplyTeam(
                Singleton<MyClubManager>.Inst.teamGroupTID,
                Singleton<MyClubManager>.Inst.roster
                );

                if (champRoomScene != null)
                {
                    champRoomScene.subSceneUI.OnLoadCompleteRoster();
                }
            }
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    private void OnRecv_E_CHAMP_TOURNAMENT_START(PacketRead reader)
    {
        // On start the cheat box is closed and the room UI reapplied, not just refreshed.
        Net.Result result = Net.GProtocol.OnRecv_E_CHAMP_TOURNAMENT_START(reader);

        if (result.isOK)
        {
            ChampionshipCustomCheatBoxUI.Close();

            if (champRoomScene != null)
            {
                champRoomScene.subSceneUI.Apply();
            }
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    private void OnRecv_E_CHAMP_TOURNAMENT_UPDATE(PacketRead reader)
    {
        // On an update the cheat box is closed and the room UI is refreshed rather than reapplied.
        Net.Result result = Net.GProtocol.OnRecv_E_CHAMP_TOURNAMENT_UPDATE(reader);

        if (result.isOK)
        {
            ChampionshipCustomCheatBoxUI.Close();

            if (champRoomScene != null)
            {
                champRoomScene.subSceneUI.Refresh();
            }
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }


    private void OnRecv_E_CHAMP_TOURNAMENT_END(PacketRead reader)
    {
        Net.Result result = Net.GProtocol.OnRecv_E_CHAMP_TOURNAMENT_END(reader);

        // A failed result shows nothing here. On success, fresh info is requested only when the
        // match-result sub-scene is not current.
        if (result.isOK)
        {
            if (champMatchResScene == null)
            {
                OnSend_R_CHAMP_INFO();
            }
        }
    }


    public void OnSend_R_CHAMP_TOURNAMENT_REWARD()
    {
        // The reply opens the end-of-tournament result box.
        Net.GProtocol.OnSend_R_CHAMP_TOURNAMENT_REWARD();
    }

    private void OnRecv_A_CHAMP_TOURNAMENT_REWARD(PacketRead reader)
    {
        Net.TournamentReward tournamentReward = null;
        // tournamentReward is read only on success.
        Net.Result result = Net.GProtocol.OnRecv_A_CHAMP_TOURNAMENT_REWARD(reader, out tournamentReward);

        if (result.isOK)
        {
            Championship.EndResult.SetInfo setInfo = ChampionshipCustomEndResultBoxUI.GetSetInfo();

            if (setInfo != null)
            {
                // Rate rows are looked up by championship type and cost TID, one for the winner
                // and one for second place. Either row may be null.
                ChampionshipCustomResultRankData data1 = ChampionshipCustomResultRankTBL.GetData(
                (int)champMgr.customMode.roomInfo.champType,
                champMgr.customMode.roomInfo.costData.TID,
                ChampionshipCustomResultRankData.RankType.Winner);

                ChampionshipCustomResultRankData data2 = ChampionshipCustomResultRankTBL.GetData(
                (int)champMgr.customMode.roomInfo.champType,
                champMgr.customMode.roomInfo.costData.TID,
                ChampionshipCustomResultRankData.RankType.Second);


                setInfo.playType = Match.PlayType.Play;
                setInfo.roomNumber = champMgr.customMode.roomInfo.roomID;
                setInfo.roomTitle = champMgr.customMode.roomInfo.roomName;
                setInfo.promoterName = champMgr.customMode.roomInfo.managerInfo.accountName;
                // roundOf comes from Championship.Utility.GetRoundof, using the user's final round
                // number and the room's total rounds.
                setInfo.roundOf = Championship.Utility.GetRoundof(tournamentReward.userRoundNo, champMgr.customMode.roomInfo.totalRound);
                setInfo.totalRound = champMgr.customMode.roomInfo.totalRound;
                // isAdvance is true when userRoundNo is above 1; for example round 3 gives true
                // and round 1 gives false.
                setInfo.isAdvance = ((tournamentReward.userRoundNo > 1) ? true : false);
                setInfo.winnerUserInfo.accountID = tournamentReward.winner.accountID;
                setInfo.winnerUserInfo.accountName = tournamentReward.winner.accountName;
                setInfo.winnerUserInfo.accountLevel = tournamentReward.winner.accountLV;
                setInfo.winnerUserInfo.rewardItemTID = 40000001;
                // Reward is the total gold times the row's percentage, truncated to long. For
                // example, totalGold 1000 and resultRate 70 give 1000 × 0.70 = 700. A missing row
                // gives 0.
                setInfo.winnerUserInfo.rewardItemCount = (data1 != null) ? (long)(champMgr.customMode.totalGold * (data1.resultRate * 0.01)) : 0;
                setInfo.secondWinnerUserInfo.accountID = tournamentReward.second.accountID;
                setInfo.secondWinnerUserInfo.accountName = tournamentReward.second.accountName;
                setInfo.secondWinnerUserInfo.accountLevel = tournamentReward.second.accountLV;
                setInfo.secondWinnerUserInfo.rewardItemTID = 40000001;
                // Second place uses the same formula with its own row. For example, resultRate 30
                // on 1000 gold gives 300.
                setInfo.secondWinnerUserInfo.rewardItemCount = (data2 != null) ? (long)(champMgr.customMode.totalGold * (data2.resultRate * 0.01)) : 0;
                // Reads champResScene without a null check, so this reply must arrive while
                // CustomResult is the current sub-scene.
                setInfo.onClose = champResScene.OnRewardComplete;
                ChampionshipCustomEndResultBoxUI.Open(setInfo);
            }
        }
    }

    public void OnSend_R_CHAMP_MATCH_START(bool isReady)
    {
        // isReady is sent as is; the reply refreshes the room UI.
        Net.GProtocol.OnSend_R_CHAMP_MATCH_START(isReady);
    }

    private void OnRecv_A_CHAMP_MATCH_START(PacketRead reader)
    {
        Net.Result result = Net.GProtocol.OnRecv_A_CHAMP_MATCH_START(reader);

        if (result.isOK)
        {
            if (champRoomScene != null)
            {
                champRoomScene.subSceneUI.Refresh();
            }
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    private void OnRecv_E_CHAMP_CHAMGE_READY_STATE(PacketRead reader)
    {
        // Another player's ready change is shown by refreshing the room UI while it is current.
        Net.Result result = Net.GProtocol.OnRecv_E_CHAMP_CHAMGE_READY_STATE(reader);

        if (result.isOK)
        {
            if (champRoomScene != null)
            {
                champRoomScene.subSceneUI.Refresh();
            }
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    public void OnSend_N_CHAMP_SCENE_OUT()
    {
        // Notification only; no reply is handled in this class.
        Net.GProtocol.OnSend_N_CHAMP_SCENE_OUT();
    }

    public void OnSend_R_CHAMP_MATCH_CONTINUE(bool isReady)
    {
        Net.GProtocol.OnSend_R_CHAMP_MATCH_CONTINUE(isReady);
    }

    private void OnRecv_A_CHAMP_MATCH_CONTINUE(PacketRead reader)
    {
        // The reply is passed to GProtocol; no UI changes here.
        Net.GProtocol.OnRecv_A_CHAMP_MATCH_CONTINUE(reader);
    }

    private void OnRecv_E_MATCH_MATCHING_CHAMP(PacketRead reader)
    {
        // Matching events are handed to GProtocol with no scene work here.
        Net.GProtocol.OnRecv_E_MATCH_MATCHING_CHAMP(reader);
    }

    private void OnRecv_E_CHAMP_MATCH_RESULT(PacketRead reader)
    {
        Net.Result result = Net.GProtocol.OnRecv_E_CHAMP_MATCH_RESULT(reader);

        // A failed result shows nothing. On success the schedule box is refreshed if open, then
        // the room UI if current.
        if (result.isOK)
        {
            if (ChampionshipCustomScheduleBoxUI.IsActive() == true)
            {
                ChampionshipCustomScheduleBoxUI.RefreshUI();
            }

            if (champRoomScene != null)
            {
                champRoomScene.subSceneUI.Refresh();
            }
        }
    }

    private void OnRecv_A_USER_JOIN_CHAMPMATCH(PacketRead reader)
    {
        // The R_USER_JOIN lock is released and the waiting UI hidden before the result is read, so
        // both happen on failure too.
        Net.Packet.Unlock(Net.PROTOCOL_TYPE_AX.R_USER_JOIN);
        WaitingUI.Active(false);

        Net.Result result = new Net.Result(reader);
        if (result.isOK == false)
        {
            // A failed join is only logged with the server code; no message box opens.
            Debug.LogErrorFormat("Failed OnRecv_A_USER_JOIN : Return Code {0}", result.server);
        }
    }

    private void OnRecv_E_CHAMP_CANCEL(PacketRead reader)
    {
        // The result is not checked; the teardown below runs on every cancel event.
        Net.GProtocol.OnRecv_E_CHAMP_CANCEL(reader);

        if (champRoomScene != null)
        {
            // Marking the room expired comes before resetting custom mode and dropping the
            // championship server connection.
            champRoomScene.isExpireTime = true;
        }

        ChampionshipCustomCheatBoxUI.Close();

        champMgr.customMode.Reset();

        // The disconnect happens only if the championship server is connected, so a second
        // teardown skips it.
        if (netMgr.IsConnected(SERVER_TYPE.CHAMPSERVER))
        {
            netMgr.Disconnect(SERVER_TYPE.CHAMPSERVER);
        }


        // The message and the return to the lobby happen only while the app is still in
        // ChampionshipScene. Elsewhere the state is reset silently.
        if (AppScene.sceneType == SceneType.ChampionshipScene)
        {
            MessageBoxUI.Open(MsgType.Ok, (msgID) =>
            {
                scene.ChangeSubScene(ChampionshipSubScene.Type.CustomLobby, false);
            }, Manage.Utility.GetString(950066));
        }
    }

    //==== 라인업 재수집 ====
    public void OnSend_R_CHAMP_LINEUP_UPDATE()
    {
        Net.GProtocol.OnSend_R_CHAMP_LINEUP_UPDATE();
    }

    public void OnRecv_A_CHAMP_LINEUP_UPDATE(PacketRead reader)
    {
        // Only failures are surfaced; a successful lineup update changes no UI here.
        Net.Result result = Net.GProtocol.OnRecv_A_CHAMP_LINEUP_UPDATE(reader);

        if (result.isOK == false)
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    //==== 팀정보보기 ====
    public void OnSend_R_CHAMP_USER_LINEUP_INFO(int gameIndex)
    {
        Net.GProtocol.OnSend_R_CHAMP_USER_LINEUP_INFO(gameIndex);
    }

    public void OnRecv_A_CHAMP_USER_LINEUP_INFO(PacketRead reader)
    {
        // As with the lineup update, only a failure produces a message box.
        Net.Result result = Net.GProtocol.OnRecv_A_CHAMP_USER_LINEUP_INFO(reader);

        if (result.isOK == false)
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    //==== 개시시각 단축 ====
    public void OnSend_R_CHAMP_STARTTIME_REDUCTION()
    {
        Net.GProtocol.OnSend_R_CHAMP_STARTTIME_REDUCTION();
    }

    public void OnRecv_A_CHAMP_STARTTIME_REDUCTION(PacketRead reader)
    {
        // The start-time reduction reply only surfaces failures; the matching E_ event below is
        // passed to GProtocol.
        Net.Result result = Net.GProtocol.OnRecv_A_CHAMP_STARTTIME_REDUCTION(reader);

        if (result.isOK == false)
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    public void OnRecv_E_CHAMP_STARTTIME_REDUCTION(PacketRead reader)
    {
        Net.GProtocol.OnRecv_E_CHAMP_STARTTIME_REDUCTION(reader);
    }

    //==== 챔피언십 종료(나가기) ====
    public void OnSend_R_CHAMP_QUIT()
    {
        Net.GProtocol.OnSend_R_CHAMP_QUIT();
    }

    public void OnRecv_A_CHAMP_QUIT(PacketRead reader)
    {
        // On success this runs the same teardown as the cancel event, but with a literal closing
        // message.
        Net.Result result = Net.GProtocol.OnRecv_A_CHAMP_QUIT(reader);

        if (result.isOK == false)
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
        else
        {
            if (champRoomScene != null)
            {
                champRoomScene.isExpireTime = true;
            }

            ChampionshipCustomCheatBoxUI.Close();

            champMgr.customMode.Reset();

            // Same connection guard as the cancel path before disconnecting from the championship
            // server.
            if (netMgr.IsConnected(SERVER_TYPE.CHAMPSERVER))
            {
                netMgr.Disconnect(SERVER_TYPE.CHAMPSERVER);
            }

            if (AppScene.sceneType == SceneType.ChampionshipScene)
            {
                MessageBoxUI.Open(MsgType.Ok, (msgID) =>
                {
                    scene.ChangeSubScene(ChampionshipSubScene.Type.CustomLobby, false);
                }, "나가기완료");
            }
        }
    }

    public void OnRecv_E_CHAMP_QUIT(PacketRead reader)
    {
        Net.GProtocol.OnRecv_E_CHAMP_QUIT(reader);
    }

    private void OnSend_R_CHAMP_INVITE(int FriendIndex)
    {
        // Sends an invite for the given friend index; the acknowledgement comes through the CHX
        // A_CHAMP_INVITE case.
        Net.GProtocol.OnSend_R_CHAMP_INVITE(FriendIndex);
    }

    private void OnSend_A_CHAMP_INVITE(PacketRead reader)
    {
        int friendAccountNo = 0;
        // friendAccountNo is filled by the parse and looked up in the friends list before result
        // is checked.
        Net.Result result = Net.GProtocol.OnSend_A_CHAMP_INVITE(reader, out friendAccountNo);

        FriendBase friendInfo = Singleton<FriendsManager>.Inst.FindFriend(friendAccountNo);

        if (result.isOK)
        {
            // The success text is format string 950590 with the friend's account name.
            MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetStringFormat(950590, friendInfo.accountName), 0);
        }
        else
        {
            if (result.isOK == false)
            {
                MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
            }
        }
    }

    private void OnRecv_E_CHAMP_INVITE(PacketRead reader)
    {
        Net.GProtocol.OnRecv_E_CHAMP_INVITE(reader);
    }

    private void OnSend_N_CHAMP_INVITE_ANSWER()
    {
        Net.GProtocol.OnSend_N_CHAMP_INVITE_ANSWER();
    }

    private void OnRecv_E_CHAMP_INVITE_FAIL(PacketRead reader)
    {
        int result;
        // Only ret.isOK decides whether a box opens.
        Net.Result ret = Net.GProtocol.OnRecv_E_CHAMP_INVITE_FAIL(reader, out result);

        if (ret.isOK == false)
        {
            MessageBoxUI.Open(MsgType.Ok, null, ret.GetMessage(), Manage.Utility.GetString(900085));
        }

    }

    private void OnRecv_A_CHAMP_TEST(PacketRead reader)
    {
        Net.Result result = Net.GProtocol.OnRecv_A_CHAMP_TEST(reader);

        if (result.isOK)
        {
        }
        else
        {
            // Return codes 60003, 60004 and 60005 each get a fixed literal message; any other code
            // shows the server message.
            switch ((int)result.returnCode)
            {
                case 60003:
                    {
                        MessageBoxUI.Open(MsgType.Ok, null, "인원모집중인 대회만 시작 할 수 있음둥", Manage.Utility.GetString(900085));
                    }
                    break;
                case 60004:
                    {
                        MessageBoxUI.Open(MsgType.Ok, null, "최소인원은 채워야 시작할 수 있겠죠 ^_^", Manage.Utility.GetString(900085));

                    }
                    break;
                case 60005:
                    {
                        MessageBoxUI.Open(MsgType.Ok, null, "안녕하세요 토너먼트가 진행중일때만 토너먼트 라운드 진행이 가능한데 혹시 알고계셨나요?", Manage.Utility.GetString(900085));
                    }
                    break;
                default:
                    {
                        MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
                    }
                    break;
            }
        }
    }


    public void OnSend_N_MATCH_STATUS(Match.MatchStatus status)
    {
        // status is forwarded to GProtocol unchanged.
        Net.GProtocol.OnSend_N_MATCH_STATUS(status);
    }

    private void OnRecv_E_NETOWRKMATCH_MATCH_ENTER_CHAMP(PacketRead reader)
    {
        Net.Result result = Net.GProtocol.OnRecv_E_NETOWRKMATCH_MATCH_ENTER_CHAMP(reader);

        if (result.isOK == true)
        {
            // The local ready flag is cleared before the switch to the CustomMatchStart sub-scene.
            Singleton<ChampionshipManager>.Inst.customMode.userInfo.isReady = false;
            scene.ChangeSubScene(ChampionshipSubScene.Type.CustomMatchStart, true);
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    private void OnRecv_E_MATCH_GAME_RESULT_CHAMP(PacketRead reader)
    {
        Net.MyClubVersusMatchResult result;
        // The parse result is not checked; the reward box is always built from result.
        Net.GProtocol.OnRecv_E_MATCH_GAME_RESULT_CHAMP(reader, out result);

        RewardEffectBoxUI.SetInfo setInfo = RewardEffectBoxUI.setInfo;
        // RewardEffectBoxUI.setInfo is cleared before it is filled.
        setInfo.Clear();

        setInfo.expSetInfo.startExp = 0;
        // endExp is the experience gained: the current account exp minus the exp before the match.
        // For example, 1450 now and 1200 before gives 250, counted up from startExp 0.
        setInfo.expSetInfo.endExp = (int)(Singleton<UserInfo>.Inst.account.accountExp - result.prevExp);
        setInfo.expSetInfo.prevExp = result.prevExp;
        // The start level is looked up from the pre-match exp; the end level is the account's
        // current level.
        setInfo.expSetInfo.startLevel = UserLevelTBL.GetLevel(result.prevExp);
        setInfo.expSetInfo.endLevel = Singleton<UserInfo>.Inst.account.accountLevel;
        setInfo.expSetInfo.titleID = 991401;
        setInfo.expSetInfo.descID = 950594;
        // Apply runs after every exp field above is set.
        setInfo.expSetInfo.Apply();

        // SetLevelUp is called before the level-up text IDs and name type are set.
        setInfo.SetLevelUp();
        setInfo.levelUpSetInfo.titleID = 991402;
        setInfo.levelUpSetInfo.descID = 991403;
        setInfo.levelUpSetInfo.nameType = Unit.UnitItemUI.NameType.NAMExCOUNT;

        // The box opens on the Exp step.
        setInfo.startType = RewardEffectBoxUI.Type.Exp;
        RewardEffectBoxUI.Open(setInfo, null);
    }
}
