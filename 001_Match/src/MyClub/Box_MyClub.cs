/*
 * State enums for creating and loading MyClub and its seasons, trade options and MVP point kinds.
 */
using DG.Tweening;
using UDT;
using ClientCommon;
using UnityEngine;
using LitJson;

namespace MyClub
{
    public enum LoadState
    {
        MyClubInfo,
        SeasonInfo,
        Complete,
    }

    public enum CreateState
    {
        NotCreate,
        NowCreate,
        WasCreated,
    }

    public enum SeasonCreateState
    {
        NotCreate,
        NowCreate,
        WasCreated,
    }

    /// <summary>
    /// Adds PlayInfo before the BaseInfo, TeamInfo, Record and Schedule stages and MatchInfo after
    /// them, then ends with Complete, Ending and Failed.
    /// </summary>
    public enum SeasonLoadState
    {
        PlayInfo,
        BaseInfo,
        TeamInfo,
        Record,
        Schedule,
        MatchInfo,
        Complete,
        Ending,
        Failed,
    }

    public enum RecruitTradeType
    {
        None = 0,
        Option_1,
        Option_2,
    }

    /// <summary>
    /// Has the same members in the same order as League.GameMvpPointType, so their values match by
    /// number. They are still distinct types, and converting between them needs an explicit cast.
    /// </summary>
    public enum GameMvpPointType
    {
        None,
        Win,        //승
        Save,       //세
        Hold,       //홀
        Out,        // 아웃점
        SO,         // 삼진 아웃 포인트
        Hit,        //안타
        _2B,        // 2루타
        _3B,        // 3루타
        HR,         // 홈런
        RBI,        // 타점 (타자)
        SB,         // 도루 (타자)
        Max
    };
}
