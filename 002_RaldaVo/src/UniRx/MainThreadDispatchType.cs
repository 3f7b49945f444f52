/*
 * Unity loop points used for main-thread dispatch. AfterUpdate is marked obsolete in favor of
 * LateUpdate.
 */
using System;
using UnityEngine;

namespace UniRx
{
    public enum MainThreadDispatchType
    {
        Update, FixedUpdate, EndOfFrame, GameObjectUpdate, LateUpdate,
        [Obsolete("Please migrate to LateUpdate")]
        AfterUpdate
    }
}
