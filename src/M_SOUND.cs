using UnityEngine;

//=================================================
//@class     :M_SOUND
//@function  :データクラス
/// <summary>
/// スクリプタブル変数クラス
/// マスターPGより提供
/// </summary>
public class M_SOUND : DB_TableBase {

	/// <summary>
	/// This table has no ID column. SOUND_TYPE starts at -1.
	/// </summary>
	public M_SOUND(){
		this.ASSET_NAME = string.Empty;
		this.ASSET_PATH = string.Empty;
		this.SOUND_TYPE = -1;
	}

	//アセット名
	public string ASSET_NAME { get; set; }
	//アセットパス
	public string ASSET_PATH { get; set; }
	//サウンドの場面
	public int SOUND_TYPE { get; set; }

	/// <summary>
	/// DataにObjを代入する。
	/// </summary>
	/// <param name="objParam">代入するデータ</param>
	public override void copy( object objParam ) { 

		// The cast throws unless the argument is an M_SOUND.
		var _source = (M_SOUND)objParam;
		this.ASSET_NAME = _source.ASSET_NAME;
		this.ASSET_PATH = _source.ASSET_PATH;
		this.SOUND_TYPE = _source.SOUND_TYPE;
	}
}
