/*
 * Serializes an object to JSON with LitJson and writes it to path/fileName. It creates the
 * directory if needed and overwrites any existing file.
 */
using UnityEngine;
using System;
using System.IO;
using LitJson;

public class JsonFileWriter
{

    public static bool Write<T>(T target, string path, string fileName)
    {
        if (null != target)
        {
            try
            {
                var json = JsonMapper.ToJson(target);

                var dir = new DirectoryInfo(path);
                if (null != dir)
                {
                    dir.Create();
                }

                using (var sr = new StreamWriter(string.Format("{0}/{1}", path, fileName), false))
                {
                    sr.WriteLine(json);
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        // Any exception gives false, but a null target writes nothing and still returns true.
        return true;
    }
}
