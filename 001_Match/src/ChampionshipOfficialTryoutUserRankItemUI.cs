/*
 * One row of the tryout user ranking. Apply stores the SetInfo it is given, and the lineup button
 * calls that SetInfo's onPopupUserLineup. A null SetInfo keeps the earlier one.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;

public class ChampionshipOfficialTryoutUserRankItemUI : UIBase
{
    [SerializeField] UILabel text_UserName;
    [SerializeField] UILabel text_Ranking;
    [SerializeField] UILabel text_PointNRecord;
    [SerializeField] Image image_Emblem;
    
    SetInfo setInfo;

    public class SetInfo
    {
        public Action onPopupUserLineup;
    }

    public void Apply(SetInfo setInfo)
    {
        if (null == setInfo)
            return;

        this.setInfo = setInfo;
    }

    public void OnClickLineup()
    {
        // setInfo is dereferenced here, so Apply must first have stored a non-null SetInfo.
        if (null != setInfo.onPopupUserLineup)
            setInfo.onPopupUserLineup();
    }
}
