/*
 * Loads per-stadium shadow settings keyed by stadium TID, graphic quality, weather and time. Each
 * entry has twelve StadiumShadowProperty slots describing a mesh shadow and a projector shadow.
 * LoadData fills the singleton's listData in file order, and GetData returns the first entry whose
 * four keys all match. The Set overloads copy into an existing instance: a whole entry, only its
 * slots, or a single slot.
 */
using System.Collections.Generic;
using UnityEngine;

public class StadiumShadowProperty
{
	public string mesh_objectName;
	public Color32 mesh_color;
	public float mesh_height;
	public bool mesh_isActive;
	public LightShadows mesh_lightShadow;
	public Color32 projector_color;
	public bool projector_isActive;
	public LightShadows projector_lightShadow;
	
	public StadiumShadowProperty()
	{
		this.mesh_objectName = string.Empty;
	}

	public void Set(StadiumShadowProperty data)
	{
		this.mesh_objectName = data.mesh_objectName;
		this.mesh_color = data.mesh_color;
		this.mesh_height = data.mesh_height;
		this.mesh_isActive = data.mesh_isActive;
		this.mesh_lightShadow = data.mesh_lightShadow;
		this.projector_color = data.projector_color;
		this.projector_isActive = data.projector_isActive;
		this.projector_lightShadow = data.projector_lightShadow;
	}
}

public class StadiumShadowData
{
	public int stadiumTID;
	public GameSetting.GraphicQuality option;
	public WeatherType weather;
	public TimeType time;
	public StadiumShadowProperty[] property;


	public StadiumShadowData()
	{
		this.property = new StadiumShadowProperty[12];
		for (int i = 0; i < 12; i++) {
			this.property[i] = new StadiumShadowProperty();
		}
	}

	/// <summary>
	/// With isInit false, only the twelve slots are copied and this instance's key fields keep
	/// their current values.
	/// </summary>
	public void Set(StadiumShadowData data, bool isInit = true)
	{
		if (isInit) {
			this.stadiumTID = data.stadiumTID;
			this.option = data.option;
			this.weather = data.weather;
			this.time = data.time;
		}
		for (int i = 0; i < 12; i++) {
			this.property[i].Set(data.property[i]);
		}
	}

	/// <summary>
	/// inning must be 0 to 11, or the array access throws IndexOutOfRangeException. The existing
	/// slot object is overwritten in place.
	/// </summary>
	public void Set(StadiumShadowProperty data, int inning)
	{
		this.property[inning].Set(data);
	}
}

//============================================================================
// <filename="StadiumShadowTBL.cs">
// <summary> 경기장 그림자 사용 테이블 </summary>
//============================================================================
public class StadiumShadowTBL : Singleton<StadiumShadowTBL>, ITable
{
	private List<StadiumShadowData> listData;

	/// <summary> </summary>
	public StadiumShadowTBL()
	{
		this.listData = new List<StadiumShadowData>();
	}

	/// <summary> </summary>
	public override string ToString()
	{
		return string.Format("StadiumShadowTBL({0})", this.listData.Count);
	}

	/// <summary> </summary>
	public bool Initialize()
	{
		return this.LoadData("TBL", "StadiumShadow");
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
		// Rows with a repeated key are not rejected here. GetData then only ever returns the
		// earlier one.
		while (tr.ReadLine(out row)) {
			int index = 0;
			StadiumShadowData sd = new StadiumShadowData();
			sd.stadiumTID = int.Parse(row[index++]);
			sd.option = (GameSetting.GraphicQuality)int.Parse(row[index++]);
			sd.weather = (WeatherType)int.Parse(row[index++]);
			sd.time = (TimeType)int.Parse(row[index++]);

			// Each slot takes 14 columns: name 1, mesh colour 4, height 1, active 1, shadow mode
			// 1, projector colour 4, active 1, shadow mode 1. A row therefore has 4 + 12 × 14 =
			// 172 columns. Values go straight into the slot objects the constructor created.
			for (int i = 0; i < 12; i++) {
				sd.property[i].mesh_objectName = row[index++];
				sd.property[i].mesh_color = new Color32(byte.Parse(row[index++]), byte.Parse(row[index++]), byte.Parse(row[index++]), byte.Parse(row[index++]));
				sd.property[i].mesh_height = float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture);
				// Only 1 means active. Any other integer gives false.
				sd.property[i].mesh_isActive = 1 == int.Parse(row[index++]);
				sd.property[i].mesh_lightShadow = (LightShadows)int.Parse(row[index++]);
				sd.property[i].projector_color = new Color32(byte.Parse(row[index++]), byte.Parse(row[index++]), byte.Parse(row[index++]), byte.Parse(row[index++]));
				sd.property[i].projector_isActive = 1 == int.Parse(row[index++]);
				sd.property[i].projector_lightShadow = (LightShadows)int.Parse(row[index++]);
			}
			this.listData.Add(sd);
		}
		tr.Close();

		return true;
	}

	/// <summary>
	/// Returns the stored instance, not a copy. When nothing matches, it logs only the stadium ID
	/// and returns null.
	/// </summary>
	public static StadiumShadowData GetData(int stadiumID, GameSetting.GraphicQuality option, WeatherType weather, TimeType daynight)
	{
		foreach (StadiumShadowData e in Singleton<StadiumShadowTBL>.Inst.listData) {
			if (e.stadiumTID == stadiumID && e.option == option && e.weather == weather && e.time == daynight) {
				return e;
			}
		}
		Debug.LogErrorFormat("[TBL] {0} : data({1}) is not exists!", Singleton<StadiumShadowTBL>.Inst.ToString(), stadiumID);
		return null;
	}

	public static List<StadiumShadowData> GetDicData()
	{
		return Singleton<StadiumShadowTBL>.Inst.listData;
	}
}
