/*
 * Builds and edits a baseball player's ability numbers, and ties a match player to its scene
 * object. StatUnit keeps three arrays indexed by enum values: 21 detailed stats, 10 summary stats
 * and 8 pitch entries. Setting a detailed stat recomputes its paired summary stat as the rounded
 * average of two detail values and then raises onRefresh. PlayerFactory creates PlayerBase cards
 * from table data or through the club roster, then fills in the position and slot, or the club
 * attributes and training stats. PlayerObject receives the scene object in Initialize, which finds
 * the bones and markers that its other methods use. Those methods place the body on the floor by
 * downward raycasts and keep the shadows, name card and error marks under the foot bone.
 */
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;
using Match.AI;


/// <summary>
/// Holds one player's abilities in arrays indexed by enum values: detailStats by PlayerDetailStat,
/// stats by PlayerStat and pitchStats by PitchType. Build fixes their lengths at 21, 10 and 8. Most
/// methods check the enum index against the array length and silently ignore a value that is out of
/// range.
/// </summary>
public class StatUnit
{
    /// <summary>
    /// 세부 능력치
    /// </summary>
    public int[] detailStats;
    /// <summary>
    /// 주요 능력치
    /// </summary>
    public int[] stats;
    /// <summary>
    /// 구종
    /// </summary>
    public PlayerPitchStat[] pitchStats;

    /// <summary>
    /// Raised by CopyTo, by Reset, and by each single detailed Set and Add. The pitch setters and
    /// AddTo do not raise it, so a listener must be refreshed some other way after those.
    /// </summary>
    public System.Action onRefresh;

    /// <summary>
    /// Copies values from the argument into this instance; the argument is the source. Each loop
    /// runs over the source's length and skips indexes past this instance's arrays, so units of
    /// different sizes copy only their overlap. Summary stats are copied as they are, not
    /// recomputed from their detail pairs.
    /// </summary>
    public void CopyTo(StatUnit statUnit)
    {
        for (int i = 0; i < statUnit.stats.Length; i++)
        {
            if (i < stats.Length)
            {
                stats[i] = statUnit.stats[i];
            }
        }

        for (int i = 0; i < statUnit.pitchStats.Length; i++)
        {
            if (i < pitchStats.Length)
            {
                // Each pitch entry takes the source entry's ID, and its movement and velocity go
                // into stats slots 0 and 1.
                pitchStats[i].pitchTID = statUnit.pitchStats[i].pitchTID;
                pitchStats[i].stats[0] = statUnit.pitchStats[i].movement;
                pitchStats[i].stats[1] = statUnit.pitchStats[i].velocity;
            }
        }

        for (int i = 0; i < statUnit.detailStats.Length; i++)
        {
            if (i < detailStats.Length)
            {
                detailStats[i] = statUnit.detailStats[i];
            }
        }
        // A single refresh runs after all three arrays are written, so listeners never see a
        // half-copied unit.
        OnRefresh();
    }

    /// <summary>
    /// Uses the same overlap rule as CopyTo but adds into this instance, while the pitch ID is
    /// still overwritten rather than added. Example: stats[2] of 40 plus a source stats[2] of 5
    /// becomes 45. Summary stats are not recomputed from the detail values.
    /// </summary>
    public void AddTo(StatUnit statUnit)
    {
        for (int i = 0; i < statUnit.stats.Length; i++)
        {
            if (i < stats.Length)
            {
                stats[i] += statUnit.stats[i];
            }
        }

        for (int i = 0; i < statUnit.pitchStats.Length; i++)
        {
            if (i < pitchStats.Length)
            {
                pitchStats[i].pitchTID = statUnit.pitchStats[i].pitchTID;
                pitchStats[i].stats[0] += statUnit.pitchStats[i].movement;
                pitchStats[i].stats[1] += statUnit.pitchStats[i].velocity;
            }
        }

        for (int i = 0; i < statUnit.detailStats.Length; i++)
        {
            if (i < detailStats.Length)
            {
                detailStats[i] += statUnit.detailStats[i];
            }
        }
    }

    /// <summary>
    /// Zeroes every value but keeps the array sizes, leaves each pitch entry to its own Reset, then
    /// notifies listeners once.
    /// </summary>
    public void Reset()
    {
        for (int i = 0; i < detailStats.Length; i++)
        {
            detailStats[i] = 0;
        }

        for (int i = 0; i < stats.Length; i++)
        {
            stats[i] = 0;
        }

        for (int i = 0; i < pitchStats.Length; i++)
        {
            pitchStats[i].Reset();
        }

        OnRefresh();
    }

    /// <summary>
    /// 세부능력치 값 설정
    /// </summary>
    public void Set(PlayerDetailStat type, int value)
    {
        if (detailStats.Length <= (int)type)
        {
            return;
        }
        detailStats[(int)type] = value;
        // Keeps the summary stat in step by reading back this detail and its partner and averaging
        // the pair into stats.
        CalcStat(type);
        OnRefresh();
    }
    /// <summary>
    /// 세부능력치 전체 값 설정
    /// </summary>
    public void Set(int value)
    {
        // Walks detail indexes 0 to 20 through the single-stat Set, so every mapped summary stat
        // is recomputed and onRefresh fires 21 times. Example: Set(50) averages each pair as (50 +
        // 50) * 0.5 = 50.
        for (int i = 0; i < 21; i++)
        {
            Set((PlayerDetailStat)(i), value);
        }
    }

    /// <summary>
    /// 구종 값 설정
    /// </summary>
    public void Set(PitchType pitchType, int value)
    {
        // Pitch types outside the array and entries whose isValid is false are left unchanged.
        if (pitchStats.Length <= (int)pitchType)
        {
            return;
        }
        if (!pitchStats[(int)pitchType].isValid)
        {
            return;
        }
        // Writes the same value to movement and velocity; no refresh is raised.
        pitchStats[(int)pitchType].stats[(int)PitchStatType.Movement] = value;
        pitchStats[(int)pitchType].stats[(int)PitchStatType.Velocity] = value;
    }

    /// <summary>
    /// 구종 값 설정
    /// </summary>
    public void Set(PitchType pitchType, PitchStatType statType, int value)
    {
        if (pitchStats.Length <= (int)pitchType)
        {
            return;
        }
        if (!pitchStats[(int)pitchType].isValid)
        {
            return;
        }
        pitchStats[(int)pitchType].stats[(int)statType] = value;
    }

    /// <summary>
    /// 구종 전체 값 설정
    /// </summary>
    public void Set(PitchStatType statType, int value)
    {
        // Applies to every valid pitch entry; invalid entries keep their values.
        for (int i = 0; i < pitchStats.Length; i++)
        {
            if (!pitchStats[i].isValid)
            {
                continue;
            }
            pitchStats[i].stats[(int)statType] = value;
        }
    }

    /// <summary>
    /// 세부능력치 추가
    /// </summary>
    public void Add(PlayerDetailStat type, int value)
    {
        if (detailStats.Length <= (int)type)
        {
            return;
        }
        // Goes through Set so the summary stat is recomputed. Together with the call below,
        // listeners are notified twice for each Add.
        Set(type, detailStats[(int)type] + value);
        OnRefresh();
    }
    /// <summary>
    /// 세부능력치 전체 추가
    /// </summary>
    public void Add(int value)
    {
        // Adds to each of the 21 detail indexes, which raises onRefresh 42 times in all.
        for (int i = 0; i < 21; i++)
        {
            Add((PlayerDetailStat)(i), value);
        }
    }

    /// <summary>
    /// 구종 추가
    /// </summary>
    public void Add(PitchType pitchType, int value)
    {
        if (pitchStats.Length <= (int)pitchType)
        {
            return;
        }
        if (!pitchStats[(int)pitchType].isValid)
        {
            return;
        }
        // Movement and velocity both grow by the same amount.
        pitchStats[(int)pitchType].stats[(int)PitchStatType.Movement] += value;
        pitchStats[(int)pitchType].stats[(int)PitchStatType.Velocity] += value;
    }

    /// <summary>
    /// 구종 추가
    /// </summary>
    public void Add(PitchType pitchType, PitchStatType statType, int value)
    {
        if (pitchStats.Length <= (int)pitchType)
        {
            return;
        }
        if (!pitchStats[(int)pitchType].isValid)
        {
            return;
        }
        pitchStats[(int)pitchType].stats[(int)statType] += value;
    }

    /// <summary>
    /// 구종 전체 추가
    /// </summary>
    public void Add(PitchStatType statType, int value)
    {
        for (int i = 0; i < pitchStats.Length; i++)
        {
            if (!pitchStats[i].isValid)
            {
                continue;
            }
            pitchStats[i].stats[(int)statType] += value;
        }
    }

    /// <summary>
    /// 세부능력치 값 가져오기
    /// </summary>
    public int Get(PlayerDetailStat type)
    {
        if (detailStats.Length <= (int)type)
        {
            // -1 marks an index outside the array, so it can be told apart from a real stat of 0.
            return -1;
        }
        return detailStats[(int)type];
    }

    /// <summary>
    /// 주요능력치 값 가져오기
    /// </summary>
    public int Get(PlayerStat type)
    {
        if (stats.Length <= (int)type)
        {
            return -1;
        }
        return stats[(int)type];
    }

    /// <summary>
    /// 구종 값 가져오기
    /// </summary>
    public int Get(PitchType pitchType)
    {
        // Returns -1 when the type is outside the array and 0 for an invalid entry; otherwise it
        // returns the entry's average.
        if (pitchStats.Length <= (int)pitchType)
        {
            return -1;
        }
        return pitchStats[(int)pitchType].isValid ? pitchStats[(int)pitchType].average : 0;
    }

    /// <summary>
    /// Averages one pitch stat over valid entries only. Example: valid movements of 60, 70 and 75
    /// sum to 205, which over a count of 3 gives 68.33 before Manage.Utility.RoundToInt. With no
    /// valid entry the result is 0, which avoids dividing by zero.
    /// </summary>
    public int Get(PitchStatType type)
    {
        int sum = 0;
        int count = 0;
        for (int i = 0; i < pitchStats.Length; i++)
        {
            if (!pitchStats[i].isValid)
            {
                continue;
            }
            sum += pitchStats[i].stats[(int)type];
            count++;
        }
        if (count == 0)
        {
            return 0;
        }
        return Manage.Utility.RoundToInt(sum / (float)count);
    }

    /// <summary>
    /// 구종 값 가져오기
    /// </summary>
    public int Get(PitchType pitchType, PitchStatType statType)
    {
        // Unlike the single-type getter, a type outside the array returns 0 here, not -1.
        if (pitchStats.Length <= (int)pitchType)
        {
            return 0;
        }
        return pitchStats[(int)pitchType].isValid ? pitchStats[(int)pitchType].stats[(int)statType] : 0;
    }

    private void OnRefresh()
    {
        // Invokes the callback only when something has subscribed.
        if (onRefresh != null)
        {
            onRefresh();
        }
    }

    /// <summary>
    /// Maps each detailed stat to the summary stat it feeds; each summary stat named here has
    /// exactly two detail sources. Anything not listed returns PlayerStat.Max, which CalcStat
    /// treats as having no summary stat.
    /// </summary>
    public static PlayerStat ConvertToType(PlayerDetailStat detailStat)
    {
        switch (detailStat)
        {
            case PlayerDetailStat.B_ContactHit:
            case PlayerDetailStat.B_BatControl:     return PlayerStat.B_Contact;
            case PlayerDetailStat.B_Impact:
            case PlayerDetailStat.B_FollowSwing:    return PlayerStat.B_Power;
            case PlayerDetailStat.B_GuessHit:
            case PlayerDetailStat.B_Acuity:         return PlayerStat.B_BattingEye;
            case PlayerDetailStat.R_RunningSense:
            case PlayerDetailStat.R_StealSense:     return PlayerStat.R_Sense;
            case PlayerDetailStat.D_STABILITY:
            case PlayerDetailStat.D_AGILITY:        return PlayerStat.D_Defense;
            case PlayerDetailStat.D_THROW_POWER:
            case PlayerDetailStat.D_THROW_BALANCE:  return PlayerStat.D_Throw;
            case PlayerDetailStat.P_BallPower_FastBall:
            case PlayerDetailStat.P_BallPower_Others:   return PlayerStat.P_BallPower;
            case PlayerDetailStat.P_Balance:
            case PlayerDetailStat.P_PitchControl:       return PlayerStat.P_Mental;
            case PlayerDetailStat.P_Command_Normal:
            case PlayerDetailStat.P_Command_Crisis:     return PlayerStat.P_Control;
            case PlayerDetailStat.P_PitchLimit:
            case PlayerDetailStat.P_Recovery:           return PlayerStat.P_Stamina;
            default:                                    return PlayerStat.Max;
        }
    }
    /// <summary>
    /// 상세능력치 계산을 통해 주요능력치값을 채움
    /// </summary>
    private int CalcStat(PlayerDetailStat detailStat)
    {
        PlayerStat playerStat = ConvertToType(detailStat);
        // Detail stats with no summary stat return -1 and change nothing.
        if (playerStat == PlayerStat.Max)
        {
            return -1;
        }
        return CalcStat(playerStat);
    }
    /// <summary>
    /// Sets the summary stat to half the sum of its two detail values, rounded by
    /// Manage.Utility.RoundToInt. Example: P_Command_Normal 70 and P_Command_Crisis 81 give 151 *
    /// 0.5 = 75.5 before rounding. A type missing from the switch is only read back, not changed.
    /// </summary>
    private int CalcStat(PlayerStat statType)
    {
        switch (statType)
        {
            case PlayerStat.P_Control:      stats[(int)statType] = Manage.Utility.RoundToInt((Get(PlayerDetailStat.P_Command_Normal) + Get(PlayerDetailStat.P_Command_Crisis)) * 0.5f); break;
            case PlayerStat.P_BallPower:    stats[(int)statType] = Manage.Utility.RoundToInt((Get(PlayerDetailStat.P_BallPower_FastBall) + Get(PlayerDetailStat.P_BallPower_Others)) * 0.5f); break;
            case PlayerStat.P_Stamina:      stats[(int)statType] = Manage.Utility.RoundToInt((Get(PlayerDetailStat.P_PitchLimit) + Get(PlayerDetailStat.P_Recovery)) * 0.5f); break;
            case PlayerStat.P_Mental:       stats[(int)statType] = Manage.Utility.RoundToInt((Get(PlayerDetailStat.P_Balance) + Get(PlayerDetailStat.P_PitchControl)) * 0.5f); break;
            case PlayerStat.D_Defense:      stats[(int)statType] = Manage.Utility.RoundToInt((Get(PlayerDetailStat.D_STABILITY) + Get(PlayerDetailStat.D_AGILITY)) * 0.5f); break;
            case PlayerStat.D_Throw:        stats[(int)statType] = Manage.Utility.RoundToInt((Get(PlayerDetailStat.D_THROW_POWER) + Get(PlayerDetailStat.D_THROW_BALANCE)) * 0.5f); break;
            case PlayerStat.B_Contact:      stats[(int)statType] = Manage.Utility.RoundToInt((Get(PlayerDetailStat.B_ContactHit) + Get(PlayerDetailStat.B_BatControl)) * 0.5f); break;
            case PlayerStat.B_Power:        stats[(int)statType] = Manage.Utility.RoundToInt((Get(PlayerDetailStat.B_FollowSwing) + Get(PlayerDetailStat.B_Impact)) * 0.5f); break;
            case PlayerStat.B_BattingEye:   stats[(int)statType] = Manage.Utility.RoundToInt((Get(PlayerDetailStat.B_GuessHit) + Get(PlayerDetailStat.B_Acuity)) * 0.5f); break;
            case PlayerStat.R_Sense:        stats[(int)statType] = Manage.Utility.RoundToInt((Get(PlayerDetailStat.R_RunningSense) + Get(PlayerDetailStat.R_StealSense)) * 0.5f); break;
        }
        return stats[(int)statType];
    }

    /// <summary>
    /// 선수 능력치 만들기
    /// </summary>
    public static StatUnit Build(int cardTID)
    {
        // All three tables must have an entry for the card, or no unit is built. Only the
        // ball-stat table's pitch IDs are used, and every stat value starts at 0.
        PlayerData playerData = PlayerTBL.GetData(cardTID);
        PlayerBallStatData playerBallStatData = PlayerBallStatTBL.GetData(cardTID);
        PlayerStatData playerStatData = PlayerStatTBL.GetData(cardTID);
        if (playerBallStatData == null || playerData == null || playerStatData == null)
        {
            return null;
        }

        StatUnit statUnit = new StatUnit();
        statUnit.detailStats = new int[21];
        statUnit.stats = new int[10];
        statUnit.pitchStats = new PlayerPitchStat[8];
        // Reads ballStat entries 0 to 7, so that table row needs at least eight pitch entries.
        for (int i = 0; i < statUnit.pitchStats.Length; i++)
        {
            statUnit.pitchStats[i] = new PlayerPitchStat();
            statUnit.pitchStats[i].pitchTID = playerBallStatData.ballStat[i].pitchTID;
        }
        return statUnit;
    }

    /// <summary>
    /// 구종 tid 만들기
    /// </summary>
    public static StatUnit Build(int[] pitchTIDs)
    {
        // Null, empty, and any length other than 8 are all rejected, matching the eight pitch
        // slots.
        if (pitchTIDs == null || pitchTIDs.Length <= 0)
        {
            return null;
        }

        if (pitchTIDs.Length != 8)
        {
            return null;
        }

        StatUnit statUnit = new StatUnit();
        statUnit.detailStats = new int[21];
        statUnit.stats = new int[10];
        statUnit.pitchStats = new PlayerPitchStat[8];
        for (int i = 0; i < statUnit.pitchStats.Length; i++)
        {
            statUnit.pitchStats[i] = new PlayerPitchStat();
            statUnit.pitchStats[i].pitchTID = pitchTIDs[i];
        }
        return statUnit;
    }

    /// <summary>
    /// 선수 능력치 만들기
    /// </summary>
    public static StatUnit Build()
    {
        // Returns a unit with pitch ID 0 in all eight slots and every stat at 0.
        StatUnit statUnit = new StatUnit();
        statUnit.detailStats = new int[21];
        statUnit.stats = new int[10];
        statUnit.pitchStats = new PlayerPitchStat[8];
        for (int i = 0; i < statUnit.pitchStats.Length; i++)
        {
            statUnit.pitchStats[i] = new PlayerPitchStat();
            statUnit.pitchStats[i].pitchTID = 0;
        }
        return statUnit;
    }
}

/// <summary>
/// Static helpers that create PlayerBase cards. Each returns null when the card's table data or
/// roster entry cannot be built.
/// </summary>
public class PlayerFactory
{
    public static PlayerBase BuildNewCard(int cardUID, int cardTID)
    {
        PlayerData data = PlayerTBL.GetData(cardTID);
        if (data == null)
        {
            return null;
        }
        return new PlayerBase(cardUID, data);
    }
    public static PlayerBase BuildNewCard(int cardTID)
    {
        // The table ID also serves as the unique ID.
        return BuildNewCard(cardTID, cardTID);
    }

    public static PlayerBase BuildNewCard(int cardTID, int position, int slotIndex)
    {
        PlayerBase player = BuildNewCard(cardTID);
        if (player != null)
        {
            // Pitchers and batters keep separate position and slot fields, so the integer position
            // is cast and stored on whichever role the card has.
            if (player.isPitcher)
            {
                player.pitcherPosition = (PlayerPosition)position;
                player.pitcherIndex = slotIndex;
            }
            else
            {
                player.batterPosition = (PlayerPosition)position;
                player.batterIndex = slotIndex;
            }
            return player;
        }
        return null;
    }

    public static PlayerBase BuildMyClubCard(int cardUID, int cardTID, List<MyClub.Attribute> lst)
    {
        // The card is built through the club roster. The club info must be initialized before
        // attributes are set, and the attribute stat is added only after SetAttribute has filled
        // it.
        PlayerBase player = Singleton<MyClubManager>.Inst.roster.BuildToInven(cardUID, cardTID);
        if (player != null)
        {
            player.MyClubInfoInit();
            player.myClubInfo.SetAttribute(lst);
            player.MyClubAddStat(MyClub.PlayerStatus.Attribute, player.myClubInfo.attribute.GetStat());
        }
        return player;
    }

    public static PlayerBase BuildMyClubCard(int cardUID, int cardTID, int cardExp, int trainingCount, int cureCount, StatUnit addStat, List<MyClub.Attribute> lst)
    {
        PlayerBase player = BuildMyClubCard(cardUID, cardTID, lst);
        if (player != null)
        {
            // Runs after the base overload has set up the club info, so the training data and the
            // extra StatUnit land on an initialized card.
            player.myClubInfo.training.Build(cardExp, trainingCount);
            player.MyClubAddStat(MyClub.PlayerStatus.Training, addStat);
        }
        return player;
    }
}

/// <summary>
/// Pairs a card's table data with its stat data; it has no behaviour of its own.
/// </summary>
public class PlayerInfo
{
    public PlayerData data;
    public PlayerStatData stat;
}


/// <summary>
/// Links a match player to its scene object and the child objects found under it, such as shadows,
/// name card, error marks and bones, and moves them together.
/// </summary>
public class PlayerObject
{
    public PlayerObject(Match.Player _player)
    {
        this.player = _player;
    }

    public Match.Player player { get; set; }

    public GameObject gameObject { get; set; }

    public GameObject badPitchMark { get; set; }
    public GameObject hitPitchMark { get; set; }
    public GameObject wildPitchMark { get; set; }

    public GameObject nameCard { get; set; }
    public GameObject rootDummy { get; set; }
    public GameObject footStep { get; set; }
    public GameObject throwHand { get; set; }
    public GameObject body { get; set; }
    public GameObject neck { get; set; }
    public GameObject glove { get; set; }
    public GameObject shadow { get; set; }
    public GameObject shadowPJ { get; set; }
    public GameObject effPowderB { get; set; }
    public GameObject effPowderP { get; set; }

    public AIHeadLookAt HeadLookComponent { get; set; }
    public PerfectLookAt NewHeadLookComponent { get; set; }
    public AIRotator Rotator { get; set; }

	public bool isUseShadowUpdate { get; set; }


    /// <summary>
    /// With simulator false, stores and activates the object, names it after the player's role,
    /// prepares the head-look and rotation helpers and finds the child objects. With simulator
    /// true, skips all of that and only reapplies the settings to objects found earlier. A null
    /// object returns before anything runs.
    /// </summary>
    public void Initialize(GameObject playerObject, bool simulator)
    {
        bool isOn = true;

        if (null == playerObject)
            return;

        if (simulator == false)
        {
            gameObject = playerObject;
            gameObject.name = player.playerRole.ToString();
            gameObject.SetActive(true);

			// An existing AIHeadLookAt is reused; otherwise one is added disabled, so
			// SetHeadLookTargetPos does nothing until something enables it.
			AIHeadLookAt HeadLookComp = player.model.gameObject.GetComponent<AIHeadLookAt>();
			HeadLookComponent = HeadLookComp;
			if (null == HeadLookComp)
			{
				HeadLookComponent = player.model.gameObject.AddComponent<AIHeadLookAt> ();
				HeadLookComponent.enabled = false;
			}

			NewHeadLookComponent = player.model.gameObject.GetComponent<PerfectLookAt> ();
			if (NewHeadLookComponent != null)
				NewHeadLookComponent.enabled = false;

			// The rotator is created once and kept across repeated calls; only its target is
			// reset.
			if (Rotator == null)
                Rotator = new AIRotator();
            Rotator.SetTarget(gameObject.transform);

            //재사용 오브젝트
			rootDummy   = MatchObject2Find(gameObject.transform, "Root_Dummy");
			// Transform.Find matches direct children by name. Missing children stay null, and
			// later code checks for null before using them.
			shadow      = MatchObject2Find(gameObject.transform, "ShadowPlane");
			shadowPJ    = MatchObject2Find(gameObject.transform, "SHProjector");
			nameCard    = MatchObject2Find(gameObject.transform, "NameCard"); //이름

            GameObject errorGrp = MatchObject2Find(gameObject.transform, "Error_Group");
			if (null != errorGrp) {
                badPitchMark = MatchObject2Find(errorGrp.transform, "bad_pitch");
                hitPitchMark = MatchObject2Find(errorGrp.transform, "hit_pitch");       //피칭 안맞을때
                wildPitchMark = MatchObject2Find(errorGrp.transform, "wild_pitch");     //제구 안맞을때
            }
			// All error marks start hidden.
			if (null != badPitchMark)   badPitchMark.SetActive(false);
			if (null != hitPitchMark)  hitPitchMark.SetActive(false);
			if (null != wildPitchMark) wildPitchMark.SetActive(false);

            if (null != rootDummy)
            {
                // Searches the dummy and its active descendants by exact bone name. The pelvis
                // serves as both footStep and body. The hands are picked by handedness: a
                // left-handed player throws with L_Hand_throw and catches with R_Hand_catch.
                var transList = rootDummy.GetComponentsInChildren<Transform>();
                for (int i = 0; i < transList.Length; ++i)
                {
                    if (transList[i].name.Equals("Bip001 Pelvis"))
                      { footStep = transList[i].gameObject;  body = footStep;}
                    else if (transList[i].name.Equals("Bip001 Neck"))
                        neck = transList[i].gameObject;
                    else if (transList[i].name.Equals((player.isLeftHand ? "L_Hand_throw" : "R_Hand_throw")))
                        throwHand = transList[i].gameObject;
                    else if (transList[i].name.Equals((player.isLeftHand ? "R_Hand_catch" : "L_Hand_catch")))
                        glove = transList[i].gameObject;
                }
            }
        }

        //shadow
		if(null != shadowPJ)
			shadowPJ.SetActive(player.isPitcher && isOn == GameSetting.GetSetting_Bool(SettingType.PlaneShadowDrawing));

		// Pitchers use the projector shadow set just above, and every other player uses this flat
		// plane. Because isOn is always true, both simply follow the PlaneShadowDrawing setting.
		if(null != shadow)
			shadow.SetActive(player.isPitcher == false && isOn == GameSetting.GetSetting_Bool(SettingType.PlaneShadowDrawing));

		if(null != nameCard)
			nameCard.SetActive(GameSetting.GetSetting_Bool(SettingType.NameCard));
        
        // Shadow placement and effects run in both modes, using whatever objects the fields
        // already hold.
        InitShadow();
        InitEffect();
    }

	/// <summary>
	/// Moves the shadows, name card and error marks to the foot bone's x and z. With no foot bone
	/// it only clears isUseShadowUpdate. Every object except the projector moves only while it is
	/// active.
	/// </summary>
	public void InitShadow()
	{
		isUseShadowUpdate = false;

		if (null == footStep)
			return;

		Vector3 pos = footStep.transform.position;

		if(null != shadow && shadow.activeSelf){
			shadow.transform.position = new Vector3(pos.x, 0.005f, pos.z); //z-fight로 0.005
        }

		// The projector is placed at a fixed height, whatever the foot bone's height.
		if(null != shadowPJ)   shadowPJ.transform.position  = new Vector3(pos.x, 0.9228525f, pos.z);
		
		if(null != nameCard && nameCard.activeSelf)	{
			nameCard.transform.position = new Vector3(pos.x, nameCard.transform.position.y, pos.z);
        }

		if(null != badPitchMark && badPitchMark.activeSelf){
			badPitchMark.transform.position = new Vector3(pos.x, badPitchMark.transform.position.y, pos.z);
        }

		if(null != hitPitchMark && hitPitchMark.activeSelf){
			// The hit and wild marks sit 0.7 toward negative x from the feet, and their heights
			// are kept.
			hitPitchMark.transform.position = new Vector3(pos.x - 0.7f, hitPitchMark.transform.position.y, pos.z);
        }
		
		if(null != wildPitchMark && wildPitchMark.activeSelf){
			wildPitchMark.transform.position = new Vector3(pos.x - 0.7f, wildPitchMark.transform.position.y, pos.z);
        }
	}

    /// <summary>
    /// Clones the two powder effects from the resource cache of Match.Instance.gameMgr and skips
    /// everything when there is no game manager. effPowderP is cloned only while the field is
    /// empty, so repeated calls keep the first clone. Whether a clone is parented under this object
    /// and hidden depends on the matching field of player.model.
    /// </summary>
    public void InitEffect()
    {        
		if (Match.Instance.gameMgr == null)
			return;

		if (null == player.model.effPowderB && player.model.throwHand.transform)
		{
			effPowderB = UnityEngine.Object.Instantiate(Match.Instance.gameMgr.resourceCacheMgr.FindSrcEff(res_eff.powder_B)) as GameObject;
            if(null != player.model.effPowderB)
            {
                effPowderB.transform.parent = gameObject.transform;
                effPowderB.SetActive(false); //초기화
            }
		}

		if (null == effPowderP)
		{
			effPowderP = UnityEngine.Object.Instantiate(Match.Instance.gameMgr.resourceCacheMgr.FindSrcEff(res_eff.powder_P)) as GameObject;
            if(null != player.model.effPowderP)
            {
                effPowderP.transform.parent = gameObject.transform;
                effPowderP.SetActive(false);
            }
		}
    }

	/// <summary>
	/// Returns the named child's object, or null when the transform is null or no child matches.
	/// </summary>
	private GameObject MatchObject2Find(Transform target, string name){
		if(null != target){

			Transform retTrans = target.Find(name);

			if(null != retTrans)
				return retTrans.gameObject;
		}
		return null;
	}

	/// <summary>
	/// Compares only the transform's own name, not the names of its children.
	/// </summary>
	private GameObject MatchObject2Name(Transform target, string name){
		if(null != target){
			return target.name.Equals(name) ? target.gameObject : null;
		}
		return null;
	}

	/// <summary>
	/// Advances the rotator on each call while a player is attached.
	/// </summary>
	public void UpdateObject(bool isHit)
    {
        if (player == null)
            return;

        if (Rotator != null)
            Rotator.Update();
    }

	/// <summary>
	/// 매초 발바닥에 맞게 포지션위치 변경 (기존 코드에서 함수화)
	/// </summary>
	public void UpdateYPositionByFootStep(){
		//발밑 찾아서 Y축 위치 갱신시키기

		Vector3 footStepPos = GetFootStepPos ();
        
		// Casts a ray from height 20 straight down over the foot bone onto the floor and mound
		// layers, and sets the body 0.05 below the hit while keeping the object's own x and z.
		// With no hit, the position is written back unchanged. With no foot bone, the ray is cast
		// at the world origin.
		if (gameObject != null) {
			RaycastHit hit;
			Vector3 rayPos = new Vector3 (footStepPos.x, 20.0f, footStepPos.z);
            Vector3 pos = gameObject.transform.position;


            int layer = PhysicsUtil.MakeLayer (GameObjectLayer.Floor, GameObjectLayer.Floor_Mound);
			if (Physics.Raycast (rayPos, new Vector3 (0.0f, -1.0f, 0.0f), out hit, 200.0f, layer))
				pos.y = hit.point.y - 0.05f;
            
			gameObject.transform.position = pos;
		}
	}
	
    /// <summary>
    /// 중심 위치를 원점으로 변경
    /// </summary>
    public void RepositionRootDummy()
    {
        // The object moves to the dummy's current world position before the dummy's local offset
        // is cleared. Clearing first would lose that position, so the order must stay.
        if (null != rootDummy)
        {
            SetPosition(rootDummy.transform.position);
            rootDummy.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        }
    }

    /// <summary>
    /// FootStep 위치를 원점으로 변경.
    /// 조각나있던 오브젝트 원점으로 복귀
    /// </summary>
    public void RepositionFootStep(bool bForce = false)
    {
		// Drops the foot bone's height so that SetPosition can find the floor beneath it. It then
		// moves the object there, clears the bone's local offset, and realigns the shadows and
		// marks through InitShadow.
		if (null == footStep)
			return;

		Vector3 pos = footStep.transform.position;
		pos.y = 0f;
		SetPosition(pos, bForce);
        footStep.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		InitShadow();
	}
    
    /// <summary>
    /// 리허설 시점에서 포지션 잡아주는 것
    /// </summary>
	public void SetPosition(Vector3 vPosition, bool bForce = false, bool bJump = false)
	{
		// Only x is tested for NaN; such a position is logged and ignored.
		if (float.IsNaN(vPosition.x))
		{
			Debug.LogError("Position Error : {NaN, NaN, NaN}");
			return;
		}

        Vector3 pos = vPosition;

        //충돌체 onplayers 위에서 위치조정
        if(!bJump) {

            //vPosition.y < 0.005 인 경우 오브젝트가 보이지 않아서 수정
            RaycastHit hit;
            // Unless jumping, the ray starts at height 100 and reaches 200 down, so floors between
            // 100 and -100 are found. The hit point replaces the position, and y is then kept at
            // 0.005 or more. Example: (3, 0, 5) over a floor hit at y 0.002 ends at (3, 0.005, 5).
            // A jump keeps the given y.
            Vector3 rayPos = new Vector3(vPosition.x, 100.0f, vPosition.z);
           
            int layer = PhysicsUtil.MakeLayer(GameObjectLayer.Floor, GameObjectLayer.Floor_Mound);
            if (Physics.Raycast(rayPos, new Vector3(0.0f, -1.0f, 0.0f), out hit, 200.0f, layer))
                pos = hit.point;

            pos.y = (pos.y < 0.005f ? 0.005f : pos.y);
        }
        
        // Without a scene object, the computed position is discarded.
        if (gameObject != null)
            gameObject.transform.position = pos;
    }

    public Vector3 GetPosition()
    {
        // Zero stands both for having no object and for a real position at the origin.
        return gameObject != null ? gameObject.transform.position : Vector3.zero;
    }

    /// <summary>
    /// 발바닥 위치 구하기
    /// </summary>
    public Vector3 GetFootStepPos()
    {
        // Zero stands both for having no foot bone and for a foot at the origin.
        return (null != footStep ? footStep.transform.position : Vector3.zero); 
    }

    /// <summary>
    /// Returns the foot position projected onto the ground plane, or zero when there is no foot
    /// bone.
    /// </summary>
    public Vector3 GetFootStepPos_YZero()
    {
        if (null == footStep)
            return Vector3.zero;

        Vector3 pos = footStep.transform.position;
        pos.y = 0.0f;

        return pos;
    }

    public void SetRotation(Quaternion rot)
    {
        // Requires gameObject to be set, as Initialize does when simulator is false.
        gameObject.transform.rotation = rot;
    }

    public void SetRotation(Vector3 rot)
    {
        gameObject.transform.rotation = Quaternion.Euler(rot);
    }

    /// <summary>
    /// The target's height is replaced by the player's own height, so the turn happens only around
    /// the vertical axis.
    /// </summary>
    public void LookAt(Vector3 vPosition)
    {
        if (null != gameObject)
        {
			if (gameObject != null)
            {
				vPosition.y = gameObject.transform.position.y;
				gameObject.transform.LookAt(vPosition);
            }
        }
    }

	public void SetHeadLookTargetPos (Vector3 targetPos)
	{
		// Target updates are dropped while the head-look component is missing or disabled.
		if ( null != HeadLookComponent && HeadLookComponent.enabled )
		{
			HeadLookComponent.TargetPos = targetPos;
		}
	}
}

/// <summary>
/// Holds a part's table ID, its partsType and its scene object; it is plain data with no behaviour.
/// </summary>
public class PartsInfo
{
	public int TID;
	public partsType type;
	public GameObject parts;
}
