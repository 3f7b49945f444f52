/*
 * Manages the challenge scene's sub-scene UIs as numbered slots. Init allocates one slot per
 * UIType. ActiveSubSceneUI gets or loads a type's UI from the resource ID that GetPathTID maps it
 * to and then shows or hides it, while InactiveSubSceneUI hides an existing one without loading
 * it.
 */
using Lorrotix.UI;
using Net;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//runtime> 챌린지씬 UI
public class ChallengeSceneUI : UIManager
{
    public enum UIType
    {
        LobbySceneUI,
        HomerunRaceSceneUI,
        TieBreakDailySceneUI,
        TieBreakWeeklySceneUI,
		TieBreakDailyMatchResultSceneUI,
		TieBreakWeeklyMatchResultSceneUI,
		Max,
	}

    public override void Init()
    {
        NewBases((int)UIType.Max);
        base.Init();
    }

    public override void Clear()
    {
        base.Clear();
    }

    public T ActiveSubSceneUI<T>(UIType type, bool isActive = true) where T : UIBase
    {
        // Passing isActive as false still gets or creates the UI but leaves it hidden.
        var obj = this.Active<T>((int)type, new UIResc(GetPathTID(type)), null);
        if (null != obj)
        {
            obj.SetActive(isActive);
        }
        return obj;
    }

    public void InactiveSubSceneUI<T>(UIType type) where T : UIBase
    {
        var obj = this.At<T>((int)type);
        if (null != obj)
        {
            obj.SetActive(false);
        }
    }

    /// <summary>
    /// Max and any type not listed map to 0.
    /// </summary>
    private int GetPathTID(UIType type)
    {
        switch (type)
        {
            case UIType.LobbySceneUI:
                return 13001;
            case UIType.HomerunRaceSceneUI:
                return 13002;
            case UIType.TieBreakDailySceneUI:
                return 13021;
            case UIType.TieBreakWeeklySceneUI:
                return 13022;
            case UIType.TieBreakDailyMatchResultSceneUI:
				return 13023;
            case UIType.TieBreakWeeklyMatchResultSceneUI:
                return 13026;
        }
        return 0;
    }
}
