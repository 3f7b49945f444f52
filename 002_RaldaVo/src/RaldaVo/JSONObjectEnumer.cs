/*
 * Walks a container JSONObject one child at a time for foreach-style use. position starts at -1;
 * MoveNext advances it and reports whether it is still below Count. Current returns the array
 * element at that index or, for an object, the value stored under keys[position].
 */
using System.Collections;
using System.Diagnostics;


namespace RaldaVo {
    public class JSONObjectEnumer : IEnumerator {
        public JSONObject _jobj;
        private int position = -1;

        public JSONObjectEnumer(JSONObject jsonObject) {
            Debug.Assert(jsonObject.isContainer);
            _jobj = jsonObject;
        }

        public bool MoveNext() {
            position++;
            return (position < _jobj.Count);
        }

        public void Reset() {
            position = -1;
        }

        object IEnumerator.Current {
            get {
                return Current;
            }
        }

        public JSONObject Current {
            get {
                if(_jobj.IsArray) {
                    return _jobj[position];
                } else {
                    string key = _jobj.keys[position];
                    return _jobj[key];
                }
            }
        } 
    }
}
