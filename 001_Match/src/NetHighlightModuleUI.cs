/*
 * Network highlight module that keeps all of SingleHighlightModuleUI's UI setup and only reports
 * NetHighlight as its module type.
 */
using Match;
using UnityEngine;

// 홈런레이스 하이라이트 모드

public class NetHighlightModuleUI : SingleHighlightModuleUI
{
    public NetHighlightModuleUI()
    {
        sceneUI = null;
    }

    public NetHighlightModuleUI(GamePlaySceneUI sUI)
    {
        sceneUI = sUI;
    }

    public override PlayModuleType GetModuleType()
    {
        return PlayModuleType.NetHighlight;
    }
}
