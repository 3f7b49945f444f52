/*
 * Fires an animator trigger once, after StartTime, first passing every entry in Parameter through
 * SetParameter. Update returns true only on the call that fires. Both delegates must be assigned
 * before that call.
 */
using UnityEngine;
using System.Collections.Generic;

public class DActAnimation : DAct 
{
    public AnimationTriggerDelegate SetTrigger;
    public AnimationParameterDelegate SetParameter;
    public float StartTime;
    public string Trigger;
    public bool IgnoreExistRotation;
    public bool followAnimationMove;
    public bool followAnimationRotatioin;
    public Dictionary<string, int> Parameter = new Dictionary<string, int>();

    public DActAnimation()
    {
        type = D_ACT_TYPE.Animation;
    }

    public bool Update(float fTime, bool LogTrigger)
    {
            // The Start flag keeps the trigger from firing twice; every call after the first
            // firing returns false.
            if(Start == false && fTime > StartTime)
            {
                foreach (var key in Parameter.Keys)
                {
                    int param;
                    if(Parameter.TryGetValue(key,out param))
                    {
                        SetParameter(key, param);
                    }
                }
                SetTrigger(Trigger);
                Start = true;
                return true;
            }
            return false;
        }
    }
