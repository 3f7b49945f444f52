/*
 * Enums for the friend box's main tabs and its received and sent request sub-tabs.
 */
using DG.Tweening;
using UDT;
using ClientCommon;
using UnityEngine;
using UnityEngine.UI;

namespace FriendBox
{
    public enum MainTab
    {
        Friend,
        Request,
        Search,
    }

    public enum ReqSubTab
    {
        Recv,
        Send,
    }
}
