/// <summary>
/// 선수 기록 Interface. (Batter / Pitcher / Real / Streak / Total)
/// </summary>
public interface IRecord
{
	RecordType recordType { get; }		//!< 기록 종류.
	int uniqueID { get; }				//!< 카드 UID.
	int cardTID { get; }				//!< 카드 TID.
	int teamTID { get; }				//!< 팀 TID.

	void Reset ();						//!< 기록 초기화.
}
