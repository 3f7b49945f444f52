/*
 * Network highlight mode that reuses the single-player highlight behaviour it extends for setup,
 * updates and exit. It reports NetHighlight as its module type. On each state entry it applies
 * whatever time scale the inherited CalcTimeScale returns for that state.
 */
using UnityEngine;

namespace Match
{
    public class NetHighlightModule : SingleHighlightModule
    {
        public NetHighlightModule() : base()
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
        }

        public override PlayModuleType GetModuleType()
        {
            return PlayModuleType.NetHighlight;
        }

        public override void OnEnter(GameStateType state)
        {
            base.OnEnter(state);
            Time.timeScale = CalcTimeScale(state);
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
    }
}
