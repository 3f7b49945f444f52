// 게임 중 선수 한 명의 기록: 이번 경기의 타자/투수/연속 기록, 시즌 기록, 그리고 그 합(totalRecord).
namespace Match
{
	public class PlayerRecorder
	{
		public PlayerRecorder(int uID, int TID, int teamTID)
		{
			batterRecord = new BatterRecord(uID, TID, teamTID);
			pitcherRecord = new PitcherRecord(uID, TID, teamTID);
			streakRecord = new StreakRecord(uID, TID, teamTID);
			totalRecord = new TotalRecord(uID, TID, teamTID);
			RefreshTotalReocrd();
		}

		public BatterRecord batterRecord { get; private set; }		//!< 이번 경기 타자 기록
		public PitcherRecord pitcherRecord { get; private set; }	//!< 이번 경기 투수 기록
		public StreakRecord streakRecord { get; private set; }		//!< 연속 기록
		public IRecord sBatterRecord { get; set; }					//!< 시즌 타자 기록
		public IRecord sPitcherRecord { get; set; }					//!< 시즌 투수 기록
		public TotalRecord totalRecord { get; private set; }		//!< 경기 + 시즌

		//!< 교체로 들어갈 수 있음: 이번 경기에 아직 나오지 않은 선수
		public bool isChangable
		{
			get { return 0 == batterRecord.GetRecord(BatterRecord.Type.Game) && 0 == pitcherRecord.GetRecord(PitcherRecord.Type.Game); }
		}

		//!< 타자 기록 설정 (isAdd : 누적)
		public void SetRecord(BatterRecord.Type type, int value, bool isAdd = false)
		{
			if (isAdd)
				batterRecord.SetRecord(type, batterRecord.GetRecord(type) + value);
			else
				batterRecord.SetRecord(type, value);
		}

		//!< 투수 기록 설정 (isAdd : 누적)
		public void SetRecord(PitcherRecord.Type type, int value, bool isAdd = false)
		{
			if (isAdd)
				pitcherRecord.AddRecord(type, value);
			else
				pitcherRecord.SetRecord(type, value);
		}

		public int GetRecord(BatterRecord.Type type)
		{
			return batterRecord.GetRecord(type);
		}

		public int GetRecord(PitcherRecord.Type type)
		{
			return pitcherRecord.GetRecord(type);
		}

		//!< 경기 기록과 시즌 기록을 totalRecord 에 다시 묶는다
		public void RefreshTotalReocrd()
		{
			totalRecord.SetReocrd(batterRecord, sBatterRecord as BatterRecord);
			totalRecord.SetRecord(pitcherRecord, sPitcherRecord as PitcherRecord);
		}
	}
}
