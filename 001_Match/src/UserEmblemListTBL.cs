/*
 * Loads the emblem table from TBL/UserEmblemList at Initialize and keeps each row twice: in a
 * dictionary for lookup by TID and in a list in file order. GetData looks up a TID and logs an
 * error when it is missing. GetDefaultTID and GetAITID scan the list for the first row with their
 * flag set, and the AI lookup falls back to the default one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Net
{
    public class UserEmblemListData
    {
        public int TID;                 // 엠블럼 TID
        public bool isDefault;          // 기본 지급 엠블럼
        public bool isAI;               // AI 팀 엠블럼
    }

    // 유저 엠블럼 TBL
    // Row: TID,isDefault(0/1),isAI(0/1)
    //==============================================================================================
    public class UserEmblemListTBL : Singleton<UserEmblemListTBL>, ITable
    {
        /// <summary>
        /// Both collections hold the same row objects. The list is what the first-match scans walk,
        /// so row order in the file decides which default or AI emblem is found.
        /// </summary>
        private Dictionary<int, UserEmblemListData> dicData;
        private List<UserEmblemListData> lstData;

        public UserEmblemListTBL()
        {
            dicData = new Dictionary<int, UserEmblemListData>();
            lstData = new List<UserEmblemListData>();
        }

        override public string ToString()
        {
            return string.Format("UserEmblemListTBL({0})", dicData.Count);
        }

        public bool Initialize() // database preprocess
        {
            return LoadData("TBL", "UserEmblemList");
        }

        public void Destroy()
        {
            dicData.Clear();
            lstData.Clear();
        }

        private bool LoadData(string path, string file)
        {
            TableReader reader = new TableReader();

            if (false == reader.Open(path, file, false))
            {
                return false;
            }

            string[] buffer;

            while (reader.ReadLine(out buffer))
            {
                UserEmblemListData data = new UserEmblemListData();

                int i = 0;

                data.TID = int.Parse(buffer[i++]);
                // Only the value 1 counts as true; any other number gives false, and a value that
                // is not a number makes int.Parse throw.
                data.isDefault = int.Parse(buffer[i++]) == 1;
                data.isAI = int.Parse(buffer[i++]) == 1;

                // Dictionary.Add throws on a TID that is already loaded, so each TID may appear
                // only once in the file.
                dicData.Add(data.TID, data);
                lstData.Add(data);
            }

            reader.Close();

            return true;
        }

        static public UserEmblemListData GetData(int TID)
        {
            UserEmblemListData data = null;

            // On a miss, data stays null, so the caller gets null after the error is logged.
            if (false == Inst.dicData.TryGetValue(TID, out data))
            {
                Debug.LogErrorFormat("[TBL] {0} : emblem({1}) is not exists!", Inst.ToString(), TID);
            }

            return data;
        }

        /// <summary> 기본 지급 엠블럼 TID (없으면 0) </summary>
        static public int GetDefaultTID()
        {
            foreach (UserEmblemListData data in Inst.lstData)
            {
                if (data.isDefault)
                {
                    return data.TID;
                }
            }

            return 0;
        }

        /// <summary> AI 팀 엠블럼 TID (첫 AI 엠블럼, 없으면 기본 엠블럼) </summary>
        static public int GetAITID()
        {
            foreach (UserEmblemListData data in Inst.lstData)
            {
                if (data.isAI)
                {
                    return data.TID;
                }
            }

            // With no AI row this returns the default TID, and it returns 0 when the table has
            // neither.
            return GetDefaultTID();
        }
    }
}
