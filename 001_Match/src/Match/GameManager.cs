/*
 * Runs one baseball match from setup to teardown. Initialize builds the shared GameInfo, both
 * teams and every subsystem, and Update and FixedUpdate then drive those subsystems each frame
 * unless a local game is paused. Gameplay events come in through the On* handlers: pitch
 * selection, throw end, ball reports, judge reports and runner outs. Each handler updates the
 * counts and results kept in gameInfo, then passes them on to commentary, sound, camera direction,
 * the interface and, in network games, protocol packets. attackTeam and defenseTeam are worked out
 * from the inning half on every access, so they swap as soon as gameInfo.inningType changes. The
 * AI routines for pitch choice, simulated at-bats, substitutions and defensive shifts read and
 * write the same gameInfo.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;

namespace Match
{
    /// <summary>
    /// A plain class with no base type. Its Update, FixedUpdate and OnDrawGizmos run only when
    /// whatever owns the instance forwards those calls.
    /// </summary>
    public class GameManager
    {
        /// <summary>
        /// Receives the player whose animator raised the event. OnAnimatorEvent calls it with that
        /// player.
        /// </summary>
        public delegate void AnimatorEventDelegate(Player player);
        public delegate void delegateVoid();
        /// <summary>
        /// Holds one delegate slot per AnimatorEventType, indexed by the enum cast to int. Every
        /// type other than Max must therefore map to index 0 or 1. Registering a second delegate
        /// for the same type replaces the first one; it does not chain onto it.
        /// </summary>
        private AnimatorEventDelegate[] m_AnimatorEvent = new AnimatorEventDelegate[2];
        /// <summary>
        /// Static, so a handler attached here is shared by every GameManager instance and is not
        /// released by Destroy.
        /// </summary>
        public static delegateVoid onRefreshStrikeZone;
        public float stickMoveRate_P = 0.8f;
        public float stickMoveRate_B = 1f;
    	/// <summary>
    	/// Looked up through Instance on every access instead of being stored, so calls always
    	/// reach the protocol object Instance holds at that moment.
    	/// </summary>
    	private MatchProtocol matchProtocol{	get{return Instance.matchProtocol;}}
        public GameInfo gameInfo{get; private set;}
        private GameState gameState{get;set;}
        public GameModule gameModule{get; private set;}
        public GameModuleUI gameModuleUI{get; private set;}
        public GameInterface gameInterface{get; private set;}
        public GameSound gameSound{get; private set;}
        public GameCamera gameCamera{get; private set;}
        public GameRecorder gameRecorder{get; private set;}
        
        /// <summary>
        /// gameSituation and sendSituation are built the same way. AddPlayPattern searches
        /// sendSituation in network games and gameSituation otherwise.
        /// </summary>
        public GameSituation gameSituation{get; private set;}
        public GameSituation sendSituation{get; private set;}
        
        /// <summary>
        /// Created only for MyClub and League modes and null in all others. CheckChangePlayer
        /// relies on that null to decide between sending a keeper packet and applying a
        /// substitution directly.
        /// </summary>
        public GameKeeper gameKeeper{get; private set;}

        public GameForceSystem gameForce{get; private set;}
        public GameJumper gameJumper{get; private set;}
        public GameMission gameMission{get; private set;}
        
		public CommentaryManager commentaryMgr{get; private set;}

		public UserPlayPattern userPlayPattern{get; private set;}

        public BallManager ballMgr{get; private set;}
        public PlayerManager playerMgr{get; private set;}
        public CoachManager coachMgr{get; private set;}
        public JudgeManager judgeMgr{get; private set;}

        public AIPlayerFunction aiPlayerFunc{get; private set;}
        public AIPlayerChangeFunc aiChangeFunc{get; private set;}

        public DCoreManager defenseCoreMgr{get; private set;}
        public OffenceManager runnerAIMgr{get; private set;}

        public ResourceCacheManager resourceCacheMgr{get; private set;}
        public StadiumManager stadiumMgr{get; private set;}
        public MatchChangeManager changeMgr{get; private set;}
        public CustomTimer skipTimer{get; private set;}

        public GameDirection gameDirection{get; private set;}

        public Team awayTeam{get; private set;}
        public Team homeTeam{get; private set;}
        /// <summary>
        /// Top half: away bats and home fields. Bottom half: the reverse. Because both properties
        /// are recomputed on each read, a reference to attackTeam taken before an inning change
        /// still points at the old batting side.
        /// </summary>
        public Team attackTeam{ get { return (gameInfo.inningType == InningType.Top) ? awayTeam : homeTeam; } }
        public Team defenseTeam{ get { return (gameInfo.inningType == InningType.Top) ? homeTeam : awayTeam; } }
        
        public PlayModuleType curModuleType{ get { return gameModule.moduleType; } }
        /// <summary>
        /// Only NetPlay and NetView count as network games. Every other module type, including the
        /// highlight and tutorial modes, is local.
        /// </summary>
        public bool isNetworkGame{ get { return curModuleType == PlayModuleType.NetPlay || curModuleType == PlayModuleType.NetView; } }
        public bool isLocalGame{ get { return !isNetworkGame; } }
        /// <summary>
        /// Manual play covers single play, net play, the daily extra-inning mode and the tutorial.
        /// View and highlight modes are excluded.
        /// </summary>
        public bool isManualGame{ get { return curModuleType == PlayModuleType.SinglePlay || curModuleType == PlayModuleType.NetPlay 
                || curModuleType == PlayModuleType.SingleDailyExInning || curModuleType == PlayModuleType.SingleTutorial;} }
        public bool isViewGame{ get { return curModuleType == PlayModuleType.SingleView || curModuleType == PlayModuleType.NetView; } }
        public bool isHighlightGame{ get { return curModuleType == PlayModuleType.SingleHighlight || curModuleType == PlayModuleType.NetHighlight; } }
        
        public bool isWithDH{ get { return gameInfo.isWithDH; } }
        public bool isTieBreaking{ get { return gameInfo.isTieBreaking; } }
        
        public bool isAllStar{ get { return gameInfo.isAllStar; } }

        public bool isCatcherLead {	get { return GameSetting.GetSetting_Bool (SettingType.PlayOptionCatcherLead);} } 
        public bool isAutoTracking { get { return GameSetting.GetSetting_Bool (SettingType.PlayOptionAutoTracking);} }
        /// <summary>
        /// Auto defense and auto running are always off in network games, whatever the stored
        /// setting says.
        /// </summary>
        public bool isAutoDefense { get { return isLocalGame && GameSetting.GetSetting_Bool (SettingType.PlayOptionAutoDefense);} }   
        public bool isAutoRunning { get { return isLocalGame && GameSetting.GetSetting_Bool (SettingType.PlayOptionAutoRunning);} }   
        /// <summary>
        /// Pause is honoured only in local games. A network match keeps updating even if
        /// gameInfo.pause is set.
        /// </summary>
        public bool pause{get { return isLocalGame && gameInfo.pause; }}

        public bool isAutoPredict;

        public bool HitRewindDone;
        
        // 투수가 공 던져서 타격 전까지 걸린 시간 측정용
        public CustomTimer FromPitcherThrowTimer {get;set;}
        // 마지막 타격때 경과된 시간
        public float hitTime {get;set;}

        /// <summary>
        /// Registers this instance in static slots on several classes, so those classes always see
        /// the most recently constructed GameManager. The throw timer is created here rather than
        /// in Initialize because Update and OnReset both use it.
        /// </summary>
        public GameManager()
        {
            IUtility.SetGameManager(this);
            DefenseMoveController.gameMgr = this;
            PlayerStateMachineBase.gameMgr = this;
            ResourceCacheManager.gameMgr = this;
            IUtility.SetGameManager(this);
            FromPitcherThrowTimer = new CustomTimer();
        }

        /// <summary>
        /// Read from DataCenter on every access; nothing is stored here.
        /// </summary>
        public ReplayExporter replayExport { get { return DataCenter.Inst.replayMgr.replayExport; } }

        /// <summary>
        /// View is checked before Highlight, and anything else counts as normal play. The two sets
        /// of module types do not overlap, so the order only decides precedence.
        /// </summary>
        public PlayType playType
        {
            get
            {
                if (isViewGame) return PlayType.View;
                if (isHighlightGame) return PlayType.Highlight;
                return PlayType.Play;
            }
        }

        /// <summary>
        /// Builds the match in dependency order. gameInfo and gameState come first, then both teams
        /// so that attackTeam and defenseTeam resolve, then the modules and managers, many of which
        /// receive this instance. With simulator set to true, the UI, force, sound, camera,
        /// resource cache, commentary, play pattern, ball, defense core, direction and stadium
        /// objects are never created. Those properties stay null, so Update, FixedUpdate, OnReset
        /// and most On* handlers cannot be used in that mode. The method always returns true.
        /// </summary>
        public bool Initialize(DataManager dataMgr, bool simulator)
        {
            gameInfo = new GameInfo();
            // The hold count is reset separately, right after the general reset from the data
            // manager's set info.
            gameInfo.Reset(dataMgr.setInfo);
            gameInfo.ResetHoldCount();
            gameState = new GameState(this);
            aiPlayerFunc = new AIPlayerFunction(this);
            aiChangeFunc = new AIPlayerChangeFunc(this);
            changeMgr = new MatchChangeManager();

            awayTeam = new Team(this);
            homeTeam = new Team(this);
            
            awayTeam.Initialize(dataMgr.teamMgr.awayTeam);
            homeTeam.Initialize(dataMgr.teamMgr.homeTeam);
			
            gameModule = new GameModule(this);

            // Presentation and physics subsystems exist only outside the simulator. Everything
            // after this block is created in both modes.
            if (simulator == false)
            {
                gameModuleUI = new GameModuleUI();
                gameForce = new GameForceSystem();
                gameSound = new GameSound();
                gameSound.Initialize();
                gameCamera = new GameCamera(this);
                gameCamera.Initialize();
                resourceCacheMgr = new ResourceCacheManager();
                
                // The cache is initialized here because StadiumManager receives it at construction
                // further down.
                resourceCacheMgr.Initialize();
                
				commentaryMgr = new CommentaryManager(this);
				userPlayPattern = new UserPlayPattern();

                ballMgr = new BallManager(this);
                ballMgr.Initialize();
                defenseCoreMgr = new DCoreManager();
                // DCoreManager gets its back reference through a field assignment instead of its
                // constructor, so it must not use gameMgr before this line.
                defenseCoreMgr.gameMgr = this;

                gameDirection = new GameDirection();
                gameDirection.Initialize();
            }

            // The runner AI and the player manager are built in both modes and receive the
            // simulator flag so they can adapt themselves.
            runnerAIMgr = new OffenceManager();
            runnerAIMgr.Initialize(simulator, this);

            playerMgr = new PlayerManager(this);
            playerMgr.Initialize(simulator);
            
            gameRecorder = new GameRecorder(this);
            gameRecorder.Initialize();

            

            gameInterface = new GameInterface(this);
            gameInterface.Initialize();
            // Both situation trackers start from the same constructor argument and are initialized
            // independently.
            gameSituation = new GameSituation(0);
            gameSituation.Initialize();
            sendSituation = new GameSituation(0);
            sendSituation.Initialize();

            gameJumper = new GameJumper();
            gameJumper.Initialize();

            judgeMgr = new JudgeManager(this);
            judgeMgr.Initialize(simulator);

            coachMgr = new CoachManager();

            // Taken by reference from the data manager rather than constructed, so mission state
            // is shared with it.
            gameMission = dataMgr.gameMission;

            if (simulator == false)
            {
                stadiumMgr = new StadiumManager(resourceCacheMgr);
            }

            // Computed once per match. CalcAIPitchAndSteal later reads
            // MatchUtility.strikeZoneCenter.
            MatchUtility.CalcStrikeZone();
            
            if (dataMgr.gameMode == GameMode.MyClub || dataMgr.gameMode == GameMode.League)
            {
                gameKeeper = new GameKeeper(this);
            }

            return true;
            
        }
        
        /// <summary>
        /// Null checks make this callable after a partial Initialize, such as in simulator mode.
        /// gameKeeper, both situations, the recorder and the camera are nulled right after cleanup;
        /// sound, cache, change manager and stadium are nulled at the end.
        /// </summary>
        public void Destroy()
        {
            if (gameKeeper != null)
            {
                gameKeeper.Clear();
                gameKeeper = null;
            }

            if (gameSituation != null)
            {
                gameSituation.Destroy();
                gameSituation = null;
            }
            
            if (sendSituation != null)
            {
                sendSituation.Destroy();
                sendSituation = null;
            }


            if (gameRecorder != null) { gameRecorder.Destroy(); gameRecorder = null; }
            if (gameCamera != null) { gameCamera.Destroy(); gameCamera = null; }
            if (gameSound != null) { gameSound.Destroy(); }
            if (resourceCacheMgr != null) { resourceCacheMgr.Destroy(); }
            if (changeMgr != null) { changeMgr.Destroy(); }
            if (playerMgr != null) { playerMgr.Destoy(); }
            if (runnerAIMgr != null) { runnerAIMgr.Destroy(); }

            stadiumMgr = null;
            gameSound = null;
            resourceCacheMgr = null;
            changeMgr = null;
        }
        
        /// <summary>
        /// Per-frame order: defense AI, runner AI, ball, state machine, both teams, commentary,
        /// direction, camera, sound, jumper. Every member used here exists only after a
        /// non-simulator Initialize.
        /// </summary>
        public void Update()
        {
            if (pause) return;
            
            defenseCoreMgr.DUpdate();
            runnerAIMgr.OUpdate();
            ballMgr.Update();
            gameState.Update();
            awayTeam.Update();
            homeTeam.Update();
            commentaryMgr.Update();
            gameDirection.Update();
            gameCamera.Update();
            gameSound.Update();

            // The throw-to-hit timer accumulates frame time only while Active. OnReset switches it
            // off.
            if ( FromPitcherThrowTimer.Active ) { FromPitcherThrowTimer.Time += Time.deltaTime; }
            
            gameJumper.Update();
        }

        /// <summary>
        /// Steps ball physics with the fixed delta before players, judges, the state machine and
        /// the camera are updated in the same fixed step.
        /// </summary>
        public void FixedUpdate()
        {
            if (pause) return;

            ballMgr.FixedUpdate(Time.fixedDeltaTime);
            playerMgr.Update();
            judgeMgr.Update();
            gameState.FixedUpdate();
            gameCamera.FixedUpdate();
        }
        
        public void OnDrawGizmos()
        {
            if (ballMgr != null)
            {
                ballMgr.OnDrawGizmos();
            }
        }
        
        /// <summary>
        /// Max is a sentinel and is ignored. Passing null clears the slot for that type.
        /// </summary>
        public void SetOnAnimatorEventFunction(AnimatorEventType type,AnimatorEventDelegate dele){
            if(type == AnimatorEventType.Max)
                return;

            m_AnimatorEvent[(int)type] = dele;
        }

        /// <summary>
        /// Events with no registered delegate are dropped without error.
        /// </summary>
        public void OnAnimatorEvent(AnimatorEventType type,Player player)
        {
            if(type == AnimatorEventType.Max)
                return;

            if(m_AnimatorEvent[(int)type] == null)
                return;
            

            m_AnimatorEvent[(int)type](player);
        }
        
        /// <summary>
        /// Leaving ChangeInning always passes through ChangeInningEnd. If the current state is
        /// ChangeInning and a different target is requested, ChangeInningEnd is forced first and
        /// the requested state is applied after it. Ready2Hit and ThrowStart also reset the
        /// batter's attack situation and set the hit step to wait. For QuickMatch and EventMatch,
        /// PreviousInfo is redirected to DefenseLineupInfo.
        /// </summary>
        public void SetGameState(GameStateType type, bool force = false)
        {
            GameStateType prev = gameState.state;
            if (prev == GameStateType.ChangeInning)
            {
                // When the target is ChangeInningEnd itself it is not forced here, because the
                // SetState call at the end of the method applies it.
                if(type != GameStateType.ChangeInningEnd)
                    gameState.SetState(GameStateType.ChangeInningEnd, true);
            }
            
            switch (type)
            {
                case GameStateType.Ready2Hit:
                    {
                        // The batter's animator parameters must exist before its attack situation
                        // can be reset, so a batter whose animator is not yet set up is skipped.
                        if (attackTeam != null && attackTeam.curBatter != null && attackTeam.curBatter.animator.parameter != null)
                        {
                            playerMgr.SetAtkSituation(attackTeam.curBatter.playerRole, 0, 0, false);
                            runnerAIMgr.SetBatterHitStep(batter_hitstep.wait, false);
                        }
                    }
                    break;
                
                case GameStateType.ThrowStart:
                    {
                        if (attackTeam != null && attackTeam.curBatter != null && attackTeam.curBatter.animator.parameter != null)
                        {
                            playerMgr.SetAtkSituation(attackTeam.curBatter.playerRole, 0, 0, false);
                            runnerAIMgr.SetBatterHitStep(batter_hitstep.wait, false);
                        }
                    }
                    break;
                default:
                    {
                        // QuickMatch and EventMatch skip the previous-info screen and go straight
                        // to the defense lineup.
                        if(type == GameStateType.PreviousInfo)
                        {
                            GameMode mode = Instance.MatchInfo.gameMode;
                            if (mode == GameMode.QuickMatch || mode == GameMode.EventMatch)
                            {
                                type = GameStateType.DefenseLineupInfo;
                            }
                        }
                        break;
                    }
                
            }
            gameState.SetState(type, force);
			// The jumper's skip state is cleared on every transition, including forced ones.
			gameJumper.SetSkipState(false);
        }

        public GameStateType GetGameState()
        {
            return gameState.state;
        }
        
        public GameStateType GetNextGameState()
        {
            return gameState.nextState;
        }

        /// <summary>
        /// Places the AI pitch indicator from the last SPMax entry of the pitch's front data and
        /// its ball data. X is shifted by ball minus front and Y by front minus ball. Example:
        /// pitchPos (0.1, 0.5), front last entry (0.3, 0.2), ball last entry (0.25, 0.1) gives x =
        /// 0.1 - 0.3 + 0.25 = 0.05 and y = 0.5 + 0.2 - 0.1 = 0.6. front.count must be at least 1,
        /// and the ball data must have as many SPMax entries.
        /// </summary>
        public void CalcAIPitchIndicatorPos()
        {
            BallData front = BallDataTBL.GetBallData(gameInfo.pitchTID, true);
            BallData ball = BallDataTBL.GetBallData(gameInfo.pitchTID, false);
            int idx = front.count - 1;
            gameInfo.pitchIndicatorPos = new Vector2(
                gameInfo.pitchPos.x - front.SPMax[idx].x + ball.SPMax[idx].x,
                gameInfo.pitchPos.y + front.SPMax[idx].y - ball.SPMax[idx].y);
        }
        
        /// <summary>
        /// Clears per-play state in order: the throw timer and hitTime, then defense AI, runner AI
        /// and ball. Next come the thirteen player slots, followed by the defensive shift, which
        /// runs after the players are back in position, and finally the judges.
        /// </summary>
        public void OnReset()
        {
            FromPitcherThrowTimer.Active = false;
            hitTime = 0;
            defenseCoreMgr.Reset();
            runnerAIMgr.Reset();
            ballMgr.Reset();

            Player player = null;
            // Walks the 13 consecutive enum values starting at ePP_P. Empty slots are skipped.
            for (int i = 0; i < 13; ++i)
            {
                player = playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_P + i);
                if (player != null)
                {
                    player.Reset();
                    playerMgr.ResetPosition(player);
                }
            }

            AdjustDefenseFormation();
            judgeMgr.Reset();
        }

        /// <summary>
        /// Covers the batters and pitchers of both teams; null entries are skipped. A player listed
        /// in both arrays of a team is refreshed twice.
        /// </summary>
        public void RefreshPlayerStatus()
        {
            Player player = null;

            for(int i = 0; i < attackTeam.batters.Length; ++i)
            {
                player = attackTeam.batters[i];
                if(player != null){
                    player.playerAttribute.RefreshAttributes();
                }
            }

            for(int i = 0; i < attackTeam.pitchers.Length; ++i)
            {
                player = attackTeam.pitchers[i];
                if(player != null){
                    player.playerAttribute.RefreshAttributes();
                }
            }

            for(int i = 0; i < defenseTeam.batters.Length; ++i)
            {
                player = defenseTeam.batters[i];
                if(player != null){
                    player.playerAttribute.RefreshAttributes();
                }
            }

            for(int i = 0; i < defenseTeam.pitchers.Length; ++i)
            {
                player = defenseTeam.pitchers[i];
                if(player != null){
                    player.playerAttribute.RefreshAttributes();
                }
            }
        }

        /// <summary>
        /// Same traversal as RefreshPlayerStatus, but it refreshes each player's record totals
        /// instead of attributes.
        /// </summary>
        public void RefreshPlayerRecord()
        {
            Player player = null;

            for(int i = 0; i < attackTeam.batters.Length; ++i)
            {
                player = attackTeam.batters[i];
                if(player != null){
                    player.recorder.RefreshTotalReocrd();
                }
            }

            for(int i = 0; i < attackTeam.pitchers.Length; ++i)
            {
                player = attackTeam.pitchers[i];
                if(player != null){
                    player.recorder.RefreshTotalReocrd();
                }
            }

            for(int i = 0; i < defenseTeam.batters.Length; ++i)
            {
                player = defenseTeam.batters[i];
                if(player != null){
                    player.recorder.RefreshTotalReocrd();
                }
            }

            for(int i = 0; i < defenseTeam.pitchers.Length; ++i)
            {
                player = defenseTeam.pitchers[i];
                if(player != null){
                    player.recorder.RefreshTotalReocrd();
                }
            }
        }

        /// <summary>
        /// A pitchTID below 1 means no pitch has been chosen, so the pitcher's first pitch is used
        /// instead. The indicator position is worked out only for an AI defense, after CalcPitching
        /// has run in the same call.
        /// </summary>
        public void OnSelectPitchType()
        {
            if (gameInfo.pitchTID < 1){
                gameInfo.pitchTID = defenseTeam.pitcher.playerAttribute.GetFirstPitchTID();
            }

            aiPlayerFunc.CalcPitching(defenseTeam.isAI);

            if (defenseTeam.isAI)
            {
                CalcAIPitchIndicatorPos();
            }
        }
        
        /// <summary>
        /// Acts only when the local user's team is batting. An AI defense picks a random pitch
        /// before the state moves to ThrowWait, so the pitch is ready when waiting for the throw
        /// begins.
        /// </summary>
        public void OnBatterReady()
        {
			if (!attackTeam.isMyTeam) return;

            // AI 투구 선택
            if (defenseTeam.isAI)
            {
                gameInfo.pitchTID = defenseTeam.pitcher.playerAttribute.GetRandomPitchTID();
                OnSelectPitchType();
            }
            
            SetGameState(GameStateType.ThrowWait, true);
        }
        
        /// <summary>
        /// The wild-pitch defense camera follows the ball object.
        /// </summary>
        public void OnDirectionWildPitch()
        {
            gameCamera.ActiveCamera(CameraType.Wild_Pitch_Defense);
            gameCamera.SetTarget(ballMgr.ballObject);
            gameCamera.SetTargetPos();
        }
        
        /// <summary>
        /// Checks steals from the most advanced runner backwards: home, then third, then second.
        /// Only the lead steal gets a direction. For a steal of home the camera takes the ball
        /// position once and then has its target cleared, so it does not keep tracking the ball.
        /// </summary>
        public void OnDirectionSteal()
        {
            if (gameInfo.stealInfo.steal3BtoHome)
            {
                gameCamera.ActiveCamera(CameraType.Steal_Defense);
                    gameCamera.SetTarget(ballMgr.ballObject);
                    gameCamera.SetTargetPos();
                gameCamera.SetTarget(null);
            }
            else if (gameInfo.stealInfo.steal2Bto3B)
            {
                if (attackTeam.isMyTeam)
                {
                    gameDirection.PlayDirection(IngameDirectionType.ThrowEnd_Steal3B_Att);
                }
                else
                {
                    gameDirection.PlayDirection(IngameDirectionType.ThrowEnd_Steal3B_Def);
                }
            }
            else if (gameInfo.stealInfo.steal1Bto2B)
            {
                if (attackTeam.isMyTeam)
                {
                    gameDirection.PlayDirection(IngameDirectionType.ThrowEnd_Steal2B_Att);
                }
                else
                {
                    gameDirection.PlayDirection(IngameDirectionType.ThrowEnd_Steal2B_Def);
                }
			}
        }

		/// <summary>
		/// When the user's team is batting, the swing flag and the batter's hand select the
		/// strikeout direction, and the catcher reacts only while the catcher-arm camera is active.
		/// Otherwise the pitcher's hand selects the direction, and at three or more outs the
		/// change-side directions play instead. The pitcher's emotion is then set while fewer than
		/// three outs are recorded, and the device always vibrates.
		/// </summary>
		public void OnDirectionSO()
		{
			if (attackTeam.isMyTeam)
			{
				if (gameInfo.isSwing)
				{
					if (attackTeam.curBatter.isLeftHand)
					{
						gameDirection.PlayDirection(IngameDirectionType.StrikeOut_L);
					}
					else
					{
						gameDirection.PlayDirection(IngameDirectionType.StrikeOut_R);
					}
				}
				else
				{
					if (attackTeam.curBatter.isLeftHand)
					{
						gameDirection.PlayDirection(IngameDirectionType.Looking_StrikeOut_L);
					}
					else
					{
						gameDirection.PlayDirection(IngameDirectionType.Looking_StrikeOut_R);
					}
				}

				if (defenseTeam.catcher != null && gameCamera.isActiveCatcherArm)
				{
					defenseTeam.catcher.animator.parameter.SetBool(E_PARAMETER_DEFENDER.bCatcherCatchEnd.ToString(), true);

					// The catch detail is varied only with the bases empty. With runners alive,
					// just the catch-end flag is set.
					if (runnerAIMgr.GetRunnerCount(runnerCountType.alive) == 0)
					{
						// A 50 percent roll picks the first detail value. Otherwise the batter's
						// hand chooses between the other two.
						if (MatchUtility.CheckRandomPer100(50))
						{
							defenseTeam.catcher.animator.parameter.SetInt(E_PARAMETER_DEFENDER.CatcherCatchDetailType.ToString(), 101);
						}
						else if (attackTeam.curBatter.isLeftHand)
						{
							defenseTeam.catcher.animator.parameter.SetInt(E_PARAMETER_DEFENDER.CatcherCatchDetailType.ToString(), 102);
						}
						else
						{
							defenseTeam.catcher.animator.parameter.SetInt(E_PARAMETER_DEFENDER.CatcherCatchDetailType.ToString(), 100);
						}
					}
				}
			}
			else
			{
				// Below three outs the normal pitcher strikeout direction plays along with a
				// catcher reaction that does not depend on the camera. At three or more outs the
				// change variants play and the catcher is not touched.
				if (gameInfo.outCount < 3)
				{
					if (defenseTeam.pitcher.isLeftHand)
					{
						gameDirection.PlayDirection(IngameDirectionType.StrikeOut_Pitcher_L);
					}
					else
					{
						gameDirection.PlayDirection(IngameDirectionType.StrikeOut_Pitcher_R);
					}

					if (defenseTeam.catcher != null)
					{
						defenseTeam.catcher.animator.parameter.SetBool(E_PARAMETER_DEFENDER.bCatcherCatchEnd.ToString(), true);

						if (attackTeam.curBatter.isLeftHand)
						{
							defenseTeam.catcher.animator.parameter.SetInt(E_PARAMETER_DEFENDER.CatcherCatchDetailType.ToString(), 102);
						}
						else
						{
							defenseTeam.catcher.animator.parameter.SetInt(E_PARAMETER_DEFENDER.CatcherCatchDetailType.ToString(), 100);
						}
					}
				}
				else
				{
					if (defenseTeam.pitcher.isLeftHand)
					{
						gameDirection.PlayDirection(IngameDirectionType.StrikeOut_Change_L);
					}
					else
					{
						gameDirection.PlayDirection(IngameDirectionType.StrikeOut_Change_R);
					}
				}
			}
			
			// nResultEmotionId of 0 means no emotion applies, so the pitcher's defense situation
			// is left unchanged.
			if (defenseTeam.pitcher != null && gameInfo.outCount < 3)
            {
                INNING_END_EMOTION_TYPE emotionType = MatchUtility.GetInningEndEmotionType(gameInfo.homeScore, gameInfo.awayScore, gameInfo.inningScore, defenseTeam.pitcher.isHomeTeam, gameInfo.inning);

                int nResultEmotionId = 0, nDetailId = 0;
                MatchUtility.GetPSOMotionType(emotionType, gameInfo.homeScore, gameInfo.awayScore, defenseTeam.pitcher.isHomeTeam, out nResultEmotionId, out nDetailId);
                if (nResultEmotionId != 0)
                {
                    playerMgr.SetDefSituation(E_PLAYER_POSITION.ePP_P, nResultEmotionId, nDetailId);
                }
            }

            GameSetting.PlayVibrate();
		}

		public void OnDirectionContendBase1()
		{
			gameDirection.PlayDirection(IngameDirectionType.Contend_base1);
		}

        public void OnDirectionContendHome(E_PLAYER_POSITION playerRole)
        {
            gameDirection.PlayDirection(IngameDirectionType.Contend_home, false, playerRole);
        }

		/// <summary>
		/// Maps the runners on base to a home-run scoring direction, which works out to runnerCount
		/// + 1 runs. Example: two runners give HomeRun_Score3. Zero and any unexpected value fall
		/// back to HomeRun_Score1.
		/// </summary>
		public void OnDirectionHomeRunScore(int runnerCount)
		{
			switch (runnerCount)
			{
			case 0 :
			default : gameDirection.PlayDirection(IngameDirectionType.HomeRun_Score1); break;
			case 1 : gameDirection.PlayDirection(IngameDirectionType.HomeRun_Score2); break;
			case 2 : gameDirection.PlayDirection(IngameDirectionType.HomeRun_Score3); break;
			case 3 : gameDirection.PlayDirection(IngameDirectionType.HomeRun_Score4); break;
			}
		}
        
		/// <summary>
		/// Unless the catch type is a wild pitch, every runner who is not stealing is sent back to
		/// their base first. The pitch result then updates counts, commentary, sound, the interface
		/// and the catcher. The home-plate judge and the scoreboard are refreshed for every result.
		/// </summary>
		public void OnThrowEnd()
        {
            if (defenseCoreMgr.HitBallCatchType != HITBALL_CATCH_TYPE.WildPitch)
            {
                Player runner = playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_1B);
                if (runner != null && gameInfo.stealInfo.steal1Bto2B == false)
                    runner.aiRunner.SetRunnerState(runnerState.returnbase, false);

				runner = playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_2B);
				if (runner != null && gameInfo.stealInfo.steal2Bto3B == false)
					runner.aiRunner.SetRunnerState(runnerState.returnbase, false);

				runner = playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_3B);
				if (runner != null && gameInfo.stealInfo.steal3BtoHome == false)
					runner.aiRunner.SetRunnerState(runnerState.returnbase, false);
            }

            switch (gameInfo.hitResult)
            {
                case HitResult.Strike:
                    {
                        // A pitch taken without a swing cancels the batter's hit step.
                        if(gameInfo.swingType == batter_swing.none)
                        {
                            runnerAIMgr.SetBatterHitStep(batter_hitstep.cancel, false);
                        }

                        // The strike is counted before the sound is chosen. A count of 1 after the
                        // increment plays CallStrike, and any higher count plays CallStrike2.
                        gameInfo.IncStrikeCount();
                        gameInfo.turnResult = TurnResult.Strike;

                        gameInterface.OnTurnResult(gameInfo.turnResult, null);

                        if (gameInfo.isSwing)
                        {
                            commentaryMgr.PlayCommentary(CommentatorSoundType.SwingStrike);
                        }
                        else
                        {
                            commentaryMgr.PlayCommentary(CommentatorSoundType.Strike);
                        }

						gameSound.PlaySound(EffectSoundType.CatcherCatch);

						if (gameInfo.strikeCount == 1)
						{
							gameSound.PlaySound(EffectSoundType.CallStrike);
						}
						else
						{
							gameSound.PlaySound(EffectSoundType.CallStrike2);
						}
                        
                        Player catcher = playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_C);
                        if (catcher != null && gameCamera.isActiveCatcherArm)
						{
                            catcher.animator.parameter.SetBool(E_PARAMETER_DEFENDER.bCatcherCatchEnd.ToString(), true);
                        }
                    }
                    break;
                
                // Strike three goes through OnJudgeRunnerOut, which adds the out and sets
                // turnResult to Out. It is overwritten with StrikeOut on the next line, so this
                // order must stay as it is.
                case HitResult.StrikeOut:
					
					if (gameInfo.isSwing)
					{
						commentaryMgr.PlayCommentary(CommentatorSoundType.SwingOut);
					}
					else
					{
						commentaryMgr.PlayCommentary(CommentatorSoundType.StrikeOut);
					}
					gameSound.PlaySound(EffectSoundType.CatcherCatch);
					gameSound.PlaySound(EffectSoundType.CallStrikeOut);

					OnJudgeRunnerOut(E_PLAYER_POSITION.ePP_BATTER, true);
					gameInfo.turnResult = TurnResult.StrikeOut;
					// The pitcher is passed to the interface only when the local user's team is
					// fielding.
					gameInterface.OnTurnResult(gameInfo.turnResult, defenseTeam.isMyTeam ? defenseTeam.pitcher : null);
                    break;

                case HitResult.Ball:
                    {
                        if(gameInfo.swingType == batter_swing.none)
                        {
                            runnerAIMgr.SetBatterHitStep(batter_hitstep.cancel, false);
                        }

						commentaryMgr.PlayCommentary(CommentatorSoundType.Ball);
						gameSound.PlaySound(EffectSoundType.CatcherCatch);
						// The call sound is chosen before the ball is counted. Example: with
						// ballCount at 2 the sound is CallBall1 + 2, and only then does the count
						// become 3.
						gameSound.PlaySound((EffectSoundType)(EffectSoundType.CallBall + gameInfo.ballCount));

                        gameInfo.IncBallCount();
                        gameInfo.turnResult = TurnResult.Ball;

                        gameInterface.OnTurnResult(gameInfo.turnResult, null);
                        
                        Player catcher = playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_C);
                        if (catcher != null && gameCamera.isActiveCatcherArm)
						{
                            catcher.animator.parameter.SetBool(E_PARAMETER_DEFENDER.bCatcherCatchEnd.ToString(), true);
                        }
                    }
                    break;

                case HitResult.Balls:
					{
						gameSound.PlaySound(EffectSoundType.CatcherCatch);

						// An intentional walk skips the commentary and the base-on-balls call but
						// still moves the runners.
						if (!gameInfo.isIBB)
						{
							commentaryMgr.PlayCommentary(CommentatorSoundType.BaseOnBalls);
							gameInfo.turnResult = TurnResult.BaseOnBalls;
							gameSound.PlaySound(EffectSoundType.CallBaseOnBalls);
						}
						else
						{
							gameInfo.turnResult = TurnResult.IntentionalWalk;
						}

						// OnBaseOnBalls takes false for a walk and true for a hit-by-pitch.
						runnerAIMgr.gameState.OnBaseOnBalls(false);
						gameInterface.OnTurnResult(gameInfo.turnResult, null);
						gameDirection.PlayDirection(IngameDirectionType.Balls, attackTeam.curBatter.isLeftHand, E_PLAYER_POSITION.ePP_BATTER);
					}
                    break;

                case HitResult.HitByPitch:
					{
						commentaryMgr.PlayCommentary(CommentatorSoundType.HitByPitch);
						gameSound.StopCheer(1.0f);
						gameSound.PlaySound(EffectSoundType.HitByPitch);
						gameSound.PlaySound(EffectSoundType.CallHitByPitch);
						runnerAIMgr.gameState.OnBaseOnBalls(true);
						gameInfo.turnResult = TurnResult.HitByPitch;
						gameInterface.OnTurnResult(gameInfo.turnResult, null);
						gameDirection.PlayDirection(IngameDirectionType.HitByPitch, attackTeam.curBatter.isLeftHand, E_PLAYER_POSITION.ePP_BATTER);
						GameSetting.PlayVibrate();
					}
                    break;
            }

			// The home-plate judge receives whatever turnResult the switch left, including Out or
			// StrikeOut set by OnJudgeRunnerOut.
			Judge judge = judgeMgr.GetJudge(E_PLAYER_POSITION.ePP_JUDGE_H);
			if (judge != null)
			{
				judge.SetTurnResult(gameInfo.turnResult, true);
			}

			gameInterface.OnRefreshScoreBoard();
        }
        
        public void OnSwing()
        {
            runnerAIMgr.SetBatterHitStep(batter_hitstep.hit, false);
        }
        
        /// <summary>
        /// Both the logic module and the UI module receive the current game state. gameModuleUI is
        /// null after a simulator Initialize.
        /// </summary>
        public void ChangeModule(PlayModuleType type, bool force = false)
        {
            gameModule.Change(type, force, GetGameState());
            gameModuleUI.Change(type, force, GetGameState());
        }

        /// <summary>
        /// Clears both teams' pitcher-change flags. Outside the simulator the stadium gets the
        /// inning minus one; for example, inning 3 calls SetInning(2).
        /// </summary>
        public void ChangeInning(InningType type, bool bSimulator = false)
		{
			attackTeam.isPitcherChange = false;
			defenseTeam.isPitcherChange = false;

            if (bSimulator == false)
            {
                stadiumMgr.SetInning(gameInfo.inning - 1);
                playerMgr.SetInning();
            }

        }
        
        /// <summary>
        /// Rebuilds the hit ball from the hit parameters stored in gameInfo, then rewinds defense
        /// to ball-hit timing and rewinds the runners. This lets a recorded hit be replayed from
        /// the same inputs.
        /// </summary>
        public void OnHitRewindStart()
        {
            ballMgr.OnHit(gameInfo.hitPos);
            ballMgr.MakeHitBall(
                gameInfo.hitPos,
                gameInfo.LHValue,
                gameInfo.LRValue,
                gameInfo.hitForce,
                gameInfo.hitSlice,
                gameInfo.sliceAngle,
                gameInfo.slicePoint);

            defenseCoreMgr.Rewind(DEFENSE_REWIND_TIMING.Timing_Ball_Hit);
            runnerAIMgr.Rewind();
        }
        
        /// <summary>
        /// Applies each substitution to the given team. If a substitution succeeds, runner IDs were
        /// supplied and the team is batting, the outgoing card is looked up among the runners and
        /// its base is rebuilt with the incoming card. Example: a match at index 1 maps to
        /// ePP_RUNNER_2B. The team's list is then re-sorted for attack or defense.
        /// </summary>
        public void ChangePlayer(FieldType teamType, List<ChangeData> changeList, int[] runnerIDs)
        {
            Team team = teamType == FieldType.Away ? awayTeam : homeTeam;
            foreach(ChangeData changeData in changeList)
            {
                if (team.ChangePlayer(changeData.outCardTID, changeData.inCardTID))
                {
                    if (runnerIDs == null) continue;
                    // 받은 promotionTID가 현재 주자에 존재하는지 찾는다.
                    if (attackTeam.fieldType != team.fieldType) continue;

                    // runnerIDs is ordered first, second, third, matching ePP_RUNNER_1B + i.
                    for (int i = 0; i < runnerIDs.Length; ++i)
                    {
                        if (runnerIDs[i] == changeData.outCardTID)
                        {
                            SynchRunner(E_PLAYER_POSITION.ePP_RUNNER_1B + i, changeData.inCardTID);
                            break;
                        }
                    }
                }
            }

            if(team == attackTeam)
                team.ChangeListSortForAttack();
            else
                team.ChangeListSortForDefense(); 
        }
        
        /// <summary>
        /// Only hit balls are handled. Pitched balls and other ball types are ignored.
        /// </summary>
        public void OnBallReport(ObjectReportType reportType)
        {
            if (ballMgr.ballType != BallType.HitBall)
            {
                return;
            }
            
            switch (reportType)
            {
                case ObjectReportType.BallInfieldFlyJudgeTiming:
                    break;
                case ObjectReportType.BallImpact:
                {
                    gameCamera.SetTraceBall(false);
                    
                    // A bunt out is recorded on impact, not when a fielder catches the ball.
                    if (gameInfo.hitResult == HitResult.BuntOut)
                    {
                        OnJudgeRunnerOut(E_PLAYER_POSITION.ePP_BATTER, true);
                    }
                    else
                    {
						if (gameInfo.hitResult == HitResult.GroundBall)
						{
							Vector3 pos = Vector3.zero;
							int nImpactRunner = 0;
							// A collision reporting runner index 0 plays the fence hit. Otherwise
							// a ground ball far toward a line, with LRValue beyond ±40 and the
							// ball more than 30 units from the origin, gets a fair call. Example:
							// LRValue 45 with the ball 35 units out calls fair; LRValue 30 plays
							// nothing.
							if (ballMgr.ballPhysics.IsCollision(out pos, out nImpactRunner) && nImpactRunner == 0)
							{
								gameSound.PlaySound(EffectSoundType.FenceHit);
							}
							else
							{
								if (gameInfo.LRValue < -40.0f || gameInfo.LRValue > 40.0f)
								{
									if (ballMgr.GetBallPos().magnitude > 30.0f)
									{
										gameSound.PlaySound(EffectSoundType.CallFair);
									}
								}
							}
						}
                    }
                }
                    break;
                case ObjectReportType.BallEnd:
                {
					if (gameInfo.hitResult == HitResult.GroundDouble)
                    {
                        runnerAIMgr.gameState.OnGroundDouble();
                    }
                }
                    break;
                
                // A home run forces the HomeRun state, and a ground-rule double records its turn
                // result and advances the runners. For every hit result the ball is then destroyed
                // and the camera target cleared.
                case ObjectReportType.BallDead:
                {
                    if (gameInfo.hitResult == HitResult.Homerun)
                    {
                        SetGameState(GameStateType.HomeRun, true);
                    }
                    else if (gameInfo.hitResult == HitResult.GroundDouble)
                    {
                        gameInfo.turnResult = TurnResult.GroundRuleDouble;
                        gameInterface.OnTurnResult(gameInfo.turnResult, null);

                        runnerAIMgr.gameState.OnGroundDouble();
                    }
                    
                    ballMgr.DestroyBall();
                    
                    gameCamera.SetTarget(null);
                }
                    break;
            }
        }

        /// <summary>
        /// Ignored after the game ends or with three outs. Fouls are also ignored unless they were
        /// caught as a fly out or bunt out. Ground-rule doubles and home runs are ignored because
        /// their runners are moved by the ball reports instead.
        /// </summary>
        public void OnJudgeReport(AI_REPORT report, Player player, DEFENSE_ACTION_BASE targetBase = DEFENSE_ACTION_BASE.None)
        {
            if (gameInfo.IsGameEnd()) return;
            if (gameInfo.outCount > 2) return;
            if (gameInfo.isFoul && gameInfo.hitResult != HitResult.FlyOut && gameInfo.hitResult != HitResult.BuntOut) return;
            if (gameInfo.hitResult == HitResult.GroundDouble || gameInfo.hitResult == HitResult.Homerun) return;

            switch (report)
            {
                case AI_REPORT.eAR_FLY_CATCH:
                {
                    OnJudgeRunnerOut(E_PLAYER_POSITION.ePP_BATTER, true);    
                }
                    break;
                case AI_REPORT.eAR_ERRORBALL_CATCH:
                    break;
                // Judges the lead runner heading for targetBase. Only the side that controls the
                // defense, or an AI defense, decides, so in a network game one client judges and
                // tells the other. A runner not yet at the base is out, and one already there is
                // safe.
                case AI_REPORT.eAR_DEFENDER_BASE_CATCH:
                case AI_REPORT.eAR_DEFENDER_BASE_REACH:
                {
                    RunnerAI runner = defenseCoreMgr.GetBaseAheadRunner(targetBase);
                    if (defenseTeam.isControl || defenseTeam.isAI)
                    {
                        bool isSetPacket = false;
                        if (runner != null && !runner.isOut && runner.isBaseCatchOutState)
                        {
                            if (!runner.isBaseReach)
                            {
                                OnJudgeRunnerOut(runner.player.playerRole, true);
                                if (isNetworkGame)
                                {
                                    Instance.matchProtocol.OnSend_N_MATCH_DEFENDER_BASE_REACH(runner.player.playerRole, E_PLAYER_POSITION.ePP_NONE, true);
                                    isSetPacket = true;
                                }
                            }
                            else
                            {
                                OnJudgeRunnerOut(runner.player.playerRole, false);
                                if (isNetworkGame)
                                {
                                    Instance.matchProtocol.OnSend_N_MATCH_DEFENDER_BASE_REACH(runner.player.playerRole, E_PLAYER_POSITION.ePP_NONE, false);
                                    isSetPacket = true;
                                }
                            }
                        }

                        // If no runner was judged, the packet is still sent with ePP_RUNNER_TOTAL,
                        // so the other side always receives a reply.
                        if(isNetworkGame && !isSetPacket)
                        {
                            Instance.matchProtocol.OnSend_N_MATCH_DEFENDER_BASE_REACH(E_PLAYER_POSITION.ePP_RUNNER_TOTAL, E_PLAYER_POSITION.ePP_NONE, false);
                        }
                    }
                }
                    break;
                case AI_REPORT.eAR_ATTACKER_BASE_REACH:
                {
					// The return value of IsValidScore is discarded here.
					runnerAIMgr.func.IsValidScore(player.aiRunner);

                    if (defenseTeam.isControl || defenseTeam.isAI)
                    {
                        if (isLocalGame)
                        {
                            // Walk-off check for local games. From the ninth inning on, in the
                            // bottom half, the game ends once the home score plus the runners
                            // counted as scoring passes the away score. Example: away 3, home 2,
                            // two runners scoring gives 3 < 4, so the batter is placed on first if
                            // still in the box and Score is forced.
                            if (gameInfo.inning >= 9 &&
                                gameInfo.inningType == InningType.Bottom)
                            {
                                if (gameInfo.awayScore < gameInfo.homeScore + runnerAIMgr.GetRunnerCount(runnerCountType.score))
                                {
                                    if (attackTeam.curBatter.aiRunner.currentBase == BaseType.None)
                                        attackTeam.curBatter.aiRunner.SetCurrentBase(BaseType.Base_1);
                                    SetGameState(GameStateType.Score, true);
                                }
                            }
                        }
                        else
                        {
							// Network games send the reach to the peer instead of checking for a
							// walk-off locally.
							matchProtocol.OnSend_N_MATCH_ATTACKER_BASE_REACH(player);
                        }
                    }
                }
                    break;
                // Same out-or-safe rule as the base catch, but applied to the tagged player rather
                // than to the lead runner for a base. A player without a runner AI is ignored.
                case AI_REPORT.eAR_DEFENDER_BASE_TAG:
                {
                    if (defenseTeam.isControl || defenseTeam.isAI)
                    {
                        if (player != null && player.aiRunner != null)
                        {
                            bool isSetPacket = false;

                            if (!player.aiRunner.isOut)
                            {
                                if (!player.aiRunner.isBaseReach)
                                {
                                    OnJudgeRunnerOut(player.playerRole, true);
                                    if (isNetworkGame)
                                    {
                                        Instance.matchProtocol.OnSend_N_MATCH_DEFENDER_BASE_TAG(player.playerRole, E_PLAYER_POSITION.ePP_NONE, true);
                                        isSetPacket = true;
                                    }
                                }
                                else
                                {
                                    OnJudgeRunnerOut(player.playerRole, false);
                                    if (isNetworkGame)
                                    {
                                        Instance.matchProtocol.OnSend_N_MATCH_DEFENDER_BASE_TAG(player.playerRole, E_PLAYER_POSITION.ePP_NONE, false);
                                        isSetPacket = true;
                                    }
                                }
                            }

                            if(isNetworkGame && !isSetPacket)
                            {
                                Instance.matchProtocol.OnSend_N_MATCH_DEFENDER_BASE_TAG(E_PLAYER_POSITION.ePP_RUNNER_TOTAL, E_PLAYER_POSITION.ePP_NONE, false);
                            }
                        }
                    }
                }
                    break;
            }
        }

        /** 스코어 플레이 타입 결정용 주자 아웃 처리 */
        public void OnJudgeRunnerOut(E_PLAYER_POSITION position, bool isOut)
        {
            // Sets a runner out or safe and reacts to it. A runner already marked out only logs an
            // error and is processed again. An out adds to the out count, refreshes the
            // scoreboard, reports Out and plays a tag or base sound depending on whether the
            // target was home. Commentary depends on how many runners are now dead: one picks
            // steal fail, hold, foul fly-out or ground-ball commentary, and two picks double play.
            // Both outcomes end by notifying the judges and the defense core.
            RunnerAI runner = runnerAIMgr.GetRunner(position);
            if (runner == null) return;
            if (runner.isOut)
            {
                Debug.LogError("주자가 이미 아웃처리가 되어있어서 잘못된 동작을 할 수도 있다.");
            }

            runner.SetOut(isOut);
            if (isOut)
            {
                gameSound.StopCheer(1.0f);

                gameInfo.IncOutCount();
                gameInterface.OnRefreshScoreBoard();

                gameInfo.turnResult = TurnResult.Out;
                gameInterface.OnTurnResult(gameInfo.turnResult, null);

                gameSound.PlaySound(runner.targetBase == BaseType.Base_H ? EffectSoundType.CallHomeOut : EffectSoundType.CallOut);

                // Counted after SetOut, so the runner just put out is included.
                int nDeadCount = runnerAIMgr.GetRunnerCount(runnerCountType.dead);
                if (nDeadCount == 1)
                {
                    if (gameInfo.stealInfo.isStealState)
                    {
                        /** 도루를 시도하다 죽었을때 */
                        commentaryMgr.PlayCommentary(CommentatorSoundType.StealFail);
                    }
                    else if (gameInfo.holdBase != BaseType.Max)
                    {
                        commentaryMgr.PlayCommentary(CommentatorSoundType.HoldJudge);
                    }
                    else if( (gameInfo.hitResult == HitResult.FlyOut) && (gameInfo.isFoul == true) )
                    {
                        /** 파울 타구은 뜬공이 아웃 되었을 때*/
                        commentaryMgr.PlayCommentary(CommentatorSoundType.FoulFlyOut);
                    }
                    else if (gameInfo.hitResult == HitResult.GroundBall)
                    {
                        /** 땅볼 타자 아웃 되었을때*/
                        commentaryMgr.PlayCommentary(CommentatorSoundType.DefenderThrowResult);
                    }
                }
                else if (nDeadCount == 2)
                {
                    /** 병살  코멘터리 */
                    Debug.LogWarningFormat("[병살]성공! {0}회{1} {2}아웃 병살 성공!", gameInfo.inning, gameInfo.inningType == InningType.Bottom ? "말" : "초", gameInfo.outCount);
                    commentaryMgr.PlayCommentary(CommentatorSoundType.DoublePlay);
                }
            }
            else
            {
                gameInfo.turnResult = TurnResult.Safe;
                Player stealPlayer = null;

                // Steal-success commentary plays only when no runner has been put out in this play
                // and the safe runner is the one whose base has a steal flag set.
                int nDeadCount = runnerAIMgr.GetRunnerCount(runnerCountType.dead);
                if (nDeadCount == 0)
                {
                    if (gameInfo.stealInfo.isStealState)
                    {
                        if (position == E_PLAYER_POSITION.ePP_RUNNER_1B && gameInfo.stealInfo.steal1Bto2B ||
                            position == E_PLAYER_POSITION.ePP_RUNNER_2B && gameInfo.stealInfo.steal2Bto3B ||
                            position == E_PLAYER_POSITION.ePP_RUNNER_3B && gameInfo.stealInfo.steal3BtoHome)
                        {
                            commentaryMgr.PlayCommentary(CommentatorSoundType.StealSuccess);
                            stealPlayer = runner.player;
                        }
                    }
                    else if (gameInfo.holdBase != BaseType.Max)
                    {
                        commentaryMgr.PlayCommentary(CommentatorSoundType.HoldJudge);
                    }
                }

                gameInterface.OnTurnResult(gameInfo.turnResult, stealPlayer);

                gameSound.PlaySound(runner.targetBase == BaseType.Base_H ? EffectSoundType.CallHomeSafe : EffectSoundType.CallSafe);
            }

            judgeMgr.JudgeRunnerOut(isOut, runner.targetBase);
            defenseCoreMgr.OnRunnerOut(isOut);
        }

		/// <summary>
		/// Turning a steal on gives the runner a start delay of the table base plus the runner's
		/// attribute, randomized within ±30 percent. Example: 0.5 + 0.1 = 0.6 becomes a value
		/// between 0.42 and 0.78. Turning a steal off stores a delay of 0. The position cast to int
		/// minus 10 indexes the steal arrays.
		/// </summary>
		public void SetStealToggle(E_PLAYER_POSITION position, bool steal)
		{
            float delayTime = 0.0f;
            if(steal){
                Player player = playerMgr.GetPlayer(position);
                if(player != null) {
                    delayTime = DefaultRunnerConstTBL.GetData(DefaultRunnerConstType.Steal_DelayTime) + player.playerAttribute.GetAttrib(PlayerAttributeType.R_AddStat_Steal_DelayTime);
                    float minValue = delayTime - (delayTime * 0.3f);
					float maxValue = delayTime + (delayTime * 0.3f);
					delayTime = UnityEngine.Random.Range(minValue, maxValue);
                }
            }

            int idx = (int)position - 10;
            gameInfo.stealInfo.isSteal[idx] = steal;
            gameInfo.stealInfo.delayTime[idx] = delayTime;
		}

        public void SynchRunner(int runnerID1, int runnerID2, int runnerID3)
        {
            // awayTeam 또는 homeTeam의 주자를 직접 교체한다.
            Player player = null;

			// Compares each base with the IDs received. An empty base with ID 0 counts as
			// matching. At a base that differs, all runners are cleared and all three bases are
			// recreated from the IDs. The loop does not stop there and goes on to compare the
			// remaining bases.
			int[] runnerIDs = new int[3] { runnerID1, runnerID2, runnerID3 };
            for(int i = 0; i < 3; ++i)
            {
                player = playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_1B + i);
                if (player != null)
                {
                    if (player.cardTID == runnerIDs[i])
                        continue;
                }
                else if (runnerIDs[i] == 0)
                    continue;

                runnerAIMgr.ClearRunner();

                playerMgr.CreateRunner(E_PLAYER_POSITION.ePP_RUNNER_1B, runnerID1);
                playerMgr.CreateRunner(E_PLAYER_POSITION.ePP_RUNNER_2B, runnerID2);
                playerMgr.CreateRunner(E_PLAYER_POSITION.ePP_RUNNER_3B, runnerID3);
            }
        }

        /// <summary>
        /// Only the three runner positions are accepted. An empty base, or one already holding the
        /// requested card, is left unchanged; otherwise that single runner is destroyed and
        /// recreated.
        /// </summary>
        public void SynchRunner(E_PLAYER_POSITION eRunner, int runnerId)
        {
            if ((eRunner < E_PLAYER_POSITION.ePP_RUNNER_1B) || (eRunner > E_PLAYER_POSITION.ePP_RUNNER_3B))
            {
                return;
            }

            Player curPlayer = playerMgr.GetPlayer(eRunner);
            if (curPlayer == null)
            {
                return;
            }

            if (curPlayer.cardTID == runnerId)
                return;

            runnerAIMgr.DestroyRunner(eRunner);
            playerMgr.CreateRunner(eRunner, runnerId);
        }

        /// <summary>
        /// Resends what the peer needs to catch up with the current state. Most status packets go
        /// out only when gameInfo.matchStatus has already reached the matching completion value.
        /// Ready2Hit is reapplied through SetGameState, and ThrowWait recomputes the pitch before
        /// confirming that both pitcher and batter are ready. A second switch handles None, Wait
        /// and DefenseLineupInfo.
        /// </summary>
        public void OnSynchMatchState()
        {
            GameStateType state = GetGameState();

            switch (state)
            {
                case GameStateType.BatterAdmission:
                    {
                        if (gameInfo.matchStatus == MatchStatus.BatterAdmissionComplete)
                        {
                            matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.BatterAdmissionComplete);
                        }
                    }
                    break;
                case GameStateType.Ready2Hit:
                    {
                        SetGameState(GameStateType.Ready2Hit, true);
                    }
                    break;
                case GameStateType.ThrowRelease:
                    break;
                case GameStateType.ThrowWait:
                    {
                        OnSelectPitchType();
                        
                        matchProtocol.OnSend_N_MATCH_PREPARE2THROW_PITCHER_COMPLETE();
                        matchProtocol.OnSend_N_MATCH_PREPARE2THROW_BATTER_COMPLETE();
                    }
                    break;
                case GameStateType.ThrowStart:
                    break;
                case GameStateType.Throw:
                    {
                        // In the Throw state only the local attack-throw-end flag is set; no
                        // packet is sent.
                        gameInfo.isAttackThrowEnd = true;
                    }
                    break;
                case GameStateType.Hit:
                    break;
                case GameStateType.ThrowEnd:
                    {
                        if (gameInfo.matchStatus == MatchStatus.InPlayEnd)
                        {
                            matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.InPlayEnd);
                        }
                    }
                    break;
                case GameStateType.ThrowWildPitch:
                    break;
                case GameStateType.Hold:
                    break;
                case GameStateType.Control:
                    break;
                case GameStateType.ControlEnd:
                    {
                        if (gameInfo.matchStatus == MatchStatus.InPlayEnd)
                        {
                            matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.InPlayEnd);
                        }
                    }
                    break;
                case GameStateType.TurnEnd:
                    {
                        if (gameInfo.matchStatus == MatchStatus.TurnEndComplete)
                        {
                            matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.TurnEndComplete);
                        }
                    }
                    break;
                case GameStateType.HomeRun:
                    {
                        if (gameInfo.matchStatus == MatchStatus.InPlayEnd)
                        {
                            matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.InPlayEnd);
                        }
                    }
                    break;
                case GameStateType.Score:
                    {
                        if (gameInfo.matchStatus == MatchStatus.ScoreComplete)
                        {
                            matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.ScoreComplete);
                        }
                    }
                    break;
                case GameStateType.ChangeInning:
                    break;
                case GameStateType.ChangeInningEnd:
                    {
                        matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.ChangeInningComplete);
                    } break;
                case GameStateType.ChangePlayer:
                    {
                        if (gameInfo.matchStatus == MatchStatus.ChangePlayerComplete)
                        {
                            matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.ChangePlayerComplete);
                        }
                    } break;
                case GameStateType.Pause:
                    {
                        if(gameInfo.isMyPause)
                        {
                            gameInfo.isMyPause = false;
                            matchProtocol.OnSend_N_MATCH_PAUSE(false, awayTeam.isMyTeam, false);
                        }
                    } break;
            }

            switch (state)
            {
                // From None, InPlayEnd is sent if either team's player state is Not, and the state
                // then moves to Wait. From Wait, InPlayEnd is always sent.
                case GameStateType.None:
                case GameStateType.Wait:
                    {
                        if(state == GameStateType.None)
                        {
                            if(homeTeam.matchPlayerState == MatchPlayerStatus.Disconnect || 
                               awayTeam.matchPlayerState == MatchPlayerStatus.Disconnect)
                            {
                                matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.InPlayEnd);
                            }

                            SetGameState(GameStateType.Wait, true);
                        }
                        else
                        {
                            matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.InPlayEnd);
                        }
                    }
                    break;
                case GameStateType.DefenseLineupInfo:
                    {
                        if (gameInfo.matchStatus == MatchStatus.IntroComplete)
                        {
                            matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.IntroComplete);
                        }

                    } break;
            }
        }

        /// <summary>
        /// 선수교체가 가능한지 체크하는 함수.
        /// <returns>
        /// 교체에 성공하면 true, 교체를 못하면 false를 리턴한다.
        /// </returns>
        /// </summary>
        public bool CheckChangePlayer()
        {
            // Tries AI substitutions in a fixed order. For an AI defense it tries a pitcher
            // change, then a defender change; for an AI offense, a pinch hitter, then a pinch
            // runner. The first substitution that completes returns true. A failed Change or
            // ChangeComplete returns false at once, without trying the later options. Each
            // substitution is delivered over the network, through the keeper, or by applying it
            // locally and entering ChangePlayer.
            Player player = null;
            Player targetDefender = null;
			
            if (defenseTeam.isAI)
            {
                // All-star games use a separate pitcher-change rule.
                player = isAllStar ? aiChangeFunc.CheckPitcherChange_AllStar() : aiChangeFunc.CheckPitcherChange();

                if (player != null)
                {
                    changeMgr.Start(false);
                    // Change takes the incoming card first and the outgoing card second.
                    if (!changeMgr.Change(player.cardTID, defenseTeam.pitcher.cardTID)) return false;
                    List<ChangeData> changeList = null;
                    if (!changeMgr.ChangeComplete(out changeList)) return false;

                    if (isNetworkGame)
                    {
                        Instance.matchProtocol.OnSend_N_MATCH_PAUSE(true, awayTeam == defenseTeam, false);
                        Instance.matchProtocol.OnSend_N_MATCH_PLAYER_CHANGE(awayTeam == defenseTeam, changeList);
                    }
                    else if (gameKeeper != null && !gameInfo.isPlacementMatch)
                    {
                        gameSound.PlaySound(EffectSoundType.CallTime);
                        GameKeeper.OnSend_INGAME_PLAYER_CHANGE(defenseTeam.fieldType, changeList);
                        SetGameState(GameStateType.Pause, true);
                    }
                    else
                    {
                        gameSound.PlaySound(EffectSoundType.CallTime);
                        ChangePlayer(defenseTeam.fieldType, changeList, null);
                        SetGameState(GameStateType.ChangePlayer);
                    }
                    return true;
                }
                else
                {
                    player = aiChangeFunc.CheckDefenderChange(out targetDefender);

                    if (player != null && targetDefender != null)
                    {
                        changeMgr.Start(false);
                        if (!changeMgr.Change(player.cardTID, targetDefender.cardTID)) return false;
                        List<ChangeData> changeList = null;
                        if (!changeMgr.ChangeComplete(out changeList)) return false;

                        if (isNetworkGame)
                        {
                            // The pause flags record which side asked for the pause so that each
                            // client knows who must resume.
                            gameInfo.isMyPause = defenseTeam.isMyTeam;
                            gameInfo.isOtherPause = !defenseTeam.isMyTeam;

                            Instance.matchProtocol.OnSend_N_MATCH_PAUSE(true, awayTeam == defenseTeam, false);
                            Instance.matchProtocol.OnSend_N_MATCH_PLAYER_CHANGE(awayTeam == defenseTeam, changeList);
                        }
                        else if (gameKeeper != null)
                        {
                            gameSound.PlaySound(EffectSoundType.CallTime);
                            GameKeeper.OnSend_INGAME_PLAYER_CHANGE(defenseTeam.fieldType, changeList);
                            SetGameState(GameStateType.Pause, true);
                        }
                        else
                        {
                            gameSound.PlaySound(EffectSoundType.CallTime);
                            ChangePlayer(defenseTeam.fieldType, changeList, null);
                            SetGameState(GameStateType.ChangePlayer);
                        }
                        return true;
                    }
                }
            }

            if (attackTeam.isAI)
            {
                player = aiChangeFunc.CheckBatterChange();
                if (player != null)
                {
                    changeMgr.Start(true);
                    if (!changeMgr.Change(player.cardTID, attackTeam.curBatter.cardTID)) return false;
                    List<ChangeData> changeList = null;
                    if (!changeMgr.ChangeComplete(out changeList)) return false;

                    if (isNetworkGame)
                    {
                        gameInfo.isMyPause = attackTeam.isMyTeam;
                        gameInfo.isOtherPause = !attackTeam.isMyTeam;

                        Instance.matchProtocol.OnSend_N_MATCH_PAUSE(true, awayTeam == attackTeam, false);
                        Instance.matchProtocol.OnSend_N_MATCH_PLAYER_CHANGE(awayTeam == attackTeam, changeList);
                    }
                    else if (gameKeeper != null)
                    {
                        gameSound.PlaySound(EffectSoundType.CallTime);
                        GameKeeper.OnSend_INGAME_PLAYER_CHANGE(attackTeam.fieldType, changeList);
                        SetGameState(GameStateType.Pause, true);
                    }
                    else
                    {
                        gameSound.PlaySound(EffectSoundType.CallTime);
                        ChangePlayer(attackTeam.fieldType, changeList, null);
                        SetGameState(GameStateType.ChangePlayer);
                    }
                    return true;
                }
                else
                {
                    player = aiChangeFunc.CheckRunnerChange(out targetDefender);

                    if (player != null && targetDefender != null)
                    {
                        changeMgr.Start(true);
                        if (!changeMgr.Change(player.cardTID, targetDefender.cardTID)) return false;
                        List<ChangeData> changeList = null;
                        if (!changeMgr.ChangeComplete(out changeList)) return false;

                        if (isNetworkGame)
                        {
                            gameInfo.isMyPause = attackTeam.isMyTeam;
                            gameInfo.isOtherPause = !attackTeam.isMyTeam;

                            Instance.matchProtocol.OnSend_N_MATCH_PAUSE(true, awayTeam == attackTeam, false);
                            Instance.matchProtocol.OnSend_N_MATCH_PLAYER_CHANGE(awayTeam == attackTeam, changeList);
                        }
                        else if (gameKeeper != null)
                        {
                            gameSound.PlaySound(EffectSoundType.CallTime);
                            GameKeeper.OnSend_INGAME_PLAYER_CHANGE(attackTeam.fieldType, changeList);
                            SetGameState(GameStateType.Pause, true);
                        }
                        else
                        {
                            gameSound.PlaySound(EffectSoundType.CallTime);
                            ChangePlayer(attackTeam.fieldType, changeList, null);
                            SetGameState(GameStateType.ChangePlayer);
                        }
                        return true;
                    }
                }
            }
            return false;
        }
        
        public void CalcAIPitchAndSteal()
        {
            // Simulates AI pitches until the at-bat or a steal is resolved. Each pass resets the
            // result, recentres the hit indicator, picks and builds a random pitch, and checks for
            // a hit-by-pitch, which returns at once. It then works out steals and leads and plays
            // a bunt, a swing or a take. Strike three and ball four are never counted inside the
            // loop: it breaks with two strikes or three balls already on the count.
            while (true)
            {
                gameInfo.ResetResult();

                gameInfo.hitIndicatorPos = (Vector2)MatchUtility.strikeZoneCenter;
                runnerAIMgr.gameState.OnEnterPitchAndSteal();

                gameInfo.pitchTID = defenseTeam.pitcher.playerAttribute.GetRandomPitchTID();
                aiPlayerFunc.CalcPitching(true);
			
		        // Hit timing is taken from the release before the spline is built. The ball path
		        // starts at the simulated pitch start and ends at the chosen pitch position.
		        gameInfo.aiHitTiming = aiPlayerFunc.CalcAIHitTimming(gameInfo.pitchRelease);
	            BallData back = BallDataTBL.GetBallData(gameInfo.pitchTID, true);
                ballMgr.BuildSplinePoint(back, gameInfo.ballMovement, GameUtil.aiSimulPitchStart, gameInfo.pitchPos, true);
			
                // A hit-by-pitch ends the simulation before any steal, lead or swing is
                // calculated.
                gameInfo.isHitByPitch = playerMgr.CheckHitByPitch();
                if (gameInfo.isHitByPitch) { return; }
            
                playerMgr.aiPlayerFunc.CalcRunnerSteal();
                playerMgr.aiPlayerFunc.CalcRunnerLead();

                gameInfo.aiSwing = false;
                gameInfo.aiBunt = aiPlayerFunc.CalcActiveBunt();
                gameInfo.buntType = aiPlayerFunc.CalcAIBuntLR();

                if (gameInfo.aiBunt == true)
                {
                    gameInfo.buntType = aiPlayerFunc.CalcAIBuntLR();
                    // The bunt's hit ratio shrinks as the ball gets faster. Example: buntTiming
                    // 0.2 and ballSpeed 40 give 0.9 - 0.005 = 0.895. isBuntReady is true only for
                    // the duration of OnBunt.
                    gameInfo.hitRatio = 0.9f - Singleton<GameGlobal>.Inst.buntTiming/gameInfo.ballSpeed;
                    gameInfo.isBuntReady = true;
                    playerMgr.OnBunt();
                    gameInfo.isBuntReady = false;

                    // A fair bunt ends the loop. A foul or missed bunt with fewer than two strikes
                    // adds a strike and a pitch, except that a missed bunt during a steal ends the
                    // loop. With two strikes the loop ends.
                    if (gameInfo.isHit == true && gameInfo.isFoul == false)
                    {
                        break;
                    }
                    else if (gameInfo.strikeCount < 2)
                    {
                        if (gameInfo.isFoul == false && gameInfo.stealInfo.isStealState == true)
                            break;
                        
                        gameInfo.IncStrikeCount();
                        defenseTeam.pitcher.IncPitchCount();
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    // 극히 일부의 확률로 받아친다
                    float guessPer = attackTeam.curBatter.playerAttribute.GetStat(PlayerDetailStat.B_GuessHit) * 0.01f;
			        // The batter's guess stat is a percentage, so a stat of 15 becomes 0.15.
			        gameInfo.aiSwing = aiPlayerFunc.CalcAISwing(gameInfo.pitchRelease, ballMgr.splineZeroPos, guessPer, gameInfo.ballCount, gameInfo.strikeCount, attackTeam.curBatter.isLeftHand);
                    if (gameInfo.aiSwing == false)
                    {
                        Vector3 zeroPos = ballMgr.splineZeroPos;
                        // A taken pitch is judged by the spline position at the plate. An in-zone
                        // pitch with two strikes, or an out-of-zone pitch with three balls, ends
                        // the loop without changing the count.
                        if(GameUtil.IsStrike(zeroPos))
                        {
                            // 스트라이크 존 체크
                            if (gameInfo.strikeCount < 2) gameInfo.IncStrikeCount();
                            else	break;
                        }
                        else
                        {
                            // 스트라이크 존을 벗어남
                            if (gameInfo.ballCount < 3) gameInfo.IncBallCount();
                            else	break;
                        }

                        // 스틸 계산이 완료되었으면 모두 종료하고 다음 스틸 계산으로 넘어간다.
                        if(gameInfo.stealInfo.isStealState)
                            break;

                        defenseTeam.pitcher.IncPitchCount();
                    }
                    else
                    {
                        // 타격 타이밍을 계산하는 해야 한다.
						float hitPos = 0.8f;
						Vector3 bezierPos = Vector3.zero;
						float step = 0.0f;
						// Searches the spline for the swing point. Starting at 0.8, it steps by
						// 0.005 and measures how far the point's z lies from throwDistance - 1.
						// Once that distance reaches aiHitTiming, it backs off 0.005 and creeps
						// forward by 0.001, up to five times, until the distance reaches the
						// timing again. If the first sample already meets the timing, or the
						// position reaches 1.0, the search falls back to 0.7.
						for(int i = 0; i < 40; ++i)
						{
							if(hitPos >= 1.0f) {
								hitPos = 0.7f;	// 어쩔수 없음...
								break;
							}

							// 스윙 타점을 찾는다.
							bezierPos = ballMgr.splineBall.FindPosition(hitPos);
							step = Mathf.Abs((bezierPos.z) - (ballMgr.throwDistance - 1.0f));
							if(step >= gameInfo.aiHitTiming)
							{
								if(i == 0 || i == 40) {
									hitPos = 0.7f;	// 어쩔수 없음...
									break;
								} 

								hitPos -= 0.005f;
								for(int j = 0; j < 5; ++j)
								{
									bezierPos = ballMgr.splineBall.FindPosition(hitPos);
									step = Mathf.Abs((bezierPos.z) - (ballMgr.throwDistance - 1.0f));
									if(step >= gameInfo.aiHitTiming) {
										break;
									}
									hitPos += 0.001f;
								}
							}
                        
							hitPos += 0.005f;
						}

						// The swing motion time is subtracted from the found position. Example:
						// 0.85 - 0.3 / 30 = 0.84.
						gameInfo.hitRatio = hitPos - Singleton<GameGlobal>.Inst.hitMotionTime / gameInfo.ballSpeed;

                        playerMgr.OnSwing(gameInfo.hitIndicatorPos);

                        // A foul adds a strike only below two strikes, so fouls never end the
                        // at-bat, and it always adds a pitch. A miss is handled like a taken
                        // strike. A fair ball in play ends the loop.
                        if (gameInfo.isFoul == true)
                        {
                            if (gameInfo.strikeCount < 2)
                                gameInfo.IncStrikeCount();
                            defenseTeam.pitcher.IncPitchCount();
                        }
                        else if(gameInfo.isHit == false)
                        {
                            if (gameInfo.strikeCount < 2)
                                gameInfo.IncStrikeCount();
                            else
                                break;

                            // 스틸 계산이 완료되었으면 모두 종료하고 다음 스틸 계산으로 넘어간다.
                            if(gameInfo.stealInfo.isStealState)
                                break;

                            defenseTeam.pitcher.IncPitchCount();
                        }
                        else
                        {
                            break;
                        }
                    }
                }

            }
        }
        
        /// <summary>
        /// Cheering starts only when nothing is already playing and the count has two strikes. The
        /// coach-attack cheer plays when the home team is fielding.
        /// </summary>
        public void PlayCheer()
        {
            if (gameSound.isPlayingCheer)
                return;
            
            if (gameInfo.strikeCount == 2)
            {
				gameSound.PlayCheer(defenseTeam == homeTeam ? CheerSoundType.Coach_Attack : CheerSoundType.Coach_Defense);
                return;
            }
        }

        /// <summary>
        /// Example with finishInning 9 and finishInningType Bottom: ninth top returns false, ninth
        /// bottom returns true, and any tenth inning returns true.
        /// </summary>
        public bool IsFinishInning()
        {
            // 이닝종료
            if (gameInfo.inning > gameInfo.finishInning) return true;
            if (gameInfo.inning == gameInfo.finishInning)
            {
                if (gameInfo.inningType == gameInfo.finishInningType)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 수비팀 유저가 시프트를 걸지않은 경우 자동으로 상황에 맞는 시프트를 걸어준다.
        /// </summary>
        public void AdjustDefenseFormation()
        {
            // A user-chosen shift is kept only when its formation TID is positive and the defense
            // is not AI. Otherwise it is cleared and a formation is chosen automatically. With no
            // batter, or no matching row, the default formation from the constants table is used.
            if (defenseTeam.defenseForm.formationTID > 0 &&
                defenseTeam.isAI == false)
            {
                defenseCoreMgr.SetFormationShift(defenseTeam.defenseForm.formationTID, false);
            }
            else
            {
                defenseTeam.defenseForm.formationTID = 0;

                // int.MaxValue marks "no match". Comparing each row with the current best keeps
                // the matching row with the lowest TID, whatever the table order.
                int nAdjustFormId = int.MaxValue;
                AutoFormationData findData = null;

                Player batter = playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_BATTER);
                if (batter != null)
                {
                    Player runner1B = playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_1B);
                    Player runner2B = playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_2B);
                    Player runner3B = playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_3B);

                    List<AutoFormationData> dataList = AutoDefenseFormationTBL.GetDataList();
                    for (int i = 0; i < dataList.Count; ++i)
                    {
                        findData = dataList[i];
                        if (findData.TID < nAdjustFormId)
                        {
                            // The score difference is taken from the local user's side, not the
                            // defense's. Example: the user is home and leads 3-1, so the
                            // difference is 2.
                            int scoreDiff = (homeTeam.isMyTeam == true) ? (gameInfo.homeScore - gameInfo.awayScore) : (gameInfo.awayScore - gameInfo.homeScore);

                            // Every range is inclusive. A runner flag set to 1 requires exactly
                            // that base occupancy, so a runner1B row matches only with a runner on
                            // first and the other bases empty. A flag left at another value places
                            // no limit.
                            if (findData.scoreMin <= scoreDiff && scoreDiff <= findData.scoreMax &&
                                findData.inningMin <= gameInfo.inning && gameInfo.inning <= findData.inningMax &&
                                findData.outCountMin <= gameInfo.outCount && gameInfo.outCount <= findData.outCountMax &&
                                findData.strikeCountMin <= gameInfo.strikeCount && gameInfo.strikeCount <= findData.strikeCountMax &&
                                findData.ballCountMin <= gameInfo.ballCount && gameInfo.ballCount <= findData.ballCountMax &&
                                (findData.runnerEmpty != 1 || (runner1B == null && runner2B == null && runner3B == null)) &&
                                (findData.runner1B != 1 || (runner1B != null && runner2B == null && runner3B == null)) &&
                                (findData.runner2B != 1 || (runner1B == null && runner2B != null && runner3B == null)) &&
                                (findData.runner3B != 1 || (runner1B == null && runner2B == null && runner3B != null)) &&
                                (findData.runner1B2B != 1 || (runner1B != null && runner2B != null && runner3B == null)) &&
                                (findData.runner1B3B != 1 || (runner1B != null && runner2B == null && runner3B != null)) &&
                                (findData.runner2B3B != 1 || (runner1B == null && runner2B != null && runner3B != null)) &&
                                (findData.runnerFull != 1 || (runner1B != null && runner2B != null && runner3B != null)))
                            {
                                nAdjustFormId = findData.TID;
                            }
                        }
                    }
                }

                if (nAdjustFormId == int.MaxValue)
                {
                    defenseTeam.defenseForm.adjustFormTID = (int)AIDefenseConstTBL.GetData(AIDefenseConstantsType.Default_Formation_ID);
                }
                else
                {
                    // The row's formationGroupTID, looked up again by the chosen TID, becomes the
                    // shift.
                    defenseTeam.defenseForm.adjustFormTID = AutoDefenseFormationTBL.GetFormationData(nAdjustFormId).formationGroupTID;
                }
                defenseCoreMgr.SetFormationShift(defenseTeam.defenseForm.adjustFormTID, false);
            }
        }

        /// <summary>
        /// True only when every field of the situation row matches. scoreUnit must lie in the
        /// inclusive range, and each state field must be Any or equal the current value, with the
        /// enums compared as ints. An unknown situation ID returns false.
        /// </summary>
        public bool IsEqualSituation(int situationID, int scoreType, int scoreUnit)
        {
            AISituationData data = AISituationTBL.GetData(situationID);
            if (data != null)
            {
                if (data.scoreUnitMin <= scoreUnit && scoreUnit <= data.scoreUnitMax)
                {
                    if (data.runnerState == BaseRunnerState.Any || data.runnerState == runnerAIMgr.GetBaseRunnerState())
                    {
                        if (data.outCount == ballCountType.Any || (int)data.outCount == gameInfo.outCount)
                        {
                            if (data.strikeCount == ballCountType.Any || (int)data.strikeCount == gameInfo.strikeCount)
                            {
                                if (data.ballCount == ballCountType.Any || (int)data.ballCount == gameInfo.ballCount)
                                {
                                    if (data.scoreType == ScoreType.Any || (int)data.scoreType == scoreType)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        public void SetTieBreakingRunner()
        {

            // In inning 10 the batting order is set to 2 before the runners are placed.
            if(gameInfo.inning == 10){ 
                attackTeam.SetBattingOrder(2);
            }

            // The two batters before the current one are placed: the earlier on second and the
            // next on first, wrapping within nine slots. Example: curBattingOrder 1 gives -1 + 9 =
            // 8, so batters[8] goes to second and index 9 wraps to 0, putting batters[0] on first.
            int nBattingOrderNo = attackTeam.curBattingOrder - 2;
            if( nBattingOrderNo < 0 ){ nBattingOrderNo += 9; }
                        
            runnerAIMgr.ClearRunner();
            playerMgr.CreateRunner(E_PLAYER_POSITION.ePP_RUNNER_2B, attackTeam.batters[nBattingOrderNo++].cardTID);
            
            if( nBattingOrderNo > 8 ){ nBattingOrderNo = 0; }

            playerMgr.CreateRunner(E_PLAYER_POSITION.ePP_RUNNER_1B, attackTeam.batters[nBattingOrderNo].cardTID);
        }
        
		public void AddPlayPattern()
		{
			// Only balls put in play are recorded, and only when the local user controls the side
			// being measured. A defending user is recorded as the pitcher and a batting user as
			// the batter.
			if (!gameInfo.isHit) 
				return;
			
			bool isResultPitcher = defenseTeam.isMyTeam;
			bool isUseControl = isResultPitcher ? defenseTeam.isControl : attackTeam.isControl;
			if (!isUseControl) return;

			GameSituationInfo findData = null;
			if (isNetworkGame)
				findData = sendSituation.FindFromDesc(attackTeam.curBatter.cardTID, gameInfo.inningType);
			else 
				findData = gameSituation.FindFromDesc(attackTeam.curBatter.cardTID, gameInfo.inningType);
		
			if (findData != null)
			{
				// The hand recorded is the opponent's: the batter's when the user is pitching, the
				// pitcher's when the user is batting.
				bool isLeft = isResultPitcher ? attackTeam.curBatter.isLeftHand : defenseTeam.pitcher.isLeftHand;
		        // LRValue is split into three buckets. Example: -20 goes to 0, 10 goes to 1, and
		        // 15 goes to 2.
		        int dir =  (gameInfo.LRValue < -15.0f) ? 0 : (gameInfo.LRValue < 15.0f) ? 1 : 2;
                PitchCourse course = MatchUtility.GetPitchCourse(gameInfo.pitchPos);

				switch(findData.situation)
				{
				// Outs count toward hot/cold with the flag true, sacrifices with it false. Other
				// situation types are not recorded.
				case GameSituationType.SO:
                case GameSituationType.GO:
                case GameSituationType.AO:
                case GameSituationType.GDP:
                case GameSituationType.TP:
					// Slot 1 holds patterns seen as the pitcher and slot 0 as the batter.
					userPlayPattern.directionHitBall[isResultPitcher ? 1 : 0].direction[dir] += 1;
					userPlayPattern.AddHotColdCount(isResultPitcher, isLeft, course, 1, true);
					break;

				case GameSituationType.SF:
				case GameSituationType.SAC:
					userPlayPattern.directionHitBall[isResultPitcher ? 1 : 0].direction[dir] += 1;
					userPlayPattern.AddHotColdCount(isResultPitcher, isLeft, course, 1, false);
					break;
				}
			}
		}
    
        public bool CalcWildPitchCatcherBlock()
        {
			// Returns false when there is no catcher. Otherwise one uniform roll in [0, 1] below
			// the catcher's block probability means the block succeeds; a probability of 0.25
			// blocks about one time in four.
			DPlayer cPlayer = defenseCoreMgr.GetPlayer(E_PLAYER_POSITION.ePP_C);
            if (null == cPlayer) return false;

            float fRandom = Random.Range(0f, 1f);
			if (fRandom < cPlayer.Catcher_Block_Probability)
			{
				// 성공
				return true;
			}

            return false;
        }

        public void CalcWildPitch()
        {
            // Draws the wild-pitch launch from table ranges: a height angle between its minimum
            // and maximum, a side angle between the left and right values, and a power value. The
            // launch starts from the ball's spline position at the plate.
            float fHAngle_Min = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingPastballHAngle_Min);
            float fHAngle_Max = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingPastballHAngle_Max);
            float fLAngle = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingPastballLAngle);
            float fRAngle = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingPastballRAngle);
            float fPower_Min = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingPastballPower_Min);
            float fPower_Max = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingPastballPower_Max);

            gameInfo.wildPitchLHDegeree = Random.Range(fHAngle_Min, fHAngle_Max);
			gameInfo.wildPitchLRDegeree = Random.Range(fLAngle, fRAngle);
			gameInfo.wildPitchPower = Random.Range(fPower_Min, fPower_Max);
			gameInfo.wildPitchStartPos = ballMgr.splineZeroPos;
        }
    }
}
