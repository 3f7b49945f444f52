/*
 * Builds Roster objects for each game mode from per-mode lineup tables keyed by team or lineup
 * TIDs. Each builder clears the roster and places each table entry into the lineup, storage or
 * inventory by card TID. If any lineup card fails to build, the roster is emptied. Several
 * builders then adjust each player with a condition TID, club info or training. Missing table data
 * makes a builder return null or false, while a failed card in the challenge path leaves an empty
 * roster that is still returned.
 */
using System.Collections.Generic;

using Manage.Local;

public static class RosterFactory
{
    #region quickmatch
    /// <summary>
    /// Fills the caller's roster, creating one when null, from the quick-match lineup table, with
    /// the event table as fallback. When neither table has the team, it returns false before
    /// Cleanup, so an existing roster keeps its contents. A card that fails to build empties the
    /// roster and also returns false.
    /// </summary>
    public static bool BuildRoster_QuickMatch(ref Roster roster, int teamTID)
    {
        if (roster == null)
            roster = new Roster();

        List<QuickMatchTeamLineupData> lstTeamLineup = QuickMatchTeamLineupTBL.GetData(teamTID);
        if (lstTeamLineup == null)
        {
            lstTeamLineup = QuickMatchEventTeamLineupTBL.GetData(teamTID);
            if (lstTeamLineup == null)
            {
                return false;
            }
        }

        roster.Cleanup();

        foreach (QuickMatchTeamLineupData lineupInfo in lstTeamLineup)
        {
        	// The card TID fills both of the first two arguments, as in every builder in this
        	// class.
        	PlayerBase player = roster.BuildToLineup(lineupInfo.cardTID, lineupInfo.cardTID, lineupInfo.lineupIndex, (PlayerPosition)lineupInfo.position);
            if (player == null)
            {
                roster.Cleanup();
                return false;
            }

            // The condition TID comes from the quick-match player table, keyed by the built
            // player's card TID.
            Manage.Utility.SetPlayerBaseCondition(ref player, QuickMatchPlayerinfoTBL.GetConditionTID(player.cardTID));
        }

        return true;
    }
    #endregion

    #region myclub
    public static Roster BuildRoster_MyClubSelectTeamByGroupTID(int teamGroupTID)
    {
        return BuildRoster_MyClubSelectTeam(Manage.Utility.GetTeamTIDFromTeamGroupTID(teamGroupTID));
    }

    /// <summary>
    /// Returns null when the team has no lineup data or any card fails; each player gets
    /// MyClubInfoInit after it is placed.
    /// </summary>
    public static Roster BuildRoster_MyClubSelectTeam(int teamTID)
    {
        Roster roster = new Roster();

        List<MyClubCreateTeamLineupData> lstLineupData = MyClubCreateTeamLineupTBL.GetData(teamTID);
        if (lstLineupData == null)
            return null;

        roster.Cleanup();

        foreach (MyClubCreateTeamLineupData lineupInfo in lstLineupData)
        {
            PlayerBase player = roster.BuildToLineup(lineupInfo.cardTID, lineupInfo.cardTID, lineupInfo.lineupIndex, (PlayerPosition)lineupInfo.position);
            if (player == null)
            {
                roster.Cleanup();
                return null;
            }
            player.MyClubInfoInit();
        }

        return roster;
    }

    /// <summary>
    /// Builds on BuildRoster_MyClubSelectTeam, so a null from it skips everything and is returned
    /// as null. On success, the storage and inventory limits are reset before every card of
    /// quick-match lineup 201710 is added to the inventory. Null entries are skipped, and
    /// BuildToInven's result is not checked.
    /// </summary>
    public static Roster BuildRoster_MyClubMyTeam(int teamTID, int storageMaxCount, int invenMaxCount)
    {
        Roster roster = BuildRoster_MyClubSelectTeam(teamTID);
        if (roster != null)
        {
            roster.ResetStorageMaxCount(storageMaxCount);
            roster.ResetInvenMaxCount(invenMaxCount);

            List<QuickMatchTeamLineupData> lstDataSub = QuickMatchTeamLineupTBL.GetData(201710);
            if (lstDataSub != null)
            {
                for (int i = 0; i < lstDataSub.Count; ++i)
                {
                    QuickMatchTeamLineupData datasub = lstDataSub[i];

                    if (datasub != null)
                        roster.BuildToInven(datasub.cardTID, datasub.cardTID);
                }
            }
        }
        return roster;
    }
    #endregion

    #region myclub season ai
    public static Roster BuildRoster_MyClubSeasonAITeam(int seasonLevel, int teamTID)
    {
        Roster roster = new Roster();

        if (roster != null)
        {
            List<SeasonLineupData> lstLineupData = SeasonLineupTBL.GetLineupList(seasonLevel, teamTID);
            // Unlike the quick-match path, an empty list is treated like a missing one.
            if (lstLineupData == null || lstLineupData.Count <= 0)
                return null;

            roster.Cleanup();

            foreach (SeasonLineupData lineupInfo in lstLineupData)
            {
                PlayerBase player = roster.BuildToLineup(lineupInfo.cardTID, lineupInfo.cardTID, lineupInfo.lineupIndex, (PlayerPosition)lineupInfo.position);

                if (player == null)
                {
                    roster.Cleanup();
                    return null;
                }

                Manage.Utility.SetPlayerBaseCondition(ref player, lineupInfo.conditionTID);

                // MyClubInfoInit runs before the attribute and training writes that go through
                // player.myClubInfo.
                player.MyClubInfoInit();

                //스탯 셋팅
                for (int j = 0; j < lineupInfo.attributeTIDs.Length; j++)
                {
                    player.myClubInfo.attribute.Build(j, lineupInfo.attributeTIDs[j]);
                }

                //훈련 내용
                SeasonPlayerTrainingData training = SeasonPlayerTrainingTBL.GetTraining(seasonLevel, player.isPitcher);
                if (training != null)
                {
                    player.myClubInfo.training.SetCount(training.trainingCount);

                    // addStats must hold at least 21 entries, with each index j cast to
                    // PlayerDetailStat.
                    for (int j = 0; j < 21; ++j)
                    {
                        player.myClubTrainingStatus.Set((PlayerDetailStat)j, training.addStats[j]);
                    }
                }
            }
        }

        return roster;
    }
    #endregion

    #region league
    public static Roster BuildRoster_LeagueTeam(int teamTID)
    {
        Roster roster = new Roster();

        List<LeagueLineupData> lstLineupData = LeagueLineupTBL.GetData(teamTID);
        if (lstLineupData == null || lstLineupData.Count <= 0)
            return null;

        roster.Cleanup();

        foreach (LeagueLineupData lineupInfo in lstLineupData)
        {
            PlayerBase player = roster.BuildToLineup(lineupInfo.cardTID, lineupInfo.cardTID, lineupInfo.lineupIndex, (PlayerPosition)lineupInfo.position);

            if (player == null)
            {
                roster.Cleanup();
                return null;
            }
        }

        List<LeagueFarmPlayerData> lstFarmPlayer = LeagueFarmPlayerTBL.GetData(teamTID);
        // A team with no farm players returns null even though its lineup was built.
        if (lstFarmPlayer == null || lstFarmPlayer.Count <= 0)
            return null;

        foreach (LeagueFarmPlayerData farmInfo in lstFarmPlayer)
        {
            PlayerBase player = roster.BuildToStorage(farmInfo.cardTID, farmInfo.cardTID);

            if (player == null)
            {
                roster.Cleanup();
                return null;
            }
        }

        return roster;
    }
    #endregion

    #region challenge
    public static Roster BuildRoster_ChallengeTieBreakOpponent(Challenge.Mode mode, int difficult, out int teamTID, out int opponentLineupTID)
    {
        Roster roster = new Roster();
        // Both out values are zeroed first, so every early return leaves them defined.
        opponentLineupTID = 0;
        teamTID = 0;

        ChallengeTieBreakData tieBreakData = ChallengeTieBreakTBL.GetData(mode);
        if (tieBreakData == null)
            return null;

        List<ChallengeOpponentTeamData> lstOpponent = ChallengeOpponentTeamTBL.GetData(tieBreakData.opponentTeamType);
        if (lstOpponent == null)
            return null;

        for( int i=0; i<lstOpponent.Count; i++ )
        {
            // There is no break, so when several entries share the difficulty the last one wins;
            // with no match, opponentLineupTID stays 0 and goes to the lineup lookup.
            if( lstOpponent[i].difficults == difficult )
            {
                opponentLineupTID = lstOpponent[i].lineupTID;
            }
        }

        ChallengeTieBreakLineupData data = ChallengeTieBreakLineupTBL.GetTeamData(opponentLineupTID);
        if (data == null)
            return null;

        teamTID = data.teamTID;

        BuildRoster_ChallengeTieBreakPlayers(ref roster, data);

        return roster;
    }

    public static Roster BuildRoster_ChallengeTieBreakRecommend(Challenge.Mode mode, int lineupTID, out int teamTID)
    {
        // teamTID stays -1 when the lineup TID is not found.
        teamTID = -1;

        Roster roster = new Roster();

        ChallengeTieBreakLineupData data = ChallengeTieBreakLineupTBL.GetTeamData(lineupTID);
        if (data == null)
            return null;

        teamTID = data.teamTID;

        BuildRoster_ChallengeTieBreakPlayers(ref roster, data);

        return roster;
    }

    /// <summary>
    /// On a failed card the roster is emptied and the method returns without a signal, so both
    /// challenge builders then return an empty roster instead of null.
    /// </summary>
    public static void BuildRoster_ChallengeTieBreakPlayers(ref Roster roster, ChallengeTieBreakLineupData data)
    {
        roster.Cleanup();

        foreach (ChallengeTieBreakLineupPlayer playerData in data.players)
        {
            PlayerBase player = roster.BuildToLineup(playerData.cardTID, playerData.cardTID, playerData.lineupIndex, (PlayerPosition)playerData.position);

            if (player == null)
            {
                roster.Cleanup();
                return;
            }

            Manage.Utility.SetPlayerBaseCondition(ref player, playerData.conditionTID);
        }
    }
    #endregion
}
