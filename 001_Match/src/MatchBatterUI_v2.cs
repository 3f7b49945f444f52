using UnityEngine;

/// <summary>
/// 타자 컨트롤 UI (편의성 개선 버전) : 예측 지점, 스트라이크 존. Shows and behaves as MatchBatterUI.
/// </summary>
public class MatchBatterUI_v2 : MatchBatterUI
{
}
