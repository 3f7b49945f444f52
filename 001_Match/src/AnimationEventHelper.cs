/*
 * Lets an animation event with an int parameter call OnEvent to invoke one of the UnityEvents
 * assigned in the Inspector. Indexes outside the list are ignored.
 */
using UnityEngine;
using UnityEngine.Events;

using System;
using System.Collections.Generic;

[RequireComponent(typeof(Animation))]
public class AnimationEventHelper : MonoBehaviour
{
	[SerializeField] List<OnAnimationEvent> eventLists = null;

	[Serializable]
	public class OnAnimationEvent : UnityEvent {}

	public void OnEvent(int index)
	{
		if(eventLists != null && 0 <= index && index < eventLists.Count)
		{
			eventLists[index].Invoke();
		}
	}
}
