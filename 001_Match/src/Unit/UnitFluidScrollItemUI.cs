/*
 * Scroll list entry that shows either a plain name or a cost with a money icon, and holds an
 * integer id, a selection state and a money type. Apply stores the data and turns on the group
 * that matches the item type. ApplyColor maps the state to a ColorSetter custom slot on the
 * widgets that type uses.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Unit
{
	/// <summary>
	/// 유동 스크롤 아이템.
	/// </summary>
	public class UnitFluidScrollItemUI : UnitLoopScrollItem
	{
		public enum State
		{
			NonSelected,
			Selected,
			Disable,
		}

		public enum ItemType
		{
			Default,
			Cost,
		}

		private ItemType itemType;

		#region 레퍼런스.

		[SerializeField]
		private Text 	text_DefaultName;

		[SerializeField]
		private Text 	text_Cost;

		[SerializeField]
		private Image 	image_Cost;
		#endregion

		#region 프로퍼티.

		// UID.
		public int		value			{ get; private set; }

		// 상태.
		public State	state			{ get; private set; }

		// 게임 내 화폐타입.
		public MoneyType moneyType		{ get; private set; }

		[SerializeField]
		private GameObject group_Default;


		[SerializeField]
		private GameObject group_Cost;

		/// <summary>
		/// Reads the label from the text the current item type shows, so a Cost item returns its
		/// cost text; an unlisted type gives an empty string.
		/// </summary>
		public string	NameText		
		{
			get{
				switch(itemType)
				{
					case ItemType.Default:
						return text_DefaultName.text;
					case ItemType.Cost:
						return text_Cost.text;
					default:
						return string.Empty;
				}
			}
		}

		#endregion

		/// <summary>
		/// 스크롤 아이템 생성.
		/// </summary>
		public void Apply(string text, int UID, ItemType itemType = ItemType.Default, MoneyType moneyType = MoneyType.Cash, State state = State.NonSelected)
		{
			this.state		= state;
			this.itemType 	= itemType;
			this.moneyType	= moneyType;
			value			= UID;

			UIUtil.SetActive(group_Cost, itemType == ItemType.Cost);
			UIUtil.SetActive(group_Default, itemType == ItemType.Default);

			switch(itemType)
			{
				case ItemType.Default:
					UIUtil.SetText(text_DefaultName, text);
					break;
				case ItemType.Cost:
					Manage.Utility.SetMoneyIcon(image_Cost, moneyType);
					UIUtil.SetText(text_Cost, text);
					break;
			}

			// 색상 변경.
			ApplyColor();
		}

		/// <summary>
		/// 아이템 설정.
		/// </summary>
		public void Apply(UnitFluidScrollItemUI itemUI)
		{
			// Copies only the id and label text; state, item type and money type keep their
			// current values, and the label goes into the default text.
			value			= itemUI.value;

			UIUtil.SetText(text_DefaultName, itemUI.NameText);

			
			// 색상 변경.
			ApplyColor();
		}

		/// <summary>
		/// 색상 바꾸기.
		/// </summary>
		public void ApplyColor()
		{
			// Normal stays for a state outside the three listed; for example, Selected maps to
			// Custom1.
			ColorSetter.State 	set	= ColorSetter.State.Normal;
			switch(state)
			{
				case State.NonSelected:	set	= ColorSetter.State.Custom0; break;
				case State.Selected: 	set	= ColorSetter.State.Custom1; break;
				case State.Disable: 	set	= ColorSetter.State.Custom2; break;
			}

			// 이름 색상.
			switch(itemType)
			{
				case ItemType.Default:
					ColorSetterUtil.SetColorSetter(text_DefaultName, set);
					break;
				case ItemType.Cost:
					ColorSetterUtil.SetColorSetter(image_Cost, set);
					ColorSetterUtil.SetColorSetter(text_Cost, set);
					break;
			}
		}

		/// <summary>
		/// 상태 변경.
		/// </summary>
		public void SetState(State state) 
		{
			// Only stores the state; the colors change on the next ApplyColor call.
			this.state	= state;
		}
		

	}
}
