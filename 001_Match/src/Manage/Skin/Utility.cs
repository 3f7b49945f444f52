/*
 * Turns skin table rows into sprites and text, and builds the list of skins shown to the player.
 * The image getters look up a row by ID and return null when no row exists. Skin sprites are
 * loaded through a folder path of the form Skin/Base or Skin/Additional followed by the bundle
 * name. GetSortList keeps the rows that pass CheckKindFillterPass and orders them with Compare,
 * which reads the current and owned skins from the user's skin manager.
 */
using System.Collections.Generic;

namespace Manage.Skin
{
    using Manage;
    using System;
    using UnityEngine;

    public static class Utility
    {
        public static Sprite GetResource(SkinType type, int ID = -1)
        {
            // An ID of -1 means the account's equipped skin.
            var accountID = ID == -1 ? Singleton<UserInfo>.Inst.accountSkinTID : ID;
            var data = UserSkinListTBL.GetData(accountID);
            if (data == null)
                return null;

            // A TID of 0 or below selects the Base folder, and any positive TID selects
            // Additional. For example, 0 gives "Skin/Base/<bundle>" and 5 gives
            // "Skin/Additional/<bundle>".
            bool isBase = (accountID > 0) ? false : true;
            return GetSkinSprite(data.bundelName, data.GetResource((int)type), isBase);
        }

        public static Sprite GetImage_UserInfoSkin(int ID)
        {
            var data = UserSkinListTBL.GetData(ID);
            if (data == null)
                return null;

            // This getter, like the preview getter below, always reads from the Base folder,
            // whatever the ID.
            return GetSkinSprite(data.bundelName, data.userInfoResc, true);
        }

        public static Sprite GetImage_UserSkinPreview(int ID)
        {
            var data = UserSkinListTBL.GetData(ID);
            if (data == null)
                return null;

            return GetSkinSprite(data.bundelName, data.previewResc, true);
        }

        public static Sprite GetImage_UserSkinIcon(int ID)
        {
            var data = UserSkinListTBL.GetData(ID);
            if (data == null)
                return null;

            // Icons skip GetSkinSprite and load from the fixed "ItemIcon" folder.
            return Singleton<AssetManager>.Inst.LoadAssetRes<Sprite>(RESOURCE_TYPE.Texture, "ItemIcon", data.iconRescName);
        }

        #region Private Interface

        private static Sprite GetSkinSprite(string bundleName, string rescName, bool isBase = true)
        {
            // A null or empty resource name yields null without calling the asset manager.
            if (rescName == null || rescName.Equals(string.Empty))
                return null;

            string bundleDir = string.Format("Skin/{0}/{1}", (isBase) ? "Base" : "Additional", bundleName);
            return Singleton<AssetManager>.Inst.LoadAssetRes<Sprite>(RESOURCE_TYPE.Texture, bundleDir, rescName);
        }

        public static string GetCurrentSkinName()
        {
            var data = UserSkinListTBL.GetData(Singleton<UserInfo>.Inst.accountSkinTID);
            // When the account's skin TID has no row, the table's default row is used; the method
            // returns null only if that is missing too.
            if (data == null)
                data = UserSkinListTBL.GetDefaultData();

            return (data != null) ? data.skinName : null;
        }

        public static string GetTxt_GetMethod(int ID)
        {
            var data = UserSkinListTBL.GetData(ID);
            if (data == null)
                return string.Empty;

            // Picks one of two string IDs depending on whether the row has a positive shopLinkTID.
            // An unknown ID gives an empty string.
            return Manage.Utility.GetString((0 < data.shopLinkTID) ? 929193 : 929194);
        }

        public static SkinTime GetCurrentSkinTime()
        {
            return UserSkinTimeTBL.GetTime();
        }
        #endregion
        public static List<UserSkinListData> GetSortList(int filterKind = 0)
        {
            List<UserSkinListData> list = new List<UserSkinListData>();
            List<UserSkinListData> total = UserSkinListTBL.GetList();
            foreach (UserSkinListData data in total)
            {
                if (CheckKindFillterPass(filterKind, data))
                {
                    list.Add(data);
                }
            }

            list.Sort((left, right) => Compare(left, right));
            return list;
        }

        /// <summary>
        /// Rejects null rows and default skins. A skin that is not on display passes only if the
        /// user owns it. A filterKind of 0 accepts every kind; any other value must equal
        /// skinKindTID.
        /// </summary>
        public static bool CheckKindFillterPass(int filterKind, UserSkinListData data)
        {
            if (data == null)
                return false;

            if (data.isDefault)
                return false;

            if ((!data.isOnDisplay) && (!Singleton<UserInfo>.Inst.skinMgr.isContain(data.TID)))
                return false;

            return ((filterKind != 0) && (data.skinKindTID != filterKind)) ? false : true;
        }

        /// <summary>
        /// Sort order: the current skin comes first, then owned skins, then ascending orderNo. For
        /// example, with current TID 7, an owned skin with orderNo 2 sorts before an unowned skin
        /// with orderNo 1. Skins that tie on all three keys return 0, and List.Sort does not keep
        /// their original order.
        /// </summary>
        public static int Compare(UserSkinListData left, UserSkinListData right)
        {
            int currTID = Singleton<UserInfo>.Inst.skinMgr.GetCurrentTID();
            bool leftCurr = left.TID == currTID;
            bool rightCurr = right.TID == currTID;
            // The TID inequality check makes a row compared with itself fall through to the later
            // checks instead of returning -1.
            if ((left.TID != right.TID) && (leftCurr || rightCurr))
            {
                if (leftCurr)
                    return -1;
                return 1;
            }

            bool leftOwn = Singleton<UserInfo>.Inst.skinMgr.isContain(left.TID);
            bool rightOwn = Singleton<UserInfo>.Inst.skinMgr.isContain(right.TID);
            if (leftOwn != rightOwn)
            {
                if (leftOwn)
                    return -1;
                if (rightOwn)
                    return 1;
            }

            if (left.orderNo < right.orderNo)
                return -1;
            if (left.orderNo > right.orderNo)
                return 1;

            return 0;
        }
    }
}
