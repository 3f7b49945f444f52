/*
 * Enums for the alarm box: which buttons appear, which button was pressed, whether text carries an
 * icon, and the alarm's kind.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ClientCommon;

namespace AlarmBox
{
    public enum ButtonType
    {
        None,
        Ok,     //OK버튼만
        OkCancel, //OK, 취소 버튼 두개 다
    };

    public enum ButtonID
    {
        Ok,
        Cancel,
    };

    public enum TextType
    {
        OnlyText,
        IconText,
    };

    public enum AlarmType
    {
        None,
        Mission,
        Invite,
    }
}
