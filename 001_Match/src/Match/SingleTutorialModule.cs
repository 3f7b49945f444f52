using UnityEngine;
using MATH = ActionMath;
using MATCH = Match.MatchUtility;

namespace Match
{
	public class SingleTutorialModule : SinglePlayModule
	{
		public SingleTutorialModule() { }

		/// <summary>
		/// Initialize the specified module with gamemanager.
		/// </summary>
		/// <param name="gm">Gm.</param>
		public override bool Initialize(GameManager gm)
		{
			base.Initialize(gm);

			return	true;
		}
		public override void Destroy()
		{
			base.Destroy();
		}
        
		/// <summary>
		/// 현재 모듈에 대한 타입
		/// </summary>
		override public PlayModuleType GetModuleType() { return PlayModuleType.SingleTutorial; }

		/// <summary>
		/// Raises the enter event.
		/// </summary>
		/// <param name="state">State.</param>
		public override void OnEnter(GameStateType state)
		{
			base.OnEnter(state);
		}

		/// <summary>
		/// Raises the update event.
		/// </summary>
		/// <param name="state">State.</param>
		public override void OnUpdate(GameStateType state)
		{
			base.OnUpdate(state);
		}

		/// <summary>
		/// Raises the exit event.
		/// </summary>
		/// <param name="state">State.</param>
		public override void OnExit(GameStateType state)
		{
			base.OnExit(state);
		}

		protected override void OnEnterMatchInfo()
		{
			// 수비 선수 생성 (경기 정보 연출 없이 바로 타석으로)
			playerMgr.CreatePitcher();
			playerMgr.CreateDefender();
			dCoreManager.SetupDefensePlayer();

			Module.gameMgr.SetGameState(GameStateType.BatterAdmission);
		}

		protected override void OnExitGameEnd()
		{
			base.OnExitGameEnd();
		}
	}
}
