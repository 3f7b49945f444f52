using UnityEngine;

//-- Desc : where a UI prefab lives: folder, sub folder and name under the UI resources
//--        (e.g. ("Logo", "LogoSceneUI") is UI/Logo/LogoSceneUI), or a prefab already at hand
public class UIResc
{
	public string folder { get; private set; }
	public string subFolder { get; private set; }
	public string name { get; private set; }

	public UIResc(string _folder, string _name) : this(_folder, string.Empty, _name)
	{
	}

	public UIResc(string _folder, string _subFolder, string _name)
	{
		folder		= (null == _folder) ? string.Empty : _folder;
		subFolder	= (null == _subFolder) ? string.Empty : _subFolder;
		name		= _name;
	}

	//-- the prefab, from its asset bundle or else from Resources
	public GameObject GetObject()
	{
		GameObject prefab = Singleton<AssetManager>.Inst.LoadAssetRes<GameObject>(RESOURCE_TYPE.UI, folder, subFolder, name);
		if (null == prefab)
		{
			Debug.LogErrorFormat("[UI] prefab load failed! {0}", ToString());
		}

		return prefab;
	}

	public override string ToString()
	{
		return string.Format("{0}/{1}/{2}", folder, subFolder, name);
	}
}
