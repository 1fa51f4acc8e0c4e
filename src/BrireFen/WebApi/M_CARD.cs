/*
 * Holds one row of the card table as a plain object and converts it to and from JSON text. The
 * Table attribute on the class and the FieldData attribute on each property pair the object with a
 * table name, a column name and a column type string; CARD_ID is the one column flagged as primary
 * key. Objects come from the empty constructor, from the all-fields constructor, or from Parse and
 * ParseList, which pass JSON to LitJson and then to a Create extension. ToString goes the other
 * way and writes every column under the same names used in the FieldData attributes.
 */
using System.Collections.Generic;

namespace BrireFen.WebApi
{
    /// <summary> カード </summary>
    [Table("M_CARD")]
    public class M_CARD
    {
        /// <summary>
        /// Sets every int column to -1 instead of the default 0, so an object that was never filled
        /// reads -1 for each numeric column, which is not the same as a stored zero. The six string
        /// columns are left null. A property added later needs its own line here, or it will start
        /// at 0 like any unset int.
        /// </summary>
        public M_CARD()
        {
          CARDID = -1;
          BOOKID = -1;
          TYPE = -1;
          CARDCATEGORY = -1;
          LVGROWTYPE = -1;
          LVMAX = -1;
          LIMITBREAKMAXCNT = -1;
          COST = -1;
          RARE = -1;
          SELLPRICE = -1;
          HPINIT = -1;
          HPINITMAX = -1;
          ATTINIT = -1;
          ATTINITMAX = -1;
          DEFINIT = -1;
          DEFINITMAX = -1;
          LIMITBREAKMAXLV = -1;
          LIMITBREAKMAXHP = -1;
          LIMITBREAKMAXATT = -1;
          LIMITBREAKMAXDEF = -1;
          SKILLID = -1;
          SKILLINITMAXLV = -1;
          SKILLTRIGGER = -1;
          COOLTIME = -1;
        }
        /// <summary>
        /// Takes all 30 columns as positional arguments, in the same order as the properties and
        /// the JSON keys. Many neighbours are plain ints (HP, attack and defence values and their
        /// maxima), so passing the attack value where hPINIT is expected still compiles and only
        /// shows up as wrong data.
        /// </summary>
        public M_CARD(int cARDID, int bOOKID, int tYPE, int cARDCATEGORY, string cARDNAME, int lVGROWTYPE, int lVMAX, int lIMITBREAKMAXCNT, int cOST, int rARE, int sELLPRICE, int hPINIT, int hPINITMAX, int aTTINIT, int aTTINITMAX, int dEFINIT, int dEFINITMAX, int lIMITBREAKMAXLV, int lIMITBREAKMAXHP, int lIMITBREAKMAXATT, int lIMITBREAKMAXDEF, int sKILLID, int sKILLINITMAXLV, int sKILLTRIGGER, int cOOLTIME, string cARDCOMMENT, string iLLUSTRATOR, string sKILLSE, string aSSETNAME, string aSSETPATH)
        {
          CARDID = cARDID;
          BOOKID = bOOKID;
          TYPE = tYPE;
          CARDCATEGORY = cARDCATEGORY;
          CARDNAME = cARDNAME;
          LVGROWTYPE = lVGROWTYPE;
          LVMAX = lVMAX;
          LIMITBREAKMAXCNT = lIMITBREAKMAXCNT;
          COST = cOST;
          RARE = rARE;
          SELLPRICE = sELLPRICE;
          HPINIT = hPINIT;
          HPINITMAX = hPINITMAX;
          ATTINIT = aTTINIT;
          ATTINITMAX = aTTINITMAX;
          DEFINIT = dEFINIT;
          DEFINITMAX = dEFINITMAX;
          LIMITBREAKMAXLV = lIMITBREAKMAXLV;
          LIMITBREAKMAXHP = lIMITBREAKMAXHP;
          LIMITBREAKMAXATT = lIMITBREAKMAXATT;
          LIMITBREAKMAXDEF = lIMITBREAKMAXDEF;
          SKILLID = sKILLID;
          SKILLINITMAXLV = sKILLINITMAXLV;
          SKILLTRIGGER = sKILLTRIGGER;
          COOLTIME = cOOLTIME;
          CARDCOMMENT = cARDCOMMENT;
          ILLUSTRATOR = iLLUSTRATOR;
          SKILLSE = sKILLSE;
          ASSETNAME = aSSETNAME;
          ASSETPATH = aSSETPATH;
        }

        /// <summary>
        /// ID
        /// </summary>
        [FieldData("CARD_ID", "INTEGER", IsPrimary = true)]
        public int CARDID { get; set; }

        /// <summary>
        /// 図鑑登録物ID
        /// </summary>
        [FieldData("BOOK_ID", "INTEGER")]
        public int BOOKID { get; set; }

        /// <summary>
        /// カードの種類
        /// </summary>
        [FieldData("TYPE", "INTEGER")]
        public int TYPE { get; set; }

        /// <summary>
        /// カード種別
        /// </summary>
        [FieldData("CARD_CATEGORY", "INTEGER")]
        public int CARDCATEGORY { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [FieldData("CARD_NAME", "TEXT")]
        public string CARDNAME { get; set; }

        /// <summary>
        /// 成長型
        /// </summary>
        [FieldData("LV_GROW_TYPE", "INTEGER")]
        public int LVGROWTYPE { get; set; }

        /// <summary>
        /// 最大レベル
        /// </summary>
        [FieldData("LV_MAX", "INTEGER")]
        public int LVMAX { get; set; }

        /// <summary>
        /// 限界突破回数
        /// </summary>
        [FieldData("LIMIT_BREAK_MAX_CNT", "INTEGER")]
        public int LIMITBREAKMAXCNT { get; set; }

        /// <summary>
        /// スキル解放に必要なスタミナ
        /// </summary>
        [FieldData("COST", "INTEGER")]
        public int COST { get; set; }

        /// <summary>
        /// 将来的にMASTERテーブルを作成するため、便宜上ここに仮置き
        /// </summary>
        [FieldData("RARE", "INTEGER")]
        public int RARE { get; set; }

        /// <summary>
        /// 将来的にMASTERテーブルを作成するため、便宜上ここに仮置き
        /// </summary>
        [FieldData("SELL_PRICE", "INTEGER")]
        public int SELLPRICE { get; set; }

        /// <summary>
        /// 体力初期値
        /// </summary>
        [FieldData("HP_INIT", "INTEGER")]
        public int HPINIT { get; set; }

        /// <summary>
        /// 体力初期最大値
        /// </summary>
        [FieldData("HP_INIT_MAX", "INTEGER")]
        public int HPINITMAX { get; set; }

        /// <summary>
        /// 攻撃力初期値
        /// </summary>
        [FieldData("ATT_INIT", "INTEGER")]
        public int ATTINIT { get; set; }

        /// <summary>
        /// 攻撃力初期最大値
        /// </summary>
        [FieldData("ATT_INIT_MAX", "INTEGER")]
        public int ATTINITMAX { get; set; }

        /// <summary>
        /// 防御力初期値
        /// </summary>
        [FieldData("DEF_INIT", "INTEGER")]
        public int DEFINIT { get; set; }

        /// <summary>
        /// 防御力初期最大値
        /// </summary>
        [FieldData("DEF_INIT_MAX", "INTEGER")]
        public int DEFINITMAX { get; set; }

        /// <summary>
        /// 限界突破前の最大レベル
        /// </summary>
        [FieldData("LIMIT_BREAK_MAX_LV", "INTEGER")]
        public int LIMITBREAKMAXLV { get; set; }

        /// <summary>
        /// 限界突破前の体力最大値
        /// </summary>
        [FieldData("LIMIT_BREAK_MAX_HP", "INTEGER")]
        public int LIMITBREAKMAXHP { get; set; }

        /// <summary>
        /// 限界突破前の攻撃力最大値
        /// </summary>
        [FieldData("LIMIT_BREAK_MAX_ATT", "INTEGER")]
        public int LIMITBREAKMAXATT { get; set; }

        /// <summary>
        /// 限界突破前の防御力最大値
        /// </summary>
        [FieldData("LIMIT_BREAK_MAX_DEF", "INTEGER")]
        public int LIMITBREAKMAXDEF { get; set; }

        /// <summary>
        /// スキルID
        /// </summary>
        [FieldData("SKILL_ID", "INTEGER")]
        public int SKILLID { get; set; }

        /// <summary>
        /// スキル初期最大レベル
        /// </summary>
        [FieldData("SKILL_INIT_MAX_LV", "INTEGER")]
        public int SKILLINITMAXLV { get; set; }

        /// <summary>
        /// スキル発獲条件
        /// </summary>
        [FieldData("SKILL_TRIGGER", "INTEGER")]
        public int SKILLTRIGGER { get; set; }

        /// <summary>
        /// クールタイム
        /// </summary>
        [FieldData("COOL_TIME", "INTEGER")]
        public int COOLTIME { get; set; }

        /// <summary>
        /// カード説明
        /// </summary>
        [FieldData("CARD_COMMENT", "TEXT")]
        public string CARDCOMMENT { get; set; }

        /// <summary>
        /// イラストレーター
        /// </summary>
        [FieldData("ILLUSTRATOR", "TEXT")]
        public string ILLUSTRATOR { get; set; }

        /// <summary>
        /// スキルSE
        /// </summary>
        [FieldData("SKILL_SE", "TEXT")]
        public string SKILLSE { get; set; }

        /// <summary>
        /// 画像ファイル(拡張子無し)
        /// </summary>
        [FieldData("ASSET_NAME", "TEXT")]
        public string ASSETNAME { get; set; }

        /// <summary>
        /// 画像ファイルパス
        /// </summary>
        [FieldData("ASSET_PATH", "TEXT")]
        public string ASSETPATH { get; set; }

        /// <summary>
        /// Builds the JSON object by hand rather than through LitJson: each entry is a quoted key
        /// followed by the ToJson text of the matching property. The keys are string literals, so
        /// renaming a column in a FieldData attribute does not change this output; both places must
        /// be edited together to keep the JSON keys equal to the column names.
        /// </summary>
        public override string ToString()
        {
            // Holds one entry per property, 30 in all, in declaration order; an added property
            // that is not listed here is silently left out of the output.
            string[] args = new string[] {
                "\"CARD_ID\":" + this.CARDID.ToJson(),
                "\"BOOK_ID\":" + this.BOOKID.ToJson(),
                "\"TYPE\":" + this.TYPE.ToJson(),
                "\"CARD_CATEGORY\":" + this.CARDCATEGORY.ToJson(),
                "\"CARD_NAME\":" + this.CARDNAME.ToJson(),
                "\"LV_GROW_TYPE\":" + this.LVGROWTYPE.ToJson(),
                "\"LV_MAX\":" + this.LVMAX.ToJson(),
                "\"LIMIT_BREAK_MAX_CNT\":" + this.LIMITBREAKMAXCNT.ToJson(),
                "\"COST\":" + this.COST.ToJson(),
                "\"RARE\":" + this.RARE.ToJson(),
                "\"SELL_PRICE\":" + this.SELLPRICE.ToJson(),
                "\"HP_INIT\":" + this.HPINIT.ToJson(),
                "\"HP_INIT_MAX\":" + this.HPINITMAX.ToJson(),
                "\"ATT_INIT\":" + this.ATTINIT.ToJson(),
                "\"ATT_INIT_MAX\":" + this.ATTINITMAX.ToJson(),
                "\"DEF_INIT\":" + this.DEFINIT.ToJson(),
                "\"DEF_INIT_MAX\":" + this.DEFINITMAX.ToJson(),
                "\"LIMIT_BREAK_MAX_LV\":" + this.LIMITBREAKMAXLV.ToJson(),
                "\"LIMIT_BREAK_MAX_HP\":" + this.LIMITBREAKMAXHP.ToJson(),
                "\"LIMIT_BREAK_MAX_ATT\":" + this.LIMITBREAKMAXATT.ToJson(),
                "\"LIMIT_BREAK_MAX_DEF\":" + this.LIMITBREAKMAXDEF.ToJson(),
                "\"SKILL_ID\":" + this.SKILLID.ToJson(),
                "\"SKILL_INIT_MAX_LV\":" + this.SKILLINITMAXLV.ToJson(),
                "\"SKILL_TRIGGER\":" + this.SKILLTRIGGER.ToJson(),
                "\"COOL_TIME\":" + this.COOLTIME.ToJson(),
                "\"CARD_COMMENT\":" + this.CARDCOMMENT.ToJson(),
                "\"ILLUSTRATOR\":" + this.ILLUSTRATOR.ToJson(),
                "\"SKILL_SE\":" + this.SKILLSE.ToJson(),
                "\"ASSET_NAME\":" + this.ASSETNAME.ToJson(),
                "\"ASSET_PATH\":" + this.ASSETPATH.ToJson()
            };
            // Joins the pieces with commas and no spaces and wraps them in braces, so the text
            // reads {"CARD_ID":…,"BOOK_ID":…,…,"ASSET_PATH":…} with no trailing comma, and the
            // first key follows the opening brace directly.
            return "{" + string.Join(",", args) + "}";
        }
        /// <summary>
        /// Reads one JSON object into LitJson's JsonData tree with JsonMapper.ToObject, then builds
        /// the card from that tree through the Create extension.
        /// </summary>
        public static M_CARD Parse(string json)
        {
            // The null cast to M_CARD carries no value; its static type is what selects the Create
            // overload that returns a single card.
            return LitJson.JsonMapper.ToObject(json).Create((M_CARD)null);
        }

        /// <summary>
        /// Takes the same path as Parse, but for text that holds an array of card objects.
        /// </summary>
        public static List<M_CARD> ParseList(string json)
        {
            // Here the typed null is a List<M_CARD>, which selects the overload that returns a
            // list rather than one card.
            return LitJson.JsonMapper.ToObject(json).Create((List<M_CARD>)null);
        }
    }
}
