/*
 * Stores an integer rectangle as left, top, width and height and writes it as JSON under the keys
 * l, t, w and h.
 */
using System;
using UnityEngine;

namespace RaldaVo {
    [Serializable]
    public class UHRect {
        public int l;   //left
        public int t;   //top
        public int w;   //width
        public int h;   //height

        public UHRect() { }

        public UHRect(int x, int y, int w, int h) {
            this.l = x;
            this.t = y;
            this.w = w;
            this.h = h;
        }

        /// <summary>
        /// Casting to int truncates toward zero. A Rect with x 12.7 and width 99.9 becomes l 12 and
        /// w 99, and an x of -3.9 becomes -3.
        /// </summary>
        public UHRect(Rect r) {
            this.l = (int)r.x;
            this.t = (int)r.y;
            this.w = (int)r.width;
            this.h = (int)r.height;
        }

        public JSONObject GetJsonObject() {
            JSONObject jsonObject = new JSONObject(JSONObject.Type.OBJECT);

            jsonObject.AddField("l", l);
            jsonObject.AddField("t", t);
            jsonObject.AddField("w", w);
            jsonObject.AddField("h", h);
            return jsonObject;
        }

        public override string ToString() {
            return string.Format("[UHRect: l = {0}, t = {1}, w = {2}, h = {3}]", l, t, w, h);
        }
    }
}
