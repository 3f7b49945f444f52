/*
 * In Awake, adds an animation event to the object's clip that calls OnEvent at a fraction of the
 * clip's length. OnEvent then invokes the UnityEvent set in the Inspector.
 */
using UnityEngine;
using UnityEngine.Events;

using System;

[RequireComponent(typeof(Animation))]
public class AnimationEventHandler : MonoBehaviour
{
	[Serializable]
	public class OnAnimationEvent : UnityEvent {}

	private Animation animation = null;
	private AnimationEvent eventHandle = null;

	[SerializeField] private OnAnimationEvent aniEvent = null;
	[SerializeField] private float eventTime = 0.0f;
	[SerializeField] private int groupNo = 0;

	void Awake()
	{
		animation = gameObject.GetComponent<Animation>();
		if(animation != null)
		{
			eventHandle = new AnimationEvent();
			eventHandle.functionName = "OnEvent";
			eventHandle.intParameter = groupNo;
			// eventTime is a fraction of the clip: 0.5 on a 2-second clip fires at 1 second.
			eventHandle.time = eventTime * animation.clip.length;

			var events = animation.clip.events;
			// No event is added if the clip already holds one with this groupNo. Several instances
			// sharing a clip therefore register it only once.
			foreach(AnimationEvent ev in events)
			{
				if( ev.intParameter == groupNo )
					return;
			}

			animation.clip.AddEvent(eventHandle);
		}
	}

	void OnEvent()
	{
		if(aniEvent != null)
		{
			aniEvent.Invoke();
		}
	}
}
