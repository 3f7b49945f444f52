using UnityEngine;
using UnityEngine.UI;

//-- Desc : the custom championship's result screen: its reward button asks for the reward (onReward)
public partial class ChampionshipCustomResultSceneUI
{
	[SerializeField] Button btn_Reward;		//!< 보상 받기

	public void Apply()
	{
		if (null == btn_Reward)
			return;

		btn_Reward.onClick.RemoveAllListeners();
		btn_Reward.onClick.AddListener(() => { if (null != onReward) onReward(); });
	}
}
