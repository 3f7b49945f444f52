/// <summary>
/// class   : ChallengeSceneManager
/// summary : 챌린지 씬 서브씬 관리 매니저
/// </summary>
public class ChallengeSceneManager : TSceneManager<ChallengeSubScene.Type>
{
    #region constructor

    public ChallengeSceneManager() : base(null, 8) { }

    #endregion

    #region property

    /// <summary>
    /// 이벤트 씬 
    /// </summary>
    public ChallengeScene scene { get; private set; }

    #endregion

    #region method

    /// <summary>
    /// 초기화 
    /// </summary>
    public bool Initialize(ChallengeScene _scene)
    {
        if (null == _scene)
        {
            Debug.LogError("[EVENT_MODE] scene object is not!");
            return false;
        }

        scene = _scene;

        Initialize();

        //로비
        Add(ChallengeSubScene.Type.Lobby, new ChallengeLobbyScene(scene, ChallengeSubScene.Type.Lobby, false, true));

        // 테이블레이크 일일도전
        Add(ChallengeSubScene.Type.TieBreakDaily, new ChallengeTieBreakDailyScene(scene, ChallengeSubScene.Type.TieBreakDaily, false, true));

        // 테이블레이크 주간도전
        Add(ChallengeSubScene.Type.TieBreakWeekly, new ChallengeTieBreakWeeklyScene(scene, ChallengeSubScene.Type.TieBreakWeekly, false, true));

        // 홈런레이스 일일도전
        Add(ChallengeSubScene.Type.HomerunRace, new ChallengeHomerunRaceScene(scene, ChallengeSubScene.Type.HomerunRace, false, true));

        // 테이블레이크 일일도전 결과 창
        Add(ChallengeSubScene.Type.TieBreakDailyMatchResult, new ChallengeTieBreakDailyMatchResultScene(scene, ChallengeSubScene.Type.TieBreakDailyMatchResult, false, false));

        // 테이블레이크 주간도전 결과 창
        Add(ChallengeSubScene.Type.TieBreakWeeklyMatchResult, new ChallengeTieBreakWeeklyMatchResultScene(scene, ChallengeSubScene.Type.TieBreakWeeklyMatchResult, false, false));
        return true;
    }

    /// <summary>
    /// release 
    /// </summary>
    public void Destroy()
    {
        if (null != scene)
        {
            base.Destroy();

            scene = null;
        }
    }

    /// <summary>
    /// 백버튼에 대한 처리 오브젝트
    /// </summary>
    public bool OnBack()
    {
        //서브씬이 백버튼을 가지고있는경우 처리
        ChallengeSubScene subScene = currentObject as ChallengeSubScene;
        if (subScene != null && subScene.Back()) return true;

        //리턴
        return Return();
    }

    /// <summary>
    /// 현재 씬을 가지고옴
    /// </summary>
    public T GetCurrentScene<T>(ChallengeSubScene.Type _type) where T : ChallengeSubScene
    {
        return currentScene == _type ? currentObject as T : null;
    }
    #endregion
}
