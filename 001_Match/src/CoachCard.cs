/*
 * Fills a head-coach card from a coach table ID. It looks up the coach kind, then a resource
 * record keyed by that coach's grade, and returns without touching the UI if either lookup yields
 * null. Otherwise it sets the name with a two-digit year prefix, a fixed position text ID, the
 * team mark, three atlas sprites and a photo texture. Each setter skips its step when its
 * serialized reference is unassigned, so a prefab may leave out any part.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;
using Lorrotix.UI;
using Unit;

public class CoachCard : UIBase
{
    [SerializeField]    private Text            text_Name;
    [SerializeField]    private Text            text_Position;
    [SerializeField]    private UnitTeamUI      unit_TeamUI;
    [SerializeField]    private Image           image_CardBG;
    [SerializeField]    private Image           image_NameBG;
    [SerializeField]    private Image           image_Grade;

    [SerializeField]    private RawImage        rawImage_Photo;

    public void SetCoach(int coachTID)
    {
        MyClubHeadCoachKindData headCoachKind = MyClubHeadCoachKindTBL.GetData(coachTID);
        if (headCoachKind == null) return;
        // The resource row is chosen by grade, not by coach, so every coach of one grade shares
        // the same icon and backgrounds.
        MyClubHeadCoachCardResouceData resouce = MyClubHeadCoachCardResouceTBL.GetData(headCoachKind.grade);
        if (resouce == null) return;

        // Only the last two digits of the year are kept and zero-padded, e.g. year 2019 gives "'19
        // Name" and year 2005 gives "'05 Name".
        UIUtil.SetText(text_Name, string.Format("'{0:00} {1}", headCoachKind.year % 100, headCoachKind.name));
        UIUtil.SetText(text_Position, 900078);
        SetTeamUI(headCoachKind.teamTID);
        SetGradeIcon(resouce.cardGradeIcon);
        SetCardBG(resouce.cardBG);
        SetNameBG(resouce.nameBG);
        SetPhoto(headCoachKind.image);
    }

    private void SetTeamUI(int teamTID)
    {
        if (unit_TeamUI == null) return;
        unit_TeamUI.SetTeamMarkByTeamTID(teamTID);
    }

    private void SetGradeIcon(string rescName)
    {
        if (image_Grade == null) return;

        // The atlas is fetched on each call, and the sprite is then picked from it by the name
        // stored in the resource row.
        SpriteAtlas atlas = Singleton<AssetManager>.Inst.LoadAssetRes<SpriteAtlas>(RESOURCE_TYPE.UI, "UIAtlas", string.Empty, "HeadCoachCardIcon");
        UIUtil.SetImageWithAtlas(image_Grade, atlas, rescName);
    }

    private void SetCardBG(string rescName)
    {
        if (image_CardBG == null) return;

        SpriteAtlas atlas = Singleton<AssetManager>.Inst.LoadAssetRes<SpriteAtlas>(RESOURCE_TYPE.UI, "UIAtlas", string.Empty, "HeadCoachCardBG");
        UIUtil.SetImageWithAtlas(image_CardBG, atlas, rescName);
    }

    private void SetNameBG(string rescName)
    {
        if (image_NameBG == null) return;

        // The name background comes from the same atlas as the card background, so both sprite
        // names have to exist in that one atlas.
        SpriteAtlas atlas = Singleton<AssetManager>.Inst.LoadAssetRes<SpriteAtlas>(RESOURCE_TYPE.UI, "UIAtlas", string.Empty, "HeadCoachCardBG");
        UIUtil.SetImageWithAtlas(image_NameBG, atlas, rescName);
    }

    private void SetPhoto(string photoName)
    {
        if (rawImage_Photo == null) return;

        rawImage_Photo.texture = Singleton<AssetManager>.Inst.LoadAssetRes<Texture>(RESOURCE_TYPE.PlayerPhoto, "Common", photoName);
    }
}
