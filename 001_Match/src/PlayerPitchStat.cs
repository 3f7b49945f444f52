// 구종 하나의 능력치 (구종 TID 와 무브먼트 / 구속)
public class PlayerPitchStat
{
	public int pitchTID;		//!< 구종 TID (BallDataTBL, 0 : 없음)
	public int[] stats = new int[(int)PitchStatType.Max];		//!< PitchStatType 순서

	public int movement { get { return stats[(int)PitchStatType.Movement]; } }
	public int velocity { get { return stats[(int)PitchStatType.Velocity]; } }

	//!< 구종이 있는 슬롯
	public bool isValid { get { return 0 < pitchTID; } }

	//!< 무브먼트와 구속의 평균
	public int average { get { return UnityEngine.Mathf.RoundToInt((movement + velocity) * 0.5f); } }

	public void Reset()
	{
		for (int i = 0; i < stats.Length; i++)
		{
			stats[i] = 0;
		}
	}
}
