/*
 * Holds one skill detail row of twelve integers: detail ID, skill type, target set ID, target
 * amount type and value, the IS_CONTINUOUS, BASE_PARAMATER, IS_IGNORE_DEFENCE, IS_FIXED_VALUE and
 * IS_PERCENTAGE columns, skill order, and a growth table ID. Every column starts at -1, and copy
 * overwrites all twelve from another M_SKILL_DETAIL.
 */
using UnityEngine;

//=================================================
//@class     :M_SKILL_DETAIL
//@function  :データクラス
/// <summary>
/// スクリプタブル変数クラス
/// マスターPGより提供
/// </summary>
public class M_SKILL_DETAIL : DB_TableBase {

	public M_SKILL_DETAIL(){
		this.SKILL_DETAIL_ID = -1;
		this.SKILL_TYPE = -1;
		this.TARGET_SET_ID = -1;
		this.TARGET_AMOUNT_TYPE = -1;
		this.TARGET_PARAMATER = -1;
		// The IS_ columns are ints, not bools, so a fresh row holds -1 in each, a value that is
		// neither 0 nor 1.
		this.IS_CONTINUOUS = -1;
		this.BASE_PARAMATER = -1;
		this.IS_IGNORE_DEFENCE = -1;
		this.IS_FIXED_VALUE = -1;
		this.IS_PERCENTAGE = -1;
		this.SKILL_ORDER = -1;
		this.SKILL_GROWTH_ID = -1;
	}

	//スキル詳細ID
	public int SKILL_DETAIL_ID { get; set; }
	//スキルタイプ
	public int SKILL_TYPE { get; set; }
	//ターゲットセットID
	public int TARGET_SET_ID { get; set; }
	//ターゲット数種別
	public int TARGET_AMOUNT_TYPE { get; set; }
	//ターゲット指定値
	public int TARGET_PARAMATER { get; set; }
	//継続効果パラメーター
	public int IS_CONTINUOUS { get; set; }
	//基本スキルパラメーター
	public int BASE_PARAMATER { get; set; }
	//防御力無視フラグ
	public int IS_IGNORE_DEFENCE { get; set; }
	//固定値パラメーター
	public int IS_FIXED_VALUE { get; set; }
	//割合パラメーター
	public int IS_PERCENTAGE { get; set; }
	//スキル順
	public int SKILL_ORDER { get; set; }
	//スキル成長テーブルID
	public int SKILL_GROWTH_ID { get; set; }

	/// <summary>
	/// DataにObjを代入する。
	/// </summary>
	/// <param name="objParam">代入するデータ</param>
	public override void copy( object objParam ) { 

		// Another type throws InvalidCastException; null throws NullReferenceException on the next
		// line.
		var _source = (M_SKILL_DETAIL)objParam;
		this.SKILL_DETAIL_ID = _source.SKILL_DETAIL_ID;
		this.SKILL_TYPE = _source.SKILL_TYPE;
		this.TARGET_SET_ID = _source.TARGET_SET_ID;
		this.TARGET_AMOUNT_TYPE = _source.TARGET_AMOUNT_TYPE;
		this.TARGET_PARAMATER = _source.TARGET_PARAMATER;
		this.IS_CONTINUOUS = _source.IS_CONTINUOUS;
		this.BASE_PARAMATER = _source.BASE_PARAMATER;
		this.IS_IGNORE_DEFENCE = _source.IS_IGNORE_DEFENCE;
		this.IS_FIXED_VALUE = _source.IS_FIXED_VALUE;
		this.IS_PERCENTAGE = _source.IS_PERCENTAGE;
		this.SKILL_ORDER = _source.SKILL_ORDER;
		this.SKILL_GROWTH_ID = _source.SKILL_GROWTH_ID;
	}
}
