/*
 * Declares message result IDs and dialog button-set types; None marks empty.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

	public enum MsgID
	{
		None = 0,	// 비어 있을 때

		Ok,
		Cancel,
		Action
	}

	public enum MsgType
	{
		Ok,
		Cancel,
		OkCancel,
		OkAction
	}

