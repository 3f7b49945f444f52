/*
 * Shows one player's large card in a popup under goCardRoot and opens the player's detail box on a
 * long press. The card is built on the first Apply with a player, then kept and only given each
 * new player.
 */
using UnityEngine;

public class AuctionPopupCardUI : UIBase
{
  [SerializeField] private GameObject goCardRoot = null;
  private PlayerCard_Large playerCard = null;

  private PlayerBase playerBase;

  public override void Init()
  {
    base.Init();
  }

  public void Apply(PlayerBase playerBase)
  {
    this.playerBase = playerBase;
    // A null player is stored but the card keeps showing the previous one, while OnLongPressed
    // returns early.
    if (playerBase == null)
    {
      return;
    }
    ApplyCard();
  }

  private void ApplyCard()
  {
    if (goCardRoot == null && playerBase == null)
    {
      return;
    }
    if (playerCard == null)
    {
      playerCard = Card.Utility.CreatePlayerCard_Detail(playerBase);
      playerCard.transform.SetParent(goCardRoot.transform);
      playerCard.transform.localScale = Vector3.one;
      playerCard.rectTransform.anchoredPosition = Vector3.zero;
    }

    if (playerCard != null)
    {
      playerCard.SetPlayer(playerBase);
    }
  }

  public void OnLongPressed()
  {
    if (playerBase == null)
    {
      return;
    }
    var info = PlayerDetailBoxUI.setInfo;
    info.isMyPlayer = false;
    info.pBase = playerBase;
    info.currType = PlayerDetailBoxUI.UIType.Stat;
    PlayerDetailBoxUI.Open(info);
  }
}
