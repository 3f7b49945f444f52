/*
 * Builds the achievement tree from data tables. Init creates Roots in priority order, each Root
 * creates Branches for its child categories, and each Branch creates top-level Items, which build
 * sub Items from the table's child rows for their group and step. Every Item, top-level or sub,
 * also appends itself to the flat lstItem, which FindItem, GetItem and GetItemCount search. Server
 * progress comes in through SetItems and claimed rewards through CompleteAchievement. Both swap
 * table data between a top-level Item and its sub Items, so the top-level Item ends up holding the
 * step being worked on and passed steps are locked.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Achievement : IMission
{
    public class ItemPacket
    {
        public int achievementGroup;
        /// <summary>
        /// Holds the number of steps already rewarded; SetItems looks up the step rewardStep + 1,
        /// clamped to the group's last step.
        /// </summary>
        public byte rewardStep;
        public int clearCount;
    }

    public class RewardSerialize
    {
        public class AchievementInfo
        {
            public int group;
            public int step;
        }
        public List<AchievementInfo> lstAchievementInfo;
    }

    public class RewardPacket
    {
        public class AchievementInfo
        {
            public int group;
            public int step;
        }

        public class RewardInfo
        {
            public int rewardItemTID;
            public int rewardItemCount;
        }
        public List<AchievementInfo> lstAchievementInfo;
        public List<RewardInfo> lstRewardInfo;
    }

    #region Item Class

    public class Item : MissionItem
    {
        /// <summary>
        /// A null parent marks a top-level Item, which builds its own sub Items; sub Items get this
        /// Item as parent and build none, so the tree is two levels deep.
        /// </summary>
        public Item(AchievementTBLData itemTBLData, Item parent = null)
        {
            if (itemTBLData == null)return;
            this.parent = parent;
            tblData = itemTBLData;
            step = itemTBLData.step;
            var reward = AchievementRewardTBL.GetData(itemTBLData.rewardTID);
            var lstReward = new List<Reward>();
            // Each row of the reward table entry becomes one Reward with its item TID and count,
            // in table order.
            for (var i = 0; i < reward.lstRewardDatas.Count; i++)
            {
                var r = new Reward();
                r.itemCount = reward.lstRewardDatas[i].rewardCount;
                r.itemTID = reward.lstRewardDatas[i].rewardItemTID;
                lstReward.Add(r);
            }

            if (parent == null) {
                var lstSubDatas = Singleton<AchievementTBL>.Inst.GetChildItemList(itemTBLData.subCategoryTID, itemTBLData.group, itemTBLData.step, true);
                lstSubItem = new List<Item>();
                for (var i = 0; i < lstSubDatas.Count; i++) {
                    // Sub Items are constructed, and so register in lstItem, before this parent's
                    // own registration below.
                    lstSubItem.Add(new Item(lstSubDatas[i], this));
                }
            }

            Apply(0, itemTBLData == null ? -1 : itemTBLData.countMax, itemTBLData == null ? -1 : itemTBLData.titleID, itemTBLData == null ? -1 : itemTBLData.detailStringID, itemTBLData == null ? -1 : itemTBLData.linkType, lstReward, false);
            // The Item registers itself in the achievement list held by MissionManager, so that
            // list must already exist when any Item is built; InitRootList creates it first.
            Singleton<MissionManager>.Inst.achievement.lstItem.Add(this);
        }

        public AchievementTBLData tblData { get; private set; }

        public int step { get; private set; }

        public List<Item> lstSubItem { get; private set; }

        /// <summary>
        /// Mirrors ItemPacket.rewardStep: table step 3 gives 2, meaning two steps already rewarded.
        /// </summary>
        public int rewardStep { get { return tblData == null ? -1 : tblData.step - 1; } }

        public Item parent { get; private set; }

        /// <summary>
        /// Replaces this Item's table data, step and rewards in place. Callers that must keep
        /// progress save currentCount before calling this and restore it afterwards with SetCount.
        /// </summary>
        public void Set(AchievementTBLData itemTBLData)
        {
            if (itemTBLData == null)return;
            tblData = itemTBLData;
            step = itemTBLData.step;
            var reward = AchievementRewardTBL.GetData(itemTBLData.rewardTID);
            var lstReward = new List<Reward>();
            for (var i = 0; i < reward.lstRewardDatas.Count; i++)
            {
                var r = new Reward();
                r.itemCount = reward.lstRewardDatas[i].rewardCount;
                r.itemTID = reward.lstRewardDatas[i].rewardItemTID;
                lstReward.Add(r);
            }
            Apply(0, itemTBLData == null ? -1 : itemTBLData.countMax, itemTBLData == null ? -1 : itemTBLData.titleID, itemTBLData == null ? -1 : itemTBLData.detailStringID, itemTBLData == null ? -1 : itemTBLData.linkType, lstReward, false);
        }
        
        /// <summary>
        /// Compares against the current table data, so after a swap done by Set the match follows
        /// the data, not the Item the data was first built on.
        /// </summary>
        public bool IsEqual(int group, int step)
        {
            if (tblData != null)
                return tblData.group == group && tblData.step == step;
            return false;
        }
        
        /// <summary>
        /// Orders by current step, which Set may have changed; SetItems needs this before locking
        /// the lower steps.
        /// </summary>
        public void SortSubItems()
        {
            var lstT = lstSubItem.OrderBy(item => item.step);
            lstSubItem = lstT.ToList();
        }

        bool IsComplete(int count)
        {
            return count >= maxCount;
        }

        public override void SetCount(long count)
        {
            base.SetCount(count);
        }
    }

    #endregion

    #region Achievement Brance Class

    public class Branch
    {
        public Branch(AchievementCategoryTBLData tblData)
        {
            title = Manage.Utility.GetString(tblData.titleID);
            lstItem = new List<Item>();
            // Every matching row becomes a top-level Item, and each of those adds its sub Items
            // too.
            var lstT = Singleton<AchievementTBL>.Inst.lst.FindAll(a => true == a.Equal(tblData.TID, 1));
            for (var i = 0; i < lstT.Count; i++)
            {
                lstItem.Add(new Item(lstT[i]));
            }
        }

        public string title { get; private set; }
        public List<Item> lstItem { get; private set; }
        /// <summary>
        /// Only top-level Items are checked; a matching state on a sub Item alone returns false.
        /// </summary>
        public bool IsExistsAchivements(MissionItem.State state)
        {
            for (var i = 0; i < lstItem.Count; i++)
            {
                if (lstItem[i] != null && lstItem[i].state == state)
                    return true;
            }
            return false;
        }
    }

    #endregion

    #region Achievement Root Class

    public class Root
    {
        public Root(AchievementCategoryTBLData tblData)
        {
            title = Manage.Utility.GetString(tblData.titleID);
            lstBranch = new List<Branch>();
            // Branches are the categories whose parentTID is this root's TID, in ascending
            // priority.
            var lstT = Singleton<AchievementCategoryTBL>.Inst.lst.FindAll(a => a.parentTID == tblData.TID);
            var lstT2 = lstT.OrderBy(item => item.priority);
            lstT = lstT2.ToList();
            for (var i = 0; i < lstT.Count; i++)
            {
                lstBranch.Add(new Branch(lstT[i]));
            }
        }

        public string title { get; private set; }
        public List<Branch> lstBranch;

        /// <summary>
        /// Returns positions in lstBranch, in branch order, of branches that hold a top-level Item
        /// in the given state; empty if none do.
        /// </summary>
        public List<int> GetBranchIndexsWithExistsAchivements(MissionItem.State state)
        {
            var lstT = new List<int>();
            for (var i = 0; i < lstBranch.Count; i++)
            {
                if (lstBranch[i].IsExistsAchivements(state))
                    lstT.Add(i);
            }
            return lstT;
        }

    }

    #endregion

    public List<Root> lstRoot {
        get;
        private set;
    }
    
    /// <summary>
    /// Searches the flat lstItem, so sub Items can match too, by the group and step of their
    /// current table data.
    /// </summary>
    public Item FindItem(int group, int clearStep) {
			return lstItem.Find(a=> a.IsEqual(group, clearStep));
		}
    
    public List<Item> lstItem {
        get;
        private set;
    }
    
    /// <summary>
    /// Returns null when the tree was never built. Only top-level Items of each branch are
    /// filtered; sub Items are not visited.
    /// </summary>
    public List<Item> GetItems(System.Predicate<Item> lamda = null) {
			var lst = new List<Item>();
			if (lstRoot == null) {
				Debug.Log("lstRoot is null.");
				return null;
			}
			for (var i = 0; i < lstRoot.Count; i++) {
				for (var j = 0; j < lstRoot[i].lstBranch.Count; j++) {
					var lstT = lstRoot[i].lstBranch[j].lstItem;
					if (lstT == null) continue;

					var lstT2 = lstT.FindAll(lamda ?? (a => true));
					lst.AddRange(lstT2);
				}
			}
			return lst;
		}
    
    /// <summary>
    /// All three outputs stay -1 when lstItem has not been built. total counts sub Items as well as
    /// top-level Items.
    /// </summary>
    public void GetItemCount(out int total, out int clear, out int complete) {
			total = clear = complete = -1;
			if (lstItem == null)return;
			total = lstItem.Count;
			clear = lstItem.FindAll(a=> a.state == MissionItem.State.Clear).Count;
			complete = lstItem.FindAll(a=> a.state == MissionItem.State.CompleteLock).Count;
		}
    
    /// <summary>
    /// Collects every top-level Item, root by root and branch by branch, in list order; sub Items
    /// are left out.
    /// </summary>
    public List<Item> noReceiveItems {
        get {
            var lstResult = new List<Item>();
            for (var i = 0; i < lstRoot.Count; i++) {
            		for (var j = 0; j < lstRoot[i].lstBranch.Count; j++) {
            			for (var k = 0; k < lstRoot[i].lstBranch[j].lstItem.Count; k++) {
            				lstResult.Add(lstRoot[i].lstBranch[j].lstItem[k]);
            			}
            		}
    			}
            return lstResult;
        }
    }

    public void Init()
    {
        InitRootList();
    }

    /// <summary>
    /// Only the root list is cleared; lstItem keeps its Items until the next Init rebuilds it.
    /// </summary>
    public void Destroy()
    {
        if (lstRoot != null)
            lstRoot.Clear();
    }
    
    public Item GetItem(int group, int clearStep, bool isReviseClearStep = false)
    {
        // With clamping, a step past the end finds the last step: if GetMaxStep returns 5, step 6
        // becomes 5.
        if (isReviseClearStep) {
            int maxClearStep = Singleton<AchievementTBL>.Inst.GetMaxStep(group);
            if (clearStep > maxClearStep)
                clearStep = maxClearStep;
        }
        return lstItem.Find(a => a.IsEqual(group, clearStep));
    }

    void InitRootList()
    {
        // lstItem must exist before the Roots are built, because every Item constructor appends to
        // it.
        if (lstItem != null)
            lstItem.Clear();
        lstItem = new List<Item>();

        lstRoot = new List<Root>();

        List<AchievementCategoryTBLData> lstT = Singleton<AchievementCategoryTBL>.Inst.lstRootCategory;
        // Roots are built in ascending priority, which sets the order of lstRoot and of GetItems
        // results.
        IEnumerable<AchievementCategoryTBLData> iE2 = from item in lstT orderby item.priority select item;
        lstT = iE2.ToList();
        foreach (var item in lstT)
        {
            Root r = new Root(item);
            lstRoot.Add(r);
        }
    }
    
    public void CompleteAchievement(RewardPacket rewardPacket) {
			if (rewardPacket == null) {
				return;
			}
			var lstInfos = rewardPacket.lstAchievementInfo;
			for(var count = 0; count < lstInfos.Count; count++) {
				if (lstInfos[count] == null)continue;

                var currentGroup = lstInfos[count].group;
                var currentStep = lstInfos[count].step;
                var item = FindItem(currentGroup, currentStep);
                if (item == null)continue;

                // On the last step there is nothing to advance to, so the Item stays on that step
                // and is locked as complete.
                if (Singleton<AchievementTBL>.Inst.IsLastStep(currentGroup, currentStep)) {
                    item.CompleteLock();
                } else {
                    // Advance by swapping data. Say group 7, step 2 was claimed: the found Item
                    // takes step 3's data from its sub Item, that sub Item takes step 2's data and
                    // is locked, and the saved count goes back onto the advanced Item, which Set
                    // would otherwise have replaced.
                    var oldTableData = item.tblData;
                    var oldCount = item.currentCount;

                    var nextItem = item.lstSubItem.Find(a=>a.IsEqual(currentGroup, currentStep + 1));
                    item.Set(nextItem.tblData);
                    nextItem.Set(oldTableData);
                    nextItem.CompleteLock();
                    item.SetCount(oldCount);
                }
            }
            // Only rewards with a positive count are listed; if none remain, the box shows a
            // message without items.
            var itemUnits = new ItemUnits();
            var lstRewardInfos = rewardPacket.lstRewardInfo;
            for(var i = 0; i < lstRewardInfos.Count; i++) {
                if (lstRewardInfos[i] == null)continue;
                var itemTID = lstRewardInfos[i].rewardItemTID;

                var itemCount = lstRewardInfos[i].rewardItemCount;
                if (itemCount > 0) 
                    itemUnits.Add(new ItemUnitEx(itemTID, itemCount));
            }
            if (itemUnits.count > 0) {
                MessageBoxUI.Open(MsgType.Ok, null, itemUnits, Manage.Utility.GetString(990809));
            } else {
                MessageBoxUI.Open(MsgType.Ok, null, Manage.Utility.GetString(990808));
            }
        }
    
    /// <summary>
    /// Returns a RewardSerialize whose achievement list is created empty.
    /// </summary>
    public RewardSerialize GetRewardSerialize(){
			RewardSerialize rewardSerialize = new RewardSerialize();
            rewardSerialize.lstAchievementInfo = new List<RewardSerialize.AchievementInfo>();
            return rewardSerialize;
		}

		public void SetItems(List<ItemPacket> lstItemPacket)
		{
            if (lstItemPacket == null)
                return;
            for (var i= 0; i < lstItemPacket.Count; i++) {
                var group = lstItemPacket[i].achievementGroup;
                // Converts rewarded steps into the step to look up next: rewardStep 2 looks up
                // step 3.
                var step = lstItemPacket[i].rewardStep + 1;

                var item = GetItem(group, step, true);
                if (item == null)continue;
                // When the step sits in a sub Item, it swaps data with its parent, so the
                // top-level Item shows that step and receives the server's clearCount.
                if (item.parent != null) {
                    var oldItem = item.parent;
                    var oldTableData = item.tblData;
                    item.Set(item.parent.tblData);
                    oldItem.Set(oldTableData);
                    oldItem.SetCount(lstItemPacket[i].clearCount);
                    // When every step has been rewarded, the clamped lookup already gave the last
                    // step, so the top-level Item is locked as complete.
                    if (lstItemPacket[i].rewardStep >= Singleton<AchievementTBL>.Inst.GetMaxStep(lstItemPacket[i].achievementGroup)) {
                        oldItem.CompleteLock();
                    }

                    oldItem.SortSubItems();
                    // After sorting, every sub Item holding a step below the parent's current step
                    // is locked. For example, with the parent on step 3, sub Items on steps 1 and
                    // 2 are locked and those on steps 4 and 5 are not.
                    for (var j = 0; j < oldItem.lstSubItem.Count; j++) {
                        if (oldItem.lstSubItem[j].step < oldItem.step) {
                            oldItem.lstSubItem[j].CompleteLock();
                        }
                    }
                } else {
                    // The top-level Item already holds the step being worked on, so its count
                    // changes and it is locked when every step has been rewarded.
                    item.SetCount(lstItemPacket[i].clearCount);
                    if (lstItemPacket[i].rewardStep >= Singleton<AchievementTBL>.Inst.GetMaxStep(lstItemPacket[i].achievementGroup)) {
                        item.CompleteLock();
                    }
                }
            }
        }
    }
