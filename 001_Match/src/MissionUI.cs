using UnityEngine;

/// <summary>
/// 미션 화면 공통 : 초기화 때 문자열 적용, 정보 적용 (Apply) 과 갱신 (Refresh) 은 각 미션 화면이.
/// </summary>
public class MissionUI : UIBase
{
	public override void Init()
	{
		base.Init();

		ApplyString();
	}

	/// <summary>
	/// 고정 문자열 적용.
	/// </summary>
	protected virtual void ApplyString()
	{
	}

	/// <summary>
	/// 미션 정보 적용.
	/// </summary>
	public virtual void Apply()
	{
	}

	/// <summary>
	/// 미션 정보 갱신.
	/// </summary>
	public virtual void Refresh()
	{
	}
}
