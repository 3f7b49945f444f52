/*
 * Holds one all-star pick and the squad that collects them. A squad accepts a pick only when it
 * has a lineup of 0 or more, a position other than Max and a positive card id, and the squad is
 * complete at 25 players. Sorting places the batters by lineup ahead of the pitchers by lineup.
 */
using System;
using System.Collections.Generic;
using Manage;

namespace LeagueSeason
{
    public class AllStarPlayer
    {
        public int cardUID;
        public int cardTID;
        public int playerTID;
        public int teamTID;
        public PlayerPosition position = PlayerPosition.Max;
        public int lineup = -1;

        /// <summary>
        /// The argument names differ from the fields: pID goes to cardTID, pNO to playerTID and
        /// index to lineup.
        /// </summary>
        public AllStarPlayer(int uID, int pID, int pNO, int tID, PlayerPosition pos, int index)
        {
            cardUID = uID;
            cardTID = pID;
            playerTID = pNO;
            teamTID = tID;
            position = pos;
            lineup = index;
        }

        public bool IsValid()
        {
            if (0 > lineup)
            {
                return false;
            }

            if (PlayerPosition.Max == position)
            {
                return false;
            }

            return (0 >= cardTID) ? false : true;
        }

        public string ToString()
        {
            return string.Format("[AllStarPlayer] {0}, {1}({6}), {2}, {3}, {4}, {5}", lineup, position, cardUID, cardTID, playerTID, teamTID, Manage.Utility.GetPlayerMainPosition(cardTID));
        }

        /// <summary>
        /// Pitcher lineups are offset by 100, so every pitcher sorts after every batter; for
        /// example, starter lineup 0 becomes 100, closer lineup 10 becomes 110, and bench lineup 13
        /// stays 13.
        /// </summary>
        static public int Compare(AllStarPlayer left, AllStarPlayer right)
        {
            int leftValue = Manage.Utility.IsPitcherPosition(left.position) ? (left.lineup + 100) : left.lineup;
            int rightValue = Manage.Utility.IsPitcherPosition(right.position) ? (right.lineup + 100) : right.lineup;

            if (leftValue > rightValue)
            {
                return 1;
            }

            if (leftValue < rightValue)
            {
                return -1;
            }

            return 0;
        }
    }

    public class AllStarTeam
    {
        public AllStarTeam(int teamID)
        {
            this.teamID = teamID;
            players = new List<AllStarPlayer>(25);
        }

        public int teamID { get; private set; }
        public List<AllStarPlayer> players { get; private set; }

        public bool isValid
        {
            get
            {
                return (players.Count < 25) ? false : true;
            }
        }

        /// <summary>
        /// Duplicates are judged by playerTID alone, so two cards of the same player count as the
        /// same person.
        /// </summary>
        public bool IsExists(int playerNO)
        {
            foreach (var player in players)
            {
                if (player.playerTID == playerNO)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// An invalid pick is logged, pauses the editor through Debug.Break, and is not added.
        /// </summary>
        public bool Add(AllStarPlayer player)
        {
            if (player.IsValid() == false)
            {
                Debug.LogError(player.ToString());
                Debug.Break();
                return false;
            }

            players.Add(player);

            return true;
        }

        public void Sort()
        {
            players.Sort(AllStarPlayer.Compare);
        }
    }
}
