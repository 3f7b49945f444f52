/*
 * Loads the background-music clips listed in the BGM sound group into the base sound manager,
 * under a persistent "UIBGM" object, and cycles playback among track values up to 3. Initialize
 * must run before PlayRandom. It builds the root, registers every defined enum value below 15
 * whose clip loads, and seeds a random current track. PlayRandom moves to the next loaded track
 * and fades out the old one, and StopBGM fades out everything.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIBGMManager : TSoundManager<BGMSoundType>
{
    GameObject goUIBGMRoot;
    /// <summary>
    /// Stays Max until Initialize seeds it with 1 or 2, because Random.Range excludes its integer
    /// upper bound.
    /// </summary>
    BGMSoundType eCurPlayType = BGMSoundType.Max;

    /// <summary>
    /// Hashes the enum by its underlying integer and compares values directly. It is passed to the
    /// base Initialize as the dictionary key comparer.
    /// </summary>
    private class KeyComparer : System.Collections.Generic.IEqualityComparer<BGMSoundType>
    {
        public static KeyComparer comparer = new KeyComparer();
        public int GetHashCode(BGMSoundType obj) { return (int)obj; }
        public bool Equals(BGMSoundType x, BGMSoundType y) { return x == y; }
    }

    public bool Initialize(GameObject goParent = null)
    {
        if (null == goUIBGMRoot)
        {
            goUIBGMRoot = new GameObject("UIBGM");
            GameObject.DontDestroyOnLoad(goUIBGMRoot);
            GameObjectUtil.AttachObject(goParent, goUIBGMRoot);
        }

        // base 초기화
        if (Initialize(goUIBGMRoot, KeyComparer.comparer))
        {
            var i = BGMSoundType.Main_1;
            for (; (int)i < 15; ++i)
            {
                if (false == System.Enum.IsDefined(i.GetType(), i))
                    continue;

                AddSound(i);
            }
        }

        int iPlayType = UnityEngine.Random.Range(1, 3);
        eCurPlayType = (BGMSoundType)iPlayType;

        return true;
    }

    /// <summary>
    /// Hides the base Destroy rather than overriding it, so the root object is torn down only when
    /// this is called through a UIBGMManager reference.
    /// </summary>
    public new void Destroy()
    {
        // base 해제
        base.Destroy();

        if (null != goUIBGMRoot)
        {
            goUIBGMRoot.transform.parent = null;
            GameObject.Destroy(goUIBGMRoot);
            goUIBGMRoot = null;
        }
    }

    private void AddSound(BGMSoundType type)
    {
        SoundData data = AppSound.GetSound(SoundGroupType.BGM, (int)type);
        if (null == data)
        {
            return;
        }

        var clip = Resources.Load<AudioClip>(string.Format("Sound/{0}", data.filepath));
        if (null != clip)
        {
            // A table volume of 80 becomes 0.8.
            base.Add(type, clip, data.adjustVolume / 100.0f, data.loop);
        }
    }

    public void PlayRandom()
    {
        BGMSoundType psType = eCurPlayType;
        BGMSoundType cType = psType;

        // Tries at most three successors, wrapping past 3 back to Main_1, and stops at the first
        // one that was loaded. For example, current 2 gives 3 and current 3 gives Main_1. If none
        // was loaded, the last candidate tried is kept anyway.
        for (int i = 1; i <= 3; ++i)
        {
            ++cType;
            if ((int)cType > 3)
                cType = BGMSoundType.Main_1;

            if (sounds.ContainsKey(cType))
                break;
        }

        if (cType != eCurPlayType && IsPlaying(eCurPlayType))
            base.Stop(eCurPlayType, 0.5f);

        eCurPlayType = cType;

        if (false == IsPlaying(cType))
        {
            base.Play(cType, fadeTime: 0.5f, delayTime: 0.0f);
        }
    }

    public void StopBGM()
    {
        base.StopAll(0.5f);
    }
}
