/// <summary>
/// 투수 기록 Class.
/// <br>2018. 4. 20.</br>
/// </summary>
public class PitcherRecord : IRecord
{
	/// <summary>
	/// 투수 기록 Type Enum.
	/// </summary>
	public enum Type {
		/// <summary>
		/// 경기 
		/// </summary>
		Game,
		Outs, Win, Lose, Save,
		OpponentBat, SacrificeHit,
		PHit, PHomerun, ER,
		PStrikeOut, Balls, BallD,
		QS,
		CG, SHO, Hold,
		PError,										// ERC 용도.

		RecordMax
	}

	//--------------------------------//

	public PitcherRecord ()
	{
		uID = 0;
		TID = 0;
		teamTID = 0;
		position = 0;
		order = 0;
		pitchCount = 0;
		record = new int[(int)Type.RecordMax];
	}
	public PitcherRecord (int _uID, int _TID, int _teamTID)
	{
		uID = _uID;
		TID = _TID;
		teamTID = _teamTID;
		position = 0;
		order = 0;
		pitchCount = 0;
		record = new int[(int)Type.RecordMax];
	}

	/// <summary>
	/// UnqiueID
	/// </summary>
	public int uID { get; private set; }
	/// <summary>
	/// Common.Player.PlayerBase.cardTID
	/// </summary>
	public int TID { get; private set; }
	/// <summary>
	/// Common.Player.PlayerBase.teamGroupTID
	/// </summary>
	public int teamTID { get; private set; }
	//--------------------------------//
	public int uniqueID {
		get { return uID; }
	}
	public int cardTID {
		get { return TID; }
	}
	public RecordType recordType {
		get { return RecordType.Pitcher; }
	}

	/// <summary>
	/// Pitcher Record.
	/// </summary>
	public int[] record { get; private set; }

	/// <summary>
	/// PlayerBase.mainposition.
	/// </summary>
	public byte position { get; private set; }
	/// <summary>
	/// PlayerBase.Order.
	/// </summary>
	public byte order { get; private set; }
	/// <summary>
	/// GamePlay Flag.
	/// </summary>
	public bool isGamePlay {
		get { return (0 < order) ? true : false; }
	}
	/// <summary>
	/// 투구 수.
	/// </summary>
	public int pitchCount { get; private set; }
	/// <summary>
	/// 투구 수 설정.
	/// </summary>
	/// <param name="count"></param>
	public void
		SetPitchCount (int count) {
		pitchCount = count;
	}

	/// <summary>
	/// Pitcher Record Reset.
	/// </summary>
	public void
		Reset () {
		for (int i = 0; i < record.Length; i++) {
			record[i] = 0;
		}
	}
	/// <summary>
	/// Pitcher Record 값 설정.
	/// </summary>
	/// <param name="type"></param>
	/// <param name="value"></param>
	public void
		SetRecord (Type type, int value) {
		if (0 <= value) { record[(int)type] = value; }
	}
	/// <summary>
	/// Pitcher Record 값 누적.
	/// </summary>
	/// <param name="type"></param>
	/// <param name="value"></param>
	public void
		AddRecord (Type type, int value = 1) {
		if (0 < value) { record[(int)type] += value; }
		this.LOG("[P.RECORD] P.{0} >> {1} = {2}, add({3})", cardTID, type.ToString(), record[(int)type], value);
	}
	/// <summary>
	/// Pitcher Record 값 반환.
	/// </summary>
	/// <param name="type"></param>
	/// <returns></returns>
	public int
		GetRecord (Type type) {
		return record[(int)type];
	}
	/// <summary>
	/// Pitcher Record 값 인덱싱.
	/// </summary>
	/// <param name="index"></param>
	/// <returns></returns>
	public int
		this[int index] {
		get { return (0 <= index && index < (int)Type.RecordMax) ? record[index] : 0; }
		set { if (0 <= index && index < (int)Type.RecordMax) { record[index] = value; } }
	}

	//---------------- Record 계산 Interface ----------------//

	/// <summary>
	/// 이닝 string 반환
	/// </summary>
	public string InningString {
		get { return RecordCalc.InningString(GetRecord(Type.Outs)); }
	}
	/// <summary>
	/// 이닝 계산
	/// </summary>
	public float Inning {
		get { return RecordCalc.Inning(GetRecord(Type.Outs)); }
	}

	/// <summary>
	/// Base on Balls
	/// </summary>
	public ushort BSD {
		get { return RecordCalc.BSD(GetRecord(Type.Balls), GetRecord(Type.BallD)); }
	}

	/// <summary>
	/// 평균자책점 = 자책점 * 27 / 아웃 수
	/// </summary>
	public float ERA {
		get { return RecordCalc.ERA(GetRecord(Type.Game), GetRecord(Type.ER), GetRecord(Type.Outs)); }
	}

	/// <summary>
	/// 피안타율 = 피안타 / 상대타자
	/// </summary>
	public float OBA {
		get { return RecordCalc.OBA(GetRecord(Type.PHit), GetRecord(Type.OpponentBat)); }
	}
	/// <summary>
	/// Walks plus hits per inning pitched
	/// </summary>
	public float WHIP {
		get { return RecordCalc.WHIP(GetRecord(Type.Game), GetRecord(Type.Balls), GetRecord(Type.PHit), Inning); }
	}

	/// <summary>
	/// Calculates the winning percentage.
	/// </summary>
	public float WinRate {
		get { return RecordCalc.WinRate(GetRecord(Type.Win), GetRecord(Type.Lose)); }
	}
	/// <summary>
	/// 9이닝 삼진 비율
	/// </summary>
	public float Kp9 {
		get { return RecordCalc.Kp9(GetRecord(Type.PStrikeOut), GetRecord(Type.Outs)); }
	}
	/// <summary>
	/// 9이닝 볼넷 비율
	/// </summary>
	public float BBp9 {
		get { return RecordCalc.BBp9(GetRecord(Type.Balls), GetRecord(Type.Outs)); }
	}
	/// <summary>
	/// 볼넷/삼진 비율
	/// </summary>
	public float BBpK {
		get { return RecordCalc.BBpK(GetRecord(Type.Balls), GetRecord(Type.PStrikeOut)); }
	}

	/// <summary>
	/// 팀 TID 설정.
	/// </summary>
	/// <param name="_teamTID"></param>
	public void
		SetTeamTID (int _teamTID) {
		teamTID = _teamTID;
	}
	/// <summary>
	/// Position 설정.
	/// </summary>
	/// <param name="_position"></param>
	public void
		SetBaseInfo (int _position) {
		position = (byte)_position;
	}
	/// <summary>
	/// 출전 순서 설정.
	/// </summary>
	/// <param name="_order"></param>
	public void
		SetGamePlay (int _order) {
		order = (byte)_order;
		this.LOG("[P.RECORD] P.{0} >> GamePlay : order.{1}", cardTID, _order);
	}
	/// <summary>
	/// 레코드 누적 (갱신할 때 사용X)
	/// </summary>
	/// <param name="objRecord"></param>
	public void
		Add (PitcherRecord objRecord) {
		for (int i = 0; i < (int)Type.RecordMax; i++) {
			AddRecord((Type)i, objRecord[i]);
		}
	}

	/// <summary>
	/// PitcherRecord 복제.
	/// </summary>
	/// <param name="objRecord"></param>
	public void
		CopyTo (PitcherRecord objRecord) {
		objRecord.uID = uID;
		objRecord.TID = TID;
		objRecord.teamTID = teamTID;

		objRecord.position = position;
		objRecord.order = order;
		objRecord.pitchCount = pitchCount;
		for (int i = 0; i < record.Length; i++) {
			objRecord.record[i] = record[i];
		}
	}
	/// <summary>
	/// PitcherRecord 인스턴스 생성 + 복제.
	/// </summary>
	/// <returns></returns>
	public PitcherRecord
		Clone () {
		PitcherRecord result = new PitcherRecord(uniqueID, cardTID, teamTID);
		CopyTo(result);
		return result;
	}


	/// <summary>
	/// 로그 변수
	/// </summary>
	/// <param name="format"></param>
	/// <param name="args"></param>
	protected void LOG (string format, params object[] args) {
	}
	//--------------------------------//
	/// <summary>
	/// 소트 메소드(팀 기준)
	/// </summary>
	/// <param name="left"></param>
	/// <param name="right"></param>
	/// <returns></returns>
	public static int
		CompareByTeam (PitcherRecord left, PitcherRecord right) {
		if (left.teamTID > right.teamTID) { return 1; }
		if (left.teamTID < right.teamTID) { return -1; }
		return 0;
	}
	public static int
		CompareByGame (PitcherRecord left, PitcherRecord right) {
		if (left.GetRecord(Type.Game) < right.GetRecord(Type.Game)) { return 1; }
		if (left.GetRecord(Type.Game) > right.GetRecord(Type.Game)) { return -1; }
		return 0;
	}
	/// <summary>
	/// 소트 메소드(이닝 기준)
	/// </summary>
	/// <param name="left"></param>
	/// <param name="right"></param>
	/// <returns></returns>
	public static int
		CompareByOuts (PitcherRecord left, PitcherRecord right) {
		if (left.GetRecord(Type.Outs) < right.GetRecord(Type.Outs)) { return 1; }
		if (left.GetRecord(Type.Outs) > right.GetRecord(Type.Outs)) { return -1; }
		return 0;
	}
	/// <summary>
	/// 소트 메소드(승수 기준)
	/// </summary>
	/// <param name="left"></param>
	/// <param name="right"></param>
	/// <returns></returns>
	public static int
		CompareByWin (PitcherRecord left, PitcherRecord right) {
		if (left.GetRecord(Type.Win) < right.GetRecord(Type.Win)) { return 1; }
		if (left.GetRecord(Type.Win) > right.GetRecord(Type.Win)) { return -1; }
		if (left.GetRecord(Type.Outs) < right.GetRecord(Type.Outs)) { return 1; }
		if (left.GetRecord(Type.Outs) > right.GetRecord(Type.Outs)) { return -1; }
		return 0;
	}
	/// <summary>
	/// 소트 메소드(패배 기준)
	/// </summary>
	/// <param name="left"></param>
	/// <param name="right"></param>
	/// <returns></returns>
	public static int
		CompareByLose (PitcherRecord left, PitcherRecord right) {
		if (left.GetRecord(Type.Lose) < right.GetRecord(Type.Lose)) { return 1; }
		if (left.GetRecord(Type.Lose) > right.GetRecord(Type.Lose)) { return -1; }
		return 0;
	}
	/// <summary>
	/// 소트 메소드(홀드 기준)
	/// </summary>
	/// <param name="left"></param>
	/// <param name="right"></param>
	/// <returns></returns>
	public static int
		CompareByHold (PitcherRecord left, PitcherRecord right) {
		if (left.GetRecord(Type.Hold) < right.GetRecord(Type.Hold)) { return 1; }
		if (left.GetRecord(Type.Hold) > right.GetRecord(Type.Hold)) { return -1; }
		if (left.GetRecord(Type.Outs) < right.GetRecord(Type.Outs)) { return 1; }
		if (left.GetRecord(Type.Outs) > right.GetRecord(Type.Outs)) { return -1; }
		return 0;
	}
	/// <summary>
	/// 소트 메소드(구원 기준)
	/// </summary>
	/// <param name="left"></param>
	/// <param name="right"></param>
	/// <returns></returns>
	public static int
		CompareBySave (PitcherRecord left, PitcherRecord right) {
		if (left.GetRecord(Type.Save) < right.GetRecord(Type.Save)) { return 1; }
		if (left.GetRecord(Type.Save) > right.GetRecord(Type.Save)) { return -1; }
		if (left.GetRecord(Type.Outs) < right.GetRecord(Type.Outs)) { return 1; }
		if (left.GetRecord(Type.Outs) > right.GetRecord(Type.Outs)) { return -1; }
		return 0;
	}

	/// <summary>
	/// 소트 메소드(상대타자 기준)
	/// </summary>
	/// <param name="left"></param>
	/// <param name="right"></param>
	/// <returns></returns>
	public static int
		CompareByOpponentBat (PitcherRecord left, PitcherRecord right) {
		if (left.GetRecord(Type.OpponentBat) < right.GetRecord(Type.OpponentBat)) { return 1; }
		if (left.GetRecord(Type.OpponentBat) > right.GetRecord(Type.OpponentBat)) { return -1; }
		return 0;
	}
	/// <summary>
	/// 소트 메소드(희생타 기준)
	/// </summary>
	/// <param name="left"></param>
	/// <param name="right"></param>
	/// <returns></returns>
	public static int
		CompareBySacrificeHit (PitcherRecord left, PitcherRecord right) {
		if (left.GetRecord(Type.SacrificeHit) < right.GetRecord(Type.SacrificeHit)) { return 1; }
		if (left.GetRecord(Type.SacrificeHit) > right.GetRecord(Type.SacrificeHit)) { return -1; }
		return 0;
	}

	/// <summary>
	/// 소트 메소드(피안타 기준)
	/// </summary>
	/// <param name="left"></param>
	/// <param name="right"></param>
	/// <returns></returns>
	public static int
		CompareByPHit (PitcherRecord left, PitcherRecord right) {
		if (left.GetRecord(Type.PHit) < right.GetRecord(Type.PHit)) { return 1; }
		if (left.GetRecord(Type.PHit) > right.GetRecord(Type.PHit)) { return -1; }
		return 0;
	}
	/// <summary>
	/// 소트 메소드(피홈런 기준)
	/// </summary>
	/// <param name="left"></param>
	/// <param name="right"></param>
	/// <returns></returns>
	public static int
		CompareByPHomerun (PitcherRecord left, PitcherRecord right) {
		if (left.GetRecord(Type.PHomerun) < right.GetRecord(Type.PHomerun)) { return 1; }
		if (left.GetRecord(Type.PHomerun) > right.GetRecord(Type.PHomerun)) { return -1; }
		return 0;
	}
	/// <summary>
	/// 소트 메소드(자책점 기준)
	/// </summary>
	/// <param name="left"></param>
	/// <param name="right"></param>
	/// <returns></returns>
	public static int
		CompareByPRuns (PitcherRecord left, PitcherRecord right) {
		if (left.GetRecord(Type.ER) < right.GetRecord(Type.ER)) { return 1; }
		if (left.GetRecord(Type.ER) > right.GetRecord(Type.ER)) { return -1; }
		return 0;
	}

	/// <summary>
	/// 소트 메소드(탈삼진 기준)
	/// </summary>
	/// <param name="left"></param>
	/// <param name="right"></param>
	/// <returns></returns>
	public static int
		CompareByPStrikeOut (PitcherRecord left, PitcherRecord right) {
		if (left.GetRecord(Type.PStrikeOut) < right.GetRecord(Type.PStrikeOut)) { return 1; }
		if (left.GetRecord(Type.PStrikeOut) > right.GetRecord(Type.PStrikeOut)) { return -1; }
		if (left.GetRecord(Type.Outs) < right.GetRecord(Type.Outs)) { return 1; }
		if (left.GetRecord(Type.Outs) > right.GetRecord(Type.Outs)) { return -1; }
		return 0;
	}
	/// <summary>
	/// 소트 메소드(볼넷 기준)
	/// </summary>
	/// <param name="left"></param>
	/// <param name="right"></param>
	/// <returns></returns>
	public static int
		CompareByBalls (PitcherRecord left, PitcherRecord right) {
		if (left.GetRecord(Type.Balls) < right.GetRecord(Type.Balls)) { return 1; }
		if (left.GetRecord(Type.Balls) > right.GetRecord(Type.Balls)) { return -1; }
		return 0;
	}
	/// <summary>
	/// 소트 메소드(사구 기준)
	/// </summary>
	/// <param name="left"></param>
	/// <param name="right"></param>
	/// <returns></returns>
	public static int
		CompareByBallD (PitcherRecord left, PitcherRecord right) {
		if (left.GetRecord(Type.BallD) < right.GetRecord(Type.BallD)) { return 1; }
		if (left.GetRecord(Type.BallD) > right.GetRecord(Type.BallD)) { return -1; }
		return 0;
	}
	/// <summary>
	/// 소트 메소드(선발 + 퀄리티스타트)
	/// </summary>
	/// <param name="left"></param>
	/// <param name="right"></param>
	/// <returns></returns>
	public static int
		CompareByQS (PitcherRecord left, PitcherRecord right) {
		if (left.GetRecord(Type.QS) < right.GetRecord(Type.QS)) { return 1; }
		if (left.GetRecord(Type.QS) > right.GetRecord(Type.QS)) { return -1; }
		if (left.GetRecord(Type.Outs) < right.GetRecord(Type.Outs)) { return 1; }
		if (left.GetRecord(Type.Outs) > right.GetRecord(Type.Outs)) { return -1; }
		return 0;
	}
	/// <summary>
	/// 소트 메소드(완투)
	/// </summary>
	/// <param name="left"></param>
	/// <param name="right"></param>
	/// <returns></returns>
	public static int
		CompareByCG (PitcherRecord left, PitcherRecord right) {
		if (left.GetRecord(Type.CG) < right.GetRecord(Type.CG)) { return 1; }
		if (left.GetRecord(Type.CG) > right.GetRecord(Type.CG)) { return -1; }
		if (left.GetRecord(Type.Outs) < right.GetRecord(Type.Outs)) { return 1; }
		if (left.GetRecord(Type.Outs) > right.GetRecord(Type.Outs)) { return -1; }
		return 0;
	}
	/// <summary>
	/// 소트 메소드(완봉)
	/// </summary>
	/// <param name="left"></param>
	/// <param name="right"></param>
	/// <returns></returns>
	public static int
		CompareBySHO (PitcherRecord left, PitcherRecord right) {
		if (left.GetRecord(Type.SHO) < right.GetRecord(Type.SHO)) { return 1; }
		if (left.GetRecord(Type.SHO) > right.GetRecord(Type.SHO)) { return -1; }
		if (left.GetRecord(Type.Outs) < right.GetRecord(Type.Outs)) { return 1; }
		if (left.GetRecord(Type.Outs) > right.GetRecord(Type.Outs)) { return -1; }
		return 0;
	}

	/// <summary>
	/// 소트 메소드(이닝 기준)
	/// </summary>
	/// <param name="left"></param>
	/// <param name="right"></param>
	/// <returns></returns>
	public static int
		CompareByInning (PitcherRecord left, PitcherRecord right) {
		if (left.GetRecord(Type.Outs) < right.GetRecord(Type.Outs)) { return 1; }
		if (left.GetRecord(Type.Outs) > right.GetRecord(Type.Outs)) { return -1; }
		return 0;
	}
	/// <summary>
	/// 소트 메소드(볼넷 + 사구 기준)
	/// </summary>
	/// <param name="left"></param>
	/// <param name="right"></param>
	/// <returns></returns>
	public static int
		CompareByBSD (PitcherRecord left, PitcherRecord right) {
		if (left.BSD < right.BSD) { return 1; }
		if (left.BSD > right.BSD) { return -1; }
		return 0;
	}
	/// <summary>
	/// 소트 메소드(평균자책 기준)
	/// </summary>
	/// <param name="left"></param>
	/// <param name="right"></param>
	/// <returns></returns>
	public static int
		CompareByERA (PitcherRecord left, PitcherRecord right) {
		if (left.ERA > right.ERA) { return 1; }
		if (left.ERA < right.ERA) { return -1; }
		if (left.GetRecord(Type.Outs) < right.GetRecord(Type.Outs)) { return 1; }
		if (left.GetRecord(Type.Outs) > right.GetRecord(Type.Outs)) { return -1; }
		return 0;
	}
	/// <summary>
	/// 소트 메소드(피안타율 기준)
	/// </summary>
	/// <param name="left"></param>
	/// <param name="right"></param>
	/// <returns></returns>
	public static int
		CompareByOBA (PitcherRecord left, PitcherRecord right) {
		if (left.OBA > right.OBA) { return 1; }
		if (left.OBA < right.OBA) { return -1; }
		if (left.GetRecord(Type.Outs) < right.GetRecord(Type.Outs)) { return 1; }
		if (left.GetRecord(Type.Outs) > right.GetRecord(Type.Outs)) { return -1; }
		return 0;
	}
	/// <summary>
	/// 소트 메소드(WHIP 기준)
	/// </summary>
	/// <param name="left"></param>
	/// <param name="right"></param>
	/// <returns></returns>
	public static int
		CompareByWHIP (PitcherRecord left, PitcherRecord right) {
		if (left.WHIP > right.WHIP) { return 1; }
		if (left.WHIP < right.WHIP) { return -1; }
		if (left.GetRecord(Type.Outs) < right.GetRecord(Type.Outs)) { return 1; }
		if (left.GetRecord(Type.Outs) > right.GetRecord(Type.Outs)) { return -1; }
		return 0;
	}
	/// <summary>
	/// 소트 메소드(출전 순서 기준)
	/// </summary>
	/// <param name="left"></param>
	/// <param name="right"></param>
	/// <returns></returns>
	public static int
		CompareByPotision (PitcherRecord left, PitcherRecord right) {
		if (left.order > right.order) { return 1; }
		if (left.order < right.order) { return -1; }
		return 0;
	}
}
