using UnityEngine;
using UnityEngine.UI;

public class ChallengeLobbyShopGroupUI : UIBase
{
    /// <summary>
    /// 텍스트 출력 UI
    /// </summary>
    [SerializeField] private Unit.UnitStringUI stringUI = null;

    /// <summary>
    /// 상점 배경 이미지
    /// </summary>
    [SerializeField] Lorrotix.UI.UISprite sprite_ShopBG = null;
    /// <summary>
    /// 상점 타이틀 텍스트
    /// </summary>
    [SerializeField] Text text_ShopTitle = null;

    /// <summary>
    /// 챌린지 포인트 타이틀 텍스트
    /// </summary>
    [SerializeField] Text text_CPText = null;
    /// <summary>
    /// 챌린지 포인트 텍스트
    /// </summary>
    [SerializeField] Text text_CP = null;

    public override void Init()
    {
        if (null != stringUI)
        {
            stringUI.Apply();
        }
    }

    public void Apply(ChallengeLobbySceneUI.SetInfo setInfo)
    {
        UIUtil.SetText(text_CP, Manage.Utility.GetMoneyText(setInfo.challengePoint));
    }

    #region "CALLBACK"

    public void OnClickShop()
    {
        MessageBoxUI.Open(MsgType.Ok, "※개발 중입니다※", 0.0f);
    }

    #endregion
}
