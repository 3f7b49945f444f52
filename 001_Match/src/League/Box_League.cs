/*
 * Enums that track league creation, list the league data loading stages and name the league type.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ClientCommon;
using LitJson;
using UDT;
using static League.ScheduleUIItem;
using AssetBundles;
using League;

namespace League
{
    public enum CreateState
    {
        NotCreate,
        NowCreate,
        WasCreated,
    }

    /// <summary>
    /// The loading stages run from BaseInfo through Schedule to Complete, and Ending and Failed
    /// come after them.
    /// </summary>
    public enum LoadState
    {
        BaseInfo,
        TeamInfo,
        Record,
        Schedule,
        Complete,
        Ending,
        Failed,
    }
}

namespace League
{
    /// <summary>
    /// None is -1, so Normal takes the value 0.
    /// </summary>
    public enum LeagueType
    {
        None = -1,
        Normal, //정규리그
    }
}
