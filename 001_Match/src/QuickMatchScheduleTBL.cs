/*
 * Loads the match schedule into a list kept in file order, one row per game with its mode, date
 * and the two team TIDs. GetData scans that list for a team's latest game on or before a given
 * day.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class QuickMatchScheduleData
{
    public int tID;
    public QuickMatch.Mode mode;
    public DateTime date;       // 경기 일자 (yyyyMMdd)
    public int awayTeamTID;
    public int homeTeamTID;
}

// 퀵매치 일정 TBL : tID, mode, date(yyyyMMdd), awayTeamTID, homeTeamTID
public class QuickMatchScheduleTBL : Singleton<QuickMatchScheduleTBL>, ITable
{
    private List<QuickMatchScheduleData> listData;

    public QuickMatchScheduleTBL()
    {
        listData = new List<QuickMatchScheduleData>();
    }

    public override string ToString() { return string.Format("QuickMatchScheduleTBL({0})", listData.Count); }

    public bool Initialize()
    {
        return (LoadData("TBL", "QuickMatchSchedule"));
    }

    public void Destroy()
    {
        listData.Clear();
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
            QuickMatchScheduleData data = new QuickMatchScheduleData();

            int index = 0;
            data.tID = int.Parse(buffer[index++]);
            data.mode = (QuickMatch.Mode)int.Parse(buffer[index++]);
            // The date cell must be exactly eight digits in yyyyMMdd form and is parsed without
            // regard to culture; any other text throws and aborts the load.
            data.date = DateTime.ParseExact(buffer[index++], "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
            data.awayTeamTID = int.Parse(buffer[index++]);
            data.homeTeamTID = int.Parse(buffer[index++]);

            listData.Add(data);
        }

        tr.Close();

        return true;
    }

    // 해당 모드에서 teamTID 가 홈/원정인 경기 중, date 당일 또는 그 이전의 가장 최근 경기
    public static QuickMatchScheduleData GetData(QuickMatch.Mode mode, DateTime date, int teamTID)
    {
        QuickMatchScheduleData find = null;
        foreach (QuickMatchScheduleData data in Inst.listData)
        {
            if (data.mode != mode) continue;
            if (data.awayTeamTID != teamTID && data.homeTeamTID != teamTID) continue;
            // Comparing with date.Date drops the time of day, so a game on the same calendar day
            // still matches; for example, a lookup at 2 pm finds a game dated that same day.
            if (data.date > date.Date) continue;
            // Only a strictly later date replaces the current candidate, so when two games share
            // the latest date the first one in file order is kept.
            if (find == null || find.date < data.date)
                find = data;
        }

        // If no game qualifies, an error is logged and null is returned.
        if (find == null)
        {
            Debug.LogErrorFormat("[TBL] {0} : schedule({1}, {2:yyyyMMdd}, {3}) is not exists!", Inst.ToString(), mode, date, teamTID);
        }
        return find;
    }
}
