/*
 * Drives the stadium's lights, reflection probe, skybox and ambient color from per-inning
 * StadiumLightData. Initialize must run first: it stores the StadiumManager and binds the scene
 * lights by child name under "[Light]". Set(inning, data) loads a table and applies it with bInit
 * true. Set(inning, transDay2Night) flips the manager's shared currTime between Day and Night and
 * reloads the skybox only when that changes. Each private step skips itself when its inning entry
 * or its light is missing.
 */
using UnityEngine;
using Match;

/// <summary> 경기장 조명 셋 클래스 </summary>
public class StadiumLightSetter
{
	StadiumManager mgr;

	/// <summary> 등록된 광원 정보 </summary>
	public Light directional = null;
	public Light point = null;
	public Light spot = null;
	public Light spot2 = null;
	public ReflectionProbe reflection = null;

	public StadiumLightData lightData { get; private set; }

    public StadiumLightSetter()
    {}

	public void Initialize(StadiumManager _mgr)
	{
		mgr = _mgr;
        // 씬에 설정되어 있는 광원의 정보 찾기
        GameObject light = GameObject.Find("[Light]");
        if (null != light)
        {
            for (int i = 0; i < light.transform.childCount; ++i)
            {
                Transform child = light.transform.GetChild(i);
                if (null != child)
                {
                    // Children are matched by exact name; a light that is not found stays null,
                    // and its Set_ step then does nothing.
                    if (child.name.Equals("Light_Directional"))
                        directional = child.GetComponent<Light>();
                    if (child.name.Equals("Light_Point"))
                        point = child.GetComponent<Light>();
                    if (child.name.Equals("Light_Spot (1)"))
                        spot = child.GetComponent<Light>();
                    if (child.name.Equals("Light_Spot (2)"))
                        spot2 = child.GetComponent<Light>();
                    if (child.name.Equals("Light_Reflection"))
                        reflection = child.GetComponent<ReflectionProbe>();
                }
            }
        }
	}

	/// <summary> 경기장 조명 세팅 wrap(타임타입 변경시만 씬 세팅) </summary>
	public void Set(int inning, int transDay2Night)
	{
		// With transDay2Night 6, innings 0 to 5 are Day and 6 onward Night. At inning 6 the type
		// changes, so the skybox texture is swapped to nightTex before the value-only pass below.
		TimeType beforeType = mgr.currTime;
		mgr.currTime = (inning < transDay2Night) ? TimeType.Day : TimeType.Night;
		if(beforeType != mgr.currTime && null != lightData)		// no light data loaded: nothing to set, as Set(inning, bInit) below
			Set_Scene(inning, true);
		Set(inning, false);
	}

	/// <summary>
	/// Spot applies the same mode to both spot lights; any other LightType leaves every light
	/// unchanged.
	/// </summary>
	public void SetShadowType(LightType type, LightShadows shadowType)
	{
		switch(type)
		{
		case LightType.Directional:
			if(null != directional)
				directional.shadows = shadowType;
			break;
		case LightType.Spot:
			if(null != spot)
				spot.shadows = shadowType;
			if(null != spot2)
				spot2.shadows = shadowType;
			break;
		case LightType.Point:
			if(null != point)
				point.shadows = shadowType;
			break;
		}
	}

	/// <summary>
	/// Runs a full pass with bInit true, so the reflection cubemap and skybox texture are looked
	/// up; later passes with false only adjust values.
	/// </summary>
	public void Set(int inning, StadiumLightData data)
	{
		lightData = data;
		Set(inning, true);
	}

	/// <summary> 각 조명별로 세팅해주기 </summary>
	public void Set(int inning, bool bInit = false)
	{
		if(null == lightData)
			return;

		Set_Direction(inning);
		Set_Point(inning);	
		Set_Spot(inning);
		Set_Reflection(inning, bInit);
        Set_Scene(inning, bInit);
	}
   

    // directional light
    private void Set_Direction(int inning)
	{
		if(null == lightData.direction[inning])
			return;

		if(null == directional)
			return;

		directional.transform.rotation = Quaternion.Euler(lightData.direction[inning].rotation);		
		directional.color = lightData.direction[inning].color;
		directional.intensity = lightData.direction[inning].intensity;
		directional.bounceIntensity = lightData.direction[inning].indirectMultiplier;

		directional.shadows = lightData.direction[inning].shadow;
		directional.shadowStrength = lightData.direction[inning].shadowStrength;
		
		// Active state is applied last, so the light's values are written even when it ends up
		// disabled.
		directional.gameObject.SetActive(lightData.direction[inning].isActive);
	}

	// point light
	private void Set_Point(int inning)
	{
		if(null == lightData.point[inning])
			return;

		if(null == point)
			return;
		point.transform.position = lightData.point[inning].position;
		point.color = lightData.point[inning].color;
        point.range = lightData.point[inning].range;
		point.intensity = lightData.point[inning].intensity;
		point.bounceIntensity = lightData.point[inning].indirectMultiplier;

		point.shadows = lightData.point[inning].shadow;
		point.shadowStrength = lightData.point[inning].shadowStrength;

		point.gameObject.SetActive(lightData.point[inning].isActive);
	}

	// spot light
	private void Set_Spot(int inning)
	{
		if(null == lightData.spot[inning])
			return;

		if(null == spot)
			return;
		spot.transform.position = lightData.spot[inning].position;
		spot.color = lightData.spot[inning].color;
        spot.range = lightData.spot[inning].range;
        spot.spotAngle = lightData.spot[inning].spotAngle;
		spot.intensity = lightData.spot[inning].intensity;
		spot.bounceIntensity = lightData.spot[inning].indirectMultiplier;

		spot.shadows = lightData.spot[inning].shadow;
		spot.shadowStrength = lightData.spot[inning].shadowStrength;
	
		spot.gameObject.SetActive(lightData.spot[inning].isActive);

		// spot2 gets exactly the same values as spot, and is only reached when spot exists.
		if(null == spot2)
			return;

		spot2.transform.position = lightData.spot[inning].position;
		spot2.color = lightData.spot[inning].color;
        spot2.range = lightData.spot[inning].range;
        spot2.spotAngle = lightData.spot[inning].spotAngle;
		spot2.intensity = lightData.spot[inning].intensity;
		spot2.bounceIntensity = lightData.spot[inning].indirectMultiplier;

		spot2.shadows = lightData.spot[inning].shadow;
		spot2.shadowStrength = lightData.spot[inning].shadowStrength;

		spot2.gameObject.SetActive(lightData.spot[inning].isActive);
	}

    // reflection probe
    private void Set_Reflection(int inning, bool bInit)
    {
		if(null == lightData.reflection[inning])
			return;

        if (null == reflection)
            return;

        // The cubemap is looked up by name only on init passes; intensity is applied on every
        // pass.
        if (bInit)
            reflection.customBakedTexture = mgr.resourceMgr.FindTexture(lightData.reflection[inning].cubeTex);
        reflection.intensity = lightData.reflection[inning].intensity;
    }

    /// <summary> 스카이박스 세팅 </summary>
    private void Set_Scene(int inning, bool bInit)
	{
		if(null == lightData.scene[inning])
			return;

        if (bInit)
        {
            // Both the material and the texture must be found; otherwise the skybox is left as it
            // was.
            Material skyBoxMt = mgr.resourceMgr.FindMaterial("SkyMat");
            Texture skyBoxTex = mgr.resourceMgr.FindTexture((mgr.currTime == TimeType.Day) ? lightData.scene[inning].dayTex : lightData.scene[inning].nightTex);
            if (null != skyBoxTex && null != skyBoxMt)
            {
                skyBoxMt.SetTexture("_Tex", skyBoxTex);
                skyBoxMt.SetColor("_Tint", lightData.scene[inning].tintColor);
                skyBoxMt.SetFloat("_Rotation", lightData.scene[inning].rotation);
                RenderSettings.skybox = skyBoxMt;
            }
        }
        else
        {
            // Non-init passes edit whatever material RenderSettings.skybox holds, normally the one
            // assigned by an earlier init pass.
            RenderSettings.skybox.SetColor("_Tint", lightData.scene[inning].tintColor);
            RenderSettings.skybox.SetFloat("_Rotation", lightData.scene[inning].rotation);
        }

        // Ambient color is set on every pass, init or not.
        RenderSettings.ambientLight = lightData.scene[inning].ambientColor;
    }
}
