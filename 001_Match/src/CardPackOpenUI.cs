/*
 * Shows the cards from an opened pack a page at a time, one page filling every slot in
 * goCardRoots. Open activates the popup and hands the list to Apply, which shows the first page.
 * Each screen tap or back press goes to OnClickScreen, which shows the next page or closes once
 * all cards were seen. SetResult only stores a flag, which ClosePopup reads to show one extra
 * message on close.
 */
using UnityEngine;
using Unit;
using System.Collections.Generic;
using UnityEngine.UI;

public class CardPackOpenUI : UIBase
{
    [SerializeField] Unit.UnitStringUI unitString;
    [SerializeField] GameObject[] goCardRoots = null;

    List<PlayerBase> cardList = null;
    /// <summary>
    /// Number of pages shown so far. OnClickScreen multiplies it by the slot count to find the next
    /// start index.
    /// </summary>
    int showCount = 0;
    bool isRemain = false;

    /// <summary>
    /// Card views are created lazily per slot and reused on later pages, so each slot holds at most
    /// one instance.
    /// </summary>
    PlayerCard_Large[] uiCards = new PlayerCard_Large[5];

    public static void Open(System.Collections.Generic.List<PlayerBase> cardList)
    {
        CardPackOpenUI ui = MainUI.ActiveUI<CardPackOpenUI>(UI.CardPackOpenUI, new UIResc("Common", "Shop", "CardPackOpenUI"), 1001, true);
        if (null != ui)
        {
            ui.Apply(cardList);
        }
    }

    public static void SetResult(bool isRemain)
    {
        CardPackOpenUI ui = MainUI.ActiveUI<CardPackOpenUI>(UI.CardPackOpenUI, new UIResc("Common", "Shop", "CardPackOpenUI"), 1001, false);
        if (null != ui)
        {
            ui.isRemain = isRemain;
        }
    }

    public static void Close()
    {
        CardPackOpenUI ui = MainUI.GetUI<CardPackOpenUI>(UI.CardPackOpenUI);
        if (null != ui)
        {
            ui.ClosePopup();
        }
    }

    public override bool Shuts()
    {
        OnClickScreen();
        return true;
    }

    public void Apply(List<PlayerBase> cardList)
    {
        this.cardList = cardList;

        // On a null or empty list nothing is drawn and showCount keeps its old value.
        if (null == cardList || cardList.Count <= 0)
        {
            return;
        }
        showCount = 0;
        ApplyString();
        ApplyNextList(0);

    }

    void ApplyString()
    {
        UnitStringUI.Set(unitString, 0, 990711);
    }

    void ApplyNextList(int startIdx)
    {
        ++showCount;

        // With five slots and 12 cards, the pages are 0–4, 5–9 and then 10–11. On the third page,
        // slots 2–4 get null and are hidden.
        for (int i = 0; i < goCardRoots.Length; ++i)
        {
            int idx = i + startIdx;
            var playerBase = (cardList == null || idx >= cardList.Count) ? null : cardList[idx];
            ApplyCard(i, playerBase);
        }
    }

    void ApplyCard(int index, PlayerBase playerBase)
    {
        if (goCardRoots == null || goCardRoots[index] == null || uiCards == null)
            return;

        if (uiCards[index] == null && goCardRoots[index] != null)
        {
            uiCards[index] = Instantiate(AppResc.playerCard_Large);
            uiCards[index].rectTransform.SetParent(goCardRoots[index].transform);
            uiCards[index].rectTransform.localScale = Vector3.one;
            uiCards[index].rectTransform.anchoredPosition = Vector3.zero;
        }

        if (playerBase == null)
        {
            UIUtil.SetActive(goCardRoots[index], false);
        }
        else if (uiCards[index] != null)
        {
            UIUtil.SetActive(goCardRoots[index], true);
            uiCards[index].SetPlayer(playerBase);
        }
    }

    void ClosePopup()
    {
        // Shown once, because the flag is cleared right after.
        if (isRemain)
        {
            MessageBoxUI.Open(MsgType.Ok, 990714, 0);
        }

        isRemain = false;
        SetActive(false);

    }

    public void OnClickScreen()
    {
        // Example with five slots: after two pages endIdx is 10. With 12 cards, 10 < 12, so cards
        // 10–11 are shown. The next tap gives 15, which is not below 12, so the popup closes.
        int endIdx = goCardRoots.Length * showCount;

        if (cardList != null && endIdx < cardList.Count)
        {
            ApplyNextList(endIdx);
        }
        else
        {
            ClosePopup();
        }
    }
}
