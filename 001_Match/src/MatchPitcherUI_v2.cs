using UnityEngine;

/// <summary>
/// 투수 컨트롤 UI (편의성 개선 버전) : 투구 지점, 스트라이크 존, 투수 정보. As MatchPitcherUI, and hides the pitcher control on release.
/// </summary>
public class MatchPitcherUI_v2 : MatchPitcherUI
{
	/// <summary>
	/// (OnPitchRelease) 공을 놓으면 투수 컨트롤을 숨김.
	/// </summary>
	public void OnPitchRelease(object[] args)
	{
		UIUtil.SetActive(pitcherControlUI, false);
	}
}
