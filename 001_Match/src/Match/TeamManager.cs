/*
 * Keeps the list of teams taking part in a match and finds them by user code, field side, or
 * whether they belong to the local user. AddTeam replaces any team with the same userCode, so a
 * list filled only through it holds at most one team per code. Every lookup walks the list and
 * returns the first match or null, and the TID properties turn a missing team into 0.
 */
using System.Collections.Generic;

namespace Match
{
    /// <summary>
    /// 경기에 참가한 팀들을 관리하는 매니저
    /// </summary>
    public class TeamManager
    {
        public TeamManager()
        {
            gameTeams = new List<TeamInfo>();
        }
        
        public List<TeamInfo> gameTeams { get; private set; }

        public int teamCount
        {
            get { return gameTeams.Count; }
        }

        public TeamInfo awayTeam
        {
            get { return GetTeam(FieldType.Away); }
        }

        public TeamInfo homeTeam
        {
            get { return GetTeam(FieldType.Home); }
        }

        public int awayTeamTID
        {
            get
            {
                var team = awayTeam;

                return team == null ? 0 : team.teamTID;
            }
        }

        public int homeTeamTID
        {
            get
            {
                var team = homeTeam;

                return team == null ? 0 : team.teamTID;
            }
        }

        /// <summary>
        /// Initialize, Destroy and Cleanup all just empty the list; Initialize always reports
        /// success.
        /// </summary>
        public bool Initialize()
        {
            gameTeams.Clear();

            return true;
        }

        public void Destroy()
        {
            gameTeams.Clear();
        }

        public void Cleanup()
        {
            gameTeams.Clear();
        }

        public void AddTeam(TeamInfo team)
        {
            if (team != null)
            {
                // Removing first keeps one entry per userCode; the new team is then appended to
                // the end of the list.
                RemoveTeam(team.userCode);

                gameTeams.Add(team);
            }
        }

        public void RemoveTeam(int userCode)
        {
            TeamInfo removeTeam = GetTeam(userCode);

            if (removeTeam == null)
                return;

            gameTeams.Remove(removeTeam);
        }

        public TeamInfo GetTeam(int userCode)
        {
            foreach (TeamInfo teamInfo in gameTeams)
            {
                if (teamInfo.userCode == userCode)
                {
                    return teamInfo;
                }
            }

            return null;
        }

        public TeamInfo GetTeam(FieldType type)
        {
            foreach (TeamInfo teamInfo in gameTeams)
            {
                if (teamInfo.fieldType == type)
                {
                    return teamInfo;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first team not flagged as myTeam, in list order.
        /// </summary>
        public TeamInfo GetAITeam()
        {
            foreach (TeamInfo teamInfo in gameTeams)
            {
                if (teamInfo.myTeam == false)
                {
                    return teamInfo;
                }
            }

            return null;
        }

        public TeamInfo GetUserTeam()
        {
            foreach (TeamInfo teamInfo in gameTeams)
            {
                if (teamInfo.myTeam == true)
                {
                    return teamInfo;
                }
            }

            return null;
        }

        public bool IsUserTeam(int teamTID)
        {
            // Returns false both when no user team exists and when its teamTID differs.
            TeamInfo userTeam = GetUserTeam();

            if (userTeam != null && userTeam.teamTID == teamTID)
                return true;

            return false;
        }
    }
}
