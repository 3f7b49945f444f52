/*
 * Wraps one growth mission table row with its progress: state, current count and whether the
 * reward was received. Every value read from the row falls back to 0 or null when the row is
 * missing. Setting applies a server update only when the tID matches, and OnComplete forces the
 * mission into the finished state.
 */
using TBLDATA = MissionGrowData;

namespace Mission
{
    public class GrowthBase
    {
        public bool isNotice;

        public GrowthState state { get; private set; }
        public TBLDATA mission { get; private set; }
        public MissionRewardData reward
        {
            get
            {
                // Looks the reward row up by the mission's rewardTID on each access.
                if ( false == isVaild )
                    return null;

                return MissionRewardTBL.GetData( mission.rewardTID );
            }
        }
        public int count { get; private set; }
        public bool isReceiveReward { get; private set; }

        public int tID
        {
            get
            {
                if ( false == isVaild )
                    return 0;

                return mission.tID;
            }
        }
        public int orderBy
        {
            get
            {
                if ( false == isVaild )
                    return 0;

                return mission.orderBy;
            }
        }
        public int maxCount
        {
            get
            {
                if ( false == isVaild )
                    return 0;

                return mission.count;
            }
        }

        public bool isVaild
        {
            get
            {
                return ( null == mission ) ? false : true;
            }
        }

        public GrowthBase( TBLDATA _mission, GrowthState _state )
        {
            isNotice    = true;
            state       = _state;
            mission     = _mission;
        }

        /// <summary>
        /// Returns false and changes nothing when the tID is not this mission's. A count at or
        /// above the maximum is capped, and the state becomes Reward while the reward is unclaimed
        /// or Complete once it is claimed. For example, maximum 10 and count 12 gives count 10. A
        /// lower count sets Doing.
        /// </summary>
        public bool Setting( int tID, int count, bool isReceiveReward )
        {
            if ( IsSame( tID ) == false )
                return false;

            this.isReceiveReward = isReceiveReward;

            if ( maxCount <= count )
            {
                // Clear
                this.count = UnityEngine.Mathf.Min( maxCount, count );
                OnState( !isReceiveReward ? GrowthState.Reward : GrowthState.Complete );
            }
            else
            {
                this.count = count;
                OnState( GrowthState.Doing );
            }

            return true;
        }

        /// <summary>
        /// Fills the count to the maximum and marks the reward as received, so
        /// IsAllClearGrowthMission treats this node as done.
        /// </summary>
        public void OnComplete()
        {
            count = maxCount;
            isReceiveReward = true;

            OnState( GrowthState.Complete );
        }

        /// <summary>
        /// A missing table row never matches any tID.
        /// </summary>
        bool IsSame( int tID )
        {
            if ( false == isVaild )
                return false;

            return mission.tID == tID;
        }

        void OnState( GrowthState _state )
        {
            state = _state;
        }
    }
}
