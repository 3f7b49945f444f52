// 구종 능력치 (PlayerPitchStat.stats 의 인덱스)
public enum PitchStatType
{
	Movement = 0,		//!< 무브먼트
	Velocity = 1,		//!< 구속
	Max
}
