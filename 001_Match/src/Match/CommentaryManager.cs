/*
 * Picks commentator voice clips for game situations and plays them one after another.
 * PlayCommentary looks up the data for a situation and asks CommentatorConditionCheck for one clip
 * per group listed there. Each group's table entries are tested, by check type and Param, against
 * live game state held by gameMgr. The clips are queued only if the situation's priority is not
 * below the priority of what is already queued. Update must be polled so gameMgr.gameSound
 * receives the next queued clip whenever it is not playing commentary, and so the manager returns
 * to idle once the queue is empty. The at-bat, hit and homerun fields and the card ID kept by
 * PlayCommentary are shared inputs for some of the checks.
 */
using System;
using System.Collections.Generic;

namespace Match
{
    public class CommentaryManager
    {
        /// <summary>
        /// Source of all game state read by the checks and of gameSound, which plays the clips. It
        /// is set once by the constructor and then dereferenced everywhere without a null check.
        /// </summary>
        GameManager gameMgr;
        /// <summary>
        /// Priority of the situation whose clips are queued or playing; 0 means idle.
        /// PlayCommentary drops a situation only when its priority is strictly lower than this, so
        /// a situation of equal priority replaces the current queue. StopSound resets it to 0.
        /// </summary>
        int curSoundPriority = 0;
        /// <summary>
        /// Card ID from the latest PlayCommentary call that got past the priority check.
        /// BatterAdmission and RunnerExist entries compare their Param with this field rather than
        /// with a parameter.
        /// </summary>
        private int cardTID = 0;
        /// <summary>
        /// First-in, first-out list of clip file names. PlaySound plays and removes the head, and
        /// Update drains the list one clip at a time.
        /// </summary>
        private List<string> m_SoundList = new List<string>();

        /// <summary>
        /// At-bat count, hit count and homerun flag, read only by the ThreeBA_OrMore and
        /// HomerunBefore checks. This class never writes them, so callers must set them before
        /// triggering situations that use those checks.
        /// </summary>
        public int m_AtBat = 0;
        public int m_Hits = 0;
        public bool m_bHomerun = false;

        public CommentaryManager(GameManager gm)
        {
            this.gameMgr = gm;
        }

        /// <summary>
        /// Queues commentary for a situation and starts its first clip. It returns with nothing
        /// changed when the situation has no data or its Priority is below curSoundPriority. If no
        /// listed group yields a clip, the queue and priority are also left as they were, although
        /// cardTID has already been overwritten.
        /// </summary>
        public void PlayCommentary(CommentatorSoundType Situation, int cardTID = 0)
        {
            CommentatorData aData = CommentatorTBL.GetCommentatorData(Situation);
            if (aData == null)
                return;

            // Example: with curSoundPriority 5, a situation of Priority 4 is ignored, while a
            // situation of Priority 5 or higher goes on to replace the queue.
            if (aData.Priority < curSoundPriority)
                return;

            // Stored before the group loop because CommentatorConditionCheck reads this field and
            // takes no card argument. The assignment must stay ahead of the loop, or the checks
            // would compare against the previous call's card.
            this.cardTID = cardTID;

            List<string> playList = new List<string>();
            // Each nonzero element of CommentatorList is a group ID. Each group contributes at
            // most one randomly chosen clip, and the clips are queued in list order.
            for (int i = 0; i < aData.CommentatorList.Length; i++)
            {
                if (aData.CommentatorList[i] != 0)
                {
                    // Two specific group IDs are skipped at one stadium ID when Config.isMLB is
                    // set. The remaining groups in the list are still processed.
                    if ( Config.isMLB && (aData.CommentatorList[i] == 500001 || aData.CommentatorList[i] == 500002) && Instance.dataMgr.setInfo.stadiumTID == 210002 )                   
                        continue;

                    // Null means no entry in the group matched the current state, so that group is
                    // left out of the playlist without an error.
                    string fileName = CommentatorConditionCheck(aData.CommentatorList[i]);
                    if (fileName != null)
                        playList.Add(fileName);
                }
            }

            // Only a non-empty playlist disturbs the existing queue. A situation that qualifies by
            // priority but matches no clip leaves the previous commentary running.
            if (playList.Count != 0)
            {
                // StopSound clears the queue and resets the priority to 0. The new priority
                // therefore has to be assigned after this call, or it would be wiped.
                StopSound();
                curSoundPriority = aData.Priority;
                for (int i = 0; i < playList.Count; i++)
                {
                    this.m_SoundList.Add(playList[i]);
                }
                // Starts the first clip at once; the remaining clips wait for Update to find
                // gameSound idle.
                PlaySound();
            }
        }

        /// <summary>
        /// Empties the pending queue and marks the manager idle with priority 0. It does not call
        /// gameSound, so it has no effect on a clip already handed over. Any exception is
        /// swallowed.
        /// </summary>
        public void StopSound()
        {
            try
            {
                m_SoundList.Clear();
                curSoundPriority = 0;
            }
            catch (Exception e)
            {
            }
        }    

        /// <summary>
        /// Hands the head of the queue to gameSound and removes it from the queue. It does nothing
        /// when the queue is empty, and exceptions from the sound call are swallowed.
        /// </summary>
        void PlaySound()
        {
            if (m_SoundList.Count == 0)
                return;

            try
            {
                gameMgr.gameSound.PlayCommentary(m_SoundList[0]);
                m_SoundList.RemoveAt(0);
            }
            catch(Exception e)
            {
            }
        }

        /// <summary>
        /// Must be called repeatedly for any clip after the first to play. Each time gameSound
        /// reports that no commentary is playing, the next clip starts. Once the queue is empty,
        /// StopSound resets the priority so that lower-priority situations are accepted again.
        /// </summary>
        public void Update()
        {
            if (!gameMgr.gameSound.isPlayingCommentary)
            {
                if (m_SoundList.Count > 0)
                    PlaySound();
                else
                    StopSound();
            }
        }

        /// <summary>
        /// Returns one clip file name from a group, or null. Every entry of the group is tested on
        /// its own: its Func picks the check type and its Param picks the case within that check.
        /// Every entry whose case fits the current state becomes a candidate. A group can therefore
        /// hold several entries with different Params, and the one that fits the moment is used.
        /// When several fit, one is drawn at random.
        /// </summary>
        string CommentatorConditionCheck(int GroupTID)
        {
            List<CommentatorListData> listData = CommentatorListTBL.GetCommentatorListData(GroupTID);
            // A missing or empty group yields null, which PlayCommentary treats as no clip for
            // that group.
            if (listData == null || listData.Count == 0)
                return null;

            List<string> analysisList = new List<string>();

            for (int i = 0; i < listData.Count; i++)
            {
                // Func is stored as an int and cast to the enum. A value that matches no case adds
                // nothing for that entry.
                CommentatorCheckType func = (CommentatorCheckType)listData[i].Func;
                switch (func)
                {
                    // Random entries always qualify; the random choice among candidates happens
                    // after the loop.
                    case CommentatorCheckType.Random:
                        analysisList.Add(listData[i].FileName);
                        break;
                    case CommentatorCheckType.RivalMatch:
                        // Param 0 always qualifies. A Param other than 0 or 1 qualifies only when
                        // it equals the current stadium ID.
                        if (listData[i].Param == 0)
                        {
                            analysisList.Add(listData[i].FileName);
                            break;
                        }
                        if (listData[i].Param == 1)
                        {
                            TeamListData rivalTeam = TeamListTBL.GetData(gameMgr.homeTeam.teamInfo.teamTID);
                            if (rivalTeam == null)
                                break;
                        }
                        else if (Instance.dataMgr.setInfo.stadiumTID == listData[i].Param)
                        {
                            analysisList.Add(listData[i].FileName);
                        }
                        break;
                    case CommentatorCheckType.OverTime:
                        // Only the top half of the 10th inning qualifies, so the check does not
                        // fire again in the 11th or later innings.
                        if (gameMgr.gameInfo.inning == 10 && gameMgr.gameInfo.inningType == InningType.Top)
                        {
                            analysisList.Add(listData[i].FileName);
                        }
                        break;
                    case CommentatorCheckType.PreInningScored:
                        {
                            // inningScore is negated when the half-inning belongs to the side that
                            // is not the user's team. The away side bats in the top half and the
                            // home side in the bottom. Example: inningScore 2, home is the user's
                            // team, top half gives -2, which matches Param 3 entries.
                            int preInningScore = gameMgr.gameInfo.inningScore;
                            if (gameMgr.homeTeam.isMyTeam)
                            {

                                if (gameMgr.gameInfo.inningType == InningType.Top)
                                    preInningScore = -preInningScore;
                            }
                            else
                            {
                                if (gameMgr.gameInfo.inningType == InningType.Bottom)
                                    preInningScore = -preInningScore;
                            }

                            // Param 0 matches any score, Param 1 a score of zero, Param 2 a
                            // positive adjusted score and Param 3 a negative one.
                            if (listData[i].Param == 0)
                            {
                                analysisList.Add(listData[i].FileName);
                            }
                            else if (listData[i].Param == 1)
                            {
                                if (preInningScore == 0)
                                    analysisList.Add(listData[i].FileName);
                            }
                            else if (listData[i].Param == 2)
                            {
                                if (preInningScore > 0)
                                    analysisList.Add(listData[i].FileName);
                            }
                            else if (listData[i].Param == 3)
                            {
                                if (preInningScore < 0)
                                    analysisList.Add(listData[i].FileName);
                            }
                        }
                        break;
                    case CommentatorCheckType.GameResult:
                        // The three comparisons cover every pair of scores, so the -1 start value
                        // never survives. The result is 0 when the isMyTeam side leads, 1 when it
                        // trails and 2 when the score is tied. Example: home 3, away 5, home is
                        // the user's team gives 1, which matches Param 1 entries.
                        int result = -1;
                        if(gameMgr.gameInfo.homeScore > gameMgr.gameInfo.awayScore)
                        {
                            if (gameMgr.homeTeam.isMyTeam)
                            {
                                result = 0;
                            }
                            else
                            {
                                result = 1;
                            }
                        }
                        if (gameMgr.gameInfo.homeScore < gameMgr.gameInfo.awayScore)
                        {
                            if (gameMgr.homeTeam.isMyTeam)
                            {
                                result = 1;
                            }
                            else
                            {
                                result = 0;
                            }
                        }
                        if (gameMgr.gameInfo.homeScore == gameMgr.gameInfo.awayScore)
                            result = 2;

                        if (listData[i].Param == 0)
                        {
                            if (result == 0)
                                analysisList.Add(listData[i].FileName);
                        }
                        else if(listData[i].Param == 1)
                        {
                            if (result == 1)
                                analysisList.Add(listData[i].FileName);
                        }
                        else if (listData[i].Param == 2)
                        {
                            if (result == 2)
                                analysisList.Add(listData[i].FileName);
                        }
                        break;
                    case CommentatorCheckType.OutCount:
                        // Params 0 to 2 match out counts 0 to 2 one for one. Any other out count
                        // or Param matches nothing.
                        int outCount = gameMgr.gameInfo.outCount;
                        if (outCount == 0)
                        {
                            if (listData[i].Param == 0)
                            {
                                analysisList.Add(listData[i].FileName);
                            }
                        }
                        else if (outCount == 1)
                        {
                            if (listData[i].Param == 1)
                            {
                                analysisList.Add(listData[i].FileName);
                            }
                        }
                        else if (outCount == 2)
                        {
                            if (listData[i].Param == 2)
                            {
                                analysisList.Add(listData[i].FileName);
                            }
                        }
                        break;
                    case CommentatorCheckType.Runner:
                        // A missing runner comes back as null. Each Param names one exact base
                        // occupancy, and the other two bases must be empty. Param 1 is first only,
                        // 2 is second only, 3 is third only, 4 is first and second, 5 is first and
                        // third, 6 is second and third, and 7 is bases loaded. Empty bases match
                        // no Param.
                        Player runner1B = gameMgr.playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_1B);
                        Player runner2B = gameMgr.playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_2B);
                        Player runner3B = gameMgr.playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_3B);
                        if (listData[i].Param == 1)
                        {
                            if(runner1B != null && runner2B == null && runner3B == null)
                                analysisList.Add(listData[i].FileName);
                        }
                        else if (listData[i].Param == 2)
                        {
                            if (runner1B == null && runner2B != null && runner3B == null)
                                analysisList.Add(listData[i].FileName);
                        }
                        else if (listData[i].Param == 3)
                        {
                            if (runner1B == null && runner2B == null && runner3B != null)
                                analysisList.Add(listData[i].FileName);
                        }
                        else if (listData[i].Param == 4)
                        {
                            if (runner1B != null && runner2B != null && runner3B == null)
                                analysisList.Add(listData[i].FileName);
                        }
                        else if (listData[i].Param == 5)
                        {
                            if (runner1B != null && runner2B == null && runner3B != null)
                                analysisList.Add(listData[i].FileName);
                        }
                        else if (listData[i].Param == 6)
                        {
                            if (runner1B == null && runner2B != null && runner3B != null)
                                analysisList.Add(listData[i].FileName);
                        }
                        else if (listData[i].Param == 7)
                        {
                            if (runner1B != null && runner2B != null && runner3B != null)
                                analysisList.Add(listData[i].FileName);
                        }

                        break;
                    case CommentatorCheckType.BatterAdmission:
                        // Param 0 matches any batter. Any other Param matches only when it equals
                        // the card ID stored by PlayCommentary.
                        if ( listData[i].Param == 0 )
                            analysisList.Add(listData[i].FileName);
                        else if( cardTID == listData[i].Param )
                            analysisList.Add(listData[i].FileName);

                        break;
                    case CommentatorCheckType.ThreeBA_OrMore:
                        // Param encodes at-bats and hits together. At 3 at-bats it equals the hit
                        // count (0 to 3). At 4 at-bats it is 4 plus hits (4 to 8), at 2 at-bats 9
                        // plus hits (9 to 11), and at 5 at-bats 12 plus hits (12 to 17). Example:
                        // 2 hits in 4 at-bats matches Param 6. Other at-bat counts match nothing.
                        if (m_AtBat == 3)
                        {
                            if (m_Hits == 0 && listData[i].Param == 0)
                                analysisList.Add(listData[i].FileName);
                            else if (m_Hits == 1 && listData[i].Param == 1)
                                analysisList.Add(listData[i].FileName);
                            else if (m_Hits == 2 && listData[i].Param == 2)
                                analysisList.Add(listData[i].FileName);
                            else if (m_Hits == 3 && listData[i].Param == 3)
                                analysisList.Add(listData[i].FileName);
                        }
                        else if (m_AtBat == 4)
                        {
                            if (m_Hits == 0 && listData[i].Param == 4)
                                analysisList.Add(listData[i].FileName);
                            else if (m_Hits == 1 && listData[i].Param == 5)
                                analysisList.Add(listData[i].FileName);
                            else if (m_Hits == 2 && listData[i].Param == 6)
                                analysisList.Add(listData[i].FileName);
                            else if (m_Hits == 3 && listData[i].Param == 7)
                                analysisList.Add(listData[i].FileName);
                            else if (m_Hits == 4 && listData[i].Param == 8)
                                analysisList.Add(listData[i].FileName);
                        }
                        else if (m_AtBat == 2)
                        {
                            if (m_Hits == 0 && listData[i].Param == 9)
                                analysisList.Add(listData[i].FileName);
                            else if (m_Hits == 1 && listData[i].Param == 10)
                                analysisList.Add(listData[i].FileName);
                            else if (m_Hits == 2 && listData[i].Param == 11)
                                analysisList.Add(listData[i].FileName);
                        }
                        else if (m_AtBat == 5)
                        {
                            if (m_Hits == 0 && listData[i].Param == 12)
                                analysisList.Add(listData[i].FileName);
                            else if (m_Hits == 1 && listData[i].Param == 13)
                                analysisList.Add(listData[i].FileName);
                            else if (m_Hits == 2 && listData[i].Param == 14)
                                analysisList.Add(listData[i].FileName);
                            else if (m_Hits == 3 && listData[i].Param == 15)
                                analysisList.Add(listData[i].FileName);
                            else if (m_Hits == 4 && listData[i].Param == 16)
                                analysisList.Add(listData[i].FileName);
                            else if (m_Hits == 5 && listData[i].Param == 17)
                                analysisList.Add(listData[i].FileName);
                        }

                        break;
                    case CommentatorCheckType.HomerunBefore:
                        // Only a Param 0 entry can match, and only while m_bHomerun is set.
                        if (m_bHomerun && listData[i].Param == 0)
                            analysisList.Add(listData[i].FileName);

                        break;
                    case CommentatorCheckType.RunnerExist:


                        // Counts runners of the dead type. Param 0 matches when there are none and
                        // Param 1 when there is at least one.
                        int count = gameMgr.runnerAIMgr.GetRunnerCount(runnerCountType.dead);
                        if ( listData[i].Param == 0 && count == 0)
                            analysisList.Add(listData[i].FileName);
                        else if( listData[i].Param == 1 && count > 0 )
                            analysisList.Add(listData[i].FileName);

                        // This is a separate if, not part of the else-if chain. A Param above 1 is
                        // therefore compared with the stored card ID regardless of the runner
                        // count.
                        if( listData[i].Param > 1 && cardTID == listData[i].Param )
                            analysisList.Add(listData[i].FileName);                        


                        break;
                    case CommentatorCheckType.FirstBall:
                        // The pitch count is strikes plus balls. Param 0 always matches, Param 1
                        // matches the first pitch (count 0), and Params 2 and 3 match counts 1 and
                        // 2. Example: 1 ball and 1 strike gives 2, which matches Param 3.
                        int count1 = gameMgr.gameInfo.strikeCount + gameMgr.gameInfo.ballCount;
                        if( listData[i].Param == 0 )
                            analysisList.Add(listData[i].FileName);
                        else if( listData[i].Param == 1 && count1 == 0 )
                            analysisList.Add(listData[i].FileName);
                        else if (listData[i].Param == 2 && count1 == 1)
                            analysisList.Add(listData[i].FileName);
                        else if (listData[i].Param == 3 && count1 == 2)
                            analysisList.Add(listData[i].FileName);
                        break;
                    case CommentatorCheckType.BallCount:

                        int strikeCount = gameMgr.gameInfo.strikeCount;
                        int ballCount = gameMgr.gameInfo.ballCount;
                        // Params run through counts in order: 0 to 2 are no strikes with 1 to 3
                        // balls, 3 to 6 are one strike with 0 to 3 balls, and 7 to 10 are two
                        // strikes with 0 to 3 balls. Example: 1 strike and 2 balls matches Param
                        // 5. The 0-0 count has no Param.
                        if (listData[i].Param == 0 && strikeCount == 0 && ballCount == 1)
                            analysisList.Add(listData[i].FileName);
                        else if (listData[i].Param == 1 && strikeCount == 0 && ballCount == 2)
                            analysisList.Add(listData[i].FileName);
                        else if (listData[i].Param == 2 && strikeCount == 0 && ballCount == 3)
                            analysisList.Add(listData[i].FileName);
                        else if (listData[i].Param == 3 && strikeCount == 1 && ballCount == 0)
                            analysisList.Add(listData[i].FileName);
                        else if (listData[i].Param == 4 && strikeCount == 1 && ballCount == 1)
                            analysisList.Add(listData[i].FileName);
                        else if (listData[i].Param == 5 && strikeCount == 1 && ballCount == 2)
                            analysisList.Add(listData[i].FileName);
                        else if (listData[i].Param == 6 && strikeCount == 1 && ballCount == 3)
                            analysisList.Add(listData[i].FileName);
                        else if (listData[i].Param == 7 && strikeCount == 2 && ballCount == 0)
                            analysisList.Add(listData[i].FileName);
                        else if (listData[i].Param == 8 && strikeCount == 2 && ballCount == 1)
                            analysisList.Add(listData[i].FileName);
                        else if (listData[i].Param == 9 && strikeCount == 2 && ballCount == 2)
                            analysisList.Add(listData[i].FileName);
                        else if (listData[i].Param == 10 && strikeCount == 2 && ballCount == 3)
                            analysisList.Add(listData[i].FileName);

                        break;
                    case CommentatorCheckType.BallJudge:
                        // Each entry is tested separately, so a strike satisfies a Param 3 entry
                        // whether or not the batter swung. A Param 4 entry additionally needs
                        // isSwing. Strikeouts split on isSwing into Params 5 and 6. Param 7
                        // depends only on a feint pitch release, because every earlier branch
                        // requires a different Param.
                        if (gameMgr.gameInfo.hitResult == HitResult.Ball && listData[i].Param == 0)
                        {
                            analysisList.Add(listData[i].FileName);
                        }
                        else if (gameMgr.gameInfo.hitResult == HitResult.Balls && listData[i].Param == 1)
                        {
                            analysisList.Add(listData[i].FileName);
                        }
                        else if (gameMgr.gameInfo.hitResult == HitResult.HitByPitch && listData[i].Param == 2)
                        {
                            analysisList.Add(listData[i].FileName);
                        }
                        else if (gameMgr.gameInfo.hitResult == HitResult.Strike && listData[i].Param == 3)
                        {
                            analysisList.Add(listData[i].FileName);
                        }
                        else if (gameMgr.gameInfo.isSwing && gameMgr.gameInfo.hitResult == HitResult.Strike && listData[i].Param == 4)
                        {
                            analysisList.Add(listData[i].FileName);
                        }
                        else if (gameMgr.gameInfo.isSwing && gameMgr.gameInfo.hitResult == HitResult.StrikeOut && listData[i].Param == 5)
                        {
                            analysisList.Add(listData[i].FileName);
                        }
                        else if (!gameMgr.gameInfo.isSwing && gameMgr.gameInfo.hitResult == HitResult.StrikeOut && listData[i].Param == 6)
                        {
                            analysisList.Add(listData[i].FileName);
                        }
                        else if(gameMgr.gameInfo.pitchRelease == PitchRelease.Feint && listData[i].Param == 7)
                        {
                            analysisList.Add(listData[i].FileName);
                        }

                        break;
                    case CommentatorCheckType.HoldBase:
                        // Param 0 always matches. Params 1 to 3 match when holdBase is the first,
                        // second or third base respectively.
                        if (listData[i].Param == 0)
                        {
                            analysisList.Add(listData[i].FileName);
                        }
                        else
                        {
                            if (gameMgr.gameInfo.holdBase == BaseType.Base_1)
                            {
                                if (listData[i].Param == 1)
                                    analysisList.Add(listData[i].FileName);
                            }
                            else if (gameMgr.gameInfo.holdBase == BaseType.Base_2)
                            {
                                if (listData[i].Param == 2)
                                    analysisList.Add(listData[i].FileName);
                            }
                            else if (gameMgr.gameInfo.holdBase == BaseType.Base_3)
                            {
                                if (listData[i].Param == 3)
                                    analysisList.Add(listData[i].FileName);
                            }
                        }
                        break;
                    case CommentatorCheckType.FoulDirection:
                        {
                            // The bands are symmetric around zero. Param 0 covers -100 < LR <=
                            // -40, Param 1 covers 40 <= LR < 100, and Param 2 covers |LR| >= 100.
                            // Example: LR -60 matches Param 0, LR 150 matches Param 2, and LR 20
                            // matches none.
                            float LRValue = gameMgr.gameInfo.LRValue;
                            if (listData[i].Param == 0)
                            {
                                if(LRValue <= -40 && LRValue > -100)
                                    analysisList.Add(listData[i].FileName);
                            }
                            else if (listData[i].Param == 1)
                            {
                                if (LRValue >= 40 && LRValue < 100)
                                    analysisList.Add(listData[i].FileName);
                            }
                            else if (listData[i].Param == 2)
                            {
                                if (LRValue <= -100 || LRValue >= 100 )
                                    analysisList.Add(listData[i].FileName);
                            }
                        }

                        break;
                    case CommentatorCheckType.BuntDirection:
                        // Param 0 always matches. Otherwise Param 1 covers 22.5 <= LR < 50, Param
                        // 2 covers the centre band strictly between -22.5 and 22.5, and Param 3
                        // covers -50 < LR <= -22.5. A value with |LR| >= 50 matches nothing.
                        if (listData[i].Param == 0)
                        {
                            analysisList.Add(listData[i].FileName);
                        }
                        else
                        {
                            float LRValue = gameMgr.gameInfo.LRValue;
                            if (listData[i].Param == 1)
                            {
                                if ( LRValue >= 22.5f && LRValue < 50 )
                                    analysisList.Add(listData[i].FileName);
                            }
                            else if (listData[i].Param == 2)
                            {
                                if (LRValue > -22.5f && LRValue < 22.5f)
                                    analysisList.Add(listData[i].FileName);
                            }
                            else if (listData[i].Param == 3)
                            {
                                if (LRValue <= -22.5f && LRValue > -50)
                                    analysisList.Add(listData[i].FileName);
                            }
                        }

                        break;
                    case CommentatorCheckType.InFieldHitDirection:

                        // An impact distance above 60 disqualifies every entry of this type,
                        // including Param 0. Above Param 0, only a ball whose type is HitBall is
                        // examined.
                        float dist = gameMgr.gameInfo.impactDistance;
                        if (60f < dist)
                        {
                            break;
                        }
                        else if (listData[i].Param == 0)
                        {
                            analysisList.Add(listData[i].FileName);
                        }
                        else if (gameMgr.ballMgr.ballType == BallType.HitBall)
                        {
                            float LR = gameMgr.gameInfo.LRValue;
                            float LH = gameMgr.gameInfo.LHValue;
                            float force = gameMgr.gameInfo.hitForce;

                            UnityEngine.Vector3 startPos = gameMgr.ballMgr.ballPhysics.GetStartPos();

                            // Params 1 to 4 are LR bands of 40 to 50, 5 to 20, -20 to -5 and -50
                            // to -40. Each also needs LH between 5 and 10 and a hit force of at
                            // least 300.
                            if (listData[i].Param == 1)
                            {
                                if (40 <= LR && LR <= 50 && 5 <= LH && LH <= 10 && 300 <= force)
                                    analysisList.Add(listData[i].FileName);
                            }
                            else if (listData[i].Param == 2)
                            {
                                if (5 <= LR && LR <= 20 && 5 <= LH && LH <= 10 && 300 <= force)
                                    analysisList.Add(listData[i].FileName);
                            }
                            else if (listData[i].Param == 3)
                            {
                                if (-20 <= LR && LR <= -5 && 5 <= LH && LH <= 10 && 300 <= force)
                                    analysisList.Add(listData[i].FileName);
                            }
                            else if (listData[i].Param == 4)
                            {
                                if (-50 <= LR && LR <= -40 && 5 <= LH && LH <= 10 && 300 <= force)
                                    analysisList.Add(listData[i].FileName);
                            }
                            else
                            {
                                // Params 5 to 8 apply only when the impact distance is 50 or less,
                                // and a Param outside 1 to 8 matches nothing. This break leaves
                                // the switch for the current entry only; the loop goes on to the
                                // next entry.
                                if (50 < dist)
                                {
                                    break;
                                }
                                else if (listData[i].Param == 5)
                                {
                                    // Param 5 needs |LR| <= 5 and LH from 0 to 6. Params 6 and 7
                                    // need LR between 20 and 40 or between -40 and -20, LH from 5
                                    // to 10 and force no more than 400. Param 8 needs LH from 40
                                    // to 90 and force above 100, with any LR.
                                    if (-5 <= LR && LR <= 5 && 0 <= LH && LH <= 6)
                                        analysisList.Add(listData[i].FileName);
                                }
                                else if (listData[i].Param == 6)
                                {
                                    if (20 <= LR && LR <= 40 && 5 <= LH && LH <= 10 && force <= 400)
                                        analysisList.Add(listData[i].FileName);
                                }
                                else if (listData[i].Param == 7)
                                {
                                    if (-40 <= LR && LR <= -20 && 5 <= LH && LH <= 10 && force <= 400)
                                        analysisList.Add(listData[i].FileName);
                                }
                                else if (listData[i].Param == 8)
                                {
                                    if (40 <= LH && LH <= 90 && 100 < force)
                                        analysisList.Add(listData[i].FileName);
                                }
                            }
                        }

                        break;
                    case CommentatorCheckType.OutFieldHitDirection:
                        // Param 0 matches any ball. Higher Params need a ball of type HitBall.
                        if ( listData[i].Param == 0 )
                        {
                            analysisList.Add(listData[i].FileName);
                        }
                        else if (gameMgr.ballMgr.ballType == BallType.HitBall)
                        {
                            float LR = gameMgr.gameInfo.LRValue;
                            // Beyond bigHitDistance only Param 6 can match, whatever the LR value.
                            if(gameMgr.gameInfo.impactDistance > Singleton<GameGlobal>.Inst.bigHitDistance)
                            {
                                if (listData[i].Param == 6)
                                    analysisList.Add(listData[i].FileName);
                            }
                            else if (listData[i].Param == 1)
                            {
                                // Params 1 to 5 split LR into five adjacent bands. Param 1 is
                                // below -23, Param 4 is -23 to -9, Param 2 is -9 to 9, Param 5 is
                                // 9 to 23, and Param 3 is 23 and above. Lower bounds are
                                // inclusive.
                                if (LR < -23 )
                                    analysisList.Add(listData[i].FileName);
                            }
                            else if (listData[i].Param == 2)
                            {
                                if (LR >= -9 && LR < 9 )
                                    analysisList.Add(listData[i].FileName);
                            }
                            else if (listData[i].Param == 3)
                            {
                                if (LR >= 23)
                                    analysisList.Add(listData[i].FileName);
                            }
                            else if (listData[i].Param == 4)
                            {
                                if (LR >= -23 && LR < -9 )
                                    analysisList.Add(listData[i].FileName);
                            }
                            else if (listData[i].Param == 5)
                            {
                                if (LR >= 9 && LR < 23)
                                    analysisList.Add(listData[i].FileName);
                            }
                        }
                        break;
                    case CommentatorCheckType.DefenderCatch:
                        break;
                    case CommentatorCheckType.Hit:
                        // Param 0 matches any ball. Higher Params need a ball of type HitBall.
                        if (listData[i].Param == 0)
                        {
                            analysisList.Add(listData[i].FileName);
                        }
                        else if (gameMgr.ballMgr.ballType == BallType.HitBall)
                        {
                            float LR = gameMgr.gameInfo.LRValue;
                            float LH = gameMgr.gameInfo.LHValue;

                            // A fence collision on the first bounce item allows only Param 18.
                            // Otherwise, a ball landing within outFieldDistance with LH at most 10
                            // is handled by the short low-ball bands. Everything else falls to the
                            // long-ball branch.
                            if (gameMgr.ballMgr.ballPhysics.GetBallBounceItem(0).GetFenceCollision())
                            {
                                if (listData[i].Param == 18)
                                    analysisList.Add(listData[i].FileName);
                            }
                            else if (gameMgr.gameInfo.impactDistance <= Singleton<GameGlobal>.Inst.outFieldDistance && LH <= 10)
                            {
                                // Params 1 to 7 are LR bands of width 10 running from above 30
                                // down to -30 and below. Example: LR 15 falls in 10 < LR <= 20,
                                // which matches Param 3.
                                if (listData[i].Param == 1)
                                {
                                    if (LR > 30)
                                        analysisList.Add(listData[i].FileName);
                                }
                                else if (listData[i].Param == 2)
                                {
                                    if (LR <= 30 && LR > 20)
                                        analysisList.Add(listData[i].FileName);
                                }
                                else if (listData[i].Param == 3)
                                {
                                    if (LR <= 20 && LR > 10)
                                        analysisList.Add(listData[i].FileName);
                                }
                                else if (listData[i].Param == 4)
                                {
                                    if (LR <= 10 && LR > -10)
                                        analysisList.Add(listData[i].FileName);
                                }
                                else if (listData[i].Param == 5)
                                {
                                    if (LR <= -10 && LR > -20)
                                        analysisList.Add(listData[i].FileName);
                                }
                                else if (listData[i].Param == 6)
                                {
                                    if (LR <= -20 && LR > -30)
                                        analysisList.Add(listData[i].FileName);
                                }
                                else if (listData[i].Param == 7)
                                {
                                    if (LR <= -30)
                                        analysisList.Add(listData[i].FileName);
                                }
                            }
                            else
                            {
                                // Long hits are split by bigHitDistance. Below it, even Params 8,
                                // 10 and 12 use the left, centre and right bands of the outfield
                                // check. At or beyond it, odd Params 9, 11 and 13 use the same
                                // bands.
                                if (gameMgr.gameInfo.impactDistance < Singleton<GameGlobal>.Inst.bigHitDistance)
                                {
                                    if (listData[i].Param == 8)
                                    {
                                        if (LR < -23)
                                            analysisList.Add(listData[i].FileName);
                                    }
                                    else if (listData[i].Param == 10)
                                    {
                                        if (LR >= -9 && LR < 9)
                                            analysisList.Add(listData[i].FileName);
                                    }
                                    else if (listData[i].Param == 12)
                                    {
                                        if (LR >= 23)
                                            analysisList.Add(listData[i].FileName);
                                    }
                                }
                                else if (gameMgr.gameInfo.impactDistance >= Singleton<GameGlobal>.Inst.bigHitDistance )
                                {
                                    if (listData[i].Param == 9)
                                    {
                                        if (LR < -23)
                                            analysisList.Add(listData[i].FileName);
                                    }
                                    else if (listData[i].Param == 11)
                                    {
                                        if (LR >= -9 && LR < 9)
                                            analysisList.Add(listData[i].FileName);
                                    }
                                    else if (listData[i].Param == 13)
                                    {
                                        if (LR >= 23)
                                            analysisList.Add(listData[i].FileName);
                                    }
                                }

                                // Checked after the distance split rather than inside it, so
                                // Params 14 to 17 apply at any long-ball distance. Params 16 and
                                // 17 overlap the outer bands: LR -50, for example, satisfies both
                                // Param 16 and Param 8 or 9.
                                if(listData[i].Param == 14)
                                {
                                    if(LR >= -23 && LR < -9)
                                        analysisList.Add(listData[i].FileName);
                                }
                                else if(listData[i].Param == 15)
                                {
                                    if (LR >= 9 && LR < 23)
                                        analysisList.Add(listData[i].FileName);
                                }
                                else if (listData[i].Param == 16)
                                {
                                    if (LR < -40 )
                                        analysisList.Add(listData[i].FileName);
                                }
                                else if (listData[i].Param == 17)
                                {
                                    if (LR > 40)
                                        analysisList.Add(listData[i].FileName);
                                }
                            }
                        }
                        break;
                    case CommentatorCheckType.Homerun:
                        // Counts runners of the normal type. Params 1 to 4 match 0 to 3 runners,
                        // so Param is the runner count plus 1. Example: two runners match Param 3.
                        // Param 0 always matches.
                        int count2 = gameMgr.runnerAIMgr.GetRunnerCount(runnerCountType.normal);
                        if (listData[i].Param == 0)
                            analysisList.Add(listData[i].FileName);
                        else if (listData[i].Param == 1 && count2 == 0)
                            analysisList.Add(listData[i].FileName);
                        else if (listData[i].Param == 2 && count2 == 1)
                            analysisList.Add(listData[i].FileName);
                        else if (listData[i].Param == 3 && count2 == 2)
                            analysisList.Add(listData[i].FileName);
                        else if (listData[i].Param == 4 && count2 == 3)
                            analysisList.Add(listData[i].FileName);

                        break;
                    case CommentatorCheckType.FoulCall:

                        // Param 0 always matches and Param 1 needs a FlyOut result. Params 2 to 4
                        // reuse the same LR bands as the foul direction check: -100 < LR <= -40,
                        // 40 <= LR < 100, and |LR| >= 100.
                        if (listData[i].Param == 0)
                            analysisList.Add(listData[i].FileName);
                        else if (listData[i].Param == 1 && gameMgr.gameInfo.hitResult == HitResult.FlyOut)
                            analysisList.Add(listData[i].FileName);
                        else
                        {
                            float LR = gameMgr.gameInfo.LRValue;
                            if (listData[i].Param == 2)
                            {
                                if (LR <= -40 && LR > -100)
                                    analysisList.Add(listData[i].FileName);
                            }
                            else if (listData[i].Param == 3)
                            {
                                if (LR >= 40 && LR < 100)
                                    analysisList.Add(listData[i].FileName);
                            }
                            else if (listData[i].Param == 4)
                            {
                                if (LR <= -100 || LR >= 100)
                                    analysisList.Add(listData[i].FileName);
                            }
                        }

                        break;
                    case CommentatorCheckType.Error:
                        // Params 1 and 2 depend only on the ball type at the time of the call,
                        // HitBall or ThrowBall.
                        if( listData[i].Param == 0 )
                        {
                            // 무조건
                            analysisList.Add(listData[i].FileName);
                        }
                        else if (listData[i].Param == 1 && gameMgr.ballMgr.ballType == BallType.HitBall )
                        {
                            // 내야에 잡아서
                            analysisList.Add(listData[i].FileName);
                        }
                        else if (listData[i].Param == 2 && gameMgr.ballMgr.ballType == BallType.ThrowBall)
                        {
                            // 송구로 실패
                            analysisList.Add(listData[i].FileName);
                        }

                        break;
                    case CommentatorCheckType.HustlePlay:
                        // Only Param 0 entries can match, and they always do.
                        if ( listData[i].Param == 0 )
                            analysisList.Add(listData[i].FileName);

                        break;
                    case CommentatorCheckType.DefenderThrow:
                        // Only Param 0 entries can match, and they always do.
                        if (listData[i].Param == 0)
                            analysisList.Add(listData[i].FileName);

                        break;
                    case CommentatorCheckType.DefenderThrowResult:
                        // Param 0 always matches, Param 1 needs an Out turn result and Param 2
                        // needs a Safe turn result.
                        if (listData[i].Param == 0)
                        {
                            analysisList.Add(listData[i].FileName);                            
                        }
                        else if (listData[i].Param == 1 && gameMgr.gameInfo.turnResult == TurnResult.Out)
                        {
                            analysisList.Add(listData[i].FileName);
                        }
                        else if (listData[i].Param == 2 && gameMgr.gameInfo.turnResult == TurnResult.Safe)
                        {
                            analysisList.Add(listData[i].FileName);
                        }                            
                        break;
                    case CommentatorCheckType.HoldJudge:
                        // On an Out turn result only Param 1 entries match. On any other result
                        // only Param 0 entries match.
                        if (gameMgr.gameInfo.turnResult == TurnResult.Out)
                        {
                            if(listData[i].Param == 1 )
                                analysisList.Add(listData[i].FileName);
                        }
                        else if( listData[i].Param == 0)
                        {
                            analysisList.Add(listData[i].FileName);
                        }
                        break;
                    case CommentatorCheckType.Steal:
                        // Each stealInfo flag is paired with its own Param: 0 for first to second,
                        // 1 for second to third, 2 for third to home. When several flags are set,
                        // an entry still matches through the flag its Param names.
                        if (gameMgr.gameInfo.stealInfo.steal1Bto2B && listData[i].Param == 0)
                        {
                            analysisList.Add(listData[i].FileName);
                        }
                        else if (gameMgr.gameInfo.stealInfo.steal2Bto3B && listData[i].Param == 1)
                        {
                            analysisList.Add(listData[i].FileName);
                        }
                        else if (gameMgr.gameInfo.stealInfo.steal3BtoHome && listData[i].Param == 2)
                        {
                            analysisList.Add(listData[i].FileName);
                        }
                        break;
                    case CommentatorCheckType.StealSuccess:
                        // Only Param 0 entries are added by this check.
                        if( listData[i].Param == 0)
                        {
                            // 무조건
                            analysisList.Add(listData[i].FileName);
                        }
                        else if( listData[i].Param == 1 )
                        {
                            Player player = gameMgr.playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_1B);
                            if (player != null)
                            {
                                if (!gameMgr.gameInfo.stealInfo.steal1Bto2B || player.aiRunner.isOut)
                                    player = null;
                            }

                            if (player == null)
                            {
                                player = gameMgr.playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_2B);
                                if (player != null)
                                {
                                    if (!gameMgr.gameInfo.stealInfo.steal2Bto3B || player.aiRunner.isOut)
                                        player = null;
                                }
                            }

                            if (player == null)
                            {
                                player = gameMgr.playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_3B);
                                if (player != null)
                                {
                                    if (!gameMgr.gameInfo.stealInfo.steal3BtoHome || player.aiRunner.isOut)
                                        player = null;
                                }
                            }                            

                        }
                        break;
                    case CommentatorCheckType.StealFail:
                        break;
                }
            }

            // No candidates means this group yields no clip for the situation.
            if (analysisList.Count == 0)
                return null;

            // With int arguments, UnityEngine.Random.Range excludes the upper bound, so the index
            // lies between 0 and Count - 1 and each candidate is equally likely. Example: three
            // candidates give index 0, 1 or 2.
            int randomIndex = UnityEngine.Random.Range(0, analysisList.Count);
            return analysisList[randomIndex];
        }


    }

}
