/*
 * Stages substitutions for one team without touching the live team. Start copies either the
 * attacking side's batter and three runners or the nine defenders into PlayerChangeData entries,
 * plus the bench players who may come in. Change rearranges only these copies, and ChangeComplete
 * compares them with the live state read again through Instance to build the ChangeData list;
 * IsChanged gives a quick yes or no. The isAttack flag set by Start picks the path every later
 * call takes, and Clear ends the session.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Match
{
    public class MatchChangeManager
    {
        #region Local Value
        /// <summary>
        /// Edited copies of the on-field entries: four in attack mode (batter, then runners on
        /// first, second, third) and nine in defense mode, where index i holds PlayerPosition i +
        /// 1. Empty spots still get an entry with no player and cardTID 0.
        /// </summary>
        public PlayerChangeData[] mainPlayers;
        public List<ChangeData> changeDatas = new List<ChangeData>();
        //원본데이터로 서브 풀 데이터
        public List<PlayerChangeData> subPitchers = new List<PlayerChangeData>();
        /// <summary>
        /// After a bench player is swapped in, the same list entry holds the player who went out,
        /// so list order never changes.
        /// </summary>
        public List<PlayerChangeData> subBatters = new List<PlayerChangeData>();
        /// <summary>
        /// Card IDs touched by PlayerChange, read by IsChangedPlayer; Start, Reset and Clear empty
        /// it.
        /// </summary>
        public List<int> changeIDs = new List<int>();
        #endregion

        #region Property
        /// <summary>
        /// Set at the end of Start and cleared by Clear; IsChanged reports false while it is unset.
        /// </summary>
        public bool isStart { get; private set; }
        #endregion
        #region InValid
        /// <summary>
        /// Both team properties read Instance on every access, so they give the live team, not a
        /// snapshot from Start.
        /// </summary>
        private Team attackTeam
        {
            get { return Instance.attackTeam; }
        }
        private Team defenseTeam
        {
            get { return Instance.defenseTeam; }
        }
        #endregion
        private bool isAttack { get; set; }
        /// <summary>
        /// Must run before Change, ChangeComplete, IsChanged or Reset, which all read mainPlayers.
        /// The bench lists are appended to, not emptied, so a second Start needs Clear first.
        /// </summary>
        public void Start(bool isAttack)
        {
            this.isAttack = isAttack;
            //OutData인 MainPlayer정보 구하기
            if (isAttack)
            {
                // GetAttacker gives null for an empty base and PlayerChangeData accepts null, so
                // all four entries exist.
                mainPlayers = new PlayerChangeData[4];
                //hit,base, player 순
                mainPlayers[0] = new PlayerChangeData(GetAttacker(BaseType.Base_H));
                mainPlayers[1] = new PlayerChangeData(GetAttacker(BaseType.Base_1));
                mainPlayers[2] = new PlayerChangeData(GetAttacker(BaseType.Base_2));
                mainPlayers[3] = new PlayerChangeData(GetAttacker(BaseType.Base_3));
                //대타하기
                List<Player> players = attackTeam.GetChangeableSubBatters();
                if (players != null)
                {
                    for (int i = 0; i < players.Count; i++)
                    {
                        subBatters.Add(new PlayerChangeData(players[i]));
                    }
                }
            }
            else
            {
                int index = 0;
                //exhibitionInfo.playerSlotInfo 순
                mainPlayers = new PlayerChangeData[9];
                for (index = 0; index < mainPlayers.Length; index++)
                {
                    // Index 0 maps to PlayerPosition 1, so entries follow the position values 1
                    // through 9.
                    mainPlayers[index] = new PlayerChangeData(GetDefender((PlayerPosition)(1 + index)));
                }
                //일단 넣고
                List<Player> players = defenseTeam.GetChangeableSubBatters();
                if (players != null)
                {
                    for (int i = 0; i < players.Count; i++)
                    {
                        subBatters.Add(new PlayerChangeData(players[i]));
                    }
                }
                // Only the defending side collects bench pitchers.
                players = defenseTeam.GetChangeableSubPitchers();
                if (players != null)
                {
                    for (int i = 0; i < players.Count; i++)
                    {
                        subPitchers.Add(new PlayerChangeData(players[i]));
                    }
                }
            }
            isStart = true;
            changeIDs.Clear();

        }

        /// <summary>
        /// Rebuilds the copies and bench lists from the live team, keeping isAttack and isStart; it
        /// needs the mainPlayers array from Start, which is null after Clear.
        /// </summary>
        public void Reset()
        {
            subBatters.Clear();
            subPitchers.Clear();
            changeIDs.Clear();

            if (isAttack)
            {
                mainPlayers[0] = new PlayerChangeData(GetAttacker(BaseType.Base_H));
                mainPlayers[1] = new PlayerChangeData(GetAttacker(BaseType.Base_1));
                mainPlayers[2] = new PlayerChangeData(GetAttacker(BaseType.Base_2));
                mainPlayers[3] = new PlayerChangeData(GetAttacker(BaseType.Base_3));
                //대타하기
                var players = attackTeam.GetChangeableSubBatters();
                if (players != null)
                {
                    for (int i = 0; i < players.Count; i++)
                    {
                        subBatters.Add(new PlayerChangeData(players[i]));
                    }
                }
            }
            else
            {
                int index = 0;
                //exhibitionInfo.playerSlotInfo 순
                for (index = 0; index < mainPlayers.Length; index++)
                {
                    // Defense entries are refilled in place with Set, while the attack branch
                    // creates new entries.
                    mainPlayers[index].Set(GetDefender((PlayerPosition)(1 + index)));
                }
                //일단 넣고
                var players = defenseTeam.GetChangeableSubBatters();
                if (players != null)
                {
                    for (int i = 0; i < players.Count; i++)
                    {
                        subBatters.Add(new PlayerChangeData(players[i]));
                    }
                }
                players = defenseTeam.GetChangeableSubPitchers();
                if (players != null)
                {
                    for (int i = 0; i < players.Count; i++)
                    {
                        subPitchers.Add(new PlayerChangeData(players[i]));
                    }
                }
            }
        }

        /// <summary>
        /// Empties each entry before dropping the array and keeps the list objects, so Start can
        /// run again.
        /// </summary>
        public void Clear()
        {

            if (mainPlayers != null)
            {
                for (int i = 0; i < mainPlayers.Length; i++)
                {
                    mainPlayers[i].Clear();
                    mainPlayers[i] = null;
                }
                mainPlayers = null;
            }
            subPitchers.Clear();
            subBatters.Clear();
            changeIDs.Clear();
            isStart = false;
        }
        /// <summary>
        /// Also drops the three lists, so Start or Reset can't follow.
        /// </summary>
        public void Destroy()
        {
            this.Clear();
            this.subPitchers = null;
            this.subBatters = null;
            this.changeIDs = null;
        }

        /// <summary>
        /// outID must be an on-field entry. If inID is also on the field the two trade places
        /// through PositionChange; otherwise inID is looked up on the bench and swapped in through
        /// PlayerChange. Returns false when either card isn't found or the swap is refused.
        /// </summary>
        public bool Change(int inID, int outID)
        {
            //main outData 찾기
            var outData = FindPlayer(outID);
            var inData = FindPlayer(inID);
            // mainOut 교대 후보 선수가 있으면
            if (outData == null)
            {
                return false;
            }
            if (inData != null)
            {
                return PositionChange(inData, outData);
            }
            inData = FindSubPlayer(inID);
            if (inData == null)
            {
                return false;
            }
            return PlayerChange(inData, outData);
        }


        public bool ChangeComplete(out List<ChangeData> changeDatas)
        {
            // The out parameter is a new list built here; the field of the same name is left as it
            // is.
            changeDatas = new List<ChangeData>();
            int[] orgDatas = null;
            int[] curDatas = null;
            if (isAttack)
            {
                // Live card IDs at the batter and three bases, 0 for an empty spot, in mainPlayers
                // order.
                orgDatas = new int[4];
                Player player = GetAttacker(BaseType.Base_H);
                orgDatas[0] = player == null ? 0 : player.cardTID;
                player = GetAttacker(BaseType.Base_1);
                orgDatas[1] = player == null ? 0 : player.cardTID;
                player = GetAttacker(BaseType.Base_2);
                orgDatas[2] = player == null ? 0 : player.cardTID;
                player = GetAttacker(BaseType.Base_3);
                orgDatas[3] = player == null ? 0 : player.cardTID;
                //수비 부분 교체정보와 오리지널 라인업 정보를 비교한다.
                // 교체 정보 change

                for (int i = 0; i < this.mainPlayers.Length; i++)
                {
                    int cardTID = orgDatas[i];
                    Player outPlayer = this.mainPlayers[i].player;
                    // Each entry whose edited player differs from the live card yields
                    // ChangeData(edited card, live card); live runner 10 on first replaced by
                    // bench card 20 gives ChangeData(20, 10).
                    if (outPlayer != null && cardTID != outPlayer.cardTID)
                    {
                        changeDatas.Add(new ChangeData(outPlayer.cardTID, cardTID));
                    }
                }
            }
            else
            {
                #region 현재 라인업정보  curDatas
                // Edited card IDs of the nine field entries followed by the bench entries, 0 where
                // an entry has no player.
                curDatas = new int[mainPlayers.Length + subBatters.Count];
                for (int i = 0; i < curDatas.Length; i++)
                {
                    if (i < mainPlayers.Length)
                    {
                        curDatas[i] = mainPlayers[i].cardTID;
                    }
                    else
                    {
                        int subIndex = i - mainPlayers.Length;
                        if (subBatters != null && subIndex < subBatters.Count)
                        {
                            if (subBatters[subIndex] != null)
                            {
                                curDatas[i] = subBatters[subIndex].cardTID;
                            }
                        }

                    }
                }
                #endregion

                //현재 등록한 대기정보
                //  orgDatas
                var subs = defenseTeam.GetChangeableSubBatters();
                // Same layout filled from the live defenders and live bench list, so a bench swap
                // makes the arrays differ at both the field index and the bench index; extra tail
                // slots stay 0.
                orgDatas = new int[mainPlayers.Length + subBatters.Count];
                for (int i = 0; i < orgDatas.Length; i++)
                {
                    if (i < mainPlayers.Length)
                    {
                        Player player = GetDefender((PlayerPosition)(1 + i));
                        if (player != null)
                        {
                            orgDatas[i] = player.cardTID;
                        }
                    }
                    else
                    {
                        int subIndex = i - mainPlayers.Length;
                        if (subs != null && subIndex < subs.Count && subs[subIndex] != null)
                        {
                            orgDatas[i] = subs[subIndex].cardTID;
                        }
                    }
                }

                //수비 부분 교체정보와 오리지널 라인업 정보를 비교한다.
                for (int i = 1; i < orgDatas.Length; i++)
                {
                    //0개 이상 널값이 있으면
                    if (curDatas[i] == 0 || orgDatas[i] == 0)
                    {
                        // The scan starts at index 1, leaving index 0 to the pitcher check below,
                        // and stops at the first 0 in either array, so an empty spot ends the
                        // comparison for every later index.
                        break;
                    }
                    // Equal IDs mean the slot is unchanged or was already brought into line by an
                    // earlier FindChangedPlayers swap of orgDatas.
                    if (curDatas[i] == orgDatas[i])
                    {
                        continue;
                    }
                    // 교체 정보 change ///이전교체선수가 이후 교체선수가 아니면  재귀
                    FindChangedPlayers(ref changeDatas, curDatas, orgDatas, i, curDatas[i]);
                }

                // 투수 교체 정보
                var pitcher = GetDefender(PlayerPosition.P);
                // Entry 0 is compared with the live pitcher; a difference goes to the front as
                // ChangeData(edited card, live pitcher).
                var player1 = mainPlayers[0].player;
                if (pitcher != null && player1 != null && pitcher.cardTID != player1.cardTID)
                {
                    changeDatas.Insert(0, new ChangeData(player1.cardTID, pitcher.cardTID));
                }
            }
            // True only when at least one change was found.
            return changeDatas.Count <= 0 ? false : true;
        }
        /// <summary>
        /// Follows where the card originally at index went by finding i with curDatas[i] equal to
        /// orgDatas[index]. If orgDatas[i] is curCardTID the two cards simply traded places;
        /// otherwise it recurses from i until the chain closes. Each step inserts a ChangeData at
        /// the front and swaps orgDatas toward curDatas so the caller's later indices compare
        /// equal. Returns the index found, or -1 on a null array, a 0 met before the match, or no
        /// match.
        /// </summary>
        private int FindChangedPlayers(ref List<ChangeData> lstRes, int[] curDatas, int[] orgDatas, int index, int curCardTID)
        {
            if (curDatas == null || orgDatas == null)
            {
                return -1;
            }
            for (int i = 0; i < orgDatas.Length; i++)
            {
                if (curDatas[i] == 0 || orgDatas[i] == 0)
                {
                    // curDatas[i] null 값 체크
                    return -1;
                }
                if (curDatas[i] != orgDatas[index])
                {
                    continue;
                }

                if (orgDatas[i] != curCardTID)
                {
                    // Three-way example: orgDatas [_, A, B, C] and curDatas [_, B, C, A] from
                    // index 1 find A at 3, recurse to find C at 2 and record (B, C), then on
                    // return record (C, A), leaving orgDatas as [_, B, C, A].
                    int _index = FindChangedPlayers(ref lstRes, curDatas, orgDatas, i, curCardTID);
                    // 재귀 결과값
                    if (_index < 0)
                    {
                        return -1;
                    }
                    if (lstRes != null)
                    {
                        lstRes.Insert(0, new ChangeData(orgDatas[_index], orgDatas[index]));
                    }
                    // 두개 바꿈
                    LineupData.Swap<int>(ref orgDatas[i], ref orgDatas[index]);
                    return i;
                }
                // orgDatas[i] == curCardTID
                else
                {
                    if (lstRes != null)
                    {
                        // Two-card example: field card A at index 3 swapped with bench card B at
                        // index 9 gives orgDatas A, B and curDatas B, A there, so this records
                        // ChangeData(B, A) and swaps orgDatas to match.
                        lstRes.Insert(0, new ChangeData(orgDatas[i], orgDatas[index]));
                    }
                    // 두개 바꿈
                    LineupData.Swap<int>(ref orgDatas[i], ref orgDatas[index]);
                    return i;
                }
            }
            return -1;
        }



        public bool IsChangedPlayer(int cardTID)
        {
            return changeIDs.Contains(cardTID);
        }
        /// <summary>
        /// Compares each edited entry with the live player at the same slot and returns true on the
        /// first difference; slots with no live player are skipped.
        /// </summary>
        public bool IsChanged()
        {
            if (!isStart)
            {
                return false;
            }
            if (isAttack)
            {
                for (int i = 0; i < mainPlayers.Length; i++)
                {
                    // Entry i is compared with the attacker at BaseType value i + 1.
                    var attacker = GetAttacker((BaseType)(1 + i));
                    if (attacker == null)
                    {
                        continue;
                    }
                    if (PlayerChangeData.IsChanged(mainPlayers[i], attacker.lineupData))
                    {
                        return true;
                    }
                }
            }
            else
            {
                for (int i = 0; i < mainPlayers.Length; i++)
                {
                    var defender = GetDefender((PlayerPosition)(1 + i));
                    if (defender == null)
                    {
                        continue;
                    }
                    if (PlayerChangeData.IsChanged(mainPlayers[i], defender.lineupData))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        //같은팀교체
        private bool PositionChange(PlayerChangeData inData, PlayerChangeData outData)
        {
            //공격쪽 교체 처리
            if (isAttack)
            {
                // On the attacking side two on-field players can't trade places.
                return false;
            }
            if (this.mainPlayers == null)
            {
                return false;
            }
            // Refused when the outgoing entry holds a pitching slot, i.e. pitcher_pos is set
            // rather than Max.
            if (outData.lineupData.pitcher_pos != PlayerPosition.Max)
            {
                return false;
            }
            PlayerChangeData.PositionChange(inData, outData);
            return true;
        }

        //다른팀교체
        private bool PlayerChange(PlayerChangeData inData, PlayerChangeData outData)
        {
            if (this.mainPlayers == null)
            {
                return false;
            }
            // 이전에 교체제 이후 다시 기존 자리에 들어 오는 경우 리스트에서 빼줌 
            if (IsChangedPlayer(outData.cardTID))
            {
                changeIDs.Remove(outData.cardTID);
            }
            else
            {
                // inData 가 교체로 추가된 정보 일 수 있으니 outDataCardTID를 먼저 리스트에 넣어 줌
                changeIDs.Add(outData.cardTID);
            }


            // 교체 정보
            changeIDs.Add(inData.cardTID);
            // For example, bench card B replacing field card A leaves changeIDs holding A then B.
            PlayerChangeData.PlayerChange(inData, outData);
            return true;
        }
        /// <summary>
        /// The batter comes from attackTeam.curBatter and runners from Instance by runner position;
        /// any other BaseType gives null.
        /// </summary>
        private Player GetAttacker(BaseType type)
        {
            switch (type)
            {
                case BaseType.Base_1:
                    return Instance.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_1B);
                case BaseType.Base_2:
                    return Instance.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_2B);
                case BaseType.Base_3:
                    return Instance.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_3B);
                case BaseType.Base_H:
                    return attackTeam.curBatter;
                default:
                    break;
            }
            return null;
        }
        /// <summary>
        /// The as cast gives null when the entry isn't a Player.
        /// </summary>
        private Player GetDefender(PlayerPosition pos)
        {
            return defenseTeam.defender[pos] as Player;
        }
        /// <summary>
        /// 수비팀은 cardTID, 공격팀은 devinePosition
        /// </summary>
        /// <param name="cardTID"></param>
        /// <returns></returns>
        private PlayerChangeData FindPlayer(int cardTID)
        {
            // Searches only on-field entries for the first match; empty entries report cardTID 0,
            // so an ID of 0 matches the first empty entry.
            for (int i = 0; i < this.mainPlayers.Length; i++)
            {
                if (this.mainPlayers[i].cardTID == cardTID)
                {
                    return mainPlayers[i];
                }
            }
            return null;
        }
        private PlayerChangeData FindSubPlayer(int cardTID)
        {
            // Walks both bench lists side by side up to the longer length, checking the pitcher
            // list before the batter list at each index.
            int count = Mathf.Max(subPitchers.Count, subBatters.Count);
            for (int i = 0; i < count; i++)
            {
                if (i < subPitchers.Count && subPitchers[i].cardTID == cardTID)
                {
                    return subPitchers[i];
                }
                if (i < subBatters.Count && subBatters[i].cardTID == cardTID)
                {
                    return subBatters[i];
                }
            }
            return null;
        }
    }
}
