/*
 * Reads the "AIDefenseChangeConst" table into AIDefenseChangeData records, five integer columns
 * per line, and serves them through a singleton. Initialize must succeed before GetData returns
 * any rows, and Destroy clears them. The list handed out is the singleton's own field and not a
 * copy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AIDefenseChangeData
{
    public int position = 0;            //  0-투수,1-포수,2-1루,3-2루,4-3루,5-유격,6-좌익,7-중견,8-우익 ,9-전 야수 중 1명, 10-전 포지션 중 1명

    public int statType = 0;            //  스탯 0-신청자,1-방어력(fieldingRate),2-히팅파워,3-미트콘택,4-정밀컨텍,5-파울컨텍,6강,7중,8약

    public bool positionMatching = false;       //  기용조건 체크여부( 0-체크 안함,1-체크 함)
    public int inning = 0;              //  기용조건이 체크여부가 1일때 유효 1-수행 이닝보다 같거나 작을때,2-크거나 같을때 

    public int situationID = 0;         //  상황조건 (플레이어 상황정보 확인)
}

public class AIDefenseChangeConstTBL : Singleton<AIDefenseChangeConstTBL>, ITable
{
    List<AIDefenseChangeData> lstData = null;

    public AIDefenseChangeConstTBL()
    {
        lstData = new List<AIDefenseChangeData>();
    }

    public override string ToString()
    {
        return string.Format("AIDefenseChangeConstTBL({0})", lstData.Count);
    }

    public bool Initialize()
    {
        return LoadData("TBL", "AIDefenseChangeConst");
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
            AIDefenseChangeData data = new AIDefenseChangeData();
            // The counter walks the columns in order: position, statType, the matching flag,
            // inning and situationID. Reordering these lines changes which column feeds which
            // field, and a row with fewer than five cells throws.
            int index = 0;

            data.position = int.Parse(words[index++]);

            data.statType = int.Parse(words[index++]);
            // Only a cell of exactly 1 sets the flag; 0, 2 or any other integer leaves it false.
            data.positionMatching = int.Parse(words[index++]) == 1 ? true : false;
            data.inning = int.Parse(words[index++]);
            data.situationID = int.Parse(words[index++]);

            lstData.Add(data);
        }

        reader.Close();

        return true;
    }

    public static List<AIDefenseChangeData> GetData()
    {
        return Singleton<AIDefenseChangeConstTBL>.Inst.lstData;
    }
}
