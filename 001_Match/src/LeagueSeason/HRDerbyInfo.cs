/*
 * Stores the derby's status, round, draw flag and home run count; the four-value Reset replaces
 * all of them, while the one-value Reset changes only the status and keeps the round, draw flag
 * and count.
 */
using Match;

namespace LeagueSeason
{
	/// <summary>
	/// 홈런더비 진행 상태.
	/// </summary>
	public class HRDerbyInfo
	{
		public HRDerbyStatus status { get; private set; }
		public int round { get; private set; }
		public bool isDraw { get; private set; }
		public int hrCount { get; private set; }

		public void Reset(HRDerbyStatus _status, int _round, bool _isDraw, int _hrCount)
		{
			status = _status;
			round = _round;
			isDraw = _isDraw;
			hrCount = _hrCount;
		}

		public void Reset(HRDerbyStatus _status)
		{
			status = _status;
		}
	}
}
