using System.Collections.Generic;
using UnityEngine;

//-- Desc : keeps one layer object a depth under the UI root; a greater depth is drawn over a smaller one
public class DepthManager : MonoBehaviour
{
	private GameObject goRoot = null;
	private SortedDictionary<int, GameObject> layers = new SortedDictionary<int, GameObject>();

	public bool Initialize(GameObject root)
	{
		goRoot = root;
		layers.Clear();

		return null != goRoot;
	}

	//-- the layer of this depth, made when first asked for
	public GameObject GetDepthObject(int depth)
	{
		GameObject layer;
		if (layers.TryGetValue(depth, out layer) && null != layer)
			return layer;

		layer = new GameObject(string.Format("Depth_{0}", depth), typeof(RectTransform));
		GameObjectUtil.AttachObject_UGUI(goRoot, layer);

		RectTransform rt = layer.transform as RectTransform;
		if (null != rt)
		{
			rt.anchorMin = Vector2.zero;
			rt.anchorMax = Vector2.one;
			rt.offsetMin = Vector2.zero;
			rt.offsetMax = Vector2.zero;
		}

		layers[depth] = layer;
		SortLayers();

		return layer;
	}

	//-- siblings in depth order, so that UGUI draws the deeper layers last
	private void SortLayers()
	{
		int index = 0;
		foreach (KeyValuePair<int, GameObject> it in layers)
		{
			if (null == it.Value)
				continue;

			it.Value.transform.SetSiblingIndex(index++);
		}
	}

	private void OnDestroy()
	{
		layers.Clear();
		goRoot = null;
	}
}
