/*
 * Recolors stadium materials per inning. Set(inning, data) stores the emission table and applies
 * it, and Set(inning) reapplies the stored table for another inning. For each entry it finds the
 * named object through the StadiumManager and writes five shader values into the matching
 * materials.
 */
using UnityEngine;
using Match;

/// <summary> 경기장 이펙트 색상 셋 클래스 </summary>
public class StadiumEmissionSetter
{
	StadiumManager mgr;
	public StadiumEmissionData colorData { get; private set; }

    public StadiumEmissionSetter()
    {}

	public void Initialize(StadiumManager _mgr)
	{
		mgr = _mgr;
	}

	public void Set(int inning, StadiumEmissionData data)
	{
		colorData = data;
		Set(inning);
	}

	public void Set(int inning)
	{
		if(null == colorData)
			return;

		foreach(EmissionData data in colorData.emission[inning])
		{
			GameObject obj = mgr.FindObject(data.objectName);
			if(null != obj)
			{
				MeshRenderer renderer = obj.GetComponent<MeshRenderer>();
				if(null != renderer)
				{
					if(null == renderer.materials)
						continue;

					Material[] mats = renderer.materials;
					for(int i = 0; i < mats.Length; ++i)
					{
						// The match is by substring, so one entry updates every material on the
						// renderer whose name contains its material string.
						if(mats[i].name.Contains(data.material))
						{
							mats[i].SetFloat("_VarCont", data.intensity);
							mats[i].SetFloat("_VarCont2", data.useColor);
							mats[i].SetColor("_VarCol1", data.color1);
							mats[i].SetColor("_VarCol2", data.color2);
							mats[i].SetFloat("_VarCont3", data.animSpeed);
						}
					}
					renderer.materials = mats;
				}
			}
		}
	}
}
