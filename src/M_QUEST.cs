/*
 * Holds one quest row keyed by area, stage, quest and sub-quest IDs. It carries stamina cost,
 * name, reward ID, gold and silver coin rate, minimum and maximum, two appearance rates, an enemy
 * placement string, a comment, an image path and file name, and an EX flag. The constructor fills
 * each column with a placeholder, and copy overwrites all twenty columns from another M_QUEST.
 * Nothing here enforces that a minimum is at most its maximum or that rates fall in any range.
 */
using UnityEngine;

//=================================================
//@class     :M_QUEST
//@function  :データクラス
/// <summary>
/// スクリプタブル変数クラス
/// マスターPGより提供
/// </summary>
public class M_QUEST : DB_TableBase {

	public M_QUEST(){
		this.AREA_ID = -1;
		this.STAGE_ID = -1;
		this.QUEST_ID = -1;
		// QUEST_SUB_ID and EX_FLAG start at 0 while the other integers start at -1, so a fresh row
		// reads as sub-quest 0 with EX_FLAG zero.
		this.QUEST_SUB_ID = 0;
		this.STM_USE = -1;
		this.NAME = string.Empty;
		this.REWARD_ID = -1;
		this.GOLD_COIN_RATE = -1;
		this.GOLD_COIN_MIN = -1;
		this.GOLD_COIN_MAX = -1;
		this.SILVER_COIN_RATE = -1;
		this.SILVER_COIN_MIN = -1;
		this.SILVER_COIN_MAX = -1;
		this.NOTE_APPEAR = -1;
		this.TREASURE_APPEAR = -1;
		// ENEMY_ATTRIBUTE holds enemy placement as one string, and this class stores it unparsed.
		this.ENEMY_ATTRIBUTE = string.Empty;
		this.COMMENT = string.Empty;
		this.RESOURCES_IMG_PATH = string.Empty;
		this.RESOURCES_IMG_FILE_NAME = string.Empty;
		this.EX_FLAG = 0;
	}

	//エリアID
	public int AREA_ID { get; set; }
	//ステージID
	public int STAGE_ID { get; set; }
	//クエストID
	public int QUEST_ID { get; set; }
	//サブクエストID
	public int QUEST_SUB_ID { get; set; }
	//ST消費値
	public int STM_USE { get; set; }
	//クエスト名
	public string NAME { get; set; }
	//報酬ID
	public int REWARD_ID { get; set; }
	//金コイン獲得割合
	public int GOLD_COIN_RATE { get; set; }
	//金コイン獲得最小値
	public int GOLD_COIN_MIN { get; set; }
	//金コイン獲得最大値
	public int GOLD_COIN_MAX { get; set; }
	//銀コイン獲得割合
	public int SILVER_COIN_RATE { get; set; }
	//銀コイン獲得最小値
	public int SILVER_COIN_MIN { get; set; }
	//銀コイン獲得最大値
	public int SILVER_COIN_MAX { get; set; }
	//音符出現確率
	public int NOTE_APPEAR { get; set; }
	//メモリア出現確率
	public int TREASURE_APPEAR { get; set; }
	//敵配置情報
	public string ENEMY_ATTRIBUTE { get; set; }
	//コメント
	public string COMMENT { get; set; }
	//リソース画像パス
	public string RESOURCES_IMG_PATH { get; set; }
	//リソース画像ファイル名
	public string RESOURCES_IMG_FILE_NAME { get; set; }
	//EXクエストフラグ
	public int EX_FLAG { get; set; }

	/// <summary>
	/// DataにObjを代入する。
	/// </summary>
	/// <param name="objParam">代入するデータ</param>
	public override void copy( object objParam ) { 

		// Another type throws InvalidCastException; null throws NullReferenceException on the next
		// line.
		var _source = (M_QUEST)objParam;
		this.AREA_ID = _source.AREA_ID;
		this.STAGE_ID = _source.STAGE_ID;
		this.QUEST_ID = _source.QUEST_ID;
		this.QUEST_SUB_ID = _source.QUEST_SUB_ID;
		this.STM_USE = _source.STM_USE;
		this.NAME = _source.NAME;
		this.REWARD_ID = _source.REWARD_ID;
		this.GOLD_COIN_RATE = _source.GOLD_COIN_RATE;
		this.GOLD_COIN_MIN = _source.GOLD_COIN_MIN;
		this.GOLD_COIN_MAX = _source.GOLD_COIN_MAX;
		this.SILVER_COIN_RATE = _source.SILVER_COIN_RATE;
		this.SILVER_COIN_MIN = _source.SILVER_COIN_MIN;
		this.SILVER_COIN_MAX = _source.SILVER_COIN_MAX;
		this.NOTE_APPEAR = _source.NOTE_APPEAR;
		this.TREASURE_APPEAR = _source.TREASURE_APPEAR;
		this.ENEMY_ATTRIBUTE = _source.ENEMY_ATTRIBUTE;
		this.COMMENT = _source.COMMENT;
		this.RESOURCES_IMG_PATH = _source.RESOURCES_IMG_PATH;
		this.RESOURCES_IMG_FILE_NAME = _source.RESOURCES_IMG_FILE_NAME;
		this.EX_FLAG = _source.EX_FLAG;
	}
}
