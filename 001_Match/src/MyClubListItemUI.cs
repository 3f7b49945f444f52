using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 마이클럽 팀 운영 박스들의 목록 한 줄 : 글 (선수, 능력치, 슬롯, 아이템) 과 그 줄의 버튼.
/// </summary>
public class MyClubListItemUI : MonoBehaviour
{
	[SerializeField] private Text	text_Name	= null;		//!< 보여줄 글.

	private Action onClick;

	/// <summary>
	/// 목록 원본을 숨기고 그 풀을 박스에 만듦.
	/// </summary>
	public static GameObjectPool MakePool(UIBase box, GameObject prefab)
	{
		UIUtil.SetActive(prefab, false);
		return (null != prefab) ? GameObjectPool.MakeComponent(box.gameObject, prefab, 5) : null;
	}

	/// <summary>
	/// root 아래 목록을 새로 채움 : 한 줄에 하나씩, 글과 버튼이 부를 일.
	/// </summary>
	public static void Fill<T>(GameObjectPool pool, GameObject root, IList<T> list, Func<T, string> text, Action<T> onClick)
	{
		if (null == pool || null == root)
			return;

		pool.Remove(root);
		for (int i = 0; null != list && i < list.Count; ++i)
		{
			T data = list[i];
			MyClubListItemUI item = pool.AddChild<MyClubListItemUI>(root.transform);
			if (null == item)
				continue;
			UIUtil.SetText(item.text_Name, text(data));
			item.onClick = () => onClick(data);
		}
	}

	/// <summary>
	/// 선수 줄을 고름 : 먼저 고른 선수가 있으면 두 선수를 바꾸자고 하고 (swap) 비움, 없으면 이 선수를 고른 선수로 돌려줌.
	/// </summary>
	public static PlayerBase Pick(PlayerBase picked, PlayerBase player, Action<int, RosterType, int, RosterType> swap)
	{
		if (null != picked && picked != player)
			swap(picked.cardUID, (RosterType)picked.rosterNO, player.cardUID, (RosterType)player.rosterNO);
		return (null == picked) ? player : null;
	}

	/// <summary>
	/// 카드 한 줄 : 포지션 (라인업), 이름, 오버롤, 컨디션.
	/// </summary>
	public static string CardText(PlayerBase player)
	{
		string position = (PlayerPosition.Max == player.position) ? string.Empty : Manage.Utility.GetPositionNameENG(player.position) + " ";
		return string.Format("{0}{1} {2} {3}{4}", position, player.name, player.overall, player.conditionState, player.isLock ? " LOCK" : string.Empty);
	}

	/// <summary>
	/// (이벤트) 줄의 버튼 클릭됨.
	/// </summary>
	public void OnClickItem()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		if (null != onClick)
			onClick();
	}
}
