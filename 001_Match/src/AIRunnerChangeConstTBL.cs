/*
 * Reads the "AIRunnerChangeConst" table into AIRunnerChangeData records, five integer columns per
 * line, and exposes them through a singleton. LoadData appends one record per line. GetData
 * returns that same list, which stays empty until Initialize succeeds and is emptied by Destroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AIRunnerChangeData
{
    public int runnerBase = 0;          //  1-1루자, 2-2루자, 3-3루자

    public int statType = 0;            //  스탯 1-주루능력,2-주루센스,3-강,4-중,5-약

    public bool positionMatching = false;       //  기용조건 체크여부( 0-체크 안함,1-체크 함)
    public int inning = 0;              //  기용조건이 체크여부가 1일때 유효 1-수행 이닝보다 같거나 작을때,2-크거나 같을때 

    public int situationID = 0;         //  상황조건 (플레이어 상황정보 확인)
}

public class AIRunnerChangeConstTBL : Singleton<AIRunnerChangeConstTBL>, ITable
{
    List<AIRunnerChangeData> lstData = null;

    public AIRunnerChangeConstTBL()
    {
        lstData = new List<AIRunnerChangeData>();
    }

    public override string ToString()
    {
        return string.Format("AIRunnerChangeConstTBL({0})", lstData.Count);
    }

    public bool Initialize()
    {
        return LoadData("TBL", "AIRunnerChangeConst");
    }

    public void Destroy()
    {
        lstData.Clear();
    }

    bool LoadData(string path, string file)
    {
        TableReader reader = new TableReader();
        if (!reader.Open(path, file, false))
            return false;

        string[] words;

        while (reader.ReadLine(out words))
        {
            AIRunnerChangeData data = new AIRunnerChangeData();
            // Columns are consumed in order: runner base, stat type, the matching flag, inning and
            // situation. The table's column order must match these lines.
            int index = 0;

            data.runnerBase = int.Parse(words[index++]);

            data.statType = int.Parse(words[index++]);
            // Only the value 1 gives true. Any other integer, including 2, gives false.
            data.positionMatching = int.Parse(words[index++]) == 1 ? true : false;
            data.inning = int.Parse(words[index++]);
            data.situationID = int.Parse(words[index++]);

            lstData.Add(data);
        }

        reader.Close();

        return true;
    }

    /// <summary>
    /// Returns the live list held by the singleton. Callers iterate it and must not expect a
    /// private copy.
    /// </summary>
    public static List<AIRunnerChangeData> GetData()
    {
        return Singleton<AIRunnerChangeConstTBL>.Inst.lstData;
    }
}
