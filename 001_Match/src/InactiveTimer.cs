/*
 * Deactivates its GameObject a set number of seconds after it is enabled, then fires a one-time
 * callback. The delay is scheduled with Invoke in OnEnable and cancelled in OnDisable. Disabling
 * the object therefore stops the countdown, and enabling it again restarts the full delay.
 */
using UnityEngine;


/// <summary>
/// 오브젝트 켜져 있을때만 종료됨.
/// </summary>
public class InactiveTimer : MonoBehaviour
{
	public System.Action onEvent = null;
	public float seconds = 0.0f;

	public void OnEnable()
	{
		if (0.0f < seconds)
		{
			Invoke("Inactive", seconds);
		}
	}


	public void OnDisable()
	{
		InvokingCancel();
	}

	public void Inactive()
	{
		gameObject.SetActive(false);
		if(null != onEvent)
		{
			// The field is cleared before the call, so the callback runs once and may assign a new
			// one.
			var temp = onEvent;
			onEvent = null;
			temp();
			temp = null;
		}
	}

	public void InvokingCancel()
	{
		CancelInvoke("Inactive");
	}

	// static
	public static bool Active(GameObject go, float fTime, System.Action onEvent = null, bool cancelforce = true)
	{
		var comp = go.GetComponent<InactiveTimer>() as InactiveTimer;
		if (null == comp)
			comp = go.AddComponent<InactiveTimer>() as InactiveTimer;
		
		if (null == comp)
		{
			Debug.LogError("[InactiveTimer] component add failed!!");
			return false;
		}

		if(cancelforce)
			comp.InvokingCancel();

		// Times of zero or less become 0.001 s so that OnEnable's positive check passes. OnEnable
		// is then called directly to schedule the invoke. With cancelforce false, any earlier
		// pending invoke is also left in place.
		comp.seconds = Mathf.Max(0.001f, fTime);
		comp.OnEnable();
		comp.onEvent = onEvent;
		return true;
	}

	public static bool Break(GameObject go)
	{
		var comp = go.GetComponent<InactiveTimer>() as InactiveTimer;
		if (null == comp)
			return false;
		comp.Inactive();
		return true;
	}

	public static void SetTime(GameObject go, float fTime)
	{
		var comp = go.GetComponent<InactiveTimer>() as InactiveTimer;
		if (null == comp)
			comp = go.AddComponent<InactiveTimer>() as InactiveTimer;

		if (null == comp)
		{
			Debug.LogError("[InactiveTimer] component add failed!!");
			return;
		}

		// Only the stored delay changes here; it applies the next time the object is enabled.
		comp.seconds = Mathf.Max(0.001f, fTime);
	}
}
