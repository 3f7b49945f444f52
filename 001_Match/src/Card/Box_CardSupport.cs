/*
 * Enums for card grades, from Rookie at 0 to Event at 5 with Max at 6, and for which side of a
 * selection is filled.
 */
using DG.Tweening;
using UDT;
using UnityEngine;
using UnityEngine.UI;
using ClientCommon;
using UnityEngine.Events;
using LitJson;

namespace Card
{
    public enum CardType
    {
        Rookie,
        Veteran,
        Elite,
        Star,
        Legend,
        Event,
        Max,
    };

    public enum SelectType
    {
        None,
        Dest,
        Src,
    };
}
