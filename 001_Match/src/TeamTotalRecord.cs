/// <summary> 팀의 코인 획득량에 영향을 미치는 토탈 기록. </summary>
public class TeamTotalRecord{
    public TeamTotalRecord(int _uID, int _teamTID){
        userID = _uID;
        teamTID = _teamTID;

        batterRecords = new BatterRecord(_uID, 0, _teamTID);
        pitcherRecords = new PitcherRecord(_uID, 0, _teamTID);
    }

    public int userID { get; private set; }
    public int teamTID { get; private set; }

    public BatterRecord batterRecords { get; private set; }
    public PitcherRecord pitcherRecords { get; private set; }


    /// <summary> [초기화] 팀 기록 초기화. </summary>
    public void Reset(){
        batterRecords.Reset();
        pitcherRecords.Reset();
    }


    /// <summary> [추가] 타자 기록 추가. </summary>
    /// <param name="record"> 기록. </param>
    public void Add(BatterRecord record){
        batterRecords.Add(record);
    }


    /// <summary> [추가] 투수 기록 추가. </summary>
    /// <param name="record"> 기록. </param>
    public void Add(PitcherRecord record){
        pitcherRecords.Add(record);
    }


    /// <summary>[추가] 팀 기록 추가.</summary>
    /// <param name="record"> 기록. </param>
    public void Add(TeamRecord record){
        foreach(BatterRecord rec in record.batterRecords)
            batterRecords.Add(rec);

        foreach(PitcherRecord rec in record.pitcherRecords)
            pitcherRecords.Add(rec);
    }
}
