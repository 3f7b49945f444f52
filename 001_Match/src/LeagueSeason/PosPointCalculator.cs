namespace LeagueSeason
{
	/// <summary>
	/// 기록으로 선수 포인트를 계산한다 : 포지션별 수상 (골든글러브, 올스타) 과 한 경기의 활약 (MVP).
	/// </summary>
	public class PosPointCalculator : IPosPointCalculator
	{
		//!< 야수 : 루타, 타점, 득점, 볼넷/사구, 도루에서 삼진과 실책을 뺀다.
		public int GetFielderAwardPoint(IRecord record)
		{
			BatterRecord br = record as BatterRecord;
			return (null == br) ? 0 : GetGamePlayPoint(br) - 10 * br.GetRecord(BatterRecord.Type.BError);
		}

		//!< 선발 : 이닝과 탈삼진, 승/퀄리티스타트/완투/완봉에서 자책점과 패를 뺀다.
		public int GetStarterAwardPoint(IRecord record)
		{
			PitcherRecord pr = record as PitcherRecord;
			if (null == pr)
				return 0;
			return GetPitchingPoint(pr) + 20 * pr.GetRecord(PitcherRecord.Type.Win) - 10 * pr.GetRecord(PitcherRecord.Type.Lose)
				+ 10 * (pr.GetRecord(PitcherRecord.Type.QS) + pr.GetRecord(PitcherRecord.Type.CG) + pr.GetRecord(PitcherRecord.Type.SHO));
		}

		//!< 구원 : 이닝과 탈삼진, 세이브/홀드/승에서 자책점과 패를 뺀다.
		public int GetRelieferAwardPoint(IRecord record)
		{
			PitcherRecord pr = record as PitcherRecord;
			if (null == pr)
				return 0;
			return GetPitchingPoint(pr) + 20 * (pr.GetRecord(PitcherRecord.Type.Save) + pr.GetRecord(PitcherRecord.Type.Hold))
				+ 10 * pr.GetRecord(PitcherRecord.Type.Win) - 10 * pr.GetRecord(PitcherRecord.Type.Lose);
		}

		//!< 타자의 경기 활약 : 루타 10, 타점/득점/도루 10, 볼넷/사구 5, 삼진 -5.
		public int GetGamePlayPoint(BatterRecord record)
		{
			int bases = record.GetRecord(BatterRecord.Type.Hit1) + 2 * record.GetRecord(BatterRecord.Type.Hit2)
				+ 3 * record.GetRecord(BatterRecord.Type.Hit3) + 4 * record.GetRecord(BatterRecord.Type.Homerun);
			return 10 * (bases + record.GetRecord(BatterRecord.Type.RBI) + record.GetRecord(BatterRecord.Type.Runs) + record.GetRecord(BatterRecord.Type.StealSuccess))
				+ 5 * (record.GetRecord(BatterRecord.Type.Balls) + record.GetRecord(BatterRecord.Type.BallD)) - 5 * record.GetRecord(BatterRecord.Type.StrikeOut);
		}

		//!< 투수의 경기 활약 : 투구 내용에 승/세이브/홀드.
		public int GetGamePlayPoint(PitcherRecord record)
		{
			return GetPitchingPoint(record) + 20 * (record.GetRecord(PitcherRecord.Type.Win) + record.GetRecord(PitcherRecord.Type.Save))
				+ 10 * record.GetRecord(PitcherRecord.Type.Hold);
		}

		//!< 투구 내용 : 아웃 3, 탈삼진 5, 피안타/볼넷/사구 -3, 자책점 -10.
		static int GetPitchingPoint(PitcherRecord record)
		{
			return 3 * record.GetRecord(PitcherRecord.Type.Outs) + 5 * record.GetRecord(PitcherRecord.Type.PStrikeOut)
				- 3 * (record.GetRecord(PitcherRecord.Type.PHit) + record.GetRecord(PitcherRecord.Type.Balls) + record.GetRecord(PitcherRecord.Type.BallD))
				- 10 * record.GetRecord(PitcherRecord.Type.ER);
		}
	}
}
