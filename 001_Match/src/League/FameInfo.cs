/*
 * Holds a league fame point and rank. Initialize zeroes both, SetFamePoint replaces the point, and
 * only Initialize writes the rank.
 */
using UnityEngine;
using System;
using Manage.Etc;
using Manage.Local;
using XmlData.Message;

namespace League
{
	public class FameInfo
    {
		public FameInfo()
		{
		}
        public Int32 famePoint { get; private set; }
        public Int32 fameRank { get; private set; }

        public void Initialize()
		{
			famePoint	= 0;
			fameRank	= 0;
        }
		public void Clear()
		{
		}
		public void Destroy()
		{
			Clear();
		}

		public void SetFamePoint( Int32 famePoint )
		{
			this.famePoint = famePoint;
		}
	}
}
