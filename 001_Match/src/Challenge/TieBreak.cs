/*
 * Holds client-side state for the daily and weekly tie-break challenge modes. TieBreak owns one
 * Daily and one Weekly, both built on Common, which keeps the chosen difficulty, both teams' IDs
 * and rosters, and the match reward. Each mode finds its table row through ChallengeTieBreakTBL by
 * its Mode and, when constructed, copies up to three difficulty values from
 * ChallengeOpponentTeamTBL. The player's side is filled from the club (SetMyClubTeam) or from a
 * recommended lineup (SetRecommendTeam), and the opponent roster by SetOpponenetTeam, both through
 * RosterFactory. Reset, Clear and ClearTeam put fields back to their -1, None or null values.
 */
namespace Challenge
{
    /* Challenge >> Tie-Break >> Mode - <데일리 or 위클리> */
    public class TieBreak
    {
        public Daily    daily;
        public Weekly   weekly;

        /// <summary>
        /// Both modes are built here, and each constructor reads its table data at that moment.
        /// </summary>
        public TieBreak()
        {
            daily = new Daily();
            weekly = new Weekly();
        }

        /// <summary>
        /// Clear does not call the Init_*TeamDifficulties readers, so after Reset the difficulty
        /// arrays stay zeroed.
        /// </summary>
        public void Reset()
        {
            daily.Clear();
            weekly.Clear();
        }

        public enum TeamType
        {
            None,
            MyClub,
            Recommend,
        }

        /// <summary>
        /// One entry of a match result: a Record kind with an integer value and point; lists of
        /// these go out with the IN-GAME END requests in ChallengeSceneProtocol.
        /// </summary>
        public class MatchRecord
        {
            public Record   record;
            public int      value;
            public int      point;

            public MatchRecord(Record record, int value, int point)
            {
                this.record = record;
                this.value  = value;
                this.point  = point;
            }
        }

        public class MatchReward
        {
            public MatchRecord[]    records;
            public ItemUnitEx       reward;
            public int              totalPoint;
            public Record           achieveType;
            public int              achieveValue;
            public bool             isRecvReward;
        }

        /* Challenge >> Tie-Break >> Common - 데일리, 위클리 공용 */
        public class Common
        {
            /// <summary>
            /// -1 marks an unset difficulty or ID throughout these classes, and Clear and ClearTeam
            /// restore it.
            /// </summary>
            public int                  curDifficult;
            public TeamType             teamType;
            public int                  myTeamTID;
            public int                  myLineupTID;
            public int                  myTeamOverall;
            public int                  opponentTeamTID;
            public int[]                difficults;
            /// <summary>
            /// Both constructors and Clear set this to null, so code that reads it has to handle
            /// the unset case.
            /// </summary>
            public MatchReward          matchReward;
            public Mode                 mode            { get; protected set; }
            public Roster               myRoster        { get; protected set; }
            public Roster               opponenetRoster { get; protected set; }
            /// <summary>
            /// Looked up again on every access from the current mode; a missing row makes
            /// opponenetType and recommendType fall back to 0.
            /// </summary>
            public ChallengeTieBreakData tblData { get { return ChallengeTieBreakTBL.GetData(this.mode); } }
            public int opponenetType                    { get { return this.tblData == null ? 0 : this.tblData.opponentTeamType; } }
            public int recommendType                    { get { return this.tblData == null ? 0 : this.tblData.recommendTeamType; } }

            /// <summary>
            /// Unlike ClearTeam, this also resets the difficulty choice, the difficulty list and
            /// the match reward, while keeping the array itself.
            /// </summary>
            public virtual void Clear()
            {
                this.curDifficult       = -1;
                this.teamType           = TeamType.None;
                this.myTeamTID          = -1;
                this.myLineupTID        = -1;
                this.myTeamOverall      = -1;
                this.opponentTeamTID    = -1;
                this.myRoster           = null;
                this.opponenetRoster    = null;
                this.matchReward        = null;
                for (int i = 0; i < this.difficults.Length; ++i)
                    this.difficults[i]  = 0;
            }

            /// <summary>
            /// Resets only the team selection and keeps curDifficult, difficults and matchReward,
            /// so a new team can be chosen without losing the difficulty setup.
            /// </summary>
            public virtual void ClearTeam()
            {
                this.teamType           = TeamType.None;
                this.myTeamTID          = -1;
                this.myLineupTID        = -1;
                this.myTeamOverall      = -1;
                this.opponentTeamTID    = -1;
                this.myRoster           = null;
                this.opponenetRoster    = null;
            }

            /// <summary>
            /// When no club exists, the team ID and overall become 0 and the roster null, which
            /// differs from the -1 cleared state; myLineupTID is left unchanged.
            /// </summary>
            public void SetMyClubTeam()
            {
                this.teamType = TeamType.MyClub;
                if (Singleton<MyClubManager>.Inst.isCreate == true)
                {
                    this.myTeamTID = Singleton<MyClubManager>.Inst.teamTID;
                    this.myRoster = Singleton<MyClubManager>.Inst.roster;
                    this.myTeamOverall = Singleton<MyClubManager>.Inst.mainRosterOverall;

                }
                else
                {
                    this.myTeamTID = 0;
                    this.myRoster = null;
                    this.myTeamOverall = 0;
                }
            }
        }

        /* Challenge >> Tie-Break >> Daily */
        public class Daily : Common
        {
            public Daily()
            {
                // mode has to be set before Init_DailyTeamDifficulties runs, because tblData looks
                // up the table by mode.
                this.mode               = Mode.Daily;
                this.curDifficult       = -1;
                this.teamType           = TeamType.None;
                this.myTeamTID          = -1;
                this.myLineupTID        = -1;
                this.myTeamOverall      = -1;
                this.opponentTeamTID    = -1;
                this.difficults         = new int[3];
                this.myRoster           = null;
                this.opponenetRoster    = null;
                this.matchReward        = null;
                Init_DailyTeamDifficulties();
            }

            public override void Clear()
            {
                base.Clear();
            }

            public override void ClearTeam()
            {
                base.ClearTeam();
            }

            /// <summary>
            /// Copies the difficulty of each opponent-team row into difficults and stops at the
            /// array length: five rows fill only slots 0 to 2, and one row leaves slots 1 and 2 at
            /// 0. Slot 0 then becomes the current difficulty. A missing table row or list returns
            /// early and leaves curDifficult at -1, while an empty list gives 0.
            /// </summary>
            private void Init_DailyTeamDifficulties()
            {
                var tbl = this.tblData;
                if (tbl == null)
                    return;

                var lst = ChallengeOpponentTeamTBL.GetData(tbl.opponentTeamType);
                if (lst == null)
                    return;

                for (int i = 0; i < lst.Count; ++i)
                {
                    if (this.difficults.Length <= i)
                        break;
                    this.difficults[i] = lst[i].difficults;
                }
                this.curDifficult = this.difficults[0];
            }

            /// <summary>
            /// RosterFactory builds the recommended-lineup roster and also writes myTeamTID through
            /// the out parameter. A null roster gives an overall of 0; otherwise the overall is the
            /// average of its main-roster players.
            /// </summary>
            public void SetRecommendTeam(int lineupTID)
            {
                this.myLineupTID = lineupTID;
                this.teamType = TeamType.Recommend;
                this.myRoster = RosterFactory.BuildRoster_ChallengeTieBreakRecommend(this.mode, this.myLineupTID, out this.myTeamTID);
                this.myTeamOverall = (this.myRoster == null) ? 0 : Manage.Utility.GetAVGOverall(this.myRoster.GetMainRosterPlayers());
            }

            /// <summary>
            /// Keeps only the roster and opponentTeamTID. The lineup ID from RosterFactory is
            /// discarded and curDifficult is left as it is, unlike in Weekly.
            /// </summary>
            public void SetOpponenetTeam(int difficult)
            {
                int tmp;
                this.opponenetRoster = RosterFactory.BuildRoster_ChallengeTieBreakOpponent(this.mode, difficult, out this.opponentTeamTID, out tmp);
            }
        }

        /* Challenge >> Tie-Break >> Weekly */
        public class Weekly : Common
        {
            /// <summary>
            /// Filled by RosterFactory in SetOpponenetTeam; it is 0 after construction and after
            /// Clear, but -1 after ClearTeam.
            /// </summary>
            public int opponentLineupTID;
            public int maxDifficult;

            public Weekly()
            {
                // As in Daily, mode is set first so that the difficulty lookup finds the weekly
                // row; curDifficult starts at 1 and is not taken from the table.
                this.mode               = Mode.Weekly;
                this.curDifficult       = 1;
                this.teamType           = TeamType.None;
                this.myTeamTID          = -1;
                this.myLineupTID        = -1;
                this.myTeamOverall      = -1;
                this.opponentTeamTID    = -1;
                this.maxDifficult       = -1;
                this.difficults         = new int[3];
                this.myRoster           = null;
                this.opponenetRoster    = null;
                this.matchReward        = null;
                this.opponentLineupTID  = 0;
                Init_WeeklyTeamDifficulties();
            }

            public override void Clear()
            {
                base.Clear();
                this.maxDifficult = -1;
                this.opponentLineupTID = 0;
            }

            public override void ClearTeam()
            {
                base.ClearTeam();
                this.opponentLineupTID = -1;
            }

            /// <summary>
            /// Same capped copy of at most three entries as the daily version, but curDifficult is
            /// not changed here.
            /// </summary>
            private void Init_WeeklyTeamDifficulties()
            {
                var tbl = this.tblData;
                if (tbl == null)
                    return;

                var lst = ChallengeOpponentTeamTBL.GetData(tbl.opponentTeamType);
                if (lst == null)
                    return;

                for (int i = 0; i < lst.Count; ++i)
                {
                    if (this.difficults.Length <= i)
                        break;
                    this.difficults[i] = lst[i].difficults;
                }
            }

            public void SetRecommendTeam(int lineupTID)
            {
                this.myLineupTID = lineupTID;
                this.teamType = TeamType.Recommend;
                this.myRoster = RosterFactory.BuildRoster_ChallengeTieBreakRecommend(this.mode, this.myLineupTID, out myTeamTID);
                this.myTeamOverall = (this.myRoster == null) ? 0 : Manage.Utility.GetAVGOverall(this.myRoster.GetMainRosterPlayers());
            }

            public void SetOpponenetTeam(int difficult)
            {
                // Stores the chosen difficulty, then keeps both the opponent team ID and the
                // lineup ID that RosterFactory returns through its out parameters.
                this.curDifficult = difficult;
                this.opponenetRoster = RosterFactory.BuildRoster_ChallengeTieBreakOpponent(this.mode, difficult, out this.opponentTeamTID, out this.opponentLineupTID);
            }
        }
    }
}
