/*
 * Loads the PlayerPosition table into a dictionary keyed by TID, where each row gives one integer
 * per position slot. Lookups go through Inst after Initialize has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerPositionData
{
    public int TID;
    /// <summary>
    /// Thirteen slots, but the loader fills only indexes 2 to 12, so slots 0 and 1 stay 0 for every
    /// row.
    /// </summary>
    public int[] position = new int[13];
}

public class PlayerPositionTBL : Singleton<PlayerPositionTBL>, ITable
{
    private Dictionary<int, PlayerPositionData> dicData;

    
    public PlayerPositionTBL()
    {
        dicData = new Dictionary<int, PlayerPositionData>();
    }

    override public string ToString()
    {
        return string.Format("PlayerPositionTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "PlayerPosition");
    }

    public void Destroy()
    {
        dicData.Clear();
    }

    private bool LoadData(string path, string file)
    {
        TableReader reader = new TableReader();

        if (false == reader.Open(path, file, false))
        {
            return false;
        }

        string[] buffer;

        while (reader.ReadLine(out buffer))
        {
            PlayerPositionData data = new PlayerPositionData();

            int i = 0;

            // A row is the TID followed by eleven values, stored in order into slots 2 through 12.
            // The second column lands in position[2] and the twelfth in position[12].
            data.TID = int.Parse(buffer[i++]);
            data.position[2] = int.Parse(buffer[i++]);
            data.position[3] = int.Parse(buffer[i++]);
            data.position[4] = int.Parse(buffer[i++]);
            data.position[5] = int.Parse(buffer[i++]);
            data.position[6] = int.Parse(buffer[i++]);
            data.position[7] = int.Parse(buffer[i++]);
            data.position[8] = int.Parse(buffer[i++]);
            data.position[9] = int.Parse(buffer[i++]);
            data.position[10] = int.Parse(buffer[i++]);
            data.position[11] = int.Parse(buffer[i++]);
            data.position[12] = int.Parse(buffer[i++]);
            
            dicData.Add(data.TID, data);
        }

        reader.Close();

        return true;
    }

    static public PlayerPositionData GetData(int positionID)
    {
        PlayerPositionData data = null;

        // An unknown TID is logged and null is returned; the parameter is matched against the row
        // TID.
        if (false == Inst.dicData.TryGetValue(positionID, out data))
        {
            Debug.LogErrorFormat("[TBL] {0} : positionID ({1}) is not exists!", Inst.ToString(), positionID);
        }

        return data;
    }
}
