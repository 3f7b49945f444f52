using UnityEngine;
using UnityEngine.UI;
using System;

namespace Unit
{

	/// <summary>
	/// 유니트 버튼.
	/// </summary>
	public class UnitButton : UIBase 
	{
		#region 레퍼런스.

		[SerializeField]
		private Button button_Object;
		
		#endregion


		#region 멤버변수.

		[SerializeField]
		private RectTransform	rt_Layout;			// 버튼 전체 레이아웃.
		[SerializeField]
		private Text			text_Name;			// 타이틀 텍스트.


		[SerializeField]
		private GameObject		go_MoneyGroup;		// 그룹으로 해야 Text가 사이짐.
		[SerializeField]
		private Image			image_MoneyIcon;	// 돈 아이콘.
		[SerializeField]
		private Text			text_MoneyText;		// 돈 텍스트.
		
		#endregion


		#region 프로퍼티.

		/// <summary>
		/// 클릭시 사운드효과.
		/// </summary>
		private UIEffectSound uiSound 	{ get; set; }
		
		/// <summary>
		/// 클릭시 콜백.
		/// </summary>
		private Action onAction 		{ get; set; } 
	
		#endregion


		/// <summary>
		/// 초기화.
		/// </summary>
		public override void Init() 
		{
			// 버튼.
			if(null != button_Object) 
			{
				button_Object.onClick.RemoveAllListeners();
				button_Object.onClick.AddListener(OnClickButton);
				button_Object.onClick.AddListener(OnClickSound);
			}
			
		}

		/// <summary>
		/// 머니타입없이 단순 버튼 생성.
		/// </summary>
		public void Apply(string name, Action onAction, UIEffectSound clikcSound = UIEffectSound.Ok)
		{
			uiSound 	= clikcSound;
			this.onAction		= onAction;

			// 유니트 이름.
			UIUtil.SetText(text_Name, name);
			// 돈 숨김.
			UIUtil.SetActive(go_MoneyGroup, false);
			UIUtil.SetActive(image_MoneyIcon, false);
			UIUtil.SetActive(text_MoneyText, false);

			// 강제 리빌드.
			LayoutRebuilder.ForceRebuildLayoutImmediate(text_Name.rectTransform);
			LayoutRebuilder.ForceRebuildLayoutImmediate(rt_Layout);
		}


		/// <summary>
		/// 머니타입 추가됨.
		/// </summary>
		public void Apply(string name, MoneyType moneyType, long moneyValue, Action onAction, UIEffectSound clikcSound = UIEffectSound.Ok) 
		{
			uiSound = clikcSound;
			this.onAction 	= onAction;

			// 유니트 이름.
			UIUtil.SetText(text_Name, name);
			// 돈 표시.
			UIUtil.SetActive(go_MoneyGroup, true);
			UIUtil.SetActive(image_MoneyIcon, true);
			UIUtil.SetActive(text_MoneyText, true);
			// 아이콘.
			Manage.Utility.SetMoneyIcon(image_MoneyIcon, moneyType);
			// 숫자.
			UIUtil.SetText(text_MoneyText, Manage.Utility.GetNumberString(moneyValue));

			// 강제 리빌드.
			LayoutRebuilder.ForceRebuildLayoutImmediate(text_MoneyText.rectTransform);
			LayoutRebuilder.ForceRebuildLayoutImmediate(text_Name.rectTransform);
			LayoutRebuilder.ForceRebuildLayoutImmediate(rt_Layout);
		}

		/// <summary>
		/// 버튼 불가능 여부.
		/// </summary>
		public void SetEnable(bool bEnable) 
		{
			UIUtil.SetButtonEnabled(button_Object, bEnable);
		}
		
		/// <summary>
		/// 클릭됨.
		/// </summary>
		public void OnClickButton() 
		{
			if(null == onAction)
				return;
			
			onAction();
		}

		/// <summary>
		/// 사운드.
		/// </summary>
		public void OnClickSound() 
		{
			AppSound.PlayUISound(uiSound);
		}
	}
	

}
