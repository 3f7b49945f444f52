/*
 * Reads the "AIBatterChangeConst" table into AIBatterChangeData records and serves them through a
 * singleton. Initialize runs LoadData, which turns each line into one record. GetData returns
 * whatever list the singleton holds, so it stays empty until Initialize succeeds and is emptied
 * again by Destroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AIBatterChangeData
{
    public bool batter = false;

    public int hitCondition = 0;        //  결과 1-안타,2-홈런,3-삼진
    public int statType = 0;            //  스탯 1-방어력(fieldingRate),2-히팅파워,3-미트콘택,4-정밀컨텍,5-파울컨텍,3강,4중,5약

    public bool positionMatching = false;       //  기용조건 체크여부( 0-체크 안함,1-체크 함)
    public int inning = 0;              //  기용조건이 체크여부가 1일때 유효 1-수행 이닝보다 같거나 작을때,2-크거나 같을때 

    public int situationID = 0;         //  상황조건 (플레이어 상황정보 확인)
}

public class AIBatterChangeConstTBL : Singleton<AIBatterChangeConstTBL>, ITable
{
    List<AIBatterChangeData> lstData = null;

    public AIBatterChangeConstTBL()
    {
        lstData = new List<AIBatterChangeData>();
    }

    public override string ToString()
    {
        return string.Format("AIBatterChangeConstTBL({0})", lstData.Count);
    }

    public bool Initialize()
    {
        return LoadData("TBL", "AIBatterChangeConst");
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
            AIBatterChangeData data = new AIBatterChangeData();
            // Cells are taken left to right by this counter, so the assignments below must follow
            // the table's column order. A short row throws on the array index, and a non-integer
            // cell throws from int.Parse.
            int index = 0;

            data.batter = int.Parse(words[index++]) == 1 ? true : false;

            data.hitCondition = int.Parse(words[index++]);
            data.statType = int.Parse(words[index++]);
            data.positionMatching = int.Parse(words[index++]) == 1 ? true : false;
            data.inning = int.Parse(words[index++]);
            data.situationID = int.Parse(words[index++]);

            // Rows are only appended here; the list is emptied only by Destroy.
            lstData.Add(data);
        }

        reader.Close();

        return true;
    }

    /// <summary>
    /// Returns the singleton's own list, so a change made by one caller is seen by every other
    /// caller.
    /// </summary>
    public static List<AIBatterChangeData> GetData()
    {
        return Singleton<AIBatterChangeConstTBL>.Inst.lstData;
    }
}
