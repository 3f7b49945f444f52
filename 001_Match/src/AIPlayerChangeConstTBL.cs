using System;
using System.Collections.Generic;

public class AIPlayerChangeData
{
    public int mode = 0;            //  모드(1-공격,2-수비)
    public int position = 0;        //  해당 포지션(0-투수,1-포수,2-1루,3-2루,4-3루,5-유격,6-좌익,7-중견,8-우익)

    public int inning = 0;          //  이닝 
    public int outCount = 0;        //  아웃카운트
    public int strikeCount = 0;     //  스트라이크
    public int ballCount = 0;       //  볼

    public int runnerState = 0;     //  주자 상황 2비트를 사용하여 주자가 있으면 ON(1), 없으면 OFF(0), 표시하여 조건에 체크 -> 일단 1루오스카만
    public int lead = 0;            //  0-동점,1-근소한 차로 이기고 있음,2-근소한 차로 지고 있음,3-완전히 이기고 있음,4-완전히 지고 있음

    public int scoreGap = 0;        //  점수차 이닝선발(0) 리무팅(1)  점수차 -10 ~ -4
    public int hits = 0;            //  안타수 : 선발(0) 리무팅(1)  선발(0) 리무팅(1)  안타수 >=5
    public int homerun = 0;         //  홈런수 : 선발(0) 리무팅(1)  선발(0) 리무팅(1)  홈런수 >=3

    public int BSD = 0;             //  여유영점수(볼+스트라이크+아웃카운트)
    public float stamina = 0;       //  스태미너
    public int inningRuns = 0;      //  해당이닝득점 이닝선발(0) 리무팅(1)  이닝선발(0) 리무팅(1)  득점 >=3
    public int runs = 0;            //  당일득점 이닝선발(0) 리무팅(1)  이닝선발(0) 리무팅(1)  득점 >=7
    public int outs = 0;            //  당일실점 이닝선발(0) 리무팅(1)  득점 >=5

    public int[] pitcherType = null;//  구종+(구속*구위*제구력)   0-신구종,1-커브,2-투심,3-슬라이더,4-커터,5-포크

    public AIPlayerChangeData()
    {
        pitcherType = new int[6];
    }
}

public class AIPlayerChangeConstTBL : Singleton<AIPlayerChangeConstTBL>, ITable
{
    List<AIPlayerChangeData> lstData = null;

    public AIPlayerChangeConstTBL()
    {
        lstData = new List<AIPlayerChangeData>();
    }

    public override string ToString()
    {
        return string.Format("AIPlayerChangeConstTBL({0})", lstData.Count);
    }

    public bool Initialize()
    {
        return LoadData("TBL", "AIPlayerChangeConst");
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
            AIPlayerChangeData data = new AIPlayerChangeData();
            int index = 0;

            data.mode = int.Parse(words[index++]);
            data.position = int.Parse(words[index++]);

            data.inning = int.Parse(words[index++]);
            data.outCount = int.Parse(words[index++]);
            data.strikeCount = int.Parse(words[index++]);
            data.ballCount = int.Parse(words[index++]);

            data.runnerState = int.Parse(words[index++]);
            data.lead = int.Parse(words[index++]);

            data.scoreGap = int.Parse(words[index++]);
            data.hits = int.Parse(words[index++]);
            data.homerun = int.Parse(words[index++]);

            data.BSD = int.Parse(words[index++]);
            data.stamina = float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);
            data.inningRuns = int.Parse(words[index++]);
            data.runs = int.Parse(words[index++]);
            data.outs = int.Parse(words[index++]);

            for (int i = 0; i < 6; ++i)
            {
                data.pitcherType[i] = int.Parse(words[index++]);
            }

            lstData.Add(data);
        }

        reader.Close();

        return true;
    }

    public static List<AIPlayerChangeData> GetData()
    {
        return Singleton<AIPlayerChangeConstTBL>.Inst.lstData;
    }
}
