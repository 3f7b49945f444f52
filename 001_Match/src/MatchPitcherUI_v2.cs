using UnityEngine;

/// <summary>
/// 투수 컨트롤 UI (편의성 개선 버전) : 투구 지점, 스트라이크 존, 투수 정보. As MatchPitcherUI, and hides the pitcher control on release.
/// </summary>
public class MatchPitcherUI_v2 : MatchPitcherUI
{
	/// <summary>
	/// (OnPitchRelease) 온라인 릴리스 시간 초과 (NetPlayModule 이 구종을 고르고 부름) : 투수 컨트롤을 숨기고 그 공을 던짐.
	/// </summary>
	public void OnPitchRelease(object[] args)
	{
		UIUtil.SetActive(pitcherControlUI, false);
		PitchTimeOut();
	}
}
