/*
 * Defines the parts of one replay clip: game situation, batter, pitcher, defensive throws, base
 * runners and a target TID. Each class follows a Reset/Set pattern: Reset puts fields back to
 * markers such as -1, and Set copies another instance field by field, building new objects for the
 * items of nested lists. Clip's Reset and Set pass the call on to each part in turn. Runner keeps
 * four RunnerData slots, and a slot counts as filled only when its TID is positive.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Replay
{
    /// <summary>
    /// The constructor does not call Reset, so a new Clip starts with order 0 and the enum's zero
    /// value for type. Each part still resets itself in its own constructor.
    /// </summary>
    public class Clip
    {
        public int order;
        public ClipType type;
        public Common common = new Common();
        public Batter batter = new Batter();
        public Pitcher pitcher = new Pitcher();
        public Defender defender = new Defender();
        public Runner runner = new Runner();
        public Situation situation = new Situation();

        public Clip()
        {
        }

        public void Reset()
        {
            this.order = -1;
            this.type = ClipType.None;
            this.common.Reset();
            this.batter.Reset();
            this.pitcher.Reset();
            this.defender.Reset();
            this.runner.Reset();
            this.situation.Reset();
        }

        /// <summary>
        /// data must have every part non-null; each part is copied into this clip's existing object
        /// rather than replacing it.
        /// </summary>
        public void Set(Clip data)
        {
            this.order = data.order;
            this.type = data.type;

            this.common.Set(data.common);
            this.batter.Set(data.batter);
            this.pitcher.Set(data.pitcher);
            this.defender.Set(data.defender);
            this.runner.Set(data.runner);
            this.situation.Set(data.situation);
        }
    }

    /// <summary>
    /// The constructor's Reset sets every field to -1, so an unset field can't be mistaken for a
    /// real count of 0.
    /// </summary>
    public class Common
    {
        public int inningtype;
        public int inning;
        public int count_S;
        public int count_B;
        public int count_O;
        public int batterOrder;

        public Common()
        {
            this.Reset();
        }

        public void Reset()
        {
            this.inningtype = -1;
            this.inning = -1;
            this.count_S = -1;
            this.count_B = -1;
            this.count_O = -1;
            this.batterOrder = -1;
        }

        public void Set(Common data)
        {
            this.inningtype = data.inningtype;
            this.inning = data.inning;
            this.count_S = data.count_S;
            this.count_B = data.count_B;
            this.count_O = data.count_O;
            this.batterOrder = data.batterOrder;
        }
    }

    public class Batter
    {
        public int TID;
        public batter_swing swingType;
        public int swingTiming;
        public bool IsBunt;
        public Vector2 hitPoint;
        public Vector3 hitPos;
        public float hitLH;
        public float hitLR;
        public float hitForce;

        public Batter()
        {
            this.Reset();
        }

        /// <summary>
        /// Vectors go back to zero but the three hit floats go to -1, so the floats, not the
        /// vectors, show that nothing was recorded.
        /// </summary>
        public void Reset()
        {
            this.TID = -1;
            this.swingTiming = -1;
            this.swingType = batter_swing.none;
            this.IsBunt = false;
            this.hitPoint = Vector2.zero;
            this.hitPos = Vector3.zero;
            this.hitLH = -1f;
            this.hitLR = -1f;
            this.hitForce = -1f;
        }

        public void Set(Batter data)
        {
            this.TID = data.TID;
            this.swingType = data.swingType;
            this.swingTiming = data.swingTiming;
            this.IsBunt = data.IsBunt;
            this.hitPoint = data.hitPoint;
            this.hitPos = data.hitPos;
            this.hitLH = data.hitLH;
            this.hitLR = data.hitLR;
            this.hitForce = data.hitForce;
        }
    }

    public class Pitcher
    {
        public int TID;
        public int pitchCount;

        public int pitchTID;
        public PitchType pitchType;
        public Vector2 pitchPoint;

        public CarelessPitchType errorType;

        public Pitcher()
        {
            this.Reset();
        }

        /// <summary>
        /// Both enums take their Max member as the cleared value, and Export writes it as its
        /// integer.
        /// </summary>
        public void Reset()
        {
            this.TID = -1;
            this.pitchCount = -1;
            this.pitchTID = -1;
            this.pitchType = PitchType.Max;
            this.pitchPoint = Vector2.zero;
            this.errorType = CarelessPitchType.Max;
        }

        public void Set(Pitcher data)
        {
            this.TID = data.TID;
            this.pitchCount = data.pitchCount;
            this.pitchTID = data.pitchTID;
            this.pitchType = data.pitchType;
            this.pitchPoint = data.pitchPoint;
            this.errorType = data.errorType;
        }
    }

    /// <summary>
    /// Set rebuilds the list from new copies of data's items. Its null check covers a throwList set
    /// to null through the public field.
    /// </summary>
    public class Defender
    {
        public List<ThrowData> throwList;

        public Defender()
        {
            this.throwList = new List<ThrowData>();
        }

        public void Reset()
        {
            this.throwList.Clear();
        }

        public void Set(Defender data)
        {
            if (this.throwList == null)
            {
                this.throwList = new List<ThrowData>();
            }
            this.throwList.Clear();
            foreach (var iter in data.throwList)
            {
                ThrowData throwData = new ThrowData();
                throwData.Set(iter);
                this.throwList.Add(throwData);
            }
        }
    }

    /// <summary>
    /// Four RunnerData slots created once in the constructor and refilled in place; the private
    /// setter keeps the array itself from being replaced by outside code.
    /// </summary>
    public class Runner
    {
        public RunnerData[] runnerList { get; private set; }

        public Runner()
        {
            this.runnerList = new RunnerData[4];
            for (int i = 0; i < this.runnerList.Length; ++i)
            {
                this.runnerList[i] = new RunnerData();
            }
            this.Reset();
        }

        public void Reset()
        {
            for (int i = 0; i < this.runnerList.Length; ++i)
            {
                this.runnerList[i].Reset();
            }
        }

        /// <summary>
        /// Copies slot by slot. A slot whose source has a TID of 0 or below is reset instead of
        /// copied, so no old runner stays behind in it.
        /// </summary>
        public void Set(Runner data)
        {
            for (int i = 0; i < this.runnerList.Length; ++i)
            {
                if (data.runnerList[i].isValid == false)
                {
                    this.runnerList[i].Reset();
                    continue;
                }
                this.runnerList[i].Set(data.runnerList[i]);
            }
        }

        /// <summary>
        /// The target slot is data.onBase, so onBase must be 0 to 3. With isForce false, a slot
        /// that is already valid is kept; with the default true it is overwritten. data's values
        /// are copied, not stored.
        /// </summary>
        public void Add(RunnerData data, bool isForce = true)
        {
            if (this.runnerList[data.onBase].isValid == false || isForce)
            {
                this.runnerList[data.onBase].Set(data);
            }
        }

        /// <summary>
        /// Stores the given BaseRun object itself, not a copy, in the list of slot onBase.
        /// </summary>
        public void Add(int onBase, BaseRun data, bool isForce = true)
        {
            this.runnerList[onBase].baserunList.Add(data);
        }

        /// <summary>
        /// Marks the first runner whose onBase field equals onBase as stealing with the given
        /// delay; if none matches, nothing changes. Slots are matched by their onBase value, not by
        /// array index.
        /// </summary>
        public void Insert(int onBase, float delay)
        {
            foreach (var iter in runnerList)
            {
                if (iter.onBase == onBase)
                {
                    iter.IsSteal = true;
                    iter.stealDelay = delay;

                    return;
                }
            }
        }
    }

    public class Situation
    {
        public int targetTID;

        public Situation()
        {
            this.Reset();
        }

        public void Reset()
        {
            this.targetTID = -1;
        }

        public void Set(Situation data)
        {
            this.targetTID = data.targetTID;
        }
    }

    public class ThrowData
    {
        public int catchPlayerTID;
        public float throwDelay;
        public int throwBase;

        public ThrowData()
        {
            this.Reset();
        }

        public void Reset()
        {
        }

        public void Set(ThrowData data)
        {
            this.catchPlayerTID = data.catchPlayerTID;
            this.throwDelay     = data.throwDelay;
            this.throwBase      = data.throwBase;
        }
    }

    public class RunnerData
    {
        public int TID;
        public int onBase;

        public float leadDist;
        public float leadDelay;

        public bool     IsSteal;         //  state : steal
        public float    stealDelay;

        public int endBase;

        public List<BaseRun> baserunList;

        public RunnerData()
        {
            this.Reset();
        }

        /// <summary>
        /// Needs a positive TID, so both the -1 that Reset sets and 0 count as an empty slot.
        /// </summary>
        public bool isValid { get { return 0 < this.TID; } }

        public void Reset()
        {
            this.TID        = -1;
            this.onBase     = -1;

            this.leadDist   = -1f;
            this.leadDelay  = -1f;

            this.IsSteal    = false;
            this.stealDelay = -1f;

            this.endBase    = -1;

            // The list is created on the first Reset, which the constructor runs; later calls
            // clear that same list.
            if (this.baserunList == null)
            {
                this.baserunList = new List<BaseRun>();
            }
            this.baserunList.Clear();
        }

        /// <summary>
        /// Relies on baserunList being non-null, which the constructor ensures, and clones each
        /// base run one by one.
        /// </summary>
        public void Set(RunnerData data)
        {
            this.TID = data.TID;
            this.onBase = data.onBase;

            this.leadDist = data.leadDist;
            this.leadDelay = data.leadDelay;

            this.IsSteal = data.IsSteal;
            this.stealDelay = data.stealDelay;

            this.endBase = data.endBase;

            this.baserunList.Clear();
            foreach (var iter in data.baserunList)
            {
                BaseRun newBaserun = new BaseRun();
                newBaserun.Set(iter);
                this.baserunList.Add(newBaserun);
            }
        }
    }

    /// <summary>
    /// The constructor leaves every field at zero, including the base fields; only Reset sets them
    /// to -1.
    /// </summary>
    public class BaseRun
    {
        public float delay;
        public Vector3 startPos;
        public int targetBase;
        public int pathStartBase;

        public BaseRun()
        { }

        public void Reset()
        {
            delay = 0f;
            startPos = Vector3.zero;
            targetBase = -1;
            pathStartBase = -1;
        }

        public void Set(BaseRun data)
        {
            this.delay = data.delay;
            this.startPos = data.startPos;
            this.targetBase = data.targetBase;
            this.pathStartBase = data.pathStartBase;
        }
    }
}
