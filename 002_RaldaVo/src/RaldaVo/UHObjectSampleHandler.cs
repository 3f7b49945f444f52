/*
 * Samples the pointer (the first touch, or the left mouse button where there is no touch) once a
 * frame on the MonoBehaviour given to init, and records each gesture in the action flow through
 * UHDataManager.SetTabInteraction. On the press it calls shotRaycast (UHUISampler raycasts the
 * registered canvases there and sets selectObjectId to the button hit, or ""). On the release it
 * classifies the gesture: moved further than Constants.PX_RANGE_SWIPE is a swipe with its
 * direction, held Constants.DELAY_LONG_TAB or longer is a long tap, a tap within
 * Constants.DELAY_DOUBLE_TAB of the previous tap is a double tap (SetTabInteraction then drops the
 * single tap it replaces), anything else is a tap. Points are screen pixels from the top left, as
 * the object rects (UHUtil.RectTransformToScreenSpace) are. UHDataManager.CheckMergeClickEvent
 * sets selectObjectId from a button's own click event and clears it once it is merged.
 */
using System;
using System.Collections;
using UnityEngine;

namespace RaldaVo
{
	public class UHObjectSampleHandler
	{
		private static UHObjectSampleHandler instance;

		public static UHObjectSampleHandler Get
		{
			get
			{
				if (instance == null)
					instance = new UHObjectSampleHandler();
				return instance;
			}
			set
			{
				instance = value;
			}
		}

		public delegate void ShotRaycastHandler();

		/// <summary>
		/// Finds the UI object under the pointer and sets selectObjectId; called on every press.
		/// </summary>
		public ShotRaycastHandler shotRaycast;

		/// <summary>
		/// Id (UHUtil.GetObjectID) of the object the last press hit, "" when none.
		/// </summary>
		public string selectObjectId = "";

		MonoBehaviour owner;
		Coroutine sampling;

		bool isPressed = false;
		Vector2 pressPos;
		float pressTime = 0f;
		float lastTapTime = -1f;

		public void init(MonoBehaviour mono)
		{
			if (owner != null && sampling != null)
				owner.StopCoroutine(sampling);

			owner = mono;
			isPressed = false;
			lastTapTime = -1f;
			sampling = owner.StartCoroutine(Sampling());
		}

		IEnumerator Sampling()
		{
			while (true)
			{
				try
				{
					Sample();
				}
				catch (Exception e)
				{
					UHLog.Log(e.ToString());
				}
				yield return null;
			}
		}

		void Sample()
		{
			bool down, up, held;
			Vector2 pos;

			if (Input.touchCount > 0)
			{
				Touch touch = Input.GetTouch(0);
				pos = touch.position;
				down = touch.phase == TouchPhase.Began;
				up = touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled;
				held = !up;
			}
			else
			{
				pos = Input.mousePosition;
				down = Input.GetMouseButtonDown(0);
				up = Input.GetMouseButtonUp(0);
				held = Input.GetMouseButton(0);
			}

			if (down && !isPressed)
				OnPress(pos);

			if (isPressed && (up || !held))
				OnRelease(pos);
		}

		void OnPress(Vector2 pos)
		{
			isPressed = true;
			pressPos = pos;
			pressTime = Time.realtimeSinceStartup;

			if (shotRaycast != null)
				shotRaycast();
		}

		void OnRelease(Vector2 pos)
		{
			isPressed = false;

			if (UHDataManager.Get == null)
				return;

			float now = Time.realtimeSinceStartup;
			float held = now - pressTime;
			Vector2 delta = pos - pressPos;

			if (delta.magnitude > Constants.PX_RANGE_SWIPE)
			{
				SwipeInteraction swipe = new SwipeInteraction
				{
					position = ToScreenPoint(pressPos),
					position2 = ToScreenPoint(pos),
					direction = GetDirection(delta),
					objectId = selectObjectId ?? "",
					objectDescription = selectObjectId ?? "",
				};
				lastTapTime = -1f;
				UHDataManager.Get.SetTabInteraction(ActionType.ACTION_INTERACTION_SWIPE, swipe.GetJsonObject());
				return;
			}

			ActionType type;
			if (held >= Constants.DELAY_LONG_TAB)
			{
				type = ActionType.ACTION_INTERACTION_LONG_TAB;
				lastTapTime = -1f;
			}
			else if (lastTapTime >= 0f && pressTime - lastTapTime < Constants.DELAY_DOUBLE_TAB)
			{
				type = ActionType.ACTION_INTERACTION_DOUBLE_TAB;
				lastTapTime = -1f;
			}
			else
			{
				type = ActionType.ACTION_INTERACTION_TAP;
				lastTapTime = now;
			}

			TabInteraction tap = new TabInteraction
			{
				position = ToScreenPoint(pos),
				objectId = selectObjectId ?? "",
				objectDescription = selectObjectId ?? "",
			};
			UHDataManager.Get.SetTabInteraction(type, tap.GetJsonObject());
		}

		static int[] ToScreenPoint(Vector2 pos)
		{
			return new int[] { (int)pos.x, (int)(Screen.height - pos.y) };
		}

		static int GetDirection(Vector2 delta)
		{
			if (Mathf.Abs(delta.x) >= Mathf.Abs(delta.y))
				return delta.x > 0 ? Constants.SWIPE_DIRECTION_RIGHT : Constants.SWIPE_DIRECTION_LEFT;
			return delta.y > 0 ? Constants.SWIPE_DIRECTION_UP : Constants.SWIPE_DIRECTION_DOWN;
		}
	}
}
