/*
 * Shows the fixed caster-introduction strings in four text slots, and only while the game is in
 * the CasterInfo state. No match data is read; the same four table strings are written on every
 * entry.
 */
using Manage;
using Match;
using UnityEngine;

public class GameCasterInfoUI : UIBase, IGameStateUI
{
    [SerializeField]
    private Unit.UnitStringUI unitStrings;


    //------------------------------------------------------------------------
    //Manager
    //------------------------------------------------------------------------
    //Process option
    public void Apply()
    {
        // Slot indexes 0 to 3 map to the string unit's slots. Apply reads no match state, so every
        // entry writes the same content.
        Unit.UnitStringUI.Set(unitStrings, 0, 910002);
        Unit.UnitStringUI.Set(unitStrings, 1, 910003);
        Unit.UnitStringUI.Set(unitStrings, 2, 910004);
        Unit.UnitStringUI.Set(unitStrings, 3, 910005);
    }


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
            case GameStateType.CasterInfo:      result = true;      break;
        }

        SetActive(result);
    }

    #endregion
}
