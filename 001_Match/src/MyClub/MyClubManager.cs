/*
 * Holds the client-side state of the player's club as a singleton: team IDs, creation and load
 * progress, the roster, and sub-objects for team options, staff buffs, free-agent recruiting,
 * versus, season and placement matches. Initialize builds every sub-object and must run before the
 * buff, staff and FA methods, which dereference those objects and hand them the roster's main or
 * sub players. The MyClub namespace adds the placement-match setup. It picks a rule, a stadium, a
 * home side and a computer opponent, then pushes a match configuration into versus.matchDataMgr
 * and a VersusMatchInfo into the action or highlight versus object. Placement results are stored
 * per versus type, and the current round is the highest matchNo recorded. FA slots mirror the
 * farm-player slot table, one slot per table row.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Manage;
using SceneEvent;
using Network;
using Network.MyClub;
using Data.MyClub;
using Externals.UserhabitPlugin;

/// <summary>
/// Central access point for the club: other code reaches the roster, staff and match helpers
/// through Singleton&lt;MyClubManager&gt;.Inst, as PlacementMatchInfo does.
/// </summary>
public class MyClubManager : Singleton<MyClubManager>
{
    /// <summary>
    /// SetTeamGroupTID and SetTeamListTID keep teamGroupTID and teamTID consistent by setting both
    /// together.
    /// </summary>
    public int                  teamGroupTID { get; private set; }
    public int                  teamTID { get; private set; }
    public MyClub.CreateState   createState { get; private set; }
    public MyClub.LoadState     loadState { get; private set; }

    /// <summary>
    /// True for every create state except NotCreate, so any partial or finished creation counts as
    /// created.
    /// </summary>
    public bool                 isCreate { get { return createState != MyClub.CreateState.NotCreate; } }
    public bool                 isLoadComplete { get { return loadState == MyClub.LoadState.Complete; } }

    /// <summary>
    /// Public field read by mainRosterOverall as the fallback when there is no roster or the lineup
    /// is empty.
    /// </summary>
    public int                  teamOverall;

    public UserInfo             userInfo { get { return Singleton<UserInfo>.Inst; } }
    public Roster               roster { get; private set; }

    public MyClub.TeamOption    teamOption { get; private set; }
    public MyClub.TeamStaff     teamStaff { get; private set; }
    public MyClub.RecruitFAData faData { get; private set; }
    public MyClub.RecruitTradeData   tradeData { get; private set; }
    public MyClub.AuctionManager auctionMgr { get; private set; }
    public MyClub.Versus        versus { get; private set; }
    public MyClub.Season        season { get; private set; }
    public MyClub.MainMenuInfo  mainMenuInfo { get; private set; }

    public float    trainingPointRate { get { return GetTrainingPointRate(); } }
    /// <summary>
    /// These properties read teamStaff directly, so they only work after Initialize has created it.
    /// </summary>
    public bool     isFarmBuff { get { return teamStaff.farm.isVaild; } }
    public bool     isTrainingBuff { get { return teamStaff.scouter.isVaild; } }
    public bool     isTrainerBuff { get { return teamStaff.trainer.isVaild; } }
    public double   farmRate { get { return teamStaff.farmRate; } }
    public double   trainingRate { get { return teamStaff.trainingRate; } }
    public double   trainerRate { get { return teamStaff.trainerRate; } }

    /// <summary>
    /// With a lineup of overalls 80, 85 and 90 this returns the rounded average 85; with no roster
    /// or an empty lineup it returns teamOverall.
    /// </summary>
    public int      mainRosterOverall { get { return roster == null || roster.lineupCount == 0 ? teamOverall : GetMainRosterOverall(RosterType.Lineup); } }

    public MyClub.PlacementMatch placementMatchRec { get; private set; }
    public MyClub.PlacementMatchInfo placementMatch { get; private set; }

    /// <summary>
    /// Puts the manager in the NotCreate state with loading at the MyClubInfo step and replaces
    /// every sub-object with a new instance. season also gets its own Initialize call. teamTID is
    /// not touched here.
    /// </summary>
    public void Initialize()
    {
        teamGroupTID    = 0;
        createState     = MyClub.CreateState.NotCreate;
        loadState       = MyClub.LoadState.MyClubInfo;

        teamOption      = new MyClub.TeamOption();
        teamStaff       = new MyClub.TeamStaff();
        faData          = new MyClub.RecruitFAData();
        auctionMgr      = new MyClub.AuctionManager();
		tradeData       = new MyClub.RecruitTradeData();
        mainMenuInfo    = new MyClub.MainMenuInfo();
        versus          = new MyClub.Versus();
        season          = new MyClub.Season();
        placementMatch  = new MyClub.PlacementMatchInfo();
        placementMatchRec    = new MyClub.PlacementMatch();
        season.Initialize();
        roster              = new Roster();
    }

    /// <summary>
    /// Resets team options against the current main roster players, plus staff and versus. The FA,
    /// trade, season and placement objects keep their state until the next Initialize. roster must
    /// already exist.
    /// </summary>
    public void Destroy()
    {
        teamOption.Reset(roster.GetMainRosterPlayers());
        teamStaff.Reset();
        versus.Reset();
    }

    public void CleanUp()
    {
    }

    public void SetTeamGroupTID(int teamGroupTID)
    {
        this.teamGroupTID = teamGroupTID;
        // teamTID is always derived from the group ID, never set independently here.
        this.teamTID = Utility.GetTeamTIDFromTeamGroupTID(teamGroupTID);
    }

    /// <summary>
    /// Looks up a team-list row and copies both IDs from it; an unknown ID yields null data and
    /// leaves both IDs unchanged.
    /// </summary>
    public void SetTeamListTID(int teamListTID)
    {
        TeamListData data = Utility.GetTeamListData(teamListTID);
        if (data != null)
        {
            teamGroupTID    = data.teamGroupTID;
            teamTID         = data.teamTID;
        }
    }

    public void SetCreate(MyClub.CreateState state)
    {
        createState = state;
    }
    public void SetLoadState(MyClub.LoadState state)
    {
        loadState = state;
    }
    /// <summary>
    /// Advances the shared Utility.dayOfWeek by one day for a created club, then refreshes the
    /// condition of each main roster player for that day.
    /// </summary>
    public void RefreshCondition()
    {
        if (isCreate == true)
        {
            // A negative day is left untouched; otherwise the day wraps, so 6 becomes 7 and then
            // is reset to 0.
            if (Utility.dayOfWeek > -1)
            {
                Utility.dayOfWeek++;
                if (Utility.dayOfWeek >= 7)
                    Utility.dayOfWeek = 0;
            }
        }

        List<PlayerBase> players = roster.GetMainRosterPlayers();
        if (players != null)
        {
            for (int i = 0; i < players.Count; i++)
            {
                players[i].condition.Refresh(0, Utility.dayOfWeek);
            }
        }
    }

    /// <summary>
    /// Strips team-option buffs from main roster players and the farm buff from sub roster players.
    /// ReSettingBuffs applies the same two buffs back to the same two lists.
    /// </summary>
    public void ResetBuffs()
    {
        if (teamOption != null)
            teamOption.ResetBuffs(roster.GetMainRosterPlayers());
        
        if (teamStaff != null)
            teamStaff.ClearFarm(roster.GetSubRosterPlayers());
    }

    public void ReSettingBuffs()
    {
        if(teamOption != null)
            teamOption.ReSettingBuffs(roster.GetMainRosterPlayers());

        if (teamStaff != null)
            teamStaff.ApplyFarmBuff(roster.GetSubRosterPlayers());
    }

    /// <summary>
    /// The head coach, identified by uID with its expireTime, is applied through teamOption to the
    /// main roster players only.
    /// </summary>
    public void ApplyTeamHeadCoach(int uID, int expireTime)
    {
        if (teamOption == null)
            return;

        teamOption.ApplyHeadCoach(uID, expireTime, roster.GetMainRosterPlayers());
    }
    public void ClearTeamHeadCoach()
    {
        if (teamOption == null)
            return;

        teamOption.ClearHeadCoach(roster.GetMainRosterPlayers());
    }

    /// <summary>
    /// Equip and unequip go through teamOption with the main roster players, so equipment bonuses
    /// reach only the main roster.
    /// </summary>
    public void TeamOnEquip(MyClub.EquipType type, int itemUID)
    {
        if (teamOption == null)
            return;

        teamOption.OnEquip(type, itemUID, roster.GetMainRosterPlayers());
    }
    public void TeamUnEquip(MyClub.EquipType type)
    {
        if (teamOption == null)
            return;

        teamOption.UnEquip(type, roster.GetMainRosterPlayers());
    }


    /// <summary>
    /// Stores any staff type in teamStaff. Only the Farm type also pushes its buff onto sub roster
    /// players at once; training and trainer effects are read later through the rate properties.
    /// </summary>
    public void ApplyStaff(MyClubStaffConstData.Type type, int uID, int expireTime)
    {
        if (teamStaff == null)
            return;

        teamStaff.ApplyStaff(type, uID, expireTime);

        if (type == MyClubStaffConstData.Type.Farm)
            teamStaff.ApplyFarmBuff(roster.GetSubRosterPlayers());
    }
    /// <summary>
    /// Resets the farm staff entry and then removes its buff from the sub roster players, mirroring
    /// the Farm branch of ApplyStaff.
    /// </summary>
    public void ClearStorageCoach()
    {
        if (teamStaff == null)
            return;

        teamStaff.farm.Reset();
        teamStaff.ClearFarm(roster.GetSubRosterPlayers());
    }
    public void ClearTrainingCoach()
    {
        if (teamStaff == null)
            return;

        teamStaff.ClearTraining();
    }
    public void ClearTrainerCoach()
    {
        if (teamStaff == null)
            return;

        teamStaff.ClearTrainer();
    }

    /// <summary>
    /// Forwards to faData keyed by slot number; faData ignores slot numbers it has no slot for.
    /// </summary>
    public void OnOpenFASlot(int slotNo, int cardTID, MoneyType recruitMoneyType, long recruitPrice, bool isBuyToday)
    {
        faData.OnOpen(slotNo, cardTID, recruitMoneyType, recruitPrice, isBuyToday);
    }
    public void OnBuyFAPlayer(int slotNo)
    {
        faData.SetBuy(slotNo);
    }
    public void SetFAExpireTimer(int remainSec)
    {
        faData.SetExpireTimer(remainSec);
    }

    /// <summary>
    /// Ratio of the user's MyClubTP money to the table's TrainingPointMax; for example 300 of 1000
    /// gives 0.3. Returns 0 when either value is zero or negative, and the result is not clamped,
    /// so money above the max gives more than 1.
    /// </summary>
    float GetTrainingPointRate()
    {
        int mTrainignPoint = MyClubCommonDefineTBL.GetData(MyClubCommonDefineData.TrainingPointMax);
        long createTrainingPoint = Singleton<UserInfo>.Inst.GetMoney(MoneyType.MyClubTP);
        return (createTrainingPoint <= 0 || mTrainignPoint <= 0) ? 0 : (float)createTrainingPoint / mTrainignPoint;
    }
    /// <summary>
    /// Averages the overall of the given roster list with Utility.RoundToInt; an empty or null
    /// list, or a non-positive sum, gives 0.
    /// </summary>
    int GetMainRosterOverall(RosterType type)
    {
        List<PlayerBase> lstLineUp = roster.GetPlayers(type);
        int               overall = 0;
        if (lstLineUp == null || lstLineUp.Count <= 0)
            return overall;

        for (int i = 0; i < lstLineUp.Count; i++)
        {
            overall += lstLineUp[i].overall;
        }
        return overall <= 0 ? 0 : Utility.RoundToInt((double)overall / (double)lstLineUp.Count);
    }
}

namespace MyClub
{
    /// <summary>
    /// Caches the player's own action rank, highlight rank and overall for the main menu, with a
    /// rankers container created empty at construction.
    /// </summary>
    public class MainMenuInfo
    {
        public int                   myActionRank { get; private set; }
        public int                   myHighlightRank { get; private set; }
        public int                   myOverall { get; private set; }
        public MainMenu.RankerEx     rankers { get; private set; }

        public MainMenuInfo()
        {
            rankers     = new MainMenu.RankerEx();
        }

        public void SetMyInfo(int actionRank, int highlightRank, int overall)
        {
            myActionRank = actionRank;
            myHighlightRank = highlightRank;
            myOverall = overall;
        }
    }

    /// <summary>
    /// Builds a single-player placement match against a computer team and feeds it to the match and
    /// versus systems. teamInfo[1] is always home and teamInfo[0] away, while myTeam and opTeam
    /// follow whichever entry has isMyTeam set.
    /// </summary>
    public class PlacementMatchInfo
    {
        public MatchInfo matchInfo { get; private set; }
        public TeamInfo[] teamInfo { get; private set; }
        public TeamInfo homeTeam { get { return teamInfo[1]; } }
        public TeamInfo awayTeam { get { return teamInfo[0]; } }
        /// <summary>
        /// Before SetPlacementMatch both entries have isMyTeam false, so myTeam resolves to
        /// teamInfo[0], the away entry.
        /// </summary>
        public TeamInfo myTeam { get { return homeTeam.isMyTeam ? teamInfo[1] : teamInfo[0]; } }
        public TeamInfo opTeam { get { return homeTeam.isMyTeam ? teamInfo[0] : teamInfo[1]; } }


        MyClubManager         myClubMgr { get { return Singleton<MyClubManager>.Inst; } }


        public PlacementMatchInfo()
        {
            matchInfo = new MatchInfo();
            teamInfo = new TeamInfo[2];
            for (int i = 0; i < teamInfo.Length; i++) teamInfo[i] = new TeamInfo();
            matchInfo.isPlacemnetMatch = false;
        }

        public void Reset()
        {
            matchInfo.Reset();
            homeTeam.Reset();
            awayTeam.Reset();
        }

        public bool IsPlacementMatch()
        {
            return matchInfo != null && matchInfo.isPlacemnetMatch;
        }

        /// <summary>
        /// The order matters. Reset clears the previous match. Rule, pitch count, innings and
        /// stadium are set before SetMatch copies them into the load data. Both teams are filled
        /// before SetMatch builds them. SetVersusMatchInfo reads start pitchers from the team
        /// manager that SetMatch filled. Always returns true.
        /// </summary>
        public bool SetPlacementMatch(VersusInfo vsInfo)
        {
            Reset();

            matchInfo.isPlacemnetMatch = true;
            matchInfo.versusType = vsInfo.type;
            SetPlayTypeSetting();
            SetStadium();

            //홈 네임 선정 - 50%
            bool isHomeMyTeem = UnityEngine.Random.Range(0, 100) > 50;
            SetMyTeam(isHomeMyTeem);                        //마이팀 - 홈 : true, 어웨이 : false
            SetOpTeam(!isHomeMyTeem);                       //상대팀 - 홈 : true, 어웨이 : false

            SetMatch();
            SetVersusMatchInfo();
            return true;
        }

        /// <summary>
        /// Action maps to the 4-inning rule and Highlight to the 9-inning rule; any other type
        /// keeps the Max rule left by Reset.
        /// </summary>
        private void SetPlayTypeSetting()
        {
            switch (matchInfo.versusType)
            {
                case VersusType.Action: matchInfo.rule = PlayRuleType.Inning4; break;
                case VersusType.Highlight: matchInfo.rule = PlayRuleType.Inning9; break;
            }

            PlayTypeSettingData data = PlayTypeSettingTBL.GetData(matchInfo.rule);
            if (data != null)
            {
                // The integer Range upper bound is exclusive, hence the +1. For example, min 80
                // and max 100 gives 80 to 100, and both teams get the same count. If there is no
                // table row, pitch counts and innings stay 0.
                int pitchCount = UnityEngine.Random.Range(data.minPitchCount, data.maxPitchCount + 1);
                homeTeam.pitchCount = pitchCount;
                awayTeam.pitchCount = pitchCount;

                matchInfo.startInning = data.startInning;
                matchInfo.endInning = data.endInning;
            }
        }

        /// <summary>
        /// Picks a usable stadium uniformly at random; a null list leaves stadiumTID at 0 from
        /// Reset.
        /// </summary>
        private void SetStadium()
        {
            List<int> tIDs = StadiumTBL.GetUsableStadiumTIDs();
            if (tIDs != null)
            {
                int stadiumIdx = UnityEngine.Random.Range(0, tIDs.Count);
                matchInfo.stadiumTID = tIDs[stadiumIdx];
            }
        }

        /// <summary>
        /// My team shares the manager's roster object rather than a built one, and uses the
        /// equipped uniform's uID only when a uniform is equipped. startPitcherOrder is a random 0
        /// to 4.
        /// </summary>
        private void SetMyTeam(bool isHome)
        {
            TeamInfo homeOrAway = isHome ? homeTeam : awayTeam;
            if (homeOrAway != null)
            {
                homeOrAway.roster       = myClubMgr.roster;
                homeOrAway.accountID    = myClubMgr.userInfo.accountID;
                homeOrAway.field        = isHome ? FieldType.Home : FieldType.Away;
                homeOrAway.teamTID      = myClubMgr.teamTID;
                homeOrAway.emblemTID    = myClubMgr.userInfo.emblemTID;
                homeOrAway.uniformTID   = myClubMgr.teamOption.equip.isEquipUniform ? myClubMgr.teamOption.equip.uniform.uID : 0;
                homeOrAway.startPitcherOrder = UnityEngine.Random.Range(0, 5);
                homeOrAway.name         = myClubMgr.userInfo.accountName;
                homeOrAway.bPlay        = true;
                homeOrAway.isMyTeam     = true;
            }
        }

        /// <summary>
        /// The opponent's roster is built from the team ID chosen by GetPlacementOpTeam. It gets
        /// fixed values: accountID 1, name "COM", no emblem or uniform, and bPlay and isMyTeam
        /// false.
        /// </summary>
        private void SetOpTeam(bool isHome)
        {
            TeamInfo homeOrAway = isHome ? homeTeam : awayTeam;
            if (homeOrAway != null)
            {
                homeOrAway.teamTID                  = GetPlacementOpTeam();
                homeOrAway.roster                   = RosterFactory.BuildRoster_MyClubSelectTeam(homeOrAway.teamTID);
                homeOrAway.accountID                = 1;                                
                homeOrAway.field                    = isHome ? FieldType.Home : FieldType.Away;
                homeOrAway.emblemTID                = 0;
                homeOrAway.uniformTID               = 0;
                homeOrAway.startPitcherOrder        = UnityEngine.Random.Range(0, 5);
                homeOrAway.name                     = "COM";
                homeOrAway.bPlay                    = false;
                homeOrAway.isMyTeam                 = false;
            }
        }

        /// <summary>
        /// Reads the candidate list for the next round: after two recorded rounds, GetCurrRound
        /// returns 2 and list 3 is used. Returns 0 when there is no list.
        /// </summary>
        private int GetPlacementOpTeam()
        {
            List<MyClubPlacementMatchTeamData> lst = MyClubPlacementMatchTeamTBL.GetList(myClubMgr.placementMatchRec.GetCurrRound(matchInfo.versusType) + 1);
            if (lst != null)
            {
                int idx = UnityEngine.Random.Range(0, lst.Count);
                return lst[idx].teamTID;
            }
            return 0;
        }

        /// <summary>
        /// Clears the shared match data manager, sets MyClub versus mode, and picks the single-play
        /// or highlight module by versus type. The DataLoader takes base game settings from
        /// dataMgr.setInfo and per-match values from matchInfo. Both teams are then built into
        /// teamMgr, converted into load data, and the GameLoader is applied before
        /// loadData.ApplyMatchData commits everything.
        /// </summary>
        public void SetMatch()
        {
            //하나씩 구분해서 해보자 (경기 설정 데이터 정하기)
            Match.DataManager dataMgr = myClubMgr.versus.matchDataMgr;
            dataMgr.Destroy();
            dataMgr.ApplyGameMode(Match.GameMode.MyClub, Match.GameSubMode.MyClub_Versus);      //마이클럽리그경기로 설정
            dataMgr.SetModuleType(matchInfo.versusType == VersusType.Action ? Match.PlayModuleType.SinglePlay : Match.PlayModuleType.SingleHighlight);
            Match.DataLoader loadData = new Match.DataLoader();
            Match.GameLoader gameData = new Match.GameLoader();

            loadData.gameNo = dataMgr.setInfo.gameNo;
            loadData.gameRule = dataMgr.setInfo.gameRule;
            loadData.gameLevel = dataMgr.setInfo.gameLevel;
            loadData.startInning = matchInfo.startInning;
            loadData.endInning = matchInfo.endInning;
            loadData.passInning = dataMgr.setInfo.passInning;
            loadData.stadiumTID = matchInfo.stadiumTID;
            loadData.weatherTID = matchInfo.weatherTID;
            loadData.timeTID = matchInfo.timeTID;
            loadData.isWithDH = dataMgr.setInfo.isWithDH;
            loadData.isTieBreaking = matchInfo.isTieBreaking;
            loadData.isPlacementMatch = true;

            // Both teams must be built into teamMgr before GetTeam is read below.
            TeamFactory.BuildPlacementMatchTeam(dataMgr, myClubMgr.placementMatch.homeTeam, false);   //홈팀과 원정팀이 선수도 넣어주고 더블엘림도 정해주고 상대도 다 정해줌
            TeamFactory.BuildPlacementMatchTeam(dataMgr, myClubMgr.placementMatch.awayTeam, false);

            Match.TeamInfo teamInfo = dataMgr.teamMgr.GetTeam(FieldType.Home);                                    //로드 데이터에 전에 다 정해진 걸 대입(홈)
            Match.xTeamLoadData teamData = loadData.homeTeamData;
            loadData.MakeTeamLoadData(ref teamInfo, ref teamData, FieldType.Home);

            teamInfo = dataMgr.teamMgr.GetTeam(FieldType.Away);                                                 //로드 데이터에 전에 다 정해진 걸 대입(원정)
            teamData = loadData.awayTeamData;
            loadData.MakeTeamLoadData(ref teamInfo, ref teamData, FieldType.Away);

            // Both values are equal, because SetPlayTypeSetting gave home and away the same pitch
            // count.
            gameData.awayTeamInfo.pitchCount = homeTeam.pitchCount;           //게임의 팀데이터 또한 입력 (홈)
            gameData.homeTeamInfo.pitchCount = awayTeam.pitchCount;           //게임의 팀데이터 또한 입력 (어웨이)
            gameData.isNetMode = false;
            gameData.playType = matchInfo.versusType == VersusType.Action ? Match.PlayType.Play : Match.PlayType.Highlight;      //플레이타입 대입
            gameData.playTypeBegin = gameData.playType;
            dataMgr.ApplyGameLoader(gameData);

            loadData.ApplyMatchData(dataMgr);         //매치의 데이터 매니저에 값 적용
        }

        /// <summary>
        /// Mirrors the two TeamInfo entries into VersusMatchTeam objects for the versus flow,
        /// taking start pitchers from the team manager filled by SetMatch. The ranks carry only the
        /// versus type, with zeros. Versus types other than Action and Highlight store the info
        /// nowhere.
        /// </summary>
        public void SetVersusMatchInfo()
        {
            VersusMatchInfo vsMatchInfo = new VersusMatchInfo(matchInfo.versusType);
            vsMatchInfo.stadiumID = matchInfo.stadiumTID;

            VersusMatchTeam awayTeam = new VersusMatchTeam();
            awayTeam.userKey = this.awayTeam.accountID;
            awayTeam.teamTID = this.awayTeam.teamTID;
            awayTeam.emblem = this.awayTeam.emblemTID;
            awayTeam.pitcherIdx = this.awayTeam.startPitcherOrder;
            awayTeam.name = this.awayTeam.name;
            awayTeam.pitcher = myClubMgr.versus.matchDataMgr.teamMgr.awayTeam.startPitcher;
            awayTeam.rank.SetRank((byte)matchInfo.versusType, 0, 0);

            VersusMatchTeam homeTeam = new VersusMatchTeam();
            homeTeam.userKey = this.homeTeam.accountID;
            homeTeam.teamTID = this.homeTeam.teamTID;
            homeTeam.emblem = this.homeTeam.emblemTID;
            homeTeam.pitcherIdx = this.homeTeam.startPitcherOrder;
            homeTeam.name = this.homeTeam.name;
            homeTeam.pitcher = myClubMgr.versus.matchDataMgr.teamMgr.homeTeam.startPitcher;
            homeTeam.rank.SetRank((byte)matchInfo.versusType, 0, 0);

            vsMatchInfo.awayTeam = awayTeam;
            vsMatchInfo.homeTeam = homeTeam;
            vsMatchInfo.isPlacementMatch = true;

            switch (matchInfo.versusType)
            {
                case VersusType.Action: myClubMgr.versus.action.SetMatchInfo(vsMatchInfo); break;
                case VersusType.Highlight: myClubMgr.versus.highlight.SetMatchInfo(vsMatchInfo); break;
            }
        }

        /*******************************
         * 매치 정보 
         ******************************/ 
        public class MatchInfo
        {
            /// <summary>
            /// Reset uses the Max enum values and 0 to mark an unset match.
            /// </summary>
            public VersusType    versusType;
            public PlayRuleType  rule;
            public int           stadiumTID;
            public int           weatherTID;
            public int           timeTID;
            public bool          isTieBreaking;
            public int           startInning;           //시작 이닝
            public int           endInning;
            /// <summary>
            /// Only SetPlacementMatch sets this to true; the constructor and Reset clear it, and
            /// IsPlacementMatch reads it.
            /// </summary>
            public bool          isPlacemnetMatch;        //정배치 경기인지 (클라만 쓸수도 있어서 따로 이곳에도 넣어둠)

            public MatchInfo()          { Reset(); }
            public void Reset()
            {
                versusType          = VersusType.Max;
                rule                = PlayRuleType.Max;
                stadiumTID          = 0;
                weatherTID          = 0;
                timeTID             = 0;
                isTieBreaking       = false;
                startInning         = 0;
                endInning           = 0;
                isPlacemnetMatch    = false;
            }
        }

        /*******************************
         * 클라만 쓸 팀 정보
         ******************************/
        public class TeamInfo
        {
            /// <summary>
            /// roster is a reference, either the manager's own roster or one built for the
            /// opponent; Reset drops it to null.
            /// </summary>
            public Roster       roster;               
            public int          accountID;
            public FieldType    field;
            public int          teamTID;
            public int          emblemTID;
            public int          uniformTID;
            public int          startPitcherOrder;
            public int          pitchCount;
            public string       name;
            public bool         bPlay;
            public bool         isMyTeam;
            public TeamInfo()   { Reset(); }
            public void Reset()
            {
                roster              = null;
                accountID           = 0;
                field               = FieldType.Max;
                teamTID             = 0;
                emblemTID           = 0;
                uniformTID          = 0;
                startPitcherOrder   = 0;
                pitchCount          = 0;
                name                = string.Empty;
                bPlay               = false;
                isMyTeam            = false;
            }
        }
    }

    /// <summary>
    /// Stores placement results separately for action and highlight play, each array sized by the
    /// VERSUS_PLACEMENT_MATCH_MAX_COUNT table value read at construction.
    /// </summary>
    public class PlacementMatch
    {
        public Data[] action;
        public Data[] highlight;

        public class Data
        {
            public int matchNo;
            /// <summary>
            /// -1 means no result yet; GetResult counts 0 as a win, 1 as a loss and 2 as a draw.
            /// </summary>
            public int result;
            public int homeScore;
            public int awayScore;
            public int opTeamTID;

            public Data()
            {
                result = -1;
            }
        }

        public PlacementMatch()
        {
            int len = MyClubCommonDefineTBL.GetData(MyClubCommonDefineData.VERSUS_PLACEMENT_MATCH_MAX_COUNT);
            action = new Data[len];
            highlight = new Data[len];
            for (int i = 0; i < len; i++)
            {
                action[i] = new Data();
                highlight[i] = new Data();
            }
        }
        
        /// <summary>
        /// Still in placement while the highest recorded round is below the table max; with a max
        /// of 5, round 3 gives true and round 5 gives false.
        /// </summary>
        public bool IsPlacement(VersusType type)
        {
            return GetCurrRound(type) < MyClubCommonDefineTBL.GetData(MyClubCommonDefineData.VERSUS_PLACEMENT_MATCH_MAX_COUNT);
        }

        /// <summary>
        /// index must lie within the array; types other than Action and Highlight are ignored. A
        /// null newData is allowed and is skipped by GetResult and GetCurrRound.
        /// </summary>
        public void Set(VersusType type, int index, Data newData)
        {
            switch (type)
            {
                case VersusType.Action: action[index] = newData; break;
                case VersusType.Highlight: highlight[index] = newData; break;
            }
        }

        /// <summary>
        /// Any type other than Action reads the highlight array; null entries and results outside 0
        /// to 2 are not counted.
        /// </summary>
        public void GetResult(VersusType type, out int w, out int l, out int d)
        {
            w = 0;
            l = 0;
            d = 0;

            Data[] data = type == VersusType.Action ? action : highlight;

            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] != null)
                {
                    switch (data[i].result)
                    {
                        case 0: ++w; break;
                        case 1: ++l; break;
                        case 2: ++d; break;
                        default: break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the highest positive matchNo, not the number of filled entries; matchNo values
        /// 1, 2 and 0 give 2, and an empty record gives 0.
        /// </summary>
        public int GetCurrRound(VersusType type)
        {
            Data[] data = type == VersusType.Action ? action : highlight;
            int currRound = 0;
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] != null && data[i].matchNo > 0 && currRound < data[i].matchNo)
                    currRound = data[i].matchNo;
            }

            return currRound;
        }
    }
}


/***********************************
 * 클라만 사용할 FA 데이터
 **********************************/
namespace MyClub
{
    /// <summary>
    /// One farm-player slot bound to a table row. It starts open when the row is active and holds a
    /// freshly built card once OnOpen runs.
    /// </summary>
    public class RecruitFASlot
    {
        public MoneyType recruitMoneyType;
        public long recruitMoney;

        public RecruitFASlot(MyClubFarmPlayerSlotData tblData)
        {
            slotTBLData = tblData;
            isOpen      = tblData != null && tblData.isActive;
            recruitMoneyType    = MoneyType.Max;
            recruitMoney        = 0;
        }

        public bool                 isOpen { get; private set; }
        public MyClubFarmPlayerSlotData   slotTBLData { get; private set; }
        public bool                 isBuyToday { get; private set; }
        public PlayerBase           slotPlayer { get; private set; }

        /// <summary>
        /// A slot without a table row reports slot number 0, the Max money type and an open cost of
        /// 0.
        /// </summary>
        public int slotNo { get { return slotTBLData == null ? 0 : slotTBLData.slotNo; } }
        public bool isVaildPlayer { get { return slotPlayer != null; } }
        public MoneyType openMoneyType { get { return slotTBLData == null ? MoneyType.Max : slotTBLData.moneyType; } }
        public long openMoney { get { return slotTBLData == null ? 0 : slotTBLData.moneyValue; } }

        /// <summary>
        /// Closes the slot and drops its player but keeps isBuyToday and the recruit price.
        /// </summary>
        public void Clear()
        {
            isOpen          = false;
            slotPlayer      = null;
        }
        public void OnOpen(int cardTID, bool isBuyToday)
        {
            isOpen          = true;
            this.isBuyToday = isBuyToday;
            // Each call builds a new card from cardTID and replaces any previous slot player.
            slotPlayer      = PlayerFactory.BuildNewCard(cardTID);
        }
        public void OnBuy()
        {
            isBuyToday = true;
        }
    }

    /// <summary>
    /// Keeps one slot per farm-player table row, looked up by the 1-based key i + 1; a missing row
    /// leaves that array entry null.
    /// </summary>
    public class RecruitFAData
    {
        public RecruitFASlot[]         slots;          //길이는 tbl Slot의 개수
        public ExpireTimer             expireTimer;

        public RecruitFAData()
        {
            int length = Singleton<MyClubFarmPlayerSlotTBL>.Inst.count;

            slots = new RecruitFASlot[length];
            for (int i = 0; i < length; i++)
            {
                MyClubFarmPlayerSlotData tblData = MyClubFarmPlayerSlotTBL.GetData(i + 1); //tbl 읽어 Slot 만듬
                if (tblData != null)
                    slots[i] = new RecruitFASlot(tblData);
            }
        }

        public void Clear()
        {
            for (int i = 0; i < slots.Length; i++)
            {
                slots[i].Clear();
            }
        }

        /// <summary>
        /// Linear search by slotNo; returns null when no slot matches.
        /// </summary>
        public RecruitFASlot GetSlot(int slotNo)
        {
            for (int i = 0; i < slots.Length; i++)
            {
                if (slots[i].slotNo == slotNo)
                    return slots[i];
            }
            return null;
        }

        /// <summary>
        /// Unknown slot numbers are ignored; the recruit price is recorded after the slot opens.
        /// </summary>
        public void OnOpen(int slotNo, int cardTID, MoneyType recruitMoneyType, long recruitPrice, bool isBuyToday)
        {
            RecruitFASlot slot = GetSlot(slotNo);
            if (slot == null)
                return;

            slot.OnOpen(cardTID, isBuyToday);
            slot.recruitMoneyType   = recruitMoneyType;
            slot.recruitMoney       = recruitPrice;
        }

        public void SetExpireTimer(int remainSec)
        {
            expireTimer.Active(remainSec);
        }

        public void SetBuy(int slotNo)
        {
            RecruitFASlot slot = GetSlot(slotNo);
            if (slot == null)
                return;

            slot.OnBuy();
        }

        /// <summary>
        /// A missing slot counts as closed.
        /// </summary>
        public bool IsOpenSlot(int slotNo)
        {
            RecruitFASlot slot = GetSlot(slotNo);

            return slot != null ? slot.isOpen : false;
        }
    }
}
