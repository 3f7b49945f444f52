using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ClientCommon;
using UDT;
using AssetBundles;
using static Base.SQLManager;

namespace League
{
    #region Team Report Card Data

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

    #endregion



}
