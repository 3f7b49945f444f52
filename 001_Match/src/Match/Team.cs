/*
 * Holds one side's roster for a match. It builds Player objects from a TeamInfo and places each
 * one in a batting-order array, a pitching-staff array and a position-keyed defender map, then
 * keeps those three in step through substitutions. Initialize must run before Overall, Pause, the
 * Find methods or ChangePlayer, because it creates the arrays they read; Initialize_Tutorial sets
 * only control flags and does not create the rosters. ChangePlayer swaps slots, roles and lineup
 * data together and appends to changeList, which the two sort methods order for display. Pitch
 * counts stay empty until RefreshPitchAnalysisZone has built the 25 zones that
 * IncPitchAnalysisData tests against.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using GameDBData;

namespace Match
{
    public class Team
    {
        /// <summary>
        /// Supplies the match-wide flags read below: mainClient, the three assist toggles,
        /// isAllStar and isWithDH.
        /// </summary>
        private GameManager gameMgr { get; set; }
        public TeamInfo teamInfo { get; private set; }

        public ControlType controlType { get; set; }
        public MatchPlayerStatus matchPlayerState { get; set; }

        // bPlay가 true인 팀은 내 팀
        private bool bPlay;
        public bool isMyTeam { get { return bPlay; } }

        /// <summary>
        /// True only for a player-controlled team that is also my team; the ternary adds nothing to
        /// the condition.
        /// </summary>
        public bool isControl { get { return (controlType == ControlType.Player && isMyTeam) ? true : false; } }
        /// <summary>
        /// Also requires mainClient, so on a client whose gameInfo.mainClient is false an AI team
        /// reports false here.
        /// </summary>
        public bool isAI { get { return (controlType == ControlType.AI && gameMgr.gameInfo.mainClient) ? true : false; } }

        /// <summary>
        /// Each assist option applies only to the controlled team and pairs isControl with one
        /// GameManager toggle.
        /// </summary>
        public bool catcherLead { get { return isControl && gameMgr.isCatcherLead; } }
        public bool autoDefThrow { get { return isControl && gameMgr.isAutoDefense; } }
        public bool autoBaseRun { get { return isControl && gameMgr.isAutoRunning; } }

        /// <summary>
        /// Copied from teamInfo by both initializers.
        /// </summary>
        private int userCode;

        public FieldType fieldType { get { return teamInfo.fieldType; } }

        public int pauseCount { get; set; }

        public bool isPitcherChange { get; set; }

        public Team(GameManager gm)
        {
            gameMgr = gm;
        }

        public Dictionary<PlayerPosition, Player> defender { get; private set; }
        public Player[] batters { get; private set; }
        public Player[] pitchers { get; private set; }
        /// <summary>
        /// Both read the defender map directly, so they throw KeyNotFoundException if
        /// LocatePosition never filled the C or P key.
        /// </summary>
        public Player catcher    { get { return defender[PlayerPosition.C]; } }
        public Player pitcher    { get { return defender[PlayerPosition.P]; } }
        /// <summary>
        /// The slot can be null if no PlayerBase had that batterIndex.
        /// </summary>
        public Player curBatter      { get { return batters[curBattingOrder]; } }
        public int curBattingOrder { get; private set; }

        // 변경할 대상
        public E_PLAYER_POSITION changePlayerRole { get; set; }
        // 변경 리스트
        public List<ChangeViewData> changeList { get; set; }

        // 투구 분석
        public Rect[] pitchAnalysisZone { get; set; }
        /// <summary>
        /// One counter per zone of pitchAnalysisZone (25), and one per PitchType value cast to int
        /// (8 slots).
        /// </summary>
        public int[] pitchAnalysis { get; set; }
        public int[] pitchTypeAnalysis { get; set; }

        // 수비 형태
        public DefenseFormationData defenseForm { get; set; }

        /// <summary>
        /// Averages gameOverall over non-null slots of both arrays, so a player listed as batter
        /// and pitcher counts twice. Example: batters 80 and 70 plus pitcher 90 gives 240 / 3 = 80.
        /// With every slot null it is 0 / 0 and returns NaN.
        /// </summary>
        public float Overall
        {
            get
            {
                float total = 0;
                int count = 0;

				for (int index = 0; index < batters.Length; ++index)
				{
					if (batters[index] == null)
					{
						continue;
					}
					total += batters[index].gameOverall;
					count += 1;
				}

				for (int index = 0; index < pitchers.Length; ++index)
				{
					if (pitchers[index] == null)
					{
						continue;
					}
					total += pitchers[index].gameOverall;
					count += 1;
				}

                return total / (float)count;
            }
        }

        /// <summary>
        /// Array sizes come from batterCount and pitcherCount, not from players.Length. The method
        /// returns false only when LocatePosition does, and that happens only for a null Player.
        /// </summary>
        public bool Initialize(TeamInfo teamInfo)
        {
            // 유저 코드 넣기
            userCode = teamInfo.userCode;
            this.teamInfo = teamInfo;
            controlType = ControlType.Player;
            matchPlayerState = MatchPlayerStatus.Init;
            bPlay = teamInfo.myTeam;

            // 수비수들 초기화
            this.defender = new Dictionary<PlayerPosition, Player>();
            this.batters = new Player[this.teamInfo.batterCount];
            this.pitchers = new Player[this.teamInfo.pitcherCount];

            // 타자,수비수 리스트 초기화
            for ( int i = 0; i < teamInfo.players.Length; ++i )
            {
                PlayerBase playerBase = teamInfo.players[i];
                if ( playerBase == null )
                    continue;

                // LocatePosition decides which arrays and defender keys this new Player occupies;
                // a later player with the same index or position overwrites an earlier one.
                Player player = new Player( playerBase , false );
                if(LocatePosition(player) == false)
                {
                    return false;
                }
            }

            // 첫 타자 셋팅
            curBattingOrder = 0;


            // 변경 리스트 초기화
            this.changeList = new List<ChangeViewData>();

            // 투구 분석 초기화
            pitchAnalysis = new int[25];
            for (int index = 0; index < pitchAnalysis.Length; ++index)
            {
                pitchAnalysis[index] = 0;
            }

            pitchTypeAnalysis = new int[8];
            for (int index = 0; index < pitchTypeAnalysis.Length; ++index)
            {
                pitchTypeAnalysis[index] = 0;
            }
            
            // Formation ids start at 0 for every team.
            defenseForm                 = new DefenseFormationData();
            defenseForm.formationTID    = 0;
            defenseForm.adjustFormTID   = 0;

            return true;
        }

        public bool Initialize_Tutorial(TeamInfo teamInfo)
        {
            // 유저 코드 넣기
            userCode = teamInfo.userCode;
            this.teamInfo = teamInfo;
            controlType = teamInfo.myTeam ? ControlType.Player : ControlType.AI;
            matchPlayerState = MatchPlayerStatus.Init;
            bPlay = teamInfo.myTeam;

            return true;
        }


        /// <summary>
        /// Sets the home flag and uniform, then places the player by index. A batterIndex inside
        /// batters fills that slot and, if batterPosition is below Max, that defender key. A
        /// pitcherIndex inside pitchers fills that slot and, only for the starter index, defender
        /// P. Example: batterIndex 3, batterPosition SS, pitcherIndex -1 gives batters[3] and
        /// defender[SS] but no pitcher slot. Out-of-range indexes are skipped silently.
        /// </summary>
        public bool LocatePosition(Player player)
        {
            if ( player == null )
            {
                return false;
            }

            PlayerBase playerBase = player.playerBase;
            player.isHomeTeam = (teamInfo.fieldType == FieldType.Home);
            player.uniformTID = player.isHomeTeam ? this.teamInfo.homeUniformTID : this.teamInfo.awayUniformTID;

            if (playerBase.batterIndex >= 0 && playerBase.batterIndex < batters.Length)
            {
                // 한 팀의 타자진 중 몇 번 타자인지 알려 주는 것
                batters[playerBase.batterIndex] = player;
                if (playerBase.batterPosition < PlayerPosition.Max)
                {
                    if (defender.ContainsKey(playerBase.batterPosition))
                    {
                        defender[playerBase.batterPosition] = player;
                    }
                    else
                    {
                        defender.Add(playerBase.batterPosition, player);
                    }
                }
            }

            if (playerBase.pitcherIndex >= 0 && playerBase.pitcherIndex < pitchers.Length)
            {
                // 한 팀의 투수진 중 몇 번 투수인지 알려 주는 것
                pitchers[playerBase.pitcherIndex] = player;
                if (playerBase.pitcherIndex == teamInfo.starter)
                {
                    if (defender.ContainsKey(PlayerPosition.P))
                    {
                        defender[PlayerPosition.P] = player;
                    }
                    else
                    {
                        defender.Add(PlayerPosition.P, player);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Cuts the strike zone into 3x3 cells and adds a ring of cells around it, giving a 5x5
        /// grid numbered row by row from the top-left. Index 12 is the centre cell. Example: width
        /// 30 gives areaWidth 10, left -15 and innerLeft -25, so column 2 spans -5 to 5.
        /// </summary>
        public void RefreshPitchAnalysisZone()
        {
            float width = MatchUtility.strikeZoneSize.width;
            float height = MatchUtility.strikeZoneSize.height;
            float bottom = MatchUtility.strikeZoneSize.yMin;

            float areaWidth = width / 3;
            float areaHeight = height / 3;

            float left = -width * 0.5f;
            float top = bottom + height;

            float innerLeft = left - areaWidth;
            float innerTop = top + areaHeight;

            if(pitchAnalysisZone == null)
            {
                // Allocated once and reused; Rect is a struct, so the loop writes each element's
                // fields in place.
                pitchAnalysisZone = new Rect[25];
            }


            for (int index = 0; index < 25; ++index)
            {
                pitchAnalysisZone[index].xMin = innerLeft + (areaWidth * (index % 5));
                pitchAnalysisZone[index].yMax = innerTop - (areaHeight * (index / 5));
                pitchAnalysisZone[index].xMax = pitchAnalysisZone[index].xMin + areaWidth;
                pitchAnalysisZone[index].yMin = pitchAnalysisZone[index].yMax - areaHeight;

                // The outer columns and rows are stretched a further 10 units, so pitches just
                // beyond the ring still land in an edge zone.
                if( (index % 5) == 0 )
                {
                    pitchAnalysisZone[index].xMin -= 10.0f;
                }
                if ((index % 5) == 4)
                {
                    pitchAnalysisZone[index].xMax += 10.0f;
                }

                if ((index / 5) == 0)
                {
                    pitchAnalysisZone[index].yMax += 10.0f;
                }
                if ((index / 5) == 4)
                {
                    pitchAnalysisZone[index].yMin -= 10.0f;
                }
            }
        }

        /// <summary>
        /// Only a ball inside some zone is counted, and it also bumps the type counter; a ball
        /// outside all 25 zones leaves both arrays unchanged. The arrays from Initialize must
        /// exist, and (int)pitchType must be below 8.
        /// </summary>
        public void IncPitchAnalysisData(Vector2 ballPos, PitchType pitchType)
        {
            if (pitchAnalysisZone == null || pitchType == PitchType.Max)
            {
                return;
            }

            for (int index = 0; index < pitchAnalysisZone.Length; ++index)
            {
                if (pitchAnalysisZone[index].Contains(ballPos))
                {
                    ++pitchAnalysis[index];
                    ++pitchTypeAnalysis[(int)pitchType];
                    // Stops at the first containing zone, so each pitch is counted at most once.
                    break;
                }
            }
        }

        public void Update()
        {
        }

        /// <summary>
        /// Forwards to every non-null batter and pitcher; a player in both arrays is paused twice.
        /// UnPause mirrors this.
        /// </summary>
        public void Pause()
        {
            for (int index = 0; index < batters.Length; ++index)
            {
                if (batters[index] != null)
                {
                    batters[index].Pause();
                }
            }

            for (int index = 0; index < pitchers.Length; ++index)
            {
                if (pitchers[index] != null)
                {
                    pitchers[index].Pause();
                }
            }
        }

        public void UnPause()
        {
            for (int index = 0; index < batters.Length; ++index)
            {
                if (batters[index] != null)
                {
                    batters[index].UnPause();
                }
            }

            for (int index = 0; index < pitchers.Length; ++index)
            {
                if (pitchers[index] != null)
                {
                    pitchers[index].UnPause();
                }
            }
        }

        /// <summary>
        /// Wraps after 8 whatever batters.Length is, so the order cycles 0 to 8: 8 becomes 9, which
        /// resets to 0.
        /// </summary>
        public void IncBattingOrder()
        {
            curBattingOrder += 1;
            if (curBattingOrder > 8)
            {
                curBattingOrder = 0;
            }
        }

        /// <summary>
        /// Any value above 8 becomes 0 rather than wrapping modulo 9, so 11 gives 0, not 2;
        /// negative values are stored unchanged.
        /// </summary>
        public void SetBattingOrder( int index )
        {
            curBattingOrder = index;
            if (curBattingOrder > 8)
            {
                curBattingOrder = 0;
            }
        }

        public void ClearPlayer()
        {
            for (int index = 0; index < batters.Length; ++index)
            {
                if (batters[index] != null)
                {
                    batters[index].SetActive(false);
                }
            }

            for (int index = 0; index < pitchers.Length; ++index)
            {
                if (pitchers[index] != null)
                {
                    pitchers[index].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Hides the outgoing batter only when its role is plain batter, so a batter who also
        /// fields stays visible.
        /// </summary>
        public void OnNextBatter()
        {
            if (curBatter.playerRole == E_PLAYER_POSITION.ePP_BATTER)
            {
                curBatter.SetActive(false);
            }
        }

        /// <summary>
        /// Matches on playerBase.batterIndex, not on array position; after ChangePlayer moves
        /// batters between slots the two can differ.
        /// </summary>
        public Player FindBatterByIndex(int slotIndex)
        {
            foreach (Player batter in batters)
            {
                if (batter != null)
                {
                    if(batter.playerBase.batterIndex == slotIndex)
                    {
                        return batter;
                    }
                }
            }

            return null;
        }

        public Player FindBatter( int cardTID )
        {
            return FindPlayer(cardTID, batters);
        }

        public Player FindPitcher( int cardTID )
        {
            return FindPlayer(cardTID, pitchers);
        }

        /// <summary>
        /// Linear search that returns the first non-null player with the given cardTID.
        /// </summary>
        private Player FindPlayer( int cardTID , Player[] lstPlayers )
        {
            foreach (Player player in lstPlayers)
            {
                if (player != null)
                {
                    if (player.cardTID == cardTID)
                    {
                        return player;
                    }
                }
            }

            // 결과가 없다면
            return null;
        }

        /// <summary>
        /// Despite the parameter name, it compares cardTID. Batters are searched before pitchers.
        /// </summary>
        public Player FindPlayer(int playerUID)
        {
            foreach (Player player in batters)
            {
                if (player != null)
                {
                    if (player.cardTID == playerUID)
                    {
                        return player;
                    }
                }
            }

            foreach (Player player in pitchers)
            {
                if (player != null)
                {
                    if (player.cardTID == playerUID)
                    {
                        return player;
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// Both players are looked up by cardTID. The change is refused when either is missing,
        /// when the outgoing player is a bench player (an error is logged), or when both share
        /// equal lineupData.
        /// </summary>
        public bool ChangePlayer(int outCardTID, int inCardTID)
        {
            Player outPlayer = FindPlayer(outCardTID);
            Player inPlayer = FindPlayer(inCardTID);

            if (outPlayer == null || inPlayer == null)
            {
                return false;
            }
            else if(outPlayer.isLineupSubPlayer)
            {
                Debug.LogErrorFormat("out는 후보여서는 안됨!! in이 후보여야함!!");
                return false;
            }
            else if (inPlayer.lineupData.Equals(outPlayer.lineupData))
            {
                return false;
            }

            // 투수석이나 타격석을 바꿔 준다
            // 타자인 경우에는 인덱스만 자리 바꿔주고
            // 투수인 경우에는 선발과 교체 선수인 경우가 따로
            // 그리고 수비석도 비워줘야 한다.

            // 바뀐 리스트를 저장한다.

            ChangeViewData.ChangeType changeType = ChangeViewData.ChangeType.None;

            // 교체 선수인 경우
            if (inPlayer.isLineupSubPlayer ||
                (gameMgr.isAllStar && inPlayer.isLineupPitcher))
            {
                // 타석을 바꿔줌
                if (0 <= outPlayer.batterIdx)
                {
                    // Substitution branch, taken for a bench player or, in all-star games, any
                    // lineup pitcher. The incoming player takes the outgoing batting slot; if the
                    // incoming player already had a slot, the outgoing player moves into it, so
                    // the two are swapped.
                    batters[outPlayer.batterIdx] = inPlayer;
                    if (0 <= inPlayer.batterIdx)
                    {
                        batters[inPlayer.batterIdx] = outPlayer;
                    }
                }

                // 수비석을 바꿔줌
                if (outPlayer.isLineupPitcher)
                {
                    // A replaced pitcher gives up the P key; the outgoing player takes the
                    // incoming player's fielding spot only when that spot is a real position other
                    // than P.
                    defender[PlayerPosition.P] = inPlayer;
                    if (inPlayer.batterPos != PlayerPosition.P
                        && inPlayer.batterPos != PlayerPosition.Max)
                    {
                        defender[inPlayer.batterPos] = outPlayer;
                    }
                }
                else
                {
                    // A replaced fielder hands over its batterPos key, with the same conditional
                    // swap back.
                    defender[outPlayer.batterPos] = inPlayer;
                    if (inPlayer.batterPos != PlayerPosition.P
                        && inPlayer.batterPos != PlayerPosition.Max)
                    {
                        defender[inPlayer.batterPos] = outPlayer;
                    }
                }

                // 숫타식이나 뒷타식이나 같은 역할을 하였을 경우
                if (outPlayer.isLineupPitcher && inPlayer.isLineupPitcher)
                {
                    // 투수는 1명 뿐이나까 숫타식 뒷타식 정보를 바꿔준다.
                    LineupData.SwapPitcher(outPlayer.lineupData, inPlayer.lineupData);

                    // Set when one pitcher replaces another; nothing in this class resets it.
                    isPitcherChange = true;
                }
                else
                {
                    // 라인업 정보를 교체해 줌
                    LineupData.SwapPlayer(outPlayer.lineupData, inPlayer.lineupData);
                }

                // Roles are swapped in both branches, so the one who comes in inherits the
                // outgoing role.
                E_PLAYER_POSITION tempRole = outPlayer.playerRole;
                outPlayer.playerRole = inPlayer.playerRole;
                inPlayer.playerRole = tempRole;

                changeType = ChangeViewData.ChangeType.PlayerChange;

                // 기록을 기록해둔다.
                if (gameMgr.isWithDH == false)
                {
                    // Without DH, the batting change is always recorded (true), and a second
                    // record (false) is added when the pitcher slot is involved. With DH, a single
                    // record is made, flagged false when the incoming player is a lineup pitcher.
                    GameRecorder.OnChangePlayer(inPlayer, outPlayer, true);

                    if (inPlayer.isPitcher || outPlayer.isLineupPitcher ||
                            defender[PlayerPosition.P] == inPlayer ||
                            defender[PlayerPosition.P] == outPlayer)
                    {
                    GameRecorder.OnChangePlayer(inPlayer, outPlayer, false);
                    }
                }
                else
                {
                    GameRecorder.OnChangePlayer(inPlayer, outPlayer, !inPlayer.isLineupPitcher);
                }


            }
            // 교체 id가 아닌 경우에는 포지션만 교체햇준다
            else
            {
                // 수비석을 바꿔줌
                defender[outPlayer.batterPos] = inPlayer;
                // Position-change branch: both players keep their batting slots and only exchange
                // defender keys and defensive lineup data.
                defender[inPlayer.batterPos] = outPlayer;

                E_PLAYER_POSITION tempRole = outPlayer.playerRole;
                outPlayer.playerRole = inPlayer.playerRole;
                inPlayer.playerRole = tempRole;

                // 라인업 정보를 교체해 줌
                LineupData.SwapDefensePosition(outPlayer.lineupData, inPlayer.lineupData);

                changeType = ChangeViewData.ChangeType.PositionChange;
            }

            if (changeType != ChangeViewData.ChangeType.None)
            {
                changeList.Add(new ChangeViewData(inPlayer, outPlayer, changeType));
            }

            // Only the incoming player's attributes are recomputed.
            inPlayer.playerAttribute.RefreshAttributes();

            return true;
        }

        /// <summary>
        /// Returns null when the pitchers array was never created. Otherwise it lists changeable
        /// relievers and closers, or every changeable pitcher in all-star games.
        /// </summary>
        public List<Player> GetChangeableSubPitchers()
        {
            if (pitchers == null)
            {
                return null;
            }

            List<Player> changable = new List<Player>();

            for (int index = 0; index < pitchers.Length; ++index )
            {
                if (pitchers[index] == null)
                    continue;
                if (pitchers[index].isChangable == false)
                    continue;


                if (pitchers[index].pitcherPos == PlayerPosition.RP ||
                    pitchers[index].pitcherPos == PlayerPosition.CP ||
                    gameMgr.isAllStar)
                {
                    changable.Add(pitchers[index]);
                }
            }

            return changable;
        }

        /// <summary>
        /// A batterPos of Max marks a player without a fielding position, so this lists changeable
        /// bench batters only. Unlike the pitcher list, there is no null check on the array.
        /// </summary>
        public List<Player> GetChangeableSubBatters()
        {
            List<Player> changable = new List<Player>();

            for (int index = 0; index < batters.Length; ++index)
            {
                if (batters[index] == null)
                    continue;
                if (batters[index].isChangable == false)
                    continue;

                if (batters[index].batterPos == PlayerPosition.Max)
                {
                    changable.Add(batters[index]);
                }
            }

            return changable;
        }

        /// <summary>
        /// Sorts changeList in place with the comparer the data type provides; the defense variant
        /// below works the same way.
        /// </summary>
        public void ChangeListSortForAttack()
        {
            changeList.Sort(ChangeViewData.SortAttack);
        }

        public void ChangeListSortForDefense()
        {
            changeList.Sort(ChangeViewData.SortDefense);
        }
    }
}
