/// <summary>
/// MC_Clock
/// ゲーム内時間の管理をおこなう
/// サーバーの時間と端末の時間の差を吸収し、ゲーム内部で使用する時間を管理する。
/// 端末差は、起動時からの経過時間を用いて吸収。
/// </summary>

using UnityEngine;
using System;

/// <summary>
/// All state is static and shared by every caller; setClock writes the snapshots once and each
/// conversion method only reads them, applying a fixed offset between two of the three timelines
/// (server, device clock, seconds since start).
/// </summary>
public class MC_Clock
{
	//サーバから取得した時間と、クライアント時間の保持
	private static DateTime dTimeServer;
	/// <summary>
	/// Read in the same setClock call as dTimeServer, so the difference between the two is the
	/// server-to-device offset at one moment.
	/// </summary>
	private static DateTime dTimeClient;
	/// <summary>
	/// Second counts from getTimeStampFromDateTime; conversions use nTimeServer and nTimeClient
	/// only through their differences with each other or with nTimeStartUp.
	/// </summary>
	private static int nTimeServer;
	private static int nTimeClient;
	//端末起動からの経過時間
	private static int nTimeStartUp;

	//------------------------------
	// ゲームの基準時間をセットする
	//------------------------------
	//サーバー時間から基準時間をセットする
	public static void setClock( DateTime dTime )
	{
		// Until this runs all three counts are zero, so every offset is zero and the conversions
		// pass values through unshifted.
		dTimeServer = dTime;
		// getServerTime later adds the offset measured here to the current device clock, so a
		// device clock change after this call shifts its result by the same amount.
		dTimeClient = MC_Clock.getClientTime();
		nTimeServer = MC_Clock.getTimeStampFromDateTime( dTimeServer );
		nTimeClient = MC_Clock.getTimeStampFromDateTime( dTimeClient );
		// Truncated to whole seconds. Example: a server count of 1000 taken at startup second 40
		// gives a startup-to-server offset of 960.
		nTimeStartUp = (int)Time.realtimeSinceStartup;
	}

	//-------------------
	// サーバーの時間から
	//-------------------
	//サーバー時間を端末起動時間に変換する
	public static int getStartUpTimeFromServerTime( DateTime dTime )
	{
		verifyTimeStartUp();
		//端末時間とサーバー時間の差
		int dif = (int)( nTimeStartUp - nTimeServer );
		
		//指定時刻を時刻単位に変換
		int nTimeStamp = getTimeStampFromDateTime( dTime );
		
		// With nTimeServer 1000 and nTimeStartUp 40, a server time counting 1100 maps to 1100 +
		// (40 - 1000) = 140; a time before the sync can come out negative.
		return (nTimeStamp + dif);		
	}
	
	//起動からの経過時間から、サーバー時刻を取得
	public static DateTime getServerTimeFromStartUpTime( int nTime )
	{
		verifyTimeStartUp();
		//端末時間とサーバー時間の差
		int dif = (int)( nTimeServer - nTimeStartUp );
		
		// Inverse of getStartUpTimeFromServerTime: startup second 140 becomes 140 + 960 = 1100
		// before conversion back to a DateTime.
		int nTimeStamp = nTime + dif;

		return getDateTimeFromTimeStamp( nTimeStamp );
	}
	
	//-------------------
	// クライアントの時間から
	//-------------------
	//クライアント時間から、起動からの経過時間を取得
	public static int getStartUpTimeFromClientTime( DateTime dTime )
	{
		//端末時間とクライアント時間の差
		int dif = (int)(nTimeStartUp - nTimeClient);

		//指定時刻を時刻単位に変換
		int nTimeStamp = getTimeStampFromDateTime( dTime );

		// Same arithmetic as the server version, but against the device snapshot.
		return (nTimeStamp + dif);
	}
	
	//起動からの経過時間から、クライアント時間を取得
	public static DateTime getClientTimeFromStartUpTime( int nTime )
	{
		//端末時間とクライアント時間の差
		int dif = (int)(nTimeClient - nTimeStartUp);
		
		// Inverse of getStartUpTimeFromClientTime.
		int nTimeStamp = nTime + dif;
		
		//時刻単位から時刻に変換
		return getDateTimeFromTimeStamp( nTimeStamp );
	}
	
	//---------------------------------------
	// サーバー時刻を端末時刻から修正する場合
	//---------------------------------------
	//クライアント時刻から、サーバー時刻を取得
	public static DateTime getServerTimeFromClientTime( DateTime dTime )
	{
		verifyTimeClient();
		//サーバー時刻と、クライアント時刻の差を、取得時刻に適応してサーバー時刻を取得
		int dif = (int)(nTimeServer - nTimeClient);

		DateTime dRet = dTime;
		// The offset is whole seconds, so any sub-second part of dTime is kept as is.
		dRet = dRet.AddSeconds( dif );
		return dRet;
	}
	
	//---------------------------------------
	// サーバー時刻を端末時刻から修正する場合
	//---------------------------------------
	//サーバー時刻から、クライアント時刻を取得
	public static DateTime getClientTimeFromServerTime( DateTime dTime )
	{
		verifyTimeClient();
		//サーバー時刻と、クライアント時刻の差を、取得時刻に適応してクライアント時刻を取得
		int dif = (int)(nTimeClient - nTimeServer);
		
		DateTime dRet = dTime;
		// Applies the opposite offset to getServerTimeFromClientTime, so the two undo each other.
		dRet = dRet.AddSeconds( dif );
		return dRet;
	}

	//---------------------------------------
	// サーバー時刻を端末時刻から修正する場合
	//---------------------------------------
	//サーバー時刻（タイムスタンプ）から、クライアント時刻を取得
	public static DateTime getClientTimeFromServerTimeStamp( int nTimeStamp )
	{
		verifyTimeClient();
		//サーバー時刻と、クライアント時刻の差を、取得時刻に適応してクライアント時刻を取得
		int dif = (int)(nTimeClient - nTimeServer);
		
		// The stamp is turned into a DateTime first and only then moved by the device-minus-server
		// offset.
		DateTime dRet = getDateTimeFromTimeStamp( nTimeStamp );
		dRet = dRet.AddSeconds( dif );
		return dRet;
	}

	//----------------------------
	// サーバーの時刻から時刻単位へ
	//----------------------------
	//サーバーの時刻から、クライアントの起動時間を取得
	public static int getStartUpTimeFromServerTimeStamp( int nTimeStamp )
	{
		verifyTimeStartUp();
		//端末時間とサーバー時間の差
		int dif = (int)( nTimeStartUp - nTimeServer);
		
		// The caller already holds a second count, so unlike getStartUpTimeFromServerTime no
		// DateTime conversion happens.
		return (nTimeStamp + dif);		
	}
	
	//----------------------	
	//クライアント起動時間からサーバー変換
	//----------------------
	//クライアントの起動時間から、サーバーの時刻を取得
	public static int getServerTimeStampFromStartUpTime( int nTime )
	{
		verifyTimeStartUp();
		//端末時間とサーバー時間の差
		int dif = (int)( nTimeServer - nTimeStartUp );
		
		// Inverse of getStartUpTimeFromServerTimeStamp.
		return nTime + dif;
	}
	
	//クライアント時刻（時刻単位）から、サーバー時刻（時刻単位）を返す
	public static int getServerTimeStampFromClientTime( int nTime )
	{
		verifyTimeClient();
		//端末時間とサーバー時間の差
		int dif = (int)( nTimeServer - nTimeClient );

		// Example: with nTimeServer 1000 and nTimeClient 990, a device count of 500 becomes 510.
		return nTime + dif;
	}

	///--------------------------
	// 時刻単位変換
	//--------------------------
	
	//クライアント時刻から、時刻単位に変換
	public static int getTimeStampFromDateTime( DateTime dTime )
	{
		//基準端末時刻を取得
		DateTime dBaseTime = new DateTime( 2014, 10, 28, 0, 0, 0 ); 
		
		//基準時刻
		int baseTime = 1414422000;
		
		//オフセットを計算
		int offset = baseTime - (int)(dBaseTime.ToUniversalTime() - new DateTime(1970,1,1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
		
		// dTime goes to UTC (a Utc-kind value is unchanged, others are treated as local), whole
		// seconds since the Unix epoch are counted with the fraction truncated, and offset is
		// added; offset is the fixed base count minus the base date's own epoch seconds, so the
		// base date always maps to the base count in any time zone.
		return (int)(dTime.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds + offset;
	}
	
	//時刻単位から、クライアント時刻に変換
	public static DateTime getDateTimeFromTimeStamp( int nTimeStamp )
	{
		//基準端末時刻を取得
		DateTime dBaseTime = new DateTime( 2014, 10, 28, 0, 0, 0 ); 
		
		//基準時刻
		int baseTime = 1414422000;	
		
		//t1 : オフセット済みのUTCの基準時刻
		DateTime _unix_t1 = DateTime.Parse( new DateTimeOffset(1970, 1, 1, 0, 0, 0, TimeSpan.Zero).AddSeconds(baseTime).ToUniversalTime().ToString() );
		      			
		//オフセット1
		TimeSpan offset = dBaseTime - _unix_t1;
		
		//上記２つで正確なオフセットを算出し、これを加算して正確なタイムスタンプの誤差を無くす
		DateTime t2 = DateTime.Parse( new DateTimeOffset(1970, 1, 1, 0, 0, 0, TimeSpan.Zero).AddSeconds(nTimeStamp).ToUniversalTime().ToString() );
		
		//ここでゲーム実態時刻に合わせる
		t2 = t2.AddSeconds((int)offset.TotalSeconds);
		
		// t2 reads the stamp as plain epoch seconds, formatted and re-parsed with the current
		// culture; offset is the gap between the base date and the base count read the same way,
		// so adding it returns the base count as the base date, mirroring
		// getTimeStampFromDateTime.
		return t2;	
	}

	///*
	///    端末の起動からの経過時間、時刻を返す（秒）
	//*/
	public static int getStartUpTime(){ return (int)Time.realtimeSinceStartup; }

	///*
	///    端末の時間を取得
	//*/
	public static DateTime getClientTime(){ return DateTime.Now; }
	



	//--------------------------------------------
	// ゲーム時間
	//--------------------------------------------
	public static DateTime getServerTime()
	{
		//クライアント時間からサーバー時間を求めて返す
		return getServerTimeFromClientTime(getClientTime()); 
	}


	//--------------------------------------------
	// 精査
	//--------------------------------------------
	public static bool verifyTimeStartUp()
	{
		return false;
	}
	
	public static bool verifyTimeClient()
	{
		return false;
	}

	// 制限時間を取得する（残り）
	public static TimeSpan getTimeLimit( string sEdTime )
	{
		// 現在取得しているサーバの時間を取得
		// →取得した時間を文字列に変換
		// →文字列から再度時間を生成
		DateTime dStTime = DateTime.Parse( getServerTime().ToString("yyyy-MM-dd HH:mm:ss") );
		// The server time is formatted to whole seconds and parsed again, which drops
		// milliseconds; DateTime.Parse throws FormatException on unreadable text, and an end time
		// already past gives a negative span.
		DateTime dEdTime = DateTime.Parse( sEdTime );

		var diffTime = dEdTime - dStTime;

		return diffTime;
	}

	public static TimeSpan getTimeLimit( string sStTime,  string sEdTime )
	{
		// Result is end minus start, negative when the end comes first, and does not depend on
		// setClock.
		DateTime dStTime = DateTime.Parse( sStTime );
		DateTime dEdTime = DateTime.Parse( sEdTime );

		var diffTime = dEdTime - dStTime;

		return diffTime;
	}

	//表示用に文字列を作成する
	//sSeconds : 秒数
	//sMinutes : 分数
	//sHours : 時間数
	//sDays : 日数
	public static string getTimeLimit_toString( TimeSpan diffTime, string sSeconds, string sMinutes, string sHours, string sDays )
	{
		string sMessage = string.Empty;

		// Only the largest non-zero unit whose format is non-empty is shown. For 1 day 5 hours,
		// sDays is formatted with 1; if sDays is empty, Hours gives 5. A zero or negative span, or
		// all formats empty, returns an empty string.
		if( 0 < diffTime.Days && !string.IsNullOrEmpty(sDays) )
		{
			sMessage = string.Format( sDays, diffTime.Days );
		}
		else if( 0 < diffTime.Hours && !string.IsNullOrEmpty(sHours) )
		{
			sMessage = string.Format( sHours, diffTime.Hours );
		}
		else if( 0 < diffTime.Minutes && !string.IsNullOrEmpty(sMinutes) )
		{
			sMessage = string.Format( sMinutes, diffTime.Minutes );
		}
		else if( 0 < diffTime.Seconds && !string.IsNullOrEmpty(sSeconds) )
		{
			sMessage = string.Format( sSeconds, diffTime.Seconds );
		}

		return sMessage;
	}

	//表示用に文字列を作成する
	//sSeconds : 秒数
	//sMinutes : 分数
	//sHours : 時間数
	//sDays : 日数
	public static string getTimeLimit_toString( string sEdTime, string sSeconds, string sMinutes, string sHours, string sDays )
	{
		string sMessage;

		// Measured from getServerTime; before setClock the offset is zero and the unshifted device
		// clock is used.
		TimeSpan diffTime = MC_Clock.getTimeLimit( sEdTime );
		sMessage = MC_Clock.getTimeLimit_toString( diffTime, sSeconds, sMinutes, sHours, sDays );
		
		return sMessage;
	}

	//表示用に文字列を作成する
	//sSeconds : 秒数
	//sMinutes : 分数
	//sHours : 時間数
	//sDays : 日数
	public static string getTimeLimit_toString( string sStTime, string sEdTime, string sSeconds, string sMinutes, string sHours, string sDays )
	{
		string sMessage;

		// Measures between the two given strings only, with no use of the clock sync.
		TimeSpan diffTime = MC_Clock.getTimeLimit( sStTime, sEdTime );
		sMessage = MC_Clock.getTimeLimit_toString( diffTime, sSeconds, sMinutes, sHours, sDays );
		
		return sMessage;
	}
}
