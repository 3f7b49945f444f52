/*
 * Fills a list of record rows set in the inspector, each with a fixed record type. A row's name
 * comes from its record type, and its value is formatted according to the kind of record passed to
 * Apply.
 */
namespace Unit
{
	using System;
	using UnityEngine;
	using UnityEngine.UI;
	using RecordUtility = Manage.Record.Utility;

	/// <summary>
	/// 유니트 기록 : 정해진 기록 항목들의 이름과 값 표시.
	/// </summary>
	public class UnitRecordUI : UIBase
	{
		[Serializable]
		public class RecordUnit
		{
			public UnitEnum.PlayerRecord	recordType;		//!< 표시할 기록.
			public Text						txtName;		//!< 기록 이름.
			public Text						txtValue;		//!< 기록 값.
		}

		[SerializeField]
		private RecordUnit[]	records;

		/// <summary>
		/// 기록 적용 (null 이면 값은 "-").
		/// </summary>
		public void Apply(IRecord record)
		{
			if (null == records)
			{
				return;
			}

			for (int i = 0; i < records.Length; ++i)
			{
				RecordUnit unit = records[i];
				if (null == unit)
				{
					continue;
				}

				UIUtil.SetText(unit.txtName, RecordUtility.GetRecordName(unit.recordType));
				// Names are written even when record is null; only the values fall back to "-".
				UIUtil.SetText(unit.txtValue, GetValueString(unit.recordType, record));
			}
		}

		static string GetValueString(UnitEnum.PlayerRecord recType, IRecord record)
		{
			if (null == record)
			{
				return "-";
			}

			// Each known record kind is cast to its own class, so that its own formatter is used.
			switch (record.recordType)
			{
				case RecordType.Batter:		return RecordUtility.GetRecordValueString(recType, record as BatterRecord);
				case RecordType.Pitcher:	return RecordUtility.GetRecordValueString(recType, record as PitcherRecord);
				case RecordType.Total:		return RecordUtility.GetRecordValueString(recType, record as TotalRecord);
				case RecordType.Real:		return RecordUtility.GetRecordValueString(recType, record as RealRecord);
			}

			// For any other record kind, the plain value is shown through ToString, with no
			// special formatting.
			return RecordUtility.GetRecordValue(recType, record).ToString();
		}
	}
}
