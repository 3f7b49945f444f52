/// <summary>
/// 기록 종류.
/// </summary>
public enum RecordType
{
	Batter,			//!< BatterRecord
	Pitcher,		//!< PitcherRecord
	Real,			//!< RealRecord
	Streak,			//!< StreakRecord
	Total,			//!< TotalRecord
}
