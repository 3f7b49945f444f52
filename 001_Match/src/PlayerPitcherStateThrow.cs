/*
 * Pitcher behaviour for the DEFENDER.PITCHER.P_THROW sub-state machine that coordinates the
 * catcher and the home-plate judge with the pitch. When one of the four throw states starts, it
 * sets the catcher's catch-type parameters from the pitch indicator and spline start positions and
 * flags the judge. When a throw-end state starts, it raises the Throw animator event and arms a
 * timer. Updates then fire the catcher's catch trigger once that timer passes gameInfo.ballSpeed
 * minus 0.6, unless the ball was hit. Catch motions come from splitting an enlarged strike zone
 * into a 3x3 grid plus outer rows and columns.
 */
using UnityEngine;

public class PlayerPitcherStateThrow : PlayerStateMachineBase
{
    /// <summary>
    /// Full-path hashes of the four throw states in the order P_throw_1, P_throw_2 and the two
    /// home-run-derby throws; entry and exit find states with IndexOf on this array.
    /// </summary>
    private int[] m_nMotionThrow;
    private int m_nMotionThrowEnd;
    private int m_nMotionThrowEndHR;
    private int m_nMotionThrowEndHR_L;

    /// <summary>
    /// Threshold in seconds for m_Timer.Time, set on entering a throw-end state.
    /// </summary>
    private float m_fReachTime;

	public bool m_bAdjustPosition;

    public PlayerPitcherStateThrow()
    {
        m_szHashPath = "DEFENDER.PITCHER.P_THROW";
        m_nStateMachineHash = Animator.StringToHash(m_szHashPath);

        m_nMotionThrow = new int[4];

        // GetHashPath prefixes the sub-state-machine path, so each name is hashed as
        // "DEFENDER.PITCHER.P_THROW.<name>" and compared with stateInfo.fullPathHash in the
        // callbacks.
        m_nMotionThrow[0] = Animator.StringToHash(GetHashPath("P_throw_1"));
        m_nMotionThrow[1] = Animator.StringToHash(GetHashPath("P_throw_2"));
        m_nMotionThrow[2] = Animator.StringToHash(GetHashPath("P_homerun_derby_throw"));
        m_nMotionThrow[3] = Animator.StringToHash(GetHashPath("P_L_homerun_derby_throw"));

        m_nMotionThrowEnd = Animator.StringToHash(GetHashPath("P_throw_end"));
        m_nMotionThrowEndHR = Animator.StringToHash(GetHashPath("P_homerun_derby_throw_end"));
        m_nMotionThrowEndHR_L = Animator.StringToHash(GetHashPath("P_L_homerun_derby_throw_end"));
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (m_Player == null)
            return;

        // Returns -1 for any state outside the four throws, including the throw-end states handled
        // further down.
        int nIndex = System.Array.IndexOf(m_nMotionThrow, stateInfo.fullPathHash);

        if (nIndex != -1)
        {
            m_Timer.Active = true;

            //// キャッチャーのアニメーション値Catch０,Wait０/５
            Match.Player player = gameMgr.playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_C);
            if (player != null)
            {
                // Both values are overwritten by the out parameters of the calls below.
                int nMotion = 5;
                int nMotionEx = 5;
                // The first call uses the pitch indicator position and keeps only the basic
                // motion; the second uses the ball spline's start point and keeps only the
                // extended motion.
                GetCatcherCatchMotion(gameMgr.gameInfo.pitchIndicatorPos, out nMotion, out nMotionEx);
                player.animator.parameter.SetInt(E_PARAMETER_DEFENDER.CatcherCatchType.ToString(), nMotion);

                GetCatcherCatchMotion(gameMgr.ballMgr.splineZeroPos, out nMotion, out nMotionEx);
                player.animator.parameter.SetInt(E_PARAMETER_DEFENDER.CatcherCatchDetailType.ToString(), nMotionEx);
                player.animator.parameter.SetTrigger("CatcherReadyTrigger");
            }

            //// ジャッジの目ステートを変更
            Match.Judge judgeHome = gameMgr.judgeMgr.GetJudge(E_PLAYER_POSITION.ePP_JUDGE_H);
            // Only the home-plate judge gets bThrow set to true.
            if (judgeHome != null)
                judgeHome.parameter.SetBool(E_PARAMETER_JUDGE.bThrow.ToString(), true);
        }

        // The normal throw-end state and both home-run-derby throw-end states share this handling.
        if (m_nMotionThrowEnd == stateInfo.fullPathHash || m_nMotionThrowEndHR == stateInfo.fullPathHash || m_nMotionThrowEndHR_L == stateInfo.fullPathHash)
        {
            // 当たっていない場合にキャッチャーのCatchモーションをかえす用のタイマー
            gameMgr.OnAnimatorEvent(Match.AnimatorEventType.Throw, m_Player);

            // For example, a ballSpeed of 1.0 gives 0.4, so OnStateUpdate fires the catch trigger
            // once the accumulated timer time exceeds 0.4.
            m_fReachTime = gameMgr.gameInfo.ballSpeed - 0.6f;
            m_Timer.Active = true;
        }
    }
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (m_Player == null)
            return;

        // Leaving any of the four throw states sets the batter hit step to ready, passing false,
        // through the runner AI manager.
        int nIndex = System.Array.IndexOf(m_nMotionThrow, stateInfo.fullPathHash);
        if (nIndex != -1)
            gameMgr.runnerAIMgr.SetBatterHitStep(batter_hitstep.ready, false);
    }
    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateUpdate(animator, stateInfo, layerIndex);

        if (m_Player == null)
            return;
    
        if (m_nMotionThrowEnd == stateInfo.fullPathHash || m_nMotionThrowEndHR == stateInfo.fullPathHash || m_nMotionThrowEndHR_L == stateInfo.fullPathHash)
        {
            // A true bHit on this pitcher's animator stops the timer from advancing and suppresses
            // the catch trigger.
            if(!m_Player.animator.parameter.GetBool(E_PARAMETER_DEFENDER.bHit.ToString()))
            {
                // 当たっていない場合にキャッチャーのCatchモーションをかえす
                m_Timer.Time += Time.deltaTime;
                // Active turns false only when the catcher exists, so without a catcher this check
                // repeats every frame.
                if (m_Timer.Active && m_fReachTime < m_Timer.Time)
                {
                    //// キャッチャーのアニメーション値Catch０,Wait０/５
                    Match.Player player = gameMgr.playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_C);
                    if (player != null)
                    {
                        player.animator.parameter.SetTrigger("CatcherCatchTrigger");
                        m_Timer.Active = false;
                    }
                }
            }
        }
    }

    public override void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // 登録されていないプレイヤーの場合（VRのみ）
        if (m_Player == null)
        {
            animator.gameObject.transform.position = animator.rootPosition;
            return;
        }

        // Both branches move the animator's GameObject to the root position; a registered player
        // also gets the root rotation on its model, whose GameObject must exist.
        animator.gameObject.transform.position = animator.rootPosition;

       	m_Player.model.gameObject.transform.rotation = animator.rootRotation;
    }

    // キャッチャー用
    private void GetCatcherCatchMotion(Vector3 Pos, out int nMotion, out int nMotionEx)
    {
        // 0: 定義
        float strikezonewidth = Match.MatchUtility.strikeZoneSize.width;
        // Only width, height and yMin of the strike zone rectangle are used here.
        float strikezonehight = Match.MatchUtility.strikeZoneSize.height;
        float strikezoneypos = Match.MatchUtility.strikeZoneSize.yMin;

        // キャッチャーのキャッチ動作決定ポイント(Y軸)
        Vector2 strikeZoneCenter = new Vector2(0.0f, strikezoneypos + strikezonehight * 0.5f);

        // 判定検索用の矩形
        strikezonewidth *= 1.4f;
        // Enlarging both sizes by 1.4 widens the grid past the zone edges, while the center keeps
        // the unenlarged middle height.
        strikezonehight *= 1.4f;

        //// キャッチャーのキャッチ動作モーション数を3x3＝９とする
        float xWidth = strikezonewidth / 3;     // 矩形のX座標を３分割
        float yWidth = strikezonehight / 3;     // 矩形のY座標を３分割

        // 1: X座標を取得
        float nxpos = Pos.x + strikezonewidth * 0.5f;       // 左端からのX座標を算出
        // The cast truncates toward zero. With an enlarged width of 0.7 (xWidth about 0.233):
        // Pos.x 0.1 gives nxpos 0.45 and index 1; Pos.x 0.4 gives 0.75 and index 3; Pos.x -0.4
        // gives -0.05, which truncates to 0, so the sign test below is what catches it.
        int nXIndex = (int)(nxpos / xWidth);

        int nYIndex = 0;
        int nXIndexEx = nXIndex;
        int nYIndexEx = 0;
        bool bMotion = false;


        // 2-1: ３より大きい場合は、外のストライクケースをチェック(3以上の場合は、2に変更)
        if (nXIndex >= 3)
        {
            // Right of the enlarged box, the basic column clamps to 2, the extended column is 3,
            // and bMotion requests a separate extended motion.
            bMotion = true;
            nXIndex = 2;
            nXIndexEx = 3;
        }
        else if (nXIndex > 2)
            nXIndex = 2;
        else if (nxpos / xWidth < 0)
        {
            // Left of the enlarged box, the basic column is 0 and the extended column is -1.
            bMotion = true;
            nXIndex = 0;
            nXIndexEx = -1;
        }
        // nXIndex = 0, 1,2
        // nXIndexEx = -1, 0, 1, 2, 3

        // 2-2: Y座標を取得
        float nypos = Pos.y - strikeZoneCenter.y;        // 原点からのY座標を算出
        // Height 0.6 with yMin 0.5 gives center 0.8, an enlarged height of 0.84 and a half cell of
        // 0.14. Pos.y 0.7 is row 1, Pos.y 1.0 is row 2, Pos.y 0.5 is row 0, and an offset of
        // exactly 0 is row 1.
        if (nypos > 0)
        {
            if (nypos > yWidth * 0.5f)
            {
                nYIndex = 2;
                // The extended row becomes 3 only above the center plus half the enlarged height,
                // for example above 1.22 in the example.
                if(Pos.y > strikeZoneCenter.y + strikezonehight * 0.5f)
                {
                    bMotion = true;
                    nYIndexEx = 3;
                }
                else
                    nYIndexEx = 2;
            }
            else
            {
                nYIndex = 1;
                nYIndexEx = 1;
            }
        }
        else if (Mathf.Abs(nypos) > yWidth * 0.5f)
        {
            nYIndex = 0;
            // The lower bound uses 0.6 of the enlarged height (below 0.296 in the example);
            // otherwise nYIndexEx keeps its initial 0.
            if (Pos.y < strikeZoneCenter.y - strikezonehight * 0.6f)
            {
                nYIndexEx = -1;
                bMotion = true;
            }
        }
        else
        {
            nYIndex = 1;
            nYIndexEx = 1;
        }

        // nMotionEx equals nMotion unless a column or row fell outside the box; for example, the
        // center cell (1,1) gives motion 5.
        nMotion = GetCatchPos(GetCatcherMotionNo(nXIndex, nYIndex));
        nMotionEx = nMotion;

        if (bMotion)
        {
            // Extended lookup; for example, column 3 with row 1 gives 13, and column -1 with row 0
            // gives 17.
            nMotionEx = GetCatchPos(GetCatcherMotionNo(nXIndexEx, nYIndexEx));
        }
    }

    private int GetCatchPos(int nMotion)
    {
        // Returns 1 to 17 unchanged; any other value, including 0 or negatives, maps to 5.
        switch (nMotion)
        {
            case 1:
                return 1;
            case 2:
                return 2;
            case 3:
                return 3;
            case 4:
                return 4;
            case 5:
                return 5;
            case 6:
                return 6;
            case 7:
                return 7;
            case 8:
                return 8;
            case 9:
                return 9;
            case 10:
                return 10;
            case 11:
                return 11;
            case 12:
                return 12;
            case 13:
                return 13;
            case 14:
                return 14;
            case 15:
                return 15;
            case 16:
                return 16;
            case 17:
                return 17;
            default:
                return 5;
        }
    }

    private int GetCatcherMotionNo(int xIndex, int yIndex)
    {
        // Rows 2, 1 and 0 give 3,2,1 / 6,5,4 / 9,8,7 for columns 0 to 2. Row 3 gives 12,11,10 and
        // row -1 gives 17,16,15. Column -1 gives 17 low, 14 middle and 12 high; column 3 gives 15,
        // 13 and 10.
        switch (xIndex)
        {
            case -1:
                if (yIndex == -1)
                    return 17;
                else if (yIndex == 0)
                    return 17;
                else if (yIndex == 1)
                    return 14;
                else if (yIndex == 2)
                    return 12;
                else if (yIndex == 3)
                    return 12;
                break;

            case 0:
                if (yIndex == -1)
                    return 17;
                else if (yIndex == 0)
                    return 9;
                else if (yIndex == 1)
                    return 6;
                else if (yIndex == 2)
                    return 3;
                else if (yIndex == 3)
                    return 12;
                break;

            case 1:
                if (yIndex == -1)
                    return 16;
                else if (yIndex == 0)
                    return 8;
                else if (yIndex == 1)
                    return 5;
                else if (yIndex == 2)
                    return 2;
                else if (yIndex == 3)
                    return 11;
                break;

            case 2:
                if (yIndex == -1)
                    return 15;
                else if (yIndex == 0)
                    return 7;
                else if (yIndex == 1)
                    return 4;
                else if (yIndex == 2)
                    return 1;
                else if (yIndex == 3)
                    return 10;
                break;

            case 3:
                if (yIndex == -1) 
                    return 15;
                else if (yIndex == 0)
                    return 15;
                else if (yIndex == 1)
                    return 13;
                else if (yIndex == 2)
                    return 10;
                else if (yIndex == 3)
                    return 10;
                break;
        }

        // Any pair not matched above falls through to 1.
        return 1;
    }
}
