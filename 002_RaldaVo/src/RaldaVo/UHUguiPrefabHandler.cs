/*
 * Captures an image of a UGUI prefab object once it sits under a tracked canvas. Awake schedules
 * init one second later, and init looks for UHCanvasEnableChecker on the immediate parent only. It
 * takes that checker's UHScreenManager and current ScreenInfo and passes them, with this object's
 * ObjectInfo, to CaptureObjectImage. If any link in that chain is missing, nothing is captured.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RaldaVo
{
	public class UHUguiPrefabHandler : MonoBehaviour
	{
		void Awake()
		{
			Debug.Log("[UHUguiPrefabHandler] Awake");
			// Invoke finds init by its name string, so renaming init stops the delayed call
			// without a compile error.
			Invoke("init", 1);
		}

		void init()
		{
			Debug.Log("[UHUguiPrefabHandler] init 1");
			if(transform.parent != null)
			{
				UHCanvasEnableChecker checker = transform.parent.GetComponent<UHCanvasEnableChecker>();

				if(checker != null)
				{
					Debug.Log("[UHUguiPrefabHandler] init 2 ");
					UHScreenManager manager = checker.GetScreenManager();

					if(manager != null)
					{
						Debug.Log("[UHUguiPrefabHandler] init 3 ");
						ScreenInfo si = manager.GetScreenInfo();
						ObjectInfo info = GetObjectInfo();

						if(si != null && info != null)
						{
							Debug.Log("[UHUguiPrefabHandler] init 4 ");
							manager.CaptureObjectImage(si, info);
						}
					}
				}
			}
		}

		ObjectInfo GetObjectInfo ()
		{
			ObjectInfo info = new ObjectInfo ();
			UHRect rect = new UHRect(); 

			string objectName = gameObject.name;

			UI_OBJECT_TYPE objectType = UHUtil.GetObjectType (gameObject);
			info.objectType = objectType.ToString();

			// UI_OBJECT_TYPE.NONE.ToString() yields NONE, the same text GetChildObjects and
			// ShotRaycast use as their default listener, so one button passes the same inputs to
			// GetObjectID in all three places.
			string listener = UI_OBJECT_TYPE.NONE.ToString();
			string parentName;

			if (objectType.Equals(UI_OBJECT_TYPE.BUTTON)) {

				Button btn = gameObject.GetComponent<Button> ();
				if (btn != null && btn.onClick.GetPersistentEventCount () > 0)
					listener = btn.onClick.GetPersistentMethodName (0);

				RectTransform btnRect = gameObject.GetComponent<RectTransform> ();

				if (btnRect != null) {
					rect = new UHRect (UHUtil.RectTransformToScreenSpace (btnRect));
				}
			}

			parentName = (gameObject.transform.parent != null) ? gameObject.transform.parent.name : "";
			info.objectId = UHUtil.GetObjectID(info.objectType, objectName, parentName, 
				Application.loadedLevelName, listener);
			info.rect = rect;

			// Returns null for inactive objects and NONE types, and in that case init captures
			// nothing.
			if (gameObject.active && !info.objectType.Equals (UI_OBJECT_TYPE.NONE.ToString ())) {
				return info;
			}

			return null;
		}

	}
}
