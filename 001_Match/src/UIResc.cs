using System.Collections.Generic;
using UnityEngine;

//-- Desc : where a UI prefab lives: folder, sub folder and name under the UI resources
//--        (e.g. ("Logo", "LogoSceneUI") is UI/Logo/LogoSceneUI), or a prefab already at hand
public class UIResc
{
	//-- the UI assets known by number (a screen asks for its parts by these numbers)
	public enum AssetName
	{
		ChampionshipCustomRoomCreationBoxUI			= 2002,

		MatchResultUI								= 9004,

		ChallengeScene								= 13000,
		ChallengeLobbySceneUI						= 13001,
		ChallengeAccAchieveBoxUI					= 13002,
		ChallengeUserRankingBoxUI					= 13003,
		ChallengeWeeklyTopUI						= 13005,
		ChallengeTieBreakCommonUI					= 13020,
		ChallengeTieBreakDailySceneUI				= 13021,
		ChallengeTieBreakWeeklySceneUI				= 13022,
		ChallengeTieBreakDailyMatchResultSceneUI	= 13023,
		ChallengeTieBreakWeeklyMatchResultSceneUI	= 13026,
	}

	//-- folder and sub folder of each numbered asset (its name is the AssetName's, or the third entry)
	private static readonly Dictionary<AssetName, string[]> assetPaths = new Dictionary<AssetName, string[]>
	{
		{ AssetName.ChampionshipCustomRoomCreationBoxUI,		new string[] { "Championship", "Custom" } },
		{ AssetName.MatchResultUI,								new string[] { "Match", string.Empty } },
		{ AssetName.ChallengeScene,								new string[] { "Challenge", string.Empty, "ChallengeSceneUI" } },	// named after its script, as the other scenes' UIs
		{ AssetName.ChallengeLobbySceneUI,						new string[] { "Challenge", "Lobby" } },
		{ AssetName.ChallengeAccAchieveBoxUI,					new string[] { "Challenge", "Lobby" } },
		{ AssetName.ChallengeUserRankingBoxUI,					new string[] { "Challenge", "Lobby" } },
		{ AssetName.ChallengeWeeklyTopUI,						new string[] { "Challenge", "TieBreak" } },
		{ AssetName.ChallengeTieBreakCommonUI,					new string[] { "Challenge", "TieBreak" } },
		{ AssetName.ChallengeTieBreakDailySceneUI,				new string[] { "Challenge", "TieBreak" } },
		{ AssetName.ChallengeTieBreakWeeklySceneUI,				new string[] { "Challenge", "TieBreak" } },
		{ AssetName.ChallengeTieBreakDailyMatchResultSceneUI,	new string[] { "Challenge", "TieBreak" } },
		{ AssetName.ChallengeTieBreakWeeklyMatchResultSceneUI,	new string[] { "Challenge", "TieBreak" } },
	};

	public string folder { get; private set; }
	public string subFolder { get; private set; }
	public string name { get; private set; }

	//-- a prefab already at hand (a serialized field of the screen), used instead of loading folder/name
	public UIBase prefab { get; private set; }

	public UIResc(string _folder, string _name) : this(_folder, string.Empty, _name)
	{
	}

	public UIResc(string _folder, string _subFolder, string _name)
	{
		folder		= (null == _folder) ? string.Empty : _folder;
		subFolder	= (null == _subFolder) ? string.Empty : _subFolder;
		name		= _name;
	}

	public UIResc(string _folder, string _name, UIBase _prefab) : this(_folder, string.Empty, _name, _prefab)
	{
	}

	public UIResc(string _folder, string _subFolder, string _name, UIBase _prefab) : this(_folder, _subFolder, _name)
	{
		prefab = _prefab;
	}

	//-- a numbered asset (AssetName); an unknown number names nothing and logs
	public UIResc(int assetTID) : this((AssetName)assetTID)
	{
	}

	public UIResc(AssetName asset)
	{
		string[] path;
		if (false == assetPaths.TryGetValue(asset, out path))
		{
			Debug.LogErrorFormat("[UI] unknown UI asset {0}", (int)asset);
			path = new string[] { string.Empty, string.Empty };
		}

		folder		= path[0];
		subFolder	= path[1];
		name		= (2 < path.Length) ? path[2] : asset.ToString();
	}

	//-- the prefab, from its asset bundle or else from Resources
	public GameObject GetObject()
	{
		if (null != this.prefab)
			return this.prefab.gameObject;

		GameObject prefab = Singleton<AssetManager>.Inst.LoadAssetRes<GameObject>(RESOURCE_TYPE.UI, folder, subFolder, name);
		if (null == prefab)
		{
			Debug.LogErrorFormat("[UI] prefab load failed! {0}", ToString());
		}

		return prefab;
	}

	public override string ToString()
	{
		return string.Format("{0}/{1}/{2}", folder, subFolder, name);
	}
}
