/*
 * Builds and configures the ballpark scene for a match. Initialize first resolves time and weather
 * from the match settings and turns camera post effects on or off. It then destroys any previous
 * scene and runs LoadStadium, a chain of table lookups that stops at the first failure; along the
 * way it builds the scene and a name-to-object map and, outside tool mode, adds team flags and
 * dugouts. SetInning then moves lighting, emission and shadows to the given inning, switching from
 * day to night at an inning read from config. The light, emission and shadow setters are created
 * in the constructor and given this manager, and the shadow methods share hashObject and the two
 * current-shadow flags.
 */
using System.Collections.Generic;
using UnityEngine;

public class StadiumManager
{
	/// <summary>
	/// Material list for the chosen stadium at the current stadium quality, passed to the builder
	/// in Apply_Stadium.
	/// </summary>
	private List<StadiumMaterialData> resourceData;

	public StadiumData stadiumData { get; private set; }

	public ResourceCacheManager resourceMgr { get; private set; }

	public StadiumLightSetter light { get; private set; }

	public StadiumWeatherSetter weather { get; private set; }

	public StadiumEmissionSetter emission { get; private set; }

	public StadiumShadowSetter shadow { get; private set; }

	/// <summary>
	/// Weather and time keys for the light, emission and shadow table lookups, set by Apply_Time
	/// and Apply_Weather in a match or by SetTimeState and SetWeatherState in tool mode.
	/// </summary>
	public WeatherType srcWeather;
	public TimeType srcTime;
	public TimeType currTime;

	public GameObject stadiumObject;
	/// <summary>
	/// Filled through BuildStadium's out parameter and null until Apply_Stadium runs, so
	/// FindObject, SetRenderShadow and SetInningShadow need a loaded stadium; the "Shadow" key
	/// holds the shadow group.
	/// </summary>
	public Dictionary<string, GameObject> hashObject;

	/// <summary>
	/// Last values given to SetRenderShadow, compared in SetInningShadow to skip reapplying
	/// unchanged settings.
	/// </summary>
	public bool currCastShadow;
	public bool currRecieveShadowMound;
	// True from a stadium build until the next SetRenderShadow call.
	private bool renderShadowPending;

	//stadiumtool 에서 이용
	public int devTID;
	public bool isTool;

	public StadiumManager(ResourceCacheManager _resourceMgr)
	{
		resourceMgr = _resourceMgr;

		light = new StadiumLightSetter();
		weather = new StadiumWeatherSetter();
		emission = new StadiumEmissionSetter();
		shadow = new StadiumShadowSetter();

		light.Initialize(this);
		emission.Initialize(this);
		shadow.Initialize(this);
	}

	/// <summary>
	/// Time and weather must be resolved before LoadStadium because its lookups key on them. The
	/// inning passed on is zero-based, so startInning 1 becomes SetInning(0).
	/// </summary>
	public void Initialize(bool _isTool = false)
	{
		isTool = _isTool;

		if (!isTool)
		{
			Apply_Time();
			Apply_Weather();

			Initialize_CameraEffect();
		}

		// Destroying the old root first keeps a repeated Initialize from leaving two stadiums in
		// the scene.
		Reset();

		LoadStadium();

		SetInning(!isTool ? Match.Instance.dataMgr.setInfo.startInning - 1 : 0);
	}

	public void Reset()
	{
		if (null != stadiumObject)
		{
			Object.Destroy(stadiumObject);
			stadiumObject = null;
		}
	}

	public void SetInning(int inning)
	{
		light.Set(inning, (int)StadiumConfigTBL.GetData(StadiumConfigType.Day2NightInning));
		emission.Set(inning);
		shadow.Set(inning);

		SetInningShadow(inning);
	}

	public void SetInningShadow(int inning)
	{
		switch (GameSetting.quality)
		{
			case GameSetting.QUALITY.HIGH:
			case GameSetting.QUALITY.MEDIUM:
				{
					// In a match the day check uses the live game inning, not the argument; only
					// tool mode uses the argument. With a day-to-night inning of 5, inning 5 is
					// day and 6 is night.
					int _inning = !isTool ? Match.Instance.gameMgr.gameInfo.inning : inning;
					bool day = _inning <= (int)StadiumConfigTBL.GetData(StadiumConfigType.Day2NightInning); //기본 Day
					// SetRenderShadow(false, false, day) stores cast as false and mound as day, so
					// renderers stop casting and only mound pieces receive shadows, and only by
					// day.
					if (day != currCastShadow || day != currRecieveShadowMound)
					{
						SetRenderShadow(false, false, day);
					}

					// The "Shadow" group shows only in daytime at open stadiums, never in a dome;
					// the loop stops at the first match.
					foreach (var pair in hashObject)
					{
						if (pair.Key.Equals("Shadow"))
						{
							if (stadiumData.info.isDome)
							{
								pair.Value.SetActive(false);
							}
							else
							{
								pair.Value.SetActive(day);
							}
							break;
						}
					}
				}
				break;
			case GameSetting.QUALITY.LOW:
				{
					// Low quality turns all casting and receiving off, and does so only when a
					// stored flag is still on or the stadium was just built.
					if (renderShadowPending || currCastShadow || currRecieveShadowMound)
						SetRenderShadow(false, false, false);
				}
				break;
		}
	}

	/// <summary>
	/// Objects named with "_shadow_cast" are skipped, so the shadow-only casters set by
	/// Apply_Shadow keep their setup. Names containing "_mound_" take the mound receive flag,
	/// others the general one, and null entries or objects without a MeshRenderer are ignored.
	/// </summary>
	public void SetRenderShadow(bool _castShadow, bool _receiveShadow, bool _receiveShadowMound)
	{
		currCastShadow = _castShadow;
		currRecieveShadowMound = _receiveShadowMound;
		renderShadowPending = false;
		foreach (var pair in hashObject)
		{
			if (null != pair.Value)
			{
				if (pair.Value.name.Contains("_shadow_cast"))
				{
					continue;
				}
				var curr = pair.Value.GetComponent<MeshRenderer>();
				if (null != curr)
				{
					curr.shadowCastingMode = !_castShadow ? UnityEngine.Rendering.ShadowCastingMode.Off : UnityEngine.Rendering.ShadowCastingMode.On;
					curr.receiveShadows = !pair.Value.name.Contains("_mound_") ? _receiveShadow : _receiveShadowMound;
				}
			}
		}
	}

	public void SetTimeState(TimeType type)
	{
		srcTime = type;
	}

	public void SetWeatherState(WeatherType type)
	{
		srcWeather = type;
	}

	/// <summary>
	/// Any loader returning false ends loading. The scene is built before the light, emission and
	/// shadow data, so a later failure leaves a built stadium without flags or dugouts.
	/// </summary>
	public void LoadStadium()
	{
		if (false == LoadStadium_Data())
		{
			return;
		}

		if (false == LoadStadium_ResourceData())
		{
			return;
		}

		Apply_Stadium();
		Apply_Shadow();

		if (false == LoadStadium_ColorData())
		{
			return;
		}

		if (false == LoadStadium_LightData())
		{
			return;
		}

		if (false == LoadStadium_EmissionData())
		{
			return;
		}

		if (false == LoadStadium_ShadowData())
		{
			return;
		}

		if (!isTool)
		{
			Apply_Flag();
			Apply_Dugout();
			Apply_Commercial();
		}
	}

	/// <summary>
	/// When the requested stadium is missing, falls back to the project's default TID; for any
	/// other project type the TID is unchanged and the second lookup repeats the first. Returns
	/// false only when both lookups fail.
	/// </summary>
	private bool LoadStadium_Data()
	{
		int TID = !isTool ? Match.Instance.dataMgr.setInfo.stadiumTID : devTID;
		stadiumData = StadiumTBL.GetData(TID);
		if (null == stadiumData)
		{
			switch (Config.project)
			{
				case Config.ProjectType.KBO:
					TID = (int)StadiumConfigTBL.GetData(StadiumConfigType.DefaultTID_KBO);
					break;

				case Config.ProjectType.MLB:
					TID = (int)StadiumConfigTBL.GetData(StadiumConfigType.DefaultTID_MLB);
					break;

				case Config.ProjectType.CPBL:
					TID = (int)StadiumConfigTBL.GetData(StadiumConfigType.DefaultTID_CPBL);
					break;
			}
			stadiumData = StadiumTBL.GetData(TID);
		}
		return null != stadiumData;
	}

	private bool LoadStadium_ResourceData()
	{
		resourceData = StadiumMaterialTBL.GetData(stadiumData.TID, (int)GameSetting.GetSetting_Quality(SettingType.StadiumQuality));

		return null != resourceData;
	}

	private bool LoadStadium_ColorData()
	{
		return true;
	}

	/// <summary>
	/// Missing emission data does not stop loading: every path returns true.
	/// </summary>
	private bool LoadStadium_EmissionData()
	{
		StadiumEmissionData data = StadiumEmissionTBL.GetData(stadiumData.TID, GameSetting.GetSetting_Quality(SettingType.StadiumQuality), srcWeather, srcTime);

		if (data != null)
		{
			if (isTool)
			{
				emission.Set(0, data);
				return true;
			}

			// Uses the same zero-based start inning as SetInning.
			emission.Set(Match.Instance.dataMgr.setInfo.startInning - 1, data);
			return null != data;
		}

		return true;
	}

	/// <summary>
	/// Missing light data ends loading in a match but not in tool mode; LoadStadium_ShadowData
	/// follows the same rule.
	/// </summary>
	private bool LoadStadium_LightData()
	{
		StadiumLightData data = StadiumLightTBL.GetData(stadiumData.TID, GameSetting.GetSetting_Quality(SettingType.StadiumQuality), srcWeather, srcTime);
		if (data != null)
		{
			if (isTool)
			{
				light.Set(0, data);
				return true;
			}

			light.Set(Match.Instance.dataMgr.setInfo.startInning - 1, data);
			return null != data;
		}

		return isTool;
	}

	private bool LoadStadium_ShadowData()
	{
		StadiumShadowData data = StadiumShadowTBL.GetData(stadiumData.TID, GameSetting.GetSetting_Quality(SettingType.StadiumQuality), srcWeather, srcTime);

		if (data != null)
		{
			if (isTool)
			{
				shadow.Set(0, data);
				return true;
			}

			shadow.Set(Match.Instance.dataMgr.setInfo.startInning - 1, data);
			return null != data;
		}
		return isTool;
	}

	#region Apply Element

	void Apply_Time()
	{
		TimeSettingData data = TimeSettingTBL.GetData(Match.Instance.dataMgr.setInfo.timeTID);
		if (data != null)
		{
			srcTime = data.timeType;
		}
	}

	void Apply_Weather()
	{
		WeatherSettingData data = WeatherSettingTBL.GetData(Match.Instance.dataMgr.setInfo.weatherTID);
		if (data != null)
		{
			srcWeather = data.weatherType;
		}
	}

	void Apply_Stadium()
	{
		// A null map stops before parenting; if the map exists but the root is null, nothing is
		// placed.
		stadiumObject = resourceMgr.buildMgr.BuildStadium(resourceData, stadiumData.resource, out hashObject);
		if (hashObject == null)
		{
			return;
		}
		renderShadowPending = true;

		if (null != stadiumObject)
		{
			SetParentStadium(stadiumObject);
			// Reset after parenting so the stadium sits at the origin of the "[Stadium]" parent at
			// unit scale.
			stadiumObject.transform.localPosition = Vector3.zero;
			stadiumObject.transform.localScale = Vector3.one;

			stadiumObject.SetActive(true);
		}
	}

	void Apply_Dugout()
	{
		// useTeamTID[0] supplies the away dugout and [1] the home dugout. The target name is the
		// upper-cased stadium initial plus a suffix, so initial "ab" targets "AB_dugout_away".
		TeamPartsData data = TeamPartsTBL.GetData(resourceMgr.useTeamTID[0]);
		if (data != null)
		{
			resourceMgr.buildMgr.BuildStadium_Team(string.Format("{0}_dugout_away", stadiumData.info.szInitial.ToUpper()), hashObject, data.res_dugout);
		}

		data = TeamPartsTBL.GetData(resourceMgr.useTeamTID[1]);
		if (data != null)
		{
			resourceMgr.buildMgr.BuildStadium_Team(string.Format("{0}_dugout_home", stadiumData.info.szInitial.ToUpper()), hashObject, data.res_dugout);
		}
	}

	void Apply_Flag()
	{
		// The away team supplies teamFlag[0] and the home team teamFlag[1]; the center-field flag
		// is always built from a fixed resource id.
		TeamListData data = TeamListTBL.GetData(Match.Instance.gameMgr.awayTeam.teamInfo.teamTID);
		if (data != null)
		{
			resourceMgr.buildMgr.BuildStadium_Team(string.Format("{0}_flag_away_01", stadiumData.info.szInitial.ToUpper()), hashObject, data.teamFlag[0]);
		}

		data = TeamListTBL.GetData(Match.Instance.gameMgr.homeTeam.teamInfo.teamTID);
		if (data != null)
		{
			resourceMgr.buildMgr.BuildStadium_Team(string.Format("{0}_flag_home_01", stadiumData.info.szInitial.ToUpper()), hashObject, data.teamFlag[1]);
		}

		resourceMgr.buildMgr.BuildStadium_Team(string.Format("{0}_CF_flag_korea_01", stadiumData.info.szInitial.ToUpper()), hashObject, "FLG99001");
	}

	void Apply_Commercial()
	{

	}

	/// <summary>
	/// Low quality only hides the Shadow group. Otherwise every child renderer stops receiving
	/// shadows and using probes, children named "_shadow_cast" become active shadow-only casters,
	/// others cast nothing, and the group is hidden until SetInningShadow shows it by day.
	/// </summary>
	void Apply_Shadow()
	{
		switch (GameSetting.quality)
		{
			case GameSetting.QUALITY.LOW:
				{
					if (hashObject != null)
					{
						foreach (var pair in hashObject)
						{
							if (pair.Key.Equals("Shadow"))
							{
								pair.Value.SetActive(false);
							}
						}
					}
				}
				break;

			default:
				{
					if (hashObject != null)
					{
						foreach (var pair in hashObject)
						{
							if (pair.Key.Equals("Shadow"))
							{
								for (int i = 0; i < pair.Value.transform.childCount; i++)
								{
									var child = pair.Value.transform.GetChild(i);
									if (null != child)
									{
										var childRenderer = child.gameObject.GetComponent<MeshRenderer>();
										if (null != childRenderer)
										{
											childRenderer.shadowCastingMode = child.name.Contains("_shadow_cast") ? UnityEngine.Rendering.ShadowCastingMode.ShadowsOnly : UnityEngine.Rendering.ShadowCastingMode.Off;
											childRenderer.receiveShadows = false;
											childRenderer.lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.Off;
											childRenderer.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;

											if (child.name.Contains("_shadow_cast"))
											{
												child.gameObject.SetActive(true);
											}
										}
									}
								}
								pair.Value.SetActive(false);
							}
						}
					}
				}
				break;
		}
	}
	#endregion

	public void SetParentStadium(GameObject go)
	{
		// GameObject.Find returns only active objects, so with no active "[Stadium]" object the
		// stadium stays at the scene root.
		GameObject objParent = GameObject.Find("[Stadium]");
		if (null == objParent || null == go)
		{
			return;
		}

		go.transform.parent = objParent.transform;
	}

	/// <summary>
	/// Returns null for unknown names; calling it before hashObject is built throws a
	/// NullReferenceException.
	/// </summary>
	public GameObject FindObject(string name)
	{
		GameObject go = null;
		if (hashObject.TryGetValue(name, out go))
		{
			return go;
		}

		return null;
	}



	/// <summary>
	/// Toggles bloom, color grading and depth of field on the game camera's PostProcessVolume from
	/// the player's settings; effects missing from the profile, or a camera without a volume, are
	/// skipped.
	/// </summary>
	public void Initialize_CameraEffect()
	{
		var volume = Match.Instance.gameMgr.gameCamera.camera.GetComponent<UnityEngine.Rendering.PostProcessing.PostProcessVolume>();
		if (null != volume)
		{
			volume.profile.TryGetSettings(out UnityEngine.Rendering.PostProcessing.Bloom rBloom);
			volume.profile.TryGetSettings(out UnityEngine.Rendering.PostProcessing.ColorGrading rLUT);
			volume.profile.TryGetSettings(out UnityEngine.Rendering.PostProcessing.DepthOfField rDepthOfField);

			if (null != rBloom)
				rBloom.active = GameSetting.isBLOOM;

			if (null != rLUT)
				rLUT.active = GameSetting.isLUT;

			if (null != rDepthOfField)
				rDepthOfField.active = GameSetting.isDOF;
		}
	}
}
