/// <summary>
/// 연속 기록 클래스.
/// <br>2018. 4. 20.</br>
/// </summary>
public class StreakRecord : IRecord
{
	/// <summary>
	/// 연속 기록 Value Struct.
	/// </summary>
	public struct Value {
		public ushort ongoing;			// 현재
		public ushort maximum;			// 최대

		public Value (int ongoing, int maximum) {
			this.ongoing = (ushort)ongoing;
			this.maximum = (ushort)maximum;
		}
		public Value (int value) : this (value, value)
		{ }
		public bool Renew (int value = 1) {
			if (value <= 0) { return false; }
			ongoing++;
			if (maximum < ongoing) { maximum = ongoing; }
			return true;
		}
		public bool Break () {
			if (0 < ongoing) { ongoing = 0; return true; }
			else { return false; }
		}
		public string ToString () {
			return string.Format("{0}, Max({1})", ongoing, maximum);
		}

		#region Static Compare Methods.
		/// <summary>
		/// 오름차순.
		/// </summary>
		/// <param name="left"></param>
		/// <param name="right"></param>
		/// <returns></returns>
		public static int
			CompareByOngoing (Value left, Value right) {
			if (left.ongoing > right.ongoing) { return 1; }
			if (left.ongoing < right.ongoing) { return -1; }
			else { return 0; }
		}
		/// <summary>
		/// 오름차순.
		/// </summary>
		/// <param name="left"></param>
		/// <param name="right"></param>
		/// <returns></returns>
		public static int
			CompareByMaxinum (Value left, Value right) {
			if (left.maximum > right.maximum) { return 1; }
			if (left.maximum < right.maximum) { return -1; }
			else { return 0; }
		}
		#endregion
	}


	//--------------------------------//
	/// <summary>
	/// 연속 기록 Type Enum.
	/// </summary>
	public enum Type {
		Game_Hit, Game_Homerun, Game_RBI, Game_Runs, Game_Steal,
		Bat_Hit, Bat_Homerun,
		Game_QS,
		Bat_Strikeout, Bat_Out,

		RecordMax
	}
	//--------------------------------//

	public StreakRecord (int _uID, int _TID, int _teamTID)
	{
		uniqueID = _uID;
		cardTID = _TID;
		teamTID = _teamTID;
		record = new Value[(int)Type.RecordMax];
	}
	//--------------------------------//
	/// <summary>
	/// UnqiueID
	/// </summary>
	public int uniqueID { get; private set; }
	/// <summary>
	/// Common.Player.PlayerBase.cardTID
	/// </summary>
	public int cardTID { get; private set; }
	/// <summary>
	/// Common.Player.PlayerBase.teamGroupTID
	/// </summary>
	public int teamTID { get; private set; }
	//--------------------------------//
	public RecordType recordType {
		get { return RecordType.Streak; }
	}
	public Value[] record { get; private set; }
	/// <summary>
	/// 연속 기록 Reset.
	/// </summary>
	public void
		Reset () {
		for (int i = 0; i < record.Length; i++) {
			record[i] = new Value (0);
		}
	}
	/// <summary>
	/// 연속 기록 값 설정.
	/// </summary>
	/// <param name="type"></param>
	/// <param name="value"></param>
	public void
		SetRecord (Type type, Value value) {
		this.LOG ("[S.RECORD] P.{0} : {1} ({2}) > ({3})", cardTID, type, GetRecord(type).ToString(), value.ToString());
		record[(int)type] = value;
	}
	/// <summary>
	/// 연속 기록 값 반환.
	/// </summary>
	/// <param name="type"></param>
	/// <returns></returns>
	public Value
		GetRecord (Type type) {
		return record[(int)type];
	}
	/// <summary>
	/// 레코드 값 인덱싱.
	/// </summary>
	/// <param name="index"></param>
	/// <returns></returns>
	public Value
		this[int index] {
		get { return (0 <= index && index < (int)Type.RecordMax) ? record[index] : new Value(0); }
		set { if (0 <= index && index < (int)Type.RecordMax) { record[index] = value; } }
	}

	/// <summary>
	/// 연속기록 복제.
	/// </summary>
	/// <param name="objRecord"></param>
	/// <param name="isLastValue"></param>
	public void
		CopyTo (StreakRecord objRecord, bool isLastValue = false) {
		objRecord.uniqueID = uniqueID;
		objRecord.cardTID = cardTID;
		objRecord.teamTID = teamTID;

		for (int i = 0; i < (int)Type.RecordMax; i++) {
			objRecord.record[i] = (!isLastValue) ? record[i] : new Value ((int)record[i].ongoing);
		}
	}
	/// <summary>
	/// 연속기록 인스턴스 생성 + 복제.
	/// </summary>
	/// <param name="isLastValue"></param>
	/// <returns></returns>
	public StreakRecord
		Clone (bool isLastValue = false) {
		StreakRecord result = new StreakRecord(uniqueID, cardTID, teamTID);
		CopyTo(result, isLastValue);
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
