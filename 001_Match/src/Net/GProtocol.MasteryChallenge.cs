/*
 * Client-side packet code for the mastery and challenge features, where each sender serializes
 * request fields in a fixed order and each handler parses the server's answer in the order the
 * server writes it. Most senders take a per-protocol lock through Packet.Lock and return
 * Result.Locked without sending while it is held. The matching handler unlocks that same request
 * type before checking the result. Several pairs also show WaitingUI on send and hide it on
 * receive. Handlers read payload only when the Result is OK, then return it through out or ref
 * parameters or write it into the ChallengeManager and UserInfo singletons.
 */
using System.Collections.Generic;

namespace Net
{
    public static partial class GProtocol
    {
        #region 숙련 설정
        // 숙련도 요청 서버 -> 클라
        public static Result OnSend_A_ACCOUNT_PLAYBOARD_MASTERY(PacketRead reader, out Mastery.InfoCacheData infoCacheData)
        {
            // Unlocks under the R_ request type, the key the senders in this file lock with, not
            // the A_ answer type. Doing it before the result check means an error answer also
            // releases the lock.
            Packet.Unlock(PROTOCOL_TYPE.R_ACCOUNT_PLAYBOARD_MASTERY);
            WaitingUI.Active(false);

            // Stays null on any non-OK result, so callers must check the returned Result before
            // touching infoCacheData.
            infoCacheData = null;
            Result result = new Result(reader);
            if (result.isOK)
            {
                User.MasteryManager mgr = userInfo.masteryMgr;

                infoCacheData = new Mastery.InfoCacheData();

                // 로드된 숙련도별 포인트 갯수
                byte loop = reader.ReadByte();
                // The count arrives as one byte, so the list holds at most 255 entries, and the
                // array is sized from it before any entry is read.
                infoCacheData.arr_masteryPoint = new int[loop];
                for (int i = 0; i < loop; i++)
                {
                    // Each entry is a level followed by its point value. The level must be read to
                    // keep the reader aligned but is not stored, so points land in arrival order:
                    // entries (3, 10) and (5, 20) give arr_masteryPoint [10, 20].
                    int level = reader.ReadInt32();
                    infoCacheData.arr_masteryPoint[i] = reader.ReadInt32();
                }

                // 커스텀에 설정된 숙련도 리스트
                infoCacheData.lstSkillCustomKey = new List<UserMasterySkillCustomKey>();
                // The byte variable loop is reused for the second count. A zero count leaves
                // lstSkillCustomKey as an empty list rather than null.
                loop = reader.ReadByte();
                for (int i = 0; i < loop; i++)
                {
                    UserMasterySkillCustomKey e = new UserMasterySkillCustomKey();

                    // Each custom entry is three Int32 values. The first is read only to advance
                    // the reader, and the next two fill listTID and level in that order.
                    int keyNum = reader.ReadInt32();
                    e.listTID = reader.ReadInt32();
                    e.level = reader.ReadInt32();
                    infoCacheData.lstSkillCustomKey.Add(e);
                }
            }
            return result;
        }
        #endregion

        #region 숙련 레벨업
        public static Result OnSend_R_ACCOUNT_MASTERY_LEVELUP(int gameIndex, int masterySkillTID, int level)
        {
            // Sends gameIndex, masterySkillTID and level as three values in that order. The answer
            // is handled by OnSend_A_ACCOUNT_MASTERY_LEVELUP, which releases this same lock.
            if (!Packet.Lock(PROTOCOL_TYPE.R_ACCOUNT_MASTERY_LEVELUP))
            {
                return Result.Locked;
            }
            WaitingUI.Active(true);
            // This request passes pET_NONE explicitly as its encryption type, while the other
            // senders here call the overload without one.
            var packetWriter = netMgr.PacketEx(PROTOCOL_TYPE.R_ACCOUNT_MASTERY_LEVELUP, PACKET_ENCRYPT_TYPE.pET_NONE);
            packetWriter.Serialize(gameIndex);
            packetWriter.Serialize(masterySkillTID);
            packetWriter.Serialize(level);
            return packetWriter.SendPacketEx() ? Result.OK : Result.Failed;
        }

        public static Result OnSend_A_ACCOUNT_MASTERY_LEVELUP(PacketRead reader, out Mastery.LevelupCacheData levelUpCacheData)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_ACCOUNT_MASTERY_LEVELUP);
            WaitingUI.Active(false);

            // Null unless the result is OK, matching the mastery info handler.
            levelUpCacheData = null;
            var result = new Result(reader);
            if (true == result.isOK)
            {
                levelUpCacheData = new Mastery.LevelupCacheData();

                // The echoed game index is consumed only to move past it. The mastery TID and its
                // next level follow in that order.
                int gameIndex = reader.ReadInt32();
                levelUpCacheData.masteryTID = reader.ReadInt32();
                levelUpCacheData.nextMasteryLevel = reader.ReadInt32();

                // Same layout as the point list in the mastery info answer: a byte count, then
                // level and point pairs of which only the point is kept.
                int arrCount = reader.ReadByte();
                levelUpCacheData.arr_masteryPoint = new int[arrCount];
                for (int i = 0; i < arrCount; i++)
                {
                    int level = reader.ReadInt32();
                    levelUpCacheData.arr_masteryPoint[i] = reader.ReadInt32();
                }
            }

            return result;
        }
        #endregion

        #region 숙련 초기화
        public static Result OnSend_R_ACCOUNT_MASTERY_PAGE_RESET(int masteryPage)
        {
            // Locks and sends under R_MASTERY_PAGE_RESET, the same key the reset answer handler
            // below unlocks, with the page number as the only payload.
            if (Packet.Lock(PROTOCOL_TYPE.R_MASTERY_PAGE_RESET) == false)
            {
                return Result.Locked;
            }
            WaitingUI.Active(true);

            PacketWriter packetWriter = netMgr.PacketEx(PROTOCOL_TYPE.R_MASTERY_PAGE_RESET);
            packetWriter.Serialize(masteryPage);

            return packetWriter.SendPacketEx() ? Result.OK : Result.Failed;
        }

        public static Result OnSend_R_ACCOUNT_MASTERY_PAGE_RESET(PacketRead reader, out Mastery.ResetCacheData resetCacheData)
        {
            // Unlike the info and level-up handlers, this one always hands back a fresh object, so
            // on a non-OK result the caller gets a ResetCacheData with default field values
            // instead of null.
            resetCacheData = new Mastery.ResetCacheData();

            Packet.Unlock(PROTOCOL_TYPE.R_MASTERY_PAGE_RESET);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                // The cost type travels as an Int32 and is cast straight to MoneyType. Cost value,
                // returned point and page follow as Int32 values.
                resetCacheData.costType = (MoneyType)reader.ReadInt32();
                resetCacheData.costValue = reader.ReadInt32();
                resetCacheData.point = reader.ReadInt32(); // 숙련 페이지 반환 포인트
                resetCacheData.page = reader.ReadInt32(); // 숙련 페이지
            }

            return result;
        }
        #endregion
        #region 챌린지
        // 챌린지 메인 요청
        public static Result OnSend_R_CHALLENGE_MAIN_ENTER()
        {
            // The main-screen request carries no payload beyond its protocol type.
            if (!Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_MAIN_ENTER))
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            var packetWriter = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_MAIN_ENTER);

            return packetWriter.SendPacketEx() ? Result.OK : Result.Failed;
        }

        // 챌린지 메인 요청 결과
        public static Result OnRecv_A_CHALLENGE_MAIN_ENTER(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_MAIN_ENTER);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                // Four Int32 fields come first, in this fixed order, before the ranker section.
                int weeklyContentTID = reader.ReadInt32();
                int weeklyPoint = reader.ReadInt32();
                int myRank = reader.ReadInt32();
                int playCountCur = reader.ReadInt32();

                // Both values are looked up locally from the weekly content TID through
                // Challenge.Utility rather than sent by the server.
                int lobbyType = Challenge.Utility.GetAchievementKind(weeklyContentTID, Challenge.Achievement.AllUser);
                int lobbyMaxCount = Challenge.Utility.GetAchievementMaxCount(weeklyContentTID, Challenge.Achievement.My);
                // A default-constructed timer is stored here, whereas the lobby answer builds one
                // from a server-sent remaining time through Challenge.Utility.GetExpireTimer.
                ExpireTimer expireTimer = new ExpireTimer();

                // The parsed values are written into the shared ChallengeManager singleton, not
                // returned, so screens read them from there after this call.
                ChallengeManager manager = Singleton<ChallengeManager>.Inst;
                manager.weeklyList.SetWeeklyContent(weeklyPoint);
                manager.userInfo.weeklyRank = myRank;
                manager.weeklyList.Set(new Challenge.AchievementState((Challenge.Achievement)Challenge.Achievement.My, playCountCur, lobbyMaxCount));
                manager.weeklyList.Set(new Challenge.WeeklyScheduleState(weeklyContentTID, lobbyType, expireTimer));

                // TOP5 유저 정보

                MainMenu.RankerEx rankers = manager.rankers;
                // Cleared first so the list holds only this answer's rankers plus the placeholders
                // added below.
                rankers.Clear();

                byte top5Count = reader.ReadByte();
                // Each ranker record is parsed by OnRead_A_CHALLENGE_USER_INFO, and only account
                // ID, rank and name are copied into the display entry.
                for (int i = 0; i < top5Count; i++)
                {
                    Challenge.RankerInfo user;
                    OnRead_A_CHALLENGE_USER_INFO(reader, out user);

                    MainMenu.Ranker ranker = new MainMenu.Ranker();
                    ranker.accountID = user.accountID;
                    ranker.ranking = user.rank;
                    ranker.accountName = user.name;
                    rankers.Add(0, ranker);
                }

                // Pads the list to five entries with empty placeholders numbered after the real
                // ones: with top5Count 3, two placeholders get ranking 4 and 5. Because top5Count
                // is a byte promoted to int, a count of five or more makes the bound zero or
                // negative and adds nothing.
                for (int i = 0; i < 5 - top5Count; i++)
                {
                    MainMenu.Ranker ranker = new MainMenu.Ranker();
                    ranker.accountID = 0;
                    ranker.accountName = null;
                    ranker.ranking = top5Count + 1 + i;
                    rankers.Add(0, ranker);
                }
                // Sorting runs after padding, so real and placeholder entries are ordered together
                // by RankerEx.Sort.
                rankers.Sort();
            }
            return result;
        }





        // 챌린지 로비 요청
        public static Result OnSend_R_CHALLENGE_LOBBY_ENTER()
        {
            // Like the main request, the lobby request has no payload.
            if (!Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_LOBBY_ENTER))
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            var packetWriter = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_LOBBY_ENTER);

            return packetWriter.SendPacketEx() ? Result.OK : Result.Failed;
        }

        // 챌린지 로비 요청 결과
        public static Result OnRecv_A_CHALLENGE_LOBBY_ENTER(PacketRead reader, ref List<Challenge.WeeklyAchievementReward> rewardList)
        {
            // rewardList is passed by ref and replaced with a new list only when the result is OK.
            // Otherwise the caller's list is left as passed.
            Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_LOBBY_ENTER);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                // 주간 언락 스케줄 TID
                int weeklyContentTID = reader.ReadInt32();
                // 챌린지 포인트
                int weeklyTotalScore = reader.ReadInt32();
                // 주간 포인트
                int weeklyPoint = reader.ReadInt32();

                // 주간 대결 스케줄 만료 시간
                int expireTime = reader.ReadInt32(); // 남은 시간(초)
                // 모험 업적 (누적 레벨업 횟수)
                int myRank = reader.ReadInt32();
                // 누적 사용자 수
                int userAccum = reader.ReadInt32();

                // 남은 플레이 갯수
                int playCountCur = reader.ReadInt32();
                // Eight Int32 header fields are read in this exact order. Shifting any one of them
                // misreads every later field, including the byte counts of the sections below.
                int playCountMax = reader.ReadInt32();

                // 서버로 부터 전달받은 값으로 채운다.
                int lobbyType = Challenge.Utility.GetAchievementKind(weeklyContentTID, Challenge.Achievement.AllUser);
                int lobbyMaxCount = Challenge.Utility.GetAchievementMaxCount(weeklyContentTID, Challenge.Achievement.AllUser); // 최대 도전 횟수
                // The personal entry's maximum uses Achievement.My, while the all-user entry above
                // uses Achievement.AllUser, both keyed by the same weekly content TID.
                int lobbyMaxRank = Challenge.Utility.GetAchievementMaxCount(weeklyContentTID, Challenge.Achievement.My);

                
                // The challenge point total from the answer is passed to UserInfo as the
                // ChallengePoint money value.
                userInfo.SetMoney(MoneyType.ChallengePoint, weeklyTotalScore);

                // 매니저 데이터로 갱신
                ChallengeManager manager = Singleton<ChallengeManager>.Inst;
                // Each Set call below stores one separate state object in weeklyList: schedule
                // with its expiry, all-user count, personal rank and play count.
                manager.weeklyList.SetWeeklyContent(weeklyPoint);
                manager.weeklyList.Set(new Challenge.WeeklyScheduleState(weeklyContentTID, lobbyType, Challenge.Utility.GetExpireTimer(expireTime)));
                manager.weeklyList.Set(new Challenge.AchievementState(Challenge.Achievement.AllUser, userAccum, lobbyMaxCount));
                manager.weeklyList.Set(new Challenge.AchievementState(Challenge.Achievement.My, myRank, lobbyMaxRank));
                manager.weeklyList.Set(new Challenge.PlayCountState(playCountCur, playCountMax));

                // 주간 컨텐츠 모힘 성공 내역
                byte achievementCount = reader.ReadByte();
                // Each daily entry is a content TID followed by a one-byte flag. Only the value 1
                // becomes true, and any other byte means false.
                for (int i = 0; i < achievementCount; i++)
                {
                    int contentTID = reader.ReadInt32();
                    byte useState = reader.ReadByte();

                    Challenge.DailyContentInfo content = new Challenge.DailyContentInfo(contentTID, (1 == useState ? true : false));
                    manager.dailyList.Set(content);
                }

                // 획득한 보상 내역
                rewardList = new List<Challenge.WeeklyAchievementReward>();
                // Each reward entry is two Int32 values, kind then reward TID, kept in arrival
                // order.
                byte registedRewardCount = reader.ReadByte();
                for (int i = 0; i < registedRewardCount; i++)
                {
                    int kind = reader.ReadInt32();
                    int rewardTID = reader.ReadInt32();

                    Challenge.WeeklyAchievementReward reward = new Challenge.WeeklyAchievementReward(kind, rewardTID);
                    rewardList.Add(reward);
                }

                // 대전 상대 플레이보드 정보
                byte weelklyLineupCount = reader.ReadByte();
                // Each entry is two Int32 values, read in full so the reader reaches the following
                // section.
                for (int i = 0; i < weelklyLineupCount; i++)
                {
                    int useCount = reader.ReadInt32();
                    int lineupTID = reader.ReadInt32();
                }

                // 도전 중이던 컨텐츠 정보
                byte activeContentCount = reader.ReadByte();
                // Same two-Int32 layout as the lineup section, and this is the last section of the
                // answer.
                for (int i = 0; i < activeContentCount; i++)
                {
                    int contentTID = reader.ReadInt32();
                    int remainPlayCount = reader.ReadInt32();
                }
            }
            return result;
        }





        // 내 주간 챌린지 순위 정보 요청
        public static Result OnSend_R_CHALLENGE_WEEKLY_MY_RANK_INFO()
        {
            return Result.OK;
        }

        // 내 주간 챌린지 순위 정보 요청 결과
        public static Result OnRecv_A_CHALLENGE_WEEKLY_MY_RANK_INFO(PacketRead reader)
        {
            return Result.OK;
        }





        // 주간 챌린지 순위 요청
        public static Result OnSend_R_CHALLENGE_WEEKLY_USER_RANK(int curPage)
        {
            // Requests one page of the weekly ranking. curPage is the only value sent.
            if (!Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_WEEKLY_USER_RANK))
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            var packetWriter = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_WEEKLY_USER_RANK);
            packetWriter.Serialize(curPage);

            return packetWriter.SendPacketEx() ? Result.OK : Result.Failed;
        }

        // 주간 챌린지 순위 요청 결과
        public static Result OnRecv_A_CHALLENGE_WEEKLY_USER_RANK(PacketRead reader, out ChallengeRankers rankers)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_WEEKLY_USER_RANK);
            WaitingUI.Active(false);

            // Allocated before the result check, so a failed answer yields an empty
            // ChallengeRankers rather than null.
            rankers = new ChallengeRankers();

            Result result = new Result(reader);
            if (result.isOK)
            {
                // Page numbers go into the returned object, while the caller's own rank and point
                // go straight into ChallengeManager.userInfo.
                rankers.curPage = reader.ReadInt32();
                rankers.maxPage = reader.ReadInt32();
                int myRanking = reader.ReadInt32();
                int myPoint = reader.ReadInt32();

                // 받은 정보 갱신
                Singleton<ChallengeManager>.Inst.userInfo.weeklyRank = myRanking;
                Singleton<ChallengeManager>.Inst.userInfo.SetWeeklyRankPoint(myPoint);

                // Records are appended in arrival order and then reordered once by SortByRank
                // after the loop.
                byte registerdRankerCount = reader.ReadByte();
                for (int i = 0; i < registerdRankerCount; i++)
                {
                    Challenge.RankerInfo user;
                    OnRead_A_CHALLENGE_USER_INFO(reader, out user);

                    rankers.Add(user);
                }
                rankers.SortByRank();
            }
            return result;
        }





        // 특정 스케쥴의 이번주 명예의 전당 입성자들 요청
        public static Result OnSend_R_CHALLENGE_FORMER_RANKER(int scheduleTID)
        {
            // This pair only locks and unlocks and never toggles WaitingUI, unlike the lobby and
            // rank page requests.
            if (!Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_FORMER_RANKER))
            {
                return Result.Locked;
            }

            var packetWriter = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_FORMER_RANKER);
            packetWriter.Serialize(scheduleTID);

            return packetWriter.SendPacketEx() ? Result.OK : Result.Failed;
        }

        // 특정 스케쥴의 이번주 명예의 전당 입성자들 요청 결과
        public static Result OnRecv_A_CHALLENGE_FORMER_RANKER(PacketRead reader, out List<Challenge.RankerInfo> users)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_FORMER_RANKER);

            // Created before the result check, so a failed answer returns an empty list, never
            // null.
            users = new List<Challenge.RankerInfo>();

            Result result = new Result(reader);
            if (result.isOK)
            {
                byte registerdUserCount = reader.ReadByte();
                for (int i = 0; i < registerdUserCount; i++)
                {
                    Challenge.RankerInfo user;
                    OnRead_A_CHALLENGE_USER_INFO(reader, out user);

                    users.Add(user);
                }
            }
            return result;
        }





        // 명예의 전당 조회
        public static Result OnSend_R_CHALLENGE_HALL_OF_FAME()
        {
            return Result.OK;
        }

        // 명예의 전당 조회 결과
        public static Result OnRecv_A_CHALLENGE_HALL_OF_FAME(PacketRead reader)
        {
            return Result.OK;
        }





        #region 주간 챌린지
        // 주간 챌린지 플레이 횟수 구매 요청
        public static Result OnSend_R_CHALLENGE_WEEKLY_BUY_PLAY_COUNT(int contentTID)
        {
            // Locks and sends the content TID without showing WaitingUI.
            if (!Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_WEEKLY_BUY_PLAY_COUNT))
            {
                return Result.Locked;
            }

            var packetWriter = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_WEEKLY_BUY_PLAY_COUNT);
            packetWriter.Serialize(contentTID);

            return packetWriter.SendPacketEx() ? Result.OK : Result.Failed;
        }

        // 주간 챌린지 플레이 횟수 구매 요청 결과
        public static Result OnRecv_A_CHALLENGE_WEEKLY_BUY_PLAY_COUNT(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_WEEKLY_BUY_PLAY_COUNT);

            Result result = new Result(reader);
            if (result.isOK)
            {
                // The answer is an Int32, an Int32 money type, then an Int64 remaining amount,
                // which is why remainAmount is a long.
                int idxContent = reader.ReadInt32();
                int type = reader.ReadInt32();
                long remainAmount = reader.ReadInt64();

                int max = Singleton<ChallengeManager>.Inst.weeklyList.activeContent.playCount.max; // 최대치는 갱신되지 않으므로 기존값 그대로 사용
                Singleton<ChallengeManager>.Inst.weeklyList.Set(new Challenge.PlayCountState(idxContent, max));
                // The money type arrives as Int32 and is cast to MoneyType before the remaining
                // amount is passed to SetMoney.
                Singleton<UserInfo>.Inst.SetMoney((MoneyType)type, remainAmount);
            }
            return result;
        }
        #endregion 주간 챌린지





        // 주간 챌린지 로비 요청
        public static Result OnSend_R_CHALLENGE_WEEKLY_LOBBY_ENTER()
        {
            return Result.OK;
        }

        // 주간 챌린지 로비 요청 결과
        public static Result OnRecv_A_CHALLENGE_WEEKLY_LOBBY_ENTER(PacketRead reader)
        {
            return Result.OK;
        }





        // 일일 챌린지 로비 요청
        public static Result OnSend_R_CHALLENGE_DAILY_LOBBY_ENTER()
        {
            return Result.OK;
        }

        // 일일 챌린지 로비 요청 결과
        public static Result OnRecv_A_CHALLENGE_DAILY_LOBBY_ENTER(PacketRead reader)
        {
            return Result.OK;
        }





        #region 퐁당퐁당 챌린지
        // 퐁당퐁당 일일챌린지 로비 입장 요청
        public static Result OnSend_R_CHALLENGE_TIE_BREAK_DAILY_LOBBY_ENTER(int contentTID)
        {
            // Locks under the daily lobby type and sends only the content TID. The receive handler
            // releases the lock.
            if (!Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_DAILY_LOBBY_ENTER))
            {
                return Result.Locked;
            }

            var packetWriter = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_DAILY_LOBBY_ENTER);
            packetWriter.Serialize(contentTID);

            return packetWriter.SendPacketEx() ? Result.OK : Result.Failed;
        }

        // 퐁당퐁당 일일챌린지 로비 입장 요청 결과
        public static Result OnRecv_A_CHALLENGE_TIE_BREAK_DAILY_LOBBY_ENTER(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_DAILY_LOBBY_ENTER);

            Result result = new Result(reader);
            if (result.isOK)
            {

            }

            return result;
        }





        // 퐁당퐁당 일일챌린지 인게임 시작
        public static Result OnSend_R_CHALLENGE_TIE_BREAK_DAILY_INGAME_START(int contentTID)
        {
            // Same lock-and-send shape as the daily lobby request, keyed by the in-game start
            // type.
            if (!Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_DAILY_INGAME_START))
            {
                return Result.Locked;
            }

            var packetWriter = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_DAILY_INGAME_START);
            packetWriter.Serialize(contentTID);

            return packetWriter.SendPacketEx() ? Result.OK : Result.Failed;
        }

        // 퐁당퐁당 일일챌린지 인게임 시작 결과
        public static Result OnRecv_A_CHALLENGE_TIE_BREAK_DAILY_INGAME_START(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_DAILY_INGAME_START);

            Result result = new Result(reader);
            if (result.isOK)
            {

            }

            return result;
        }





        // 퐁당퐁당 일일챌린지 인게임 종료 요청
        public static Result OnSend_R_CHALLENGE_TIE_BREAK_DAILY_INGAME_END(int contentTID, List<Challenge.TieBreak.MatchRecord> lst)
        {
            // lst must not be null. Its Count is written as a single byte, so it should hold at
            // most 255 records, and one type and value pair follows for each record.
            if (!Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_DAILY_INGAME_END))
            {
                return Result.Locked;
            }

            PacketWriter packetWriter = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_DAILY_INGAME_END);
            packetWriter.Serialize(contentTID);

            packetWriter.Serialize((byte)lst.Count);
            for(int i=0; i<lst.Count; i++)
            {
                // The record enum goes out as its Int32 value, written before the value itself.
                int type = (int)lst[i].record;
                
                int value = lst[i].value;

                packetWriter.Serialize(type);
                packetWriter.Serialize(value);
            }

            return packetWriter.SendPacketEx() ? Result.OK : Result.Failed;
        }

        // 퐁당퐁당 일일챌린지 인게임 종료 요청 결과
        public static Result OnRecv_A_CHALLENGE_TIE_BREAK_DAILY_INGAME_END(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_DAILY_INGAME_END);

            Result result = new Result(reader);
            if (result.isOK)
            {
                // The reward is built here and stored on the daily tie-break state. Nothing but
                // the Result goes back to the caller.
                Challenge.TieBreak.MatchReward reward = new Challenge.TieBreak.MatchReward();

                // Header layout is content TID (Int32), reward-received flag (one byte), reward
                // item type and value (Int32 each), then a byte record count.
                int idxContentTID = reader.ReadInt32();
                int isRecvReward = reader.ReadByte();

                int itemType = reader.ReadInt32();
                int itemValue = reader.ReadInt32();
                reward.reward = new ItemUnitEx(itemType, itemValue);
                reward.isRecvReward = (1==isRecvReward ? true : false);

                byte recordCount = reader.ReadByte();
                // The array is sized to the full count, so slots for skipped records stay null,
                // and code reading records must expect null entries.
                reward.records = new Challenge.TieBreak.MatchRecord[recordCount];

                // Marks the daily content with the same received flag. This reads nothing from the
                // packet, so its place before the record loop does not affect parsing.
                Singleton<ChallengeManager>.Inst.dailyList.Set(new Challenge.DailyContentInfo(idxContentTID, (1 == isRecvReward ? true : false)));

                reward.totalPoint = 0;
                for (int i = 0; i < recordCount; i++)
                {
                    int recordKind = reader.ReadInt32();
                    int value = reader.ReadInt32();
                    int point = reader.ReadInt32();
                    reward.totalPoint += point;
                    // A record with value 0 or less is left null in the array, yet its point still
                    // counts toward totalPoint. Records (kind A, 0, 5) and (kind B, 2, 10) give
                    // totalPoint 15 with only the second slot filled.
                    if (0 < value)
                        reward.records[i] = new Challenge.TieBreak.MatchRecord((Challenge.Record)recordKind, value, point);
                }
                Singleton<ChallengeManager>.Inst.tieBreakMgr.daily.matchReward = reward;
            }
            return result;
        }
        #endregion 퐁당퐁당 챌린지





        #region 퐁당퐁당 챌린지
        // 퐁당퐁당 주간챌린지 로비 입장 요청
        public static Result OnSend_R_CHALLENGE_TIE_BREAK_WEEKLY_LOBBY_ENTER(int contentTID)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_WEEKLY_LOBBY_ENTER))
            {
                return Result.Locked;
            }

            var packetWriter = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_WEEKLY_LOBBY_ENTER);
            packetWriter.Serialize(contentTID);

            return packetWriter.SendPacketEx() ? Result.OK : Result.Failed;
        }

        // 퐁당퐁당 주간챌린지 로비 입장 요청 결과
        public static Result OnRecv_A_CHALLENGE_TIE_BREAK_WEEKLY_LOBBY_ENTER(PacketRead reader)
        {
            // Releases the weekly lobby lock before reading, so a failed answer also frees it.
            Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_WEEKLY_LOBBY_ENTER);

            Result result = new Result(reader);
            if (result.isOK)
            {
                // Both reads are Int32. The first is stored as userInfo.weeklyRank.
                int monthlyRank = reader.ReadInt32();
                int reachableDifficult = reader.ReadInt32();

                Singleton<ChallengeManager>.Inst.userInfo.weeklyRank = monthlyRank;
                // Current and maximum difficulty are both set to the reachable difficulty, so
                // after this answer the two are equal.
                Singleton<ChallengeManager>.Inst.tieBreakMgr.weekly.curDifficult = reachableDifficult;
                Singleton<ChallengeManager>.Inst.tieBreakMgr.weekly.maxDifficult = reachableDifficult;
            }

            return result;
        }





        // 퐁당퐁당 주간챌린지 인게임 시작 요청
        public static Result OnSend_R_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_START(int contentTID, int curDifficult, int OpponentLineUpTID)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_START))
            {
                return Result.Locked;
            }

            var packetWriter = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_START);
            // Sends content TID, chosen difficulty and opponent lineup TID as three Int32 values
            // in that order.
            packetWriter.Serialize(contentTID);
            packetWriter.Serialize(curDifficult);
            packetWriter.Serialize(OpponentLineUpTID);

            return packetWriter.SendPacketEx() ? Result.OK : Result.Failed;
        }

        // 퐁당퐁당 주간챌린지 인게임 시작 요청 결과
        public static Result OnRecv_A_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_START(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_START);

            Result result = new Result(reader);
            if (result.isOK)
            {
                int remainPlayCount = reader.ReadInt32();
                int remainPlayMax = reader.ReadInt32();

                // The remaining play count and its maximum replace the play count state in
                // weeklyList.
                Singleton<ChallengeManager>.Inst.weeklyList.Set(new Challenge.PlayCountState(remainPlayCount, remainPlayMax));
            }
            return result;
        }





        // 퐁당퐁당 주간챌린지 인게임 종료 요청
        public static Result OnSend_R_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_END(int contentTID, List<Challenge.TieBreak.MatchRecord> lst)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_END))
            {
                return Result.Locked;
            }

            PacketWriter packetWriter = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_END);
            packetWriter.Serialize(contentTID);

            // Same layout as the daily end request: a byte count capped at 255 records, then type
            // and value per record.
            packetWriter.Serialize((byte)lst.Count);
            for(int i=0; i<lst.Count; i++)
            {
                int type = (int)lst[i].record;
                int value = lst[i].value;

                packetWriter.Serialize(type);
                packetWriter.Serialize(value);
            }

            return packetWriter.SendPacketEx() ? Result.OK : Result.Failed;
        }

        // 퐁당퐁당 주간챌린지 인게임 종료 요청 결과
        public static Result OnRecv_A_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_END(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_END);

            Result result = new Result(reader);
            if (result.isOK)
            {
                Challenge.TieBreak.MatchReward reward = new Challenge.TieBreak.MatchReward();

                // Header fields are reachable difficulty, content TID, achieved record kind and
                // value, and reward item type and value, all Int32, followed by a byte record
                // count. The content TID is read only to advance the reader.
                int reachableDifficult = reader.ReadInt32();

                int contentTID = reader.ReadInt32();
                int recordKind = reader.ReadInt32();
                int value = reader.ReadInt32();

                int itemType = reader.ReadInt32();
                int itemValue = reader.ReadInt32();
                reward.totalPoint = 0;
                reward.reward = new ItemUnitEx(itemType, itemValue);
                reward.achieveType = (Challenge.Record)recordKind;
                reward.achieveValue = value;

                byte recordCount = reader.ReadByte();
                reward.records = new Challenge.TieBreak.MatchRecord[recordCount];

                // Follows the same rule as the daily end: records with a count of 0 or less stay
                // null, while their points still add to totalPoint.
                for (int i = 0; i < recordCount; i++)
                {
                    int kind = reader.ReadInt32();
                    int count = reader.ReadInt32();
                    int point = reader.ReadInt32();
                    reward.totalPoint += point;
                    if (0 < count)
                        reward.records[i] = new Challenge.TieBreak.MatchRecord((Challenge.Record)kind, count, point);
                }

                // The reward and both difficulty fields are written to the weekly tie-break state,
                // and current and maximum are again set equal.
                Singleton<ChallengeManager>.Inst.tieBreakMgr.weekly.matchReward = reward;
                Singleton<ChallengeManager>.Inst.tieBreakMgr.weekly.curDifficult = reachableDifficult;
                Singleton<ChallengeManager>.Inst.tieBreakMgr.weekly.maxDifficult = reachableDifficult;
            }
            return result;
        }





        // 퐁당퐁당 튜토리얼, 스토리, 도전, 정예(튜토리얼,도전,정예는 플레이 매칭정보 없음)의 턴 종료 통지
        public static Result OnSend_N_CHALLENGE_TIE_BREAK_TURNEND(int recordType, int recordValue)
        {
            // A notification with no lock or WaitingUI, so it can be sent each turn without
            // waiting for an answer. It carries the record type and value as two values.
            PacketWriter packetWriter = netMgr.PacketEx(PROTOCOL_TYPE.N_CHALLENGE_TIE_BREAK_TURNEND);
            packetWriter.Serialize(recordType);
            packetWriter.Serialize(recordValue);

            return packetWriter.SendPacketEx() ? Result.OK : Result.Failed;
        }

        // 퐁당퐁당 튜토리얼, 스토리, 도전, 정예(튜토리얼,도전,정예는 플레이 매칭정보 없음)의 강제 종료 통지 (포기하기)
        public static Result OnSend_N_CHALLENGE_FORCE_QIUT()
        {
            // The forced-quit notification carries no payload and, like the turn-end one, takes no
            // lock.
            PacketWriter packetWriter = netMgr.PacketEx(PROTOCOL_TYPE.N_CHALLENGE_FORCE_QIUT);
            return packetWriter.SendPacketEx() ? Result.OK : Result.Failed;
        }
        #endregion 퐁당퐁당 챌린지





        #region 사용자 정보
        /// <summary>
        /// Shared reader for one ranker record, used by the main enter, weekly rank and former
        /// ranker handlers. The field order is accountID Int32, accountExp Int64, emblemTID Int32,
        /// rank, point, then name as a string, leaving the reader at the start of the next record.
        /// </summary>
        private static void OnRead_A_CHALLENGE_USER_INFO(PacketRead reader, out Challenge.RankerInfo user)
        {
            user = new Challenge.RankerInfo();
            user.accountID = reader.ReadInt32();
            user.accountExp = reader.ReadInt64();
            user.emblemTID = reader.ReadInt32();

            user.rank = reader.ReadInt32();
            user.point = reader.ReadInt32();

            user.name = reader.ReadString();
        }
        #endregion 사용자 정보
        #endregion 챌린지

        #region 100km 레이싱
        // 100km 레이싱 일일챌린지 로비 입장 요청
        public static Result OnSend_R_CHALLENGE_HR_RACE_DAILY_LOBBY_ENTER()
        {
            // The daily race lobby request has no payload and is guarded only by its lock.
            if (!Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_DAILY_LOBBY_ENTER))
            {
                return Result.Locked;
            }

            PacketWriter packetWriter = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_DAILY_LOBBY_ENTER);

            return packetWriter.SendPacketEx() ? Result.OK : Result.Failed;
        }

        // 100km 레이싱 일일챌린지 로비 입장 요청 결과
        public static Result OnRecv_A_CHALLENGE_HR_RACE_DAILY_LOBBY_ENTER(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_DAILY_LOBBY_ENTER);

            Result result = new Result(reader);
            if (result.isOK)
            {

            }

            return result;
        }





        // 100km 레이싱 일일챌린지 인게임 시작 요청
        public static Result OnSend_R_CHALLENGE_HR_RACE_DAILY_INGAME_START(int contentTID)
        {
            // Locks and sends the content TID for the daily race start.
            if (!Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_DAILY_INGAME_START))
            {
                return Result.Locked;
            }

            PacketWriter packetWriter = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_DAILY_INGAME_START);
            packetWriter.Serialize(contentTID);

            return packetWriter.SendPacketEx() ? Result.OK : Result.Failed;
        }

        // 100km 레이싱 일일챌린지 인게임 시작 요청 결과
        public static Result OnRecv_A_CHALLENGE_HR_RACE_DAILY_INGAME_START(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_DAILY_INGAME_START);

            Result result = new Result(reader);
            if (result.isOK)
            {

            }

            return result;
        }





        // 100km 레이싱 일일챌린지 인게임 종료 요청
        public static Result OnSend_R_CHALLENGE_HR_RACE_DAILY_INGAME_END(int contentTID)
        {
            // Locks and sends the content TID for the daily race end.
            if (!Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_DAILY_INGAME_END))
            {
                return Result.Locked;
            }

            PacketWriter packetWriter = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_DAILY_INGAME_END);
            packetWriter.Serialize(contentTID);

            return packetWriter.SendPacketEx() ? Result.OK : Result.Failed;
        }

        // 100km 레이싱 일일챌린지 인게임 종료 요청 결과
        public static Result OnRecv_A_CHALLENGE_HR_RACE_DAILY_INGAME_END(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_DAILY_INGAME_END);

            Result result = new Result(reader);
            if (result.isOK)
            {
                int contentTID = reader.ReadInt32();
                byte isRecvReward = reader.ReadByte();
                int point = reader.ReadInt32();
                int score = reader.ReadInt32();

                byte recordCount = reader.ReadByte();
                for (int i = 0; i < recordCount; i++)
                {
                    int kind = reader.ReadInt32();
                    int record = reader.ReadInt32();
                    int recordPoint = reader.ReadInt32();

                    int itemType = reader.ReadInt32();
                    int itemValue = reader.ReadInt32();
                }
            }

            return result;
        }





        // 100km 레이싱 주간챌린지 로비 입장 요청
        public static Result OnSend_R_CHALLENGE_HR_RACE_WEEKLY_LOBBY_ENTER(int contentTID)
        {
            // Locks and sends the content TID for the weekly race lobby.
            if (!Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_WEEKLY_LOBBY_ENTER))
            {
                return Result.Locked;
            }

            var packetWriter = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_WEEKLY_LOBBY_ENTER);
            packetWriter.Serialize(contentTID);

            return packetWriter.SendPacketEx() ? Result.OK : Result.Failed;
        }

        // 100km 레이싱 주간챌린지 로비 입장 요청 결과
        public static Result OnRecv_A_CHALLENGE_HR_RACE_WEEKLY_LOBBY_ENTER(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_WEEKLY_LOBBY_ENTER);

            Result result = new Result(reader);
            if (result.isOK)
            {

            }

            return result;
        }





        // 100km 레이싱 주간챌린지 인게임 시작 요청
        public static Result OnSend_R_CHALLENGE_HR_RACE_WEEKLY_INGAME_START(int contentTID, int pitcherTID, int batterTID)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_WEEKLY_INGAME_START))
            {
                return Result.Locked;
            }

            var packetWriter = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_WEEKLY_INGAME_START);
            // Sends content TID, pitcher TID and batter TID in that order after taking the lock.
            packetWriter.Serialize(contentTID);
            packetWriter.Serialize(pitcherTID);
            packetWriter.Serialize(batterTID);

            return packetWriter.SendPacketEx() ? Result.OK : Result.Failed;
        }

        // 100km 레이싱 주간챌린지 인게임 시작 요청 결과
        public static Result OnRecv_A_CHALLENGE_HR_RACE_WEEKLY_INGAME_START(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_WEEKLY_INGAME_START);

            Result result = new Result(reader);
            if (result.isOK)
            {
                int remainCountBall = reader.ReadInt32();
                int remainCountPower = reader.ReadInt32();
            }

            return result;
        }
        #endregion 100km 레이싱
    }
}
