/// <summary>
/// 타자 기록 Class.
/// </summary>
public class BatterRecord : IRecord
{
	/// <summary>
	/// 타자 기록 Type Enum. (서버 순서, 15개)
	/// </summary>
	public enum Type {
		Game,
		Bat, SacrificeHit,
		Hit1, Hit2, Hit3, Homerun,
		RBI, Runs,
		StrikeOut, Balls, BallD,
		StealTry, StealSuccess,
		BError,

		Max
	}

	//!< the records a packet carries for a batter (18 a player, as for a pitcher); those past Type.Max stay 0
	public const int RecordCount = 18;

	//--------------------------------//

	public BatterRecord ()
		: this(0, 0, 0)
	{
	}
	public BatterRecord (int _uID, int _TID, int _teamTID)
	{
		uniqueID = _uID;
		cardTID = _TID;
		teamTID = _teamTID;
		position = 0;
		record = new int[RecordCount];
	}

	public int uniqueID { get; private set; }		//!< 카드 UID
	public int cardTID { get; private set; }		//!< 카드 TID
	public int teamTID { get; private set; }		//!< 팀 TID
	public RecordType recordType {
		get { return RecordType.Batter; }
	}

	/// <summary>
	/// Batter Record.
	/// </summary>
	public int[] record { get; private set; }
	/// <summary>
	/// PlayerBase.mainposition.
	/// </summary>
	public byte position { get; private set; }

	/// <summary>
	/// Batter Record Reset.
	/// </summary>
	public void
		Reset () {
		for (int i = 0; i < record.Length; i++) {
			record[i] = 0;
		}
	}
	/// <summary>
	/// Batter Record 값 설정.
	/// </summary>
	public void
		SetRecord (Type type, int value) {
		if (0 <= value) { record[(int)type] = value; }
	}
	/// <summary>
	/// Batter Record 값 반환.
	/// </summary>
	public int
		GetRecord (Type type) {
		return record[(int)type];
	}
	/// <summary>
	/// Batter Record 값 인덱싱.
	/// </summary>
	public int
		this[int index] {
		get { return (0 <= index && index < (int)Type.Max) ? record[index] : 0; }
		set { if (0 <= index && index < (int)Type.Max) { record[index] = value; } }
	}

	//---------------- Record 계산 Interface ----------------//

	/// <summary> 타수 </summary>
	public int AB {
		get { return RecordCalc.AB(GetRecord(Type.Bat), GetRecord(Type.SacrificeHit), GetRecord(Type.Balls), GetRecord(Type.BallD)); }
	}
	/// <summary> 안타 (1,2,3루타 + 홈런) </summary>
	public int HIT {
		get { return RecordCalc.HIT(GetRecord(Type.Hit1), GetRecord(Type.Hit2), GetRecord(Type.Hit3), GetRecord(Type.Homerun)); }
	}
	/// <summary> 타율 </summary>
	public float AVG {
		get { return RecordCalc.AVG(HIT, AB); }
	}
	/// <summary> 출루율 </summary>
	public float OBP {
		get { return RecordCalc.OBP(HIT, AB, GetRecord(Type.Balls), GetRecord(Type.BallD), GetRecord(Type.SacrificeHit)); }
	}
	/// <summary> 장타율 </summary>
	public float SLG {
		get { return RecordCalc.SLG(HIT, AB, GetRecord(Type.Hit2), GetRecord(Type.Hit3), GetRecord(Type.Homerun)); }
	}
	/// <summary> 출루율 + 장타율 </summary>
	public float OPS {
		get { return RecordCalc.OPS(OBP, SLG); }
	}

	/// <summary>
	/// 팀 TID 설정.
	/// </summary>
	public void
		SetTeamTID (int _teamTID) {
		teamTID = _teamTID;
	}
	/// <summary>
	/// Position 설정.
	/// </summary>
	public void
		SetBaseInfo (int _position) {
		position = (byte)_position;
	}
	/// <summary>
	/// 레코드 누적.
	/// </summary>
	public void
		Add (BatterRecord objRecord) {
		for (int i = 0; i < (int)Type.Max; i++) {
			record[i] += objRecord[i];
		}
	}
	/// <summary>
	/// BatterRecord 복제.
	/// </summary>
	public void
		CopyTo (BatterRecord objRecord) {
		objRecord.uniqueID = uniqueID;
		objRecord.cardTID = cardTID;
		objRecord.teamTID = teamTID;
		objRecord.position = position;
		for (int i = 0; i < record.Length; i++) {
			objRecord.record[i] = record[i];
		}
	}
	/// <summary>
	/// BatterRecord 인스턴스 생성 + 복제.
	/// </summary>
	public BatterRecord
		Clone () {
		BatterRecord result = new BatterRecord(uniqueID, cardTID, teamTID);
		CopyTo(result);
		return result;
	}

	//--------------------------------//
	// 소트 메소드 (내림차순)

	public static int
		CompareByHomerun (BatterRecord left, BatterRecord right) {
		return right.GetRecord(Type.Homerun).CompareTo(left.GetRecord(Type.Homerun));
	}
	public static int
		CompareByRBI (BatterRecord left, BatterRecord right) {
		return right.GetRecord(Type.RBI).CompareTo(left.GetRecord(Type.RBI));
	}
	public static int
		CompareByStealSuccess (BatterRecord left, BatterRecord right) {
		return right.GetRecord(Type.StealSuccess).CompareTo(left.GetRecord(Type.StealSuccess));
	}
	public static int
		CompareByHIT (BatterRecord left, BatterRecord right) {
		return right.HIT.CompareTo(left.HIT);
	}
	public static int
		CompareByAVG (BatterRecord left, BatterRecord right) {
		int result = right.AVG.CompareTo(left.AVG);
		return (0 != result) ? result : right.AB.CompareTo(left.AB);
	}
	public static int
		CompareByOPS (BatterRecord left, BatterRecord right) {
		int result = right.OPS.CompareTo(left.OPS);
		return (0 != result) ? result : right.AB.CompareTo(left.AB);
	}
}
