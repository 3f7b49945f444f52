/*
 * Holds the state shared by the championship modes: room, search, team, user lists, schedule and
 * match data manager. Initialize allocates these objects and must run before roomID or the other
 * room-derived properties are read, because those read roomInfo directly. Clear empties the
 * contents but keeps the objects. Destroy drops most references but keeps roomInfo and matchMgr,
 * and Clear null-checks each reference so it can still run after Destroy.
 */
using UnityEngine;
using System;

namespace Championship
{
	public class EventModeChampionshipMode
	{
		public EventModeChampionshipMode()
		{

		}
		public UInt32 matchID		{ get; set; }
		public bool isJoinRoom		{ get; set; }
		public Int32 joinPassword	{ get; set; }
		public RoundMatch currMatch	{ get; set; }
		public PlayState playState	{ get; protected set; }

		public RoomSearchInfo roomSearchInfo{ get; private set; }
		public RoomInfo roomInfo			{ get; protected set; }
		public User userInfo				{ get; protected set; }
		public Team teamInfo				{ get; private set; }
		public Reward rewardInfo			{ get; private set; }
		public RoomList roomList			{ get; protected set; }
		public UserList memberList			{ get; private set; }
		public UserList viewerList			{ get; private set; }
		public Schedule schedule			{ get; private set; }
		public Match.DataManager matchMgr		{ get; protected set; }

		public int roomID
		{
			get { return roomInfo.roomID; }
			set { roomInfo.roomID = value; }
		}
		/// <summary>
		/// A joined room counts the local member list; otherwise the room's reported member count
		/// is used.
		/// </summary>
		public Int32 curMemberCount	{ get { return isJoinRoom ? memberList.Count : roomInfo.memberCount; } }
		public Int32 maxMemberCount	{ get { return roomInfo.maxMemberCount; } }
		public Int32 curRoundNo { get { return roomInfo.roundNo; } }
		public Int32 curRoundOf { get { return roomInfo.roundOf; } }
		public bool isPlaying { get { return roomInfo.isPlaying; } }
		public bool isEnd { get { return roomInfo.isEnd; } }
		/// <summary>
		/// Current member count times the room's guest cost, or 0 without cost data; for example, 8
		/// members at a cost of 100 give 800.
		/// </summary>
		public long totalGold { get { return curMemberCount * (roomInfo.costData == null ? 0 : roomInfo.costData.guestCost); } }

		public virtual void Initialize()
		{
			userInfo		= null;
			teamInfo		= new Team();
			roomSearchInfo	= new RoomSearchInfo();
			roomInfo		= new RoomInfo();
			roomList		= new RoomList();
			memberList		= new UserList();
			viewerList		= new UserList();
			schedule		= new Schedule();
		}
		public virtual void Destroy()
		{
			roomSearchInfo	= null;
			userInfo		= null;
			teamInfo		= null;
			roomList		= null;
			memberList		= null;
			viewerList		= null;
			schedule		= null;
		}
		public virtual void Clear()
		{
			if (teamInfo != null)		teamInfo.Reset();
			if (roomList != null)		roomList.Clear();
			if (memberList != null)		memberList.Clear();
			if (viewerList != null)		viewerList.Clear();
			if (schedule != null)		schedule.Clear();
		}
	}
}
