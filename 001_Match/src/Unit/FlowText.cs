using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Unit
{
	/// <summary>
	/// 흐름 방향.
	/// </summary>
	public enum FlowDir
	{
		Up = 0,
		Down,		
		Left,
		Right,
	}

	/// <summary>
	/// 흐름 종류.
	/// </summary>
	public enum FlowType
	{
		EndOfText = 0,		// 텍스트 끝까지.		
		EndOfMask,			// 마스크 끝까지.
	}


	/// <summary>
	/// 흐르는 텍스트.
	/// </summary>
	public class FlowText : MonoBehaviour 
	{
		// 이밴트.
		public class OnTweenFinish : UnityEngine.Events.UnityEvent {}

		// 래퍼런스.												
		[SerializeField] [HideInInspector]
		Text				mTarget		= null;					// 움직일 타겟.	
		[SerializeField] [HideInInspector]
		RectTransform 		mMask		= null;					// 마스크.

	
		// 값.
		[SerializeField] [HideInInspector]
		float				mDelay		= 0.0f;					// 시작까지 대기시간.
		[SerializeField] [HideInInspector]
		FlowType			mType		= FlowType.EndOfText;	// 흐름 종료조건.
		[SerializeField] [HideInInspector]
		FlowDir				mDir		= FlowDir.Up;			// 흐름 방향.
		[SerializeField] [HideInInspector] 
		float				mDuration	= 2.0f;					// 이동 시간.
		[SerializeField] [HideInInspector]
		OnTweenFinish		mTweenFinish= new OnTweenFinish();


		public Text 		target 		{ get { return mTarget; }							}
		public RectTransform maskArea 	{ get { return mMask;	}							}
		public float 		delayTime 	{ get { return mDelay;	} 	set { mDelay	= value; } 	}
		public float 		duration 	{ get { return mDuration; } set { mDuration = value; } }
		
		public FlowType		flowType	{ get { return mType; } set { mType	= value; }	 }
		public FlowDir		flowDir		{ get { return mDir; }  set { mDir	= value; } }

		public bool 		isPlay 		{ get; private set; }			// 플레이 여부.	

		private Vector3 	vecFrom 	{ get; set; }

		/// <summary>
		/// 시작.
		/// </summary>
		public void Start() 
		{
			// 넘치는지 체크 컴포넌트가 없으면 추가.
			if(null != mTarget) 
			{
				// 텍스트가 가비지값을 넘길 때 Fitter 없이 보낼 경우 레이아웃이 깨진다. 그래서 체크해서 추가해준다.
				ContentSizeFitter fitter	= mTarget.GetComponent<ContentSizeFitter>();
				if(null == fitter) 
				{
					fitter = mTarget.gameObject.AddComponent<ContentSizeFitter>();
					// 강제 조정.
					switch(mDir) 
					{
					case FlowDir.Up:	
					case FlowDir.Down:	fitter.verticalFit = ContentSizeFitter.FitMode.PreferredSize;	break;
					case FlowDir.Left:	
					case FlowDir.Right:	fitter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;	break;
					}
					// 강제 리빌드.
					LayoutRebuilder.ForceRebuildLayoutImmediate(mTarget.rectTransform);
				}

				// 원본 위치 기억.
				vecFrom 	= mTarget.rectTransform.anchoredPosition;
			}			
		}
	
		/// <summary>
		/// 플로잉 시작.
		/// </summary>
		public void Play() 
		{
			// 이미 실행중이면 나가기.
			if(isPlay)
				return;

			// 처음 위치로.
			SetBeginState();	

			// 시작지연시간 체크.
			if(mDelay <= 0.0f) 
			{
				StartFlow();			
			}
			else 
			{
				Invoke("StartFlow", mDelay);
			}
		}

		/// <summary>
		/// 플로잉 종료.
		/// </summary>
		public void Stop() 
		{
			isPlay	= false;

			if(null != mTarget) 
			{
				mTarget.rectTransform.DOKill();
			}


			CancelInvoke("StartFlow");
		}

		/// <summary>
		/// 시작 상태로 세팅.
		/// </summary>
		public void SetBeginState() 
		{
			if(null == mTarget)
				return;
		
			mTarget.rectTransform.anchoredPosition = vecFrom;
		}

		/// <summary>
		/// 흐름 시작.
		/// </summary>
		private void StartFlow() 
		{	
			if(null == mTarget || null == mMask)
				return;

			switch(mType) 
			{
			case FlowType.EndOfText:	FlowEndOfText();		break;
			case FlowType.EndOfMask:	FlowEndOfMask();		break;
			}
		}

		/// <summary>
		/// 텍스트 끝까지 플로잉.
		/// </summary>
		private void FlowEndOfText() 
		{
			RectTransform rtTarget;
			Vector3 vecTarget;
			float vSize, wSize;

			rtTarget 	= mTarget.rectTransform;
			vecTarget	= vecFrom;


			switch(mDir) 
			{
			case FlowDir.Up:
				vSize 	= mTarget.rectTransform.rect.height;
				wSize	= (mMask != null)? mMask.rect.height : 0.0f;

				// 흐름 체크.
				if(vSize < wSize)
				{
					Invoke("OnCompleteTween", mDuration);
					return;
				}
				// 흐름 시작.
				var valueU = vSize - wSize;
				vecTarget.y += valueU;

				break;
			case FlowDir.Down:
				vSize 	= mTarget.rectTransform.rect.height;
				wSize	= (mMask != null)? mMask.rect.height : 0.0f;

				// 흐름 체크.
				if(vSize < wSize)
				{
					Invoke("OnCompleteTween", mDuration);
					return;
				}
				// 흐름 시작.
				var valueD = wSize - vSize;
				vecTarget.y += valueD;

				break;
			case FlowDir.Left:
				vSize 	= mTarget.rectTransform.rect.width;
				wSize	= (mMask != null)? mMask.rect.width : 0.0f;

				// 흐름 체크.
				if(vSize < wSize)
				{
					Invoke("OnCompleteTween", mDuration);
					return;
				}
				// 흐름 시작.
				var valueL = wSize - vSize;
				vecTarget.x += valueL;

				break;
			case FlowDir.Right:
				vSize 	= mTarget.rectTransform.rect.width;
				wSize	= (mMask != null)? mMask.rect.width : 0.0f;

				// 흐름 체크.
				if(vSize < wSize)
				{
					Invoke("OnCompleteTween", mDuration);
					return;
				}
				// 흐름 시작.
				var valueR = vSize - wSize;
				vecTarget.x += valueR;

				break;
			}			

			isPlay = true;

			// 트윈.
			rtTarget.DOAnchorPos(vecTarget, mDuration, true).OnComplete(OnCompleteTween);			
		}

		/// <summary>
		/// 마스크 끝까지 플로잉.
		/// </summary>
		private void FlowEndOfMask() 
		{
			if(null == mTarget || null == mMask)
				return;		

			RectTransform rtTarget;
			Vector3 vecTarget;

			rtTarget 	= mTarget.rectTransform;
			vecTarget	= vecFrom;

			switch(mDir) 
			{
			case FlowDir.Up:
				vecTarget.y += rtTarget.rect.height;
				break;
			case FlowDir.Down:
				vecTarget.y += -rtTarget.rect.height;
				break;
			case FlowDir.Left:
				vecTarget.x += -rtTarget.rect.width;
				break;
			case FlowDir.Right:
				vecTarget.x += rtTarget.rect.width;
				break;
			}			

			isPlay = true;

			// 트윈.
			rtTarget.DOAnchorPos(vecTarget, mDuration, true).OnComplete(OnCompleteTween);			
		}

		/// <summary>
		/// 완료 이밴트 추가.
		/// </summary>
		public void AddFlowEndCallBack(UnityEngine.Events.UnityAction action) 
		{
			mTweenFinish.AddListener(action);
		}

		/// <summary>
		/// 완료 이밴트 제거.
		/// </summary>
		public void RemoveFlowEndCallBack(UnityEngine.Events.UnityAction action) 
		{
			mTweenFinish.RemoveListener(action);
		}

		/// <summary>
		/// 완료 이밴트 전부 제거.
		/// </summary>
		public void ClearFlowEndCallBack() 
		{
			mTweenFinish.RemoveAllListeners();
		}
	
		/// <summary>
		/// 트윈 완료시 호출.
		/// </summary>
		private void OnCompleteTween() 
		{
			isPlay = false;

			// 이밴트 발생.
			mTweenFinish.Invoke();
		}
	}
	
}
