/*
 * Stages of league-season progress, from None through Start, Ing, Result and End to EndToMain.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ClientCommon;
using LitJson;
using UDT;
using static Base.SQLManager;

namespace LeagueSeason
{
    public enum ProgressState
    {
        None,
        Start,
        Ing,
        Result,
        End,
        EndToMain,
    }
}
