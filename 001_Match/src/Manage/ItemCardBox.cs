/*
 * Declares a generic predicate delegate: given a T, it returns a bool.
 */
using UDT;
using UnityEngine;
using UnityEngine.UI;
using ClientCommon;
using DG.Tweening;
using Base;
using UnityEngine.Events;

namespace Manage
{
    public delegate bool Filtering<T>(T t);
}
