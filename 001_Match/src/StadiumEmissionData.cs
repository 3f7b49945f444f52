/*
 * Holds the emission settings for one stadium, graphic quality, weather and time, with one list of
 * EmissionData for each InningType value. Find matches an entry by object name and material name.
 * The Set overloads either update a matched entry in place or replace whole lists with new copies.
 * Because of those copies, later edits to the source objects do not reach this one.
 */
using UnityEngine;
using System.Collections.Generic;


public class EmissionData
{
    public string objectName;
    public string material; // 머터리얼 자체 이름
    public float intensity;
    public float useColor;
    public Color32 color1;
    public Color32 color2;
    public float animSpeed;

    public EmissionData()
    {
        objectName = string.Empty;
        material = string.Empty;
    }

    /// <summary>
    /// Copies every field. Color32 is a struct, so the colors are copied by value, and the strings
    /// are immutable, so the two objects share nothing that can change.
    /// </summary>
    public void Set(EmissionData data)
    {
        objectName = data.objectName;
        material = data.material;
        intensity = data.intensity;
        useColor = data.useColor;
        color1 = data.color1;
        color2 = data.color2;
        animSpeed = data.animSpeed;
    }
}

public class StadiumEmissionData
{ 
    public int stadiumTID;
    public GameSetting.GraphicQuality option;
    public WeatherType weather;
    public TimeType time;

    public int objectCount; // 설정되어 있는 오브젝트들의 갯수
    public List<EmissionData>[] emission; // 0에는 모두 같은 설정값이 들어가 있음//

    public StadiumEmissionData()
    {
        // The array length is InningType.Max, so a valid inning index runs from 0 to Max minus
        // one. Any other index throws in Find and in every Set overload that takes an inning.
        emission = new List<EmissionData>[(int)Match.InningType.Max];
        for ( int i = 0; i < (int)Match.InningType.Max; i ++ )
        {
            emission[i] = new List<EmissionData>();
        }
    }

    /// <summary>
    /// Linear search that returns the first entry whose object and material names both match, or
    /// null. A null objectName throws on Equals.
    /// </summary>
    public EmissionData Find(int inning, string objectName, string materialName)
    {
        foreach ( EmissionData data in emission[inning] )
        {
            if ( objectName.Equals(data.objectName) && materialName.Equals(data.material) )
            {
                return data;
            }
        }
        return null;
    }

    public void Set(int inning, string objectName, string materialName, EmissionData data)
    {
        EmissionData find = Find(inning, objectName, materialName);
        // When no entry matches, nothing is added, so this overload only changes entries that
        // already exist.
        if ( find != null )
        {
            find.Set(data);
        }
    }

    public void Set(StadiumEmissionData data, bool IsInit = true)
    {
        // With IsInit false, only the lists are replaced, and this object keeps its own stadium,
        // quality, weather and time.
        if (IsInit)
        {
            stadiumTID = data.stadiumTID;
            option = data.option;
            weather = data.weather;
            time = data.time;
        }
        for (int i = 0; i < (int)Match.InningType.Max; i++)
        {
            // The list is cleared before copying, so it ends holding exactly the source's entries
            // and is not merged with them.
            emission[i].Clear();

            foreach (EmissionData src in data.emission[i])
            {
                EmissionData tgt = new EmissionData();
                tgt.Set(src);
                emission[i].Add(tgt);
            }
        }
    }

    public void Set(List<EmissionData> list, int inning)
    {
        // Replaces one inning's list with copies of the given entries, leaving the other innings
        // as they were.
        emission[inning].Clear();
        
        foreach (EmissionData src in list)
        {
            EmissionData tgt = new EmissionData();
            tgt.Set(src);
            emission[inning].Add(tgt);
        }
    }
}
