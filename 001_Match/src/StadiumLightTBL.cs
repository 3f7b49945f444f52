/*
 * Loads a table of stadium lighting presets and looks them up by stadium TID, graphic quality,
 * weather and time. Each row becomes one StadiumLightData with twelve slots, and each slot holds a
 * directional, point, spot, reflection and scene setting, parsed in that fixed column order. The
 * table lives in listData of the StadiumLightTBL singleton. Initialize fills it and Destroy
 * empties it. GetData and GetDicData read that list, so Initialize must run first or lookups find
 * nothing. The Set methods copy every field from another instance into an existing one, so the
 * receiving objects keep their identity.
 */
using System.Collections.Generic;
using UnityEngine;

public class StadiumLight_Direction
{
	/// <summary> 회전 </summary>
	public Vector3 rotation;
	/// <summary> 색조 </summary>
	public Color32 color;
	/// <summary> 강도 </summary>
	public float intensity;
	/// <summary> 간접광 강도 </summary>
	public float indirectMultiplier;
	/// <summary> 그림자 </summary>
	public LightShadows shadow;
	/// <summary> 그림자 강도 </summary>
	public float shadowStrength;
	/// <summary> 활성화 여부 </summary>
	public bool isActive;

	/// <summary>
	/// Copies each field from data. Vector3 and Color32 are structs, so later changes to data do
	/// not reach this instance. A null data throws NullReferenceException.
	/// </summary>
	public void Set(StadiumLight_Direction data)
	{
		this.rotation = data.rotation;
		this.color = data.color;
		this.intensity = data.intensity;
		this.indirectMultiplier = data.indirectMultiplier;
		this.shadow = data.shadow;
		this.shadowStrength = data.shadowStrength;
		this.isActive = data.isActive;
	}
}

public class StadiumLight_Point_Spot
{
	/// <summary> 위치 </summary>
	public Vector3 position;
	/// <summary> 색조 </summary>
	public Color32 color;
	/// <summary> 범위 </summary>
	public float range;
	/// <summary> Spot 각도 </summary>
	public float spotAngle;
	/// <summary> 강도 </summary>
	public float intensity;
	/// <summary> 간접광 강도 </summary>
	public float indirectMultiplier;
	/// <summary> 그림자 </summary>
	public LightShadows shadow;
	/// <summary> 그림자 강도 </summary>
	public float shadowStrength;
	/// <summary> 활성화 여부 </summary>
	public bool isActive;

	/// <summary>
	/// Copies every field, spotAngle included. For entries the loader puts in the point array,
	/// spotAngle is still its default 0.
	/// </summary>
	public void Set(StadiumLight_Point_Spot data)
	{
		this.position = data.position;
		this.color = data.color;
		this.range = data.range;
		this.spotAngle = data.spotAngle;
		this.intensity = data.intensity;
		this.indirectMultiplier = data.indirectMultiplier;
		this.shadow = data.shadow;
		this.shadowStrength = data.shadowStrength;
		this.isActive = data.isActive;
	}
}

public class StadiumLight_Reflection
{
	/// <summary> cubemap texture </summary>
	public string cubeTex = string.Empty;
	/// <summary> 강도 </summary>
	public float intensity;

	public void Set(StadiumLight_Reflection data)
	{
		this.cubeTex = data.cubeTex;
		this.intensity = data.intensity;
	}
}

public class StadiumLight_Scene
{
	/// <summary> 낮 skybox </summary>
	public string dayTex = string.Empty;
	/// <summary> 밤 skybox </summary>
	public string nightTex = string.Empty;
	/// <summary> skybox 오버레이 통과광 강도의 색조 </summary>
	public Color32 tintColor;
	/// <summary> skybox 회전 </summary>
	public float rotation;
	/// <summary> 환경광 </summary>
	public Color32 ambientColor;

	public void Set(StadiumLight_Scene data)
	{
		this.dayTex = data.dayTex;
		this.nightTex = data.nightTex;
		this.tintColor = data.tintColor;
		this.rotation = data.rotation;
		this.ambientColor = data.ambientColor;
	}
}

public class StadiumLightData
{
	/// <summary>
	/// stadiumTID, option, weather and time together form the key that StadiumLightTBL.GetData
	/// matches and that the loader's duplicate check compares.
	/// </summary>
	public int stadiumTID;
	public GameSetting.GraphicQuality option;
	public WeatherType weather;
	public TimeType time;
	public StadiumLight_Direction[] direction;
	public StadiumLight_Point_Spot[] point;
	public StadiumLight_Point_Spot[] spot;
	public StadiumLight_Reflection[] reflection;
	public StadiumLight_Scene[] scene;
	

	/// <summary>
	/// All five arrays start with 12 null slots, and each slot gets a default object here, so Set
	/// can copy into existing elements.
	/// </summary>
	public StadiumLightData()
	{
		this.direction = new StadiumLight_Direction[12];
		this.point = new StadiumLight_Point_Spot[12];
		this.spot = new StadiumLight_Point_Spot[12];
		this.reflection = new StadiumLight_Reflection[12];
		this.scene = new StadiumLight_Scene[12];
		for (int i = 0; i < 12; i++) {
			if (this.direction[i] == null) { this.direction[i] = new StadiumLight_Direction(); }
			if (this.point[i] == null) { this.point[i] = new StadiumLight_Point_Spot(); }
			if (this.spot[i] == null) { this.spot[i] = new StadiumLight_Point_Spot(); }
			if (this.reflection[i] == null) { this.reflection[i] = new StadiumLight_Reflection(); }
			if (this.scene[i] == null) { this.scene[i] = new StadiumLight_Scene(); }
		}
	}

	/// <summary>
	/// Copies the key fields, then copies each slot into this instance's own element objects
	/// instead of taking data's references. Each of data's arrays needs 12 non-null entries, or an
	/// IndexOutOfRangeException or NullReferenceException follows.
	/// </summary>
	public void Set(StadiumLightData data)
	{
		this.stadiumTID = data.stadiumTID;
		this.option = data.option;
		this.weather = data.weather;
		this.time = data.time;
		for (int i = 0; i < 12; i++) {
			this.direction[i].Set(data.direction[i]);
			this.point[i].Set(data.point[i]);
			this.spot[i].Set(data.spot[i]);
			this.reflection[i].Set(data.reflection[i]);
			this.scene[i].Set(data.scene[i]);
		}
	}
}

//============================================================================
// <filename="StadiumLightTBL.cs">
// <summary> 경기장 빛 사용 테이블 </summary>
//============================================================================
public class StadiumLightTBL : Singleton<StadiumLightTBL>, ITable
{
	/// <summary>
	/// Rows kept in file order. Lookups scan it linearly and return the first match.
	/// </summary>
	private List<StadiumLightData> listData;

	/// <summary> </summary>
	public StadiumLightTBL()
	{
		this.listData = new List<StadiumLightData>();
	}

	/// <summary> </summary>
	public override string ToString()
	{
		return string.Format("StadiumLightTBL({0})", this.listData.Count);
	}

	/// <summary> </summary>
	public bool Initialize()
	{
		// Returns false when the file cannot be opened or when a row repeats an already loaded
		// key, and true otherwise.
		return this.LoadData("TBL", "StadiumLight");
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
		// ReadLine yields one row of string columns per call until it returns false. Columns are
		// consumed strictly in order through index, so adding or removing a column shifts every
		// later field.
		while (tr.ReadLine(out row)) {
			int index = 0;
			StadiumLightData sd = new StadiumLightData();
			sd.stadiumTID = int.Parse(row[index++]);
			sd.option = (GameSetting.GraphicQuality)int.Parse(row[index++]);
			sd.weather = (WeatherType)int.Parse(row[index++]);
			sd.time = (TimeType)int.Parse(row[index++]);

			// A row whose four keys match an earlier row closes the reader and returns false, and
			// the rows added before it stay in listData. The scan is linear, so n rows cost about
			// n²/2 comparisons.
			foreach (StadiumLightData data in this.listData) {
				if (data.stadiumTID == sd.stadiumTID && data.option == sd.option && data.weather == sd.weather && data.time == sd.time) {
					tr.Close();
					return false;
				}
			}

			// After the 4 key columns, each slot uses 52 columns: direction 12, point 13, spot 14,
			// reflection 2, scene 11. A full row is therefore 4 + 12 × 52 = 628 columns, and slot
			// 1 starts at column 56. A shorter row throws IndexOutOfRangeException.
			for (int i = 0; i < 12; i++) {
				// direction
				StadiumLight_Direction direction = new StadiumLight_Direction();
				// Floats use the invariant culture, so '.' is the decimal separator whatever the
				// device locale. Integer and byte columns use the current culture.
				direction.rotation = new Vector3(float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture), float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture), float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture));
				// Each colour channel must be an integer from 0 to 255. byte.Parse throws
				// OverflowException outside that range and FormatException on text such as "0.5".
				direction.color = new Color32(byte.Parse(row[index++]), byte.Parse(row[index++]), byte.Parse(row[index++]), byte.Parse(row[index++]));
				direction.intensity = float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture);
				direction.indirectMultiplier = float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture);
				direction.shadow = (LightShadows)int.Parse(row[index++]);
				direction.shadowStrength = float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture);
				// Only 1 makes the light active. 0, 2 or -1 all give false.
				direction.isActive = 1 == int.Parse(row[index++]);

				// point
				StadiumLight_Point_Spot poi = new StadiumLight_Point_Spot();
				// Point lights read no spotAngle column, which makes this block one column shorter
				// than the spot block.
				poi.position = new Vector3(float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture), float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture), float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture));
				poi.color = new Color32(byte.Parse(row[index++]), byte.Parse(row[index++]), byte.Parse(row[index++]), byte.Parse(row[index++]));
				poi.range = float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture);
				poi.intensity = float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture);
				poi.indirectMultiplier = float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture);
				poi.shadow = (LightShadows)int.Parse(row[index++]);
				poi.shadowStrength = float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture);
				poi.isActive = 1 == int.Parse(row[index++]);

				// spot
				StadiumLight_Point_Spot spot = new StadiumLight_Point_Spot();
				spot.position = new Vector3(float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture), float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture), float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture));
				spot.color = new Color32(byte.Parse(row[index++]), byte.Parse(row[index++]), byte.Parse(row[index++]), byte.Parse(row[index++]));
				spot.range = float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture);
				spot.spotAngle = float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture);
				spot.intensity = float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture);
				spot.indirectMultiplier = float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture);
				spot.shadow = (LightShadows)int.Parse(row[index++]);
				spot.shadowStrength = float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture);
				spot.isActive = 1 == int.Parse(row[index++]);

				// reflection
				StadiumLight_Reflection reflection = new StadiumLight_Reflection();
				reflection.cubeTex = row[index++];
				reflection.intensity = float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture);

				// scene
				StadiumLight_Scene scene = new StadiumLight_Scene();
				scene.dayTex = row[index++];
				scene.nightTex = row[index++];
				scene.tintColor = new Color32(byte.Parse(row[index++]), byte.Parse(row[index++]), byte.Parse(row[index++]), byte.Parse(row[index++]));
				scene.rotation = float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture);
				scene.ambientColor = new Color32(byte.Parse(row[index++]), byte.Parse(row[index++]), byte.Parse(row[index++]), byte.Parse(row[index++]));

				sd.direction[i] = direction;
				sd.point[i] = poi;
				sd.spot[i] = spot;
				sd.reflection[i] = reflection;
				sd.scene[i] = scene;
			}
			this.listData.Add(sd);
		}
		tr.Close();

		return true;
	}

	/// <summary>
	/// Returns the stored instance itself, so a caller's changes alter what later lookups see. When
	/// nothing matches, it logs an error naming only the stadium ID and returns null.
	/// </summary>
	public static StadiumLightData GetData(int stadiumID, GameSetting.GraphicQuality option, WeatherType weather, TimeType daynight)
	{
		foreach (StadiumLightData e in Singleton<StadiumLightTBL>.Inst.listData) {
			if (e.stadiumTID == stadiumID && e.option == option && e.weather == weather && e.time == daynight) {
				return e;
			}
		}
		Debug.LogErrorFormat("[TBL] {0} : data({1}) is not exists!", Singleton<StadiumLightTBL>.Inst.ToString(), stadiumID);
		return null;
	}

	/// <summary>
	/// Returns the live list, not a copy. Adding or removing entries through it changes what
	/// GetData finds.
	/// </summary>
	public static List<StadiumLightData> GetDicData()
	{
		return Singleton<StadiumLightTBL>.Inst.listData;
	}
}
