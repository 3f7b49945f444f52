/*
 * Sends the season end report; an OK response fills a new MyClubSeasonEndData with the series type
 * and the league level. The send locks R_SEASON_END and the response unlocks it.
 */
using UnityEngine;
using MyClub;
using LeagueSeason;

using PROTOCOL_TYPE = Net.PROTOCOL_TYPE;
using Result = Net.Result;

namespace Net
{
	public static partial class GProtocol
	{
        //시즌 종료 보고
        public static Result OnSend_R_SEASON_END()
		{
			if( !Packet.Lock(PROTOCOL_TYPE.R_SEASON_END) ) {
				return Result.Locked;
			}
			WaitingUI.Active(true);
			
			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_END);
			if( !writer.SendPacketEx(false) )
				return Result.Failed;
			return Result.OK;
		}

        //시즌 종료 보고 응답
        public static Result OnRecv_A_SEASON_END( PacketRead reader, out MyClubSeasonEndData endData )
		{
			Packet.Unlock(PROTOCOL_TYPE.R_SEASON_END);
			WaitingUI.Active(false);

			// endData stays null unless the result is OK, so callers must check the result before
			// using it.
			endData = null;
			Result netResult = new Result(reader);
			if( netResult.isOK )
			{
				endData = new MyClubSeasonEndData();

				endData.seriesType = (SeriesType)reader.ReadByte();
				endData.leagueLevel = reader.ReadByte();
			}
			return netResult;
		}
	}
}
