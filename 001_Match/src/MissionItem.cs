/*
 * Abstract base for a counted mission: current and maximum count, string IDs for the title and
 * description, a reward list, and lock flags. Subclasses fill everything in through Apply, and
 * state is worked out from these values each time it is read. CompleteLock outranks Lock, and an
 * unlocked mission is Clear once its count reaches the maximum.
 */
using System.Collections.Generic;

public abstract class MissionItem
{
    public class Reward
    {
        public int itemTID;
        public long itemCount;
    }

    public enum State
    {
        None,
        Clear,
        Unlock,
        Lock,
        CompleteLock,
    }

    public int     moveSceneTID { get; protected set; }
    public long    currentCount { get; private set; }
    /// <summary>
    /// Caps the count at the maximum for display: current 15 with maximum 10 gives 10.
    /// </summary>
    public long currentCountClampMax
    {
        get
        {
            if( currentCount <= maxCount )
            {
                return currentCount;
            }
            else
            {
                return maxCount;
            }
        }
    }
    public long    maxCount { get; protected set; }
    public List<Reward> lstReward { get; protected set; }

    /// <summary>
    /// Truncated percentage of the capped count: 3 of 4 gives 75, and any overrun gives 100.
    /// Returns 0 when the maximum is 0 or less.
    /// </summary>
    public int     percentage
    {
        get
        {
            if (maxCount > 0)
            {
                return (int)((float)currentCountClampMax / (float)maxCount * 100.0f);
            }

            return 0;
        }
    }

    public string title
    {
        get
        {
            return Manage.Utility.GetString( titleStringID );
        }
    }
    /// <summary>
    /// Formats the description with the maximum count as its argument.
    /// </summary>
    public string description
    {
        get
        {
            return Manage.Utility.GetStringFormat( descStringID, new object[] { maxCount } );
        }
    }

    /// <summary>
    /// With a maximum of 0, an unlocked mission always reports Clear.
    /// </summary>
    public State state
    {
        get
        {
            if ( isCompleteLock )
            {
                return State.CompleteLock;
            }
            else if ( isLock )
            {
                return State.Lock;
            }
            else if ( false == isLock )
            {
                if ( currentCount >= maxCount )
                {
                    return State.Clear;
                }

                return State.Unlock;
            }

            return State.None;
        }
    }

    protected bool isLock;
    protected bool isCompleteLock;
    protected int titleStringID;
    protected int descStringID;

    protected MissionItem()
    {

    }

    /// <summary>
    /// Also clears isCompleteLock, so applying new data undoes an earlier CompleteLock.
    /// </summary>
    protected void Apply(long currentCount, long maxCount, int titleStringID, int descStringID, int moveSceneTID, List<Reward> lstReward, bool isLock = false)
    {
        isCompleteLock = false;
        this.currentCount = currentCount;
        this.maxCount = maxCount;
        this.titleStringID = titleStringID;
        this.descStringID = descStringID;
        this.moveSceneTID = moveSceneTID;
        this.lstReward = lstReward;
        this.isLock = isLock;
    }

    /// <summary>
    /// Only an Unlock-state mission can be locked, so a cleared or complete-locked mission stays as
    /// it is.
    /// </summary>
    public void Lock()
    {
        if ( State.Unlock != state )
            return;

        isLock = true;
    }
    /// <summary>
    /// Does nothing while CompleteLock is set, because state then reports CompleteLock instead of
    /// Lock.
    /// </summary>
    public void Unlock()
    {
        if ( State.Lock != state )
            return;

        isLock = false;
    }
    public void CompleteLock()
    {
        isCompleteLock = true;
    }
    /// <summary>
    /// The count is not capped; state and percentage deal with values above the maximum.
    /// </summary>
    public virtual void SetCount( long count )
    {
        this.currentCount = count;
    }
}
