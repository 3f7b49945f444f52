/// <summary>
/// class   : ChallengeSubScene
/// summary : 챌린지 씬 State(서브씬) 베이스 클래스
/// </summary>
public class ChallengeSubScene : IState, TSceneManager<ChallengeSubScene.Type>.IScene
{
    #region enum

    public enum Type
    {
        /// <summary>
        /// 로비
        /// </summary>
        Lobby = 0,

        /// <summary>
        /// 타이블레이크 일일도전
        /// </summary>
        TieBreakDaily,

        /// <summary>
        /// 타이브레이크 주간도전
        /// </summary>
        TieBreakWeekly,

        /// <summary>
        /// 홈런레이스 일일도전
        /// </summary>
        HomerunRace,

        /// <summary>
        /// 테이블레이크 일일도전 결과
        /// </summary>
        TieBreakDailyMatchResult = 11,

        /// <summary>
        /// 테이블레이크 주간도전 결과
        /// </summary>
        TieBreakWeeklyMatchResult = 12,

        /// <summary>
        /// 테이블레이크 매치 스타트
        /// </summary>
        TieBreakMatchStart = 30,
    }

    #endregion

    #region constructor

    public ChallengeSubScene(ChallengeScene _baseScene, Type _type, bool _isRoot, bool _isBack)
    {
        scene = _baseScene;
        sceneType = _type;
        isRootScene = _isRoot;
        isBackScene = _isBack;
    }

    #endregion

    #region property

    /// <summary>
    /// 기본 scene 컴포넌트
    /// </summary>
    public ChallengeScene scene { get; private set; }

    /// <summary>
    /// scene ui 
    /// </summary>
    public ChallengeSceneUI sceneUI { get { return scene != null ? scene.sceneUI : null; } }

    /// <summary>
    /// scene protocol
    /// </summary>
    public ChallengeSceneProtocol sceneProtocol { get { return scene != null ? scene.sceneProtocol : null; } }

    /// <summary>
    /// scene manager 
    /// </summary>
    public ChallengeSceneManager sceneMgr { get { return scene != null ? scene.sceneMgr : null; } }

    /// <summary>
    /// root sub scene 
    /// </summary>
    public bool isRootScene { get; private set; }

    public bool isBackScene { get; private set; }

    public Type sceneType { get; private set; }

    #endregion

    #region method

    public virtual void Enter()
    {
        Debug.Log(string.Format("[Challenge] SubScene.{0} enter!", sceneType.ToString()));
    }

    public virtual void Execute()
    { }

    public virtual void Exit()
    {
        MainUI.ShutsUIs();

        Debug.Log(string.Format("[EventMode] SubScene.{0} exit!", sceneType.ToString()));
    }

    public virtual bool Back()
    {
        return false;
    }

    public virtual void Adjust()
    { }

    #endregion


}
