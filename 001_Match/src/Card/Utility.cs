using UnityEngine;

namespace Card
{
	//-- Desc : player card helpers: card UI instances from the shared prefabs, photos and the hand text
	public static class Utility
	{
		//-- a new small card (shared PlayerCard_Normal prefab) showing pb (null: empty)
		public static PlayerCard_Normal CreatePlayerCard_Normal(PlayerBase pb)
		{
			return Create(AppResc.playerCard_Small, pb);
		}

		//-- a new detail card (shared PlayerCard_Large prefab) showing pb (null: empty)
		public static PlayerCard_Large CreatePlayerCard_Detail(PlayerBase pb)
		{
			return Create(AppResc.playerCard_Large, pb);
		}

		//-- "우투좌타" style hand text of the player
		public static string GetHandName(PlayerBase pb)
		{
			if (null == pb)
				return string.Empty;

			switch (pb.batterHand)
			{
				case PlayerHand.RTRH:	return "우투우타";
				case PlayerHand.RTLH:	return "우투좌타";
				case PlayerHand.RTBH:	return "우투양타";
				case PlayerHand.LTRH:	return "좌투우타";
				case PlayerHand.LTLH:	return "좌투좌타";
				case PlayerHand.LTBH:	return "좌투양타";
			}
			return string.Empty;
		}

		//-- the player's photo (PlayerPhoto resources; the small one carries "_s")
		public static Texture GetPlayerPhoto(PlayerBase pb, bool isSmall)
		{
			if (null == pb || null == pb.playerData || string.IsNullOrEmpty(pb.playerData.photo))
				return null;

			string path = string.IsNullOrEmpty(pb.playerData.photoPath) ? "Common" : pb.playerData.photoPath;
			string name = isSmall ? pb.playerData.photo + "_s" : pb.playerData.photo;
			return Singleton<AssetManager>.Inst.LoadAssetRes<Texture>(RESOURCE_TYPE.PlayerPhoto, path, name);
		}

		static T Create<T>(T prefab, PlayerBase pb) where T : PlayerCard_Base
		{
			if (null == prefab)
				return null;

			T card = Object.Instantiate(prefab);
			if (null != card && null != pb)
				card.SetPlayer(pb);
			return card;
		}
	}
}
