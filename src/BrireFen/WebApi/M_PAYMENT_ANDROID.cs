/// 
/// MPaymentAndroid.cs
/// 課金アイテムテーブル(Android)(PaymentAndroid)
/// 
using System.Collections.Generic;
using LitJson;

namespace BrireFen.WebApi
{
    #region データ構造

    /// <summary>
    /// Holds one row of the Android purchase item table, keyed by the text PRODUCT_ID, and converts
    /// it to and from JSON. The eleven columns cover price and granted count, purchase type, name
    /// and description, and an asset name. They also hold a display window stored as START_DATE and
    /// END_DATE text, a display order and a STORE_AVAILABLE integer. ToString writes all eleven
    /// under their FieldData column names in a fixed order, and Parse and ParseList read JSON back
    /// through LitJson. Dates stay as plain strings, and nothing in this class parses or compares
    /// them.
    /// </summary>
    [Table("M_PAYMENT_ANDROID")]
    /// <summary>
    /// M_PAYMENT_ANDROIDデータモデル.
    /// </summary>
    public class M_PAYMENT_ANDROID
    {

        #region データ

        /// <summary>
        /// デフォルトコンストラクタ.
        /// </summary>
        public M_PAYMENT_ANDROID()
        {
            // Every integer column starts at -1, including PRICE and NUM, so a default row shows a
            // price of -1 until real values are set. PRODUCT_ID and the other text columns stay
            // null.
            this.PRICE = -1;
            this.NUM = -1;
            this.PURCHACETYPE = -1;
            this.DISPLAYORDER = -1;
            this.STOREAVAILABLE = -1;
        }
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        public M_PAYMENT_ANDROID(
		string PRODUCTID, 
		int PRICE, 
		int NUM, 
		int PURCHACETYPE, 
		string PRODUCTNAME, 
		string DESCRIPTION, 
		string ASSETNAME, 
		string STARTDATE, 
		string ENDDATE, 
		int DISPLAYORDER, 
		int STOREAVAILABLE)
        {
            // Stores each argument as given, so PRICE and NUM are not checked for zero or negative
            // values.
            this.PRODUCTID = PRODUCTID;
            this.PRICE = PRICE;
            this.NUM = NUM;
            this.PURCHACETYPE = PURCHACETYPE;
            this.PRODUCTNAME = PRODUCTNAME;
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
        /// 価格.
        /// </summary>
        [FieldData("PRICE", "INTEGER")]
        public int PRICE { get; set; }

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
        /// 商品名.
        /// </summary>
        [FieldData("PRODUCT_NAME", "TEXT")]
        public string PRODUCTNAME { get; set; }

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
        /// ストア表示項目.
        /// </summary>
        [FieldData("STORE_AVAILABLE", "INTEGER")]
        public int STOREAVAILABLE { get; set; }

        #endregion

        #region Json変換
        public override string ToString()
        {
            // Eleven slots in column order. Index 3 is written under PURCHACE_TYPE, the same name
            // its FieldData uses, so the JSON key and the column name agree.
            string[] buffer = new string[11];
            buffer[0] = "\"PRODUCT_ID\":" + this.PRODUCTID.ToJson();
            buffer[1] = "\"PRICE\":" + this.PRICE.ToJson();
            buffer[2] = "\"NUM\":" + this.NUM.ToJson();
            buffer[3] = "\"PURCHACE_TYPE\":" + this.PURCHACETYPE.ToJson();
            buffer[4] = "\"PRODUCT_NAME\":" + this.PRODUCTNAME.ToJson();
            buffer[5] = "\"DESCRIPTION\":" + this.DESCRIPTION.ToJson();
            buffer[6] = "\"ASSET_NAME\":" + this.ASSETNAME.ToJson();
            buffer[7] = "\"START_DATE\":" + this.STARTDATE.ToJson();
            buffer[8] = "\"END_DATE\":" + this.ENDDATE.ToJson();
            buffer[9] = "\"DISPLAY_ORDER\":" + this.DISPLAYORDER.ToJson();
            buffer[10] = "\"STORE_AVAILABLE\":" + this.STOREAVAILABLE.ToJson();

            // A row with every slot filled produces one object with eleven comma-separated pairs.
            return "{" + string.Join(",", buffer) + "}";
        }
        /// <summary>
        /// Parses the JSON text with JsonMapper.ToObject and converts the resulting JsonData with
        /// Create into a single row.
        /// </summary>
        public static M_PAYMENT_ANDROID Parse(string json)
        {
            return JsonMapper.ToObject(json).Create<M_PAYMENT_ANDROID>();
        }
        /// <summary>
        /// Works like Parse, but the text should hold a JSON array, and the result is a List with
        /// one entry per element.
        /// </summary>
        public static List<M_PAYMENT_ANDROID> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<List<M_PAYMENT_ANDROID>>();
        }
        #endregion

    }

	#endregion
}
