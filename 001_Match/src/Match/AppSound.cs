/*
 * Fronts the UI music and effect sound managers with static calls. Initialize binds both managers
 * to a root object, registers a GameSoundBGM adapter so Match code plays music through this class,
 * and applies the saved volume settings. Destroy unregisters the adapter before it tears the
 * managers down. Volumes come from the sound group table, scaled by the player's setting. Sound
 * data is looked up in SoundListTBL before the local list.
 */
using UnityEngine;


public class AppSound : Singleton<AppSound>
{
	private SoundList lstSound = new SoundList("AppSoundTBL", false);
	private UIBGMManager uiBGMMgr = new UIBGMManager();
	private UISoundManager uiSoundMgr = new UISoundManager();
	
	public static bool Initialize(GameObject goRoot)
	{
		Singleton<AppSound>.Inst.uiBGMMgr.Initialize(goRoot);
		Singleton<AppSound>.Inst.uiSoundMgr.Initialize(goRoot);

		// From here on, Match.GameSound calls reach uiBGMMgr through the GameSoundBGM forwarders
		// below.
		Match.GameSound.RegisterBGMSound(new Match.GameSoundBGM());

		// Settings are applied once here; after they change, call ApplySound or one of the public
		// Apply volume methods again.
		ApplySound();

		return true;
	}

	public static void Destroy()
	{
		Match.GameSound.RemoveBGMSound();

		Singleton<AppSound>.Inst.uiSoundMgr.Destroy();
		Singleton<AppSound>.Inst.uiBGMMgr.Destroy();
		Singleton<AppSound>.Inst.lstSound.Clear();
	}

	public static SoundData GetSound(SoundGroupType groupType, int playType)
	{
		// A null result from SoundListTBL falls back to the local list.
		SoundData soundData = SoundListTBL.GetSound(groupType, playType);
		if (soundData == null)
			soundData = Singleton<AppSound>.Inst.lstSound.GetSound(groupType, playType);

		return soundData;
	}

	public static void PlayRandomBGM()
	{
		bool isPlaying = false;

		// 재생중인게 있는지 확인
		for (int sType = 1; sType < 3; sType++)
		{
			// Checks only BGMSoundType values 1 and 2; if either is playing, the music is left as
			// it is.
			if (Singleton<AppSound>.Inst.uiBGMMgr.IsPlaying((BGMSoundType)sType))
			{
				isPlaying = true;
				break;
			}
		}

		// With nothing playing, all music is stopped before a random track starts.
		if (!isPlaying)
		{
			// 전체적으로 멈추고 랜덤 재생
			Singleton<AppSound>.Inst.uiBGMMgr.StopBGM();
			Singleton<AppSound>.Inst.uiBGMMgr.PlayRandom();
		}
	}

	//---------------------------------------------------------------------------------------------------
	//! @brief     BGM
	//---------------------------------------------------------------------------------------------------
	public static void PlayBGMSound(BGMSoundType eType, bool forcePlay = true, float fadeTime = 0, float delayTime = 0)
	{
		Singleton<AppSound>.Inst.uiBGMMgr.Play( eType, forcePlay, fadeTime, delayTime );
	}
	public static void StopBGMSound()
	{
		Singleton<AppSound>.Inst.uiBGMMgr.StopBGM();
	}
	public static void StopBGMSound(BGMSoundType eType, float fadeTime = 0)
	{
		Singleton<AppSound>.Inst.uiBGMMgr.Stop( eType, fadeTime );
	}

	//---------------------------------------------------------------------------------------------------
	//! @brief     BGM    ON, OFF
	//---------------------------------------------------------------------------------------------------
	static void ApplyBGMVolume(float value)
	{
		Singleton<AppSound>.Inst.uiBGMMgr.SetVolume( value );
	}
	public static void ApplyBGMVolume()
	{
		if (GameSetting.GetSetting_Bool(SettingType.Play_BGM) == true)
		{
			// The group level is scaled by the setting times 0.01; e.g. a group level of 1 and a
			// setting of 80 give 0.8.
			ApplyBGMVolume(SoundGroupTBL.GetData( SoundGroupType.BGM ) * GameSetting.GetSetting_Float(SettingType.Volume_BGM) * 0.01f);
		}
		else
		{
			// With music turned off, the volume is set to 0 rather than the music being stopped.
			ApplyBGMVolume(0);
		}
	}

	//---------------------------------------------------------------------------------------------------
	//! @brief     UI Sound
	//---------------------------------------------------------------------------------------------------
	public static void PlayUISound(UIEffectSound type, bool forcePlay = true, float fadeTime = 0, float delayTime = 0)
	{
		Singleton<AppSound>.Inst.uiSoundMgr.Play( type, forcePlay, fadeTime, delayTime );
	}
	public static void PlayUISound(UIEffectSound type, float volume, bool forcePlay = true, float fadeTime = 0, float delayTime = 0)
	{
		Singleton<AppSound>.Inst.uiSoundMgr.Play( type, volume, forcePlay, fadeTime, delayTime );
	}
	public static void StopUISound(UIEffectSound type, float fadeTime = 0)
	{
		Singleton<AppSound>.Inst.uiSoundMgr.Stop( type, fadeTime );
	}
	//---------------------------------------------------------------------------------------------------
	//! @brief     UISound    ON, OFF
	//---------------------------------------------------------------------------------------------------
	static void ApplyUIVolume(float value)
	{
		Singleton<AppSound>.Inst.uiSoundMgr.SetVolume( value );
	}
	public static void ApplyUIVolume()
	{
		if (GameSetting.GetSetting_Bool(SettingType.Play_EFFECT) == true)
		{
			// Same scaling as the music: group level times setting times 0.01, e.g. 0.5 and 60
			// give 0.3.
			ApplyUIVolume(SoundGroupTBL.GetData( SoundGroupType.Effect ) * GameSetting.GetSetting_Float(SettingType.Volume_EFFECT) * 0.01f);
		}
		else
		{
			ApplyUIVolume(0);
		}
	}


	//---------------------------------------------------------------------------------------------------
	//! @brief     Sound
	//---------------------------------------------------------------------------------------------------
	public static void ApplySound()
	{
		ApplyBGMVolume();
		ApplyUIVolume();
	}
}

namespace Match
{
	/// <summary>
	/// Adapter handed to Match.GameSound; each call forwards its arguments unchanged to the static
	/// AppSound methods.
	/// </summary>
	public class GameSoundBGM : ISoundBGM
	{
		public void PlayBGMSound( BGMSoundType eType, bool forcePlay = true, float fadeTime = 0, float delayTime = 0 )
		{
			AppSound.PlayBGMSound( eType, forcePlay, fadeTime, delayTime);
		}
		public void StopBGMSound( BGMSoundType eType, float fadeTime = 0 )
		{
			AppSound.StopBGMSound( eType, fadeTime );
		}
		public void StopBGMSound()
		{
			AppSound.StopBGMSound();
		}
	}
}
