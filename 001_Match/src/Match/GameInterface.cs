/*
 * Turns in-match player input into changes to game state, network messages and UI callbacks.
 * GameInterface keeps one GameManager and reaches the teams, ball, players and runner AI through
 * it on every access. Network games mostly send a protocol message, while local games change pause
 * flags and game state directly. UIDelegaters holds multicast handlers under string keys; UI code
 * attaches handlers, and the inGame UI API methods fire them through ExeDelegate. Initialize drops
 * every handler, so handlers attached before it are lost. Swing and bunt follow the same sequence:
 * roll error values, copy the pitch ratio, let playerMgr resolve contact, read the swing motion,
 * then hand off to gameMgr.OnSwing.
 */
using UnityEngine;

namespace Match
{
    public class GameInterface
    {
        /// <summary>
        /// Every handler gets its arguments as one object array, so each handler must know the
        /// layout its key uses. For example, "OnShowError" receives (player, 0 or 1, 0 or 1).
        /// </summary>
        public delegate void dgOnInterface(object[] args);

        #region
        /// <summary>
        /// Table of handlers keyed by string. A key can hold several handlers combined into one
        /// multicast delegate.
        /// </summary>
        public class UIDelegaters
        {
            /// <summary>
            /// The constructor always creates this, so isAvailable is true for the whole lifetime.
            /// isExistData is false only while the table is empty.
            /// </summary>
            private System.Collections.Generic.Dictionary<string, dgOnInterface> dicDelegates;

            public UIDelegaters()
            {
                if (dicDelegates == null)
                    dicDelegates = new System.Collections.Generic.Dictionary<string, dgOnInterface>();
            }

            bool isAvailable { get { return dicDelegates != null; } }
            bool isExistData { get { return ((dicDelegates != null) && (dicDelegates.Count > 0)); } }

            /// <summary>
            /// Returns false on an empty table without calling ContainsKey. A null key therefore
            /// only throws once the table has entries.
            /// </summary>
            public bool IsContain(string key)
            {
                if (!isExistData)
                    return false;

                return dicDelegates.ContainsKey(key);
            }

            public void Attach(string key, dgOnInterface onInterface)
            {
                if (!isAvailable)
                    return;

                if (!IsContain(key))
                    dicDelegates.Add(key, onInterface);
                else
                {
                    // Remove and then Combine means that attaching the same handler again keeps
                    // one copy and moves it to the end of the call order, while a different
                    // handler is added alongside. If Remove leaves nothing, Combine just returns
                    // onInterface.
                    dicDelegates[key] = (dgOnInterface)dgOnInterface.Remove(dicDelegates[key], onInterface);
                    dicDelegates[key] = (dgOnInterface)dgOnInterface.Combine(dicDelegates[key], onInterface);
                }
            }

            /// <summary>
            /// Drops the key together with every handler combined under it. Single handlers cannot
            /// be detached one at a time.
            /// </summary>
            public void Remove(string key)
            {
                if (!isExistData)
                    return;

                if (!IsContain(key))
                    return;

                dicDelegates.Remove(key);
            }

            /// <summary>
            /// A key with no handler is ignored without error. The args array reaches the handlers
            /// as it is.
            /// </summary>
            public void Execute(string key, params object[] args)
            {
                if (!isExistData)
                    return;

                dgOnInterface findDelegater = null;
                // A combined entry runs its handlers in attach order. An exception in one of them
                // stops the handlers after it.
                if (dicDelegates.TryGetValue(key, out findDelegater))
                {
                    findDelegater(args);
                }
            }

            public void Clear()
            {
                if (dicDelegates != null)
                    dicDelegates.Clear();
            }
        }

        /// <summary>
        /// Created once in the constructor and only cleared afterwards, so handlers live as long as
        /// this object unless Initialize or DelDelegate removes them.
        /// </summary>
        UIDelegaters uiDelegaters { get; set; }
        #endregion

        /// <summary>
        /// The accessors below re-read gameMgr on every use, so they always reflect the manager's
        /// current teams and managers and never hold a copy.
        /// </summary>
        GameManager gameMgr { get; set; }
        GameInfo gameInfo { get { return gameMgr.gameInfo; } }
        /// <summary>
        /// Comes from Instance, not from gameMgr as the other accessors do.
        /// </summary>
        MatchProtocol matchProtocol { get { return Instance.matchProtocol; } }
        BallManager ballMgr { get { return gameMgr.ballMgr; } }
        PlayerManager playerMgr { get { return gameMgr.playerMgr; } }
        OffenceManager runnerAIMgr { get { return gameMgr.runnerAIMgr; } }
        Team defenseTeam { get { return gameMgr.defenseTeam; } }
        Team attackTeam { get { return gameMgr.attackTeam; } }







        /// <summary>
        /// True only when paneltyType equals 2. Every other byte value, including the default 0,
        /// gives false.
        /// </summary>
        public bool isPanelty { get { return paneltyType == 2; } }
        public byte paneltyType { get; set; }

        public GameInterface(GameManager gm)
        {
            uiDelegaters = new UIDelegaters();
            this.gameMgr = gm;
        }

        /// <summary>
        /// Removes every attached UI handler. Anything attached before this call must be attached
        /// again.
        /// </summary>
        public void Initialize()
        {
            uiDelegaters.Clear();
        }

        #region - API -

        #region 큐브 인터페이스
        public void AttachDelegate(string key, dgOnInterface onInterface)
        {
            uiDelegaters.Attach(key, onInterface);
        }

        public void DelDelegate(string key)
        {
            uiDelegaters.Remove(key);
        }
        public void ExeDelegate(string key, params object[] args)
        {
            uiDelegaters.Execute(key, args);
        }
        #endregion

        #region 인게임 조작
        /// <summary>
        /// Stores the new formation TID before AdjustDefenseFormation so the adjustment reads it. A
        /// network game reports the change by message; a local game refreshes the UI directly
        /// through the "OnRefreshFormShift" key.
        /// </summary>
        public void OnSwitchDefenseFormation(int formTID)
        {
            defenseTeam.defenseForm.formationTID = formTID;

            gameMgr.AdjustDefenseFormation();

            if (gameMgr.isNetworkGame)
            {
                matchProtocol.OnSend_N_MATCH_SWITCH_DEFFORM();
            }
            else
            {
                OnRefreshFormShift();
            }
        }

        /// <summary>
        /// Only local games write the pause flag here; in network games it is set elsewhere, as
        /// OnChangePlayer does. Resuming restores Time.timeScale from GameGlobal, but pausing does
        /// not change it here.
        /// </summary>
        public void OnPause(bool bPause)
        {
            if (!gameMgr.isNetworkGame)
                gameMgr.gameInfo.pause = bPause;

            if (bPause)
            {
                gameMgr.gameSound.Pause();
                gameMgr.awayTeam.Pause();
                gameMgr.homeTeam.Pause();
                gameMgr.judgeMgr.Pause();
            }
            else
            {
                Time.timeScale = GameGlobal.timeScale;
                gameMgr.gameSound.UnPause();
                gameMgr.awayTeam.UnPause();
                gameMgr.homeTeam.UnPause();
                gameMgr.judgeMgr.UnPause();
            }
        }

        /// <summary>
        /// Asks for a pause so players can be substituted. A network game raises its own pause
        /// flag, sends the pause request with the away-team flag and plays the call-time sound. A
        /// local game marks the pause as its own, pauses and enters the Pause state.
        /// </summary>
        public void OnChangePlayer()
        {
            if (gameMgr.isNetworkGame)
            {
                gameMgr.gameInfo.pause = true;
                matchProtocol.OnSend_N_MATCH_PAUSE(true, gameMgr.awayTeam.isMyTeam, true);
                gameMgr.gameSound.PlaySound(EffectSoundType.CallTime);
            }
            else
            {
                gameMgr.gameInfo.isMyPause = true;
                // Goes through gameMgr.gameInterface instead of this, so it reaches whatever
                // interface the manager currently holds.
                gameMgr.gameInterface.OnPause(true);
                gameMgr.SetGameState(GameStateType.Pause, true);
            }
        }

        /// <summary>
        /// Network games only send the change list. Locally, MyClub, League and EventMatch games
        /// that are not placement matches hand the list to GameKeeper. Every other case applies the
        /// change at once, clears the own-pause flag, resumes and enters the ChangePlayer state.
        /// </summary>
        public void OnChangePlayerComplete(System.Collections.Generic.List<ChangeData> datas)
        {
            if (gameMgr.isNetworkGame)
            {
                matchProtocol.OnSend_N_MATCH_PLAYER_CHANGE(gameMgr.awayTeam.isMyTeam, datas);
            }
            else
            {
                bool bSetPlayerChange = false;

                switch (Instance.dataMgr.gameMode)
                {
                    case GameMode.MyClub:


                        bSetPlayerChange = true;

                        if (gameInfo.isPlacementMatch)
                        {
                            bSetPlayerChange = false;
                        }
                        break;
                    case GameMode.League:
                    case GameMode.EventMatch:


                        bSetPlayerChange = true;

                        if (gameInfo.isPlacementMatch)
                        {
                            bSetPlayerChange = false;
                        }
                        break;
                }

                if (bSetPlayerChange)
                {
                    FieldType teamType = gameMgr.awayTeam.isMyTeam ? FieldType.Away : FieldType.Home;
                    GameKeeper.OnSend_INGAME_PLAYER_CHANGE(teamType, datas);
                }
                else
                {
                    FieldType teamType = gameMgr.awayTeam.isMyTeam ? FieldType.Away : FieldType.Home;
                    // Card TIDs of the runners on the three bases, used for pinch runners. A slot
                    // stays 0 when its base is empty, and all three stay 0 when there are no
                    // runners. For example, runners on 1B and 3B give {tid1, 0, tid3}.
                    int[] pinchs = new int[3];
                    if (!gameMgr.runnerAIMgr.IsEmptyRunner())
                    {
                        Player player = null;
                        for (int i = 0; i < 3; i++)
                        {
                            // Takes the three enum values starting at ePP_RUNNER_1B as the first,
                            // second and third base runners.
                            player = gameMgr.playerMgr.GetPlayer((E_PLAYER_POSITION)(E_PLAYER_POSITION.ePP_RUNNER_1B + i));
                            if (player != null)
                                pinchs[i] = player.cardTID;
                        }
                    }

                    gameInfo.isMyPause = false;

                    gameMgr.ChangePlayer(teamType, datas, pinchs);

                    OnPause(false);

                    gameMgr.SetGameState(GameStateType.ChangePlayer, true);
                }
            }
        }

        /// <summary>
        /// Withdraws the substitution pause. A network game sends an unpause; a local game resumes,
        /// clears its own-pause flag and goes back to Ready2Hit.
        /// </summary>
        public void OnChangePlayerCancel()
        {
            if (gameMgr.isNetworkGame)
            {
                matchProtocol.OnSend_N_MATCH_PAUSE(false, gameMgr.awayTeam.isMyTeam, false);
            }
            else
            {
                OnPause(false);
                gameMgr.gameInfo.isMyPause = false;
                gameMgr.SetGameState(GameStateType.Ready2Hit, false);
            }
        }

        /// <summary>
        /// Network only: sends a pause request like OnChangePlayer but with the last flag false.
        /// Local games do nothing here.
        /// </summary>
        public void OnChangePlayerMeToo()
        {
            if (gameMgr.isNetworkGame)
            {
                matchProtocol.OnSend_N_MATCH_PAUSE(true, gameMgr.awayTeam.isMyTeam, false);
            }
        }

        /// <summary>
        /// Fires the "OnAdjustOption" UI key first. Then, only while waiting in Ready2Hit, it runs
        /// pitch selection again.
        /// </summary>
        public void OnAdjustOption()
        {
            OnAdjustOptionUI();

            if (gameMgr.GetGameState() == GameStateType.Ready2Hit)
                gameMgr.OnSelectPitchType();
        }

        /// <summary>
        /// Toggles the watch-only view. SinglePlay switches to SingleView, passing true only in
        /// Ready2Hit, and NetPlay switches to NetView. From a view module it drops the pending
        /// change. Highlight modules are left unchanged.
        /// </summary>
        public void OnViewMode()
        {
            switch (gameMgr.curModuleType)
            {
                case PlayModuleType.SinglePlay:
                    gameMgr.ChangeModule(PlayModuleType.SingleView, gameMgr.GetGameState() == GameStateType.Ready2Hit);
                    break;
                case PlayModuleType.NetPlay:
                    gameMgr.ChangeModule(PlayModuleType.NetView, false);
                    break;
                case PlayModuleType.SingleView:
                case PlayModuleType.NetView:
                    OnCancelModuleChange();
                    break;
            }
        }

        /// <summary>
        /// Returns view or highlight modules to their matching play module. When already playing,
        /// it drops any pending change.
        /// </summary>
        public void OnManualMode()
        {
            switch (gameMgr.curModuleType)
            {
                case PlayModuleType.SingleView:
                case PlayModuleType.SingleHighlight:
                    gameMgr.ChangeModule(PlayModuleType.SinglePlay, false);
                    break;
                case PlayModuleType.NetView:
                case PlayModuleType.NetHighlight:
                    gameMgr.ChangeModule(PlayModuleType.NetPlay, false);
                    break;
                case PlayModuleType.SinglePlay:
                case PlayModuleType.NetPlay:
                    OnCancelModuleChange();
                    break;
            }
        }

        /// <summary>
        /// Creates the highlight simulator only if none exists. Unlike the view and manual
        /// switches, the highlight module is only queued for the next inning. From a highlight
        /// module it drops the pending change, and view modules are left unchanged.
        /// </summary>
        public void OnHighlightMode()
        {
            if (Instance.matchSimulator == null)
            {
                Instance.CreateMatchSimulator(SimulatorType.Highlight, true);
            }

            switch (gameMgr.curModuleType)
            {
                case PlayModuleType.SinglePlay:
                    gameMgr.gameModule.SetNextInningModule(PlayModuleType.SingleHighlight);
                    break;
                case PlayModuleType.NetPlay:
                    gameMgr.gameModule.SetNextInningModule(PlayModuleType.NetHighlight);
                    break;
                case PlayModuleType.SingleHighlight:
                case PlayModuleType.NetHighlight:
                    OnCancelModuleChange();
                    break;
            }
        }

        /// <summary>
        /// Points both the next module and the next-inning module at the current one, which
        /// discards any queued switch.
        /// </summary>
        public void OnCancelModuleChange()
        {
            gameMgr.gameModule.SetNextModule(gameMgr.curModuleType);
            gameMgr.gameModule.SetNextInningModule(gameMgr.curModuleType);
        }

        /// <summary>
        /// View games step through view cameras. Otherwise the next batter or pitcher camera is
        /// chosen by whether the user's team is batting, using that player's handedness. The UI is
        /// then asked to resize the strike zone.
        /// </summary>
        public void OnViewCamChange()
        {
            if (gameMgr.isViewGame)
            {
                gameMgr.gameCamera.NextViewCamera();
            }
            else
            {
                if (gameMgr.attackTeam.isMyTeam)
                    gameMgr.gameCamera.NextBatterCamera(gameMgr.attackTeam.curBatter.isLeftHand);
                else
                    gameMgr.gameCamera.NextPitcherCamera(gameMgr.defenseTeam.pitcher.isLeftHand);

                OnResizeStrikeZone();
            }
        }

        /// <summary>
        /// Writes the inverse of the current auto-tracking value into the setting.
        /// </summary>
        public void OnAutoContact()
        {
            GameSetting.UpdateSetting(SettingType.PlayOptionAutoTracking, !gameMgr.isAutoTracking);
        }

        public void OnBatterReady()
        {
            gameMgr.OnBatterReady();
        }
        #endregion

        #region 게임플레이
        /// <summary>
        /// Rolls fresh error values before every swing or bunt so that each contact gets its own.
        /// The tunnel and fumble chances are floats from 0 to 100.
        /// </summary>
        public void SetErrorChance()
        {
            gameInfo.errorTunnelChance = Random.Range(0f, 100f);
            gameInfo.errorFumbleChance = Random.Range(0f, 100f);

            float maxDeg = AIDefenseConstTBL.GetData(AIDefenseConstantsType.ERR_BOUNCE_DIGREE_MAX);
            float minDeg = AIDefenseConstTBL.GetData(AIDefenseConstantsType.ERR_BOUNCE_DIGREE_MIN);
            gameInfo.errorLRDegeree = Random.Range(maxDeg, minDeg);

            // The int overload excludes its upper bound, so this gives 5 through 29.
            gameInfo.errorLHDegeree = (byte)Random.Range(5, 30);
            gameInfo.errorPower = (byte)Random.Range(AIDefenseConstTBL.GetData(AIDefenseConstantsType.ERR_BOUNCE_SPEED_MIN), AIDefenseConstTBL.GetData(AIDefenseConstantsType.ERR_BOUNCE_SPEED_MAX));
        }

        /// <summary>
        /// Only a Normal ball can be bunted. force lets the bunt go through even after a swing has
        /// been flagged.
        /// </summary>
        public void OnBunt(bool force = false)
        {
            if (ballMgr.ballType != BallType.PitchBall)
                return;

            if (!force && gameInfo.isSwing) //에러계산에 영향을 미침 
                return;

            // Must run before playerMgr.OnBunt so the contact result uses this pitch's error
            // values.
            SetErrorChance();

            gameInfo.hitRatio = ballMgr.pitchRatio;    
            playerMgr.OnBunt();

            playerMgr.Pre_Calculate_Defense(true);

            // Hit by pitch ends here after the defense pre-calculation, so no swing message is
            // sent and gameMgr.OnSwing is not called.
            if (gameInfo.isHitByPitch)
            {
                return; //몸에스치면 return
            }

            batter_swing swingType;
            strikezoneArea zoneArea;
            gameMgr.runnerAIMgr.GetSwingMotion(true, out swingType, out zoneArea);
            gameInfo.swingType = swingType;
            gameInfo.strikezoneType = zoneArea;

            Debug.LogFormat("SwingType : {0}", gameInfo.swingType);

            // The network message goes out before the local gameMgr.OnSwing.
            if (gameMgr.isNetworkGame)
            {
                Instance.matchProtocol.OnSend_N_MATCH_SWING();
            }

            gameMgr.OnSwing();
        }

        /// <summary>
        /// If the pitch was already judged a ball, the bunt stance is cleared and the call has no
        /// other effect. Only a side that controls the attacking team or runs it as AI sends the
        /// bunt message, so the other client does not send it too.
        /// </summary>
        public void OnPressBunt(BuntType buntType)
        {
            if (gameInfo.hitResult == HitResult.Balls)
            {
                gameInfo.isBuntReady = false;
                return; //볼이었으면 return
            }

            gameInfo.isBuntReady = true;
            gameInfo.buntType = buntType;

            gameMgr.runnerAIMgr.OnBunt(true);

            if (gameMgr.isNetworkGame)
            {
                if (attackTeam.isControl || attackTeam.isAI)
                    Instance.matchProtocol.OnSend_N_MATCH_BUNT();
            }
        }

        /// <summary>
        /// Ignored once a swing has started, so letting go after contact does not undo the bunt.
        /// The same bunt message carries the release.
        /// </summary>
        public void OnReleaseBunt(BuntType buntType)
        {
            if (gameInfo.isSwing)
                return;

            gameInfo.isBuntReady = false;

            gameMgr.runnerAIMgr.OnBunt(false);

            if (gameMgr.isNetworkGame)
            {
                if (attackTeam.isControl || attackTeam.isAI)
                    Instance.matchProtocol.OnSend_N_MATCH_BUNT();
            }
        }

        /// <summary>
        /// Only in the Throw state is the indicator stored and the swing passed on. The overload
        /// without a position skips this state check.
        /// </summary>
        public void OnSwing(Vector2 indicatorPos, bool force = false)
        {
            if (gameMgr.GetGameState() != GameStateType.Throw)
                return;

            gameInfo.hitIndicatorPos = indicatorPos;

            OnSwing(force);
        }

        /// <summary>
        /// Same guards as OnBunt, plus an early return when the pitch was judged a ball. Contact
        /// uses the hitIndicatorPos stored by the other overload or set earlier.
        /// </summary>
        public void OnSwing(bool force = false)
        {
            if (ballMgr.ballType != BallType.PitchBall)
                return;

            if (gameInfo.hitResult == HitResult.Balls)
            {
                return; //볼이었으면 return
            }

            if (!force && gameInfo.isSwing) //에러계산에 영향을 미침 
                return;

            SetErrorChance();

            gameInfo.hitRatio = ballMgr.pitchRatio;
            playerMgr.OnSwing(gameInfo.hitIndicatorPos);

            Vector3 swingLocalPos = Vector3.zero;

            batter_swing swingType;
            strikezoneArea zoneArea;
            // Unlike OnBunt, the swing motion is read before the defense pre-calculation, and hit
            // by pitch does not end the call.
            gameMgr.runnerAIMgr.GetSwingMotion(false, out swingType, out zoneArea);
            gameInfo.swingType = swingType;
            gameInfo.strikezoneType = zoneArea;

            Debug.LogFormat("zone {0} / swing {1}", zoneArea, swingType);

            // A fouled hit plays no sound here. The miss sound plays only when the ball was
            // neither hit nor hit the batter.
            if (gameInfo.isHit && gameInfo.isFoul)
            {
            }
            else if (!gameInfo.isHitByPitch && !gameInfo.isHit) //헛스윙
            {
                gameMgr.gameSound.PlaySound(EffectSoundType.HitMiss1);
            }

            playerMgr.Pre_Calculate_Defense(true);

            if (gameMgr.isNetworkGame)
            {
                Instance.matchProtocol.OnSend_N_MATCH_SWING();
            }

            gameMgr.OnSwing();
        }

        /// <summary>
        /// Manual running is ignored at turn end, when playerMgr reports the turn can end, and
        /// after a GroundDouble or Homerun result.
        /// </summary>
        public void OnRun(BaseType baseType, bool isAdvance = true)
        {
            if (gameMgr.GetGameState() == GameStateType.TurnEnd)
                return;

            if (gameMgr.playerMgr.IsEnableTurnEnd())
                return;

            if (gameInfo.hitResult == HitResult.GroundDouble ||
                gameInfo.hitResult == HitResult.Homerun)
                return;

            // Any result of this call is not used here.
            runnerAIMgr.func.IsEnableRunManual(baseType, isAdvance);
        }

        /// <summary>
        /// Issues run orders in order from home back to first base, each through the same guards in
        /// OnRun.
        /// </summary>
        public void OnRunAll(bool isAdvance = true)
        {
            OnRun(BaseType.Base_H, isAdvance);
            OnRun(BaseType.Base_3, isAdvance);
            OnRun(BaseType.Base_2, isAdvance);
            OnRun(BaseType.Base_1, isAdvance);
        }

        public void OnSteal(E_PLAYER_POSITION runnerType, bool isActive)
        {
            gameMgr.SetStealToggle(runnerType, isActive);
        }

        public void OnPitchStart()
        {
            gameInfo.isPitchStart = true;
        }

        /// <summary>
        /// Stores the whole pitch choice, including the pitch TID looked up from the pitcher for
        /// the chosen type, before OnSelectPitchType runs. bToReleaseState jumps straight to
        /// ThrowRelease instead of ThrowWait.
        /// </summary>
        public void OnPitch(Vector2 indicatorPos, PitchType pitchType, PitchRelease releaseType, float releaseRatio, float speedRatio, bool bToReleaseState = false)
        {
            gameInfo.pitcherSelectPitch = pitchType;
            gameInfo.pitchIndicatorPos = indicatorPos;
            gameInfo.pitchTID = defenseTeam.pitcher.playerAttribute.GetPitchTID(pitchType);
            gameInfo.pitchRelease = releaseType;
            gameInfo.releaseRatio = releaseRatio;
            gameInfo.ballSpeedRatio = speedRatio;

            gameMgr.OnSelectPitchType();

            if (bToReleaseState)
            {
                gameMgr.SetGameState(GameStateType.ThrowRelease, true);
            }
            else
            {
                gameMgr.SetGameState(GameStateType.ThrowWait, true);
            }
        }

        /// <summary>
        /// BaseType.Max does nothing. pitchRelease is set to Max while a hold is active. Local
        /// games order a defense hold on 1B to 3B only (Base_H gets none) and enter Hold. Other
        /// games decrement the hold count and go back to ThrowWait.
        /// </summary>
        public void OnHold(BaseType baseType)
        {
            if (baseType != BaseType.Max)
            {
                gameInfo.holdBase = baseType;
                gameInfo.pitchRelease = PitchRelease.Max;

                if (gameMgr.isLocalGame)
                {
                    switch (baseType)
                    {
                        case BaseType.Base_1:
                            gameMgr.defenseCoreMgr.OnHold(DEFENSE_ACTION_BASE.Base1);
                            break;
                        case BaseType.Base_2:
                            gameMgr.defenseCoreMgr.OnHold(DEFENSE_ACTION_BASE.Base2);
                            break;
                        case BaseType.Base_3:
                            gameMgr.defenseCoreMgr.OnHold(DEFENSE_ACTION_BASE.Base3);
                            break;
                    }

                    gameMgr.SetGameState(GameStateType.Hold, true);
                }
                else
                {
                    gameInfo.DecHoldCount();
                    gameMgr.SetGameState(GameStateType.ThrowWait, true);
                }
            }
        }

        /// <summary>
        /// Maps a base to its defense throw button. BaseType.Max stands for the relay throw.
        /// </summary>
        public void OnThrow(BaseType baseType)
        {
            switch (baseType)
            {
                case BaseType.Base_1:
                    gameMgr.defenseCoreMgr.OnBaseButton(DEFENSE_ACTION_BASE.Base1);
                    break;
                case BaseType.Base_2:
                    gameMgr.defenseCoreMgr.OnBaseButton(DEFENSE_ACTION_BASE.Base2);
                    break;
                case BaseType.Base_3:
                    gameMgr.defenseCoreMgr.OnBaseButton(DEFENSE_ACTION_BASE.Base3);
                    break;
                case BaseType.Base_H:
                    gameMgr.defenseCoreMgr.OnBaseButton(DEFENSE_ACTION_BASE.BaseH);
                    break;
                case BaseType.Max:
                    gameMgr.defenseCoreMgr.OnBaseButton(DEFENSE_ACTION_BASE.Relay);
                    break;
            }
        }

        /// <summary>
        /// Throws only once, at the lead stealing runner's target base. For example, runners
        /// stealing from 1B and 2B draw a throw to 3B.
        /// </summary>
        public void OnStealThrow()
        {
            if (gameMgr.playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_3B) != null && gameInfo.stealInfo.steal3BtoHome)
            {
                OnThrow(BaseType.Base_H);
            }
            else if (gameMgr.playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_2B) != null && gameInfo.stealInfo.steal2Bto3B)
            {
                OnThrow(BaseType.Base_3);
            }
            else if (gameMgr.playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_1B) != null && gameInfo.stealInfo.steal1Bto2B)
            {
                OnThrow(BaseType.Base_2);
            }
        }

        public void OnIBBThrow()
        {
            //감싸는 투구의 경우 투구수 카운트가 되지만 볼로 처리 되지 않는 논리오류로 인해 아래 로직 사용 
            int stepCount = 3 - gameInfo.ballCount;
            for (int i = 0; i < stepCount; ++i)
            {
                gameMgr.defenseTeam.pitcher.IncPitchCount(1);
                gameInfo.IncBallCount();
            }

            gameInfo.pitchTID = defenseTeam.pitcher.playerAttribute.GetFirstPitchTID();
            gameMgr.OnSelectPitchType();
            gameInfo.hitResult = HitResult.Balls;
            gameInfo.pitchRelease = PitchRelease.Normal;
            // The pitch location depends only on the batter's handedness.
            gameInfo.pitchPos = gameMgr.attackTeam.curBatter.isLeftHand ? new Vector2(-1.63f, 1.37f) : new Vector2(1.47f, 1.32f);

            // The ball count is sent before the state changes to ThrowWait.
            if (gameMgr.isNetworkGame)
            {
                matchProtocol.OnSend_N_MATCH_BALL_COUNT(false);
            }

            gameMgr.SetGameState(GameStateType.ThrowWait, true);
        }
        #endregion
        #endregion

        #region - inGame UI API -
        /// <summary>
        /// Each method below only fires its UI key. Some keys differ from the method name, for
        /// example "OnAdjustOption", "OnShowError", "OnShield", "OnBurningStart" and
        /// "OnHRHitResult".
        /// </summary>
        public void OnGamePause()
        {
            ExeDelegate("OnGamePause");
        }

        public void OnGameEnd(GameMode mode, GameSubMode subMode, PlayModuleType type)
        {
            ExeDelegate("OnGameEnd", mode, subMode, type);
        }

        public void OnGameExit()
        {
            ExeDelegate("OnGameExit");
        }

        public void OnPlayerChange(System.Collections.Generic.List<ChangeData> lstDatas)
        {
            ExeDelegate("OnPlayerChange", lstDatas);
        }

        /// <summary>
        /// When player is omitted, the handler still gets two arguments, the second being null.
        /// </summary>
        public void OnTurnResult(TurnResult turnResult, Player player = null)
        {
            ExeDelegate("OnTurnResult", turnResult, player);
        }

        public void OnShowEmoticon(int ID, bool bAttackTeam)
        {
            ExeDelegate("OnShowEmoticon", ID, bAttackTeam);
        }

        public void OnAdjustOptionUI()
        {
            ExeDelegate("OnAdjustOption");
        }

        public void OnChangeSimulation()
        {
            ExeDelegate("OnChangeSimulation");
        }

        public void OnResizeStrikeZone()
        {
            ExeDelegate("OnResizeStrikeZone");
        }

        public void OnRefreshScoreBoard()
        {
            ExeDelegate("OnRefreshScoreBoard");
        }

        public void OnShowExclamationError(Player player, bool bPitcher)
        {
            // Arguments are the player, 0 for this exclamation form (1 for the question form
            // below), then 0 for a pitcher or 1 otherwise.
            ExeDelegate("OnShowError", player, 0, bPitcher ? 0 : 1);
        }

        public void OnShowQuestionError(Player player, bool bPitcher)
        {
            ExeDelegate("OnShowError", player, 1, bPitcher ? 0 : 1);
        }

        public void OnShieldEffect()
        {
            ExeDelegate("OnShield");
        }

        public void OnSpecialBall(int ballID)
        {
            ExeDelegate("OnSpecialBall", ballID);
        }

        public void OnStartTime(int time)
        {
            ExeDelegate("OnStartTime", time);
        }

        public void OnBullsEye(bool isL, bool isC, bool isR)
        {
            ExeDelegate("OnBullsEye", isL, isC, isR);
        }

        public void OnBurningEffect()
        {
            ExeDelegate("OnBurningStart");
        }

        public void OnStadiumHR(bool isL, bool isC, bool isR)
        {
            ExeDelegate("OnStadiumHR", isL, isC, isR);
        }

        public void OnRefreshFormShift()
        {
            ExeDelegate("OnRefreshFormShift");
        }

        /// <summary>
        /// The optional values default to 0 and are always passed, so the handler always receives
        /// four arguments.
        /// </summary>
        public void OnHRResult(HRGameResult hrGameResult, int value, int subValue=0, int ratio=0)
        {
            ExeDelegate("OnHRHitResult", hrGameResult, value, subValue, ratio);
        }
        #endregion
    }

}
