//-- Desc : registers every game table with TableManager, by the group AppTables loads
public static class TableRegister
{
	/// <summary>
	/// Registers the match group. Each line passes the instance from Singleton&lt;T&gt;.Inst to
	/// TableManager, and no file is read here. Loading happens later in TableManager.Initialize,
	/// which walks its list in the order tables were added. The order of these lines is therefore
	/// the order in which these tables load and write their log lines.
	/// </summary>
	public static void OnMatchTBLs()
	{
		Register(Singleton<GameConfigTBL>.Inst);
		// These types are named with their Match namespace and register in the same way as the
		// unqualified ones.
		Register(Singleton<Match.DefaultBatterTBL>.Inst);
		Register(Singleton<Match.DefaultPitcherTBL>.Inst);
		Register(Singleton<Match.DefaultRunnerConstTBL>.Inst);
		Register(Singleton<Match.GameSpeedTBL>.Inst);
		Register(Singleton<Match.BallDataTBL>.Inst);
		Register(Singleton<IngameDirectionInfoTBL>.Inst);
		Register(Singleton<HitCameraMovementTBL>.Inst);
		Register(Singleton<CameraDataTBL>.Inst);
		Register(Singleton<ConditionBuffTBL>.Inst);
		Register(Singleton<IngameCommonTBL>.Inst);
		Register(Singleton<CorrectionStatValueTBL>.Inst);
		Register(Singleton<CorrectionStatVSTBL>.Inst);
		Register(Singleton<DefaultDefenderTBL>.Inst);
		Register(Singleton<DHitCatchMotionInfoTBL>.Inst);
		Register(Singleton<DHitCatchMotion_Dynamic_GroundTBL>.Inst);
		Register(Singleton<DHitCatchMotion_Easy_GroundTBL>.Inst);
		Register(Singleton<DHitCatchMotion_Easy_HeightTBL>.Inst);
		Register(Singleton<DHitCatchMotion_Easy_High_FlyTBL>.Inst);
		Register(Singleton<DHitCatchMotion_Easy_WaistTBL>.Inst);
		Register(Singleton<DHitCatchMotion_Fence_PlayTBL>.Inst);
		Register(Singleton<DHitCatchMotion_Line_DriveTBL>.Inst);
		Register(Singleton<DHitCatchMotion_Tough_GroundTBL>.Inst);
		Register(Singleton<DHitCatchMotion_Tough_HeightTBL>.Inst);
		Register(Singleton<DHitCatchMotion_Tough_WaistTBL>.Inst);
		Register(Singleton<DThrowCatchMotionInfoTBL>.Inst);
		Register(Singleton<DThrowCatchMotionConditionTBL>.Inst);
		Register(Singleton<DThrowMotionInfoTBL>.Inst);
		Register(Singleton<DThrowMotionConditionTBL>.Inst);
		Register(Singleton<AISituationTBL>.Inst);
		Register(Singleton<AutoDefenseFormationTBL>.Inst);
		Register(Singleton<DefenseFormationTBL>.Inst);
		Register(Singleton<BallPhysicsConstantsTBL>.Inst);
		Register(Singleton<HighlightHomerunDefineTBL>.Inst);
		Register(Singleton<HighlightDefenseTBL>.Inst);
		Register(Singleton<AnimationShadowTBL>.Inst);
		Register(Singleton<CommentatorListTBL>.Inst);
		Register(Singleton<CommentatorTBL>.Inst);
		Register(Singleton<InGameColorTBL>.Inst);
		Register(Singleton<MotionPitchPointTBL>.Inst);
		Register(Singleton<TimeSettingTBL>.Inst);
		Register(Singleton<WeatherSettingTBL>.Inst);
		Register(Singleton<AddBatterTBL>.Inst);
		Register(Singleton<AddPitcherTBL>.Inst);
		Register(Singleton<AddDefenderTBL>.Inst);
		Register(Singleton<AddRunnerConstTBL>.Inst);
		Register(Singleton<AIBatterChangeConstTBL>.Inst);
		Register(Singleton<AIDefenseChangeConstTBL>.Inst);
		Register(Singleton<AIDefenseConstTBL>.Inst);
		Register(Singleton<AIPlayerChangeConstTBL>.Inst);
		Register(Singleton<AIRunnerChangeConstTBL>.Inst);
		Register(Singleton<AIRunnerConditionTBL>.Inst);
		Register(Singleton<RunPathTBL>.Inst);
		Register(Singleton<RunnerMotionConstTBL>.Inst);
		Register(Singleton<SliceBattedBallTBL>.Inst);
		// The stadium configuration, light, shadow, emission and material tables sit together, so
		// they load one after another within this group. StadiumTBL itself is registered by
		// OnGameModeCommonTBLs.
		Register(Singleton<StadiumConfigTBL>.Inst);
		Register(Singleton<StadiumLightTBL>.Inst);
		Register(Singleton<StadiumShadowTBL>.Inst);
		Register(Singleton<StadiumEmissionTBL>.Inst);
		Register(Singleton<StadiumMaterialTBL>.Inst);
		Register(Singleton<ShaderTBL>.Inst);
		Register(Singleton<ShaderPropertyTBL>.Inst);
		Register(Singleton<ShaderCodePropertyTBL>.Inst);
		Register(Singleton<PlayerReportBatterTBL>.Inst);
		Register(Singleton<PlayerReportPitcherTBL>.Inst);
	}

	/// <summary>
	/// The body is empty, so calling this adds no tables and leaves TableManager unchanged.
	/// </summary>
	public static void OnContentsMatchTBLs()
	{
	}

	/// <summary>
	/// Registers the game mode common group: the player, team, uniform, parts, equipment, stadium
	/// and play type tables named below. They go into the same single list as every other group, so
	/// only the order of the calls that register them sets when they load.
	/// </summary>
	public static void OnGameModeCommonTBLs()
	{
		Register(Singleton<PlayerTBL>.Inst);
		Register(Singleton<PlayerStatTBL>.Inst);
		Register(Singleton<PlayerExpTBL>.Inst);
		Register(Singleton<PlayerPositionTBL>.Inst);
		Register(Singleton<PlayerDefineTendencyTBL>.Inst);
		Register(Singleton<PlayerDefineKindTBL>.Inst);
		Register(Singleton<PlayerDefinePitchTBL>.Inst);
		Register(Singleton<PlayerDefinePositionGradeTBL>.Inst);
		Register(Singleton<PlayerDefinePositionIdTBL>.Inst);
		Register(Singleton<PlayerBallStatTBL>.Inst);
		Register(Singleton<PlayerCardEffectTBL>.Inst);
		Register(Singleton<PlayerCardResouceTBL>.Inst);
		Register(Singleton<TeamListTBL>.Inst);
		Register(Singleton<TeamGroupTBL>.Inst);
		Register(Singleton<TeamDivisionTBL>.Inst);
		Register(Singleton<TeamColorTBL>.Inst);
		Register(Singleton<TeamResourceTBL>.Inst);
		Register(Singleton<TeamPartsTBL>.Inst);
		Register(Singleton<UniformListTBL>.Inst);
		Register(Singleton<PartsItemTBL>.Inst);
		Register(Singleton<PartsMaterialTBL>.Inst);
		Register(Singleton<EquipListTBL>.Inst);
		Register(Singleton<StadiumTBL>.Inst);
		Register(Singleton<PlayTypeSettingTBL>.Inst);
		Register(Singleton<PlayerScaleTBL>.Inst);
		Register(Singleton<PlayerPartsTBL>.Inst);
	}

	/// <summary>
	/// Registers the common group. StringTBL and StringPlayerTBL are the first two lines here, so
	/// they are the first of this group's tables to load.
	/// </summary>
	public static void OnCommonTBLs()
	{
		// Both string tables load through StringList. A duplicate string id there is logged and
		// skipped, and it does not make Initialize return false.
		Register(Singleton<StringTBL>.Inst);
		Register(Singleton<StringPlayerTBL>.Inst);
		Register(Singleton<GlobalConstTBL>.Inst);
		Register(Singleton<DefaultCommonTBL>.Inst);
		Register(Singleton<ItemTBL>.Inst);
		Register(Singleton<TextUIEffectTBL>.Inst);
		Register(Singleton<ContentsGradientTBL>.Inst);
		Register(Singleton<ContentsOutLineTBL>.Inst);
		Register(Singleton<ContentsShadowTBL>.Inst);
		Register(Singleton<CommonBroadCastTBL>.Inst);
		// The three shop tables return false only when their file cannot be opened. A malformed
		// row throws from int.Parse or Dictionary.Add and is not reported as a false result.
		Register(Singleton<ShopCategoryTBL>.Inst);
		Register(Singleton<ShopIntroTBL>.Inst);
		Register(Singleton<ShopTagTBL>.Inst);
		Register(Singleton<SoundListTBL>.Inst);
		Register(Singleton<SoundGroupTBL>.Inst);
	}

	/// <summary>
	/// Registers the account group: user level, user skin, emblem list, login account selection and
	/// friend tables.
	/// </summary>
	public static void OnAccountTBLs()
	{
		Register(Singleton<UserLevelTBL>.Inst);
		Register(Singleton<UserSkinListTBL>.Inst);
		Register(Singleton<UserSkinTimeTBL>.Inst);
		// UserEmblemListTBL lives in the Net namespace and is qualified here. It is registered
		// like the rest.
		Register(Singleton<Net.UserEmblemListTBL>.Inst);
		Register(Singleton<LoginAccountSelectTBL>.Inst);
		Register(Singleton<FriendDefineTBL>.Inst);
	}

	/// <summary>
	/// Registers the quick match group. Every table here begins with QuickMatch, and they load in
	/// the order listed.
	/// </summary>
	public static void OnQuickMatchTBLs()
	{
		Register(Singleton<QuickMatchCommonDefineTBL>.Inst);
		Register(Singleton<QuickMatchTeamLineupTBL>.Inst);
		Register(Singleton<QuickMatchTimeOptionTBL>.Inst);
		Register(Singleton<QuickMatchWeatherOptionTBL>.Inst);
		Register(Singleton<QuickMatchPlayTypeOptionTBL>.Inst);
		Register(Singleton<QuickMatchTeamTBL>.Inst);
		Register(Singleton<QuickMatchDefaultOptionTBL>.Inst);
		Register(Singleton<QuickMatchEventTeamLineupTBL>.Inst);
		Register(Singleton<QuickMatchEventTeamTBL>.Inst);
		Register(Singleton<QuickMatchPlayerinfoTBL>.Inst);
		Register(Singleton<QuickMatchScheduleTBL>.Inst);
		Register(Singleton<QuickMatchTeamUniformListTBL>.Inst);
		Register(Singleton<QuickMatchStatisticsTBL>.Inst);
	}

	/// <summary>
	/// Registers the my club group. It includes PlayerMyClubTBL and the two Season tables alongside
	/// the MyClub-named ones.
	/// </summary>
	public static void OnMyClubTBLs()
	{
		Register(Singleton<MyClubCommonDefineTBL>.Inst);
		Register(Singleton<MyClubFarmPlayerSlotTBL>.Inst);
		Register(Singleton<MyClubCreateTeamLineupTBL>.Inst);
		Register(Singleton<MyClubHeadCoachCardResouceTBL>.Inst);
		Register(Singleton<MyClubHeadCoachKindTBL>.Inst);
		Register(Singleton<MyClubPlacementMatchTeamTBL>.Inst);
		Register(Singleton<MyClubPlayerSkillListTBL>.Inst);
		Register(Singleton<MyClubPlayerPromteDefineTBL>.Inst);
		Register(Singleton<PlayerMyClubTBL>.Inst);
		Register(Singleton<SeasonLineupTBL>.Inst);
		Register(Singleton<SeasonPlayerTrainingTBL>.Inst);
	}

	/// <summary>
	/// Registers the league group of five tables.
	/// </summary>
	public static void OnLeagueTBLs()
	{
		Register(Singleton<LeagueSettingDifficultTBL>.Inst);
		Register(Singleton<LeagueFarmPlayerTBL>.Inst);
		Register(Singleton<LeagueHomerunDefineTBL>.Inst);
		Register(Singleton<LeagueLineupTBL>.Inst);
		Register(Singleton<LeaguePlayerinfoTBL>.Inst);
	}

	/// <summary>
	/// Registers the mission group: grow, daily and game play missions, then achievements. The
	/// first line reaches its type through the Mission namespace.
	/// </summary>
	public static void OnMissionTBLs()
	{
		Register(Singleton<Mission.MissionGrowGroupTBL>.Inst);
		Register(Singleton<MissionGrowTBL>.Inst);
		Register(Singleton<MissionRewardTBL>.Inst);
		Register(Singleton<MissionDailyTBL>.Inst);
		Register(Singleton<MissionDailyRewardTBL>.Inst);
		Register(Singleton<MissionDailyChangeTBL>.Inst);
		Register(Singleton<MissionGamePlayTBL>.Inst);
		Register(Singleton<AchievementCategoryTBL>.Inst);
		Register(Singleton<AchievementTBL>.Inst);
		Register(Singleton<AchievementRewardTBL>.Inst);
	}

	/// <summary>
	/// Registers the event mode group, made up of the championship tables. One of them is qualified
	/// by the Championship namespace.
	/// </summary>
	public static void OnEventModeTBLs()
	{
		Register(Singleton<ChampionshipDefineTBL>.Inst);
		Register(Singleton<Championship.ChampionshipDefaultOptionTBL>.Inst);
		Register(Singleton<ChampionshipCostOptionTBL>.Inst);
		Register(Singleton<ChampionshipEntryOptionTBL>.Inst);
		Register(Singleton<ChampionshipInningOptionTBL>.Inst);
		Register(Singleton<ChampionshipPlayerTypeOptionTBL>.Inst);
		Register(Singleton<ChampionshipCustomResultRankTBL>.Inst);
	}

	/// <summary>
	/// Registers the challenge group, made up of the tie break, opponent team, UI setting and
	/// reward tables.
	/// </summary>
	public static void OnChallengeTBLs()
	{
		Register(Singleton<ChallengeTieBreakTBL>.Inst);
		Register(Singleton<ChallengeOpponentTeamTBL>.Inst);
		Register(Singleton<ChallengeTieBreakLineupTBL>.Inst);
		Register(Singleton<ChallengeUISettingTBL>.Inst);
		Register(Singleton<ChallengeAchievementRewardTBL>.Inst);
		Register(Singleton<ChallengeRankRewardTBL>.Inst);
	}

	/// <summary>
	/// Shared helper behind every group method. TableManager.Register skips a table already in its
	/// list, so calling a group twice, or naming one table in two groups, still registers that
	/// table once.
	/// </summary>
	static void Register(ITable table)
	{
		Singleton<TableManager>.Inst.Register(table);
	}
}
