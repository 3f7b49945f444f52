/*
 * Tracks which database keys are locked, in a static list, and when a lock was last taken, so
 * callers can refuse duplicate work and detect a lock held too long.
 */
using UnityEngine;

using System.Collections.Generic;

/// <summary>
/// AppDataBase 잠금을 관리하는 매니저
/// </summary>
public class DBLock
{
	static List<DATABASE_KEY> dbKeyLock = new List<DATABASE_KEY>();
	static System.DateTime	lockedTime	= System.DateTime.Now;
	public static bool IsLock( DATABASE_KEY type )
	{
		foreach ( DATABASE_KEY key in dbKeyLock )
		{
			if ( key == type )
				return true;
		}
		return false;
	}
	public static bool Lock( DATABASE_KEY type )
	{
		// Fails for a key already held, so each key appears at most once; only a successful lock
		// restarts the timer.
		if ( IsLock( type ) )
			return false;

		dbKeyLock.Add( type );
		RefreshLockTime();

		return true;
	}
	public static void Unlock( DATABASE_KEY type )
	{
		dbKeyLock.Remove( type );
	}
	public static void UnlockAll()
	{
		dbKeyLock.Clear();
	}
	public static bool IsDisorder( float normalTime )
	{
		if ( 0 == dbKeyLock.Count )	// unlocked
			return false;

		// True only when some key is held and at least normalTime seconds have passed since the
		// last lock or refresh; e.g. normalTime 5 with a lock taken 7 s ago gives true.
		if ( ( System.DateTime.Now - lockedTime ).TotalSeconds < normalTime )
			return false;

		return true; // 지연
	}
	public static void RefreshLockTime()
	{
		lockedTime = System.DateTime.Now;
	}

	public static void LogLockedPacket()
	{
		if ( 0 < dbKeyLock.Count )
		{
			foreach ( DATABASE_KEY key in dbKeyLock )
			{
				Debug.LogErrorFormat( " >> [{0}].{1}", ( int ) key, key.ToString() );
			}
		}
	}
}
