/*
 * Manages the home-run derby's status, bracket rounds and entrants. Rounds are loaded from the
 * tournament table, and entrants taken from HomerunRankers are seated into those rounds as they
 * are added, so ApplyRounds must run first. When the user plays a round, OnHRDerbyStart builds
 * both batters into the match manager.
 */
using Match;
using System.Collections.Generic;
using League;
using UnityEngine;

namespace LeagueSeason
{
    public class HRDerbyManager
    {
        public HRDerbyManager()
        {
            hrDerby = new HRDerby(3);
        }
        public HRDerby hrDerby { get; private set; }

        public HRDerbyInfo info { get { return hrDerby.info; } }
        public HRDerbyRounds rounds { get { return hrDerby.rounds; } }
        public HRDerbyPlayers players { get { return hrDerby.players; } }
        public bool isRoundEnd { get { return hrDerby.isRoundEnd; } }

        /// <summary>
        /// status is cast to HRDerbyStatus, and any positive isDraw counts as a draw.
        /// </summary>
        public void ApplyInfo(int status, int round, int isDraw, int hrCount)
        {
            info.Reset((HRDerbyStatus)status, round, (0 >= isDraw) ? false : true, hrCount);
        }

        public void ApplyStatus(HRDerbyStatus status)
        {
            info.Reset(status);
        }

        /// <summary>
        /// Each table row adds a round slot, keyed by round and index, with its two player ids.
        /// Returns false when the table is missing or empty.
        /// </summary>
        public bool ApplyRounds()
        {
            List<LeagueHomerunTournament> list = League.Utility.GetHomerunTournamentList();
            if (null == list || 0 == list.Count)
            {
                return false;
            }

            foreach (var item in list)
            {
                rounds.AddRound(item.round, item.index, item.player01, item.player02);
            }

            return true;
        }

        /// <summary>
        /// Fails when the player can't be added, which gives null, or when no round accepts the
        /// player.
        /// </summary>
        public bool ApplyRanker(PlayerBase player, int idx, int tID, bool userCtrl)
        {
            HRDerbyPlayer added = players.AddPlayer(new HRDerbyPlayer(player, idx, tID, userCtrl));
            if (null == added)
            {
                return false;
            }

            return rounds.SetPlayer(added);
        }

        /// <summary>
        /// Entrants are numbered from 1 in the rankers' order. A user-team entrant uses a clone of
        /// the roster card while that card is still in the roster. Every other entrant, and any
        /// user card no longer found, gets a new card built from cardTID. The result of each
        /// ApplyRanker call is not checked, so this method returns true.
        /// </summary>
        public bool ApplyRankers(HomerunRankers rankers, int userTeamTID)
        {
            int idx = 1;
            Roster userRoster = Singleton<LeagueManager>.Inst.userRoster;
            foreach (var rec in rankers.rankers)
            {
                PlayerBase player = null;
                if (rec.teamTID == userTeamTID)
                {
                    PlayerBase card = (null == userRoster) ? null : userRoster.FindCard(rec.uniqueID);
                    if (null != card)
                    {
                        player = card.Clone();
                    }
                }

                if (null == player)
                {
                    player = PlayerFactory.BuildNewCard(rec.cardTID);
                }

                ApplyRanker(player, idx++, rec.teamTID, rec.teamTID == userTeamTID);
            }

            return true;
        }

        public bool ApplyRoundFinish()
        {
            return rounds.RoundFinish(hrDerby.roundNumber);
        }

        public HRDerbyRound GetUserPlayRound()
        {
            return hrDerby.GetPlayerRound();
        }

        public List<HRDerbyRound> GetPlayRounds(bool isSkipUserCtrl)
        {
            return rounds.GetRounds(hrDerby.roundNumber, isSkipUserCtrl);
        }

        /// <summary>
        /// Whichever side is user-controlled is built as the away team and the opponent as the home
        /// team, both facing the pitcher set in the derby define table. Nothing is built when there
        /// is no user round or neither side is user-controlled.
        /// </summary>
        public void OnHRDerbyStart(DataManager matchMgr, ScheduleInfo sInfo)
        {
            HRDerbyRound round = GetUserPlayRound();
            Roster userRoster = Singleton<LeagueManager>.Inst.userRoster;

            if (null != round)
            {
                int pitcherUID = LeagueHomerunDefineTBL.GetData(LeagueHomerunDefine.PitcherUID);

                if (round.awayPlayer.isUserCtrl)
                {
                    TeamFactory.BuildLeagueHRDerbyEx(matchMgr, FieldType.Away, round.awayPlayer, userRoster, pitcherUID, 0);
                    TeamFactory.BuildLeagueHRDerbyEx(matchMgr, FieldType.Home, round.homePlayer, userRoster, pitcherUID, 0);
                }
                else if (round.homePlayer.isUserCtrl)
                {
                    TeamFactory.BuildLeagueHRDerbyEx(matchMgr, FieldType.Away, round.homePlayer, userRoster, pitcherUID, 0);
                    TeamFactory.BuildLeagueHRDerbyEx(matchMgr, FieldType.Home, round.awayPlayer, userRoster, pitcherUID, 0);
                }
            }
        }

        static public bool GetSimulResult(int difficult, HRDerbyPlayer player, out int count, out float distance, bool rematch)
        {
            count = 0;
            distance = Random.Range(120f, 150f);
            return false;
        }
    }
}
