/*
 * Resolves display strings by ID. Initialize clears and reloads the local AppStringTBL list.
 * GetString asks StringTBL first and falls back to that list, and GetPlayerString reads only
 * StringPlayerTBL.
 */
using UnityEngine;

public class AppString : Singleton<AppString>
{
	private StringList lstString = new StringList("AppStringTBL", false);

	public static bool Initialize()
	{
		// Cleared first so a second Initialize reloads the list rather than adding to it; on a
		// failed load false is returned.
		Singleton<AppString>.Inst.lstString.Clear();
		if ( Singleton<AppString>.Inst.lstString.Load( "AppStringTBL", true ) == false )
		{
			//-- load Table failed
			Debug.LogError( "[TBL] AppStringTBL load failed!" );
			return false;
		}

		Debug.LogFormat("[TBL] Table load complete! : {0}", Singleton<AppString>.Inst.lstString.ToString());
		return true;
	}

	public static void Destroy()
	{
		Singleton<AppString>.Inst.lstString.Clear();
	}

	public static string GetString(int stringID, int contryType = 0)
	{
		// 스트링 테이블중에 겹치는게 있어서 월등히 많은 스트링 테이블부터 검사
		string strResult = StringTBL.GetString( stringID, contryType );
		// A null or empty result counts as missing, so an ID with non-empty text in StringTBL
		// never reaches the local list.
		if ( string.IsNullOrEmpty( strResult ) == true )
			strResult = Singleton<AppString>.Inst.lstString.GetString( stringID, contryType );

		return strResult;
	}

	public static string GetPlayerString(int stringID, int contryType = 0)
	{
		string strResult = StringPlayerTBL.GetString( stringID, contryType );
		return strResult;
	}
}
