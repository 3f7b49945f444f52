/*
 * Computes a player's match-time values from their base stats: condition buffs are added to detail
 * stats, paired detail stats are averaged into summary stats, and RefreshAttributes turns stats
 * into cached attribute floats by interpolating between table minimum and maximum values. It also
 * caches up to eight pitches and draws random pitches, strike-zone courses and target points from
 * per-card weight tables. Init must run before anything that touches a pitch slot, the player or
 * the weight table, because the constructor only allocates empty arrays. AttributeValue and
 * PitchStat change only when the refresh methods run, so they must be rerun after stats, condition
 * or position change.
 */
using System;
using System.Linq;
using UnityEngine;

namespace Match
{
    public class PlayerAttribute
    {
        private Player player;
        /// <summary>
        /// Indexed by PlayerAttributeType cast to int and sized to 21 in the constructor.
        /// </summary>
        private float[] attributeValue;
        /// <summary>
        /// Indexed by PitchType; a slot whose pitchTID is 0 or less holds no pitch.
        /// </summary>
        private PlayerPitchStat[] pitchValue;
        /// <summary>
        /// Per-card pitch and course weights, loaded in Init from the card's TID.
        /// </summary>
        private PlayerReportPitcherData reportPitcher;

        public PlayerAttribute()
        {
            AttributeValue = new float[21];
            // The elements stay null until Init fills them.
            PitchStat = new PlayerPitchStat[8];
        }

        public float[] AttributeValue
        {
            get { return this.attributeValue; }
            set { this.attributeValue = value; }
        }

        public PlayerPitchStat[] PitchStat
        {
            get { return this.pitchValue; }
            set { this.pitchValue = value; }
        }

        public void Init(Player player)
        {
            this.player = player;
            // Slots are recreated, so previously cached pitch IDs and stats are discarded until
            // RefreshAttributes_Pitcher runs again.
            for (int i = 0; i < PitchStat.Length; i++)
            {
                PitchStat[i] = new PlayerPitchStat();
            }


            reportPitcher = PlayerReportPitcherTBL.GetData(player.playerBase.playerData.cardTID);
        }
        public float GetAttrib(PlayerAttributeType type)
        {
            // Returns the value cached by the last refresh, not a live recomputation.
            return AttributeValue[(int)type];
        }
        public float GetStat(PlayerDetailStat stat)
        {
            // Base stat plus the condition buff; only the control, batting eye and contact detail
            // stats get a nonzero buff.
            return player.playerBase.GetStat(stat) + GetConditionStatValue(stat);
        }
        public float GetStat(PlayerDetailStat stat, Bit32Flag bitFlag)
        {
            // The bit flag only reaches the base stat lookup; the condition buff is added
            // regardless of the flag.
            return player.playerBase.GetStat(stat, bitFlag) + GetConditionStatValue(stat);
        }

        public float GetStat(PlayerStat stat)
        {
            // Each summary stat is the plain mean of two detail stats, each including its
            // condition buff; for example contact hit 60 and bat control 80 give a contact of 70.
            switch (stat)
            {
                case PlayerStat.B_Contact:
                    return (GetStat(PlayerDetailStat.B_ContactHit) +
                            GetStat(PlayerDetailStat.B_BatControl)) * 0.5f;
                case PlayerStat.B_Power:
                    return (GetStat(PlayerDetailStat.B_Impact) + GetStat(PlayerDetailStat.B_FollowSwing)) * 0.5f;
                case PlayerStat.B_BattingEye:
                    return (GetStat(PlayerDetailStat.B_GuessHit) +
                            GetStat(PlayerDetailStat.B_Acuity)) * 0.5f;
                case PlayerStat.R_Sense:
                    return (GetStat(PlayerDetailStat.R_RunningSense) + GetStat(PlayerDetailStat.R_StealSense)) * 0.5f;
                case PlayerStat.D_Defense:
                    return (GetStat(PlayerDetailStat.D_STABILITY) + GetStat(PlayerDetailStat.D_AGILITY)) * 0.5f;
                case PlayerStat.D_Throw:
                    return (GetStat(PlayerDetailStat.D_THROW_POWER) + GetStat(PlayerDetailStat.D_THROW_BALANCE)) * 0.5f;
                case PlayerStat.P_Control:
                    return (GetStat(PlayerDetailStat.P_Command_Normal) +
                            GetStat(PlayerDetailStat.P_Command_Crisis)) * 0.5f;
                case PlayerStat.P_BallPower:
                    return (GetStat(PlayerDetailStat.P_BallPower_FastBall) +
                            GetStat(PlayerDetailStat.P_BallPower_Others)) * 0.5f;
                case PlayerStat.P_Stamina:
                    return (GetStat(PlayerDetailStat.P_PitchLimit) + GetStat(PlayerDetailStat.P_Recovery)) * 0.5f;
                case PlayerStat.P_Mental:
                    return (GetStat(PlayerDetailStat.P_Balance) + GetStat(PlayerDetailStat.P_PitchControl)) * 0.5f;
            }

            // Summary stats without a case fall back to the global minimum status value.
            return GameGlobal.Inst.minStatusLimit;
        }

        float GetConditionStatValue(PlayerDetailStat stat)
        {
            // Looks up a flat bonus for the current condition in ConditionBuffTBL; both detail
            // stats of a pair get the same bonus, so their averaged summary stat rises by exactly
            // that bonus.
            switch (stat)
            {
                case PlayerDetailStat.P_Command_Normal:
                case PlayerDetailStat.P_Command_Crisis:
                    switch (player.playerBase.conditionState)
                    {
                        case ConditionState.Best:
                            return ConditionBuffTBL.GetData(ConditionBuffData.Pitcher_Condition_Best_Control);
                        case ConditionState.Good:
                            return ConditionBuffTBL.GetData(ConditionBuffData.Pitcher_Condition_Good_Control);
                        case ConditionState.Normal:
                            return ConditionBuffTBL.GetData(ConditionBuffData.Pitcher_Condition_Normal_Control);
                        case ConditionState.Bad:
                            return ConditionBuffTBL.GetData(ConditionBuffData.Pitcher_Condition_Bad_Control);
                        case ConditionState.Worst:
                            return ConditionBuffTBL.GetData(ConditionBuffData.Pitcher_Condition_Worst_Control);
                    }

                    // A condition state outside the five listed ones gets no buff.
                    break;
                case PlayerDetailStat.B_GuessHit:
                case PlayerDetailStat.B_Acuity:
                    switch (player.playerBase.conditionState)
                    {
                        case ConditionState.Best:
                            return ConditionBuffTBL.GetData(ConditionBuffData.Batter_Condition_Best_BattingEye);
                        case ConditionState.Good:
                            return ConditionBuffTBL.GetData(ConditionBuffData.Batter_Condition_Good_BattingEye);
                        case ConditionState.Normal:
                            return ConditionBuffTBL.GetData(ConditionBuffData.Batter_Condition_Normal_BattingEye);
                        case ConditionState.Bad:
                            return ConditionBuffTBL.GetData(ConditionBuffData.Batter_Condition_Bad_BattingEye);
                        case ConditionState.Worst:
                            return ConditionBuffTBL.GetData(ConditionBuffData.Batter_Condition_Worst_BattingEye);
                        default:
                            break;
                    }

                    break;
                case PlayerDetailStat.B_ContactHit:
                case PlayerDetailStat.B_BatControl:
                    switch (player.playerBase.conditionState)
                    {
                        case ConditionState.Best:
                            return ConditionBuffTBL.GetData(ConditionBuffData.Batter_Condition_Best_Contact);
                        case ConditionState.Good:
                            return ConditionBuffTBL.GetData(ConditionBuffData.Batter_Condition_Good_Contact);
                        case ConditionState.Normal:
                            return ConditionBuffTBL.GetData(ConditionBuffData.Batter_Condition_Normal_Contact);
                        case ConditionState.Bad:
                            return ConditionBuffTBL.GetData(ConditionBuffData.Batter_Condition_Bad_Contact);
                        case ConditionState.Worst:
                            return ConditionBuffTBL.GetData(ConditionBuffData.Batter_Condition_Worst_Contact);
                    }

                    break;
            }

            // Every other detail stat, including the running and defence stats, has no condition
            // buff.
            return 0;
        }

        public int GetPitchTID(PitchType type)
        {
            // Max is a sentinel and not a valid slot index, so it yields the empty ID 0 instead of
            // indexing the array.
            if (type == PitchType.Max)
                return 0;

            return PitchStat[(int)type].pitchTID;
        }

        public PitchType GetPitchTypeByID(int pitchTID)
        {
            // Linear search returning the first matching slot; an ID of 0 matches the first empty
            // slot.
            for (int i = 0; i < PitchStat.Length; i++)
                if (PitchStat[i].pitchTID == pitchTID)
                    return (PitchType)i;
            // Max signals that no slot holds this ID.
            return PitchType.Max;
        }

        public PitchType GetFirstPitchType()
        {
            // Slots are checked in PitchType order, so the lowest-indexed filled slot wins.
            for (int i = 0; i < (int)PitchType.Max; i++)
                if (PitchStat[i].pitchTID > 0)
                    return (PitchType)i;

            return PitchType.Max;
        }

        public
            PitchType GetRandomPitchType()
        {
            // Draws a weighted random pitch ID and maps it back to its slot.
            int pitchTID = GetRandomPitchTID();
            return GetPitchTypeByID(pitchTID);
        }

        public int GetFirstPitchTID()
        {
            for (int i = 0; i < (int)PitchType.Max; i++)
                if (PitchStat[i].pitchTID > 0)
                    return PitchStat[i].pitchTID;

            return 0;
        }

        public int GetRandomPitchTID()
        {
            // Weighted roulette: only filled slots add their weight from the pitcher report, so
            // empty slots can never be drawn.
            int sumPitchTypeWeightPitcher = 0;
            for (int i = 0; i < (int)PitchType.Max; i++)
            {
                if (PitchStat[i].pitchTID > 0)
                    sumPitchTypeWeightPitcher += reportPitcher.pitchWeight[i];
            }

            // The integer overload of Random.Range excludes the upper bound, so the roll lies in
            // [0, sum).
            int randomSeed = UnityEngine.Random.Range(0, sumPitchTypeWeightPitcher);
            for (int i = 0; i < (int)PitchType.Max; i++)
                if (PitchStat[i].pitchTID > 0)
                {
                    // Walks the filled slots, subtracting each weight until the roll falls inside
                    // one; with weights 50, 30, 20 and a roll of 65, the first slot fails, 65 - 50
                    // = 15 is below 30, and the second slot is returned.
                    if (randomSeed < reportPitcher.pitchWeight[i])
                        return PitchStat[i].pitchTID;

                    randomSeed -= reportPitcher.pitchWeight[i];
                }


            // Reached when the filled slots' weights sum to zero, since the roll is then 0 and no
            // weight exceeds it; gives the first filled pitch, or 0 when no slot is filled.
            return GetFirstPitchTID();
        }

        public PitchCourse GetRandomPitchCourse()
        {
            // All PitchCourse.Count weights are summed, including the last one.
            int sumCourseWeightPitcher = 0;
            for (int i = 0; i < (int)PitchCourse.Count; i++)
                sumCourseWeightPitcher += reportPitcher.courseWeight[i];

            int randomSeed = UnityEngine.Random.Range(0, sumCourseWeightPitcher);
            // Only the first Count - 1 courses are tested; a roll that passes all of them lands on
            // Center rather than on the next index.
            for (int i = 0; i < (int)PitchCourse.Count - 1; i++)
            {
                if (randomSeed < reportPitcher.courseWeight[i])
                {
                    return (PitchCourse)i;
                }

                randomSeed -= reportPitcher.courseWeight[i];
            }

            return PitchCourse.Center;
        }

        public Vector2 GetRandomPitchPos()
        {
            float strikeZoneWidth = MatchUtility.strikeZoneSize.width;
            float strikeZoneHeight = MatchUtility.strikeZoneSize.height;
            float strikeZoneYmin = MatchUtility.strikeZoneSize.yMin;

            PitchCourse pitchCourse = GetRandomPitchCourse();
            int courseIndex = (int)pitchCourse;
            // The strike zone is split into a 3 by 3 grid read row by row, with column = index % 3
            // and row = index / 3.
            float xCell = strikeZoneWidth / 3.0f;
            float yCell = strikeZoneHeight / 3.0f;
            // x is measured from the zone's horizontal centre at 0, so column 0 starts at
            // -width/2.
            float xPos = xCell * (courseIndex % 3) - strikeZoneWidth * 0.5f;
            // The row is flipped with 2 - row, so row 0 is the top cell; for index 5 the column is
            // 2 and the row 1, giving the middle-height cell on the right with x from width/6 to
            // width/2.
            float yPos = yCell * (2 - courseIndex / 3) + strikeZoneYmin;

            float xMax = xPos + xCell;
            float yMax = yPos + yCell;
            // The point is drawn uniformly inside the chosen cell.
            Vector2 pos = new Vector2(UnityEngine.Random.Range(xPos, xMax), UnityEngine.Random.Range(yPos, yMax));
            return pos;
        }

        public PlayerPitchStat GetPitch(int pitchTID)
        {
            for (int i = 0; i < (int)PitchType.Max; i++)
            {
                if (PitchStat[i].pitchTID == pitchTID)
                    return PitchStat[i];
            }

            // An unknown ID is logged and yields null, so callers must handle a missing pitch.
            Debug.LogError("Not Exist Pitch : " + pitchTID);

            return null;
        }

        public PlayerPitchStat GetPitch(PitchType type)
        {
            // The Max sentinel has no slot, so it yields null.
            if (type == PitchType.Max)
                return null;

            return PitchStat[(int)type];
        }

        public float GetPitchStat(int pitchTID, PitchStatType type)
        {
            // Reads live values from the player base rather than the cached PitchStat entries;
            // only movement gets the condition breaking buff, and velocity is returned unchanged.
            switch (type)
            {
                case PitchStatType.Movement:
                    return player.playerBase.GetPitchStat(pitchTID, PitchStatType.Movement) +
                           GetConditionPitchStatValue(PitchStatType.Movement);
                case PitchStatType.Velocity:
                    return player.playerBase.GetPitchStat(pitchTID, PitchStatType.Velocity);
            }

            // Any other pitch stat type falls back to the global minimum status value.
            return GameGlobal.Inst.minStatusLimit;
        }

        float GetConditionPitchStatValue(PitchStatType type)
        {
            switch (type)
            {
                case PitchStatType.Movement:
                    switch (player.playerBase.conditionState)
                    {
                        case ConditionState.Best:
                            return ConditionBuffTBL.GetData(ConditionBuffData.Pitcher_Condition_Best_Breaking);
                        case ConditionState.Good:
                            return ConditionBuffTBL.GetData(ConditionBuffData.Pitcher_Condition_Good_Breaking);
                        case ConditionState.Normal:
                            return ConditionBuffTBL.GetData(ConditionBuffData.Pitcher_Condition_Normal_Breaking);
                        case ConditionState.Bad:
                            return ConditionBuffTBL.GetData(ConditionBuffData.Pitcher_Condition_Bad_Breaking);
                        case ConditionState.Worst:
                            return ConditionBuffTBL.GetData(ConditionBuffData.Pitcher_Condition_Worst_Breaking);
                    }

                    // Unlisted condition states give no breaking buff.
                    break;
            }

            // Every pitch stat other than movement gets no condition buff.
            return 0;
        }


        public void RefreshAttributes()
        {
            // Each sub-refresh writes its own slots, so their order does not change the results;
            // the pitcher refresh needs the slot objects created by Init.
            RefreshAttributes_Batter();
            RefreshAttributes_Runner();
            RefreshAttributes_Pitcher();
            RefreshAttributes_Defenser();
        }

        public void RefreshAttributes_Batter()
        {
            // Acuity includes the batting eye condition buff, so the chase acceleration rate
            // shifts with condition.
            float stat_Sense = GetStat(PlayerDetailStat.B_Acuity);

            float baseAccelRate = DefaultBatterTBL.GetData(DefaultBatterData.ChaseAccelRate);
            float maxAdd = AddBatterTBL.GetData(AddBatterData.Add_ChaseAccelRate_Max);
            float minAdd = AddBatterTBL.GetData(AddBatterData.Add_ChaseAccelRate_Min);

            // The bonus is interpolated between the table minimum and maximum by the stat, then
            // added to the default rate.
            float add = MatchUtility.LerpByStat(minAdd, maxAdd, stat_Sense);
            AttributeValue[(int)PlayerAttributeType.B_ChaseAccelRate] = baseAccelRate + add;
        }

        public void RefreshAttributes_Runner()
        {
            // None of these runner stats gets a condition buff, so all runner values depend only
            // on base stats.
            float stat_Speed = GetStat(PlayerDetailStat.R_Speed);
            float stat_Sense = GetStat(PlayerDetailStat.R_RunningSense);
            float stat_Steal = GetStat(PlayerDetailStat.R_StealSense);


            // Speed drives the base running speed and both sliding judgement values.
            AttributeValue[(int)PlayerAttributeType.R_Default_Speed] = MatchUtility.LerpByStat(
                DefaultRunnerConstTBL.GetData(DefaultRunnerConstType.BaseSpeedMPS_MIN),
                DefaultRunnerConstTBL.GetData(DefaultRunnerConstType.BaseSpeedMPS_MAX), stat_Speed);
            AttributeValue[(int)PlayerAttributeType.R_Default_SlidingJudge] = MatchUtility.LerpByStat(
                DefaultRunnerConstTBL.GetData(DefaultRunnerConstType.BaseRun_SlidingJudge_MIN),
                DefaultRunnerConstTBL.GetData(DefaultRunnerConstType.BaseRun_SlidingJudge_MAX), stat_Speed);
            AttributeValue[(int)PlayerAttributeType.R_Default_StealBase_SlidingJudge] = MatchUtility.LerpByStat(
                DefaultRunnerConstTBL.GetData(DefaultRunnerConstType.StealBase_SlidingJudge_MIN),
                DefaultRunnerConstTBL.GetData(DefaultRunnerConstType.StealBase_SlidingJudge_MAX), stat_Speed);

            // Running sense drives the extra run speeds, advance check times, halfway and lead-off
            // distances, the curved run ratio and the sense bonus.
            AttributeValue[(int)PlayerAttributeType.R_AddRun_Spurt] = MatchUtility.LerpByStat(
                AddRunnerConstTBL.GetData(AddRunnerConstType.ADD_BaseRunMPS_Spurt_MIN),
                AddRunnerConstTBL.GetData(AddRunnerConstType.ADD_BaseRunMPS_Spurt_MAX), stat_Sense);
            AttributeValue[(int)PlayerAttributeType.R_AddRun_Normal] = MatchUtility.LerpByStat(
                AddRunnerConstTBL.GetData(AddRunnerConstType.ADD_BaseRunMPS_Normal_MIN),
                AddRunnerConstTBL.GetData(AddRunnerConstType.ADD_BaseRunMPS_Normal_MAX), stat_Sense);
            AttributeValue[(int)PlayerAttributeType.R_AddRun_Giveup] = MatchUtility.LerpByStat(
                AddRunnerConstTBL.GetData(AddRunnerConstType.ADD_BaseRunMPS_GiveUp_MIN),
                AddRunnerConstTBL.GetData(AddRunnerConstType.ADD_BaseRunMPS_GiveUp_MAX), stat_Sense);
            AttributeValue[(int)PlayerAttributeType.R_AddTime_Groundball] = MatchUtility.LerpByStat(
                AddRunnerConstTBL.GetData(AddRunnerConstType.ADD_AdvCheckTimeGroundBall_MIN),
                AddRunnerConstTBL.GetData(AddRunnerConstType.ADD_AdvCheckTimeGroundBall_MAX), stat_Sense);
            AttributeValue[(int)PlayerAttributeType.R_AddTime_Flyball] = MatchUtility.LerpByStat(
                AddRunnerConstTBL.GetData(AddRunnerConstType.ADD_AdvCheckTimeFlyBall_MIN),
                AddRunnerConstTBL.GetData(AddRunnerConstType.ADD_AdvCheckTimeFlyBall_MAX), stat_Sense);
            AttributeValue[(int)PlayerAttributeType.R_AddDist_Halfway] = MatchUtility.LerpByStat(
                AddRunnerConstTBL.GetData(AddRunnerConstType.ADD_HalfwayDistance_MIN),
                AddRunnerConstTBL.GetData(AddRunnerConstType.ADD_HalfwayDistance_MAX), stat_Sense);
            AttributeValue[(int)PlayerAttributeType.R_AddDist_Lead] = MatchUtility.LerpByStat(
                AddRunnerConstTBL.GetData(AddRunnerConstType.ADD_LeadOffDistance_MIN),
                AddRunnerConstTBL.GetData(AddRunnerConstType.ADD_LeadOffDistance_MAX), stat_Sense);
            AttributeValue[(int)PlayerAttributeType.R_AddRatio_CurvedMove] = MatchUtility.LerpByStat(
                AddRunnerConstTBL.GetData(AddRunnerConstType.ADD_BaseRun_CurvedRatio_MIN),
                AddRunnerConstTBL.GetData(AddRunnerConstType.ADD_BaseRun_CurvedRatio_MAX), stat_Sense);
            AttributeValue[(int)PlayerAttributeType.R_AddStat_RunSense] = MatchUtility.LerpByStat(
                AddRunnerConstTBL.GetData(AddRunnerConstType.ADD_BaseRunSense_MIN),
                AddRunnerConstTBL.GetData(AddRunnerConstType.ADD_BaseRunSense_MAX), stat_Sense);

            // Steal sense drives all the steal delay, return and acceleration values below.
            AttributeValue[(int)PlayerAttributeType.R_AddStat_Steal_Judge_Delay] = MatchUtility.LerpByStat(
                AddRunnerConstTBL.GetData(AddRunnerConstType.ADD_Steal_Judgement_Delay_MIN),
                AddRunnerConstTBL.GetData(AddRunnerConstType.ADD_Steal_Judgement_Delay_MAX), stat_Steal);
            AttributeValue[(int)PlayerAttributeType.R_AddStat_Steal_Return_Protage] = MatchUtility.LerpByStat(
                AddRunnerConstTBL.GetData(AddRunnerConstType.ADD_Steal_Return_Protage_MIN),
                AddRunnerConstTBL.GetData(AddRunnerConstType.ADD_Steal_Return_Protage_MAX), stat_Steal);

            AttributeValue[(int)PlayerAttributeType.R_AddStat_Steal_ReverseReturn_Delay] = MatchUtility.LerpByStat(
                AddRunnerConstTBL.GetData(AddRunnerConstType.ADD_Steal_ReverseReturn_Delay_MIN),
                AddRunnerConstTBL.GetData(AddRunnerConstType.ADD_Steal_ReverseReturn_Delay_MAX), stat_Steal);

            AttributeValue[(int)PlayerAttributeType.R_AddStat_Steal_Return_Delay] = MatchUtility.LerpByStat(
                AddRunnerConstTBL.GetData(AddRunnerConstType.ADD_Steal_Return_Delay_MIN),
                AddRunnerConstTBL.GetData(AddRunnerConstType.ADD_Steal_Return_Delay_MAX), stat_Steal);

            AttributeValue[(int)PlayerAttributeType.R_AddStat_Steal_Accel_Length] = MatchUtility.LerpByStat(
                AddRunnerConstTBL.GetData(AddRunnerConstType.ADD_Steal_Acceleration_Length_MIN),
                AddRunnerConstTBL.GetData(AddRunnerConstType.ADD_Steal_Acceleration_Length_MAX), stat_Steal);

            AttributeValue[(int)PlayerAttributeType.R_AddStat_Steal_DelayTime] = MatchUtility.LerpByStat(
                AddRunnerConstTBL.GetData(AddRunnerConstType.ADD_Steal_DelayTime_MIN),
                AddRunnerConstTBL.GetData(AddRunnerConstType.ADD_Steal_DelayTime_MAX), stat_Steal);
        }

        public void RefreshAttributes_Pitcher()
        {
            // Each slot takes its pitch ID from the player base and caches movement and velocity
            // without the condition buff.
            for (int i = 0; i < (int)PitchType.Max; i++)
            {
                PitchStat[i].pitchTID = player.playerBase.GetPitchTID((PitchType)i);
                // pitchValue is the backing field of PitchStat, so this reads the ID assigned just
                // above.
                PitchStat[i].stats[(int)PitchStatType.Movement] =
                    player.playerBase.GetPitchStat(pitchValue[i].pitchTID, PitchStatType.Movement);
                PitchStat[i].stats[(int)PitchStatType.Velocity] =
                    player.playerBase.GetPitchStat(pitchValue[i].pitchTID, PitchStatType.Velocity);
            }
        }

        public void RefreshAttributes_Defenser()
        {
            // Uses the player's current position, so this must be rerun after a position change;
            // no condition buff is applied.
            float stat = player.playerBase.GetPositionStat(player.position);
            AttributeValue[(int)PlayerAttributeType.D_Position] = stat;
        }
    }
}
