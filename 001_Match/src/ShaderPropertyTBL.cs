/*
 * Records, for each shader name, which texture, color and float slots the shader uses, and counts
 * those slots on request. ShaderProperty holds three bool arrays sized by the shaderTexture,
 * shaderColor and shaderFloatValue enums. LoadData fills them from one column per slot after the
 * name, in that order. GetTextureCount, GetColorCount and GetFloatValueCount each look the shader
 * up through GetData and count the true flags. For an unknown shader they return 0, after GetData
 * has logged the error.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShaderProperty
{
    public string name;
    public bool[] texture;
    public bool[] color;
    public bool[] floatValue;

    public ShaderProperty()
    {
        // Each array has one entry per enum value below total, so the IsContain methods index
        // directly by the enum.
        texture = new bool[(int)shaderTexture.total];
        color = new bool[(int)shaderColor.total];
        floatValue = new bool[(int)shaderFloatValue.total];
    }
    public bool IsContainTexture(shaderTexture type) { return texture[(int)type]; }
    public bool IsContainColor(shaderColor type) { return color[(int)type]; }
    public bool IsContainFloatValue(shaderFloatValue type) { return floatValue[(int)type]; }
}

public class ShaderPropertyTBL : Singleton<ShaderPropertyTBL>, ITable
{
    private Dictionary<string, ShaderProperty> dicData;

    public ShaderPropertyTBL()
    {
        dicData = new Dictionary<string, ShaderProperty>();
    }

    public override string ToString() { return string.Format("ShaderPropertyTBL({0})", dicData.Count); }

    public bool Initialize()
    {
        return (LoadData("TBL", "ShaderProperty"));
    }

    public void Destroy()
    {
        dicData.Clear();
    }

    private bool LoadData(string path, string file)
    {
        TableReader tr = new TableReader();
        if (!tr.Open(path, file)) { return false; }

        string[] buffer;
        while (tr.ReadLine(out buffer))
        {
            int index = 0;
            ShaderProperty data = new ShaderProperty();
            data.name = buffer[index++];

            // Only a value of exactly 1 counts as present; 0, 2 or any other number reads as
            // false. Non-numeric text makes int.Parse throw.
            for (int i = 0; i < (int)shaderTexture.total; i++)
            {
                data.texture[i] = (int.Parse(buffer[index++]) == 1) ? true : false;
            }

            for (int i = 0; i < (int)shaderColor.total; i++)
            {
                data.color[i] = (int.Parse(buffer[index++]) == 1) ? true : false;
            }

            for (int i = 0; i < (int)shaderFloatValue.total; i++)
            {
                data.floatValue[i] = (int.Parse(buffer[index++]) == 1) ? true : false;
            }

            // Keyed by name, so a repeated shader name makes Dictionary.Add throw.
            dicData.Add(data.name, data);
        }

        tr.Close();

        return true;
    }

    // 기존 코드와 통일성을 위해 static 으로 정의
    public static ShaderProperty GetData(string shaderName)
    {
        ShaderProperty data = null;
        if (Inst.dicData.TryGetValue(shaderName, out data) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : Shader({1}) is not exists!", Inst.ToString(), shaderName);
        }
        return data;
    }
    public static int GetTextureCount(string shaderName)
    {
        int cnt = 0;
        // Example: a shader with texture flags 1, 0 and 1 yields a count of 2.
        ShaderProperty data = GetData(shaderName);
        if (data != null)
        {
            for (int i = 0; i < data.texture.Length; i++)
            {
                if (data.texture[i])
                {
                    cnt++;
                }
            }
        }
        return cnt;
    }
    public static int GetColorCount(string shaderName)
    {
        int cnt = 0;
        ShaderProperty data = GetData(shaderName);
        if ( data != null )
        {
            for (int i = 0; i < data.color.Length; i++)
            {
                if (data.color[i])
                {
                    cnt++;
                }
            }
        }
        return cnt;
    }
    public static int GetFloatValueCount(string shaderName)
    {
        int cnt = 0;
        ShaderProperty data = GetData(shaderName);
        if (data != null)
        {
            for (int i = 0; i < data.floatValue.Length; i++)
            {
                if (data.floatValue[i])
                {
                    cnt++;
                }
            }
        }
        return cnt;
    }

}
