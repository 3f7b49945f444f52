/*
 * Loads each shader's name together with its texture and value slot names into a dictionary keyed
 * by shader name. Every line has a fixed width: name, texture count, color texture name, four
 * texture names, value count, three value names and a blend flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShaderData
{
    public string name;

    public int textureCount;
    public string textureColorName;
    public string[] textureName;

    public int valueCount;
    public string[] valueName;

    public bool useBlendColor;
}

public class ShaderTBL : Singleton<ShaderTBL>, ITable
{
    private Dictionary<string, ShaderData> dicData;
   
    public ShaderTBL()
    {
        dicData = new Dictionary<string, ShaderData>();
    }

    public override string ToString() { return string.Format("ShaderTBL({0})", dicData.Count); }

    public bool Initialize()
    {
        return (LoadData("TBL", "ShaderTBL"));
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

            ShaderData data = new ShaderData();
            data.name = buffer[index++];

            data.textureCount = int.Parse(buffer[index++]);
            data.textureColorName = buffer[index++];
            // Always reads four slots, whatever textureCount says. The count is stored separately
            // and does not limit how many columns are read.
            data.textureName = new string[4];
            for (int i = 0; i < 4; i ++ )
            {
                data.textureName[i] = buffer[index++];
            }

            data.valueCount = int.Parse(buffer[index++]);
            data.valueName = new string[3];
            for (int i = 0; i < 3; i++)
            {
                data.valueName[i] = buffer[index++];
            }

            // True only when the column is exactly 1.
            data.useBlendColor = (int.Parse(buffer[index++]) == 1) ? true : false;

            // A repeated shader name makes Dictionary.Add throw.
            dicData.Add(data.name, data);
        }

        tr.Close();

        return true;
    }

    // 기존 코드와 통일성을 위해 static 으로 정의
    public static ShaderData GetData(string shaderName)
    {
        // For an unknown name the error is logged and null is returned.
        ShaderData data = null;
        if (Inst.dicData.TryGetValue(shaderName, out data) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : Shader({1}) is not exists!", Inst.ToString(), shaderName);
        } 
        return data;
    }
}
