/*
 * Wraps one challenge-scene button, its background sprite and its name label, passing enable,
 * image and text changes on to UIUtil helpers.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Lorrotix.UI;

//runtime> 챌린지씬 일반 버튼 UI
public class ChallengeButtonUI : UIBase
{
    //
    [SerializeField] private Button button;
    [SerializeField] private UISprite sprite_Bg;
    [SerializeField] private UILabel label_Name;

    public UISprite mSprite_Bg { get { return this.sprite_Bg; } }

    //
    public void SetEnable(bool isEnble)
    {
        UIUtil.SetButtonEnabled(this.button, isEnble);
    }

    public void SetBg(SpriteAtlas atlas, string name)
    {
        UIUtil.SetImage(this.sprite_Bg, atlas, name);
    }

    public void SetName(string name)
    {
        UIUtil.SetText(this.label_Name, name);
    }

    public void SetNameColor(ColorUnit.State state)
    {
        // Only this setter checks the label for null itself; the others hand their fields straight
        // to UIUtil.
        if(null != label_Name)
            label_Name.SetColorOption(state);
    }
}
