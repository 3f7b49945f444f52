/*
 * Drives the Animator's head look-at on each IK pass, aiming at TargetObj's position when one is
 * set and otherwise at TargetPos, with Weight as the blend strength.
 */
using UnityEngine;
using GameDataEnum;

namespace Match.AI
{
  [RequireComponent (typeof(Animator))] 
	public class AIHeadLookAt : MonoBehaviour 
	{

		private Animator animator; 
		public Vector3 TargetPos;
		public GameObject TargetObj;
		public float Weight = 0.3f; 

		void Start () 
		{
			animator = GetComponent<Animator>();
		}

		public void SetWeight(float fWeight)
		{
			Weight = fWeight;
		}

		public void OnAnimatorIK(int layerIndex)
		{
			// The animator is fetched in Start, so IK passes before then change nothing.
			if( animator != null )
			{
				animator.SetLookAtPosition( TargetPos );
				if( null != TargetObj )
				{
					animator.SetLookAtPosition( TargetObj.transform.position );
				}
				animator.SetLookAtWeight(Weight);
			}
		}
	}	
}
