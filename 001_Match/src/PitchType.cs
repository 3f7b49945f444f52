// 구종 슬롯 (PlayerBallStat.txt 의 pitchTID 8개, StatUnit.pitchStats 의 인덱스)
public enum PitchType
{
	Pitch00 = 0,
	Pitch01,
	Pitch02,
	Pitch03,
	Pitch04,
	Pitch05,
	Pitch06,
	Pitch07,
	Max
}
