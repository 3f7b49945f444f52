/*
 * Builds a row of scroll pickers for custom championship room options and tracks the option ID
 * chosen in each. Init creates one UnitFluidScrollUI per entry of scrollOrder and applies a
 * SetInfo from GetScrollSetInfo. That SetInfo takes its item list from one of four builder
 * properties and gets the matching OnChanged handler attached. Each handler writes the picked
 * item's value into one of four TID properties, and searchInfo packs those four into a
 * RoomSearchInfo on demand. Reset must follow Init, because it walks the scrollUIs array that Init
 * fills.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Championship;
using Unit;
using UnityEngine;

public class ChampionshipCustomRoomTypeSelectorUI : UIBase
{
	/// <summary>
	/// Built fresh on every read. Options are sorted by align ascending, and LINQ OrderBy is
	/// stable, so rows with equal align keep their table order. Each row shows the localized
	/// player-type name and carries its TID as the value. Rows whose playerType is 2 are marked
	/// disabled. The default comes from the default-option row for championship type 1.
	/// </summary>
	private UnitFluidScrollUI.SetInfo playerTypeSetInfo
	{
		get
		{
			UnitFluidScrollUI.SetInfo setInfo = new UnitFluidScrollUI.SetInfo();
			setInfo.lstDetailItem = new List<UnitFluidScrollUI.DetailItem>();
			setInfo.headTitle = Manage.Utility.GetStringFormat(950505, new object[0]);
			List<ChampionshipPlayerTypeOptionData> lst = Singleton<ChampionshipPlayerTypeOptionTBL>.Inst.lst;
			lst = (from item in lst
			orderby item.align
			select item).ToList<ChampionshipPlayerTypeOptionData>();
			using (List<ChampionshipPlayerTypeOptionData>.Enumerator enumerator = lst.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					ChampionshipPlayerTypeOptionData item2 = enumerator.Current;
					UnitFluidScrollUI.DetailItem detailItem = new UnitFluidScrollUI.DetailItem(Manage.Utility.GetString(item2.playerTypeStringID), item2.TID, UnitFluidScrollItemUI.ItemType.Default);
					detailItem.isDisable = (item2.playerType == 2);
					setInfo.lstDetailItem.Add(detailItem);
				}
			}
			setInfo.defaultIndex = ChampionshipDefaultOptionTBL.GetDataByChampionshipType(1).playerOptionTID;
			return setInfo;
		}
	}

	/// <summary>
	/// Same pattern as playerTypeSetInfo but for the inning list, with no disabled rows and no
	/// skipping of null rows.
	/// </summary>
	private UnitFluidScrollUI.SetInfo matchInningSetInfo
	{
		get
		{
			UnitFluidScrollUI.SetInfo setInfo = new UnitFluidScrollUI.SetInfo();
			setInfo.lstDetailItem = new List<UnitFluidScrollUI.DetailItem>();
			setInfo.headTitle = Manage.Utility.GetStringFormat(950506, new object[0]);
			List<ChampionshipInningOptionData> inningList = ChampionshipInningOptionTBL.GetInningList();
			inningList = (from item in inningList
			orderby item.align
			select item).ToList<ChampionshipInningOptionData>();
			using (List<ChampionshipInningOptionData>.Enumerator enumerator = inningList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					ChampionshipInningOptionData item2 = enumerator.Current;
					UnitFluidScrollUI.DetailItem detailItem = new UnitFluidScrollUI.DetailItem(Manage.Utility.GetStringFormat(item2.inningStringID, new object[0]), item2.TID, UnitFluidScrollItemUI.ItemType.Default);
					setInfo.lstDetailItem.Add(detailItem);
				}
			}
			setInfo.defaultIndex = ChampionshipDefaultOptionTBL.GetDataByChampionshipType(1).inningOptionTID;
			return setInfo;
		}
	}

	/// <summary>
	/// Null rows are skipped. Each label is string 950533 formatted with the row's entryMax, so an
	/// entryMax of 4 yields that format with 4 filled in.
	/// </summary>
	private UnitFluidScrollUI.SetInfo entrySetInfo
	{
		get
		{
			UnitFluidScrollUI.SetInfo setInfo = new UnitFluidScrollUI.SetInfo();
			setInfo.headTitle = Manage.Utility.GetStringFormat(950507, new object[0]);
			setInfo.defaultIndex = ChampionshipDefaultOptionTBL.GetDataByChampionshipType(1).entryOptionTID;
			setInfo.lstDetailItem = new List<UnitFluidScrollUI.DetailItem>();
			List<ChampionshipEntryOptionData> lst = Singleton<ChampionshipEntryOptionTBL>.Inst.lst;
			lst = (from item in lst
			orderby item.align
			select item).ToList<ChampionshipEntryOptionData>();
			using (List<ChampionshipEntryOptionData>.Enumerator enumerator = lst.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					ChampionshipEntryOptionData item2 = enumerator.Current;
					if (item2 != null)
					{
						UnitFluidScrollUI.DetailItem detailItem = new UnitFluidScrollUI.DetailItem(Manage.Utility.GetStringFormat(950533, new object[]
						{
							item2.entryMax
						}), item2.TID, UnitFluidScrollItemUI.ItemType.Default);
						setInfo.lstDetailItem.Add(detailItem);
					}
				}
			}
			return setInfo;
		}
	}

	/// <summary>
	/// The scroll as a whole uses the Cost item style, but each row picks its own style. A
	/// guestCost of 0 gives a Default row labelled by string 950114. Any other cost, say 500, gives
	/// a Cost row with 500 formatted into string 900717 and the currency taken from guestCostType.
	/// </summary>
	private UnitFluidScrollUI.SetInfo costSetInfo
	{
		get
		{
			UnitFluidScrollUI.SetInfo setInfo = new UnitFluidScrollUI.SetInfo();
			setInfo.itemType = UnitFluidScrollItemUI.ItemType.Cost;
			setInfo.headTitle = Manage.Utility.GetStringFormat(950508, new object[0]);
			setInfo.defaultIndex = ChampionshipDefaultOptionTBL.GetDataByChampionshipType(1).costOptionTID;
			setInfo.lstDetailItem = new List<UnitFluidScrollUI.DetailItem>();
			List<ChampionshipCostOptionData> lst = Singleton<ChampionshipCostOptionTBL>.Inst.lst;
			lst = (from item in lst
			orderby item.align
			select item).ToList<ChampionshipCostOptionData>();
			using (List<ChampionshipCostOptionData>.Enumerator enumerator = lst.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					ChampionshipCostOptionData item2 = enumerator.Current;
					if (item2 != null)
					{
						if (item2.guestCost == 0)
						{
							UnitFluidScrollUI.DetailItem detailItem = new UnitFluidScrollUI.DetailItem(Manage.Utility.GetString(950114, item2.guestCost), item2.TID, UnitFluidScrollItemUI.ItemType.Default);
							setInfo.lstDetailItem.Add(detailItem);
						}
						else
						{
							UnitFluidScrollUI.DetailItem detailItem2 = new UnitFluidScrollUI.DetailItem(Manage.Utility.GetStringFormat(900717, new object[]
							{
								item2.guestCost
							}), item2.TID, UnitFluidScrollItemUI.ItemType.Cost, (MoneyType)item2.guestCostType);
							setInfo.lstDetailItem.Add(detailItem2);
						}
					}
				}
			}
			return setInfo;
		}
	}

	/// <summary>
	/// These four hold 0 until the matching OnChanged handler has run, and only those handlers set
	/// them.
	/// </summary>
	public int playerTypeTID { get; private set; }

	public int inningOptionTID { get; private set; }

	public int entryOptionTID { get; private set; }

	public int costOptionTID { get; private set; }

	/// <summary>
	/// Builds a new object on every read, so callers get a snapshot that later picker changes do
	/// not alter.
	/// </summary>
	public RoomSearchInfo searchInfo
	{
		get
		{
			RoomSearchInfo roomSearchInfo = new RoomSearchInfo();
			roomSearchInfo.costTID = this.costOptionTID;
			roomSearchInfo.playerTypeTID = this.playerTypeTID;
			roomSearchInfo.inningTID = this.inningOptionTID;
			roomSearchInfo.entryTID = this.entryOptionTID;
			return roomSearchInfo;
		}
	}

	public override void Init()
	{
		base.Init();
		// Picker order on screen follows scrollOrder. A kind listed twice gets two pickers that
		// write the same TID property. Only the PlayerType picker is built with isScrollBlock
		// true.
		this.scrollUIs = new UnitFluidScrollUI[this.scrollOrder.Length];
		for (int i = 0; i < this.scrollOrder.Length; i++)
		{
			ChampionshipCustomRoomTypeSelectorUI.ScrollKind scrollKind = this.scrollOrder[i];
			this.scrollUIs[i] = UIBase.MakeUI<UnitFluidScrollUI>(base.gameObject, new UIResc("Common", string.Empty, "FluidScrollUI", this.fluidScrollUIPrefab), true, false);
			if (null != this.scrollUIs[i])
			{
				UnitFluidScrollUI.SetInfo scrollSetInfo = this.GetScrollSetInfo(scrollKind, scrollKind == ChampionshipCustomRoomTypeSelectorUI.ScrollKind.PlayerType);
				this.scrollUIs[i].Apply(scrollSetInfo);
			}
		}
	}

	/// <summary>
	/// Resets each picker. This method itself does not touch the four TID properties.
	/// </summary>
	public void Reset()
	{
		UnitFluidScrollUI[] array = this.scrollUIs;
		foreach (UnitFluidScrollUI unitFluidScrollUI in array)
		{
			if (null != unitFluidScrollUI)
			{
				unitFluidScrollUI.Reset();
			}
		}
	}

	private UnitFluidScrollUI.SetInfo GetScrollSetInfo(ChampionshipCustomRoomTypeSelectorUI.ScrollKind scrollKind, bool isScrollBlock)
	{
		// Stays null for a kind outside the four cases, and then isScrollBlock is not set.
		UnitFluidScrollUI.SetInfo setInfo = null;
		switch (scrollKind)
		{
		case ChampionshipCustomRoomTypeSelectorUI.ScrollKind.PlayerType:
			setInfo = this.playerTypeSetInfo;
			setInfo.onChanged = new Action<UnitFluidScrollItemUI>(this.OnChangedPlayerType);
			break;
		case ChampionshipCustomRoomTypeSelectorUI.ScrollKind.Inning:
			setInfo = this.matchInningSetInfo;
			setInfo.onChanged = new Action<UnitFluidScrollItemUI>(this.OnChangedInningType);
			break;
		case ChampionshipCustomRoomTypeSelectorUI.ScrollKind.Entry:
			setInfo = this.entrySetInfo;
			setInfo.onChanged = new Action<UnitFluidScrollItemUI>(this.OnChangedEntryType);
			break;
		case ChampionshipCustomRoomTypeSelectorUI.ScrollKind.Cost:
			setInfo = this.costSetInfo;
			setInfo.onChanged = new Action<UnitFluidScrollItemUI>(this.OnChangedCost);
			break;
		}
		if (setInfo != null)
		{
			setInfo.isScrollBlock = isScrollBlock;
		}
		return setInfo;
	}

	/// <summary>
	/// A null item leaves the previous TID in place; the three handlers below behave the same way.
	/// </summary>
	private void OnChangedPlayerType(UnitFluidScrollItemUI scrollItem)
	{
		if (null == scrollItem)
		{
			return;
		}
		this.playerTypeTID = scrollItem.value;
	}

	private void OnChangedInningType(UnitFluidScrollItemUI scrollItem)
	{
		if (null == scrollItem)
		{
			return;
		}
		this.inningOptionTID = scrollItem.value;
	}

	private void OnChangedEntryType(UnitFluidScrollItemUI scrollItem)
	{
		if (null == scrollItem)
		{
			return;
		}
		this.entryOptionTID = scrollItem.value;
	}

	private void OnChangedCost(UnitFluidScrollItemUI scrollItem)
	{
		if (null == scrollItem)
		{
			return;
		}
		this.costOptionTID = scrollItem.value;
	}

	[SerializeField]
	private ChampionshipCustomRoomTypeSelectorUI.ScrollKind[] scrollOrder;

	[SerializeField]
	private UnitFluidScrollUI fluidScrollUIPrefab;

	private UnitFluidScrollUI[] scrollUIs;

	private Championship.CustomRoomCreation.SetInfo setInfo;

	/// <summary>
	/// Unity stores enum fields by their integer value, so reordering or inserting members changes
	/// what the serialized scrollOrder entries mean.
	/// </summary>
	private enum ScrollKind
	{
		PlayerType,
		Inning,
		Entry,
		Cost
	}
}
