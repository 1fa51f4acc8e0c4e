/// 
/// MPaymentIos.cs
/// 課金アイテムテーブル(iOS)(PaymentIos)
/// 
using System.Collections.Generic;
using LitJson;

namespace BrireFen.WebApi
{
    #region データ構造

    /// <summary>
    /// Holds one row of the iOS purchase item table, keyed by the text PRODUCT_ID, and converts it
    /// to and from JSON. Besides the columns it shares with the Android table, it adds APPLE_ID,
    /// PRICE_TIER, LANGUAGE, DISPLAY_NAME and REFERENCE_NAME, for fifteen columns in all. ToString
    /// writes them in declaration order under their FieldData column names. Parse and ParseList
    /// turn JSON text back into one row or a list through LitJson. The display window is kept as
    /// START_DATE and END_DATE strings, and this class does not parse them.
    /// </summary>
    [Table("M_PAYMENT_IOS")]
    /// <summary>
    /// M_PAYMENT_IOSデータモデル.
    /// </summary>
    public class M_PAYMENT_IOS
    {

        #region データ

        /// <summary>
        /// デフォルトコンストラクタ.
        /// </summary>
        public M_PAYMENT_IOS()
        {
            // All six integer columns, APPLEID among them, start at -1, while the nine text
            // columns stay null.
            this.APPLEID = -1;
            this.PRICE = -1;
            this.NUM = -1;
            this.PURCHACETYPE = -1;
            this.DISPLAYORDER = -1;
            this.STOREAVAILABLE = -1;
        }
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        public M_PAYMENT_IOS(
		string PRODUCTID, 
		int APPLEID, 
		int PRICE, 
		string PRICETIER, 
		int NUM, 
		int PURCHACETYPE, 
		string LANGUAGE, 
		string DISPLAYNAME, 
		string REFERENCENAME, 
		string DESCRIPTION, 
		string ASSETNAME, 
		string STARTDATE, 
		string ENDDATE, 
		int DISPLAYORDER, 
		int STOREAVAILABLE)
        {
            // Takes all fifteen columns in the same order ToString writes them, and stores the
            // values without checks.
            this.PRODUCTID = PRODUCTID;
            this.APPLEID = APPLEID;
            this.PRICE = PRICE;
            // PRICETIER is held as text and PRICE as an integer, and this class sets each only
            // from its own argument.
            this.PRICETIER = PRICETIER;
            this.NUM = NUM;
            this.PURCHACETYPE = PURCHACETYPE;
            this.LANGUAGE = LANGUAGE;
            this.DISPLAYNAME = DISPLAYNAME;
            this.REFERENCENAME = REFERENCENAME;
            this.DESCRIPTION = DESCRIPTION;
            this.ASSETNAME = ASSETNAME;
            this.STARTDATE = STARTDATE;
            this.ENDDATE = ENDDATE;
            this.DISPLAYORDER = DISPLAYORDER;
            this.STOREAVAILABLE = STOREAVAILABLE;
        }

        /// <summary>
        /// プロダクトID.
        /// </summary>
        [FieldData("PRODUCT_ID", "TEXT", IsPrimary = true)]
        public string PRODUCTID { get; set; }

        /// <summary>
        /// アプリケーションID.
        /// </summary>
        [FieldData("APPLE_ID", "INTEGER")]
        public int APPLEID { get; set; }

        /// <summary>
        /// 価格.
        /// </summary>
        [FieldData("PRICE", "INTEGER")]
        public int PRICE { get; set; }

        /// <summary>
        /// 価格ティア.
        /// </summary>
        [FieldData("PRICE_TIER", "TEXT")]
        public string PRICETIER { get; set; }

        /// <summary>
        /// 付与数.
        /// </summary>
        [FieldData("NUM", "INTEGER")]
        public int NUM { get; set; }

        /// <summary>
        /// 購入種別.
        /// </summary>
        [FieldData("PURCHACE_TYPE", "INTEGER")]
        public int PURCHACETYPE { get; set; }

        /// <summary>
        /// 言語.
        /// </summary>
        [FieldData("LANGUAGE", "TEXT")]
        public string LANGUAGE { get; set; }

        /// <summary>
        /// 表示名.
        /// </summary>
        [FieldData("DISPLAY_NAME", "TEXT")]
        public string DISPLAYNAME { get; set; }

        /// <summary>
        /// 管理用商品名.
        /// </summary>
        [FieldData("REFERENCE_NAME", "TEXT")]
        public string REFERENCENAME { get; set; }

        /// <summary>
        /// 説明.
        /// </summary>
        [FieldData("DESCRIPTION", "TEXT")]
        public string DESCRIPTION { get; set; }

        /// <summary>
        /// 物理名.
        /// </summary>
        [FieldData("ASSET_NAME", "TEXT")]
        public string ASSETNAME { get; set; }

        /// <summary>
        /// 表示開始日時.
        /// </summary>
        [FieldData("START_DATE", "TEXT")]
        public string STARTDATE { get; set; }

        /// <summary>
        /// 表示終了日時.
        /// </summary>
        [FieldData("END_DATE", "TEXT")]
        public string ENDDATE { get; set; }

        /// <summary>
        /// 表示順.
        /// </summary>
        [FieldData("DISPLAY_ORDER", "INTEGER")]
        public int DISPLAYORDER { get; set; }

        /// <summary>
        /// ストア商品表示項目.
        /// </summary>
        [FieldData("STORE_AVAILABLE", "INTEGER")]
        public int STOREAVAILABLE { get; set; }

        #endregion

        #region Json変換
        public override string ToString()
        {
            // Fifteen slots. When a column is added, both this size and the indices below must
            // grow, or an assignment past the end throws IndexOutOfRangeException.
            string[] buffer = new string[15];
            buffer[0] = "\"PRODUCT_ID\":" + this.PRODUCTID.ToJson();
            // Every slot is written whether or not it was set, so a default row still carries
            // APPLE_ID with its -1.
            buffer[1] = "\"APPLE_ID\":" + this.APPLEID.ToJson();
            buffer[2] = "\"PRICE\":" + this.PRICE.ToJson();
            buffer[3] = "\"PRICE_TIER\":" + this.PRICETIER.ToJson();
            buffer[4] = "\"NUM\":" + this.NUM.ToJson();
            buffer[5] = "\"PURCHACE_TYPE\":" + this.PURCHACETYPE.ToJson();
            buffer[6] = "\"LANGUAGE\":" + this.LANGUAGE.ToJson();
            buffer[7] = "\"DISPLAY_NAME\":" + this.DISPLAYNAME.ToJson();
            buffer[8] = "\"REFERENCE_NAME\":" + this.REFERENCENAME.ToJson();
            buffer[9] = "\"DESCRIPTION\":" + this.DESCRIPTION.ToJson();
            buffer[10] = "\"ASSET_NAME\":" + this.ASSETNAME.ToJson();
            buffer[11] = "\"START_DATE\":" + this.STARTDATE.ToJson();
            buffer[12] = "\"END_DATE\":" + this.ENDDATE.ToJson();
            buffer[13] = "\"DISPLAY_ORDER\":" + this.DISPLAYORDER.ToJson();
            buffer[14] = "\"STORE_AVAILABLE\":" + this.STOREAVAILABLE.ToJson();

            // Slots are joined with commas inside braces, giving one single-line JSON object.
            return "{" + string.Join(",", buffer) + "}";
        }
        /// <summary>
        /// JsonMapper.ToObject builds a JsonData tree from the text, and Create converts it to
        /// M_PAYMENT_IOS. Invalid JSON stops in ToObject.
        /// </summary>
        public static M_PAYMENT_IOS Parse(string json)
        {
            return JsonMapper.ToObject(json).Create<M_PAYMENT_IOS>();
        }
        /// <summary>
        /// The array form of Parse, giving one list entry per element of the JSON array.
        /// </summary>
        public static List<M_PAYMENT_IOS> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<List<M_PAYMENT_IOS>>();
        }
        #endregion

    }

	#endregion
}
