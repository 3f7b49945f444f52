/*
 * Data model for championship rooms. RoomInfo holds a room's settings, table-driven options and
 * round timers, and derives its play state from the remaining round time. RoundMatch, Round and
 * Schedule store bracket matches grouped by round number, while User, UserList, Team, Record and
 * Preliminary describe participants. Lookups are linear scans that return the first hit or null,
 * and lists keep insertion order until a Sort method runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

namespace Championship
{
	public class RoomInfo
	{
		public RoomInfo()
		{
			// The constructor allocates managerInfo, roundStartTimes and preliminary so that Clear
			// and IsManager work on a fresh instance.
			managerInfo = new User();
			roundStartTimes = new Dictionary<int, DateTime>();
			preliminary = new Preliminary();
		}

		public int roomID { get; set; }
		public ChampMode champType { get; set; }
		public ChampState champState { get; set; }
		public ModeType modeType { get; set; }
		public int roundNo { get; set; }
		public int memberCount { get; set; }
		public bool isSecret { get; set; }
		public bool isLoadComplete { get; set; }
		public Dictionary<int,DateTime> roundStartTimes { get; set; }


		public RoomSetInfo roomSetInfo { get; private set; }
		public User managerInfo { get; private set; }
		public ChampionshipInningOptionData inningData { get; private set; }
		public ChampionshipEntryOptionData entryData { get; private set; }
		public ChampionshipCostOptionData costData { get; private set; }
		public Preliminary preliminary { get; private set; }

		public string roomName { get { return (roomSetInfo == null) ? null : roomSetInfo.roomName; } }
		public Int32 password { get { return (roomSetInfo == null) ? 0 : roomSetInfo.password; } }
		/// <summary>
		/// Option-derived values fall back to -1 (inning, member limits, versus kind) or to 0 (fee,
		/// total rounds) when the matching table row is missing.
		/// </summary>
		public Int32 inning { get { return (inningData == null) ? -1 : inningData.inning; } }
		public Int32 minMemberCount { get { return (entryData == null) ? -1 : entryData.entryMin; } }
		public Int32 maxMemberCount { get { return (entryData == null) ? -1 : entryData.entryMax;} }
		public Match.PlayType versusKind { get { return (Match.PlayType)((inningData == null) ? -1 : inningData.versusKind); } }
		public MoneyType joinFeeType { get { return (MoneyType)((costData == null) ? 10 : costData.guestCostType); } }
		public Int32 joinFee { get { return (costData == null) ? 0 : costData.guestCost; } }
		/// <summary>
		/// Both the Final and the Preliminary state count as playing, and
		/// EventModeChampionshipMode.isPlaying and UpdatePlayState rely on this.
		/// </summary>
		public bool isPlaying { get { return (champState == ChampState.Final || champState == ChampState.Preliminary); } }
		public bool isEnd { get { return (champState == ChampState.Reward); } }
		public Int32 totalRound { get { return entryData == null ? 0 : entryData.maxRound; } }
		/// <summary>
		/// Number of teams still in contention at roundNo, computed by Utility.GetRoundof from the
		/// entry option's maxRound.
		/// </summary>
		public Int32 roundOf { get { return Utility.GetRoundof(roundNo, totalRound); } }

		/// <summary>
		/// Writing starts the round timer for that many seconds; reading returns the timer's
		/// remaining whole seconds.
		/// </summary>
		public Int32 roundRemainSec
		{
			get { return (int)_roundTimer.totalSeconds; }
			set { _roundTimer.Active(value); }
		}
		public ExpireTimer roundTimer { get { return _roundTimer; } }
		public Int32 joinBlockSec
		{
			get { return (int)_joinBlockTimer.totalSeconds; }
			set { _joinBlockTimer.Active(value); }
		}
		public ExpireTimer joinBlockTimer { get { return _joinBlockTimer; } }

		/// <summary>
		/// Looks up the inning, entry and cost option rows by the TIDs in the settings. Passing
		/// null clears roomSetInfo but keeps the option data looked up earlier.
		/// </summary>
		public void ApplyRoomInfo( RoomSetInfo setInfo )
		{
			roomSetInfo = setInfo;
			if (roomSetInfo != null)
			{
				inningData = ChampionshipInningOptionTBL.GetData(roomSetInfo.inningOptionTID);
				entryData = ChampionshipEntryOptionTBL.GetData(roomSetInfo.entryOptionTID);
				costData = ChampionshipCostOptionTBL.GetData(roomSetInfo.costOptionTID);
			}
		}
		/// <summary>
		/// Resets identity, state and option data, and empties managerInfo and roundStartTimes in
		/// place instead of replacing them.
		/// </summary>
		public void Clear()
		{
			roomSetInfo = null;

			roomID = 0;
			champType = ChampMode.None;
			champState = ChampState.None;
			memberCount = 0;
			isSecret = false;
			isLoadComplete = false;

			inningData = null;
			entryData = null;
			costData = null;

			if (managerInfo != null)
			{
				managerInfo.Reset();
			}
			if (roundStartTimes != null)
			{
				roundStartTimes.Clear();
			}
		}
		public bool IsManager( int accountID )
		{
			if (managerInfo == null)
				return false;
			return (managerInfo.accountID == accountID);
		}
		/// <summary>
		/// A TID of 0 is ignored and returns false; any other TID replaces entryData and returns
		/// true, even when the table lookup finds nothing.
		/// </summary>
		public bool EntryOptionDownGrade( int entryTID )
		{
			if (entryTID == 0)
				return false;
			entryData = ChampionshipEntryOptionTBL.GetData(entryTID);
			return true;
		}
		/// <summary>
		/// Splits the remaining round time into phases, converting inning option minutes to
		/// seconds. With intervalTime 30, singlePlayTime 10 and shutdownTime 20, shutdownLimit is
		/// 1200 and intervalStart is 600: 1500 seconds left gives ReadyPlay, 900 gives SinglePlay
		/// and 300 gives BlockPlay. Without inning data both limits are 0, so any non-negative
		/// remaining time gives ReadyPlay.
		/// </summary>
		public PlayState GetCurrentPlayState()
		{
			int shutdownLimit  = (inningData == null) ? 0 : (( inningData.intervalTime - inningData.singlePlayTime ) * 60 );
			int intervalStart  = (inningData == null) ? 0 : (( inningData.intervalTime - inningData.shutdownTime   ) * 60 );

			if( shutdownLimit <= roundRemainSec )
				return PlayState.ReadyPlay;
			else if( intervalStart <= roundRemainSec && roundRemainSec < shutdownLimit )
				return PlayState.SinglePlay;
			else
				return PlayState.BlockPlay;
		}
		/// <summary>
		/// Decides whether this room belongs in a list filtered by state and ownership, and the
		/// state must match first. Because &amp;&amp; binds tighter than ||, the result is true for
		/// the official mode's current room when isMyChamp is set. When isMyChamp is clear, it is
		/// true for any other room whose partcipated flag agrees with whether the official mode has
		/// a current room. For example, with no current room, partcipated false and isMyChamp
		/// false, every room in the given state passes.
		/// </summary>
		public bool CheckRoomState( bool partcipated, bool isMyChamp, ChampState champState)
		{
			OfficialMode officialMode = Singleton<ChampionshipManager>.Inst.officialMode;

			if (this.champState != champState)
				return false;

			if (isMyChamp && this == officialMode.roomInfo ||
				(!isMyChamp && this != officialMode.roomInfo &&
					((partcipated && officialMode.roomInfo != null) ||
					(!partcipated && null == officialMode.roomInfo))
				))
				return true;

			return false;
		}

		

		/// <summary>
		/// Both timers are created with the instance, so the remaining-seconds properties can be
		/// read before any value is set.
		/// </summary>
		private ExpireTimer	_roundTimer	= new ExpireTimer();
		private ExpireTimer	_joinBlockTimer	= new ExpireTimer();
	}

	public class DrawRecord
	{
		public DrawRecord()
		{
			
		}
	}

		
	public class RoundMatch
	{
		public RoundMatch()
		{}
		public Int32 roundNo { get; set; }
		public Int32 matchNo { get; set; }
		public MatchState matchState { get; set; }
		public PlayState playState { get; set; }
		public Int32 topSeedNo { get; set; }
		public Int32 botSeedNo { get; set; }
		public Int32 topScore { get; set; }
		public Int32 botScore { get; set; }
		public Int32 winSeedNo { get; set; }
		public DrawRecType drawType { get; set; }
		public Int32 topRecord { get; set; }
		public Int32 botRecord { get; set; }
		public bool isUserMatch { get; set; }

		public bool isMatchEnd { get { return (matchState == MatchState.End); } }
		/// <summary>
		/// Returns 0 when no winner is set (winSeedNo 0 or less); otherwise it returns whichever
		/// seed did not win, so top 3, bottom 6 and winner 6 give 3.
		/// </summary>
		public Int32 loseSeedNo { get { return 0 >= winSeedNo ? 0 : (winSeedNo != topSeedNo) ? topSeedNo : botSeedNo; } }

		/// <summary>
		/// Leaves playState, isUserMatch and the draw fields untouched.
		/// </summary>
		public void Reset()
		{
			roundNo = 0;
			matchNo = 0;
			matchState = MatchState.Wait;
			topSeedNo = 0;
			botSeedNo = 0;
			topScore = 0;
			botScore = 0;
			winSeedNo = 0;
		}
		/// <summary>
		/// Despite the name, the argument is the source and this instance is overwritten. The draw
		/// type and records are not copied, and a null argument changes nothing.
		/// </summary>
		public void CopyTo( RoundMatch roundMatch )
		{
			if (roundMatch == null)
				return;

			this.roundNo = roundMatch.roundNo;
			this.matchNo = roundMatch.matchNo;
			this.matchState = roundMatch.matchState;
			this.playState = roundMatch.playState;
			this.topSeedNo = roundMatch.topSeedNo;
			this.botSeedNo = roundMatch.botSeedNo;
			this.topScore = roundMatch.topScore;
			this.botScore = roundMatch.botScore;
			this.isUserMatch = roundMatch.isUserMatch;

			this.winSeedNo = roundMatch.winSeedNo;
		}
		/// <summary>
		/// Recording a result is what marks the match ended, so isMatchEnd becomes true.
		/// </summary>
		public void ApplyResult( Int32 winSeedNo, Int32 topScore, Int32 botScore )
		{
			this.winSeedNo = winSeedNo;
			this.topScore = topScore;
			this.botScore = botScore;
			this.matchState = MatchState.End;
		}
		/// <summary>
		/// Stores the draw data without changing matchState.
		/// </summary>
		public void ApplyDraw( DrawRecType drawType, Int32 topRecord, Int32 botRecord )
		{
			this.drawType = drawType;
			this.topRecord = topRecord;
			this.botRecord = botRecord;
		}
		public void Update( PlayState playState )
		{
			this.playState = playState;
		}	
	}

	public class Round
	{
		List<RoundMatch> matches;

		public Round(int roundNo)
		{
			this.roundNo = roundNo;
			matches = new List<RoundMatch>();
		}

		public Int32 roundNo { get; private set; }
		public Int32 Count { get { return (matches == null) ? 0 : matches.Count; } }
		public RoundMatch this[int i] { get { return Get(i); } }

		/// <summary>
		/// Returns the added match, or null for a null match; the same match can be added more than
		/// once.
		/// </summary>
		public RoundMatch Add(RoundMatch match)
		{
			if (match == null)
				return null;

			if (matches == null)
			{
				matches = new List<RoundMatch>();
			}

			if (matches != null)
			{
				matches.Add(match);

				return match;
			}

			return null;
		}
		/// <summary>
		/// Linear scan that returns the first match with that number, or null.
		/// </summary>
		public RoundMatch Find(Int32 matchNo)
		{
			foreach (RoundMatch team in matches)
			{
				if (team.matchNo == matchNo)
					return team;
			}

			return null;
		}
		/// <summary>
		/// Returns the first match that has the seed on either side, or null.
		/// </summary>
		public RoundMatch FindUserMatch(Int32 userSeedNo)
		{
			foreach (RoundMatch team in matches)
			{
				if (team.topSeedNo == userSeedNo || team.botSeedNo == userSeedNo)
					return team;
			}

			return null;
		}
		/// <summary>
		/// An index at or past Count yields null instead of throwing.
		/// </summary>
		public RoundMatch Get(int index)
		{
			if (Count <= index)
				return null;

			return matches[index];
		}
		public void Clear()
		{
			if (matches != null)
			{
				matches.Clear();
			}
		}
		public void Update( PlayState playState )
		{
			foreach( RoundMatch match in matches )
			{
				match.Update(playState);
			}
		}
		public void SortByMatchNo()
		{
			matches.Sort(SortByMatchNo);
		}
		private Int32 SortByMatchNo( RoundMatch lval, RoundMatch rval )
		{
			if (lval.matchNo < rval.matchNo)
				return -1;
			else if (lval.matchNo > rval.matchNo)
				return 1;
			else
				return 0;
		}

		public void SortByUserMatch()
		{
			matches.Sort(SortByUserMatch);
		}
		/// <summary>
		/// Puts the user's own matches first, then orders by matchNo, so matches 1, 2 (user's) and
		/// 3 sort as 2, 1, 3.
		/// </summary>
		private Int32 SortByUserMatch( RoundMatch lval, RoundMatch rval )
		{
			if (lval.isUserMatch != rval.isUserMatch)
				return lval.isUserMatch ? -1 : 1;

			if (lval.matchNo < rval.matchNo)
				return -1;
			else if (lval.matchNo > rval.matchNo)
				return 1;
			else
				return 0;
		}
	}

	// [ 스케쥴 ]
	public class Schedule
	{
		public Schedule()
		{

		}
		/// <summary>
		/// Rounds stay in insertion order until Sort runs, so Get(0) is the first round added,
		/// which is not necessarily round 1.
		/// </summary>
		List<Round> rounds = new List<Round>();
		public Int32 Count { get { return (rounds == null) ? 0 : rounds.Count; } }

		public void Add(Round round)
		{
			rounds.Add(round);
		}
		public Round Get(int index)
		{
			if (index < 0 || rounds.Count <= index) 
				return null;
			return rounds[index];
		}
		public Round Find(Int32 roundNo)
		{
			for (int i = 0; i < rounds.Count; ++i)
			{
				if (rounds[i].roundNo == roundNo)
					return rounds[i];
			}
			return null;
		}
		/// <summary>
		/// Empties each round before dropping the round list itself, so Round objects still held
		/// elsewhere are emptied as well.
		/// </summary>
		public void Clear()
		{
			if (rounds != null)
			{
				foreach (Round round in rounds)
					round.Clear();

				rounds.Clear();
			}
		}
		public RoundMatch FindMatch(Int32 roundNo, Int32 matchNo)
		{
			Round round = Find(roundNo);
			return (round != null) ? round.Find(matchNo) : null;
		}
		public RoundMatch FindUserMatch(Int32 userSeedNo, Int32 roundNo)
		{
			Round round = Find(roundNo);
			return (round == null) ? null : round.FindUserMatch(userSeedNo);
		}
		public void Update(PlayState playState)
		{
			foreach (Round round in rounds)
				round.Update(playState);
		}
		/// <summary>
		/// Sorts the matches inside each round by matchNo, then sorts the rounds themselves by
		/// roundNo.
		/// </summary>
		public void Sort()
		{
			foreach (Round round in rounds)
				round.SortByMatchNo();
			rounds.Sort(SortByRoundNo);
		}
		private Int32 SortByRoundNo( Round lval, Round rval )
		{
			if (lval.roundNo < rval.roundNo)
				return -1;
			else if (lval.roundNo > rval.roundNo)
				return 1;
			else
				return 0;
		}
	}


	// [ 토너먼트 스케쥴러 ]
	public class Tournament : IScheduler
	{
		public Tournament()
		{
			
		}
		public void MakeSchedule()
		{
		}
		public void NextRound()
		{

		}
	}

	// [ 리그 스케쥴러 ]
	public class League
	{
		public League()
		{
			
		}
	}

	// [ 유저 ]
	public class User
	{
		public User() { }
		public Int32 accountID { get; set; }
		public Int32 accountDivision { get; set; }
		public String accountName { get; set; }
		public Int32 emblemTID { get; set; }
		public Int32 skinTID { get; set; }
		public Int64 accountExp { get; set; }
		public Int32 seedNo { get; set; }
		public Int32 roundNo { get; set; }
		public bool isViewer { get; set; }
		public Int32 connectState { get; set; }
		public Int32 loginSec { get; set; }
		public DateTime joinTime { get; set; }
		public Record preliminaryRecord { get; set; }
		public bool isReady { get; set; }

		public int accountLV { get { return UserLevelTBL.GetLevel(accountExp); } }
		/// <summary>
		/// Write-only: converts an OLE Automation date number into joinTime.
		/// </summary>
		public double joinDate { set { this.joinTime = DateTime.FromOADate(value); } }
		/// <summary>
		/// True when this entry's account ID matches the logged-in account held by the UserInfo
		/// singleton.
		/// </summary>
		public bool isUser { get { return accountID == Singleton<UserInfo>.Inst.accountID; } }

		/// <summary>
		/// Leaves seedNo, roundNo, the join data and the records as they were.
		/// </summary>
		public virtual void Reset()
		{
			accountID = 0;
			accountDivision = 0;
			accountName = null;
			emblemTID = 0;
			skinTID = 0;
			accountExp = 0;
			isViewer = false;
		}
	}
	public class Reward
	{
		public Int32 itemTID;
		public Int64 itemCount;

		public Reward() { }
	}
	public class Team
	{
		public Team() { }

		/// <summary>
		/// The team ID and group ID are set only together, through the two setters below, and each
		/// setter derives the other ID.
		/// </summary>
		public int teamGroupTID { get; private set; }
		public int teamTID { get; private set; }
		public Roster teamRoster { get; set; }

		public void Reset()
		{
			this.teamGroupTID = 0;
			this.teamTID = 0;
			this.teamRoster = null;
		}
		public void SetTeamGroupTID(int teamGroupTID)
		{
			this.teamGroupTID = teamGroupTID;
			this.teamTID = Manage.Utility.GetTeamTIDFromTeamGroupTID(teamGroupTID);
		}
		public void SetTeamTID(int teamTID)
		{
			this.teamGroupTID = Manage.Utility.GetTeamGroupTIDFromTeamTID(teamTID);
			this.teamTID = teamTID;
		}
	}
	public class Record
	{
		public Record(Int32 winCount, Int32 drawCount, Int32 loseCount)
		{
			this.winCount = winCount;
			this.drawCount = drawCount;
			this.loseCount = loseCount;
		}

		public Int32 winCount { get; private set; }
		public Int32 drawCount { get; private set; }
		public Int32 loseCount { get; private set; }
		public Int32 point { get; private set; }
	}

	public class UserList
	{
		private List<User>	users;

		public UserList(int capacity = 0)
		{
			users = new List<User>(capacity);
		}
		public User this[int i] { get { return Get(i); } }
		public Int32 Count {  get { return (users == null) ? 0 : users.Count; } }
		/// <summary>
		/// After Destroy the list is null, and the lookup, add and remove methods then return null
		/// or do nothing.
		/// </summary>
		public bool isValid { get { return users != null; } }

		public void Destroy()
		{
			Clear();
			users = null;
		}
		public void Clear()
		{
			if (!isValid)
				return;


			users.Clear();
		}
		public void Add(User user)
		{
			if (!isValid || user == null)
				return;

			users.Add(user);
		}
		public User Get(int index)
		{
			if (!isValid)
				return null;

			return (index >= Count) ? null : users[index];
		}
		public User GetUser()
		{
			if (!isValid)
				return null;

			foreach (User user in users)
			{
				if (user.isUser)
					return user;
			}
			return null;
		}

		public User Find(Int32 accountID)
		{
			if (!isValid)
				return null;

			foreach (User user in users)
			{
				if (accountID == user.accountID)
					return user;
			}
			return null;
		}
		public User FindBySeedNo(Int32 seedNo)
		{
			if (!isValid)
				return null;

			foreach (User user in users)
			{
				if (seedNo == user.seedNo)
					return user;
			}
			return null;
		}

		/// <summary>
		/// Removes only the first entry with that account ID. The break right after Remove is
		/// needed because continuing a foreach over a modified List throws
		/// InvalidOperationException.
		/// </summary>
		public User Remove(Int32 accountID)
		{
			if (!isValid)
				return null;

			User ret = null;

			foreach (User user in users)
			{
				if (accountID == user.accountID)
				{
					ret = user;
					users.Remove(user);
					break;
				}
			}
			return ret;
		}
		/// <summary>
		/// Get does the bounds check, so an index at or past Count returns null without removing
		/// anything.
		/// </summary>
		public User RemoveAt(Int32 index)
		{
			if (!isValid)
				return null;

			User user = Get(index);
			if (user != null)
			{
				users.RemoveAt(index);
			}
			return user;
		}

		public void Sort()
		{
			users.Sort(SortingByJoinTime);
		}

		/// <summary>
		/// Orders by earliest join time first, comparing OLE Automation date values.
		/// </summary>
		private Int32 SortingByJoinTime(User lval, User rval)
		{
			if (lval.joinTime.ToOADate() < rval.joinTime.ToOADate())
				return -1;
			else if (lval.joinTime.ToOADate() > rval.joinTime.ToOADate())
				return 1;
			return 0;
		}
	}
	public class Preliminary
	{
		
		public Int32 preliminaryPoint { get; private set; }
		public Int32 playCount { get; private set; }
		public Int32 playCountMax { get; private set; }
		public UserList memberList { get; private set; }
		/// <summary>
		/// Starts at zero wins, draws and losses.
		/// </summary>
		public Record champRecord = new Record(0,0,0);
	}
}
