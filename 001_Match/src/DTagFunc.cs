/*
 * Plans a tag at a base. DTagManager records which fielder goes to which base and which runner is
 * heading there, and Update later checks that the same runner still leads toward that base. The
 * plan is built either locally from a DBaseDefenseTimeInfo or from network values, and SetupDone
 * marks a complete plan.
 */
using UnityEngine;
using Match;

using PlayData;

public class DTagFunc
{
    public DTagFunc() { }
}

public class DTagInfo
{
    public float StartTime;
    public float Time;
    public DPlayer Player;
    // 태그 액션 시작 위치
    public Vector3 Start_Pos;
    // 태그 액션 종료 위치
    public Vector3 End_Pos;
    public DEFENSE_ACTION_BASE Base;
    public Match.Player TargetRunner;

    public DTagInfo()
    {
        Init();
    }

    public void Init()
    {
        // -1 marks the start and reach times as unset.
        StartTime = -1f;
        Time = -1f;
        Player = null;
        Base = DEFENSE_ACTION_BASE.None;
        Start_Pos = End_Pos = Vector3.zero;
        TargetRunner = null;
    }
}

public class DTagManager
{
    DCoreManager coreManager;
    public DTagInfo Info = new DTagInfo();

    public DTagManager(DCoreManager cm)
    {
        coreManager = cm;

        Reset();
    }
    public bool SetupDone { get; set; }
    public bool PlayDone { get; set; }

    public float Time
    {
        get { return Info.Time; }
    }

    public DPlayer Player
    {
        get { return Info.Player; }
    }

    public DEFENSE_ACTION_BASE Base
    {
        get { return Info.Base; }
    }

    public Match.Player TargetRunner
    {
        get { return Info.TargetRunner; }
    }

    /// <summary>
    /// Clears only the flags, so Info keeps its previous values until the next setup writes over
    /// them.
    /// </summary>
    public void Reset()
    {
        SetupDone = false;
        PlayDone = false;
    }

    /// <summary>
    /// Returns false when no runner is ahead of the base, the runner is in a force situation, or
    /// the runner has no player. On those paths the Info fields already written stay set.
    /// </summary>
    public bool Setup(DBaseDefenseTimeInfo DefenseInfo, float CurTime)
    {
        Reset();
        if (DefenseInfo == null || null == DefenseInfo.Player)
        {
            return false;
        }

        Vector3 BaseBallPos = MatchUtility.GetBasePos(DefenseInfo.Base);

        Info.Player = DefenseInfo.Player;
        Info.Start_Pos = Info.Player.FootStepPos;
        Info.StartTime = DefenseInfo.ActionStartTime;
        Info.Time = DefenseInfo.GetReachTime(CurTime);
        Info.Base = DefenseInfo.Base;
        RunnerAI runner = coreManager.GetBaseAheadRunner(Info.Base, false);
        if (runner == null)
        {
            Reset();
            return false;
        }

        if (runner.isForce)
        {
            // 포스 상황이면 강제로 일어나지 않음
            Reset();
            return false;
        }

        if (runner.player == null)
        {
            Reset();
            return false;
        }

        Info.TargetRunner = runner.player;

        Info.End_Pos = BaseBallPos;

        SetupDone = true;
        return true;
    }

    /// <summary>
    /// Looks up the runner by position through the runner AI manager rather than by base, and takes
    /// the start and end times as sent.
    /// </summary>
    public void Setup_By_Network(DPlayer player, DEFENSE_ACTION_BASE targetBase, E_PLAYER_POSITION tagTargetPlayer, float StartTime, float endTime)
    {
        Reset();
        if (null == player)
        {
            return;
        }

        RunnerAI runner = coreManager.gameMgr.runnerAIMgr.GetRunner(tagTargetPlayer);
        if (runner == null)
        {
            return;
        }
        Vector3 BaseBallPos = MatchUtility.GetBasePos(targetBase);

        Info.Player = player;
        Info.Start_Pos = Info.Player.FootStepPos;
        Info.StartTime = StartTime;
        Info.Time = endTime;
        Info.Base = targetBase;
        Info.TargetRunner = runner.player;

        Info.End_Pos = BaseBallPos;

        SetupDone = true;
    }

    /// <summary>
    /// Returns true only while the runner recorded at setup is still the one ahead of Info.Base.
    /// </summary>
    public bool Update(float CurTime)
    {
        RunnerAI nRunner = coreManager.GetBaseAheadRunner(Info.Base, false);

        if (nRunner == null )
        {
            return false;
        }
        
        if (nRunner.player != Info.TargetRunner)
        {
            // 만약 다른 선수가 선정된경우 태그 무효
            return false;
        }

        return true;
    }
}
