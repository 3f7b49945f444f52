using UnityEngine;
using Net;

namespace Manage.Emblem
{
	// 유저 엠블럼
	public static class Utility
	{
		// 엠블럼 TID의 이미지 (없는 TID는 기본 지급 엠블럼)
		public static Sprite GetUserEmblem(int emblemTID)
		{
			UserEmblemListData data = (0 < emblemTID) ? UserEmblemListTBL.GetData(emblemTID) : null;
			int TID = (null != data) ? data.TID : UserEmblemListTBL.GetDefaultTID();
			if (TID <= 0)
				return null;

			return Singleton<AssetManager>.Inst.LoadAssetRes<Sprite>(RESOURCE_TYPE.Texture, "Emblem", string.Format("Emblem_{0}", TID));	//!< Emblem/Emblem_{TID}
		}
	}
}
