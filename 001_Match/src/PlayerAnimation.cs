/*
 * Builds and drives a player's Animator: Initialize loads a controller picked by role and
 * handedness, wraps it in a per-player AnimatorOverrideController, swaps in special motion clips,
 * initializes the controller's state machine behaviours with the player, and only then creates the
 * parameter wrapper. The order matters because clip swapping needs the override controller and
 * animator from SetAnimator, and Reset plus every parameter write go through the wrapper built
 * last. Reset later returns defenders or batters and runners to their waiting parameters and
 * states between plays. Special motions come from the player's card data or a default chosen by
 * pitching arm, and are matched to target clips by name fragments.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Match;

public class PlayerAnimation
{
    public PlayerAnimation(Player _player)
    {
        player = _player;
    }
    #region Variable
    public Player player
    {
        get;
        set;
    }
    /// <summary>
    /// Resolves through player.model on each access, so it follows whatever model the player
    /// currently holds.
    /// </summary>
    public PlayerObject playerObject
    {
        get
        {
            return player.model;
        }
    }
    public PlayerAnimationParameter parameter
    {
        get;
        set;
    }
    public Animator animator
    {
        get;
        set;
    }
    public PlayerStateMachineBase[] stateMachine
    {
        get;
        set;
    }
    public AnimatorOverrideController animoverrideCtrl
    {
        get;
        set;
    }
    /// <summary>
    /// Both pitch points are written only by ReplacePitcherMotion, from the table row for the
    /// motion name; when no row exists they keep their earlier values.
    /// </summary>
    public Vector3 pitchPointSetPosition
    {
        get;
        set;
    }
    public Vector3 pitchPointWindup
    {
        get;
        set;
    }
    #endregion

    #region Method

    /// <summary>
    /// Tool players get no Animator, state machines or parameter wrapper, so Reset and other
    /// parameter calls must not run for them.
    /// </summary>
    public void Initialize()
    {
        if (player.bTool)
        {
            return;
        }

        var loadAnimator = Match.Instance.gameMgr.resourceCacheMgr.FindSrcAnimator(player.playerRole, player.isLeftHand);

        SetAnimator(loadAnimator);

        ApplySpecialMotion();

        InitStateMachine();

        InitAnimationParameter();
    }

    /// <summary>
    /// Speed 0 freezes playback in place; UnPause always restores speed 1, not any speed set before
    /// pausing.
    /// </summary>
    public void Pause()
    {
        if (null != animator)
        {
            animator.speed = 0f;
        }
    }

    public void UnPause()
    {
        if (null != animator)
        {
            animator.speed = 1f;
        }
    }

    public void InitAnimationParameter()
    {
        parameter = new PlayerAnimationParameter(animator);
    }
    /// <summary>
    /// Every PlayerStateMachineBase attached to the current controller's states receives the
    /// player, so this must run again whenever the controller is replaced.
    /// </summary>
    public void InitStateMachine(bool bChangeMotion = false)
    {
        stateMachine = animator.GetBehaviours<PlayerStateMachineBase>();

        if (null != stateMachine)
        {
            for (int i = 0; i < stateMachine.Length; ++i)
            {
                stateMachine[i].Initialize(player);
            }
        }
    }

    /// <summary>
    /// Returns false, leaving animator and override controller untouched, when the object is null
    /// or not a RuntimeAnimatorController.
    /// </summary>
    public bool SetAnimator(UnityEngine.Object loadAnimator)
    {
        if (null == loadAnimator)
        {
            return false;
        }

        RuntimeAnimatorController motionCtrl = loadAnimator as RuntimeAnimatorController;

        if (null == motionCtrl)
        {
            return false;
        }

        // 유니티 에디터에서 확인을 위해서 Import 해온 GameObject는 Prefab으로 Animator Component를 붙여놓는다.
        // 코드에서 Player에 Animation rig을 추가한다.
        var colAnimator = playerObject.gameObject.GetComponent<Animator>();
        animator = colAnimator;
        if (null == colAnimator)
        {
            animator = playerObject.gameObject.AddComponent<Animator>();
        }

        // 커스터마이징에 따른 모션 변화를 위해서 AnimatorOverride를 매핑하여 값만 바꿔가며 사용
        animoverrideCtrl = new AnimatorOverrideController();
        animoverrideCtrl.runtimeAnimatorController = motionCtrl;

        // AnimatorControl은 그대로고 거기에 들어가는 Motion(AnimClip)은 p_animoverrideCtrl에서 가져온다.
        animator.runtimeAnimatorController = animoverrideCtrl;

        return true;
    }

    #region Set Parameter
    /// <summary>
    /// Defender takes precedence over the offence roles, and the footstep repositioning runs for
    /// every role, including one that matches neither branch.
    /// </summary>
    public void Reset()
    {
        if (player.isDefender)
        {
            ResetDefence();
        }
        else if (player.isBatter || player.isRunner)
        {
            ResetOffence();
        }
        player.model.RepositionFootStep(false);
    }
    void ResetDefence()
    {
        player.dPlayer.Reset(true);

        // Catcher and pitcher first clear situation, catch and throw parameters; the role switch
        // below runs afterwards, so the pitcher's throw type set there overrides the None written
        // here.
        if (player.isCatcher || player.isPitcher)
        {
            parameter.SetInt(E_PARAMETER_DEFENDER.SituationType.ToString(), (int)SituationType.None);
            parameter.SetInt(E_PARAMETER_DEFENDER.SituationDetailType.ToString(), (int)SituationDetailType.None);
            parameter.SetInt(E_PARAMETER_DEFENDER.CatcherCatchType.ToString(), (int)CatcherCatchType.None);
            parameter.SetInt(E_PARAMETER_DEFENDER.CatcherCatchDetailType.ToString(), (int)CatcherCatchDetailType.None);
            parameter.SetInt(E_PARAMETER_DEFENDER.nPitcherThrowType.ToString(), (int)PitcherThrowType.None);
            parameter.SetBool(E_PARAMETER_DEFENDER.bPitcherThrow.ToString(), (int)PitcherThrowType.None);
            parameter.SetBool(E_PARAMETER_DEFENDER.bHit.ToString(), (int)E_BOOL.FALSE);
            parameter.SetBool(E_PARAMETER_DEFENDER.bCatcherCatch.ToString(), (int)E_BOOL.FALSE);
            parameter.SetBool(E_PARAMETER_DEFENDER.bCatcherCatchEnd.ToString(), (int)E_BOOL.FALSE);
            parameter.DefenderResetAllTRIGGER();
        }
        switch (player.playerRole)
        {
            case E_PLAYER_POSITION.ePP_P:
                // Throw type depends on normal runners counted by the runner AI: with none on base
                // it is Continued, with one or more it is Elastic; setting PitcherWait also clears
                // the tSituationP and tSituationC triggers.
                parameter.SetInt(E_PARAMETER_DEFENDER.nPitcherThrowType.ToString(), Match.Instance.gameMgr.runnerAIMgr.GetRunnerCount(runnerCountType.normal) <= 0 ? (int)PitcherThrowType.Continued : (int)PitcherThrowType.Elastic);
                parameter.SetTrigger(E_DEF_ANIMATOR_TRIGGER.PitcherWait.ToString(), true, Parameter.Type_Defence);
                break;
            case E_PLAYER_POSITION.ePP_C:
                // The catcher jumps straight into the wait state on layer 0 instead of waiting for
                // a transition.
                ForcePlayAnimation("DEFENDER.CATCHER.C_WAIT.HD_wait", 0);
                break;
            case E_PLAYER_POSITION.ePP_1B:
            case E_PLAYER_POSITION.ePP_2B:
            case E_PLAYER_POSITION.ePP_3B:
            case E_PLAYER_POSITION.ePP_SS:
            case E_PLAYER_POSITION.ePP_LF:
            case E_PLAYER_POSITION.ePP_CF:
            case E_PLAYER_POSITION.ePP_RF:
                // Roles not listed here, such as batters or runners who are also defenders, get no
                // idle state change.
                player.dPlayer.SetTrigger("Idle");
                break;
        }
    }
    void ResetOffence()
    {
        // Offence triggers are cleared before the hit or run step is reset, so a pending event
        // trigger cannot fire from the restored wait state.
        parameter.ResetTrigger_Offence();
        if (player.isBatter)
        {
            Match.Instance.gameMgr.runnerAIMgr.SetBatterHitStep(batter_hitstep.wait, false);
        }
        else
        {
            Match.Instance.gameMgr.runnerAIMgr.SetRunnerRunStep(player.aiRunner, runner_runstep.wait);
        }

        parameter.SetBool(atk_common.bOut.ToString(), false);
        parameter.SetBool(atk_batter.bBunt.ToString(), false);
        parameter.SetBool(atk_batter.bReady.ToString(), false);
        parameter.SetBool(atk_batter.bHit.ToString(), false);
        parameter.SetBool(atk_batter.bSwing.ToString(), false);
        parameter.SetInt(atk_common.nEventType.ToString(), (int)BatterEventType.None);
        parameter.SetInt(atk_common.nEventDetailType.ToString(), (int)BatterEventDetailType.None);
        parameter.SetInt(atk_batter.nHitStep.ToString(), (int)batter_hitstep.wait);
        parameter.SetInt(atk_batter.nStrikeZone.ToString(), (int)strikezoneArea.none);
        parameter.SetInt(atk_batter.nSwing.ToString(), (int)batter_swing.none);
        parameter.SetInt(atk_batter.nBatterValue.ToString(), ((int)batter_status.nor));
        parameter.SetInt(atk_runner.nRunStep.ToString(), (int)runner_runstep.wait);
        parameter.SetInt(atk_runner.nRunnerValue.ToString(), (int)runner_action.normal);
        parameter.SetInt(atk_runner.nRunnerEventValue.ToString(), (int)runner_state.run);
        parameter.SetInt(atk_runner.nEndType.ToString(), 0);
        parameter.SetFloat(atk_batter.fHitBlendX.ToString(), 0f);
        parameter.SetFloat(atk_batter.fHitBlendY.ToString(), 0f);
    }

    /// <summary>
    /// Play switches state immediately without a blend; the call does nothing before an Animator
    /// exists.
    /// </summary>
    public void ForcePlayAnimation(string szStateName, int layer = 0)
    {
        if (null != animator)
        {
            animator.Play(szStateName, layer);
        }
    }
    #endregion
    #endregion

    /// <summary>
    /// Stops at the first behaviour whose hash matches the name; because of the as cast, a match of
    /// another type yields null instead of continuing the search, and null is also returned before
    /// InitStateMachine has run.
    /// </summary>
    public T FindStateMachine<T>(string hashName) where T : PlayerStateMachineBase
    {
        if (stateMachine != null)
        {
            for (int i = 0; i < stateMachine.Length; ++i)
            {
                var playerStateMachine = stateMachine[i];

                if (playerStateMachine.IsEqualHash(hashName) == true)
                {
                    return playerStateMachine as T;
                }
            }
        }
        return null;
    }

    public void ApplySpecialMotion()
    {
        // The name comes from card data or a pitching-arm default; when no controller is cached
        // for it, the method returns before any clip is swapped or the animator rebound.
        string specialMotion = GetSpecialMotionName();
        var runtimemotion = Match.Instance.gameMgr.resourceCacheMgr.FindSpecialMotion(specialMotion);
        if (null == runtimemotion) return;
        string originalSpecialMotion = string.Empty;

        // Takes the second underscore-separated token of the first clip where it parses as an
        // integer, so a clip named "x_12_wait" gives "12"; with no such clip the value stays
        // empty.
        var clips = animoverrideCtrl.animationClips;
        foreach (var clip in clips)
        {
            string[] motionSplitBuf = clip.name.Split('_');
            int dummy=-1;
            if (motionSplitBuf.Length >= 2 && motionSplitBuf[1] != null && int.TryParse(motionSplitBuf[1],out dummy))
            {
                originalSpecialMotion = motionSplitBuf[1];
                break;
            }
        }
        if (player.isBatter)
        {
            ReplaceBatterMotion(runtimemotion, originalSpecialMotion);
        }
        if (player.isPitcher)
        {
            ReplacePitcherMotion(runtimemotion, originalSpecialMotion, specialMotion);
        }
        // Rebind runs after the swaps so the Animator re-initializes against the changed clips.
        animator.Rebind();
    }

    /// <summary>
    /// Same flow as the parameterless overload, but uses a controller supplied by the caller, and
    /// its name serves as the pitch point table key.
    /// </summary>
    public void ApplySpecialMotion(RuntimeAnimatorController motion)
    {
        string originalSpecialMotion = string.Empty;

        var clips = animoverrideCtrl.animationClips;
        foreach (var clip in clips)
        {
            string[] motionSplitBuf = clip.name.Split('_');
            int dummy = -1;
            if (motionSplitBuf.Length >= 2 && motionSplitBuf[1] != null && int.TryParse(motionSplitBuf[1], out dummy))
            {
                originalSpecialMotion = motionSplitBuf[1];
                break;
            }
        }
        if (player.isBatter)
        {
            ReplaceBatterMotion(motion, originalSpecialMotion);
        }
        if (player.isPitcher)
        {
            ReplacePitcherMotion(motion, originalSpecialMotion, motion.name);
        }
        animator.Rebind();
    }

    /// <summary>
    /// Returns empty when the card has no parts data; a role mismatch, such as a batter whose name
    /// contains "P" or a non-batter whose name contains "B", falls back to the default motion.
    /// </summary>
    string GetSpecialMotionName()
    {
        PlayerPartsData enhanceData = PlayerPartsTBL.GetData(player.cardTID);
        if (enhanceData != null)
        {

            string specailMotion = enhanceData.specialMotion;
            if (player.isBatter && specailMotion.Contains("P")
                || (player.isBatter == false && specailMotion.Contains("B")))
            { // 강화 카드의 Special 모션이 타자용(Batter_Right_ 어쩌고)인데 해당 선수가 투수일 경우처럼, 역할과 맞지 않는 모션이면 사용하지 않는다.
                specailMotion = string.Empty;
            }
            if (specailMotion.Equals(string.Empty))
            {
                // The batter default is always empty, so only non-batters ever receive a default
                // motion here.
                return player.isBatter == false ? DefaultPitcherMotion(player.playerBase) : DefaultBatterMotion(player.playerBase);
            }
            return specailMotion;
            
        }return string.Empty;
    }
    /// <summary>
    /// Only the first source clip whose name contains either fragment is used, and the second
    /// fragment is ignored when empty; the result is that of MatchUtility.ReplaceAnimationClip, or
    /// false when nothing matches.
    /// </summary>
    bool ReplaceSpecialMotion(string clipName, string clipName2, AnimationClip[] animationClips, string coveredEmptymotion = "")
    {
        for (int index = 0; index < animationClips.Length; ++index)
        {
            var clip = animationClips[index];
            if (clip.name.Contains(clipName) || (!clipName2.Equals(string.Empty) && clip.name.Contains(clipName2)))
            {
                return Match.MatchUtility.ReplaceAnimationClip(player, animator, coveredEmptymotion, clip);
            }
        }
        return false;
    }
    string DefaultBatterMotion(PlayerBase playerBase)
    {
        string result = string.Empty;
        return result;
    }
    /// <summary>
    /// Maps each of the six pitching arm and slot values to its configured default motion; any
    /// other value yields empty.
    /// </summary>
    string DefaultPitcherMotion(PlayerBase playerBase)
    {
        string result = string.Empty;
        switch (playerBase.pitcherHand)
        {
            case PlayerPitcherHand.L_Side: result = ResourcePathConfig.P_DefaultMotion_Side_L; break;
            case PlayerPitcherHand.L_Under: result = ResourcePathConfig.P_DefaultMotion_Under_L; break;
            case PlayerPitcherHand.R_Side: result = ResourcePathConfig.P_DefaultMotion_Side_R; break;
            case PlayerPitcherHand.R_Under: result = ResourcePathConfig.P_DefaultMotion_Under_R; break;
            case PlayerPitcherHand.L_Over: result = ResourcePathConfig.P_DefaultMotion_Over_L; break;
            case PlayerPitcherHand.R_Over: result = ResourcePathConfig.P_DefaultMotion_Over_R; break;
            default: break;
        }
        return result;
    }

    /// <summary>
    /// Each fragment is tried as a substring, so "wait" also matches a clip named with "wait_1";
    /// handedness selects the Right or Left target names.
    /// </summary>
    void ReplaceBatterMotion(RuntimeAnimatorController runtimeAniCtrl, string replaceMotion)
    {
        ReplaceSpecialMotion(@"wait", string.Empty, runtimeAniCtrl.animationClips, !player.isLeftHand ? "Batter_Right_Batting_Wait" : "Batter_Left_Batting_Wait");
        ReplaceSpecialMotion(@"ready", string.Empty,runtimeAniCtrl.animationClips, !player.isLeftHand ? "Batter_Right_Batting_Ready" : "Batter_Left_Batting_Ready");
        ReplaceSpecialMotion(@"hit", string.Empty, runtimeAniCtrl.animationClips, !player.isLeftHand ? "Batter_Right_BattingZone5_Hit" : "Batter_Left_BattingZone5_Hit");
    }
    void ReplacePitcherMotion(RuntimeAnimatorController runtimeAniCtrl, string replaceMotion, string motionname)
    {
        #region Bench Pitcher Motion Start Position
        {
            MotionPitchPointData data = MotionPitchPointTBL.GetData(motionname);
            if (data != null)
            {
                pitchPointWindup = data.point1;
                pitchPointSetPosition = data.point2;
            }
        }
        #endregion
        // Index becomes 1 when any clip contains throw_1; each clip containing throw_2 then flips
        // it, so one throw_1 and one throw_2 clip give 0, only throw_2 gives 2, and neither gives
        // 0.
        int index = 0;
        foreach (var clip in runtimeAniCtrl.animationClips)
        {
            if (clip.name.Contains(@"throw_1"))
            {
                index = 1;
            }
        }
        foreach (var clip in runtimeAniCtrl.animationClips)
        {
            if (clip.name.Contains(@"throw_2"))
            {
                index = index != 1 ? 2 : 0;
            }
        }
        switch (index)
        {
            case 0:// 그대로 교체 하면 됨
                ReplaceSpecialMotion(@"throw_1", @"SetPosition_Throw", runtimeAniCtrl.animationClips, "Pitcher_Right_Overhand_SetPosition_Throw");
                ReplaceSpecialMotion(@"throw_2", @"WindUpPosition_Throw", runtimeAniCtrl.animationClips, "Pitcher_Right_Overhand_WindUpPosition_Throw");
                ReplaceSpecialMotion(@"wait_1", @"SetPosition_Wait", runtimeAniCtrl.animationClips, "Pitcher_Right_Overhand_SetPosition_Wait");
                ReplaceSpecialMotion(@"wait_2", @"WindUpPosition_Wait", runtimeAniCtrl.animationClips, "Pitcher_Right_Overhand_WindUpPosition_Wait");
                break;
            // Only set-position clips exist, so they fill both the set-position and wind-up
            // targets.
            case 1:// exception_1 -> exception_2
                ReplaceSpecialMotion(@"throw_1", @"SetPosition_Throw", runtimeAniCtrl.animationClips, "Pitcher_Right_Overhand_SetPosition_Throw");
                ReplaceSpecialMotion(@"throw_1", @"SetPosition_Throw", runtimeAniCtrl.animationClips, "Pitcher_Right_Overhand_WindUpPosition_Throw");
                ReplaceSpecialMotion(@"wait_1", @"SetPosition_Wait", runtimeAniCtrl.animationClips, "Pitcher_Right_Overhand_SetPosition_Wait");
                ReplaceSpecialMotion(@"wait_1", @"SetPosition_Wait", runtimeAniCtrl.animationClips, "Pitcher_Right_Overhand_WindUpPosition_Wait");
                break;
            // Only wind-up clips exist, so they fill both the set-position and wind-up targets.
            case 2:// exception_2 -> exception_1
                ReplaceSpecialMotion(@"throw_2", @"WindUpPosition_Throw", runtimeAniCtrl.animationClips, "Pitcher_Right_Overhand_SetPosition_Throw");
                ReplaceSpecialMotion(@"throw_2", @"WindUpPosition_Throw", runtimeAniCtrl.animationClips, "Pitcher_Right_Overhand_WindUpPosition_Throw");
                ReplaceSpecialMotion(@"wait_2", @"WindUpPosition_Wait", runtimeAniCtrl.animationClips, "Pitcher_Right_Overhand_SetPosition_Wait");
                ReplaceSpecialMotion(@"wait_2", @"WindUpPosition_Wait", runtimeAniCtrl.animationClips, "Pitcher_Right_Overhand_WindUpPosition_Wait");

                break;
        }
        // Runs for every index; the targets are always the right-handed overhand clip names,
        // whatever the pitching arm.
        ReplaceSpecialMotion(@"throw_end", "ThrowEnd", runtimeAniCtrl.animationClips, "Pitcher_Right_Overhand_ThrowEnd");
    }
}
#region Enum
/// <summary>
/// Integer form of a bool for the SetBool overload that takes an int, where only 1 means true.
/// </summary>
public enum E_BOOL
{
    FALSE = 0,
    TRUE = 1
}
#endregion
