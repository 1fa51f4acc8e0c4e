/*
 * Holds one stage row: area ID, stage ID, name, comment, and an image path and file name, each of
 * which also appears under the same name in M_QUEST. copy overwrites all six columns from another
 * M_STAGE.
 */
using UnityEngine;

//=================================================
//@class     :M_STAGE
//@function  :データクラス
/// <summary>
/// スクリプタブル変数クラス
/// マスターPGより提供
/// </summary>
public class M_STAGE : DB_TableBase {

	public M_STAGE(){
		this.AREA_ID = -1;
		this.STAGE_ID = -1;
		this.NAME = string.Empty;
		this.COMMENT = string.Empty;
		this.RESOURCES_IMG_PATH = string.Empty;
		this.RESOURCES_IMG_FILE_NAME = string.Empty;
	}

	//エリアID
	public int AREA_ID { get; set; }
	//ステージID
	public int STAGE_ID { get; set; }
	//ステージ名
	public string NAME { get; set; }
	//コメント
	public string COMMENT { get; set; }
	//リソース画像パス
	public string RESOURCES_IMG_PATH { get; set; }
	//リソース画像ファイル名
	public string RESOURCES_IMG_FILE_NAME { get; set; }

	/// <summary>
	/// DataにObjを代入する。
	/// </summary>
	/// <param name="objParam">代入するデータ</param>
	public override void copy( object objParam ) { 

		// Another type throws InvalidCastException; null throws NullReferenceException on the next
		// line.
		var _source = (M_STAGE)objParam;
		this.AREA_ID = _source.AREA_ID;
		this.STAGE_ID = _source.STAGE_ID;
		this.NAME = _source.NAME;
		this.COMMENT = _source.COMMENT;
		this.RESOURCES_IMG_PATH = _source.RESOURCES_IMG_PATH;
		this.RESOURCES_IMG_FILE_NAME = _source.RESOURCES_IMG_FILE_NAME;
	}
}
