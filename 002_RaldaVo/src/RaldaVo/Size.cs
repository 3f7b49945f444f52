/*
 * Holds an integer width and height and writes them as a JSON object with keys w and h, for
 * example {"w": 1080, "h": 1920}.
 */
using System;

namespace RaldaVo {
    [Serializable]
    public class Size {
        public int w;   //width
        public int h;   //height

        public Size() { }

        public Size(int w, int h) {
            this.w = w;
            this.h = h;
        }

        public JSONObject GetJsonObject() {
            JSONObject jsonObject = new JSONObject(JSONObject.Type.OBJECT);

            jsonObject.AddField("w", w);
            jsonObject.AddField("h", h);

            return jsonObject;
        }
    }
}
