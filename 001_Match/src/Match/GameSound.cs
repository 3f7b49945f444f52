/*
 * Plays a match's sound effects, cheer songs and commentary through three TSoundManager instances
 * keyed by enums. It also forwards background music calls to one statically registered ISoundBGM.
 * Initialize builds and loads all three managers, then applies volumes from GameSetting. Pause,
 * UnPause, isPlayingCheer, isPlayingCommentary and PlayCommentary dereference the managers without
 * a null check, so they need Initialize to have run and Destroy not to have. Each play method
 * returns early while its volume setting is exactly 0, and UnPause reapplies all three volumes so
 * settings changed during a pause take effect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Match
{
	public class GameSound
	{

		public GameSound()
		{
		}

		protected delegate void dgOnSound();

		protected SoundPlayer sndEffect{ get; set; }
		protected SoundCheer sndCheer{ get; set; }
		protected SoundCommentary sndCommentary{ get; set; }

		/// <summary>
		/// Only the effect manager is checked, so this is true between Initialize and Destroy;
		/// PlaySound and StopSound rely on it.
		/// </summary>
		protected bool isValid{ get { return (sndEffect == null) ? false : true; } }

		/// <summary>
		/// Queries with the Max key, which is the extra slot that PlayCheer(string) loads clips
		/// into; what IsPlaying does with that key is up to TSoundManager.
		/// </summary>
		public bool isPlayingCheer{ get { return sndCheer.IsPlaying(CheerSoundType.Max); } }

		public bool isPlayingCommentary{ get { return sndCommentary.IsPlaying(CommentarySoundType.Max); } }

		/// <summary>
		/// Each manager is built with a null root and fills its own slots during its Initialize.
		/// Volumes are applied only afterwards because every Set*Volume method returns early while
		/// its manager is null.
		/// </summary>
		public void Initialize()
		{
			this.sndEffect = new SoundPlayer();
			sndEffect.Initialize(null);
			this.sndCheer = new SoundCheer();
			sndCheer.Initialize(null);
			this.sndCommentary = new SoundCommentary();
			sndCommentary.Initialize(null);

			SetEffectVolume();
			SetCheerVolume();
			SetCommentaryVolume();
		}

		/// <summary>
		/// Each manager is destroyed only if present and then dropped, which makes isValid false
		/// and turns the null-guarded methods into no-ops; a second Destroy call does nothing.
		/// </summary>
		public void Destroy()
		{
			if(null != sndEffect) sndEffect.Destroy();
			if(null != sndCheer) sndCheer.Destroy();
			if(null != sndCommentary) sndCommentary.Destroy();
			sndEffect = null;
			sndCheer = null;
			sndCommentary = null;
		}

		public void Update()
		{
		}

		public void Pause()
		{
			sndEffect.Pause();
			sndCheer.Pause();
			sndCommentary.Pause();
		}

		public void UnPause()
		{
			sndEffect.UnPause();
			sndCheer.UnPause();
			sndCommentary.UnPause();

			SetEffectVolume();
			SetCheerVolume();
			SetCommentaryVolume();
		}

		public void PlaySound(EffectSoundType sndType)
		{
			if(false == this.isValid) return;
			// The exact-zero test skips the call entirely when the effect volume setting is 0.
			// SetEffectVolume handles the Play_EFFECT flag separately by muting the manager.
			if(0.0f == GameSetting.GetSetting_Float(SettingType.Volume_EFFECT)) return;

			sndEffect.Play(sndType, true, 0.0f, 0.0f);
		}

		public void StopSound(EffectSoundType sndType)
		{
			if(false == this.isValid) return;

			sndEffect.Stop(sndType, 0.0f);
		}

		public void PlayCheer(CheerSoundType sndType)
		{
			if(null == sndCheer) return;
			if(0.0f == GameSetting.GetSetting_Float(SettingType.Volume_CHEERSONG)) return;

			sndCheer.Break();
			sndCheer.Play(sndType, true, 0.0f, 0.0f);
		}

		public void PlayCheer(string cheer)
		{
			if(null == sndCheer) return;
			if(0.0f == GameSetting.GetSetting_Float(SettingType.Volume_CHEERSONG)) return;

			sndCheer.Break();
			sndCheer.PlayCheer(cheer);
		}

		public void StopCheer(float fadeTime = 1.0f)
		{
			if(null == sndCheer) return;

			sndCheer.StopCheer(fadeTime);
		}

		public void PlayCommentary(string fileName)
		{
			if(0.0f == GameSetting.GetSetting_Float(SettingType.Volume_COMMENTARY)) return;
			sndCommentary.PlayCommentary(fileName);
		}

		public void SetEffectVolume()
		{
			if(null == sndEffect) return;

			if(true == GameSetting.GetSetting_Bool(SettingType.Play_EFFECT))
			{
				// Final volume is the group level from SoundGroupTBL times the setting, scaled by
				// 0.01; a group level of 0.8 and a setting of 50 give 0.8 × 50 × 0.01 = 0.4. With
				// Play_EFFECT off the manager is set to 0 instead and its clips stay loaded. Cheer
				// and commentary volumes follow the same formula with their own group and
				// settings.
				sndEffect.SetVolume(SoundGroupTBL.GetData(SoundGroupType.Effect) * GameSetting.GetSetting_Float(SettingType.Volume_EFFECT) * 0.01f);
			}
			else
			{
				sndEffect.SetVolume(0.0f);
			}
		}

		public void SetCheerVolume()
		{
			if(null == sndCheer) return;

			if(true == GameSetting.GetSetting_Bool(SettingType.Play_CHEERSONG))
			{
				sndCheer.SetVolume(SoundGroupTBL.GetData(SoundGroupType.Cheer) * GameSetting.GetSetting_Float(SettingType.Volume_CHEERSONG) * 0.01f);
			}
			else
			{
				sndCheer.SetVolume(0.0f);
			}
		}

		public void SetCommentaryVolume()
		{
			if(null == sndCommentary) return;

			if(true == GameSetting.GetSetting_Bool(SettingType.Play_COMMENTARY))
			{
				sndCommentary.SetVolume(SoundGroupTBL.GetData(SoundGroupType.Commentary) * GameSetting.GetSetting_Float(SettingType.Volume_COMMENTARY) * 0.01f);
			}
			else
			{
				sndCommentary.SetVolume(0.0f);
			}
		}

		/// <summary>
		/// 사운드 참조 인터페이스 객체
		/// </summary>
		static ISoundBGM objBGMSound{ get; set; }

		/// <summary>
		/// objBGMSound is static, so one registration serves every GameSound instance, and a later
		/// registration replaces the earlier one; every BGM call is silently dropped while nothing
		/// is registered.
		/// </summary>
		public static void				RegisterBGMSound(ISoundBGM sBGM)
		{
			objBGMSound = sBGM;
		}

		public static void				RemoveBGMSound()
		{
			objBGMSound = null;
		}

		public static void				PlayBGMSound(BGMSoundType eType, bool forcePlay = true, float fadeTime = 0.0f, float delayTime = 0.0f)
		{
			if(objBGMSound != null)
			{
				objBGMSound.PlayBGMSound(eType, forcePlay, fadeTime, delayTime);
			}
		}

		public static void				StopBGMSound(BGMSoundType eType, float fadeTime = 0.0f)
		{
			if(objBGMSound != null)
			{
				objBGMSound.StopBGMSound(eType, fadeTime);
			}
		}

		public static void				StopBGMSound()
		{
			if(objBGMSound != null)
			{
				objBGMSound.StopBGMSound();
			}
		}

		/// <summary>
		/// Caches each loaded cheer clip by file path in dicClip, so a repeated file is loaded
		/// once, and all cached clips are unloaded together in Destroy.
		/// </summary>
		public class SoundCheer : TSoundManager<CheerSoundType>
		{
			Dictionary<string, AudioClip> dicClip;

			public SoundCheer()
			{
			}

			/// <summary>
			/// Registers one slot for each enum value below Max from the sound table. It then adds
			/// an empty Max slot with volume 1 and no loop, which PlayCheer(string) fills later.
			/// Returns true even when the base Initialize fails and no slots are added.
			/// </summary>
			public bool Initialize(GameObject root)
			{
				this.dicClip = new Dictionary<string, AudioClip>();
				
				if(Initialize(root, KeyComparer.comparer))
				{
					for (CheerSoundType type = 0; type < CheerSoundType.Max; type++)
					{
						AddSound(type);
					}

					// 추가 연출 사운드 적용
					Add(CheerSoundType.Max, null, 1.0f, false);
				}

				return true;
			}

			/// <summary>
			/// Clips have their audio data unloaded after base.Destroy, and the cache is emptied so
			/// a later request loads the file again.
			/// </summary>
			public void Destroy()
			{
				base.Destroy();

				foreach(KeyValuePair<string, AudioClip> item in dicClip)
				{
					item.Value.UnloadAudioData();
				}
				this.dicClip.Clear();
			}

			void AddSound(CheerSoundType type)
			{
				// A type with no table entry, or whose clip fails to load, gets no slot;
				// adjustVolume is divided by 100, so 80 gives 0.8.
				SoundData data = AppSound.GetSound(SoundGroupType.Cheer, (int)type);
				if(null == data) return;

				AudioClip clip = Singleton<AssetManager>.Inst.LoadAssetRes<AudioClip>(RESOURCE_TYPE.Sound, "cheersong", data.filepath);
				if(null != clip)
				{
					// Two enum values that share a file reuse one cache entry, which keeps
					// Dictionary.Add from throwing on the duplicate key.
					if(!dicClip.ContainsKey(data.filepath))
						dicClip.Add(data.filepath, clip);

					Add(type, clip, data.adjustVolume / 100f, data.loop);
				}
			}

			public void PlayCheer(string filepath)
			{
				AudioClip clip = null;
				// A failed load is not cached, so the same path is tried again on the next call; a
				// cached path skips the asset load.
				if(!dicClip.ContainsKey(filepath))
				{
					clip = Singleton<AssetManager>.Inst.LoadAssetRes<AudioClip>(RESOURCE_TYPE.Sound, "cheersong", filepath);
					if(null != clip)
					{
						dicClip.Add(filepath, clip);
					}
				}
				else
				{
					dicClip.TryGetValue(filepath, out clip);
				}

				if(null != clip)
				{
					// The clip is swapped into the single Max slot before playing, so each new
					// file cheer replaces whatever that slot held.
					ApplyClip(CheerSoundType.Max, clip);
					Play(CheerSoundType.Max, true, 0.0f, 0.0f);
				}
			}

			public void StopCheer(float fadeTime)
			{
				for (CheerSoundType type = 0; type < CheerSoundType.Max; type++)
				{
					Stop(type, fadeTime);
				}
				Stop(CheerSoundType.Max, fadeTime);
			}

			#region Key comparer

			//-------------------------------------------------------
			// Key 타입 Comparer class
			//-------------------------------------------------------

			class KeyComparer : IEqualityComparer<CheerSoundType>
			{
				public static KeyComparer comparer = new KeyComparer();

				//성능을 위해..
				int IEqualityComparer<CheerSoundType>.GetHashCode(CheerSoundType obj)
				{
					// The enum's integer value is its hash, so distinct members never share a
					// hash.
					return (int)obj;
				}
				bool IEqualityComparer<CheerSoundType>.Equals(CheerSoundType x, CheerSoundType y)
				{
					return x == y;
				}
			}

			#endregion
		}

		/// <summary>
		/// Commentary has no per-type slots: every file plays through the one Max slot and replaces
		/// its clip each time, and loaded clips are cached by path in the same way as cheers.
		/// </summary>
		public class SoundCommentary : TSoundManager<CommentarySoundType>
		{
			Dictionary<string, AudioClip> dicClip;

			public SoundCommentary()
			{
			}

			public bool Initialize(GameObject root)
			{
				this.dicClip = new Dictionary<string, AudioClip>();

				if(Initialize(root, KeyComparer.comparer))
				{
					Add(CommentarySoundType.Max, null, 1.0f, false);
				}

				return true;
			}

			public void Destroy()
			{
				base.Destroy();

				foreach(KeyValuePair<string, AudioClip> item in dicClip)
				{
					item.Value.UnloadAudioData();
				}
				this.dicClip.Clear();
			}

			public void PlayCommentary(string filepath)
			{
				AudioClip clip = null;
				if(!dicClip.ContainsKey(filepath))
				{
					clip = Singleton<AssetManager>.Inst.LoadAssetRes<AudioClip>(RESOURCE_TYPE.Sound, "commentary", filepath);		
					if(null != clip)
					{
						dicClip.Add(filepath, clip);
					}
				}
				else
				{
					dicClip.TryGetValue(filepath, out clip);
				}

				if(null != clip)
				{
					ApplyClip(CommentarySoundType.Max, clip);
					Play(CommentarySoundType.Max, true, 0.0f, 0.0f);
				}
			}

			/// <summary>
			/// Stops only the Max slot, with no fade, since that is the only slot this manager
			/// registers.
			/// </summary>
			public void StopCommentary()
			{
				Stop(CommentarySoundType.Max, 0.0f);
			}

			#region Key comparer

			//-------------------------------------------------------
			// Key 타입 Comparer class
			//-------------------------------------------------------

			class KeyComparer : IEqualityComparer<CommentarySoundType>
			{
				public static KeyComparer comparer = new KeyComparer();

				//성능을 위해..
				int IEqualityComparer<CommentarySoundType>.GetHashCode(CommentarySoundType obj)
				{
					return (int)obj;
				}
				bool IEqualityComparer<CommentarySoundType>.Equals(CommentarySoundType x, CommentarySoundType y)
				{
					return x == y;
				}
			}

			#endregion
		}

		/// <summary>
		/// Effect clips are loaded once at Initialize and kept only in the base manager's slots, so
		/// Destroy needs nothing beyond the base cleanup.
		/// </summary>
		public class SoundPlayer : TSoundManager<EffectSoundType>
		{
			public SoundPlayer()
			{
			}

			public bool Initialize(GameObject root)
			{
				if(Initialize(root, KeyComparer.comparer))
				{
					for (EffectSoundType type = 0; type < EffectSoundType.Max; type++)
					{
						AddSound(type);
					}
				}

				return true;
			}

			public void Destroy()
			{
				base.Destroy();
			}

			void AddSound(EffectSoundType type)
			{
				SoundData data = AppSound.GetSound(SoundGroupType.Effect, (int)type);
				if(null == data) return;

				// The table's filepath is prefixed with Sound/ and read through Resources.Load; a
				// missing asset returns null and that type is skipped.
				AudioClip clip = Resources.Load<AudioClip>(string.Format("Sound/{0}", data.filepath));
				if(null != clip)
				{
					Add(type, clip, data.adjustVolume / 100f, data.loop);
				}
			}

			#region Key comparer

			//-------------------------------------------------------
			// Key 타입 Comparer class
			//-------------------------------------------------------

			class KeyComparer : IEqualityComparer<EffectSoundType>
			{
				public static KeyComparer comparer = new KeyComparer();

				//성능을 위해..
				int IEqualityComparer<EffectSoundType>.GetHashCode(EffectSoundType obj)
				{
					return (int)obj;
				}
				bool IEqualityComparer<EffectSoundType>.Equals(EffectSoundType x, EffectSoundType y)
				{
					return x == y;
				}
			}

			#endregion
		}
	}
}
