/*
 * Extra-inning variant of single play. It uses the manual-play speed table and shortens the intro
 * by turning the weather state into a timed pause that jumps to the defense lineup.
 */
using UnityEngine;

namespace Match
{
    public class SingleDailyExInningModule : SinglePlayModule
    {
        public SingleDailyExInningModule() : base()
        {
        }

        #region Base Interface

        public override bool Initialize(GameManager gm)
        {
            base.Initialize(gm);
            return true;
        }

        public override void Destroy()
        {
            base.Destroy();
        }

        public override PlayModuleType GetModuleType()
        {
            return PlayModuleType.SingleDailyExInning;
        }

        /// <summary>
        /// Ready2Hit and ThrowWait use ManualPlay_Speed, and Throw uses ManualPlay_Throw_Speed. All
        /// other states use ManualPlay_Defense_Speed.
        /// </summary>
        protected override float CalcTimeScale(GameStateType state)
        {
            switch (state) {
            case GameStateType.Ready2Hit:
            case GameStateType.ThrowWait:
                return GameSpeedTBL.GetData(GameSpeedType.ManualPlay_Speed);
            case GameStateType.Throw:
                return GameSpeedTBL.GetData(GameSpeedType.ManualPlay_Throw_Speed);
            default:
                return GameSpeedTBL.GetData(GameSpeedType.ManualPlay_Defense_Speed);
            }
        }

        public override void OnEnter(GameStateType state)
        {
            base.OnEnter(state);
        }

        public override void OnUpdate(GameStateType state)
        {
            base.OnUpdate(state);
        }

        public override void OnExit(GameStateType state)
        {
            base.OnExit(state);
        }
        #endregion

        #region Core System
        protected override void OnEnterWeatherInfo()
        {
            //延長なのでスタジアムと天気演出を省く
        }

        /// <summary>
        /// With no weather presentation, the state only waits out its play time and then skips to
        /// DefenseLineupInfo. The empty enter and exit hooks keep the base WeatherInfo handling
        /// from running.
        /// </summary>
        protected override void OnUpdateWeatherInfo()
        {
            if (GetPlayTime(GameStateType.WeatherInfo) < timer.Time) {
                Module.gameMgr.SetGameState(GameStateType.DefenseLineupInfo);
            }
        }

        protected override void OnExitWeatherInfo()
        {
        }
        #endregion
    }
}
