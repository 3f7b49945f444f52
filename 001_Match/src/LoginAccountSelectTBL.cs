/*
 * Loads the login account button table into a dictionary keyed by TID, one row per button. GetData
 * returns the button's name string TID and its two flags, which come from 0/1 columns. Initialize
 * must run before GetData; Destroy empties the table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LoginAccountSelectData
{
    public int TID;
    public int buttonName;          // 버튼 이름 스트링 TID (UIUtil.SetText)
    public bool isActive;           // 버튼 표시
    public bool isAlertActive;      // 선택 시 알림
}

// 로그인 계정 선택 버튼 TBL (1 FaceBook, 2 Naver, 3 Google, 4 Guest)
// Row: TID,buttonNameStringTID,isActive(0/1),isAlertActive(0/1)
//==================================================================================================
public class LoginAccountSelectTBL : Singleton<LoginAccountSelectTBL>, ITable
{
    /// <summary>
    /// There is only a dictionary, so there is no ordered list of the buttons.
    /// </summary>
    private Dictionary<int, LoginAccountSelectData> dicData;

    public LoginAccountSelectTBL()
    {
        dicData = new Dictionary<int, LoginAccountSelectData>();
    }

    override public string ToString()
    {
        return string.Format("LoginAccountSelectTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "LoginAccountSelect");
    }

    public void Destroy()
    {
        dicData.Clear();
    }

    private bool LoadData(string path, string file)
    {
        TableReader reader = new TableReader();

        // If the file cannot be opened, the load stops and the table stays empty.
        if (false == reader.Open(path, file, false))
        {
            return false;
        }

        string[] buffer;

        while (reader.ReadLine(out buffer))
        {
            LoginAccountSelectData data = new LoginAccountSelectData();

            int i = 0;

            // Each row needs at least four columns; a shorter row makes buffer indexing throw.
            data.TID = int.Parse(buffer[i++]);
            data.buttonName = int.Parse(buffer[i++]);
            // Only a value of exactly 1 means true: 0 and 2 both give false.
            data.isActive = int.Parse(buffer[i++]) == 1;
            data.isAlertActive = int.Parse(buffer[i++]) == 1;

            // A repeated TID makes Dictionary.Add throw, and no row after it is read.
            dicData.Add(data.TID, data);
        }

        reader.Close();

        return true;
    }

    static public LoginAccountSelectData GetData(int TID)
    {
        LoginAccountSelectData data = null;

        // A missing TID logs an error and returns null; after Destroy every lookup takes this
        // path.
        if (false == Inst.dicData.TryGetValue(TID, out data))
        {
            Debug.LogErrorFormat("[TBL] {0} : TID({1}) is not exists!", Inst.ToString(), TID);
        }

        return data;
    }
}
