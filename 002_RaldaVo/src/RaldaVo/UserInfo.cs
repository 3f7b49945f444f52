/*
 * Describes a user by a string id and integer type, gender and age, stored in one-letter fields
 * behind named properties. As a UHAction it also carries an unserialized event time.
 */
using System;
using UnityEngine;

namespace RaldaVo {
    [Serializable]
    public class UserInfo : UHAction{
        public string i;	//userId
        public int t;		//userType
        public int g;		//gender
        public int a;		//age
        public string userId {
            get {
                return i;
            }
            set {
                this.i = value;
            }
        }
        public int userType {
            get {
                return t;
            }
            set {
                this.t = value;
            }
        }
        public int gender {
            get {
                return g;
            }
            set {
                this.g = value;
            }
        }
        public int age {
            get {
                return a;
            }
            set {
                this.a = value;
            }
        }

        /// <summary>
        /// Reads through the properties, so a user with id u1, type 2, gender 1 and age 30 prints
        /// [UserInfo] userId = u1 / userType = 2 / gender = 1 / age = 30.
        /// </summary>
        public override string ToString() {
            return string.Format("[UserInfo] userId = {0} / userType = {1} / gender = {2} / age = {3}",
                userId, userType, gender, age);
        }
    }
}
