using System.Collections.Generic;

using UnityEngine;

/// <summary> [사운드] 소리 커지거나 줄어들게 하기 </summary>
/// 
/// <remarks> AudioSource 에 대한 볼륨 증감을 지원함. </remarks>
public class SoundFading : MonoBehaviour{
    /// <summary> 페이드 정보 </summary>
    protected class FadeInfo{
        public FadeInfo(AudioSource aud, float val, float slp){
            audio = aud;
            value = val;
            slope = slp;
        }
        public AudioSource audio { get; set; }
        public float value { get; set; }
        public float slope { get; set; }

        /// <summary> [업뎃 갱신] FadeIn/FadeOut을 업데이트한다. </summary>
        /// <param name="deltaTime"> 프레임 시간 </param>
        /// <returns> 클리어가 필요한 상화? </returns>
        public bool Update(float deltaTime){
            bool clear = false;
            float volume = audio.volume + slope * deltaTime;

            if(0.0f > slope){
                if(volume < value){
                    if(volume < 0f)
                        audio.Stop();
                        
                    clear = true;
                    volume = value;
                }
            }
            else if(0.0f < slope){
                if(value < volume){
                    clear = true;
                    volume = value;
                }
            }
            audio.volume = volume;

            return clear;
        }
    }


    protected List<FadeInfo> fadeInfos = new List<FadeInfo>();
    protected List<FadeInfo> clearInfos = new List<FadeInfo>();


    /// <summary> [유효성 검사] </summary>
    /// <param name="audio"> 오디오 </param>
    /// <param name="volume"> 목표 볼륨 </param>
    public bool IsValid(AudioSource audio, float volume, float speed){
        if(null == audio)
            return false;

        if(false == audio.isPlaying)
            return false;

        if(volume == audio.volume)
            return false;

        if(speed <= 0f)
        {
            audio.volume = volume;
            return false;
        }
        
        return true;
    }


    /// <summary> [유효성 검사] 이미 기능이 등록 됬는지 유효성 검사 </summary>
    public bool IsExists(AudioSource audio){
        foreach(FadeInfo it in fadeInfos){
            if(it.audio == audio)
                return true;
        }
        return false;
    }


    /// <summary> [볼륨조정] 지정된 분량의 사운드 크기가 변화. </summary>
    public bool Fading(AudioSource audio, float volume, float speed = 0.3f){
        if(false == IsValid(audio, volume, speed))
            return false;

        Remove(audio);
        fadeInfos.Add(new FadeInfo(audio, volume
            , volume < audio.volume ? -speed : speed));
        return true;
    }


    /// <summary> [볼륨증가] 지정된 분량의 사운드 크기가 변화. </summary>
    public bool FadeIn(AudioSource audio, float volume = 1f, float speed = 0.3f){
        if(false == IsValid(audio, volume, speed))
            return false;

        if(volume < audio.volume)
            return false;

        Remove(audio);
        fadeInfos.Add(new FadeInfo(audio, volume, speed));
        return true;
    }
    


    /// <summary> [볼륨감소] 지정된 분량의 사운드 크기가 변화. </summary>
    public bool FadeOut(AudioSource audio, float volume = 0f, float speed = 0.3f){
        if(false == IsValid(audio, volume, speed))
            return false;

        if(audio.volume < volume)
            return false;

        Remove(audio);
        fadeInfos.Add(new FadeInfo(audio, volume, -speed));
        return true;
    }


    /// <summary> [제거] 사용중인 패이드 사운드 중지 </summary>
    public bool Remove(AudioSource audio){
        if(fadeInfos.Count == 0)
            return false;

        foreach(FadeInfo it in fadeInfos){
            if(it.audio == audio){
                fadeInfos.Remove(it);
                return true;
            }
        }
        return false;
    }


    /// <summary> [제거] 모두 제거 </summary>
    public void Clear(){
        fadeInfos.Clear();
        clearInfos.Clear();
    }
    

    private void Update(){
        if(fadeInfos.Count == 0)
            return;

        foreach(FadeInfo it in fadeInfos){
            if(it.Update(Time.deltaTime))
                clearInfos.Add(it);
        }

        if(0 < clearInfos.Count){
            foreach(FadeInfo it in clearInfos)
                fadeInfos.Remove(it);
            clearInfos.Clear();
        }
    }
}
