/*
 * Holds a team's player cards in one list per RosterType value and moves cards between those
 * lists. AddCard is the only place in this class where a card enters a list. It first removes any
 * card with the same cardUID, sets rosterNO to the list's type and, outside the lineup, resets the
 * index to -1 and the position to PlayerPosition.Max. RemoveCard sets rosterNO back to
 * RosterType.Max, which marks a card held by no list. The Build, Move and Swap methods combine
 * these two calls and then set the lineup index and position when the target is the lineup.
 */
using System.Collections.Generic;

// 팀 선수 명단: 카드들을 인벤토리 / 라인업 / 보관함(2군)으로 나누어 들고, 라인업 카드는 포지션과 순번을 가진다.
public class Roster
{
	private List<PlayerBase>[] lstPlayers;

	public int invenMaxCount { get; private set; }		//!< 인벤토리 최대 수
	public int storageMaxCount { get; private set; }	//!< 보관함 최대 수

	public Roster()
	{
		// There is one list for each RosterType value below Max, indexed by the enum's int value.
		lstPlayers = new List<PlayerBase>[(int)RosterType.Max];
		for (int i = 0; i < lstPlayers.Length; i++)
		{
			lstPlayers[i] = new List<PlayerBase>();
		}
	}

	//!< 라인업 카드 수
	public int lineupCount { get { return lstPlayers[(int)RosterType.Lineup].Count; } }

	/// <summary>
	/// Empties every list but keeps both max counts.
	/// </summary>
	public void Cleanup()
	{
		for (int i = 0; i < lstPlayers.Length; i++)
		{
			lstPlayers[i].Clear();
		}
	}

	public void ResetInvenMaxCount(int count)
	{
		invenMaxCount = count;
	}

	public void ResetStorageMaxCount(int count)
	{
		storageMaxCount = count;
	}

	#region Build

	public PlayerBase BuildToInven(int cardUID, int cardTID)
	{
		PlayerBase player = PlayerFactory.BuildNewCard(cardUID, cardTID);
		if (null != player)
		{
			AddCard(player, RosterType.Inven);
		}
		return player;
	}

	public PlayerBase BuildToStorage(int cardUID, int cardTID)
	{
		PlayerBase player = PlayerFactory.BuildNewCard(cardUID, cardTID);
		if (null != player)
		{
			AddCard(player, RosterType.Storage);
		}
		return player;
	}

	public PlayerBase BuildToLineup(int cardUID, int cardTID, int lineupIndex, PlayerPosition position)
	{
		PlayerBase player = PlayerFactory.BuildNewCard(cardUID, cardTID);
		if (null != player)
		{
			AddCard(player, RosterType.Lineup);
			player.SetIndex(lineupIndex);
			player.SetPosition(position);
		}
		return player;
	}

	#endregion

	#region Add / Remove

	public void AddCard(PlayerBase player, RosterType type)
	{
		// A null card, or a type outside 0 to Max-1, is ignored and nothing is removed.
		if (null == player || type < 0 || RosterType.Max <= type)
		{
			return;
		}
		// Removing first turns a repeated add into a move. For example, adding an inventory card
		// to storage leaves it only in storage.
		RemoveCard(player.cardUID);
		if (type != RosterType.Lineup)
		{
			player.SetIndex(-1);
			player.SetPosition(PlayerPosition.Max);
		}
		player.rosterNO = (int)type;
		lstPlayers[(int)type].Add(player);
	}

	public PlayerBase RemoveCard(int cardUID)
	{
		for (int i = 0; i < lstPlayers.Length; i++)
		{
			// Stops at the first list that holds the cardUID.
			PlayerBase player = RemoveCard(cardUID, (RosterType)i);
			if (null != player)
			{
				return player;
			}
		}
		return null;
	}

	public PlayerBase RemoveCard(int cardUID, RosterType type)
	{
		List<PlayerBase> lst = lstPlayers[(int)type];
		int index = lst.FindIndex(p => p.cardUID == cardUID);
		if (index < 0)
		{
			return null;
		}
		PlayerBase player = lst[index];
		lst.RemoveAt(index);
		player.rosterNO = (int)RosterType.Max;
		return player;
	}

	#endregion

	#region Find

	public PlayerBase FindCard(int cardUID)
	{
		for (int i = 0; i < lstPlayers.Length; i++)
		{
			PlayerBase player = FindCard(cardUID, (RosterType)i);
			if (null != player)
			{
				return player;
			}
		}
		return null;
	}

	public PlayerBase FindCard(int cardUID, RosterType type)
	{
		return lstPlayers[(int)type].Find(p => p.cardUID == cardUID);
	}

	//!< 라인업의 투수 순번 index 카드 (없으면 타순 index 카드)
	public PlayerBase FindCardByLineupIndex(int index)
	{
		List<PlayerBase> lineup = lstPlayers[(int)RosterType.Lineup];
		PlayerBase player = lineup.Find(p => p.isPitcher && p.pitcherIndex == index);
		return player ?? lineup.Find(p => !p.isPitcher && p.batterIndex == index);
	}

	//!< 전체 카드
	public List<PlayerBase> GetPlayers()
	{
		// Builds a new list, so callers can change it without touching the roster.
		// GetPlayers(type), GetBatters and GetPitchers also return new lists.
		List<PlayerBase> lst = new List<PlayerBase>();
		for (int i = 0; i < lstPlayers.Length; i++)
		{
			lst.AddRange(lstPlayers[i]);
		}
		return lst;
	}

	public List<PlayerBase> GetPlayers(RosterType type)
	{
		return new List<PlayerBase>(lstPlayers[(int)type]);
	}

	//!< 1군 (라인업)
	public List<PlayerBase> GetMainRosterPlayers()
	{
		return GetPlayers(RosterType.Lineup);
	}

	//!< 2군 (보관함)
	public List<PlayerBase> GetSubRosterPlayers()
	{
		return GetPlayers(RosterType.Storage);
	}

	public List<PlayerBase> GetBatters(RosterType type)
	{
		return lstPlayers[(int)type].FindAll(p => !p.isPitcher);
	}

	public List<PlayerBase> GetPitchers(RosterType type)
	{
		return lstPlayers[(int)type].FindAll(p => p.isPitcher);
	}

	#endregion

	#region Move

	public PlayerBase MoveInvenToLineup(int cardUID, int lineupIndex, PlayerPosition position)
	{
		return MoveToLineup(cardUID, RosterType.Inven, lineupIndex, position);
	}

	public PlayerBase MoveStorageToLineup(int cardUID, int lineupIndex, PlayerPosition position)
	{
		return MoveToLineup(cardUID, RosterType.Storage, lineupIndex, position);
	}

	public PlayerBase MoveInvenToStorage(int cardUID)
	{
		return Move(cardUID, RosterType.Inven, RosterType.Storage);
	}

	public PlayerBase MoveStorageToInven(int cardUID)
	{
		return Move(cardUID, RosterType.Storage, RosterType.Inven);
	}

	//!< 라인업과 보관함의 카드를 모두 인벤토리로
	public void MoveInvenAll()
	{
		for (int i = 0; i < lstPlayers.Length; i++)
		{
			if ((RosterType)i == RosterType.Inven)
			{
				continue;
			}
			// ToArray takes a snapshot because Move removes each card from lstPlayers[i] during
			// the loop, which would throw inside a foreach over the list itself.
			foreach (PlayerBase player in lstPlayers[i].ToArray())
			{
				Move(player.cardUID, (RosterType)i, RosterType.Inven);
			}
		}
	}

	//!< 두 카드의 자리(명단, 포지션, 순번)를 맞바꾼다
	public bool SwapPlayer(int srcUID, RosterType srcRoster, int dstUID, RosterType dstRoster)
	{
		PlayerBase src = FindCard(srcUID, srcRoster);
		PlayerBase dst = FindCard(dstUID, dstRoster);
		if (null == src || null == dst || src == dst)
		{
			return false;
		}

		// Index and position are read before moving because AddCard into a non-lineup list resets
		// them. For example, swapping lineup card A (slot 3, SS) with storage card B gives B slot
		// 3 and SS, while A ends up in storage with -1 and Max.
		int srcIndex = src.slotIndex;
		PlayerPosition srcPos = src.position;
		int dstIndex = dst.slotIndex;
		PlayerPosition dstPos = dst.position;

		RemoveCard(srcUID, srcRoster);
		RemoveCard(dstUID, dstRoster);
		AddCard(src, dstRoster);
		AddCard(dst, srcRoster);

		if (dstRoster == RosterType.Lineup)
		{
			src.SetIndex(dstIndex);
			src.SetPosition(dstPos);
		}
		if (srcRoster == RosterType.Lineup)
		{
			dst.SetIndex(srcIndex);
			dst.SetPosition(srcPos);
		}
		return true;
	}

	//!< 라인업 두 카드의 포지션을 맞바꾼다 (순번은 그대로)
	public bool SwapPosition(int srcUID, int dstUID)
	{
		PlayerBase src = FindCard(srcUID, RosterType.Lineup);
		PlayerBase dst = FindCard(dstUID, RosterType.Lineup);
		// Only two different lineup cards that are both pitchers or both batters may swap.
		if (null == src || null == dst || src == dst || src.isPitcher != dst.isPitcher)
		{
			return false;
		}

		PlayerPosition srcPos = src.position;
		src.SetPosition(dst.position);
		dst.SetPosition(srcPos);
		return true;
	}

	private PlayerBase Move(int cardUID, RosterType from, RosterType to)
	{
		PlayerBase player = RemoveCard(cardUID, from);
		if (null != player)
		{
			AddCard(player, to);
		}
		return player;
	}

	private PlayerBase MoveToLineup(int cardUID, RosterType from, int lineupIndex, PlayerPosition position)
	{
		// Move puts the card in the lineup with whatever index and position it already had, so
		// both are set right after.
		PlayerBase player = Move(cardUID, from, RosterType.Lineup);
		if (null != player)
		{
			player.SetIndex(lineupIndex);
			player.SetPosition(position);
		}
		return player;
	}

	#endregion
}
