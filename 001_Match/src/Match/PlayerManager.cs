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

		public Player batter { get { return GetPlayer(E_PLAYER_POSITION.ePP_BATTER); } }
		public Player pitcher { get { return GetPlayer(E_PLAYER_POSITION.ePP_P); } }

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
			SetRole(E_PLAYER_POSITION.ePP_P, gameMgr.defenseTeam.pitcher);
		}

		//!< 수비 팀 야수(포수 ~ 우익수)를 각 자리에: E_PLAYER_POSITION 과 PlayerPosition 의 C ~ RF 값이 같다
		public void CreateDefender()
		{
			for (E_PLAYER_POSITION role = E_PLAYER_POSITION.ePP_C; role <= E_PLAYER_POSITION.ePP_RF; ++role)
			{
				Player player;
				gameMgr.defenseTeam.defender.TryGetValue((PlayerPosition)(int)role, out player);
				SetRole(role, player);
			}
		}

		//!< 공격 팀 현재 타자를 타석에
		public void CreateBatter()
		{
			SetRole(E_PLAYER_POSITION.ePP_BATTER, gameMgr.attackTeam.curBatter);
		}

		//!< 공격 팀 선수(cardTID)를 주자 자리에 (0 이하 : 비움)
		public void CreateRunner(E_PLAYER_POSITION role, int cardTID)
		{
			SetRole(role, 0 < cardTID ? gameMgr.attackTeam.FindBatter(cardTID) : null);
		}

		//!< 선수를 역할의 기본 위치로
		public void ResetPosition(Player player)
		{
			if (null == player || null == player.model)
				return;
			player.model.SetPosition(MatchUtility.GetDefaultPosition(player.playerRole, player.isLeftHand), true);
		}

		//!< 이닝이 바뀌면 역할을 비운다 (공수 교대 후 Create* 로 다시 앉힌다)
		public void SetInning()
		{
			dicPlayer.Clear();
			isPreCalculated = false;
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

		//!< 스윙: 히트 표시 위치가 공의 위치를 덮으면 맞춘다
		public void OnSwing(Vector2 hitIndicatorPos)
		{
			GameInfo gameInfo = gameMgr.gameInfo;
			gameInfo.isSwing = true;
			isPreCalculated = false;
			gameInfo.isHit = !gameInfo.isHitByPitch && aiPlayerFunc.CheckBoxInside(gameInfo.pitchPos, hitIndicatorPos) && !aiPlayerFunc.CalcAIContactMiss();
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

		//!< 파울 판정 (bounceIndex : 바운드 순번, -1 : 첫 낙구)
		public bool CheckFoulBall(int bounceIndex)
		{
			return gameMgr.gameInfo.isFoul;
		}

		//!< 타구가 나기 전에 수비 예측을 한 번 한다
		public void Pre_Calculate_Defense(bool bForce)
		{
			if (isPreCalculated && !bForce)
				return;
			isPreCalculated = true;
		}

		//!< 수비가 끝나 공수 교대를 해도 되는지
		public bool IsEnableTurnEnd()
		{
			return null == gameMgr.defenseCoreMgr || gameMgr.defenseCoreMgr.IsEnableTurnEnd();
		}

		#endregion
	}
}
