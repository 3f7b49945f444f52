using System.Collections.Generic;
using UnityEngine;

//-- Desc : the flight of one pitch type: spline control points for the least (SPMin) and the most (SPMax) movement,
//          lerped by the pitch's movement ratio, the spline times around the plate, and the speed range.
public class BallData
{
	public int TID;						// pitch TID (PitchStat.pitchTID)
	public string dataName;
	public int count;					// number of control points in SPMax and SPMin
	public Vector3[] SPMax;
	public Vector3[] SPMin;
	public float inTime;				// spline time of the plate at the least movement
	public float outTime;				// spline time of the plate at the most movement
	public float minSpeed;				// speed (m/h) at the lowest velocity stat
	public float maxSpeed;				// speed (m/h) at the highest velocity stat
	public float throwSpeedRatio;		// scale between the spline speed and the shown speed

	/// <summary> Spline time at which the ball reaches the plate for a movement ratio (0 = SPMin .. 1 = SPMax). </summary>
	public float GetZeroPosTime(float fRatio)
	{
		return Mathf.Lerp(inTime, outTime, fRatio);
	}
}

namespace Match
{
	//-- Desc : the pitch flights by pitch TID, each in two sets: front (the one the pitch is built from) and not front
	//          (the reference set that places the AI pitch indicator).
	//          Row: TID,front(0/1),dataName,count,inTime,outTime,minSpeed,maxSpeed,throwSpeedRatio,
	//               count x (SPMax x,y,z), count x (SPMin x,y,z)
	public class BallDataTBL : Singleton<BallDataTBL>, ITable
	{
		private Dictionary<int, BallData> dicFront = new Dictionary<int, BallData>();
		private Dictionary<int, BallData> dicBack = new Dictionary<int, BallData>();

		public override string ToString()
		{
			return string.Format("BallDataTBL({0})", this.dicFront.Count + this.dicBack.Count);
		}

		public bool Initialize()
		{
			return this.LoadData("TBL", "BallData");
		}

		public void Destroy()
		{
			this.dicFront.Clear();
			this.dicBack.Clear();
		}

		private bool LoadData(string path, string file)
		{
			Destroy();

			TableReader reader = new TableReader();
			if (!reader.Open(path, file, false))
				return false;

			int version;
			reader.ReadVersion(out version);

			string[] words;
			while (reader.ReadLine(out words))
			{
				int index = 0;
				BallData data = new BallData();
				data.TID = int.Parse(words[index++]);
				bool front = int.Parse(words[index++]) == 1;
				data.dataName = words[index++];
				data.count = int.Parse(words[index++]);
				data.inTime = float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);
				data.outTime = float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);
				data.minSpeed = float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);
				data.maxSpeed = float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);
				data.throwSpeedRatio = float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);

				if (data.count <= 0 || words.Length < index + data.count * 6)
				{
					Debug.LogErrorFormat("[TBL] {0} : ball({1}) has {2} points but {3} columns!", ToString(), data.TID, data.count, words.Length);
					reader.Close();
					Destroy();
					return false;
				}

				data.SPMax = new Vector3[data.count];
				for (int i = 0; i < data.count; ++i)
					data.SPMax[i] = new Vector3(float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture), float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture), float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture));

				data.SPMin = new Vector3[data.count];
				for (int i = 0; i < data.count; ++i)
					data.SPMin[i] = new Vector3(float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture), float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture), float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture));

				(front ? this.dicFront : this.dicBack).Add(data.TID, data);
			}

			reader.Close();
			return true;
		}

		public static BallData GetBallData(int TID, bool front)
		{
			BallData data = null;
			Dictionary<int, BallData> dic = front ? Singleton<BallDataTBL>.Inst.dicFront : Singleton<BallDataTBL>.Inst.dicBack;
			if (!dic.TryGetValue(TID, out data))
			{
				Debug.LogErrorFormat("[TBL] {0} : ball({1}, front {2}) is not exists!", Singleton<BallDataTBL>.Inst.ToString(), TID, front);
			}
			return data;
		}
	}
}
