/*
 * Connects a UGUI canvas, or any object with a RectTransform, to screen tracking. Awake keeps the
 * Canvas if one is present and runs init, which computes the control position and builds a
 * UHScreenManager. It then hands the manager to the session manager when one exists and registers
 * with UHUISampler, so that the object's GraphicRaycaster, if any, joins raycasting. The manager
 * calls back into GetChildObjects to list the typed children of childViews, and OnDisable removes
 * the manager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace RaldaVo
{
	public class UHCanvasEnableChecker : MonoBehaviour
	{
		[HideInInspector] public ReactiveProperty<bool> isEnable { get; private set; }

		[HideInInspector] UHScreenManager manager;

		[HideInInspector] public Canvas canvas;
		[HideInInspector] public int width;
		[HideInInspector] public int height;
		[HideInInspector] public Vector2 ControlPos;

		public string customName;

		public List<GameObject> childViews = new List<GameObject>();
		public bool isHudUI = false;

		private RectTransform rectTransform;

		Vector3[] worldCorners;

		void Awake()
		{
			Canvas c = GetComponent<Canvas>();

			if(c != null)
				canvas = c;

			init();
		}

		public void init()
		{
			try{
				// Only a config whose ui_type is not UGUI stops setup; when UHDataManager or its
				// configSO is absent, setup goes on as for UGUI.
				if(UHDataManager.Get != null && UHDataManager.Get.configSO != null)
				{
					if(UHDataManager.Get.configSO.ui_type != UIType.UGUI)
					{
						return;
					}
				}

				if(rectTransform == null)
					rectTransform = GetComponent<RectTransform>();
				
				worldCorners = new Vector3[4];
				if(rectTransform != null)
					rectTransform.GetWorldCorners (worldCorners);

				// Without a RectTransform only ControlPos is set, from the screen size; width and
				// height stay 0 and no manager is created.
				if(rectTransform == null)
				{
					ControlPos = UHUtil.GetControlPos (transform, Screen.width, Screen.height);
				}
				else
				{
					width = Screen.width;
					height = Screen.height;
					ControlPos = UHUtil.GetControlPos (transform, width, height);
				}

				if(rectTransform != null)
				{
					if(canvas == null)
					{
						manager = new UHScreenManager(gameObject, this, width, height, (int)ControlPos.x, (int)ControlPos.y, isHudUI, customName);
					}
					else
					{
						manager = new UHScreenManager(canvas, this, width, height, (int)ControlPos.x, (int)ControlPos.y, isHudUI, customName);
					}
					manager.SetChildViews(childViews.ToArray());
					// init is public, and each call builds, subscribes and registers a fresh
					// manager that replaces the field, so OnDisable afterwards removes only the
					// latest one.
					manager.getChildObject += GetChildObjects;
					
					if(UHMainManager.Get != null)
						if(UHMainManager.Get.SessionMgr != null)
							UHMainManager.Get.SessionMgr.AddScreenManager(manager);
					
					// This needs UHUISampler.init to have run first; otherwise the exception lands
					// in the catch below after the manager has already been handed to the session
					// manager.
					UHUISampler.Get.RegistCanvas(this);
				}
			}
			catch(Exception e){
				UHLog.Log(e.StackTrace.ToString());
			}
		}

		/// <summary>
		/// Awake runs only once, so after a disable and re-enable the manager stays removed unless
		/// init is called again.
		/// </summary>
		void OnDisable()
		{
			if(manager != null)
				manager.Remove();
		}

		private ObjectInfo[] GetChildObjects(GameObject[] parents)
		{
			List<ObjectInfo> list = new List<ObjectInfo> ();

			for (int index = 0; index < parents.Length; ++index) {
				// GetComponentsInChildren without arguments includes the parent itself but skips
				// inactive objects.
				List<Transform> lists = new List<Transform> (parents  [index].GetComponentsInChildren<Transform> ());
				UHLog.Log ("Child Count = " + parents [index].transform.childCount + " / " + lists.Count);

				foreach (Transform child in lists) {

					ObjectInfo info = new ObjectInfo ();
					UHRect rect = new UHRect(); 

					string objectName = child.gameObject.name;

					UI_OBJECT_TYPE objectType = UHUtil.GetObjectType (child.gameObject);
					info.objectType = objectType.ToString();

					string listener = "NONE";
					string parentName;

					if (objectType.Equals(UI_OBJECT_TYPE.BUTTON)) {
						
						Button btn = child.gameObject.GetComponent<Button> ();

						if (btn != null) {

							// Only listeners set in the Inspector are counted, and only the first
							// one's method name is kept; otherwise listener stays NONE.
							if (btn.onClick.GetPersistentEventCount () > 0)
								listener = btn.onClick.GetPersistentMethodName (0);

							RectTransform btnRect = child.gameObject.GetComponent<RectTransform> ();

							if (btnRect != null) {
								rect = new UHRect (UHUtil.RectTransformToScreenSpace (btnRect));
							}
						}
					}
					else if(objectType.Equals(UI_OBJECT_TYPE.TOGGLE))
					{
						Toggle btn = child.gameObject.GetComponent<Toggle> ();

						if (btn != null) {

							if (btn.onValueChanged.GetPersistentEventCount () > 0)
								listener = btn.onValueChanged.GetPersistentMethodName (0);

							RectTransform btnRect = child.gameObject.GetComponent<RectTransform> ();

							if (btnRect != null) {
								rect = new UHRect (UHUtil.RectTransformToScreenSpace (btnRect));
							}
						}
					}

					parentName = (child.gameObject.transform.parent != null) ? child.gameObject.transform.parent.name : "";
					// Two objects with the same type, name, parent name, scene and listener get
					// the same ID, for example two OK buttons under panels that share a name.
					info.objectId = UHUtil.GetObjectID(info.objectType, objectName, parentName, 
						                Application.loadedLevelName, listener);
					info.rect = rect;

					if (child.gameObject.active && !info.objectType.Equals (UI_OBJECT_TYPE.NONE.ToString ())) {
						list.Add (info);
					}

					// Buttons and toggles get a UHClickEvent even when they are left out of the
					// returned list, and never get a second one.
					if (objectType.Equals (UI_OBJECT_TYPE.BUTTON) || objectType.Equals (UI_OBJECT_TYPE.TOGGLE)) {
						// Add UHClickEventScript
						if (child.gameObject.GetComponent<UHClickEvent> () == null) {
							child.gameObject.AddComponent<UHClickEvent> ();
						}
					}
				}
			}

			return list.ToArray ();;
		}

		public void RefreshScreenManager()
		{
			if(manager != null)
				manager.SetScreenData("", true);
		}

		public UHScreenManager GetScreenManager()
		{
			return manager;
		}
	}
}
