/*
 * Season phases listed in sequence: the pennant race and its result, post-season rounds C to S,
 * then the series result, season result and season end.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ClientCommon;

namespace LeagueSeason
{
    public enum SeriesType
    {
        None,
        PennantRace,
        PennantResult,
        PostSeason_C,
        PostSeason_B,
        PostSeason_A,
        PostSeason_S,
        SeriesResult,
        SeasonResult,
        SeasonEnd,
    }
}
