/*
 * Plain data holders for loading a match. Team load data carries a list of player records, and
 * BuildPlayer turns each record into a PlayerBase through PlayerFactory, copying stamina, lineup
 * slots, condition, training count and per-key added stats. IUtility keeps one static GameManager
 * for its subclasses. xTeamRecentRecord provides a date comparer for sorting past results.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Match
{
	public class IUtility
	{
		/// <summary>
		/// gameMgr is static, so SetGameManager sets it for every instance and subclass at once; it
		/// stays null until that call.
		/// </summary>
		protected static GameManager gameMgr;
		public IUtility() { }
		public static void SetGameManager(GameManager gm) { gameMgr = gm; }
	}

	public class xPlayerStat
	{
		public int key = -1;
		public int[] addStats = null;
	}
	
	public class xPlayerData
	{
		/// <summary>
		/// Length of each addStats array, and the number of PlayerDetailStat values BuildPlayer
		/// copies (indices 0 to 20).
		/// </summary>
		const int STAT_COUNT = 21;

		public int uniqueID = 0;
		public int cardTID = 0;
		public int batter_pos = -1;
		public int batter_idx = -1;
		public int pitcher_pos = -1;
		public int pitcher_idx = -1;
		public int useStamina = 0;
		public int fatigue = 0;
		public int condition = 0;
		public int batter_order = 0;
		public int pitcher_order = 0;
		public int exp = 0;
        /// <summary>
        /// -1 means no training count; BuildPlayer only touches club info when this is 0 or more.
        /// </summary>
        public int trainingCount = -1;
        public Dictionary<int, int[]> addStats = new Dictionary<int, int[]>();

        public xPlayerData() {}

		int GetPlayerLineup(int idx)
		{
			// Slots outside 0 to 254 become -1; for example 255 yields -1 and 8 yields 8.
			if(idx < 0 || 255 <= idx)
				return -1;
			return idx;
		}

        public void SetAddStat(int key, int type, int value)
        {
            if(!addStats.ContainsKey(key))
                addStats.Add(key, new int[STAT_COUNT]);
            
            // An unknown key's array is created zero-filled even when type is out of range. The
            // value is cast to byte first, so 300 stores 44 and -1 stores 255.
            if(0 <= type && type < STAT_COUNT)
                addStats[key][type] = (byte)value;
        }

        public void AddAddStat(int key, int type, int value)
        {
            if(!addStats.ContainsKey(key))
                addStats.Add(key, new int[STAT_COUNT]);

            // Only the low byte of value is added, so adding 260 raises the stat by 4.
            if(0 <= type && type < STAT_COUNT)
                addStats[key][type] += (byte)value;
        }

		public PlayerBase BuildPlayer()
		{
			PlayerBase player = PlayerFactory.BuildNewCard(cardTID);
			if(null == player)
			{
				Debug.LogErrorFormat("[BUILD] game loader : player({0}) build failed!", cardTID);
				return null;
			}

			player.useStamina  = useStamina;
			player.fatigue     = fatigue;
			player.pitcherPosition = PlayerDefinePositionIdTBL.ParsePosition(pitcher_pos);
			player.pitcherIndex    = GetPlayerLineup(pitcher_idx);
			player.batterPosition  = PlayerDefinePositionIdTBL.ParsePosition(batter_pos);
			player.batterIndex     = GetPlayerLineup(batter_idx);
			player.SetCondition((ConditionState)condition);
			// A uniqueID of 0 or less leaves the card's own cardUID in place.
			if(0 < uniqueID)
				player.cardUID = uniqueID;

            if(0 <= trainingCount)
            {
                // MyClubInfoInit runs before myClubInfo.training is written.
                player.MyClubInfoInit();
                player.myClubInfo.training.SetCount(trainingCount);
            }

            if(null != addStats)
            {
                foreach (var keyPair in addStats)
                {
                    // Each key gets a status entry, then all 21 stats are copied in order as
                    // PlayerDetailStat 0 to 20.
                    player.playerStatus.Add(keyPair.Key, true);
                    for(int i = 0 ; i < STAT_COUNT ; ++i)
                        player.playerStatus[keyPair.Key].Set((PlayerDetailStat)i, keyPair.Value[i]);
                }
            }

            return player;
		}
	}

	public class xTeamLoadData
	{
		public int userID = 0;
		public int emblemTID = 0;
		public int teamTID = 0;
        public string teamName = null;
		public bool isUserTeam = false;   
		public int countryCode = 0;
		public int teamUniformTID = 0;
		public int awayUniformTID = 0;
		public int homeUniformTID = 0;
		public int starter = 0;
        public List<xPlayerData> players = null;
	}

    public class xTeamRecentRecord
    {
        public int awayTeamTID;
        public int homeTeamTID;
        public int awayScore;
        public int homeScore;
        public int state;
        public double date;

        public xTeamRecentRecord()
        {
            this.awayTeamTID = 0;
            this.homeTeamTID = 0;
            this.awayScore = 0;
            this.homeScore = 0;
            this.state = 0;
            this.date = 0;
        }

        /// <summary>
        /// Sorts newest first: with left date 5 and right date 3 it returns -1, so left comes
        /// first. A null on either side also returns -1.
        /// </summary>
        public static int CompareByDate(xTeamRecentRecord left, xTeamRecentRecord right)
        {
            if(left == null || right == null)
                return -1;
            else if(left.date < right.date)
                return 1;
            else if(left.date > right.date)
                return -1;
            else
                return 0;
        }
    }
}
