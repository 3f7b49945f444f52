/*
 * Describes the device: brand, board, id, model and name as strings, the screen resolution as a
 * Size, a dpi value and an integer platform code. The public one-letter fields hold the data, and
 * the snake-case properties forward to them. Unlike several sibling models, this class has no
 * GetJsonObject, so only field-based serialization sees these keys.
 */
using System;

namespace RaldaVo {
    [Serializable]
    public class DevieceInfoModel : UHAction {
        public string c;        //brand_Name
        public string b;        //device_Board
        public string i;        //device_Id
        public string m;        //device_Model
        public string n;        //device_Name
        /// <summary>
        /// The resolution is a reference to a Size object and stays null until assigned. Nesting it
        /// keeps width and height under their own w and h keys.
        /// </summary>
        public Size s;          //device_Resolution
        public int d;           //device_Dpi
        public int o;           //device_Platform

        public string brand_Name {
            get {
                return c;
            }
            set {
                this.c = value;
            }
        }

        public string device_Board {
            get {
                return b;
            }
            set {
                this.b = value;
            }
        }

        public string device_Id {
            get {
                return i;
            }
            set {
                this.i = value;
            }
        }

        public string device_Model {
            get {
                return m;
            }
            set {
                this.m = value;
            }
        }

        public string device_Name {
            get {
                return n;
            }
            set {
                this.n = value;
            }
        }


        public Size device_Resolution {
            get {
                return s;
            }
            set {
                this.s = value;
            }
        }

        public int device_Dpi {
            get {
                return d;
            }
            set {
                this.d = value;
            }
        }

        public int device_Platform {
            get {
                return o;
            }
            set {
                this.o = value;
            }
        }
    }
}
