using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 리그 로딩 화면 : 로드 단계를 진행도로 보여준다.
/// </summary>
public class LeagueLoadSceneUI : UIBase
{
	[SerializeField] Text text_State = null;		//!< 로드 단계.
	[SerializeField] Slider slider_Progress = null;	//!< 진행도.

	LeagueManager leagueMgr => LeagueManager.Inst;

	public void Refresh()
	{
		League.LoadState state = leagueMgr.loadState;
		UIUtil.SetText(text_State, state.ToString());
		if (null != slider_Progress)
		{
			int step = Mathf.Min((int)state, (int)League.LoadState.Complete);
			slider_Progress.value = (float)step / (float)League.LoadState.Complete;
		}
	}
}
