/*
 * Loads sound definitions and looks them up by group and play type. SoundList parses each line
 * into a SoundData and stores it under a combined key from SoundData.SoundKey. SoundListTBL is the
 * singleton that owns one SoundList and forwards GetSound to it.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundData
{
    public int soundID;
    public SoundGroupType groupType;
    public int playType;
    public string filepath;
    public int adjustVolume;
    public bool loop;

    public int soundKey { get { return SoundKey(groupType, playType); } }
    public static int SoundKey(SoundGroupType gType, int pType)
    {
        // Example: group value 3 with play type 25 gives key 3025. Play types must stay between 0
        // and 999, or they run into another group's keys.
        return (int)gType * 1000 + pType;
    }
}

public class SoundListTBL : Singleton<SoundListTBL>, ITable
{
    private SoundList lstSound = new SoundList("SoundListTBL");

    public SoundListTBL()
    {
    }

    public override string ToString() { return lstSound.ToString(); }

    public bool Initialize()
    {
        return (lstSound.Load("TBL", "SoundList", false));
    }

    public void Destroy()
    {
        lstSound.Clear();
    }

    public static SoundData GetSound(SoundGroupType groupType, int playType)
    {
        return Inst.lstSound.GetSound(groupType, playType);
    }
}

public class SoundList 
{
    public SoundList(string name, bool log = false) 
    {
        tblName = name;
        logView = log;
        dicData = new Dictionary<int, SoundData>();
    }

    public string tblName { get; private set; }
    public bool logView { get; private set; }
    public Dictionary<int, SoundData> dicData { get; private set; }

    /// <summary>
    /// Declared with new, so it replaces object.ToString only for calls made through a
    /// SoundList-typed reference.
    /// </summary>
    public new string ToString() { return string.Format("{0}({1})", tblName, dicData.Count); }

    public bool Load(string path, bool res)
    {
        TableReader tr = new TableReader();
        if (!tr.Open(path, res)) { return false; }

        return LoadData(tr);
    }

    public bool Load(string path, string file, bool res)
    {
        TableReader tr = new TableReader();
        if (!tr.Open(path, file, res)) { return false; }

        return LoadData(tr);
    }

    public void Clear()
    {
        dicData.Clear();
    }

    // Data Read
    private bool LoadData(TableReader tr)
    {
        string[] buffer;
        while (tr.ReadLine(out buffer))
        {
            SoundData data = new SoundData();

            int index = 0;
            data.soundID = int.Parse(buffer[index++]);
            data.groupType = (SoundGroupType)int.Parse(buffer[index++]);
            data.playType = int.Parse(buffer[index++]);
            data.filepath = buffer[index++];
            data.adjustVolume = int.Parse(buffer[index++]);
            data.loop = (int.Parse(buffer[index++]) == 1) ? true : false;

            // Uses indexer assignment, so a later line with the same group and play type replaces
            // the earlier one instead of throwing.
            dicData[data.soundKey] = data;
        }

        tr.Close();

        return true;
    }

    public SoundData GetSound(SoundGroupType groupType, int playType)
    {
        SoundData data = null;
        if (dicData.TryGetValue(SoundData.SoundKey(groupType, playType), out data) == false)
        {
            // A missing sound returns null. The error is logged only when the list was built with
            // log set, and SoundListTBL builds its list without it.
            if (logView) { Debug.LogErrorFormat("[TBL] {0} : data({1}.{2}) is not exists!", ToString(), groupType, playType); }
        }
        return data;
    }

}
