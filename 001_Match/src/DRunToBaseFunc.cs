/*
 * Holds the plan for a fielder running to a base. DRunToBaseManager fills a single DRunToBaseInfo,
 * either from a DBaseDefenseTimeInfo or from values received over the network, and exposes its
 * player, base and time. Each setup begins with Reset, so a new setup always starts from cleared
 * flags and info.
 */
using UnityEngine;
using Match;
using PlayData;

public class DRunToBaseFunc
{
    public static void CalcRunToBaseType()
    {

    }

}

public class DRunToBaseInfo
{
    public float StartTime;
    public float Time;
    public DPlayer Player;
    public Vector3 Start_Pos;
    public Vector3 End_Pos;
    public DEFENSE_ACTION_BASE Base;
    public int MoveType;

    public DRunToBaseInfo()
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
        MoveType = 0;
    }
}

public class DRunToBaseManager
{
    DCoreManager coreManager;
    public DRunToBaseInfo Info = new DRunToBaseInfo();

    public DRunToBaseManager(DCoreManager cm)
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

    public void Reset()
    {
        SetupDone = false;
        PlayDone = false;
        Info.Init();
    }

    public void Setup(DBaseDefenseTimeInfo DefenseInfo, float CurTime)
    {
        // Returns with SetupDone false when there is no info or no player. End_Pos is the base
        // position, and MoveType is 1 when the run is for a tag and 0 otherwise.
        Reset();
        if (DefenseInfo == null || null == DefenseInfo.Player)
        {
            return;
        }

        Vector3 BaseBallPos = MatchUtility.GetBasePos(DefenseInfo.Base);

        Info.Player = DefenseInfo.Player;
        Info.Start_Pos = Info.Player.FootStepPos;
        Info.StartTime = DefenseInfo.ActionStartTime;
        // Time is the reach time that GetReachTime gives for the current time; the network path
        // stores the sent end time here instead.
        Info.Time = DefenseInfo.GetReachTime(CurTime);
        Info.Base = DefenseInfo.Base;
        Info.End_Pos = BaseBallPos;
        Info.MoveType = DefenseInfo.RunForTag ? 1 : 0;

        SetupDone = true;
    }

    /// <summary>
    /// Finds the player by defensive role and copies the sent positions and times as given; an
    /// unknown role leaves the info cleared.
    /// </summary>
    public void Setup_By_Network(E_PLAYER_POSITION playerRole, DEFENSE_ACTION_BASE TargetBase, float fStartTime, float fEndTime, Vector3 startPos, Vector3 endPos, int MoveType)
    {
        Reset();
        DPlayer player = coreManager.GetPlayer(playerRole);

        if (null == player)
        {
            return;
        }

        Info.Player = player;
        Info.Start_Pos = startPos;
        Info.StartTime = fStartTime;
        Info.Time = fEndTime;
        Info.Base = TargetBase;
        Info.End_Pos = endPos;
        Info.MoveType = MoveType;

        SetupDone = true;
    }

    public void Update() { }
}
