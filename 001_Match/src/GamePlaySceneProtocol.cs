/*
 * Routes network packets while the match scene is up. Initialize takes the GamePlayScene and
 * registers two receive callbacks: one for normal packets and one for the AX kind. Destroy clears
 * both and unlocks all AX packets. Inning and player change packets for league or season go to
 * Match.GameKeeper; other normal packets go to GlobalProtocol. The match latency AX packet is
 * echoed back and feeds two counters of consecutive slow pings. Any other AX packet is offered to
 * the match protocol first, then to GlobalProtocol.
 */
using UnityEngine;
using Net;

public class GamePlaySceneProtocol : IProtocol
{
    //-----------------------------------------------------------------
  	// 선언 & 정의.
    //-----------------------------------------------------------------
    private GamePlayScene scene { get; set; }
    private GamePlaySceneUI sceneUI
    {
        get { return scene.sceneUI; }
    }

    private NetworkManager netMgr
    {
        get { return Singleton<NetworkManager>.Inst; }
    }
    // match data manger //
    private Match.DataManager dataMgr
    {
        get { return Match.Instance.dataMgr; }
    }
    // match game state //
    private Match.GameManager gameMgr
    {
        get { return Match.Instance.gameMgr; }
    }
    // match protocol //
    private Match.MatchProtocol matchProtocol
    {
        get { return Match.Instance.matchProtocol; }
    }
    //-----------------------------------------------------------------

    //-----------------------------------------------------------------
    // 초기화.
    //-----------------------------------------------------------------
    public bool Initialize(IScene obj)
    {
        // 캐스팅.
        scene = obj as GamePlayScene;
        // Returns false without registering any callback if the object is not a GamePlayScene.
        if (null == scene)
        {
            Debug.LogError("[PROTOCOL] gameplay scene object failed!");
            return false;
        }

        // 일반용 패킷 처리기 등록.
        netMgr.RegistRecvCallback(OnRecvMessage);

        // 반응성 패킷 처리기 등록.
        netMgr.RegistRecvCallback(OnRecvMessageAx);

        return true;
    }

    public void Destroy()
    {
        // 레퍼런스 삭제.
        scene = null;

        // 패킷 처리기 제거.
        netMgr.RegistRecvCallback((NetworkCallBack.OnRecvMessage)null);
        // The typed null casts pick which of the two RegistRecvCallback overloads gets cleared.
        netMgr.RegistRecvCallback((NetworkCallBack.OnRecvMessageAx)null);
        // 패킷 언락 해준다.
        Packet.UnlockAllAX();
    }

    //-----------------------------------------------------------------

    //-----------------------------------------------------------------
    // 패킷 처리기.
    //-----------------------------------------------------------------
    // 일반 패킷 처리기.
    public void OnRecvMessage(PROTOCOL_TYPE pType, PacketRead reader)
    {
        switch (pType)
        {
            // League and season variants share one handler each.
            case PROTOCOL_TYPE.A_LEAGUE_INGAME_INNING_CHANGE:
            case PROTOCOL_TYPE.A_SEASON_INGAME_INNING_CHANGE:
                OnRecv_A_INGAME_INNING_CHANGE(reader);
                break;
            case PROTOCOL_TYPE.A_LEAGUE_INGAME_PLAYER_CHANGE:
            case PROTOCOL_TYPE.A_SEASON_INGAME_PLAYER_CHANGE:
                OnRecv_A_INGAME_PLAYER_CHANGE(reader);
                break;
            default:
                GlobalProtocol.OnRecvMessage(pType, reader);
                break;
        }
    }

    // 반응성 패킷 처리기.
    public void OnRecvMessageAx(PROTOCOL_TYPE_AX pType, PacketRead reader)
    {
        if (pType == PROTOCOL_TYPE_AX.E_MATCH_LATENCY)
        {
            // The key and the latency are read as two uints, in this order.
            uint packetKey = reader.ReadUInt32();
            uint netLatency = reader.ReadUInt32();

            // The counters change only outside StartWait. The limit checks below still run in
            // every state.
            if(Match.Instance.MatchInfo.gameState != Match.GameStateType.StartWait)
            {
                // Any latency at or below the threshold resets the count, so it counts consecutive
                // slow pings only. For example, with a check count of 3, three slow pings in a row
                // reach the limit.
                if(netLatency > IngameCommonTBL.GetData(IngameCommonData.NetworkLaytencyTime_ForceMovePing))
                {
                    pingInsecurityLimitCount++;
                }
                else
                {
                    pingInsecurityLimitCount = 0;
                }

                if (netLatency > IngameCommonTBL.GetData(IngameCommonData.NetworkLaytencyTime_WarningPing))
                {
                    PingInsecurityWarningCount++;
                }
                else
                {
                    PingInsecurityWarningCount = 0;                   
                }
            }
            // Both counters are compared with the same NetworkLaytency_CheckTime value, and the
            // limit check takes precedence. The warning counter is not reset after the warning
            // box, so each further slow ping at or above the count opens it again.
            if(pingInsecurityLimitCount >= IngameCommonTBL.GetData(IngameCommonData.NetworkLaytency_CheckTime))
            {
                pingInsecurityLimitCount = 0;
                PingInsecurityWarningCount = 0;
                MessageBoxUI.Open(MsgType.Ok, "네트워크가 불안정하여 메인으로 슝~");
            }
            else if (PingInsecurityWarningCount >= IngameCommonTBL.GetData(IngameCommonData.NetworkLaytency_CheckTime))
            {
                MessageBoxUI.Open(MsgType.Ok, "네트워크가 불안정합니다.");
            }

            // The measured latency is handed to the FPS display.
            FPSDisplay.latencyGap = netLatency;

            // NetworkManager send
            PacketWriter writer = Singleton<NetworkManager>.Inst.PacketEx(PROTOCOL_TYPE_AX.N_MATCH_LATENCY, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(packetKey);
            writer.SendPacketAx(false);
        }
        else
        {
            // Falls through to GlobalProtocol only when the match protocol reports false.
            if(!matchProtocol.OnRecvMessageAx(pType, reader))
            {
                GlobalProtocol.OnRecvMessageAx(pType, reader);
            }
        }
    }
    // 패킷 처리기 : A_INGAME_INNING_CHANGE
    void OnRecv_A_INGAME_INNING_CHANGE(PacketRead reader)
    {
        // Only isOK is read; on success nothing more is done here.
        if (Match.GameKeeper.OnRecv_INGAME_INNING_CHANGE(reader).isOK)
        {
            // 전광판은 게임 네트워크에서.
        }
    }
    // 패킷 처리기 : A_INGAME_PLAYER_CHANGE
    void OnRecv_A_INGAME_PLAYER_CHANGE(PacketRead reader)
    {
        if (Match.GameKeeper.OnRecv_INGAME_PLAYER_CHANGE(reader).isOK)
        {
            // On success, local pause is cleared and the UI unpaused before the game state moves
            // to ChangePlayer.
            gameMgr.gameInfo.isMyPause = false;
            gameMgr.gameInterface.OnPause(false);
            gameMgr.SetGameState(Match.GameStateType.ChangePlayer, true);
        }
    }
    public void OnSend_N_ACCOUNT_INGAME_QUIT()
    {
        GProtocol.OnSend_N_ACCOUNT_INGAME_QUIT();
    }
    //-----------------------------------------------------------------
    int pingInsecurityLimitCount = 0;
    int PingInsecurityWarningCount = 0;
    //-----------------------------------------------------------------

}
