using System;
using UnityEngine;
using UnityEngine.UI;

//-- Desc : one key of the auction search position selector: a function key (all / pitcher / batter) or one position, checked on and off by a click
public class AuctionSearchPositionItemUI : UIBase
{
	public enum SearchKeyType
	{
		All,
		Pitcher,
		Batter,
		Position,
	}

	[SerializeField] private SearchKeyType keyType = SearchKeyType.Position;		//!< what the key selects
	[SerializeField] private PlayerPosition position = default(PlayerPosition);		//!< the position of a Position key
	[SerializeField] private Button button_key = null;
	[SerializeField] private GameObject go_Check = null;							//!< shown while checked

	public Action<AuctionSearchPositionItemUI> onCheck;							//!< raised after a click changed the check

	public SearchKeyType KeyType { get { return keyType; } }
	public PlayerPosition Position { get { return position; } }
	public bool IsChecked { get; private set; }

	void Awake()
	{
		if (button_key != null)
			button_key.onClick.AddListener(OnClickKey);
	}

	//-- sets the starting state without raising onCheck
	public void Apply(bool isChecked)
	{
		SetCheck(isChecked);
	}

	//-- checks or unchecks the key; checking raises onCheck so the selector clears the keys that exclude it
	public void Check(bool isChecked)
	{
		SetCheck(isChecked);

		if (isChecked && onCheck != null)
			onCheck(this);
	}

	void OnClickKey()
	{
		SetCheck(!IsChecked);

		if (onCheck != null)
			onCheck(this);
	}

	void SetCheck(bool isChecked)
	{
		IsChecked = isChecked;
		if (go_Check != null)
			go_Check.SetActive(isChecked);
	}
}
