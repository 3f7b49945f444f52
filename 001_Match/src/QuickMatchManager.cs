/*
 * Keeps the client-side state of a quick match in one singleton. That state is a Match.DataManager
 * whose setInfo and teamMgr hold the match settings, two QuickMatch.Team objects for the user's
 * and the opponent's sides, and a QuickMatchData container for bookmarks, records, statistics and
 * play patterns. Initialize has to run first, because it creates matchDataMgr, both teams and
 * data, and most members use them without null checks. Option setters look up static tables to
 * turn option row IDs into concrete values, then store them both in this class and in
 * matchDataMgr.setInfo. Team changes are written both to a QuickMatch.Team and to the
 * Match.TeamInfo on the same field side.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnitEnum;

/// <summary>
/// QT MVP1 클라이언트 매니저
/// </summary>
public class QuickMatchManager : Singleton<QuickMatchManager>
{
    /// <summary>
    /// Private setter: inside this class it changes only in Initialize, Clear and OnStatus, and
    /// OnStatus logs each transition.
    /// </summary>
    public QuickMatchScene.Status status { get; private set; }

    /// <summary>
    /// Created in Initialize; SetMatchQType fills it, and SetMatchDataByQType reads its matchQType.
    /// </summary>
    public QuickMatch.FriendVersusInfo    friendVersusInfo;

    //==================================================================================
    // Options
    //==================================================================================
    public Match.DataManager    matchDataMgr { get; private set; }
    /// <summary>
    /// Initialize and Clear reset this to Init.
    /// </summary>
    public Match.MatchStatus    matchStatus { get; set; }

    /// <summary>
    /// Initialize replaces this with a new container, so bookmarks, records and top-player data set
    /// earlier are dropped; the record and statistic properties below read through it.
    /// </summary>
    public QuickMatchData       data { get; set; }
    /// <summary>
    /// Initialize creates myTeam on the Home field and opTeam on the Away field, and SetMyTeamField
    /// keeps them on opposite fields afterwards.
    /// </summary>
    public QuickMatch.Team       myTeam { get; private set; }
    public QuickMatch.Team       opTeam { get; private set; }

    /// <summary>
    /// Lazy cache filled from QuickMatchTeamTBL on the first TeamSelectSetInfo read; this class
    /// never rebuilds it.
    /// </summary>
    private TeamSelect.SetInfo   teamSelectSetInfo;

    /// <summary>
    /// Written only through SetRosterUpdateTime.
    /// </summary>
    public DateTime             rosterUpdateTime { get; private set; }

    /// <summary>
    /// Becomes true once Initialize has created matchDataMgr; Clear leaves it true.
    /// </summary>
    public bool                 isValid { get { return (matchDataMgr != null); } }

    /// <summary>
    /// The setter goes through SetPlayMode, so assigning a mode also applies that mode's default
    /// play type when the defaults table has a row for it.
    /// </summary>
    public QuickMatch.Mode         PlayMode
    {
        get { return data.playMode; }
        set { SetPlayMode(value); }
    }

    /// <summary>
    /// The setter goes through SetStadium, so the stadium read back can differ from the one
    /// assigned: it is unchanged for an unknown TID and replaced by the first used stadium for an
    /// unused one.
    /// </summary>
    public int                  StadiumTID
    {
        get { return matchDataMgr.setInfo.stadiumTID; }
        set { SetStadium(value); }
    }

    /// <summary>
    /// These hold option-table row IDs. Initialize sets the weather and time options to 1, while
    /// playTypeOptionTID stays 0 until SetPlayType finds a row.
    /// </summary>
    public int                  playTypeOptionTID   { get; private set; }
    public int                  weatherOptionTID    { get; private set; }
    public int                  timeOptionTID       { get; private set; }

    /// <summary>
    /// These return the resolved values that SetPlayType, SetWeatherType and SetTimeType produced,
    /// not the option row IDs.
    /// </summary>
    public PlayRuleType         PlayRuleType        { get { return data.playRuleType; } }
    public int                  WeatherTID          { get { return matchDataMgr.setInfo.weatherTID; } }
    public int                  TimeTID             { get { return matchDataMgr.setInfo.timeTID; } }

    //==================================================================================
    // TeamSetting
    //==================================================================================
    public QuickMatch.Team AwayTeam        { get { return (!myTeam.isAway) ? opTeam : myTeam; } }
    /// <summary>
    /// Both AwayTeam and HomeTeam depend only on myTeam.isAway: when it is true, AwayTeam is myTeam
    /// and HomeTeam is opTeam, and the other way round when it is false.
    /// </summary>
    public QuickMatch.Team HomeTeam        { get { return ( myTeam.isAway) ? opTeam : myTeam; } }

    /// <summary>
    /// Each TID setter passes its team object to SetTeam; AwayTeamTID and HomeTeamTID resolve the
    /// side through myTeam.isAway first.
    /// </summary>
    public int             MyTeamTID       {  get { return myTeam.teamTID; } set { SetTeam(value, myTeam); } }
    public int             OpponentTeamTID { get { return opTeam.teamTID; } set { SetTeam(value, opTeam); } }
    public int             AwayTeamTID     { get { return AwayTeam.teamTID; } set { SetTeam(value, AwayTeam); } }
    public int             HomeTeamTID     { get { return HomeTeam.teamTID; } set { SetTeam(value, HomeTeam); } }

    /// <summary>
    /// The setter also puts the opponent on the opposite field.
    /// </summary>
    public FieldType       MyTeamField       { get { return myTeam.fieldType;  } set { SetMyTeamField(value); } }
    /// <summary>
    /// Read-only; it follows whatever SetMyTeamField last set.
    /// </summary>
    public FieldType       OpponentTeamField { get { return opTeam.fieldType; } }

    public TeamSelect.SetInfo TeamSelectSetInfo
    {
        get
        {
            // Built on first access and then reused.
            if (teamSelectSetInfo == null) MakeTeamSelectSetInfo(ref teamSelectSetInfo, false);

            return teamSelectSetInfo;
        }
    }

    /// <summary>
    /// Same cache pattern as teamSelectSetInfo, but filled from QuickMatchEventTeamTBL.
    /// </summary>
    private TeamSelect.SetInfo   eventTeamSelectSetInfo;

    public TeamSelect.SetInfo EventTeamSelectSetInfo
    {
        get
        {
            // Built on first access with the event-team table and then reused.
            if (eventTeamSelectSetInfo == null) MakeTeamSelectSetInfo(ref eventTeamSelectSetInfo, true);

            return eventTeamSelectSetInfo;
        }
    }

    //==================================================================================
    // Record
    //==================================================================================
    public QuickMatch.Record[]     matchRecord         { get { return data.record; } }
    /// <summary>
    /// Cache keyed by record type; GetTopPlayerData looks here before building a list.
    /// </summary>
    public Dictionary< PlayerRecord, List<QuickMatch.TopPlayerData> >       matchTopPlayer      { get { return data.topPlayer; } }

    /// <summary>
    /// The user record and play-pattern arrays are indexed by (int)QuickMatch.Mode;
    /// ClearUserPlayPattern walks them up to Mode.Max.
    /// </summary>
    public UserPlayPattern[] userPlayPattern { get { return data.userPlayPattern; } }

    public PitcherRecord[] userPitcherRecord { get { return data.userPitcherRecord; } }
    public BatterRecord[] userBatterRecord { get { return data.userBatterRecord; } }

    /// <summary>
    /// Initialize and Clear both set this to Max.
    /// </summary>
    public QuickMatch.State state;

    /// <summary>
    /// Read from the common define table in Initialize. It sets the length of bookmarkTeamTID and
    /// bounds every bookmark loop.
    /// </summary>
    public int bookmarkTeamCount;

    /// <summary>
    /// Both ready flags are reset in Initialize and Clear.
    /// </summary>
    public bool isOpponentReady;
    public bool isMyReady;

    /// <summary>
    /// Start inning of the last play type that SetPlayType applied with a matching setting row.
    /// </summary>
    public int prevInning;
    /// <summary>
    /// Stadium TID that SetStadium last stored, after any fallback to a used stadium.
    /// </summary>
    public int prevStadiumID;

    public bool isRematch;


    public int opGameIndex;
    public string opPlayerName;

    /// <summary>
    /// SetReserveGameNum fills this and raises isReserveGameNum; SetupReserveGameNum copies it into
    /// setInfo.gameNo once and lowers the flag.
    /// </summary>
    public int reserveGameNum;
    public bool isReserveGameNum;

    public int cachesubSceneType;

    /// <summary>
    /// Both emblem properties return 0 and ignore writes while the team object is null.
    /// </summary>
    public int myTeamEmblem
    {
        get { return myTeam == null ? 0 : myTeam.emblemTID; }
        set { if (myTeam != null) myTeam.emblemTID = value; }
    }

    public int opPlayerEmblem
    {
        get { return opTeam == null ? 0 : opTeam.emblemTID; }
        set { if (opTeam != null) opTeam.emblemTID = value; }
    }


    /// <summary>
    /// 초기화
    /// </summary>
    public void Initialize()
    {
        state = QuickMatch.State.Max;

        // The table value must be read before the bookmark array is sized further down.
        bookmarkTeamCount = QuickMatchCommonDefineTBL.GetData(QuickMatchCommonDefineData.FAVORITE_TEAM_MAX);

        isOpponentReady = false;
        isMyReady = false;

        status = QuickMatchScene.Status.None;
        matchStatus = Match.MatchStatus.Init;

        weatherOptionTID    = 1;
        timeOptionTID       = 1;

        // The data manager is created before anything writes setInfo, because the option and team
        // setters store their results there.
        matchDataMgr = new Match.DataManager(Match.GameMode.QuickMatch);
        matchDataMgr.Initialize();

        myTeam = new QuickMatch.Team(FieldType.Home, true);
        opTeam = new QuickMatch.Team(FieldType.Away, false);

        data = new QuickMatchData();
        data.bookmarkTeamTID = new int[bookmarkTeamCount];

        // Three entries, indexed by (int)mode in SetMatchRecord and AddMatchHistory, so a mode
        // whose value is outside 0..2 throws IndexOutOfRangeException there.
        data.record = new QuickMatch.Record[3];

        for (int i = 0; i < matchRecord.Length; ++i)
        {
            matchRecord[i] = new QuickMatch.Record();
        }

        data.topPlayer = new Dictionary<PlayerRecord, List<QuickMatch.TopPlayerData>>();

        friendVersusInfo = new QuickMatch.FriendVersusInfo();
        // mainMenuInfo is declared at the end of the class and is initialized right after it is
        // created.
        mainMenuInfo     = new QuickMatch.MainMenuInfo();

        mainMenuInfo.Initialize();

        // Runs last so that a game number reserved before Initialize lands in the newly created
        // setInfo; Initialize does not reset the reserve fields.
        SetupReserveGameNum();
    }

    /// <summary>
    /// Resets only the flow state and ready flags; teams, data and the data manager stay as they
    /// are.
    /// </summary>
    public void Clear()
    {
        state = QuickMatch.State.Max;

        isOpponentReady = false;
        isMyReady = false;

        status = QuickMatchScene.Status.None;
        matchStatus = Match.MatchStatus.Init;
    }

    public void SetRosterUpdateTime(DateTime date)
    {
        rosterUpdateTime = date;
    }

    /// <summary>
    /// The mode is stored even when QuickMatchDefaultOptionTBL has no row for it; the play type is
    /// applied only when a row exists.
    /// </summary>
    private void SetPlayMode(QuickMatch.Mode mode)
    {
        data.playMode = mode;

        QuickMatchDefaultOptionData optionData = QuickMatchDefaultOptionTBL.GetData(mode);
        if (optionData == null) return;

        SetPlayType(optionData.playTypeOptionTID);
    }

    /// <summary>
    /// An unknown optionTID changes nothing. If the option row exists but PlayTypeSettingTBL has no
    /// row for its rule type, the option ID and rule type update while the innings and prevInning
    /// keep their old values.
    /// </summary>
    public void SetPlayType(int optionTID)
    {
        QuickMatchPlayTypeOptionData optionData = QuickMatchPlayTypeOptionTBL.GetData(optionTID);

        if (optionData != null)
        {
            playTypeOptionTID = optionData.tID;
            data.playRuleType = optionData.playRuleType;

            PlayTypeSettingData setData = null;
            setData = PlayTypeSettingTBL.GetData(optionData.playRuleType);

            if (setData != null)
            {
                matchDataMgr.setInfo.startInning = setData.startInning;
                matchDataMgr.setInfo.endInning = setData.endInning;
            }

            // gameLoader can be null, so playInning is set only when a loader exists.
            if(setData != null && matchDataMgr.gameLoader != null)
            {
                matchDataMgr.gameLoader.playInning = setData.startInning;
            }

            if (setData != null) prevInning = setData.startInning;
        }
    }

    /// <summary>
    /// Reverse lookup from a weather TID to its option row. If no row matches, the row for weather
    /// TID 0 is used; if that is missing too, nothing changes.
    /// </summary>
    public void SetWeatherTypeByWeatherTID(int weatherTID)
    {
        QuickMatchWeatherOptionData data = QuickMatchWeatherOptionTBL.GetDataByWeatherTID(weatherTID);

        if(data == null)
        {
            data = QuickMatchWeatherOptionTBL.GetDataByWeatherTID(0);
        }

        if (data != null)
        {
            SetWeatherType(data.tID);
        }
    }

    /// <summary>
    /// An unknown option ID leaves both weatherOptionTID and setInfo.weatherTID unchanged.
    /// </summary>
    public void SetWeatherType(int optionTID)
    {
        QuickMatchWeatherOptionData data = QuickMatchWeatherOptionTBL.GetData(optionTID);

        if (data != null)
        {
            weatherOptionTID = data.tID;
            matchDataMgr.setInfo.weatherTID = data.weatherTID;
        }
    }

    /// <summary>
    /// Same lookup and fallback as SetWeatherTypeByWeatherTID, applied to time rows.
    /// </summary>
    public void SetTimeTypeByTimeTID(int timeTID)
    {
        QuickMatchTimeOptionData data = QuickMatchTimeOptionTBL.GetDataByTimeTID(timeTID);

        if (data == null)
        {
            data = QuickMatchTimeOptionTBL.GetDataByTimeTID(0);
        }

        if (data != null)
        {
            SetTimeType(data.tID);
        }
    }

    /// <summary>
    /// An unknown option ID leaves both timeOptionTID and setInfo.timeTID unchanged.
    /// </summary>
    public void SetTimeType(int optionTID)
    {
        QuickMatchTimeOptionData data = QuickMatchTimeOptionTBL.GetData(optionTID);

        if (data != null)
        {
            timeOptionTID = data.tID;
            matchDataMgr.setInfo.timeTID = data.timeTID;
        }
    }

    public void OnStatus(QuickMatchScene.Status _status)
    {
        Debug.LogFormat("[QuickMatch] change status ({0} > {1})", this.status.ToString(), _status.ToString());
        this.status = _status;
    }

    /// <summary>
    /// Only the upper bound of index is checked. A slot value of 0 or less counts as empty and
    /// returns false without touching the team.
    /// </summary>
    public bool SetMyTeamByBookmark(int index)
    {
        if (index < data.bookmarkTeamTID.Length)
        {
            if (data.bookmarkTeamTID[index] <= 0) return false;

            return SetTeam(data.bookmarkTeamTID[index], myTeam);
        }

        return false;
    }

    /// <summary>
    /// isTotal selects the overall statistics; otherwise the user's own statistics are read.
    /// </summary>
    public QuickMatch.Statistic.Data GetStatisticData(bool isTotal, int index)
    {
        if (isTotal)
        {
            return data.statistic_Total.Get(index);
        }

        return data.statistic_My.Get(index);
    }

    /// <summary>
    /// The four "most" counters are integers. Every other index, including any outside the enum, is
    /// reported as float, which routes the caller to GetStatisticsTypeFloat.
    /// </summary>
    public bool IsFloat(int index)
    {
        switch ((QuickMatch.StatisticType)index)
        {
            case QuickMatch.StatisticType.Most_Pick     :
            case QuickMatch.StatisticType.Most_Hit      :
            case QuickMatch.StatisticType.Most_Homerun  :
            case QuickMatch.StatisticType.Most_K        : return false;
        }

        return true;
    }

    /// <summary>
    /// Both outputs stay 0 when the statistic object is null or the index is not one of the four
    /// integer types. The best-record values come back as floats and are truncated by the cast, so
    /// 12.9 becomes 12.
    /// </summary>
    public void GetStatisticsTypeInt(bool isTotal, int index, out int value, out int team)
    {
        QuickMatch.Statistic statistic =  (!isTotal) ? data.statistic_My : data.statistic_Total;

        value = 0;
        team = 0;

        if (statistic != null)
        {
            switch ((QuickMatch.StatisticType)index)
            {
                case QuickMatch.StatisticType.Most_Pick     : team = statistic.GetMostTeam(out value);          break;
                case QuickMatch.StatisticType.Most_Hit      : { float hit = 0f; team = statistic.GetBestRecordTeam(PlayerRecord.B_HIT, out hit); value = (int)hit; } break;
                case QuickMatch.StatisticType.Most_Homerun  : { float home = 0f; team = statistic.GetBestRecordTeam(PlayerRecord.B_Homerun, out home); value = (int)home; } break;
                case QuickMatch.StatisticType.Most_K        : { float kk = 0f; team = statistic.GetBestRecordTeam(PlayerRecord.P_PStrikeOut, out kk); value = (int)kk; } break;
            }
        }        
    }

    /// <summary>
    /// Handles only win rate and ERA; any other index leaves value 0 and team 0.
    /// </summary>
    public void GetStatisticsTypeFloat(bool isTotal, int index, out float value, out int team)
    {
        QuickMatch.Statistic statistic = (!isTotal) ? data.statistic_My : data.statistic_Total;

        value = 0f;
        team = 0;

        if (statistic != null)
        {
            switch ((QuickMatch.StatisticType)index)
            {
                case QuickMatch.StatisticType.Most_Win_Rate : team = statistic.GetBestWinRateTeam(out value);                              break;
                case QuickMatch.StatisticType.Least_ERA     : team = statistic.GetBestRecordTeam(PlayerRecord.P_ERA, out value);           break;
            }
        }
    }


    /// <summary>
    /// One-shot: the reserved number is applied at most once per SetReserveGameNum call.
    /// </summary>
    public void SetupReserveGameNum()
    {
        if (isReserveGameNum)
        {
            isReserveGameNum = false;
            matchDataMgr.setInfo.gameNo = reserveGameNum;
        }
    }

    public void SetReserveGameNum(int gameNum)
    {
        isReserveGameNum = true;
        reserveGameNum = gameNum;
    }

    //==================================================================================
    // Bookmark。
    //==================================================================================
    public bool IsBookmarkID(int teamTID)
    {
        // IDs of 0 or less are never bookmarked, because 0 marks an empty slot.
        if (teamTID <= 0) return false;

        for (int i = 0; i < data.bookmarkTeamTID.Length; i++)
        {
            if (data.bookmarkTeamTID[i] == teamTID)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Updates two places. The Match.TeamInfo on the team's field side receives teamTID as given
    /// when it is 0 or less or appears in TeamListTBL, and in vsCom mode its starter is also reset.
    /// The QuickMatch.Team is then cleared for TIDs of 0 or less (returns true), left unchanged for
    /// unknown TIDs (returns false), or loaded from the table.
    /// </summary>
    public bool SetTeam(int teamTID, QuickMatch.Team team)
    {
        if (team == null) return false;

        Match.TeamInfo teamInfo = matchDataMgr.teamMgr.GetTeam(team.fieldType);
        
        // 팀이 변경되면 선발투수도 초기화 하자.
        if (teamInfo != null && (teamTID <= 0 || TeamListTBL.GetData(teamTID) != null))
        {
            teamInfo.teamTID = teamTID;

            if (PlayMode == QuickMatch.Mode.vsCom)
            {
                teamInfo.starter = 0;
            }
        }

        if (teamTID <= 0)
        {
            team.teamTID = 0;

            // Clearing the team also empties its roster when one exists.
            if (team.roster != null) team.roster.Cleanup();

            return true;
        }

        TeamListData data = TeamListTBL.GetData(teamTID);

        if (data == null) {
            return false;
        }

        team.teamTID = teamTID;
        team.uniformTID = data.teamUniform;

        // 팀이 변경되면 선발투수도 초기화 하자.
        team.starter = 0;

        // The roster is built after the TID, uniform and starter are set.
        team.MakeRoster();

        return true;
    }

    /// <summary>
    /// Writes the starter both to the match TeamInfo on the team's field side and to the team
    /// object; team must not be null.
    /// </summary>
    public void SetStartingPitcher(QuickMatch.Team team, int starter)
    {
        Match.TeamInfo teamInfo = matchDataMgr.teamMgr.GetTeam(team.fieldType);

        if (teamInfo != null)
        {
            teamInfo.starter = starter;
        }

        team.starter = starter;
    }

    /// <summary>
    /// Any TID that does not match myTeam, including unknown ones, returns opTeam.
    /// </summary>
    public QuickMatch.Team GetTeam(int teamTID)
    {
        if (myTeam.teamTID == teamTID) return myTeam;

        return opTeam;
    }
    
    /// <summary>
    /// Any field type other than Away resolves to the home team.
    /// </summary>
    public QuickMatch.Team GetTeam(FieldType fieldType)
    {
        if (fieldType == FieldType.Away) return AwayTeam;

        return HomeTeam;
    }

    /// <summary>
    /// Does nothing until both teams exist, and keeps the two teams on opposite fields.
    /// </summary>
    public void SetMyTeamField(FieldType fieldType)
    {
        if (myTeam == null || opTeam == null) return;

        myTeam.fieldType = fieldType;
        opTeam.fieldType = (fieldType == FieldType.Away) ? FieldType.Home : FieldType.Away;
    }

    /// <summary>
    /// Uses the same side rule as AwayTeam and HomeTeam, but returns 0 instead of throwing when a
    /// team is missing.
    /// </summary>
    private int GetTeamTID(FieldType fieldType)
    {
        if (myTeam == null || opTeam == null) return 0;

        if (fieldType == FieldType.Away)
        {
            return (!myTeam.isAway) ? opTeam.teamTID : myTeam.teamTID;
        }

        return (myTeam.isAway) ? opTeam.teamTID : myTeam.teamTID;
    }

    //==================================================================================
    // Stadium。
    //==================================================================================
    public void SetStadium(int stadiumTID)
    {
        // An unknown TID is ignored. A known TID flagged as unused is swapped for the first used
        // stadium, and that stadium's TID is the one stored and remembered in prevStadiumID.
        StadiumData data = StadiumTBL.GetData(stadiumTID);

        if (data == null) return;

        if (!data.isUsed)
        {
            // 쓰지 않는 구장이면 디폴트 구장
            data = StadiumTBL.GetFirstUsedData();
        }

        matchDataMgr.setInfo.stadiumTID = data.TID;
        
        prevStadiumID = data.TID;
    }

    /// <summary>
    /// Overwrites the three counters for the mode rather than adding to them.
    /// </summary>
    public void SetMatchRecord(QuickMatch.Mode type, int win, int lose, int draw)
    {
        matchRecord[(int)type].win = win;
        matchRecord[(int)type].lose = lose;
        matchRecord[(int)type].draw = draw;
    }

    //==================================================================================
    // History
    //==================================================================================
    public void ClearMatchHistory()
    {
        // Empties each mode's history list; win, lose and draw counts stay.
        for (int i = 0; i < matchRecord.Length; ++i)
        {
            matchRecord[i].lstHistory.Clear();
        }
    }

    public void AddMatchHistory(QuickMatch.Mode type, QuickMatch.RecordData data)
    {
        matchRecord[(int)type].lstHistory.Add(data);
    }

    //==================================================================================
    // Player Record
    //==================================================================================
    public void ClearPlayerRecord()
    {
        // The top-player cache is not touched here.
        data.pitcherRecord.Clear();
        data.batterRecord.Clear();
    }

    /// <summary>
    /// Resets the play pattern, the pitcher record and the batter record for every mode from 0 up
    /// to Mode.Max.
    /// </summary>
    public void ClearUserPlayPattern()
    {
        for (int i = 0; i < (int)QuickMatch.Mode.Max; ++i)
        {
            data.userPlayPattern[i].Reset();
        }

        for (int i = 0; i < (int)QuickMatch.Mode.Max; ++i)
        {
            data.userPitcherRecord[i].Reset();
        }

        for (int i = 0; i < (int)QuickMatch.Mode.Max; ++i)
        {
            data.userBatterRecord[i].Reset();
        }
    }

    /// <summary>
    /// Values are copied in order into a new record. Values past the record length are dropped, so
    /// with 5 slots and 7 values only the first 5 are kept; with fewer values the remaining slots
    /// keep what the constructor set.
    /// </summary>
    public void AddPlayerPitcherRecord(int cardTID, int[] values)
    {
        PitcherRecord data = new PitcherRecord(0, cardTID, 0);

        for (int i = 0; i < values.Length; ++i)
        {
            if (data.record.Length <= i) break;

            data[i] = values[i];
        }

        // this.data is needed because the local variable named data hides the field.
        this.data.pitcherRecord.Add(data);
    }

    /// <summary>
    /// Uses the same positional copy as AddPlayerPitcherRecord, for batters.
    /// </summary>
    public void AddPlayerBatterRecord(int cardTID, int[] values)
    {
        BatterRecord data = new BatterRecord(0, cardTID, 0);
        for (int i = 0; i < values.Length; ++i)
        {
            if (data.record.Length <= i) break;

            data[i] = values[i];
        }

        this.data.batterRecord.Add(data);
    }

    /// <summary>
    /// Returns the cached list when the dictionary has one; otherwise it builds a list from the
    /// current player records.
    /// </summary>
    public List<QuickMatch.TopPlayerData> GetTopPlayerData(PlayerRecord type)
    {
        List<QuickMatch.TopPlayerData> list = null;

        if (matchTopPlayer.TryGetValue(type, out list) == false)
        {
            if (MakeTopPlayerData(type, out list) == false)
            {
                Debug.LogErrorFormat("[QuickMatch] T.O.P. 데이터 오류 : {0} ", type);
            }
        }

        return list;
    }

    /// <summary>
    /// Sorts the matching record list in place with the comparer for the type and keeps up to 10
    /// entries in that order. For batter types the pitcher loop below adds nothing, because value2
    /// stays 0 and the loop breaks on its first pass. A non-batter type without a sort branch
    /// therefore yields an empty list.
    /// </summary>
    private bool MakeTopPlayerData(PlayerRecord type, out List<QuickMatch.TopPlayerData> list)
    {
        list = new List<QuickMatch.TopPlayerData>();

        if (Manage.Record.Utility.IsBatterRecord(type))
        {
            switch (type)
            {
                case PlayerRecord.B_AVG:
                    data.batterRecord.Sort(BatterRecord.CompareByAVG);
                    break;

                case PlayerRecord.B_HIT:
                    data.batterRecord.Sort(BatterRecord.CompareByHIT);
                    break;

                case PlayerRecord.B_Homerun:
                    data.batterRecord.Sort(BatterRecord.CompareByHomerun);
                    break;

                case PlayerRecord.B_RBI:
                    data.batterRecord.Sort(BatterRecord.CompareByRBI);
                    break;

                case PlayerRecord.B_SB:
                    data.batterRecord.Sort(BatterRecord.CompareByStealSuccess);
                    break;

                case PlayerRecord.B_OPS:
                    data.batterRecord.Sort(BatterRecord.CompareByOPS);
                    break;

                default:
                    break;
            }

            float value = 0f;

            for (int i = 0; i < 10; ++i)
            {
                if (data.batterRecord.Count <= i) break;

                switch (type)
                {
                    case PlayerRecord.B_AVG         : value = data.batterRecord[i].AVG; break;
                    case PlayerRecord.B_HIT         : value = data.batterRecord[i].HIT; break;
                    case PlayerRecord.B_Homerun     : value = data.batterRecord[i].GetRecord(BatterRecord.Type.Homerun); break;
                    case PlayerRecord.B_RBI         : value = data.batterRecord[i].GetRecord(BatterRecord.Type.RBI); break;
                    case PlayerRecord.B_SB          : value = data.batterRecord[i].GetRecord(BatterRecord.Type.StealSuccess); break;
                    case PlayerRecord.B_OPS         : value = data.batterRecord[i].OPS; break;
                }

                // Counting stats stop at the first zero. For example, if the third sorted batter
                // has 0 hits, the HIT list holds 2 entries. AVG and OPS keep zero values.
                if (type != PlayerRecord.B_OPS && type != PlayerRecord.B_AVG && value == 0f) break;

                list.Add(new QuickMatch.TopPlayerData(data.batterRecord[i].cardTID, value));
            }
        }
        else if(type == PlayerRecord.P_Win)
        {
            data.pitcherRecord.Sort(PitcherRecord.CompareByWin);
        }
        else if(type == PlayerRecord.P_ERA)
        {
            data.pitcherRecord.Sort(PitcherRecord.CompareByERA);
        }
        else if (type == PlayerRecord.P_PStrikeOut)
        {
            data.pitcherRecord.Sort(PitcherRecord.CompareByPStrikeOut);
        }
        else if (type == PlayerRecord.P_Save)
        {
            data.pitcherRecord.Sort(PitcherRecord.CompareBySave);
        }
        else if (type == PlayerRecord.P_WHIP)
        {
            data.pitcherRecord.Sort(PitcherRecord.CompareByWHIP);
        }

        float value2 = 0f;

        for (int i = 0; i < 10; ++i)
        {
            if (data.pitcherRecord.Count <= i) break;

            switch (type)
            {
                case PlayerRecord.P_Win         : value2 = data.pitcherRecord[i].GetRecord(PitcherRecord.Type.Win); break;
                case PlayerRecord.P_ERA         : value2 = data.pitcherRecord[i].ERA; break;
                case PlayerRecord.P_Save        : value2 = data.pitcherRecord[i].GetRecord(PitcherRecord.Type.Save); break;
                case PlayerRecord.P_PStrikeOut  : value2 = data.pitcherRecord[i].GetRecord(PitcherRecord.Type.PStrikeOut); break;
                case PlayerRecord.P_WHIP        : value2 = data.pitcherRecord[i].WHIP; break;
            }

            // ERA and WHIP keep zero values; the other pitcher stats stop at the first zero.
            if(type != PlayerRecord.P_ERA && type != PlayerRecord.P_WHIP && value2 == 0f) break;

            list.Add(new QuickMatch.TopPlayerData(data.pitcherRecord[i].cardTID, value2));
        }

        return true;
    }

    /// <summary>
    /// Modes outside [vsCom, Max) are ignored. Each value replaces the stored value at its
    /// position, and values past the record length are dropped.
    /// </summary>
    public void AddUserPitcherRecord(QuickMatch.Mode mode, int[] values)
    {
        if (QuickMatch.Mode.vsCom <= mode && mode < QuickMatch.Mode.Max)
        {
            for (int i = 0; i < values.Length; ++i)
            {
                if (data.userPitcherRecord[(int)mode].record.Length <= i) break;

                data.userPitcherRecord[(int)mode][i] = values[i];
            }
        }
    }

    /// <summary>
    /// Same mode range check and positional replacement as AddUserPitcherRecord, for the batter
    /// record.
    /// </summary>
    public void AddUserBatterRecord(QuickMatch.Mode mode, int[] values)
    {
        if (QuickMatch.Mode.vsCom <= mode && mode < QuickMatch.Mode.Max)
        {
            for (int i = 0; i < values.Length; ++i)
            {
                if (data.userBatterRecord[(int)mode].record.Length <= i) break;

                data.userBatterRecord[(int)mode][i] = values[i];
            }
        }
    }

    public void SetDirectionHitBall(QuickMatch.Mode mode, bool isPitcher, int direction, int value)
    {
        // Slot 0 of directionHitBall holds the non-pitcher pattern and slot 1 the pitcher pattern;
        // direction indexes the array directly.
        data.userPlayPattern[(int)mode].directionHitBall[isPitcher == false ? 0 : 1].direction[direction] = value;
    }

    public float GetDirectionHitBall(QuickMatch.Mode mode, bool isPitcher, int direction)
    {
        // Directions 0, 1 and 2 map to Left, Center and Right; any other direction returns 0.
        if( direction == 0) return data.userPlayPattern[(int)mode].directionHitBall[isPitcher == false ? 0 : 1].Left;
        if (direction == 1) return data.userPlayPattern[(int)mode].directionHitBall[isPitcher == false ? 0 : 1].Center;
        if (direction == 2) return data.userPlayPattern[(int)mode].directionHitBall[isPitcher == false ? 0 : 1].Right;

        return 0f;
    }

    public void SetHotColdCount(QuickMatch.Mode mode, bool isPitcher, bool isLeft, int[] hotColdTotal, int[] hotColdCount)
    {
        data.userPlayPattern[(int)mode].SetHotColdCount(isPitcher, isLeft, hotColdTotal, hotColdCount);
    }

    public bool GetHotColdRatio(QuickMatch.Mode mode, bool isPitcher, bool isLeft, ref float[] ratio)
    {
        return data.userPlayPattern[(int)mode].GetHotColdRatio(isPitcher, isLeft, ref ratio);
    }

    /// <summary>
    /// The parameters weatherOptionTID and timeOptionTID hide the fields of the same name; the
    /// fields are updated inside SetWeatherType and SetTimeType. The stadium goes through the
    /// property, so SetStadium's fallback applies.
    /// </summary>
    public void RefreshMatchRoomInfo(int playTypeTID, int stadiumTID, int weatherOptionTID, int timeOptionTID)
    {
        SetPlayType(playTypeTID);
        StadiumTID = stadiumTID;
        SetWeatherType(weatherOptionTID);
        SetTimeType(timeOptionTID);
    }

    public bool GetHotColdRatio(QuickMatch.Mode mode, bool isPitcher, ref float[] ratio)
    {
        return data.userPlayPattern[(int)mode].GetHotColdRatio(isPitcher, ref ratio);
    }

    //==================================================================================
    // Private 。
    //==================================================================================
    private void MakeTeamSelectSetInfo(ref TeamSelect.SetInfo setInfo, bool eventTeam)
    {
        // The set info is replaced with a fresh object, reset, then filled with the team list.
        setInfo = new TeamSelect.SetInfo();

        setInfo.Reset();
        
        MakeRosterForTeamSelect(ref setInfo, eventTeam);
    }

    private void MakeRosterForTeamSelect(ref TeamSelect.SetInfo setInfo, bool eventTeam)
    {
        if (setInfo == null) return;

        // eventTeam selects the event-team table over the regular quick-match team table.
        List<QuickMatchTeamData> teams = (!eventTeam) ? QuickMatchTeamTBL.GetDataList() : QuickMatchEventTeamTBL.GetDataList();

        // QuickMatch Team
        foreach (var data in teams)
        {
            // Only the team TID and team group TID are copied into each entry.
            TeamSelect.TeamBase obj = new TeamSelect.TeamBase();

            obj.teamTID = data.teamTID;
            obj.teamGroupTID = data.teamGroupTID;

            setInfo.lstTeams.Add(obj);
        }
    }

    public void ClearBookmarkTeam()
    {
        // 0 marks an empty bookmark slot.
        for (int index = 0; index < bookmarkTeamCount; index++)
        {
            data.bookmarkTeamTID[index] = 0;
        }
    }

    /// <summary>
    /// Writes the slot directly with no duplicate check and logs a warning on every accepted call.
    /// </summary>
    public void SetBookmarkTeamTID(int index, int teamTID)
    {
        if (index < bookmarkTeamCount)
        {
            Debug.LogWarning(string.Format("Bookmark: {0}, ID: {1}", index, teamTID));

            data.bookmarkTeamTID[index] = teamTID;
        }
    }

    public int GetBookmarkTeamTID(int index)
    {
        if (index < bookmarkTeamCount)
        {
            return data.bookmarkTeamTID[index];
        }

        return 0;
    }

    /// <summary>
    /// Rejects a TID that is already bookmarked, fills the first empty slot, and returns false when
    /// every slot is taken.
    /// </summary>
    public bool AddBookmarkID(int teamTID)
    {
        if (IsBookmarkID(teamTID)) return false;

        for (int i = 0; i < bookmarkTeamCount; i++)
        {
            if (data.bookmarkTeamTID[i] == 0)
            {
                data.bookmarkTeamTID[i] = teamTID;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Clears only the first matching slot, and slots are not compacted. For example, [5,8,0] after
    /// deleting 5 becomes [0,8,0], and a later AddBookmarkID(9) yields [9,8,0].
    /// </summary>
    public void DelBookmarkID(int teamTID)
    {
        for (int i = 0; i < bookmarkTeamCount; i++)
        {
            if (data.bookmarkTeamTID[i] == teamTID)
            {
                data.bookmarkTeamTID[i] = 0;
                return;
            }
        }
    }

    //==================================================================================
    // friendVersusInfo
    //==================================================================================
    public void SetMatchQType(byte qType, int playTypeTID)
    {
        // Only stores the values; SetMatchDataByQType applies the play type later.
        if (friendVersusInfo != null)
        {
            friendVersusInfo.matchQType = qType;
            friendVersusInfo.playTypeSettingTID = playTypeTID;
        }
    }


    //==================================================================================
    // 친선전 qType 에 따른 데이터 셋팅
    //================================================================================== 
    public void SetMatchDataByQType()
    {
        // Maps qType 0, 1, 2, 3 to play type options 1, 2, 3, 4. Any other qType leaves the
        // settings unchanged, and friendVersusInfo must already exist.
        switch (friendVersusInfo.matchQType)
        {
            case 2:
                SetPlayType(3);
                break;

            case 1:
                SetPlayType(2);
                break;

            case 0:
                SetPlayType(1);
                break;

            case 3:
                SetPlayType(4);
                break;

        }
    }

    /// <summary>
    /// Created and initialized in Initialize.
    /// </summary>
    public QuickMatch.MainMenuInfo mainMenuInfo;
}
