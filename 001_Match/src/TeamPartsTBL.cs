/*
 * Loads the team parts table into a dictionary keyed by TID, with one parts set per row. Each row
 * is split into common, batter, defense, catcher and per-body-type uniform groups whose values are
 * parts item IDs. Rows are read strictly by column position, so the header's column order and
 * bodyType.total together fix the row width: 24 + 9 × bodyType.total columns, which is 51 for
 * three body types. GetData returns the set for a TID, or logs an error and returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TeamPartsCommon
{
    public int spike;                                               // 스파이크
    /// <summary>
    /// The array is sized to bodyType.total when the object is built. The loader fills it by body
    /// type index.
    /// </summary>
    public int[] undershirtL = new int[(int)bodyType.total];        // L 언더셔츠 (bodyType 별)
    public int[] undershirtR = new int[(int)bodyType.total];        // R 언더셔츠
    public int[] undershirtHalfL = new int[(int)bodyType.total];    // L 반팔 언더셔츠
    public int[] undershirtHalfR = new int[(int)bodyType.total];    // R 반팔 언더셔츠
}

public class TeamPartsBatter
{
    public int batL;                        // L 배트
    public int batR;                        // R 배트
    public int helmetNormalL;               // L 헬멧
    public int helmetNormalR;               // R 헬멧
    public int helmetBoth;                  // 양귀 헬멧
    public int helmetGuardL;                // L 검투사 헬멧
    public int helmetGuardR;                // R 검투사 헬멧
}

public class TeamPartsDefense
{
    public int capNormal;                   // 모자
    public int capSnapback;                 // 스냅백 모자
    public int pitcherGloveL;               // L 투수 글러브
    public int pitcherGloveR;               // R 투수 글러브
    public int fbGloveL;                    // L 1루수 글러브
    public int fbGloveR;                    // R 1루수 글러브
    public int infieldGloveL;               // L 내야수 글러브
    public int infieldGloveR;               // R 내야수 글러브
    public int outfieldGloveL;              // L 외야수 글러브
    public int outfieldGloveR;              // R 외야수 글러브
}

public class TeamPartsCatcher
{
    public int catcherHelmet;               // 포수 헬멧
    public int catcherBody;                 // 포수 복대
    public int catcherGuard;                // 포수 가드
    public int catcherGlove;                // 포수 글러브
}

public class TeamPartsUniform
{
    public int upperBody;                   // 상의
    public int lowerNormal;                 // 하의
    public int lowerSocks;                  // 하의 (스타킹)
    public int lowerGuardL;                 // L 하의 (보호대)
    public int lowerGuardR;                 // R 하의 (보호대)
}

public class TeamPartsData
{
    public int TID;                         // 팀 파츠 TID (UniformListTBL homeTID / awayTID)
    public string res_dugout;               // 덕아웃 텍스처

    public TeamPartsCommon common = new TeamPartsCommon();
    public TeamPartsBatter batter = new TeamPartsBatter();
    public TeamPartsDefense defense = new TeamPartsDefense();
    public TeamPartsCatcher catcher = new TeamPartsCatcher();
    /// <summary>
    /// Null until LoadData assigns an array of bodyType.total entries for the row.
    /// </summary>
    public TeamPartsUniform[] uniform;      // bodyType 별
}

// 팀 파츠 TBL (값은 PartsItemTBL TID, 0 : 없음)
// Row: TID,res_dugout,
//      spike,undershirtL x 3,undershirtR x 3,undershirtHalfL x 3,undershirtHalfR x 3,
//      batL,batR,helmetNormalL,helmetNormalR,helmetBoth,helmetGuardL,helmetGuardR,
//      capNormal,capSnapback,pitcherGloveL,pitcherGloveR,fbGloveL,fbGloveR,infieldGloveL,infieldGloveR,outfieldGloveL,outfieldGloveR,
//      catcherHelmet,catcherBody,catcherGuard,catcherGlove,
//      (upperBody,lowerNormal,lowerSocks,lowerGuardL,lowerGuardR) x 3      (x 3 : bodyType normal, fat, buff)
//==================================================================================================
public class TeamPartsTBL : Singleton<TeamPartsTBL>, ITable
{
    /// <summary>
    /// Filled only by LoadData and emptied by Destroy. Every GetData call reads it through the
    /// singleton.
    /// </summary>
    private Dictionary<int, TeamPartsData> dicData;

    public TeamPartsTBL()
    {
        dicData = new Dictionary<int, TeamPartsData>();
    }

    override public string ToString()
    {
        return string.Format("TeamPartsTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "TeamParts");
    }

    public void Destroy()
    {
        // After this, every GetData call logs an error and returns null until the table is loaded
        // again.
        dicData.Clear();
    }

    private bool LoadData(string path, string file)
    {
        TableReader reader = new TableReader();

        // If the file cannot be opened, the load reports false and nothing is added.
        if (false == reader.Open(path, file, false))
        {
            return false;
        }

        string[] buffer;

        while (reader.ReadLine(out buffer))
        {
            TeamPartsData data = new TeamPartsData();

            // A single column cursor is shared by every field below. Each read takes the next
            // column, so the statement order must match the table's column order.
            int i = 0;

            // int.Parse throws on a non-numeric column, and a short row throws when the cursor
            // passes its end. Rows added before the failing one stay in the dictionary.
            data.TID = int.Parse(buffer[i++]);
            data.res_dugout = buffer[i++];

            data.common.spike = int.Parse(buffer[i++]);
            // Undershirts are grouped by field: all L values by body type, then R, and so on. With
            // three body types, columns 3 to 5 are undershirtL and 12 to 14 are undershirtHalfR.
            for (int type = 0; type < (int)bodyType.total; type++) data.common.undershirtL[type] = int.Parse(buffer[i++]);
            for (int type = 0; type < (int)bodyType.total; type++) data.common.undershirtR[type] = int.Parse(buffer[i++]);
            for (int type = 0; type < (int)bodyType.total; type++) data.common.undershirtHalfL[type] = int.Parse(buffer[i++]);
            for (int type = 0; type < (int)bodyType.total; type++) data.common.undershirtHalfR[type] = int.Parse(buffer[i++]);

            data.batter.batL = int.Parse(buffer[i++]);
            data.batter.batR = int.Parse(buffer[i++]);
            data.batter.helmetNormalL = int.Parse(buffer[i++]);
            data.batter.helmetNormalR = int.Parse(buffer[i++]);
            data.batter.helmetBoth = int.Parse(buffer[i++]);
            data.batter.helmetGuardL = int.Parse(buffer[i++]);
            data.batter.helmetGuardR = int.Parse(buffer[i++]);

            data.defense.capNormal = int.Parse(buffer[i++]);
            data.defense.capSnapback = int.Parse(buffer[i++]);
            data.defense.pitcherGloveL = int.Parse(buffer[i++]);
            data.defense.pitcherGloveR = int.Parse(buffer[i++]);
            data.defense.fbGloveL = int.Parse(buffer[i++]);
            data.defense.fbGloveR = int.Parse(buffer[i++]);
            data.defense.infieldGloveL = int.Parse(buffer[i++]);
            data.defense.infieldGloveR = int.Parse(buffer[i++]);
            data.defense.outfieldGloveL = int.Parse(buffer[i++]);
            data.defense.outfieldGloveR = int.Parse(buffer[i++]);

            data.catcher.catcherHelmet = int.Parse(buffer[i++]);
            data.catcher.catcherBody = int.Parse(buffer[i++]);
            data.catcher.catcherGuard = int.Parse(buffer[i++]);
            data.catcher.catcherGlove = int.Parse(buffer[i++]);

            // Uniforms are grouped the other way, by body type: all five fields for type 0, then
            // all five for type 1, and so on.
            data.uniform = new TeamPartsUniform[(int)bodyType.total];
            for (int type = 0; type < data.uniform.Length; type++)
            {
                TeamPartsUniform uniform = new TeamPartsUniform();
                uniform.upperBody = int.Parse(buffer[i++]);
                uniform.lowerNormal = int.Parse(buffer[i++]);
                uniform.lowerSocks = int.Parse(buffer[i++]);
                uniform.lowerGuardL = int.Parse(buffer[i++]);
                uniform.lowerGuardR = int.Parse(buffer[i++]);
                data.uniform[type] = uniform;
            }

            // Dictionary.Add throws on a TID seen earlier, which stops the load at that row.
            dicData.Add(data.TID, data);
        }

        reader.Close();

        return true;
    }

    static public TeamPartsData GetData(int TID)
    {
        TeamPartsData data = null;

        // A missing TID logs an error and yields null, so callers must check the result.
        if (false == Inst.dicData.TryGetValue(TID, out data))
        {
            Debug.LogErrorFormat("[TBL] {0} : teamParts({1}) is not exists!", Inst.ToString(), TID);
        }

        return data;
    }
}
