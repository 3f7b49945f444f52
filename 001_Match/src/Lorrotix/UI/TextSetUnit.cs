/*
 * Holds one text setting: a State plus a registered ID. UILabel.SetTextOption overwrites the ID
 * through SetTID and then uses it to look up text effect data. A new unit starts at Normal with ID
 * 0.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

namespace Lorrotix.UI
{
	[Serializable]
	// 文字の設定情報
	public class TextSetUnit
	{
		public enum State
		{
			Normal,
			Custom0,
			Custom1,
			Custom2,
			Custom3,
			Custom4,
			Custom5,
			Custom6,
			Custom7,
			Custom8,
			Custom9,
		}
		[SerializeField, HideInInspector] State mState;
		[SerializeField, HideInInspector] int mID;

		public TextSetUnit()
		{
			mID = 0;
			mState = State.Normal;
		}

		public int registID { get { return mID; } }
		public State state { get { return mState; } }

		public void SetTID( int _tid )
		{
			mID = _tid;
		}
	}
}
