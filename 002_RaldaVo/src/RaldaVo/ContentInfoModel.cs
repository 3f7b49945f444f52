/*
 * Records a content action as a pair of strings, the action and the content name, and turns it
 * into a two-key JSON object. The pair can be reached three ways: through the fields, the
 * properties or the Java-style get and set methods. All three share the same storage.
 */
using System;
using UnityEngine.UI;

namespace RaldaVo {
    [Serializable]
    public class ContentInfoModel {
        public string a;    //action
        public string o;    //content name

        public string action {
            set {
                this.a = value;
            }
            get {
                return a;
            }
        }
        public string contentName {
            set {
                this.o = value;
            }
            get {
                return o;
            }
        }

        public ContentInfoModel() { }

        public ContentInfoModel(string action, string contentName) {
            this.action = action;
            this.contentName = contentName;
        }

        public string getAction() {
            return action;
        }

        public void setAction(string action) {
            this.action = action;
        }

        public string getContentName() {
            return contentName;
        }

        public void setContentName(string contentName) {
            this.contentName = contentName;
        }

        /// <summary>
        /// Keys match the field names, so the output has the shape {"a": action, "o": contentName}.
        /// </summary>
        public JSONObject GetJsonObject() {
            JSONObject jsonObject = new JSONObject(JSONObject.Type.OBJECT);

            jsonObject.AddField("a", a);
            jsonObject.AddField("o", o);

            return jsonObject;
        }
    }
}
