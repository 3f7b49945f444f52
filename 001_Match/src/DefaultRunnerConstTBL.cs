using UnityEngine;

namespace Match
{
    //-- Desc : the runner defaults of the match engine (base speed, start delays, lead, steal).
    //          One value per DefaultRunnerConstType: rows "id,value", id = the enum's numeric value; every id must be present once.
    public class DefaultRunnerConstTBL : Singleton<DefaultRunnerConstTBL>, ITable
    {
        float[] data = null;
        int rowCount = 0;

        public DefaultRunnerConstTBL()
        {
            data = new float[(int)DefaultRunnerConstType.total];
        }

        public override string ToString()
        {
            return string.Format("DefaultRunnerConstTBL({0})", rowCount);
        }

        public bool Initialize()
        {
            return LoadData("TBL", "DefaultRunnerConst");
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

        public static float GetData(DefaultRunnerConstType type)
        {
            if ((int)type < 0 || Singleton<DefaultRunnerConstTBL>.Inst.data.Length <= (int)type)
            {
                Debug.LogErrorFormat("[TBL] {0} : type({1}) find failed!", Singleton<DefaultRunnerConstTBL>.Inst.ToString(), type);
                return 0;
            }
            return Singleton<DefaultRunnerConstTBL>.Inst.data[(int)type];
        }
    }
}
