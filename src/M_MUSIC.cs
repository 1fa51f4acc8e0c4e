/*
 * Holds one music row: an ID, a name, an integer CHARACTER, composer and songwriter strings, a URL
 * and a comment, with copy overwriting all seven from another M_MUSIC.
 */
using UnityEngine;

//=================================================
//@class     :M_MUSIC
//@function  :CSかExcelのMacroで自動生成される
/// <summary>
/// スクリプタブル変数クラス
/// マスターPGより提供
/// </summary>
public class M_MUSIC : DB_TableBase {

	public M_MUSIC(){
		this.MUSIC_ID = -1;
		this.MUSIC_NAME = string.Empty;
		// CHARACTER is an integer, not a name, and like MUSIC_ID it starts at -1.
		this.CHARACTER = -1;
		this.COMPOSER = string.Empty;
		this.SONGWRITER = string.Empty;
		this.URL = string.Empty;
		this.COMMENT = string.Empty;
	}

	//楽曲ID
	public int MUSIC_ID { get; set; }
	//楽曲名
	public string MUSIC_NAME { get; set; }
	//キャラクター
	public int CHARACTER { get; set; }
	//作曲者
	public string COMPOSER { get; set; }
	//作詞者
	public string SONGWRITER { get; set; }
	//URL
	public string URL { get; set; }
	//コメント
	public string COMMENT { get; set; }

	/// <summary>
	/// DataにObjを代入する。
	/// </summary>
	/// <param name="objParam">代入するデータ</param>
	public override void copy( object objParam ) { 

		// Another type throws InvalidCastException; null throws NullReferenceException on the next
		// line.
		var _source = (M_MUSIC)objParam;
		this.MUSIC_ID = _source.MUSIC_ID;
		this.MUSIC_NAME = _source.MUSIC_NAME;
		this.CHARACTER = _source.CHARACTER;
		this.COMPOSER = _source.COMPOSER;
		this.SONGWRITER = _source.SONGWRITER;
		this.URL = _source.URL;
		this.COMMENT = _source.COMMENT;
	}
}
