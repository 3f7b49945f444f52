/*
 * Builds a player's equipment onto a 3D model from the player-parts, team-parts and scale tables,
 * and records what it built by role. Each Apply overload clears the shared state and looks up the
 * tables. If every lookup and the scale record succeed, it runs the Apply_* steps, and all of them
 * go through Equip. Equip builds the part with resourceMgr.buildMgr, parents it hidden under the
 * target model and files it in dicParts by role. It destroys the part if that role already lists
 * the same TID. The dictionary returned is the builder's own and is emptied by the next Apply.
 */
using Match;
using System.Collections.Generic;
using UnityEngine;

public class PlayerPartsBuilder
{
    /// <summary>
    /// Supplies the race- and skin-specific hand and arm items, and the build manager that Equip
    /// creates every part through.
    /// </summary>
    public ResourceCacheManager resourceMgr;

    /// <summary>
    /// State for the current Apply call. Reset nulls all of it, and Equip reads playerData and
    /// targetModel, so both must be set before any Equip call. player may be null.
    /// </summary>
    Player player;
    PlayerData playerData;
    PlayerPartsData playerParts;
    TeamPartsData teamParts;
    GameObject targetModel;

    /// <summary>
    /// Parts built by the current Apply, grouped by role. AddHash keeps at most one entry per TID
    /// in each role's list.
    /// </summary>
    Dictionary<partsRole, List<PartsInfo>> dicParts;

    /// <summary>
    /// 生成
    /// </summary>
    public PlayerPartsBuilder(ResourceCacheManager cacheMgr)
    {
        resourceMgr = cacheMgr;
    }

    /// <summary>
    /// Runs at the start of every Apply. The dictionary is created once and afterwards only
    /// cleared, so a caller still holding the result of an earlier Apply sees it emptied and
    /// refilled.
    /// </summary>
    void Reset()
    {
        player = null;
        playerData = null;
        playerParts = null;
        teamParts = null;
        targetModel = null;

        if (null == dicParts) dicParts = new Dictionary<partsRole, List<PartsInfo>>();
        dicParts.Clear();
    }

    /// <summary>
    /// キャラクターのモデルに装備を適用する
    /// </summary>
    public Dictionary<partsRole, List<PartsInfo>> Apply(Player _player,
        int teamPartsTID,
        out PartsInfo[] helmet,
        out PartsInfo[] pants)
    {
        Reset();

        player = _player;
        playerData = player.playerBase.playerData;
        // All three tables are read before the null check below. If any lookup fails, no part is
        // built, helmet and pants stay null, and the empty dictionary is returned.
        playerParts = PlayerPartsTBL.GetData(player.cardTID);
        teamParts = TeamPartsTBL.GetData(teamPartsTID);
        targetModel = player.model.gameObject;

        // Out parameters must be assigned on every path, including the one where a table lookup
        // fails.
        helmet = null;
        pants = null;

        if (playerParts != null
            && teamParts != null
            && playerData != null)
        {
            PlayerScaleData playerScaleData;
            // Scale data is looked up by the player's unique id first, falling back to the scale
            // TID from the parts table entry.
            if (!PlayerScaleTBL.GetData(player.uniqueId, out playerScaleData))
            {
                PlayerScaleTBL.GetData(playerParts.scaleTID, out playerScaleData);
            }

            if (playerScaleData != null)
            {
                // AddHash keeps the first part it sees for a role and TID and the later copy is
                // destroyed, so the order of these steps decides which duplicate survives.
                Apply_Personal();

                Apply_Team();

                Apply_Hand((raceType)player.playerBase.playerData.race, player.playerBase.playerData.skin);
                Apply_Cap();
                Apply_Arm(playerScaleData.type,
                          (raceType)player.playerBase.playerData.race,
                          player.playerBase.playerData.skin);

                Apply_Body(playerScaleData.type);

                // Only the first variant of the helmet and of the pants is registered in dicParts.
                // The other variants are built with isEquip false, so the caller can reach them
                // only through these arrays.
                helmet = Apply_Helmet();
                pants = Apply_Pants(playerScaleData.type);
                
                // Playerの設定値を呼び出したので、Player側にスケールの設定を適応させる
                player.biped.ApplyPlayerScale(player.uniqueId, playerParts.scaleTID);
            }
        }

        return dicParts;
    }

    /// <summary>
    /// キャラクターのモデルに装備を適用する
    /// </summary>
    public Dictionary<partsRole, List<PartsInfo>> Apply(int cardTID,
        int teamTID,
        GameObject target,
        PlayerBiped biped)
    {
        Reset();

        // This overload works from table IDs with an explicit target model and biped instead of a
        // Player, and it reads scale data only through the parts table's scale TID.
        playerData = PlayerTBL.GetData(cardTID);
        playerParts = PlayerPartsTBL.GetData(cardTID);
        teamParts = TeamPartsTBL.GetData(teamTID);

        targetModel = target;
        PlayerScaleData pScaleData;


        // The scale lookup is the fourth guard, so a missing scale record skips every part as
        // well.
        if (playerParts != null
            && teamParts != null
            && playerData != null
            && PlayerScaleTBL.GetData(playerParts.scaleTID, out pScaleData))
        {
            Apply_Personal();

            Apply_Team();

            // Helmet variants are built here too, but the returned array is dropped, so the
            // unregistered variants are not kept anywhere the caller can reach. The same holds for
            // the pants below.
            Apply_Helmet();

            Apply_Hand((raceType)playerData.race, playerData.skin);
            Apply_Cap();
            Apply_Arm(pScaleData.type, (raceType)playerData.race, playerData.skin);

            Apply_Body(pScaleData.type);
            Apply_Pants(pScaleData.type);

            // Playerの設定値を呼び出したので、Player側にスケールの設定を適応させる
            biped.ApplyPlayerScale(playerData.playerTID, playerParts.scaleTID);
        }

        return dicParts;
    }

    
    /// <summary>
    /// 個別の装備を装着する
    /// </summary>
    void Apply_Personal()
    {
        // These slots come only from the player's own parts table. A TID of zero or less makes
        // Equip skip the slot.
        Equip(partsType.face, playerParts.common.face);
        Equip(partsType.glass, playerParts.common.goggle);
        Equip(partsType.beard, playerParts.common.beard);
        Equip(partsType.hair, playerParts.common.hair);
        Equip(partsType.neckless, playerParts.common.neckless);

        Equip(partsType.b_armBandL, playerParts.batter.armGuardL);
        Equip(partsType.b_armBandR, playerParts.batter.armGuardR);
        Equip(partsType.b_elbowGuardL, playerParts.batter.elbowGuardL);
        Equip(partsType.b_elbowGuardR, playerParts.batter.elbowGuardR);
        Equip(partsType.b_footGuardL, playerParts.batter.footGuardL);
        Equip(partsType.b_footGuardR, playerParts.batter.footGuardR);
        Equip(partsType.b_batter_gloveL, playerParts.batter.batGloveL);
        Equip(partsType.b_batter_gloveR, playerParts.batter.batGloveR);

        Equip(partsType.r_runnerGloveL, playerParts.runner.runnerGloveL);
        Equip(partsType.r_runnerGloveR, playerParts.runner.runnerGloveR);
    }

    /// <summary>
    /// チームの装備を装着する
    /// </summary>
    void Apply_Team()
    {
        // Each slot takes the player's TID when it is positive and otherwise the team's TID,
        // through the three-argument Equip.
        Equip(partsType.spike, playerParts.common.spike, teamParts.common.spike);

        Equip(partsType.b_batL, playerParts.batter.batL, teamParts.batter.batL);
        Equip(partsType.b_batR, playerParts.batter.batR, teamParts.batter.batR);

        Equip(partsType.d_pitcher_gloveL, playerParts.defense.pitcherGloveL, teamParts.defense.pitcherGloveL);
        Equip(partsType.d_pitcher_gloveR, playerParts.defense.pitcherGloveR, teamParts.defense.pitcherGloveR);

        Equip(partsType.d_firstBase_gloveL, playerParts.defense.fbGloveL, teamParts.defense.fbGloveL);
        Equip(partsType.d_firstBase_gloveR, playerParts.defense.fbGloveR, teamParts.defense.fbGloveR);

        Equip(partsType.d_infield_gloveL, playerParts.defense.infieldGloveL, teamParts.defense.infieldGloveL);
        Equip(partsType.d_infield_gloveR, playerParts.defense.infieldGloveR, teamParts.defense.infieldGloveR);

        Equip(partsType.d_outfield_gloveL, playerParts.defense.outfieldGloveL, teamParts.defense.outfieldGloveL);
        Equip(partsType.d_outfield_gloveR, playerParts.defense.outfieldGloveR, teamParts.defense.outfieldGloveR);

        Equip(partsType.c_helmet, playerParts.catcher.catcherHelmet, teamParts.catcher.catcherHelmet);
        Equip(partsType.c_body, playerParts.catcher.catcherBody, teamParts.catcher.catcherBody);
        Equip(partsType.c_footGuard, playerParts.catcher.catcherGuard, teamParts.catcher.catcherGuard);
        Equip(partsType.c_glove, playerParts.catcher.catcherGlove, teamParts.catcher.catcherGlove);
    }

    /// <summary>
    /// 手の装備を装着する
    /// </summary>
    void Apply_Hand(raceType race, int skin)
    {
        // Hands are chosen by race and skin from the resource manager, not from the parts tables.
        Equip(
            partsType.handL,
            resourceMgr.GetRaceTypeItem(partsType.handL, race, skin));

        Equip(
            partsType.handR,
            resourceMgr.GetRaceTypeItem(partsType.handR, race, skin));
    }

    /// <summary>
    /// ユニフォームを装着する情報
    /// </summary>
    void Apply_Arm(bodyType type, raceType race, int skin)
    {
        // The body type is also cast to an index into the team undershirt arrays below, so it must
        // fall inside undershirtL, undershirtR, undershirtHalfL and undershirtHalfR.
        bool isNormal = (type == bodyType.normal);

        // none and undershirt_short both fit the race- and skin-specific arms. undershirt_long
        // uses team sleeves instead, and undershirt_short adds team half sleeves on top of the
        // arms.
        switch (playerParts.type_arm)
        {
            case armType.none:
                Equip(
                    partsType.armL,
                    resourceMgr.GetRaceTypeItem(partsType.armL, race, skin, isNormal));

                Equip(
                    partsType.armR,
                    resourceMgr.GetRaceTypeItem(partsType.armR, race, skin, isNormal));
                break;
            case armType.undershirt_long:
                Equip(partsType.armL, teamParts.common.undershirtL[(int)type]);
                Equip(partsType.armR, teamParts.common.undershirtR[(int)type]);
                break;
            case armType.undershirt_short:
                Equip(
                    partsType.armL,
                    resourceMgr.GetRaceTypeItem(partsType.armL, race, skin, isNormal));

                Equip(
                    partsType.armR,
                    resourceMgr.GetRaceTypeItem(partsType.armR, race, skin, isNormal));

                Equip(partsType.underShirtHalfL, teamParts.common.undershirtHalfL[(int)type]);
                Equip(partsType.underShirtHalfR, teamParts.common.undershirtHalfR[(int)type]);
                break;
        }
    }

    /// <summary>
    /// キャップを装着する
    /// </summary>
    void Apply_Cap()
    {
        // Cap types other than normal and snapback equip no cap.
        switch (playerParts.type_cap)
        {
            case capType.normal:
                Equip(partsType.d_cap, teamParts.defense.capNormal);
                break;
            case capType.snapback:
                Equip(partsType.d_cap, teamParts.defense.capSnapback);
                break;
        }
    }

    /// <summary>
    /// ヘルメットを装着する
    /// </summary>
    public PartsInfo[] Apply_Helmet()
    {
        // For normal and faceGuard, index 0 is the R variant, built and registered, and index 1 is
        // the L variant, built but kept out of dicParts. For both, a single helmet is registered
        // and both slots stay null.
        var ret = new PartsInfo[2];

        switch (playerParts.type_helmet)
        {
            case helmetType.both:
                Equip(partsType.b_helmet, teamParts.batter.helmetBoth);
                break;
            case helmetType.normal:
                ret[0] = GetSwitchPartsInfo(partsType.b_helmet, teamParts.batter.helmetNormalR, true);
                ret[1] = GetSwitchPartsInfo(partsType.b_helmet, teamParts.batter.helmetNormalL, false);
                break;
            case helmetType.faceGuard:
                ret[0] = GetSwitchPartsInfo(partsType.b_helmet, teamParts.batter.helmetGuardR, true);
                ret[1] = GetSwitchPartsInfo(partsType.b_helmet, teamParts.batter.helmetGuardL, false);
                break;
        }

        return ret;
    }

    /// <summary>
    /// ユニフォームを装着する情報
    /// </summary>
    public GameObject Apply_Body(bodyType type, bool active = false)
    {
        // The uniform array is indexed by body type. The upper body is registered under the common
        // role and comes back hidden, as Equip leaves every part.
        return Equip(partsType.body, teamParts.uniform[(int)type].upperBody);
    }

    /// <summary>
    /// プレイヤーの装備を装着する
    /// </summary>
    public PartsInfo[] Apply_Pants(bodyType type, bool active = false)
    {
        // For normal, slot 0 holds the registered lower body and slots 1 and 2 hold the L and R
        // guard variants, built but not registered. over_socks registers one part and leaves every
        // slot null. old_style builds nothing.
        var ret = new PartsInfo[3];

        switch (playerParts.type_pants)
        {
            case pantsType.normal:
                ret[0] = GetSwitchPartsInfo(partsType.pants, teamParts.uniform[(int)type].lowerNormal, true);
                ret[1] = GetSwitchPartsInfo(partsType.pants, teamParts.uniform[(int)type].lowerGuardL, false);
                ret[2] = GetSwitchPartsInfo(partsType.pants, teamParts.uniform[(int)type].lowerGuardR, false);

                // Only the normal variant is switched to the requested visibility; the guard
                // variants stay hidden.
                if (null != ret[0] && null != ret[0].parts) ret[0].parts.SetActive(active);
                break;
            case pantsType.over_socks:
                var lower = Equip(partsType.pants, teamParts.uniform[(int)type].lowerSocks);
                if (null != lower) lower.SetActive(active);
                break;
            case pantsType.old_style:

                break;
        }

        return ret;
    }

    /// <summary>
    /// 上半身の装備を装着する: ユニフォームを装着する情報
    /// </summary>
    public GameObject Apply_BodyD(bodyType type)
    {
        // The D variants build without registering in dicParts, so no duplicate check runs and the
        // returned object is left to the caller.
        return Equip(partsType.body, teamParts.uniform[(int)type].upperBody, false);
    }

    /// <summary>
    /// 下半身の装備を装着する: ズボンを装着する情報
    /// </summary>
    public GameObject Apply_PantsD(bodyType type)
    {
        // Same choice as Apply_Pants, but only one unregistered part is built. old_style and any
        // other type return null.
        switch (playerParts.type_pants)
        {
            case pantsType.normal:
                return Equip(partsType.pants, teamParts.uniform[(int)type].lowerNormal, false);
            case pantsType.over_socks:
                return Equip(partsType.pants, teamParts.uniform[(int)type].lowerSocks, false);
            case pantsType.old_style:

                break;
        }

        return null;
    }

    /// <summary>
    /// 装着する
    /// </summary>
    public GameObject Equip(partsType type, int TID, bool isEquip = true)
    {
        // A TID of zero or less marks an empty slot: nothing is built and null is returned.
        if (0 >= TID)
        {
            return null;
        }

        // The back name is the player's name unless the uniform list entry for the player's
        // uniform turns back names off. A missing entry keeps the name. Without a player it is empty.
        string displayName = player != null ? player.name : string.Empty;
        UniformListData uniformList = player != null ? UniformListTBL.GetData_TeamPartsTID(player.uniformTID) : null;

        if (uniformList != null && !uniformList.useBackName)
        {
            // 背ネームを表示しない
            displayName = string.Empty;
        }

        // Only the body part receives the back number; every other type passes -1.
        GameObject go = resourceMgr.buildMgr.BuildPartsItem(
            targetModel,
            TID,
            playerData.race,
            playerData.skin,
            type == partsType.body ? playerData.backNO : -1, displayName);    // 背ネームの場合は背番号を表示する

        if (null != go)
        {
            var info = new PartsInfo();
            info.TID = TID;
            info.type = type;
            info.parts = go;
            // Every built part is parented under the target model and hidden, so showing it is up
            // to the caller.
            info.parts.transform.parent = targetModel.transform;
            info.parts.SetActive(false);

            // Types not mapped in TransPartType2PartsRole fall into partsRole.total.
            partsRole role = TransPartType2PartsRole(type);
            
            // Hashに追加して重複チェック
            if (isEquip && !AddHash(role, info))
            {
                //重複して居た場合、生成したモデルを破棄する
                Object.Destroy(go);
            }

            // When AddHash rejected a duplicate, go has already been passed to Object.Destroy,
            // which Unity carries out later in the frame. The returned reference is then to an
            // object about to be removed.
            return info.parts;
        }

        return null;
    }

    public GameObject Equip(partsType type, int srcTID, int dstTID, bool isEquip = true)
    {
        // Example: srcTID 0 and dstTID 1200 equips 1200, while srcTID 50 equips 50 whatever dstTID
        // is.
        return Equip(type, (0 >= srcTID ? dstTID : srcTID), isEquip);
    }

    /// <summary>
    /// カスタマイズ用装着する
    /// </summary>
    public void Equip(partsType type, GameObject parts)
    {
    }

    /// <summary>
    /// 切り替えパーツ用Entity取得処理
    /// </summary>
    private PartsInfo GetSwitchPartsInfo(partsType type, int TID, bool isEquip)
    {
        // The returned info is never null, but its parts field is null when the TID is zero or
        // less or the build failed.
        PartsInfo info = new PartsInfo();
        info.TID = TID;
        info.type = type;
        info.parts = Equip(type, TID, isEquip);

        return info;
    }

    /// <summary>
    /// chara_partsのtypeをdicPartsのkeyに変換する
    /// </summary>
    public partsRole TransPartType2PartsRole(partsType type)
    {
        // total is the fallback for any type not listed in the cases below.
        partsRole role = partsRole.total;

        switch (type)
        {
            case partsType.face:
            case partsType.glass:
            case partsType.body:
            case partsType.pants:
            case partsType.underShirtHalfL:
            case partsType.underShirtHalfR:
            case partsType.beard:
            case partsType.hair:
            case partsType.neckless:
            case partsType.spike:
            case partsType.armL:
            case partsType.armR:
                role = partsRole.common;
                break;
            case partsType.handL:
            case partsType.handR:
                role = partsRole.common;
                break;
            case partsType.b_helmet:
                role = partsRole.offence_common;
                break;
            case partsType.b_batL:
            case partsType.b_batR:
            case partsType.b_armBandL:
            case partsType.b_armBandR:
            case partsType.b_elbowGuardL:
            case partsType.b_elbowGuardR:
            case partsType.b_footGuardL:
            case partsType.b_footGuardR:
            case partsType.b_batter_gloveL:
            case partsType.b_batter_gloveR:
                role = partsRole.batter;
                break;
            case partsType.r_runnerGloveL:
            case partsType.r_runnerGloveR:
                role = partsRole.runner;
                break;
            case partsType.d_cap:
                role = partsRole.defender_common;
                break;
            case partsType.d_pitcher_gloveL:
            case partsType.d_pitcher_gloveR:
                role = partsRole.pitcher;
                break;
            case partsType.d_firstBase_gloveL:
            case partsType.d_firstBase_gloveR:
                role = partsRole.fb;
                break;
            case partsType.d_infield_gloveL:
            case partsType.d_infield_gloveR:
                role = partsRole.infielder;
                break;
            case partsType.d_outfield_gloveL:
            case partsType.d_outfield_gloveR:
                role = partsRole.outfielder;
                break;
            case partsType.c_helmet:
            case partsType.c_body:
            case partsType.c_footGuard:
            case partsType.c_glove:
                role = partsRole.catcher;
                break;
        }

        return role;
    }

    /// <summary>
    /// Returns false, leaving the list unchanged, when the role's list already holds the same TID;
    /// otherwise it appends the part and returns true. The list is created the first time a role is
    /// used. Example: equipping TID 30 twice under the batter role keeps the first entry and
    /// reports false for the second.
    /// </summary>
    bool AddHash(partsRole role, PartsInfo data)
    {
        List<PartsInfo> dicArray;

        if (!dicParts.ContainsKey(role))
        {
            dicArray = new List<PartsInfo>();
            dicParts.Add(role, dicArray);
        }

        if (dicParts.TryGetValue(role, out dicArray))
        {
            for (int i = 0; i < dicArray.Count; i++)
            {
                if (dicArray[i].TID == data.TID)
                {
                    return false;
                }
            }

            dicArray.Add(data);

            return true;
        }

        return false;
    }

}
