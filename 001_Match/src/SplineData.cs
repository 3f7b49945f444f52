/*
 * Holds the lookup tables that Spline evaluates with: four weight tables of 257 samples each, and
 * square weight matrices for point counts 4 to 10. Initialize allocates every array at a fixed
 * size, then ReadSplineData fills them in declaration order from the single binary TextAsset
 * "SPLData". GetPositionData and GetRapGTable pick an array by number. Initialize must finish
 * before any Spline built on this instance is initialized or evaluated.
 */
using System;
using System.IO;
using UnityEngine;

public class SplineData {
    [HideInInspector]
    public float[] SPPosition0;
    [HideInInspector]
    public float[] SPPosition1;
    [HideInInspector]
    public float[] SPPosition2;
    [HideInInspector]
    public float[] SPPosition3;

    [HideInInspector]
    public float[] rapGTable4;

    [HideInInspector]
    public float[] rapGTable5;

    [HideInInspector]
    public float[] rapGTable6;

    [HideInInspector]
    public float[] rapGTable7;

    [HideInInspector]
    public float[] rapGTable8;

    [HideInInspector]
    public float[] rapGTable9;

    [HideInInspector]
    public float[] rapGTable10;

    /// <summary>
    /// Must equal Spline's own SPL_WEIGHT, because Spline reads entries up to this index from each
    /// position table.
    /// </summary>
    int SPL_WEIGHT = 256;

    public SplineData() {
    }

    public bool Initialize() {
        // 257 entries hold 256 intervals plus the closing sample.
        SPPosition0 = new float[SPL_WEIGHT + 1];
        SPPosition1 = new float[SPL_WEIGHT + 1];
        SPPosition2 = new float[SPL_WEIGHT + 1];
        SPPosition3 = new float[SPL_WEIGHT + 1];

        // A table for n points holds n × n floats stored row by row, which matches the i · n + j
        // indexing in Spline.Initialize.
        rapGTable4 = new float[4 * 4];
        rapGTable5 = new float[5 * 5];
        rapGTable6 = new float[6 * 6];
        rapGTable7 = new float[7 * 7];
        rapGTable8 = new float[8 * 8];
        rapGTable9 = new float[9 * 9];
        rapGTable10 = new float[10 * 10];

        return ReadSplineData();
    }

    bool ReadSplineData() {
        TextAsset asset = Singleton<AssetManager>.Inst.LoadAssetRes<TextAsset>(RESOURCE_TYPE.TBL, string.Empty, "SPLData");
        MemoryStream stream = new MemoryStream(asset.bytes);
        BinaryReader reader = new BinaryReader(stream);

        // Each block is read as Length × 4 bytes, and those raw bytes are copied into the float
        // array in machine byte order. The asset must therefore store all arrays back to back in
        // this exact order: 4 × 257 + 371 = 1399 floats, or 5596 bytes. If the asset is shorter,
        // ReadBytes returns fewer bytes and BlockCopy throws an ArgumentException.
        byte[] dest = reader.ReadBytes(SPPosition0.Length * sizeof(float));
        Buffer.BlockCopy(dest, 0, SPPosition0, 0, SPPosition0.Length * sizeof(float));
        dest = reader.ReadBytes(SPPosition1.Length * sizeof(float));
        Buffer.BlockCopy(dest, 0, SPPosition1, 0, SPPosition1.Length * sizeof(float));
        dest = reader.ReadBytes(SPPosition2.Length * sizeof(float));
        Buffer.BlockCopy(dest, 0, SPPosition2, 0, SPPosition2.Length * sizeof(float));
        dest = reader.ReadBytes(SPPosition3.Length * sizeof(float));
        Buffer.BlockCopy(dest, 0, SPPosition3, 0, SPPosition3.Length * sizeof(float));

        dest = reader.ReadBytes(rapGTable4.Length * sizeof(float));
        Buffer.BlockCopy(dest, 0, rapGTable4, 0, rapGTable4.Length * sizeof(float));

        dest = reader.ReadBytes(rapGTable5.Length * sizeof(float));
        Buffer.BlockCopy(dest, 0, rapGTable5, 0, rapGTable5.Length * sizeof(float));

        dest = reader.ReadBytes(rapGTable6.Length * sizeof(float));
        Buffer.BlockCopy(dest, 0, rapGTable6, 0, rapGTable6.Length * sizeof(float));

        dest = reader.ReadBytes(rapGTable7.Length * sizeof(float));
        Buffer.BlockCopy(dest, 0, rapGTable7, 0, rapGTable7.Length * sizeof(float));

        dest = reader.ReadBytes(rapGTable8.Length * sizeof(float));
        Buffer.BlockCopy(dest, 0, rapGTable8, 0, rapGTable8.Length * sizeof(float));

        dest = reader.ReadBytes(rapGTable9.Length * sizeof(float));
        Buffer.BlockCopy(dest, 0, rapGTable9, 0, rapGTable9.Length * sizeof(float));

        dest = reader.ReadBytes(rapGTable10.Length * sizeof(float));
        Buffer.BlockCopy(dest, 0, rapGTable10, 0, rapGTable10.Length * sizeof(float));

        reader.Close();
        stream.Close();

        // Reaching this point always yields true; a short or missing asset surfaces as an
        // exception instead.
        return true;
    }

    /// <summary>
    /// Values 0 to 3 select SPPosition0 to SPPosition3. Any other value gives null.
    /// </summary>
    public float[] GetPositionData(int pos) {
        switch(pos) {
            case 0:
                return SPPosition0;
            case 1:
                return SPPosition1;
            case 2:
                return SPPosition2;
            case 3:
                return SPPosition3;
            default:
                return null;
        }
    }

    /// <summary>
    /// Sizes 4 to 10 select the matching matrix. Any other size gives null, which Spline.Initialize
    /// would then index and fail on.
    /// </summary>
    public float[] GetRapGTable(int dim) {
        switch(dim) {
            case 4:
                return rapGTable4;
            case 5:
                return rapGTable5;
            case 6:
                return rapGTable6;
            case 7:
                return rapGTable7;
            case 8:
                return rapGTable8;
            case 9:
                return rapGTable9;
            case 10:
                return rapGTable10;
            default:
                return null;
        }
    }

    /// <summary>
    /// Drops every table reference. A Spline still holding this instance would then fail on its
    /// next table lookup.
    /// </summary>
    void Clear() {
        SPPosition0 = null;
        SPPosition1 = null;
        SPPosition2 = null;
        SPPosition3 = null;

        rapGTable4 = null;
        rapGTable5 = null;
        rapGTable6 = null;
        rapGTable7 = null;
        rapGTable8 = null;
        rapGTable9 = null;
        rapGTable10 = null;
    }

    void Update() {
    }
}
