/*
 * Season awards: None at 0, the Golden_ positional awards at 1 to 10, batter awards at 11 to 18,
 * pitcher awards at 19 to 25, then Best_Pitcher, Best_Batter, Season_MVP and Series_MVP at 26 to
 * 29, with MaxType at 30.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ClientCommon;
using LitJson;
using UDT;

namespace LeagueSeason
{
    public enum PlayerAwardType
    {
        None,
        Golden_P,
        Golden_C,
        Golden_1B,
        Golden_2B,
        Golden_3B,
        Golden_SS,
        Golden_LF,
        Golden_CF,
        Golden_RF,
        Golden_DH,
        Batter_AVG,
        Batter_Hits,
        Batter_Homerun,
        Batter_Steal,
        Batter_RBI,     //타점 왕      
        Batter_Runs,    //득점 왕
        Batter_OBP,     //최고 출루
        Batter_SLG,     //최고 장타
        Pitcher_Win,
        Pitcher_Save,
        Pitcher_WHIP,
        Pitcher_Innings,
        Pitcher_SO,
        Pitcher_ERA,
        Pitcher_Hold,
        Best_Pitcher,   //최고 투수
        Best_Batter,    //최고 타자
        Season_MVP,     //시즌 MVP
        Series_MVP,     //시리즈 MVP
        MaxType,
    }
}
