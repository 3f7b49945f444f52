/*
 * Holds ranking boards per tab number. Ranker is one entry, and RankerEx keeps a list of entries
 * for each tab, created on the first Add. Get returns the stored lists by reference, so callers
 * see later Sort and Clear changes.
 */
using System;
using System.Collections.Generic;

using Opc.Zaldelin;


namespace MainMenu
{
	////////////////////////////////////////////////////////////////////////////////////
	// 랭커 정보
	public class Ranker
	{
		public Ranker()
		{
		}
		
		public int	accountID;
		public string	accountName;
		public int	emblemTID;
		public int	ranking;

		/// <summary>
		/// An accountID of 0 or below marks an empty entry.
		/// </summary>
		public bool isValid { get { return (0 < accountID) ? true : false; } }
		//Ranker End
	}

	////////////////////////////////////////////////////////////////////////////////////
	// 랭커 정보
	public class RankerEx
	{
		// 부류별 랭커 목록
		private Dictionary<int, List<Ranker>> rankers;

		////////////////////////////////////////////////////////////
		// RankerEx : operation
		
		public RankerEx()
		{
			rankers = new Dictionary<int, List<Ranker>>();
		}

		////////////////////////////////////////////////////////////
		// RankerEx : interface
		
		// 랭커 추가하기
		public void Add(int tabNo, Ranker ranker)
		{
			// Null rankers are dropped. Duplicates are not checked, so the same ranking can appear
			// twice in a tab.
			if(null == ranker)
			{
				return;
			}
			
			List<Ranker> rankList = null;
			
			if(!rankers.TryGetValue(tabNo, out rankList))
			{
				rankList = new List<Ranker>();
				rankers.Add(tabNo, rankList);
			}

			rankList.Add(ranker);
		}

		////////////////////////////////////////////////////////////
		
		// 해당 부류 랭커 목록 읽기
		public List<Ranker> Get(int tabNo)
		{
			List<Ranker> rankList = null;

			if(rankers.TryGetValue(tabNo, out rankList))
			{
				return rankList;
			}

			return null;
		}
		
		// 해당 부류와 순위로 랭커 정보 읽기
		public Ranker Get(int tabNo, int ranking)
		{
			List<Ranker> rankList = Get(tabNo);
			
			if(null != rankList)
			{
				// Linear search that returns the first entry with that ranking, or null.
				foreach(Ranker ranker in rankList)
				{
					if(ranker.ranking == ranking)
					{
						return ranker;
					}
				}
			}

			return null;
		}

		// 모두 삭제
		public void Clear()
		{
			foreach(KeyValuePair<int, List<Ranker>> item in rankers)
			{
				// Each list is cleared before the dictionary, so any list obtained earlier from
				// Get is emptied too.
				item.Value.Clear();
			}
			
			rankers.Clear();
		}

		// 전체 랭킹 순위 정렬하기
		public void Sort()
		{
			foreach(KeyValuePair<int, List<Ranker>> item in rankers)
			{
				// Sorts ascending by ranking. Entries with equal rankings may change order because
				// List.Sort is not stable.
				item.Value.Sort(SortByRank);
			}
		}

		// 순위 정렬 규칙 구현
		private Int32 SortByRank(Ranker lRanker, Ranker rRanker)
		{
			if(lRanker.ranking < rRanker.ranking)
			{
				return -1;
			}
			else if(lRanker.ranking > rRanker.ranking)
			{
				return 1;
			}

			return 0;
		}
		
		// RankerEx End
	}
}
