namespace Unit
{
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.UI;

	//-- Desc : a scroll rect whose items are made from a template item (the first child of the content when none is set)
	public class UnitScrollRectUI : MonoBehaviour
	{
		[SerializeField] private ScrollRect uiScrollRect;
		[SerializeField] private GameObject prefabItem;

		private List<GameObject> items = new List<GameObject>();
		private bool isInit = false;

		public ScrollRect ScrollRectObject
		{
			get { return uiScrollRect; }
			set { uiScrollRect = value; isInit = false; }
		}

		public ScrollRect scrollRect { get { return uiScrollRect; } }

		public int count { get { return items.Count; } }

		public void Init()
		{
			if (isInit)
				return;

			if (null == prefabItem && null != uiScrollRect && null != uiScrollRect.content && 0 < uiScrollRect.content.childCount)
				prefabItem = uiScrollRect.content.GetChild(0).gameObject;

			// the template only serves to make items
			if (null != prefabItem && null != uiScrollRect && prefabItem.transform.IsChildOf(uiScrollRect.transform))
				prefabItem.SetActive(false);

			isInit = true;
		}

		//-- a new item at the end of the content
		public T AddItem<T>() where T : Component
		{
			Init();
			if (null == prefabItem || null == uiScrollRect || null == uiScrollRect.content)
				return null;

			GameObject go = Object.Instantiate(prefabItem, uiScrollRect.content, false) as GameObject;
			go.SetActive(true);
			items.Add(go);

			T item = go.GetComponent<T>();
			if (null == item)
				item = go.AddComponent<T>();

			return item;
		}

		//-- the item at index (in the order they were added); null when out of range
		public T FindItem<T>(int index) where T : Component
		{
			if (index < 0 || items.Count <= index || null == items[index])
				return null;

			return items[index].GetComponent<T>();
		}

		//-- back to the start of the content (top / left)
		public void ResetPosition()
		{
			if (null == uiScrollRect)
				return;

			uiScrollRect.velocity = Vector2.zero;
			uiScrollRect.verticalNormalizedPosition = 1f;
			uiScrollRect.horizontalNormalizedPosition = 0f;
		}

		public void RemoveAll()
		{
			for (int i = 0; i < items.Count; ++i)
			{
				if (null != items[i])
					Object.Destroy(items[i]);
			}
			items.Clear();
		}

		//-- lets the user scroll, or not
		public void SetEnable(bool enable)
		{
			if (null != uiScrollRect)
				uiScrollRect.enabled = enable;
		}
	}
}
