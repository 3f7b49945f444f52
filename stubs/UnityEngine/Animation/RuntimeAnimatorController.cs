// Unity engine stand-in: UnityEngine.RuntimeAnimatorController, AnimatorOverrideController and StateMachineBehaviour (plain replacement; the engine is not rebuilt here).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// A placeholder controller asset: it holds no clips of its own.
	public class RuntimeAnimatorController : Object
	{
		public virtual AnimationClip[] animationClips { get { return new AnimationClip[0]; } }
	}

	public class AnimatorOverrideController : RuntimeAnimatorController
	{
		readonly Dictionary<string, AnimationClip> overrides = new Dictionary<string, AnimationClip>();

		public RuntimeAnimatorController runtimeAnimatorController { get; set; }

		// Indexed by the name of an original clip of the controller; a clip set here replaces it.
		public AnimationClip this[string name]
		{
			get
			{
				if (overrides.TryGetValue(name, out AnimationClip clip)) return clip;
				return OriginalClips().FirstOrDefault(c => c.name == name);
			}
			set { if (value == null) overrides.Remove(name); else overrides[name] = value; }
		}

		public override AnimationClip[] animationClips
		{
			get { return OriginalClips().Select(c => overrides.TryGetValue(c.name, out AnimationClip o) ? o : c).ToArray(); }
		}

		AnimationClip[] OriginalClips()
		{
			RuntimeAnimatorController baseController = runtimeAnimatorController;
			return baseController != null ? baseController.animationClips : new AnimationClip[0];
		}
	}

	public abstract class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash) { }
		public virtual void OnStateMachineExit(Animator animator, int stateMachinePathHash) { }
	}
}
