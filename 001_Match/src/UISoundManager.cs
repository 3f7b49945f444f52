/*
 * Registers every interface sound effect from the Effect sound group as a clip in the base sound
 * manager, under a persistent "UISound" object. Initialize creates and parents that root once,
 * then walks enum values from GameStart up to but not including 154. It skips values the enum does
 * not define and entries whose table row or clip is missing. Playback itself is left to the base
 * class.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UISoundManager : TSoundManager<UIEffectSound>
{
    GameObject goUISoundRoot;

    private class KeyComparer : System.Collections.Generic.IEqualityComparer<UIEffectSound>
    {
        public static KeyComparer comparer = new KeyComparer();
        public int GetHashCode(UIEffectSound obj) { return (int)obj; }
        public bool Equals(UIEffectSound x, UIEffectSound y) { return x == y; }
    }

    public bool Initialize(GameObject goParent = null)
    {
        if (null == goUISoundRoot)
        {
            goUISoundRoot = new GameObject("UISound");
            GameObject.DontDestroyOnLoad(goUISoundRoot);
            GameObjectUtil.AttachObject(goParent, goUISoundRoot);
        }

        // base 초기화
        if(base.Initialize(goUISoundRoot, KeyComparer.comparer))
        {
            var i = UIEffectSound.GameStart;
            for(; (int)i < 154; ++i)
            {
                if(false == System.Enum.IsDefined(i.GetType(), i))
                    continue;

                AddSound(i);
            }
        }

        return true;
    }

    /// <summary>
    /// Hides the base Destroy, so the root is removed only when this is called through a
    /// UISoundManager reference. The root is detached first so it leaves its parent at once.
    /// </summary>
    public new void Destroy()
    {
        // base 해제
        base.Destroy();

        if (null != goUISoundRoot)
        {
            goUISoundRoot.transform.parent = null;
            GameObject.Destroy(goUISoundRoot);
            goUISoundRoot = null;
        }
    }

    private void AddSound(UIEffectSound type)
    {
        SoundData data = AppSound.GetSound(SoundGroupType.Effect, (int)type);
        if(null == data)
        {
            return;
        }
        
        var clip = Resources.Load<AudioClip>(string.Format("Sound/{0}", data.filepath));
        if (null != clip)
        {
            base.Add(type, clip, data.adjustVolume/100.0f, data.loop);
        }
    }
}
