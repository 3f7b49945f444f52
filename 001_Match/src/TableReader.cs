/*
 * Opens a text table, either from Resources or from the asset manager's table resources, wraps its
 * bytes in a UTF-8 StreamReader, and returns it line by line, whole or split on commas. The
 * expected order is Open, then ReadVersion to consume an optional "Ver." header, then ReadLine
 * until it returns false, then Close to release both streams.
 */
using UnityEngine;
using System.IO;
using System;
using System.Text;

/// <summary>
/// 테이블리더 
/// 경로는 풀패스로 작성 >>> tables/tm_data_code.txt
/// </summary>
public class TableReader
{
    #region Property

    public MemoryStream ms { get; private set; }
    public StreamReader sr { get; private set; }
    #endregion Property

    #region Public Method

    /// <summary>
    /// Table OPEN
    /// </summary>
    /// <param name="path">파일경로</param>
    /// <param name="res">리소스 경로일때 TextTable 의 파일명만 있으면됨, 풀패스일때는 txt 파일을 open 해줘야함</param>
    /// <returns>실패시 못읽어낸것을 Debug.LogError 로 메시지 출력</returns>
    public bool Open(string path, bool res = false)
    {
        var asset = Resources.Load<TextAsset>(path);
        if (asset == null)
        {
            Debug.LogErrorFormat("Table open falied! >> file : {0}", path);

            return false;
        }
        // Backing the reader with a seekable MemoryStream is what lets ReadVersion rewind to the
        // start.
        ms = new MemoryStream(asset.bytes);
        sr = new StreamReader(ms, Encoding.UTF8);

        return true;
    }

    public bool Open(string path, string file, bool res = false)
    {

        TextAsset asset = Singleton<AssetManager>.Inst.LoadAssetRes<TextAsset>(RESOURCE_TYPE.TBL, string.Empty, file);

        if (asset == null)
        {
            Debug.LogErrorFormat("Table open falied! >> file : {0}/{1}", path, file);
            return false;
        }
        ms = new MemoryStream(asset.bytes);
        sr = new StreamReader(ms, Encoding.UTF8);
        return true;
    }

    public void Close()
    {
        // Both properties go back to null, so a later ReadLine returns false instead of reading a
        // closed stream.
        if (sr != null)
        {
            sr.Dispose();
            sr.Close();
            sr = null;
        }

        if (ms != null)
        {
            ms.Dispose();
            ms.Close();
            ms = null;
        }
    }

    /// <summary>
    /// 버젼 읽어오는것
    /// </summary>
    /// <param name="version"></param>
    /// <returns></returns>
    public bool ReadVersion(out int version)
    {
        var ver = sr.ReadLine();
        if (string.Compare(ver, 0, "Ver.", 0, 4) == 0)
        {
            // For a header of "Ver.12", the text after the prefix, "12", is parsed. int.Parse
            // throws if that text is not a number.
            version = int.Parse(ver.Substring(4));

            return true;
        }

        // Without a header, the stream is rewound and a new reader is made, because the old reader
        // has already buffered past the first line. That line is then read again as data. An empty
        // table also takes this path and reports version 0.
        this.ms.Seek(0, SeekOrigin.Begin);
        this.sr = new StreamReader(this.ms, Encoding.UTF8);
        version = 0;

        return false;
    }

    /// <summary>
    /// 라인을 읽어 음 밸류에 저장하는것
    /// </summary>
    /// <param name="outText">outText</param>
    /// <returns>실패시 false</returns>
    public bool ReadLine(out string outText)
    {
        outText = null;

        if (sr == null) return false;
        if (sr.EndOfStream) return false;

        outText = sr.ReadLine();
        // A blank line returns false just as the end of the stream does, so a loop that stops on
        // false stops at the first blank line.
        if (string.IsNullOrEmpty(outText)) return false;

        return true;
    }

    /// <summary>
    /// 라인을 읽어 음 ','로 쪼개 저장하는것.
    /// </summary>
    /// <param name="aryText">string[]</param>
    /// <returns>실패시 false</returns>       
    public bool ReadLine(out string[] aryText)
    {
        aryText = null;

        if (sr == null) return false;
        if (sr.EndOfStream) return false;

        var txt = sr.ReadLine();
        if (string.IsNullOrEmpty(txt)) return false;

        // No quoting is handled. "a,,b" gives three fields with an empty middle one, and a value
        // cannot itself contain a comma.
        aryText = txt.Split(',');
        if (0 >= aryText.Length) return false;

        return true;
    }
    #endregion Public Method

}
