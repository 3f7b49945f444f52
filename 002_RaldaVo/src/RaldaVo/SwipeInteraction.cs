/*
 * Records a swipe: start and end points as int arrays, an integer direction, and the id and
 * description of the touched object. Its writer produces short-key JSON.
 */
using System;
using UnityEngine;

namespace RaldaVo {
    [Serializable]
    public class SwipeInteraction : UHAction{
        public int[] p;   //position
        public int[] t;   //position2
        /// <summary>
        /// The direction is stored as a plain int; nothing here limits its range.
        /// </summary>
        public int i;   //direction
        public string o;   //objectId
        public string d;   //objectDescription

        public int[] position {
            get {
                return p;
            }
            set {
                this.p = value;
            }
        }
        public int[] position2 {
            get {
                return t;
            }
            set {
                this.t = value;
            }
        }
        public int direction {
            get {
                return i;
            }
            set {
                this.i = value;
            }
        }
        public string objectId {
            get {
                return o;
            }
            set {
                this.o = value;
            }
        }
        public string objectDescription {
            get {
                return d;
            }
            set {
                this.d = value;
            }
        }

        /// <summary>
        /// Only the first two entries of each point array are written, as [x, y], and any extra
        /// entries are dropped. A null array, or one shorter than two, throws. For example, p =
        /// {10, 20} and t = {110, 20} produce p [10, 20] and t [110, 20].
        /// </summary>
        public JSONObject GetJsonObject() {
            JSONObject jsonObject_ArrayPoint = new JSONObject(JSONObject.Type.ARRAY);

            jsonObject_ArrayPoint.Add(p[0]);
            jsonObject_ArrayPoint.Add(p[1]);

            JSONObject jsonObject_ArrayPoint2 = new JSONObject(JSONObject.Type.ARRAY);

            jsonObject_ArrayPoint2.Add(t[0]);
            jsonObject_ArrayPoint2.Add(t[1]);

            JSONObject jsonObject = new JSONObject(JSONObject.Type.OBJECT);

            jsonObject.AddField("p", jsonObject_ArrayPoint);
            jsonObject.AddField("t", jsonObject_ArrayPoint2);
            jsonObject.AddField("i", i);
            jsonObject.AddField("o", o);
            jsonObject.AddField("d", d);

            return jsonObject;
        }
    }
}
