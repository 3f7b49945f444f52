/*
 * Enums that name shader float properties, shader property kinds, shader textures and strike-zone
 * cells. Each enum starts at 0 and ends in total, whose value is its member count: 20 float names,
 * 3 property kinds, 7 textures and 14 zone values including none.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Coffee.UIExtensions;

public enum shaderFloatValue
{
    _Cutoff = 0
    , _Transparent
    , _NMScale
    , _NMScale2
    , _NMScale3
    , _Metallic
    , _Glossiness
    , _Glossiness2
    , _Glossiness3
    , _Glossiness4
    , _VarCont1
    , _VarCont2
    , _VarCont3
    , _VarCont4
    , _VarCont5
    , _VarCont6
    , _VarCont7
    , _VarCont8
    , backnumber_01
    , backnumber_00
    , total
};

public enum shaderProperty
{
    texture = 0
    , color
    , value
    , total
};

public enum shaderTexture
{
    _MainTex = 0
    , _NMGTex
    , _SubTex
    , _NMGSub1
    , _SubTex2
    , _NMGSub2
    , _VarMask
    , total
}

/// <summary>
/// none is 0. The nine in-zone cells run from 1 to 9 row by row, starting at top_left and ending at
/// bottom_right. The four out_ corners take 10 to 13.
/// </summary>
public enum strikezoneArea
{
    none = 0
    , top_left
    , top_center
    , top_right
    , mid_left
    , mid_center
    , mid_right
    , bottom_left
    , bottom_center
    , bottom_right
    , out_top_left
    , out_top_right
    , out_bottom_left
    , out_bottom_right
    , total
}
