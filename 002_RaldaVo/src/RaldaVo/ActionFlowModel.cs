/*
 * Holds one entry of an action flow: an integer type, a long uptime and an optional JSONObject
 * message. Field-based serialization sees the one-letter public fields, and the named properties
 * only read and write them. The two-argument constructor leaves message null.
 */
using System;

namespace RaldaVo {
    [Serializable]
    public class ActionFlowModel {
        public int t;	//type
        public long u;	//uptime
        public JSONObject m;	//message
        public int type {
            get {
                return t;
            }
            set {
                this.t = value;
            }
        }
        public long uptime {
            get {
                return u;
            }
            set {
                this.u = value;
            }
        }
        public JSONObject message {
            get {
                return m;
            }
            set {
                this.m = value;
            }
        }

        public ActionFlowModel() { }

        public ActionFlowModel(int type, long uptime) {
            this.type = type;
            this.uptime = uptime;
        }

        public ActionFlowModel(int type, long uptime, JSONObject data) {
            this.type = type;
            this.uptime = uptime;
            this.message = data;
        }
    }
}
