/*
 * Reads a pitch table into records keyed by zero-based row order and returns them by that key. A
 * lookup that misses returns null, which callers use to detect running off either end.
 */
using System.Collections.Generic;

public class BallTestData
{
    public string name;
    public float beginX;
    public float beginY;
    public float beginZ;
    public float endX;
    public float endY;
    public float endZ;
    public float moveX;
    public float moveY;
    public float angle;
}



public class BallTestDataTBL
{
    private Dictionary<int, BallTestData> dicData;
        
    public BallTestDataTBL()
        : base()
    {
        dicData = new Dictionary<int, BallTestData>();
    }

    public bool Initialize()
    {
        // Returns false when the table cannot be opened, leaving the dictionary empty.
        return LoadData("TBL", "BallTestDataTBL");
    }

    private bool LoadData(string path, string file)
    {
        TableReader tableReader = new TableReader();
        if (!tableReader.Open(path, file))
            return false;

        string[] input;
        int index = 0;
        while (tableReader.ReadLine(out input))
        {
            BallTestData data = new BallTestData();
            int idx = 0;

            // Each row must hold a name followed by nine numbers in this order; a short row or an
            // unparsable number throws and stops the load before Close.
            data.name = input[idx++];
            data.beginX = float.Parse(input[idx++], System.Globalization.CultureInfo.InvariantCulture);
            data.beginY = float.Parse(input[idx++], System.Globalization.CultureInfo.InvariantCulture);
            data.beginZ = float.Parse(input[idx++], System.Globalization.CultureInfo.InvariantCulture);
            data.endX = float.Parse(input[idx++], System.Globalization.CultureInfo.InvariantCulture);
            data.endY = float.Parse(input[idx++], System.Globalization.CultureInfo.InvariantCulture);
            data.endZ = float.Parse(input[idx++], System.Globalization.CultureInfo.InvariantCulture);
            data.moveX = float.Parse(input[idx++], System.Globalization.CultureInfo.InvariantCulture);
            data.moveY = float.Parse(input[idx++], System.Globalization.CultureInfo.InvariantCulture);
            data.angle = float.Parse(input[idx++], System.Globalization.CultureInfo.InvariantCulture);

            dicData.Add(index++, data);
        }
        tableReader.Close();

        return true;
    }

    public int GetDataCount()
    {
        return dicData.Count;
    }

    public BallTestData GetData(int no)
    {
        BallTestData data = null;
        if (!dicData.TryGetValue(no, out data))
        {
        }
        return data;
    }
}
