/*
 * Decodes a championship match result into a Match.GameLoader and a MyClubVersusMatchResult. The
 * loader gets scores, lineups, substitutions, pitcher and batter records, decision pitchers and
 * the game situation; the result gets experience, points and reward. Card experience, streak,
 * money and account experience are written to local state along the way. Every field is read in a
 * fixed order, so each read, even of a value that is then ignored, keeps the later reads aligned.
 * The loader is applied to the championship's match data last, and only after that is the A server
 * connection closed.
 */
namespace Net
{
    public static partial class GProtocol
    {
		public static void OnRecv_E_MATCH_GAME_RESULT_CHAMP(PacketRead reader, out MyClubVersusMatchResult matchResult)
		{
			Packet.Unlock(PROTOCOL_TYPE_AX.E_MATCH_GAME_RESULT);

			WaitingUI.Active(false);

			byte result			= reader.ReadByte();	// 0: 실패, 1: 승리
			byte gameType		= reader.ReadByte();	// 1: 연습, 2: 플레이오프, 3: 우승컵 -> enum PLAY_OFF_TYPE 참조
			// Play type is always Play here; the gameType byte read above does not change it.
			var playType = Match.PlayType.Play;
			int clubScore		= reader.ReadByte();
			int enemyScore		= reader.ReadByte();
			byte lastInningType	= reader.ReadByte();
			byte lastInning		= reader.ReadByte();
			byte lastOut		= reader.ReadByte();

			var matchData = champMgr.customMode.matchMgr;
			var matchGameLoader	= new Match.GameLoader();
			matchGameLoader.isNetMode	= true;
			matchGameLoader.playType	= playType;
			matchGameLoader.homeTeamInfo.teamTID	= matchData.homeTeamTID;
			matchGameLoader.homeTeamInfo.userID		= matchData.teamMgr.homeTeam.userCode;
			matchGameLoader.awayTeamInfo.teamTID	= matchData.awayTeamTID;
			matchGameLoader.awayTeamInfo.userID		= matchData.teamMgr.awayTeam.userCode;
			matchGameLoader.playInning				= lastInning;
			matchGameLoader.playInningType			= (Match.InningType)lastInningType;

			// Each entry carries inning, half and score. Top-half scores go to the away team and
			// bottom-half scores to the home team; any other half value is read and dropped.
			// Example: inning 3, Top, score 2 adds xInningScore(3, 2) to the away team.
			int scoreCount = reader.ReadInt16();
			for (int i = 0; i < scoreCount; ++i)
			{
				int inning = reader.ReadByte();
				int inningType = reader.ReadByte();

				var score = reader.ReadInt16();
				switch((Match.InningType)inningType)
				{
				case Match.InningType.Top:
					matchGameLoader.awayTeamInfo.inningScore.Add(new Match.xInningScore(inning, score));
					break;

				case Match.InningType.Bottom:
					matchGameLoader.homeTeamInfo.inningScore.Add(new Match.xInningScore(inning, score));
					break;
				}
			}

			// Lineups and substitutions arrive away then home, while the records below arrive home
			// then away; these calls must follow the packet layout exactly.
			OnRead_E_MATCH_GAME_RESULT_P_LIST(reader, out matchGameLoader.awayTeamInfo.players);
			OnRead_E_MATCH_GAME_RESULT_P_LIST(reader, out matchGameLoader.homeTeamInfo.players);

			OnRead_E_MATCH_PLAYER_CHANGE_LIST(reader, out matchGameLoader.awayTeamInfo.changeDatas);
			OnRead_E_MATCH_PLAYER_CHANGE_LIST(reader, out matchGameLoader.homeTeamInfo.changeDatas);

			OnRead_E_MATCH_PLAYER_RECORD(reader, out matchGameLoader.homeTeamInfo.pitcherRecords);
			OnRead_E_MATCH_PLAYER_RECORD(reader, out matchGameLoader.homeTeamInfo.batterRecords);

			OnRead_E_MATCH_PLAYER_RECORD(reader, out matchGameLoader.awayTeamInfo.pitcherRecords);
			OnRead_E_MATCH_PLAYER_RECORD(reader, out matchGameLoader.awayTeamInfo.batterRecords);
			
			matchGameLoader.winPitcherID	= reader.ReadInt32();
			matchGameLoader.losePitcherID	= reader.ReadInt32();
			matchGameLoader.savePitcherID	= reader.ReadInt32();

			OnRead_E_MATCH_GAME_RESULT_SITUATION(reader, out matchGameLoader.gameSituation);

			matchResult = new MyClubVersusMatchResult ();
			// Captured before account experience is overwritten near the end of this method, so it
			// holds the value from before this result.
			matchResult.prevExp = userInfo.account.accountExp;				// 이전  경험치

			byte rewardCount = reader.ReadByte();
			myClubMgr.versus.gameReward.Clear();
			// Cards not in the roster, or without club info, are skipped, but their ID and
			// experience are still read. AddPlayerExp gets the card's experience from before
			// AddExp, so the two calls must stay in this order.
			myClubMgr.versus.gameReward.NewPlayerExp(rewardCount);
			for(int i = 0; i < rewardCount; i++)							// 개인별 받은 경험치 리스트
			{
				int cardId					= reader.ReadInt32();
				int cardExp					= reader.ReadInt32();

				PlayerBase findCard = myClubMgr.roster.FindCard(cardId);
				if(findCard != null && findCard.myClubInfo != null)
				{
					myClubMgr.versus.gameReward.AddPlayerExp(
						findCard, 
						cardExp, 
						findCard.myClubInfo.training.exp, 
						0
					);
					findCard.myClubInfo.training.AddExp(cardExp);
				}
			}

			long resultExp 				= reader.ReadInt64();				// 경기결과 경험치

			int resultPoint				= reader.ReadInt32();
			int successPoint			= reader.ReadInt32();
			int totalPoint				= reader.ReadInt32();

			int curConsecutive			= reader.ReadInt32();				// 연승 횟수

			matchResult.resultPoint = resultPoint;
			matchResult.successPoint = successPoint;
			matchResult.totalPoint = totalPoint;
			// Taken before the SetRank call below, so prevPoint reflects the rank state from
			// before this result.
			matchResult.prevPoint = myClubMgr.versus.action.curRank.winPoint;

			myClubMgr.versus.action.curRank.SetRank(3, 0, curConsecutive);
			byte getCardPackID			= reader.ReadByte();				// 획득 카드팩 ID
			int resultReward			= reader.ReadInt32();

			matchResult.resultReward = resultReward;

			byte eachBoxCount			= reader.ReadByte();				// 획득 종목별 BOX ID
			int eachBoxID				= reader.ReadInt32();
			byte recordRewardType		= reader.ReadByte();

			int winChampTID				= reader.ReadInt32();				// 올스타전 경기 결과 획득 호탭TID
			matchResult.recordReward = winChampTID;
			// Opponent entries are read and discarded so that the money fields that follow line
			// up.
			byte winChampEnemyCount			= reader.ReadByte();				// 올스타전 경기 결과 상대팀 호탭 리스트
			for(int i = 0; i < winChampEnemyCount; i++)
			{
				int enemyTID				= reader.ReadInt32();				// 올스타전 경기 결과 상대팀 호탭TID
				int enemyGameCode			= reader.ReadInt32();				// 올스타전 경기 결과 상대팀 gameCode
			}

			long moneyGold				= reader.ReadInt64();				// GOLD
			long moneyCash				= reader.ReadInt64();				// BIT
			long moneyMileage			= reader.ReadInt64();				// 마일리지
			long prevAccountExp			= reader.ReadInt64();				// 계정경험치

			long curAccountExp = resultExp;
			long afterAccountExp = prevAccountExp;

			// Account experience and all three currencies are replaced with the server's totals,
			// not adjusted by deltas.
			userInfo.account.accountExp = afterAccountExp;
			userInfo.SetMoney(MoneyType.Gold, moneyGold);
			userInfo.SetMoney(MoneyType.Cash, moneyCash);
			userInfo.SetMoney(MoneyType.Mileage, moneyMileage);

			matchGameLoader.ApplyMatchResult(matchData);
			netMgr.Disconnect(SERVER_TYPE.ASERVER);
		}
    }
}
