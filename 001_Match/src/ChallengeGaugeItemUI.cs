using UnityEngine;
using UnityEngine.UI;
using Unit;

public class ChallengeGaugeItemUI : UIBase
{
    [SerializeField] private UnitItemUI itemUI = null;
    [SerializeField] private Lorrotix.UI.UISprite sprite_Dot_Active = null;
    [SerializeField] private Lorrotix.UI.UISprite sprite_Dot_InActive = null;
    [SerializeField] private Lorrotix.UI.UILabel label_PointText = null;

    private UnitIconUI iconUI;

    /// <summary>
    /// 게이지 보상 아이템 설정
    /// </summary>
    /// <param name="itemTID">아이템 테이블 id</param>
    /// <param name="itemCount">아이템 개수</param>
    public void SetItem(int itemTID, int itemCount)
    {
        if(null != itemUI)
        {
            itemUI.Apply(itemTID, itemCount, UnitItemUI.NameType.xCOUNT);
        }
    }

    public void SetItem(int itemTID, string desc)
    {
        if (null != itemUI)
        {
            itemUI.Apply(itemTID, desc, string.Empty);
        }
    }

    /// <summary>
    /// + icon active 설정
    /// </summary>
    /// <param name="active">true면 +로 표시</param>
    public void SetDotState(bool active)
    {
        UIUtil.SetActive(sprite_Dot_Active, active);
        UIUtil.SetActive(sprite_Dot_InActive, !active);
    }

    /// <summary>
    /// point text
    /// </summary>
    /// <param name="text">표시할 text</param>
    public void SetPointText(string text)
    {
        UIUtil.SetText(label_PointText, text);
    }
}
