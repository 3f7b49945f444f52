/*
 * Runs league play automatically as a state machine of Step handlers registered in the
 * constructor. Play stores the config and UI control, arms the delay timer and enters Entry. Each
 * Update call then runs the current step's handler, either at once or only after the timer
 * expires, and rearms the timer. Next switches steps and Start counts plays for the UI. Stop and
 * Break return to Step.None and clear GameSetting.IsAutoPlaying.
 */
using System;
using UnityEngine;
using Manage.Local;
using Manage.Communication;
using Cs;
using XmlData.Message;
using XmlData;
using League.Auto;

namespace League
{
	using Config = League.Auto.Config;
	// 리그 씬에서 자동으로 진행하는 기능
	public class AutoPlayer : Singleton<AutoPlayer>
	{
		public ExpireTimer delayTimer;

		public AutoPlayer()
		{  
			autoCfg	= new Config();
			stepMgr = new TStateManager<Step>(null);

			stepMgr.Add(Step.Entry,			new _Entry());
			stepMgr.Add(Step.RoundCheck,	new _RoundCheck());
			stepMgr.Add(Step.MatchCheck,	new _MatchCheck());
			stepMgr.Add(Step.MatchStart,	new _MatchStart());
			stepMgr.Add(Step.MatchDoing,	new _MatchDoing());
			stepMgr.Add(Step.MatchResult,	new _MatchResult());
			stepMgr.Add(Step.MatchResultEx,	new _MatchResultEx());
			stepMgr.Add(Step.NextRound,		new _NextRound());
			stepMgr.Add(Step.Recharter,		new _Recharter());
		}

		public TStateManager<Step>	stepMgr	{ get; private set; }
		public Config autoCfg				{ get; private set; }
		public Step autoStep				{ get { return stepMgr.currentState; } }
		public IControl autoCtrl			{ get; private set; }

		public bool isPlaying				{ get { return (Step.None != autoStep); } }
		/// <summary>
		/// delayTicks is read as milliseconds, so the default of 500 becomes 5,000,000 TimeSpan
		/// ticks, which is half a second.
		/// </summary>
		public TimeSpan delayTick			{ get { return new TimeSpan(autoCfg.delayTicks * TimeSpan.TicksPerMillisecond); } }

		public int curPlayCount				{ get; private set; }
		public int maxPlayCount				{ get { return autoCfg.maxPlayCount; } }


		#region 제어함수

		public void Play( Config cfg, IControl ctrl )
		{
			GameSetting.IsAutoPlaying = true;
			this.delayTimer.Active(this.delayTick);
			this.autoCfg	= cfg;
			this.autoCtrl	= ctrl;
			this.curPlayCount = 0;

			if (this.autoCtrl != null)
			{
				// Passes Break to the UI as its callback.
				this.autoCtrl.OnActiveUI(curPlayCount, maxPlayCount, Break);
			}

			stepMgr.ChangeState(Step.Entry);
		}
		public void Start()
		{
			// Each call counts one play and refreshes the UI with the new count; with the default
			// config the first call shows 1 of 2.
			this.curPlayCount	+= 1;

			if (this.autoCtrl != null)
			{
				this.autoCtrl.OnRefreshUI(curPlayCount, maxPlayCount);
			}
		} 
		public void Break()
		{
			// Logs before Stop because Stop switches autoStep to None.
			LOG(this.autoStep, Manage.Utility.GetString( 940015 ));
			Stop();
		}
		public void Stop()
		{
			GameSetting.IsAutoPlaying = false;
			stepMgr.ChangeState(Step.None);

			if (this.autoCtrl != null)
			{
				this.autoCtrl.OnBreakUI();
			}
		}
		public void Next(Step step)
		{
			if (stepMgr.ChangeState(step))
			{
				// The delay restarts only when ChangeState reports a change.
				this.delayTimer.Active( this.delayTick );
			}
		}
		public void LOG(Step step, string logInfo)
		{
			if (this.autoCtrl != null)
			{
				this.autoCtrl.OnLOG(step, logInfo);
			}
		}
		#endregion

		#region 업데이트

		public void Update()
		{
			if (autoStep != Step.None)
			{
				if (this.delayTimer.isExpire || IsNonDelay(autoStep))
				{
					stepMgr.Update();
					this.delayTimer.Active(this.delayTick);
				}
			}
		}

		#endregion


		#region local func

		/// <summary>
		/// Steps that return true run on every Update; MatchStart, MatchResultEx, NextRound and any
		/// unlisted step wait for delayTimer.
		/// </summary>
		private bool IsNonDelay( Step step )
		{
			switch( step )
			{
				case Step.Entry:
				case Step.RoundCheck:
				case Step.MatchCheck:
				case Step.MatchDoing:
				case Step.MatchResult:
				case Step.Recharter:
					return true;
				case Step.MatchStart:
				case Step.MatchResultEx:
				case Step.NextRound:
					return false;
				default:
					// 지연필요
					return false;
			}
		}

		#endregion
	}
}
