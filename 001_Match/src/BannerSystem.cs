/*
 * Keeps one static, shared queue of banner names. Set copies a list and rewinds to its start, and
 * each ShowBanner call then shows the next name.
 */
using System.Collections.Generic;
using UnityEngine;

public class BannerSystem
{
	/// <summary>
	/// バナーリスト登録
	/// NOTE: 上から順に表示される
	/// </summary>
	public static void Set( string[] list )
	{
		if( list == null ) return;

		Lorrotix.Platform.GPSDK.PushLog( "[BannerSystem] Set : " + list.ToString() );

		index = 0;
		banners = new List<string>( list );
	}

	/// <summary>
	/// リスト上から順にバナーを表示
	/// </summary>
	public static void ShowBanner()
	{
		// Once past the end, nothing is shown until Set supplies a new list.
		if( index >= banners.Count ) return;

		string name = banners [index++];
		Lorrotix .Platform.GPSDK.PushLog( "[BannerSystem] ShowBanner - index : " + index + " count : " + banners.Count + " name : " + name );
		Lorrotix.Platform.GPSDK.ShowBanner( name );
	}

	static int index = 0;
	static List<string> banners = new List<string>();
}
