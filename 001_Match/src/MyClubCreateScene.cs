using UnityEngine;

/// <summary>
/// class   : MyClubCreateScene
/// summary : 클럽이 없는 유저 : 팀을 골라 클럽을 만든다 (응답 후 클럽 정보를 받는다)
/// </summary>
public class MyClubCreateScene : MyClubSubScene
{
	public MyClubCreateScene(MyClubScene _scene, MyClubScene.Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene) { }

	public MyClubCreateUI subSceneUI { get; private set; }

	public override void Enter()
	{
		base.Enter();

		MainTopUI.Active(929113, OnBack);

		subSceneUI = sceneUI.ActiveSubSceneUI<MyClubCreateUI>(MyClubSceneUI.UIType.CreateUI);
		if (null != subSceneUI)
		{
			subSceneUI.onCreate = OnCreate;
			subSceneUI.Apply();
		}
	}

	void OnCreate(int teamGroupTID)
	{
		Net.GProtocol.OnSend_R_MYCLUB_CREATE((byte)teamGroupTID);
	}

	void OnBack()
	{
		scene.OnBack();
	}
}
