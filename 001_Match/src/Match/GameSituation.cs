using System.Collections.Generic;

namespace Match
{
	//-- Desc : the situations of a game in the order they happened
	public class GameSituation
	{
		private List<GameSituationInfo> situations;

		public GameSituation(int capacity)
		{
			situations = new List<GameSituationInfo>(capacity);
		}

		public int count { get { return situations.Count; } }

		public GameSituationInfo this[int index]
		{
			get { return (0 <= index && index < situations.Count) ? situations[index] : null; }
		}

		public void Initialize()
		{
			situations.Clear();
		}

		public void Destroy()
		{
			situations.Clear();
		}

		public void Happend(GameSituationInfo info)
		{
			if (info != null) situations.Add(info);
		}

		//-- Desc : in the order of the game
		public void Sort()
		{
			situations.Sort((l, r) => l.sequence.CompareTo(r.sequence));
		}

		//-- Desc : the latest situation of the player in the half inning
		public GameSituationInfo FindFromDesc(int cardTID, InningType inningType)
		{
			for (int i = situations.Count - 1; i >= 0; --i)
			{
				if (situations[i].cardTID == cardTID && situations[i].inningType == inningType)
					return situations[i];
			}
			return null;
		}

		public List<GameSituationInfo> GetListByCardTID(int cardTID, InningType inningType)
		{
			return situations.FindAll(s => s.cardTID == cardTID && s.inningType == inningType);
		}

		public List<GameSituationInfo> GetListByType(GameSituationType type, InningType inningType)
		{
			return situations.FindAll(s => s.situation == type && s.inningType == inningType);
		}
	}
}
