/**
	@file TendencyManager.cs
	@brief 特性の効果を計算するオーバーワールトで特性を管理するマネージャー
*/

/**
	@class TendencyBatter
	@brief 特性：バッターの、Playerへの効果を算出する
*/
public class TendencyBatter : ITendency<PlayerTendencyEffect.Batter>
{
    public TendencyBatter()
    {

    }

    /// <summary>
    /// Builds a new default Batter on each call; TendencyManager.Execute folds it into the player's
    /// result with Inclusive.
    /// </summary>
    public PlayerTendencyEffect.Batter Execute()
    {
        PlayerTendencyEffect.Batter data = new PlayerTendencyEffect.Batter();

        return data;
    }
}

/**
	@class TendencyManager
*/
public class TendencyManager
{
	private TendencyBatter	batterFunc;

	/**
		@brief コンストラクタ
	*/
	public TendencyManager()
	{
	}

	/**
		@brief 計算を実行
	*/
	public PlayerTendencyEffect Execute(Match.Player player)
	{
		// A null player gives null rather than an empty effect.
		if(player == null)
		{
			return null;
		}

		// A fresh effect is made on each call, so nothing carries over between players.
		PlayerTendencyEffect	data = new PlayerTendencyEffect();

		for(int i = 0;i < player.playerBase.playerTendency.Length;i++)
		{
			var	tendency = player.playerBase.playerTendency[i];

			// A tendency contributes a batter effect only when both its requisite check and its
			// exercise check pass.
			if(IsRequisite(tendency.requisiteTID))
			{
				if(IsExercise(tendency))
				{
					data.batter.Inclusive(batterFunc.Execute());
				}
			}
		}

		return data;
	}

	private bool IsRequisite(int requisiteTID)
	{
		return false;
	}

	private bool IsExercise(PlayerDefineTendencyData data)
	{
		return false;
	}
}
