using Net;
using System.Collections.Generic;
using UnityEngine;

namespace Match
{
    /// <summary>
    /// ==========================================================================
    /// 매치싱에 필요한 모든 대상을 정적인 형태로 관리하는 객체
    /// 스테이지 구성시 필요한 모든 개체들은 Instance를 통해서 접근 가능합니다.
    /// 또한 게임매니저, 데이터매니저 등 주요 객체에 대해서도 별도 메서드 호출 없이
    /// Instacne를 이용하여 사용되고 있습니다.
    /// </summary>
    public static class Instance
    {
        public static DataManager dataMgr { get; private set; }                                 // DB에서 생성된 게임에 필요한 의한 모든 타입의 데이타 매니저
        public static GameManager gameMgr { get; set; }                                   // 게임 매니저
        public static MatchProtocol matchProtocol { get; private set; }
        public static MatchSimulator matchSimulator { get; private set; }                       // 매치 시뮬레이터 
        public static RescLoader rescLoader { get; private set; }

        public static GameInfo gameInfo { get { return (gameMgr == null) ? null : gameMgr.gameInfo; } }  // 경기에 사용되는 각종 정보
        public static GameInterface gameInterface { get { return (gameMgr == null) ? null : gameMgr.gameInterface; } }   // 매치 UI 
        public static MatchChangeManager changeMgr { get { return (gameMgr == null) ? null : gameMgr.changeMgr; } }


        public static bool isLoading { get { return (rescLoader != null && rescLoader.isDone == false); } }     // 로딩 상태  (false : 로딩 완료)

        /// <summary>
        /// ==========================================================================
        /// Instance 초기화
        /// DB에서 생성된 DataManager 기반으로 필요한 객체들을 초기화 합니다.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="simulator"></param>
        public static bool Initialize(DataManager data, RescLoader loader = null, bool simulator = false)
        {
            dataMgr = data;

            gameMgr = new GameManager();
            matchProtocol = new MatchProtocol(gameMgr);
            rescLoader = (loader == null) ? new RescLoader() : loader;

            GameLevel level = data.setInfo.gameLevel;
            GameConfigTBL.SetLevel(level);
            GlobalConstTBL.SetLevel(level);

            if (gameMgr.Initialize(data, simulator) == false)
                return false;

            if (simulator)
            {
                CreateMatchSimulator(SimulatorType.Quick, false);
            }
            else if (dataMgr.moduleType == PlayModuleType.SingleHighlight || dataMgr.moduleType == PlayModuleType.NetHighlight)
            {
                CreateMatchSimulator(SimulatorType.Highlight, dataMgr.gameLoader.isContinue);
            }
                

            return true;
        }

        public static void CreateMatchSimulator(SimulatorType type, bool isContinue)
        {
            switch (type)
            {
                case SimulatorType.Highlight: matchSimulator = new MatchSimulatorHighlight(); break;
                default: matchSimulator = new MatchSimulator(); break;
            }
            matchSimulator.Initialize(gameMgr, type);

            if (isContinue)
                matchSimulator.ContinueHighlight();
        }

        public static bool Loading()
        {
            // 게임에서 사용될 리소스(미리만 필요한 오브젝트, 텍스쳐 등) 로딩            
            if (rescLoader.Loading() == false)
                return false;

            return true;
        }

        /// <summary>
        /// ==============================================================
        /// 매치 종료 및 위해 메모리 해제 요청함수(Release memory.)
        /// </summary>
        public static void Destroy()
        {
            if (gameMgr != null)
                gameMgr.Destroy();

            gameMgr = null;

            dataMgr = null;
            matchProtocol = null;
            matchSimulator = null;
            rescLoader = null;
        }

        /// <summary>
        /// ==============================================================
        /// 매치 모든 관련 객체 Update 처리
        /// </summary>
        public static void Update()
        {
            if (gameMgr != null && isLoading == false)
                gameMgr.Update();
        }


        public static void FixedUpdate()
        {
            if(gameMgr != null && isLoading == false)
                gameMgr.FixedUpdate();
        }

        /// <summary>
        /// ==============================================================
        /// 테스트시 공 이동 위치 확인을 위한 Debug 정보 Draw 메서드 
        /// </summary>
        public static void OnDrawGizmos()
        {
        }

        public static PlayModuleType playModuleType { get { return gameMgr.curModuleType; } }    // 게임모듈 타입
        public static bool isNetworkGame { get { return gameMgr.isNetworkGame; } }    // 네트워크 게임 여부

        public static GameScoreboard gameScore { get { return gameMgr.gameInfo.gameScore; } }   // 경기 스코어
        public static Team attackTeam { get { return gameMgr.attackTeam; } }
        public static Team defenseTeam { get { return gameMgr.defenseTeam; } }
        public static Team awayTeam { get { return gameMgr.awayTeam; } }                        // 어웨이 팀 
        public static Team homeTeam { get { return gameMgr.homeTeam; } }                        // 홈 팀


        /// <summary>
        /// ==================================================
        /// 매치1 모듈 전투 View 구성을 위한 출발점(점수판과 같은 UI UNIT의 로딩 요청)
        /// </summary>
        /// <param name="dg"></param>
        public static void LoadMatch01(dgOnGetModuleUI dg)
        {
            gameMgr.gameModuleUI.onGetModuleUI = dg;

            // 모듈타입의 타입의 Load 명령(리소스 참조 URL 세팅만 진행함)
            ChangePlayModule(dataMgr.moduleType, true);

            if (Instance.MatchInfo.isLocalGame)
            {
                gameMgr.gameInfo.mainClient = true;
            }
            else
            {
                gameMgr.gameInfo.mainClient = false;
            }

            OnLinkProtocol();

            // 이미 경기가 초기화 되어 있는 상황에서 경기모듈 리로드가 일어날 경우 경기정보를 타게된다.
            if (dataMgr.gameLoader != null)
            {
                // 서버 데이터를 가지고 있는 경우.
                dataMgr.gameLoader.ApplyMatchGame(gameMgr, false);
            }
        }

        public static void OnLinkProtocol()
        {
            if (gameMgr.gameKeeper != null)
            {
                switch (Instance.MatchInfo.gameMode)
                {
                    case GameMode.QuickMatch:
                    case GameMode.MyClub:
                        switch (Instance.MatchInfo.gameSubMode)
                        {
                            case GameSubMode.MyClub_Versus:
                                {
                                    if (gameMgr.gameInfo.isPlacementMatch == true)
                                        return;

                                    if(gameMgr.playType == PlayType.Highlight)
                                    {
                                        GameKeeper.onSendTurnEnd = () => { return Net.GProtocol.OnSend_N_VERSUS_HIGHLIGHT_INGAME_TURNEND(); };
                                        GameKeeper.onSendGameEnd = () => { return Net.GProtocol.OnSend_N_VERSUS_HIGHLIGHT_INGAME_TURNEND(); };
                                        GameKeeper.onSendPlayerChange = (situation, lstData) => { return Net.GProtocol.OnSend_R_VERSUS_HIGHLIGHT_INGAME_PLAYER_CHANGE(situation, lstData); };
                                        GameKeeper.onRecvPlayerChange = null;
                                        GameKeeper.onSendInningChange = () => { return Net.GProtocol.OnSend_N_VERSUS_HIGHLIGHT_INGAME_SKIPPED(); };
                                        GameKeeper.onRecvInningChange = null;
                                        GameKeeper.onSendPlayType = null;

                                    }
                                }
                                break;
                            case GameSubMode.MyClub_Season:
                                {
                                    GameKeeper.onSendTurnEnd = () => { return Net.GProtocol.OnSend_N_SEASON_INGAME_TURNEND(); };
                                    GameKeeper.onSendGameEnd = () => { return Net.GProtocol.OnSend_N_SEASON_INGAME_TURNEND(); };
                                    GameKeeper.onSendPlayerChange = (situation, lstData) => { return Net.GProtocol.OnSend_R_SEASON_INGAME_PLAYER_CHANGE(situation, lstData); };
                                    GameKeeper.onRecvPlayerChange = (packet) => { return Net.GProtocol.OnRecv_A_SEASON_INGAME_PLAYER_CHANGE(packet); };

                                    if (gameMgr.playType == PlayType.Highlight)
                                    {
                                        GameKeeper.onSendInningChange = () => { return Net.GProtocol.OnSend_N_SEASON_INGAME_SKIPPED(); };
                                        GameKeeper.onRecvInningChange = null;

                                    }
                                    else
                                    {
                                        GameKeeper.onSendInningChange = () => { return Net.GProtocol.OnSend_R_SEASON_INGAME_INNING_CHANGE(); };
                                        GameKeeper.onRecvInningChange = (packet) => { return Net.GProtocol.OnRecv_A_SEASON_INGAME_INNING_CHANGE(packet); };
                                    }
                                    GameKeeper.onSendPlayType = (playType) => { return Net.GProtocol.OnSend_N_SEASON_INGAME_PLAYTYPE_CHANGE(playType); };
                                }
                                break;
                        }
                        break;
                    case GameMode.League:
                        GameKeeper.onSendTurnEnd = () => { return Net.GProtocol.OnSend_N_LEAGUE_INGAME_TURNEND(); };
                        GameKeeper.onSendGameEnd = () => { return Net.GProtocol.OnSend_N_LEAGUE_INGAME_TURNEND(); };
                        GameKeeper.onSendPlayerChange = (situation, lstData) => { return Net.GProtocol.OnSend_R_LEAGUE_INGAME_PLAYER_CHANGE(situation, lstData); };
                        GameKeeper.onRecvPlayerChange = (packet) => { return Net.GProtocol.OnRecv_A_LEAGUE_INGAME_PLAYER_CHANGE(packet); };
 
                        if (gameMgr.playType == PlayType.Highlight)
                        {
                            GameKeeper.onSendInningChange = () => { return Net.GProtocol.OnSend_N_LEAGUE_INGAME_SKIPPED(); };
                            GameKeeper.onRecvInningChange = null;
                        }
                        else
                        {
                            GameKeeper.onSendInningChange = () => { return Net.GProtocol.OnSend_R_LEAGUE_INGAME_INNING_CHANGE(); };
                            GameKeeper.onRecvInningChange = (packet) => { return Net.GProtocol.OnRecv_A_LEAGUE_INGAME_INNING_CHANGE(packet); };
                        }
                        GameKeeper.onSendPlayType = (playType) => { return Net.GProtocol.OnSend_N_LEAGUE_INGAME_PLAYTYPE_CHANGE(playType); };
                        break;
                }
            }
        }

        /// <summary>
        /// ================================================
        /// 플레이 모듈 타입 결정 및 명령 
        /// </summary>
        /// <param name="moduleType"></param>
        /// <param name="force"></param>
        public static void ChangePlayModule(PlayModuleType moduleType, bool force = false)
        { gameMgr.ChangeModule(moduleType, force); }

        /// <summary>
        /// ================================================
        /// 시스템 BACK 버튼 처리
        /// </summary>
        public static void OnBack()
        {
            if (gameMgr.isNetworkGame)
                gameMgr.gameInterface.OnGameExit();
            else
                gameMgr.gameInterface.OnGamePause();
        }

        /// <summary>
        /// 인터페이스 연결을 위한 Key, Value 연결
        /// </summary>
        /// <param name="key"></param>
        /// <param name="onInterface"></param>
        public static void AttachDelegate(string key, GameInterface.dgOnInterface onInterface)
        { gameMgr.gameInterface.AttachDelegate(key, onInterface); }

        /// <summary>
        /// 게임의 다양한 부분에서 사용힉는 사운드 출력 명령 
        /// - 주로 UI 에서 사용되는 효과음 관련 처리
        /// </summary>
        public static void PlaySound(EffectSoundType soundType)
        { if (gameMgr != null && gameMgr.gameSound != null) gameMgr.gameSound.PlaySound(soundType); }
        


        /// <summary>
        /// ================================================
        /// 해당 포지션의 플레이어 가져오기.
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public static Player GetPlayer(E_PLAYER_POSITION position)
        { return gameMgr.playerMgr.GetPlayer(position); }


        public static void OnChangePlayer(List<ChangeData> lstDatas)
        {
            gameMgr.gameInterface.OnChangePlayerComplete(lstDatas);
        }

        /// <summary>
        /// ==========================================================================
        /// 경기 정보 
        /// </summary>
        public static class MatchInfo
        {
            public static bool isValid { get { return (Instance.gameInfo != null); } }      // 경기정보 유효 상태 체크

            public static GameMode gameMode { get { return (Instance.dataMgr == null) ? GameMode.None : Instance.dataMgr.gameMode; } }                // 경기 대전 모드 (게인 모드)
            public static GameSubMode gameSubMode { get { return (Instance.dataMgr == null) ? GameSubMode.None : Instance.dataMgr.gameSubMode; } }     // 경기 대전 모드(하위 모드)

            public static int inning { get { return Instance.gameInfo.inning; } }                                                                   // 현재 이닝 
            public static InningType inningType { get { return Instance.gameInfo.inningType; } }                                                    // 이닝타입(Top : 표, Bottom : 하단)
            public static int inningLimit { get { return Instance.gameInfo.inningLimit; } }                                                         // 경기 이닝 제한 횟수 (EX: 9이닝, 12이닝...) 기본 : 9
            public static int inningScore { get { return Instance.gameInfo.inningScore; } }                                                         // 이닝별 득점             

            public static int strikeCount { get { return Instance.gameInfo.strikeCount; } }                                                         // 현재 황재 스트라이크 카운트
            public static int ballCount { get { return Instance.gameInfo.ballCount; } }                                                             // 현재 타석 볼 카운트
            public static int outCount { get { return Instance.gameInfo.outCount; } }                                                               // 현재 이닝 아웃 카운트
            
            public static bool isLocalGame { get { return Instance.gameMgr.isLocalGame; } }                                                         // 로컬에서 진행되는 게임
            public static bool isManualGame { get { return Instance.gameMgr.isManualGame; } }                                                       // 게임진행 방식(수동 : true, 자동 : false)

            public static bool isViewGame { get { return Instance.gameMgr.isViewGame; } }                                                           // 게임 방식( 플레이 뷰 타입 : true, Simulator : false ) 
            public static bool isHighlightGame { get { return Instance.gameMgr.isHighlightGame; } }                                                 // 게임타입(Play , HighLight)

            public static bool isWithDH { get { return Instance.gameMgr.isWithDH; } }                                                               // DH 모드 진행 유무
            public static bool isAllStar { get { return Instance.gameMgr.isAllStar; } }                                                             // 올스타전 여부

            public static bool isCatcherLead { get { return Instance.gameMgr.isCatcherLead; } }                                                     // 캐쳐 진행상황을 확인하여 리드 진행( true : 캐쳐중, false : 투수 )
            public static bool isAutoPredict { get { return Instance.gameMgr.isAutoPredict; } set { Instance.gameMgr.isAutoPredict = value; } }      // 자동예측 적용 여부
            public static bool isAutoTracking { get { return Instance.gameMgr.isAutoTracking; } }                                                   // 자동추적 여부
            public static bool isAutoDefense { get { return Instance.gameMgr.isAutoDefense; } }                                                     // 자동수비 여부
            public static bool isAutoRunning { get { return Instance.gameMgr.isAutoRunning; } }                                                     // 자동주자진행 여부

            public static BaseRunnerState baseRunnerState { get { return Instance.gameMgr.runnerAIMgr.GetBaseRunnerState(); } }                    // 베이스 그루 현황

            public static int awayScore { get { return Instance.gameScore.awayScore; } }
            public static int homeScore { get { return Instance.gameScore.homeScore; } }

            /// <summary>
            /// ==========================================================================
            /// 투구정보
            /// </summary>
            public static int pitchTID { get { return Instance.gameInfo.pitchTID; } }                                                               // 구종 ID (EX : 10001)
            public static Vector2 pitchPos { get { return Instance.gameInfo.pitchPos; } }                                                           // 투구위치 (Pixel)
            public static PitchRelease pitchRelease { get { return Instance.gameInfo.pitchRelease; } }                                              // 릴리즈 타입(Dual, NULL...)
            public static float ballSpeed { get { return Instance.gameInfo.ballSpeed; } }                                                           // 공 이동속도(Pixel)
            public static float ballSpeedRatio { get { return Instance.gameInfo.ballSpeedRatio; } }                                                 // 공 이동속도(Ratio) 
            public static float ballMovement { get { return Instance.gameInfo.ballMovement; } }                                                     // 투구 무빙 정도 (구종에 따라 는 정도가 다름)
            public static float throwForce { get { return Instance.gameInfo.throwForce; } }                                                         // 투구력

            public static float predictionBoxSize { get { return Instance.gameInfo.predictionBoxSize; } }                                           // 예측박스 사이즈
            public static Vector2 predictionPos { get { return Instance.gameInfo.predictionPos; } set { Instance.gameInfo.predictionPos = value; } }// 투구 예측 위치
            public static Vector2 hitIndicatorPos { get { return Instance.gameInfo.hitIndicatorPos; } set { Instance.gameInfo.hitIndicatorPos = value; } }
            public static Vector2 pitchIndicatorPos { get { return Instance.gameInfo.pitchIndicatorPos; } }
            public static Vector2 pitchIndicatorStartPos { get { return Instance.gameInfo.pitchIndicatorStartPos; } }
            public static Vector2 autoTrackingPos { get { return Instance.gameInfo.autoTrackingPos; } }                                             // 자동추적 포지션
            public static bool isPredictionHit { get { return Instance.gameInfo.isPredictionHit; } }                                                // 예측 히트 여부

            /// <summary>
            /// ==========================================================================
            /// 주루 및 스틸정보
            /// </summary>
            public static BaseType holdBase { get { return Instance.gameInfo.holdBase; } }                                                          // 주자 JUMP 정보(0 : 주자X, 1 : 1루, 2 : 2루, 3 : 3루)
            public static bool isPitchStart { get { return Instance.gameInfo.isPitchStart; } }                                                      // 투구 시작 여부

            /// <summary>
            /// ==========================================================================
            /// 타격정보
            /// </summary>
            public static bool aiSwing { get { return Instance.gameInfo.aiSwing; } }                                                                // AI SWING 여부
            public static bool aiBunt { get { return Instance.gameInfo.aiBunt; } }                                                                  // AI 번트여부
            public static float hitRatio { get { return Instance.gameInfo.hitRatio; } }                                                             // 타격 명중률
            public static bool isFoul { get { return Instance.gameInfo.isFoul; } }                                                                  // 파울여부 (Ball 카운트 2개 이상일 경우, Strike 카운트 3개를 초과할 경우 true)
            public static bool isHitByPitch { get { return Instance.gameInfo.isHitByPitch; } }                                                      // 볼에 맞았는지 여부 (1루 진출 조건) (조건 : Ball 카운트 3개일 경우)
            public static bool isIBB { get { return Instance.gameInfo.isIBB; } }                                                                    // 고의볼넷 여부 (In the Base on Ball) (1루 진출 조건)

            public static bool isSwing { get { return Instance.gameInfo.isSwing; } }                                                                // 공을 스윙 하였는지 여부
            public static bool isHit { get { return Instance.gameInfo.isHit; } }                                                                    // 공에 맞았는지 여부

            public static bool isBuntReady { get { return Instance.gameInfo.isBuntReady; } }                                                        // 번트 준비 상태 체크
            public static BuntType buntType { get { return Instance.gameInfo.buntType; } }                                                          // 타격이 번트인지 여부 (1루 진출 조건)

            public static Vector3 hitPos { get { return Instance.gameInfo.hitPos; } }                                                               // 타격 히트위치
            public static float LHValue { get { return Instance.gameInfo.LHValue; } }                                                               // LH AI 리액션에서 사용되는 판정 지표
            public static float LRValue { get { return Instance.gameInfo.LRValue; } }                                                               // LR AI 리액션에서 사용되는 판정 지표

            public static float hitForce { get { return Instance.gameInfo.hitForce; } }                                                             // 타자가 친 공에 실리는 힘
            public static float impactDistance { get { return Instance.gameInfo.impactDistance; } }                                                 // 임팩트 정도

            public static bool hitSlice { get { return Instance.gameInfo.hitSlice; } }                                                              // 슬라이스 HIT 여부
            public static float sliceAngle { get { return Instance.gameInfo.sliceAngle; } }                                                         // 슬라이스 각도 (-45도 ~ 45도)
            public static float slicePoint { get { return Instance.gameInfo.slicePoint; } }                                                         // 슬라이스 거리 비율 (0 ~ 1) 
            public static batter_swing swingType { get { return Instance.gameInfo.swingType; } }                                                    // 타자의 스윙타입(EX: 정석타격...)
            public static HitResult hitResult { get { return Instance.gameInfo.hitResult; } }                                                       // 결과 연출을 위한 결과값 인자
            public static TurnResult turnResult { get { return Instance.gameInfo.turnResult; } }                                                    // 결과 연출을 위한 결과값 인자
            public static SwingTiming swingTiming { get { return Instance.gameInfo.swingTiming; } }
            public static bool isContactMiss { get { return Instance.gameInfo.isContactMiss; } }                                                    // 공이 바닥에 맞는 경우. (Ball Point에 따른 Y 지점을 넘어서면, true)

            // 투구-(결과)-수비-(결과)-타격-(결과) 에서 필요한 로딩 시간을 계산하기 위한 변수값
            public static float playerStatusTime { get { return Instance.gameInfo.playerStatusTime; } }
            public static float pitchAndStealTime { get { return Instance.gameInfo.pitchAndStealTime; } }
            public static float changePlayerTime { get { return Instance.gameInfo.changePlayerTime; } }
            public static float hrModeStartTime { get { return Instance.gameInfo.hrModeStartTime; } }

            public static int remainHoldCount { get { return Instance.gameInfo.remainHoldCount; } }

            public static bool isMyPause { get { return Instance.gameInfo.isMyPause; } }
            public static bool isOtherPause { get { return Instance.gameInfo.isOtherPause; } }

            public static MatchStatus matchStatus { get { return Instance.gameInfo.matchStatus; } }

            public static float releaseRatio { get { return Instance.gameInfo.releaseRatio; } }

            public static bool isSteal { get { return Instance.gameInfo.stealInfo.isStealState; } }
            public static bool isSteal1B { get { return Instance.gameInfo.stealInfo.steal1Bto2B; } }
            public static bool isSteal2B { get { return Instance.gameInfo.stealInfo.steal2Bto3B; } }
            public static bool isSteal3B { get { return Instance.gameInfo.stealInfo.steal3BtoHome; } }

            public static List<PitchingData> listPitching { get { return Instance.gameInfo.listPitching; } }

            public static GameStateType gameState { get { return Instance.gameMgr.GetGameState(); } set { Instance.gameMgr.SetGameState(value, false); } }
            public static GameSituation gameSituation { get { return Instance.gameMgr.gameSituation; } }

            // 게임 Pause 설정/조회
            public static bool pause { get { return Instance.gameMgr.gameInfo.pause; }
                set { Instance.gameMgr.gameInterface.OnPause(value); } }

            public static bool mainClient { get { return Instance.gameInfo.mainClient; } }


        }

        /// <summary>
        /// ==========================================================================
        /// 스타디움 정보
        /// </summary>
        public static class StadiumInfo
        {
            public static bool isValid { get { return (Instance.gameMgr.stadiumMgr != null); } }                    // 스타디움 유효 상태 체크
            public static GameObject goStadium { get { return Instance.gameMgr.stadiumMgr.stadiumObject; } }        // 스타디움 게임오브젝트
            public static StadiumData data { get { return Instance.gameMgr.stadiumMgr.stadiumData; } }              // 스타디움 기본 설정 데이타 
        }

        /// <summary>
        /// ==========================================================================
        /// 구 정보
        /// </summary>
        public static class Ball
        {
            public static BallType ballType { get { return Instance.gameMgr.ballMgr.ballType; } }                   // 구종
            public static Vector3 position { get { return Instance.gameMgr.ballMgr.GetBallPos(); } }               // 현재 공의 위치 값 (Curve or Spline)
            public static Vector3 zeroPosition { get { return Instance.gameMgr.ballMgr.splineZeroPos; } }          // Home Plate Position
            public static Vector3 FindPosition(float ratio)
            { return Instance.gameMgr.ballMgr.splineBall.FindPosition(ratio); }
        }

        /// <summary>
        /// ==========================================================================
        /// 카메라 정보
        /// </summary>
        public static class Camera
        {
            public static int curViewCameraNo { get { return Instance.gameMgr.gameCamera.curViewCameraNO; } }
            public static bool isActiveName { get { return Instance.gameMgr.gameCamera.isActiveName; } }
        }

        /// <summary>
        /// ==========================================================================
        /// Command function
        /// </summary>
        public static class MatchFunc
        {
            public static void OnStealThrow()
            { Instance.gameMgr.gameInterface.OnStealThrow(); }
        }
    }
}
