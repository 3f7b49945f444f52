/*
 * Maps each SoundGroupType to a group TID read from two-column lines. AddData keeps only the first
 * value for a type and rejects later duplicates, which LoadData logs before moving on. GetData
 * returns the stored TID, or logs an error and returns 0 when the type was never loaded.
 */
using UnityEngine;
using System.Collections.Generic;

// 사운드그룹 TBL
//==================================================================================================
public class SoundGroupTBL : Singleton<SoundGroupTBL>, ITable
{
    private Dictionary<SoundGroupType, int> dicData;

    //------------------------------------------------------------------------------------------
    //생성자, 소멸자
    public SoundGroupTBL()
    {
        dicData = new Dictionary<SoundGroupType, int>();

    }

    //------------------------------------------------------------------------------------------
    //기능 함수
    //------------------------------------------------------------------------------------------
    public override string ToString() { return string.Format("SoundGroupTBL({0})", dicData.Count); }

    public bool Initialize()
    {
        return (LoadData("TBL", "SoundGroup"));
    }

    public void Destroy()
    {
        dicData.Clear();
    }

    //------------------------------------------------------------------------------------------
    //파일로 부터 데이터 읽기
    private bool LoadData(string path, string file)
    {
        TableReader tr = new TableReader();
        if (!tr.Open(path, file)) { return false; }

        string[] buffer;
        while (tr.ReadLine(out buffer))
        {
            int index = 0;

            // Column one is the type code and column two the group TID. Any further columns are
            // ignored.
            int _key = int.Parse(buffer[index++]);
            int _value = int.Parse(buffer[index++]);

            if ( AddData((SoundGroupType)_key, _value) == false )
            {
                Debug.LogErrorFormat("[TBL] {0} : data({1}) add failed!", ToString(), (SoundGroupType)_key);
            }
        }
        tr.Close();

        return true;
    }

    // 체크하여 추가
    private bool AddData(SoundGroupType type, int value)
    {
        // The first line for a type wins, and a duplicate does not overwrite it.
        if (dicData.ContainsKey(type))
        {
            return false;
        }
        dicData.Add(type, value);
        return true;
    }

    // 기존 코드와 통일성을 위해 static 으로 정의

    //------------------------------------------------------------------------------------------
    public static int GetData(SoundGroupType type)
    {
        int groupTID = 0;
        if (Inst.dicData.TryGetValue(type, out groupTID) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : type({1}) is not exists!", Inst.ToString(), type);
        }
        // Stays 0 when the type is absent, which is the same value a stored TID of 0 would give.
        return groupTID;
    }

}
