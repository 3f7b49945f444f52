using System.Collections.Generic;
using UnityEngine;

namespace Match
{
	/// <summary>
	/// 그라운드에 나와 있는 선수들을 역할(E_PLAYER_POSITION)로 묶어 두는 매니저.
	/// 수비 팀의 투수/야수, 공격 팀의 타자/주자를 역할에 앉히고, 역할로 찾아 주고,
	/// 스윙/번트/몸에 맞는 공/파울 판정과 상황 모션을 그 선수들에게 전한다.
	/// </summary>
	public class PlayerManager
	{
		private GameManager gameMgr;
		private Dictionary<E_PLAYER_POSITION, Player> dicPlayer = new Dictionary<E_PLAYER_POSITION, Player>();

		public bool isSimulator { get; private set; }				//!< 화면 없이 도는 경기
		public bool isPreCalculated { get; private set; }			//!< 이번 타구의 수비 예측을 했다
		public AIPlayerFunction aiPlayerFunc { get; private set; }	//!< AI 계산

		public Player batter { get { return gameMgr.attackTeam.curBatter; } }		//!< the batter up (also before he comes to the plate)
		public Player pitcher { get { return gameMgr.defenseTeam.pitcher; } }
		//!< 스윙한 공이 배트에 닿는 투구 비율 (스윙 때 비율 + 스윙 모션 시간)
		private float contactRatio { get { return gameMgr.gameInfo.hitRatio + Singleton<GameGlobal>.Inst.hitMotionTime / gameMgr.gameInfo.ballSpeed; } }

		public PlayerManager(GameManager gameMgr)
		{
			this.gameMgr = gameMgr;
			aiPlayerFunc = new AIPlayerFunction(gameMgr);
		}

		public void Initialize(bool simulator)
		{
			isSimulator = simulator;
			dicPlayer.Clear();
		}

		public void Destoy()
		{
			dicPlayer.Clear();
		}

		public void Update()
		{
			foreach (Player player in dicPlayer.Values)
				player.Update();
			CheckHitContact();
		}

		#region Role

		public Player GetPlayer(E_PLAYER_POSITION role)
		{
			Player player;
			return dicPlayer.TryGetValue(role, out player) ? player : null;
		}

		//!< 수비 팀 투수를 투수 자리에
		public void CreatePitcher()
		{
			Create(E_PLAYER_POSITION.ePP_P, gameMgr.defenseTeam.pitcher);
		}

		//!< 수비 팀 야수(포수 ~ 우익수)를 각 자리에: E_PLAYER_POSITION 과 PlayerPosition 의 C ~ RF 값이 같다
		public void CreateDefender()
		{
			for (E_PLAYER_POSITION role = E_PLAYER_POSITION.ePP_C; role <= E_PLAYER_POSITION.ePP_RF; ++role)
			{
				Player player;
				gameMgr.defenseTeam.defender.TryGetValue((PlayerPosition)(int)role, out player);
				Create(role, player);
			}
		}

		//!< 공격 팀 현재 타자를 타석에
		public void CreateBatter()
		{
			Create(E_PLAYER_POSITION.ePP_BATTER, gameMgr.attackTeam.curBatter);
		}

		//!< 공격 팀 선수(cardTID)를 주자 자리에 (0 이하 : 비움)
		public void CreateRunner(E_PLAYER_POSITION role, int cardTID)
		{
			Create(role, 0 < cardTID ? gameMgr.attackTeam.FindBatter(cardTID) : null);
		}

		//!< 선수를 역할의 기본 위치로
		public void ResetPosition(Player player)
		{
			if (null == player || null == player.model)
				return;
			player.model.SetPosition(MatchUtility.GetDefaultPosition(player.playerRole, player.isLeftHand), true);
		}

		//!< 이닝이 바뀌면 역할을 비운다 (공수 교대 후 Create* 로 다시 앉힌다); 주자는 남는다: 경기의 공수 교대는 ClearRunner 로 비우고,
		//   하이라이트는 시뮬레이션이 맞춘 주자를 공수 교대 뒤에 그대로 쓴다 (SingleHighlightModule.OnExitChangeInning)
		public void SetInning()
		{
			foreach (E_PLAYER_POSITION role in new List<E_PLAYER_POSITION>(dicPlayer.Keys))
			{
				if (!GameUtil.IsRunner(role))
					dicPlayer.Remove(role);
			}
			isPreCalculated = false;
		}

		//-- Desc : the player takes the role: his model (made once from the common player model, used again in each role) gets the
		//          role's animator, fielding AI or runner AI through Player.Initialize; a simulated match has no models
		private void Create(E_PLAYER_POSITION role, Player player)
		{
			SetRole(role, player);
			if (null == player)
				return;

			bool left = IsLeftHand(player, role);
			if (isSimulator)
			{
				player.Initialize_Simulator(role, left);
				return;
			}

			GameObject go = (null != player.model && null != player.model.gameObject) ? player.model.gameObject
				: Object.Instantiate(gameMgr.resourceCacheMgr.FindSrcModel(res_model.player)) as GameObject;
			player.Initialize(go, role, left, player.uniformTID);
			player.SetActive(true);
			ResetPosition(player);
		}

		//-- Desc : the pitcher and fielders by their throwing hand; the batter by his batting side, a switch hitter on the side away from the pitcher's arm
		private bool IsLeftHand(Player player, E_PLAYER_POSITION role)
		{
			if (role == E_PLAYER_POSITION.ePP_P)
				return MatchUtility.IsLeftPitch(player.playerBase.pitcherHand);
			if (GameUtil.IsDefenser(role))
				return MatchUtility.IsLeftHand(true, player.playerBase.batterHand);
			PlayerHand hand = player.playerBase.batterHand;
			if (hand == PlayerHand.RTBH || hand == PlayerHand.LTBH)
				return null != pitcher && !pitcher.isLeftHand;
			return MatchUtility.IsLeftHand(false, hand);
		}

		private void SetRole(E_PLAYER_POSITION role, Player player)
		{
			// 주자가 다음 베이스로 가면 앞 자리에서 빠진다
			List<E_PLAYER_POSITION> keys = new List<E_PLAYER_POSITION>(dicPlayer.Keys);
			foreach (E_PLAYER_POSITION key in keys)
			{
				if (null != player && key != role && dicPlayer[key] == player && GameUtil.IsRunner(key) && GameUtil.IsRunner(role))
					dicPlayer.Remove(key);
			}

			if (null == player)
			{
				dicPlayer.Remove(role);
				return;
			}
			player.playerRole = role;
			dicPlayer[role] = player;
		}

		#endregion

		#region Situation

		//!< 공격 선수의 상황 모션
		public void SetAtkSituation(E_PLAYER_POSITION role, int situationType, int detailType, bool bTrigger = true)
		{
			Player player = GetPlayer(role);
			if (null == player || null == player.animator)
				return;
			player.animator.parameter.SetInt(E_PARAMETER_DEFENDER.SituationType.ToString(), situationType);
			player.animator.parameter.SetInt(E_PARAMETER_DEFENDER.SituationDetailType.ToString(), detailType);
			if (bTrigger && 0 != situationType)
				player.animator.parameter.SetTrigger(E_DEF_ANIMATOR_TRIGGER.tSituationNor.ToString(), false, Parameter.Type_Offence);
		}

		//!< 수비 선수의 상황 모션 (투수 / 포수 / 야수 트리거)
		public void SetDefSituation(E_PLAYER_POSITION role, int situationType, int detailType)
		{
			Player player = GetPlayer(role);
			if (null == player || null == player.animator)
				return;
			player.animator.parameter.SetInt(E_PARAMETER_DEFENDER.SituationType.ToString(), situationType);
			player.animator.parameter.SetInt(E_PARAMETER_DEFENDER.SituationDetailType.ToString(), detailType);
			E_PARAMETER_DEFENDER trigger = role == E_PLAYER_POSITION.ePP_P ? E_PARAMETER_DEFENDER.tSituationP
				: role == E_PLAYER_POSITION.ePP_C ? E_PARAMETER_DEFENDER.tSituationC : E_PARAMETER_DEFENDER.tSituationD;
			player.animator.parameter.SetTrigger(trigger.ToString());
		}

		#endregion

		#region Judgement

		//!< 스윙: 히트 표시 위치가 공의 위치를 덮으면 맞추고, 맞는 지점과 배트 중심의 차이, 타이밍으로 타구를 정한다
		public void OnSwing(Vector2 hitIndicatorPos)
		{
			GameInfo gameInfo = gameMgr.gameInfo;
			gameInfo.isSwing = true;
			isPreCalculated = false;
			// 하이라이트가 정한 타구 (gameForce): 헛스윙이면 못 맞추고, 강제 타구면 맞추고 그 각도와 힘으로 친다
			GameForceSystem.HitForce force = gameMgr.gameForce.isActive ? gameMgr.gameForce.hitForce : null;
			bool forceHit = null != force && force.isForceHit && !force.isHitMiss;
			// 공이 지나간 뒤에 배트가 돌아오는 늦은 스윙(투구 끝 뒤의 접점)은 맞추지 못한다
			bool inTime = contactRatio <= 1f;
			gameInfo.isHit = !gameInfo.isHitByPitch && (null == force || !force.isHitMiss) && inTime
				&& (forceHit || aiPlayerFunc.CheckBoxInside(gameInfo.pitchPos, hitIndicatorPos) && !aiPlayerFunc.CalcAIContactMiss());
			if (gameInfo.isHit)
				CalcHitBall(hitIndicatorPos);
			if (gameInfo.isHit && forceHit && 0f < force.hitForce)
			{
				gameInfo.hitPos = force.hitPosition;
				gameInfo.LHValue = force.LHValue;
				gameInfo.LRValue = force.LRValue;
				gameInfo.hitForce = force.hitForce;
				gameInfo.sliceAngle = 0f;
				gameInfo.hitSlice = false;
			}
		}

		//!< 타구: 공이 배트에 닿는 지점(스윙 모션 시간 뒤의 투구 위치)과 그때의 타이밍(-1 당김 ~ 1 밀어침),
		//   공에서 배트 중심이 벗어난 정도(존 반폭 비율: 옆은 공 쪽, 높이는 배트 쪽 기준)로 각도와 힘, 슬라이스를 구한다
		private void CalcHitBall(Vector2 hitIndicatorPos)
		{
			GameInfo gameInfo = gameMgr.gameInfo;
			Player curBatter = batter;
			if (null != gameMgr.ballMgr && null != gameMgr.ballMgr.splineBall)
				gameInfo.hitPos = gameMgr.ballMgr.splineBall.FindPosition(contactRatio);

			float hitTiming = Mathf.Clamp(gameInfo.hitPos.z, DefaultCommonTBL.GetData(DefaultCommonData.Distance_Pull_Foul_Max), DefaultCommonTBL.GetData(DefaultCommonData.Distance_Push_Foul_Max));
			float ratioX = Mathf.Clamp((gameInfo.pitchPos.x - hitIndicatorPos.x) / (DefaultBatterTBL.GetData(DefaultBatterData.RandZoneWidth) * 0.5f), -1f, 1f);
			float ratioY = Mathf.Clamp((hitIndicatorPos.y - gameInfo.pitchPos.y) / (DefaultBatterTBL.GetData(DefaultBatterData.RandZoneHeight) * 0.5f), -1f, 1f);
			float batControl = curBatter.playerAttribute.GetStat(PlayerDetailStat.B_BatControl);

			gameInfo.LHValue = aiPlayerFunc.CalcContactZoneOutLHHitAngle(batControl, gameInfo.hitPos, ratioY);
			gameInfo.LRValue = aiPlayerFunc.CalcContactZoneOutLRHitAngle(batControl, hitTiming, ratioX, curBatter.isLeftHand);
			gameInfo.hitForce = aiPlayerFunc.CalcHitForce(gameInfo.pitchTID, aiPlayerFunc.CalcBallPower(gameInfo.pitchTID), hitTiming, ratioX, ratioY)
				* aiPlayerFunc.HitPowerProbByLHValue(gameInfo.LHValue);

			gameInfo.sliceAngle = PhysicsUtil.CalculateHitBallSliceValue(gameInfo.LHValue, gameInfo.LRValue, gameInfo.hitForce, curBatter.isLeftHand);
			gameInfo.slicePoint = PhysicsUtil.CalculateHitBallSliceTimeRate(gameInfo.hitForce);
			gameInfo.hitSlice = 0f != gameInfo.sliceAngle;
		}

		//!< 번트: 몸에 맞지 않았고 컨택 실패가 아니면 맞춘다
		public void OnBunt()
		{
			GameInfo gameInfo = gameMgr.gameInfo;
			gameInfo.isSwing = true;
			isPreCalculated = false;
			gameInfo.isHit = !gameInfo.isHitByPitch && !aiPlayerFunc.CalcAIContactMiss();
		}

		//!< 몸에 맞는 공: 스트라이크 존 바깥, 타자 쪽으로 존 폭만큼 더 들어온 공
		public bool CheckHitByPitch()
		{
			Player curBatter = batter;
			if (null == curBatter)
				return false;
			Rect zone = MatchUtility.strikeZoneSize;
			float x = gameMgr.gameInfo.pitchPos.x;
			// 우타자는 포수 시점에서 존의 왼쪽(-x)에 선다
			return curBatter.isLeftHand ? zone.xMax + zone.width < x : x < zone.xMin - zone.width;
		}

		//!< 파울 판정 (bounceIndex : 바운드 순번, -1 : 첫 낙구): 그 낙구 지점이 홈에서 45도 파울 라인 밖이다
		public bool CheckFoulBall(int bounceIndex)
		{
			if (null == gameMgr.ballMgr)
				return gameMgr.gameInfo.isFoul;
			Vector3 pos = gameMgr.ballMgr.ballPhysics.GetImpactPosition(bounceIndex < 0 ? 0 : bounceIndex);
			return pos.z < Mathf.Abs(pos.x);
		}

		//!< 타구가 나기 전에 수비 예측을 한 번 한다: 타구 궤적을 만들어 파울, 홈런, 인정 2루타를 가리고
		//   수비가 잡을 선수와 방식을 정한다 (뜬공으로 잡히면 플라이)
		public void Pre_Calculate_Defense(bool bForce)
		{
			if (isPreCalculated && !bForce)
				return;
			isPreCalculated = true;

			GameInfo gameInfo = gameMgr.gameInfo;
			if (!gameInfo.isHit || null == gameMgr.ballMgr)
				return;

			BallManager ballMgr = gameMgr.ballMgr;
			ballMgr.MakeHitBall(gameInfo.hitPos, gameInfo.LHValue, gameInfo.LRValue, gameInfo.hitForce, gameInfo.hitSlice, gameInfo.sliceAngle, gameInfo.slicePoint);

			Vector3 impact = ballMgr.ballPhysics.GetImpactPosition(0);
			impact.y = 0f;
			gameInfo.impactDistance = impact.magnitude;
			gameInfo.isFoul = CheckFoulBall(-1);

			int fenceIndex;
			if (gameInfo.isFoul)
				gameInfo.hitResult = HitResult.Foul;
			else if (ballMgr.ballPhysics.IsOverFence(out fenceIndex))
				gameInfo.hitResult = fenceIndex == 0 ? HitResult.Homerun : HitResult.GroundDouble;
			else
				gameInfo.hitResult = HitResult.GroundBall;

			gameMgr.defenseCoreMgr.OnHit();
			DHitCatchManager hitCatch = gameMgr.defenseCoreMgr.HIT_CATCH_MANAGER;
			if (gameInfo.hitResult == HitResult.GroundBall && hitCatch.SetupDone && null != hitCatch.CatchPlayer && hitCatch.GetCatchInfo().IsFly)
				gameInfo.hitResult = HitResult.FlyOut;
		}

		//!< 스윙한 공이 배트에 닿는 때 (투구 비율이 스윙 때 비율 + 스윙 모션 시간에 이르면)
		private void CheckHitContact()
		{
			GameInfo gameInfo = gameMgr.gameInfo;
			if (!gameInfo.isHit || gameMgr.GetGameState() != GameStateType.Throw || null == gameMgr.ballMgr)
				return;
			if (gameMgr.ballMgr.pitchRatio >= contactRatio)
				gameMgr.OnAnimatorEvent(AnimatorEventType.Hit, batter);
		}

		//!< 수비가 끝나고 주자들이 베이스에 닿아 공수 교대를 해도 되는지
		public bool IsEnableTurnEnd()
		{
			return (null == gameMgr.defenseCoreMgr || gameMgr.defenseCoreMgr.IsEnableTurnEnd()) && gameMgr.runnerAIMgr.gameState.IsTurnEnd();
		}

		#endregion
	}
}
