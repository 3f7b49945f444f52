/*
 * Holds an ordered list of resources, each a type tag paired with a load delegate, and loads them
 * in registration order while counting and logging every step. A load that fails, or whose
 * delegate is null, still advances loadCount, and its result is only logged. Static ADD registers
 * into Instance.rescLoader and does nothing while that is null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Match
{
	//-----------------------------------------------------------
	// 게임 리소스 객체
	//-----------------------------------------------------------

	public class GameResc : IGameResc
	{
		public			GameResc(RescType rcType, dgRescLoad rcLoad)	{ type = rcType; load = rcLoad; }
		public RescType		type{ get; private set; }
		public dgRescLoad	load{ get; private set; }

		/// <summary>
		/// 리소스 로딩 처리..
		/// </summary>
		public bool			Load()
		{
			if(null == load) return false;
			return load();
		}
	}

	//-----------------------------------------------------------
	// 리소스 로더 (순차 처리)
	//-----------------------------------------------------------

	public class RescLoader
	{
		public			RescLoader()
		{
			this.isDone = false;
			if(null == rescList) this.rescList = new List<IGameResc>(5);
		}
		public bool				isDone{ get; protected set; }
		public List<IGameResc>	rescList{ get; protected set; }
		public int				rescCount{ get { return rescList.Count; } }
		public int				loadCount{ get; protected set; }
		/// <summary>
		/// The +1 on both sides avoids a division by zero on an empty list and keeps the ratio
		/// above 0 before loading starts: 0 of 4 gives 0.2, 4 of 4 gives 1, and an empty list gives
		/// 1.
		/// </summary>
		public float			loadRatio{ get { return Mathf.Clamp01((float)(loadCount + 1) / (float)(rescCount + 1)); } }

		/// <summary>
		/// 추가 리소스 등록..
		/// </summary>
		public virtual void		AddResc(IGameResc resc)
		{
			if(null == resc) return;
			rescList.Add(resc);
		}

		/// <summary>
		/// 리소스 로딩 처리..
		/// </summary>
		public virtual bool		Loading()
		{
			LOG("[LOAD.N] {0} : game resc({1:00}) load starting.~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~", Now(), rescCount);
			this.isDone = false;
			this.loadCount = 0;

			for (int i = 0; i < rescCount; i++)
			{
				IGameResc resc = rescList[i];
				bool rslt = resc.Load();
				loadCount += 1;
				LOG("[LOAD.N] {0} : game resc({1:00}.{2}) load step {3}", Now(), loadCount, resc.type.ToString(), (false == rslt) ? "failed!":"ok!");
			}

			LOG("[LOAD.N] {0} : game resc({1:00}) load complete.~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~", Now(), rescCount);
			this.isDone = true;

			return true;
		}

		public virtual void		Break()
		{
			// Registered resources are discarded, so they must be added again before another
			// Loading call.
			if(null != rescList) rescList.Clear();
		}

		/// <summary>
		/// 게임 리소스 등록..
		/// </summary>
		public static void		ADD(IGameResc gResc)
		{
			if(Instance.rescLoader != null) Instance.rescLoader.AddResc(gResc);
		}
		public static void		ADD(RescType rcType, dgRescLoad rcLoad)
		{
			ADD(new GameResc(rcType, rcLoad));
		}
		public static void		LOG(string format, params object[] args)
		{
			Debug.LogFormat(format, args);
		}
		public static string	Now()
		{
			// Gives minutes, seconds and milliseconds only, for timing the log lines.
			return DateTime.Now.ToString("mm:ss.fff");
		}
	}
}
