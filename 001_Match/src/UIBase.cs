/*
 * Provides a base MonoBehaviour for interface screens, with overridable Init, Clear and activation
 * hooks. Its MakeUI factory instantiates a UIResc prefab and finds or adds the requested
 * component. It then parents the object under a given parent and runs Init before setting the
 * active state.
 */
using UnityEngine;

public class UIAttach<T> where T : UIBase
{
	public void SetActive(bool value)
	{
	}

	// 초기화
	public void Init()
	{
	}

	public void Clear()
	{
	}
}



public class UIBase : MonoBehaviour
{
	public bool isStatic { get; private set; }
	public bool isActive { get { return this.gameObject.activeSelf; } }

	RectTransform mRT;
	public RectTransform rectTransform
	{
		get
		{
			// Cached on first access. The cast gives null if the object's transform is not a
			// RectTransform.
			if (null == mRT)
			{
				mRT = this.gameObject.transform as RectTransform;
			}
			
			return mRT;
		}
	}

	public virtual void Init()			{ }
	public virtual void Clear()			{ }
	public virtual bool Shuts()			{ return false; }
	public virtual void SetStatic(bool value) { isStatic = value; }
	public virtual void SetActive(bool value)
	{
		// Compares against activeSelf, so an inactive parent does not affect the check.
		if (isActive != value)
		{
			this.gameObject.SetActive(value);
		}
	}

	#region *** STATIC ***
	/// <param name="uiParent">	UI 부모 </param>
	/// <param name="uiResc">	UI 리소스 </param>
	/// <param name="_active">	오브젝트 활성 여부 </param>
	/// <param name="_addComponent">컴포넌트 없을시 추가 여부</param>
	public static T MakeUI<T>(GameObject uiParent, UIResc uiResc, bool _active = true, bool _addComponent = false) where T : UIBase
	{
		if (null == uiParent)
		{
			// Each failure logs an error, pauses the editor with Debug.Break and returns null.
			Debug.LogError("[UI] parent isn't exists!");
			Debug.Break();
			return null;
		}

		GameObject goUI = Object.Instantiate(uiResc.GetObject()) as GameObject;
		if (null == goUI)
		{
			Debug.LogError("[UI] object instant is failed!");
			Debug.Break();
			return null;
		}

		T component = goUI.GetComponent<T>();
		if (null == component)
		{
			if (_addComponent)
			{
				component = goUI.AddComponent<T>() as T;
			}
		}

		if (null == component)
		{
			Debug.LogError("[UI] component isn't exists!");
			Debug.Break();
			return null;
		}

		// Attaches the object only when it is not already under uiParent.
		if (false == GameObjectUtil.IsParentObject(uiParent, goUI))
		{
			GameObjectUtil.AttachObject_UGUI(uiParent, goUI);
		}

		// Init runs before SetActive, so it sees the prefab's own active state.
		component.Init();
		component.SetActive(_active);

		return component;
	}
	#endregion
}
