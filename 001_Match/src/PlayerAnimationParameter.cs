/*
 * Wraps an Animator's parameter access by name. Every setter and trigger reset is skipped while
 * the Animator is not active and enabled, but the getters and the cross-fade call it directly.
 * Triggers can be set after first clearing a defence or offence trigger group.
 */
using UnityEngine;

public class PlayerAnimationParameter
{
    Animator animator = null;

    public PlayerAnimationParameter(Animator _animator)
        : base()
    {
        animator = _animator;
    }

    public int GetInt(string szParameter)
    {
        return animator.GetInteger(szParameter);
    }

    public float GetFloat(string szParameter)
    {
        return animator.GetFloat(szParameter);
    }

    public bool GetBool(string szParameter)
    {
        return animator.GetBool(szParameter);
    }

    /// <summary>
    /// Only 1 sets true; the default of -1, 0 and any other value set false.
    /// </summary>
    public void SetBool(string szParameter, int nValue = -1)
    {
        if (animator.isActiveAndEnabled)
            animator.SetBool(szParameter, nValue == 1 ? true : false);
    }

    public void SetBool(string szParameter, bool bValue)
    {
        if (animator.isActiveAndEnabled)
            animator.SetBool(szParameter, bValue);
    }

    public void SetFloat(string szParameter, float fValue = -1)
    {
        if (animator.isActiveAndEnabled)
            animator.SetFloat(szParameter, fValue);
    }

    public void SetInt(string szParameter, int nValue = -1)
    {
        if (animator.isActiveAndEnabled)
            animator.SetInteger(szParameter, nValue);

    }

    /// <summary>
    /// The chosen group is cleared before the new trigger is set, so the new trigger survives; an
    /// unknown type clears nothing.
    /// </summary>
    public void SetTrigger(string szParameter, bool ResetOtherTrigger = false, int nType = Parameter.Type_Defence)
    {
        if (ResetOtherTrigger)
        {
            switch (nType)
            {
                case Parameter.Type_Defence:
                    DefenderResetAllTRIGGER();
                    break;
                case Parameter.Type_Offence:
                    ResetTrigger_Offence();
                    break;
                default:
                    break;
            }
        }
        if (animator.isActiveAndEnabled)
            animator.SetTrigger(szParameter);
    }

    public void ResetTrigger(string szParameter)
    {
        if (animator.isActiveAndEnabled)
            animator.ResetTrigger(szParameter);
    }

    /// <summary>
    /// Clears only tSituationP and tSituationC, leaving other defence triggers set.
    /// </summary>
    public void DefenderResetAllTRIGGER()
    {
        ResetTrigger(E_DEF_ANIMATOR_TRIGGER.tSituationP.ToString());
        ResetTrigger(E_DEF_ANIMATOR_TRIGGER.tSituationC.ToString());
    }

    public void ResetTrigger_Offence()
    {
        ResetTrigger(atk_common.tEvent.ToString());
        ResetTrigger(atk_common.tCurrBatter.ToString());
        ResetTrigger(atk_common.tRun.ToString());
    }

    /// <summary>
    /// Passes straight through, even when the Animator is disabled.
    /// </summary>
    public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration, int layer, float fixedTimeOffset)
    {
        animator.CrossFadeInFixedTime(stateName, fixedTransitionDuration, layer, fixedTimeOffset);
    }

}
