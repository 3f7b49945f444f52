/*
 * Carries the identifying details of the host app and of the SDK: an API key, plus a numeric code
 * and a display name for each version. Values sit in one-letter public fields, which become the
 * serialized keys, while the longer-named properties simply forward to them.
 */
using System;
using UnityEngine;

namespace RaldaVo {
    [Serializable]
    public class AppInfo {
        /// <summary>
        /// The API key is stored exactly as given; nothing here checks its form.
        /// </summary>
        public string a;	//api_key
        public int c;		//app_version_code
        public string n;	//app_version_name
        public int s;		//sdk_version_code
        public string v;	//sdk_version_name

        public string api_key {
            get {
                return this.a;
            }
            set {
                this.a = value;
            }
        }
        public int app_version_code {
            get {
                return this.c;
            }
            set {
                this.c = value;
            }
        }
        public string app_version_name {
            get {
                return this.n;
            }
            set {
                this.n = value;
            }
        }
        public int sdk_version_code {
            get {
                return this.s;
            }
            set {
                this.s = value;
            }
        }
        public string sdk_version_name {
            get {
                return this.v;
            }
            set {
                this.v = value;
            }
        }
    }
}
