/*
 * Schedules a defender's movement by building a linear, accelerating or curved move object, wiring
 * it to this component's delegates, and starting a coroutine that waits until the move's start
 * time. When the wait ends the move becomes CurMove and the component is enabled, unless Reset has
 * set bHardReset in the meantime. A window whose end time precedes its start time is ignored. A
 * new SetMove does not cancel earlier pending coroutines, so whichever finishes its wait last ends
 * up as the current move.
 */
using UnityEngine;
using System.Collections;
using Match;

public class DefenseMoveController : MonoBehaviour {

	private DefenseMove CurMove;
	public SetPosDelegate SetPos;
	public LookAtDelegate LookAt;
	public GetFrontDelegate GetFront;
	private bool bHardReset;

	public static GameManager gameMgr { private get; set; }

	void Init()
	{
		
	}

	
	//---------------------------------------------------------------------------------
	/// <summary>
	///  셋트 돌아가는 중 멈춤.
	/// </summary>
	//---------------------------------------------------------------------------------
	public void Reset()
	{
		CurMove = null;
		StopAllCoroutines();
		enabled = false;
		// Reset stops pending coroutines and marks a hard reset, so no move is installed until a
		// later SetMove clears the flag.
		bHardReset = true;
	}


	public void SetMove(float curTime, float StartTime, float EndTime, Vector3 startPos, Vector3 endPos)
	{
		if( EndTime < StartTime )
		{
			return;
		}
	
		bHardReset = false;

		DefenseMove move = new DefenseMove();
		move.SetPos = SetPos;
		move.Setup(StartTime, EndTime, startPos, endPos);
		// The wait is StartTime minus curTime; e.g. StartTime 3.2 at curTime 3.0 waits 0.2 s, and
		// a start already passed installs the move during this call.
		StartCoroutine(MoveFunction(move, StartTime - curTime));
	}

	public void SetMove(float curTime, float Speed, float StartTime, float EndTime, Vector3 startPos, Vector3 endPos, float AccelTime )
	{
		if( EndTime < StartTime )
		{
			return;
		}

		bHardReset = false;

		DefenseMoveAccel move = new DefenseMoveAccel();
		move.SetPos = SetPos;
		move.Setup(Speed, StartTime, EndTime, startPos, endPos, AccelTime);
		StartCoroutine(MoveFunction(move, StartTime - curTime));
	}

  public void SetMoveCurve(float curTime, float StartTime, float EndTime, Vector3 startPos, Vector3 endPos)
  {
    if (EndTime < StartTime)
    {
      return;
    }

    bHardReset = false;

    DefenseMoveCurve move = new DefenseMoveCurve();
    move.SetPos = SetPos;
    move.LookAt = LookAt;
    move.GetFront = GetFront;
    // LookAt and GetFront are assigned before Setup because curve setup calls GetFront to bend the
    // path.
    move.Setup(StartTime, EndTime, startPos, endPos);
    StartCoroutine(MoveFunction(move, StartTime - curTime));
  }

	IEnumerator MoveFunction( DefenseMove move, float delayTime )
	{
		//--- 착지까지 걸리는 시간 만큼 대기한다.
		if( delayTime > 0 )
		{
			yield return new WaitForSeconds(delayTime);
		}	

		if( bHardReset == false )
		{
			CurMove = null;
			enabled = true;
			CurMove = move;
		}

    move = null;
	}

	// Update is called once per frame
	void Update () {

	}
}
