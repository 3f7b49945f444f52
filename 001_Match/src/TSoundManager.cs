using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary> 사운드 매니저 </summary>
/// <typeparam name="ESound"> 기능 enum 타입 </typeparam>
public class TSoundManager<ESound> where ESound : struct, IComparable, IConvertible, IFormattable {
    /// <summary> 사운드 정보 데이터 </summary>
    protected class SoundInfo{
        public SoundInfo(GameObject snd, float volume) {
            sound = snd;
            audio = snd.GetComponent<AudioSource>();
            this.volume = volume;
        }
        public GameObject sound { get; private set; }   ///< 기능
        public AudioSource audio { get; private set; }  ///< 사운드
        public float volume { get; private set; }       ///< 볼륨
    }

    /// <summary> 기능 사운드 리스트 </summary>
    protected Dictionary<ESound, SoundInfo> sounds { get; private set; }
    protected SoundFading fading { get; private set; } ///< 서서히 볼륨 조절에 자용: AudioSource Helper Component
    public GameObject goRoot { get; private set; } ///< 사운드들 소속될 오브젝트

    public float volume { get; private set; } ///< 볼륨
    public bool active { get; private set; } ///< 사운드 활성화

    public bool isValid { get { return null != sounds; } } ///< 유효성 확인
    public bool isActive { get { return active && isValid; } } ///< 사운드 활성화 + 유효성

    /// <summary> [초기화] 초기화, 루트를 지정, 비교자를 지정. </summary>
    /// <param name="root"> 사운드들이 소속될 객체 </param>
    /// <param name="comparer"> 비교자 </param>
    public bool Initialize(GameObject root, IEqualityComparer<ESound> comparer = null) {
        sounds = new Dictionary<ESound, SoundInfo>(comparer);
        goRoot = root;
        if(null == goRoot) goRoot = new GameObject("Sound(s)");

        fading = goRoot.GetComponent<SoundFading>();
        if(null == fading) fading = goRoot.AddComponent<SoundFading>();

        volume = 1f;
        active = true;

        return true;
    }

    /// <summary> 제거, 파괴 </summary>
    public void Destroy() {
        goRoot = null;
        if(null != sounds){
            StopAll();
            foreach(KeyValuePair<ESound, SoundInfo> it in sounds) {
                if(it.Value.audio.clip)
                    it.Value.audio.clip.UnloadAudioData();
            }

            sounds.Clear();
            sounds = null;
        }

        if(null != fading) {
            fading.Clear();
            fading = null;
        }
    }

    /// <summary> [OPTION] 사운드 추가 </summary>
    /// <param name="eSound"> 기능(enum) </param>
    /// <param name="clip"> AudioClip </param>
    /// <param name="volume"> 클립의 볼륨 </param>
    /// <param name="IsLoop"> 루프의 유무 </param>
    public void Add(ESound eSound, AudioClip clip, float volume, bool IsLoop = false) {
        if(false == isValid)
            return;

        GameObject obj = null;
        if(sounds.ContainsKey(eSound)) obj = sounds[eSound].sound;
        else obj = new GameObject(eSound.ToString());

        if(null != obj) {
            AudioSource audio = obj.GetComponent<AudioSource>();
            if(null == audio) audio = obj.AddComponent<AudioSource>();
            audio.playOnAwake = false;
            if(null != clip) {
                audio.clip = clip;
                audio.loop = IsLoop;
            }

            Attach(obj, goRoot);
        }
        sounds[eSound] = new SoundInfo(obj, volume);
    }
    
    /// <summary> [제거] 사운드 제거 </summary>
    /// <param name="eSound"> 기능(enum) </param>
    public void Remove(ESound eSound) {
        if(false == isValid)
            return;

        if(false == sounds.ContainsKey(eSound))
            return;

        SoundInfo removed = sounds[eSound];
        sounds.Remove(eSound);
        if(null != removed && null != removed.sound)
            UnityEngine.Object.Destroy(removed.sound);
    }
    
    /// <summary> 사운드 붙이기</summary>
    public void Attach(GameObject sound, GameObject attach) {
        if((null == sound) || (null == attach))
            return;

        sound.transform.parent = attach.transform;
        sound.transform.localPosition = Vector3.zero;
        sound.transform.localRotation = Quaternion.identity;
        sound.transform.localScale = Vector3.one;

        if (sound.layer != attach.layer)
            sound.layer = attach.layer;
    }
    
    /// <summary> 실시간 사운드 추가</summary>
    /// <param name="eSound"> 기능(enum) </param>
    /// <param name="attach"> 붙일 객체 </param>
    public void Attach(ESound eSound, GameObject attach) {
        if(false == isValid)
            return;

        if(false == sounds.ContainsKey(eSound))
            return;

        SoundInfo info = sounds[eSound];
        if(null == info)
            return;

        Attach(info.sound, attach);
    }
    
    /// <summary> 실시간 사운드 제거</summary>
    public void Detach(ESound eSound, bool attachRoot = true) {
        if(false == isValid)
            return;

        if(false == sounds.ContainsKey(eSound))
            return;

        SoundInfo info = sounds[eSound];
        if(null == info)
            return;

        if(attachRoot) Attach(info.sound, goRoot);
        else info.sound.transform.parent = null;
    }
    
    /// <summary> 사운드 클립 교체 </summary>
    public void ApplyClip(ESound eSound, AudioClip clip) {
        if(false == isValid)
            return;

        if(false == sounds.ContainsKey(eSound))
            return;

        SoundInfo info = sounds[eSound];
        if(null == info)
            return;

        info.audio.clip = clip;
    }
    
    /// <summary> 루프 교체 </summary>   
    public void ApplyLoop(ESound eSound, bool loop) {
        if(false == isValid)
            return;

        if(false == sounds.ContainsKey(eSound))
            return;

        SoundInfo info = sounds[eSound];
        if(null == info)
            return;

        info.audio.loop = loop;
    }
    
    /// <summary> 사운드 활성화 유무 </summary> 
    public bool IsPlaying(ESound eSound) {
        if(false == isActive)
            return false;

        if(false == sounds.ContainsKey(eSound))
            return false;

        SoundInfo info = sounds[eSound];
        if(null == info)
            return false;

        return info.audio.isPlaying;
    }


    /// <summary> [사운드] 사운드 재생 </summary>
    /// <param name="eSound"> 기능(enum) </param>
    /// <param name="forcePlay"> 강제 재생 유무(true: 사운드가 사용 중이어도, 처음부터 재생) </param>
    /// <param name="fadeTime"> 페이드 시간 </param>
    /// <param name="delayTime"> 딜레이 시간(0f: 딜레이 사용 안함) </param>
    public void Play(ESound eSound, bool forcePlay = true, float fadeTime = 0f, float delayTime = 0f){
        if(false == isActive)
            return;

        if(false == sounds.ContainsKey(eSound))
            return;

        SoundInfo info = sounds[eSound];
        if(null == info)
            return;

        if(false == forcePlay)
        {
            if(info.audio.isPlaying)
                return;
        }

        if(null == info.audio.clip)
            return;

        if(0f < fadeTime) {
            info.audio.volume = 0f;
            if(0f < delayTime)
                info.audio.PlayDelayed(delayTime);
            else
                info.audio.Play();

            fading.FadeIn(info.audio,
                    this.volume * info.volume,
                    this.volume * info.volume / fadeTime);
        }
        else{
            info.audio.volume = this.volume * info.volume;
            if(0f < delayTime)
                info.audio.PlayDelayed(delayTime);
            else
                info.audio.Play();
        }
    }

    /// <summary> [사운드] 사운드 재생 - 볼륨 </summary>
    /// <param name="eSound"> 기능(enum) </param>
    /// <param name="volume"> 볼륨 </param>
    /// <param name="forcePlay"> 강제 재생 유무(true: 사운드가 사용 중이어도, 처음부터 재생) </param>
    /// <param name="fadeTime"> 페이드 시간 </param>
    /// <param name="delayTime"> 딜레이 시간(0f: 딜레이 사용 안함) </param>
    public void Play(ESound eSound, float volume, bool forcePlay = true, float fadeTime = 0f, float delayTime = 0f){
        if(false == isActive)
            return;

        if(false == sounds.ContainsKey(eSound))
            return;

        SoundInfo info = sounds[eSound];
        if(null == info)
            return;

        if(false == forcePlay)
        {
            if(info.audio.isPlaying)
                return;
        }

        if(null == info.audio.clip)
            return;

        if(0f < fadeTime) {
            info.audio.volume = 0f;
            if(0f < delayTime)
                info.audio.PlayDelayed(delayTime);
            else
                info.audio.Play();

            fading.FadeIn(info.audio,
                    volume * info.volume,
                    volume * info.volume / fadeTime);
        }
        else{
            info.audio.volume = volume * info.volume;
            if(0f < delayTime)
                info.audio.PlayDelayed(delayTime);
            else
                info.audio.Play();
        }
    }
    
    /// <summary> [사운드] 사운드 정지 </summary>
    public void Stop(ESound eSound, float fadeTime = 0f){
        if(false == isActive)
            return;

        if(false == sounds.ContainsKey(eSound))
            return;

        SoundInfo info = sounds[eSound];
        if(null == info)
            return;

        if(0f < fadeTime) fading.FadeOut(info.audio, 0f, fadeTime);
        else info.audio.Stop();
    }
    
    /// <summary> [사운드] 등록된 모든 사운드 정지 </summary>
    public void StopAll(float fadeTime = 0f){
        if(false == isActive)
            return;

        foreach(KeyValuePair<ESound, SoundInfo> it in sounds){
            if(0f < fadeTime) fading.FadeOut(it.Value.audio, 0f, fadeTime);
            else it.Value.audio.Stop();
        }
    }
    
    /// <summary> [사운드] 등록된 모든 사운드 일시정지 </summary>
    public void Pause(){
        if(false == isActive)
            return;

        foreach(KeyValuePair<ESound, SoundInfo> it in sounds){
            if(null == it.Value)
                continue;

            it.Value.audio.Pause();
        }
    }
    
    /// <summary> [사운드] 등록된 모든 사운드 일시정지 해제 </summary>
    public void UnPause(){
        if(false == isActive)
            return;

        foreach(KeyValuePair<ESound, SoundInfo> it in sounds){
            if(null == it.Value)
                continue;

            it.Value.audio.UnPause();
        }
    }
    
    /// <summary> [사운드] 모두 정지, 백그라운드 사운드는 유지 </summary>
    public void Break(){
        if(false == isActive)
            return;

        fading.Clear();
        foreach(KeyValuePair<ESound, SoundInfo> it in sounds){
            if(null == it.Value)
                continue;

            it.Value.audio.Stop();
        }
    }
    
    /// <summary> [사운드] 등록된 모든 사운드의 볼륨 변경 </summary>
    /// <param name="value"> 볼륨 </param>
    public void SetVolume(float value){
        if(volume == value)
            return;

        volume = value;
        foreach(KeyValuePair<ESound, SoundInfo> it in sounds){
            if(null == it.Value || false == it.Value.audio.isPlaying)
                continue;

            it.Value.audio.volume = it.Value.volume * volume;
        }
    }
    
    /// <summary> [사운드] 모든 사운드의 통합 제어 유무 </summary>
    /// <param name="value"> 활성화 유무 </param>
    public void SetActive(bool value){
        Break();
        active = value;  
    }
}
