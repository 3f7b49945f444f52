/*
 * An editable copy of one lineup entry: a Player reference plus a LineupData owned by the entry,
 * so MatchChangeManager can rearrange it without altering the live player's lineup. PositionChange
 * and PlayerChange swap two entries whole, then swap selected fields back to decide which slot
 * fields follow the player; IsChanged compares a copy with a live LineupData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Match
{
    public class PlayerChangeData
    {
        public Player player = null;
        public LineupData lineupData;
        public bool isChanged = false;
        public PlayerChangeData(Player player)
        {
            // Allocated before the null check, so a null player still gives an empty entry with
            // cardTID 0 and isValid false.
            lineupData = new LineupData();
            if (player == null)
            {
                return;
            }
            Set(player);
        }

        public bool isValid { get { return this.player == null ? false : true; } }
        public int cardTID { get { return this.player == null ? 0 : this.player.cardTID; } }
        /// <summary>
        /// Read the pitching fields when IsPitcherPosition holds, the batting fields otherwise;
        /// after Clear they give Max and -1.
        /// </summary>
        public PlayerPosition position { get { return this.lineupData == null ? PlayerPosition.Max : !this.lineupData.IsPitcherPosition() ? this.lineupData.batter_pos : this.lineupData.pitcher_pos; } }
        public int slotIndex { get { return this.lineupData == null ? -1 : !this.lineupData.IsPitcherPosition() ? this.lineupData.batter_idx : this.lineupData.pitcher_idx; } }
        public void Set(Player player)
        {
            if (player == null)
            {
                return;
            }
            this.player = player;
            // Copies into the entry's own LineupData, so later swaps never change
            // player.lineupData; this needs lineupData non-null, so Set can't follow Clear.
            player.lineupData.CopyTo(ref this.lineupData);
        }
        public void Reset()
        {
            this.player = null;
            lineupData.Clear();
        }
        public void Clear()
        {
            player = null;
            lineupData = null;
        }
        #region static
        private static void Swap<T>(ref T lhs, ref T rhs )
        {
            T temp = lhs;
            lhs = rhs;
            rhs = temp;
        }
        public static bool IsChanged(PlayerChangeData data, LineupData lineupData)
        {
            // A difference in any of the five copied fields, or between the held player's card and
            // the live card, counts as changed.
            if (data.lineupData.cardTID != lineupData.cardTID || data.lineupData.batter_idx != lineupData.batter_idx || data.lineupData.batter_pos != lineupData.batter_pos || data.lineupData.pitcher_idx != lineupData.pitcher_idx || data.lineupData.pitcher_pos != lineupData.pitcher_pos)
            {
                return true;
            }
            if (data.player.cardTID != lineupData.cardTID)
            {
                return true;
            }
            return false;
        }
        public static void PositionChange(PlayerChangeData inData, PlayerChangeData outData)
        {
            if(inData == null || outData == null)
            {
                return;
            }
            // Players trade entries with their lineup data, then batter_idx is swapped back, so
            // each keeps its positions but takes the other's batting order index.
            Swap<Player>(ref inData.player, ref outData.player);
            Swap<LineupData>(ref inData.lineupData, ref outData.lineupData);
            //인덱스만 
            Swap<int>(ref inData.lineupData.batter_idx, ref outData.lineupData.batter_idx);
        }
        public static void PlayerChange(PlayerChangeData inData, PlayerChangeData outData)
        {
            if (inData == null || outData == null)
            {
                return;
            }
            Swap<Player>(ref inData.player, ref outData.player);
            Swap<LineupData>(ref inData.lineupData, ref outData.lineupData);
            // After the swaps outData holds the incoming player; a lineup pitcher exchanges only
            // pitcher_pos, otherwise batter_pos and batter_idx move, giving the incoming player
            // the outgoing one's field position and batting order.
            if (outData.player.isLineupPitcher)
            {
                //투수 스위칭
                Swap<PlayerPosition>(ref inData.lineupData.pitcher_pos, ref outData.lineupData.pitcher_pos);
            }
            else
            {
                //포지션 스위칭
                Swap<PlayerPosition>(ref inData.lineupData.batter_pos, ref outData.lineupData.batter_pos);
                //인덱스만 
                Swap<int>(ref inData.lineupData.batter_idx, ref outData.lineupData.batter_idx);
            }


        }
        #endregion
    }

}
