/*
 * Fires animation triggers by name after an optional delay, running each wait as a coroutine on
 * this component so several can be pending at once; Reset cancels all of them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DefenseMotionController : MonoBehaviour {

	public MotionTriggerDelegate TriggerMotion;

	//---------------------------------------------------------------------------------
	/// <summary>
	///  초기화.
	/// </summary>
	//---------------------------------------------------------------------------------
	private void Init()
	{
	}

	//---------------------------------------------------------------------------------
	/// <summary>
	///  셋트 돌아가는 중 멈춤.
	/// </summary>
	//---------------------------------------------------------------------------------
	public void Reset()
	{
		// Stopping every coroutine drops each reserved trigger that has not fired yet.
		StopAllCoroutines();
	}

  //---------------------------------------------------------------------------------
  public void ReserveMotionTrigger(float delayTime, string TriggerName, Dictionary<string, int> parameterSet = null)
  //---------------------------------------------------------------------------------
  {
    StartCoroutine( MotionTriggerFunc(delayTime, TriggerName));
  }

  IEnumerator MotionTriggerFunc(float delayTime, string TriggerName)
  {
    //--- 착지까지 걸리는 시간 만큼 대기한다.
    if (delayTime > 0)
    {
      // A zero or negative delay skips the wait, so the trigger fires right inside the
      // ReserveMotionTrigger call.
      yield return new WaitForSeconds(delayTime);
    }
    // TriggerMotion is invoked without a null check, so it must be assigned before any delay runs
    // out.
    TriggerMotion(TriggerName);
  }

	// Update is called once per frame
	void Update () {

	}
}
