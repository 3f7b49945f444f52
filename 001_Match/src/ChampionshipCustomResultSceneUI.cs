/*
 * Partial declaration holding the reward callback that the result scene assigns.
 */
using UnityEngine;

public partial class ChampionshipCustomResultSceneUI : UIBase
{
    public System.Action onReward { get; set; }
}
