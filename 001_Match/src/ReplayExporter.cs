/// <summary>
/// Builds one replay clip at a time from live game info and appends it to the current replay
/// record. RecordStart resets the clip and records the count, batter, pitcher and runners. The
/// InsertRecord calls add pitch, hit, base-run and steal details, SetClipType sets the category,
/// and RecordEnd passes the clip to the record. The same Clip instance is reused and reset by each
/// RecordStart.
/// </summary>
public class ReplayExporter
{
    private Replay.Clip clip = new Replay.Clip();

    private Match.GameManager gameMgr { get { return Match.Instance.gameMgr; } }
    private Match.GameInfo gameInfo { get { return gameMgr.gameInfo; } }
    /// <summary>
    /// False while the type is None, for example when SetClipType was never called or the hit
    /// result was neither strike nor ball.
    /// </summary>
    public bool IsValidClipType {
        get {
            return !(clip.type == Replay.ClipType.None);
        }
    }

    public void RecordStart()
    {
        clip.Reset();

        // Order is the number of clips already stored, so it is this clip's zero-based position:
        // with 3 stored, it gets 3.
        clip.order = DataCenter.Inst.replayMgr.currRec.clips.Count;

        //Common
        clip.common.inningtype = (int)gameInfo.inningType;
        clip.common.inning = gameInfo.inning;
        clip.common.count_B = gameInfo.ballCount;
        clip.common.count_S = gameInfo.strikeCount;
        clip.common.count_O = gameInfo.outCount;
        clip.common.batterOrder = gameMgr.attackTeam.curBattingOrder;

        //Batter
        clip.batter.TID = gameMgr.attackTeam.curBatter.cardTID;

        //Pitcher
        clip.pitcher.TID = gameMgr.defenseTeam.pitcher.cardTID;
        clip.pitcher.pitchCount = gameMgr.defenseTeam.pitcher.pitchCount;

        //Runner
        for(var i = runnerIndex.Batter; (int)i < 4; ++i) {
            // Walks runnerIndex from Batter while its integer value is below 4 and skips empty
            // slots; onBase stores that integer.
            var runner = gameMgr.runnerAIMgr.GetRunner(i);
            if (runner == null) {
                continue;
            }

            Replay.RunnerData runnerData = new Replay.RunnerData
            {
                TID = runner.player.cardTID,
                onBase = (int)i,
                leadDist = runner.leadEndPosition
            };

            clip.runner.Add(runnerData, true);
        }
    }

    public void RecordEnd()
    {
        DataCenter.Inst.replayMgr.currRec.AddClip(clip);
    }

    #region 球場イベント
    public void InsertRecord_Pitch()
    {
        //ピッチング結果
        clip.pitcher.pitchType = gameInfo.pitcherSelectPitch;
        clip.pitcher.pitchTID = gameInfo.pitchTID;
        clip.pitcher.pitchPoint = gameInfo.pitchPos;
        clip.pitcher.errorType = gameInfo.carelessPitch;
    }

    public void InsertRecord_Hit()
    {
        //カットファール
        if(gameInfo.isFoul) {
            SetClipType(Replay.ClipType.foul);
        }

        //バッティング成否
        clip.batter.swingTiming = (int)gameInfo.swingTiming;
        clip.batter.swingType = gameInfo.swingType;
        clip.batter.IsBunt = gameInfo.isBuntReady;
        clip.batter.hitPoint = gameInfo.hitIndicatorPos;
        clip.batter.hitPos = gameInfo.hitPos;
        clip.batter.hitLH = gameInfo.LHValue;
        clip.batter.hitLR = gameInfo.LRValue;
        clip.batter.hitForce = gameInfo.hitForce;
    }

    public void InsertRecord_Run(E_PLAYER_POSITION role, int targetBase, int pathStartBase)
    {
        // Nothing is recorded when the role has no player. The role is shifted by 10 for the
        // runner key, so a role value of 10 becomes runner 0.
        Match.Player player = gameMgr.playerMgr.GetPlayer(role);
        if (player == null) {
            return;
        }

        Replay.BaseRun baseRun = new Replay.BaseRun
        {
            delay = 0.0f,
            startPos = player.model.GetPosition(),
            targetBase = targetBase,
            pathStartBase = pathStartBase
        };

        clip.runner.Add((int)role - 10, baseRun, true); //0始まりの値に変更
    }

    public void InsertRecord_Throw()
    {
    }

    public void InsertRecord_Steal()
    {
        // Each active steal inserts its delay under the key of its starting base: 1 for first, 2
        // for second, 3 for third.
        if (gameInfo.stealInfo.steal1Bto2B) {
            clip.runner.Insert(1, gameInfo.stealInfo.stealDelayTime1Bto2B);
        }

        if (gameInfo.stealInfo.steal2Bto3B) {
            clip.runner.Insert(2, gameInfo.stealInfo.stealDelayTime2Bto3B);
        }

        if (gameInfo.stealInfo.steal3BtoHome) {
            clip.runner.Insert(3, gameInfo.stealInfo.stealDelayTime3BtoHB);
        }
    }
    #endregion

    #region 汎用API
    public void SetClipType(Replay.ClipType type)
    {
        if (clip == null) {
            return;
        }

        // Passing the zero value makes the type come from the hit result instead of being set
        // directly.
        clip.type = (type == 0) ? GetClipType() : type;
    }
    #endregion

    #region 内部処理
    private Replay.ClipType GetClipType()
    {
        // Strike becomes miss_swing when the batter swung and strike otherwise, Ball becomes ball,
        // and any other result gives None.
        switch(gameInfo.hitResult) {
        case Match.HitResult.Strike:
            return gameInfo.isSwing ? Replay.ClipType.miss_swing : Replay.ClipType.strike;
        case Match.HitResult.Ball:
            return Replay.ClipType.ball;
        }

        return Replay.ClipType.None;
    }
    #endregion
}
