using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class RunPathData
{
    public runPathType type;   // 구분자
    public int stdBase;   // 기준 베이스
    public int sectionStartBase;   // 해당 구간 시작 베이스
    public Vector3 startPos;
    public Vector3 endPos;
    public float curveAngleMin;   // Min 곡선 구간 진입 베이스에서 회전되는 앵글
    public float curveDistMin;   // Min 곡선 구간 진입 베이스에서 이동하는 거리
    public float linearDistMin;   // Min 곡선에서 이동 후 직선으로 이동하는 거리
    public float linearAngleMin;   // Min 베지어 시작 포지션 회전하는 앵글
    public float curveAngleMax;   // Max 곡선 구간 진입 베이스에서 회전되는 앵글
    public float curveDistMax;   // Max 곡선 구간 진입 베이스에서 이동하는 거리
    public float linearDistMax;   // Max 곡선에서 이동 후 직선으로 이동하는 거리
    public float linearAngleMax;   // Max 베지어 시작 포지션 회전하는 앵글
    public Vector3 bazierCurvePos;   // 런처의 BazierCurvePos
    public Vector3 startCurvePos;   // 런처의 BazierCurvePos
    public float totalDist;   // 달리기 총 거리
    public float linearMoveTime;   // 직선 이동 거리의 소요 시간
    public float reachTime;   // 다음 베이스에 도달하는 소요 시간

    public List<float> curveSectionList;   // 곡선 이동 거리 리스트(계산 값)
}

public class RunPathTBL : Singleton<RunPathTBL>, ITable
{
    public RunPathTBL()
    {
        hashData = new Dictionary<runPathType, Dictionary<int, List<RunPathData>>>();
    }

    public Dictionary<runPathType, Dictionary<int, List<RunPathData>>> hashData
    {
        get;
        set;
    }

    public override string ToString()
    {
        int count = 0;
        foreach (Dictionary<int, List<RunPathData>> hashTypeTBL in hashData.Values)
        {
            foreach (List<RunPathData> data_list in hashTypeTBL.Values)
            {
                count += data_list.Count;
            }
        }
        return string.Format("RunPathTBL({0})", count);
    }

    public bool Initialize()
    {
        return (LoadData("TBL", "RunPathTBL"));
    }

    public void Destroy()
    {
        hashData.Clear();
    }

    private bool LoadData(string path, string file)
    {
        TableReader tr = new TableReader();
        if (!tr.Open(path, file)) { return false; }

        string[] buffer;
        while (tr.ReadLine(out buffer))
        {
            int index = 0;
            RunPathData data = new RunPathData();
            data.type = (runPathType)int.Parse(buffer[index++]);
            data.stdBase = int.Parse(buffer[index++]);
            data.sectionStartBase = int.Parse(buffer[index++]);
            data.startPos = new Vector3(float.Parse(buffer[index++], CultureInfo.InvariantCulture), float.Parse(buffer[index++], CultureInfo.InvariantCulture), float.Parse(buffer[index++], CultureInfo.InvariantCulture));
            data.endPos = new Vector3(float.Parse(buffer[index++], CultureInfo.InvariantCulture), float.Parse(buffer[index++], CultureInfo.InvariantCulture), float.Parse(buffer[index++], CultureInfo.InvariantCulture));
            data.curveAngleMin = float.Parse(buffer[index++], CultureInfo.InvariantCulture);
            data.curveDistMin = float.Parse(buffer[index++], CultureInfo.InvariantCulture);
            data.linearAngleMin = float.Parse(buffer[index++], CultureInfo.InvariantCulture);
            data.linearDistMin = float.Parse(buffer[index++], CultureInfo.InvariantCulture);
            data.curveAngleMax = float.Parse(buffer[index++], CultureInfo.InvariantCulture);
            data.curveDistMax = float.Parse(buffer[index++], CultureInfo.InvariantCulture);
            data.linearAngleMax = float.Parse(buffer[index++], CultureInfo.InvariantCulture);
            data.linearDistMax = float.Parse(buffer[index++], CultureInfo.InvariantCulture);

            Dictionary<int, List<RunPathData>> hashTypeTBL = null;
            if (hashData.ContainsKey(data.type) == false)
            {
                hashTypeTBL = new Dictionary<int, List<RunPathData>>();
                hashData.Add(data.type, hashTypeTBL);
            }
            if (hashData.TryGetValue(data.type, out hashTypeTBL) == true)
            {
                List<RunPathData> data_list = null;
                if (hashTypeTBL.ContainsKey(data.stdBase) == false)
                {
                    data_list = new List<RunPathData>();
                    hashTypeTBL.Add(data.stdBase, data_list);
                }
                if (hashTypeTBL.TryGetValue(data.stdBase, out data_list) == true)
                {
                    data_list.Add(data);
                }
            }
        }

        tr.Close();

        return true;
    }

    // 기존 코드와 통일성을 위해 static 으로 정의
    public static Dictionary<runPathType, Dictionary<int, List<RunPathData>>> GetHashData()
    {
        return Inst.hashData;
    }
}
