using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 투수 컨트롤 : 지금 던지는 투수 정보.
/// </summary>
public class PitcherControlUI : UIBase
{
	[SerializeField]
	private Text	txtName;		//!< 투수 이름.
	[SerializeField]
	private Text	txtOverall;		//!< 종합 능력치.

	/// <summary>
	/// 투수 설정.
	/// </summary>
	public void Set(Match.Player p)
	{
		PlayerBase pb = (null != p) ? p.playerBase : null;

		UIUtil.SetText(txtName, (null != pb) ? pb.name : string.Empty);
		UIUtil.SetText(txtOverall, (null != pb) ? pb.overall.ToString() : string.Empty);
	}
}
