/*
 * Loads emission settings keyed by stadium, graphic quality, weather and time of day. Each line
 * starts with those four keys, followed by twelve groups. Each group is a count followed by that
 * many entries of 13 columns each. Rows stay in file order in a single list, and GetData finds a
 * row by scanning for all four keys.
 */
using System.Collections.Generic;
using UnityEngine;

//============================================================================
// <filename="StadiumEmissionTBL.cs">
// <summary> 경기장 emission 값 사용 테이블 </summary>
//============================================================================
public class StadiumEmissionTBL : Singleton<StadiumEmissionTBL>, ITable
{
	private List<StadiumEmissionData> listData;

	/// <summary> </summary>
	public StadiumEmissionTBL()
	{
		this.listData = new List<StadiumEmissionData>();
	}

	/// <summary> </summary>
	public override string ToString()
	{
		return string.Format("StadiumEmissionTBL({0})", this.listData.Count);
	}

	/// <summary> </summary>
	public bool Initialize()
	{
		return this.LoadData("TBL", "StadiumEmission");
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
		while (tr.ReadLine(out row)) {
			int index = 0;
			StadiumEmissionData data = new StadiumEmissionData();
			data.stadiumTID = int.Parse(row[index++]);
			data.option = (GameSetting.GraphicQuality)int.Parse(row[index++]);
			data.weather = (WeatherType)int.Parse(row[index++]);
			data.time = (TimeType)int.Parse(row[index++]);

			// Exactly twelve slots per row. Each one gets a list below, even when its count is 0.
			data.emission = new List<EmissionData>[12];

			// A line that repeats an earlier four-key combination stops the load: the reader is
			// closed and Initialize returns false. Rows read before that line stay in the list.
			if (!this.IsDuplicate(data)) { tr.Close(); return false; }

			for (int i = 0; i < 12; i++) {
				// Example: a count of 2 consumes 1 + 2 × 13 = 27 columns for this slot.
				int count = int.Parse(row[index++]);
				data.emission[i] = new List<EmissionData>();
				for (int j = 0; j < count; j++) {
					EmissionData e = new EmissionData();
					e.objectName = row[index++];
					e.material = row[index++];
					e.intensity = float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture);
					e.useColor = float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture);
					// Color components are parsed as bytes, so each must be between 0 and 255 or
					// byte.Parse throws.
					e.color1 = new Color32(byte.Parse(row[index++]), byte.Parse(row[index++]), byte.Parse(row[index++]), byte.Parse(row[index++]));
					e.color2 = new Color32(byte.Parse(row[index++]), byte.Parse(row[index++]), byte.Parse(row[index++]), byte.Parse(row[index++]));
					e.animSpeed = float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture);
					data.emission[i].Add(e);
				}
			}

			this.listData.Add(data);
		}
		tr.Close();

		return true;
	}

	/// <summary> 중복 검사 </summary>
	private bool IsDuplicate(StadiumEmissionData data)
	{
		foreach (StadiumEmissionData e in this.listData) {
			// Returns false on a match, so a true result means the combination has not been seen
			// yet.
			if (e.stadiumTID == data.stadiumTID && e.option == data.option && e.weather == data.weather && e.time == data.time) {
				return false;
			}
		}
		return true;
	}

	public static List<StadiumEmissionData> GetDicData()
	{
		return Singleton<StadiumEmissionTBL>.Inst.listData;
	}

	public static StadiumEmissionData GetData(int stadiumID, GameSetting.GraphicQuality option, WeatherType weather, TimeType daynight)
	{
		foreach (StadiumEmissionData e in Singleton<StadiumEmissionTBL>.Inst.listData) {
			if (e.stadiumTID == stadiumID && e.option == option && e.weather == weather && e.time == daynight) {
				return e;
			}
		}
		// Only the stadium ID appears in the log, not the other three keys.
		Debug.LogErrorFormat("[TBL] {0} : data({1}) is not exists!", Singleton<StadiumEmissionTBL>.Inst.ToString(), stadiumID);
		return null;
	}
}
