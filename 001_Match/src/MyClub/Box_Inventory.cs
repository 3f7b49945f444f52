/*
 * Declares team equipment types and a contract for equipment slots, mail and inventory tab enums,
 * mastery categories and effects, and, under Coffee.UIExtensions, image effect enums plus
 * IParameterTexture.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using ClientCommon;
using UDT;

namespace MyClub
{
    public enum EquipType
    {
        None = 0,
        Uniform,
        Patch,
    }

    /// <summary>
    /// An equipment slot exposes its EquipType, the uID it holds and a validity flag. It is filled
    /// by SetItem with a uID and emptied by Clear.
    /// </summary>
    public interface ITeamEquipment
    {
        EquipType type { get; }
        int uID { get; }
        bool isVaild { get; }
        void SetItem(int uID);
        void Clear();
    }
}

namespace MailInvenBox
{
    public enum MainTab
    {
        Mail,
        Inven,
    }

    public enum InvenTab
    {
        All,
        MyClub,
        League,
        Common,
    }
}

namespace Mastery
{
    /// <summary>
    /// None is 0 and Max is 5.
    /// </summary>
    public enum Type
    {
        None = 0,
        MyClub,
        Challenge,
        League,
        Roleplaying,
        Max, 
    };

    /// <summary>
    /// None is 0, AdviceOfVeteran is 6 and Max is 7.
    /// </summary>
    public enum EffectType
    {
        None = 0,
        AdviceOfScouter,
        AdviceOfInstructor,
        MasterOfNegotiation,
        TaxSaving,
        ShowMeTheMoney,
        AdviceOfVeteran,
        Max,
    }
}

namespace Coffee.UIExtensions
{
    public enum EffectMode
    {
        None,
        Grayscale,
        Sepia,
        Nega,
        Pixel,
    }

    public enum ColorMode
    {
        Multiply,
        Fill,
        Add,
        Subtract,
    }

    public enum BlurMode
    {
        None,
        FastBlur,
        MediumBlur,
        DetailBlur,
    }

    public enum ShadowStyle
    {
        None,
        Shadow,
        Outline,
        Outline8,
        Shadow3,
    }

    public enum EffectArea
    {
        RectTransform,
        Fit,
        Character,
    }

    /// <summary>
    /// Pairs a settable parameterIndex with a read-only ParameterTexture.
    /// </summary>
    public interface IParameterTexture
    {
        int parameterIndex { get; set; }
        ParameterTexture ptex { get; }
    }
}
