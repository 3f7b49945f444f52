/*
 * Pairs a player record with a point value computed from it; teamTID falls back to 0 when there is
 * no record.
 */
namespace LeagueSeason
{
	/// <summary>
	/// 기록과 그 기록으로 계산한 포인트.
	/// </summary>
	public class PlayerPoint
	{
		public PlayerPoint(IRecord record, int point)
		{
			this.record = record;
			this.point = point;
		}

		public IRecord record { get; private set; }
		public int point { get; private set; }
		public int teamTID { get { return (null != record) ? record.teamTID : 0; } }

		//!< 포인트 내림차순.
		public static int CompareByPoint(PlayerPoint left, PlayerPoint right)
		{
			// Comparing right to left sorts high points first, for example 50 before 30.
			return right.point.CompareTo(left.point);
		}
	}
}
