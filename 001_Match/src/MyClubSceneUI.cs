/*
 * Keeps one UI slot per UIType below Max. ActiveSubSceneUI loads T's screen from the "MyClub"
 * resources, named after T, and toggles it; GetSubSceneUI returns the slot's instance.
 */
using UnityEngine;

//runtime> 마이클럽씬 UI : 서브씬마다 한 화면 (UI/MyClub/<화면 이름>)
public class MyClubSceneUI : UIManager
{
	public enum UIType
	{
		HomeUI,
		CreateUI,
		VersusUI,
		SeasonUI,
		AuctionRecruitUI,
		Max,
	}

	public override void Init()
	{
		NewBases((int)UIType.Max);
		base.Init();
	}

	public T ActiveSubSceneUI<T>(UIType type, bool isActive = true) where T : UIBase
	{
		T obj = this.Active<T>((int)type, new UIResc("MyClub", typeof(T).Name), null);
		if (null != obj)
		{
			obj.SetActive(isActive);
		}
		return obj;
	}

	public T GetSubSceneUI<T>(UIType type) where T : UIBase
	{
		return this.At<T>((int)type);
	}
}
