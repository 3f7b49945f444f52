using UnityEngine;

//-- Desc : the player's settings by SettingType, kept with PlayerPrefs under the setting's name
public static class GameSetting
{
	//-- a graphics quality level, as the stadium tables keep it (0 low .. 2 high)
	public enum GraphicQuality
	{
		LOW,
		MEDIUM,
		HIGH,
	}

	//-- the same levels under the name the resource and stadium code use
	public enum QUALITY
	{
		LOW		= GraphicQuality.LOW,
		MEDIUM	= GraphicQuality.MEDIUM,
		HIGH	= GraphicQuality.HIGH,
	}

	//-- the graphics quality chosen in the settings
	public static QUALITY quality			{ get { return (QUALITY)GetSetting_Int(SettingType.GraphicQuality); } }

	//-- the camera effects of the stadium chosen in the settings
	public static bool isBLOOM				{ get { return GetSetting_Bool(SettingType.Camera_Bloom); } }
	public static bool isLUT				{ get { return GetSetting_Bool(SettingType.Camera_ColorGrading); } }
	public static bool isDOF				{ get { return GetSetting_Bool(SettingType.Camera_DOF); } }

	//-- the championship shows a bye win / the round's bracket once, when the flag was raised
	public static bool isChampUnearnedWin	{ get { return GetSetting_Bool(SettingType.ChampUnearnedWin); } }
	public static bool isChampRoundUpdate	{ get { return GetSetting_Bool(SettingType.ChampRoundUpdate); } }

	//-- a league match is being played by the auto player (not saved)
	public static bool IsAutoPlaying		{ get; set; }

	//-- the value of a setting that was never saved: sounds play at full volume, everything else starts at 0 (off)
	static int GetDefault(SettingType type)
	{
		switch (type)
		{
			case SettingType.Play_BGM:
			case SettingType.Play_EFFECT:
			case SettingType.Play_COMMENTARY:
			case SettingType.Play_CHEERSONG:
				return 1;

			case SettingType.Volume_BGM:
			case SettingType.Volume_EFFECT:
			case SettingType.Volume_COMMENTARY:
			case SettingType.Volume_CHEERSONG:
				return 100;
		}
		return 0;
	}

	static string Key(SettingType type)
	{
		return type.ToString();
	}

	public static int GetSetting_Int(SettingType type)
	{
		return PlayerPrefs.GetInt(Key(type), GetDefault(type));
	}

	public static float GetSetting_Float(SettingType type)
	{
		return PlayerPrefs.GetFloat(Key(type), GetDefault(type));
	}

	public static bool GetSetting_Bool(SettingType type)
	{
		return 0 != GetSetting_Int(type);
	}

	//-- a quality setting (GraphicQuality, StadiumQuality, PartsQuality ...) as a quality level
	public static GraphicQuality GetSetting_Quality(SettingType type)
	{
		return (GraphicQuality)GetSetting_Int(type);
	}

	public static void UpdateSetting(SettingType type, int value)
	{
		PlayerPrefs.SetInt(Key(type), value);
		PlayerPrefs.Save();
	}

	public static void UpdateSetting(SettingType type, bool value)
	{
		UpdateSetting(type, value ? 1 : 0);
	}

	//-- a short vibration (a hit, a catch ...) when the vibrate setting is on; the desktop player has nothing to vibrate
	public static void PlayVibrate()
	{
		if (false == GetSetting_Bool(SettingType.Vibrate))
			return;

		if (RuntimePlatform.Android == Application.platform || RuntimePlatform.IPhonePlayer == Application.platform)
			Debug.Log("[Setting] vibrate");
	}

	#region *** TEST : forced highlight ***
	//-- the batter card a highlight of the play module is forced for (saved by the test tools under the module's name); 0 : none
	public static int FindBatterCardTID(string moduleName)
	{
		return PlayerPrefs.GetInt(TestKey(moduleName, "BatterCardTID"), 0);
	}

	//-- the hit saved for the play module: where, the two angles and the force; the values stay as they are when none was saved
	public static void FindHitBall(string moduleName, ref Vector3 hitPosition, ref float LHValue, ref float LRValue, ref float hitForce)
	{
		if (false == PlayerPrefs.HasKey(TestKey(moduleName, "HitForce")))
			return;

		hitPosition.x	= PlayerPrefs.GetFloat(TestKey(moduleName, "HitPosX"), hitPosition.x);
		hitPosition.y	= PlayerPrefs.GetFloat(TestKey(moduleName, "HitPosY"), hitPosition.y);
		hitPosition.z	= PlayerPrefs.GetFloat(TestKey(moduleName, "HitPosZ"), hitPosition.z);
		LHValue			= PlayerPrefs.GetFloat(TestKey(moduleName, "LH"), LHValue);
		LRValue			= PlayerPrefs.GetFloat(TestKey(moduleName, "LR"), LRValue);
		hitForce		= PlayerPrefs.GetFloat(TestKey(moduleName, "HitForce"), hitForce);
	}

	static string TestKey(string moduleName, string name)
	{
		return string.Format("{0}_{1}", moduleName, name);
	}
	#endregion
}
