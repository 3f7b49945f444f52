using UnityEngine;
using Match;

/// <summary>
/// 액션 플레이 UI : 타격 후 공이 살아 있는 동안 보이는 화면.
/// </summary>
public class MatchActionPlayUI : UIBase, IGameStateUI
{
	//------------------------------------------------------------------------
	#region IGameStateUI

	public void OnEnter(GameStateType state)
	{
		switch (state)
		{
			case GameStateType.Hit:
			case GameStateType.Control:
				SetActive(true);
				break;
			case GameStateType.ThrowEnd:
			case GameStateType.TurnEnd:
			case GameStateType.ChangeInning:
			case GameStateType.GameEnd:
				SetActive(false);
				break;
		}
	}

	public void OnUpdate(GameStateType state)
	{
	}

	public void OnExit(GameStateType state)
	{
	}

	#endregion
}
