/*
 * Tracks in-game mission progress for a baseball match. InGameMission loads a mission row by ID,
 * wraps it in a Terms object seeded with saved progress, and derives its starting state from that
 * object. During play, Terms.Checking reads the current game state and returns early for
 * non-manual games. For the two club modes whose play type is Play, it then dispatches on the term
 * type to a handler that reads the game manager, the runner manager or the final game result, and
 * changes count through ClearCount, AddCount or SetCount. ResultState then compares count with
 * maxCount, so count and exValue carry progress from one call to the next.
 */
using System;
using System.Collections.Generic;

namespace Match
{
	public class InGameMission : Mission
	{
		/// <summary>
		/// The base is given only the ID; the mission row and the Terms object are filled in here,
		/// and the saved progress count becomes the starting value of count.
		/// </summary>
		public InGameMission( int _uID, int _count )
			: base( _uID, null, null )
		{
			// A failed lookup leaves data null; isVaild reports that, and Terms then takes its
			// None sentinel values.
			data = MissionGamePlayTBL.GetData( _uID );
			terms = new Terms( data, _count );

			Terms missionTerms = GetTerms();

			if( missionTerms == null )
				return;

			// ResultState is called with isMatchEnd false, so only a default type whose saved
			// count already reaches maxCount becomes eClear. A finish-type term whose count is
			// already past its limit becomes eBreak. An eRemain result leaves the state set by the
			// base constructor.
			Mission.eState resultState = missionTerms.ResultState();
			if( resultState != Mission.eState.eRemain )
				state = missionTerms.ResultState();
		}

		public bool isVaild
		{
			// True exactly when the mission row was found; IsCounting and other uses of data
			// depend on this.
			get { return null == data ? false : true; }
		}

		public Terms GetTerms()
		{
			// Returns null when the inherited terms field is not a Terms instance, which the
			// constructor guards against before reading a state.
			return terms as Terms;
		}

		public bool IsCounting()
		{
			// Reads data directly, so data must be non-null; for example, a row with count 1 gives
			// false and a row with count 5 gives true.
			return 1 < data.count ? true : false;
		}




		/// <summary>
		/// The mission table row for this ID; Terms copies its type and count once and keeps no
		/// reference to it.
		/// </summary>
		public MissionGamePlayData data;

		#region >>>>> Structs

		/// <summary>
		/// Values group by hundreds: 8000s are checked while my team bats and 9000s while it fields
		/// or at match end; None marks a term built without data.
		/// </summary>
		public enum TermType
		{
			None = -1,
			GAMEPLAY_ATTACK_HIT = 8001, //!< 지정 안타 갯수
			GAMEPLAY_ATTACK_HIT_1 = 8002, //!< 지정 1루타 갯수
			GAMEPLAY_ATTACK_HIT_2 = 8003, //!< 지정 2루타 갯수
			GAMEPLAY_ATTACK_HIT_3 = 8004, //!< 지정 3루타 갯수
			GAMEPLAY_ATTACK_HOMERUN = 8010, //!< 지정 홈런 갯수
			GAMEPLAY_ATTACK_HOMERUN_1 = 8011, //!< 지정 솔로 홈런 갯수
			GAMEPLAY_ATTACK_HOMERUN_2 = 8012, //!< 지정 투런 홈런 갯수
			GAMEPLAY_ATTACK_HOMERUN_3 = 8013, //!< 지정 3점 홈런 갯수
			GAMEPLAY_ATTACK_HOMERUN_4 = 8014, //!< 지정 만루 홈런 갯수
			GAMEPLAY_ATTACK_HOMERUN_CONTINUE = 8015, //!<  지정 갯수만큼 연속 홈런
			GAMEPLAY_ATTACK_STEAL = 8020, //!< 지정 도루 성공 갯수
			GAMEPLAY_ATTACK_STEAL_HOME = 8021, //!< 지정 홈 도루 성공 갯수
			GAMEPLAY_ATTACK_BASEONBALLS = 8030, //!< 지정 볼넷 갯수
			GAMEPLAY_ATTACK_BUNT = 8040, //!<  지정 번트 갯수
			GAMEPLAY_ATTACK_FLY = 8050, //!< 지정갯수만큼 희생플라이
			GAMEPLAY_ATTACK_RBI = 8060, //!< 지정 타점 갯수
			GAMEPLAY_ATTACK_RBI_1 = 8061, //!< 지정 1타점 갯수
			GAMEPLAY_ATTACK_RBI_2 = 8062, //!< 지정 2타점 갯수
			GAMEPLAY_ATTACK_RBI_3 = 8063, //!< 지정 3타점 갯수
			GAMEPLAY_ATTACK_RUN = 8070, //!< 지정 득점 갯수
			GAMEPLAY_ATTACK_RUN_INNING = 8071, //!< N회말 n득점 달성
			GAMEPLAY_ATTACK_RUN_FLY = 8072, //!< 지정갯수만큼 희생플라이로 득점
			GAMEPLAY_ATTACK_RUN_SCORINGPOSITION = 8073, //!< 득점 찬스(1,2,1+2루) 득점 갯수
			GAMEPLAY_ATTACK_RUN_FULLBASE = 8074, //!< 만루상황에서 득점 갯수
			GAMEPLAY_ATTACK_PALYER_CYCLINGHIT = 8100, //!< 플레이어 사이클링 히트
			GAMEPLAY_ATTACK_TEAM_CYCLINGHOMERUN = 8101, //!< 팀 사이클링 히트
			GAMEPLAY_ATTACK_TEAM_ALL_HIT = 8102, //!< 지정 안타 선수 수
			GAMEPLAY_ATTACK_TEAM_ALL_GETONBASE = 8103, //!< 지정 출루율 이상인 선수 수
			GAMEPLAY_ATTACK_TEAM_ALL_RBI = 8104, //!< 지정 타점 선수 수
			GAMEPLAY_ATTACK_TEAM_ALL_RUN = 8105, //!< 지정 득점 선수 수

			GAMEPLAY_DEFENSE_STRIKEOUT = 9001, //!<  지정 삼진 갯수
			GAMEPLAY_DEFENSE_STRIKEOUT_LOOKING = 9002, //!< 지정 배트 안 휘두르고 삼진 갯수
			GAMEPLAY_DEFENSE_STRIKEOUT_SWINGANDMISS = 9003, //!< 지정 헛스윙 삼진 갯수
			GAMEPLAY_DEFENSE_STRIKEOUT_FULLCOUNT = 9004, //!<  3볼2스
			GAMEPLAY_DEFENSE_STRIKEOUT_3BALL = 9005, //!<  3구삼진
			GAMEPLAY_DEFENSE_FLY = 9010, //!< 지정 갯수의 내/외야플라이아웃
			GAMEPLAY_DEFENSE_FLY_INFIELD = 9011, //!< 지정 갯수의 내야 플라이아웃
			GAMEPLAY_DEFENSE_FLY_OUTFIELD = 9012, //!< 지정 갯수의 외야 플라이아웃
			GAMEPLAY_DEFENSE_GROUNDBALL = 9020, //!< 지정 갯수의 내야 땅볼 아웃
			GAMEPLAY_DEFENSE_STEAL = 9030, //!< 지정갯수의 도루 저지
			GAMEPLAY_DEFENSE_STEAL_RUNING = 9031, //!< 지정갯수의 도루 중 태그아웃
			GAMEPLAY_DEFENSE_STEAL_CHECK = 9032, //!< 지정갯수의 도루 체크스윙검사
			GAMEPLAY_DEFENSE_OUT_3PLAYER = 9040, //!< 선수제한 3아웃 달성 갯수
			GAMEPLAY_DEFENSE_CRISIS_FULLBASE = 9050, //!< 지정개의 만루 위기상황 무득점 방어
			GAMEPLAY_DEFENSE_CRISIS_FULLBASE_NOOUT = 9051, //!< 무사 만루시 지정갯수의 무득점
			GAMEPLAY_DEFENSE_CRISIS_FULLBASE_2OUT = 9052, //!< 2사 만루시 지정갯수의 무득점
			GAMEPLAY_DEFENSE_QUALITYSTART = 9060, //!<  선발등판후 3이닝 이상 3실점 이하
			GAMEPLAY_DEFENSE_PITCH_COMPLETE = 9061, //!<  지정갯수의 완투경기
			GAMEPLAY_DEFENSE_PITCH_SHUTOUT = 9062, //!<  지정갯수의 완봉승
			GAMEPLAY_DEFENSE_GAMEFINISH_NOPOINT = 9063, //!<  마무리. 실점하지 않고 갯수 달성
			GAMEPLAY_DEFENSE_GAMEFINISH_BASEONBALLS = 9064, //!<  마무리. 볼넷없이 갯수 달성
			GAMEPLAY_DEFENSE_GAMEFINISH_POINT = 9065, //!<  마무리. 지정갯수 이하의 실점
			GAMEPLAY_DEFENSE_WIN = 9100, //!< 투수 승리
			GAMEPLAY_DEFENSE_HOLD = 9101, //!< 투수 홀드
			GAMEPLAY_DEFENSE_SAVE = 9102, //!< 투수 세이브
		}

		/// <summary>
		/// Holds the progress of one mission term; count is the current value, maxCount the target
		/// from the row, and exValue a per-term scratch flag used by the bases-loaded handlers.
		/// </summary>
		public class Terms : ITerms
		{
			public Terms( MissionGamePlayData data, int _progressCount )
			{
				// With no data the term gets type None and -1 everywhere; Checking then always
				// returns eBreak for it.
				if( data == null )
				{
					type = TermType.None;
					count = -1;
					maxCount = -1;
					exValue = -1;
					return;
				}

				type = data.type;
				maxCount = data.count;
				count = _progressCount;
				// exValue starts at -1, which the bases-loaded handlers read as not armed.
				exValue = -1;
			}

			private GameManager gMgr
			{
				// Looked up again on every access, so a null manager makes every live handler
				// return without changing count.
				get { return Instance.gameMgr; }
			}

			public TermType type { get; private set; }
			public int maxCount { get; private set; }
			public int count { get; private set; }
			public int exValue { get; private set; }
			public string typeInfo { get { return type.ToString(); } }
			/// <summary>
			/// For example, count 2 and maxCount 5 give the text "2 / 5".
			/// </summary>
			public string valueInfo { get { return string.Format( "{0} / {1}", count, maxCount ); } }

			/// <summary>
			/// Order matters: a non-manual game returns eRemain before anything is read, a None
			/// type returns eBreak, and only then is count updated and judged. Outside the two club
			/// modes with playType Play no handler runs, but ResultState is still returned from the
			/// stored count.
			/// </summary>
			public eState Checking( bool isMatchEnd = false )
			{
				// When no game manager exists this check passes and evaluation continues; the
				// handlers then return early on their own null checks.
				if( gMgr != null && !gMgr.isManualGame )
					return eState.eRemain;

				if( type == TermType.None )
					return eState.eBreak;

				// Types with no case in this switch leave count unchanged and are judged on their
				// stored value.
				if( true == EnablePlayType() )
				{
					switch( type )
					{
						case TermType.GAMEPLAY_ATTACK_HIT:
						case TermType.GAMEPLAY_ATTACK_HIT_1:
						case TermType.GAMEPLAY_ATTACK_HIT_2:
						case TermType.GAMEPLAY_ATTACK_HIT_3:
						case TermType.GAMEPLAY_ATTACK_HOMERUN:
						case TermType.GAMEPLAY_ATTACK_BASEONBALLS:
						case TermType.GAMEPLAY_ATTACK_FLY:
						case TermType.GAMEPLAY_ATTACK_RBI:
						case TermType.GAMEPLAY_ATTACK_RUN:
							Attack_BatterRecord( isMatchEnd );
							break;
						case TermType.GAMEPLAY_ATTACK_HOMERUN_1:
						case TermType.GAMEPLAY_ATTACK_HOMERUN_2:
						case TermType.GAMEPLAY_ATTACK_HOMERUN_3:
						case TermType.GAMEPLAY_ATTACK_HOMERUN_4:
							Attack_OnHomerun( isMatchEnd );
							break;
						case TermType.GAMEPLAY_ATTACK_HOMERUN_CONTINUE:
							Attack_OnHomerunContinue( isMatchEnd );
							break;
						case TermType.GAMEPLAY_ATTACK_STEAL:
							Attack_OnSteal( isMatchEnd );
							break;
						case TermType.GAMEPLAY_ATTACK_STEAL_HOME:
							Attack_OnStealHome( isMatchEnd );
							break;
						case TermType.GAMEPLAY_ATTACK_BUNT:
							Attack_OnBunt( isMatchEnd );
							break;
						case TermType.GAMEPLAY_ATTACK_RBI_1:
						case TermType.GAMEPLAY_ATTACK_RBI_2:
						case TermType.GAMEPLAY_ATTACK_RBI_3:
							Attack_OnRBI( isMatchEnd );
							break;
						case TermType.GAMEPLAY_ATTACK_RUN_INNING:
							Attack_OnRunInning( isMatchEnd );
							break;
						case TermType.GAMEPLAY_ATTACK_RUN_FLY:
							Attack_OnSacrifyRun( isMatchEnd );
							break;
						case TermType.GAMEPLAY_ATTACK_RUN_SCORINGPOSITION:
							Attack_OnScroingPosition( isMatchEnd );
							break;
						case TermType.GAMEPLAY_ATTACK_RUN_FULLBASE:
							Attack_OnRunFullBase( isMatchEnd );
							break;
						case TermType.GAMEPLAY_ATTACK_PALYER_CYCLINGHIT:
							Attack_OnCyclingHit_Player( isMatchEnd );
							break;
						case TermType.GAMEPLAY_ATTACK_TEAM_CYCLINGHOMERUN:
							Attack_OnCyclingHomerun_Team( isMatchEnd );
							break;
						case TermType.GAMEPLAY_ATTACK_TEAM_ALL_HIT:
						case TermType.GAMEPLAY_ATTACK_TEAM_ALL_GETONBASE:
						case TermType.GAMEPLAY_ATTACK_TEAM_ALL_RBI:
						case TermType.GAMEPLAY_ATTACK_TEAM_ALL_RUN:
							Attack_OnTeam( isMatchEnd );
							break;
						case TermType.GAMEPLAY_DEFENSE_STRIKEOUT:
							Deffence_OnStrikeOutTotal( isMatchEnd );
							break;
						case TermType.GAMEPLAY_DEFENSE_STRIKEOUT_LOOKING:
						case TermType.GAMEPLAY_DEFENSE_STRIKEOUT_SWINGANDMISS:
							Deffense_OnStrikeOutState( isMatchEnd );
							break;
						case TermType.GAMEPLAY_DEFENSE_STRIKEOUT_FULLCOUNT:
							Deffence_OnStrikeOutFullCount( isMatchEnd );
							break;
						case TermType.GAMEPLAY_DEFENSE_STRIKEOUT_3BALL:
							Deffence_OnStrikeOut3Balls( isMatchEnd );
							break;
						case TermType.GAMEPLAY_DEFENSE_FLY:
						case TermType.GAMEPLAY_DEFENSE_FLY_INFIELD:
						case TermType.GAMEPLAY_DEFENSE_FLY_OUTFIELD:
							Deffence_OnFlyOut( isMatchEnd );
							break;
						case TermType.GAMEPLAY_DEFENSE_GROUNDBALL:
							Deffence_OnGroundBall( isMatchEnd );
							break;
						case TermType.GAMEPLAY_DEFENSE_STEAL:
							Deffence_OnSteal( isMatchEnd );
							break;
						case TermType.GAMEPLAY_DEFENSE_STEAL_RUNING:
							Deffence_OnStealRunning( isMatchEnd );
							break;
						case TermType.GAMEPLAY_DEFENSE_STEAL_CHECK:
							Deffence_OnStealCheck( isMatchEnd );
							break;
						case TermType.GAMEPLAY_DEFENSE_OUT_3PLAYER:
							Deffence_OnOut3Players( isMatchEnd );
							break;
						case TermType.GAMEPLAY_DEFENSE_CRISIS_FULLBASE:
							Deffence_OnCrisisFullBase( isMatchEnd );
							break;
						case TermType.GAMEPLAY_DEFENSE_CRISIS_FULLBASE_NOOUT:
							Deffence_OnCrisisFullBaseNout( isMatchEnd );
							break;
						case TermType.GAMEPLAY_DEFENSE_CRISIS_FULLBASE_2OUT:
							Deffence_OnCrisisFullBase2Out( isMatchEnd );
							break;
						case TermType.GAMEPLAY_DEFENSE_QUALITYSTART:
						case TermType.GAMEPLAY_DEFENSE_PITCH_COMPLETE:
						case TermType.GAMEPLAY_DEFENSE_PITCH_SHUTOUT:
							Deffence_OnRecord( isMatchEnd );
							break;
						case TermType.GAMEPLAY_DEFENSE_GAMEFINISH_BASEONBALLS:
							Deffence_OnFinishBaseBalls( isMatchEnd );
							break;
						case TermType.GAMEPLAY_DEFENSE_GAMEFINISH_NOPOINT:
						case TermType.GAMEPLAY_DEFENSE_GAMEFINISH_POINT:
							Deffence_OnFinishPoint( isMatchEnd );
							break;
						case TermType.GAMEPLAY_DEFENSE_WIN:
						case TermType.GAMEPLAY_DEFENSE_HOLD:
						case TermType.GAMEPLAY_DEFENSE_SAVE:
							Deffense_OnResultPitcher( isMatchEnd );
							break;
					}
				}

				return ResultState( isMatchEnd );
			}

			/// <summary>
			/// Finish types are upper limits: count at or below maxCount clears only at match end
			/// and stays eRemain before it, while count above it is eBreak at any time. The
			/// pitching-record types clear only at match end once count reaches maxCount. Every
			/// other type clears as soon as maxCount &lt;= count; for example, maxCount 3 gives
			/// eRemain at count 2 and eClear at count 3.
			/// </summary>
			public eState ResultState( bool isMatchEnd = false )
			{
				switch( type )
				{
					case TermType.GAMEPLAY_DEFENSE_GAMEFINISH_NOPOINT:
					case TermType.GAMEPLAY_DEFENSE_GAMEFINISH_BASEONBALLS:
					case TermType.GAMEPLAY_DEFENSE_GAMEFINISH_POINT:
						if( count <= maxCount )
							return isMatchEnd ? eState.eClear : eState.eRemain;
						return eState.eBreak;

					case TermType.GAMEPLAY_DEFENSE_QUALITYSTART:
					case TermType.GAMEPLAY_DEFENSE_PITCH_COMPLETE:
					case TermType.GAMEPLAY_DEFENSE_PITCH_SHUTOUT:
					case TermType.GAMEPLAY_DEFENSE_WIN:
					case TermType.GAMEPLAY_DEFENSE_HOLD:
					case TermType.GAMEPLAY_DEFENSE_SAVE:
						if( maxCount <= count )
							return isMatchEnd ? eState.eClear : eState.eRemain;
						break;

					default:
						if( maxCount <= count )
							return eState.eClear;
						break;
				}

				return eState.eRemain;
			}

			/// <summary>
			/// Only the versus and season club modes can return true, and only when their match
			/// data says the match is being played; every other sub mode gives false.
			/// </summary>
			public bool EnablePlayType()
			{
				switch( GameData.matchSubMode )
				{
					case GameSubMode.MyClub_Versus:
						return Singleton<MyClubManager>.Inst.versus.matchDataMgr.playType == PlayType.Play;
					case GameSubMode.MyClub_Season:
						return Singleton<MyClubManager>.Inst.season.scheduleMgr.matchDataMgr.playType == PlayType.Play;
				}

				return false;
			}


			#region >>>>> 타자 성적기록

			/// <summary>
			/// 타자 성적기록
			/// </summary>
			private void Attack_BatterRecord( bool isMatchEnd )
			{
				// Runs only while my team bats. Count is rebuilt from zero and summed over every
				// non-null batter's cumulative record, so repeated calls give the same total.
				if( gMgr == null || gMgr.attackTeam.isMyTeam == false )
					return;

				ClearCount();
				for( int i = 0; i < gMgr.attackTeam.batters.Length; i++ )
				{
					Player batter = gMgr.attackTeam.batters[i];
					if( batter == null )
						continue;

					switch( type )
					{
						case TermType.GAMEPLAY_ATTACK_HIT:
							AddCount( batter.recorder.batterRecord.HIT );
							break;
						case TermType.GAMEPLAY_ATTACK_HIT_1:
							AddCount( batter.recorder.batterRecord.GetRecord( BatterRecord.Type.Hit1 ) );
							break;
						case TermType.GAMEPLAY_ATTACK_HIT_2:
							AddCount( batter.recorder.batterRecord.GetRecord( BatterRecord.Type.Hit2 ) );
							break;
						case TermType.GAMEPLAY_ATTACK_HIT_3:
							AddCount( batter.recorder.batterRecord.GetRecord( BatterRecord.Type.Hit3 ) );
							break;
						case TermType.GAMEPLAY_ATTACK_HOMERUN:
							AddCount( batter.recorder.batterRecord.GetRecord( BatterRecord.Type.Homerun ) );
							break;
						case TermType.GAMEPLAY_ATTACK_BASEONBALLS:
							AddCount( batter.recorder.batterRecord.GetRecord( BatterRecord.Type.Balls ) );
							break;
						case TermType.GAMEPLAY_ATTACK_FLY:
							AddCount( batter.recorder.batterRecord.GetRecord( BatterRecord.Type.SacrificeHit ) );
							break;
						case TermType.GAMEPLAY_ATTACK_RBI:
							AddCount( batter.recorder.batterRecord.GetRecord( BatterRecord.Type.RBI ) );
							break;
						case TermType.GAMEPLAY_ATTACK_RUN:
							AddCount( batter.recorder.batterRecord.GetRecord( BatterRecord.Type.Runs ) );
							break;
					}
				}
			}

			#endregion

			#region >>>>> 공격팀 - 타자

			/// <summary>
			/// Event-based: each call made while the current play is a home run whose turn result
			/// matches this type adds one. For example, a HOMERUN_2 term gains one on TwoRunHomerun
			/// and nothing on Grandslam.
			/// </summary>
			private void Attack_OnHomerun( bool isMatchEnd )
			{
				if( gMgr == null || gMgr.attackTeam.isMyTeam == false )
					return;

				if( gMgr.gameInfo.hitResult != HitResult.Homerun )
					return;

				bool addFlag = false;
				switch( gMgr.gameInfo.turnResult )
				{
					case TurnResult.SoloHomerun:
						if( type == TermType.GAMEPLAY_ATTACK_HOMERUN_1 )
							addFlag = true;
						break;

					case TurnResult.TwoRunHomerun:
						if( type == TermType.GAMEPLAY_ATTACK_HOMERUN_2 )
							addFlag = true;
						break;

					case TurnResult.ThreeRunHomerun:
						if( type == TermType.GAMEPLAY_ATTACK_HOMERUN_3 )
							addFlag = true;
						break;

					case TurnResult.Grandslam:
						if( type == TermType.GAMEPLAY_ATTACK_HOMERUN_4 )
							addFlag = true;
						break;
				}

				if( true == addFlag )
					AddCount( 1 );
			}

			private void Attack_OnHomerunContinue( bool isMatchEnd )
			{
				// Returns early when my team is not batting or there is no current batter;
				// otherwise it only reads the batter's home-run streak record and leaves count
				// unchanged.
				if( gMgr == null || gMgr.attackTeam.isMyTeam == false || gMgr.attackTeam.curBatter == null )
					return;

				StreakRecord.Value streakValue = gMgr.attackTeam.curBatter.recorder.streakRecord.GetRecord( StreakRecord.Type.Bat_Homerun );
			}

			private void Attack_OnSteal( bool isMatchEnd )
			{
				if( gMgr == null || gMgr.attackTeam.isMyTeam == false )
					return;

				// Rebuilt on each call as the sum of StealSuccess records over all non-null
				// batters.
				ClearCount();
				for( int i = 0; i < gMgr.attackTeam.batters.Length; i++ )
				{
					Player batter = gMgr.attackTeam.batters[i];
					if( batter != null )
						AddCount( batter.batterRec.GetRecord( BatterRecord.Type.StealSuccess ) );
				}
			}

			private void Attack_OnStealHome( bool isMatchEnd )
			{
				if( gMgr == null || gMgr.attackTeam.isMyTeam == false )
					return;

				// Only during a steal scene in which the runner tracked from third now stands on
				// home. Count is then set, not added, to that player's StealSuccess record value.
				RunnerAI runner3b = gMgr.runnerAIMgr.GetRunner( runnerIndex.Runner3B );
				if( runner3b != null && gMgr.runnerAIMgr.isStealScene && runner3b.currentBase == BaseType.Base_H )
					SetCount( runner3b.player.batterRec.GetRecord( BatterRecord.Type.StealSuccess ) );
			}

			private void Attack_OnBunt( bool isMatchEnd )
			{
				if( gMgr == null || gMgr.attackTeam.isMyTeam == false )
					return;

				// A bunt swing counts only when it is fair and marked as a hit; fouls and missed
				// bunts add nothing.
				if( gMgr.gameInfo.swingType == batter_swing.bunt_swing && gMgr.gameInfo.isFoul == false && gMgr.gameInfo.isHit )
					AddCount( 1 );
			}

			private void Attack_OnRBI( bool isMatchEnd )
			{
				if( gMgr == null || gMgr.attackTeam.isMyTeam == false || gMgr.attackTeam.curBatter == null )
					return;

				bool addFlag = false;
				// This is the current batter's cumulative RBI record, not the runs from the
				// current play. Each call adds one while that total meets the threshold; for
				// example, an RBI_2 term with a record of 3 gains one on every call.
				int recordRBI = gMgr.attackTeam.curBatter.batterRec.GetRecord( BatterRecord.Type.RBI );
				switch( type )
				{
					case TermType.GAMEPLAY_ATTACK_RBI_1:
						addFlag = 1 <= recordRBI;
						break;
					case TermType.GAMEPLAY_ATTACK_RBI_2:
						addFlag = 2 <= recordRBI;
						break;
					case TermType.GAMEPLAY_ATTACK_RBI_3:
						addFlag = 3 <= recordRBI;
						break;
				}

				if( true == addFlag )
					AddCount( 1 );
			}

			private void Attack_OnRunInning( bool isMatchEnd )
			{
				if( gMgr == null )
					return;

				int recv = 0;
				// My team's half is the bottom when it is the home team and the top otherwise;
				// this handler does not check which team is batting.
				InningType inningType = gMgr.homeTeam.isMyTeam ? InningType.Bottom : InningType.Top;

				// Innings 0 through the current inning inclusive are scanned. Count is set to the
				// best single-half score; for example, halves scoring 1, 3 and 0 give count 3.
				for( int i = 0; i <= gMgr.gameInfo.inning; i++ )
				{
					int score = gMgr.gameInfo.gameScore.GetInningScore( i, inningType );
					if( recv < score )
						recv = score;
				}

				SetCount( recv );
			}

			private void Attack_OnSacrifyRun( bool isMatchEnd )
			{
				if( gMgr == null || gMgr.attackTeam.isMyTeam == false )
					return;

				// A fly out in a half-inning whose score is already above zero adds one per call.
				if( gMgr.gameInfo.hitResult == HitResult.FlyOut && 0 < gMgr.gameInfo.inningScore )
					AddCount( 1 );
			}

			/// <summary>
			/// 득점 찬스
			/// </summary>
			private void Attack_OnScroingPosition( bool isMatchEnd )
			{
				if( gMgr == null || gMgr.attackTeam.isMyTeam == false )
					return;

				BaseRunnerState state = gMgr.runnerAIMgr.GetBaseRunnerState();
				// Returns when there are no runners (state 0) or only a runner on first. Every
				// other base state, bases loaded included, lets a scoring play count.
				if( state == BaseRunnerState.Base1B || state == 0 )
					return;

				// One is added per call when at least one runner scored on the play, however many
				// scored.
				if( 0 < gMgr.runnerAIMgr.GetRunnerCount( runnerCountType.score ) )
					AddCount( 1 );
			}

			private void Attack_OnRunFullBase( bool isMatchEnd )
			{
				if( gMgr == null || gMgr.attackTeam.isMyTeam == false )
					return;

				BaseRunnerState state = gMgr.runnerAIMgr.GetBaseRunnerState();
				// Unlike the scoring-position check, only the bases-loaded state qualifies.
				if( state != BaseRunnerState.BaseFull )
					return;

				if( 0 < gMgr.runnerAIMgr.GetRunnerCount( runnerCountType.score ) )
					AddCount( 1 );
			}

			private void Attack_OnCyclingHit_Player( bool isMatchEnd )
			{
				if( gMgr == null || gMgr.attackTeam.isMyTeam == false )
					return;

				// Rebuilt on each call as the number of batters with at least one single, double,
				// triple and home run each.
				ClearCount();
				for( int i = 0; i < gMgr.attackTeam.batters.Length; i++ )
				{
					Player batter = gMgr.attackTeam.batters[i];
					if( batter == null )
						continue;

					if( 0 < batter.batterRec.GetRecord( BatterRecord.Type.Hit1 )
						&& 0 < batter.batterRec.GetRecord( BatterRecord.Type.Hit2 )
						&& 0 < batter.batterRec.GetRecord( BatterRecord.Type.Hit3 )
						&& 0 < batter.batterRec.GetRecord( BatterRecord.Type.Homerun ) )
					{
						AddCount( 1 );
					}
				}
			}

			private void Attack_OnCyclingHomerun_Team( bool isMatchEnd )
			{
				if( gMgr == null || gMgr.attackTeam.isMyTeam == false )
					return;


			}

			/// <summary>
			/// Count ends each call at 0 or 1. It is 1 only when every considered batter has a
			/// positive value for the chosen stat, and it is also 1 when no batter is considered.
			/// </summary>
			private void Attack_OnTeam( bool isMatchEnd )
			{
				if( gMgr == null || gMgr.attackTeam.isMyTeam == false )
					return;
				bool addFlag = true;
				ClearCount();
				for( int i = 0; i < gMgr.attackTeam.batters.Length; i++ )
				{
					Player batter = gMgr.attackTeam.batters[i];
					if( batter == null )
						continue;
					// Batters whose batterIndex is above 8 are skipped, so only indices 0 through
					// 8 are checked.
					if( 8 < batter.playerBase.batterIndex )
						continue;

					float personal = 0;
					switch( type )
					{
						case TermType.GAMEPLAY_ATTACK_TEAM_ALL_HIT: personal = batter.batterRec.HIT; break;
						case TermType.GAMEPLAY_ATTACK_TEAM_ALL_GETONBASE: personal = batter.batterRec.OBP; break;
						case TermType.GAMEPLAY_ATTACK_TEAM_ALL_RBI: personal = batter.batterRec.GetRecord( BatterRecord.Type.RBI ); break;
						case TermType.GAMEPLAY_ATTACK_TEAM_ALL_RUN: personal = batter.batterRec.GetRecord( BatterRecord.Type.Runs ); break;
					}

					if( personal <= 0 )
					{
						// This break leaves the batter loop at the first batter without the stat,
						// so the rest are not examined.
						addFlag = false; break;
					}
				}

				if( true == addFlag )
					AddCount( 1 );
			}

			#endregion

			#region >>>>> 수비팀 - 투수

			private void Deffence_OnStrikeOutTotal( bool isMatchEnd )
			{
				if( gMgr == null || gMgr.defenseTeam.isMyTeam == false )
					return;

				// Rebuilt on each call as the sum of strikeouts recorded by every non-null pitcher
				// of my defending team.
				ClearCount();
				for( int i = 0; i < gMgr.defenseTeam.pitchers.Length; i++ )
				{
					Player pitcher = gMgr.defenseTeam.pitchers[i];
					if( pitcher == null )
						continue;

					AddCount( pitcher.pitcherRec.GetRecord( PitcherRecord.Type.PStrikeOut ) );
				}
			}

			private void Deffense_OnStrikeOutState( bool isMatchEnd )
			{
				if( gMgr == null || gMgr.defenseTeam.isMyTeam == false )
					return;

				if( gMgr.gameInfo.hitResult == HitResult.StrikeOut )
				{
					switch( type )
					{
						case TermType.GAMEPLAY_DEFENSE_STRIKEOUT_LOOKING:
							// A strikeout counts as looking when isSwing is false and as swinging
							// when it is true; each call adds at most one.
							AddCount( gMgr.gameInfo.isSwing == false ? 1 : 0 );
							break;

						case TermType.GAMEPLAY_DEFENSE_STRIKEOUT_SWINGANDMISS:
							AddCount( gMgr.gameInfo.isSwing == false ? 0 : 1 );
							break;
					}
				}
			}

			private void Deffence_OnStrikeOutFullCount( bool isMatchEnd )
			{
				if( gMgr == null || gMgr.defenseTeam.isMyTeam == false )
					return;

				// The count is read at the moment the strikeout is judged, so it must still show 3
				// balls and 2 strikes then.
				if( gMgr.gameInfo.strikeCount == 2 && gMgr.gameInfo.ballCount == 3 && gMgr.gameInfo.hitResult == HitResult.StrikeOut )
					AddCount( 1 );
			}

			private void Deffence_OnStrikeOut3Balls( bool isMatchEnd )
			{

			}

			private void Deffence_OnFlyOut( bool isMatchEnd )
			{
				if( gMgr == null || gMgr.defenseTeam.isMyTeam == false )
					return;

				bool infieldFlyAttackCatchType = false;
				bool outfieldFlyAttackCatchType = false;

				// Infield line drives fall in the infield group. A general FLY term accepts either
				// group, and any other catch type adds nothing.
				HITBALL_CATCH_TYPE flyAttackCatchType = gMgr.runnerAIMgr.hitBallType;
				switch( flyAttackCatchType )
				{
					case HITBALL_CATCH_TYPE.EasyInfieldFly:
					case HITBALL_CATCH_TYPE.HardInfieldFly:
					case HITBALL_CATCH_TYPE.InfieldLineDrive:
						infieldFlyAttackCatchType = true;
						break;

					case HITBALL_CATCH_TYPE.EasyOutfieldFly_Short:
					case HITBALL_CATCH_TYPE.EasyOutfieldFly_Long:
					case HITBALL_CATCH_TYPE.HardOutfieldFly:
						outfieldFlyAttackCatchType = true;
						break;
				}

				bool addFlag = false;
				switch( type )
				{
					case TermType.GAMEPLAY_DEFENSE_FLY:
						addFlag = infieldFlyAttackCatchType ? true : outfieldFlyAttackCatchType;
						break;
					case TermType.GAMEPLAY_DEFENSE_FLY_INFIELD:
						addFlag = infieldFlyAttackCatchType;
						break;
					case TermType.GAMEPLAY_DEFENSE_FLY_OUTFIELD:
						addFlag = outfieldFlyAttackCatchType;
						break;
				}

				// The catch type alone is not enough: the current batter's runner must also be
				// marked out.
				if( true == addFlag && gMgr.attackTeam.curBatter != null && gMgr.attackTeam.curBatter.aiRunner.isOut )
					AddCount( 1 );
			}

			private void Deffence_OnGroundBall( bool isMatchEnd )
			{
				if( gMgr == null || gMgr.defenseTeam.isMyTeam == false )
					return;

				HITBALL_CATCH_TYPE groundBallAttackCatchType = gMgr.runnerAIMgr.hitBallType;
				switch( groundBallAttackCatchType )
				{
					case HITBALL_CATCH_TYPE.EasyInfieldGround:
					case HITBALL_CATCH_TYPE.HardInfieldGround:
						bool addFlag = false;
						// Every runner slot from Batter up to Total is scanned, and the first one
						// marked out settles the call. A double play on a grounder therefore still
						// adds one.
						for( runnerIndex i = runnerIndex.Batter; i < runnerIndex.Total; ++i )
						{
							RunnerAI runner = gMgr.runnerAIMgr.GetRunner( i );
							if( runner != null && runner.isOut )
							{
								addFlag = true; break;
							}
						}
						if( true == addFlag )
							AddCount( 1 );
						break;
				}
			}

			private void Deffence_OnOut3Players( bool isMatchEnd )
			{
				if( gMgr == null || gMgr.defenseTeam.isMyTeam == false )
					return;


			}

			private void Deffence_OnCrisisFullBase( bool isMatchEnd )
			{
				if( gMgr == null || gMgr.defenseTeam.isMyTeam == false )
					return;

				// exValue works as a two-step latch: -1 waits for the bases to load, 1 waits for
				// the third out. The call that arms it cannot also settle it, because the out
				// check sits in the else branch.
				if( exValue == -1 )
				{
					if( gMgr.runnerAIMgr.GetBaseRunnerState() == BaseRunnerState.BaseFull )
						exValue = 1;
				}
				else if( gMgr.gameInfo.outCount == 3 )
				{
					// When the third out arrives, one is added only if the half-inning's score is
					// still zero, and the latch resets either way so a later bases-loaded jam can
					// count again.
					if( gMgr.gameInfo.inningScore == 0 )
						AddCount( 1 );
					exValue = -1;
				}
			}

			private void Deffence_OnCrisisFullBaseNout( bool isMatchEnd )
			{
				if( gMgr == null || gMgr.defenseTeam.isMyTeam == false )
					return;

				if( exValue == -1 )
				{
					// Same latch as the general bases-loaded case, but it arms only when the bases
					// load with no outs.
					if( gMgr.runnerAIMgr.GetBaseRunnerState() == BaseRunnerState.BaseFull && gMgr.gameInfo.outCount == 0 )
						exValue = 1;
				}
				else if( gMgr.gameInfo.outCount == 3 )
				{
					if( gMgr.gameInfo.inningScore == 0 )
						AddCount( 1 );
					exValue = -1;
				}
			}

			private void Deffence_OnCrisisFullBase2Out( bool isMatchEnd )
			{
				if( gMgr == null || gMgr.defenseTeam.isMyTeam == false )
					return;

				if( exValue == -1 )
				{
					// Arms only when the bases are loaded with exactly two outs.
					if( gMgr.runnerAIMgr.GetBaseRunnerState() == BaseRunnerState.BaseFull && gMgr.gameInfo.outCount == 2 )
						exValue = 1;
				}
				else if( gMgr.gameInfo.outCount == 3 )
				{
					if( gMgr.gameInfo.inningScore == 0 )
						AddCount( 1 );
					exValue = -1;
				}
			}

			private void Deffence_OnSteal( bool isMatchEnd )
			{
				if( gMgr == null || gMgr.defenseTeam.isMyTeam == false )
					return;

				// Slots 1B, 2B and 3B are reached by offset from the first-base position. Index i
				// pairs with steal1Bto2B, steal2Bto3B and steal3BtoHome in that order.
				for( int i = 0; i < 3; i++ )
				{
					RunnerAI runner = gMgr.runnerAIMgr.GetRunner( E_PLAYER_POSITION.ePP_RUNNER_1B + i );
					if( runner == null )
						continue;
					// Hits and hit-by-pitch plays are never scored as caught steals here.
					if( false == gMgr.gameInfo.isHit && gMgr.gameInfo.hitResult != HitResult.HitByPitch )
					{
						// On a walk a forced runner is skipped, because his advance is not a steal
						// attempt.
						if( runner.isForce && gMgr.gameInfo.hitResult == HitResult.Balls )
							continue;
						if( (i == 0 && gMgr.gameInfo.stealInfo.steal1Bto2B) || (i == 1 && gMgr.gameInfo.stealInfo.steal2Bto3B) || (i == 2 && gMgr.gameInfo.stealInfo.steal3BtoHome) )
						{
							// Each runner in a flagged steal who is out adds one, so two caught
							// runners on one play add two.
							if( runner.player.aiRunner.isOut )
								AddCount( 1 );
						}
					}
				}
			}

			private void Deffence_OnStealRunning( bool isMatchEnd )
			{
				if( gMgr == null || gMgr.defenseTeam.isMyTeam == false )
					return;

				for( int i = 0; i < 3; i++ )
				{
					RunnerAI runner = gMgr.runnerAIMgr.GetRunner( E_PLAYER_POSITION.ePP_RUNNER_1B + i );
					if( runner == null )
						continue;
					// A runner counts only when he is out and holdBase is BaseType.Max. He must
					// also either be off a hit without being forced, or have been caught past his
					// starting base.
					if( runner.isOut && gMgr.gameInfo.holdBase == BaseType.Max )
					{
						if( (gMgr.gameInfo.isHit && false == runner.isForce) || runner.startBase < runner.currentBase )
							AddCount( 1 );
					}
				}
			}

			private void Deffence_OnStealCheck( bool isMatchEnd )
			{
				if( gMgr == null || gMgr.defenseTeam.isMyTeam == false )
					return;

				for( int i = 0; i < 3; i++ )
				{
					RunnerAI runner = gMgr.runnerAIMgr.GetRunner( E_PLAYER_POSITION.ePP_RUNNER_1B + i );
					if( runner == null )
						continue;
					if( runner.isOut )
					{
					}
				}
			}

			private void Deffence_OnRecord( bool isMatchEnd )
			{
				switch( type )
				{
					case TermType.GAMEPLAY_DEFENSE_QUALITYSTART:
						// Quality starts are judged only from the final game result at match end.
						if( false == isMatchEnd )
							break;

						GameResult result = GetGameResult();
						if( result != null )
						{
							// My team's record is the away record when its userID matches the
							// account ID, and the home record otherwise.
							TeamRecord myTeam = result.awayTeamRecord.userID == Singleton<UserInfo>.Inst.accountID ? result.awayTeamRecord : result.homeTeamRecord;
							for( int i = 0; i < myTeam.pitcherRecords.Count; ++i )
							{
								// Count becomes 1 if any of my pitchers has a QS record; it is
								// never reset to zero here.
								if( 0 < myTeam.pitcherRecords[i].GetRecord( PitcherRecord.Type.QS ) )
									SetCount( 1 );
							}
						}
						break;

					case TermType.GAMEPLAY_DEFENSE_PITCH_COMPLETE:
					case TermType.GAMEPLAY_DEFENSE_PITCH_SHUTOUT:
						if( false == isMatchEnd )
							break;

						GameResult calcValue = GetGameResult();
						if( calcValue != null )
						{
							// Reset first so that a game with relievers, or with a null record,
							// ends with count 0.
							SetCount( 0 );
							TeamRecord getPitched = calcValue.awayTeamRecord.userID == Singleton<UserInfo>.Inst.accountID ? calcValue.awayTeamRecord : calcValue.homeTeamRecord;
							// Only a single-pitcher game can count, and count then becomes that
							// pitcher's CG or SHO value.
							if( getPitched != null && getPitched.pitcherRecords.Count == 1 )
							{
								if( type == TermType.GAMEPLAY_DEFENSE_PITCH_COMPLETE )
									SetCount( getPitched.pitcherRecords[0].GetRecord( PitcherRecord.Type.CG ) );
								else if( type == TermType.GAMEPLAY_DEFENSE_PITCH_SHUTOUT )
									SetCount( getPitched.pitcherRecords[0].GetRecord( PitcherRecord.Type.SHO ) );
							}
						}
						break;
				}
			}

			private void Deffence_OnFinishBaseBalls( bool isMatchEnd )
			{
				if( false == isMatchEnd )
					return;

				GameResult result = GetGameResult();
				if( result != null )
				{
					// When my team is away, the opponent bats in the bottom half, so the walks
					// listed are the ones my pitchers gave up. Count is set to that total and
					// judged against maxCount as an upper limit.
					InningType inning = result.awayTeamRecord.userID == Singleton<UserInfo>.Inst.accountID ? InningType.Bottom : InningType.Top;
					List<GameSituationInfo> list = result.gameSituation.GetListByType( GameSituationType.BB, inning );
					SetCount( list.Count );
				}
			}

			private void Deffence_OnFinishPoint( bool isMatchEnd )
			{
				if( false == isMatchEnd )
					return;

				GameResult result = GetGameResult();
				if( result != null )
				{
					// When my team is away, count is the home score, otherwise the away score, so
					// count holds the runs my team allowed. For example, a limit of 2 with 3 runs
					// allowed gives eBreak.
					InningType inning = result.awayTeamRecord.userID == Singleton<UserInfo>.Inst.accountID ? InningType.Top : InningType.Bottom;
					int score = 0;
					switch( inning )
					{
						case InningType.Top: score = result.homeScore; break;
						case InningType.Bottom: score = result.awayScore; break;
					}

					SetCount( score );
				}
			}

			private void Deffense_OnResultPitcher( bool isMatchEnd )
			{
				if( false == isMatchEnd )
					return;

				GameResult result = GetGameResult();
				if( result != null )
				{
					InningType inning = result.awayTeamRecord.userID == Singleton<UserInfo>.Inst.accountID ? InningType.Top : InningType.Bottom;
					switch( type )
					{
						case TermType.GAMEPLAY_DEFENSE_WIN:
							// Count becomes 1 when the recorded winner is this account; otherwise
							// it keeps its earlier value.
							if( result.winUserID == Singleton<UserInfo>.Inst.accountID )
								SetCount( 1 );
							break;

						case TermType.GAMEPLAY_DEFENSE_HOLD:
							List<int> holdPitcherIDs = new List<int>();
							// Hold pitcher IDs are gathered only from my team's record, and count
							// becomes how many were gathered.
							if( result.awayTeamRecord.userID == Singleton<UserInfo>.Inst.accountID )
								result.awayTeamRecord.GatherHoldPitcherIDs( ref holdPitcherIDs );
							else
								result.homeTeamRecord.GatherHoldPitcherIDs( ref holdPitcherIDs );

							SetCount( holdPitcherIDs.Count );
							break;

						case TermType.GAMEPLAY_DEFENSE_SAVE:
							// A save needs both my team's win and a positive save pitcher ID in
							// the result.
							if( result.winUserID == Singleton<UserInfo>.Inst.accountID && 0 < result.savePitcherTID )
								SetCount( 1 );
							break;
					}
				}
			}

			#endregion

			/// <summary>
			/// Count changes only through these three helpers and the constructor. Rebuilding
			/// handlers clear and sum, event handlers add, and match-end handlers set.
			/// </summary>
			private void ClearCount()
			{
				count = 0;
			}
			/// <summary>
			/// Adds the value as given; callers pass record totals or 1.
			/// </summary>
			private void AddCount( int value )
			{
				count += value;
			}
			private void SetCount( int value )
			{
				count = value;
			}

			/// <summary>
			/// In any sub mode other than the two club modes, and when the season has no user match
			/// play, this returns null. The match-end handlers then leave count unchanged.
			/// </summary>
			private GameResult GetGameResult()
			{
				GameResult result = null;
				GameSubMode mode = GameData.matchSubMode;
				switch( mode )
				{
					case GameSubMode.MyClub_Versus:
						// Versus matches read the stored result directly, while season matches go
						// through the user's scheduled match play, which may itself be null.
						result = Singleton<MyClubManager>.Inst.versus.matchDataMgr.gameResult;
						break;

					case GameSubMode.MyClub_Season:
						LeagueSeason.MatchPlay playData = Singleton<MyClubManager>.Inst.season.scheduleMgr.GetUserMatchPlay();
						result = playData == null ? null : playData.matchResult;
						break;
				}

				return result;
			}
		}

		#endregion
	}
}
