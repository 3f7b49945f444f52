/*
 * Network play module that reuses SinglePlayModuleUI's full control setup and only reports NetPlay
 * as its module type.
 */
using Match;
using UnityEngine;

// 홈런레이스 모드

public class NetPlayModuleUI : SinglePlayModuleUI
{
    public NetPlayModuleUI()
    {
        sceneUI = null;
    }

    public NetPlayModuleUI(GamePlaySceneUI sUI)
    {
        sceneUI = sUI;
    }

    public override PlayModuleType GetModuleType()
    {
        return PlayModuleType.NetPlay;
    }
}
