/*
 * Loads the PlayerParts table, which gives each parts TID a scale TID, an optional special motion,
 * four shape enums and item IDs for common, batter, runner, defense and catcher gear. Each gear
 * group is its own class whose Copy overwrites every field from a source of the same type.
 * PlayerPartsData.Copy chains those calls, so a whole set can be copied into an existing object
 * without sharing sub-objects. The table is a dictionary behind Inst, filled by Initialize and
 * read by GetData or GetDicData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Parts worn in every role; LoadData reads these eight IDs straight after the four shape numbers.
/// </summary>
public class PlayerPartsCommon
{
    public int face;                        // 얼굴
    public int goggle;                      // 고글
    public int underShirtHalfL;             // 빨래판 F
    public int underShirtHalfR;             // 빨래판 B               
    public int beard;                       // 수염
    public int hair;                        // 헤어
    public int neckless;                    // 신발끈
    public int spike;                       // 스파이크

    public PlayerPartsCommon()
    {
    }

    /// <summary>
    /// Copies value by value into this existing object, so source and target stay separate
    /// afterwards; a null _src throws NullReferenceException.
    /// </summary>
    public void Copy(PlayerPartsCommon _src)
    {
        face = _src.face;
        goggle = _src.goggle;
        underShirtHalfL = _src.underShirtHalfL;
        underShirtHalfR = _src.underShirtHalfR;
        beard = _src.beard;
        hair = _src.hair;
        neckless = _src.neckless;
        spike = _src.spike;
    }
}

/// <summary>
/// Batting gear in left/right pairs; these ten IDs follow the eight common ones in each table row.
/// </summary>
public class PlayerPartsBatter
{
    public int batL;                        // L 배트
    public int batR;                        // R 배트
    public int armGuardL;                   // L 보호대(하)
    public int armGuardR;                   // R 보호대(하)
    public int elbowGuardL;                 // L 보호대(상)
    public int elbowGuardR;                 // R 보호대(상)
    public int footGuardL;                  // L 스타킹
    public int footGuardR;                  // R 스타킹
    public int batGloveL;                   // L 배팅 글러브
    public int batGloveR;                   // R 배팅 글러브

    public PlayerPartsBatter()
    {
    }

    /// <summary>
    /// Every pair is copied together, so left and right stay matched to the source.
    /// </summary>
    public void Copy(PlayerPartsBatter _src)
    {
        batL = _src.batL;
        batR = _src.batR;
        armGuardL = _src.armGuardL;
        armGuardR = _src.armGuardR;
        elbowGuardL = _src.elbowGuardL;
        elbowGuardR = _src.elbowGuardR;
        footGuardL = _src.footGuardL;
        footGuardR = _src.footGuardR;
        batGloveL = _src.batGloveL;
        batGloveR = _src.batGloveR;
    }
}

/// <summary>
/// The two runner glove IDs come right after the batter columns.
/// </summary>
public class PlayerPartsRunner
{
    public int runnerGloveL;                // L 선수 글러브
    public int runnerGloveR;                // R 선수 글러브

    public PlayerPartsRunner()
    {
    }

    public void Copy(PlayerPartsRunner _src)
    {
        runnerGloveL = _src.runnerGloveL;
        runnerGloveR = _src.runnerGloveR;
    }
}

/// <summary>
/// Fielding gloves for pitcher, first base, infield and outfield, each a left/right pair read after
/// the runner columns.
/// </summary>
public class PlayerPartsDefense
{
    public int pitcherGloveL;               // L 투수 글러브
    public int pitcherGloveR;               // R 투수 글러브
    public int fbGloveL;                    // L 1루수 글러브
    public int fbGloveR;                    // R 1루수 글러브
    public int infieldGloveL;               // L 내야수 글러브
    public int infieldGloveR;               // R 내야수 글러브
    public int outfieldGloveL;              // L 외야수 글러브
    public int outfieldGloveR;              // R 외야수 글러브

    public PlayerPartsDefense()
    {
    }

    public void Copy(PlayerPartsDefense _src)
    {
        pitcherGloveL = _src.pitcherGloveL;
        pitcherGloveR = _src.pitcherGloveR;
        fbGloveL = _src.fbGloveL;
        fbGloveR = _src.fbGloveR;
        infieldGloveL = _src.infieldGloveL;
        infieldGloveR = _src.infieldGloveR;
        outfieldGloveL = _src.outfieldGloveL;
        outfieldGloveR = _src.outfieldGloveR;
    }
}

/// <summary>
/// Catcher gear uses single IDs rather than left/right pairs; these four are the last columns of a
/// row.
/// </summary>
public class PlayerPartsCatcher
{
    public int catcherHelmet;               // 포수 헬멧
    public int catcherBody;                 // 포수 복대
    public int catcherGuard;                // 포수 가드
    public int catcherGlove;                // 포수 글러브

    public PlayerPartsCatcher()
    {
    }

    public void Copy(PlayerPartsCatcher _src)
    {
        catcherHelmet = _src.catcherHelmet;
        catcherBody = _src.catcherBody;
        catcherGuard = _src.catcherGuard;
        catcherGlove = _src.catcherGlove;
    }
}
/// <summary>
/// One full look for a player: identifiers, motion names, shape enums and the five gear groups. The
/// constructor creates every group, so Copy can write into them without null checks.
/// </summary>
public class PlayerPartsData
{
    public int TID;                     // 선수 파츠 TID
    public int scaleTID;                // 선수 스케일 TID
    public string specialMotionPath; // 특수 모션
    public string specialMotion;    // 특수 모션
    public armType type_arm;            // 선수 팔 모양
    public pantsType type_pants;        // 선수 바지 모양
    public helmetType type_helmet;      // 선수 헬멧 모양
    public capType type_cap;            // 선수 캡 모양

    public PlayerPartsCommon common;
    public PlayerPartsBatter batter;
    public PlayerPartsRunner runner;
    public PlayerPartsDefense defense;
    public PlayerPartsCatcher catcher;

    /// <summary>
    /// Shape enums start at their total member. specialMotionPath is left null while specialMotion
    /// starts empty, so a fresh object and a loaded one can differ in those fields.
    /// </summary>
    public PlayerPartsData()
    {
        TID = 0;
        scaleTID = 0;
        specialMotion = "";

        type_arm = armType.total;
        type_pants = pantsType.total;
        type_helmet = helmetType.total;
        type_cap = capType.total;

        common = new PlayerPartsCommon();
        batter = new PlayerPartsBatter();
        runner = new PlayerPartsRunner();
        defense = new PlayerPartsDefense();
        catcher = new PlayerPartsCatcher();
    }

    /// <summary>
    /// With isRefresh true, the target keeps its own TID and takes everything else from _src, so
    /// re-applying a look does not change which entry the object is tagged with. Gear groups are
    /// copied into the existing sub-objects, not replaced.
    /// </summary>
    public void Copy(PlayerPartsData _src, bool isRefresh = false)
    {
        if (false == isRefresh)
            TID = _src.TID;

        scaleTID = _src.scaleTID;
        specialMotionPath = _src.specialMotionPath;
        specialMotion = _src.specialMotion;

        type_arm = _src.type_arm;
        type_pants = _src.type_pants;
        type_helmet = _src.type_helmet;
        type_cap = _src.type_cap;

        common.Copy(_src.common);
        batter.Copy(_src.batter);
        runner.Copy(_src.runner);
        defense.Copy(_src.defense);
        catcher.Copy(_src.catcher);
    }
}

public class PlayerPartsTBL : Singleton<PlayerPartsTBL>, ITable
{
    private Dictionary<int, PlayerPartsData> dicData;

    public PlayerPartsTBL()
    {
        dicData = new Dictionary<int, PlayerPartsData>();
    }

    override public string ToString()
    {
        return string.Format("PlayerPartsTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "PlayerParts");
    }

    public void Destroy()
    {
        dicData.Clear();
    }

    /// <summary>
    /// Each row must hold 40 columns in this order: TID, scale TID, motion path, motion name, four
    /// shape numbers, then 8 common, 10 batter, 2 runner, 8 defense and 4 catcher IDs. A short row
    /// throws IndexOutOfRangeException, a non-number throws from int.Parse, and a repeated TID
    /// throws from Dictionary.Add.
    /// </summary>
    private bool LoadData(string path, string file)
    {
        TableReader reader = new TableReader();

        if (false == reader.Open(path, file, false))
        {
            return false;
        }

        string[] buffer;

        while (reader.ReadLine(out buffer))
        {
            int i = 0;
            PlayerPartsData data = new PlayerPartsData();
            data.common = new PlayerPartsCommon();
            data.batter = new PlayerPartsBatter();
            data.runner = new PlayerPartsRunner();
            data.defense = new PlayerPartsDefense();
            data.catcher = new PlayerPartsCatcher();

            data.TID = int.Parse(buffer[i++]);
            data.scaleTID = int.Parse(buffer[i++]);

            data.specialMotionPath = buffer[i++];
            data.specialMotion = buffer[i++];

            // The casts do not check the number, so a value with no named enum member is stored as
            // it is.
            data.type_arm = (armType)int.Parse(buffer[i++]);
            data.type_pants = (pantsType)int.Parse(buffer[i++]);
            data.type_helmet = (helmetType)int.Parse(buffer[i++]);
            data.type_cap = (capType)int.Parse(buffer[i++]);

            data.common.face = int.Parse(buffer[i++]);
            data.common.goggle = int.Parse(buffer[i++]);
            data.common.underShirtHalfL = int.Parse(buffer[i++]);
            data.common.underShirtHalfR = int.Parse(buffer[i++]);
            data.common.beard = int.Parse(buffer[i++]);
            data.common.hair = int.Parse(buffer[i++]);
            data.common.neckless = int.Parse(buffer[i++]);
            data.common.spike = int.Parse(buffer[i++]);

            data.batter.batL = int.Parse(buffer[i++]);
            data.batter.batR = int.Parse(buffer[i++]);
            data.batter.armGuardL = int.Parse(buffer[i++]);
            data.batter.armGuardR = int.Parse(buffer[i++]);
            data.batter.elbowGuardL = int.Parse(buffer[i++]);
            data.batter.elbowGuardR = int.Parse(buffer[i++]);
            data.batter.footGuardL = int.Parse(buffer[i++]);
            data.batter.footGuardR = int.Parse(buffer[i++]);
            data.batter.batGloveL = int.Parse(buffer[i++]);
            data.batter.batGloveR = int.Parse(buffer[i++]);

            data.runner.runnerGloveL = int.Parse(buffer[i++]);
            data.runner.runnerGloveR = int.Parse(buffer[i++]);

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

            dicData.Add(data.TID, data);
        }

        reader.Close();

        return true;
    }

    static public PlayerPartsData GetData(int TID)
    {
        PlayerPartsData data = null;

        // A missing TID is logged and null is returned.
        if (false == Inst.dicData.TryGetValue(TID, out data))
        {
            Debug.LogErrorFormat("[TBL] {0} : parts({1}) is not exists!", Inst.ToString(), TID);
        }
        return data;
    }

    /// <summary>
    /// Returns the live dictionary, not a copy, so adding, removing or editing through it changes
    /// what GetData returns afterwards.
    /// </summary>
    static public Dictionary<int, PlayerPartsData> GetDicData()
    {
        return Inst.dicData;
    }
}
