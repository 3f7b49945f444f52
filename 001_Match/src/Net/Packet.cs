using System.Collections.Generic;

namespace Net
{
	//-- Desc : one pending request per protocol: an OnSend_R_ takes the lock of its protocol, the matching OnRecv_A_ gives it back.
	//          A second request of the same protocol while one is pending is refused (the caller returns Result.Locked).
	//          The locks live on the main thread, as the senders and the reply handlers do.
	public static class Packet
	{
		static readonly HashSet<int> locks = new HashSet<int>();			// PROTOCOL_TYPE, PROTOCOL_TYPE_AX and PROTOCOL_TYPE_CHX ids do not overlap

		public static bool Lock(PROTOCOL_TYPE type)			{ return Lock((int)type); }
		public static bool Lock(PROTOCOL_TYPE_AX type)		{ return Lock((int)type); }
		public static bool Lock(PROTOCOL_TYPE_CHX type)		{ return Lock((int)type); }

		public static void Unlock(PROTOCOL_TYPE type)		{ Unlock((int)type); }
		public static void Unlock(PROTOCOL_TYPE_AX type)	{ Unlock((int)type); }
		public static void Unlock(PROTOCOL_TYPE_CHX type)	{ Unlock((int)type); }

		public static bool IsLocked(PROTOCOL_TYPE type)		{ lock (locks) return locks.Contains((int)type); }

		//-- the match server's requests (ASERVER), when the match scene goes
		public static void UnlockAllAX()
		{
			lock (locks)
				locks.RemoveWhere(id => id >= (int)PROTOCOL_TYPE_AX.PROTOCOL_BEGIN && id < (int)PROTOCOL_TYPE_CX.PROTOCOL_BEGIN);
		}

		public static void UnlockAll()
		{
			lock (locks)
				locks.Clear();
		}

		static bool Lock(int id)
		{
			lock (locks)
				return locks.Add(id);
		}

		static void Unlock(int id)
		{
			lock (locks)
				locks.Remove(id);
		}
	}
}
