/*
 * Loads stadium material settings and returns every row matching a stadium TID and quality level.
 * Each row fills one StadiumMaterialData with fixed-size arrays: 7 texture names, 7 integer
 * colours and 18 float values. The singleton's listData keeps these entries in file order.
 * Initialize must run before GetData, which builds a fresh result list on each call.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class StadiumMaterialData
{
	public int TID;
	public int quality;
	public string objectName;
	public int materialIndex;
	public string material;
	public string shader;
	public string[] textures;
	public int[] colors;
	public float[] values;

	/// <summary>
	/// Texture slots start as empty strings, and colours and values start at 0. objectName,
	/// material and shader stay null until assigned.
	/// </summary>
	public StadiumMaterialData()
	{
		this.textures = new string[7];
		this.colors = new int[7];
		this.values = new float[18];
		for (int i = 0; i < this.textures.Length; i++) {
			this.textures[i] = string.Empty;
		}
		for (int i = 0; i < this.colors.Length; i++) {
			this.colors[i] = 0;
		}
		for (int i = 0; i < this.values.Length; i++) {
			this.values[i] = 0f;
		}
	}

	/// <summary>
	/// Copies the arrays element by element into this instance's own arrays, so data needs at least
	/// 7 textures, 7 colours and 18 values.
	/// </summary>
	public void Set(StadiumMaterialData data)
	{
		this.TID = data.TID;
		this.quality = data.quality;
		this.objectName = data.objectName;
		this.materialIndex = data.materialIndex;
		this.material = data.material;
		this.shader = data.shader;
		for (int i = 0; i < this.textures.Length; i++) { this.textures[i] = data.textures[i]; }
		for (int i = 0; i < this.colors.Length; i++) { this.colors[i] = data.colors[i]; }
		for (int i = 0; i < this.values.Length; i++) { this.values[i] = data.values[i]; }
	}

	public bool IsEqual(StadiumMaterialData data)
	{
		// Two entries count as equal when TID, quality, materialIndex, objectName and material
		// match. Shader, textures, colours and values are not compared. This instance's objectName
		// and material must be non-null, or Equals throws NullReferenceException.
		if (this.TID == data.TID &&
			this.quality == data.quality &&
			this.materialIndex == data.materialIndex &&
			this.objectName.Equals(data.objectName) &&
			this.material.Equals(data.material)
			) {
			return true;
		}
		return false;
	}
}

//============================================================================
// <filename="StadiumMaterialTBL.cs">
// <summary> 경기장 material 사용 테이블 </summary>
//============================================================================
public class StadiumMaterialTBL : Singleton<StadiumMaterialTBL>, ITable
{
	private List<StadiumMaterialData> listData;

	/// <summary> </summary>
	public StadiumMaterialTBL()
	{
		this.listData = new List<StadiumMaterialData>();
	}

	/// <summary> </summary>
	public override string ToString()
	{
		return string.Format("StadiumMaterialTBL({0})", this.listData.Count);
	}

	/// <summary> </summary>
	public bool Initialize()
	{
		return this.LoadData("TBL", "StadiumMaterial");
	}

	/// <summary> </summary>
	public void Destroy()
	{
		this.listData.Clear();
	}

	/// <summary> </summary>
	private bool LoadData(string path, string file)
	{
		TableReader tr = new TableReader();
		if (!tr.Open(path, file)) {
			return false;
		}
		string[] row;
		// Each row needs 6 + 7 + 7 + 18 = 38 columns in this order. Rows with repeated keys are
		// all kept.
		while (tr.ReadLine(out row)) {
			int index = 0;
			StadiumMaterialData data = new StadiumMaterialData();
			data.TID = int.Parse(row[index++]);
			data.quality = int.Parse(row[index++]);
			data.objectName = row[index++];
			data.materialIndex = int.Parse(row[index++]);
			data.material = row[index++];
			data.shader = row[index++];
			for (int i = 0; i < 7; i++) { data.textures[i] = row[index++]; }
			for (int i = 0; i < 7; i++) { data.colors[i] = int.Parse(row[index++]); }
			for (int i = 0; i < 18; i++) { data.values[i] = float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture); }
			this.listData.Add(data);
		}
		tr.Close();

		return true;
	}

	/// <summary> option이랑 stadium TID 로 검색 </summary>
	public static List<StadiumMaterialData> GetData(int TID, int option)
	{
		// Matches on TID and quality and returns a new list in file order holding the stored
		// objects. When nothing matches, the list is empty and no error is logged.
		List<StadiumMaterialData> list = new List<StadiumMaterialData>();
		foreach (StadiumMaterialData data in Singleton<StadiumMaterialTBL>.Inst.listData) {
			if (data.TID == TID && data.quality == option) {
				list.Add(data);
			}
		}
		return list;
	}

	public static List<StadiumMaterialData> GetDicData()
	{
		return Singleton<StadiumMaterialTBL>.Inst.listData;
	}
}
