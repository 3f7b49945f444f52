/*
 * Describes one on-screen object by a type string, an id string, its bounding rectangle and the
 * size of its inner content. It serializes to JSON with the rectangle and the size as nested
 * sub-objects. Both start as zero-filled instances, so a fresh object can be written without any
 * setup.
 */
using System;
using UnityEngine;

namespace RaldaVo {
    [Serializable]
    public class ObjectInfo {
        public string t;    //objectType
        public string i;    //objectId
        public UHRect rect {
            get {
                return r;
            }
            set {
                r = value;
            }
        }

        public string objectType {
            get {
                return t;
            }
            set {
                this.t = value;
            }
        }

        public string objectId {
            get {
                return i;
            }
            set {
                this.i = value;
            }
        }
        public Size innerContentSize {
            get {
                return c;
            }
            set {
                this.c = value;
            }
        }
        public UHRect r = new UHRect(0, 0, 0, 0);    //rect
        public Size c = new Size(0, 0); //innerContentSize
        
        public ObjectInfo() { }

        public ObjectInfo(GameObject o, string sceneName = "") { }

        public void init() { }

        /// <summary>
        /// Setting rect or innerContentSize to null makes the r or c line throw, because each line
        /// calls GetJsonObject on that value.
        /// </summary>
        public JSONObject GetJsonObject() {
            JSONObject jsonObject = new JSONObject(JSONObject.Type.OBJECT);

            jsonObject.AddField("r", r.GetJsonObject());
            jsonObject.AddField("t", t);
            jsonObject.AddField("i", i);
            jsonObject.AddField("c", c.GetJsonObject());

            return jsonObject;
        }
    }
}
