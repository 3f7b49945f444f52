/*
 * Holds a replay's match header and each team's line-up. MatchInfo is a flat set of integer codes
 * and two flags. Team stores identifying TIDs, small coach and mastery arrays, and its batters and
 * pitchers in dictionaries keyed by player TID. Each class's Set copies from another instance and
 * clones arrays, but Team keeps the Player objects it is given instead of copying them.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Replay
{
    /// <summary>
    /// The constructor skips Reset, so a new MatchInfo holds zeros and false until Reset runs;
    /// ReplayData's constructor does not call it.
    /// </summary>
    public class MatchInfo
    {
        public int gameNo;
        public int gameRule;
        public int gameLevel;
        public int gameMode;
        public int gameSubMode;

        public int playRuleType;
        public int playType;
        public int stadiumTID;
        public int weatherTID;
        public int timeTID;
        
        public bool isWithDH;
        public bool isTieBreaking;

        public MatchInfo()
        { }

        public void Reset()
        {
            this.gameNo = -1;
            this.gameRule = -1;
            this.gameLevel = -1;
            this.gameMode = -1;
            this.gameSubMode = -1;

            this.playRuleType = -1;
            this.playType = -1;
            this.stadiumTID = -1;
            this.weatherTID = -1;
            this.timeTID = -1;

            this.isWithDH = false;
            this.isTieBreaking = false;
        }

        public void Set(Replay.MatchInfo data)
        {
            this.gameNo         = data.gameNo;
            this.gameRule = data.gameRule;
            this.gameLevel = data.gameLevel;
            this.gameMode       = data.gameMode;
            this.gameSubMode    = data.gameSubMode;

            this.playRuleType = data.playRuleType;
            this.playType       = data.playType;
            this.stadiumTID     = data.stadiumTID;
            this.weatherTID     = data.weatherTID;
            this.timeTID        = data.timeTID;

            this.isWithDH       = data.isWithDH;
            this.isTieBreaking  = data.isTieBreaking;
        }
    }

    public class Team
    {
        public int teamTID;
        public bool IsHome;
        public bool IsMyTeam;
        public int emblemTID;
        public int uniformTID;
        public int patchTID;
        /// <summary>
        /// Each array is created with one element. Set clones them, or keeps null when the source
        /// array is null, and Reset leaves them untouched.
        /// </summary>
        public int[] coachTID;
        public int[] masteryTID;
        public int[] masteryLv;

        public Dictionary<int, Player> batter;
        public Dictionary<int, Player> pitcher;

        public Team()
        {
            this.batter = new Dictionary<int, Player>();
            this.pitcher = new Dictionary<int, Player>();
            
            this.coachTID = new int[1];
            this.masteryTID = new int[1];
            this.masteryLv = new int[1];
        }

        public void Reset()
        {
            this.teamTID = -1;
            this.IsHome = false;
            this.IsMyTeam = false;
            this.uniformTID = -1;
            this.patchTID = -1;
            this.emblemTID = -1;

            this.batter.Clear();
            this.pitcher.Clear();
        }

        /// <summary>
        /// Scalars and arrays are copied, but batter and pitcher end up holding the same Player
        /// objects as data, so a change to a player through one team shows up in the other.
        /// </summary>
        public void Set(Team data)
        {
            this.teamTID = data.teamTID;
            this.IsHome = data.IsHome;
            this.IsMyTeam = data.IsMyTeam;
            this.uniformTID = data.uniformTID;
            this.patchTID = data.patchTID;
            this.emblemTID = data.emblemTID;
            this.coachTID = (data.coachTID == null) ? null : (int[])data.coachTID.Clone();
            this.masteryTID = (data.masteryTID == null) ? null : (int[])data.masteryTID.Clone();
            this.masteryLv = (data.masteryLv == null) ? null : (int[])data.masteryLv.Clone();

            this.batter.Clear();
            this.pitcher.Clear();
            this.SetPlayer(true, data.batter);
            this.SetPlayer(false, data.pitcher);
        }

        public void SetPlayer(bool isBatter, Dictionary<int, Player> player)
        {
            foreach (var iter in player)
            {
                this.SetPlayer(isBatter, iter.Value);
            }
        }

        public void SetPlayer(bool isBatter, Player[] player)
        {
            for (int i = 0; i < player.Length; i++)
            {
                this.SetPlayer(isBatter, player[i]);
            }
        }

        /// <summary>
        /// Null players are ignored, and a TID that is already present keeps its first Player;
        /// nothing is replaced.
        /// </summary>
        public void SetPlayer(bool isBatter, Player player)
        {
            if (player == null)
                return;

            var coordPlayer = (isBatter == false) ? (this.pitcher) : (this.batter);
            if (coordPlayer.ContainsKey(player.TID) == false)
            {
                // add field
                coordPlayer.Add(player.TID, player);
            }
        }
    }

    public class Player
    {
        public int TID;
        public int training;
        public int[] skillTID;
        public int condition;
        public StatUnit[] addStat;

        public Player()
        {
        }

        /// <summary>
        /// Copies the scalar fields and builds new arrays element by element. player.skillTID and
        /// player.addStat must both be non-null, or reading Length throws NullReferenceException.
        /// </summary>
        public void Set(Player player)
        {
            this.TID = player.TID;
            this.training = player.training;
            this.condition = player.condition;

            this.skillTID = new int[player.skillTID.Length];
            for (int i = 0; i < player.skillTID.Length; ++i)
            {
                this.skillTID[i] = player.skillTID[i];
            }

            this.addStat = new StatUnit[player.addStat.Length];
            for (int i = 0; i < player.addStat.Length; ++i)
            {
                this.addStat[i] = player.addStat[i];
            }
        }
    }
}
