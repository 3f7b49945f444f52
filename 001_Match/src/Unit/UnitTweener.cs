using UnityEngine;

namespace Unit
{
	/// <summary>
	/// 붙은 오브젝트의 크기를 시작 상태에서 끝 상태로 재생 (카드 길게 누르기 표시).
	/// </summary>
	public class UnitTweener : MonoBehaviour
	{
		[SerializeField]
		private Vector3 beginScale = Vector3.one;			//!< 시작 크기
		[SerializeField]
		private Vector3 endScale = new Vector3(1.1f, 1.1f, 1.1f);	//!< 끝 크기
		[SerializeField]
		private float duration = 1.5f;						//!< 재생 시간 (초)

		public bool isPlaying { get; private set; }		//!< 재생 중
		public float progress { get; private set; }		//!< 진행 비율 (0 ~ 1)

		//!< 시작 상태에서 끝 상태로 재생
		public void PlayForward()
		{
			progress = 0.0f;
			isPlaying = true;
			Apply();
		}

		//!< 재생을 멈춘다 (지금 상태 유지)
		public void Stop()
		{
			isPlaying = false;
		}

		//!< 시작 상태로 되돌린다
		public void SetBeginState()
		{
			progress = 0.0f;
			Apply();
		}

		private void Update()
		{
			if (!isPlaying)
				return;

			progress = (duration <= 0.0f) ? 1.0f : Mathf.Min(1.0f, progress + Time.deltaTime / duration);
			Apply();
			if (1.0f <= progress)
				isPlaying = false;
		}

		private void Apply()
		{
			transform.localScale = Vector3.Lerp(beginScale, endScale, progress);
		}
	}
}
