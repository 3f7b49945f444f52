/*
 * Tracks a club player's growth: Training holds experience, training count, break status and a
 * staff exp bonus for one card. From table data it derives whether the card can next gain exp,
 * train or upgrade. Attribute ties a slot index to a skill-list table row, and Attributes keeps
 * three slots and adds their stat bonuses into one StatUnit. The constructor and OnUpgrade
 * dereference the PlayerMyClubTBL row for the card, so the cardTID must have a row there.
 */
using System;
using System.Collections.Generic;
using Data.MyClub;
using Manage;

namespace MyClub
{
    public class Training
    {
        public int                      cardTID { get; private set; }
        public int                      cardKindTID { get; private set; }
        public int                      exp { get; private set; }
        public int                      count { get; private set; }
        public int                      breakCureCount { get; private set; }
        public int                      trainingPoint { get; private set; }
        public bool                     isBreak { get; private set; }
        public double                   staffExpUpRate { get; private set; }
        public bool                     isStaffExpBuff { get { return 0 < staffExpUpRate; } }
        /// <summary>
        /// Exp needed at the current training count, so each count step can have its own threshold;
        /// it is 0 without exp data.
        /// </summary>
        public int                      maxExp { get { return expData == null ? 0 : expData.GetExp(count); } }
        public int                      maxCount { get { return data.maxTrainingCount; } }
        public bool                     isExpMax { get { return maxExp <= exp; } }
        public bool                     isTrainingMax { get { return maxCount <= count; } }
        public bool                     isAbleExpUp { get { return IsAbleExpUp(); } }
        public bool                     isAbleTraining { get { return IsAbleTraining(); } }
        public bool                     isAbleUpgrade { get { return IsAbleUpgrade(); } }
        public bool                     isGrowing { get { return IsGrowing(); } }
        public State                    state { get { return GetState(); } }
        public float                    expRate { get { return GetExpRate(exp); } }
        public int                      expPercnet { get { return GetExpPercent(); } }
        public float                    trainingRate { get { return GetTrainingRate(); } }
        public PlayerMyClubData         data { get; private set; }
        public PlayerExpData            expData { get; private set; }
        public enum                     State { None, ExpUp, Training, Upgarade };
        /// <summary>
        /// Count equals PlayerDetailStat.Max, giving one training flag per detail stat.
        /// </summary>
        public enum                     Type { Count = PlayerDetailStat.Max };                  //!< 훈련 플래그 수 (세부 능력치마다 하나)

        public Training(int cardTID, int cardKindTID)
        {
            this.cardTID          = cardTID;
            this.cardKindTID      = cardKindTID;

            staffExpUpRate        = 0;

            data = PlayerMyClubTBL.GetData(cardTID);
            expData = PlayerExpTBL.GetData(data.expTID);
        }

        public void Reset()
        {
            SetExp(0);
            SetCount(0);
            SetBreakCureCount(0);
            SetBreak(0);
        }

        public void Build(int exp, int count)
        {
            SetExp(exp);
            SetCount(count);
        }

        /// <summary>
        /// Switches to the upgraded card's table rows but keeps exp, count and break state.
        /// </summary>
        public void OnUpgrade(int cardTID, int cardKindTID)
        {
            this.cardTID        = cardTID;
            this.cardKindTID    = cardKindTID;

            data            = PlayerMyClubTBL.GetData(cardTID);
            expData         = PlayerExpTBL.GetData(data.expTID);
        }

        public void SetStaffExpUp(double rate)
        {
            staffExpUpRate = rate;
        }
        public void SetExp(int exp)
        {
            this.exp = exp;
        }
        public void AddExp(int exp)
        {
            this.exp += exp;
        }
        public void SetCount(int count)
        {
            this.count = count;
        }
        public void SetBreak(byte btBreak)
        {
            // Any nonzero byte sets the break flag.
            isBreak = btBreak == 0 ? false : true;
        }
        public void SetBreak(bool isBreak)
        {
            this.isBreak = isBreak;
        }
        public void SetBreakCureCount(int breakCount)
        {
            breakCureCount = breakCount;
        }
        public void SetTrainingPoint(int trainingPoint)
        {
            this.trainingPoint = trainingPoint;
        }

        /// <summary>
        /// Growing cards may gain exp while unbroken and below maxExp. Other cards ignore the break
        /// flag but stop once the training count reaches its max, for example when count equals
        /// maxCount.
        /// </summary>
        bool IsAbleExpUp()
        {                               
            if (isGrowing) return isBreak ? false : isExpMax ? false : true;
            if (isTrainingMax) return false;
            return isExpMax ? false : true;
        }
        bool IsAbleTraining()
        {
            // Training needs an unbroken card with full exp and a count still below maxCount.
            return isBreak ? false : isExpMax ? isTrainingMax ? false : true : false; 
        }
        bool IsAbleUpgrade()
        {
            bool isGrow = true;
            // Upgrade needs an unbroken card with full exp, maximum training count, and promote
            // data marking the card kind as upgradable; the isGrow comparison just tests
            // isGrowing.
            return isBreak ? false : isExpMax ? isTrainingMax ? isGrow == isGrowing : false : false;
        }
        bool IsGrowing()
        {
            // A card kind with no promote row is treated as not growing.
            MyClubPlayerPromteDefineData promoterdata = MyClubPlayerPromteDefineTBL.GetData(cardKindTID);
            if (promoterdata == null) return false;
            return promoterdata.isAbleUpgrade;
        }
        /// <summary>
        /// Checks in priority order, so a card that can gain exp reports ExpUp even if later states
        /// would also apply.
        /// </summary>
        State GetState()
        {
            if (isAbleExpUp) return State.ExpUp;
            if (isAbleTraining) return State.Training;
            if (isAbleUpgrade) return State.Upgarade;
            return State.None;
        }

        /// <summary>
        /// exp of 150 against a maxExp of 200 gives 0.75; zero or negative exp gives 0.
        /// </summary>
        public float GetExpRate(int exp)
        {
            float rate = (0 >= exp) ? 0 : (float)((float)exp / (float)maxExp);

            return rate;
        }

        int GetExpPercent()
        {
            // 0.75 becomes 75; the percent is capped at 100 when exp exceeds maxExp.
            return UnityEngine.Mathf.Min(100, Utility.RoundToInt(expRate * 100));
        }

        float GetTrainingRate()
        {
            // count 3 of maxCount 5 gives 0.6; the rate is capped at 1.
            return UnityEngine.Mathf.Min(1, 0 >= count ? 0 : count / (float)maxCount);
        }        
    }

    /// <summary>
    /// A skill slot: tID below 1 means empty, and data is looked up from the table on each read.
    /// </summary>
    public class Attribute
    {
        public int slotIdx;
        public int tID;

        public Attribute(int slotIdx)
        {
            this.slotIdx = slotIdx;
            this.tID = 0;
        }
        public Attribute(int slotIdx, int tID)
        {
            this.slotIdx = slotIdx;
            this.tID = tID;
        }

        public bool isEmpty                 { get { return tID < 1; } }
        public MyClubPlayerSkillListData data      { get { return 0 >= tID ? null : MyClubPlayerSkillListTBL.GetData(tID);} }
        public bool isVaild                 { get { return data != null; } }
        public int level                    { get { return !isVaild ? 0 : data.level; } }

        public void Reset()
        {
            slotIdx = 0;
            tID = 0;
        }
        public void Build(int slotIdx, int tID)
        {
            this.slotIdx = slotIdx;
            this.tID = tID;
        }
    }

    /// <summary>
    /// Always holds exactly three slots, created with indices 0 to 2.
    /// </summary>
    public class Attributes
    {
        List<Attribute> lst;

        public Attributes()
        {
            lst = new List<Attribute>();
            for (int i = 0; i < 3; i++) lst.Add(new Attribute(i));
        }

        public Attribute this[int slotIdx]  { get{ return lst[slotIdx]; }}
        public int maxCount                 { get{ return lst.Count; }}
        public int useCount                 { get{ return GetUseCount(); }}
        public bool isAttribute             { get{ return IsAttribute(); }}

        public void Reset()
        {
            for (int i = 0; i < lst.Count; i++) lst[i].Reset();
        }

        public void Build(Attribute data)
        {
            if (data == null) return;
            Build(data.slotIdx, data.tID);
        }
        public void Build(int slotIdx, int tID)
        {
            // Slot indices of 3 or more are ignored.
            if (lst.Count <= slotIdx) return;
            lst[slotIdx].Build(slotIdx, tID);
        }

        /// <summary>
        /// Passes every addStat entry of each valid slot to stat.Add, skipping null entries and any
        /// with a negative stat type or value.
        /// </summary>
        public StatUnit GetStat()
        {
            StatUnit stat = StatUnit.Build();

            for (int i = 0; i < lst.Count; i++)
            {
                if (lst[i].isEmpty) continue;
                if (!lst[i].isVaild) continue;
                for (int j = 0; j < lst[i].data.addStat.Length; j++)
                {
                    MyClubPlayerSkillListData.AddStat addStat = lst[i].data.addStat[j];
                    if (addStat == null) continue;
                    if (addStat.addStatData == null) continue;
                    if (addStat.addStatData.statType < 0 || addStat.addStatData.statValue < 0) continue;
                    stat.Add(addStat.addStatData.statType, addStat.addStatData.statValue);
                }
            }
            return stat;
        }

        /// <summary>
        /// Counts non-empty slots even when their tID has no table row, while IsAttribute needs at
        /// least one slot with a row.
        /// </summary>
        int GetUseCount()
        {
            int count = 0;
            for (int i = 0; i < lst.Count; i++) if (!lst[i].isEmpty) count++;
            return count;
        }
        bool IsAttribute()
        {
            for (int i = 0; i < lst.Count; i++)
                if (lst[i].isVaild)
                    if (!lst[i].isEmpty) return true;

            return false;
        }
    }
}
