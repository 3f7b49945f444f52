/*
 * Drives the custom championship lobby: on Enter it activates the lobby UI, wires each UI callback
 * to a handler here, and requests the first page of the default room list. UI buttons either open
 * popup boxes (create, search, direct entry, password) whose callbacks come back to this class, or
 * send a request through sceneProtocol directly. Page requests are routed by the UI's page view
 * type, so after a search the Prev/Next/Refresh requests go to the search request until the type
 * is set to Default again, which only Initialize does here. Exit releases the UI before the base
 * exit runs.
 */
using UnityEngine;
using Game;
using Championship;
using Manage.Local;
using Manage.Emblem;

public class ChampionshipCustomLobbyScene : ChampionshipSubScene, IScene
{
	public ChampionshipCustomLobbyScene(ChampionshipScene _scene, Type _type, bool bRootScene, bool bBackScene) :
        base(_scene, _type, bRootScene, bBackScene)
	{
	}

    public ChampionshipCustomLobbySceneUI subSceneUI { get; private set; }

    public override void Enter()
    {
		base.Enter();
		Initialize();
	}

	public override void Execute()
    {
		base.Execute();
	}

	public override void Exit()    {
		// Only runs when Initialize obtained a UI; clearing the reference makes OnSearch's null
		// check skip a released UI.
		if (subSceneUI != null) {
			sceneUI.InactiveSubSceneUI<ChampionshipCustomLobbySceneUI>(ChampionshipSceneUI.UIType.CustomLobby);
			subSceneUI = null;
		}

		base.Exit();
	}

	public override bool Back()
    {
        // Leaving the lobby always loads the main menu and reports the back press as handled.
        AppScene.Load(SceneType.MainMenuScene, true);
		return true;
	}

	public override void Adjust()
    {
		base.Adjust();
	}

	public bool OnBack()
	{
		return false;
	}

	public bool OnMove(int subScene, int subTab)
	{
		return false;
	}

	void OnBackInTopBar()
    {
        Back();
    }

    bool Initialize()
	{
        subSceneUI = sceneUI.ActiveSubSceneUI<ChampionshipCustomLobbySceneUI>(ChampionshipSceneUI.UIType.CustomLobby, true);
		if (null != subSceneUI) {
			// Every entry starts in Default view, so paging targets the default room list until a
			// search is made.
			subSceneUI.SetPageViewType(ChampionshipCustomLobbySceneUI.PageViewType.Default);

			subSceneUI.onCreateRoom = OnCreateRoom;
			subSceneUI.onSearchRoom = OnSearchRoom;
			subSceneUI.onIntpuRoomNo = OnInputRoomNo;
			subSceneUI.onEnterRoom = OnEnterRoom;
            subSceneUI.onEnterViewer = OnEnterViewer;
			subSceneUI.onReqPage = OnReqPage;

			// Passes the creation box's own set info to its Caching step when the lobby opens.
			ChampionshipCustomRoomCreationBoxUI.Caching(ChampionshipCustomRoomCreationBoxUI.GetSetInfo());
		}

		MainTopUI.Active(950002, OnBackInTopBar);
        // Requests the first page: start index 1 (indices are 1-based, see OnReqPage) and as many
        // rooms as the UI has row slots.
        sceneProtocol.OnSend_R_CHAMP_DEFAULT_LIST(1, subSceneUI.pageItemCount);
        return true;
	}

	public void OnCreateRoom()
	{
        var setInfo = ChampionshipCustomRoomCreationBoxUI.GetSetInfo();
        // All four room options come from the default option table row for championship type 1,
        // looked up once per option.
        setInfo.roomSetInfo.inningOptionTID = ChampionshipDefaultOptionTBL.GetDataByChampionshipType(1).inningOptionTID;
        setInfo.roomSetInfo.costOptionTID = ChampionshipDefaultOptionTBL.GetDataByChampionshipType(1).costOptionTID;
        setInfo.roomSetInfo.entryOptionTID = ChampionshipDefaultOptionTBL.GetDataByChampionshipType(1).entryOptionTID;
        setInfo.roomSetInfo.playerTypeTID = ChampionshipDefaultOptionTBL.GetDataByChampionshipType(1).playerOptionTID;
        // The creation box reports the chosen RoomSetInfo through OnOpenChampionship, which sends
        // it as the create request.
        setInfo.onOpenChampionship = OnOpenChampionship;
        ChampionshipCustomRoomCreationBoxUI.Open(setInfo);
	}

	public void OnSearchRoom()
	{
		ChampionshipCustomRoomSearchBoxUI.SetInfo setInfo = new ChampionshipCustomRoomSearchBoxUI.SetInfo();
		setInfo.onSearch = OnSearch;
		ChampionshipCustomRoomSearchBoxUI.Open(setInfo);
	}

	public void OnInputRoomNo()
	{
		ChampionshipCustomDirectEntranceBoxUI.SetInfo setInfo = new ChampionshipCustomDirectEntranceBoxUI.SetInfo();
		setInfo.onCheckSecret = OnCheckSecret;
		ChampionshipCustomDirectEntranceBoxUI.Open(setInfo);
	}

	public void OnOpenChampionship(RoomSetInfo setInfo)
	{
		sceneProtocol.OnSend_R_CHAMP_CREATE(setInfo);
	}

    void OnEnterViewer(int roomID)
    {
        MessageBoxUI.Open(MsgType.Ok, 950105);
    }

	void OnEnterRoom(int roomID)
	{
		// Looks the room up in the locally held list; a room not found there shows a message
		// instead of joining.
		RoomInfo roomInfo = champMgr.customMode.roomList.Find(roomID);
		if (roomInfo == null) {
			MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetString(950524));
			return;
		}

		// Secret rooms open the password box prefilled with the room's ID and password and
		// continue in OnEnterSecretRoom from there; open rooms go there directly with password 0.
		if (roomInfo.isSecret) {
			Championship.RoomPasswordInput.SetInfo setInfo = ChampionshipCustomRoomPasswordInputBoxUI.GetSetInfo();
			setInfo.roomID = roomInfo.roomID;
			setInfo.password = roomInfo.password;
			setInfo.onEnterSecretRoom = OnEnterSecretRoom;
			ChampionshipCustomRoomPasswordInputBoxUI.Open(setInfo);
		} else {
			OnEnterSecretRoom(roomID, 0);
		}
	}

	void OnEnterSecretRoom(int roomID, int password)
	{
		champMgr.customMode.EnterRoom(roomID, password);
		// The join request sends roomID and joinPassword read back from customMode after
		// EnterRoom, not this method's arguments.
		sceneProtocol.OnSend_R_CHAMP_JOININFO(champMgr.customMode.roomID, champMgr.customMode.joinPassword);
	}

    void OnReqPage(int startIdx, int reqCount)
    {
		// The same start index and count go to whichever list is showing: Default sends them as
		// they are, Search stores them in the shared roomSearchInfo and sends that.
		switch (subSceneUI.pageViewType) {
			case ChampionshipCustomLobbySceneUI.PageViewType.Default:
				sceneProtocol.OnSend_R_CHAMP_DEFAULT_LIST(startIdx, reqCount);
				break;
			case ChampionshipCustomLobbySceneUI.PageViewType.Search:
				champMgr.customMode.roomSearchInfo.startRoomIndex = startIdx;
				champMgr.customMode.roomSearchInfo.roomCount = reqCount;
				sceneProtocol.OnSend_R_CHAMP_SEARCH(champMgr.customMode.roomSearchInfo);
				break;
		}
    }

	void OnSearch(RoomSearchInfo roomSearchInfo)
	{
		if (null == subSceneUI)
			return;

		subSceneUI.SetPageViewType(ChampionshipCustomLobbySceneUI.PageViewType.Search);
		// A new search always starts at index 1 with one page of slots.
		roomSearchInfo.startRoomIndex = 1;
		roomSearchInfo.roomCount = subSceneUI.pageItemCount;
		sceneProtocol.OnSend_R_CHAMP_SEARCH(roomSearchInfo);
	}

	void OnCheckSecret(int roomID)
	{
		sceneProtocol.OnSend_R_CHAMP_SECRET_CHECK(roomID);
	}
}
