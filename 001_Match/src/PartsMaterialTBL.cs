/*
 * Loads the parts material table into a dictionary that maps each parts TID to a list of its
 * material rows, sorted by materialIndex. Initialize calls LoadData, which parses each row column
 * by column, appends it to its TID's list, and sorts every list once all rows are read. GetData is
 * static and reads through the Inst singleton, so Initialize must run before any lookup. Destroy
 * empties the dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PartsMaterialData
{
    /// <summary>
    /// Each row has 6 fixed columns, then these 7 texture columns and 7 color columns, so it needs
    /// at least 20 columns; a shorter row makes buffer[i++] throw.
    /// </summary>
    public const int textureCount = 7;      // shaderTexture _MainTex .. _VarMask
    public const int colorCount = 7;        // shaderColor _MainCol .. _VarCol4

    public int TID;                 // 파츠 TID (PartsItemTBL)
    public int materialIndex;       // 재질 번호 (1 부터)
    public string name;             // 내부 이름
    public string mesh;             // 메시 ("-" : 없음)
    public string material;         // 재질 ("-" : 없음)
    public string shader;           // 셰이더 ("<group>/<ShaderPropertyTBL name>")
    public string[] textures;       // shaderTexture 순서 (빈 칸 : 없음)
    public int[] colors;            // shaderColor 순서 (InGameColorTBL TID)
    public float[] values;          // shaderFloatValue 순서
}

// 파츠 재질 TBL (한 파츠에 재질 여러 행)
// Row: TID,materialIndex,name,mesh,material,shader,texture x 7,color x 7,value x (나머지 열 : shaderFloatValue 순서)
//==================================================================================================
public class PartsMaterialTBL : Singleton<PartsMaterialTBL>, ITable
{
    private Dictionary<int, List<PartsMaterialData>> dicData;

    public PartsMaterialTBL()
    {
        dicData = new Dictionary<int, List<PartsMaterialData>>();
    }

    override public string ToString()
    {
        return string.Format("PartsMaterialTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "PartsMaterial");
    }

    public void Destroy()
    {
        dicData.Clear();
    }

    private bool LoadData(string path, string file)
    {
        TableReader reader = new TableReader();

        // If the file cannot be opened, no rows are parsed and the dictionary keeps whatever it
        // already held.
        if (false == reader.Open(path, file, false))
        {
            return false;
        }

        string[] buffer;

        while (reader.ReadLine(out buffer))
        {
            PartsMaterialData data = new PartsMaterialData();

            int i = 0;

            data.TID = int.Parse(buffer[i++]);
            data.materialIndex = int.Parse(buffer[i++]);
            data.name = buffer[i++];
            data.mesh = buffer[i++];
            data.material = buffer[i++];
            data.shader = buffer[i++];

            data.textures = new string[PartsMaterialData.textureCount];
            for (int t = 0; t < data.textures.Length; t++)
            {
                data.textures[t] = buffer[i++];
            }

            data.colors = new int[PartsMaterialData.colorCount];
            for (int c = 0; c < data.colors.Length; c++)
            {
                // Color columns must hold integers; an empty cell makes int.Parse throw, while an
                // empty texture cell above is kept as an empty string.
                data.colors[c] = int.Parse(buffer[i++]);
            }

            // Every column after the 20 fixed ones becomes a float: a 23-column row gives 3
            // values, and a 20-column row gives an empty array.
            data.values = new float[buffer.Length - i];
            for (int v = 0; v < data.values.Length; v++)
            {
                // Invariant culture makes "0.5" parse the same whatever the device locale.
                data.values[v] = float.Parse(buffer[i++], System.Globalization.CultureInfo.InvariantCulture);
            }

            // Rows sharing a TID go into one list; a repeated materialIndex is not rejected.
            List<PartsMaterialData> list = null;
            if (false == dicData.TryGetValue(data.TID, out list))
            {
                list = new List<PartsMaterialData>();
                dicData.Add(data.TID, list);
            }
            list.Add(data);
        }

        reader.Close();

        // The sort runs after all rows are read, so rows listed out of order in the file still end
        // up ordered by materialIndex.
        foreach (List<PartsMaterialData> list in dicData.Values)
        {
            list.Sort((left, right) => left.materialIndex.CompareTo(right.materialIndex));
        }

        return true;
    }

    /// <summary> 파츠의 재질 목록 (materialIndex 순서) </summary>
    static public bool GetData(int TID, out List<PartsMaterialData> list)
    {
        // On a miss the error is logged, list is left null, and the method returns false.
        if (false == Inst.dicData.TryGetValue(TID, out list))
        {
            Debug.LogErrorFormat("[TBL] {0} : parts({1}) is not exists!", Inst.ToString(), TID);
            return false;
        }

        return true;
    }
}
