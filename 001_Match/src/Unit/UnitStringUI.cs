namespace Unit
{
	using System;
	using UnityEngine;
	using UnityEngine.UI;

	/// <summary>
	/// 유니트 문자열 : 화면의 고정 문자열들을 인덱스로 설정.
	/// </summary>
	public class UnitStringUI : UIBase
	{
		[Serializable]
		public class StringUnit
		{
			public Text		text;			//!< 문자열을 표시할 텍스트.
			public int		stringTID;		//!< 기본 문자열 TID (0 : 없음).
		}

		[SerializeField]
		private StringUnit[]	strings;	//!< 인덱스별 문자열.

		/// <summary>
		/// 초기화 : 기본 문자열 적용.
		/// </summary>
		public override void Init()
		{
			base.Init();
			Apply();
		}

		/// <summary>
		/// 기본 문자열 TID 가 있는 텍스트에 문자열 적용.
		/// </summary>
		public void Apply()
		{
			if (null == strings)
			{
				return;
			}

			for (int i = 0; i < strings.Length; ++i)
			{
				if (null == strings[i] || 0 >= strings[i].stringTID)
				{
					continue;
				}

				UIUtil.SetText(strings[i].text, strings[i].stringTID);
			}
		}

		/// <summary>
		/// index 번째 텍스트.
		/// </summary>
		private Text GetText(int index)
		{
			if (null == strings || 0 > index || strings.Length <= index || null == strings[index])
			{
				return null;
			}

			return strings[index].text;
		}

		/// <summary>
		/// index 번째 텍스트에 문자열 TID (args 로 형식 채움) 설정.
		/// </summary>
		public static void Set(UnitStringUI ui, int index, int stringTID, params object[] args)
		{
			if (null == ui)
			{
				return;
			}

			Text text = ui.GetText(index);
			if (null == text)
			{
				return;
			}

			if (null == args || 0 == args.Length)
			{
				UIUtil.SetText(text, stringTID);
			}
			else
			{
				UIUtil.SetText(text, Manage.Utility.GetStringFormat(stringTID, args));
			}
		}

		/// <summary>
		/// index 번째 텍스트에 문자열 설정.
		/// </summary>
		public static void Set(UnitStringUI ui, int index, string desc)
		{
			if (null == ui)
			{
				return;
			}

			UIUtil.SetText(ui.GetText(index), desc);
		}
	}
}
