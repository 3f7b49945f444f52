/*
 * Root MonoBehaviour of the challenge mode. On Start it registers with AppScene. It then builds
 * the sub-scene manager, the protocol and the scene UI, in that order, and switches to the
 * sub-scene AppScene asked for. The manager runs the sub-scenes every frame, and sub-scenes reach
 * sceneUI, sceneMgr and sceneProtocol through their scene reference. Content choices go through
 * the int ChangeSubScene, which either launches a home run race game or switches sub-scene.
 */
using UnityEngine;
using DG.Tweening;
using System;
using Match;

/// <summary>
/// class   : ChallengeScene
/// summary : 챌린지 씬
/// </summary>
public class ChallengeScene : MonoBehaviour, IScene
{
    #region property

    public ChallengeSceneUI sceneUI { get; private set; }

    public ChallengeSceneManager sceneMgr { get; private set; }

    public ChallengeSceneProtocol sceneProtocol { get; private set; }

    #endregion

    #region unity

    private void Start()
    {
        AppScene.Push(this);

        Initialize();
    }

    private void OnDestroy()
    {        
        Destroy();
    }

    #endregion

    #region method

    /// <summary>
    /// Each member is released and set to null, so Update and a second call skip it. Unused assets
    /// are unloaded last, after all references are dropped.
    /// </summary>
    private void Destroy()
    {
        // scene manager release
        if (null != sceneMgr)
        {
            sceneMgr.Destroy();
            sceneMgr = null;
        }

        // scene ui release
        if (sceneUI != null)
        {
            sceneUI = null;

            MainUI.CleanUIs();
        }

        // protocol release
        if (null != sceneProtocol)
        {
            sceneProtocol.Destroy();
            sceneProtocol = null;
        }

        Resources.UnloadUnusedAssets();
    }

    void Update()
    {
        if (null != sceneMgr)
        {
            sceneMgr.Update();
        }
    }

    void Initialize()
    {
        sceneMgr = new ChallengeSceneManager();
        // A failed step returns early, leaving the later members and the initial sub-scene unset.
        if (!sceneMgr.Initialize(this)) return;

        sceneProtocol = new ChallengeSceneProtocol();
        if (!sceneProtocol.Initialize(this)) return;

        // scene ui
        sceneUI = MainUI.ActiveUI<ChallengeSceneUI>(UI.ChallengeScene, new UIResc(UIResc.AssetName.ChallengeScene), 1, true);

        if (null != sceneUI)
        {
            // 씬UI 구현시 필요한 계산들...
        }

        // The cast selects the enum overload, so the startup sub-scene is switched to directly and
        // forced, without the home run race branch.
        ChangeSubScene((ChallengeSubScene.Type)Singleton<AppScene>.Inst.subSceneType, true);
    }

    #endregion

    #region "IScene Method5"

    public bool OnBack()
    {
        // While a game is being played, back is reported as handled and nothing else happens.
        if (AppScene.sceneType == SceneType.GamePlayScene) return true;

        // The current sub-scene's Back, or else the manager's Return, is tried first.
        if (sceneMgr.OnBack()) return true;

        // This is reached only when neither handled it, and it returns false after starting the
        // load.
        AppScene.Load(SceneType.MainMenuScene);
        return false;
    }

    public bool OnMove(int subScene, int subTab)
    {
        if (sceneMgr == null) return false;

        // The change is always forced, and the method returns false either way. subTab is not
        // used.
        sceneMgr.Change((ChallengeSubScene.Type)subScene, true);
        return false;
    }

    #endregion

    #region ChangeSubScene

    /// <summary>
    /// All UI groups are hidden before the manager changes state, so the entering sub-scene can
    /// activate only its own.
    /// </summary>
    public void ChangeSubScene(ChallengeSubScene.Type subScene, bool bForce = false)
    {
        // scene체인지
        sceneUI.SetActiveAll(false);
        sceneMgr.Change(subScene, bForce);
    }

    /// <summary>
    /// The content TID is cast to ChallengeSubScene.Type. For example, 3 becomes HomerunRace and
    /// starts a game, while 1 becomes TieBreakDaily and is switched to as a sub-scene.
    /// </summary>
    public void ChangeSubScene(int contentTID, bool bForce = false)
    {
        // 게임셋팅 후 느낌표 처리
        Singleton<ChallengeManager>.Inst.dailyList.SetDailyContent(contentTID);

        ChallengeSubScene.Type type = (ChallengeSubScene.Type)contentTID;
        switch(type)
        {
            // The home run race runs locally. Both sides use the same roster's main players and
            // teamTID: the user plays Away, and an account-0 "COM" side plays Home.
            case ChallengeSubScene.Type.HomerunRace:
                {
                    // 마이클럽이 없으면 일일도전 추천팀 (ChallengeTieBreak recommendTeamType) 으로
                    Roster roster = Singleton<MyClubManager>.Inst.roster;
                    int teamTID = Singleton<MyClubManager>.Inst.teamTID;
                    if (!Singleton<MyClubManager>.Inst.isCreate)
                    {
                        // Without a created club, the first recommended team for the daily
                        // tie-break recommend type supplies the lineup, and teamTID is replaced
                        // through the out parameter.
                        ChallengeOpponentTeamData recommend = ChallengeOpponentTeamTBL.GetData(Singleton<ChallengeManager>.Inst.tieBreakMgr.daily.recommendType)[0];
                        roster = RosterFactory.BuildRoster_ChallengeTieBreakRecommend(Challenge.Mode.Daily, recommend.lineupTID, out teamTID);
                    }

                    // 로컬 홈런 레이스 시작
                    Challenge.Utility.OnStartGame(GameSubMode.Challenge_Daily_HomerunRace,
                                                    PlayModuleType.SingleDailyHomerunRace,
                                                    PlayRuleType.Inning1,
                                                    new Challenge.Utility.BaseUserTeamProperty(Singleton<UserInfo>.Inst.accountID, Singleton<UserInfo>.Inst.accountName, teamTID),
                                                    roster.GetMainRosterPlayers(),
                                                    FieldType.Away,
                                                    1,
                                                    new Challenge.Utility.BaseUserTeamProperty(0, "COM", teamTID),
                                                    roster.GetMainRosterPlayers(),
                                                    FieldType.Home,
                                                    1);
                }
                break;
            default:
                {
                    // Every other value goes to the enum overload, which hides all UI and asks the
                    // manager to change.
                    ChangeSubScene(type, bForce);
                }
                break;
        }
    }

    #endregion


}
