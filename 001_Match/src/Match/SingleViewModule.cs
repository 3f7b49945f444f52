/*
 * A watch-only match built on the single-play flow. Both teams are set to AI after base
 * initialization, auto-play speeds replace the manual ones, and each pitch is picked at random
 * with no wait for input. On entering Ready2Hit, a chosen view camera is applied again.
 */
using UnityEngine;
using MATH = ActionMath;
using MATCH = Match.MatchUtility;

namespace Match
{
	public class SingleViewModule : SinglePlayModule
	{
		public SingleViewModule() { }

		/// <summary>
		/// Initialize the specified module with gamemanager.
		/// </summary>
		/// <param name="gm">Gm.</param>
		public override bool Initialize(GameManager gm)
		{
			base.Initialize(gm);

			// Replaces the per-team control types that the base Initialize has just set.
			Module.gameMgr.awayTeam.controlType = ControlType.AI;
			Module.gameMgr.homeTeam.controlType = ControlType.AI;

			if( 0 == Module.gameMgr.GetGameState() )
			{
				Module.gameMgr.SetGameState(GameStateType.MatchInfo);
			}

			gameCamera.SetLock(false);

			if (0 == (int)gameInfo.playStyle)
			{
				GameKeeper.OnSend_INGAME_PLAYTYPE(PlayType.View);
			}
			return	true;
		}
		public override void Destroy() { }

		/// <summary>
		/// 현재 모듈에 대한 타입
		/// </summary>
		override public PlayModuleType GetModuleType() { return PlayModuleType.SingleView; }

		/// <summary>
		/// 각 상태에서의 게임 속도를 리턴
		/// </summary>
		/// <returns>The time scale.</returns>
		protected override float CalcTimeScale(GameStateType state)
		{
			switch (state)
			{
			case GameStateType.Ready2Hit:
			case GameStateType.ThrowWait:	return	GameSpeedTBL.GetData(GameSpeedType.AutoPlay_Speed);
			case GameStateType.Throw:		return	GameSpeedTBL.GetData(GameSpeedType.AutoPlay_Throw_Speed);
			default:						return	GameSpeedTBL.GetData(GameSpeedType.AutoPlay_Defense_Speed);
			}
		}

		protected override void OnEnterReady2Hit()
		{
			base.OnEnterReady2Hit();

			// Max means no view camera has been chosen, so the camera set by the base is kept.
			if (gameCamera.curViewCamera != CameraType.Max)
			{
				gameCamera.ActiveViewCamera();
			}
		}

		protected override void OnUpdateReady2Hit()
		{
			// Replaces the base update, so its defense-control and pitchTID checks are skipped and
			// the state moves on right away.
			gameInfo.	pitchTID	= defenseTeam.pitcher.playerAttribute.GetRandomPitchTID();
			Module.gameMgr.OnSelectPitchType();
			Module.gameMgr.SetGameState( GameStateType.ThrowWait );
		}
	}
}
