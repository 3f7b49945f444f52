/*
 * Describes one player's lineup slot: card ID, batting order index and field position, and
 * pitching index and position, with -1 and PlayerPosition.Max meaning unset. Instances are copied,
 * compared and reset, and the static Swap helpers move slot fields between two instances while
 * each keeps its own cardTID.
 */
namespace Match
{
    public class LineupData
    {
        /// <summary>
        /// These defaults (0, -1, Max) form the empty slot that the parameterless constructor
        /// produces and Clear restores.
        /// </summary>
        public int cardTID = 0;
        public int batter_idx = -1;
        public PlayerPosition batter_pos = PlayerPosition.Max;
        public int pitcher_idx = -1;
        public PlayerPosition pitcher_pos = PlayerPosition.Max;

        /// <summary>
        /// A null argument returns early and keeps the defaults, which is how Clone and
        /// PlayerChangeData get an empty instance.
        /// </summary>
        public LineupData( PlayerBase playerBase = null)
        {
            if(playerBase == null)
            {
                return;
            }
            cardTID = playerBase.cardTID;
            batter_idx = playerBase.batterIndex;
            batter_pos = playerBase.batterPosition;
            pitcher_idx = playerBase.pitcherIndex;
            pitcher_pos = playerBase.pitcherPosition;
        }
        public LineupData Clone()
        {
            LineupData retData = new LineupData();
            retData.cardTID = this.cardTID;
            retData.batter_idx = this.batter_idx;
            retData.batter_pos = this.batter_pos;
            retData.pitcher_idx = this.pitcher_idx;
            retData.pitcher_pos = this.pitcher_pos;
            return retData;
        }
        /// <summary>
        /// Overwrites an existing instance instead of allocating one; PlayerChangeData.Set uses it
        /// to refresh its own copy.
        /// </summary>
        public void CopyTo(ref LineupData dstData)
        {
            dstData.cardTID = this.cardTID;
            dstData.batter_idx = this.batter_idx;
            dstData.batter_pos = this.batter_pos;
            dstData.pitcher_idx = this.pitcher_idx;
            dstData.pitcher_pos = this.pitcher_pos;
        }

        /// <summary>
        /// Compares only the four slot fields and ignores cardTID, so two different cards holding
        /// the same slot are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            LineupData target = (LineupData)obj;
            if( target == null)
            {
                return false;
            }
            if( batter_idx != target.batter_idx)
            {
                return false;
            }
            if( batter_pos != target.batter_pos)
            {
                return false;
            }
            if( pitcher_idx != target.pitcher_idx)
            {
                return false;
            }
            if (pitcher_pos != target.pitcher_pos)
            {
                return false;
            }
            return true;
        }
        public void Clear()
        {
            this.cardTID = 0;
            this.batter_idx = -1;
            this.batter_pos = PlayerPosition.Max;
            this.pitcher_idx = -1;
            this.pitcher_pos = PlayerPosition.Max;
        }
        /// <summary>
        /// A batting index above 8 or a pitching index above 4 counts as a sub slot; batter_idx 9
        /// gives true, the unset -1 values give false.
        /// </summary>
        public bool IsSubPosition()
        {
            if( 8 < this.batter_idx)
            {
                return true;
            }
            if(4 < this.pitcher_idx)
            {
                return true;
            }
            return false;
        }
        public bool IsPitcherPosition()
        {
            if( !PlayerDefinePositionIdTBL.IsBatter((int)this.pitcher_pos))
            {
                return true;
            }
            return false;
        }
        public static void Swap<T>(ref T lhs, ref T rhs)
        {
            T temp = lhs;
            lhs = rhs;
            rhs = temp;
        }
        //포지션 스위칭
        public static void SwapPlayer(LineupData src, LineupData dst)
        {
            // Exchanges all four slot fields but not cardTID, so each card takes the other's
            // batting and pitching slot; a null argument does nothing.
            if (src == null || dst == null)
            {
                return;
            }
            Swap<int>(ref src.batter_idx, ref dst.batter_idx );
            Swap<PlayerPosition>(ref src.batter_pos, ref dst.batter_pos);
            Swap<int>(ref src.pitcher_idx, ref dst.pitcher_idx);
            Swap<PlayerPosition>(ref src.pitcher_pos, ref dst.pitcher_pos );
        }
        // 투수 교대
        public static void SwapPitcher(LineupData src, LineupData dst)
        {
            // Like SwapPlayer, but pitcher_pos stays with each instance.
            Swap<int>(ref src.batter_idx, ref dst.batter_idx);
            Swap<PlayerPosition>(ref src.batter_pos, ref dst.batter_pos);
            Swap<int>(ref src.pitcher_idx, ref dst.pitcher_idx);

        }
        public static void SwapDefensePosition(LineupData src, LineupData dst)
        {
            if (src == null || dst == null)
            {
                return;
            }
            // Only the field position moves; batting and pitching indices stay put.
            Swap<PlayerPosition>(ref src.batter_pos, ref dst.batter_pos);
        }
    }

}
