/*
 * Row type for the L_ASSET_BUNDLE_LIST table, one record per local asset bundle, keyed by
 * ASSET_BUNDLE_NAME rather than by its path. It holds the path, a checksum, a version and several
 * integer flags and dates, each mapped through FieldData to a TEXT or INTEGER column whose name
 * may differ from the property name. ToString writes a record as JSON under the column names, and
 * Parse and ParseList rebuild records from JSON text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LitJson;



namespace BrireFen.WebApi
{
    /// <summary>
    /// ローカルアセットバンドルリコーデス
    /// </summary>
    [Table("L_ASSET_BUNDLE_LIST")]
    public class L_ASSET_BUNDLE_LIST
    {
        /// <summary>
        /// 必要に応じて初期化処理を記載
        /// </summary>
        public L_ASSET_BUNDLE_LIST()
        {
                        // Only the five int columns default to -1. In a parameterless instance
                        // CHECKSUM stays 0 and the three strings stay null.
                        this.VERSION = -1;
            this.ISDOWNLOAD = -1;
            this.CACHETYPE = -1;
            this.DELETETYPE = -1;
            this.CHECKDATE = -1;
            
        }
        /// <summary>
        /// L_ASSET_BUNDLE_LIST 
        /// </summary>
        public L_ASSET_BUNDLE_LIST(
            string aSSETBUNDLEPATH,
            string aSSETBUNDLENAME,
            long cHECKSUM,
            int vERSION,
            int iSDOWNLOAD,
            int cACHETYPE,
            int dELETETYPE,
            string eNDDATE,
            int cHECKDATE
        )
        {
            // Every column is taken from the arguments, so nothing defaults to -1 on this path.
            this.ASSETBUNDLEPATH = aSSETBUNDLEPATH;
            this.ASSETBUNDLENAME = aSSETBUNDLENAME;
            this.CHECKSUM = cHECKSUM;
            this.VERSION = vERSION;
            this.ISDOWNLOAD = iSDOWNLOAD;
            this.CACHETYPE = cACHETYPE;
            this.DELETETYPE = dELETETYPE;
            this.ENDDATE = eNDDATE;
            this.CHECKDATE = cHECKDATE;
        }
        /// <summary>
        /// アセットバンドルパス
        /// </summary>
        [FieldData("ASSET_BUNDLE_PATH", "TEXT")]
        public string ASSETBUNDLEPATH { get; set; }
        /// <summary>
        /// アセットバンドル名
        /// </summary>
        [FieldData("ASSET_BUNDLE_NAME", "TEXT", IsPrimary=true)]
        public string ASSETBUNDLENAME { get; set; }
        /// <summary>
        /// CHECKSUM
        /// </summary>
        [FieldData("CHECKSUM", "INTEGER")]
        public long CHECKSUM { get; set; }
        /// <summary>
        /// バージョン
        /// </summary>
        [FieldData("VERSION", "INTEGER")]
        public int VERSION { get; set; }
        /// <summary>
        /// ダウンロード済みフラグ
        /// </summary>
        [FieldData("IS_DOWNLOAD", "INTEGER")]
        public int ISDOWNLOAD { get; set; }
        /// <summary>
        /// キャッシュタイプ
        /// </summary>
        [FieldData("CACHE_TYPE", "INTEGER")]
        public int CACHETYPE { get; set; }
        /// <summary>
        /// 削除タイプ
        /// </summary>
        [FieldData("DELETE_TYPE", "INTEGER")]
        public int DELETETYPE { get; set; }
        /// <summary>
        /// 固定日付
        /// </summary>
        [FieldData("END_DATE", "TEXT")]
        public string ENDDATE { get; set; }
        /// <summary>
        /// 起動チェック日付
        /// </summary>
        [FieldData("CHECK_DATE", "INTEGER")]
        public int CHECKDATE { get; set; }

        public override string ToString()
        {
            // Keys are the column names with underscores, not the property names. For example,
            // ASSETBUNDLEPATH is written as ASSET_BUNDLE_PATH and ISDOWNLOAD as IS_DOWNLOAD, so
            // the JSON uses the same names as the table.
            var array = new string[]
            {
                String.Format("\"{0}\":{1}", "ASSET_BUNDLE_PATH", JsonExtensions.ToJson(ASSETBUNDLEPATH)),
                String.Format("\"{0}\":{1}", "ASSET_BUNDLE_NAME", JsonExtensions.ToJson(ASSETBUNDLENAME)),
                String.Format("\"{0}\":{1}", "CHECKSUM", JsonExtensions.ToJson(CHECKSUM)),
                String.Format("\"{0}\":{1}", "VERSION", JsonExtensions.ToJson(VERSION)),
                String.Format("\"{0}\":{1}", "IS_DOWNLOAD", JsonExtensions.ToJson(ISDOWNLOAD)),
                String.Format("\"{0}\":{1}", "CACHE_TYPE", JsonExtensions.ToJson(CACHETYPE)),
                String.Format("\"{0}\":{1}", "DELETE_TYPE", JsonExtensions.ToJson(DELETETYPE)),
                String.Format("\"{0}\":{1}", "END_DATE", JsonExtensions.ToJson(ENDDATE)),
                String.Format("\"{0}\":{1}", "CHECK_DATE", JsonExtensions.ToJson(CHECKDATE)),
            };
            return "{" + String.Join(",", array) + "}";
        }

        public static L_ASSET_BUNDLE_LIST Parse(string json)
        {
            // JsonMapper.ToObject throws on text that is not valid JSON, so JsonExtensions.Create
            // is never reached in that case.
            return JsonExtensions.Create(JsonMapper.ToObject(json), (L_ASSET_BUNDLE_LIST)null);
        }

        public static List<L_ASSET_BUNDLE_LIST> ParseList(string json)
        {
            // Same as Parse, except that the typed null requests a List<L_ASSET_BUNDLE_LIST> from
            // JsonExtensions.Create.
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<L_ASSET_BUNDLE_LIST>)null);
        }
    }
}
