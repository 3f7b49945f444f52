/*
 * Loads lists of property-name strings, one list per shaderProperty. Each line gives a type, then
 * a count, then that many names. The count is appended to listPropertyCount, and the names are
 * copied into an array stored in hashProperty under the type.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShaderCodePropertyTBL : Singleton<ShaderCodePropertyTBL>, ITable
{
    private Dictionary<shaderProperty, string[]> hashProperty;
    private List<int> listPropertyCount;

    public ShaderCodePropertyTBL()
    {
        hashProperty = new Dictionary<shaderProperty, string[]>();
        listPropertyCount = new List<int>();
    }

    public override string ToString() { return string.Format("ShaderCodePropertyTBL({0})", listPropertyCount.Count); }

    public bool Initialize()
    {
        return (LoadData("TBL", "ShaderCodeProperty"));
    }

    public void Destroy()
    {
        hashProperty.Clear();
        listPropertyCount.Clear();
    }

    private bool LoadData(string path, string file)
    {
        TableReader tr = new TableReader();
        if (!tr.Open(path, file, false)) { return false; }

        string[] buffer;
        while (tr.ReadLine(out buffer))
        {
            int index = 0;

            shaderProperty type = (shaderProperty)int.Parse(buffer[index++]);

            // Counts are appended in line order but read back by (int)type, so line n must carry
            // type n for counts and types to match. For example, the second line must have type 1.
            listPropertyCount.Add(int.Parse(buffer[index++]));

            if (hashProperty.TryGetValue(type, out string[] lstProperty) == false )
            {
                // A repeated type reuses the existing array and overwrites its names.
                lstProperty = new string[listPropertyCount[(int)type]];
                hashProperty.Add(type, lstProperty);
            }

            for ( int i = 0; i < listPropertyCount[(int)type]; i ++ )
            {
                lstProperty[i] = buffer[index++];
            }
        }

        tr.Close();

        return true;
    }

    // 기존 코드와 통일성을 위해 static 으로 정의
    public static int GetPropertyCount(shaderProperty type)
    {
        // Throws ArgumentOutOfRangeException for a type beyond the number of lines loaded.
        return Inst.listPropertyCount[(int)type];
    }

    public static string GetPropertyName(shaderProperty type, int index)
    {
        if ( Inst.hashProperty.TryGetValue(type, out string[] lstName) == true )
        {
            // An unknown type yields an empty string, but an index outside the stored array
            // throws.
            return lstName[index];
        }

        return string.Empty;
    }

}
