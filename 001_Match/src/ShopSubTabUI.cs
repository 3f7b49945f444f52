/*
 * Builds one sub-tab item per category row of a shop kind, pools the item objects under a layout,
 * and marks one category as selected. Apply creates the pool and list on first use and clears old
 * children. It then fills the items from ShopCategoryTBL and sends both item clicks and the first
 * pick through OnSelectSubTab, which highlights the match and raises onSelectSubTab.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class ShopSubTabUI : UIBase {

	[SerializeField]
	GameObject					goPrefab;

	[SerializeField]
	GameObject					goLayout;

	GameObjectPool				goPool;
	List<ShopSubTabItemUI>		itemList;

	public Action<int>			onSelectSubTab;
	
	public void Apply(int kindTID, int categoryTID)
	{
		if(kindTID == 0)
		{
			kindTID	= 1;
		}

		MakeGameObjectPool();
		ResetGameObjectPool();

		var dataList	= ShopCategoryTBL.GetList(kindTID);
		if(dataList == null)
		{
			return;
		}

		for(int i=0; i<dataList.Count; ++i)
		{
			var item	= goPool.AddChild<ShopSubTabItemUI>(goLayout);
			if(null != item)
			{
				item.Apply(dataList[i]);
				item.onSelectTab	= OnSelectSubTab;

				itemList.Add(item);
			}
		}
		
		// A category of 0 means none was asked for, so the first row's TID is selected.
		if(categoryTID == 0)
		{
			categoryTID	= dataList[0].TID;
		}
		OnSelectSubTab(categoryTID);
	}
	
	void MakeGameObjectPool()
	{
		if(null == goPool)
		{
			goPool 	= GameObjectPool.MakeComponent(gameObject, goPrefab, 4, 1);
		}

		if(null == itemList)
		{
			itemList	= new List<ShopSubTabItemUI>();
		}
	}
	
	void ResetGameObjectPool()
	{
		if(null != goPool)
		{
			goPool.Remove(goLayout);
		}

		if(null != itemList)
		{
			itemList.Clear();
		}
	}

	public void	OnSelectSubTab(int categoryTID)
	{
		for(int i=0; i<itemList.Count; ++i)
		{
			itemList[i].SetSelect(itemList[i].categoryTID == categoryTID);
		}

		if(null != onSelectSubTab)
		{
			onSelectSubTab(categoryTID);
		}
	}
}
