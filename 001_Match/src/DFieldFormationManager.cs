/*
 * Places the fielders who are not playing the ball: it keeps the current formation event, which fielder owns
 * (covers) each base, and turns each event into field-formation behaviours (cover a base, look at the ball, go
 * back to the defence position …) that DActManager.FieldFormationAct plays. In a network game the defending side
 * sends each behaviour, and the other side plays the received ones (RecieveFormationBehaviour).
 * Times are DCoreManager.CurTime values.
 */
using System.Collections.Generic;
using Match;
using UnityEngine;

public class DFieldFormationManager
{
	private DCoreManager coreManager;
	private FIELD_FORMATION_EVENT curEvent = FIELD_FORMATION_EVENT.None;	//!< last event
	private float curTime;													//!< core time of the last Update
	private BaseType runnerParameterBase = BaseType.None;					//!< base the last runner event concerns
	private DPlayer[] baseOwner = new DPlayer[(int)DEFENSE_ACTION_BASE.Max];	//!< fielder covering each base
	private Vector3[] formationPos = new Vector3[9];						//!< defence positions (P..RF) of the formation
	private bool hasFormation;
	private List<DFieldFormationBehaviour> behaviours = new List<DFieldFormationBehaviour>();	//!< behaviours given this play

	public DFieldFormationManager(DCoreManager core)
	{
		coreManager = core;
		Reset(false);
	}

	/// <summary>Clears the play; bAll also forgets the formation.</summary>
	public void Reset(bool bAll)
	{
		curEvent = FIELD_FORMATION_EVENT.None;
		curTime = 0f;
		runnerParameterBase = BaseType.None;
		for (int i = 0; i < baseOwner.Length; ++i)
			baseOwner[i] = null;
		behaviours.Clear();
		if (bAll)
			hasFormation = false;
	}

	public FIELD_FORMATION_EVENT GetCurEvent() { return curEvent; }

	public DPlayer GetBaseOwner(DEFENSE_ACTION_BASE nBase)
	{
		if (nBase < 0 || (int)nBase >= baseOwner.Length)
			return null;
		return baseOwner[(int)nBase];
	}

	public void SetRunnerParameterBase(BaseType targetBase)
	{
		runnerParameterBase = targetBase;
	}

	/// <summary>The core clock restarts from 0: times already given move with it.</summary>
	public void ReCalcCurTime(float fCurTime)
	{
		foreach (DFieldFormationBehaviour behav in behaviours)
		{
			behav.startTime -= fCurTime;
			if (behav.endTime != float.MaxValue)
				behav.endTime -= fCurTime;
		}
		curTime = 0f;
	}

	public void Update(float fCurTime)
	{
		curTime = fCurTime;
	}

	/// <summary>Moves the fielders to the formation's positions (a home-run formation keeps the corners on the runners' bases).</summary>
	public void OnFormationShift(FormationData data, bool bHomerunFormation, Match.Player P_1b, Match.Player P_3b)
	{
		if (data == null || data.position == null)
			return;
		for (int i = 0; i < formationPos.Length && i < data.position.Length; ++i)
			formationPos[i] = data.position[i];
		hasFormation = true;

		for (int i = 0; i < formationPos.Length; ++i)
		{
			DPlayer player = coreManager.GetPlayer(i);
			if (player == null)
				continue;
			Vector3 pos = formationPos[i];
			E_PLAYER_POSITION role = (E_PLAYER_POSITION)(i + 1);
			if (bHomerunFormation)
			{
				// the corners hold the runners on
				if (role == E_PLAYER_POSITION.ePP_1B && P_1b != null)
					pos = MatchUtility.GetBasePos(DEFENSE_ACTION_BASE.Base1);
				else if (role == E_PLAYER_POSITION.ePP_3B && P_3b != null)
					pos = MatchUtility.GetBasePos(DEFENSE_ACTION_BASE.Base3);
			}
			if (pos == Vector3.zero && role != E_PLAYER_POSITION.ePP_C)
				continue;
			player.SetPosition(pos);
		}
		curEvent = FIELD_FORMATION_EVENT.None;
	}

	/// <summary>A behaviour sent by the defending side.</summary>
	public void RecieveFormationBehaviour(byte roleIndex, byte actionType, float startTime, float endTime, Vector3 endPos)
	{
		DPlayer player = coreManager.GetPlayer((E_PLAYER_POSITION)roleIndex);
		if (player == null)
			return;
		DFieldFormationBehaviour behav = new DFieldFormationBehaviour(player, (FIELD_FORMATION_BEHAVIOUR)actionType, endPos, startTime);
		behav.startTime = startTime;
		behav.endTime = endTime;
		behav.endPos = endPos;
		Play(behav, false);
	}

	public void OnEvent(FIELD_FORMATION_EVENT formationEvent)
	{
		curEvent = formationEvent;

		switch (formationEvent)
		{
			case FIELD_FORMATION_EVENT.PitcherThrow_Ready:
			case FIELD_FORMATION_EVENT.Game_Start:
				SetDefaultOwners();
				break;

			case FIELD_FORMATION_EVENT.Pitcher_Hold:
			case FIELD_FORMATION_EVENT.Runner_Steal:
			case FIELD_FORMATION_EVENT.Steal_Defense:
			case FIELD_FORMATION_EVENT.Wild_Pitch:
				SetDefaultOwners();
				if (formationEvent != FIELD_FORMATION_EVENT.Pitcher_Hold)
					CoverBases(FIELD_FORMATION_BEHAVIOUR.Cover_To_Base_Full_Speed);
				break;

			case FIELD_FORMATION_EVENT.Batter_Hit:
				SetDefaultOwners();
				LookAtBall();
				CoverBases(FIELD_FORMATION_BEHAVIOUR.Cover_To_Base);
				break;

			case FIELD_FORMATION_EVENT.Hit_Ball_Expect_Done:
				CoverBases(FIELD_FORMATION_BEHAVIOUR.Cover_To_Base);
				break;

			case FIELD_FORMATION_EVENT.Runner_Start_To_Base:
				CoverBase(ToActionBase(runnerParameterBase), FIELD_FORMATION_BEHAVIOUR.Cover_To_Base_Full_Speed);
				break;

			case FIELD_FORMATION_EVENT.Inning_End:
				for (int i = 0; i < baseOwner.Length; ++i)
					baseOwner[i] = null;
				break;
		}
	}

	#region private
	private static DEFENSE_ACTION_BASE ToActionBase(BaseType b)
	{
		switch (b)
		{
			case BaseType.Base_1: return DEFENSE_ACTION_BASE.Base1;
			case BaseType.Base_2: return DEFENSE_ACTION_BASE.Base2;
			case BaseType.Base_3: return DEFENSE_ACTION_BASE.Base3;
			case BaseType.Base_H: return DEFENSE_ACTION_BASE.BaseH;
		}
		return DEFENSE_ACTION_BASE.None;
	}

	/// <summary>1B covers first, SS second (2B when the ball goes to the left side), 3B third, C home.</summary>
	private void SetDefaultOwners()
	{
		baseOwner[(int)DEFENSE_ACTION_BASE.Base1] = coreManager.GetPlayer(E_PLAYER_POSITION.ePP_1B);
		baseOwner[(int)DEFENSE_ACTION_BASE.Base3] = coreManager.GetPlayer(E_PLAYER_POSITION.ePP_3B);
		baseOwner[(int)DEFENSE_ACTION_BASE.BaseH] = coreManager.GetPlayer(E_PLAYER_POSITION.ePP_C);

		bool leftSide = false;
		if (coreManager.HIT_CATCH_MANAGER != null && coreManager.HIT_CATCH_MANAGER.SetupDone && coreManager.HIT_CATCH_MANAGER.CatchPlayer != null)
			leftSide = coreManager.HIT_CATCH_MANAGER.CatchPos.x < 0f;
		baseOwner[(int)DEFENSE_ACTION_BASE.Base2] = coreManager.GetPlayer(leftSide ? E_PLAYER_POSITION.ePP_2B : E_PLAYER_POSITION.ePP_SS);

		// the one who plays the ball does not cover; the pitcher takes first, the other middle infielder second
		DPlayer catcher = CatchPlayer();
		if (catcher != null)
		{
			if (baseOwner[(int)DEFENSE_ACTION_BASE.Base1] == catcher)
				baseOwner[(int)DEFENSE_ACTION_BASE.Base1] = coreManager.GetPlayer(E_PLAYER_POSITION.ePP_P);
			if (baseOwner[(int)DEFENSE_ACTION_BASE.Base2] == catcher)
				baseOwner[(int)DEFENSE_ACTION_BASE.Base2] = coreManager.GetPlayer(leftSide ? E_PLAYER_POSITION.ePP_SS : E_PLAYER_POSITION.ePP_2B);
			if (baseOwner[(int)DEFENSE_ACTION_BASE.Base3] == catcher)
				baseOwner[(int)DEFENSE_ACTION_BASE.Base3] = coreManager.GetPlayer(E_PLAYER_POSITION.ePP_SS);
		}
	}

	private DPlayer CatchPlayer()
	{
		DHitCatchManager hit = coreManager.HIT_CATCH_MANAGER;
		return (hit != null && hit.SetupDone) ? hit.CatchPlayer : null;
	}

	private void CoverBases(FIELD_FORMATION_BEHAVIOUR action)
	{
		for (DEFENSE_ACTION_BASE b = DEFENSE_ACTION_BASE.Base1; b <= DEFENSE_ACTION_BASE.BaseH; ++b)
			CoverBase(b, action);
	}

	private void CoverBase(DEFENSE_ACTION_BASE b, FIELD_FORMATION_BEHAVIOUR action)
	{
		DPlayer owner = GetBaseOwner(b);
		if (owner == null || owner == CatchPlayer() || owner.IsBallHaveState)
			return;
		Vector3 basePos = MatchUtility.GetBasePos(b);
		if (Vector3.Distance(owner.FootStepPos, basePos) < 1f)
			return;
		Play(new DFieldFormationBehaviour(owner, action, basePos, curTime), true);
	}

	/// <summary>Fielders with nothing to do watch the ball.</summary>
	private void LookAtBall()
	{
		DPlayer catcher = CatchPlayer();
		for (int i = 0; i < 9; ++i)
		{
			DPlayer player = coreManager.GetPlayer(i);
			if (player == null || player == catcher)
				continue;
			bool owner = false;
			foreach (DPlayer o in baseOwner)
				if (o == player) owner = true;
			if (owner)
				continue;
			Play(new DFieldFormationBehaviour(player, FIELD_FORMATION_BEHAVIOUR.Look_Hit_Ball, player.FootStepPos, curTime), true);
		}
	}

	private void Play(DFieldFormationBehaviour behav, bool bSend)
	{
		behaviours.Add(behav);
		coreManager.ACT_MANAGER.FieldFormationAct(behav);

		if (bSend && coreManager.gameMgr != null && coreManager.gameMgr.isNetworkGame && coreManager.IsOnDefense && Instance.matchProtocol != null)
			Instance.matchProtocol.OnSend_N_MATCH_FORMATION_BEHAV(behav);
	}
	#endregion
}
