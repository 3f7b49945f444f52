using System.Collections.Generic;

/// <summary>
/// 메인메뉴 배너 목록.
/// </summary>
public class BannerManager : Singleton<BannerManager>
{
	private List<BannerBase>	lstBanner = new List<BannerBase>();	//!< 보여줄 순서대로.

	/// <summary>
	/// 배너 수.
	/// </summary>
	public int Count { get { return lstBanner.Count; } }

	/// <summary>
	/// 배너 목록 (배너 이름 = 이미지 이름, 보여줄 순서대로).
	/// </summary>
	public void Set(string[] list)
	{
		lstBanner.Clear();
		foreach (string name in list)
		{
			lstBanner.Add(new BannerBase { rescName = name });
		}
	}

	/// <summary>
	/// index 번째 배너 (없으면 null).
	/// </summary>
	public BannerBase Get(int index)
	{
		if (0 > index || lstBanner.Count <= index)
		{
			return null;
		}

		return lstBanner[index];
	}
}
