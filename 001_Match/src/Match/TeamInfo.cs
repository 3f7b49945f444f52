/*
 * Holds one side's roster and settings for a match and answers lineup queries by scanning players
 * for a matching pitcherIndex or batterIndex. Lineup slots are fixed at 15 batters and 11
 * pitchers. Slot arrays built from players keep nulls for empty slots, and averages over those
 * slots produce the overall ratings. players must be assigned before any lookup, since every query
 * iterates it.
 */
using UnityEngine;

namespace Match
{
    public class TeamInfo
    {
        public TeamInfo()
        {

        }

        public bool myTeam { get; set; }
        public int userCode { get; set; }
        public int userEmblemTID { get; set; }

        public FieldType fieldType { get; set; }
        public string teamName { get; set; }
        public int teamTID { get; set; }
        public int teamGroupTID { get; set; }
        public PlayerBase[] players { get; set; }

        public int batterCount { get { return 15; } }
        public int pitcherCount { get { return 11; } }

        public int starter { get; set; }

        public int teamUniformTID { get; set; }
        public int awayUniformTID { get; set; }
        public int homeUniformTID { get; set; }
        /// <summary>
        /// Picks the away or home uniform from fieldType, so fieldType must be set for the right
        /// uniform to come back.
        /// </summary>
        public int uniformTID { get { return fieldType == FieldType.Away ? awayUniformTID : homeUniformTID; } }

        public int countryCode { get; set; }

        public PlayerBase startPitcher
        {
            // starter is a pitcher slot index, not a card id: the start pitcher is whoever holds
            // that pitcherIndex, or null if no one does.
            get { return GetLineupPitcher(starter); }
        }

        /// <summary>
        /// 0 stands for no start pitcher.
        /// </summary>
        public int startPitcherUID { get { return startPitcher == null ? 0 : startPitcher.cardUID; } }

        public bool isUserTeam
        {
            get
            {
                return myTeam;
            }
        }

        /// <summary>
        /// Returns the first player in players order holding the slot, or null if none does.
        /// </summary>
        public PlayerBase GetLineupPitcher(int index)
        {
            for (int i = 0; i < players.Length; i++)
            {
                if (players[i] != null && players[i].pitcherIndex == index)
                {
                    return players[i];
                }
            }

            return null;
        }

        public PlayerBase GetLineupBatter(int index)
        {
            for (int i = 0; i < players.Length; i++)
            {
                if (players[i] != null && players[i].batterIndex == index)
                {
                    return players[i];
                }
            }

            return null;
        }

        public PlayerBase[] GetLineupPitchers()
        {
            PlayerBase[] pitchers = new PlayerBase[pitcherCount];
            foreach (PlayerBase player in players)
            {
                if (player == null)
                    continue;

                // Indexes outside 0..10, such as a negative value, are left out. If two players
                // share a slot, the later one in players wins.
                if (0 <= player.pitcherIndex && player.pitcherIndex < pitcherCount)
                {
                    pitchers[player.pitcherIndex] = player;
                }
            }

            return pitchers;
        }
        
        public PlayerBase[] GetLineupBatters()
        {
            PlayerBase[] hitters = new PlayerBase[batterCount];
            foreach (PlayerBase player in players)
            {
                if (player == null)
                    continue;

                if (0 <= player.batterIndex && player.batterIndex < batterCount)
                {
                    hitters[player.batterIndex] = player;
                }
            }

            return hitters;
        }

        public PlayerBase FindPlayer(int cardTID)
        {
            for (int i = 0; i < players.Length; i++)
            {
                if (players[i] != null && players[i].cardTID == cardTID)
                {
                    return players[i];
                }
            }

            return null;
        }

        /// <param name="bPitcher">True  : Pitcher Total Overall</param>
        public int GetLineupTotalOverall(bool bPitcher)
        {
            // Passing false averages the batters; passing true averages the pitchers.
            PlayerBase[] group = bPitcher == false ? GetLineupBatters() : GetLineupPitchers();
            int playerCount = 0;
            int totalOverall = 0;

            if (0 < group.Length)
            {
                foreach (var hitter in group)
                {
                    if (hitter != null)
                    {
                        totalOverall += hitter.overall;
                        playerCount++;
                    }
                }

                if (playerCount == 0)
                    return 0;

                // Floors the average of the filled slots: overalls 80 and 81 give 161 / 2 = 80.5,
                // floored to 80. With no filled slots the result is 0.
                return Mathf.FloorToInt((float)totalOverall / playerCount);
            }

            return 0;
        }

        public int GetLineupTotalOverall()
        {
            int pitcher = GetLineupTotalOverall(true);
            int batter = GetLineupTotalOverall(false);

            // Integer division of the two averages, so 75 and 80 give 77. A side with no players
            // counts as 0 and halves the other, so 0 and 80 give 40.
            return (pitcher + batter) / 2;
        }
    }
}
