/*
 * Shared definitions for the match framework: enums for bases, control, resource loading, game
 * states, match status, play modules and modes, plus the delegates and interfaces that resource
 * loaders, state-driven UI and BGM players implement. Most enums number their members from zero.
 * Several end in a Max member whose value equals the number of members before it. GameSubMode
 * instead uses explicit codes.
 */
using UDT;
using UnityEngine;
using ClientCommon;
using System.IO.Pipes;
using Match;

//Match Framework에서 사용되는 Define들은 여기에 정의한다
namespace Match
{
    /// <summary>
    /// Takes no arguments and returns a bool, the same signature as IGameResc.Load.
    /// </summary>
    public delegate bool dgRescLoad();

    /// <summary>
    /// None takes 0, so Base_1 to Base_3 have values 1 to 3, which match the base numbers. Base_H
    /// is 4 and Max is 5.
    /// </summary>
    public enum BaseType
    {
        None,
        Base_1,
        Base_2,
        Base_3,
        Base_H,
        Max,
    }
    public enum BallCountRule
    {
        Normal,
        FullCount,
        Max,
    }
    public enum ControlType
    {
        Player,     // 마스터가 조정 (in game, npc, ai etc..)
        AI,      // AI가 조종
        Server,     // 게임 서버 제어
        Max
    }
    public enum ControllerType
    {
        Auto,       // 자동 모드
        Manual,     // 수동 모드
        Max
    }
}

namespace Match
{
    /// <summary>
    /// Each IGameResc reports one of these through its type property. Max is 5.
    /// </summary>
    public enum RescType
    {
        Cache,
        Stadium,
        Player,
        Match,
        Judge,
        Max,
    }


    /// <summary>
    /// Pairs a RescType tag with a bool-returning Load.
    /// </summary>
    public interface IGameResc
    {
        RescType type { get; }

        bool Load();
    }

    public interface IForce
    {
        void Reset();
    }

    /// <summary>
    /// The same GameStateType value is passed to each of the enter, update and exit calls, and
    /// isActive is exposed as a read-only property.
    /// </summary>
    public interface IGameStateUI
    {
        bool isActive { get; }

        void OnEnter(GameStateType type);
        void OnUpdate(GameStateType type);
        void OnExit(GameStateType type);
    }

    /// <summary>
    /// The defaults let callers pass only a type: forcePlay is true and the fade and delay times
    /// are 0. The overload without arguments takes no type.
    /// </summary>
    public interface ISoundBGM
    {
        void PlayBGMSound(BGMSoundType eType, bool forcePlay = true, float fadeTime = 0f, float delayTime = 0f);
        void StopBGMSound(BGMSoundType eType, float fadeTime = 0f);
        void StopBGMSound();
    }

    public enum AnimatorEventType
    {
        Throw,
        Hit,
        Max,
    }
    /// <summary>
    /// None is 0 and Max is 12.
    /// </summary>
    public enum PlayModuleType
    {
        None,
        SinglePlay,
        SingleView,
        SingleHighlight,
        NetPlay,
        NetView,
        NetHighlight,
        SingleDailyHomerunRace,
        SingleWeeklyHomerunRace,
        SingleDailyExInning,
        SingleWeeklyExInning,
        SingleTutorial,

        Max,
    }
    /// <summary>
    /// Given a PlayModuleType, returns a ModuleUI.
    /// </summary>
    public delegate ModuleUI dgOnGetModuleUI(PlayModuleType moduleType);
    /// <summary>
    /// Editor comes after Max, so Max is 7 and Editor is 8. Any range bounded by Max leaves Editor
    /// out.
    /// </summary>
    public enum GameMode
    {
        None,
        QuickMatch,
        MyClub,
        League,
        EventMatch,
        Challenge,
        Tutorial,
        Max,
        Editor,
    }

    /// <summary>
    /// Explicit codes grouped by mode: 1 to 3 for Quick, 10 and 11 for MyClub, 30 and 31 for
    /// EventMatch, and 40 to 43 for Challenge. The values are not contiguous, so they do not equal
    /// member positions.
    /// </summary>
    public enum GameSubMode
    {
        None = 0,
        Quick_AI = 1,
        Quick_User = 2,
        Quick_Friend = 3,
        MyClub_Versus = 10,
        MyClub_Season = 11,
        EventMatch_Custom = 30,
        EventMatch_Official = 31,
        Challenge_Daily_HomerunRace = 40,
        Challenge_Weekly_HomerunRace = 41,
        Challenge_Daily_ExInning = 42,
        Challenge_Weekly_ExInning = 43,
    }

    /// <summary>
    /// Runs from VeryEasy at 0 to VeryHard at 4, with Normal at 2.
    /// </summary>
    public enum GameLevel
    {
        VeryEasy,
        Easy,
        Normal,
        Hard,
        VeryHard,
        Max,
    }

    /// <summary>
    /// None is 0 and PitcherChange is 25. This enum has no Max member.
    /// </summary>
    public enum GameMissionType
    {
        None,
        Hit,
        Hit_2,
        Hit_3,
        Steal,
        DoublePlay,
        Score,
        SoloHomerun,
        TwoRunHomerun,
        ThreeRunHomerun,
        Grandslam,
        Bunt,
        PerfectPitch,
        StealBlock,
        SacrifyFly,
        CyclingHits,
        StrikeOut,
        Shutout,
        CompleteGame,
        Save,
        QualityStart,
        MatchWin,
        BaseOnBalls,
        NoScore,
        GoodPitch,
        PitcherChange,
    }

    /// <summary>
    /// HIT is 0 and CHANGE_OUT is 19, with Max at 20.
    /// </summary>
    public enum GameSituationType
    {
        HIT,
        HIT_2B,
        HIT_3B,
        HR,
        BB,
        HBP,
        SF,
        SAC,
        E,
        SB,
        CS,
        OOB,
        PKO,
        SO,
        GO,
        AO,
        GDP,
        TP,
        CHANGE_IN,
        CHANGE_OUT,
        Max,
    }

    public enum InningChangeSeq
    {
        Not,
        Doing,
        BatterAdmission,
        Max,
    }

    /// <summary>
    /// Top is 0 and Bottom is 1.
    /// </summary>
    public enum InningType
    {
        Top,
        Bottom,
        Max,
    }

    public enum MatchPlayerStatus
    {
        Disconnect,
        Init,
        Ready,
        Loading,
        Wait,
        Play,
        View,
        Max,
    }

    public enum MatchResult
    {
        Win,
        Lose,
        Draw,
        Max,
    }

    /// <summary>
    /// Most stages appear in pairs, the stage followed by a Complete member. Init is 0 and Max is
    /// 28.
    /// </summary>
    public enum MatchStatus
    {
        Init,
        Buff,
        Ready,
        Start,
        Load,
        LoadComplete,
        Intro,
        IntroComplete,
        BatterAdmission,
        BatterAdmissionComplete,
        Prepare2Throw,
        Prepare2ThrowComplete,
        Throw,
        ThrowEnd,
        TurnEnd,
        TurnEndComplete,
        Swing,
        InPlay,
        InPlayEnd,
        Score,
        ScoreComplete,
        Pause,
        ChangePlayerComplete,
        ChangeInning,
        ChangeInningComplete,
        Wait,
        End,
        Exit,
        Max,
    }

    public enum PlayStyle
    {
        All,
        Attack,
        Defense,
    }

    /// <summary>
    /// None is -1, so Play is 0 and Replay is 5.
    /// </summary>
    public enum PlayType
    {
        None = -1,
        Play,
        View,
        Highlight,
        Quick,
        Observer,
        Replay,
    }

    public enum AbilityType
    {
        Power,          // 타자 - 파워 속성
        Max
    }

    /// <summary>
    /// Runs from VeryFast at 0 to VerySlow at 4, with Normal at 2.
    /// </summary>
    public enum SwingTiming
    {
        VeryFast = 0,
        Fast,
        Normal,
        Slow,
        VerySlow
    }

    /// <summary>
    /// The numbers in the trailing comments are not the enum values. D_Position is 0,
    /// R_Default_Speed (marked 2) is 1, B_ChaseAccelRate is 20 and Max is 21.
    /// </summary>
    public enum PlayerAttributeType
    {
        D_Position,     // 포지션(타자)
        // 주루 속성
        R_Default_Speed,		            // 2. 기본 속력
        R_Default_LeadDistance,				// 3. 도루 유리본 길이
        R_Default_SlidingJudge,				// 4. 슬라이딩 징후 
        R_Default_StealBase_SlidingJudge,		// 5. 도루 슬라이딩 징후 
        R_AddRun_Spurt,			            // 6. 스파트 보정치
        R_AddRun_Normal,		            // 7. 일반 보정치
        R_AddRun_Giveup,		            // 8. 포기중 보정치
        R_AddTime_Groundball,               // 12. 땅볼에서 안타 추가딜레이
        R_AddTime_Flyball,                  // 13. 플라이볼에서 안타 추가딜레이
        R_AddDist_Halfway,		            // 14. 중간타* 진루 줄이기
        R_AddDist_Lead,				        // 15. 도루 시작시 추가거리
        R_AddRatio_CurvedMove,			    // 16.곡선진루할때 평균 x 보정 수치 ( 평균 x 값은 0.3 * 값) 
        R_AddStat_RunSense,             	// 17. 주루 센스
        R_AddStat_Steal_Judge_Delay,       	// 18. 도루 판단 딜레이
        R_AddStat_Steal_Return_Protage,     // 19. 리턴시 거리 비율
        R_AddStat_Steal_ReverseReturn_Delay,// 20. 준비동작 후 돌아가기시 딜레이
        R_AddStat_Steal_Return_Delay,       // 21. 기본 리턴시 딜레이
        R_AddStat_Steal_Accel_Length,       // 23. 도루 시작시 가속 거리
        R_AddStat_Steal_DelayTime,          // 24. 도루 판단 딜레이 (본루타)
        // 수비 속성
        B_ChaseAccelRate,		            // 9. 추격시 가속비율
        Max
    }
}
