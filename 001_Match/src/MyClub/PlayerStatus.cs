using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

namespace MyClub
{
    public enum PlayerStatus
    {
        HeadCoach,          // 감독
        Skill,              // 특수 능력
        Equip,              // 소지품
        Training,           // 훈련
        Attribute,          // 속성
        Max,
    }
}
