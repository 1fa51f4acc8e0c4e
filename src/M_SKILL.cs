/*
 * Holds one skill row: ID, category, scene, a SKILL_DETAIL_ID (a column M_SKILL_DETAIL also has),
 * name, explanation, maximum level and an EFFECT_ID string. copy overwrites all eight columns from
 * another M_SKILL.
 */
using UnityEngine;

//=================================================
//@class     :M_SKILL
//@function  :データクラス
/// <summary>
/// スクリプタブル変数クラス
/// マスターPGより提供
/// </summary>
public class M_SKILL : DB_TableBase {

	public M_SKILL(){
		this.SKILL_ID = -1;
		this.SKILL_CATEGORY = -1;
		this.SCENE = -1;
		this.SKILL_DETAIL_ID = -1;
		this.SKILL_NAME = string.Empty;
		this.SKILL_EXPLAIN = string.Empty;
		this.SKILL_LV_MAX = -1;
		// EFFECT_ID is a string, unlike the other IDs here, and starts empty.
		this.EFFECT_ID = string.Empty;
	}

	//スキルID
	public int SKILL_ID { get; set; }
	//スキルカテゴリー
	public int SKILL_CATEGORY { get; set; }
	//場面
	public int SCENE { get; set; }
	//スキル詳細ID
	public int SKILL_DETAIL_ID { get; set; }
	//スキル名
	public string SKILL_NAME { get; set; }
	//スキル説明文
	public string SKILL_EXPLAIN { get; set; }
	//最大レベル
	public int SKILL_LV_MAX { get; set; }
	//演出ID
	public string EFFECT_ID { get; set; }

	/// <summary>
	/// DataにObjを代入する。
	/// </summary>
	/// <param name="objParam">代入するデータ</param>
	public override void copy( object objParam ) { 

		// Another type throws InvalidCastException; null throws NullReferenceException on the next
		// line.
		var _source = (M_SKILL)objParam;
		this.SKILL_ID = _source.SKILL_ID;
		this.SKILL_CATEGORY = _source.SKILL_CATEGORY;
		this.SCENE = _source.SCENE;
		this.SKILL_DETAIL_ID = _source.SKILL_DETAIL_ID;
		this.SKILL_NAME = _source.SKILL_NAME;
		this.SKILL_EXPLAIN = _source.SKILL_EXPLAIN;
		this.SKILL_LV_MAX = _source.SKILL_LV_MAX;
		this.EFFECT_ID = _source.EFFECT_ID;
	}
}
