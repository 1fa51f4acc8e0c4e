/*
 * Holds one skill growth row: a growth table ID, a skill level, float minimum and maximum
 * variation rates, and integer duration, frequency and normalized probability columns. copy
 * overwrites all seven from another M_SKILL_GROWTH.
 */
using UnityEngine;

//=================================================
//@class     :M_SKILL_GROWTH
//@function  :データクラス
/// <summary>
/// スクリプタブル変数クラス
/// マスターPGより提供
/// </summary>
public class M_SKILL_GROWTH : DB_TableBase {

	public M_SKILL_GROWTH(){
		this.SKILL_GROWTH_ID = -1;
		this.SKILL_LV = -1;
		// The two float rates start at 0.0f, not -1, so a fresh row reads as a range of 0 to 0,
		// while the integers start at -1.
		this.VALUE_RANGE_MIN = 0.0f;
		this.VALUE_RANGE_MAX = 0.0f;
		this.DURATION = -1;
		this.FREQUENCY = -1;
		this.NORMALIZE_PROBABILITY = -1;
	}

	//スキル成長テーブルID
	public int SKILL_GROWTH_ID { get; set; }
	//スキルレベル
	public int SKILL_LV { get; set; }
	//変動率最小値
	public float VALUE_RANGE_MIN { get; set; }
	//変動率最大値
	public float VALUE_RANGE_MAX { get; set; }
	//スキル時間関数
	public int DURATION { get; set; }
	//スキル頻度関数
	public int FREQUENCY { get; set; }
	//正規化確率関数
	public int NORMALIZE_PROBABILITY { get; set; }

	/// <summary>
	/// DataにObjを代入する。
	/// </summary>
	/// <param name="objParam">代入するデータ</param>
	public override void copy( object objParam ) { 

		// An argument of another type throws InvalidCastException.
		var _source = (M_SKILL_GROWTH)objParam;
		this.SKILL_GROWTH_ID = _source.SKILL_GROWTH_ID;
		this.SKILL_LV = _source.SKILL_LV;
		this.VALUE_RANGE_MIN = _source.VALUE_RANGE_MIN;
		this.VALUE_RANGE_MAX = _source.VALUE_RANGE_MAX;
		this.DURATION = _source.DURATION;
		this.FREQUENCY = _source.FREQUENCY;
		this.NORMALIZE_PROBABILITY = _source.NORMALIZE_PROBABILITY;
	}
}
