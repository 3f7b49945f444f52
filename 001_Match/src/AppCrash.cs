using System;

//-- Desc : what the app does with an exception that a scene caught: log it with its stack, so that the crash is reported, and
//          write it to the game's log file on the device
public static class AppCrash
{
	public static void CrashProcess(Exception e)
	{
		if (null == e)
			return;

		UnityEngine.Debug.LogErrorFormat("[CRASH] {0}: {1}\n{2}", e.GetType().Name, e.Message, e.StackTrace);
		GameGlobal.Inst.LogFile(new ExceptionParser(e).ToString());
	}
}
