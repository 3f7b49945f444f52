using UnityEngine;
using UnityEngine.UI;

namespace Unit
{
	/// <summary>
	/// 유니트 카드 UI.
	/// </summary>
	public class UnitCardUI : UIBase
	{
		public enum CardType
		{
			Small, 	// 작은 사이즈.
			Detail, // 자세한 사이즈.
		}

		[SerializeField]
		private GameObject		cardRoot;

		[SerializeField]
		private CardType		cardType;
		
		/// <summary>
		/// 카드 생성이 스몰이면 normalCard 아니면 detail 카드.
		/// </summary>
		private PlayerCard_Base uiCard;

		/// <summary>
		/// 정사각 카드.
		/// </summary>
		public PlayerCard_Normal		normalCard	{ get { return (uiCard != null && cardType == CardType.Small) ? uiCard as PlayerCard_Normal : null; } }

		/// <summary>
		/// 세로로 긴 카드.
		/// </summary>
		public PlayerCard_Large			detailCard	{ get { return (uiCard != null && cardType == CardType.Detail) ? uiCard as PlayerCard_Large : null; } }

		/// <summary>
		/// 플레이어 카드 클릭 이밴트.<br/>
		/// PlayerBase는 null이 올 수 있음.
		/// </summary>
		public System.Action<PlayerBase> onClickCard;

		[SerializeField]
		private bool			nullIsEmpty = true;

		/// <summary>
		/// 카드 UI 세팅.
		/// </summary>
		/// <param name="playerBase">플레이어 타입.</param>
		public void Apply(PlayerBase playerBase)
		{
			// 플레이어 없다고 에러표시 하고 카드 안만들어줌.
			if(null == playerBase && !nullIsEmpty)
			{
				Debug.LogError("[Unit :: UnitCardUI] PlayerBase is NULL !!");
				return;
			}

			// 생성.
			if(uiCard == null)
			{
				// 인스펙터에서 루트 안정해주면 이 오브젝트에 해준다.
				if(cardRoot == null)
					cardRoot	= gameObject;

				// Small와 Detail중에 어떤 타입인지 설정되어있음.
				switch(cardType)
				{
					case CardType.Small:
						uiCard		= Card.Utility.CreatePlayerCard_Normal(null);
						break;
					case CardType.Detail:
						uiCard		= Card.Utility.CreatePlayerCard_Detail(null);
						break;
					default:
						break;
				}

				uiCard.transform.SetParent(cardRoot.transform);
				uiCard.transform.localScale		= Vector3.one;
				uiCard.rectTransform.anchoredPosition	= Vector3.zero;
			}

			bool	bPlayer = playerBase == null && nullIsEmpty ? false : true;

			// 정사각 카드.
			if(normalCard != null)
			{
				normalCard.SetPlayer(playerBase);
				normalCard.SetActive(bPlayer);

				// 카드 클릭 이밴트 연결.
				normalCard.onClickCard.RemoveListener(OnClickCard);
				normalCard.onClickCard.AddListener(OnClickCard);
			}

			// 세로로 긴 카드.
			if(detailCard != null)
			{
				// 플레이어가 없으면 카드 비활성화.
				detailCard.SetPlayer(playerBase);
				detailCard.SetActive(bPlayer);
				
				// 카드 클릭 이밴트 연결.
				detailCard.SetClickCard(OnClickCard);
			}
		}

		/// <summary>
		/// 카드 터치 가능 여부.
		/// </summary>
		public void SetRaycastTarget(bool bActive)
		{
			if(normalCard != null)
			{
				normalCard.SetRaycastTarget(bActive);
			}

			if(detailCard != null)
			{
				detailCard.SetRaycastTarget(bActive);
			}
		}

		/// <summary>
		/// 카드 클릭시.
		/// </summary>
		/// <param name="playerBase"></param>
		private void OnClickCard(PlayerBase playerBase)
		{
			if(null == onClickCard)
				return;

			onClickCard(playerBase);
		}
	}
}
