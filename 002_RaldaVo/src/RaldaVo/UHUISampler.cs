/*
 * Finds which UGUI button lies under Input.mousePosition and reports its object ID to
 * UHObjectSampleHandler. init makes this the static instance and collects each
 * UHCanvasEnableChecker that has a GraphicRaycaster. It then installs ShotRaycast as the handler's
 * shotRaycast callback before calling the handler's init. ShotRaycast raycasts through every
 * registered canvas and writes the ID of a hit button to handler.selectObjectId. init must run
 * before any checker calls RegistCanvas, because canvasDic is created there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RaldaVo
{
	public class UHUISampler : MonoBehaviour
	{
		#region STATIC FIELD
		private static UHUISampler instance;

		public static UHUISampler Get {
			get {
				return instance;
			}
			set {
				instance = value;
			}
		}
		#endregion STATIC FIELD

		#region PRIVATE FIELD
		private Dictionary<UHCanvasEnableChecker, GraphicRaycaster> canvasDic;

		private GraphicRaycaster rayCaster;

		private PointerEventData ped;

		private UHObjectSampleHandler handler;
		#endregion FIELD

		public void init()
		{
			instance = this;

            ped = new PointerEventData(null);

            canvasDic = new Dictionary<UHCanvasEnableChecker, GraphicRaycaster>();

			// FindObjectsOfType returns only active objects, so checkers on inactive canvases can
			// join later through RegistCanvas, which skips keys that are already present.
			UHCanvasEnableChecker[] canvasArray = UnityEngine.Object.FindObjectsOfType<UHCanvasEnableChecker>();


			UHLog.Log("UHUISampler : init : canvasArray = {0}", canvasArray.Length);


			foreach (var item in canvasArray) {
				GraphicRaycaster caster = item.gameObject.GetComponent<GraphicRaycaster>();
				if(caster != null)
				{
					canvasDic.Add(item, caster);
				}
			}

			// UHObjectSampleHandler.Get must already exist, and the callback is set before
			// handler.init runs.
			handler = UHObjectSampleHandler.Get;

			handler.shotRaycast = ShotRaycast;

			handler.init(this);

		}

		public void RegistCanvas(UHCanvasEnableChecker canvas)
		{
			GraphicRaycaster caster = canvas.gameObject.GetComponent<GraphicRaycaster>();
			if(caster != null)
			{
				if(!canvasDic.ContainsKey(canvas))
					canvasDic.Add(canvas, caster);
			}
		}


		private void ShotRaycast()
		{
			UHLog.Log("UHUISampler : ShotRaycast : canvasDic = {0}", canvasDic.Count);
			IDictionaryEnumerator ie = canvasDic.GetEnumerator();
			bool buttonFound = false;

			while(ie.MoveNext())
			{
				UHCanvasEnableChecker key = ie.Key as UHCanvasEnableChecker;

				// The flag is always true, so every registered canvas is raycast.
				bool isCanvasEnable = true; // true : UGUI를 사용하고 있는 Canvas only

				if(isCanvasEnable)
				{
					rayCaster = ie.Value as GraphicRaycaster;
					if(rayCaster != null)
					{
						//Set up the new Pointer Event
		                ped.position = Input.mousePosition;
		                //Create a list of Raycast Results
		                List<RaycastResult> results = new List<RaycastResult>();

		                //Raycast using the Graphics Raycaster and mouse click position
		                rayCaster.Raycast(ped, results);

						UHLog.Log("results count = {0}", results.Count);

		                //For every result returned, output the name of the GameObject on the Canvas hit by the Ray
		                if (results.Count > 0) {
							
							for (int index = 0; index < results.Count; ++index) 
							{
								GameObject hitObject = results[index].gameObject;

								if(hitObject != null)
								{
									Button btn = hitObject.GetComponent<Button>();

									if(btn != null)
									{
										ObjectInfo info = new ObjectInfo ();
										UHRect rect = new UHRect(); 


										string objectName = hitObject.name;

										UI_OBJECT_TYPE objectType = UHUtil.GetObjectType (hitObject);
										info.objectType = objectType.ToString();

										string listener = "NONE";
										string parentName;

										// A Button whose GetObjectType is not BUTTON keeps
										// listener NONE and an empty rect, but is still selected.
										if (objectType.Equals(UI_OBJECT_TYPE.BUTTON)) {

											if (btn != null) {

												if (btn.onClick.GetPersistentEventCount () > 0)
													listener = btn.onClick.GetPersistentMethodName (0);

												RectTransform btnRect = hitObject.GetComponent<RectTransform> ();

												if (btnRect != null) {
													rect = new UHRect (UHUtil.RectTransformToScreenSpace (btnRect));
												}
											}
										}
												
										parentName = (hitObject.transform.parent != null) ? hitObject.transform.parent.name : "";
										info.objectId = UHUtil.GetObjectID(info.objectType, objectName, parentName, 
																		Application.loadedLevelName, listener);
										info.rect = rect;

										handler.selectObjectId = info.objectId;
										buttonFound = true;

										UHLog.Log("Hit Object = {0} / Type = {1} / Id = {2}", hitObject.name, info.objectType, info.objectId);
										// break leaves only the loop over this canvas's hits.
										// Later canvases are still raycast, and a button found
										// there overwrites selectObjectId, in dictionary
										// enumeration order.
										break;
									}
									else{
										// A non-button hit clears the ID only until some button is
										// found; when no canvas returns any hit, selectObjectId
										// keeps its previous value.
										if(!buttonFound)
											handler.selectObjectId = "";
										UHLog.Log("Non Hit Button");
									}
								}
							}
		                }
					}
				}

			}
		}
	}
}
