using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 게임오브젝트 풀 : 원본을 미리 만들어 두고, 부모 아래 붙였다가 (AddChild) 되돌려 (Remove) 다시 씀.
/// </summary>
public class GameObjectPool : MonoBehaviour
{
	[SerializeField]
	private GameObject		prefab;			//!< 만들 원본.
	[SerializeField]
	private int				initCount;		//!< 처음 만들어 둘 수.
	[SerializeField]
	private int				addCount = 1;	//!< 모자랄 때 더 만들 수.

	private readonly List<GameObject>	lstFree = new List<GameObject>();	//!< 쉬는 오브젝트.
	private readonly List<GameObject>	lstUsed = new List<GameObject>();	//!< 붙어 있는 오브젝트.
	private bool						isInit;

	/// <summary>
	/// owner 에 풀 컴포넌트를 붙이고 initCount 개를 만들어 둠.
	/// </summary>
	public static GameObjectPool MakeComponent(GameObject owner, GameObject prefab, int initCount, int addCount = 1)
	{
		if (null == owner)
		{
			return null;
		}

		GameObjectPool pool = owner.AddComponent<GameObjectPool>();
		pool.prefab		= prefab;
		pool.initCount	= initCount;
		pool.addCount	= addCount;
		pool.isInit		= false;
		pool.Init();

		return pool;
	}

	/// <summary>
	/// 초기화 : 처음 한 번 initCount 개를 만들어 둠.
	/// </summary>
	public void Init()
	{
		if (isInit)
		{
			return;
		}

		isInit = true;
		Make(initCount);
	}

	/// <summary>
	/// 쉬는 오브젝트 하나를 parent 아래 붙이고 그 T 컴포넌트를 돌려줌 (없으면 null).
	/// </summary>
	public T AddChild<T>(GameObject parent) where T : Component
	{
		return AddChild<T>((null != parent) ? parent.transform : null);
	}

	public T AddChild<T>(Transform parent) where T : Component
	{
		Init();

		if (0 == lstFree.Count)
		{
			Make(Mathf.Max(1, addCount));
		}

		if (0 == lstFree.Count)
		{
			return null;
		}

		GameObject go = lstFree[lstFree.Count - 1];
		T component = go.GetComponent<T>();
		if (null == component)
		{
			return null;
		}

		lstFree.RemoveAt(lstFree.Count - 1);
		lstUsed.Add(go);

		go.transform.SetParent((null != parent) ? parent : transform, false);
		go.SetActive(true);

		return component;
	}

	/// <summary>
	/// parent 아래 붙어 있는 풀 오브젝트를 모두 되돌림 (null 이면 전부).
	/// </summary>
	public void Remove(GameObject parent)
	{
		Transform trParent = (null != parent) ? parent.transform : null;

		for (int i = lstUsed.Count - 1; i >= 0; --i)
		{
			GameObject go = lstUsed[i];
			if (null == go)
			{
				lstUsed.RemoveAt(i);
				continue;
			}

			if (null != trParent && go.transform.parent != trParent)
			{
				continue;
			}

			go.SetActive(false);
			go.transform.SetParent(transform, false);

			lstUsed.RemoveAt(i);
			lstFree.Add(go);
		}
	}

	void Make(int count)
	{
		if (null == prefab)
		{
			return;
		}

		for (int i = 0; i < count; ++i)
		{
			GameObject go = Instantiate(prefab, transform);
			go.SetActive(false);
			lstFree.Add(go);
		}
	}
}
