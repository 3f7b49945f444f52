/*
 * Colours a pagination marker with its team's group colour and switches it between toggle states.
 */
namespace Unit
{
	using UnityEngine;

	public class UnitPaginationUI : UIBase
	{
		[SerializeField]
		private ColorSetter colorSetter;

		[SerializeField]
		private UnityEngine.UI.Toggle toggle;

		/// <summary>
		/// The team's group id is narrowed to a byte before the group lookup.
		/// </summary>
		public void Apply(int teamTID)
		{
			TeamListData data = TeamListTBL.GetData(teamTID);

			if (data == null)
			{
				return;
			}

			Apply((byte)data.teamGroupTID);
		}

		/// <summary>
		/// Writes the team colour into the Custom0 colour unit, then applies Custom0 so the new
		/// colour shows.
		/// </summary>
		public void Apply(byte teamGroupTID)
		{
			TeamGroupData data = TeamGroupTBL.GetData(teamGroupTID);

			if (data == null)
			{
				return;
			}

			if (null != colorSetter)
			{
				ColorSetter.ColorUnit colorUnit = colorSetter.FindUnit(ColorSetter.State.Custom0);

				Color teamColor = Manage.Utility.GetTeamColor(teamGroupTID);
				
				if ( null != colorUnit )
				{
					colorUnit.SetColor(teamColor);
				}
				colorSetter.SetColor(ColorSetter.State.Custom0);
			}
		}

		public void SetSelect(bool bSelect)
		{
			if ( null != toggle )
			{
				toggle.isOn = bSelect;
			}
		}

		/// <summary>
		/// The colour follows toggle.isOn: Custom2 when on, Custom1 when off.
		/// </summary>
		public void SetToggleSelect(bool bSelect)
		{
			if ( null != toggle && null != colorSetter )
			{
				colorSetter.SetColor(toggle.isOn ? ColorSetter.State.Custom2 : ColorSetter.State.Custom1);
			}
		}
	}
}
