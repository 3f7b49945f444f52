using System.Collections.Generic;
using UnitEnum;

/// <summary>
/// 퀵매치 데이터 : 모드, 경기 규칙, 즐겨찾기 팀, 전적, 선수/유저 기록, 통계.
/// </summary>
public class QuickMatchData
{
	public QuickMatch.Mode			playMode;				//!< 경기 모드.
	public PlayRuleType				playRuleType;			//!< 경기 규칙.
	public int[]					bookmarkTeamTID;		//!< 즐겨찾기 팀.

	public QuickMatch.Record[]		record;					//!< 모드별 전적.
	public Dictionary<PlayerRecord, List<QuickMatch.TopPlayerData>>	topPlayer;	//!< 기록별 상위 선수.

	public List<PitcherRecord>		pitcherRecord	= new List<PitcherRecord>();	//!< 선수 투수 기록.
	public List<BatterRecord>		batterRecord	= new List<BatterRecord>();		//!< 선수 타자 기록.

	public UserPlayPattern[]		userPlayPattern		= new UserPlayPattern[(int)QuickMatch.Mode.Max];	//!< 모드별 유저 플레이 성향.
	public PitcherRecord[]			userPitcherRecord	= new PitcherRecord[(int)QuickMatch.Mode.Max];		//!< 모드별 유저 투수 기록.
	public BatterRecord[]			userBatterRecord	= new BatterRecord[(int)QuickMatch.Mode.Max];		//!< 모드별 유저 타자 기록.

	public QuickMatch.Statistic		statistic_My	= new QuickMatch.Statistic();	//!< 내 팀별 통계.
	public QuickMatch.Statistic		statistic_Total	= new QuickMatch.Statistic();	//!< 전체 팀별 통계.

	public QuickMatchData()
	{
		for (int i = 0; i < (int)QuickMatch.Mode.Max; ++i)
		{
			userPlayPattern[i]		= new UserPlayPattern();
			userPitcherRecord[i]	= new PitcherRecord(0, 0, 0);
			userBatterRecord[i]		= new BatterRecord(0, 0, 0);
		}
	}
}
