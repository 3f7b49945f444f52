/*
 * User ranking panel whose Apply only initializes the scroll rect, and only when one is assigned.
 */
using UnityEngine;

public class ChampionshipOfficialTryoutUserRankingUI : UIBase
{
    [SerializeField] Unit.UnitScrollRectUI scrollRectUI;
    ChampionshipOfficialTryoutUserRankItemUI[] itemUIs;

    public void Apply()
    {
        if ( null != scrollRectUI )
        {
            scrollRectUI.Init();
        }
    }
}
