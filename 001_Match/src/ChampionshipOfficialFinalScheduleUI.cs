/*
 * Holds an options object passed to Apply. SetInfo carries no fields, and Apply only stores it
 * without drawing anything.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using Championship;
using Lorrotix.UI;
using Manage;
using Manage.Emblem;
using Unit;

#region Views - ChampionshipOfficialFinalScheduleUI
public class ChampionshipOfficialFinalScheduleUI : UIBase {
    //----------------------------------------------------------------------------------------------------------Class
    #region SetInfo - ChampionshipOfficialFinalScheduleUI | 
    public class SetInfo {
        public SetInfo() { }
    }
    #endregion


    /// <summary>
    /// Replaced on each Apply call and read nowhere in this class.
    /// </summary>
    private SetInfo setInfo;

    public void Apply(SetInfo setInfo) {
        this.setInfo = setInfo;
    }
}
#endregion
