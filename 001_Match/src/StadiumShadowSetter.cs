/*
 * Applies per-inning shadow settings from StadiumShadowData. Set(inning, data) stores the table
 * and applies it, and Set(inning) reapplies it for another inning, returning early when the table,
 * its property array or the inning entry is null. The three handled quality levels all end in
 * Set_Mesh. Set_Mesh toggles the named shadow mesh, writes the shadow color and plane height into
 * its materials, and sets the directional light's shadow mode through the manager's light setter.
 */
using UnityEngine;
using Match;

/// <summary> 경기장 쉐도우 셋 클래스 </summary>
public class StadiumShadowSetter
{
	StadiumManager mgr;
	public StadiumShadowData shadowData { get; private set; }

    public StadiumShadowSetter()
    {}

	public void Initialize(StadiumManager _mgr)
	{
		mgr = _mgr;
	}

	public void Set(int inning, StadiumShadowData data)
	{
		shadowData = data;
		Set(inning);
	}

	public void Set(int inning)
	{
		if(null == shadowData)
			return;

		if(null == shadowData.property)
			return;

		if(null == shadowData.property[inning])
			return;

		switch(GameSetting.quality)
		{
		case GameSetting.QUALITY.HIGH:
			Set_RealTime(inning);
			break;
		case GameSetting.QUALITY.MEDIUM:
			Set_Mesh(inning);
			break;
		case GameSetting.QUALITY.LOW:
			Set_Plane(inning);
			break;
		}
	}

	private void Set_RealTime(int inning)
	{
		Set_Mesh(inning);
	}

	private void Set_Mesh(int inning)
	{			
		GameObject meshObj = mgr.FindObject(shadowData.property[inning].mesh_objectName);
		if(null != meshObj)
		{
			meshObj.SetActive(shadowData.property[inning].mesh_isActive);

			// An inactive entry only hides the object; materials and the light's shadow mode are
			// changed only when the mesh is active.
			if(shadowData.property[inning].mesh_isActive)
			{
				MeshRenderer renderer = meshObj.GetComponent<MeshRenderer>();
				if(null != renderer)
				{
					Material[] mat = renderer.materials;
					for(int i = 0; i < mat.Length; ++i)
					{
						if(null != mat[i])
						{
							mat[i].SetColor("_ShadowColor", shadowData.property[inning].mesh_color);
							mat[i].SetFloat("_PlaneHeight", shadowData.property[inning].mesh_height);
						}
					}
					renderer.materials = mat;
				}

				// set light shadow setting directional
				if(null != mgr.light)
					mgr.light.SetShadowType(LightType.Directional, shadowData.property[inning].mesh_lightShadow);
			}
		}
	}

	private void Set_Plane(int inning)
	{		
		Set_Mesh(inning);		
	}
}
