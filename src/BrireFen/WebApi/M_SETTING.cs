/// 
/// M_SETTING.cs
/// 設定データ
/// 
using System.Collections.Generic;
using LitJson;

namespace BrireFen.WebApi
{
    #region データ構造

    /// <summary>
    /// Holds one key/value pair of M_SETTING and converts it to and from JSON. Both columns are
    /// text, with SETTING_KEY as the primary key. ToString writes the two columns as a two-pair
    /// object, and Parse and ParseList read one pair or a list of pairs through LitJson.
    /// </summary>
    [Table("M_SETTING")]
    /// <summary>
    /// M_SETTINGデータモデル.
    /// </summary>
    public class M_SETTING
    {

        #region データ

        /// <summary>
        /// デフォルトコンストラクタ.
        /// </summary>
        public M_SETTING()
        {
        }
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        public M_SETTING(
		string SETTINGKEY, 
		string SETTINGVALUE)
        {
            this.SETTINGKEY = SETTINGKEY;
            this.SETTINGVALUE = SETTINGVALUE;
        }

        /// <summary>
        /// キー.
        /// </summary>
        [FieldData("SETTING_KEY", "TEXT", IsPrimary = true)]
        public string SETTINGKEY { get; set; }

        /// <summary>
        /// 値.
        /// </summary>
        [FieldData("SETTING_VALUE", "TEXT")]
        public string SETTINGVALUE { get; set; }

        #endregion

        #region Json変換
        public override string ToString()
        {
            // Two slots, one per column. The default constructor sets nothing, so both properties
            // are null unless assigned before this runs.
            string[] buffer = new string[2];
            buffer[0] = "\"SETTING_KEY\":" + this.SETTINGKEY.ToJson();
            buffer[1] = "\"SETTING_VALUE\":" + this.SETTINGVALUE.ToJson();

            return "{" + string.Join(",", buffer) + "}";
        }
        public static M_SETTING Parse(string json)
        {
            return JsonMapper.ToObject(json).Create<M_SETTING>();
        }
        public static List<M_SETTING> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<List<M_SETTING>>();
        }
        #endregion

    }

	#endregion
}
