/*
 * Custom-room championship mode. Initialize builds the shared state through the base class first,
 * then adds a custom event-match data manager. The join and room methods record the room, the
 * password and the joined players or viewers. AddMatch groups incoming matches into rounds of the
 * shared schedule. UpdatePlayState passes the room's current play state to every match.
 */
using UnityEngine;
using System;
using XmlData;

namespace Championship
{
	public class CustomMode : EventModeChampionshipMode
	{
		public CustomMode()
		{

		}


		public override void Initialize()
		{
			base.Initialize();

			matchMgr = new Match.DataManager(Match.GameMode.EventMatch,
				Match.GameSubMode.EventMatch_Custom);
			matchMgr.Initialize();
		}
		public override void Destroy()
		{
			base.Destroy();
		}
		public override void Clear()
		{
			base.Clear();
		}
		public void Reset()
		{
			matchID	= 0;
			// Clearing this makes curMemberCount use the room's reported count instead of the
			// local member list.
			isJoinRoom	= false;
			this.Clear();
		}

		public void EnterRoom( int roomID, int password )
		{
			this.roomID = roomID;
			this.joinPassword = password;
		}
		public bool JoinRoom( int roomID )
		{
			this.roomID = roomID;
			// Only a positive ID counts as joined; 0 or a negative ID leaves isJoinRoom false.
			isJoinRoom = (0 < roomID);

			return isJoinRoom;
		}
		public void ApplyTeam( int teamGroupTID, Roster roster )
		{
			teamInfo.SetTeamGroupTID(teamGroupTID);
			teamInfo.teamRoster = roster;
		}

		public void JoinPlayer( User newUser )
		{
			if (newUser == null)
				return;

			newUser.isViewer = false;
			memberList.Add(newUser);

			// Whichever joining entry belongs to the logged-in account becomes userInfo, whether
			// it joins as a player or a viewer.
			if (newUser.isUser)
				userInfo = newUser;
		}
		public void JoinViewer( User newUser )
		{
			if (newUser == null)
				return;

			newUser.isViewer = true;
			viewerList.Add(newUser);

			if (newUser.isUser)
				userInfo = newUser;
		}
		public void MovePlayer( Int32 accountID )
		{
		}

		public void AddMatch( RoundMatch newMatch )
		{
			if (newMatch == null)
				return;

			// A round is created when its first match arrives and is appended unsorted, so matches
			// for rounds 2, 1, 2 leave the rounds ordered 2, 1 until Schedule.Sort runs.
			Round round = schedule.Find(newMatch.roundNo);
			if (round == null)
			{
				round = new Round(newMatch.roundNo);
				schedule.Add(round);
			}
			round.Add(newMatch);
		}
		public bool UpdatePlayState()
		{
			if (isPlaying == false)
				return false;

			PlayState newState = roomInfo.GetCurrentPlayState();
			if (playState != newState)
			{
				playState = newState;
				schedule.Update(newState);
				return true;
			}

			return false;
		}
		public void Start()
		{

		}
		public void RoundResult()
		{

		}
		public void NextRound()
		{

		}
		public void Result()
		{

		}
	}
}
