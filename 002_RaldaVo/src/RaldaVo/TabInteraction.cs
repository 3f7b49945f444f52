/*
 * Records a tap with its point, a mapping id, a list item number, and the id and description of
 * the tapped object, and writes them as short-key JSON.
 */
using System;
using UnityEngine;

namespace RaldaVo {
    [Serializable]
    public class TabInteraction : UHAction{
        public int[] p;    //position
        /// <summary>
        /// The mapping id and the list item number are plain ints, so an unset value is written as
        /// 0.
        /// </summary>
        public int m;    //mappingId
        public int i;    //listItemNum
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

        public int mappingId {
            get {
                return m;
            }
            set {
                this.m = value;
            }
        }
        

        public int listItemNum {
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
        /// The point array must hold at least two entries, and only p[0] and p[1] go out, as a
        /// two-element array. So {300, 640, 5} is written as [300, 640], and a null or one-element
        /// array throws.
        /// </summary>
        public JSONObject GetJsonObject() {
            JSONObject jsonObject_ArrayPoint = new JSONObject(JSONObject.Type.ARRAY);

            jsonObject_ArrayPoint.Add(p[0]);
            jsonObject_ArrayPoint.Add(p[1]);
            
            JSONObject jsonObject = new JSONObject(JSONObject.Type.OBJECT);

            jsonObject.AddField("p", jsonObject_ArrayPoint);

            jsonObject.AddField("m", m);
            jsonObject.AddField("i", i);

            jsonObject.AddField("o", o);
            jsonObject.AddField("d", d);

            return jsonObject;
        }
    }
}
