using System.Linq;
using UnityEngine;

namespace Match
{
    public class Player
    {
        public int uniformTID = 0;

        #region variables

        /// <summary>
        /// 경기 오브젝트 매니저 클래스
        /// </summary>
        private GameManager gameMgr { get; set; }

        /// <summary>
        /// 게임에서 뛰는 선수 모델
        /// </summary>
        public PlayerObject model { get; private set; }

        /// <summary>
        /// Animator Component
        /// </summary>
        public PlayerAnimation animator { get; private set; }

        /// <summary>
        /// Animator 컨트롤 파라미터
        /// </summary>
        public PlayerAnimationParameter parameter
        {
            get { return (animator == null) ? null : animator.parameter; }
        }

        /// <summary>
        /// 선수 파츠 부착 클래스
        /// </summary>
        public PlayerParts parts { get; set; }

        /// <summary>
        /// 선수 바이패드 부착 클래스 (3D Studio Max 상의 오브젝트명과 동일한 여부 체크용 클래스)
        /// </summary>
        public PlayerBiped biped { get; set; }

        /// <summary>
        /// 선수 정보
        /// </summary>
        public PlayerBase playerBase { get; private set; }

        /// <summary>
        /// 선수 어트리뷰트
        /// </summary>
        public PlayerAttribute playerAttribute { get; private set; }

        /// <summary>
        /// 선수 구종 분포
        /// </summary>
        public PlayerPitchUseRate pitchUseRate { get; private set; }

        /// <summary>
        /// 주자인공지능
        /// </summary>
        public RunnerAI aiRunner { get; set; }

        /// <summary>
        /// 수비 인공지능
        /// </summary>
        public DPlayer dPlayer { get; set; }

        /// <summary>
        /// 선수 포지션
        /// </summary>
        public E_PLAYER_POSITION playerRole { get; set; }

        /// <summary>
        /// 선수의 성명 (한글명)
        /// </summary>
        public string name
        {
            get { return playerBase.name; }
        }

        /// <summary>
        /// 선수의 id
        /// </summary>
        public int uniqueId
        {
            get { return (playerBase == null) ? 0 : playerBase.playerTID; }
        }

        /// <summary>
        /// 선수 카드 ID
        /// </summary>
        public int cardTID
        {
            get { return (playerBase == null) ? 0 : playerBase.cardTID; }
        }

        /// <summary>
        /// 해당 선수가 소속되어 있는 팀id 반환
        /// </summary>
        public int teamTID
        {
            get { return (playerBase == null) ? 0 : Manage.Utility.GetTeamTIDFromTeamGroupTID(playerBase.teamGroupTID);  }
        }

        /// <summary>
        /// 홈팀 선수 여부
        /// </summary>
        public bool isHomeTeam { get; set; }

        /// <summary>
        /// 어웨이팀 선수 여부
        /// </summary>
        public bool isAwayTeam
        {
            get { return !isHomeTeam; }
        }

        /// <summary>
        /// 좌투 여부
        /// </summary>
        public bool isLeftHand { get; set; }

        /// <summary>
        /// 쇼케이스에서 사용되는 선수 여부
        /// </summary>
        public bool bTool { get; set; }

        /// <summary>
        /// 라인업 정보
        /// </summary>
        public LineupData lineupData { get; private set; }

        /// <summary>
        /// 선수의 라인업 및 수비 위치
        /// </summary>
        public PlayerPosition position
        {
            get { return (isPitcher || lineupData.IsPitcherPosition()) ? lineupData.pitcher_pos : lineupData.batter_pos; }
        }

        public PlayerPosition batterPos
        {
            get { return lineupData.batter_pos; }
            set { lineupData.batter_pos = value; }
        }

        public PlayerPosition pitcherPos
        {
            get { return lineupData.pitcher_pos; }
            set { lineupData.pitcher_pos = value; }
        }

        /// <summary>
        /// Game slot index
        /// </summary>
        public int slotIndex
        {
            get { return (isPitcher || lineupData.IsPitcherPosition()) ? lineupData.pitcher_idx : lineupData.batter_idx; }
        }

        public int batterIdx
        {
            get { return lineupData.batter_idx; }
            set { lineupData.batter_idx = value; }
        }

        public int pitcherIdx
        {
            get { return lineupData.pitcher_idx; }
            set { lineupData.pitcher_idx = value; }
        }

        /// <summary>
        /// gamePlayer에서 계산된 선수 오버롤
        /// </summary>
        public int gameOverall
        {
            get
            {
                return (isLineupPitcher == false) ?
                    playerBase.playerStatus.GetBatterOverall(playerBase.playerStatus.statusFlag) : playerBase.playerStatus.GetPitcherOverall(playerBase.playerStatus.statusFlag);
            }
        }

        /// <summary>
        /// 리얼 카드 오버롤
        /// </summary>
        public int realOverall
        {
            get
            {
                return 99;
            }
        }

        /// <summary>
        /// 게임에서 사용하는 사용스테미나 종합
        /// </summary>
        public int useStaminaTotal { get; set; }

        /// <summary>
        /// 게임중 쓰인 사용스테미나
        /// </summary>
        public int useStaminaInGame { get; set; }

        /// <summary>
        /// 게임중 투구수
        /// </summary>
        public int pitchCount { get; set; }

        /// <summary>
        /// 선수의 피로도
        /// </summary>
        public int fatigue
        {
            get { return playerBase.fatigue; }
        }

        /// <summary>
        /// 라인업상으로 투수 여부
        /// </summary>
        public bool isLineupPitcher
        {
            get { return lineupData.IsPitcherPosition(); }
        }

        /// <summary>
        /// 라인업상으로 후보 선수 여부
        /// </summary>
        public bool isLineupSubPlayer
        {
            get { return lineupData.IsSubPosition(); }
        }

        /// <summary>
        /// 라인업상 타자 여부
        /// </summary>
        public bool isBatter
        {
            get { return playerRole == E_PLAYER_POSITION.ePP_BATTER; }
        }

        /// <summary>
        /// 라인업상 투수 여부
        /// </summary>
        public bool isPitcher
        {
            get { return playerRole == E_PLAYER_POSITION.ePP_P; }
        }

        /// <summary>
        /// 라인업상 포수 여부
        /// </summary>
        public bool isCatcher
        {
            get { return playerRole == E_PLAYER_POSITION.ePP_C; }
        }

        /// <summary>
        /// 라인업상 주자 여부
        /// </summary>
        public bool isRunner
        {
            get { return GameUtil.IsRunner(playerRole); }
        }

        /// <summary>
        /// 라인업상 수비 여부
        /// </summary>
        public bool isDefender
        {
            get { return GameUtil.IsDefenser(playerRole); }
        }

        /// <summary>
        /// 라인업상 코치 여부
        /// </summary>
        public bool isCoach
        {
            get { return GameUtil.IsCoach(playerRole); }
        }

        /// <summary>
        /// 라인업상 심판 여부
        /// </summary>
        public bool isJudge
        {
            get { return GameUtil.IsJudge(playerRole); }
        }

        /// <summary>
        /// 라인업상 내야수 여부
        /// </summary>
        public bool isInfielder
        {
            get { return GameUtil.IsInFielder(playerRole); }
        }

        public PlayerRecorder recorder { get; set; }

        public BatterRecord batterRec
        {
            get { return (recorder == null) ? null : recorder.batterRecord; }
        }

        public PitcherRecord pitcherRec
        {
            get { return (recorder == null) ? null : recorder.pitcherRecord; }
        }

        public IRecord sBatterRec
        {
            get { return (recorder == null) ? null : recorder.sBatterRecord; }
        }

        public IRecord sPitcherRec
        {
            get { return (recorder == null) ? null : recorder.sPitcherRecord; }
        }

        public TotalRecord totalRec
        {
            get { return (recorder == null) ? null : recorder.totalRecord; }
        }

        public bool isChangable
        {
            get { return (recorder == null) ? false : recorder.isChangable; }
        }

        /// <summary>
        /// 선수의 실제 기록을 담고 있는 구조체
        /// </summary>
        public RealRecord realRec
        {
            get { return playerBase == null ? null : playerBase.realRecord; }
        }

        #endregion

        /// <summary>
        /// 선수 기본 생성
        /// </summary>
        /// <param name="playerBase"></param>
        /// <param name="bTool"></param>
        public Player(PlayerBase playerBase, bool bTool = false)
        {
            if (!bTool)
            {
                gameMgr = Instance.gameMgr;
            }

            this.playerBase = playerBase;
            this.playerBase.playerStatus.Add(PlayerBase.Status.AddInGame, true);
            useStaminaTotal = playerBase.useStamina;

            // 선수 라인업 데이터 생성
            ResetLineupData();

            this.bTool = bTool;

            if (!bTool)
            {
                playerAttribute = new PlayerAttribute();
                playerAttribute.Init(this);
            }
        }

        public void Reset()
        {
            if (animator != null)
                animator.Reset();

            if (model != null)
                model.RepositionFootStep();

            if (isBatter || isRunner)
                aiRunner.SetRunnerState(runnerState.wait, false);
        }

        // 매 프레임 마다
        public void Update()
        {
            if (gameMgr != null && model != null)
            {
                model.UpdateObject(gameMgr.gameInfo.isHit);
            }
        }

        public void Pause()
        {
            if (animator != null)
            {
                animator.Pause();
            }
        }

        public void UnPause()
        {
            if (animator != null)
            {
                animator.UnPause();
            }
        }

        /// <summary>
        /// 경기 선수 초기화 (1도루 등 스페셜 지명타자 등에서 별도로 생성하는 패키지 선수들은 UID 0 넣어줌.)
        /// </summary>
        /// <param name="goPlayer"></param>
        /// <param name="ePosition"></param>
        /// <param name="bLeft"></param>
        /// <param name="uniformTID"></param>
        public bool Initialize(GameObject goPlayer, E_PLAYER_POSITION ePosition, bool bLeft, int uniformTID = 0)
        {
            if (null == goPlayer || ePosition == E_PLAYER_POSITION.TOTAL) return false;

            isLeftHand = bLeft;

            playerRole = ePosition;

            SetPlayerDefault(goPlayer);

            if (!bTool)
            {
                SetDefenseAI();
                SetRunnerAI();
            }

            SetPlayerParts(uniformTID);

            return true;
        }

        public void Initialize_Simulator(E_PLAYER_POSITION ePosition, bool bLeft)
        {
            isLeftHand = bLeft;
            playerRole = ePosition;

            SetDefenseAI();
            SetRunnerAI();
        }

        /// <summary>
        /// 선수 캐릭터 온/오프하는 타이밍 제어용
        /// </summary>
        /// <param name="active"></param>
        public void SetActive(bool active)
        {
            if (model != null)
            {
                model.gameObject.SetActive(active);

                if (active == true)
                {
                    animator.InitStateMachine();
                }
            }
        }

        /// <summary>
        /// 라인업 데이터 초기화
        /// </summary>
        public void ResetLineupData()
        {
            lineupData = new LineupData(playerBase);
        }

        /// <summary>
        /// 선수 캐릭터 기본 모델링 셋팅
        /// </summary>
        /// <param name="goPlayer"></param>
        private void SetPlayerDefault(GameObject goPlayer)
        {
            if (model == null)
                model = new PlayerObject(this);

            model.Initialize(goPlayer, false);

            if (animator == null)
                animator = new PlayerAnimation(this);

            animator.Initialize();

            if (!bTool)
            {
                // 기록실용 선수는 어트리뷰트 필요 없음
                playerAttribute.RefreshAttributes();

                model.SetPosition(MatchUtility.GetDugOutPos(isHomeTeam));


                // 기록실용 선수는 구종 분포도 필요 없음
                if (pitchUseRate == null)
                {
                    pitchUseRate = new PlayerPitchUseRate(this);
                }
            }

            if (biped == null)
            {
                biped = new PlayerBiped();
                biped.LoadBiped(model.gameObject, true); // playerBiped에서 각 본 하이어라키 구조를 Dictionary에 구조체로 저장
            }
        }

        /// <summary>
        /// 수비 AI 설정
        /// </summary>
        private void SetDefenseAI()
        {
            if (!isPitcher && !isCatcher && !isDefender)
                return;

            if (model != null)
            {
                var component = model.gameObject.GetComponent<DPlayer>();
                dPlayer = component;

                // UnityEngine의 Object Equals 함수와 null 체크는 성능차이가 발생하므로, ==를 사용하자. (UnityEngine.Object 참고: C++ 네이티브 Object pointer가 Set 되었노 체크하는것임)
                if (null == component)
                {
                    dPlayer = model.gameObject.AddComponent<DPlayer>();
                    dPlayer.SetPlayer(this);
                }
            }

            if (parameter != null)
            {
                parameter.SetBool("LeftHand", isCatcher == true ? false : isLeftHand);
                parameter.SetBool("Infielder", playerRole < E_PLAYER_POSITION.ePP_LF);
            }
        }

        /// <summary>
        /// 수비/주자 AI 설정
        /// </summary>
        private void SetRunnerAI()
        {
            if (!isBatter && !isRunner)
                return;

            aiRunner = new RunnerAI();
            aiRunner.Initialize(this);

            if (parameter != null)
                parameter.SetBool("bLeft", isLeftHand);

            aiRunner.SetRunnerState(runnerState.wait, false);
        }

        /// <summary>
        /// 파츠 셋팅
        /// </summary>
        /// <param name="uniformTID">유니폼 ID</param>
        private void SetPlayerParts(int uniformTID)
        {
            if (parts == null)
                parts = new PlayerParts(this);
            if (!bTool)
            {
                parts.Initialize(uniformTID);
            }
        }

        /// <summary>
        /// 주자 실책 표시 활성화
        /// </summary>
        /// <param name="type"></param>
        public void ActiveErrorMark(CarelessPitchType type)
        {
            if (model != null)
            {
                model.badPitchMark.SetActive(false);
                model.wildPitchMark.SetActive(false);
                model.hitPitchMark.SetActive(false);

                switch (type)
                {
                    case CarelessPitchType.CenterPitch:
                        model.badPitchMark.SetActive(true);
                        break;
                    case CarelessPitchType.HitByPitch:
                        model.hitPitchMark.SetActive(true);
                        break;
                    case CarelessPitchType.WildPitch:
                        model.wildPitchMark.SetActive(true);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 투수 투구수 증가
        /// 투구수에 따른 피로도 증가
        /// </summary>
        public void IncPitchCount(int count = 1)
        {
            if (count == 0) return;

            if (pitchUseRate != null)
                pitchUseRate.AddPitchCount(playerBase.GetPitchType(gameMgr.gameInfo.pitchTID));

            pitchCount += count;
            pitcherRec.SetPitchCount(pitchCount);

            // 스테미너에 의한 피로도 증가 계산

            // 테이블에 의한 투구제한
            Bit32Flag noFlag = new Bit32Flag();
            noFlag.Active(PlayerBase.Status.Table);
            int oj_v = Manage.Utility.RoundToInt(playerBase.GetStat(PlayerDetailStat.P_PitchLimit, noFlag));
            int oo_v = Manage.Utility.RoundToInt(playerBase.GetStat(PlayerDetailStat.P_PitchLimit));
            int dif = oo_v - oj_v;
            
            int decreaseStamina = 0;
            if (playerBase.mainPosition == playerBase.position)
            {
                decreaseStamina = count * (int)DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingDecreaseStamina);
            }
            else
            {
                decreaseStamina = count * (int)DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingDecreaseStaminaOther);
            }
            useStaminaInGame += decreaseStamina;
            int over = useStaminaInGame - dif;
            if (0 < over)
            {
                useStaminaTotal = playerBase.useStamina + over;
            }

            // 스테미나 한계 도달시 피로도 증가
            if (oj_v < useStaminaTotal)
            {
                if (playerBase.mainPosition == playerBase.position)
                {
                    playerBase.fatigue += count * (int)DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingFatigueOwn);
                }
                else
                {
                    playerBase.fatigue += count * (int)DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingFatigueOther);
                }

                playerBase.fatigue = Mathf.Min(playerBase.fatigue, (int)DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingFatigueLimit));
            }

            useStaminaTotal = Mathf.Clamp(useStaminaTotal, 0, oj_v);
        }

        /// <summary>
        /// 스위치 히터인가?
        /// </summary>
        public bool IsSwitchBatter()
        {
            return playerRole == E_PLAYER_POSITION.ePP_BATTER && (playerBase.batterHand == PlayerHand.LTBH || playerBase.batterHand == PlayerHand.RTBH);
        }

        /// <summary>
        /// 투구시 공이 손에서 빠지는 스폿의 로컬 좌표 반환
        /// </summary>
        /// <returns></returns>
        public Vector3 GetPitchHandPos()
        {
            int pitcherType = animator.parameter.GetInt(E_PARAMETER_DEFENDER.nPitcherThrowType.ToString());
            // 기본타입
            if (pitcherType == 1)
            {
                return animator.pitchPointSetPosition;
            }
            else
            {
                return animator.pitchPointWindup;
            }
        }
    }
}
