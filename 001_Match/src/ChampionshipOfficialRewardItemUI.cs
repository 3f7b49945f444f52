/// <summary>
/// Reward row for the official reward list; its Apply takes no data.
/// </summary>
public class ChampionshipOfficialRewardItemUI : UIBase
{
	public void Apply()
	{
	}
}
