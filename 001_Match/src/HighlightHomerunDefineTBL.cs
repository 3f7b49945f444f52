using UnityEngine;

//-- Desc : the forced hit (angles and force) of a home run shown in a highlight.
//          One value per HighlightHomerunDefineType: rows "id,value", id = the enum's numeric value; every id must be present once.
public class HighlightHomerunDefineTBL : Singleton<HighlightHomerunDefineTBL>, ITable
{
    float[] data = null;
    int rowCount = 0;

    public HighlightHomerunDefineTBL()
    {
        data = new float[(int)HighlightHomerunDefineType.Max];
    }

    public override string ToString()
    {
        return string.Format("HighlightHomerunDefineTBL({0})", rowCount);
    }

    public bool Initialize()
    {
        return LoadData("TBL", "HighlightHomerunDefine");
    }

    public void Destroy()
    {
        System.Array.Clear(data, 0, data.Length);
        rowCount = 0;
    }

    bool LoadData(string path, string file)
    {
        Destroy();

        TableReader reader = new TableReader();
        if (!reader.Open(path, file, false))
            return false;

        int version;
        reader.ReadVersion(out version);

        bool[] loaded = new bool[data.Length];
        string[] words;
        while (reader.ReadLine(out words))
        {
            int id = int.Parse(words[0]);
            if (id < 0 || data.Length <= id || loaded[id])
            {
                Debug.LogErrorFormat("[TBL] {0} : row({1}) is out of range or repeated!", ToString(), id);
                reader.Close();
                Destroy();
                return false;
            }
            data[id] = float.Parse(words[1]);
            loaded[id] = true;
            rowCount++;
        }

        reader.Close();

        if (rowCount != data.Length)
        {
            Debug.LogErrorFormat("[TBL] {0} : {1} rows, {2} expected!", ToString(), rowCount, data.Length);
            Destroy();
            return false;
        }
        return true;
    }

    public static float GetData(HighlightHomerunDefineType type)
    {
        if ((int)type < 0 || Singleton<HighlightHomerunDefineTBL>.Inst.data.Length <= (int)type)
        {
            Debug.LogErrorFormat("[TBL] {0} : type({1}) find failed!", Singleton<HighlightHomerunDefineTBL>.Inst.ToString(), type);
            return 0;
        }
        return Singleton<HighlightHomerunDefineTBL>.Inst.data[(int)type];
    }
}
