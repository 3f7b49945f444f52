/*
 * Holds one float per SliceBattedBallData value, read from the first line of its table, where
 * column i sets slot i. GetData returns the slot, or logs an error and returns 0 when the value
 * lies beyond the array.
 */
using UnityEngine;

public class SliceBattedBallTBL : Singleton<SliceBattedBallTBL>, ITable
{
    private float[] data;

    public SliceBattedBallTBL()
    {
        data = new float[(int)SliceBattedBallData.Max];
    }

    public override string ToString() { return string.Format("SliceBattedBallTBL({0})", data.Length); }

    public bool Initialize()
    {
        return (LoadData("TBL", "SliceBattedBall"));
    }

    /// <summary>
    /// Nothing is reset here, so the loaded values stay in place.
    /// </summary>
    public void Destroy()
    {
    }

    private bool LoadData(string path, string file)
    {
        TableReader tr = new TableReader();
        if (!tr.Open(path, file)) { return false; }

        string[] buffer;

        // 한줄만 사용
        if (tr.ReadLine(out buffer))
        {
            // Extra columns are logged and ignored. Missing columns leave their slots at 0.
            for (int i = 0; i < buffer.Length; i++)
            {
                if (AddData(i, float.Parse(buffer[i], System.Globalization.CultureInfo.InvariantCulture)) == false)
                {
                    Debug.LogErrorFormat("[TBL] {0} : data({1}) add failed!", ToString(), (AIDefenseConstantsType)i);
                }
            }
        }

        tr.Close();

        return true;
    }

    private bool AddData(int index, float value)
    {
        if ((0 <= index) && (index < data.Length))
        {
            data[index] = value;
            return true;
        }

        return false;
    }

    public static float GetData(SliceBattedBallData type)
    {
        if (Inst.data.Length <= (int)type)
        {
            Debug.LogErrorFormat("[TBL] {0} : type({1}) find failed!", Inst.ToString(), type);
            return 0;
        }
        return Inst.data[(int)type];
    }

}
