/*
 * Collects one page of challenge rankers together with the current and last page numbers, and
 * orders them by rank using the comparer on RankerInfo.
 */
using System.Collections.Generic;

namespace Net
{
    public class ChallengeRankers
    {
        public ChallengeRankers()
        {
            this.curPage = 0;
            this.maxPage = 0;
            this.users = new List<Challenge.RankerInfo>();
        }

        public int curPage;  // 현재 페이지
        public int maxPage;  // 최대 페이지
        public List<Challenge.RankerInfo> users;

        /// <summary>
        /// Null rankers are ignored.
        /// </summary>
        public void Add( Challenge.RankerInfo user )
        {
            if (null == users || null == user)
                return ;

            users.Add(user);
        }

        /// <summary>
        /// Lists with fewer than two entries are left unsorted.
        /// </summary>
        public void SortByRank()
        {
            if (null == users) return;
            if (users.Count < 2) return;

            users.Sort(Challenge.RankerInfo.CompareByRank);


        }
    }    
}
