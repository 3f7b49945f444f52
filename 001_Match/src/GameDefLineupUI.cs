/*
 * Shows the defending team's nine fielders as cards and picks one key player to feature. The key
 * player is the defender with the highest game overall. That player is worked out once per Apply
 * and then passed both to the lineup, which marks the matching card, and to the key-player group,
 * which shows a card plus pitching or batting stats. The panel is only active in the
 * DefenseLineupInfo state. Every card object is created on first use and then reused.
 */
using Match;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One lineup slot: a player card plus a key marker that is shown only for the featured player.
/// </summary>
public class GameDefLineupItem : UIBase
{
    #region Inspector

    [SerializeField]
    private Text txtKeyTitle;

    [SerializeField]
    private GameObject goKeyGroup;

    [SerializeField]
    private GameObject goCardRoot;

    #endregion


    //------------------------------------------------------------------------
    //Manager
    //------------------------------------------------------------------------
    //Process option
    public void Apply(PlayerBase playerBase, bool isKey)
    {
        // A null player leaves the slot as it was, including its card and key marker.
        if (playerBase == null)
        {
            return;
        }

        UIUtil.SetText(txtKeyTitle, 910032);

        UIUtil.SetActive(goKeyGroup, isKey);

        if (uiCard == null)
        {
            // Creates the card once and mounts it at the slot's root with unit scale and a zero
            // position. Later calls only swap the player shown.
            uiCard = GameObject.Instantiate(AppResc.playerCard_Small) as PlayerCard_Normal;
            uiCard.rectTransform.SetParent(goCardRoot.transform);
            uiCard.rectTransform.localScale = Vector3.one;
            uiCard.rectTransform.anchoredPosition = Vector3.zero;
        }

        if (uiCard != null)
        {
            uiCard.SetPlayer(playerBase);
        }
    }


    PlayerCard_Normal uiCard = null;
}

public class GameDefLineupUI : UIBase, IGameStateUI
{
    #region Inspector

    /// <summary>
    /// Serialized so its widgets can be assigned in the inspector as part of the owning panel.
    /// </summary>
    [Serializable]
    public class KeyPlayerGroup
    {
        #region Inspector

        [SerializeField]
        private Text txtKeyward;

        [SerializeField]
        private Unit.UnitStatUI unitPStat;

        [SerializeField]
        private Unit.UnitStatUI unitBStat;

        [SerializeField]
        private GameObject goCardRoot;

        #endregion


        private PlayerCard_Normal uiCard;


        public void Apply(PlayerBase keyPlayer)
        {
            ApplyKeyward();
            ApplyCard(keyPlayer);
            ApplyStat(keyPlayer);
        }

        void ApplyKeyward()
        {
        }

        void ApplyCard(PlayerBase playerBase)
        {
            if (uiCard == null)
            {
                uiCard = GameObject.Instantiate(AppResc.playerCard_Small) as PlayerCard_Normal;
                uiCard.rectTransform.SetParent(goCardRoot.transform);
                uiCard.rectTransform.localScale = Vector3.one;
                uiCard.rectTransform.anchoredPosition = Vector3.zero;
            }

            if (uiCard != null)
            {
                uiCard.SetPlayer(playerBase);
            }
        }

        /// <summary>
        /// Returns early if either stat unit is unassigned, even though only one of them is used.
        /// Pitchers go to the pitching-stat unit and everyone else to the batting-stat unit, both
        /// at full length.
        /// </summary>
        void ApplyStat(PlayerBase playerBase)
        {
            if (unitPStat == null || unitBStat == null)
            {
                return;
            }

            if (playerBase.isPitcher)
            {
                unitPStat.Apply(playerBase, UnitEnum.Length.Full);
            }
            else
            {
                unitBStat.Apply(playerBase, UnitEnum.Length.Full);
            }
        }
    }


    [SerializeField]
    private Unit.UnitStringUI unitStrings;
    //라인업
    [SerializeField]
    private GameDefLineupItem[] defLineupCards;
    [SerializeField]
    private KeyPlayerGroup uiKeyPlayer;
    //팀 로고
    [SerializeField]
    private Unit.UnitTeamUI unitTeam;

    #endregion


    //------------------------------------------------------------------------
    //Component
    //------------------------------------------------------------------------
    //Manager
    public GameManager gameMgr      { get { return Match.Instance.gameMgr; } }
    public DataManager dataMgr      { get { return Match.Instance.dataMgr; } }

    //------------------------------------------------------------------------
    //Process option
    public void Apply()
    {
        PlayerBase keyPlayer = GetKeyPlayerBase();

        ApplyDefLineup(keyPlayer);
        ApplyKeyPlayerGroup(keyPlayer);
        ApplyTeamGroup();
        ApplyStrings();
    }

    void ApplyStrings()
    {
        Unit.UnitStringUI.Set(unitStrings, 0, 910033);
        Unit.UnitStringUI.Set(unitStrings, 1, 910034);
        Unit.UnitStringUI.Set(unitStrings, 2, 910035);
    }

    /// <summary>
    /// Relies on defLineupCards having at least nine entries and on the defender map holding every
    /// position listed. A card is marked as key when its cardTID equals the key player's, so two
    /// defenders with the same cardTID would both be marked.
    /// </summary>
    void ApplyDefLineup(PlayerBase keyPlayer)
    {
        //P
        Player player = gameMgr.defenseTeam.defender[PlayerPosition.P];
        defLineupCards[0].Apply(player.playerBase, player.playerBase.cardTID == keyPlayer.cardTID);
        //C
        player = gameMgr.defenseTeam.defender[PlayerPosition.C];
        defLineupCards[1].Apply(player.playerBase, player.playerBase.cardTID == keyPlayer.cardTID);
        //1B
        player = gameMgr.defenseTeam.defender[PlayerPosition.FB];
        defLineupCards[2].Apply(player.playerBase, player.playerBase.cardTID == keyPlayer.cardTID);
        //2B
        player = gameMgr.defenseTeam.defender[PlayerPosition.SB];
        defLineupCards[3].Apply(player.playerBase, player.playerBase.cardTID == keyPlayer.cardTID);
        //SS
        player = gameMgr.defenseTeam.defender[PlayerPosition.SS];
        defLineupCards[4].Apply(player.playerBase, player.playerBase.cardTID == keyPlayer.cardTID);
        //3B
        player = gameMgr.defenseTeam.defender[PlayerPosition.TB];
        defLineupCards[5].Apply(player.playerBase, player.playerBase.cardTID == keyPlayer.cardTID);
        //LF
        player = gameMgr.defenseTeam.defender[PlayerPosition.LF];
        defLineupCards[6].Apply(player.playerBase, player.playerBase.cardTID == keyPlayer.cardTID);
        //RF
        player = gameMgr.defenseTeam.defender[PlayerPosition.RF];
        defLineupCards[7].Apply(player.playerBase, player.playerBase.cardTID == keyPlayer.cardTID);
        //CF
        player = gameMgr.defenseTeam.defender[PlayerPosition.CF];
        defLineupCards[8].Apply(player.playerBase, player.playerBase.cardTID == keyPlayer.cardTID);
    }

    void ApplyTeamGroup()
    {
        if (unitTeam == null)
        {
            return;
        }

        unitTeam.Apply(gameMgr.defenseTeam.teamInfo.teamTID);
    }

    void ApplyKeyPlayerGroup(PlayerBase keyPlayer)
    {
        if (uiKeyPlayer == null)
        {
            return;
        }

        uiKeyPlayer.Apply(keyPlayer);
    }

    /// <summary>
    /// Keeps the defender with the strictly highest gameOverall, so ties go to whichever comes
    /// first in the map's enumeration. With overalls 80, 85 and 85, the first 85 is kept. It
    /// returns null when no defender has an overall above zero.
    /// </summary>
    PlayerBase GetKeyPlayerBase()
    {
        PlayerBase keyPlayer = null;

        int overall = 0;
        foreach (KeyValuePair<PlayerPosition, Player> player in gameMgr.defenseTeam.defender)
        {
            if (overall < player.Value.gameOverall)
            {
                keyPlayer = player.Value.playerBase;
                overall = player.Value.gameOverall;
            }
        }

        return keyPlayer;
    }


    //------------------------------------------------------------------------
    #region IGameStateUI

    public void OnEnter(GameStateType state)
    {
        SetActive(state);

        if (isActive == false)
        {
            return;
        }

        Apply();
    }

    public void OnUpdate(GameStateType state)
    {
    }

    public void OnExit(GameStateType state)
    {
    }

    public void SetActive(GameStateType state)
    {
        bool result = false;
        switch (state)
        {
            case GameStateType.DefenseLineupInfo:      result = true;      break;
        }

        SetActive(result);
    }

    #endregion
}
