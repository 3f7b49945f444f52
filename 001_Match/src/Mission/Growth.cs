/*
 * Holds growth missions grouped by season: each season group's tID maps to a list of GrowthBase
 * kept in ascending orderBy. Load builds every season from the tables with all missions locked.
 * Setting then applies one server progress update, and every mission ordered below the updated one
 * is marked complete. Query methods work on a shallow copy so their reversing does not disturb the
 * stored order. Lookups of seasons that are not loaded return false, 0 or null.
 */
using System.Collections.Generic;

namespace Mission
{
    public class Growth : IMission
    {
        public Dictionary<int, List<GrowthBase>> dicMissions;

        /// <summary>
        /// The dictionary starts empty; seasons appear only after Load.
        /// </summary>
        public Growth()
        {
            if ( null == dicMissions )
                dicMissions = new Dictionary<int, List<GrowthBase>>();
            
            dicMissions.Clear();
        }

        public void Destroy()
        {
            if ( null != dicMissions )
                dicMissions.Clear();
        }

        /// <summary>
        /// Visits season indices 0 up to maxSeasonCount - 1 and skips any season whose group row or
        /// mission list is missing. Null rows are dropped, so every stored node has table data,
        /// which CompareByOrder relies on.
        /// </summary>
        public void Load()
        {
            for ( int i = 0; i < MissionGrowGroupTBL.maxSeasonCount; ++i )
            {
                MissionGrowGroupData group = null;
                List<MissionGrowData> lst    = null;

                GetListBySeason( i, ref group, ref lst );

                if ( null == group || null == lst )
                    continue;

                List<GrowthBase> nodes    = new List<GrowthBase>();
                for ( int j = 0; j < lst.Count; ++j )
                {
                    if ( null == lst[j] )
                        continue;

                    nodes.Add( new GrowthBase( lst[j], GrowthState.Lock ) );
                }

                nodes.Sort( CompareByOrder );

                // Replaces any list already stored under this season, so calling Load again
                // rebuilds the season.
                DicAdd( group.tID, nodes );
            }
        }
        /// <summary>
        /// Works on the stored list in place. It sorts in descending order so the matched mission
        /// is found before all lower-order ones, then records its order in max so each later node
        /// can be completed. For example, with orders 1 to 5 and a tID matching order 3, orders 5
        /// and 4 are untouched, 3 takes the count, and 2 and 1 are completed. If no node matches,
        /// max stays 0 and nothing is completed.
        /// </summary>
        public void Setting( int seasonTID, int tID, int count, bool isReceiveReward )
        {
            List<GrowthBase> nodes = new List<GrowthBase>();
            // TryGetValue replaces the empty list made above with the stored one. An unknown
            // season leaves the state as it was.
            if ( false == dicMissions.TryGetValue( seasonTID, out nodes ) )
                return;

            nodes.Sort( CompareByOrder );
            nodes.Reverse();

            int max = 0;
            for ( int i = 0; i < nodes.Count; ++i )
            {
                if ( true == nodes[i].Setting( tID, count, isReceiveReward ) ) 
                {
                    // 같음
                    max = nodes[i].orderBy;
                }
                else if ( nodes[i].orderBy < max )
                {
                    // 이전 미션 나올 시 전부 클리어
                    nodes[i].OnComplete();
                }
            }

            // Puts the stored list back into ascending order, which the reverse scans in the query
            // methods depend on.
            nodes.Sort( CompareByOrder );
        }
        /// <summary>
        /// True only when the mission with this tID is in Reward state, that is cleared but with
        /// its reward not yet received.
        /// </summary>
        public bool IsReward( int seasonTID, int tID )
        {
            var lst = GetMissions_Copy( seasonTID );
            if ( null == lst )
                return false;

            for ( int i = 0; i < lst.Count; ++i )
            {
                if ( GrowthState.Reward != lst[i].state ) 
                    continue;

                if ( tID == lst[i].tID )
                    return true;
            }

            return false;
        }
        /// <summary>
        /// Scans from the highest order down and returns the order of the first mission that has
        /// been reached (Doing, Reward or Complete). For example, states Complete, Complete, Doing,
        /// Lock, Lock for orders 1 to 5 give 3. If none has been reached, it returns the list
        /// count, and it returns 0 for a season that is not loaded.
        /// </summary>
        public int GetDoingNo( int seasonTID )
        {
            var lst = GetMissions_Copy( seasonTID );
            if ( null == lst )
                return 0;

            lst.Reverse();
            foreach( var node in lst )
            {
                if ( false == IsDoing( node.state ) )
                    continue;

                return node.orderBy;
            }

            // return max page
            return lst.Count;
        }
        /// <summary>
        /// Same downward scan as GetDoingNo, but returns the node itself, or null when none has
        /// been reached.
        /// </summary>
        public GrowthBase GetDoingMission( int seasonTID )
        {
            var lst = GetMissions_Copy( seasonTID );
            if ( null == lst )
                return null;

            lst.Reverse();
            foreach( var node in lst )
            {
                if ( false == IsDoing( node.state ) )
                    continue;

                return node;
            }

            return null;
        }
        /// <summary>
        /// Returns the stored list itself, or null, so sorting or editing it changes the season's
        /// state.
        /// </summary>
        public List<GrowthBase> GetMissions_Reference( int seasonTID )
        {
            List<GrowthBase> lst = null;

            if ( false == dicMissions.TryGetValue( seasonTID, out lst ) )
            {
            }

            return lst;
        }
        /// <summary>
        /// Shallow copy: a new list holding the same GrowthBase objects, so reordering it is
        /// harmless but changes to a node are shared.
        /// </summary>
        public List<GrowthBase> GetMissions_Copy( int seasonTID )
        {
            var lst = GetMissions_Reference( seasonTID );
            if ( null == lst )
                return null;

            var result = new List<GrowthBase>();
            for ( int i = 0; i < lst.Count; ++i )
            {
                result.Add( lst[i] );
            }

            return result;
        }

        private int CompareByOrder( GrowthBase left, GrowthBase right )
        {
            if ( left.mission.orderBy < right.mission.orderBy )
                return -1;
            else if ( left.mission.orderBy > right.mission.orderBy )
                return 1;

            return 0;
        }

        /// <summary>
        /// Lock and None count as not reached; Doing, Reward and Complete all count as reached.
        /// </summary>
        private bool IsDoing( GrowthState state )
        {
            switch ( state )
            {
            case GrowthState.None: return false;
            case GrowthState.Lock: return false;
            case GrowthState.Doing: return true;
            case GrowthState.Reward: return true;
            case GrowthState.Complete: return true;
            }

            return false;
        }

        private void DicAdd( int key, List<GrowthBase> lst )
        {
            if ( dicMissions.ContainsKey(key) )
            {
                dicMissions.Remove( key );
            }

            dicMissions.Add( key, lst );
        }

        /// <summary>
        /// When the season index has no group row, lst keeps the caller's value, which Load sets to
        /// null beforehand.
        /// </summary>
        private void GetListBySeason( int index, ref MissionGrowGroupData group, ref List<MissionGrowData> lst )
        {
            group = MissionGrowGroupTBL.GetDataByIndex( index );
            if ( null == group )
                return;

            lst = MissionGrowTBL.GetList( group.tID );
        }
    }
}
