/*
 * Caches the player, team and stadium art for a match and hands it out by name. Initialize first
 * builds a list of part item TIDs from fixed entries, both teams' uniform data and each player's
 * parts. It then registers loader callbacks with RescLoader. When called, these fill the mesh,
 * material, texture and animator dictionaries one item per call. The Find methods then look assets
 * up by bare asset name, so any asset loaded under an already-cached name is skipped. Tool mode
 * skips the item analysis and loads only the shared assets and render texture, right away. The
 * LoadAll methods fill the caches in bulk from whole folders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Match;
using UnityEngine;

public class ResourceCacheManager
{
	private string path_MeshFaceCommon = "Player/Mesh/Face/Common";

	private string path_MeshFaceSpecial = "Player/Mesh/Face/Special";

	private string path_MeshPlayerParts = "Player/Mesh/Player";

	private string path_MeshTeamParts = "Player/Mesh/Team";

	private string path_Material = "Player/Material";

	private string path_TextureRoot = "Player/Texture";

	private string path_CommonTexture = "Player/Texture/Player/Common";

	private string path_Animator = "Player/Animator/PlayerSpecial";

	private string path_RenderTextureMgr = "RenderTexture";

	private string path_StadiumMesh = "Stadium/Mesh/";

	private string path_StadiumMaterial = "Stadium/Material";

	private string path_StadiumTexture = "Stadium/Texture/";

	private bool isTool;

	private bool isViewer;

	/// <summary>
	/// Keyed by asset name only, not by folder, so two assets with the same name in different
	/// folders share one entry and the first one loaded wins.
	/// </summary>
	private Dictionary<string, GameObject> dicMesh;

	private Dictionary<string, Material> dicMtrl;

	private Dictionary<string, Texture> dicTexture;

	private Dictionary<string, RuntimeAnimatorController> dicAnimator;

	/// <summary>
	/// Indexed by the integer value of res_model in FindSrcModel. LoadPlayerModel fills slots 0 to
	/// 3.
	/// </summary>
	private GameObject[] ArrSrcModel;

	/// <summary>
	/// Slots are read by FindSrcAnimator: 0 offense, 1 defense (the default), 2 the head judge, 3
	/// the other judges. LoadPlayerForce fills them.
	/// </summary>
	private UnityEngine.Object[] ArrSrcAnimator;

	private GameObject[] ArrSrcEff;

	/// <summary>
	/// Race-dependent items added with isScaleNormal true go here; the ones added with it false go
	/// to listRaceItemB. GetRaceTypeItem picks one of the two lists.
	/// </summary>
	private List<int> listRaceItemN;

	private List<int> listRaceItemB;

	private List<int> listForceItem;

	/// <summary>
	/// Index 1 holds the home team's parts TID and index 0 the away team's. RegItem_Team sets it,
	/// and the team texture paths read it.
	/// </summary>
	public int[] useTeamTID;

	/// <summary>
	/// Position in listUseItem of the next item LoadPlayerResource will load. It only moves forward
	/// until Initialize resets it.
	/// </summary>
	public int loadIndex;

	/// <summary>
	/// Must be set before Initialize in non-tool mode, because AnalisysItem_Team reads homeTeam and
	/// awayTeam from it without a null check.
	/// </summary>
	public static Match.GameManager gameMgr
	{
		private get;
		set;
	}

	public RenderTextureManager renderTexMgr
	{
		get;
		private set;
	}

	public List<int> listUseItem
	{
		get;
		private set;
	}

	public ResourceBuilder buildMgr
	{
		get;
		private set;
	}

	/// <summary>
	/// Both flags take the same value, so tool mode and viewer mode are never set apart here. Every
	/// collection is recreated, so calling this again drops anything cached before.
	/// </summary>
	public void Initialize(bool bTool = false)
	{
		isTool = bTool;
		isViewer = bTool;
		dicMesh = new Dictionary<string, GameObject>();
		dicMtrl = new Dictionary<string, Material>();
		dicTexture = new Dictionary<string, Texture>();
		dicAnimator = new Dictionary<string, RuntimeAnimatorController>();
		buildMgr = new ResourceBuilder(this);
		listRaceItemN = new List<int>();
		listRaceItemB = new List<int>();
		listUseItem = new List<int>();
		listForceItem = new List<int>();
		useTeamTID = new int[2];
		loadIndex = 0;
		ArrSrcModel = new GameObject[4];
		ArrSrcAnimator = new UnityEngine.Object[4];
		ArrSrcEff = new GameObject[2];
		// The item list has to be complete before the loop below, because one callback is
		// registered for each item counted at that moment. An item added later would get no
		// callback of its own.
		if (!isTool)
		{
			AnalisysItem_Force();
			AnalisysItem_Team();
			LoadPlayerModel();
			RescLoader.ADD(RescType.Player, delegate
			{
				return Initialize_RenderTexture();
			});
			RescLoader.ADD(RescType.Player, delegate
			{
				return LoadPlayerForce();
			});
			// Each callback loads the item at loadIndex and then advances it, so N callbacks load
			// items 0 to N-1 in list order. Example: 40 registered TIDs give 40 callbacks, and the
			// last one loads index 39.
			for (int i = 0; i < listUseItem.Count; i++)
			{
				RescLoader.ADD(RescType.Player, delegate
				{
					return LoadPlayerResource();
				});
			}
			// InitializeStadium is registered after LoadStadiumResource, so the stadium meshes,
			// textures and materials are cached before the stadium manager is initialized.
			RescLoader.ADD(RescType.Stadium, delegate
			{
				return LoadStadiumResource();
			});
			RescLoader.ADD(RescType.Stadium, delegate
			{
				return InitializeStadium();
			});
		}
		else
		{
			// In tool mode nothing is registered with RescLoader. The shared assets and render
			// texture load right away, and part items are left to LoadAllItem or LoadItem.
			LoadPlayerForce();
			Initialize_RenderTexture();
		}
	}

	/// <summary>
	/// Slot order matches the res_model values read by FindSrcModel. The result is always true,
	/// whatever each load returned.
	/// </summary>
	public bool LoadPlayerModel()
	{
		ArrSrcModel[0] = Singleton<AssetManager>.Inst.LoadAsset<GameObject>("Player/Model", "KBO3_PlayerCommon");
		ArrSrcModel[1] = Singleton<AssetManager>.Inst.LoadAsset<GameObject>("Player/Model", "Judgment_A_01_H");
		ArrSrcModel[2] = Singleton<AssetManager>.Inst.LoadAsset<GameObject>("Player/Model", "Judgment_B_01_H");
		ArrSrcModel[3] = Singleton<AssetManager>.Inst.LoadAsset<GameObject>("Player/Model", "KBO3_PlayerShadow");
		return true;
	}

	public bool Initialize_RenderTexture()
	{
		// Any quality outside the three listed cases keeps the plain "RenderTexture" prefab name.
		// Example: HIGH loads prefab "RenderTextureX256" from folder "RenderTexture".
		string path = "RenderTexture";
		switch (GameSetting.quality)
		{
		case GameSetting.QUALITY.HIGH:
			path = "RenderTextureX256";
			break;
		case GameSetting.QUALITY.MEDIUM:
			path = "RenderTextureX128";
			break;
		case GameSetting.QUALITY.LOW:
			path = "RenderTextureX64";
			break;
		}
		GameObject gameObject = UnityEngine.Object.Instantiate(Singleton<AssetManager>.Inst.ResourceLoad<GameObject>(path_RenderTextureMgr, path));
		if (gameObject != null)
		{
			gameObject.SetActive(true);
			renderTexMgr = gameObject.GetComponent<RenderTextureManager>();
		}
		return true;
	}

	public bool InitializeStadium()
	{
		// Goes through Instance.gameMgr rather than the static gameMgr, whose getter is private.
		Instance.gameMgr.stadiumMgr.Initialize(false);
		return true;
	}

	/// <summary>
	/// After this the caches and lists are null, so the Find methods, LoadItem and AddUseListItem
	/// throw until Initialize runs again.
	/// </summary>
	public void Destroy()
	{
		dicMesh.Clear();
		dicMtrl.Clear();
		dicTexture.Clear();
		dicAnimator.Clear();
		listRaceItemN.Clear();
		listRaceItemB.Clear();
		listUseItem.Clear();
		listForceItem.Clear();
		dicMesh = null;
		dicMtrl = null;
		dicTexture = null;
		dicAnimator = null;
		buildMgr = null;
		listRaceItemN = null;
		listRaceItemB = null;
		listUseItem = null;
		listForceItem = null;
	}

	/// <summary>
	/// Loads what every player shares: the shadow material, eight default motion controllers from
	/// the "Common" subfolder, the five hand textures named in GetRaceTexture, the source animators
	/// and the two ball-powder effects.
	/// </summary>
	public bool LoadPlayerForce()
	{
		LoadResource_Material(path_Material, "M_ShadowMesh");
		LoadResource_Animator("Common", ResourcePathConfig.P_DefaultMotion_Foreigner_Over_R, false, true);
		LoadResource_Animator("Common", ResourcePathConfig.P_DefaultMotion_Foreigner_Over_L, false, true);
		LoadResource_Animator("Common", ResourcePathConfig.P_DefaultMotion_Over_L, false, true);
		LoadResource_Animator("Common", ResourcePathConfig.P_DefaultMotion_Over_R, false, true);
		LoadResource_Animator("Common", ResourcePathConfig.P_DefaultMotion_Side_L, false, true);
		LoadResource_Animator("Common", ResourcePathConfig.P_DefaultMotion_Side_R, false, true);
		LoadResource_Animator("Common", ResourcePathConfig.P_DefaultMotion_Under_L, false, true);
		LoadResource_Animator("Common", ResourcePathConfig.P_DefaultMotion_Under_R, false, true);
		LoadResource_Texture(path_CommonTexture, "CM_Hand_Asian");
		LoadResource_Texture(path_CommonTexture, "CM_Hand_White");
		LoadResource_Texture(path_CommonTexture, "CM_Hand_Black_1");
		LoadResource_Texture(path_CommonTexture, "CM_Hand_Black_2");
		LoadResource_Texture(path_CommonTexture, "CM_Hand_Hispanic");
		ArrSrcAnimator[0] = Singleton<AssetManager>.Inst.LoadAsset<UnityEngine.Object>("Player/Animator/PlayerCommon/Offense", "Animator_OFF");
		ArrSrcAnimator[1] = Singleton<AssetManager>.Inst.LoadAsset<UnityEngine.Object>("Player/Animator/PlayerCommon/Defence", "Animator_DEF");
		// Slot 3 (base-judge animator) is filled before slot 2 (head-judge animator), matching the
		// indices used by FindSrcAnimator.
		ArrSrcAnimator[3] = Singleton<AssetManager>.Inst.LoadAsset<UnityEngine.Object>("Player/Animator/PlayerCommon/Judge", "Animator_Judge");
		ArrSrcAnimator[2] = Singleton<AssetManager>.Inst.LoadAsset<UnityEngine.Object>("Player/Animator/PlayerCommon/Judge", "Animator_Judge_CH");
		ArrSrcEff[0] = Singleton<AssetManager>.Inst.LoadAsset<GameObject>("Player/Model", "Eff_BallPowder_Batter");
		ArrSrcEff[1] = Singleton<AssetManager>.Inst.LoadAsset<GameObject>("Player/Model", "Eff_BallPowder_Pitcher");
		return true;
	}

	/// <summary>
	/// Returns false only when the item or its material list is missing from the tables. Failed
	/// mesh, material or texture loads are logged and still return true.
	/// </summary>
	public bool LoadItem(int TID)
	{
		PartsItemData data = PartsItemTBL.GetData(TID);
		if (data == null)
		{
			return false;
		}
		if (!PartsMaterialTBL.GetData(TID, out var list))
		{
			Debug.LogErrorFormat("<color=magenta>[Parts] Item Material is Null! - {0}/{1}</color>", TID, data.name);
			return false;
		}
		// An item can have several material rows, and each one loads its own mesh, material and
		// textures. A "-" entry is logged but still passed to the loaders, where it fails and logs
		// again.
		foreach (PartsMaterialData item in list)
		{
			if (item.mesh.Equals("-"))
			{
				Debug.LogErrorFormat("<color=magenta>[Mesh] {0}/{1}</color>", item.TID, item.name);
			}
			if (item.material.Equals("-"))
			{
				Debug.LogErrorFormat("<color=magenta>[Material] {0}/{1}</color>", item.TID, item.name);
			}
			LoadResource_Mesh(GetPath_Mesh(data, item), item.mesh);
			LoadResource_Material(GetPath_Material(data, item), item.material);
			LoadResource_Texture(data, item);
		}
		return true;
	}

	/// <summary>
	/// Bulk-loads every part mesh, material and texture folder instead of per-item loading. The
	/// texture walk uses the file system under Application.dataPath/Resources, so it only finds
	/// folders present on disk there.
	/// </summary>
	public void LoadAllItem()
	{
		LoadAllResource_Mesh(path_MeshFaceCommon);
		LoadAllResource_Mesh(path_MeshFaceSpecial);
		LoadAllResource_Mesh(path_MeshPlayerParts);
		LoadAllResource_Mesh(path_MeshTeamParts);
		LoadAllResource_Material(path_Material);
		string path = $"{Application.dataPath}/{"Resources"}/";
		DirectoryInfo dir = new DirectoryInfo(path + path_TextureRoot);
		if (dir != null)
		{
			ProcessLoadAllTexture(path, path_TextureRoot, dir);
		}
		// Also registers the fixed race items, so GetRaceTypeItem works after a bulk load.
		AnalisysItem_Force();
	}

	public void LoadAllStadium()
	{
		// Uses szInitial as stored, whereas LoadStadiumResource upper-cases it. The two methods
		// can therefore look in differently cased folders.
		Dictionary<int, StadiumData> dicData = StadiumTBL.GetDicData();
		if (dicData != null)
		{
			foreach (KeyValuePair<int, StadiumData> item in dicData)
			{
				LoadAllResource_Mesh($"{path_StadiumMesh}{item.Value.info.szInitial}");
				LoadAllResource_Texture($"{path_StadiumTexture}{item.Value.info.szInitial}");
			}
		}
		LoadAllResource_Material(path_StadiumMaterial);
	}

	/// <summary>
	/// Recursive depth-first walk. root is passed down unchanged, dir is the on-disk folder, and
	/// path is the matching Resources-relative path. Example: the subfolder "Common" under
	/// "Player/Texture/Player" is loaded as "Player/Texture/Player/Common".
	/// </summary>
	private void ProcessLoadAllTexture(string root, string path, DirectoryInfo dir)
	{
		if (dir.Exists)
		{
			LoadAllResource_Texture(path);
			DirectoryInfo[] directories = dir.GetDirectories();
			for (int i = 0; i < directories.Length; i++)
			{
				ProcessLoadAllTexture(root, $"{path}/{directories[i].Name}", directories[i]);
			}
		}
	}

	/// <summary>
	/// TIDs of zero or below are ignored, so empty part slots can be passed straight in. Once a TID
	/// is in listUseItem, any later call for it is a no-op, so the race and force flags count only
	/// on its first registration.
	/// </summary>
	private void AddUseListItem(int TID, bool isRaceItem = false, bool isForceItem = false, bool isScaleNormal = true)
	{
		if (0 < TID && !listUseItem.Contains(TID))
		{
			listUseItem.Add(TID);
			if (isRaceItem)
			{
				if (isScaleNormal && !listRaceItemN.Contains(TID))
				{
					listRaceItemN.Add(TID);
				}
				if (!isScaleNormal && !listRaceItemB.Contains(TID))
				{
					listRaceItemB.Add(TID);
				}
			}
			if (isForceItem && !listForceItem.Contains(TID))
			{
				listForceItem.Add(TID);
			}
		}
	}

	/// <summary>
	/// Loads at most one item per call. Once loadIndex reaches the end it does nothing, and it
	/// always returns true, even when LoadItem fails.
	/// </summary>
	public bool LoadPlayerResource()
	{
		if (loadIndex < listUseItem.Count)
		{
			List<int> list = listUseItem;
			int num = loadIndex;
			loadIndex = num + 1;
			LoadItem(list[num]);
		}
		return true;
	}

	/// <summary>
	/// Returns the first registered item whose type, race and skin value (racevalue) all match, or
	/// -1. It searches only the normal-scale or the big-scale list, chosen by isScaleNormal.
	/// </summary>
	public int GetRaceTypeItem(partsType type, raceType race, int skin, bool isScaleNormal = true)
	{
		List<int> list = ((!isScaleNormal) ? listRaceItemB : listRaceItemN);
		foreach (int item in list)
		{
			PartsItemData data = PartsItemTBL.GetData(item);
			if (data != null && race == data.race && skin == data.racevalue && type == data.type)
			{
				return item;
			}
		}
		return -1;
	}

	/// <summary>
	/// Only black has two variants: skin 1 gives "CM_Hand_Black_1" and any other skin value gives
	/// "CM_Hand_Black_2". An unlisted race gives an empty string. The part type is not used.
	/// </summary>
	public string GetRaceTexture(partsType type, raceType race, int skin)
	{
		return race switch
		{
			raceType.asia => "CM_Hand_Asian", 
			raceType.white => "CM_Hand_White", 
			raceType.black => (skin != 1) ? "CM_Hand_Black_2" : "CM_Hand_Black_1", 
			raceType.hispanic => "CM_Hand_Hispanic", 
			_ => string.Empty, 
		};
	}

	/// <summary>
	/// Registers fixed race items. Those passed isScaleNormal false land in listRaceItemB and the
	/// rest in listRaceItemN. Because AddUseListItem skips duplicates, calling this again, as
	/// LoadAllItem does, adds nothing new.
	/// </summary>
	public void AnalisysItem_Force()
	{
		AddUseListItem(30120001, isRaceItem: true);
		AddUseListItem(30120002, isRaceItem: true);
		AddUseListItem(30120003, isRaceItem: true);
		AddUseListItem(30120004, isRaceItem: true);
		AddUseListItem(30120005, isRaceItem: true);
		AddUseListItem(30130001, isRaceItem: true);
		AddUseListItem(30130002, isRaceItem: true);
		AddUseListItem(30130003, isRaceItem: true);
		AddUseListItem(30130004, isRaceItem: true);
		AddUseListItem(30130005, isRaceItem: true);
		AddUseListItem(30100022, isRaceItem: true);
		AddUseListItem(30100023, isRaceItem: true);
		AddUseListItem(30100024, isRaceItem: true);
		AddUseListItem(30100025, isRaceItem: true);
		AddUseListItem(30100026, isRaceItem: true);
		AddUseListItem(30100027, isRaceItem: true, isForceItem: false, isScaleNormal: false);
		AddUseListItem(30100028, isRaceItem: true, isForceItem: false, isScaleNormal: false);
		AddUseListItem(30100029, isRaceItem: true, isForceItem: false, isScaleNormal: false);
		AddUseListItem(30100030, isRaceItem: true, isForceItem: false, isScaleNormal: false);
		AddUseListItem(30100031, isRaceItem: true, isForceItem: false, isScaleNormal: false);
		AddUseListItem(30110022, isRaceItem: true);
		AddUseListItem(30110023, isRaceItem: true);
		AddUseListItem(30110024, isRaceItem: true);
		AddUseListItem(30110025, isRaceItem: true);
		AddUseListItem(30110026, isRaceItem: true);
		AddUseListItem(30110027, isRaceItem: true, isForceItem: false, isScaleNormal: false);
		AddUseListItem(30110028, isRaceItem: true, isForceItem: false, isScaleNormal: false);
		AddUseListItem(30110029, isRaceItem: true, isForceItem: false, isScaleNormal: false);
		AddUseListItem(30110030, isRaceItem: true, isForceItem: false, isScaleNormal: false);
		AddUseListItem(30110031, isRaceItem: true, isForceItem: false, isScaleNormal: false);
		if (gameMgr != null)
		{
			// The home team's flag texture is taken from teamFlag[1] and the away team's from
			// teamFlag[0].
			TeamListData data = TeamListTBL.GetData(gameMgr.homeTeam.teamInfo.teamTID);
			if (data != null)
			{
				LoadResource_Texture("Texture/Stadium/Flag", data.teamFlag[1]);
			}
			data = TeamListTBL.GetData(gameMgr.awayTeam.teamInfo.teamTID);
			if (data != null)
			{
				LoadResource_Texture("Texture/Stadium/Flag", data.teamFlag[0]);
			}
			LoadResource_Texture("Texture/Stadium/Flag", "FLG99001");
		}
	}

	/// <summary>
	/// Null slots in the player array are skipped.
	/// </summary>
	public void AnalisysItem_Player(Player[] players, bool isBatter, bool isHome)
	{
		for (int i = 0; i < players.Length; i++)
		{
			if (players[i] != null)
			{
				RegItem_Player(players[i], isBatter, isHome);
			}
		}
	}

	public void AnalisysItem_Team()
	{
		RegItem_Team(gameMgr.homeTeam, isHome: true);
		RegItem_Team(gameMgr.awayTeam, isHome: false);
	}

	/// <summary>
	/// When VerifyUniform finds no parts data, the team adds no items and useTeamTID for that side
	/// keeps its old value.
	/// </summary>
	private void RegItem_Team(Team team, bool isHome)
	{
		TeamPartsData teamPartsData = VerifyUniform(team, isHome);
		if (teamPartsData != null)
		{
			// Set before anything that builds a team texture path, both the dugout texture below
			// and team-type textures in LoadItem, which read this slot.
			useTeamTID[(!isHome) ? 0 : 1] = teamPartsData.TID;
			// Reads three entries from each undershirt array, so each must hold at least three.
			for (int i = 0; i < 3; i++)
			{
				AddUseListItem(teamPartsData.common.undershirtL[i]);
				AddUseListItem(teamPartsData.common.undershirtR[i]);
				AddUseListItem(teamPartsData.common.undershirtHalfL[i]);
				AddUseListItem(teamPartsData.common.undershirtHalfR[i]);
			}
			AddUseListItem(teamPartsData.common.spike);
			AddUseListItem(teamPartsData.batter.helmetNormalL);
			AddUseListItem(teamPartsData.batter.helmetNormalR);
			AddUseListItem(teamPartsData.batter.helmetBoth);
			AddUseListItem(teamPartsData.batter.helmetGuardL);
			AddUseListItem(teamPartsData.batter.helmetGuardR);
			AddUseListItem(teamPartsData.batter.batL);
			AddUseListItem(teamPartsData.batter.batR);
			AddUseListItem(teamPartsData.defense.capNormal);
			AddUseListItem(teamPartsData.defense.capSnapback);
			AddUseListItem(teamPartsData.defense.pitcherGloveL);
			AddUseListItem(teamPartsData.defense.pitcherGloveR);
			AddUseListItem(teamPartsData.defense.fbGloveL);
			AddUseListItem(teamPartsData.defense.fbGloveR);
			AddUseListItem(teamPartsData.defense.infieldGloveL);
			AddUseListItem(teamPartsData.defense.infieldGloveR);
			AddUseListItem(teamPartsData.defense.outfieldGloveL);
			AddUseListItem(teamPartsData.defense.outfieldGloveR);
			AddUseListItem(teamPartsData.catcher.catcherHelmet);
			AddUseListItem(teamPartsData.catcher.catcherBody);
			AddUseListItem(teamPartsData.catcher.catcherGuard);
			AddUseListItem(teamPartsData.catcher.catcherGlove);
			for (int j = 0; j < teamPartsData.uniform.Length; j++)
			{
				AddUseListItem(teamPartsData.uniform[j].upperBody);
				AddUseListItem(teamPartsData.uniform[j].lowerNormal);
				AddUseListItem(teamPartsData.uniform[j].lowerSocks);
				AddUseListItem(teamPartsData.uniform[j].lowerGuardL);
				AddUseListItem(teamPartsData.uniform[j].lowerGuardR);
			}
			// Team items are registered before player items, so when a player's part has the same
			// TID, the team's flags decide its race and force lists.
			AnalisysItem_Player(team.batters, isBatter: true, isHome);
			AnalisysItem_Player(team.pitchers, isBatter: false, isHome);
			LoadResource_Texture(GetPath_Texture_Team(isHome, shaderTexture._MainTex), teamPartsData.res_dugout);
			if (isTool)
			{
				LoadResource_Texture_TeamParts(teamPartsData.TID);
			}
		}
	}

	/// <summary>
	/// isHome is not used. isBatter is passed to LoadResource_Animator.
	/// </summary>
	private void RegItem_Player(Player player, bool isBatter, bool isHome)
	{
		if (player != null)
		{
			PlayerPartsData data = PlayerPartsTBL.GetData(player.cardTID);
			if (data != null)
			{
				AddUseListItem(data.common.face);
				AddUseListItem(data.common.goggle);
				AddUseListItem(data.common.underShirtHalfL);
				AddUseListItem(data.common.underShirtHalfR);
				AddUseListItem(data.common.beard);
				AddUseListItem(data.common.hair);
				AddUseListItem(data.common.neckless);
				AddUseListItem(data.common.spike);
				AddUseListItem(data.batter.batL);
				AddUseListItem(data.batter.batR);
				AddUseListItem(data.batter.armGuardL);
				AddUseListItem(data.batter.armGuardR);
				AddUseListItem(data.batter.elbowGuardL);
				AddUseListItem(data.batter.elbowGuardR);
				AddUseListItem(data.batter.footGuardL);
				AddUseListItem(data.batter.footGuardR);
				AddUseListItem(data.batter.batGloveL);
				AddUseListItem(data.batter.batGloveR);
				AddUseListItem(data.runner.runnerGloveL);
				AddUseListItem(data.runner.runnerGloveR);
				AddUseListItem(data.defense.pitcherGloveL);
				AddUseListItem(data.defense.pitcherGloveR);
				AddUseListItem(data.defense.fbGloveL);
				AddUseListItem(data.defense.fbGloveR);
				AddUseListItem(data.defense.infieldGloveL);
				AddUseListItem(data.defense.infieldGloveR);
				AddUseListItem(data.defense.outfieldGloveL);
				AddUseListItem(data.defense.outfieldGloveR);
				AddUseListItem(data.catcher.catcherHelmet);
				AddUseListItem(data.catcher.catcherBody);
				AddUseListItem(data.catcher.catcherGuard);
				AddUseListItem(data.catcher.catcherGlove);
				// The player's special motion controller is loaded by name from a subfolder of the
				// special animator path. An empty name skips it.
				LoadResource_Animator(data.specialMotionPath, data.specialMotion, isBatter, false);
			}
		}
	}

	/// <summary>
	/// When the side's uniform TID has no parts row, it rebuilds both home and away uniform TIDs
	/// from the team's uniform list entry, writing them back into teamInfo, and retries once. It
	/// may still return null.
	/// </summary>
	private TeamPartsData VerifyUniform(Team team, bool isHome)
	{
		int tID = (isHome ? team.teamInfo.homeUniformTID : team.teamInfo.awayUniformTID);
		TeamPartsData data = TeamPartsTBL.GetData(tID);
		if (data == null)
		{
			UniformListData data2 = UniformListTBL.GetData(team.teamInfo.teamUniformTID);
			if (data2 != null)
			{
				team.teamInfo.homeUniformTID = data2.homeTID;
				team.teamInfo.awayUniformTID = data2.awayTID;
			}
			tID = ((!isHome) ? team.teamInfo.awayUniformTID : team.teamInfo.homeUniformTID);
			data = TeamPartsTBL.GetData(tID);
		}
		return data;
	}

	public bool LoadStadiumResource()
	{
		// Reads the chosen stadium TID through Instance.dataMgr rather than from a parameter.
		// Returns false when that TID has no stadium row.
		int stadiumTID = Instance.dataMgr.setInfo.stadiumTID;
		StadiumData data = StadiumTBL.GetData(stadiumTID);
		if (data != null)
		{
			LoadAllResource_Mesh($"{path_StadiumMesh}{data.info.szInitial.ToUpper()}");
			LoadAllResource_Texture($"{path_StadiumTexture}{data.info.szInitial.ToUpper()}");
			LoadAllResource_Material(path_StadiumMaterial);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns the shared cached prefab, not a copy. A missing name logs a warning and returns
	/// null.
	/// </summary>
	public GameObject FindMesh(string name)
	{
		GameObject value = null;
		if (!dicMesh.TryGetValue(name, out value))
		{
			Debug.LogWarningFormat("Mesh is not found! {0}", name);
		}
		return value;
	}

	/// <summary>
	/// Unlike the other lookups, this returns a new Material copy, so a caller can change it
	/// without affecting the cached original.
	/// </summary>
	public Material FindMaterial(string name)
	{
		Material value = null;
		if (!dicMtrl.TryGetValue(name, out value))
		{
			Debug.LogWarningFormat("Material is not found! {0}", name);
		}
		if (value == null)
		{
			return null;
		}
		return UnityEngine.Object.Instantiate(value);
	}

	public Texture FindTexture(string name)
	{
		Texture value = null;
		if (!dicTexture.TryGetValue(name, out value))
		{
			Debug.LogWarningFormat("Texture is not found! {0}", name);
		}
		return value;
	}

	/// <summary>
	/// An empty name returns null without a warning, because players without a special motion pass
	/// an empty string.
	/// </summary>
	public RuntimeAnimatorController FindSpecialMotion(string name)
	{
		if (name.Equals(string.Empty))
		{
			return null;
		}
		RuntimeAnimatorController value = null;
		if (!dicAnimator.TryGetValue(name, out value))
		{
			Debug.LogWarningFormat("Animator is not found! {0}", name);
		}
		return value;
	}

	/// <summary>
	/// Throws when the enum value is outside the array's bounds: 0 to 3 here and 0 to 1 for
	/// effects.
	/// </summary>
	public UnityEngine.Object FindSrcModel(res_model type)
	{
		return ArrSrcModel[(int)type];
	}

	public UnityEngine.Object FindSrcEff(res_eff type)
	{
		return ArrSrcEff[(int)type];
	}

	/// <summary>
	/// Batter and runners share the offense animator. Coaches get null. Every role not listed falls
	/// back to the defense animator in slot 1.
	/// </summary>
	public UnityEngine.Object FindSrcAnimator(E_PLAYER_POSITION role, bool isLeftHand)
	{
		switch (role)
		{
		case E_PLAYER_POSITION.ePP_BATTER:
		case E_PLAYER_POSITION.ePP_RUNNER_1B:
		case E_PLAYER_POSITION.ePP_RUNNER_2B:
		case E_PLAYER_POSITION.ePP_RUNNER_3B:
			return ArrSrcAnimator[0];
		case E_PLAYER_POSITION.ePP_COACH_1B:
		case E_PLAYER_POSITION.ePP_COACH_3B:
			return null;
		case E_PLAYER_POSITION.ePP_JUDGE_H:
			return ArrSrcAnimator[2];
		case E_PLAYER_POSITION.ePP_JUDGE_1B:
		case E_PLAYER_POSITION.ePP_JUDGE_2B:
		case E_PLAYER_POSITION.ePP_JUDGE_3B:
			return ArrSrcAnimator[3];
		default:
			return ArrSrcAnimator[1];
		}
	}

	/// <summary>
	/// Face meshes whose resource name contains "_S_" or "_SS_" come from the special face folder.
	/// Body, pants, batting helmet and cap come from team parts, and everything else from player
	/// parts. mtrl is not used.
	/// </summary>
	private string GetPath_Mesh(PartsItemData item, PartsMaterialData mtrl)
	{
		return item.type switch
		{
			partsType.face => (!item.resource.Contains("_S_") && !item.resource.Contains("_SS_")) ? path_MeshFaceCommon : path_MeshFaceSpecial, 
			partsType.body => path_MeshTeamParts, 
			partsType.pants => path_MeshTeamParts, 
			partsType.b_helmet => path_MeshTeamParts, 
			partsType.d_cap => path_MeshTeamParts, 
			_ => path_MeshPlayerParts, 
		};
	}

	private string GetPath_Material(PartsItemData item, PartsMaterialData mtrl)
	{
		return path_Material;
	}

	/// <summary>
	/// The texture's slot index is cast to shaderTexture by the caller. Normal-map slots share one
	/// folder. Others use the part type's enum name, e.g. _MainTex for a face gives
	/// "Player/Texture/Player/face".
	/// </summary>
	private string GetPath_Texture(partsType type, shaderTexture textureType)
	{
		if (textureType == shaderTexture._NMGTex)
		{
			return $"{path_TextureRoot}/Normal";
		}
		return $"{path_TextureRoot}/Player/{type}";
	}

	/// <summary>
	/// Example: for the home side with useTeamTID[1] = 5 and _MainTex, this gives
	/// "Player/Texture/Team/5". _NMGTex gives "Player/Texture/Normal" for either side.
	/// </summary>
	private string GetPath_Texture_Team(bool isHome, shaderTexture textureType)
	{
		if (textureType == shaderTexture._NMGTex)
		{
			return $"{path_TextureRoot}/Normal";
		}
		return $"{path_TextureRoot}/Team/{useTeamTID[(!isHome) ? 0 : 1]}";
	}

	/// <summary>
	/// Returns null both on a failed load and when the name is already cached, so the result can't
	/// tell those apart. LoadItem ignores it.
	/// </summary>
	private GameObject LoadResource_Mesh(string path, string mesh)
	{
		GameObject gameObject = null;
		if (!dicMesh.ContainsKey(mesh))
		{
			gameObject = Singleton<AssetManager>.Inst.LoadAsset<GameObject>(path, mesh);
			if (null == gameObject)
			{
				Debug.LogErrorFormat("<color=magenta>[Mesh] {0}/{1}</color>", path, mesh);
				return gameObject;
			}
			dicMesh.Add(mesh, gameObject);
		}
		return gameObject;
	}

	/// <summary>
	/// Same contract as LoadResource_Mesh: it returns the asset only when this call adds it to the
	/// cache.
	/// </summary>
	private Material LoadResource_Material(string path, string material)
	{
		Material material2 = null;
		if (!dicMtrl.ContainsKey(material))
		{
			material2 = Singleton<AssetManager>.Inst.LoadAsset<Material>(path, material);
			if (null == material2)
			{
				Debug.LogErrorFormat("<color=magenta>[Material] {0}/{1}</color>", path, material);
				return material2;
			}
			dicMtrl.Add(material, material2);
		}
		return material2;
	}

	/// <summary>
	/// Each array position is a shader slot: index i is cast to shaderTexture to pick the folder.
	/// Empty entries leave their slot unfilled.
	/// </summary>
	private void LoadResource_Texture(PartsItemData item, PartsMaterialData mtrl)
	{
		for (int i = 0; i < mtrl.textures.Length; i++)
		{
			if (mtrl.textures[i].Equals(string.Empty))
			{
				continue;
			}
			switch (item.type)
			{
			case partsType.body:
			case partsType.pants:
			case partsType.b_helmet:
			case partsType.d_cap:
			{
				// Team-type parts are first looked for in the home team's folder, then the away
				// team's, and an error is logged only when both miss.
				string path2 = GetPath_Texture_Team(isHome: true, (shaderTexture)i);
				string text = mtrl.textures[i];
				if (!LoadResource_Texture(path2, text))
				{
					path2 = GetPath_Texture_Team(isHome: false, (shaderTexture)i);
					if (!LoadResource_Texture(path2, text))
					{
						Debug.LogErrorFormat("<color=magenta>[Texture] Team - {0}/{1}/{2}</color>", item.TID, path2, text);
					}
				}
				continue;
			}
			}
			string path3 = GetPath_Texture(item.type, (shaderTexture)i);
			string text2 = mtrl.textures[i];
			if (!LoadResource_Texture(path3, text2))
			{
				Debug.LogErrorFormat("<color=magenta>[Texture] Player - {0}/{1}/{2}</color>", item.TID, path3, text2);
			}
		}
	}

	/// <summary>
	/// Returns true both when the texture was already cached and when it loads now. It returns
	/// false without logging, so callers decide whether a miss is an error.
	/// </summary>
	private bool LoadResource_Texture(string path, string name)
	{
		if (!dicTexture.ContainsKey(name))
		{
			Texture texture = Singleton<AssetManager>.Inst.LoadAsset<Texture>(path, name);
			if (null == texture)
			{
				return false;
			}
			dicTexture.Add(name, texture);
		}
		return true;
	}

	/// <summary>
	/// Loads every texture in one team's folder. It is only used in tool mode, where LoadItem may
	/// not have run for that team's parts.
	/// </summary>
	private void LoadResource_Texture_TeamParts(int teamPartsTID)
	{
		string path = $"{path_TextureRoot}/Team/{teamPartsTID}";
		Texture[] array = Singleton<AssetManager>.Inst.LoadAllAsset<Texture>(path);
		for (int i = 0; i < array.Length; i++)
		{
			// The first null entry ends the loop, so textures after it in the array are not
			// cached.
			if (null == array[i])
			{
				Debug.LogErrorFormat("<color=magenta>[Texture] Team - {0}</color>", path + array[i]);
				break;
			}
			if (!dicTexture.ContainsKey(array[i].name))
			{
				dicTexture.Add(array[i].name, array[i]);
			}
		}
	}

	/// <summary>
	/// isBatter and isCommon do not change what is loaded. A failed load leaves nothing cached, so
	/// a later call with the same name tries again.
	/// </summary>
	public void LoadResource_Animator(string path, string name, bool isBatter, bool isCommon)
	{
		if (!name.Equals(string.Empty) && !dicAnimator.ContainsKey(name))
		{
			string path2 = $"{path_Animator}/{path}";
			RuntimeAnimatorController runtimeAnimatorController = Singleton<AssetManager>.Inst.LoadAsset<RuntimeAnimatorController>(path2, name);
			if ((bool)runtimeAnimatorController)
			{
				dicAnimator.Add(name, runtimeAnimatorController);
			}
		}
	}

	private void LoadAllResource_Mesh(string path)
	{
		GameObject[] array = Singleton<AssetManager>.Inst.LoadAllAsset<GameObject>(path);
		for (int i = 0; i < array.Length; i++)
		{
			// Null entries and names already cached are skipped, so running a folder load twice is
			// harmless.
			if ((bool)array[i] && !dicMesh.ContainsKey(array[i].name))
			{
				dicMesh.Add(array[i].name, array[i]);
			}
		}
	}

	private void LoadAllResource_Material(string path)
	{
		Material[] array = Singleton<AssetManager>.Inst.LoadAllAsset<Material>(path);
		for (int i = 0; i < array.Length; i++)
		{
			if ((bool)array[i] && !dicMtrl.ContainsKey(array[i].name))
			{
				dicMtrl.Add(array[i].name, array[i]);
			}
		}
	}

	/// <summary>
	/// Public, unlike the mesh and material bulk loaders, and it is also used by the recursive
	/// texture walk. Names already cached keep their first texture.
	/// </summary>
	public void LoadAllResource_Texture(string path)
	{
		Texture[] array = Singleton<AssetManager>.Inst.LoadAllAsset<Texture>(path);
		for (int i = 0; i < array.Length; i++)
		{
			if ((bool)array[i] && !dicTexture.ContainsKey(array[i].name))
			{
				dicTexture.Add(array[i].name, array[i]);
			}
		}
	}
}
