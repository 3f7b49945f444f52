/*
 * Holds the matches of the single round being played in a league season and takes them from setup
 * to recorded results. A round is loaded from schedule entries by ApplyNextRound or
 * ApplyNextRoundEx, and ApplyNextRoundEx may replace the whole round with one all-star game. Each
 * game is then set up in the match data manager by ApplyMatchStart and read back by
 * ApplyMatchResult, until IsRoundEnd finds that every game has a result. ApplyRoundResult then
 * pushes scores and records into the teams, and the Gather methods collect per-player records from
 * finished games. Every method shares roundMatches, which Reset must create before any round is
 * loaded.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Match;

namespace LeagueSeason
{
    public class MatchPlaying
    {
        /// <summary>
        /// Set only by ApplyNextRoundEx when the round was replaced by the all-star game; while it
        /// is true, ApplyRoundResult applies no standings.
        /// </summary>
        public bool isAllStar { get; private set; }
        /// <summary>
        /// Zero-based form of roundNumber: round 1 gives index 0, and before any round is loaded
        /// (roundNumber 0) it gives -1.
        /// </summary>
        public int  roundIndex { get { return roundNumber - 1; } }
        public int  roundNumber { get; private set; }
        /// <summary>
        /// Null until Reset runs and null again after Clear; every method other than Reset and
        /// Clear reads it without a null check.
        /// </summary>
        public List<MatchPlay> roundMatches { get; private set; }
        /// <summary>
        /// Cleared whenever a round is loaded and overwritten by each ApplyMatchResult that picks
        /// an MVP, so it holds the most recent pick in the current round.
        /// </summary>
        public IRecord mvpRecord { get; private set; }

        /// <summary>
        /// With the default of 0 no list is created, so Reset has to be called before the object is
        /// used for a round.
        /// </summary>
        public MatchPlaying(int roundMatchCount = 0)
        {
            if (0 < roundMatchCount)
                Reset(roundMatchCount);
        }

        /// <summary>
        /// The count only sets the list's initial capacity; it does not limit how many matches a
        /// round may hold.
        /// </summary>
        public void Reset(int roundMatchCount)
        {
            isAllStar = false;
            roundNumber = 0;
            roundMatches = new List<MatchPlay>(roundMatchCount);
            mvpRecord = null;
        }

        /// <summary>
        /// Does nothing when the list is already null, so a second call is harmless; afterwards
        /// Reset must run again before another round is loaded.
        /// </summary>
        public void Clear()
        {
            if (roundMatches != null)
            {
                roundMatches.Clear();
                roundMatches = null;
                roundNumber = 0;
                mvpRecord = null;
                isAllStar = false;
            }
        }

        /// <summary>
        /// Scans the round in list order and returns the first positive home-run derby index
        /// carried by a match, or 0 when the round is empty or no match carries one.
        /// </summary>
        public int GetHRDerby()
        {
            if (roundMatches.Count <= 0)
                return 0;
            foreach (MatchPlay macth in roundMatches)
            {
                if (0 < macth.hrDerbyIndex)
                    return macth.hrDerbyIndex;
            }
            return 0;
        }

        /// <summary>
        /// True only when the round's derby index is greater than derbyIndex: a round index of 2 is
        /// due against 1 but not against 2, and a round with index 0 is never due for a
        /// non-negative argument.
        /// </summary>
        public bool IsPlayHRDerby(int derbyIndex)
        {
            return (GetHRDerby() <= derbyIndex) ? false : true;
        }

        /// <summary>
        /// Same scan as GetHRDerby, but it reads the all-star index.
        /// </summary>
        public int GetAllStar()
        {
            if (roundMatches.Count <= 0)
                return 0;
            foreach (MatchPlay macth in roundMatches)
            {
                if (0 < macth.allStarIndex)
                    return macth.allStarIndex;
            }
            return 0;
        }

        /// <summary>
        /// True when the round's all-star index exceeds asIndex, for example index 3 against
        /// asIndex 2; ApplyNextRoundEx uses this to decide whether the round becomes the all-star
        /// game.
        /// </summary>
        public bool IsPlayAllStar(int asIndex)
        {
            return (GetAllStar() <= asIndex) ? false : true;            
        }
        /// <summary>
        /// An empty round counts as not ended, so a round with no matches never reaches the result
        /// step.
        /// </summary>
        public bool IsRoundEnd()
        {
            if (roundMatches.Count <= 0)
                return false;
            foreach (MatchPlay macth in roundMatches)
            {
                if (!macth.IsExitsResult())
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Discards the previous round and keeps only entries whose round matches, so either the
        /// full schedule or a pre-filtered list can be passed. Returns false when no entry belongs
        /// to the round.
        /// </summary>
        public bool ApplyNextRound(int round, List<MatchInfo> matches)
        {
            isAllStar = false;
            mvpRecord = null;
            roundNumber = round;
            roundMatches.Clear();
            foreach (MatchInfo match in matches)
            {
                if ( (round == match.roundNumber) )
                {
                    // The false flag marks these as regular games, not the all-star game.
                    roundMatches.Add(new MatchPlay(match, false));
                }
            }
            return (0 < roundMatches.Count) ? true : false;
        }

        /// <summary>
        /// Loads the round normally first, because the all-star decision reads the derby and
        /// all-star indices from the loaded matches.
        /// </summary>
        public bool ApplyNextRoundEx(int round, List<MatchInfo> matches, int asIndex)
        {
            if ( !ApplyNextRound(round, matches) )
                return false;
            if ( IsPlayAllStar(asIndex) )
            {
                // Built before the list is cleared, because GetHRDerby and GetAllStar read the
                // regular matches; the single game takes round match 1, so its gameNo is round *
                // 100 + 1.
                MatchInfo newInfo = new MatchInfo(round, 1, SeasonAllStarDefine.aTeamTID, SeasonAllStarDefine.bTeamTID, true, GetHRDerby(), GetAllStar());
                isAllStar = true;
                roundMatches.Clear();
                roundMatches.Add(new MatchPlay(newInfo, isAllStar));
            }
            return true;
        }

        /// <summary>
        /// Pushes each finished game into the teams. When isPennatRace is false, only the
        /// recordInfoPS records are updated. When it is true, rank points, records, game counts and
        /// running totals are updated. It returns false at the first match whose ApplyResult fails,
        /// and the earlier matches stay applied.
        /// </summary>
        public bool ApplyRoundResult(TeamManager teamMgr, bool isPennatRace)
        {
            foreach (MatchPlay macth in roundMatches)
            {
                // Must run before matchResult is read below.
                if (!macth.ApplyResult())
                    return false;
                if (!isPennatRace)
                {
                    if (macth.matchResult != null)
                    {
                        Team awayTeam = teamMgr.FindTeam(macth.matchInfo.awayTeamID);
                        if (awayTeam != null)
                        {
                            // The user team's roster is passed only when this team is the user's;
                            // other teams get null.
                            awayTeam.recordInfoPS.ApplyGameRecord(macth.matchResult.awayTeamRecord, (!awayTeam.isUserTeam) ? null : teamMgr.GetUserTeam().teamRoster);
                        }
                        Team homeTeam = teamMgr.FindTeam(macth.matchInfo.homeTeamID);
                        if (homeTeam != null)
                        {
                            homeTeam.recordInfoPS.ApplyGameRecord(macth.matchResult.homeTeamRecord, (!homeTeam.isUserTeam) ? null : teamMgr.GetUserTeam().teamRoster);
                        }
                    }
                    continue;
                }
                // In the all-star round the loop ends here after the first match's ApplyResult, so
                // no standings or records change.
                if (isAllStar)
                    break;
                Team awayTeam2 = teamMgr.FindTeam(macth.matchInfo.awayTeamID);
                if (awayTeam2 != null)
                {
                    // The rank update comes before SetGameCountFromRankInfo, so the game count is
                    // set from rankInfo after it has taken this result.
                    awayTeam2.rankInfo.ApplyGameResult(macth.matchResult.awayDeltaScore);
                    awayTeam2.recordInfo.ApplyGameRecord(macth.matchResult.awayTeamRecord, (!awayTeam2.isUserTeam) ? null : teamMgr.GetUserTeam().teamRoster);
                    awayTeam2.SetGameCountFromRankInfo();
                    if (awayTeam2.totalRecord != null)
                        awayTeam2.totalRecord.Add(macth.matchResult.awayTeamRecord);
                    if (awayTeam2.totalResult != null)
                        awayTeam2.totalResult.Result(macth.matchResult.awayDeltaScore);
                }
                Team homeTeam2 = teamMgr.FindTeam(macth.matchInfo.homeTeamID);
                if (homeTeam2 != null)
                {
                    homeTeam2.rankInfo.ApplyGameResult(macth.matchResult.homeDeltaScore);
                    homeTeam2.recordInfo.ApplyGameRecord(macth.matchResult.homeTeamRecord, (!homeTeam2.isUserTeam) ? null : teamMgr.GetUserTeam().teamRoster);
                    homeTeam2.SetGameCountFromRankInfo();
                    if (homeTeam2.totalRecord != null)
                        homeTeam2.totalRecord.Add(macth.matchResult.homeTeamRecord);
                    if (homeTeam2.totalResult != null)
                        homeTeam2.totalResult.Result(macth.matchResult.homeDeltaScore);
                }
                // In the user's game, the opposing non-user team also gets the score through
                // ApplyOtherResult, with the opponent's score first and its own second: the away
                // team receives (homeScore, awayScore) and the home team (awayScore, homeScore).
                if (macth.isUserMatch)
                {
                    if ( (awayTeam2 != null) && !awayTeam2.isUserTeam )
                        awayTeam2.recordInfo.ApplyOtherResult(macth.matchResult.homeScore, macth.matchResult.awayScore);
                    if ( (homeTeam2 != null) && !homeTeam2.isUserTeam )
                        homeTeam2.recordInfo.ApplyOtherResult(macth.matchResult.awayScore, macth.matchResult.homeScore);
                }
            }
            return true;
        }

        /// <summary>
        /// Only hands off to the ranking object; it always returns true.
        /// </summary>
        public bool ApplyRoundRanking(TeamRankingEx ranking)
        {
            ranking.ApplyRanking();
            return true;
        }

        /// <summary>
        /// gameNo is round * 100 + round match, so the third game of round 12 is 1203; returns the
        /// first match with that number, or null.
        /// </summary>
        public MatchPlay FindMatchPlayByGameNo(int gameNo)
        {
            foreach (MatchPlay macth in roundMatches)
            {
                if (gameNo == macth.matchInfo.gameNo)
                    return macth;
            }
            return null;
        }

        /// <summary>
        /// Returns the first match where the team plays on either side, or null when it has no game
        /// this round.
        /// </summary>
        public MatchPlay FindMatchPlayByTeamID(int teamID)
        {
            foreach (MatchPlay macth in roundMatches)
            {
                if ( (teamID == macth.matchInfo.awayTeamID) || (teamID == macth.matchInfo.homeTeamID) )
                    return macth;
            }
            return null;
        }

        /// <summary>
        /// Matches are returned in the order ApplyNextRound added them; null once all have results.
        /// </summary>
        public MatchPlay NextMatchPlay()
        {
            foreach (MatchPlay macth in roundMatches)
            {
                if (!macth.IsExitsResult())
                    return macth;
            }
            return null;
        }

        /// <summary>
        /// Picks the game to play: the user team's game if it still lacks a result, otherwise the
        /// first unplayed game of the round.
        /// </summary>
        public bool ApplyMatchStart(Match.DataManager matchMgr, ScheduleInfo sInfo, TeamManager teamMgr)
        {
            MatchPlay currMatchPlay = FindMatchPlayByTeamID(sInfo.userTeamTID);
            if ( (currMatchPlay == null) || currMatchPlay.IsExitsResult() )
                currMatchPlay = NextMatchPlay();
            if (currMatchPlay == null)
            {
                Debug.LogError("!!!--ERROR--!!!");
                return false;
            }
            // The data manager is reset before its setInfo is filled, so no values from a previous
            // game carry over.
            matchMgr.Initialize();
            Match.SetInfo setInfo = matchMgr.setInfo;
            setInfo.gameNo = currMatchPlay.gameNo;
            setInfo.stadiumTID = Manage.Utility.GetStadiumTIDFromTeamTID(currMatchPlay.homeTeamTID);
            setInfo.isWithDH = true;
            // A team that cannot be found is built with starter 0.
            int homeTeamStarter = 0;
            Team homeTeam = teamMgr.FindTeam(currMatchPlay.matchInfo.homeTeamID);
            if (homeTeam != null)
                homeTeamStarter = homeTeam.starter;
            int awayTeamStarter = 0;
            Team awayTeam = teamMgr.FindTeam(currMatchPlay.matchInfo.awayTeamID);
            if (awayTeam != null)
                awayTeamStarter = awayTeam.starter;
            // Both sides are built into the data manager, and each side's user-team flag comes
            // from the schedule info.
            TeamFactory.BuildMyClubSeasonMatchTeam(matchMgr, FieldType.Home, sInfo.level, currMatchPlay.matchInfo.homeTeamID, homeTeamStarter, sInfo.IsUserTeam(currMatchPlay.matchInfo.homeTeamID));
            TeamFactory.BuildMyClubSeasonMatchTeam(matchMgr, FieldType.Away, sInfo.level, currMatchPlay.matchInfo.awayTeamID, awayTeamStarter, sInfo.IsUserTeam(currMatchPlay.matchInfo.awayTeamID));
            UnityEngine.Debug.LogFormat("[LEAGUE] match({0}) start success!", matchMgr.setInfo.gameNo);
            return true;
        }

        /// <summary>
        /// Reads a finished game back from the data manager. It rejects an invalid result, a gameNo
        /// that is not in this round, or a team pairing that differs from the scheduled one. Each
        /// rejection logs and returns false without touching the match.
        /// </summary>
        public bool ApplyMatchResult(Match.DataManager matchMgr, bool isPickMVP, IPosPointCalculator calculator)
        {
            if (!matchMgr.gameResult.isValid)
            {
                UnityEngine.Debug.LogErrorFormat("[SEASON] match({0}) result not valid!", matchMgr.setInfo.gameNo);
                return false;
            }
            MatchPlay playMatch = FindMatchPlayByGameNo(matchMgr.setInfo.gameNo);
            if (playMatch == null)
            {
                UnityEngine.Debug.LogErrorFormat("[SEASON] match({0}) result - match find failed!", matchMgr.setInfo.gameNo);
                return false;
            }
            if ( (playMatch.awayTeamTID != matchMgr.awayTeamTID) || (playMatch.homeTeamTID != matchMgr.homeTeamTID) )
            {
                UnityEngine.Debug.LogErrorFormat("[SEASON] match({0}) result - match team error!", matchMgr.setInfo.gameNo);
                return false;
            }
            // mvpRecord keeps its previous value when no MVP is requested or none is found.
            if (isPickMVP)
            {
                PlayerPoint playerPoint = PlayerPosRanking.GetMatchMVP(matchMgr.gameResult, calculator);
                if (playerPoint != null)
                    mvpRecord = playerPoint.record;
            }
            UnityEngine.Debug.LogFormat("[LEAGUE] match({0}) result success!", matchMgr.setInfo.gameNo);
            // The data manager is destroyed only after its teams and game result have been handed
            // to the match.
            playMatch.OnTeamInfo(matchMgr.teamMgr.awayTeam, matchMgr.teamMgr.homeTeam);
            playMatch.OnMatchResult(matchMgr.gameResult);
            matchMgr.Destroy();
            return true;
        }

        /// <summary>
        /// Collects batter and pitcher records from both sides of every finished game that does not
        /// involve the user; returns true only when both lists end up non-empty.
        /// </summary>
        public bool GatherAIPlayerRecords(out List<BatterRecord> batterRecords, out List<PitcherRecord> pitcherRecords, int league)
        {
            batterRecords = new List<BatterRecord>();
            pitcherRecords = new List<PitcherRecord>();
            foreach (MatchPlay matchPlay in roundMatches)
            {
                if ( (!matchPlay.isUserMatch) && matchPlay.IsExitsResult() )
                {
                    TeamRecord awayTeamRecord = matchPlay.matchResult.homeTeamRecord;
                    foreach (BatterRecord batterRecord in awayTeamRecord.batterRecords)
                        batterRecords.Add(batterRecord);
                    foreach (PitcherRecord pitcherRecord in awayTeamRecord.pitcherRecords)
                        pitcherRecords.Add(pitcherRecord);
                    TeamRecord homeTeamRecord = matchPlay.matchResult.awayTeamRecord;
                    foreach (BatterRecord batterRecord in homeTeamRecord.batterRecords)
                        batterRecords.Add(batterRecord);
                    foreach (PitcherRecord pitcherRecord in homeTeamRecord.pitcherRecords)
                        pitcherRecords.Add(pitcherRecord);
                }
            }
            return ( (0 < batterRecords.Count) && (0 < pitcherRecords.Count) ) ? true : false;
        }

        /// <summary>
        /// Collects only the user team's side of finished user games. When the away side is the
        /// user team, the home side is not examined. Returns true only when both batters and
        /// pitchers were found.
        /// </summary>
        public bool GatherPlayerRecords(out List<BatterRecord> batterRecords, out List<PitcherRecord> pitcherRecords, int league)
        {
            batterRecords = new List<BatterRecord>();
            pitcherRecords = new List<PitcherRecord>();
            foreach (MatchPlay matchPlay in roundMatches)
            {
                if ( (matchPlay.isUserMatch) && matchPlay.IsExitsResult() )
                {
                    if (matchPlay.awayTeam.isUserTeam)
                    {
                        TeamRecord awayTeamRecord = matchPlay.matchResult.awayTeamRecord;
                        foreach (BatterRecord batterRecord in awayTeamRecord.batterRecords)
                            batterRecords.Add(batterRecord);
                        foreach (PitcherRecord pitcherRecord in awayTeamRecord.pitcherRecords)
                            pitcherRecords.Add(pitcherRecord);
                    }
                    else if (matchPlay.homeTeam.isUserTeam)
                    {
                        TeamRecord homeTeamRecord = matchPlay.matchResult.homeTeamRecord;
                        foreach (BatterRecord batterRecord in homeTeamRecord.batterRecords)
                            batterRecords.Add(batterRecord);
                        foreach (PitcherRecord pitcherRecord in homeTeamRecord.pitcherRecords)
                            pitcherRecords.Add(pitcherRecord);
                    }
                }
            }
            return ( (0 < batterRecords.Count) && (0 < pitcherRecords.Count) ) ? true : false;
        }
    }
}
