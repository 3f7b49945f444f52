/*
 * Provides the SDK's debug logging switch and an encoder for uncompressed deflate blocks. UHLog
 * keeps one static flag, showLog, which Log and LogError check before formatting anything and
 * writing through Unity's Debug log. GetUHMark prints a developer-mode banner and a version line
 * whether or not logging is on. CopyEncoder.GetBlock writes one stored block: a three-bit header,
 * zero padding to a byte boundary, the length and its complement, then capped raw input bytes,
 * which it then consumes.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using UnityEngine;
using MelriBex;

public class UHLog
{
    private static ILogger logger = UnityEngine.Debug.unityLogger;
    private static string kTAG = "JALVAVAN";
    
    private static bool showLog = false;
    public static bool isDebugMode{ get { return showLog; } }

    public static void SetDebugMode(bool flag)
    {
        // Once debug mode is on it stays on, so a later SetDebugMode(false) is ignored.
        if(showLog) return;
        showLog = flag;
        Debug.LogFormat("Jalvavan debug mode = {0}", showLog);
    }

    /// <summary>
    /// Passing msg as an argument to "{0}" keeps braces inside msg from being read as format items.
    /// </summary>
    public static void Log(string msg) { if (showLog) Log("{0}", msg);}

    public static void Log(string format, params object[] msg)
    {
        if (showLog)
        {
            var body = System.String.Format(format, msg);
            // Timestamps are UTC with millisecond precision, in compact year-month-day form with a
            // literal T and Z.
            var date = DateTime.UtcNow.ToString("yyyyMMdd'T'HH':'mm':'ss'.'fff'Z'");
            var spliter = System.String.Format("{0} : {1}", date, body);
            Debug.Log(spliter);
        }
    }

    public static void LogError(string format, params object[] msg)
    {
        if (showLog)
        {
            var body = System.String.Format(format, msg);
            // Unlike Log, errors carry no timestamp.
            Debug.LogError(body);
        }
    }

    public static string GetUHMark()
    {
        var builder = new System.Text.StringBuilder();
        builder.AppendLine();
        builder.AppendLine(" █████████████████████████████████████████████████████");
        builder.AppendLine(" ███████████████    U S E R H A B I T D E V M O D E     ███████████████");
        builder.AppendLine(" █████████████████████████████████████████████████████");
        
        Debug.Log(builder.ToString());
        Debug.Log("Ver." + RaldaVo.Constants.SDK_VERSION);
        return builder.ToString();
    }
}

namespace MelriBex.Compression
{
    class CopyEncoder
    {
        //
        // Uncompressed Blocks:
        //     0 1 2 3 4...
        //     +-+-+-+-+-+
        //     |   |BFINAL |
        //     | 0 0 | TYPE  |  Note that the value of the BTYPE bits inside
        //     +-+-+-+-+-+  each byte is little endian.
        //     |     LEN       |  Note that the least significant byte of LEN
        //     |               |  is written first. 
        //     |   (~LEN)      |  Note that the least significant byte of NLEN
        //     |               |  is written first. 
        //     +===============+
        //     |     Data   
        //     +===============+

        private const int PaddingSize = 5;
        private const int MaxUncompressedBlockSize = 65536;

        public void GetBlock(DeflateInput input, OutputBuffer output, bool isFinal)
        {
            System.Diagnostics.Debug.Assert(output != null);
            System.Diagnostics.Debug.Assert(output.FreeBytes >= PaddingSize);

            int count = 0;

            if (input != null)
            {
                // The count is limited by free output space minus the header padding and any
                // pending bits. For example, with 100 free bytes and 3 pending bits, at most 92
                // bytes are copied.
                count = Math.Min(input.Count, output.FreeBytes - PaddingSize - output.BitsInBuffer);
                // The cap is 65531, so count always fits the 16-bit LEN field.
                if (count > (MaxUncompressedBlockSize - PaddingSize))
                {
                    count = (MaxUncompressedBlockSize - PaddingSize);
                }
            }

            if (isFinal)
            {
                // A value of 1 sets BFINAL, and the two BTYPE bits stay 00, which marks the block
                // as stored.
                output.WriteBits(3, 0x1);
            }
            else
            {
                output.WriteBits(3, 0x0);
            }

            //
            // Pad zero till byte boundary
            //
            output.FlushBits();

            // With null input the count is 0, so an empty stored block is written with LEN 0 and
            // NLEN 0xFFFF.
            WriteLenNLen((UInt16)count, output);

            if (input != null && count > 0)
            {
                output.WriteBytes(input.Buffer, input.StartIndex, count);
                // Consuming the bytes advances the input, so the next call continues where this
                // block ended.
                input.ConsumeBytes(count);
            }
        }

        private void WriteLenNLen(UInt16 len, OutputBuffer output)
        {
            output.WriteUInt16(len);
            // For example, a len of 0x0005 gives an NLen of 0xFFFA.
            UInt16 NLen = (UInt16)~len;
            output.WriteUInt16(NLen);
        }
    }
}
