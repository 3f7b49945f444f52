/*
 * Builds season-league request packets and parses the server's replies, mostly as Send/Recv pairs
 * that share one PROTOCOL_TYPE. A request locks its protocol and shows the waiting UI. The
 * matching receive handler unlocks it, hides the UI and reads a Result; only when that result is
 * OK does it read the rest of the payload, in exactly the order the server wrote it. The resume
 * handler fills a DataLoader and a GameLoader from the packet and local schedule data and hands
 * both to the match data manager. The match-end, reward and post-season handlers send AI results,
 * award winners and series results, apply experience and advance the schedule with Next, all
 * through the shared static seasonMgr, myClubMgr, userInfo and netMgr.
 */
using MyClub;
using Net;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Net
{
	public static partial class GProtocol
	{
		#region PRIVATE
		/// <summary>
		/// Fills lst with up to five finished results for teamTID from the rounds just before the
		/// current round. It returns early with lst untouched when no schedule is found; otherwise
		/// it clears lst before adding.
		/// </summary>
		static void OnRead_A_SEASON_RECENT_RECORD(int teamTID, ref List<Match.xTeamRecentRecord> lst)
		{	//[소속팀].시리즈.경기최근기록 불러오기
			// The schedule is looked up by the schedule manager's current seriesType, and rounds
			// inside it are then searched by teamTID.
			LeagueSeason.MatchSchedule match_schedule = seasonMgr.scheduleMgr.GetMatchSchedule(seasonMgr.scheduleMgr.seriesType, 1);
			if (match_schedule == null)
				return;

			//초기화
			lst.Clear();

            //최근 5라운드 기록
            for (int i = 0; i < 5; i++)
            {
                // Offsets 0 to 4 give the five rounds before the current one. With roundNumber 7
                // this yields rounds 2 to 6; with roundNumber 3, rounds -2, -1 and 0 are skipped
                // and only 1 and 2 remain.
                int nRound = seasonMgr.scheduleMgr.roundNumber - 5 + i;
                if (nRound <= 0)
                    continue;	//등록되지 않는다.

                LeagueSeason.MatchInfo matchInfo = null;
                // A round with no match for this team, or with a match not yet ended, adds
                // nothing, so lst can end up with fewer than five items.
                if (match_schedule.GetRoundMatch(nRound, teamTID, out matchInfo))
                {	//라운드 매치정보 얻어옴
                    if (matchInfo.isMatchEnd == false)
                        continue;

                    // The date is built from the round rather than read from the match: it is now
                    // minus nRound hours, so round 6 is stamped one hour before round 5.
                    DateTime dtMatch = DateTime.Now;
                    dtMatch = dtMatch.AddHours(-nRound);

                    Match.xTeamRecentRecord item = new Match.xTeamRecentRecord();

                    //내 teamTID가 Away이면..
                    int result = 0;
                    // The result is from teamTID's point of view: a 5-3 score is a Win when
                    // teamTID is away and a Lose when it is home, and equal scores are a Draw. If
                    // teamTID is on neither side, result stays 0.
                    if (matchInfo.awayTeamID == teamTID)
                    {
                        //홈보다 스코어가 높다..내가 승리 Win
                        if (matchInfo.awayTeamScore > matchInfo.homeTeamScore)
                            result = (int)Match.GameResult.Win;
                        else if (matchInfo.awayTeamScore < matchInfo.homeTeamScore)
                            result = (int)Match.GameResult.Lose;
                        else if (matchInfo.awayTeamScore == matchInfo.homeTeamScore)
                            result = (int)Match.GameResult.Draw;
                    }
                    else if (matchInfo.homeTeamID == teamTID)
                    {
                        if (matchInfo.awayTeamScore > matchInfo.homeTeamScore)
                            result = (int)Match.GameResult.Lose;
                        else if (matchInfo.awayTeamScore < matchInfo.homeTeamScore)
                            result = (int)Match.GameResult.Win;
                        else if (matchInfo.awayTeamScore == matchInfo.homeTeamScore)
                            result = (int)Match.GameResult.Draw;
                    }

                    item.awayTeamTID = matchInfo.awayTeamID;
                    item.homeTeamTID = matchInfo.homeTeamID;
                    item.awayScore = matchInfo.awayTeamScore;
                    item.homeScore = matchInfo.homeTeamScore;
                    item.state = result;
                    // ToOADate stores the date as a double OLE Automation day count.
                    item.date = dtMatch.ToOADate();	//갯수로 시간을 알수있음

                    lst.Add(item);
                }
            }   //for (int i = 0; i < 5; i++)
		}
        #endregion //PRIVATE

        #region SEASON-LEAGUE [NETWORK]
        //시즌 경기 이어하기
        public static Result OnSend_R_SEASON_MATCH_CONTINUE()
        {
            // Lock fails while an earlier R_SEASON_MATCH_CONTINUE is still waiting for its answer,
            // so a repeated call returns Locked without sending anything. The receive handler
            // releases the lock.
            if (!Packet.Lock(PROTOCOL_TYPE.R_SEASON_MATCH_CONTINUE))
                return Result.Locked;

            //네트워크 대기..
            WaitingUI.Active(true);

            PacketWriter clt = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_MATCH_CONTINUE);
            return clt.SendPacketEx() ? Result.OK : Result.Failed;
        }

        //시즌 경기 이어하기
        public static Result OnRecv_A_SEASON_MATCH_CONTINUE(PacketRead reader)
        {
            // The lock and the waiting UI are released first, so they are cleared even when the
            // server result is an error and nothing more is read.
            Packet.Unlock(PROTOCOL_TYPE.R_SEASON_MATCH_CONTINUE);
            WaitingUI.Active(false);

            // Result consumes the result header from reader, and every read below depends on the
            // stream having moved past it.
            Result seasonContinue = new Result(reader);
            if (seasonContinue.isOK)
            {
                LeagueSeason.ScheduleManager scheduleMgr = seasonMgr.scheduleMgr;
                LeagueSeason.TeamManager teamMgr = seasonMgr.teamMgr;
                Match.DataManager matchMgr = scheduleMgr.matchDataMgr;

                Match.DataLoader dataLoader = new Match.DataLoader();
                Match.GameLoader gameLoader = new Match.GameLoader();

                // The stream has no field tags, so every read must follow the server's field order
                // exactly; one missing or extra read shifts all later values. Any nonzero byte
                // here means an all-star match.
                bool bAllStar = reader.ReadByte() <= 0 ? false : true;		//올스타전
                // Both play types are converted from bytes by LeagueManager.ConvertByteToPlayType,
                // then applied to the schedule and copied into gameLoader.
                Match.PlayType playTypeBegin = LeagueManager.ConvertByteToPlayType(reader.ReadByte());	//시작 어드밴스
                Match.PlayType playType = LeagueManager.ConvertByteToPlayType(reader.ReadByte());		//어드밴스
                int nStadiumTID = reader.ReadInt32();		//경기장TID
                int nWeatherTID = reader.ReadInt32();		//날씨TID
                int nTimeTID = reader.ReadInt32();			//낮밤TID
                byte nTemperature = reader.ReadByte();		//온도
                FieldType sideType = (FieldType)reader.ReadByte();		//HOME/AWAY
                int nUniformTID = reader.ReadInt32();		//로스터유니폼
                int nStarExp = reader.ReadInt32();
                int nReserved = reader.ReadInt32();
                int nTeamExp = reader.ReadInt32();
                int nTeamTIDA = reader.ReadInt32();			//[AWAY]팀TID
                int nTeamTIDH = reader.ReadInt32();			//[HOME]팀TID
                int nPitcherCountA = reader.ReadInt32();	//[AWAY]팀투수투구수
                int nPitcherCountH = reader.ReadInt32();	//[HOME]팀투수투구수
                int nStarterA = reader.ReadByte();			//[AWAY]팀선발투수 Index
                int nStarterH = reader.ReadByte();			//[HOME]팀선발투수 Index
                int nBatterIndexA = reader.ReadByte();		//[AWAY]팀 쳐야될타자 Index
                int nBatterIndexH = reader.ReadByte();		//[HOME]팀 쳐야될타자 Index
                int nHoldInningA = reader.ReadByte();		//[AWAY]팀 수비샹태 HOLD 이닝
                int nHoldInningH = reader.ReadByte();		//[HOME]팀 수비샹태 HOLD 이닝
                Match.InningType inningType = (Match.InningType)reader.ReadByte(); //현재이닝타입
                int nInning = reader.ReadByte();			//현재이닝
                int nOutCount = reader.ReadByte();			//Out 카운트
                int nStrikeCount = reader.ReadByte();		//Strike 카운트
                int nBallCount = reader.ReadByte();			//Ball 카운트

                int nStaffTIDA = 0;
                int nStaffTIDH = 0;

                // Match mode and play type are set before the loaders are filled, because
                // dataLoader copies playStyle and passInning from scheduleMgr right after
                // ApplyPlayType.
                GameData.OnMatchMode(Match.GameMode.MyClub, Match.GameSubMode.MyClub_Season);
                scheduleMgr.ApplyPlayType(playTypeBegin, playType, Match.PlayStyle.All);

                //LoadData
                dataLoader.gameNo = scheduleMgr.GetMatchNo();
                dataLoader.weatherTID = nWeatherTID;
                dataLoader.timeTID = nTimeTID;
                dataLoader.temperature = nTemperature;
                dataLoader.playStyle = scheduleMgr.playStyle;
                dataLoader.passInning = scheduleMgr.passInning;
                dataLoader.stadiumTID = nStadiumTID;
                dataLoader.isWithDH = true;
                dataLoader.isAllStar = bAllStar;

                //EndInning
                PlayTypeSettingData playInningData = PlayTypeSettingTBL.GetData(scheduleMgr.playInning);
                // When PlayTypeSettingTBL has no row for the current play inning, the match runs
                // from inning 1 to inning 12.
                dataLoader.startInning = playInningData == null ? 1 : playInningData.startInning;
                dataLoader.endInning = playInningData == null ? 12 : playInningData.endInning;

                //AWAY
                if (!OnRead_SEASON_MATCH_TEAM(ref dataLoader.awayTeamData, nTeamTIDA, nStarterA,
                    sideType == FieldType.Away ? true : false, nUniformTID))
                {
                    // A team missing from the season team manager stops the resume with code 1001
                    // for away or 1002 for home, in place of the server's result, and nothing
                    // further in the packet is read.
                    return new Result((ushort)0, (ushort)1001);
                }

                //HOME
                if (!OnRead_SEASON_MATCH_TEAM(ref dataLoader.homeTeamData, nTeamTIDH, nStarterH,
                    sideType == FieldType.Home ? true : false, nUniformTID))
                {
                    return new Result((ushort)0, (ushort)1002);
                }

                // Both rosters come from the packet, away first and then home.
                OnRead_A_MATCH_PLAYER_LIST_MYCLUB(reader, out dataLoader.awayTeamData.players);
                OnRead_A_MATCH_PLAYER_LIST_MYCLUB(reader, out dataLoader.homeTeamData.players);

                // Only the opponent of the user's side is completed by
                // OnRead_A_SEASON_MATCH_AI_PLAYER; if sideType is neither Away nor Home, neither
                // roster is touched.
                if (sideType == FieldType.Away)
                {   //어웨이팀을 보고있다면...
                    //HOME 적팀 AI 만들기 데이타인경우
                    OnRead_A_SEASON_MATCH_AI_PLAYER(nTeamTIDH, ref dataLoader.homeTeamData.players);
                }
                else if (sideType == FieldType.Home)
                {   //홈팀을 보고있다면...
                    //AWAY 적팀 AI 만들기 데이타인경우 처리하기
                    OnRead_A_SEASON_MATCH_AI_PLAYER(nTeamTIDA, ref dataLoader.awayTeamData.players);
                }

                // The staff TIDs are held until the player lists are complete, and are then
                // applied as head coaches further down.
                OnRead_A_STAFF_MYCLUB(reader, ref nStaffTIDA);
                OnRead_A_STAFF_MYCLUB(reader, ref nStaffTIDH);

                //최근 성적 기록 받아오기
                OnRead_A_SEASON_RECENT_RECORD(nTeamTIDA, ref dataLoader.awayRecord);
                OnRead_A_SEASON_RECENT_RECORD(nTeamTIDH, ref dataLoader.homeRecord);

                //PlayType
                gameLoader.playTypeBegin = playTypeBegin;
                gameLoader.playType = playType;
                // gameLoader receives the saved in-progress situation for both sides (inning,
                // counts, pitch counts, next batter and hold state), and isContinue marks it as a
                // resumed match.
                gameLoader.playInningType = inningType;
                gameLoader.playInning = nInning;
                gameLoader.awayTeamInfo.holdCondition = nHoldInningA;
                gameLoader.homeTeamInfo.holdCondition = nHoldInningH;
                gameLoader.awayTeamInfo.pitchCount = nPitcherCountA;
                gameLoader.homeTeamInfo.pitchCount = nPitcherCountH;
                gameLoader.awayTeamInfo.batterIndex = nBatterIndexA;
                gameLoader.homeTeamInfo.batterIndex = nBatterIndexH;
                gameLoader.outCount = nOutCount;
                gameLoader.strikeCount = nStrikeCount;
                gameLoader.ballCount = nBallCount;
                //Continue
                gameLoader.isContinue = true;

                // The fixed read order is inning scores, then substitutions, then pitcher records,
                // then batter records, each away before home.
                OnRead_SEASON_INNING_SCORE(reader, ref gameLoader);
                OnRead_E_MATCH_PLAYER_CHANGE_LIST(reader, out gameLoader.awayTeamInfo.changeDatas);
                OnRead_E_MATCH_PLAYER_CHANGE_LIST(reader, out gameLoader.homeTeamInfo.changeDatas);
                OnRead_E_MATCH_PLAYER_RECORD(reader, out gameLoader.awayTeamInfo.pitcherRecords);
                OnRead_E_MATCH_PLAYER_RECORD(reader, out gameLoader.homeTeamInfo.pitcherRecords);
                OnRead_E_MATCH_PLAYER_RECORD(reader, out gameLoader.awayTeamInfo.batterRecords);
                OnRead_E_MATCH_PLAYER_RECORD(reader, out gameLoader.homeTeamInfo.batterRecords);

                // Streak records are read only for a side flagged as the user's team, so the
                // packet must carry them only for that side or the following runner reads go out
                // of step.
                if (dataLoader.awayTeamData.isUserTeam)
                    OnRead_E_MATCH_PLAYER_STREAK_RECORD(reader, out gameLoader.awayTeamInfo.streakRecords);
                if (dataLoader.homeTeamData.isUserTeam)
                    OnRead_E_MATCH_PLAYER_STREAK_RECORD(reader, out gameLoader.homeTeamInfo.streakRecords);

                //Runner
                OnRead_SEASON_MATCH_RUNNER(reader, out gameLoader.runner_01base);
                OnRead_SEASON_MATCH_RUNNER(reader, out gameLoader.runner_02base);
                OnRead_SEASON_MATCH_RUNNER(reader, out gameLoader.runner_03base);

                gameLoader.winPitcherID = reader.ReadInt32();
                gameLoader.losePitcherID = reader.ReadInt32();
                gameLoader.savePitcherID = reader.ReadInt32();

                OnRead_A_MATCH_PLAYPATTERN(reader, ref gameLoader.userPlayPattern);
                OnRead_E_MATCH_GAME_RESULT_SITUATION(reader, out gameLoader.gameSituation);

                Utility.OnActiveHeadCoach(nStaffTIDA, ref dataLoader.awayTeamData.players);
                // Star and team exp go only to the user's side. With sideType Away, the away
                // players get nStarExp and nTeamExp and the home players get 0 twice; with any
                // other side it is the reverse.
                Utility.OnActiveEquip(sideType == FieldType.Away ? nStarExp : 0, ref dataLoader.awayTeamData.players);
                Utility.OnActiveEquip(sideType == FieldType.Away ? nTeamExp : 0, ref dataLoader.awayTeamData.players);

                Utility.OnActiveHeadCoach(nStaffTIDH, ref dataLoader.homeTeamData.players);
                Utility.OnActiveEquip(sideType == FieldType.Away ? 0 : nStarExp, ref dataLoader.homeTeamData.players);
                Utility.OnActiveEquip(sideType == FieldType.Away ? 0 : nTeamExp, ref dataLoader.homeTeamData.players);

                //[MATCH.DATA] ...
                if (!dataLoader.ApplyMatchData(matchMgr))
                {
                    // Match data is applied before the game loader. A failure here returns code
                    // 1004 before ApplyGameLoader runs.
                    return new Result((ushort)0, (ushort)1004);
                }

                //[MATCH.DATA] GameLoader
                matchMgr.ApplyGameLoader(gameLoader);

                // A saved match that had already ended is finished at once unless the schedule is
                // in quick play. Every other case, including a finished quick-play match, goes to
                // the else branch.
                if (gameLoader.IsGameEnd() == true && !scheduleMgr.isQuickPlay)
                {   //경기가 끝나고 다음경기안할경우 결과넣어준다0903
                    //[MATCH.DATA] RESULT
                    //Home
                    gameLoader.homeTeamInfo.players = new List<Match.xPlayerData>(dataLoader.homeTeamData.players.Count);
                    foreach (Match.xPlayerData _data in dataLoader.homeTeamData.players)
                        gameLoader.homeTeamInfo.players.Add(_data);

                    //Away
                    gameLoader.awayTeamInfo.players = new List<Match.xPlayerData>(dataLoader.awayTeamData.players.Count);
                    foreach (Match.xPlayerData _data in dataLoader.awayTeamData.players)
                        gameLoader.awayTeamInfo.players.Add(_data);

                    // On success the schedule switches to Finish and code 1005 is returned in
                    // place of the server result; on failure the method falls through and returns
                    // the server result.
                    if (gameLoader.ApplyMatchResult(matchMgr))
                    {
                        scheduleMgr.OnMatchState(LeagueSeason.MatchState.Finish);	//경기결과 화면으로 전환한다.
                        return new Result((ushort)0, (ushort)1005);
                    }
                }
                else
                {
                    // This branch checks matchMgr.isQuickPlay, while the branch above checks
                    // scheduleMgr.isQuickPlay. Rank info and season records are built for both
                    // sides; a failure logs and pauses the editor but does not stop the resume.
                    if (!matchMgr.isQuickPlay)
                    {   //랭킹 계산
                        if (!Utility.BuildPlayerRecRankInfo(matchMgr, FieldType.Away, 5)
                            || !Utility.BuildPlayerRecRankInfo(matchMgr, FieldType.Home, 5))
                        {
                            Debug.LogError("!!!--ERROR--!!!");
                            Debug.Break();
                        }

                        //데이타셋팅
                        if (!Utility.BuildSeasonPlayerRecords(matchMgr, FieldType.Away)
                            || !Utility.BuildSeasonPlayerRecords(matchMgr, FieldType.Home))
                        {
                            Debug.LogError("!!!--ERROR--!!!");
                            Debug.Break();
                        }
                    }   //if (!matchMgr.isQuickPlay)
                }
            }
            // Reaching this point returns the server's own result, including for a finished match
            // whose ApplyMatchResult call failed.
            return seasonContinue;
        }

        /// <summary>
        /// Fills teamData from the local season team and tables, never from the packet. It returns
        /// false without touching teamData when teamTID is not a season team, and creates teamData
        /// when it is null.
        /// </summary>
        static bool OnRead_SEASON_MATCH_TEAM(ref Match.xTeamLoadData teamData, int teamTID, int starterIDx,
            bool bUserTeam, int uniformTID)
        {   //SEASON팀기본정보 세팅
            LeagueSeason.Team seasonTeam = seasonMgr.teamMgr.FindTeam(teamTID);
            if (seasonTeam == null)
                return false;

            //초기화
            if (teamData == null)
                teamData = new Match.xTeamLoadData();

            // The user's team is keyed by account ID and uses the user's emblem. An AI team uses
            // its own team TID as the user ID and gets an AI emblem from UserEmblemListTBL.
            teamData.userID = bUserTeam == true ? userInfo.accountID : teamTID;	//user uid
            teamData.teamTID = teamTID;													//팀TID
            teamData.teamName = Manage.Utility.GetTeamNameFromTeamTID(teamTID, false, false);	//팀이름
            teamData.isUserTeam = bUserTeam;											//사용자팀 여부
            teamData.countryCode = 0;													//팀나라코드
            teamData.starter = starterIDx;												//선발로스터 Index
            teamData.emblemTID = bUserTeam == true ? userInfo.emblemTID : UserEmblemListTBL.GetAITID();	//엠블럼TID
            // The user's team keeps uniformTID when it is above zero. Otherwise, and always for AI
            // teams, the default uniform from TeamListTBL is used, and ut stays 0 when that table
            // has no row.
            int ut = bUserTeam == true ? uniformTID : 0;	//유니폼TID
            if (ut <= 0)
            {
                TeamListData teamList = TeamListTBL.GetData(teamTID);
                if (teamList != null) ut = teamList.teamUniform;
            }
            teamData.teamUniformTID = ut;												//팀유니폼 TID
            return true;
        }

        /// <summary>
        /// Reads an Int16 count followed by that many entries of inning byte, type byte and Int16
        /// score. Top-half scores go to the away side and bottom-half scores to the home side; any
        /// other type is still read, so the stream stays aligned, but is dropped.
        /// </summary>
        static void OnRead_SEASON_INNING_SCORE(PacketRead reader, ref Match.GameLoader gLoader)
        {   //점수기록
            int nListCount = (int)reader.ReadInt16();
            for (int i = 0; i < nListCount; i++)
            {
                int nInning = (int)reader.ReadByte();
                int nInningType = (int)reader.ReadByte();
                int nScore = (int)reader.ReadInt16();

                switch ((Match.InningType)nInningType)
                {   //이닝타입에 따라 이닝기록에 세팅
                    case Match.InningType.Top:
                        gLoader.awayTeamInfo.inningScore.Add(new Match.xInningScore(nInning, nScore));
                        break;

                    case Match.InningType.Bottom:
                        gLoader.homeTeamInfo.inningScore.Add(new Match.xInningScore(nInning, nScore));
                        break;
                }
            }
        }

        /// <summary>
        /// Each base is sent as two Int32 values, player UID then origin base, and the resume
        /// handler reads them for first, second and third base in that order.
        /// </summary>
        static void OnRead_SEASON_MATCH_RUNNER(PacketRead reader, out Match.xRunnerData data)
        {   //주자정보
            int nPlayerUID = reader.ReadInt32();
            int nFromBase = reader.ReadInt32();

            data = new Match.xRunnerData(nPlayerUID, nFromBase);
        }

        #region MATCH INGAME 네트워크 선수교체(감독메뉴)
        //경기진행중 선수교체(감독메뉴)
        public static Result OnSend_R_SEASON_INGAME_PLAYER_CHANGE(FieldType fieldType, List<Match.ChangeData> listData)
        {
            // The in-game wrappers below reuse the shared in-game senders and readers and only
            // pass the season protocol type, so a send and its receive lock and unlock the same
            // PROTOCOL_TYPE.
            return OnSend_R_INGAME_PLAYER_CHANGE(PROTOCOL_TYPE.R_SEASON_INGAME_PLAYER_CHANGE, fieldType, listData);
        }

        //경기진행중 선수교체(감독메뉴)
        public static Result OnRecv_A_SEASON_INGAME_PLAYER_CHANGE(PacketRead reader)
        {
            return OnRead_A_INGAME_PLAYER_CHANGE(PROTOCOL_TYPE.R_SEASON_INGAME_PLAYER_CHANGE, reader);
        }
        #endregion // MATCH INGAME 네트워크 선수교체(감독메뉴)

        #region MATCH INGAME 다음이닝으로 이동 요청
        //다음이닝으로 이동 요청
        public static Result OnSend_R_SEASON_INGAME_INNING_CHANGE()
        {
            return OnSend_R_INGAME_INNING_CHANGE(PROTOCOL_TYPE.R_SEASON_INGAME_INNING_CHANGE);
        }

        //다음이닝으로 이동 요청
        public static Result OnRecv_A_SEASON_INGAME_INNING_CHANGE(PacketRead reader)
        {
            return OnRead_A_INGAME_INNING_CHANGE(PROTOCOL_TYPE.R_SEASON_INGAME_INNING_CHANGE, reader);
        }
        #endregion // MATCH INGAME 다음이닝으로 이동 요청

        #region MATCH INGAME 턴완료 알림(N-게임스킵요청시 채우기데이타 요청시(을호수비) 턴완료알림사용)
        //턴완료 알림(N-게임스킵요청시 채우기데이타 요청시(을호수비) 턴완료알림사용)
        public static Result OnSend_N_SEASON_INGAME_TURNEND()
        {
            return OnSend_N_INGAME_TURNEND(PROTOCOL_TYPE.N_SEASON_INGAME_TURNEND);
        }
        #endregion // MATCH INGAME 턴완료 알림(N-게임스킵요청시 채우기데이타 요청시(을호수비) 턴완료알림사용)

        #region MATCH INGAME HOLD상태 전환 알림
        //HOLD상태 전환 알림
        public static Result OnSend_N_SEASON_INGAME_HOLDCONDITION(FieldType fieldType)
        {
            return OnSend_N_INGAME_HOLDCONDITION(PROTOCOL_TYPE.N_SEASON_INGAME_HOLDCONDITION, fieldType);
        }
        #endregion // MATCH INGAME HOLD상태 전환 알림

        #region MATCH INGAME 경기 속도 변경 알림
        //경기 속도 변경 알림
        public static Result OnSend_N_SEASON_INGAME_PLAYTYPE_CHANGE(Match.PlayType playType)
        {
            // The play type is sent in the byte form produced by Season.ConvertPlayTypeToByte.
            return OnSend_N_INGAME_PLAYTYPE_CHANGE(PROTOCOL_TYPE.N_SEASON_INGAME_PLAYTYPE_CHANGE, Season.ConvertPlayTypeToByte(playType));
        }
        #endregion // MATCH INGAME 경기 속도 변경 알림

        #region MATCH INGAME Highlight 스킵 알림
        //Highlight 스킵 알림
        public static Result OnSend_N_SEASON_INGAME_SKIPPED()
        {
            return OnSend_N_INGAME_HIGHLIGHT_SKIPPED(PROTOCOL_TYPE.N_SEASON_HIGHLIGHT_INGAME_SKIPPED);
        }
        #endregion // MATCH INGAME Highlight 스킵 알림

        #region MATCH
        //시즌 경기 종료
        public static Result OnSend_R_SEASON_MATCH_END()
        {
            // Unless a match is playing and its round has ended, the method returns code 1001
            // before locking or showing the waiting UI, so this check never leaves either one on.
            LeagueSeason.ScheduleManager scheduleMgr = seasonMgr.scheduleMgr;
            if (scheduleMgr.pennantRace == null || scheduleMgr.pennantRace.matchPlaying == null
                || !scheduleMgr.pennantRace.matchPlaying.IsRoundEnd())
            {   //이상하다.
                Debug.LogError("!!!--ERROR--!!!");
                return new Result((ushort)0, (ushort)1001);
            }

            if (!Packet.Lock(PROTOCOL_TYPE.R_SEASON_MATCH_END))
                return Result.Locked;

            //네트워크 대기..
            WaitingUI.Active(true);

            // This request is built with AES packet encryption.
            PacketWriter clt = Singleton<NetworkManager>.Inst.PacketEx(PROTOCOL_TYPE.R_SEASON_MATCH_END, PACKET_ENCRYPT_TYPE.pET_AES);

            LeagueSeason.MatchPlaying matchPlay = scheduleMgr.pennantRace.matchPlaying;
            int mvpTID = 0;
            // The MVP card TID is sent only when the MVP belongs to the user's team; otherwise 0
            // is sent.
            if (matchPlay.mvpRecord != null && matchPlay.mvpRecord.teamTID == scheduleMgr.userTeamTID)
            {
                mvpTID = matchPlay.mvpRecord.cardTID;
            }
            clt.Serialize(mvpTID);

            int userTeamTID = seasonMgr.userTeamTID;

            //send AI's match-info
            int aiMatchCount = 0;
            foreach (LeagueSeason.MatchPlay item in matchPlay.roundMatches)
            {
                if (!item.matchResult.isValid)
                    break;
                if (item.matchInfo.awayTeamID == userTeamTID || item.matchInfo.homeTeamID == userTeamTID)
                    continue;
                aiMatchCount++;
            }
            clt.Serialize((byte)aiMatchCount);
            foreach (LeagueSeason.MatchPlay item in matchPlay.roundMatches)
            {
                // An invalid match result ends the loop, so no later entries are written.
                if (!item.matchResult.isValid)
                {
                    Debug.LogError("!!!--ERROR--!!!");
                    break;
                }

                // Matches involving the user's team are skipped. Each AI-versus-AI entry is sent
                // as away and home team IDs, the two scores as ushort, then the two starter TIDs.
                if (item.matchInfo.awayTeamID == userTeamTID || item.matchInfo.homeTeamID == userTeamTID)
                    continue;

                clt.Serialize(item.matchInfo.awayTeamID);
                clt.Serialize(item.matchInfo.homeTeamID);
                clt.Serialize((ushort)item.matchResult.awayScore);
                clt.Serialize((ushort)item.matchResult.homeScore);
                clt.Serialize(item.matchResult.awayStarterTID);
                clt.Serialize(item.matchResult.homeStarterTID);
            }   //foreach (MatchPlay item in matchPlay.roundMatches)

            return clt.SendPacketEx() ? Result.OK : Result.Failed;
        }

        //시즌 경기 종료
        public static Result OnRecv_A_SEASON_MATCH_END(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SEASON_MATCH_END);
            WaitingUI.Active(false);

            Result seasonMatchEnd = new Result(reader);
            if (seasonMatchEnd.isOK)
            {
                // The header bytes come in server order: round, per-date offset, two columns, the
                // series type, then three more columns. offsetPerDate and numCol_0 set the game
                // count.
                byte round = reader.ReadByte();
                byte offsetPerDate = reader.ReadByte();

                byte numCol_0 = reader.ReadByte();
                byte numCol_1 = reader.ReadByte();
                byte _series = reader.ReadByte();
                byte numCol_2 = reader.ReadByte();
                byte numCol_3 = reader.ReadByte();
                byte numCol_4 = reader.ReadByte();

                seasonMgr.SetGameCount(offsetPerDate, numCol_0);
                byte cCount = reader.ReadByte();

                //Reward : New Exp
                seasonMgr.gameReward.NewPlayerExp(cCount);   //at First
                int idx = ((int)round -1) % 5;
                List<PlayerBase> LineupPlayers = myClubMgr.roster.GetPlayers(RosterType.Lineup);
                for (int i = 0; i < LineupPlayers.Count; i++)
                {
                    seasonMgr.gameReward.AddPlayerExp(LineupPlayers[i], 0, LineupPlayers[i].myClubInfo.training.exp, 0);
                }

                LineupPlayers.Sort(Manage.Utility.CompareByPosition);

                List<PlayerBase> StoragePlayers = myClubMgr.roster.GetPlayers(RosterType.Storage);
                for (int i = 0; i < StoragePlayers.Count; i++)
                {
                    seasonMgr.gameReward.AddPlayerExp(StoragePlayers[i], 0, StoragePlayers[i].myClubInfo.training.exp, 0);
                }

                // Each entry is uID, gained exp, stamina and fatigue. A uID not found in the
                // roster, or found without club info, is read and ignored.
                for (int i = 0; i < cCount; i++)
                {
                    int uID = reader.ReadInt32();   //플레이어 uID
                    int inc = reader.ReadInt32();   //획득한exp
                    byte stamina = reader.ReadByte();
                    byte fatigue = reader.ReadByte();
                    PlayerBase card = myClubMgr.roster.FindCard(uID);
                    if (card != null && card.myClubInfo != null)
                    {
                        // AddExp runs before totalExp is set, so totalExp holds the exp after this
                        // match's gain. Every reward entry with the same uID gets the same values.
                        card.myClubInfo.training.AddExp(inc);
                        card.useStamina = stamina;
                        card.fatigue = fatigue;
                        foreach (Match.GameReward.EXP ins in seasonMgr.gameReward.addExpList)
                        {
                            if (ins.uID == uID)
                            {
                                ins.addExp = inc;
                                ins.totalExp = card.myClubInfo.training.exp; //UI 앞단에서는 totalExp에 대해서만 사용한다
                            }
                        }
                    }
                }

                LeagueSeason.ScheduleManager scheduleMgr = seasonMgr.scheduleMgr;

                //[LEAGUE-SCHEDULE] 시리즈 종료 처리 : 시리즈 변수를 먼저 변경하기 위해 처리
                scheduleMgr.Next((LeagueSeason.SeriesType)_series, round, true);
                // Any nonzero numCol_4 becomes true.
                scheduleMgr.Result(numCol_3, numCol_2, numCol_4 > 0 ? true : false);
                // The state switches to Result only after the schedule has advanced and its result
                // has been applied.
                seasonMgr.OnMatchState(LeagueSeason.MatchState.Result);

                Debug.LogFormat("#Network : League PR MatchEnd {0} {1}", round, _series);
            }
            return seasonMatchEnd;
        }

        //시즌 경기 종료
        public static Result OnSend_N_SEASON_MATCH_END(int league = 0)
        {
            // Uses the same round-ended guard as the request version and returns 1001 without
            // sending. This notification takes no lock and shows no waiting UI.
            LeagueSeason.ScheduleManager scheduleMgr = seasonMgr.scheduleMgr;
            if (scheduleMgr.pennantRace == null || scheduleMgr.pennantRace.matchPlaying == null
                || !scheduleMgr.pennantRace.matchPlaying.IsRoundEnd())
            {   //이상하다.
                Debug.LogError("!!!--ERROR--!!!");
                return new Result((ushort)0, (ushort)1001);
            }

            //가지고 있는 리소스는 아래의 단계로 서버로 전달한다. 미리 가지고 있을 필요가 없다.
            List<BatterRecord> ai_batter;
            List<PitcherRecord> ai_pitcher;

            LeagueSeason.MatchPlaying matchPlay = scheduleMgr.pennantRace.matchPlaying;
            // A failed gather only logs, and the counts below are still checked.
            if (!matchPlay.GatherAIPlayerRecords(out ai_batter, out ai_pitcher, league))
            {
                Debug.LogError("[LEAGUE] AI-Match's player record isn't gather!");
            }

            // When there are neither AI batter nor AI pitcher records, nothing is sent and code
            // 1002 is returned.
            if (ai_batter.Count == 0 && ai_pitcher.Count == 0)
            {   //모두 0정도면 이상하잖아. ㅋㅋ
                return new Result((ushort)0, (ushort)1002);
            }

            // 시즌 경기 종료
            PacketWriter clt = Singleton<NetworkManager>.Inst.PacketEx(PROTOCOL_TYPE.N_SEASON_MATCH_END);

            // Pitchers are sent first, then batters, each list after a byte count, so each list
            // must stay below 256 records for its count to match. Each record is its uniqueID
            // followed by 18 indexed values, each sent as a ushort.
            clt.Serialize((byte)ai_pitcher.Count);
            foreach (PitcherRecord record in ai_pitcher)
            {
                clt.Serialize(record.uniqueID);
                for (int i = 0; i < 18; i++)
                    clt.Serialize((ushort)record[i]);
            }

            clt.Serialize((byte)ai_batter.Count);
            foreach (BatterRecord record in ai_batter)
            {
                clt.Serialize(record.uniqueID);
                for (int i = 0; i < 18; i++)
                    clt.Serialize((ushort)record[i]);
            }

            return clt.SendPacketEx() ? Result.OK : Result.Failed;
        }
        #endregion // MATCH

        #region REWARD
        /// <summary>
        /// 로그인(dbo.procSeasonLoginSelect) 호출전에 반드시 필요하며, 레벨업등의 정보를 받아오기 위해 공식치 게임 진행도중에도 리드보드 요청을 가볍게 해야된다.
        /// </summary>
        public static Result OnSend_R_SEASON_REWARD()
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_SEASON_REWARD))
                return Result.Locked;

            // 보상달성률 리더보드 최종 리스트
            Packet.Lock(PROTOCOL_TYPE.R_SEASON_REWARD);

            // 네트워크 대기..
            WaitingUI.Active(true);

            PacketWriter clt = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_REWARD);
            // Award players are refreshed first and then gathered; a refresh failure logs and
            // pauses the editor, but the request is still built.
            if (!seasonMgr.scheduleMgr.RefreshAwardPlayers(true))
            {   //선수수상내역 갱신
                Debug.LogError("!!!--ERROR--!!!");
                Debug.Break();
            }

            List<LeagueSeason.PlayerAwardInfo> awardPlayers = null;
            if (!seasonMgr.scheduleMgr.playerAwardMgr.GatherAwardPlayers(out awardPlayers, 1))
            {
                Debug.LogError("[SEASON] award player(s) isn't exists!");
            }

            //시즌보상데이타
            clt.Serialize((byte)awardPlayers.Count);
            // Each award winner is written as type and ranking bytes followed by the card TID and
            // team TID, after a byte count.
            foreach (LeagueSeason.PlayerAwardInfo item in awardPlayers)
            {
                clt.Serialize((byte)item.type);     //분류
                clt.Serialize((byte)item.ranking);  //순위
                clt.Serialize(item.cardTID);        //카드TID
                clt.Serialize(item.teamTID);        //팀TID
            }

            return clt.SendPacketEx() ? Result.OK : Result.Failed;
        }

        //로비에서 리워드 수락하기 위해서 요청
        public static Result OnRecv_A_SEASON_REWARD(PacketRead reader, out LeagueSeason.SeriesType seriesType)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SEASON_REWARD);
            WaitingUI.Active(false);

            // seriesType stays None unless the server result is OK. When it is OK, it is the
            // series the server names, and the schedule moves to round 1 of that series.
            seriesType = LeagueSeason.SeriesType.None;
            Result seasonReward = new Result(reader);
            if (seasonReward.isOK)
            {
                seriesType = (LeagueSeason.SeriesType)reader.ReadByte();
                seasonMgr.scheduleMgr.Next(seriesType, 1, false);
            }
            return seasonReward;
        }
        #endregion // REWARD

        #region POSTSEASON
        /// <summary>
        /// 리그전이 종료됐을 경우(0-[스케줄]매뉴)를 통한 포스트시즌 정보접근이 필요하다.<para>
        /// #1. 포스트시즌 진출 팀넣어주기 순위에 따라 정렬해주면 되지만 _pennantRaceEngagedTeams에 없는경우 갱신해주어야한다.<para>
        /// #2. 상위 팀 넣어주기(BYE) - 1:5  2:4  3:3 넣어주니까 3:3팀이 3:3에 할당되지 않았어.</para>
        /// #3. 골라진 팀 제외한 다음 순위팀 넣어주기(WILDCARD)<para>
        /// #4. 정상적으로 처리가 되었다면 TEAM(PS).SEED로 넣어주어야한다.</para></para>
        /// </summary>
        public static Result OnSend_R_SEASON_POSTSEASON_INFO()
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_SEASON_POSTSEASON_INFO))
                return Result.Locked;

            //네트워크 대기..
            WaitingUI.Active(true);

            PacketWriter clt = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_POSTSEASON_INFO);
            if (clt.SendPacketEx()) return Result.OK;
            Packet.Unlock(PROTOCOL_TYPE.R_SEASON_POSTSEASON_INFO);
            WaitingUI.Active(false);
            return Result.Failed;
        }

        //로비에서 포스트시즌 정보 요청
        public static Result OnRecv_A_SEASON_POSTSEASON_INFO(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SEASON_POSTSEASON_INFO);
            WaitingUI.Active(false);

            Result seasonPostSeason = new Result(reader);
            if (seasonPostSeason.isOK)
            {
                LeagueSeason.ScheduleManager scheduleMgr = seasonMgr.scheduleMgr;
                LeagueSeason.PostSeason postSeason = scheduleMgr.postSeason;
                // An invalid schedule or post-season state only logs and pauses the editor;
                // parsing continues.
                if (!scheduleMgr.isValid || !scheduleMgr.postSeason.isValid)
                {
                    Debug.LogErrorFormat("[LEAGUE] Post-Season object isn't valid!");
                    Debug.Break();
                }

                byte year = reader.ReadByte();
                byte week = reader.ReadByte();
                byte yearSender = reader.ReadByte();
                byte numSeedCount = reader.ReadByte();
                // Each seed entry is team TID, ranking and seed number. The server's ranking is
                // applied even when it differs from the local one; the difference is only logged.
                for (int seedIDX = 0; seedIDX < numSeedCount; seedIDX++)
                {   //PS.SEED
                    int teamTID = reader.ReadInt32();
                    byte ranking = reader.ReadByte();
                    byte seedNo = reader.ReadByte();

                    LeagueSeason.Team team = scheduleMgr.teamMgr.FindTeam(teamTID);
                    if (team != null && team.rankInfo != null)
                    {
                        if (team.rankInfo.ranking != ranking)
                        {
                            Debug.LogErrorFormat("[LEAGUE] team({0}) ranking({1} != {2}) error!", teamTID, ranking, team.rankInfo.ranking);
                        }
                        team.SetSeedNo(seedNo);
                        team.rankInfo.ApplyTeamRanking(ranking, 0f);
                    }
                    else
                    {   //팀정보가 없는경우
                        Debug.LogError("!!!--ERROR--!!!");
                        Debug.Break();
                    }
                }   //for (int seedIDX = 0; seedIDX < numSeedCount; seedIDX++)

                //더 이상 사용되지 않음.
                byte numMatchCount = reader.ReadByte();
                for (int i = 0; i < numMatchCount; i++)
                {   //PS.MATCH
                    byte _series = reader.ReadByte();
                    byte _round = reader.ReadByte();
                    byte _awayTeamID = reader.ReadByte();
                    byte _homeTeamID = reader.ReadByte();

                    byte _awayScore = reader.ReadByte();
                    byte _homeScore = reader.ReadByte();
                    byte _awaySeed = reader.ReadByte();
                    byte _homeSeed = reader.ReadByte();
                }

                byte numResultCount = reader.ReadByte();
                // Results are buffered so they are applied only after ApplyPostSeason has run with
                // the new seeds. Each result is read home team before away team.
                List<LeagueSeason.MatchInfoEx> listPostRound = new List<LeagueSeason.MatchInfoEx>(numResultCount);
                for (int i = 0; i < numResultCount; i++)
                {
                    LeagueSeason.MatchInfoEx item = new LeagueSeason.MatchInfoEx();
                    item.seriesType = (LeagueSeason.SeriesType)reader.ReadByte();
                    item.roundNumber = reader.ReadByte();
                    item.homeTeamID = reader.ReadInt32();
                    item.awayTeamID = reader.ReadInt32();
                    item.homeTeamScore = reader.ReadInt16();
                    item.awayTeamScore = reader.ReadInt16();
                    item.homePitcherID = reader.ReadInt32();
                    item.awayPitcherID = reader.ReadInt32();

                    listPostRound.Add(item);
                }

                if (!scheduleMgr.ApplyPostSeason())
                {   //이상함..
                    Debug.LogError("!!!--ERROR--!!!");
                    Debug.Break();
                }

                //[시즌 결과 서버와 동기화 처리]post-season
                foreach (LeagueSeason.MatchInfoEx item in listPostRound)
                {
                    // A result whose series has no schedule for that away/home pair is dropped
                    // without a log.
                    LeagueSeason.PostSeasonSchedule postRound = postSeason.FindScheduleByMatchTeam(item.seriesType,
                        item.awayTeamID, item.homeTeamID);
                    if (postRound != null)
                    {
                        Debug.LogFormat("[LEAGUE] ROUND({0}) [[AWAY.{1}] ({3}) vs ({4}) [{2}.HOME]] - {5}", item.roundNumber,
                            item.awayTeamID, item.homeTeamID, item.awayTeamScore.ToString("00"), item.homeTeamScore.ToString("00"),
                            item.seriesType.ToString());

                        //[POST-SEASON] match.result 동기화
                        LeagueSeason.MatchInfo match = postRound.FindRoundMatch(item.roundNumber, item.awayTeamID, item.homeTeamID);
                        // The round match found by round number and teams takes the scores and
                        // pitcher IDs. A miss is logged, but the series is still refreshed.
                        if (match != null)
                        {
                            match.Result(item.awayTeamScore, item.homeTeamScore);
                            match.ResultEx(item.awayPitcherID, item.homePitcherID);
                        }
                        else
                        {
                            Debug.LogErrorFormat("[SEASON] {3} round({0}) match({1} vs {2}) find is faild!", item.roundNumber,
                                item.awayTeamID, item.homeTeamID, item.seriesType.ToString());
                        }

                        //회차결과 갱신
                        postRound.RefreshSeries(scheduleMgr);

                        //[SEASON] 시리즈 종료시 시리즈 앞으로 당겨주기
                        if (postRound.isSeriesEnding && postSeason.IsSeriesEnding(item.seriesType)
                            && !postSeason.ApplyNextSeries(scheduleMgr, item.seriesType + 1))
                        {
                            Debug.LogError("!!!--ERROR--!!!");
                            Debug.Break();
                        }
                    }
                }   //foreach (LeagueSeason.MatchInfoEx item in listPostRound)
            }
            return seasonPostSeason;
        }

        //시즌정보-포스트시즌-시리즈 시뮬레이션
        public static Result OnSend_R_SEASON_POSTSEASON_SIMULATION(LeagueSeason.SeriesType seriesType, int sendStartRoundNumber)
        {
            // Preconditions are checked before locking. An invalid state only logs; a series that
            // has not ended returns 1001 and missing results return 1002, each without locking.
            LeagueSeason.ScheduleManager scheduleMgr = seasonMgr.scheduleMgr;
            if (!scheduleMgr.isValid || !scheduleMgr.postSeason.isValid)
            {
                Debug.LogErrorFormat("[LEAGUE] Post-Season object isn't valid!");
                Debug.Break();
            }

            if (!scheduleMgr.postSeason.IsSeriesEnding(seriesType))
            {
                Debug.LogErrorFormat("[SEASON] {0} isn't ending!", scheduleMgr.seriesType);
                Debug.Break();

                return new Result((ushort)0, (ushort)1001);
            }

            //송신-결과
            List<LeagueSeason.MatchInfo> results = new List<LeagueSeason.MatchInfo>();
            // GatherResultMatches fills results for this series using sendStartRoundNumber.
            if (!scheduleMgr.postSeason.GatherResultMatches(seriesType, sendStartRoundNumber, ref results))
            {
                Debug.LogErrorFormat("[LEAGUE] {0} match.result isn't exists!", scheduleMgr.seriesType);
                Debug.Break();

                return new Result((ushort)0, (ushort)1002);
            }

            // The lock is taken only after validation, so a rejected request never leaves it held.
            if (!Packet.Lock(PROTOCOL_TYPE.R_SEASON_POSTSEASON_SIMULATION))
                return Result.Locked;

            //네트워크 대기..
            WaitingUI.Active(true);

            PacketWriter clt = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_POSTSEASON_SIMULATION);
            // Each result is written with home before away: round byte, team IDs, scores as
            // ushort, then pitcher UIDs.
            int endedCount = results.FindIndex(r => !r.isMatchEnd);
            clt.Serialize((byte)(endedCount < 0 ? results.Count : endedCount));
            foreach (LeagueSeason.MatchInfo item in results)
            {
                if (!item.isMatchEnd)
                {
                    Debug.LogError("!!!--ERROR--!!!");
                    break;
                }

                clt.Serialize((byte)item.roundNumber);
                clt.Serialize(item.homeTeamID);
                clt.Serialize(item.awayTeamID);
                clt.Serialize((ushort)item.homeTeamScore);
                clt.Serialize((ushort)item.awayTeamScore);
                clt.Serialize(item.homePitcherUID);
                clt.Serialize(item.awayPitcherUID);
            }

            return clt.SendPacketEx() ? Result.OK : Result.Failed;
        }

        //시즌정보-포스트시즌-시리즈 시뮬레이션
        public static Result OnRecv_A_SEASON_POSTSEASON_SIMULATION(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SEASON_POSTSEASON_SIMULATION);
            WaitingUI.Active(false);

            Result seasonPostSim = new Result(reader);
            if (seasonPostSim.isOK)
            {
                LeagueSeason.ScheduleManager scheduleMgr = seasonMgr.scheduleMgr;
                LeagueSeason.SeriesType series = LeagueSeason.SeriesType.None;

                int seriesType = reader.ReadByte();
                int cCount = reader.ReadByte();
                for (int i = 0; i < cCount; i++)
                {
                    int idx = reader.ReadByte();
                    int homeTeamID = reader.ReadInt32();
                    int awayTeamID = reader.ReadInt32();
                    int homeScore = reader.ReadInt16();
                    int awayScore = reader.ReadInt16();
                    int homePitcher = reader.ReadInt32();
                    int awayPitcher = reader.ReadInt32();
                }

                // The local series is the server's byte minus one. For example, a byte of 3 gives
                // series 2, which must be enabled and ending, and the schedule then moves to
                // series 3. Once series is 7 it is not advanced further, and a failed check only
                // logs and pauses the editor.
                series = (LeagueSeason.SeriesType)(seriesType - 1);
                if (!scheduleMgr.postSeason.isValid || !scheduleMgr.postSeason.IsSeriesEnable(series)
                    || !scheduleMgr.postSeason.IsSeriesEnding(series))
                {
                    Debug.LogError("!!!--ERROR--!!!");
                    Debug.Break();
                }

                //다음 시리즈
                if ((int)series < 7)
                    series += 1;

                // The schedule moves to round 1 of the resulting series.
                scheduleMgr.Next(series, 1, false);
            }
            return seasonPostSim;
        }
        #endregion // POSTSEASON

        #endregion // SEASON-LEAGUE [NETWORK]
    }
}
