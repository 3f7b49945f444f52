/*
 * Loads the skin table from TBL/UserSkinList at Initialize and keeps each row in a TID dictionary
 * and in a file-order list. Each row has eleven fixed columns followed by one image name per
 * SkinType, in SkinType order. GetData looks up a TID and logs an error when it is missing; the
 * default lookups take the first row flagged as default.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UserSkinListData
{
    public int TID;                 // 스킨 TID (0 : 기본 스킨)
    public int skinKindTID;         // 스킨 종류 (필터)
    public int orderNo;             // 정렬 순서
    public bool isDefault;          // 기본 스킨
    public bool isOnDisplay;        // 미보유시에도 목록에 표시
    public int shopLinkTID;         // 상점 연결 (0 : 없음)
    public int nameStringTID;       // 스킨 이름 스트링 TID
    public string bundelName;       // 스킨 번들 (Skin/Base|Additional/<bundelName>)
    public string iconRescName;     // 아이콘 (ItemIcon)
    public string userInfoResc;     // 유저 정보 스킨 이미지
    public string previewResc;      // 미리보기 이미지
    public string[] resources;      // SkinType 별 이미지

    /// <summary>
    /// The name is looked up in the string table on every read rather than held in a field.
    /// </summary>
    public string skinName { get { return StringTBL.GetString(nameStringTID); } }

    /// <summary> SkinType 의 이미지 이름 </summary>
    public string GetResource(int type)
    {
        // A type below 0 or past the end of the loaded array, or a row with no array, gives null
        // rather than an exception.
        if (resources == null || type < 0 || resources.Length <= type)
        {
            return null;
        }
        return resources[type];
    }
}

// 유저 스킨 TBL
// Row: TID,skinKindTID,orderNo,isDefault(0/1),isOnDisplay(0/1),shopLinkTID,nameStringTID,bundelName,iconRescName,
//      userInfoResc,previewResc,resource x SkinType.Max (SkinType order)
//==================================================================================================
public class UserSkinListTBL : Singleton<UserSkinListTBL>, ITable
{
    private Dictionary<int, UserSkinListData> dicData;
    private List<UserSkinListData> lstData;

    public UserSkinListTBL()
    {
        dicData = new Dictionary<int, UserSkinListData>();
        lstData = new List<UserSkinListData>();
    }

    override public string ToString()
    {
        return string.Format("UserSkinListTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "UserSkinList");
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
            UserSkinListData data = new UserSkinListData();

            int i = 0;

            data.TID = int.Parse(buffer[i++]);
            data.skinKindTID = int.Parse(buffer[i++]);
            data.orderNo = int.Parse(buffer[i++]);
            // Only 1 counts as true, here and for isOnDisplay; any other number gives false.
            data.isDefault = int.Parse(buffer[i++]) == 1;
            data.isOnDisplay = int.Parse(buffer[i++]) == 1;
            data.shopLinkTID = int.Parse(buffer[i++]);
            data.nameStringTID = int.Parse(buffer[i++]);
            data.bundelName = buffer[i++];
            data.iconRescName = buffer[i++];
            data.userInfoResc = buffer[i++];
            data.previewResc = buffer[i++];

            // The array length comes from SkinType.Max, so the number of image columns each row
            // must supply follows that enum: with a Max of 4, a row has 11 + 4 = 15 columns.
            data.resources = new string[(int)SkinType.Max];
            for (int type = 0; type < data.resources.Length; type++)
            {
                data.resources[type] = buffer[i++];
            }

            // Dictionary.Add throws on a TID that is already loaded, so each TID may appear only
            // once.
            dicData.Add(data.TID, data);
            lstData.Add(data);
        }

        reader.Close();

        return true;
    }

    static public UserSkinListData GetData(int TID)
    {
        UserSkinListData data = null;

        if (false == Inst.dicData.TryGetValue(TID, out data))
        {
            // On a miss, data stays null and is returned as null after the error is logged.
            Debug.LogErrorFormat("[TBL] {0} : skin({1}) is not exists!", Inst.ToString(), TID);
        }

        return data;
    }

    static public List<UserSkinListData> GetList()
    {
        // This returns the table's own list, not a copy, so a caller that changes it also changes
        // what GetDefaultData scans.
        return Inst.lstData;
    }

    /// <summary> 기본 스킨 (없으면 null) </summary>
    static public UserSkinListData GetDefaultData()
    {
        // The first default row in file order wins, and later default rows are never reached.
        foreach (UserSkinListData data in Inst.lstData)
        {
            if (data.isDefault)
            {
                return data;
            }
        }

        return null;
    }

    static public int GetDefaultTID()
    {
        UserSkinListData data = GetDefaultData();
        // With no default row this returns 0.
        return (data != null) ? data.TID : 0;
    }
}
