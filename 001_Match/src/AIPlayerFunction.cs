using UnityEngine;
using Match;

public class AIPlayerFunction
{
    /// <summary>
    /// Keeps only the GameManager; every other member reads live state through it, so the object
    /// holds no match data of its own.
    /// </summary>
    public AIPlayerFunction(GameManager gm) { gameMgr = gm; }
    private GameManager gameMgr { get; set; }
    
    public GameInfo gameInfo { get { return gameMgr.gameInfo; } }
    public PlayerManager playerMgr { get { return gameMgr.playerMgr; } }

    /// <summary>
    /// Read through gameMgr on every access, so pitcher always refers to the current defense team's
    /// pitcher and batter to the current attack team's batter; neither is cached.
    /// </summary>
    public Player pitcher { get { return gameMgr.defenseTeam.pitcher; } }
    public Player batter { get { return gameMgr.attackTeam.curBatter; } }

    /* 히팅 타이밍 계산 (타이밍의 당김/밀당 확률을 TBL에 설정해놓은 스탯값으로 확률을 게산해
     * 당김 예상타격 지점(-1)과 밀당 예상 타격지점(1) 사이의 값을 리턴함). */
    public float CalcAIHitTimming(PitchRelease pitchRelease)
    {
        // The result depends only on the two DefaultCommonTBL distances: a uniform draw between
        // them, with both ends possible as with any float Random.Range, e.g. bounds -1 and 1 give
        // any value from -1 to 1.
        float Distance_Pull_Hit = DefaultCommonTBL.GetData(DefaultCommonData.Distance_Pull_Hit);
        float Distance_Push_Hit = DefaultCommonTBL.GetData(DefaultCommonData.Distance_Push_Hit);

        float ResultValue = Random.Range(Distance_Pull_Hit, Distance_Push_Hit);
        return ResultValue;
    }
    
    /* CalcAISwing 에서 사용되는 스탯 출력값에 대한 입력 케이스 찾는 메서드
     * return AIBattingEye.S4S : AI 타자가 타격에 대한 경우의 수 (볼, 스트라이크)에 대한 에이스개 스윙에 대해 Strike To Strike 인 경우의 수
     * return AIBattingEye.S4B : AI 타자가 타격에 대한 경우의 수 (볼, 스트라이크)에 대한 에이스개 스윙에 대해 Strike To Ball 인 경우의 수
     * return AIBattingEye.B4S : AI 타자가 타격에 대한 경우의 수 (볼, 스트라이크)에 대한 에이스개 스윙에 대해 Ball To Strike 인 경우의 수
     * return AIBattingEye.B4B : AI 타자가 타격에 대한 경우의 수 (볼, 스트라이크)에 대한 에이스개 스윙에 대해 Ball To Ball 인 경우의 수 */
    private AIBattingEye CalcAISwingCase(PitchRelease pitchRelease, Vector2 zeroPos, float ratio)
    {
        // Compares the real pitch position with a perceived one: checkPos starts as the real
        // position and is jittered only for Fail and Normal releases, by a random point inside a
        // circle whose radius is Hit_Focus_NORMAL or Hit_Focus_POWER. For any other release
        // checkPos equals zeroPos, so both strike-zone checks agree and only S4S or B4B can come
        // out.
        Vector2 checkPos = zeroPos;

        switch (pitchRelease)
        {
            case PitchRelease.Fail: checkPos += Random.insideUnitCircle * GlobalConstTBL.GetValue(GlobalConstType.Hit_Focus_NORMAL); break;
            case PitchRelease.Normal: checkPos += Random.insideUnitCircle * GlobalConstTBL.GetValue(GlobalConstType.Hit_Focus_POWER); break;
        }

        bool checkPosOutsideBox = MatchUtility.CheckStrikeZone(checkPos);
        bool zeroPosOutsideBox = MatchUtility.CheckStrikeZone(zeroPos);

        AIBattingEye aiBattingEye = AIBattingEye.Max;
        // The four branches cover every combination of the two CheckStrikeZone results: true for
        // both gives S4S, true for the real position only gives S4B, true for the perceived one
        // only gives B4S, and false for both gives B4B, so the Max initial value is never
        // returned.
        if (zeroPosOutsideBox == true && checkPosOutsideBox == true)
        {
            aiBattingEye = AIBattingEye.S4S;
        }
        else if (zeroPosOutsideBox == true && checkPosOutsideBox == false)
        {
            aiBattingEye = AIBattingEye.S4B;
        }
        else if (zeroPosOutsideBox == false && checkPosOutsideBox == true)
        {
            aiBattingEye = AIBattingEye.B4S;
        }
        else
        {
            aiBattingEye = AIBattingEye.B4B;
        }
        return aiBattingEye;
    }

    public bool CalcAISwing(PitchRelease pitchRelease, Vector2 pitchPos, float ratio, int ballCount, int strikeCount, bool bLeft)
    {
        // A forced scenario through gameForce makes the AI always swing, skipping every roll
        // below.
        if (gameMgr.gameForce.isActive == true) { return true; }

        // Every factor starts at 1 so that a branch that does not apply to this pitch leaves the
        // final product unchanged; umpire_Range_Ratio stays 1 for S4S and S4B, and at most one of
        // the two release ratios is set.
        float battingEyePer = 1f;
        float umpire_Range_Ratio = 1f;
        float umpire_Count_Ratio = 1f;
        float pitchRelease_Ratio = 1f;
        float pitchRelease_Ball_Ratio = 1f;
        float pitchLocation = 1f;

        /* Swing Per + Swing Distance */
        AIBattingEye aiBattingEye = CalcAISwingCase(pitchRelease, pitchPos, ratio);

        // Base swing chance: a per-case constant times an eye maximum, the strike maximum for S4S
        // and S4B and the ball maximum for B4S and B4B.
        switch (aiBattingEye)
        {
            case AIBattingEye.S4S: { battingEyePer = GlobalConstTBL.GetValue(GlobalConstType.Swing_CASE1) * GlobalConstTBL.GetValue(GlobalConstType.Swing_STRIKE_SWING_EYE_MAX); } break;
            case AIBattingEye.S4B: { battingEyePer = GlobalConstTBL.GetValue(GlobalConstType.Swing_CASE2) * GlobalConstTBL.GetValue(GlobalConstType.Swing_STRIKE_SWING_EYE_MAX); } break;
            case AIBattingEye.B4S: { battingEyePer = GlobalConstTBL.GetValue(GlobalConstType.Swing_CASE3) * GlobalConstTBL.GetValue(GlobalConstType.Swing_BALL_SWING_EYE_MAX); } break;
            case AIBattingEye.B4B: { battingEyePer = GlobalConstTBL.GetValue(GlobalConstType.Swing_CASE4) * GlobalConstTBL.GetValue(GlobalConstType.Swing_BALL_SWING_EYE_MAX); } break;
        }

        // Only the two cases whose real position failed the CheckStrikeZone test get a distance
        // band, scaling the chance by how far the pitch lies from the zone.
        if (aiBattingEye == AIBattingEye.B4S || aiBattingEye == AIBattingEye.B4B)
        {
            // Distance from the zone edge on each axis is the offset from the zone center minus
            // half the zone size, positive beyond the edge and negative inside, and the larger
            // axis wins. Example: center x 0, width 0.5 and pitch x 0.4 give 0.4 - 0.25 = 0.15;
            // with a y distance of -0.1 the distance used is 0.15.
            float distanceX = Mathf.Abs(pitchPos.x - MatchUtility.strikeZoneCenter.x) - MatchUtility.strikeZoneSize.width * 0.5f;
            float distanceY = Mathf.Abs(pitchPos.y - MatchUtility.strikeZoneCenter.y) - MatchUtility.strikeZoneSize.height * 0.5f;
            float distance = Mathf.Max(distanceX, distanceY);

            // Bands are tested from StrikeZoneDistance1 upward and the first threshold the
            // distance is below picks AREA1 to AREA4; anything at or past StrikeZoneDistance4
            // falls to AREA5. For every band to be reachable the four thresholds have to increase.
            if (distance < GameConfigTBL.GetData(GameConfigType.StrikeZoneDistance1))
            {
                umpire_Range_Ratio = GlobalConstTBL.GetValue(GlobalConstType.Swing_BALL_DISTANCE_AREA1);
            }
            else if (distance < GameConfigTBL.GetData(GameConfigType.StrikeZoneDistance2))
            {
                umpire_Range_Ratio = GlobalConstTBL.GetValue(GlobalConstType.Swing_BALL_DISTANCE_AREA2);
            }
            else if (distance < GameConfigTBL.GetData(GameConfigType.StrikeZoneDistance3))
            {
                umpire_Range_Ratio = GlobalConstTBL.GetValue(GlobalConstType.Swing_BALL_DISTANCE_AREA3);
            }
            else if (distance < GameConfigTBL.GetData(GameConfigType.StrikeZoneDistance4))
            {
                umpire_Range_Ratio = GlobalConstTBL.GetValue(GlobalConstType.Swing_BALL_DISTANCE_AREA4);
            }
            else
            {
                umpire_Range_Ratio = GlobalConstTBL.GetValue(GlobalConstType.Swing_BALL_DISTANCE_AREA5);
            }
        }

        // Only six counts have their own multiplier: 0-0, 0-2, 3-1, 3-2, 2-0 and 3-0, balls first.
        // Any other count, such as 1-1 or 2-2, keeps 1.
        if (ballCount == 0 && strikeCount == 0)
        {
            umpire_Count_Ratio = GlobalConstTBL.GetValue(GlobalConstType.Swing_0B0S);
        }
        else if (ballCount == 0 && strikeCount == 2)
        {
            umpire_Count_Ratio = GlobalConstTBL.GetValue(GlobalConstType.Swing_0B2S);
        }
        else if (ballCount == 3 && strikeCount == 1)
        {
            umpire_Count_Ratio = GlobalConstTBL.GetValue(GlobalConstType.Swing_3B1S);
        }
        else if (ballCount == 3 && strikeCount == 2)
        {
            umpire_Count_Ratio = GlobalConstTBL.GetValue(GlobalConstType.Swing_3B2S);
        }
        else if (ballCount == 2 && strikeCount == 0)
        {
            umpire_Count_Ratio = GlobalConstTBL.GetValue(GlobalConstType.Swing_2B0S);
        }
        else if (ballCount == 3 && strikeCount == 0)
        {
            umpire_Count_Ratio = GlobalConstTBL.GetValue(GlobalConstType.Swing_3B0S);
        }

        // Cases where the perceived position passed the check (S4S, B4S) use the release ratio,
        // the others (S4B, B4B) the ball-release ratio; releases other than Fail and Normal leave
        // both at 1.
        if (aiBattingEye == AIBattingEye.S4S || aiBattingEye == AIBattingEye.B4S)
        {
            switch (pitchRelease)
            {
                case PitchRelease.Fail: pitchRelease_Ratio = GlobalConstTBL.GetValue(GlobalConstType.Swing_PITCHING_FAIL); break;
                case PitchRelease.Normal: pitchRelease_Ratio = GlobalConstTBL.GetValue(GlobalConstType.Swing_PITCHING_NORMAL); break;
            }
        }
        else
        {
            switch (pitchRelease)
            {
                case PitchRelease.Fail: pitchRelease_Ball_Ratio = GlobalConstTBL.GetValue(GlobalConstType.Swing_PITCHING_FAIL_BALL); break;
                case PitchRelease.Normal: pitchRelease_Ball_Ratio = GlobalConstTBL.GetValue(GlobalConstType.Swing_PITCHING_NORMAL_BALL); break;
            }
        }

        // Location factor over the nine courses. Up, Center and Down use CENTER constants shared
        // by both values of bLeft, while each side course swaps its H and V constant when bLeft is
        // true: LeftUp reads HM for bLeft and VM otherwise, RightUp the reverse.
        PitchCourse pitchCourse = MatchUtility.GetPitchCourse(pitchPos);

        switch (pitchCourse)
        {
            case PitchCourse.LeftUp: pitchLocation = GlobalConstTBL.GetValue(bLeft ? GlobalConstType.Swing_LOCATION_HM : GlobalConstType.Swing_LOCATION_VM); break;
            case PitchCourse.Up: pitchLocation = GlobalConstTBL.GetValue(GlobalConstType.Swing_LOCATION_CENTER_H); break;
            case PitchCourse.RightUp: pitchLocation = GlobalConstTBL.GetValue(bLeft ? GlobalConstType.Swing_LOCATION_VM : GlobalConstType.Swing_LOCATION_HM); break;
            case PitchCourse.Left: pitchLocation = GlobalConstTBL.GetValue(bLeft ? GlobalConstType.Swing_LOCATION_HL : GlobalConstType.Swing_LOCATION_VL); break;
            case PitchCourse.Center: pitchLocation = GlobalConstTBL.GetValue(GlobalConstType.Swing_LOCATION_CENTER_C); break;
            case PitchCourse.Right: pitchLocation = GlobalConstTBL.GetValue(bLeft ? GlobalConstType.Swing_LOCATION_VL : GlobalConstType.Swing_LOCATION_HL); break;
            case PitchCourse.LeftDown: pitchLocation = GlobalConstTBL.GetValue(bLeft ? GlobalConstType.Swing_LOCATION_HR : GlobalConstType.Swing_LOCATION_VR); break;
            case PitchCourse.Down: pitchLocation = GlobalConstTBL.GetValue(GlobalConstType.Swing_LOCATION_CENTER_L); break;
            case PitchCourse.RightDown: pitchLocation = GlobalConstTBL.GetValue(bLeft ? GlobalConstType.Swing_LOCATION_VR : GlobalConstType.Swing_LOCATION_HR); break;
        }

        /* Result Per */
        float SwingPer = battingEyePer * umpire_Range_Ratio * umpire_Count_Ratio * pitchRelease_Ratio * pitchRelease_Ball_Ratio * pitchLocation * 100f;

        /* Swing Check */
        bool bResult = MatchUtility.CheckRandomPer100(SwingPer);
        // The six factors are multiplied and scaled by 100 before CheckRandomPer100. Example: eye
        // 0.8, count 1.2, release 0.9 and the other three at 1 give 0.8 × 1.2 × 0.9 × 100 = 86.4.
        return bResult;
    }

    public bool CalcAIContactMiss()
    {
        // No selected pitch (TID below 1) or a pitch the pitcher does not have means no miss.
        if (gameInfo.pitchTID < 1) { return false; }
        PlayerPitchStat pitch = pitcher.playerAttribute.GetPitch(gameInfo.pitchTID);
        if (pitch == null) { return false; }

        // Miss chance is the sum of three LerpByStat interpolations, each taking the MAX constant
        // as first bound and MIN as second: one by the pitch's velocity, one by a fixed 1 for the
        // control term, and one by the pitch's movement scaled by 0.01.
        float fResult = MatchUtility.LerpByStat(GlobalConstTBL.GetValue(GlobalConstType.MissSwing_SPD_MAX), GlobalConstTBL.GetValue(GlobalConstType.MissSwing_SPD_MIN), pitch.velocity)
                      + MatchUtility.LerpByStat(GlobalConstTBL.GetValue(GlobalConstType.MissSwing_CON_MAX), GlobalConstTBL.GetValue(GlobalConstType.MissSwing_CON_MIN), 1)
                      + MatchUtility.LerpByStat(GlobalConstTBL.GetValue(GlobalConstType.MissSwing_MOV_MAX), GlobalConstTBL.GetValue(GlobalConstType.MissSwing_MOV_MIN), pitch.movement * 0.01f);

        // The sum is scaled by the release factor for Fail or Normal, other releases leave it as
        // is, and the total goes to CheckRandomPer100.
        switch (gameInfo.pitchRelease)
        {
            case PitchRelease.Fail: fResult *= GlobalConstTBL.GetValue(GlobalConstType.AIPitchControl_FAIL); break;
            case PitchRelease.Normal: fResult *= GlobalConstTBL.GetValue(GlobalConstType.AIPitchControl_Normal); break;
        }

        if (MatchUtility.CheckRandomPer100(fResult)) { 
            return true; 
        };

        return false;
    }

    public bool CalcActiveBunt()
    {
        return false;
    }
    public BuntType CalcAIBuntLR()
    {
        // Right is chosen only when both first and second base are occupied; every other runner
        // layout, including empty bases or a runner on first alone, returns Left.
        bool base1Exist = playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_1B) == null ? false : true;
        bool base2Exist = playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_2B) == null ? false : true;

        if (base1Exist)
        {
            if (base2Exist == true)
            {
                return BuntType.Right;
            }
        }
        return BuntType.Left;   // 주자 없는 상황이면 1루 기본
    }

    public bool CalcExecuteAIRunnerHold(Player runner)
    {
        float minValue = 0f;
        float maxValue = 0f;

        // Bounds for the hold chance depend on which base the runner occupies; a runner whose role
        // is none of the three runner positions keeps both bounds at 0.
        if (runner.playerRole == E_PLAYER_POSITION.ePP_RUNNER_1B)
        {
            maxValue = GlobalConstTBL.GetValue(GlobalConstType.AI_1BRunner_Hold_PROTAGE_MAX);
            minValue = GlobalConstTBL.GetValue(GlobalConstType.AI_1BRunner_Hold_PROTAGE_MIN);
        }
        else if (runner.playerRole == E_PLAYER_POSITION.ePP_RUNNER_2B)
        {
            maxValue = GlobalConstTBL.GetValue(GlobalConstType.AI_2BRunner_Hold_PROTAGE_MAX);
            minValue = GlobalConstTBL.GetValue(GlobalConstType.AI_2BRunner_Hold_PROTAGE_MIN);
        }
        else if (runner.playerRole == E_PLAYER_POSITION.ePP_RUNNER_3B)
        {
            maxValue = GlobalConstTBL.GetValue(GlobalConstType.AI_3BRunner_Hold_PROTAGE_MAX);
            minValue = GlobalConstTBL.GetValue(GlobalConstType.AI_3BRunner_Hold_PROTAGE_MIN);
        }

        // The runner's R_StealSense stat interpolates from the MIN to the MAX constant, and the
        // result is passed to CheckRandomPer100.
        float fCalcResult = MatchUtility.LerpByStat(minValue, maxValue, (float)runner.playerAttribute.GetStat(PlayerDetailStat.R_StealSense));

        if (MatchUtility.CheckRandomPer100(fCalcResult))
        {
            return true;
        }

        return false;
    }

    public void CalcRunnerSteal()
    {
        // Runners are decided from the lead runner back: third base first, then second, then
        // first. A trailing runner is only asked when the base ahead is empty or its runner has
        // just chosen to steal, so no toggle set here sends a runner into a base that stays
        // occupied. Example: runners on first and second with no steal from second means the
        // first-base runner is never asked.
        Player base1 = gameMgr.playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_1B);
        Player base2 = gameMgr.playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_2B);
        Player base3 = gameMgr.playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_3B);

        bool decided_1to2 = false;
        bool decided_2to3 = false;
        bool decided_3toH = false;

        if (base3 != null)
        {
            // The assignment inside the condition records the decision so the next block can read
            // it; flags for runners who were not asked stay false.
            if (decided_3toH = gameMgr.runnerAIMgr.func.IsEnableStealAI(E_PLAYER_POSITION.ePP_RUNNER_3B))
            {
                gameMgr.SetStealToggle(E_PLAYER_POSITION.ePP_RUNNER_3B, true);
            }
        }

        if (base2 != null)
        {
            if (base3 == null || decided_3toH == true)
            {
                if (decided_2to3 = gameMgr.runnerAIMgr.func.IsEnableStealAI(E_PLAYER_POSITION.ePP_RUNNER_2B))
                {
                    gameMgr.SetStealToggle(E_PLAYER_POSITION.ePP_RUNNER_2B, true);
                }
            }
        }

        if (base1 != null)
        {
            if (base2 == null || decided_2to3 == true)
            {
                if (decided_1to2 = gameMgr.runnerAIMgr.func.IsEnableStealAI(E_PLAYER_POSITION.ePP_RUNNER_1B))
                {
                    gameMgr.SetStealToggle(E_PLAYER_POSITION.ePP_RUNNER_1B, true);
                }
            }
        }
    }

    // 주자 자동리드 AI
    public void CalcRunnerLead()
    {
        // Asks the runner AI to set a lead position for each of bases 1 to 3 in turn.
        for (int nBase = 1/*1루이상의 진행방향에 대한 AI*/; nBase < 4; ++nBase)
        {
            gameMgr.runnerAIMgr.func.SetAILeadPosition(nBase);
        }

        float runner1bPos = 0.0f; float runner2bPos = 0.0f; float runner3bPos = 0.0f;
        RunnerAI AIRunner = null;
        if ((AIRunner = gameMgr.runnerAIMgr.GetRunner(runnerIndex.Runner1B)) != null) { runner1bPos = AIRunner.leadEndPosition; }
        if ((AIRunner = gameMgr.runnerAIMgr.GetRunner(runnerIndex.Runner2B)) != null) { runner2bPos = AIRunner.leadEndPosition; }
        if ((AIRunner = gameMgr.runnerAIMgr.GetRunner(runnerIndex.Runner3B)) != null) { runner3bPos = AIRunner.leadEndPosition; }

        if (runner1bPos == 0.0f && runner2bPos == 0.0f && runner3bPos == 0.0f)
        {
            return;
        }
    }

    // 타격 위치를 스트라이크존 기준 5x5 영역의 인덱스로 변환
    private int ConvertIndex_HitPos(Vector2 hitPos)
    {
        // Maps a position to one of 25 cells on a 5 × 5 grid whose inner 3 × 3 cells are the
        // strike zone split into thirds, with one extra band on each side. Rows are measured from
        // the zone's center y; columns are measured around x = 0.
        float CenterY = MatchUtility.strikeZoneCenter.y;
        float Width = MatchUtility.strikeZoneSize.width / 3f;
        float Height = MatchUtility.strikeZoneSize.height / 3f;

        for (int i = 0; i < 5; i++)
        {
            // Row i is the first, from the top, whose lower edge lies below hitPos.y: i = 0 is
            // above the zone top (center plus 1.5 thirds), 1 to 3 are the zone thirds, and i = 4
            // takes everything lower, so every position gets a row.
            if (i == 4 || CenterY + Height * 1.5f - Height * i < hitPos.y)
            {
                for (int j = 0; j < 5; j++)
                {
                    // Columns run left to right the same way: j is the first whose right edge lies
                    // beyond hitPos.x, and j = 4 takes everything further right, so the inner loop
                    // always returns once entered.
                    if (j == 4 || hitPos.x < Width * -1.5f + Width * j)
                    {
                        // Index is row-major. Example: a position in the middle third both ways
                        // gives i = 2, j = 2 and index 12; one above and left of the zone gives 0.
                        return (i * 5 + j);
                    }
                }
            }
        }
        return 0;
    }

    public float CalcPredictionBoxSize()
    {
        // Box size starts from the table default plus a bonus interpolated by the batter's
        // B_GuessHit stat.
        float Stat_Batter_GuessHit = (float)batter.playerAttribute.GetStat(PlayerDetailStat.B_GuessHit);
        float value_GuessBallRange = DefaultBatterTBL.GetData(DefaultBatterData.GuessBallRange);
        float addvalue_GuessBallRange = MatchUtility.LerpByStat(AddBatterTBL.GetData(AddBatterData.Add_GuessBallRange_Min)
                                                              , AddBatterTBL.GetData(AddBatterData.Add_GuessBallRange_Max)
                                                              , Stat_Batter_GuessHit);

        float fBoxSize = value_GuessBallRange + addvalue_GuessBallRange;
        
        float Stat_Pitcher_Command;
        float Limit_Ratio;
        // In a crisis, as MatchUtility.IsCrisis reports, the pitcher's crisis command stat and the
        // pinch limit are used; otherwise the normal ones. Limits are stored as percentages, hence
        // the 0.01.
        if (MatchUtility.IsCrisis())
        {
            Stat_Pitcher_Command = (float)pitcher.playerAttribute.GetStat(PlayerDetailStat.P_Command_Crisis);
            Limit_Ratio = CorrectionStatValueTBL.GetData(CorrectionStatValueData.PinchGuessRange_Limit) * 0.01f;
        }
        else
        {
            Stat_Pitcher_Command = (float)pitcher.playerAttribute.GetStat(PlayerDetailStat.P_Command_Normal);
            Limit_Ratio = CorrectionStatValueTBL.GetData(CorrectionStatValueData.NormalGuessRange_Limit) * 0.01f;
        }
        float correction = MatchUtility.CorrectionStatVS(Stat_Pitcher_Command, Stat_Batter_GuessHit);

        // The pitcher-versus-batter correction stretches or shrinks the box in proportion to
        // Limit_Ratio. Example: a limit of 20 (0.2) and a correction of 0.5 multiply the size by
        // 1.1.
        fBoxSize *= 1f + (Limit_Ratio * correction);

        return fBoxSize;

    }

    public float CalcContactZoneOutLHHitAngle(float batControl, Vector3 hitPos, float ratio)
    {
        // Vertical launch angle. Four target angles are built, each a table default plus a bonus
        // interpolated by batControl, and every interpolation below starts from the sweet-spot
        // angle HitBallVAngleSpot.
        float valueHitBallVAngleSpot = DefaultBatterTBL.GetData(DefaultBatterData.HitBallVAngleSpot);

        float valueHitBallVAngleSpotHeightUp = DefaultBatterTBL.GetData(DefaultBatterData.HitBallVAngleSpotHeightUp);
        float addvalueHitBallVAngleSpotHeightUp_max = AddBatterTBL.GetData(AddBatterData.Add_HitBallVAngleSpotHeightUp_Max);
        float addvalueHitBallVAngleSpotHeightUp_min = AddBatterTBL.GetData(AddBatterData.Add_HitBallVAngleSpotHeightUp_Min);
        valueHitBallVAngleSpotHeightUp += MatchUtility.LerpByStat(addvalueHitBallVAngleSpotHeightUp_min, addvalueHitBallVAngleSpotHeightUp_max, batControl);

        float valueHitBallVAngleSpotHeightDown = DefaultBatterTBL.GetData(DefaultBatterData.HitBallVAngleSpotHeightDown);
        float addvalueHitBallVAngleSpotHeightDown_max = AddBatterTBL.GetData(AddBatterData.Add_HitBallVAngleSpotHeightDown_Max);
        float addvalueHitBallVAngleSpotHeightDown_min = AddBatterTBL.GetData(AddBatterData.Add_HitBallVAngleSpotHeightDown_Min);
        valueHitBallVAngleSpotHeightDown += MatchUtility.LerpByStat(addvalueHitBallVAngleSpotHeightDown_min, addvalueHitBallVAngleSpotHeightDown_max, batControl);

        float valueHitBallVAngleNormalHeightUp = DefaultBatterTBL.GetData(DefaultBatterData.HitBallVAngleNormalHeightUp);
        float addvalueHitBallVAngleNormalHeightUp_max = AddBatterTBL.GetData(AddBatterData.Add_HitBallVAngleNormalHeightUp_Max);
        float addvalueHitBallVAngleNormalHeightUp_min = AddBatterTBL.GetData(AddBatterData.Add_HitBallVAngleNormalHeightUp_Min);
        valueHitBallVAngleNormalHeightUp += MatchUtility.LerpByStat(addvalueHitBallVAngleNormalHeightUp_min, addvalueHitBallVAngleNormalHeightUp_max, batControl);

        float valueHitBallVAngleNormalHeightDown = DefaultBatterTBL.GetData(DefaultBatterData.HitBallVAngleNormalHeightDown);
        float addvalueHitBallVAngleNormalHeightDown_max = AddBatterTBL.GetData(AddBatterData.Add_HitBallVAngleNormalHeightDown_Max);
        float addvalueHitBallVAngleNormalHeightDown_min = AddBatterTBL.GetData(AddBatterData.Add_HitBallVAngleNormalHeightDown_Min);
        valueHitBallVAngleNormalHeightDown += MatchUtility.LerpByStat(addvalueHitBallVAngleNormalHeightDown_min, addvalueHitBallVAngleNormalHeightDown_max, batControl);

        float Value_HitZoneHeight = DefaultBatterTBL.GetData(DefaultBatterData.HitZoneHeight);
        float Value_RandZoneHeight = DefaultBatterTBL.GetData(DefaultBatterData.RandZoneHeight);
        // Share of the random zone height taken by the inner hit zone; a fixed hit's ratio is
        // divided by it so the full target angle is reached at the hit zone's edge.
        float Ratio = Value_HitZoneHeight / Value_RandZoneHeight;

        float resultAngle = 0f;
        // A negative ratio picks the down target, zero or positive the up target. A fixed hit
        // divides |ratio| by Ratio, a normal one uses |ratio| as is, and Mathf.Lerp clamps t to
        // 0..1. Example: Ratio 0.5 and ratio -0.25 on a fixed hit give t = 0.5, halfway between
        // the spot and spot-down angles.
        if (ratio < 0f)
        {
            if (gameInfo.isFixedHit)
            {
                resultAngle = Mathf.Lerp(valueHitBallVAngleSpot, valueHitBallVAngleSpotHeightDown, Mathf.Abs(ratio) / Ratio);
            }
            else
            {
                resultAngle = Mathf.Lerp(valueHitBallVAngleSpot, valueHitBallVAngleNormalHeightDown, Mathf.Abs(ratio));
            }
        }
        else
        {
            if (gameInfo.isFixedHit)
            {
                resultAngle = Mathf.Lerp(valueHitBallVAngleSpot, valueHitBallVAngleSpotHeightUp, Mathf.Abs(ratio) / Ratio);
            }
            else
            {
                resultAngle = Mathf.Lerp(valueHitBallVAngleSpot, valueHitBallVAngleNormalHeightUp, Mathf.Abs(ratio));
            }
        }
        return resultAngle;
    }

    public float CalcContactZoneOutLRHitAngle(float batControl, float hitTiming, float ratio, bool isLeftHand)
    {
        float resultHAngle1 = 0.0f;
        float resultHAngle2 = 0.0f;

        // Horizontal launch angle, the sum of a timing part and a position part. Timing: a
        // negative hitTiming interpolates from 0 toward HitTimingPull, a zero or positive one
        // toward HitTimingPush, by |hitTiming| clamped to 1. Example: hitTiming -0.5 with a pull
        // value of 30 gives 15.
        float Value_HitTimingPull = DefaultBatterTBL.GetData(DefaultBatterData.HitTimingPull);
        float Value_HitTimingPush = DefaultBatterTBL.GetData(DefaultBatterData.HitTimingPush);

        if (hitTiming < 0f)
        {
            resultHAngle1 = Mathf.Lerp(0, Value_HitTimingPull, Mathf.Abs(hitTiming));
        }
        else
        {
            resultHAngle1 = Mathf.Lerp(0f, Value_HitTimingPush, Mathf.Abs(hitTiming));
        }

        // The timing part is negated for a left-handed batter, mirroring the angle; the 15 above
        // becomes -15.
        if (isLeftHand == true)
        {
            resultHAngle1 *= -1f;
        }

        float Value_HitZoneWidth = DefaultBatterTBL.GetData(DefaultBatterData.HitZoneWidth);
        float Value_RandZoneWidth = DefaultBatterTBL.GetData(DefaultBatterData.RandZoneWidth);
        // Share of the random zone width taken by the hit zone; a fixed hit's |ratio| is divided
        // by it so the full angle is reached at the hit zone's edge.
        float Ratio = Value_HitZoneWidth / Value_RandZoneWidth;

        float valueHitBallHAngleSpotWidthOut = DefaultBatterTBL.GetData(DefaultBatterData.HitBallHAngleSpotWidthOut);
        float addvalueHitBallHAngleSpotWidthOut_max = AddBatterTBL.GetData(AddBatterData.Add_HitBallHAngleSpotWidthOut_Max);
        float addvalueHitBallHAngleSpotWidthOut_min = AddBatterTBL.GetData(AddBatterData.Add_HitBallHAngleSpotWidthOut_Min);
        float addHitBallHAngleSpotWidthOut_res = MatchUtility.LerpByStat(addvalueHitBallHAngleSpotWidthOut_min, addvalueHitBallHAngleSpotWidthOut_max, batControl);

        float valueHitBallHAngleSpotWidthIn = DefaultBatterTBL.GetData(DefaultBatterData.HitBallHAngleSpotWidthIn);
        float addvalueHitBallHAngleSpotWidthIn_max = AddBatterTBL.GetData(AddBatterData.Add_HitBallHAngleSpotWidthIn_Max);
        float addvalueHitBallHAngleSpotWidthIn_min = AddBatterTBL.GetData(AddBatterData.Add_HitBallHAngleSpotWidthIn_Min);
        float addHitBallHAngleSpotWidthIn_res = MatchUtility.LerpByStat(addvalueHitBallHAngleSpotWidthIn_min, addvalueHitBallHAngleSpotWidthIn_max, batControl);

        float valueHitBallHAngleNormalWidthOut = DefaultBatterTBL.GetData(DefaultBatterData.HitBallHAngleNormalWidthOut);
        float addvalueHitBallHAngleNormalWidthOut_max = AddBatterTBL.GetData(AddBatterData.Add_HitBallHAngleNormalWidthOut_Max);
        float addvalueHitBallHAngleNormalWidthOut_min = AddBatterTBL.GetData(AddBatterData.Add_HitBallHAngleNormalWidthOut_Min);
        float addHitBallHAngleNormalWidthOut_res = MatchUtility.LerpByStat(addvalueHitBallHAngleNormalWidthOut_min, addvalueHitBallHAngleNormalWidthOut_max, batControl);

        float valueHitBallHAngleNormalWidthIn = DefaultBatterTBL.GetData(DefaultBatterData.HitBallHAngleNormalWidthIn);
        float addvalueHitBallHAngleNormalWidthIn_max = AddBatterTBL.GetData(AddBatterData.Add_HitBallHAngleNormalWidthIn_Max);
        float addvalueHitBallHAngleNormalWidthIn_min = AddBatterTBL.GetData(AddBatterData.Add_HitBallHAngleNormalWidthIn_Min);
        float addHitBallHAngleNormalWidthIn_res = MatchUtility.LerpByStat(addvalueHitBallHAngleNormalWidthIn_min, addvalueHitBallHAngleNormalWidthIn_max, batControl);

        // A negative ratio uses the In angles, zero or positive the Out angles, each a table
        // default plus a batControl bonus; the spot set applies to fixed hits and the normal set
        // otherwise.
        if (ratio < 0)
        {
            if (gameInfo.isFixedHit)
            {
                resultHAngle2 = Mathf.Lerp(0f, valueHitBallHAngleSpotWidthIn + addHitBallHAngleSpotWidthIn_res, Mathf.Abs(ratio) / Ratio);
            }
            else
            {
                resultHAngle2 = Mathf.Lerp(0f, valueHitBallHAngleNormalWidthIn + addHitBallHAngleNormalWidthIn_res, Mathf.Abs(ratio));
            }
        }
        else
        {
            if (gameInfo.isFixedHit)
            {
                resultHAngle2 = Mathf.Lerp(0f, valueHitBallHAngleSpotWidthOut + addHitBallHAngleSpotWidthOut_res, Mathf.Abs(ratio) / Ratio);
            }
            else
            {
                resultHAngle2 = Mathf.Lerp(0f, valueHitBallHAngleNormalWidthOut + addHitBallHAngleNormalWidthOut_res, Mathf.Abs(ratio));
            }
        }
        if (isLeftHand == true)
        {
            resultHAngle2 *= -1f;
        }

        // Both parts share the same mirroring, so the sum keeps one sign convention: timing 15 and
        // position 10 give 25, or -25 for a left-handed batter.
        return resultHAngle1 + resultHAngle2;
    }

    public bool CalcPatternHit(float batControl, float LHValue, float LRValue)
    {
        return false;
    }
  
    public float CalcHitForce(int pitchTID, float ballPower, float hitTiming, float ratioX, float ratioY)
    {    
        // The batter's impact and follow-swing stats feed only the hit-point factor.
        float playerStat_Impact = (float)batter.playerAttribute.GetStat(PlayerDetailStat.B_Impact);//임팩트
        float playerStat_FollowSwing = (float)batter.playerAttribute.GetStat(PlayerDetailStat.B_FollowSwing);//팔로우 스윙

        //CalcHitForce_HitTiming
        float Value_HitBallPowerPull = DefaultBatterTBL.GetData(DefaultBatterData.HitBallPowerPullBatting);
        float Value_HitBallPowerPush = DefaultBatterTBL.GetData(DefaultBatterData.HitBallPowerPushBatting);
        // Maps hitTiming from -1..1 onto 0..1 with (hitTiming + 1) / 2, so -1 gives the pull
        // power, 1 the push power and 0 their midpoint.
        float Batting_Timing = Mathf.Lerp(Value_HitBallPowerPull, Value_HitBallPowerPush, (hitTiming + 1) * 0.5f);

        //CalcHitForce_HitPoint
        float V_HitPoint = CalcHitForce_HitPoint(playerStat_Impact, playerStat_FollowSwing, hitTiming, ratioX, ratioY);

        //CalcHitForce_PitchPoint
        float V_PitchPoint = CalcHitForce_PitchPoint();

        //CalcHitForce_BallPower
        float V_BallPower = CalcHitForce_BallPower(pitchTID, ballPower);

        float HitBallPowerSpot = DefaultBatterTBL.GetData(DefaultBatterData.HitBallPowerSpot);
        // Final force is the spot base scaled by four multiplicative factors, timing, contact
        // point, pitch location and ball power, so any factor of 0 zeroes the force.
        float Result = HitBallPowerSpot * Batting_Timing * V_HitPoint * V_PitchPoint * V_BallPower;

        return Result;
    }

    //CalcHitForce_HitPoint
    float CalcHitForce_HitPoint(float impact, float followSwing, float hitTiming, float ratioX, float ratioY)
    {
        // Power factor from where the ball met the bat, the product of a horizontal factor Result2
        // and a vertical factor Result4. RatioX and RatioY are the hit zone's share of the random
        // zone on each axis.
        float Value_HitZoneWidth = DefaultBatterTBL.GetData(DefaultBatterData.HitZoneWidth);
        float Value_HitZoneHeight = DefaultBatterTBL.GetData(DefaultBatterData.HitZoneHeight);
        float Value_RandZoneWidth = DefaultBatterTBL.GetData(DefaultBatterData.RandZoneWidth);
        float Value_RandZoneHeight = DefaultBatterTBL.GetData(DefaultBatterData.RandZoneHeight);

        float RatioX = Value_HitZoneWidth / Value_RandZoneWidth;
        float RatioY = Value_HitZoneHeight / Value_RandZoneHeight;

        // 컨택트 존 내부 중앙
        float AddValue_BallPowerSpot_Max = AddBatterTBL.GetData(AddBatterData.Add_HitBallPowerSpot_Max);
        float AddValue_BallPowerSpot_Min = AddBatterTBL.GetData(AddBatterData.Add_HitBallPowerSpot_Min);
        // The centre value interpolates by followSwing, while every edge bonus below interpolates
        // by impact.
        float AddedValue_BallPowerSpot = MatchUtility.LerpByStat(AddValue_BallPowerSpot_Min, AddValue_BallPowerSpot_Max, followSwing);

        // 컨택트 존 내부 좌측
        float nValue_HitBallPowerSpotWidthOut = DefaultBatterTBL.GetData(DefaultBatterData.HitBallPowerSpotWidthOut);
        float AddValue_nValue_HitBallPowerSpotWidthOut_Max = AddBatterTBL.GetData(AddBatterData.Add_HitBallPowerSpotWidthOut_Max);
        float AddValue_nValue_HitBallPowerSpotWidthOut_Min = AddBatterTBL.GetData(AddBatterData.Add_HitBallPowerSpotWidthOut_Min);
        float AddedValue_nValue_HitBallPowerSpotWidthOut = MatchUtility.LerpByStat(AddValue_nValue_HitBallPowerSpotWidthOut_Min, AddValue_nValue_HitBallPowerSpotWidthOut_Max, impact);

        // 컨택트 존 내부 우측
        float nValue_HitBallPowerSpotWidthIn = DefaultBatterTBL.GetData(DefaultBatterData.HitBallPowerSpotWidthIn);
        float AddValue_HitBallPowerSpotWidthIn_Max = AddBatterTBL.GetData(AddBatterData.Add_HitBallPowerSpotWidthIn_Max);
        float AddValue_HitBallPowerSpotWidthIn_Min = AddBatterTBL.GetData(AddBatterData.Add_HitBallPowerSpotWidthIn_Min);
        float AddedValue_HitBallPowerSpotWidthIn = MatchUtility.LerpByStat(AddValue_HitBallPowerSpotWidthIn_Min, AddValue_HitBallPowerSpotWidthIn_Max, impact);

        // 컨택트 존 내부 높이
        float nValue_HitBallPowerSpotHeight = DefaultBatterTBL.GetData(DefaultBatterData.HitBallPowerSpotHeight);
        float AddValue_HitBallPowerSpotHeight_Max = AddBatterTBL.GetData(AddBatterData.Add_HitBallPowerSpotHeight_Max);
        float AddValue_HitBallPowerSpotHeight_Min = AddBatterTBL.GetData(AddBatterData.Add_HitBallPowerSpotHeight_Min);
        float AddedValue_HitBallPowerSpotHeight = MatchUtility.LerpByStat(AddValue_HitBallPowerSpotHeight_Min, AddValue_HitBallPowerSpotHeight_Max, impact);

        // 컨택트 존 외부 좌측
        float nValue_HitBallPowerNormalWidthOut = DefaultBatterTBL.GetData(DefaultBatterData.HitBallPowerNormalWidthOut);
        float AddValue_HitBallPowerNormalWidthOut_Max = AddBatterTBL.GetData(AddBatterData.Add_HitBallPowerNormalWidthOut_Max);
        float AddValue_HitBallPowerNormalWidthOut_Min = AddBatterTBL.GetData(AddBatterData.Add_HitBallPowerNormalWidthOut_Min);
        float AddedValue_HitBallPowerNormalWidthOut = MatchUtility.LerpByStat(AddValue_HitBallPowerNormalWidthOut_Min, AddValue_HitBallPowerNormalWidthOut_Max, impact);

        // 컨택트 존 외부 우측
        float nValue_HitBallPowerNormalWidthIn = DefaultBatterTBL.GetData(DefaultBatterData.HitBallPowerNormalWidthIn);
        float AddValue_HitBallPowerNormalWidthIn_Max = AddBatterTBL.GetData(AddBatterData.Add_HitBallPowerNormalWidthIn_Max);
        float AddValue_HitBallPowerNormalWidthIn_Min = AddBatterTBL.GetData(AddBatterData.Add_HitBallPowerNormalWidthIn_Min);
        float AddedValue_HitBallPowerNormalWidthIn = MatchUtility.LerpByStat(AddValue_HitBallPowerNormalWidthIn_Min, AddValue_HitBallPowerNormalWidthIn_Max, impact);

        // 컨택트 존 외부 높이
        float nValue_HitBallPowerNormalHeight = DefaultBatterTBL.GetData(DefaultBatterData.HitBallPowerNormalHeight);
        float AddValue_HitBallPowerNormalHeight_Max = AddBatterTBL.GetData(AddBatterData.Add_HitBallPowerNormalHeight_Max);
        float AddValue_HitBallPowerNormalHeight_Min = AddBatterTBL.GetData(AddBatterData.Add_HitBallPowerNormalHeight_Min);
        float AddedValue_HitBallPowerNormalHeight = MatchUtility.LerpByStat(AddValue_HitBallPowerNormalHeight_Min, AddValue_HitBallPowerNormalHeight_Max, impact);

        float Result2 = 0f, Result4 = 0f;

        if (gameInfo.isFixedHit)
        {
            // C# binds < before ==, so the test is isLeftHand == (ratioX < 0): a right-handed
            // batter with ratioX at or above 0, or a left-handed one with ratioX below 0, takes
            // the Out values; the other two combinations take the In values.
            if (batter.isLeftHand == ratioX < 0f)
            {
                // Inside the hit zone the factor runs from the centre bonus alone to the edge
                // product (default × bonus) as |ratioX| goes from 0 to RatioX; the vertical factor
                // does the same with |ratioY| and RatioY.
                Result2 = Mathf.Lerp(AddedValue_BallPowerSpot, nValue_HitBallPowerSpotWidthOut * AddedValue_nValue_HitBallPowerSpotWidthOut, Mathf.Abs(ratioX) / RatioX);
            }
            else
            {
                Result2 = Mathf.Lerp(AddedValue_BallPowerSpot, nValue_HitBallPowerSpotWidthIn * AddedValue_HitBallPowerSpotWidthIn, Mathf.Abs(ratioX) / RatioX);
            }
            Result4 = Mathf.Lerp(AddedValue_BallPowerSpot, nValue_HitBallPowerSpotHeight * AddedValue_HitBallPowerSpotHeight, Mathf.Abs(ratioY) / RatioY);
        }
        else
        {
            if (batter.isLeftHand == ratioX < 0f)
            {
                // Outside the hit zone, t = (|ratio| - share) / (1 - share) is 0 at the hit zone's
                // edge and 1 where |ratio| reaches 1, and Mathf.Lerp clamps lower values to 0.
                // Example: share 0.4 and |ratioX| 0.7 give t = 0.5, halfway between the spot edge
                // product and the normal edge product.
                Result2 = Mathf.Lerp(nValue_HitBallPowerSpotWidthOut * AddedValue_nValue_HitBallPowerSpotWidthOut, nValue_HitBallPowerNormalWidthOut * AddedValue_HitBallPowerNormalWidthOut, (Mathf.Abs(ratioX) - RatioX) / (1.0f - RatioX));
            }
            else
            {
                Result2 = Mathf.Lerp(nValue_HitBallPowerSpotWidthIn * AddedValue_HitBallPowerSpotWidthIn, nValue_HitBallPowerNormalWidthIn * AddedValue_HitBallPowerNormalWidthIn, (Mathf.Abs(ratioX) - RatioX) / (1.0f - RatioX));
            }

            Result4 = Mathf.Lerp(nValue_HitBallPowerSpotHeight * AddedValue_HitBallPowerSpotHeight, nValue_HitBallPowerNormalHeight * AddedValue_HitBallPowerNormalHeight, (Mathf.Abs(ratioY) - RatioY) / (1.0f - RatioY));
        }

        // Horizontal and vertical factors are multiplied, e.g. 0.9 × 0.8 = 0.72.
        float Result = Result2 * Result4;

        return Result;
    }

    //CalcHitForce_PitchPoint
    float CalcHitForce_PitchPoint()
    {
        // Power factor from gameInfo.pitchPos, measured like the swing distance: edge distance on
        // each axis, larger axis wins. A distance of zero or less keeps 1.
        float Result = 1.0f;
        float Distance_X = Mathf.Abs(gameInfo.pitchPos.x - MatchUtility.strikeZoneCenter.x) - MatchUtility.strikeZoneSize.width * 0.5f;
        float Distance_Y = Mathf.Abs(gameInfo.pitchPos.y - MatchUtility.strikeZoneCenter.y) - MatchUtility.strikeZoneSize.height * 0.5f;
        
        float Distance = Mathf.Max(Distance_X, Distance_Y);
        if (0.0f < Distance)
        {
            float A1 = DefaultCommonTBL.GetData(DefaultCommonData.Ball_Distance_Area1);
            float A2 = DefaultCommonTBL.GetData(DefaultCommonData.Ball_Distance_Area2);
            float A3 = DefaultCommonTBL.GetData(DefaultCommonData.Ball_Distance_Area3);
            float A4 = DefaultCommonTBL.GetData(DefaultCommonData.Ball_Distance_Area4);

            float A1_data = DefaultCommonTBL.GetData(DefaultCommonData.Ball_Area1_Decrease);
            float A2_data = DefaultCommonTBL.GetData(DefaultCommonData.Ball_Area2_Decrease);
            float A3_data = DefaultCommonTBL.GetData(DefaultCommonData.Ball_Area3_Decrease);
            float A4_data = DefaultCommonTBL.GetData(DefaultCommonData.Ball_Area4_Decrease);
            float A5_data = DefaultCommonTBL.GetData(DefaultCommonData.Ball_Area5_Decrease);

            // Thresholds Ball_Distance_Area1 to 4 are tested from the nearest outward; the first
            // the distance is below chooses that area's decrease factor, and anything at or past
            // Area4 takes Area5. Example: thresholds 0.1 and 0.2 with a distance of 0.15 give
            // Ball_Area2_Decrease.
            if (Distance < A1)
            {
                Result = A1_data;
            }
            else if (Distance < A2)
            {
                Result = A2_data;
            }
            else if (Distance < A3)
            {
                Result = A3_data;
            }
            else if (Distance < A4)
            {
                Result = A4_data;
            }
            else
            {
                Result = A5_data;
            }
        }
        return Result;
    }

    //CalcHitForce_BallPower
    public float CalcHitForce_BallPower(int pitchTID, float ballPower)
    {
        float Result = 1.0f;

        // Fastballs, as MatchUtility.IsFastBall reports for this pitcher and pitch, use the
        // fastball default and bonus range; every other pitch uses the breaking-ball ones.
        if (MatchUtility.IsFastBall(pitcher, pitchTID) == true)
        {
            float Value_HitBallPowerDefault = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingFastBallPowerDefault);
            float AddedValue_HitBallPowerMax = AddPitcherTBL.GetData(AddPitcherData.Add_FastBallPower_Max);
            float AddedValue_HitBallPowerMin = AddPitcherTBL.GetData(AddPitcherData.Add_FastBallPower_Min);
            float AddedValue_HitBallPower = MatchUtility.LerpByStat(AddedValue_HitBallPowerMin, AddedValue_HitBallPowerMax, ballPower);
            // The factor is one minus the default plus a bonus interpolated by ballPower, so a
            // larger sum lowers the hit force. Example: default 0.1 and bonus 0.05 give 0.85.
            Result = 1.0f - (Value_HitBallPowerDefault + AddedValue_HitBallPower);
        }
        else
        {
            float Value_HitBallPowerDefault = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingBreakingBallPowerDefault);
            float AddedValue_HitBallPowerMax = AddPitcherTBL.GetData(AddPitcherData.Add_BreakingBallPower_Max);
            float AddedValue_HitBallPowerMin = AddPitcherTBL.GetData(AddPitcherData.Add_BreakingBallPower_Min);
            float AddedValue_HitBallPower = MatchUtility.LerpByStat(AddedValue_HitBallPowerMin, AddedValue_HitBallPowerMax, ballPower);
            Result = 1.0f - (Value_HitBallPowerDefault + AddedValue_HitBallPower);
        }

        return Result;
    }

    public float HitPowerProbByLHValue(float LHValue)
    {
        // Maps the vertical launch value to a power multiplier in 10-unit bands. Negative values
        // are tested from -50 upward and positive ones from 90 downward, so each value lands in
        // one band. Boundaries are exclusive: exactly -50 falls in the -40 band and exactly 90 in
        // the 80 band. Anything from -10 through 30 keeps 1. Example: 35 gives the Plus30 value.
        float resProb = 1.0f;   // 없음.
        if (LHValue < -50f)
        {
            resProb = DefaultBatterTBL.GetData(DefaultBatterData.HitBallVAnglePowerMinus50);
        }
        else if (LHValue < -40f)
        {
            resProb = DefaultBatterTBL.GetData(DefaultBatterData.HitBallVAnglePowerMinus40);
        }
        else if (LHValue < -30f)
        {
            resProb = DefaultBatterTBL.GetData(DefaultBatterData.HitBallVAnglePowerMinus30);
        }
        else if (LHValue < -20f)
        {
            resProb = DefaultBatterTBL.GetData(DefaultBatterData.HitBallVAnglePowerMinus20);
        }
        else if (LHValue < -10f)
        {
            resProb = DefaultBatterTBL.GetData(DefaultBatterData.HitBallVAnglePowerMinus10);
        }
        else if (90f < LHValue)
        {
            resProb = DefaultBatterTBL.GetData(DefaultBatterData.HitBallVAnglePowerPlus90);
        }
        else if (80f < LHValue)
        {
            resProb = DefaultBatterTBL.GetData(DefaultBatterData.HitBallVAnglePowerPlus80);
        }
        else if (70f < LHValue)
        {
            resProb = DefaultBatterTBL.GetData(DefaultBatterData.HitBallVAnglePowerPlus70);
        }
        else if (60f < LHValue)
        {
            resProb = DefaultBatterTBL.GetData(DefaultBatterData.HitBallVAnglePowerPlus60);
        }
        else if (50f < LHValue)
        {
            resProb = DefaultBatterTBL.GetData(DefaultBatterData.HitBallVAnglePowerPlus50);
        }
        else if (40f < LHValue)
        {
            resProb = DefaultBatterTBL.GetData(DefaultBatterData.HitBallVAnglePowerPlus40);
        }
        else if (30f < LHValue)
        {
            resProb = DefaultBatterTBL.GetData(DefaultBatterData.HitBallVAnglePowerPlus30);
        }

        return resProb;
    }
        
    public bool CheckBoxInside(Vector2 checkPos, Vector2 boxCenterPos)
    {
        // Decides whether a swing at checkPos connects with a box centred on boxCenterPos, using
        // two nested axis-aligned rectangles, the outer random zone and the inner hit zone, each
        // tested with half its width and height and with edges counted as inside.
        float Value_RandZoneWidth = DefaultBatterTBL.GetData(DefaultBatterData.RandZoneWidth);
        float Value_RandZoneHeight = DefaultBatterTBL.GetData(DefaultBatterData.RandZoneHeight);

        float Distance_X = Mathf.Abs(checkPos.x - boxCenterPos.x);
        float Distance_Y = Mathf.Abs(checkPos.y - boxCenterPos.y);

        // The flag is cleared on every call, so a fixed hit from an earlier swing does not carry
        // into the angle and force methods that read it.
        gameInfo.isFixedHit = false;
        if (Distance_X <= Value_RandZoneWidth * 0.5f && Distance_Y <= Value_RandZoneHeight * 0.5f)
        {
            float Value_HitZoneWidth = DefaultBatterTBL.GetData(DefaultBatterData.HitZoneWidth);
            float Value_HitZoneHeight = DefaultBatterTBL.GetData(DefaultBatterData.HitZoneHeight);
            // Inside the inner hit zone contact is certain and marked as a fixed hit.
            if (Distance_X <= Value_HitZoneWidth * 0.5f && Distance_Y <= Value_HitZoneHeight * 0.5f)
            {
                gameInfo.isFixedHit = true;
                return true;
            }
            else
            {
                // Between the two zones a prediction hit always connects; otherwise a roll based
                // on the batter's B_ContactHit stat decides.
                if (gameInfo.isPredictionHit)
                {
                    return true;
                }
                else
                {
                    float statValue = (float)batter.playerAttribute.GetStat(PlayerDetailStat.B_ContactHit);
                    // The table base is stored as a fraction and scaled to per-100, while the
                    // bonus is added as is. Example: a base of 0.4 and a bonus of 5 give a chance
                    // of 45.
                    float valueNormalZoneHittingProb = DefaultBatterTBL.GetData(DefaultBatterData.NormalZoneHittingProb) * 100f;
                    float addvalueNormalZoneHittingProb_max = AddBatterTBL.GetData(AddBatterData.Add_NormalZoneHittingProb_Max);
                    float addvalueNormalZoneHittingProb_min = AddBatterTBL.GetData(AddBatterData.Add_NormalZoneHittingProb_Min);
                    valueNormalZoneHittingProb += MatchUtility.LerpByStat(addvalueNormalZoneHittingProb_min, addvalueNormalZoneHittingProb_max, statValue);

                    if (MatchUtility.CheckRandomPer100(valueNormalZoneHittingProb))
                    {
                        return true;
                    }
                    return false;
                }
            }
        }
        return false;
    }   
    
    public PitchRelease CalcAIPitchRelease(float pitchControl, float releaseRatio)
    {
        return PitchRelease.Normal;
    }

    //AI 투수의 안쪽 공, 바깥쪽 공 선택시에 빈도수를 조절하는 함수
    public AIPitchSideType CalcAIPitcherThrowSideType()
    {
        // Only six counts have their own inside-pitch chance, given as strikes-balls: 0-0, 0-2,
        // 0-3, 1-3, 2-0 and 2-3. Any other count falls back to AIPitchingInside_def.
        int ackStrikeCount = gameInfo.strikeCount;
        int ackBallCount = gameInfo.ballCount;

        GlobalConstType targetConst = GlobalConstType.Max;

        if (ackStrikeCount == 0)
        {
            if (ackBallCount == 0)
                targetConst = GlobalConstType.AIPitchingInside_First;
            else if (ackBallCount == 2)
                targetConst = GlobalConstType.AIPitchingInside_0S2B;
            else if (ackBallCount == 3)
                targetConst = GlobalConstType.AIPitchingInside_0S3B;
        }
        else if (ackStrikeCount == 1)
        {
            if (ackBallCount == 3)
                targetConst = GlobalConstType.AIPitchingInside_1S3B;
        }
        else if (ackStrikeCount == 2)
        {
            if (ackBallCount == 0)
                targetConst = GlobalConstType.AIPitchingInside_2S0B;
            else if (ackBallCount == 3)
                targetConst = GlobalConstType.AIPitchingInside_2S3B;
        }

        // Max here marks that no specific count matched.
        if (targetConst == GlobalConstType.Max)
        {
            targetConst = GlobalConstType.AIPitchingInside_def;
        }

        // A successful roll on the chosen constant means Inside, a failed one Outside.
        bool bResult = MatchUtility.CheckRandomPer100(GlobalConstTBL.GetValue(targetConst));
        if (bResult == true)
        {
            return AIPitchSideType.Inside;
        }
        else
        {
            return AIPitchSideType.Outside;
        }
    }

    //AI 투수의 투구영역을 선택하는 함수
    public Vector2 CalcAIPitchingPositionByConner(PitchCourse selectedCourse)
    {
        // Picks a random point inside one cell of the strike zone split into thirds both ways.
        Vector2 ResultPitchingPosition = Vector2.zero;

        float wide = MatchUtility.strikeZoneSize.width;
        float height = MatchUtility.strikeZoneSize.height;
        float startHeightpos = MatchUtility.strikeZoneSize.yMin;

        float bridgeWide = wide / 3;
        float bridgeHeight = height / 3;

        // The course value modulo 3 gives the column from the left, and 2 minus the value divided
        // by 3 gives the row from the bottom, so values 0 to 2 land in the top row and 6 to 8 in
        // the bottom row. Example: 4 gives column 1 and row 1, the middle cell.
        float insideWide = bridgeWide * ((int)selectedCourse % 3);
        float insideHeight = bridgeHeight * (2 - ((int)selectedCourse / 3));
        float outsideWide = insideWide + bridgeWide;
        float outsideHeight = insideHeight + bridgeHeight;

        ResultPitchingPosition.x = UnityEngine.Random.Range(insideWide, outsideWide);
        ResultPitchingPosition.y = UnityEngine.Random.Range(insideHeight, outsideHeight);
        
        // x is shifted by half the width so columns span -width/2 to width/2 around x = 0, and y
        // is raised by the zone's yMin. Example: value 0 gives x between -w/2 and -w/6 and y
        // between yMin + 2h/3 and yMin + h.
        ResultPitchingPosition.x -= wide / 2;
        ResultPitchingPosition.y += startHeightpos;

        Vector2 result = new Vector2(ResultPitchingPosition.x, ResultPitchingPosition.y);
        return result;
    }
        
    public float CalcMovement(int ballID)
    {
        // Movement starts from the pitch's movement stat converted by MatchUtility.Ratio_Stat.
        float valMovement = MatchUtility.Ratio_Stat(pitcher.playerAttribute.GetPitchStat(ballID, PitchStatType.Movement));

        /* 구위 */
        float Value_PitchingFatiguePanelty1 = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingFatiguePanelty1);
        float Value_PitchingFatiguePanelty2 = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingFatiguePanelty2);       
        // Once fatigue passes Panelty1, a penalty of PaneltyValue2 times fatigue's position
        // between Panelty1 and Panelty2, as MatchUtility.Ratio measures it, is subtracted.
        if (Value_PitchingFatiguePanelty1 < pitcher.playerBase.fatigue)
        {
            float Ratio = MatchUtility.Ratio(Value_PitchingFatiguePanelty1, Value_PitchingFatiguePanelty2, pitcher.playerBase.fatigue, false);
            float Value_PitchingFatiguePaneltyValue2 = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingFatiguePaneltyValue2) * -Ratio;
            valMovement += Value_PitchingFatiguePaneltyValue2;
        }

        /* 구위, 제구력 Careless */
        if (gameInfo.pitchRelease == PitchRelease.Fail)
        {
            // A Fail release scales the result after the fatigue penalty, so the penalty is scaled
            // too.
            float Value_PitchingCarelessPitchBallBreaking = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingCarelessPitchBallBreaking);
            valMovement *= Value_PitchingCarelessPitchBallBreaking;
        }

        return valMovement;
    }

    public float CalcVelocity(int ballTID)
    {
        // Uses a random speed ratio from Random.value, between 0 and 1.
        return CalcVelocity(ballTID, Random.value);

    }
    
    public float CalcVelocity(int ballTID, float speedRatio)
    {
        // Resolves the ball data for the TID and reads the pitcher's velocity stat for that ball.
        BallData ballData = BallDataTBL.GetBallData(ballTID, true);
        
        float valSpeed = pitcher.playerAttribute.GetPitchStat(ballData.TID, PitchStatType.Velocity);

        // Top speed is interpolated between the ball's min and max speed by the velocity stat; the
        // bottom is that top reduced by the PitchingBallSpeedRand fraction, and speedRatio picks
        // between them. Example: top 150 and rand 0.05 give a bottom of 142.5, and a ratio of 0.5
        // gives 146.25.
        float lButtom = MatchUtility.LerpByStat(ballData.minSpeed, ballData.maxSpeed, valSpeed);    /* 론타임간 최종투구 RatioSpeed (RandSpeed) */
        float rButtom = lButtom * (1f - DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingBallSpeedRand));
        float vSpeed = Mathf.Lerp(rButtom, lButtom, speedRatio);

        /* 구속 */
        float Value_PitchingFatiguePanelty1 = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingFatiguePanelty1);
        // Any fatigue above 0 lowers speed by PaneltyValue1 times fatigue's position between 0 and
        // Panelty1, scaled by 1000; a Fail release then scales the speed.
        if (0.0f < pitcher.playerBase.fatigue)
        {
            float rFatigue = MatchUtility.Ratio(0.0f, Value_PitchingFatiguePanelty1, pitcher.playerBase.fatigue, false);
            float Value_PitchingFatiguePaneltyValue1 = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingFatiguePaneltyValue1) * -rFatigue;
            vSpeed += Value_PitchingFatiguePaneltyValue1 * 1000f;
        }

        // 투구 성공/실패에 따른 
        if (gameInfo.pitchRelease == PitchRelease.Fail)
        {
            float Value_PitchingCarelessPitchBallSpeed = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingCarelessPitchBallSpeed);
            vSpeed *= Value_PitchingCarelessPitchBallSpeed;
        }

        // The speed is divided by the ball's throwSpeedRatio, and the return is throwDistance ×
        // 3600 divided by it, so a faster pitch gives a smaller value. Example: distance 0.018 and
        // speed 144 give 64.8 / 144 = 0.45.
        float pitchDebugSpeed = vSpeed / ballData.throwSpeedRatio;
        float result = gameMgr.ballMgr.throwDistance * 60f * 60f / pitchDebugSpeed;
        return result;
    }

    public float CalcBallPower(int pitchTID)
    {
        //Pitch에 부여된 스탯값 반환
        float pich_BallPower = 40f;
        // The pitcher's fastball ball-power stat applies to fastballs, the other ball-power stat
        // to all remaining pitches.
        if (MatchUtility.IsFastBall(pitcher, pitchTID) == true)
        {
            pich_BallPower = (float)pitcher.playerAttribute.GetStat(PlayerDetailStat.P_BallPower_FastBall);
        }
        else
        {
            pich_BallPower = (float)pitcher.playerAttribute.GetStat(PlayerDetailStat.P_BallPower_Others);
        }
        
        float Stat_P_Balance = (float)pitcher.playerAttribute.GetStat(PlayerDetailStat.P_Balance);
        float Value_PitchingBallPowerRand = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingBallPowerRand);
        
        float res_AddPitchingBallPowerRandMax = AddPitcherTBL.GetData(AddPitcherData.Add_PitchingBallPowerRand_Max);
        float res_AddPitchingBallPowerRandMin = AddPitcherTBL.GetData(AddPitcherData.Add_PitchingBallPowerRand_Min);
        float added_AddPitchingBallPowerRand = MatchUtility.LerpByStat(res_AddPitchingBallPowerRandMin, res_AddPitchingBallPowerRandMax, Stat_P_Balance);

        float ranged = Value_PitchingBallPowerRand + added_AddPitchingBallPowerRand;
        // The spread, the table value plus a bonus interpolated by P_Balance, sets how far below
        // the stat a pitch can fall. Example: stat 80 with a spread of 0.1 gives a value between
        // 72 and 80.
        pich_BallPower = Random.Range(pich_BallPower * (1.0f - ranged), pich_BallPower);

        // A Fail release scales the rolled value before it is passed through GameGlobal.LimitStat.
        if (gameInfo.pitchRelease == PitchRelease.Fail)
        {
            float Value_PitchingCarelessPitchBallPower = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingCarelessPitchBallPower);
            pich_BallPower *= Value_PitchingCarelessPitchBallPower;
        }

        return GameGlobal.LimitStat(pich_BallPower);
    }

    public CarelessPitchType CalcCarelessPitch()
    {
        // Builds three weights, careless center pitch, hit-by-pitch and wild pitch, each a table
        // default plus a bonus interpolated by the pitcher's P_PitchControl and floored at 0. The
        // HBP and wild weights stay 0 unless the pitch position qualifies.
        float Stat_Pitcher_PitchControl = (float)pitcher.playerAttribute.GetStat(PlayerDetailStat.P_PitchControl);
        float Stat_Batter_BatControl = (float)batter.playerAttribute.GetStat(PlayerDetailStat.B_BatControl);

        float resCareless = 0f;
        float resHBP = 0f;
        float resWild = 0f;

        float Value_PitchingCarelessPitchDefault = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingCarelessPitchDefault);
        float AddedValue_CarelessPitchMax = AddPitcherTBL.GetData(AddPitcherData.Add_CarelessPitch_Max);
        float AddedValue_CarelessPitchMin = AddPitcherTBL.GetData(AddPitcherData.Add_CarelessPitch_Min);
        float AddedValue_CarelessPitch = MatchUtility.LerpByStat(AddedValue_CarelessPitchMin, AddedValue_CarelessPitchMax, Stat_Pitcher_PitchControl);
        resCareless = Mathf.Max(0f, Value_PitchingCarelessPitchDefault + AddedValue_CarelessPitch);

        bool bPlayerDangerousCondition = false;
        // The HBP area is on the batter's side: for a left-handed batter x above the in-course
        // threshold, for a right-handed one x below its negative.
        if (batter.isLeftHand) { bPlayerDangerousCondition = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingHitByPitchLocationIncourse) < gameInfo.pitchPos.x; }
        else { bPlayerDangerousCondition = gameInfo.pitchPos.x < -DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingHitByPitchLocationIncourse); }

        if (bPlayerDangerousCondition == true)
        {
            float Value_PitchingHitByPitchDefault = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingHitByPitchDefault);
            float AddedValue_HitByPitchMax = AddPitcherTBL.GetData(AddPitcherData.Add_HitByPitch_Max);
            float AddedValue_HitByPitchMin = AddPitcherTBL.GetData(AddPitcherData.Add_HitByPitch_Min);
            float AddedValue_HitByPitch = MatchUtility.LerpByStat(AddedValue_HitByPitchMin, AddedValue_HitByPitchMax, Stat_Pitcher_PitchControl);
            resHBP = Mathf.Max(0f, Value_PitchingHitByPitchDefault + AddedValue_HitByPitch);
        }

        // Wild pitch weight applies only to pitches lower than the pastball height.
        if (gameInfo.pitchPos.y < DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingPastballLocationHeight))
        {
            float Value_PitchingPastballDefault = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingPastballDefault);
            float AddedValue_PastballMax = AddPitcherTBL.GetData(AddPitcherData.Add_Pastball_Max);
            float AddedValue_PastballMin = AddPitcherTBL.GetData(AddPitcherData.Add_Pastball_Min);
            float AddedValue_Pastball = MatchUtility.LerpByStat(AddedValue_PastballMin, AddedValue_PastballMax, Stat_Pitcher_PitchControl);
            resWild = Mathf.Max(0f, Value_PitchingPastballDefault + AddedValue_Pastball);
        }

        float Value_PitchingFatiguePanelty4 = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingFatiguePanelty4);
        float Value_PitchingFatiguePanelty5 = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingFatiguePanelty5);
        // Fatigue past Panelty4 adds to the careless weight only, scaled by fatigue's position
        // between Panelty4 and Panelty5 and by 0.01.
        if (Value_PitchingFatiguePanelty4 < pitcher.playerBase.fatigue)
        {
            float Ratio = MatchUtility.Ratio(Value_PitchingFatiguePanelty4, Value_PitchingFatiguePanelty5, pitcher.playerBase.fatigue, false);
            float Value_PitchingFatiguePaneltyValue5 = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingFatiguePaneltyValue5) * Ratio * 0.01f;
            resCareless += Value_PitchingFatiguePaneltyValue5;
        }

        float CorrectionValue_CareLessPitch_Limit = CorrectionStatValueTBL.GetData(CorrectionStatValueData.CareLessPitch_Limit) * 0.01f;
        float CorrectionValue_HBPPitch_Limit = CorrectionStatValueTBL.GetData(CorrectionStatValueData.HBPPitch_Limit) * 0.01f;
        float CorrectionValue_PastPitch_Limit = CorrectionStatValueTBL.GetData(CorrectionStatValueData.PastPitch_Limit) * 0.01f;

        // One pitcher-versus-batter correction scales all three weights, each by its own
        // percentage limit.
        float correction = MatchUtility.CorrectionStatVS(Stat_Pitcher_PitchControl, Stat_Batter_BatControl);
        resCareless *= (1f + (CorrectionValue_CareLessPitch_Limit * correction));
        resHBP *= (1f + (CorrectionValue_HBPPitch_Limit * correction));
        resWild *= (1f + (CorrectionValue_PastPitch_Limit * correction));

        // Two rolls: chance, from 0 to 100, decides whether any careless event happens, with odds
        // of totalBase per 100; result, from 0 to totalBase, then picks one in proportion to the
        // weights. Example: weights 3, 2 and 0 give 5 in 100 for an event, of which 3 in 5 are
        // CenterPitch and 2 in 5 HitByPitch. A total of 0 always returns Max.
        float chance = Random.Range(0f, 100f);

        float BaseCareless = resCareless;
        float BaseHBP = resHBP;
        float BaseWild = resWild;
        float totalBase = BaseCareless + BaseHBP + BaseWild;

        float result = Random.Range(0f, totalBase);
        if (chance < totalBase)
        {
            if (result < BaseCareless)
                return CarelessPitchType.CenterPitch;
            else if (result < (BaseCareless + BaseHBP))
                return CarelessPitchType.HitByPitch;
            else
                return CarelessPitchType.WildPitch;
        }
        else
        {
            return CarelessPitchType.Max;
        }
    }

    //  목표 존에 투구 하기 위해 공을 던진다.
    //  selectConnerPos : 투수의 판정 존 9개
    public void CalcPitching(bool bAI)
    {
        // Nothing is thrown without a selected pitch TID.
        if (gameInfo.pitchTID < 1) { return; }
        
        if (bAI)
        {
            //릴리즈 Ratio
            float Ratio = Random.Range(0.0f, 1.0f);
            // An AI pitcher's release is drawn evenly, a quarter of the range each for Perfect,
            // Good, Normal and Fail. A human pitcher's release stays as gameInfo already holds it.
            if (Ratio < 0.25f)
                gameInfo.pitchRelease = PitchRelease.Perfect;
            else if (Ratio < 0.5f)
                gameInfo.pitchRelease = PitchRelease.Good;
            else if (Ratio < 0.75f)
                gameInfo.pitchRelease = PitchRelease.Normal;
            else
                gameInfo.pitchRelease = PitchRelease.Fail;

            //투구 위치 선정
            PitchCourse SelectConnerPos = pitcher.playerAttribute.GetRandomPitchCourse();
            AIPitchSideType AisideType = CalcAIPitcherThrowSideType();
            // The course comes from the pitcher's random course; when the defending team is not
            // isMyTeam, a CenterPitchingRatio roll can replace it with Center before the cell
            // becomes a position.
            if (gameMgr.defenseTeam.isMyTeam == false)
            {
                if (MatchUtility.CheckRandomPer100(GlobalConstTBL.GetValue(GlobalConstType.CenterPitchingRatio)) == true)
                    SelectConnerPos = PitchCourse.Center;
            }

            gameInfo.pitchPos = CalcAIPitchingPositionByConner(SelectConnerPos);
        }
        else
        {
            // A human pitch goes where the indicator was placed.
            gameInfo.pitchPos = gameInfo.pitchIndicatorPos;
        }

        // A Fail release may turn into a careless pitch that overrides the position.
        if (gameInfo.pitchRelease == PitchRelease.Fail)
        {
            gameInfo.carelessPitch = CalcCarelessPitch();
            if (gameInfo.carelessPitch == CarelessPitchType.HitByPitch)
            {
                // A hit-by-pitch is moved to the batter's side, x -0.55 for a right-handed batter
                // and 0.55 for a left-handed one, the same sides CalcCarelessPitch tests.
                gameInfo.pitchPos.x = batter.isLeftHand == false ? -0.55f : 0.55f;
            }
            else if (gameInfo.carelessPitch == CarelessPitchType.WildPitch)
            {
                // A wild pitch keeps its x and drops to a height of 0.1.
                gameInfo.pitchPos.y = 0.1f;
            }
            else
            {
                // Otherwise the ball goes to the zone centre and the pitch becomes the pitcher's
                // first pitch TID.
                gameInfo.pitchPos = MatchUtility.strikeZoneCenter;
                gameInfo.pitchTID = pitcher.playerAttribute.GetFirstPitchTID();
            }
        }
        else
        {
            gameInfo.carelessPitch = CarelessPitchType.Max;
            // Any non-Fail release clears the careless type and adds the offset
            // MatchUtility.CorrectionPitchPos returns for the current position.
            gameInfo.pitchPos += MatchUtility.CorrectionPitchPos(gameInfo.pitchPos); //플레이어 투구 위치를 스킬에 따라 미보정시키는 함수.
        }

        // Forced settings override what was decided above; a forced release of Max becomes Normal.
        if (gameMgr.gameForce.isActive)
        {
            if (gameMgr.gameForce.pitchForce.isForceRelease)
            {
                gameInfo.pitchRelease = gameMgr.gameForce.pitchForce.pitchRelease;
                if (gameInfo.pitchRelease == PitchRelease.Max)
                    gameInfo.pitchRelease = PitchRelease.Normal;
            }

            if (gameMgr.gameForce.pitchForce.isForcePitch)
            {
                gameInfo.pitchTID = pitcher.playerAttribute.GetPitchTID(gameMgr.gameForce.pitchForce.pitchType);
                // A forced pitch type the pitcher lacks (TID 0 or less) falls back to the first
                // pitch TID; the forced position is written to both the indicator and the pitch
                // position.
                if (gameInfo.pitchTID <= 0)
                {                    
                    gameInfo.pitchTID = pitcher.playerAttribute.GetFirstPitchTID();
                }
                gameInfo.pitchIndicatorPos = gameInfo.pitchPos = gameMgr.gameForce.pitchForce.pitchPosition;
            }
        }

        // 투수 구종설정
        gameInfo.pitcherSelectPitch = gameMgr.defenseTeam.pitcher.playerAttribute.GetPitchTypeByID(gameInfo.pitchTID);
        // These run last because CalcMovement and CalcVelocity read the final pitchTID and
        // pitchRelease, which the careless and forced branches above may have changed.
        gameInfo.ballMovement = CalcMovement(gameInfo.pitchTID);
        gameInfo.ballSpeed = CalcVelocity(gameInfo.pitchTID);
    }

    public BaseType FindRunnerHoldTarget(out Player runner)
    {
        // With two outs and a full count, 3 balls and 2 strikes, no runner is targeted.
        if (gameInfo.outCount == 2 && gameInfo.strikeCount == 2 && gameInfo.ballCount == 3) { runner = null; return BaseType.Max; }

        Player base1 = playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_1B);
        Player base2 = playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_2B);
        Player base3 = playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_3B);

        // Second base is targeted only when third is empty, and first base only when second is
        // empty. So runners on second and third, a lone runner on third or empty bases give Max,
        // while first and third with second empty target first.
        if (base2 != null)
        {
            if (base3 == null)
            {
                runner = base2; return BaseType.Base_2;
            }
        }
        else if (base1 != null)
        {
            runner = base1; return BaseType.Base_1;
        }

        runner = null;
        return BaseType.Max;
    }

    public BaseType CalcAIPitcherRunnerHold()
    {
        Player Runner;
        BaseType baseType = FindRunnerHoldTarget(out Runner);
        // A hold happens only when a target exists and that runner's hold roll succeeds; otherwise
        // Max.
        if (baseType != BaseType.Max && CalcExecuteAIRunnerHold(Runner) == true)
        {
            return baseType;
        }
        return BaseType.Max;
    }
    
    public float CalcAddTension()
    {
        // Tension is replaced by an interpolation by the pitcher's crisis or normal command stat,
        // then corrected against the batter's B_GuessHit.
        float ScoringPositionTensionValue = 1.0f;
        float Stat_Pitcher_Command = 0.0f;
        float Limit_Ratio = 0.0f;

        // A crisis, per MatchUtility.IsCrisis, uses the scoring-position tension range and pinch
        // limit; otherwise the normal tension range and limit. Limits are percentages, hence 0.01.
        if (MatchUtility.IsCrisis())
        {
            Stat_Pitcher_Command = (float)pitcher.playerAttribute.GetStat(PlayerDetailStat.P_Command_Crisis);

            float res_AddScoringPositionTensionValueMax = AddPitcherTBL.GetData(AddPitcherData.Add_ScoringPositionTensionValue_Max);
            float res_AddScoringPositionTensionValueMin = AddPitcherTBL.GetData(AddPitcherData.Add_ScoringPositionTensionValue_Min);
            ScoringPositionTensionValue = MatchUtility.LerpByStat(res_AddScoringPositionTensionValueMin, res_AddScoringPositionTensionValueMax, Stat_Pitcher_Command);
            Limit_Ratio = CorrectionStatValueTBL.GetData(CorrectionStatValueData.PinchPitchTension_Limit) * 0.01f;
        }
        else    //Normal = NoTension
        {
            Stat_Pitcher_Command = (float)pitcher.playerAttribute.GetStat(PlayerDetailStat.P_Command_Normal);

            float res_AddNoTensionValueMax = AddPitcherTBL.GetData(AddPitcherData.Add_NormalTensionValue_Max);
            float res_AddNoTensionValueMin = AddPitcherTBL.GetData(AddPitcherData.Add_NormalTensionValue_Min);
            ScoringPositionTensionValue = MatchUtility.LerpByStat(res_AddNoTensionValueMin, res_AddNoTensionValueMax, Stat_Pitcher_Command);
            Limit_Ratio = CorrectionStatValueTBL.GetData(CorrectionStatValueData.NormalPitchTension_Limit) * 0.01f;
        }

        float Stat_Batter_GuessHit = (float)(batter.playerAttribute.GetStat(PlayerDetailStat.B_GuessHit));
        float correction = MatchUtility.CorrectionStatVS(Stat_Pitcher_Command, Stat_Batter_GuessHit);
        // Example: a limit of 10 (0.1) and a correction of -0.5 multiply the value by 0.95.
        ScoringPositionTensionValue *= (1f + (Limit_Ratio * correction));

        float Value_PitchingFatiguePanelty2 = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingFatiguePanelty2);
        float Value_PitchingFatiguePanelty3 = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingFatiguePanelty3);
        // Fatigue past Panelty2 adds PaneltyValue3 scaled by fatigue's position between Panelty2
        // and Panelty3; it is added after the correction, so the correction does not scale it.
        if (Value_PitchingFatiguePanelty2 < pitcher.playerBase.fatigue)
        {
            float Ratio = MatchUtility.Ratio(Value_PitchingFatiguePanelty2, Value_PitchingFatiguePanelty3, pitcher.playerBase.fatigue, false);
            float Value_PitchingFatiguePaneltyValue3 = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingFatiguePaneltyValue3) * Ratio;            
            ScoringPositionTensionValue += Value_PitchingFatiguePaneltyValue3;
        }

        return ScoringPositionTensionValue;
    }

}
