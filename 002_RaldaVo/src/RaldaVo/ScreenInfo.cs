/*
 * Describes one screen: activity and fragment names, orientation, screen type, a size and the
 * objects visible on it, and renders all of that as one JSON object. Each object is serialized
 * through ObjectInfo.GetJsonObject into a nested array. The location and screenId fields are
 * marked NonSerialized and GetJsonObject ignores them, so they stay local to the running app.
 */
using System;

namespace RaldaVo {
    [Serializable]
    public class ScreenInfo : UHAction {
        public string a;
        public string f;
        public int r;
        public int t;
        public Size p;
        public ObjectInfo[] o;
        [NonSerialized]
        public Size location;
        [NonSerialized]
        public string screenId;

        public string activityName {
            get {
                return a;
            }
            set {
                this.a = value;
            }
        }
        public string fragmentName {
            get {
                return f;
            }
            set {
                this.f = value;
            }
        }
        public int orientation {
            get {
                return r;
            }
            set {
                this.r = value;
            }
        }
        public int screenType {
            get {
                return t;
            }
            set {
                this.t = value;
            }
        }
        public Size size {
            get {
                return p;
            }
            set {
                this.p = value;
            }
        }
        public ObjectInfo[] objectInfos {
            get {
                return o;
            }
            set {
                this.o = value;
            }
        }

        public JSONObject GetJsonObject() {
            JSONObject jsonObjects_All = new JSONObject(JSONObject.Type.ARRAY);
            
            // A null or empty objectInfos still yields an empty array, so the o key is always
            // present. A null element inside the array would throw.
            if(objectInfos != null && objectInfos.Length != 0) {
                for(int i = 0; i < objectInfos.Length; i++) {
                    jsonObjects_All.Add(objectInfos[i].GetJsonObject());
                }
            }

            JSONObject jsonObject = new JSONObject(JSONObject.Type.OBJECT);

            jsonObject.AddField("a", a);
            jsonObject.AddField("f", f);
            jsonObject.AddField("r", r);
            jsonObject.AddField("t", t);
            // p must be set before this call; unlike the fields of ObjectInfo, it starts null.
            jsonObject.AddField("p", p.GetJsonObject());
            jsonObject.AddField("o", jsonObjects_All);

            return jsonObject;
        }
    }
}
