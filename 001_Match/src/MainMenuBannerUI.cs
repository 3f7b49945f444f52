/*
 * Banner carousel. Apply sizes the loop scroll to BannerManager's count and rebuilds one
 * pagination dot per banner. OnChangeItem, hooked to the scroll in Init, moves the selected dot to
 * match the banner shown.
 */
using System.Collections.Generic;
using UnityEngine;

using Unit;

public class MainMenuBannerUI : UIBase
{
	[SerializeField] UnitLoopScrollUI				unitLoopScroll;
	[SerializeField] GameObjectPool					paginationPool;
	[SerializeField] GameObject						paginationGroup;

	bool											paginationInit;
	List<UnitPaginationUI>							lstPageItems		= new List<UnitPaginationUI>();
	int												curBannerIdx		= -1;

	public override void	Init()
	{
		base.Init();
		
		if ( null != unitLoopScroll ) 
		{
			// Removing listeners first keeps repeated Init calls from stacking handlers.
			unitLoopScroll.onChangingItem.RemoveAllListeners();
			unitLoopScroll.onChangingItem.AddListener( OnChangeItem );
		}

		if ( paginationInit == false && null != paginationPool ) 
		{
			paginationPool.Init();
		}
	}

	public void Apply()
	{
		int nBannerCount	= Singleton<BannerManager>.Inst.Count;
		if ( null != paginationPool && null != paginationGroup ) 
		{
			paginationPool.Remove(paginationGroup);
		}

		lstPageItems.Clear();
		// Dots and scroll animation appear only with two or more banners. For example, 3 banners
		// give 3 dots with dot 0 selected, and 1 banner gives none.
		if ( 1 < nBannerCount  && null != paginationPool && null != paginationGroup ) 
		{
			for( int i = 0; i < nBannerCount; i++ )
			{
				UnitPaginationUI pageUnit	= paginationPool.AddChild<UnitPaginationUI>(paginationGroup);
				if ( null != pageUnit ) 
				{
					pageUnit.SetSelect(i == 0);
					lstPageItems.Add(pageUnit);
				}
			}
		}

		if ( null != unitLoopScroll )
		{
			unitLoopScroll.SetAnimation(1 < nBannerCount);
			unitLoopScroll.Apply(nBannerCount);
		}

		curBannerIdx		= 0;
	}

	void OnChangeItem( int index )
	{
		// Repeated indices are ignored. curBannerIdx starts at -1, so the first change before
		// Apply always passes.
		if ( curBannerIdx == index ) return;
		curBannerIdx	= index;

		for( int i = 0; i < lstPageItems.Count; i++ )
		{
			lstPageItems[i].SetSelect( i == index ); 
		}
	}
}
