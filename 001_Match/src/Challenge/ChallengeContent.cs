/*
 * Holds challenge content definitions: a read-only Content record, a ContentBase wrapper that
 * exposes its tID, and a generic ContentList that stores wrappers and looks them up by tID. The
 * list is created in the constructor and stays usable until Destroy clears it and sets it to null.
 * After Destroy, Add and GetData both return false and isValid reports false. Initialize does
 * nothing here; it is the hook that subclasses override to fill the list.
 */
using System.Collections.Generic;

namespace Challenge
{
    public struct Content
    {
        public readonly int tID;
        public readonly Mode modeType;
        public readonly int nameStringTID;
        public readonly int contentKind;
        public readonly int basePlayCount;
        public readonly int playCountBuyType;
        public readonly int playCountBuyPrice;

        public readonly bool allTimeOpenState;
        public readonly bool openState;
        public readonly int displayPriority;
        public readonly int stageTID;
        public readonly int uiSettingTID;

        public Content(int tID,
                        Mode modeType,
                        int nameStringTID,
                        int contentKind,
                        int basePlayCount,
                        int playCountBuyType,
                        int playCountBuyPrice,
                        int allTimeOpenState,
                        int openState,
                        int displayPriority,
                        int stageTID,
                        int uiSettingTID)
        {
            this.tID = tID;
            this.modeType = modeType;
            this.nameStringTID = nameStringTID;
            this.contentKind = contentKind;
            this.basePlayCount = basePlayCount;
            this.playCountBuyType = playCountBuyType;
            this.playCountBuyPrice = playCountBuyPrice;
            // Only the exact value 1 becomes true; 0, 2 or -1 all become false.
            this.allTimeOpenState = (allTimeOpenState == 1);
            this.openState = (openState == 1);
            this.displayPriority = displayPriority;
            this.stageTID = stageTID;
            this.uiSettingTID = uiSettingTID;
        }

        /// <summary>
        /// A tID of zero or below marks an unset record, so empty, which has tID 0, is never valid.
        /// </summary>
        public bool isValid
        {
            get 
            {
                return (0 < this.tID);
            }
        }

        /// <summary>
        /// Returns the default struct: all numbers are zero, both flags are false and modeType has
        /// its zero value.
        /// </summary>
        public static Content empty
        {
            get { return new Content(); }
        }
    }

    public class ContentBase
    {
        public readonly Content attribute;

        public ContentBase(Content attribute)
        {
            this.attribute = attribute;
        }

        public int tID
        {
            get { return attribute.tID; }
        }
    }

    public class ContentList<T> where T : ContentBase
    {
        public ContentList()
        {
            lst = new List<T>();
        }

        /// <summary>
        /// 컨텐츠 별 리스트
        /// </summary>
        public List<T> lst
        {
            get;
            // The protected setter lets subclasses replace the list; Destroy sets it to null.
            protected set;
        }

        /// <summary>
        /// 유효한 컨텐츠 리스트 여부 
        /// (리스트가 생성되어 있으면 true)
        /// </summary>
        public bool isValid
        {
            get
            {
                return (null != this.lst);
            }
        }

        /// <summary>
        /// 리스트 컨텐츠 전체 정리
        /// </summary>
        public virtual void Destroy()
        {
            // Clearing before nulling also empties the list for any other holder of the same
            // reference. A second Destroy call is skipped by the null check.
            if(null != this.lst)
            {
                this.lst.Clear();
                this.lst = null;
            }
        }

        /// <summary>
        /// 리스트 생성
        /// </summary>
        public virtual void Initialize()
        {

        }
     
        /// <summary>
        /// 리스트에 컨텐츠를 추가한다.
        /// </summary>
        /// <param name="Content">컨텐츠 객체</param>
        public virtual bool Add(T Content)
        {
            // Once Destroy has run, the add is refused with false instead of throwing. Duplicate
            // tIDs are not checked, so GetData would only ever find the first of them.
            if (null == this.lst)
                return false;

            this.lst.Add(Content);
            return true;
        }

        /// <summary>
        /// 챌린지 컨텐츠 데이터 조회
        /// </summary>
        /// <param name="tID">조회할 컨텐츠 테이블 ID</param>
        /// <param name="Content">조회 성공 시, 해당 컨텐츠</param>
        public virtual bool GetData(int tID, out T Content)
        {
            // 전체에서 조회
            if (null != this.lst)
            {
                // Linear scan in insertion order, where the first match wins: with entries of tID
                // 3, 5, 3, a lookup of 3 returns the first entry.
                foreach (T elem in this.lst)
                {
                    if (elem.attribute.tID == tID)
                    {
                        Content = elem;
                        return true;
                    }
                }
            }

            // On a miss or a destroyed list the out value is null, so callers must check the
            // return value before using it.
            Content = null;
            return false;
        }
    }
}
