/*
 * Holds match-wide tuning values behind a singleton: stat bounds read from DefaultCommonTBL, fixed
 * field distances and camera limits, and timing values that Initialize fills in. Static helpers
 * clamp stats to the table bounds, read the device ID from the platform SDK's current user, and
 * append timestamped lines to a log file.
 */
using LitJson;
using Match;
using Soomla.Store;
using System;
using System.IO;
using UnityEngine;
using UserHabitSDK;
using soldenia.rs.enums;
using soldenia.rs.packet;
using soldenia.rs.tbl;

public class GameGlobal : Singleton<GameGlobal>
{
    public float minStatusLimit
    {
        get
        {
            return DefaultCommonTBL.GetData(DefaultCommonData.Stat_Min);
        }
    }

    public float maxStatusLimit
    {
        get
        {
            return DefaultCommonTBL.GetData(DefaultCommonData.Stat_Max);
        }
    }

    /// <summary>
    /// Stays at zero until Initialize runs, as do buntTiming and throwSpeedRatio.
    /// </summary>
    public float hitMotionTime { get; private set; }

    public float buntTiming { get; private set; }

    // 최소 범위 정리
    public float inFieldDistance
    {
        get
        {
            return 50.0F;
        }
    }

    public float outFieldDistance
    {
        get
        {
            return 70.0F;
        }
    }

    // 강타 최소 거리
    public float bigHitDistance
    {
        get
        {
            return 90.0F;
        }
    }

    // 홈런 판정 거리
    public float bigHomerunDistance
    {
        get
        {
            return 130.0F;
        }
    }

    public float throwSpeedRatio { get; set; }

    //////////////////////////// 연출 방법 & Camera 설정정보 /////////////////////////////
    // 타임 스캐일
    public static float timeScale { get; set; }

    // Rotation의 Up DownAngle Limit
    public float limitAngleX
    {
        get
        {
            return 20.0F;
        }
    }

    // 상하화전에 따른 Robot Offset 보정값
    public float moveCameraY
    {
        get
        {
            return 8.0F;
        }
    }

    public float fovSpeedMin
    {
        get
        {
            return 3.0F;
        }
    }

    public float fovSpeedMax
    {
        get
        {
            return 6.0F;
        }
    }

    public float fovAttackMin
    {
        get
        {
            return 3.5F;
        }
    }

    public float fovAttackMax
    {
        get
        {
            return 14.0F;
        }
    }

    public float fovDefenseMin
    {
        get
        {
            return 6.0F;
        }
    }

    public float fovDefenseMax
    {
        get
        {
            return 20.0F;
        }
    }

    /// <summary>
    /// Must run before hitMotionTime, buntTiming or throwSpeedRatio are read. throwSpeedRatio comes
    /// from the PitchingSpeedControl entry of DefaultPitcherTBL.
    /// </summary>
    public void Initialize()
    {
        this.hitMotionTime = 0.055F;

        this.buntTiming = 0.17F;

        this.throwSpeedRatio = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingSpeedControl);
    }

	/// <summary>
	/// Returns the platformUID of the platform SDK's current user.
	/// </summary>
	public static string GetDeviceID()
	{
        string Ret = null;

        Lorrotix.Platform.GPUser user = Lorrotix.Platform.GPSDK.getUser();
        Ret = user.platformUID;
		return Ret;
	}

    /// <summary>
    /// The table bounds are cast to int, which truncates toward zero, so a maximum of 99.9 clamps
    /// stats to 99.
    /// </summary>
    public static int LimitStat(int stat)
    {
        return Mathf.Clamp(stat, (int)GameGlobal.Inst.minStatusLimit, (int)GameGlobal.Inst.maxStatusLimit);
    }

    /// <summary>
    /// Float overload, which uses the table bounds as read, without truncation.
    /// </summary>
    public static float LimitStat(float stat)
    {
        return Mathf.Clamp(stat, GameGlobal.Inst.minStatusLimit, GameGlobal.Inst.maxStatusLimit);
    }


    // 로그 파일에 출력
    public void LogFile(string logString)
    {
        string patch = Application.persistentDataPath + "/GameLog.txt";
        FileInfo fi = new FileInfo(patch);
        StreamWriter sw = null;

        if (fi.Exists)
        {
            sw = fi.AppendText();
        }
        else
        {
            sw = fi.CreateText();
        }

        string logTemp = string.Empty;
        logTemp = string.Format("{0}, {1}"
            , System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
            , logString);

        sw.WriteLine(logTemp);
        sw.Close();

    }
}
