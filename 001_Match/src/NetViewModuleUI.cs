/*
 * Network viewing module that keeps SingleViewModuleUI's setup and state forwarding, reporting
 * NetView as its module type.
 */
using Match;
using UnityEngine;

// 홈런레이스 관람 모드

public class NetViewModuleUI : SingleViewModuleUI
{
    public NetViewModuleUI()
    {
        sceneUI = null;
    }

    public NetViewModuleUI(GamePlaySceneUI sUI)
    {
        sceneUI = sUI;
    }

    public override PlayModuleType GetModuleType()
    {
        return PlayModuleType.NetView;
    }
}
