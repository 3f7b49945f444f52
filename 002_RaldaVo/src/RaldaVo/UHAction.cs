/*
 * Base for tracked models, carrying an event time excluded from serialization.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RaldaVo {
    [Serializable]
    public class UHAction {
        [NonSerialized]
        public long mEventTime;
    }
}
