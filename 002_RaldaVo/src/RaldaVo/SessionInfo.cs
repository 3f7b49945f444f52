/*
 * Describes a session: id, start time, OS version, locale, time zone offset and name, an uptime at
 * start, the device time, a running session count, network status and the timestamp of the latest
 * success. Data is held in short public fields, mostly one letter, with named properties
 * forwarding to them. No JSON writer is defined here, so only field-based serialization uses these
 * keys. The usings sit inside the namespace, which scopes them to it.
 */
namespace RaldaVo {
    using System;
    using UnityEngine;

    [Serializable]
    public class SessionInfo : UHAction{
        public string i;	//sessionId
        public long t;		//sessionStartTime
        public string v;	//osVersion
        public string l;	//locale
        /// <summary>
        /// The time zone offset is kept as a string, not a number, so its text form is whatever the
        /// caller sets.
        /// </summary>
        public string o;	//timeZoneOffset
        public string z;	//timeZoneName
        public long u;	//upTimeStart
        public long d;	//deviceTime
        public int c;		//sessionCount
        public int n;		//networkStatus
        /// <summary>
        /// lt is the only two-letter key, since the shorter l is already taken by locale.
        /// </summary>
        public long lt; //latestSuccessTimestamp

        public string session_Id {
            get {
                return i;
            }
            set {
                i = value;
            }
        }
        public long session_Start_Time {
            get {
                return this.t;
            }
            set {
                this.t = value;
            }
        }
        public string osVersion {
            get {
                return this.v;
            }
            set {
                this.v = value;
            }
        }
        public string locale {
            get {
                return this.l;
            }
            set {
                this.l = value;
            }
        }
        public string timeZone_Offset {
            get {
                return this.o;
            }
            set {
                this.o = value;
            }
        }
        public string timeZone_Name {
            get {
                return this.z;
            }
            set {
                this.z = value;
            }
        }
        public long upTimeStart {
            get {
                return this.u;
            }
            set {
                this.u = value;
            }
        }
        public long deviceTime {
            get {
                return this.d;
            }
            set {
                this.d = value;
            }
        }
        public int sessionCount {
            get {
                return this.c;
            }
            set {
                this.c = value;
            }
        }
        public int networkStatus {
            get {
                return this.n;
            }
            set {
                this.n = value;
            }
        }
        public long latestSuccessTimestamp {
            get {
                return this.lt;
            }
            set {
                this.lt = value;
            }
        }
    }
}
