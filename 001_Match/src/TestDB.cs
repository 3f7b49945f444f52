/*
 * Stores one int and one float in PlayerPrefs under keys built by a key-generating delegate from a
 * unique key plus a field name. Load, Save and Clear read, write and delete both values.
 */
using UnityEngine;
using System.Security.Cryptography;

public class TestDB : IClientDB
{

    GenerateKeyHandler ry;
    string uniqueKey;

    TestDBData data;

    public TestDB(string _uniqueKey, GenerateKeyHandler handle)
    {
        uniqueKey = _uniqueKey;
        ry = handle;
        data = new TestDBData();
        data.testValue_I = new IntDB(ry(uniqueKey, "index"), 0);
        data.testValue_F = new FloatDB(ry(uniqueKey, "value"), 0.0f);
    }

    public event GenerateKeyHandler genkey
    {
        add { ry += value; }
        remove { ry -= value; }
    }

    public void Load(int flag)
    {
        // Load rebuilds the keys through ry on each call, while Save and Clear use the keys fixed
        // at construction, so handlers added via genkey change only the keys Load reads.
        data.testValue_I.value = PlayerPrefs.GetInt(ry(uniqueKey, "index"));
        data.testValue_F.value = PlayerPrefs.GetFloat(ry(uniqueKey, "value"));
    }

    public void Save(int flag)
    {
        PlayerPrefs.SetInt(data.testValue_I.key, data.testValue_I.value);
        PlayerPrefs.SetFloat(data.testValue_F.key, data.testValue_F.value);
    }

    public void Clear(int flag)
    {
        PlayerPrefs.DeleteKey(data.testValue_I.key);
        PlayerPrefs.DeleteKey(data.testValue_F.key);
    }

    public void Apply(DBBase value, int flag = -1)
    {
        data.Set((TestDBData)value);
    }
    public void Apply(System.Collections.Generic.List<DBBase> lst, int flag = -1)
    {
        // TestDB 에는 해당사항 없음
    }
    public void OverLay(DBBase data, int flag = -1)
    {
        // TestDB 에는 해당사항 없음.
    }

}
