using System;
using UnityEngine;
public class LeagueStartSelectLevelItemUI : UIBase
{
	#region Serialize
	[SerializeField]
	private UnityEngine.UI.Toggle[] toggle_Levels = null;
	/// <summary>
	/// (이미지) 대표 아이콘.
	/// </summary>
	[SerializeField]
	private UnityEngine.UI.Image image_Emblem = null; 
	/// <summary>
	/// (텍스트) 이름.
	/// </summary>
	[SerializeField]
	private UnityEngine.UI.Text	text_Name = null;
	/// <summary>
	/// (오브젝트) 선택 그룹.
	/// </summary>
	[SerializeField]
	private GameObject go_SelectGroup = null;
	#endregion Serialize
	#region Property
	/// <summary>
	/// 이 난이도 정보.
	/// </summary>
	public LeagueSettingDifficult levelData { get; private set; }
	/// <summary>
	/// 난이도.
	/// </summary>
	public int difficult { get { return levelData.difficult; } }
	/// <summary>
	/// 최대 레벨.
	/// </summary>
	public int maxLevel { get { return LeagueSettingDifficultTBL.maxLevel; } }
	/// <summary>
	/// (대리자) 이 아이템 선택됨.
	/// </summary>
	public Action<int> onSelectItem { get; set; }
	#endregion Property

	#region Method
	/// <summary>
	/// 적용.
	/// </summary>
	/// <param name="levelData"></param>
	public void Apply(LeagueSettingDifficult levelData)
	{
		this.levelData = levelData;
		if (null == levelData)
			return;

		ApplyLevel();
		ApplyIcon();
		ApplyName();
	}
	/// <summary>
	/// 레벨 적용.
	/// </summary>
	private void ApplyLevel()
	{
		if (null == toggle_Levels)
			return;

		for (int i = 0, max = toggle_Levels.Length; i < max; ++i)
		{
			UIUtil.SetActive(toggle_Levels[i], i < maxLevel);
			if (i < maxLevel)
			{
				toggle_Levels[i].isOn = i >= difficult ? false : true;
			}
		}
	}
	/// <summary>
	/// 아이콘 적용.
	/// </summary>
	private void ApplyIcon()
	{
		if (null == image_Emblem)
			return;

		var atlas = Singleton<AssetManager>.Inst.LoadAssetRes<UnityEngine.U2D.SpriteAtlas>(RESOURCE_TYPE.UI, "UIAtlas", string.Empty, "LeagueLevelIcon");
		UIUtil.SetImageWithAtlas(image_Emblem,
								 atlas,
								 levelData.difficultIconName);
	}
	/// <summary>
	/// 이름 적용.
	/// </summary>
	private void ApplyName()
	{
		UIUtil.SetText(text_Name, levelData.difficultName);
	}
	/// <summary>
	/// 선택됨 설정.
	/// </summary>
	/// <param name="bSelect"></param>
	public void SetSelect(bool bSelect)
	{
		UIUtil.SetActive(go_SelectGroup, bSelect);
	}
	#endregion Method
	#region Event
	/// <summary>
	/// (이벤트) 아이템 클릭.
	/// </summary>
	public void OnClickItem()
	{
		if (null != onSelectItem)
			onSelectItem(difficult);
	}
	#endregion Event
}
