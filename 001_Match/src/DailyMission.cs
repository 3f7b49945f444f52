/*
 * Keeps the daily mission state: a ResetInfo with the reset count, reset cost and expiry timer,
 * and a list of Item objects built from server values. The expected order is Init, then
 * SetDailyMissionInfo, which empties the list and sets the timer and count. Next comes AddMission
 * for each mission and then Refresh, which works out the cost of the next reset and each item's
 * state. The reset limits come from the MissionDailyChangeTBL singleton, and the counting
 * properties compare those limits with resetCount. sortMissionList and
 * eligibleRewardSlotNumberList read the states that Refresh sets, so they are only current after a
 * Refresh.
 */
using System.Collections.Generic;
using Manage;
using Line_DelayedInitializer;
using System.Linq;

public class DailyMission : IMission
{
    /// <summary>
    /// Reset counter and the cost of the next reset. RefreshResetInfo fills in moneyType, useGold
    /// and useCash from the change table.
    /// </summary>
    public class ResetInfo
    {
        public MoneyType moneyType;

        public int useGold;
        public int useCash;
        public int useMileage;

        public int resetCount;

        public ExpireTimer dailyResetExpire;

        /// <summary>
        /// Starts the expiry timer with the remaining time and stores the number of resets already
        /// used.
        /// </summary>
        public void Set( int dailyResetRemain, int resetCount )
        {
            dailyResetExpire.Active( dailyResetRemain );
            this.resetCount = resetCount;
        }
    }

    /// <summary>
    /// One daily mission slot. The table row is found by TID, and the reward row by the slot
    /// number.
    /// </summary>
    public class Item
    {
        public enum State
        {
            None,
            EligibleReward,
            OnGoing,
            Completed,

            Max,
        }

        /// <summary>
        /// taskCount is capped at the maximum, so clearCount 7 with clearCountMax 5 gives 5.
        /// missionState stays None until Refresh runs.
        /// </summary>
        public Item( int slotNumber, int TID, int clearCount, int clearCountMax, bool isReceiveReward )
        {
            missionTBLData  = MissionDailyTBL.GetData( TID );

            uiSlotNum       = slotNumber;
            taskCount       = clearCount <= clearCountMax ? clearCount : clearCountMax;
            maxTaskCount    = clearCountMax;
            isRewardReceived= isReceiveReward;
        }

        public State missionState { get; private set; }

        public DailyMissionTBLData missionTBLData { get; private set; }
        public DailyMissionRewardTBLData rewardTBLData { get; private set; }

        public int maxTaskCount { get; private set; }
        public int taskCount { get; private set; }
        public int uiSlotNum { get; private set; }
        public bool isRewardReceived { get; set; }

        /// <summary>
        /// Percentage truncated toward zero: 1 of 3 gives 33, and 3 of 4 gives 75. Returns -1 when
        /// the maximum is below 1.
        /// </summary>
        public int progress
        {
            get
            {
                if ( maxTaskCount < 1 || taskCount > maxTaskCount )
                    return -1;

                return (int)( ( (float)taskCount /(float)maxTaskCount ) * 100.0f );
            }
        }

        public int rewardCount
        {
            get
            {
                if ( null != rewardTBLData && null != rewardTBLData.rewardItemList )
                {
                    return rewardTBLData.rewardItemList.Count;
                }

                return -1;
            }
        }

        /// <summary>
        /// True once the task count reaches the maximum and the reward has not been taken; a
        /// maximum of 0 counts as reached at once.
        /// </summary>
        public bool isAbleReceiveReward
        {
            get
            {
                if ( taskCount >= maxTaskCount && isRewardReceived == false )
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Only runs when the mission's table row was found. It then removes reward entries whose
        /// itemCount is 0 from the reward row's list, in place.
        /// </summary>
        public void Apply()
        {
            if ( null != missionTBLData )
            {
                rewardTBLData = MissionDailyRewardTBL.GetData( uiSlotNum );
                
                if ( null == rewardTBLData )
                {
                    return;
                }
                for ( int count = 0; count < rewardTBLData.rewardItemList.Count; count++ )
                {
                    if ( rewardTBLData.rewardItemList[count].itemCount == 0 )
                    {
                        rewardTBLData.rewardItemList.RemoveAt( count );
                        // Steps back so that the element which moved into the removed position is
                        // checked next.
                        --count;
                    }
                }
            }
        }

        /// <summary>
        /// Priority order: a received reward means Completed, otherwise a claimable reward means
        /// EligibleReward, and anything else is OnGoing.
        /// </summary>
        public void Refresh()
        {   
            if ( isRewardReceived == true )
            {
                missionState = State.Completed;
            }
            else if ( isAbleReceiveReward == true )
            {
                missionState = State.EligibleReward;
            }   
            else
            {
                missionState = State.OnGoing;
            }
        }
        public void SetRewardData( DailyMissionRewardTBLData rewardTBLData )
        {
            this.rewardTBLData = rewardTBLData;
        }
    }

    public ResetInfo missionResetInfo { get; private set; }
    private List<Item> missionList;
    /// <summary>
    /// OrderBy is a stable sort on the enum value, so None items come first, then EligibleReward,
    /// OnGoing and Completed. Items with the same state keep the order in which they were added. A
    /// new list is built on every call.
    /// </summary>
    public List<Item> sortMissionList
    {
        get
        {
            IEnumerable<Item> sortMissionList = missionList.OrderBy( mission => mission.missionState );
            return sortMissionList == null ? new List<Item>() : sortMissionList.ToList();
        }
    }

    #region DAILY MISSION CALC
    /// <summary>
    /// A negative free-reset count in the table is reported as -1.
    /// </summary>
    public int freeResetMax
    {
        get
        {
            int count = Singleton<MissionDailyChangeTBL>.Inst.freeResetCount;
            if ( count >= 0 )
            {
                return count;
            }

            return -1;
        }
    }

    public int cashResetMax
    {
        get
        {      
            int count = Singleton<MissionDailyChangeTBL>.Inst.chargeResetCount;
            if ( count >= 0 )
            {
                return count;
            }

            return -1;
        }
    }

    /// <summary>
    /// Sum of the free and paid limits. For example, 2 free plus 3 paid gives 5.
    /// </summary>
    public int totalResetMax
    {
        get
        {
            int count = freeResetMax + cashResetMax;;
            if ( count >= 0 )
            {
                return count;
            }

            return -1;
        }
    }

    public int totalRemainReset
    {
        get
        {
            if ( null != missionResetInfo )
            {
                int result = totalResetMax - missionResetInfo.resetCount;
                return result;
            }

            return -1;
        }
    }

    /// <summary>
    /// While free resets are left, counts against the free limit only, otherwise against the total.
    /// With 2 free and 3 paid: resetCount 1 gives 2-1=1, and resetCount 3 gives 5-3=2.
    /// </summary>
    public int currentRemainReset
    {
        get
        {
            if ( null != missionResetInfo )
            {
                int result = ( isAbleFreeReset == true ? freeResetMax : totalResetMax ) - missionResetInfo.resetCount;
                return result;
            }

            return -1;
        }
    }

    public bool isAbleReset
    {
        get
        {
            if ( missionResetInfo != null && missionResetInfo.resetCount < totalResetMax )
            {
                return true;
            }

            return false;
        }
    } 

    public bool isAbleFreeReset
    {
        get
        {
            if ( missionResetInfo != null && missionResetInfo.resetCount < freeResetMax )
            {
                return true;
            }

            return false;
        }
    } 

    #endregion

    /// <summary>
    /// Checks each item's counts directly, so unlike eligibleRewardSlotNumberList it does not
    /// depend on Refresh having run.
    /// </summary>
    public bool isRemainReceiveReward
    {
        get
        {
            if ( null != missionList )
            {
                for ( int count = 0; count < missionList.Count; count++ )
                {
                    if ( missionList[count].isAbleReceiveReward == true )
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }

    /// <summary>
    /// Collects the slot numbers of items whose last refreshed state is EligibleReward. Items
    /// without table data are skipped.
    /// </summary>
    public List<int> eligibleRewardSlotNumberList
    {
        get
        {
            List<int> slotNumberList = new List<int>();

            for ( int count = 0; count < missionList.Count; count++ )
            {
                if ( null != missionList[count] && null != missionList[count].missionTBLData )
                {
                    if ( missionList[count].missionState == Item.State.EligibleReward )
                    {
                        slotNumberList.Add( missionList[count].uiSlotNum );
                    }
                }
            }

            return slotNumberList;
        }
    }

    public bool isTodayExpire
    {
        get
        {
            if ( null == missionResetInfo )
                return false;

            return missionResetInfo.dailyResetExpire.isExpire;
        }
    }


    /// <summary>
    /// Replaces the mission list but keeps an existing ResetInfo, so reset state lasts through a
    /// second Init.
    /// </summary>
    public void Init()
    {
        missionList = new List<Item>();
        if ( null == missionResetInfo )
            missionResetInfo = new ResetInfo();
    }

    public void Clear()
    {
        if ( null != missionList )
        {
            missionList.Clear();
        }
    }

    /// <summary>
    /// Sets the list to null. Members that loop over missionList without a null check, such as
    /// RefreshMissionList and eligibleRewardSlotNumberList, need Init to run again first.
    /// </summary>
    public void Destroy()
    {
        if ( null != missionList )
        {
            missionList.Clear();
            missionList = null;
        }
    }

    /// <summary>
    /// Gives reward data to the first rewardCount items by their position in the list. Nothing
    /// happens when rewardCount is larger than the number of missions; otherwise rewardList must
    /// have at least rewardCount entries.
    /// </summary>
    public void InsertMissionRewardList( int rewardCount, List<DailyMissionRewardTBLData> rewardList )
    {
        if ( null != missionList && null != missionList )
        {
            if ( rewardCount <= missionList.Count )
            {
                for ( int count = 0; count < rewardCount; count++ )
                {
                    missionList[count].SetRewardData( rewardList[count] );
                }
            }
        }
    }

    /// <summary>
    /// Returns the first item, in the order added, whose table row has this TID, or null if none
    /// does.
    /// </summary>
    public Item FindMissionBaseFromTID( int TID )
    {
        if ( null != missionList )
        {
            for ( int count = 0; count < missionList.Count; count++ )
            {
                if ( TID == missionList[count].missionTBLData.TID )
                {
                    return missionList[count];
                }
            }
        }

        return null;
    }

    public Item FindMissionBaseFromSlotNum( int slotNum )
    {
        if ( null != missionList )
        {
            for ( int count = 0; count < missionList.Count; count++ )
            {
                if ( slotNum == missionList[count].uiSlotNum )
                {
                    return missionList[count];
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Recomputes the next reset cost first and then every item's state. The two steps do not
    /// depend on each other.
    /// </summary>
    public void Refresh()
    {
        RefreshResetInfo(); 
        RefreshMissionList();
    }
    public void RefreshMissionList()
    {
        foreach ( Item item in missionList )
        {
            item.Refresh();
        }
    }

    public void SetResetCount( int count )
    {
        if ( null != missionResetInfo )
        {
            missionResetInfo.resetCount = count;
        }
    }

    /// <summary>
    /// Empties the mission list so the AddMission calls that follow rebuild it from scratch.
    /// </summary>
    public void SetDailyMissionInfo( int dailyResetRemain, int missionCount, int resetCount )
    {
        Clear();
        missionResetInfo.Set( dailyResetRemain, resetCount );
    }

    /// <summary>
    /// The new item goes into the list of the DailyMission held by the MissionManager singleton,
    /// which is this object only when this object is that singleton's dailyMission. Apply runs
    /// before the add, so the reward data is already resolved.
    /// </summary>
    public void AddMission( int slotNumber, int TID, int clearCount, int clearCountMax, bool isReceiveReward )
    {
        Item item = new Item( slotNumber, TID, clearCount, clearCountMax, isReceiveReward );
        item.Apply();
        if ( null != Singleton<MissionManager>.Inst.dailyMission.missionList )
        {
            Singleton<MissionManager>.Inst.dailyMission.missionList.Add( item );
        }
    }

    /// <summary>
    /// Only works out a cost while a reset is still allowed.
    /// </summary>
    private void RefreshResetInfo()
    {
        if ( isAbleReset == true )
        {
            // Reads the change-table row for the next reset, resetCount + 1. After one reset, for
            // example, it uses row 2.
            DailyMissionChangeTBLData dailyMissionChangeData = MissionDailyChangeTBL.GetData( missionResetInfo.resetCount + 1 );        
            if ( null != missionResetInfo )
            {
                // Both costs go to zero first, so only the currency named by moneyType ends up
                // with a cost; any other money type leaves both at zero.
                missionResetInfo.useGold    = 0;        
                missionResetInfo.useCash    = 0;        
                missionResetInfo.moneyType  = (MoneyType)dailyMissionChangeData.moneyType;       

                switch ( missionResetInfo.moneyType )
                {
                case MoneyType.Gold:
                    missionResetInfo.useGold    = dailyMissionChangeData.itemCount;
                    break;
                case MoneyType.Cash:
                    missionResetInfo.useCash    = dailyMissionChangeData.itemCount;
                    break;
                }
            }
        }
    }
}
