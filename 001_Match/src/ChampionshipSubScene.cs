/*
 * Provides the base state for championship sub-screens. Each instance is bound to one parent
 * ChampionshipScene and one Type value, and reaches the parent's protocol, UI and scene manager
 * through null-checked accessors, plus the ChampionshipManager singleton. Enter and Exit log the
 * transition, and Exit first closes open UI windows. Execute and Adjust do nothing, and Back
 * returns false until a subclass overrides them.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 챔피언십 서브씬 베이스
/// </summary>
public class ChampionshipSubScene : IState, TSceneManager<ChampionshipSubScene.Type>.IScene
{
    /// <summary>
    /// 챔피언십 서브씬 타입
    /// </summary>
    public enum Type
    {
        /// <summary>
        /// None is zero, so a default Type value means no sub-screen.
        /// </summary>
        None    = 0,    //없음
        
        CustomLobby,        //커스텀 매칭 로비
        CustompRoom,        //커스텀 매칭 룸
        CustomMatchStart,   //커스텀 매칭 게임 시작
        CustomMatchResult,  //커스텀 매칭 게임 결과
        CustomResult,       //커스텀 매칭 종합 결과

        OfficialLobby,          //공식 매칭 로비
        OfficialTryout,         //공식 매칭 예선
        OfficialFinal,          //공식 매칭 본선
        OfficialMatchStart,     //공식 매칭 게임 시작
        OfficialMatchResult,    //공식 매칭 게임 결과
        OfficialResult,         //공식 매칭 종합 결과

        /// <summary>
        /// Max follows the eleven real types after None, so its value is 12, and it is not itself a
        /// sub-screen.
        /// </summary>
        Max
    }

    //===================================================================
    #region [프로퍼티]
    public ChampionshipScene            scene           { get; private set; }   //메인씬
    /// <summary>
    /// These accessors return null instead of throwing when the sub-screen has no parent scene, so
    /// callers must check the result.
    /// </summary>
    public ChampionshipSceneProtocol    sceneProtocol   { get { return (null != scene) ? scene.sceneProtocol    : null; } }
    public ChampionshipSceneUI          sceneUI         { get { return (null != scene) ? scene.sceneUI          : null; } }
    public ChampionshipSceneManager     sceneMgr { get { return (null != scene) ? scene.sceneMgr : null; } }
    /// <summary>
    /// champMgr does not depend on scene and stays available even when scene is null.
    /// </summary>
    public ChampionshipManager          champMgr        { get { return Singleton<ChampionshipManager>.Inst; } }

    public bool                         isRootScene     { get; private set; }   //루트씬 여부
    public bool                         isBackScene     { get; private set; }   //백씬 여부
    public Type                         sceneType       { get; private set; }   //타입
    #endregion
    //===================================================================

    /// <summary>
    /// 생성자
    /// </summary>
    public ChampionshipSubScene(ChampionshipScene _baseScene, Type _type, bool _isRoot, bool _isBack)
    {
        // The parent scene and type are fixed here, since their setters are private.
        scene           = _baseScene;
        sceneType       = _type;

        this.isRootScene  = _isRoot;
        this.isBackScene  = _isBack;
    }

    //===================================================================
    #region [[public]]
    /// <summary>
    /// 엔터
    /// </summary>
    public virtual void Enter()
    {
        Debug.Log("[Championship] SubScene."+sceneType.ToString()+" enter!");
    }

    /// <summary>
    /// 실행
    /// </summary>
    public virtual void Execute() {}

    /// <summary>
    /// 엑시트
    /// </summary>
    public virtual void Exit()
    {
        // An override that skips base.Exit leaves open windows up and logs nothing.
        MainUI.ShutsUIs();
        Debug.Log("[Championship] SubScene." + sceneType.ToString() + " exit!");
    }

    /// <summary>
    /// 백
    /// </summary>
    public virtual bool Back() { return false; }

    /// <summary>
    /// 조정
    /// </summary>
    public virtual void Adjust() { }
    #endregion
    //===================================================================
}
