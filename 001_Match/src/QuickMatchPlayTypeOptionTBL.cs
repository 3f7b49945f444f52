/*
 * Loads play-type options keyed by option TID and turns the numeric rule code in the file into a
 * PlayRuleType as each row is read. GetData then returns one row per TID. The per-mode defaults in
 * QuickMatchDefaultOptionTBL point at these TIDs.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuickMatchPlayTypeOptionData
{
    public int tID;        // 옵션 TID
    public PlayRuleType playRuleType;        // 규칙 코드 (PlayTypeSettingTBL 과 같음 : 1,4,9 회전, 0 연장)
    public int playTypeString;        // string ID
}

// 퀵매치 경기 방식 옵션 TBL : tID, playRuleType, playTypeString
public class QuickMatchPlayTypeOptionTBL : Singleton<QuickMatchPlayTypeOptionTBL>, ITable
{
    /// <summary>
    /// Keyed by tID; a repeated tID in the file makes Dictionary.Add throw during loading.
    /// </summary>
    private Dictionary<int, QuickMatchPlayTypeOptionData> dicData;

    public QuickMatchPlayTypeOptionTBL()
    {
        dicData = new Dictionary<int, QuickMatchPlayTypeOptionData>();
    }

    public override string ToString() { return string.Format("QuickMatchPlayTypeOptionTBL({0})", dicData.Count); }

    public bool Initialize()
    {
        return (LoadData("TBL", "QuickMatchPlayTypeOption"));
    }

    public void Destroy()
    {
        dicData.Clear();
    }

    private bool LoadData(string path, string file)
    {
        TableReader tr = new TableReader();
        if (!tr.Open(path, file)) { return false; }

        int version;
        tr.ReadVersion(out version);

        string[] buffer;
        while (tr.ReadLine(out buffer))
        {
            QuickMatchPlayTypeOptionData data = new QuickMatchPlayTypeOptionData();

            int index = 0;
            data.tID = int.Parse(buffer[index++]);
            // The second column holds a raw rule code that is mapped before it is stored; for
            // example, a cell of "9" becomes Inning9 and a cell of "0" becomes TieBreaking.
            data.playRuleType = ConvertPlayType(int.Parse(buffer[index++]));
            data.playTypeString = int.Parse(buffer[index++]);

            dicData.Add(data.tID, data);
        }

        tr.Close();

        return true;
    }

    // PlayTypeSettingTBL.ConvertPlayType 과 같은 규칙 코드
    private static PlayRuleType ConvertPlayType(int type)
    {
        // Only 1, 4, 9 and 0 are recognised. Any other code, such as 2, falls through to
        // PlayRuleType.Max, and the load does not fail.
        switch (type)
        {
            case 1: return PlayRuleType.Inning1;
            case 4: return PlayRuleType.Inning4;
            case 9: return PlayRuleType.Inning9;
            case 0: return PlayRuleType.TieBreaking;
        }
        return PlayRuleType.Max;
    }

    public static QuickMatchPlayTypeOptionData GetData(int tID)
    {
        QuickMatchPlayTypeOptionData data = null;
        // An unknown TID logs an error and yields null.
        if (Inst.dicData.TryGetValue(tID, out data) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : option({1}) is not exists!", Inst.ToString(), tID);
        }
        return data;
    }
}
