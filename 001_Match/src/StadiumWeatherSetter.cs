using UnityEngine;
using Match;

/// <summary> 경기장 날씨 셋 클래스 </summary>
public class StadiumWeatherSetter
{
	public StadiumWeatherSetter()
	{}
}
