/// <summary>
/// 실제 기록 Class.
/// <br>2018. 4. 20.</br>
/// </summary>
public class RealRecord : IRecord
{
	//--------------------------------//

	public RealRecord (int _uID, int _TID, int _teamTID)
	{
		uniqueID = _uID;
		cardTID = _TID;
		teamTID = _teamTID;

		record = new float[(int)PlayerBaseRecord.BaseRecordMax];
	}
	public RealRecord (PlayerBase playerBase)
	{
		uniqueID = playerBase.cardUID;
		cardTID = playerBase.cardTID;
		teamTID = Manage.Utility.GetTeamTIDFromTeamGroupTID(playerBase.teamGroupTID);
		SetBaseInfo((int)playerBase.mainPosition, playerBase.year);

		record = new float[(int)PlayerBaseRecord.BaseRecordMax];
		for (int i = 0; i < (int)PlayerBaseRecord.BaseRecordMax; i++) {
			SetRecord((PlayerBaseRecord)i, playerBase.playerBaseRecord.baseRecord[i]);
		}
	}

	public int uniqueID { get; private set; }
	public int cardTID { get; private set; }
	public int teamTID { get; private set; }

	public RecordType recordType {
		get { return RecordType.Real; }
	}

	/// <summary>
	/// PlayerBase.Position.
	/// </summary>
	public byte position { get; private set; }
	/// <summary>
	/// PlayerBase.Order.
	/// </summary>
	public byte order { get; private set; }
	/// <summary>
	/// Year.
	/// </summary>
	public int year { get; private set; }
	/// <summary>
	/// GamePlay Flag.
	/// </summary>
	public bool isGamePlay {
		get { return (0 < order) ? true : false; }
	}
	/// <summary>
	/// Pitcher Class Flag.
	/// </summary>
	public bool isPitcher {
		get { return (10 <= position && position <= 12) ? true : false; }
	}

	//--------------------------------//

	/// <summary>
	/// Real Record.
	/// </summary>
	public float[] record { get; private set; }
	/// <summary>
	/// 이닝 계산
	/// </summary>
	public float Inning {
		get { return GetRecord(PlayerBaseRecord.OUT); }
	}
	/// <summary>
	/// 이닝 string 계산
	/// </summary>
	public string InningString {
		get {
			int outs = (int)((Inning * 3) + 0.01);
			int resultInning = outs / 3;
			int resultBall = outs % 3;

			if (resultBall == 0) { return resultInning.ToString(); }

			if (0 < resultInning) {
				return string.Format("{0} {1}/3", resultInning.ToString(), resultBall.ToString());
			}
			return string.Format("{0}/3", resultBall.ToString());
		}
	}

	/// <summary>
	/// Real Record Reset.
	/// </summary>
	public void
		Reset () {
		for (int i = 0; i < record.Length; i++) {
			record[i] = 0;
		}
	}
	/// <summary>
	/// Real Record 값 설정 >> 기존 레코드 f 덮어씌움.
	/// </summary>
	/// <param name="type"></param>
	/// <param name="value"></param>
	public void
		SetRecord (PlayerBaseRecord type, float value) {
		if (0 < value) { record[(int)type] = value; }
	}
	/// <summary>
	/// Real Record 값 반환.
	/// </summary>
	/// <param name="type"></param>
	/// <returns></returns>
	public float
		GetRecord (PlayerBaseRecord type) {
		return record[(int)type];
	}
	/// <summary>
	/// Real Record 값 인덱싱.
	/// </summary>
	/// <param name="index"></param>
	/// <returns></returns>
	public float
		this[int index] {
		get { return (0 <= index && index < (int)PlayerBaseRecord.BaseRecordMax) ? record[index] : 0; }
		set { if (0 <= index && index < (int)PlayerBaseRecord.BaseRecordMax) { record[index] = value; } }
	}
	//--------------------------------//

	/// <summary>
	/// Position 설정.
	/// </summary>
	/// <param name="_position"></param>
	/// <param name="_year"></param>
	public void
		SetBaseInfo (int _position, int _year) {
		position = (byte)_position;
		year = _year;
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
	/// RealRecord 복제.
	/// </summary>
	/// <param name="objRecord"></param>
	public void
		CopyTo (RealRecord objRecord) {
		objRecord.uniqueID = uniqueID;
		objRecord.cardTID = cardTID;
		objRecord.teamTID = teamTID;
		objRecord.year = year;
		objRecord.position = position;
		objRecord.order = order;
		for (int i = 0; i < record.Length; i++) {
			objRecord.record[i] = record[i];
		}
	}
	/// <summary>
	/// RealRecord 인스턴스 생성 + 복제.
	/// </summary>
	/// <returns></returns>
	public RealRecord
		Clone () {
		RealRecord result = new RealRecord(uniqueID, cardTID, teamTID);
		CopyTo(result);
		return result;
	}
	/// <summary>
	/// GamePlayRecord 로그 변수
	/// </summary>
	/// <param name="format"></param>
	/// <param name="args"></param>
	protected void LOG (string format, params object[] args) {
	}
}
