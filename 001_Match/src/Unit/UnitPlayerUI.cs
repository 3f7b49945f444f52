/*
 * Fills a player card view from a PlayerBase or a card TID. Apply passes each player field to a
 * setter, using display flags from the serialized UnitS.Name, UnitS.Player and UnitS.Lineup
 * groups. Each setter returns early when its target widget is unassigned, so one component serves
 * prefabs that show only some of these fields.
 */
namespace Unit
{
	using System;
	using UnityEngine.UI;

	[Serializable]
	public class UnitPlayerUI : UIBase
	{
		[UnityEngine.SerializeField]
		protected UnitS.Name playerName;

		[UnityEngine.SerializeField]
		protected UnitS.Player playerData;

		[UnityEngine.SerializeField]
		protected UnitS.Lineup lineupData;
		
		/// <summary>
		/// A null player leaves the view unchanged.
		/// </summary>
		public void Apply(PlayerBase player)
		{
			if (player == null)
			{
				return;
			}

			SetPlayerName(	player.name,
							playerName.isYear,
							player.year);

			SetPlayerYear(	player.year,
							playerName.isFull);
							
			SetPlayerOverall(player.overall);

			SetPlayerPhoto(	player, 
							playerData.isSmall);

			SetPlayerMainPosition(	player.mainPosition,
									playerData.isEnglish);

			SetPlayerLineupPosition(player.position,
									player.slotIndex,
									lineupData.isEnglish,
									lineupData.isPitcherPosName,
									lineupData.isP);

			// The batting number is the 0-based slot plus one. A slotIndex of -2 yields -1, which
			// SetPlayerLineupBattingNo shows as blank.
			SetPlayerLineupBattingNo(player.slotIndex + 1);
			
			SetPlayerLineupRoster(player.rosterNO);

            // The card TID is passed as the description id.
            SetPlayerDescription(player.cardTID);
		}

		/// <summary>
		/// Builds a fresh card for the TID and shows it like any other player.
		/// </summary>
		public void Apply(int cardTID)
		{
			PlayerBase player = PlayerFactory.BuildNewCard(cardTID);
			Apply(player);
		}

		public void SetPlayerName(string name, bool isYear = false, int year = 0)
		{
			if (null == playerName.txtName)
			{
				return;
			}

			string strName = name;

			if (isYear)
			{
				// Year 2005 with name "Kim" shows as "'05 Kim".
				strName = string.Format("'{0:D2} {1}", year % 100, name);
			}

			UIUtil.SetText(playerName.txtName, strName);
		}

		public void SetPlayerYear(int year, bool isFull)
		{
			if (null == playerName.txtYear)
			{
				return;
			}

			// Full shows "2005"; short shows "05'".
			string strYear = isFull ? year.ToString() : string.Format("{0:00}'", year % 100);
			UIUtil.SetText(playerName.txtYear, strYear);
		}

		public void SetPlayerPhoto(PlayerBase pb, bool isSmall)
		{
			if (null == playerData.rawPhoto)
			{
				return;
			}

			playerData.rawPhoto.texture = Card.Utility.GetPlayerPhoto(pb, isSmall);
		}

		public void SetPlayerPhoto(int cardTID, bool isSmall)
		{
			PlayerBase pb = PlayerFactory.BuildNewCard(cardTID);

			SetPlayerPhoto(pb, isSmall);
		}

		public void SetPlayerMainPosition(PlayerPosition position, bool isEnglish)
		{
			if (null == playerData.txtPosition)
			{
				return;
			}

			if (isEnglish)
			{
				UIUtil.SetText(playerData.txtPosition, Manage.Utility.GetPositionNameENG(position));
			}
			else
			{
				UIUtil.SetText(playerData.txtPosition, Manage.Utility.GetPositionName(position));
			}
		}

		public void SetPlayerOverall(int overall)
		{
			if (null == playerData)
			{
				return;
			}
			
			if( null == playerData.txtOverall)
			{
				return;
			}

			UIUtil.SetText(playerData.txtOverall, overall.ToString());
		}

		public void SetPlayerLineupRoster(int rosterNO)
		{
			if( null == lineupData.txtRosterNo)
			{
				return;
			}

			// The roster number is cast straight to RosterType before it is turned into a display
			// name.
			UIUtil.SetText(lineupData.txtRosterNo, Manage.Utility.GetRosterName((RosterType)rosterNO));
		}

		public void SetPlayerLineupPosition(PlayerPosition position, bool isEnglish)
		{
			if (null == lineupData.txtPosition)
			{
				return;
			}

			if (isEnglish)
			{
				UIUtil.SetText(lineupData.txtPosition, Manage.Utility.GetPositionNameENG(position));
			}
			else
			{
				UIUtil.SetText(lineupData.txtPosition, Manage.Utility.GetPositionName(position));
			}
		}

		/// <summary>
		/// English text uses the short pitcher label for pitcher positions when isP is set.
		/// Non-English text with isPosName uses a name derived from the lineup slot instead of the
		/// position.
		/// </summary>
		public void SetPlayerLineupPosition(PlayerPosition position, int slotIndex, bool isEnglish, bool isPosName, bool isP)
		{
			if (null == lineupData.txtPosition)
			{
				return;
			}
			
			if (isEnglish)
			{
				if (isP == true && Manage.Utility.IsPitcherPosition(position) == true)
				{
					UIUtil.SetText(lineupData.txtPosition, Manage.Utility.GetString(900034)); // P
				}
				else
				{
					UIUtil.SetText(lineupData.txtPosition, Manage.Utility.GetPositionNameENG(position));
				}
			}
			else
			{
				if (isPosName == true)
				{
					UIUtil.SetText(lineupData.txtPosition, Manage.Utility.GetLineupPositionPitcherName(slotIndex));
				}
				else
				{
					UIUtil.SetText(lineupData.txtPosition, Manage.Utility.GetPositionName(position));
				}
			}
		}

		public void SetPlayerLineupBattingNo(int battingNO)
		{
			if (null == lineupData.txtBattingNo)
			{
				return;
			}

			// -1 is shown as a single space, which clears the number while keeping the text
			// non-empty.
			if (battingNO == -1)
			{
				UIUtil.SetText(lineupData.txtBattingNo, " ");
			}
			else
			{
				UIUtil.SetText(lineupData.txtBattingNo, battingNO.ToString());
			}
		}

        private void SetPlayerDescription( int descriptionID )
        {
            if ( null == playerName.txtDesc )
            {
                return;
            }

            UIUtil.SetText( playerName.txtDesc, descriptionID );
        }
	}
}
