/*
 * Keeps the chosen background music in PlayerPrefs and builds the album playlist that a music
 * selection screen browses. The constructor loads the saved path, file, Base64-encoded title and
 * level, and falls back to the default track. Callers pass area progress, joined events and area,
 * event and music master data through the Set methods. They then call CreateAlbum once, which
 * fills AlbumPlayList with a default album, one album per known area keyed like Normal_3, and one
 * per known event. SetTempBGMSetting copies a PlayerQueue entry into the Temp properties, and
 * SaveTempBGMSetting persists them.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BrireFen.WebApi;

public class BGMSettingModel {
	/// <summary>
	/// キー名の区切り文字
	/// </summary>
	private const string keyNameDelimiter = "_";

	/// <summary>
	/// 標準BGMのパス
	/// </summary>
	private const string DefaultBGMPath = "MyRoom_DefaultBGM";

	/// <summary>
	/// 標準BGMのファイル名
	/// </summary>
	private const string DefaultBGMFile = "MyRoom_DefaultBGM";

	#region #Array BGMのタイトル
	/// <summary>
	/// 標準BGMのタイトル
	/// </summary>
	/// <remarks>
	/// ソート順判定に使用～
	/// </remarks>
	private const string DefaultBGMTitle = "Default";
	#endregion

	#region #Static PlayerPrefsKey
	/// <summary>
	/// イベント時標準PATHが格納されているAssets内ディレクトリ名
	/// </summary>
	private const string EventMusicAssetPath = "Music";

	/// <summary>
	/// PlayerPrefsキー：BGMのパス
	/// </summary>
	private const string KeyName_Path = "BGM_PATH";

	/// <summary>
	/// PlayerPrefsキー：BGMのファイル名
	/// </summary>
	private const string KeyName_File = "BGM_FILE";

	/// <summary>
	/// PlayerPrefsキー：BGMのタイトル
	/// </summary>
	private const string KeyName_Title = "BGM_TITLE";

	/// <summary>
	/// PlayerPrefsキー：BGM救済措置用
	/// </summary>
	private const string KeyName_Level = "BGM_LEVEL";
	#endregion


	#region #Array アルバムプレイリスト
	/// <summary>
	/// アルバムプレイリスト
	/// </summary>
	public Dictionary< string, BGM_Album > AlbumPlayList = new Dictionary< string, BGM_Album >();

    /// <summary>
    /// 再生キュー
    /// </summary>
    public Dictionary< int, TrackQueue > PlayerQueue = new Dictionary< int, TrackQueue >();
	#endregion

    /// <summary>
    /// Holds the current choice. GetTempBGMSetting loads these properties, SetTempBGMSetting
    /// changes them and SaveTempBGMSetting writes them out.
    /// </summary>
    public string TempBGMPath { get; private set; }		//パス
	public string TempBGMFile { get; private set; }		//ファイル名
	public string TempBGMTitle { get; private set; }	//タイトル
	/// <summary>
	/// The localized default name. The TempBGMTitle_Pub setter reads it, so it must be filled
	/// before any title is assigned.
	/// </summary>
	private string defaultBGMTitle = string.Empty;
	private string tempBGMTitle_pub = string.Empty;

	//一時保持するAudioClip
	public AudioClip TempClip { get; set; }

	//再生中のインデックス番号
	public int PlayingTrackNum { get; set; }

	/// <summary>
	/// タイトル（タイトル画面でのみ使用すること）
	/// </summary>
	public string TempBGMTitle_Pub {
		get
		{return tempBGMTitle_pub;}
		private set
		{
			// Maps the internal title "Default" to the localized name. TempBGMTitle keeps
			// "Default" while the public title shows the localized text. Any other title passes
			// through unchanged.
			if( value == DefaultBGMTitle )
			{
				tempBGMTitle_pub = defaultBGMTitle;
			}
			else
			{
				tempBGMTitle_pub = value;
			}
		}
	}

	/// <summary>
	/// 表示レベル
	/// </summary>
	public string TempBGMLv { get;private set; }
	
	/// <summary>
	/// ユーザーのレベル
	/// </summary>
	private Dictionary< int, int > questLevel = new Dictionary< int, int >();

	/// <summary>
	/// エリアデータ
	/// </summary>
	private Dictionary< int, BrireFen.WebApi.M_AREA > areaData = new Dictionary< int, BrireFen.WebApi.M_AREA >();

	/// <summary>
	/// イベントデータ
	/// </summary>
	private Dictionary< int, BrireFen.WebApi.M_EVENT > eventData = new Dictionary< int, BrireFen.WebApi.M_EVENT >();

	/// <summary>
	/// 音楽データ
	/// </summary>
	private Dictionary< int, BrireFen.WebApi.M_MUSIC > areaMusic = new Dictionary< int, BrireFen.WebApi.M_MUSIC >();

	/// <summary>
	/// ユーザーの参加しているイベントリスト
	/// </summary>
	private List< int > eventList = new List< int >();
	
	public BGMSettingModel()
	{
		// Must run before GetTempBGMSetting. Otherwise a saved "Default" title would map to an
		// empty public title.
		defaultBGMTitle = CommonText.Get( "BGM_DefaultName" );
		GetTempBGMSetting();
    }

	/// <summary>
	/// 保持しているPlayerPrefsから取ってくる
	/// </summary>
	public void GetTempBGMSetting()
	{
		try
		{
			//PlayerPrefsキーの存在チェック
			TempBGMPath = UnityEngine.PlayerPrefs.GetString( KeyName_Path, DefaultBGMPath );
			TempBGMFile = UnityEngine.PlayerPrefs.GetString( KeyName_File, DefaultBGMFile );
			// The title is stored Base64-encoded, so the fallback is the encoded default, which
			// keeps decoding valid. A stored value that is not Base64 makes FromBase64String
			// throw. The catch then resets every field, path and file included, to the default
			// track.
			string tempTitle = FromBase64( UnityEngine.PlayerPrefs.GetString( KeyName_Title, ToBase64( DefaultBGMTitle ) ) );
			TempBGMTitle = tempTitle;
			TempBGMTitle_Pub = tempTitle;
			TempBGMLv = UnityEngine.PlayerPrefs.GetString( KeyName_Level, string.Empty );
		}
		catch( Exception )
		{
			TempBGMPath = DefaultBGMPath;
			TempBGMFile = DefaultBGMFile;
			string tempTitle = DefaultBGMTitle;
			TempBGMTitle = tempTitle;
			TempBGMTitle_Pub = tempTitle;
			TempBGMLv = string.Empty;
		}
	}

	/// <summary>
	/// 指定するとPlayerQueue内のデータをTempBGMSettingに上書きする
	/// </summary>
	/// <param name="value">指定キー</param>
	public void SetTempBGMSetting(int value)
	{
		// An unknown key leaves all Temp properties unchanged.
		if( PlayerQueue.ContainsKey( value ) )
		{
			TrackQueue queue = PlayerQueue[ value ];
			TrackData data = queue.Data;
            TempBGMPath = data.Path;
			TempBGMFile = data.Name;
			// The public title is derived from data.Title through the setter, not copied from
			// data.Title_Pub.
			TempBGMTitle_Pub = TempBGMTitle = data.Title;
			TempBGMLv = data.Lv;
		}
	}

	/// <summary>
	/// 保持しているPlayerPrefsを上書き保存
	/// </summary>
	public void SaveTempBGMSetting()
	{
		UnityEngine.PlayerPrefs.SetString( KeyName_Path, TempBGMPath );
		UnityEngine.PlayerPrefs.SetString( KeyName_File, TempBGMFile );
		UnityEngine.PlayerPrefs.SetString( KeyName_Title, ToBase64( TempBGMTitle ) );
		UnityEngine.PlayerPrefs.SetString( KeyName_Level, TempBGMLv );
        // Save writes the pending PlayerPrefs changes to disk immediately instead of waiting for
        // the application to quit.
        UnityEngine.PlayerPrefs.Save();
	}

	/// <summary>
	/// ユーザーのレベルを設定
	/// </summary>
	/// <param name="uquestDetail">ユーザーのエリア情報</param>
	public void SetUserLevel( List< BrireFen.WebApi.U_QUEST_DETAIL > uquestDetail )
	{
		// Note counts add up per area, also across repeated calls. Rows for area 3 with 10 and 5
		// give level 15, which createAreaTrackList turns into 16 tracks, LV.0 to LV.15.
		foreach( BrireFen.WebApi.U_QUEST_DETAIL quest in uquestDetail )
		{
			if( questLevel.ContainsKey( quest.AREAID ) )
			{
				questLevel[ quest.AREAID ] += quest.NOTECOUNT;
			}
			else
			{
				questLevel.Add( quest.AREAID, quest.NOTECOUNT );
			}
		}
	}

	/// <summary>
	/// ユーザーの参加しているイベント情報を設定
	/// </summary>
	/// <param name="ueventDetail"></param>
	public void SetEventList( List< BrireFen.WebApi.U_EVENT_DETAIL > ueventDetail )
	{
		foreach( BrireFen.WebApi.U_EVENT_DETAIL eve in ueventDetail )
		{
			// Duplicate event IDs are dropped and first-seen order is kept. createEventAlbum walks
			// the list in this order.
			if( !eventList.Contains( eve.EVENTID ) )
			{
				eventList.Add( eve.EVENTID );
			}
		}
	}

	/// <summary>
	/// エリアデータを設定
	/// </summary>
	/// <param name="mAreaList">エリアデータ</param>
	public void SetAreaData( List< BrireFen.WebApi.M_AREA > mAreaList )
	{
		foreach( BrireFen.WebApi.M_AREA area in mAreaList )
		{
			// On a repeated ID the first entry is kept and later ones are ignored. SetEventData
			// and SetMusicData behave the same way.
			if( !areaData.ContainsKey( area.AREAID ) )
			{
				areaData.Add( area.AREAID, area );
			}
		}
	}

	/// <summary>
	/// イベントデータを設定
	/// </summary>
	/// <param name="mEventList"></param>
	public void SetEventData( List< BrireFen.WebApi.M_EVENT > mEventList )
	{
		foreach( BrireFen.WebApi.M_EVENT eve in mEventList )
		{
			if( !eventData.ContainsKey( eve.EVENTID ) )
			{
				eventData.Add( eve.EVENTID, eve );
			}
		}
	}

	/// <summary>
	/// 音楽データを設定
	/// </summary>
	/// <param name="mMusicList">音楽データ</param>
	public void SetMusicData( List< BrireFen.WebApi.M_MUSIC > mMusicList )
	{
		foreach( BrireFen.WebApi.M_MUSIC music in mMusicList )
		{
			if( !areaMusic.ContainsKey( music.MUSICID ) )
			{
				areaMusic.Add( music.MUSICID, music );
			}
		}
	}

	/// <summary>
	/// アルバムを作成
	/// </summary>
	/// <returns>trueで作成完了</returns>
	public bool CreateAlbum()
	{
		bool result = false;

		// The default album goes first and uses the key "Default". Adding it a second time on the
		// same instance would throw a duplicate-key error. Event albums are built after the area albums.
		createDefaultAlbum();
		createAreaAlbum();
		createEventAlbum();

		// The default album is always added before this check, so the result is true whenever the
		// three build steps finish without throwing.
		if( AlbumPlayList.Count > 0 )
		{
			result = true;
		}

		return result;
	}
	#region 標準プレイリスト作成
	/// <summary>
	/// 標準アルバム作成（2014/06/02現在はTrackDataは一曲のみ）
	/// </summary>
	/// <returns></returns>
	private void createDefaultAlbum()
	{
		BGM_Album album = new BGM_Album
		{
			AlbumAreaType = AreaType.None,
			AreaID = 0,
			AlbumTitle = DefaultBGMTitle,
			AlbumArt_Path = string.Empty,
			AlbumArt_File = string.Empty,
			TrackList = createDefaultTrackList()
		};
		AlbumPlayList.Add( DefaultBGMTitle, album );
    }
    #endregion

    #region エリアプレイリスト作成
    /// <summary>
    /// エリアアルバム作成
    /// </summary>
    /// <returns></returns>
    private void createAreaAlbum()
	{
		foreach( KeyValuePair< int, int > quest in questLevel )
		{
			// A key joins the enum name and the area ID, for example Normal_3. Areas with progress
			// but no master data in areaData get no album.
			string albumKey = AreaType.Normal + keyNameDelimiter + quest.Key;
			if( !AlbumPlayList.ContainsKey( albumKey ) && areaData.ContainsKey( quest.Key ) )
			{
				BGM_Album album = new BGM_Album
				{
					AlbumAreaType = AreaType.Normal,
					AreaID = quest.Key,
					AlbumTitle = areaData[ quest.Key ].NAME,
					AlbumArt_Path = areaData[ quest.Key ].RESOURCESIMGPATH,
					AlbumArt_File = areaData[ quest.Key ].RESOURCESIMGFILENAME,
					TrackList = createAreaTrackList( quest.Key, quest.Value )
				};
				AlbumPlayList.Add( albumKey, album );
			}
		}
	}
	#endregion

	#region イベントプレイリスト作成
	/// <summary>
	/// イベントアルバム作成
	/// </summary>
	/// <returns></returns>
	private void createEventAlbum()
	{
		foreach( int eveId in eventList )
		{
			// Uses the same key scheme with the Event prefix, for example Event_7. Joined events
			// that have no master data in eventData get no album.
			string albumKey = AreaType.Event + keyNameDelimiter + eveId;
			if( !AlbumPlayList.ContainsKey( albumKey ) && eventData.ContainsKey( eveId ) )
			{
				BGM_Album album = new BGM_Album
				{
					AlbumAreaType = AreaType.Event,
					AreaID = eveId,
					AlbumTitle = eventData[ eveId ].TITLE,
					AlbumArt_Path = eventData[ eveId ].RESOURCESIMGPATH,
					AlbumArt_File = eventData[ eveId ].RESOURCESIMGFILENAME,
					TrackList = createEventTrackList( eveId )
				};
				AlbumPlayList.Add( albumKey, album );
			}
		}
	}
    #endregion

    /// <summary>
    /// Title keeps the internal "Default" so the TempBGMTitle_Pub setter can map it later, while
    /// Title_Pub carries the localized name.
    /// </summary>
    private List< TrackData > createDefaultTrackList()
	{
		List< TrackData > bgm = new List< TrackData >();

		TrackData trackData = new TrackData
		{
			MusicID = 0,
			Lv = string.Empty,
			Title = DefaultBGMTitle,
			Title_Pub = CommonText.Get( "BGM_DefaultName" ),
			Path = DefaultBGMPath,
			Name = DefaultBGMFile
		};
		bgm.Add( trackData );

		return bgm;
	}

	/// <summary>
	/// エリアで使用するBGM名を作成して返す
	/// </summary>
	/// <param name="areaID">エリアID</param>
	/// <param name="level">解放済みレベル（0～100）</param>
	/// <returns></returns>
	private List< TrackData > createAreaTrackList( int areaID, int level )
	{
		List< TrackData > bgm = new List< TrackData >();

		if( areaData.ContainsKey( areaID ) )
		{
			// The level is inclusive. Level 2 yields LV.0, LV.1 and LV.2, with files
			// RESOURCESBGMFILENAME_0 to _2. A negative level yields no tracks. The area's MUSICID
			// must exist in areaMusic, or the indexer throws KeyNotFoundException.
			for( int i = 0; i <= level; i++ )
			{
				TrackData trackData = new TrackData
				{
					MusicID = areaData[ areaID ].MUSICID,
					Lv = string.Format( "LV.{0}", i ),
					Title = areaMusic[ areaData[ areaID ].MUSICID ].MUSICNAME,
					Title_Pub = areaMusic[ areaData[ areaID ].MUSICID ].MUSICNAME,
					Path = areaData[ areaID ].RESOURCESBGMPATH,
					Name = areaData[ areaID ].RESOURCESBGMFILENAME + keyNameDelimiter + i
				};

				bgm.Add( trackData );
			}
		}

		return bgm;
	}
	
	/// <summary>
	/// イベントで使用するBGM名を作成して返す
	/// </summary>
	/// <param name="eventID">イベントID</param>
	/// <returns></returns>
	private List< TrackData > createEventTrackList( int eventID )
	{
		List< TrackData > bgm = new List< TrackData >();

		if( eventData.ContainsKey( eventID ) )
		{
			// An event gets a single track. Its path gets "_Music" appended and its file "_0", so
			// a path p and a file f become p_Music and f_0. The event's MUSICID must exist in
			// areaMusic, or the indexer throws.
			TrackData trackData = new TrackData
			{
				MusicID = eventData[ eventID ].MUSICID,
				Lv = string.Empty,
				Title = areaMusic[ eventData[ eventID ].MUSICID ].MUSICNAME,
				Title_Pub = areaMusic[ eventData[ eventID ].MUSICID ].MUSICNAME,
				Path = eventData[ eventID ].RESOURCESBGMPATH + keyNameDelimiter + EventMusicAssetPath,
				Name = eventData[ eventID ].RESOURCESBGMFILENAME + keyNameDelimiter + 0
			};
			bgm.Add( trackData );
		}

		return bgm;
	}

	#region 内部メソッド
	/// <summary>
	/// 文字列をBase64文字列へ変換
	/// </summary>
	/// <param name="value"></param>
	/// <returns></returns>
	private static string ToBase64( string value )
	{
		// Encodes the UTF-8 bytes, so a title with any characters round-trips through FromBase64.
		return Convert.ToBase64String( Encoding.UTF8.GetBytes( value ) );
	}
	
	/// <summary>
	/// Base64文字列から文字列へ変換
	/// </summary>
	/// <param name="value"></param>
	/// <returns></returns>
	private static string FromBase64( string value )
	{
		// Throws FormatException on input that is not Base64. GetTempBGMSetting catches this and
		// falls back to the defaults.
		return Encoding.UTF8.GetString( Convert.FromBase64String( value ) );
	}

    #endregion
}
