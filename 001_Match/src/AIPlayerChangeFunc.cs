/*
 * Decides whether the computer-controlled side in a baseball game should bring in a relief
 * pitcher, a pinch hitter, a pinch runner or a defensive replacement. Each check reads the live
 * game state through the GameManager given at construction, including score, inning, count,
 * runners and player records. It then walks a constant rule table in order and returns the first
 * substitute whose row matches and who can still enter; null means no change. Bench candidates
 * come from fixed slots: offsets into the defense team's pitchers array, and batters slots 9 to
 * 14. The runner and defender checks also report the player being replaced through an out
 * parameter.
 */
using Match;
using UnityEngine;
using System.Collections.Generic;

/// <summary>野球の試合でのＣＰＵプレイヤーの交代処理.</summary>
public class AIPlayerChangeFunc
{
    /// <summary>コンストラクタ.</summary>
    /// <param name="gm">ゲームマネージャー.</param>
    public AIPlayerChangeFunc(GameManager gm)
    {
        // Only the manager is stored; every property below reads through it, so each call sees the
        // state current at that moment.
        gameMgr = gm;
    }
    private GameManager gameMgr { get; set; }
    /// <summary>野球の試合情報.</summary>
    public GameInfo gameInfo { get { return gameMgr.gameInfo; } }
    /// <summary>プレーヤーマネージャー.</summary>
    public PlayerManager playerMgr { get { return gameMgr.playerMgr; } }
    /// <summary>ピッチャー.</summary>
    public Player pitcher { get { return gameMgr.defenseTeam.pitcher; } }
    /// <summary> 打者.</summary>
    public Player batter { get { return gameMgr.attackTeam.curBatter; } }

    /// <summary>
    /// リリーフ・ワンポイント・リリーフ・クローザーの交代処理.
    /// </summary>
    /// <returns>The pitcher change.</returns>
    public Player CheckPitcherChange()
    {
        // A fielder standing on the mound never gets an AI pitching change from this method.
        if (!pitcher.playerBase.isPitcher)
        {
            return null;
        }
        // No change is considered until the current pitcher has thrown at least one pitch.
        if (pitcher.pitchCount < 1)
        {
            return null;
        }
        // The pitcher's index selects which position code a row must carry: below 5 needs 10, 5 to
        // 9 needs 11, and exactly 10 needs 12. An index above 10 applies no position filter.
        int pitcherIndex = pitcher.playerBase.pitcherIndex;
        // The score difference is taken from the defending team's side, so positive means the
        // pitcher's team leads. For example, with home defending, home 3 and away 5 give -2.
        int diffScore = 0;
        if (gameMgr.defenseTeam == gameMgr.homeTeam)
        {
            diffScore = gameInfo.homeScore - gameInfo.awayScore;
        }
        else
        {
            diffScore = gameInfo.awayScore - gameInfo.homeScore;
        }
        // Runners are read once here and reused for every row's base-state test.
        Player runner1B = gameMgr.playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_1B);
        Player runner2B = gameMgr.playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_2B);
        Player runner3B = gameMgr.playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_3B);

        // rtn is never reassigned, so reaching the end of the loop returns null.
        Player rtn = null;
        // Rows are tested in table order and the first row with an available pitcher wins, so
        // table order is the priority order. In every field below, -1 means that condition is
        // ignored.
        foreach (AIPlayerChangeData data in AIPlayerChangeConstTBL.GetData())
        {
            // 試合モード.
            if (data.mode != -1)
            {
                // Mode 1 rows apply only to local games and mode 2 rows only to network games. Any
                // other value passes both tests.
                if (data.mode == 1 && !gameMgr.isLocalGame)
                {
                    continue;
                }
                if (data.mode == 2 && !gameMgr.isNetworkGame)
                {
                    continue;
                }
            }
            // 守備位置.
            if (data.position != -1)
            {
                if (!pitcher.playerBase.isPitcher)
                {
                    if (data.position != 13)
                    {
                        continue;
                    }
                }
                else
                {
                    if (pitcherIndex < 5)
                    {
                        // 先発・中継ぎ・最終回.
                        if (data.position != 10)
                        {
                            continue;
                        }
                    }
                    else if (pitcherIndex < 10)
                    {
                        // ワンポイント・クローザー.
                        if (data.position != 11)
                        {
                            continue;
                        }
                    }
                    else if (pitcherIndex == 10)
                    {
                        // ソロホームランのみ.
                        if (data.position != 12)
                        {
                            continue;
                        }
                    }
                }
            }
            // イニング.
            if (data.inning != -1)
            {
                // Inning, out count, strike count and ball count must match exactly. For example,
                // a row with outCount 2 is skipped at 0 or 1 outs.
                if (data.inning != gameInfo.inning)
                {
                    continue;
                }
            }
            // アウト数.
            if (data.outCount != -1)
            {
                if (data.outCount != gameInfo.outCount)
                {
                    continue;
                }
            }
            // ストライク数.
            if (data.strikeCount != -1)
            {
                if (data.strikeCount != gameInfo.strikeCount)
                {
                    continue;
                }
            }
            // ボール数.
            if (data.ballCount != -1)
            {
                if (data.ballCount != gameInfo.ballCount)
                {
                    continue;
                }
            }
            // 走者.
            if (data.runnerState != -1)
            {
                // runnerState encodes the bases: 0 means empty, 1 first only, 2 second only, 3
                // third only, 4 loaded, 5 first and second, 6 first and third, and 7 second and
                // third. Any other value filters nothing.
                if (data.runnerState == 0)
                {
                    if (runner1B != null || runner2B != null || runner3B != null)
                    {
                        continue;
                    }
                }
                if (data.runnerState == 1)
                {
                    if (runner1B == null || runner2B != null || runner3B != null)
                    {
                        continue;
                    }
                }
                if (data.runnerState == 2)
                {
                    if (runner1B != null || runner2B == null || runner3B != null)
                    {
                        continue;
                    }
                }
                if (data.runnerState == 3)
                {
                    if (runner1B != null || runner2B != null || runner3B == null)
                    {
                        continue;
                    }
                }
                if (data.runnerState == 4)
                {
                    if (runner1B == null || runner2B == null || runner3B == null)
                    {
                        continue;
                    }
                }
                if (data.runnerState == 5)
                {
                    if (runner1B == null || runner2B == null || runner3B != null)
                    {
                        continue;
                    }
                }
                if (data.runnerState == 6)
                {
                    if (runner1B == null || runner2B != null || runner3B == null)
                    {
                        continue;
                    }
                }
                if (data.runnerState == 7)
                {
                    if (runner1B != null || runner2B == null || runner3B == null)
                    {
                        continue;
                    }
                }
            }
            // 点差 ON:0 or OFF:-1 or 1:リード or 2:負け.
            if (data.lead != -1)
            {
                // lead 0 requires a tie, 1 requires the defending team to lead, and 2 requires it
                // to trail.
                if (data.lead == 0 && diffScore != 0)
                {
                    continue;
                }
                if (data.lead == 1 && diffScore <= 0)
                {
                    continue;
                }
                if (data.lead == 2 && diffScore >= 0)
                {
                    continue;
                }
            }
            // 得点差.
            if (data.scoreGap != -1)
            {
                // scoreGap is an upper bound on the absolute difference. A row with 2 matches
                // differences from -2 to 2 and is skipped at a difference of 3 or -3.
                if (data.scoreGap < Mathf.Abs(diffScore))
                {
                    continue;
                }
            }
            // ヒット数.
            if (data.hits != -1)
            {
                // Hits, home runs, walks/hit-by-pitch and inning runs are minimums taken from the
                // current inning's pitcher record. For example, a row with hits 3 matches only
                // once 3 or more hits have been allowed in the inning.
                if (data.hits > GameRecorder.InningPitcherRecord().GetRecord(PitcherRecord.Type.PHit))
                {
                    continue;
                }
            }
            // ホームラン数.
            if (data.homerun != -1)
            {
                if (data.homerun > GameRecorder.InningPitcherRecord().GetRecord(PitcherRecord.Type.PHomerun))
                {
                    continue;
                }
            }
            // 与四球死球.
            if (data.BSD != -1)
            {
                if (data.BSD > GameRecorder.InningPitcherRecord().BSD)
                {
                    continue;
                }
            }
            // 失点(イニング).
            if (data.inningRuns != -1)
            {
                if (data.inningRuns > GameRecorder.InningPitcherRecord().GetRecord(PitcherRecord.Type.ER))
                {
                    continue;
                }
            }
            // 失点(試合).
            if (data.runs != -1)
            {
                // Runs and outs are minimums taken from the pitcher's whole-game record, not from
                // the inning record used above.
                if (data.runs > pitcher.recorder.GetRecord(PitcherRecord.Type.ER))
                {
                    continue;
                }
            }
             // 投球回数.
            if (data.outs != -1)
            {
                if (data.outs > pitcher.recorder.GetRecord(PitcherRecord.Type.Outs))
                {
                    continue;
                }
            }
            // スタミナ.
            if (data.stamina != -1)
            {
                // The row matches only when the pitcher's fatigue has reached at least the row's
                // stamina value.
                if (data.stamina > pitcher.fatigue)
                {
                    continue;
                }
            }

            Player outPitcher = null;
            // All six pitcherType entries are read, each shifted by 4 into the pitchers array; for
            // example, entry 1 selects pitchers[5]. Empty or no-longer-changeable slots are
            // skipped. If none of the six can enter, the search moves on to the next row.
            for (int index = 0; index < 6; ++index)
            {
                outPitcher = gameMgr.defenseTeam.pitchers[data.pitcherType[index] + 4];
                if (outPitcher == null)
                {
                    continue;
                }
                if (!outPitcher.isChangable)
                {
                    outPitcher = null;
                    continue;
                }
                return outPitcher;
            }
        }

        return rtn;
    }

    /// <summary>
    /// オールスター中継ぎ・クロージャーの交代処理.
    /// </summary>
    /// <returns>The pitcher change all star.</returns>
    public Player CheckPitcherChange_AllStar()
    {
        // This local hides the pitcher property but reads the same defensive pitcher.
        Player pitcher = gameMgr.defenseTeam.pitcher;
        // A fielder on the mound skips the pitch-count test and goes straight to the outs
        // requirement.
        if (pitcher.playerBase.isPitcher)
        {
            if (pitcher.pitchCount < 1)
            {
                return null;
            }
        }
        // The current pitcher must have recorded at least 3 outs in pitcherRec before any relief
        // is chosen.
        if (pitcher.pitcherRec.GetRecord(PitcherRecord.Type.Outs) < 3)
        {
            return null;
        }

        // クロージャー.
        Player outPitcher = gameMgr.defenseTeam.pitchers[10];
        // In the ninth inning, slot 10 is tried first whenever it is filled and can still enter.
        if (gameInfo.inning == 9 && outPitcher != null && outPitcher.isChangable)
        {
            return outPitcher;
        }
        // 中継ぎ.
        for (int index = 0; index < 10; ++index)
        {
            // Slots 1 to 10 are scanned in order, so slot 10 can also come in as an ordinary
            // reliever outside the ninth inning.
            outPitcher = gameMgr.defenseTeam.pitchers[index + 1];
            if (outPitcher == null)
            {
                continue;
            }
            if (!outPitcher.isChangable)
            {
                outPitcher = null;
                continue;
            }
            return outPitcher;
        }

        return null;
    }

    /// <summary>
    /// 代打の交代処理.
    /// </summary>
    /// <returns>The batter change.</returns>
    public Player CheckBatterChange()
    {
        Player pitcher = gameMgr.defenseTeam.pitcher;
        Player batter = gameMgr.attackTeam.curBatter;

        // A current batter whose Bat record is zero is never replaced.
        if (batter.recorder.GetRecord(BatterRecord.Type.Bat) == 0)
        {
            return null;
        }

        List<AIBatterChangeData> dataTbl = AIBatterChangeConstTBL.GetData();
        Player outBatter = null;
        // Here the difference is taken from the attacking team's side. leadSituation then becomes
        // 0 for a tie, 1 for leading and 2 for trailing, and both values go to IsEqualSituation.
        int diffScore = (gameMgr.attackTeam != gameMgr.homeTeam) ?
                        gameInfo.awayScore - gameInfo.homeScore :
                        gameInfo.homeScore - gameInfo.awayScore;
        int leadSituation = 0;
        if (diffScore != 0)
        {
            leadSituation = (0 < diffScore) ?
                             1 : 2;
        }
        foreach (AIBatterChangeData data in dataTbl)
        {
            // 投手は場合.
            if (data.batter == batter.playerBase.isPitcher)
            {
                continue;
            }
            // 対象回数.
            if (gameInfo.inning < data.inning)
            {
                continue;
            }
            // 代打判定する打数.
            if (data.hitCondition != -1)
            {
                // Any hitCondition other than -1 limits the row to hitless batters. Value 1 then
                // needs exactly 3 at-bats, 2 needs exactly 4, and 3 needs 5 or more.
                if (batter.recorder.batterRecord.HIT != 0)
                {
                    continue;
                }
                if (data.hitCondition == 1)
                {
                    if (batter.recorder.batterRecord.AB != 3)
                    {
                        continue;
                    }
                }
                else if (data.hitCondition == 2)
                {
                    if (batter.recorder.batterRecord.AB != 4)
                    {
                        continue;
                    }
                }
                else if (data.hitCondition == 3)
                {
                    if (batter.recorder.batterRecord.AB < 5)
                    {
                        continue;
                    }
                }
            }
            // 状況.
            if (!gameMgr.IsEqualSituation(data.situationID, leadSituation, diffScore))
            {
                continue;
            }
            // The local batter variable is overwritten with the chosen bench player. The test
            // after the loop detects a pick by comparing it with attackTeam.curBatter. If statType
            // is not -1, nobody is picked and the row falls through.
            PlayerPosition pos = batter.batterPos;
            for (int cnt = 0; cnt < 6; ++cnt)
            {
                outBatter = gameMgr.attackTeam.batters[9 + cnt];
                if (outBatter == null || !outBatter.isChangable)
                {
                    continue;
                }
                // With positionMatching set, a candidate rated below minStatusLimit at the
                // replaced batter's position is skipped.
                if (data.positionMatching && outBatter.playerBase.GetPositionStat(pos) < GameGlobal.Inst.minStatusLimit)
                {
                    continue;
                }
                if (data.statType == -1)
                {
                    batter = outBatter;
                    break;
                }
            }
            // 条件に合った.
            if (batter != gameMgr.attackTeam.curBatter && batter.isChangable)
            {
                return batter;
            }
        }

        return null;
    }

    /// <summary>
    /// 代走の交代処理.
    /// </summary>
    /// <returns>The runner change.</returns>
    /// <param name="outPlayer">Out player.</param>
    public Player CheckRunnerChange(out Player outPlayer)
    {
        // outPlayer is cleared first, but it is set to the runner under consideration before the
        // bench search. It can therefore still hold a runner when the method returns null.
        outPlayer = null;
        Player player1B = playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_1B);
        Player player2B = playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_2B);
        Player player3B = playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_3B);
        // With the bases empty there is nobody to run for, so no table row is examined.
        if (player1B == null && player2B == null && player3B == null)
        {
            return null;
        }

        List<AIRunnerChangeData> dataTbl = AIRunnerChangeConstTBL.GetData();
        Player outRunner = null;
        Player changeRunner = null;
        // The difference and leadSituation are computed exactly as in the pinch-hit check, from
        // the attacking team's side.
        int diffScore = (gameMgr.attackTeam != gameMgr.homeTeam) ?
                        gameInfo.awayScore - gameInfo.homeScore :
                        gameInfo.homeScore - gameInfo.awayScore;
        int leadSituation = 0;
        if (diffScore != 0)
        {
            leadSituation = (0 < diffScore) ?
                             1 : 2;
        }

        foreach (AIRunnerChangeData data in dataTbl)
        {
            // 対象回数.
            if (gameInfo.inning < data.inning)
            {
                continue;
            }
            // 1塁走者.
            if (data.runnerBase == 1 && player1B == null)
            {
                continue;
            }
            // 2塁走者.
            if (data.runnerBase == 2 && player2B == null)
            {
                continue;
            }
            // 3塁走者.
            if (data.runnerBase == 3 && player3B == null)
            {
                continue;
            }
            // 状況.
            if (!gameMgr.IsEqualSituation(data.situationID, leadSituation, diffScore))
            {
                continue;
            }

            if (data.runnerBase == 1)
            {
                outRunner = player1B;
            }
            else if (data.runnerBase == 2)
            {
                outRunner = player2B;
            }
            else if (data.runnerBase == 3)
            {
                outRunner = player3B;
            }
            if (outRunner == null)
            {
                continue;
            }
            PlayerPosition pos = outRunner.batterPos;
            outPlayer = outRunner;
            // With statType -1 the first eligible bench player is taken. With statType 1 the loop
            // keeps going and replaces outRunner with any candidate whose default speed is
            // strictly higher than the current holder's. For example, a runner at 50 with
            // candidates at 60 and then 70 ends with the 70 candidate, and an equal-speed
            // candidate is passed over.
            for (int cnt = 0; cnt < 6; ++cnt)
            {
                changeRunner = gameMgr.attackTeam.batters[9 + cnt];
                if (changeRunner == null || !changeRunner.isChangable)
                {
                    continue;
                }
                if (data.positionMatching && changeRunner.playerBase.GetPositionStat(pos) < GameGlobal.Inst.minStatusLimit)
                {
                    continue;
                }
                if (data.statType == -1)
                {
                    outRunner = changeRunner;
                    break;
                }
                else if(data.statType == 1)
                {
                    // 走力.
                    if (outRunner.playerAttribute.GetAttrib(PlayerAttributeType.R_Default_Speed) >= changeRunner.playerAttribute.GetAttrib(PlayerAttributeType.R_Default_Speed))
                    {
                        continue;
                    }
                    outRunner = changeRunner;
                }
            }
            // 条件に合った.
            if (outRunner != outPlayer && outRunner.isChangable)
            {
                return outRunner;
            }
        }

        return null;
    }

    /// <summary>
    /// 守備固めの交代処理.
    /// </summary>
    /// <returns>The runner change.</returns>
    /// <param name="outPlayer">Out player.</param>
    public Player CheckDefenderChange(out Player outPlayer)
    {
        List<AIDefenseChangeData> dataTbl = AIDefenseChangeConstTBL.GetData();

        outPlayer = null;
        Player changeDefender = null;
        // For defensive replacements, the difference is taken from the defending team's side.
        int diffScore = (gameMgr.defenseTeam != gameMgr.homeTeam) ?
                        gameInfo.awayScore - gameInfo.homeScore :
                        gameInfo.homeScore - gameInfo.awayScore;
        int leadSituation = 0;
        if (diffScore != 0)
        {
            leadSituation = (0 < diffScore) ?
                             1 : 2;
        }
        foreach (AIDefenseChangeData data in dataTbl)
        {
            // 対象回数.
            if (gameInfo.inning < data.inning)
            {
                continue;
            }
            // 状況.
            if (!gameMgr.IsEqualSituation(data.situationID, leadSituation, diffScore))
            {
                continue;
            }
            Player outDefender = null;
            // The row's position is read as a PlayerPosition. Only the eight fielding positions
            // are looked up; any other value leaves outDefender null and skips the row.
            switch((PlayerPosition)data.position)
            {
                case PlayerPosition.C:
                    outDefender = gameMgr.defenseTeam.defender[PlayerPosition.C];
                    break;
                case PlayerPosition.FB:
                    outDefender = gameMgr.defenseTeam.defender[PlayerPosition.FB];
                    break;
                case PlayerPosition.SB:
                    outDefender = gameMgr.defenseTeam.defender[PlayerPosition.SB];
                    break;
                case PlayerPosition.TB:
                    outDefender = gameMgr.defenseTeam.defender[PlayerPosition.TB];
                    break;
                case PlayerPosition.SS:
                    outDefender = gameMgr.defenseTeam.defender[PlayerPosition.SS];
                    break;
                case PlayerPosition.LF:
                    outDefender = gameMgr.defenseTeam.defender[PlayerPosition.LF];
                    break;
                case PlayerPosition.CF:
                    outDefender = gameMgr.defenseTeam.defender[PlayerPosition.CF];
                    break;
                case PlayerPosition.RF:
                    outDefender = gameMgr.defenseTeam.defender[PlayerPosition.RF];
                    break;
                default:
                break;
            }
            if (outDefender == null)
            {
                continue;
            }
            // 代打から出場した選手はダメ.
            if (outDefender.recorder.GetRecord(BatterRecord.Type.Bat) == 0)
            {
                continue;
            }
            // outPlayer is set before the search, so it can stay set to a fielder even when no
            // replacement is returned.
            outPlayer = outDefender;
            for (int cnt = 0; cnt < 6; ++cnt)
            {
                changeDefender = gameMgr.defenseTeam.batters[9 + cnt];
                if (changeDefender == null || !changeDefender.isChangable)
                {
                    continue;
                }
                // Here positionMatching checks the candidate's rating at the row's target
                // position, not at the replaced player's batting position.
                if (data.positionMatching && changeDefender.playerBase.GetPositionStat((PlayerPosition)data.position) < GameGlobal.Inst.minStatusLimit)
                {
                    continue;
                }
                // Only statType -1 selects a candidate here; any other value leaves the starter in
                // place and moves on to the next row.
                if (data.statType == -1)
                {
                    outDefender = changeDefender;
                    break;
                }
            }
            // 交代できた.
            if (!outDefender.Equals(outPlayer))
            {
                return outDefender;
            }
        }

        return null;
    }
}
