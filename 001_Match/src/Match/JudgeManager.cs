using System.Collections.Generic;
using UnityEngine;

namespace Match
{
	//-- Desc : the four umpires (home plate, 1B, 2B, 3B): created with the match, updated each fixed step, signal the calls
	public class JudgeManager
	{
		private static readonly E_PLAYER_POSITION[] roles =
		{
			E_PLAYER_POSITION.ePP_JUDGE_H, E_PLAYER_POSITION.ePP_JUDGE_1B, E_PLAYER_POSITION.ePP_JUDGE_2B, E_PLAYER_POSITION.ePP_JUDGE_3B,
		};

		private GameManager gameMgr;
		private Dictionary<E_PLAYER_POSITION, Judge> judges = new Dictionary<E_PLAYER_POSITION, Judge>();

		public JudgeManager(GameManager gm)
		{
			gameMgr = gm;
		}

		//-- Desc : a simulated match has no umpires on the field; a played one has them made in the load, after the models and animators
		public bool Initialize(bool simulator)
		{
			judges.Clear();
			if (simulator) return true;

			RescLoader.ADD(RescType.Judge, CreateJudges);
			return true;
		}

		private bool CreateJudges()
		{
			foreach (E_PLAYER_POSITION role in roles)
			{
				Judge judge = new Judge(gameMgr);
				if (judge.Initialize(role, CreateObject(role)))
					judges[role] = judge;
			}
			return true;
		}

		public Judge GetJudge(E_PLAYER_POSITION role)
		{
			Judge judge;
			return judges.TryGetValue(role, out judge) ? judge : null;
		}

		public void Update()
		{
			foreach (Judge judge in judges.Values) judge.Update();
		}

		public void Pause()
		{
			foreach (Judge judge in judges.Values) judge.Pause();
		}

		public void UnPause()
		{
			foreach (Judge judge in judges.Values) judge.UnPause();
		}

		public void Reset()
		{
			foreach (Judge judge in judges.Values) judge.Reset();
		}

		//-- Desc : the umpire of the base the runner was going to signals out or safe
		public void JudgeRunnerOut(bool isOut, BaseType targetBase)
		{
			Judge judge = GetJudge(GetBaseJudgeRole(targetBase));
			if (judge != null) judge.SetOut(isOut);
		}

		private static E_PLAYER_POSITION GetBaseJudgeRole(BaseType targetBase)
		{
			switch (targetBase)
			{
				case BaseType.Base_1: return E_PLAYER_POSITION.ePP_JUDGE_1B;
				case BaseType.Base_2: return E_PLAYER_POSITION.ePP_JUDGE_2B;
				case BaseType.Base_3: return E_PLAYER_POSITION.ePP_JUDGE_3B;
				default: return E_PLAYER_POSITION.ePP_JUDGE_H;
			}
		}

		//-- Desc : the umpire's object: the home plate umpire's model or a base umpire's, with the umpire animator
		private GameObject CreateObject(E_PLAYER_POSITION role)
		{
			GameObject go = Object.Instantiate(gameMgr.resourceCacheMgr.FindSrcModel(role == E_PLAYER_POSITION.ePP_JUDGE_H ? res_model.judge_ch : res_model.judge)) as GameObject;
			go.name = role.ToString();
			Animator animator = go.GetComponent<Animator>();
			if (null == animator)
				animator = go.AddComponent<Animator>();
			animator.runtimeAnimatorController = gameMgr.resourceCacheMgr.FindSrcAnimator(role, false) as RuntimeAnimatorController;
			return go;
		}
	}
}
