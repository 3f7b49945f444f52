using UnityEngine;

//-- Desc : a UI that holds UIs in numbered slots (MainUI's root holds the UI enum's slots, a scene UI its own);
//--        a slot's UI is made from its UIResc on first use and kept until removed
public class UIManager : UIBase
{
	//-- the manager of the persistent UI root (MainUI.Initialize)
	public static UIManager uiMainMgr { get; set; }

	[SerializeField] private Camera camera_UI;

	public Camera uiCamera { get { return camera_UI; } }
	public UIBase[] uiBases { get; private set; }
	public bool isValid { get { return null != uiBases; } }

	private int[] depths;

	//-- makes count empty slots
	public void NewBases(int count)
	{
		RemoveAll();

		uiBases	= new UIBase[count];
		depths	= new int[count];
	}

	public override void Init()
	{
		base.Init();

		if (null == camera_UI)
			camera_UI = GetComponentInChildren<Camera>(true);
	}

	public override void Clear()
	{
		RemoveAll();

		base.Clear();
	}

	//-- the back key: the active UI drawn on top that closes itself takes it
	public override bool Shuts()
	{
		if (false == isValid)
			return false;

		bool[] asked = new bool[uiBases.Length];
		for (int n = 0; n < uiBases.Length; ++n)
		{
			int top = -1;
			for (int i = 0; i < uiBases.Length; ++i)
			{
				if (asked[i] || null == uiBases[i] || false == uiBases[i].gameObject.activeInHierarchy)
					continue;

				if (-1 == top || depths[top] < depths[i] || (depths[top] == depths[i] && IsDrawnAfter(uiBases[i], uiBases[top])))
					top = i;
			}

			if (-1 == top)
				break;

			asked[top] = true;
			if (uiBases[top].Shuts())
				return true;
		}

		return false;
	}

	//-- every active UI closes what it can
	public void ShutsAll()
	{
		if (false == isValid)
			return;

		for (int i = uiBases.Length - 1; i >= 0; --i)
		{
			if (null != uiBases[i] && uiBases[i].isActive)
				uiBases[i].Shuts();
		}
	}

	//-- the UI of the slot, made from resc when the slot is empty
	public T Active<T>(int depth, int index, UIResc resc, GameObject parent, bool _active, bool _addComponent) where T : UIBase
	{
		if (false == IsValidIndex(index))
			return null;

		T ui = uiBases[index] as T;
		if (null != ui)
		{
			ui.SetActive(_active);
			return ui;
		}

		if (null != uiBases[index])
			Remove(index);

		return Make<T>(depth, index, resc, parent, _active, _addComponent);
	}

	//-- the same for a UI of this manager's own slots (made under parent, else under this manager)
	public T Active<T>(int index, UIResc resc, GameObject parent, bool _active = true, bool _addComponent = false) where T : UIBase
	{
		return Active<T>(0, index, resc, parent, _active, _addComponent);
	}

	//-- makes the UI of the slot from resc; on the UI root these are the fixed overlays (MainUI.SettingUI), which stay
	//   when a scene cleans its screens (MainUI.CleanUIs)
	public T AddByMake<T>(int depth, int index, UIResc resc, GameObject parent = null, bool _active = false, bool _addComponent = false) where T : UIBase
	{
		if (false == IsValidIndex(index))
			return null;

		if (null != uiBases[index])
			Remove(index);

		T ui = Make<T>(depth, index, resc, parent, _active, _addComponent);
		if (null != ui && this == uiMainMgr)
			ui.SetStatic(true);

		return ui;
	}

	public T Inactive<T>(int index) where T : UIBase
	{
		T ui = At<T>(index);
		if (null != ui)
			ui.SetActive(false);

		return ui;
	}

	public UIBase At(int index)
	{
		return IsValidIndex(index) ? uiBases[index] : null;
	}

	public T At<T>(int index) where T : UIBase
	{
		return At(index) as T;
	}

	public void Remove(int index)
	{
		UIBase ui = At(index);
		if (null == ui)
			return;

		uiBases[index] = null;
		depths[index] = 0;

		ui.Clear();
		Object.Destroy(ui.gameObject);
	}

	//-- shows or hides every UI of the slots but except
	public void SetActiveAll(bool isActive, UIBase except = null)
	{
		if (false == isValid)
			return;

		for (int i = 0; i < uiBases.Length; ++i)
		{
			if (null == uiBases[i] || uiBases[i] == except)
				continue;

			uiBases[i].SetActive(isActive);
		}
	}

	//-- an instance of the prefab, outside any parent
	public static GameObject MakeOBJ(UIResc resc)
	{
		GameObject prefab = resc.GetObject();
		if (null == prefab)
			return null;

		return Object.Instantiate(prefab) as GameObject;
	}

	private T Make<T>(int depth, int index, UIResc resc, GameObject parent, bool _active, bool _addComponent) where T : UIBase
	{
		if (null == parent)
			parent = (this == uiMainMgr || null == uiMainMgr) ? MainUI.Layer(depth) : gameObject;

		T ui = UIBase.MakeUI<T>(parent, resc, _active, _addComponent);
		if (null != ui)
		{
			uiBases[index]	= ui;
			depths[index]	= depth;
		}

		return ui;
	}

	private void RemoveAll()
	{
		if (null == uiBases)
			return;

		for (int i = 0; i < uiBases.Length; ++i)
			Remove(i);
	}

	private bool IsValidIndex(int index)
	{
		return null != uiBases && 0 <= index && index < uiBases.Length;
	}

	private static bool IsDrawnAfter(UIBase a, UIBase b)
	{
		return a.transform.parent == b.transform.parent && a.transform.GetSiblingIndex() > b.transform.GetSiblingIndex();
	}
}
