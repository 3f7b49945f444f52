using System;
using System.Collections.Generic;

/// <summary> 팀 단위 기록들의 모음. </summary>
public class TeamRecord{
    public TeamRecord(int _uID, int _teamTID, bool isUser){
        userID = _uID;
        teamTID = _teamTID;
        
        batterRecords = new List<BatterRecord>();
        pitcherRecords = new List<PitcherRecord>();
        
        streakRecords = !isUser ? null : new List<StreakRecord>();
    }

    public int userID { get; private set; }
    public int teamTID { get; private set; }

    public List<BatterRecord> batterRecords { get; private set; }
    public List<PitcherRecord> pitcherRecords { get; private set; }

    public List<StreakRecord> streakRecords { get; private set; }


    /// <summary> 타자/투수 기록을 모두 비운다. </summary>
    public void Reset(){
        batterRecords.Clear();
        pitcherRecords.Clear();
        
        if(streakRecords != null)
            streakRecords.Clear();
    }


    /// <summary> [타자] 타자 기록을 삽입/수정합니다. </summary>
    /// <param name="record"> 삽입/수정할 타자 기록. </param>
    /// <param name="overlapCheck"> 중복 체크 여부 </param>
    public void InsertBatterRecord(BatterRecord record, bool overlapCheck = true){
        if(overlapCheck == true)
            RemoveBatterRecord(record.uniqueID, record.cardTID);
        
        batterRecords.Add(record);
    }
    

    /// <summary> [타자] 타자 기록을 삭제합니다. </summary>
    /// <param name="_uID"> 고유 ID </param>
    /// <param name="_TID"> 선수 TID </param>
    public void RemoveBatterRecord(int _uID, int _TID = 0){
        BatterRecord record = FindBatterRecord(_uID, _TID);
        if(record != null)
            batterRecords.Remove(record);
    }


    /// <summary> [타자] 타자 기록을 검색합니다. </summary>
    /// <param name="_uID"> 고유ID </param>
    /// <param name="_TID"> 선수 TID </param>
    /// <returns> 검색된 타자 기록 </returns>
    public BatterRecord FindBatterRecord(int _uID, int _TID = 0){
        if(_uID == 0 && _TID == 0)
            return null;
        
        foreach(BatterRecord record in batterRecords){
            if(_uID == 0 || record.uniqueID == _uID){
                if (_TID == 0 || record.cardTID == _TID)
                return record;
            }
        }
        return null;
    }

    
    /// <summary> [타자] 기록 검색 및 삽입(MakeNewRecord) </summary>
    /// <param name="_uID"> 고유ID </param>
    /// <param name="_TID"> 선수 TID </param>
    /// <param name="_teamTID"> (소속)팀TID </param>
    /// <returns> 검색된 타자 기록 </returns>
    public BatterRecord MakeBatterRecord(int _uID, int _TID, int _teamTID){
        BatterRecord bRecord = FindBatterRecord(_uID, _TID);
        if(bRecord == null) InsertBatterRecord(bRecord = new BatterRecord(_uID, _TID, _teamTID), false);
        
        return bRecord;
    }


    /// <summary> [타자] 타자 기록 합산 </summary>
    /// <param name="record"> 타자 기록 </param>
    /// <returns> 합산된 최종 타자 기록 </returns>
    public BatterRecord AddBatterRecord(BatterRecord record){
        BatterRecord bRecord = FindBatterRecord(record.uniqueID, record.cardTID);
        if(bRecord == null)
            InsertBatterRecord(bRecord = record.Clone(), false);
        else
            bRecord.Add(record);

        return bRecord;
    }


    /// <summary> [타자] 타자 기록 리스트 통합 </summary>
    /// <param name="outRecord"> 외부 리스트 </param>
    public void GatherBatterRecord(ref List<BatterRecord> outRecord, bool clone = false){
        foreach(BatterRecord record in batterRecords)
            outRecord.Add(clone == false ? record : record.Clone());
    }


    /// <summary> [타자] 유효한 타자 기록이 있는지 확인. </summary>
    public bool GatherBatterLineupRecord(out List<IRecord> records){
        records = new List<IRecord>(batterRecords.Count);
        foreach(BatterRecord it in batterRecords)
            records.Add(it);

        return 0 < records.Count;
    }


    /// <summary> [타자] 팀 타격 기록 생성. </summary>
    public BatterRecord GetTeamBatterRecord(){
        BatterRecord record = new BatterRecord(userID, 0, teamTID);
        foreach(BatterRecord rec in batterRecords)
            for(int i=0; i<15; i++)
                record[i] += rec[i];

        return record;
    }



    /// <summary> [투수] 투수 기록을 삽입/수정합니다. </summary>
    /// <param name="record"> 삽입/수정할 투수 기록. </param>
    /// <param name="overlapCheck"> 중복 체크 여부 </param>
    public void InsertPitcherRecord(PitcherRecord record, bool overlapCheck = true){
        if(overlapCheck == true)
            RemovePitcherRecord(record.uniqueID, record.cardTID);
        
        pitcherRecords.Add(record);
    }
    

    /// <summary> [투수] 투수 기록을 삭제합니다. </summary>
    /// <param name="_uID"> 고유 ID </param>
    /// <param name="_TID"> 선수 TID </param>
    public void RemovePitcherRecord(int _uID, int _TID = 0){
        PitcherRecord record = FindPitcherRecord(_uID, _TID);
        if(record != null)
            pitcherRecords.Remove(record);
    }


    /// <summary> [투수] 투수 기록을 검색합니다. </summary>
    /// <param name="_uID"> 고유ID </param>
    /// <param name="_TID"> 선수 TID </param>
    /// <returns> 검색된 투수 기록 </returns>
    public PitcherRecord FindPitcherRecord(int _uID, int _TID = 0){
        if(_uID == 0 && _TID == 0)
            return null;
        
        foreach(PitcherRecord record in pitcherRecords){
            if(_uID == 0 || record.uniqueID == _uID){
                if (_TID == 0 || record.cardTID == _TID)
                return record;
            }
        }
        return null;
    }


    /// <summary> [투수] 기록 검색 및 삽입(MakeNewRecord) </summary>
    /// <param name="_uID"> 고유ID </param>
    /// <param name="_TID"> 선수 TID </param>
    /// <param name="_teamTID"> (소속)팀TID </param>
    /// <returns> 검색된 투수 기록 </returns>
    public PitcherRecord MakePitcherRecord(int _uID, int _TID, int _teamTID){
        PitcherRecord pRecord = FindPitcherRecord(_uID, _TID);
        if(pRecord == null) InsertPitcherRecord(pRecord = new PitcherRecord(_uID, _TID, _teamTID), false);
        
        return pRecord;
    }


    /// <summary> [투수] 투수 기록 합산 </summary>
    /// <param name="record"> 투수 기록 </param>
    /// <returns> 합산된 최종 투수 기록 </returns>
    public PitcherRecord AddPitcherRecord(PitcherRecord record){
        PitcherRecord bRecord = FindPitcherRecord(record.uID, record.TID);
        if(bRecord == null)
            InsertPitcherRecord(bRecord = record.Clone(), false);
        else
            bRecord.Add(record);

        return bRecord;
    }


    /// <summary> [투수] 투수 기록 리스트 통합 </summary>
    /// <param name="outRecord"> 외부 리스트 </param>
    public void GatherPitcherRecord(ref List<PitcherRecord> outRecord, bool clone = false){
        foreach(PitcherRecord record in pitcherRecords)
            outRecord.Add(clone == false ? record : record.Clone());
    }


    /// <summary> [투수] 유효한 투수 기록이 있는지 확인. </summary>
    public bool GatherPitcherLineupRecord(out List<IRecord> records){
        records = new List<IRecord>(pitcherRecords.Count);
        foreach(PitcherRecord it in pitcherRecords)
            records.Add(it);

        return 0 < records.Count;
    }


    /// <summary> [투수] 팀 투구 기록 생성. </summary>
    public PitcherRecord GetTeamPitcherRecord(){
        PitcherRecord record = new PitcherRecord(userID, 0, teamTID);
        foreach(PitcherRecord rec in pitcherRecords)
            for(int i=0; i<18; i++)
                record[i] += rec[i];

        return record;
    }


    /// <summary> [투수] 홀드를 한 선수들 모으기 </summary>
    public List<int> GatherHoldPitcherIDs(){
        List<int> pIDs = new List<int>();
        foreach(PitcherRecord record in pitcherRecords){
            if(0 < record.GetRecord(PitcherRecord.Type.Hold))
                pIDs.Add(record.cardTID);
        }
        return pIDs;
    }


    /// <summary> [투수] 홀드를 한 선수들 모으기 </summary>
    public void GatherHoldPitcherIDs(ref List<int> pIDs){
        if(pIDs == null)
            pIDs = new List<int>();

        foreach(PitcherRecord record in pitcherRecords){
            if(0 < record.GetRecord(PitcherRecord.Type.Hold))
                pIDs.Add(record.cardTID);
        }
    }



    /// <summary> [자체] 자체 기록을 삽입/수정합니다. </summary>
    /// <param name="record"> 삽입/수정할 자체 기록. </param>
    /// <param name="overlapCheck"> 중복 체크 여부 </param>
    public void InsertStreakRecord(StreakRecord record, bool overlapCheck = true){
        if(streakRecords == null)
            return;

        if(overlapCheck == true)
            RemoveStreakRecord(record.uniqueID, record.cardTID);
        
        streakRecords.Add(record);
    }
    

    /// <summary> [자체] 자체 기록을 삭제합니다. </summary>
    /// <param name="_uID"> 고유 ID </param>
    /// <param name="_TID"> 선수 TID </param>
    public void RemoveStreakRecord(int _uID, int _TID = 0){
        if(streakRecords == null)
            return;
        
        StreakRecord record = FindStreakRecord(_uID, _TID);
        if(record != null)
            streakRecords.Remove(record);
    }


    /// <summary> [자체] 자체 기록을 검색합니다. </summary>
    /// <param name="_uID"> 고유ID </param>
    /// <param name="_TID"> 선수 TID </param>
    /// <returns> 검색된 자체 기록 </returns>
    public StreakRecord FindStreakRecord(int _uID, int _TID = 0){
        if(_uID == 0 && _TID == 0)
            return null;

        if(streakRecords == null)
            return null;
        
        foreach(StreakRecord record in streakRecords){
            if(_uID == 0 || record.uniqueID == _uID){
                if (_TID == 0 || record.cardTID == _TID)
                return record;
            }
        }
        return null;
    }


    /// <summary> [자체] 기록 검색 및 삽입(MakeNewRecord) </summary>
    /// <param name="_uID"> 고유ID </param>
    /// <param name="_TID"> 선수 TID </param>
    /// <param name="_teamTID"> (소속)팀TID </param>
    /// <returns> 검색된 자체 기록 </returns>
    public StreakRecord MakeStreakRecord(int _uID, int _TID, int _teamTID){
        if(streakRecords == null)
            return null;

        StreakRecord sRecord = FindStreakRecord(_uID, _TID);
        if(sRecord == null) InsertStreakRecord(sRecord = new StreakRecord(_uID, _TID, _teamTID), false);
        
        return sRecord;
    }


    /// <summary> [자체] 자체 기록 복사 </summary>
    /// <param name="record"> 자체 기록 </param>
    /// <param name="isLastValue"> 마지막 값만 기록 여부 </param>
    /// <returns> 복사된 최종 자체 기록 </returns>
    public StreakRecord CopyStreakRecord(StreakRecord record, bool isLastValue = false){
        if(streakRecords == null)
            return null;
        
        StreakRecord sRecord = FindStreakRecord(record.uniqueID, record.cardTID);
        if(sRecord == null)
            InsertStreakRecord(sRecord = record.Clone(isLastValue), false);
        else
            record.CopyTo(sRecord, isLastValue);

        return sRecord;
    }


    /// <summary> [자체] 자체 기록 리스트 통합 </summary>
    /// <param name="outRecord"> 외부 리스트 </param>
    public void GatherStreakRecord(ref List<StreakRecord> outRecord, bool clone = false){
        if(streakRecords == null)
            return;

        foreach(StreakRecord record in streakRecords)
            outRecord.Add(clone == false ? record : record.Clone(false));
    }


    /// <summary> [자체] 유효한 자체 기록이 있는지 확인. </summary>
    public bool GatherStreakLineupRecord(out List<IRecord> records){
        if(streakRecords == null){
            records = null;
            return false;
        }

        records = new List<IRecord>(streakRecords.Count);
        foreach(StreakRecord it in streakRecords)
            records.Add(it);

        return 0 < records.Count;
    }
}
