using UnityEngine;

/// <summary>
/// class   : MyClubScene
/// summary : 마이클럽 씬 (대전 / 시즌). AppScene.Load(SceneType.MyClubScene, (int)Type.X, ...) opens it on the sub-scene X.
/// </summary>
public class MyClubScene : MonoBehaviour, IScene
{
	/// <summary>
	/// AppScene.Load 의 subType 으로 넘기는 진입 서브씬
	/// </summary>
	public enum Type
	{
		None = 0,
		VS_Home,		//!< 대전 홈
		VS_Ending,		//!< 대전 경기 종료 후 결과
		Season,			//!< 시즌 홈
		Season_Game,	//!< 시즌 경기 종료 후
	}

	public Type subScene { get; private set; }

	#region unity

	void Start()
	{
		AppScene.Push(this);

		ChangeSubScene((Type)Singleton<AppScene>.Inst.subSceneType);
	}

	#endregion

	#region method

	public void ChangeSubScene(Type type)
	{
		if (type <= Type.None || type > Type.Season_Game)
			type = Type.VS_Home;

		subScene = type;
	}

	#endregion

	#region IScene

	public bool OnBack()
	{
		if (AppScene.sceneType == SceneType.GamePlayScene) return true;

		AppScene.Load(SceneType.MainMenuScene, false);
		return false;
	}

	public bool OnMove(int subScene, int subTab)
	{
		AppScene.Change(subScene);
		ChangeSubScene((Type)subScene);
		return true;
	}

	#endregion
}
