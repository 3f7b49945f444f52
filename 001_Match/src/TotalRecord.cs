/// <summary> 리얼을 포함한 게임/시즌 기록. </summary>
public class TotalRecord : IRecord{
    public TotalRecord(int _uID, int _TID, int _teamTID){
        uniqueID = _uID;
        cardTID = _TID;
        teamTID = _teamTID;
        batters = RecordSet.empty;
        pitchers = RecordSet.empty;
    }
    #region IRecord
    /// <summary>
    /// Always reports Total, so code that branches on recordType can tell this aggregate apart from
    /// the per-source records it holds.
    /// </summary>
    public RecordType recordType { get { return RecordType.Total; } }

    public int uniqueID { get; private set; }
    public int cardTID { get; private set; }
    public int teamTID { get; private set; }

    /// <summary>
    /// Drops the references in both sets and in reals without touching the records they pointed to,
    /// so those records stay valid wherever else they are held.
    /// </summary>
    public void Reset(){
        batters.Clear();
        pitchers.Clear();
        reals = null;
    }
    #endregion


    /// <summary>
    /// A struct holding one game-scope and one season-scope record; batters and pitchers are fields
    /// rather than properties, so Set and Clear called on them change the stored value in place
    /// instead of a copy.
    /// </summary>
    public struct RecordSet{
        /// <summary>
        /// Returns a default struct whose two references are both null.
        /// </summary>
        public static RecordSet empty { get { return new RecordSet(); } }
        
        public IRecord gameRecord;
        public IRecord seasonRecord;

        public void Set(IRecord _gRecord, IRecord _sRecord){
            gameRecord = _gRecord;
            seasonRecord = _sRecord;
        }

        public void Clear(){
            gameRecord = null;
            seasonRecord = null;
        }
    }

    /// <summary>
    /// The batter slots may hold a RealRecord in gameRecord (see the RealRecord overload of
    /// SetRecord), so code reading this set must check recordType before casting.
    /// </summary>
    public RecordSet batters = RecordSet.empty;
    public RecordSet pitchers = RecordSet.empty;
    public IRecord reals;


    /// <summary> 타자기록 대입. </summary>
    public void SetReocrd(BatterRecord _gRecord, BatterRecord _sRecord){
        batters.Set(_gRecord, _sRecord);
    }


    /// <summary> 투수기록 대입. </summary>
    public void SetRecord(PitcherRecord _gRecord, PitcherRecord _sRecord){
        pitchers.Set(_gRecord, _sRecord);
    }


    /// <summary> 리얼기록 대입. </summary>
    public void SetRecord(RealRecord _gRecord){
        // Puts the real record into the batter game slot and nulls the season slot, which replaces
        // any batter records set before; reals is not assigned here.
        batters.Set(_gRecord, null);
    }


    /// <summary> [타자] 기록 추출. </summary>
    public int GetRecord(BatterRecord.Type type){
        // Adds the game and season values for the type; a slot that is null or holds another
        // record type adds nothing. Example: a game record with 3 and a season record with 40
        // gives 43, and with a RealRecord in the game slot only the season 40 is counted.
        int value = 0;
        if(batters.gameRecord != null && batters.gameRecord.recordType == RecordType.Batter){
            BatterRecord record = batters.gameRecord as BatterRecord;
            value += record.GetRecord(type);
        }
        if(batters.seasonRecord != null && batters.seasonRecord.recordType == RecordType.Batter){
            BatterRecord record = batters.seasonRecord as BatterRecord;
            value += record.GetRecord(type);
        }
        return value;
    }


    /// <summary> [투수] 기록 추출. </summary>
    public int GetRecord(PitcherRecord.Type type){
        // Same summing as the batter overload, but it only accepts slots whose recordType is
        // Pitcher.
        int value = 0;
        if(pitchers.gameRecord != null && pitchers.gameRecord.recordType == RecordType.Pitcher){
            PitcherRecord record = pitchers.gameRecord as PitcherRecord;
            value += record.GetRecord(type);
        }
        if(pitchers.seasonRecord != null && pitchers.seasonRecord.recordType == RecordType.Pitcher){
            PitcherRecord record = pitchers.seasonRecord as PitcherRecord;
            value += record.GetRecord(type);
        }
        return value;
    }


    /// <summary> [리얼] 기록 추출. </summary>
    public float GetRecord(PlayerBaseRecord type){
        // Reads only the batter game slot and only when it holds a RealRecord; in every other case
        // the result is 0.
        if(batters.gameRecord != null && batters.gameRecord.recordType == RecordType.Real){
            RealRecord record = batters.gameRecord as RealRecord;
            return record.GetRecord(type);
        }

        return 0;
    }


    /// <summary> 타수. </summary>
    public int AB { 
        // Each derived statistic calls GetRecord again on every read, so values always reflect the
        // current sets and nothing is cached between reads.
        get { return RecordCalc.AB(GetRecord(BatterRecord.Type.Bat), 
                GetRecord(BatterRecord.Type.SacrificeHit),
                GetRecord(BatterRecord.Type.Balls),
                GetRecord(BatterRecord.Type.BallD)); }
    }


    /// <summary> 히트(1,2,3루타,홈런). </summary>
    public int HIT { 
        get { return RecordCalc.HIT(GetRecord(BatterRecord.Type.Hit1),
                GetRecord(BatterRecord.Type.Hit2),
                GetRecord(BatterRecord.Type.Hit3),
                GetRecord(BatterRecord.Type.Homerun)); }
    }


    /// <summary> (타자)신체상해. </summary>
    public int B_BSD {
        get { return RecordCalc.BSD(GetRecord(BatterRecord.Type.Balls),
                GetRecord(BatterRecord.Type.BallD)); }
    }


    /// <summary> 타율. </summary>
    public float AVG { 
        // HIT and AB are themselves derived, so one read of AVG walks the sets eight times.
        get { return RecordCalc.AVG(HIT, AB); }
    }


    /// <summary> 출루율. </summary>
    public float OBP { 
        get { return RecordCalc.OBP(HIT, AB, 
                GetRecord(BatterRecord.Type.Balls),
                GetRecord(BatterRecord.Type.BallD),
                GetRecord(BatterRecord.Type.SacrificeHit)); }
    }


    /// <summary> 장타율. </summary>
    public float SLG { 
        get { return RecordCalc.SLG(HIT, AB, GetRecord(BatterRecord.Type.Hit2),
            GetRecord(BatterRecord.Type.Hit3), GetRecord(BatterRecord.Type.Homerun)); }
    }


    /// <summary> 출루율 + 장타율. </summary>
    public float OPS { 
        // Recomputes OBP and SLG in full, and with them HIT and AB twice.
        get { return RecordCalc.OPS(OBP, SLG); }
    }


    /// <summary> (투수)이닝(00-문자열). </summary>
    public string InningString {
        // Innings come only from the summed Outs count; no separate innings field is read.
        get { return RecordCalc.InningString(GetRecord(PitcherRecord.Type.Outs)); }
    }


    /// <summary> (투수)이닝(00.0). </summary>
    public float Inning {
        get { return RecordCalc.Inning(GetRecord(PitcherRecord.Type.Outs)); }
    }


    /// <summary> (투수)신체상해. </summary>
    public ushort P_BSD {
        get { return RecordCalc.BSD(GetRecord(PitcherRecord.Type.Balls),
                GetRecord(PitcherRecord.Type.BallD)); }
    }


    /// <summary> 평균자책. </summary>
    public float ERA { 
        get {
            // Passes the summed Game, ER and Outs counts; how they are combined is left to
            // RecordCalc.ERA.
            return RecordCalc.ERA(GetRecord(PitcherRecord.Type.Game),
                GetRecord(PitcherRecord.Type.ER),
                GetRecord(PitcherRecord.Type.Outs)); }
    }


    /// <summary> 피안타율. </summary>
    public float OBA { 
        get {
            return RecordCalc.OBA(GetRecord(PitcherRecord.Type.PHit),
                GetRecord(PitcherRecord.Type.OpponentBat)); }
    }


    /// <summary> 이닝당 출루율. </summary>
    public float WHIP {
        // Takes innings through the Inning property, which is derived from Outs, rather than
        // passing Outs directly.
        get { return RecordCalc.WHIP(GetRecord(PitcherRecord.Type.Game), 
            GetRecord(PitcherRecord.Type.Balls), GetRecord(PitcherRecord.Type.PHit), Inning); }
    }


    /// <summary> 승률. </summary>
    public float WinRate {
        get { return RecordCalc.WinRate(GetRecord(PitcherRecord.Type.Win), 
            GetRecord(PitcherRecord.Type.Lose)); }
    }


    /// <summary> 이닝당 삼진 수. </summary>
    public float Kp9 {
        // Kp9 and BBp9 both scale against summed Outs, so a pitcher with no outs feeds 0 into
        // RecordCalc.
        get { return RecordCalc.Kp9(GetRecord(PitcherRecord.Type.PStrikeOut),
            GetRecord(PitcherRecord.Type.Outs)); }
    }


    /// <summary> 이닝당 볼넷 수. </summary>
    public float BBp9 {
        get { return RecordCalc.BBp9(GetRecord(PitcherRecord.Type.Balls),
            GetRecord(PitcherRecord.Type.Outs)); }
    }


    /// <summary> 볼넷 대비 삼진 비율. </summary>
    public float BBpK {
        get { return RecordCalc.BBpK(GetRecord(PitcherRecord.Type.Balls),
            GetRecord(PitcherRecord.Type.PStrikeOut)); }
    }
}
