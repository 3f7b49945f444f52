/*
 * Manages the championship scene's sub-screens with one slot per UIType, each loaded from a folder
 * under the Championship resources. Init sizes the slot table to UIType.Max before the base
 * initialisation runs. ActiveSubSceneUI resolves the folder and prefab name for a type, loads or
 * reuses the screen in that slot and sets its visibility. InactiveSubSceneUI only hides a screen
 * that is already in its slot.
 */
using UnityEngine.UI;
using UnityEngine;

public class ChampionshipSceneUI : UIManager
{
    /// <summary>
    /// Values double as slot indices, so Max has to stay last to size the table, and each new
    /// screen needs its own case in GetPath.
    /// </summary>
    public enum UIType
    {
        CustomLobby,
        CustomRoom,
        CustomMatchStart,
        CustomMatchResult,
        CustomResult,
        OfficialLobby,
        OfficialPreliminary,
        OfficialFinal,
        OfficialMatchStart,
        OfficialMatchResult,
        OfficialResult,

        Max,
    }

    public override void Init()
    {
        // The table is sized before base.Init runs, with one entry for each UIType below Max.
        NewBases((int)UIType.Max);
        base.Init();
    }

    public override void Clear()
    {
        base.Clear();
    }

    public T ActiveSubSceneUI<T>(UIType type, bool isActive = true)
        where T : UIBase
    {
        // For example, OfficialPreliminary resolves to folder "Official" and prefab
        // "ChampionshipOfficialTryoutSceneUI" under "Championship".
        string path;
        string name;
        GetPath( type, out path, out name );

        T ui = Active<T>( (int)type, new UIResc( "Championship", path, name ), null, false, true );
        if( null != ui )
        {
            ui.SetActive( isActive );
        }
        return ui;
    }

    public void InactiveSubSceneUI<T>(UIType type)
        where T : UIBase
    {
        // At only looks up the slot, so a screen that was never loaded is not created here and the
        // call does nothing.
        T ui = At<T>( (int)type );
        if( null != ui )
        {
            ui.SetActive( false );
        }
    }
    private void GetPath(UIType type, out string path, out string name)
    {
        // Both outputs start empty, so a type without a case, such as Max, yields an empty path
        // and name.
        path = string.Empty;
        name = string.Empty;

        switch( type )
        {
        case UIType.CustomLobby:
            {
                path = "Custom";
                name = "ChampionshipCustomLobbySceneUI";
            }
            break;
        case UIType.CustomRoom:
            {
                path = "Custom";
                name = "ChampionshipCustomRoomSceneUI";
            }
            break;
        case UIType.CustomMatchStart:
            {
                path = "Custom";
                name = "ChampionshipCustomMatchStartSceneUI";
            }
            break;
        case UIType.CustomMatchResult:
            {
                path = "Custom";
                name = "ChampionshipCustomMatchResultSceneUI";
            }
            break;
        case UIType.CustomResult:
            {
                path = "Custom";
                name = "ChampionshipCustomResultSceneUI";
            }
            break;
        case UIType.OfficialLobby:
            {
                path = "Official";
                name = "ChampionshipOfficialLobbySceneUI";
            }
            break;
        case UIType.OfficialPreliminary:
            {
                path = "Official";
                name = "ChampionshipOfficialTryoutSceneUI";
            }
            break;
        case UIType.OfficialFinal:
            {
                path = "Official";
                name = "ChampionshipOfficialFinalSceneUI";
            }
            break;
        case UIType.OfficialMatchStart:
            {
                path = "Official";
                name = "ChampionshipOfficialMatchStartSceneUI";
            }
            break;
        case UIType.OfficialMatchResult:
            {
                path = "Official";
                name = "ChampionshipOfficialMatchResultSceneUI";
            }
            break;
        case UIType.OfficialResult:
            {
                path = "Official";
                name = "ChampionshipOfficialResultSceneUI";
            }
            break;
        }
    }

}
