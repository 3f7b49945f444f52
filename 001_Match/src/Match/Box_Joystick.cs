using Cysharp.Text;
using DG.Tweening;
using InGameCamera;
using Match;
using UDT;
using UnityEngine;
using UnityEngine.UI;

namespace Match
{
    public enum BuntType
    {
        Left,
        Right,
    }

    public enum PitchRelease
    {
        Fail = 0,
        Normal,
        Good,
        Perfect,
        Feint,
        Max,
    }

    public enum HitResult
    {
        None = 0,
        Strike,                     // 스트라이크
        Ball,                       // 볼
        HitByPitch,                 // 몸에 맞는 볼
        Balls,                      // 포볼
        StrikeOut,                  // 스트라이크 아웃        
        FlyOut,                     // 플라이아웃
        BuntOut,                    // 번트 아웃
        SacrificeFly,               // 희생플라이
        SacrificeBunt,              // 희생번트
        GroundBall,                 // 땅볼 아웃
        GroundDouble,               // 병살타
        Homerun = 12,               // 홈런
        Foul = 13,                  // 파울
    }

    public enum TurnResult
    {
        Strike = 0,         // 스트라이크 - Hit: NONE, \ STRIKE
        StrikeOut,          // 삼진 - Hit: STRIKEOUT
        Out,                // 아웃 - Hit: FLYOUT, GROUNDOUT, BUNTOUT, SF, SB, GDP
        Safe,               // 주자가 베이스에 안착 (ex. 무사 1루일 때 1루 주자만 도루였다")
        Foul,               // 파울
        Ball,               // 볼 - Hit: NONE
        BaseOnBalls,        // 포볼 - Hit: WALK
        HitByPitch,         // 몸에 맞는 볼 - Hit(0에 갯수 상관X)
        GroundRuleDouble,   // 그라운드 룰 더블      
        IntentionalWalk,    // 고의 사구    
        SoloHomerun,         // 1점 홈런    
        TwoRunHomerun,      // 2점 홈런
        ThreeRunHomerun,    // 3점 홈런
        Grandslam,          //4점 홈런
        NicePlay,           // 호수비

        Max,
    }
}

namespace Match
{
    public enum GameStateType
    {
        None = 0,
        StartWait,
        Wait,
        MatchInfo,
        StadiumInfo,
        CasterInfo,
        WeatherInfo,
        PreviousInfo,
        DefenseLineupInfo,
        PitcherAdmission,
        AttackLineupInfo,
        MissionGamePlayInfo,
        HighlightAwayLineup,
        HighlightAwayPitcher,
        HighlightHomeLineup,
        HighlightHomePitcher,
        BatterAdmission,
        Ready2Hit,               // 마운드 위,아래로 상하운동(피칭 준비)
        ThrowRelease,            // 컨트롤 게이지 사용하지 않고 즉시 던짐
        ThrowWait,
        ThrowStart,
        Throw,                  // 던지기 시작
        Hit,                    // 타격 시작
        ThrowEnd,               // 타격 종료 - 아웃 or 세이프
        ThrowWildPitch,
        Hold,
        Control,

        ControlEnd,

        TurnEnd,                // 타석 종료
        HomeRun,                // 홈런
        Score,                  // 득점
        ChangeInning,           // 공수교대
        ChangeInningEnd,        // 공수교대 끝
        ChangePlayer,           // 선수교체

        Pause,
        GameEnd,
        GameExit,
        Max,
    }
}
