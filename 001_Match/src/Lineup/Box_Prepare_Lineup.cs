/*
 * Enums and a delegate for the lineup screen: tabs, card selection slots, sort and graph keys,
 * position filters and head-to-head record fields.
 */
using DG.Tweening;
using UDT;
using ClientCommon;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using LitJson;

namespace Lineup
{
    public enum MainTab
    {
        Batter,
        Pitcher,
    }

    /// <summary>
    /// None is -1, so Graph is 0 and Inventory is 2.
    /// </summary>
    public enum SubTab
    {
        None = -1,
        Graph,
        Storage,    // 저장소
        Inventory,  // 보관함
    }

    public enum CardSelect
    {
        Main,
        Sub,
        Normal,
        Max,
    }

    public enum PlayerSort
    {
        Overall,
        Stat_1,
        Stat_2,
        Stat_3,
        Stat_4,
        Max,
    }

    public enum GraphType
    {
        Overall,
        Stat_1,
        Stat_2,
        Stat_3,
        Stat_4,
        Max,
    }

    public enum BatterFilter
    {
        All,
        C, FB, SB, TB, SS, LF, CF, RF, DH,
        Max,
    }

    public enum PitcherFilter
    {
        All,
        SP, RP, CP,
        Max,
    }

    /// <summary>
    /// Puts pitcher codes and then batter codes after None, so SP is 1, DH is 12 and Max is 13.
    /// Unlike the batter and pitcher filters, it has no All member.
    /// </summary>
    public enum InvenFilter
    {
        None,
        SP, RP, CP,
        C, FB, SB, TB, SS, LF, CF, RF, DH,
        Max,
    }

    public enum SelectedFilter
    {
        Able,
        Max,
    }

    public enum MyClubVersusRec
    {
        RankPoint,
        Win,
        Lose,
        Draw,
        WinRate,
        MaxWinningStreak,
        PrevSeasonRank,     // 지난시즌 랭킹
        Max,
    }

    /// <summary>
    /// Takes one Roster plus the source uid and roster type and the destination uid and roster
    /// type.
    /// </summary>
    public delegate void OnChangePlayer(Roster roster, int srcUID, RosterType srcRoster, int dstUID, RosterType dstRoster);

}
