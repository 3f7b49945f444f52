/*
 * Scene UI for the match, built on UIManager with one slot per UI_OLD entry. Each Active method
 * loads a prefab into its slot, adds it to gameStateUI so it gets state enter, update and exit
 * calls, and hooks some of its handlers to named gameInterface events. Pitcher and batter controls
 * exist in two versions, chosen by the PB_ControlType setting (0 or 1). The getters read the same
 * setting to pick the matching instance. Init must run before any Active call, because it creates
 * the slots and gameStateUI. Clear drops gameStateUI and turns BroadcastUI back on.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlaySceneUI : UIManager, Match.IGameStateUI
{
    //---------------------------------------------------------------
  	// 선언 & 정의.
    //--------------------------------------------------------------
    // ui base.
    public enum UI_OLD
    {
        GamePlay,           // 경기진행.
        ActionPlay,         // 액션 플레이
        BatterControl,      // 배터컨트롤
        BatterControl_v2,   // 배터컨트롤 (편의성개선 버젼 입니다.)
        RunnerControl,      // 주루컨트롤.
        PitcherControl,     // 투수컨트롤
        PitcherControl_v2,  // 투수컨트롤 (편의성개선 버젼 입니다.)
        DefenderControl,    // 수비컨트롤
        StadiumDisplay,     // 경기장.
        StadiumTime,        // 경기장.
        StadiumHR,          // 경기장.
        PlayerChange,       // 선수교체
        Max
    };
    // game state.
    public Match.GameStateUI    gameStateUI { get; private set; }
    //--------------------------------------------------------------
    // data manger //
    public Match.DataManager dataMgr
    {
        get { return Match.Instance.dataMgr; }
    }

    // game interface //
    public  Match.GameInterface gameInterface
    {
        get { return Match.Instance.gameInterface; }
    }

    // 현재 수비팀.
    public Match.Team defenseTeam
    {
        get { return Match.Instance.defenseTeam; }
    }
    // 현재 공격팀.
    public Match.Team attackTeam
    {
        get { return Match.Instance.attackTeam; }
    }

    // game play scene.
    public GamePlayScene gamePlayScene
    {
        get
        {
            // Uses AppScene's current scene when it is the play scene; otherwise it searches for a
            // GamePlayScene object. The result can be null, and sceneProtocol then returns null.
            return ( AppScene.sceneType == SceneType.GamePlayScene ? AppScene.scene as GamePlayScene : GameObject.FindObjectOfType<GamePlayScene>() );
        }
    }

    public GamePlaySceneProtocol sceneProtocol
    {
        get
        {
            return (null != gamePlayScene ? gamePlayScene.sceneProtocol : null);
        }
    }

    //---------------------------------------------------------------
    // Game play ui.
    public MatchGamePlayUI      uiGamePlay      { get { return At<MatchGamePlayUI>((int)UI_OLD.GamePlay); } }
    public MatchActionPlayUI    uiActionPlay    { get { return At<MatchActionPlayUI>((int)UI_OLD.ActionPlay); } }

    public MatchPitcherUI       uiPitcherCtrl   { get { return At<MatchPitcherUI>((int)UI_OLD.PitcherControl); } }
    public MatchPitcherUI_v2    uiPitcherCtrl_v2   { get { return At<MatchPitcherUI_v2>((int)UI_OLD.PitcherControl_v2); } }
    public MatchBatterUI        uiBatterCtrl    { get { return At<MatchBatterUI>((int)UI_OLD.BatterControl); } }
    public MatchBatterUI_v2     uiBatterCtrl_v2    { get { return At<MatchBatterUI_v2>((int)UI_OLD.BatterControl_v2); } }
    public MatchDefenderUI      uiDefenderCtrl  { get { return At<MatchDefenderUI>((int)UI_OLD.DefenderControl); } }

    public MatchRunnerUI        uiRunnerCtrl    { get { return At<MatchRunnerUI>((int)UI_OLD.RunnerControl); } }
    public MatchPlayerChangeUI  uiPlayerChange  { get { return At<MatchPlayerChangeUI>((int)UI_OLD.PlayerChange); } }

    //---------------------------------------------------------------

    public override void Init()
    {
        // The slots are created before base.Init runs.
        NewBases((int)UI_OLD.Max);
        base.Init();

        MainTopUI.Hide();
        BroadcastUI.Active(false);

        //---------------------------------------------------------------
        // game state ui //
        gameStateUI = new Match.GameStateUI();
    }

    public override void Clear()
    {
        // game state ui clear //
        if (gameStateUI != null)
        {
            // Cleared before base.Clear, so state callbacks stop reaching the UIs being removed.
            // The OnEnter, OnUpdate and OnExit calls below become no-ops once this is null.
            gameStateUI.Clear();
            gameStateUI = null;
        }

        base.Clear();

        BroadcastUI.Active(true);
    }
    //---------------------------------------------------------------
    // 모듈 UI
    public Match.ModuleUI CreateModuleUI(Match.PlayModuleType type)
    {
        // One module UI class per play module type, each given this manager. Any type not listed
        // gets null.
        switch (type)
        {
            case Match.PlayModuleType.SinglePlay: return new SinglePlayModuleUI(this);
            case Match.PlayModuleType.SingleView: return new SingleViewModuleUI(this);
            case Match.PlayModuleType.SingleHighlight: return new SingleHighlightModuleUI(this);
            case Match.PlayModuleType.NetPlay: return new NetPlayModuleUI(this);
            case Match.PlayModuleType.NetView: return new NetViewModuleUI(this);
            case Match.PlayModuleType.NetHighlight: return new NetHighlightModuleUI(this);
            case Match.PlayModuleType.SingleDailyExInning: return new SingleDailyExInningModuleUI(this);
            case Match.PlayModuleType.SingleDailyHomerunRace: return new SingleDailyHomerunraceModuleUI(this);            
            case Match.PlayModuleType.SingleTutorial: return new SingleTutorialModuleUI(this);
        }
        return null;
    }

    //---------------------------------------------------------------
    public void ActiveGamePlayUI()
    {
        // Unlike the control UIs, this method does not assign uiBases itself. It hooks the
        // emoticon event to the new UI.
        MatchGamePlayUI uiCastType = Active<MatchGamePlayUI>((int)UI_OLD.GamePlay
            , new UIResc("GamePlay", "", "GamePlayUI"), null, false, true);

        if (uiCastType != null)
        {
            gameStateUI.Add(uiCastType);

            gameInterface.AttachDelegate("OnShowEmoticon", uiCastType.OnShowEmoticon);
        }
    }

    public void ActiveActionPlayUI()
    {
        MatchActionPlayUI uiCastType = Active<MatchActionPlayUI>((int)UI_OLD.ActionPlay
            , new UIResc("GamePlay", "", "ActionPlayUI"), null, false, true);

        if (uiCastType != null)
        {
            gameStateUI.Add(uiCastType);

            // The activated UI is stored back into its own slot, so uiActionPlay reads this
            // instance.
            uiBases[(int)UI_OLD.ActionPlay] = uiCastType;
        }
    }
    public void ActiveBatterControl()
    {
        int controlType = GameSetting.GetSetting_Int(SettingType.PB_ControlType);
        // Setting 0 builds the original batter UI and setting 1 builds the v2 one. Any other value
        // activates nothing.
        switch (controlType)
        {
            case 0:
                MatchBatterUI uiCastType = Active<MatchBatterUI>((int)UI_OLD.BatterControl
                    , new UIResc("GamePlay", "", "BatterUI"), null, false, true);
                if (uiCastType != null)
                {
                    gameStateUI.Add(uiCastType);

                    uiBases[(int)UI_OLD.BatterControl] = uiCastType;

                    // Both versions bind OnResizeStrikeZone to their OnCamChange handler.
                    gameInterface.AttachDelegate("OnResizeStrikeZone", uiCastType.OnCamChange);
                }
                break;
            case 1:
                MatchBatterUI_v2 uiCastType_v2 = Active<MatchBatterUI_v2>((int)UI_OLD.BatterControl_v2
                    , new UIResc("GamePlay", "", "BatterUI_v2"), null, false, true);
                if (uiCastType_v2 != null)
                {
                    gameStateUI.Add(uiCastType_v2);

                    uiBases[(int)UI_OLD.BatterControl_v2] = uiCastType_v2;

                    gameInterface.AttachDelegate("OnResizeStrikeZone", uiCastType_v2.OnCamChange);
                }
                break;
        }       
    }
    public void ActiveRunnerControl()
    {
        MatchRunnerUI uiCastType = Active<MatchRunnerUI>((int)UI_OLD.RunnerControl
            , new UIResc("GamePlay", "", "RunnerUI"), null, false, true);

        if (uiCastType != null)
        {
            gameStateUI.Add(uiCastType);

            uiBases[(int)UI_OLD.RunnerControl] = uiCastType;
        }
    }
    public void ActivePitcherControl()
    {
        int controlType = GameSetting.GetSetting_Int(SettingType.PB_ControlType);
        // The pitcher version follows the same setting as the batter control. Only v2 also binds
        // OnPitchRelease.
        switch (controlType)
        {
            case 0:
                MatchPitcherUI uiCastType = Active<MatchPitcherUI>((int)UI_OLD.PitcherControl
                    , new UIResc("GamePlay", "", "PitcherUI"), null, false, true);
                if (uiCastType != null)
                {
                    gameStateUI.Add(uiCastType);

                    uiBases[(int)UI_OLD.PitcherControl] = uiCastType;

                    gameInterface.AttachDelegate("OnPitch", uiCastType.OnPitch);
                    gameInterface.AttachDelegate("OnRefreshFormShift", uiCastType.OnRefreshFormShift);
                    gameInterface.AttachDelegate("OnResizeStrikeZone", uiCastType.OnCamChange);
                }
                break;
            case 1:
                MatchPitcherUI_v2 uiCastType_v2 = Active<MatchPitcherUI_v2>((int)UI_OLD.PitcherControl_v2
                    , new UIResc("GamePlay", "", "PitcherUI_v2"), null, false, true);
                if (uiCastType_v2 != null)
                {
                    gameStateUI.Add(uiCastType_v2);

                    uiBases[(int)UI_OLD.PitcherControl_v2] = uiCastType_v2;

                    gameInterface.AttachDelegate("OnPitch", uiCastType_v2.OnPitch);
                    gameInterface.AttachDelegate("OnPitchRelease", uiCastType_v2.OnPitchRelease);
                    gameInterface.AttachDelegate("OnRefreshFormShift", uiCastType_v2.OnRefreshFormShift);
                    gameInterface.AttachDelegate("OnResizeStrikeZone", uiCastType_v2.OnCamChange);
                }
                break;
        }
    }
    public void ActiveDefenderControl()
    {
        MatchDefenderUI uiCastType = Active<MatchDefenderUI>((int)UI_OLD.DefenderControl
            , new UIResc("GamePlay", "", "DefenderUI"), null, false, true);

        if (uiCastType != null)
        {
            gameStateUI.Add(uiCastType);

            uiBases[(int)UI_OLD.DefenderControl] = uiCastType;
        }
    }

    public void ActivePlayerChangeUI()
    {
        MatchPlayerChangeUI uiCastType = Active<MatchPlayerChangeUI>((int)UI_OLD.PlayerChange
            , new UIResc("GamePlay", "", "PlayerChangeUI"), null, false, true);

        if (uiCastType != null)
        {
            gameStateUI.Add(uiCastType);
        }
    }

    public void ActiveDisplayUI()
    {
        StadiumData sData = Match.Instance.gameMgr.stadiumMgr.stadiumData;

        // Without stadium data, no display UI is built. The prefab path comes from the stadium
        // data, and the stadium object is passed where the other Active calls pass null.
        if (sData == null)
            return;

        StadiumDisplay uiCastType = Active<StadiumDisplay>((int)UI_OLD.StadiumDisplay
            , new UIResc("Stadium", "", sData.display.displayPath), Match.Instance.gameMgr.stadiumMgr.stadiumObject, false, true);

        if (uiCastType != null)
        {
            gameStateUI.Add(uiCastType);
        }
    }

    public void Set_PitcherControlUI_Player(Match.Player p)
    {
        int controlType = GameSetting.GetSetting_Int(SettingType.PB_ControlType);
        // Setting values other than 0 and 1 leave both pitcher UIs untouched.
        switch (controlType)
        {
            case 0:
                uiPitcherCtrl.pitcherControlUI.Set(p);
                break;
            case 1:
                uiPitcherCtrl_v2.pitcherControlUI.Set(p);
                break;
        }   
    }

    public StrikeZoneUI GetPitcherStrikeZoneUI()
    {
        int controlType = GameSetting.GetSetting_Int(SettingType.PB_ControlType);
        // Any setting other than 0 or 1 falls back to the original UI. For example, a value of 2
        // returns uiPitcherCtrl.strikeZoneUI. The three getters below use the same rule.
        switch (controlType)
        {
            case 0:
                return uiPitcherCtrl.strikeZoneUI;               
            case 1:
                return uiPitcherCtrl_v2.strikeZoneUI;               
        }
        return uiPitcherCtrl.strikeZoneUI;
    }
    public Vector3 GetPitcherPointPickerPos()
    {
        int controlType = GameSetting.GetSetting_Int(SettingType.PB_ControlType);
        switch (controlType)
        {
            case 0:
                return uiPitcherCtrl.pitchPointUI.pickerPos;
            case 1:
                return uiPitcherCtrl_v2.pitchPointUI.pickerPos;
        }
        return uiPitcherCtrl.pitchPointUI.pickerPos;
    }

    public StrikeZoneUI GetBatterStrikeZoneUI()
    {
        int controlType = GameSetting.GetSetting_Int(SettingType.PB_ControlType);
        switch (controlType)
        {
            case 0:
                return uiBatterCtrl.strikeZoneUI;
            case 1:
                return uiBatterCtrl_v2.strikeZoneUI;
        }
        return uiBatterCtrl.strikeZoneUI;
    }
    public Vector3 GetBatterPointPickerPos()
    {
        int controlType = GameSetting.GetSetting_Int(SettingType.PB_ControlType);
        switch (controlType)
        {
            case 0:
                return uiBatterCtrl.pitchPointUI.pickerPos;
            case 1:
                return uiBatterCtrl_v2.pitchPointUI.pickerPos;
        }
        return uiBatterCtrl.pitchPointUI.pickerPos;
    }

    //---------------------------------------------------------------
    // IGameStateUI //
    //---------------------------------------------------------------
    public void OnEnter(Match.GameStateType state)
    {
        // Forwarded only while gameStateUI exists, which is between Init and Clear.
        if (gameStateUI != null)
        {
            gameStateUI.OnEnter(state);
        }
    }

    public void OnUpdate(Match.GameStateType state)
    {
        if (gameStateUI != null)
        {
            gameStateUI.OnUpdate(state);
        }
    }

    public void OnExit(Match.GameStateType state)
    {
        if (gameStateUI != null)
        {
            gameStateUI.OnExit(state);
        }
    }

    public void OnModuleChange(Match.PlayModuleType module)
    {
      
    }
}
