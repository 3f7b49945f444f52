/*
 * Holds a phone code and a phone number as strings behind named properties. It is not a UHAction
 * and has no JSON writer of its own.
 */
using System;
using UnityEngine;

namespace RaldaVo {
    [Serializable]
    public class TelephoneInfo {
        public string c;    //phone_Code
        public string t;   //phone_Number

        public string phone_Code {
            get {
                return c;
            }
            set {
                this.c = value;
            }
        }

        public string phone_Number {
            get {
                return t;
            }
            set {
                this.t = value;
            }
        }
    }
}
