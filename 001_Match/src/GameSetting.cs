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

	public static void UpdateSetting(SettingType type, int value)
	{
		PlayerPrefs.SetInt(Key(type), value);
		PlayerPrefs.Save();
	}
}
