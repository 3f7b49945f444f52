/*
 * The SDK's clock. SetStartTime marks the start of a session (UHSessionManager.init calls it at
 * every start and on a resume after a long pause); PassedTime is the milliseconds since then, the
 * "uptime" every action, screen and crash record carries. GetCurrentUnixTimestampMillis is the
 * wall clock in Unix milliseconds (UTC) for the session start and device time.
 */
using System;
using UnityEngine;

namespace RaldaVo
{
	public class UHTimeSystem
	{
		private static UHTimeSystem instance;

		public static UHTimeSystem Instance
		{
			get
			{
				if (instance == null)
					instance = new UHTimeSystem();
				return instance;
			}
		}

		private float startTime = 0f;

		public void SetStartTime()
		{
			startTime = Time.realtimeSinceStartup;
		}

		/// <summary>
		/// Milliseconds since SetStartTime; before the first SetStartTime, since the program started.
		/// </summary>
		public static long PassedTime
		{
			get
			{
				double passed = Time.realtimeSinceStartup - Instance.startTime;
				return passed > 0 ? (long)(passed * 1000.0) : 0;
			}
		}

		public static long GetCurrentUnixTimestampMillis()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		}
	}
}
