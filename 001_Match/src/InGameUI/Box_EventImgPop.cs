/*
 * Enums for in-game notices and announcements. Both have None at 0, so a field of either type that
 * is left at its default holds None.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ClientCommon;
using UnityEngine.Video;
using LitJson;
using Base;
using UDT;

namespace InGameUI
{
    public enum GameNotify
    {
        None,
        Skipable,
        Waiting,
        Inputing,
        MatchReady,
        ChangeAi,
        ChangeView,
        ChangeManual,
        AutoRunning,
        AutoDefense,
        ViewGame,
    };

    public enum GameAnnounce
    {
        None,
        PitcherStamina,
        Hold,
    };
}
