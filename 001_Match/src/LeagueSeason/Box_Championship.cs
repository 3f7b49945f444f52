/*
 * Declares a point-calculator contract for league seasons and the championship's state, mode, play
 * and scheduling types. IPosPointCalculator computes award points from the general IRecord and
 * overloads GetGamePlayPoint for BatterRecord and PitcherRecord. The Championship namespace has
 * its own MatchState and IScheduler, which are separate types from the LeagueSeason ones with the
 * same names.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ClientCommon;
using LitJson;

namespace LeagueSeason
{
    public interface IPosPointCalculator
    {
        int GetFielderAwardPoint(IRecord record);
        int GetStarterAwardPoint(IRecord record);
        int GetRelieferAwardPoint(IRecord record);
        int GetGamePlayPoint(BatterRecord record);
        int GetGamePlayPoint(PitcherRecord record);
    }
}

namespace Championship
{
    public enum ChampState
    {
        None,
        Wait,
        Preliminary,
        Final,
        Reward,
        End,
    }

    public enum MatchState
    {
        Wait,
        Playing,
        End,
    }

    public enum ModeType
    {
        None,
        MyClub,
        System,
    }

    /// <summary>
    /// This enum is internal, so it is visible only inside its assembly. ChampMode below is public
    /// and sets None to -1, so its Official is 0, the same as Offical here.
    /// </summary>
    internal enum ChampionshipType
    {
        Offical,
        Custom,
    }
}

namespace Championship
{
    public enum ChampMode
    {
        None = -1,
        Official,
        Custom,
    }

    public interface IScheduler
    {
        void MakeSchedule();
        void NextRound();
    }

    /// <summary>
    /// ReadyPlay is 0, so it is the default value.
    /// </summary>
    public enum PlayState
    {
        ReadyPlay = 0,
        SinglePlay,
        BlockPlay,
    }

    public enum DrawRecType
    {
        None,
        HR,
        HIT,
        SO,
        FIELD,
    }
};
