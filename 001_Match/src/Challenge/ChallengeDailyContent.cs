/*
 * Daily-mode content. DailyContentList fills itself from the Daily content data returned by
 * Utility and tracks one selected DailyBase as activeContent. It also routes incoming
 * DailyContentInfo records to the matching entry, and each DailyBase keeps the last info it was
 * given.
 */
using System.Collections.Generic;

namespace Challenge
{
    public class DailyContentList : ContentList<DailyBase>
    {
        public DailyContentList()
        {

        }
    
        /// <summary>
        /// Null until SetDailyContent finds a matching entry.
        /// </summary>
        public DailyBase activeContent
        {
            get;
            private set;
        }

        /// <summary>
        /// Gives 0 when nothing is selected, a value below any valid tID.
        /// </summary>
        public int activeContentTID
        {
            get { return isVaild ? activeContent.attribute.tID : 0; }
        }

        public bool isVaild
        {
            get { return (null != activeContent); }
        }

        public override void Initialize()
        {
            // A null result returns early, so neither the list nor the selection is touched.
            // Entries are appended to whatever the list already holds.
            List<ChallengeContentData> contentsData = Utility.GetContentList(Mode.Daily);
            if(null == contentsData)
            {
                return;
            }

            foreach(ChallengeContentData data in contentsData)
            {
                this.Add(new DailyBase(data));
            }

            // Loading clears the selection, so SetDailyContent must run before activeContent is
            // used.
            this.activeContent = null;
        }

        public bool SetDailyContent(int tID = -1)
        {
            DailyBase data = null;
            // A tID that is not loaded yields null here, which clears any previous selection and
            // makes the method return false.
            GetData(tID, out data);

            this.activeContent = data;
            return (null != activeContent);
        }

        public bool Set(DailyContentInfo state)
        {
            DailyBase data;
            // Info for a tID that is not loaded is dropped with false; otherwise it replaces that
            // entry's previous info.
            if(false == GetData(state.contentTID, out data))
            {
                return false;
            }

            data.Set(state);

            return true;
        }
    }

    public class DailyBase : ContentBase
    {
        public DailyBase(ChallengeContentData contentData) 
            : base(Utility.GetContentData(contentData))
        {

        }

        /// <summary>
        /// 일일 컨텐츠 정보 
        /// (수령 가능 여부)
        /// </summary>
        public DailyContentInfo info
        {
            // Until Set is called this is the default struct: contentTID 0 and isReciveReward
            // false.
            get;
            private set;
        }

        public void Set(DailyContentInfo info)
        {
            this.info = info;
        }
    }

    public struct DailyContentInfo
    {
        public int contentTID;
        public bool isReciveReward;

        public DailyContentInfo(int contentTID, bool isReciveReward)
        {
            this.contentTID = contentTID;
            this.isReciveReward = isReciveReward;
        }
    }
}
