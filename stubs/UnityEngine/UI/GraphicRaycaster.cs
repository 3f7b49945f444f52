// Unity engine stand-in: UnityEngine.UI.GraphicRaycaster (plain replacement; the engine is not rebuilt here).
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	// Finds the raycast-target graphics under its object whose rect holds the pointer, topmost (drawn last) first.
	// Overlay canvases put screen points and world points in the same space. The placeholders' rects are not laid out and overlap:
	// at the host's touch, the object touched (the clicked one) is in front.
	[RequireComponent(typeof(Canvas))]
	public class GraphicRaycaster : BaseRaycaster
	{
		readonly Vector3[] corners = new Vector3[4];

		public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
		{
			GameObject touched = StandIn.Host.touched;
			if (touched != null && touched.activeInHierarchy && touched.transform.IsChildOf(transform) && eventData.position == StandIn.Host.touchPoint)
				resultAppendList.Add(new RaycastResult { gameObject = touched, module = this });
			List<Graphic> hits = new List<Graphic>();
			foreach (Graphic g in GetComponentsInChildren<Graphic>())
			{
				if (!g.raycastTarget || !g.isActiveAndEnabled || g.rectTransform == null) continue;
				g.rectTransform.GetWorldCorners(corners);
				Vector2 p = eventData.position;
				if (p.x >= corners[0].x && p.x <= corners[2].x && p.y >= corners[0].y && p.y <= corners[2].y) hits.Add(g);
			}
			for (int i = hits.Count - 1; i >= 0; i--)
				resultAppendList.Add(new RaycastResult { gameObject = hits[i].gameObject, module = this });
		}
	}
}
