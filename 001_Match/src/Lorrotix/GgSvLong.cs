namespace Lorrotix
{
	//-- Desc : a long kept masked in memory (when security is on), so that a memory scanner does not find the plain value
	public class GgSvLong
	{
		long mKey;			//!< mask; 0 when the value is kept plain
		long mMasked;		//!< value ^ mKey

		public GgSvLong(bool isSecurity)
		{
			mKey = (isSecurity && GgSvSet.isSecurity) ? NewKey() : 0;
			mMasked = mKey;			// value 0
		}

		public long get()
		{
			return mMasked ^ mKey;
		}

		public void set(long value)
		{
			if (mKey != 0)
				mKey = NewKey();	// a fresh mask on every write
			mMasked = value ^ mKey;
		}

		static readonly System.Random sRandom = new System.Random();		//!< own generator: the game's seeded UnityEngine.Random stays untouched

		static long NewKey()
		{
			long key = sRandom.NextInt64();
			return key == 0 ? 1 : key;
		}
	}
}
