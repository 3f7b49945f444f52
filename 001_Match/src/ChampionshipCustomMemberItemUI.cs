/*
 * Fills one member slot through the shared base display, and shows the main group only when a user
 * is present.
 */
using UnityEngine;
using UnityEngine.UI;
using Message;

public class ChampionshipCustomMemberItemUI : ChampionshipCustomMemberBaseUI
{
  [SerializeField]
  private GameObject go_MainGroup;

  public void Apply(Championship.User user, bool isManager)
  {
    base.Apply(user, isManager);
    // The base Apply has already run even when user is null.
    UIUtil.SetActive(this.go_MainGroup, user != null);
  }
}
