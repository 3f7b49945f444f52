using UnityEngine;
using System;

namespace Unit
{

	/// <summary>
	/// 시간에 따라 값 변화.
	/// </summary>
	public class TweenValue : MonoBehaviour 
	{
		#region 프로퍼티.

		public float			timeValue	{ get; private set; }		// 초당 진행 비율.
		public float			startValue	{ get; private set; }		// 시작 값.
		public float			endValue	{ get; private set; }		// 종료 값.
		public float			deltaValue	{ get; private set; }		// 진행 비율 (0 ~ 1).
		public bool				isPlaying	{ get; private set; }		// 플레이 여부.

		public Action<float>	onPlaying	{ get; set; }				// 진행중 콜백.
		public Action<float>	onFinish	{ get; set; }				// 완료 콜백.

		#endregion


		/// <summary>
		/// 갱신.
		/// </summary>
		public void Update() 
		{
			if(!isPlaying)
				return;

			deltaValue	+= Time.unscaledDeltaTime * timeValue;
			deltaValue	= Mathf.Min(deltaValue, 1.0f);

			float current	= Mathf.Lerp(startValue, endValue, deltaValue);
			bool bFinish	= current == endValue || deltaValue >= 1.0f;
			if(bFinish) 
			{
				Stop();

				if(null != onFinish)
					onFinish(current);
			}
			else if(null != onPlaying) 
			{
				onPlaying(current);
			}
		}

		/// <summary>
		/// 초기화.
		/// </summary>
		public void Reset() 
		{
			timeValue	= 0.0f;
			startValue	= 0.0f;
			endValue	= 0.0f;
			deltaValue	= 0.0f;
			isPlaying	= false;
			onPlaying	= null;
			onFinish	= null;
		}

		/// <summary>
		/// 시작.
		/// </summary>
		public void Play(float startValue, float endValue, float time = 1.0f) 
		{
			timeValue		= 1.0f / time;
			this.startValue	= startValue;
			this.endValue	= endValue;
			deltaValue		= 0.0f;
			isPlaying		= true;
		}

		/// <summary>
		/// 정지.
		/// </summary>
		public void Stop() 
		{
			isPlaying	= false;
		}
	}

}
