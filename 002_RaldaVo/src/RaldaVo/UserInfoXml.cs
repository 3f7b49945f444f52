/*
 * Defines XML-serialized records whose fields become short attributes: user id, type, gender and
 * age as i, t, g and a, and a session count as sc.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;

namespace RaldaVo
{
    public class UserInfoXml
    {
        [XmlAttribute("i")]
        public string userId = "";
        [XmlAttribute("t")]
        public int userType = 0;
        [XmlAttribute("g")]
        public int gender = 0;
        [XmlAttribute("a")]
        public int age = 0;
    }

    public class SessionCountXml
    {
        [XmlAttribute("sc")]
        public int sessionCount;
    }
}
