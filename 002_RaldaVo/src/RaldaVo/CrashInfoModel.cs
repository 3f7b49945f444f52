/*
 * Captures a crash report along with the device state at that moment: battery level and charging,
 * the exception message, type and stack trace, a rooting flag, network status, process, and free
 * and total disk and memory. Each value lives in a short public field wrapped by a named property.
 * GetJsonObject copies all twelve fields into one flat JSON object under the same short keys.
 * Adding a field therefore means adding both the field and its AddField line. As a UHAction it
 * also carries mEventTime, which is left out of serialization.
 */
using System;

namespace RaldaVo {
    [Serializable]
    public class CrashInfoModel : UHAction {
        /// <summary>
        /// Battery is a long and charging is a separate bool, so the level and the charge state are
        /// recorded independently.
        /// </summary>
        public long b;  //battery
        public bool c;  //charging
        public string m;  //message
        public string t;  //exceptionType
        public string s;  //stackTrace
        public bool j;  //rooting
        public int n;  //networkStatus
        public int p;  //process
        public long fd;  //freeDisk
        public long td;  //totalDisk
        public long fm;  //freeMemory
        public long tm;  //totalMemory

        public long battery {
            get {
                return b;
            }
            set {
                this.b = value;
            }
        }
        public bool charging {
            get {
                return c;
            }
            set {
                this.c = value;
            }
        }
        public string crashMessage {
            get {
                return m;
            }
            set {
                this.m = value;
            }
        }
        public string ExceptionType {
            get {
                return t;
            }
            set {
                this.t = value;
            }
        }
        public string stackTrace {
            get {
                return s;
            }
            set {
                this.s = value;
            }
        }
        public bool rooting {
            get {
                return j;
            }
            set {
                this.j = value;
            }
        }
        public int networkStatus {
            get {
                return n;
            }
            set {
                this.n = value;
            }
        }
        public int process {
            get {
                return p;
            }
            set {
                this.p = value;
            }
        }
        public long freeDisk {
            get {
                return fd;
            }
            set {
                this.fd = value;
            }
        }
        public long totalDisk {
            get {
                return td;
            }
            set {
                this.td = value;
            }
        }
        public long freeMemory {
            get {
                return fm;
            }
            set {
                this.fm = value;
            }
        }
        public long totalMemory {
            get {
                return tm;
            }
            set {
                this.tm = value;
            }
        }

        /// <summary>
        /// Keys are written in declaration order, one AddField per field, so the output always has
        /// exactly these twelve keys whatever their values.
        /// </summary>
        public JSONObject GetJsonObject() {
            JSONObject jsonObject = new JSONObject(JSONObject.Type.OBJECT);

            jsonObject.AddField("b", b);
            jsonObject.AddField("c", c);
            jsonObject.AddField("m", m);
            jsonObject.AddField("t", t);
            jsonObject.AddField("s", s);
            jsonObject.AddField("j", j);
            jsonObject.AddField("n", n);
            jsonObject.AddField("p", p);
            jsonObject.AddField("fd", fd);
            jsonObject.AddField("td", td);
            jsonObject.AddField("fm", fm);
            jsonObject.AddField("tm", tm);

            return jsonObject;
        }

        /// <summary>
        /// An auto-property has no public backing field, so Unity field serialization skips it, and
        /// GetJsonObject never writes it. An uptime set here stays only in memory.
        /// </summary>
        public long uptime { get; set; }
    }
}
