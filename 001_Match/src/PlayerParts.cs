/*
 * Builds a player's equipment meshes and switches which ones are visible for the player's current
 * field position, handedness and shadow quality. A PlayerPartsBuilder fills a dictionary of
 * PartsInfo lists keyed by partsRole, plus helmet and pants variant arrays that Equip swaps into
 * existing slots. Initialize loads the card and team part tables and builds the parts and shadows
 * only while the dictionary is empty, then calls SwitchPartsRole. SwitchPartsRole toggles whole
 * role lists on or off, runs the position-specific equip step to adjust single parts, and finally
 * refreshes the per-mesh shadow objects. Shadow handling depends on GameSetting.quality: HIGH and
 * MEDIUM build separate shadow objects and enable renderer shadows, while LOW uses the model's
 * single shadow object.
 */
using System.Collections.Generic;
using UnityEngine;

//====================================
// プレイヤーパーツアタッチメントースクリプト
//====================================
public class PlayerParts {

    //フィールドカメラ以外で使うプレイヤー用
    //※フィールドカメラは色が見難いのでシャドー使わない、ライトシャドーでごまかす
    private Match.GameManager gameMgr;
    /// <summary>
    /// Taken from gameMgr in Initialize; Initialize_Viewer instead relies on
    /// SetResourceCacheManager having been called first.
    /// </summary>
    private ResourceCacheManager resourceMgr;
    private PlayerPartsBuilder partsBuilder;
    private Match.Player player;
    private PlayerPartsData playerParts;
    private TeamPartsData teamParts;

    /// <summary>
    /// Filled by the builder in Apply and indexed by helmetVar; SwitchHelmet copies an entry into
    /// the live helmet slot.
    /// </summary>
    public PartsInfo[] var_helmet;     //持ち替え用
    /// <summary>
    /// Filled by the builder in Apply and indexed by pantsVar; SwitchPants copies an entry into the
    /// live pants slot.
    /// </summary>
    public PartsInfo[] var_pants;      //持ち替え用

    //パーツロールごとに管理する
    private Dictionary<partsRole, List<PartsInfo>> dicParts;

    //装備パーツリスト
    private List<GameObject> listMeshShadow;
    /// <summary>
    /// Last flags passed to SetShadow; SetInningShadow reads them on LOW quality to skip work when
    /// shadows are already off.
    /// </summary>
    private bool currCastShadow;
    private bool currRecieveShadow;

    /// <summary>
    /// Only a player with bTool false gets gameMgr from Match.Instance. The dictionary starts empty
    /// so the first Initialize call passes its Count guard and builds.
    /// </summary>
    public PlayerParts(Match.Player _player) {

        if (!_player.bTool) {
            gameMgr = Match.Instance.gameMgr;
        }
        player = _player;
        
        //ディクショナリ初期化
        dicParts = new Dictionary<partsRole, List<PartsInfo>>();

        currCastShadow = false;
        currRecieveShadow = false;
    }

    //初期化
    public void Initialize(int teamPartsTID) {
        // Building happens only while the dictionary is empty, so later calls just re-run
        // SwitchPartsRole; ClearParts empties it so the next call rebuilds.
        if (0 >= dicParts.Count) {
            resourceMgr = gameMgr.resourceCacheMgr;
            partsBuilder = new PlayerPartsBuilder(resourceMgr);

            playerParts = PlayerPartsTBL.GetData(player.cardTID);
            // A nonzero teamPartsTID wins; zero falls back to the cached team ID, index 1 for the
            // home team and 0 for the away team. Example: 0 for a home player reads useTeamTID[1].
            teamParts = TeamPartsTBL.GetData(teamPartsTID!=0 ? teamPartsTID : resourceMgr.useTeamTID[player.isHomeTeam ? 1 : 0]);
            // Reset before ApplyShadow so that on LOW quality it stays null and UpdateShadow
            // returns early.
            listMeshShadow = null;

            //存在しないカードID
            if (playerParts == null || teamParts == null) {
                // Returning here also skips SwitchPartsRole, leaving the dictionary empty and
                // every part hidden state untouched.
                return;
            }

            //可変数
            var_helmet = new PartsInfo[2];
            var_pants = new PartsInfo[3];

            // Apply replaces both variant arrays through its out parameters, so the arrays
            // allocated just above are overwritten.
            Apply(teamParts.TID);
            ApplyShadow();
        }
        
        //ロールに基づいてパーツを切り替える
        SwitchPartsRole();
    }
    public void Initialize_Viewer(int teamPartsTID) {
        if (0 >= dicParts.Count) {
            partsBuilder = new PlayerPartsBuilder(resourceMgr);

            playerParts = PlayerPartsTBL.GetData(player.cardTID);
            // Zero is mapped to team parts ID 1 instead of the cached team ID.
            teamPartsTID = teamPartsTID == 0 ? 1 : teamPartsTID;
            teamParts = TeamPartsTBL.GetData(teamPartsTID);

            //存在しないカードID
            if (playerParts == null || teamParts == null) {
                return;
            }

            //可変数
            var_helmet = new PartsInfo[2];
            var_pants = new PartsInfo[3];

            // Shadows are not built on this path, so listMeshShadow keeps its current value.
            Apply(teamPartsTID);
        }

        //ロールに基づいてパーツを切り替える
        SwitchPartsRole();
    }

    //Build
    public void Apply(int teamPartsTID) {
        // Replaces the dictionary and both variant arrays wholesale with the builder's output.
        dicParts = partsBuilder.Apply(player, teamPartsTID, out var_helmet, out var_pants);
    }
    
    public void SetResourceCacheManager(ResourceCacheManager _resourceMgr) {
        resourceMgr = _resourceMgr;
    }

    //全て解除
    public void ClearParts() {
        if(null != dicParts) {
            foreach (KeyValuePair<partsRole, List<PartsInfo>> data in dicParts) {
                if (null == data.Value) {
                    continue;
                }
                foreach (PartsInfo info in data.Value) {
                    // Destroys each part's GameObject; the variant arrays are left as they are.
                    Object.Destroy(info.parts);
                }
            }
            dicParts.Clear();
        }
    }

    //パーツリスト取得
    public Dictionary<partsRole, List<PartsInfo>> GetDicData() {
        return dicParts;
    }

    //有効化
    public void ActiveParts(int partsUID, bool bActive) {
        // Searches every role list and stops at the first part with that TID, so later parts
        // sharing the TID are not changed.
        foreach (KeyValuePair<partsRole, List<PartsInfo>> data in dicParts) {
            if (null == data.Value) {
                continue;
            }
            foreach (PartsInfo info in data.Value) {
                if (info.TID == partsUID) {
                    info.parts.SetActive(bActive);
                    return;
                }
            }
        }
    }

    //全ての型から有効化
    public void ActiveParts(partsType type, bool bActive) {
        // The builder maps the part type to its role list, then the role-specific overload is
        // used.
        ActiveParts(partsBuilder.TransPartType2PartsRole(type), type, bActive);
    }

    //単一の型から有効化
    public void ActiveParts(partsRole role, partsType type, bool bActive) {
        List<PartsInfo> list;
        // Does nothing when the role has no list or no part of that type; only the first matching
        // part is changed.
        if (dicParts.TryGetValue(role, out list)) {
            foreach (PartsInfo info in list) {
                if (info.type == type) {
                    info.parts.SetActive(bActive);
                    return;
                }
            }
        }
    }

    //型に基づいてPartsInfo取得
    public PartsInfo FindParts(partsRole role, partsType type) {
        // Returns null when no part matches, and callers use that null as a test for whether a
        // part type exists.
        List<PartsInfo> list;
        if (dicParts.TryGetValue(role, out list)) {
            foreach (PartsInfo info in list) {
                if (info.type == type) {
                    return info;
                }
            }
        }
        return null;
    }

    //装備切り替え
    public void Equip(partsType type, PartsInfo info) {
        // Changes the existing slot in place: the old object is hidden by its TID, the slot takes
        // the new TID and object, and the new object is shown. If no slot of this type exists,
        // nothing happens.
        PartsInfo parts = FindParts(partsBuilder.TransPartType2PartsRole(type), type);
        if (null != parts) {
            ActiveParts(parts.TID, false);
            parts.TID = info.TID;
            parts.parts = info.parts;
            ActiveParts(parts.TID, true);
        }
    }

    //ズボン着せ替え
    public void SwitchPants(pantsVar type) {
        // The enum value is cast straight to an array index into var_pants.
        Equip(partsType.pants, var_pants[(int)type]);
    }

    //ヘルメット着せ替え
    public void SwitchHelmet(helmetVar type) {
        Equip(partsType.b_helmet, var_helmet[(int)type]);
    }

    //バッターからランナー切り替え
    public void SwitchBatter2Runner() {
        // Hides both bats and updates shadow objects without a full SwitchPartsRole pass.
        ActiveParts(partsType.b_batR, false);
        ActiveParts(partsType.b_batL, false);
        RunnerShadow();
    }

    //現在の役割に基づいて切り替え
    public void SwitchPartsRole() {

        //役割→コモンパーツ
        partsRole role = TransPosition2partsRole();
        // Visibility rule per list: common is always on, offence_common for batter or runner,
        // defender_common when the role lies between catcher and outfielder in partsRole order,
        // and any other list only when its key equals the current role. Example: a shortstop maps
        // to infielder, so the infielder list is shown and the batter list is hidden.
        foreach (KeyValuePair<partsRole, List<PartsInfo>> data in dicParts) {
            if (null == data.Value) {
                continue;
            }
            foreach (PartsInfo info in data.Value) {
                if (null != info) {
                    bool active = false;
                    switch (data.Key) {
                        case partsRole.common: active = true; break;    
                        case partsRole.offence_common: active = role == partsRole.batter || role == partsRole.runner; break;
                        case partsRole.defender_common: active = (partsRole.catcher <= role && role <= partsRole.outfielder); break;
                        default: active = (role == data.Key); break;
                    }
                    info.parts.SetActive(active);
                }
            }
        }

        //専用パーツ装備
        switch (player.playerRole) {
            case E_PLAYER_POSITION.ePP_BATTER:
                BatterEquip();
                break;
            case E_PLAYER_POSITION.ePP_RUNNER_1B:
            case E_PLAYER_POSITION.ePP_RUNNER_2B:
            case E_PLAYER_POSITION.ePP_RUNNER_3B:
                RunnerEquip();
                break;
            default:
                DefenserEquip();
                break;
        }

        // Runs last so shadow objects match the parts just chosen.
        UpdateShadow();
    }

    //役割→PartsRole
    public partsRole TransPosition2partsRole() {
        switch (player.playerRole) {
            case E_PLAYER_POSITION.ePP_BATTER:      return partsRole.batter;
            case E_PLAYER_POSITION.ePP_RUNNER_1B:
            case E_PLAYER_POSITION.ePP_RUNNER_2B:
            case E_PLAYER_POSITION.ePP_RUNNER_3B:   return partsRole.runner; 
            case E_PLAYER_POSITION.ePP_C:           return partsRole.catcher; 
            case E_PLAYER_POSITION.ePP_P:           return partsRole.pitcher; 
            case E_PLAYER_POSITION.ePP_1B:          return partsRole.fb; 
            case E_PLAYER_POSITION.ePP_2B:
            case E_PLAYER_POSITION.ePP_3B:
            case E_PLAYER_POSITION.ePP_SS:          return partsRole.infielder; 
            case E_PLAYER_POSITION.ePP_LF:
            case E_PLAYER_POSITION.ePP_CF:
            case E_PLAYER_POSITION.ePP_RF:          return partsRole.outfielder; 
            default: break;
        }
        // Positions not listed above fall back to partsRole.total.
        return partsRole.total;
    }

    //バッター装備
    public void BatterEquip() {

        //バッター装備
        ActiveParts(partsType.b_batR, player.isLeftHand);
        ActiveParts(partsType.b_batL, !player.isLeftHand);

        //通常手 or グローブ手
        bool active = null == FindParts(partsRole.batter, partsType.b_batter_gloveL);
        ActiveParts(partsType.handL, active);
        ActiveParts(partsType.handR, active);
        ActiveParts(partsType.b_batter_gloveL, !active);
        ActiveParts(partsType.b_batter_gloveR, !active);

        //ヘルメット着せ替え
        if (playerParts.type_helmet != helmetType.both) {
            helmetVar type = player.isLeftHand ? helmetVar.left : helmetVar.right;
            SwitchHelmet(type);
        }

        //専用防具
        ActiveParts(partsType.b_armBandL, !player.isLeftHand);
        ActiveParts(partsType.b_elbowGuardL, !player.isLeftHand);
        ActiveParts(partsType.b_footGuardL, !player.isLeftHand);

        ActiveParts(partsType.b_armBandR, player.isLeftHand);
        ActiveParts(partsType.b_elbowGuardR, player.isLeftHand);
        ActiveParts(partsType.b_footGuardR, player.isLeftHand);

        //ズボン着せ替え
        if (pantsType.normal == playerParts.type_pants) {
            // Example: a left-handed batter whose batter list holds a right foot guard gets
            // pantsVar.right; with no matching guard the pants stay pantsVar.off.
            pantsVar type = pantsVar.off;
            if (player.isLeftHand) {
                if (null != FindParts(partsRole.batter, partsType.b_footGuardR)) {
                    type = pantsVar.right;
                }
            }
            else {
                if (null != FindParts(partsRole.batter, partsType.b_footGuardL)) {
                    type = pantsVar.left;
                }
            }
            SwitchPants(type);
        }
    }

    //ランナー装備
    public void RunnerEquip() {

        //通常手 or グローブ手
        bool active = null == FindParts(partsRole.runner, partsType.r_runnerGloveL);
        ActiveParts(partsType.handL, active);
        ActiveParts(partsType.handR, active);
        ActiveParts(partsType.r_runnerGloveL, !active);
        ActiveParts(partsType.r_runnerGloveR, !active);

        //ズボン
        if (pantsType.normal == playerParts.type_pants) {
            SwitchPants(pantsVar.off);
        }
    }

    //内野手
    public void DefenserEquip() {

        //通常手 or グローブ手
        ActiveParts(partsType.handL, player.playerBase.isLeftThrowHand);
        ActiveParts(partsType.handR, !player.playerBase.isLeftThrowHand);

        //ズボン
        if (pantsType.normal == playerParts.type_pants) {
            SwitchPants(pantsVar.off);
        }

        //ロール専用パーツ
        switch (player.playerRole) {
            case E_PLAYER_POSITION.ePP_1B:
                ActiveParts(partsType.d_firstBase_gloveL, !player.playerBase.isLeftThrowHand);
                ActiveParts(partsType.d_firstBase_gloveR, player.playerBase.isLeftThrowHand);
                break;
            case E_PLAYER_POSITION.ePP_2B:
            case E_PLAYER_POSITION.ePP_3B:
            case E_PLAYER_POSITION.ePP_SS:
                ActiveParts(partsType.d_infield_gloveL, !player.playerBase.isLeftThrowHand);
                ActiveParts(partsType.d_infield_gloveR, player.playerBase.isLeftThrowHand);
                break;
            case E_PLAYER_POSITION.ePP_LF:
            case E_PLAYER_POSITION.ePP_CF:
            case E_PLAYER_POSITION.ePP_RF:
                ActiveParts(partsType.d_outfield_gloveL, !player.playerBase.isLeftThrowHand);
                ActiveParts(partsType.d_outfield_gloveR, player.playerBase.isLeftThrowHand);
                break;
            case E_PLAYER_POSITION.ePP_P:
                ActiveParts(partsType.d_pitcher_gloveL, !player.playerBase.isLeftThrowHand);
                ActiveParts(partsType.d_pitcher_gloveR, player.playerBase.isLeftThrowHand);
                break;
            case E_PLAYER_POSITION.ePP_C:
                // For the catcher these calls override the hand settings above: the cap and left
                // hand are hidden, and the right hand and catcher glove are shown.
                ActiveParts(partsType.d_cap, false);
                //キャッチャーマスクは非表示にできません！
                ActiveParts(partsType.handL, false);
                ActiveParts(partsType.handR, true);
                ActiveParts(partsType.c_glove, true);
                break;
            default: break;
        }
    }

    //装備 & フィールドカメラ以外のカメラから見えなくする
    public void ExceptActiveParts_Camera(bool isForce = false, bool isForceActive = true) {

        //キャッチャーのとき
        E_PLAYER_POSITION role = player.playerRole;
        // Only the catcher is affected; every other position returns at once.
        if (E_PLAYER_POSITION.ePP_C != role) {
            return;
        }

        bool active = gameMgr.gameCamera.isActiveCatcherArm;
        // When the camera shows the catcher's arm, normal role visibility is restored instead.
        if (active) {
            SwitchPartsRole();
            return;
        }

        //スパイクおいて他はフィールドでは映らない
        foreach (KeyValuePair<partsRole, List<PartsInfo>> data in dicParts) {
            if (null == data.Value) {
                continue;
            }
            foreach (PartsInfo info in data.Value) {
                if (null != info) {
                    if (isForce) {
                        info.parts.SetActive(isForceActive);
                    }
                    else {
                        // With isForce false, only spike parts stay visible; with isForce true,
                        // every part is set to isForceActive.
                        info.parts.SetActive(info.type == partsType.spike);
                    }
                }
            }
        }
    }

    //使用中のアイテムか
    public bool IsEquip(int TID) {
        // True if any part in any role list carries this TID; variant arrays are not searched.
        foreach (KeyValuePair<partsRole, List<PartsInfo>> data in dicParts) {
            if (null == data.Value) {
                continue;
            }
            foreach (PartsInfo info in data.Value) {
                if (info.TID == TID) {
                    return true;
                }
            }
        }
        return false;
    }

    //シャドウ生成処理
    public void ApplyShadow() {

        //シャドウ品質による分岐
        GameSetting.QUALITY quality = GameSetting.quality;
        switch (quality) {
            case GameSetting.QUALITY.HIGH:
            case GameSetting.QUALITY.MEDIUM:

                //影
                listMeshShadow = resourceMgr.buildMgr.BuildShadow(player.model.gameObject);
                player.model.shadow.SetActive(false);
                break;
            case GameSetting.QUALITY.LOW:
                player.model.shadow.SetActive(true);
                break;
            default:
                break;
        }

        //インニングでやる
        SetInningShadow();
    }

    //シャドウ設定
    private void SetShadow(bool castActive, bool recieveActive) {

        // Stored so SetInningShadow can tell whether a LOW-quality reset is needed.
        currCastShadow = castActive;
        currRecieveShadow = recieveActive;

        //プレイヤー関連
        foreach (KeyValuePair<partsRole, List<PartsInfo>> data in dicParts) {
            foreach (PartsInfo info in data.Value) {
                SetShadow(info.parts.GetComponent<SkinnedMeshRenderer>(), castActive, recieveActive);
            }
        }
        // Variant objects get the same settings as live parts because Equip can swap them into the
        // live slots later.
        for (int i = 0; i < var_helmet.Length; ++i) {
            if (null != var_helmet[i]) {
                SetShadow(var_helmet[i].parts.GetComponent<SkinnedMeshRenderer>(), castActive, recieveActive);
            }
        }
        for (int i = 0; i < var_pants.Length; ++i) {
            if (null != var_pants[i]) {
                SetShadow(var_pants[i].parts.GetComponent<SkinnedMeshRenderer>(), castActive, recieveActive);
            }
        }
    }

    private void SetShadow(SkinnedMeshRenderer render, bool castActive, bool recieveActive) {
        // Parts without a SkinnedMeshRenderer are skipped.
        if (null != render) {
            render.shadowCastingMode = castActive ? UnityEngine.Rendering.ShadowCastingMode.On : UnityEngine.Rendering.ShadowCastingMode.Off;
            render.receiveShadows = recieveActive;
        }
    }

    //シャドウ制御(インニングで実行)
    public void SetInningShadow() {

        //シャドウ品質による分岐
        GameSetting.QUALITY quality = GameSetting.quality;
        switch (quality) {
            case GameSetting.QUALITY.HIGH:
            case GameSetting.QUALITY.MEDIUM:
                SetShadow(true, true);
                break;
            case GameSetting.QUALITY.LOW:
                // On LOW, the renderers are walked only when shadows are currently on, so repeated
                // calls do nothing.
                if (currCastShadow || currRecieveShadow) {
                    SetShadow(false, false);
                }
                break;
            default:
                break;
        }
    }

    //メッシュによる影の更新
    public void UpdateShadow() {
        // Null when ApplyShadow ran on LOW quality or only Initialize_Viewer was used, in which
        // case nothing is changed.
        if (null == listMeshShadow) {
            return;
        }

        //シャドウ品質による分岐
        GameSetting.QUALITY quality = GameSetting.quality;
        switch (quality) {
            case GameSetting.QUALITY.HIGH:
            case GameSetting.QUALITY.MEDIUM:
                // Both model-level shadow objects are hidden on HIGH and MEDIUM because the
                // per-mesh shadow objects stand in for them.
                player.model.shadow.SetActive(false);
                player.model.shadowPJ.SetActive(false);

                //バッター
                switch (player.playerRole) {
                    case E_PLAYER_POSITION.ePP_BATTER:
                        BatterShadow();
                        break;
                    case E_PLAYER_POSITION.ePP_RUNNER_1B:
                    case E_PLAYER_POSITION.ePP_RUNNER_2B:
                    case E_PLAYER_POSITION.ePP_RUNNER_3B:
                        RunnerShadow();
                        break;
                    default:
                        DefenserShadow();
                        break;
                }
                break;
            case GameSetting.QUALITY.LOW:
                player.model.shadow.SetActive(true);
                break;
            default:
                break;
        }
    }

    //バッター用
    private void BatterShadow() {
        // Shadow objects are matched by substrings of their names; objects matching none of them
        // are left as they are.
        foreach (GameObject gameObj in listMeshShadow) {

            //Sol_C00_0100_P_B_B_MainR (影
            if (gameObj.name.Contains("B_Bat_Default_L")) {
                // Mirrors BatterEquip's choice: the left bat shadow shows for a batter who is not
                // left-handed, the right one for a left-handed batter.
                gameObj.SetActive(!player.isLeftHand);
            }
            if (gameObj.name.Contains("B_Bat_Default_R")) {
                gameObj.SetActive(player.isLeftHand);
            }
            //Sol_C00_0100_P_Shadow14 (影
            if (gameObj.name.Contains("D_GLV_Pit_L")) {
                gameObj.SetActive(false);
            }
            if (gameObj.name.Contains("D_GLV_Pit_R")) {
                gameObj.SetActive(false);
            }
        }
    }

    //ランナー用
    private void RunnerShadow() {
        // Checked here because SwitchBatter2Runner calls this directly, without UpdateShadow's
        // null check.
        if (null == listMeshShadow) {
            return;
        }
        foreach (GameObject gameObj in listMeshShadow) {

            //Sol_C00_0100_P_B_B_MainR (影
            if (gameObj.name.Contains("B_Bat_Default_L")) {
                gameObj.SetActive(false);
            }
            if (gameObj.name.Contains("B_Bat_Default_R")) {
                gameObj.SetActive(false);
            }
            //Sol_C00_0100_P_Shadow14 (影
            if (gameObj.name.Contains("D_GLV_Pit_L")) {
                gameObj.SetActive(false);
            }
            if (gameObj.name.Contains("D_GLV_Pit_R")) {
                gameObj.SetActive(false);
            }
        }
    }

    //守備用
    private void DefenserShadow() {
        foreach (GameObject gameObj in listMeshShadow) {

            //Sol_C00_0100_P_B_B_MainR (影
            if (gameObj.name.Contains("B_Bat_Default_L")) {
                gameObj.SetActive(false);
            }
            if (gameObj.name.Contains("B_Bat_Default_R")) {
                gameObj.SetActive(false);
            }
            //Sol_C00_0100_P_Shadow14 (影
            if (gameObj.name.Contains("D_GLV_Pit_L")) {
                // Mirrors DefenserEquip's pitcher glove choice: the left glove shadow shows when
                // the player does not throw left-handed.
                gameObj.SetActive(!player.playerBase.isLeftThrowHand);
            }
            if (gameObj.name.Contains("D_GLV_Pit_R")) {
                gameObj.SetActive(player.playerBase.isLeftThrowHand);
            }
        }
    }

    //シャドウアクティブ
    private void ActiveShadow(bool active) {
        foreach (GameObject gameObj in listMeshShadow) {
            // Null entries in the shadow list are skipped.
            if (null != gameObj) {
                gameObj.SetActive(active);
            }
        }
    }

    //エフェクトのON/OFFを操作
    public void ActiveEffect(bool active, res_eff type) {
        switch (type) {
            case res_eff.powder_B: {
                    if (null != player.model.effPowderB) {
                        if (active) {
                            // Only on activation is the batter powder effect moved onto the batter
                            // list's right hand for a left-handed batter, or the left hand
                            // otherwise; when that hand part is missing it keeps its current
                            // parent.
                            PartsInfo info = FindParts(partsRole.batter, player.isLeftHand ? partsType.handR : partsType.handL);
                            if (null != info) {
                                player.model.effPowderB.transform.parent = info.parts.transform;
                            }
                        }
                        player.model.effPowderB.SetActive(active);
                    }
                    break;
                }
            case res_eff.powder_P: {
                    if (null != player.model.effPowderP) {
                        // The pitcher powder effect is reparented to the throwing hand on every
                        // call, whether turning it on or off; other effect types are ignored.
                        player.model.effPowderP.transform.parent = player.model.throwHand.transform;
                        player.model.effPowderP.SetActive(active);
                    }
                    break;
                }
        }
    }

}
