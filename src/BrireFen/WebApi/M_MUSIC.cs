/// 
/// M_Music.cs
/// BGMデータ(Music)
/// 
using System.Collections.Generic;
using LitJson;

namespace BrireFen.WebApi
{
    #region データ構造

    /// <summary>
    /// Holds one row of the M_MUSIC table, keyed by the integer MUSIC_ID, and converts it to and
    /// from JSON. Seven properties map to columns through FieldData: two integers and five text.
    /// ToString writes them in declaration order under their column names. Parse and ParseList go
    /// back from JSON through LitJson into one row or a list.
    /// </summary>
    [Table("M_MUSIC")]
    /// <summary>
    /// M_MUSICデータモデル.
    /// </summary>
    public class M_MUSIC
    {

        #region データ

        /// <summary>
        /// デフォルトコンストラクタ.
        /// </summary>
        public M_MUSIC()
        {
            // MUSICID and CHARACTER, the two integer columns, start at -1, while the five text
            // columns stay null.
            this.MUSICID = -1;
            this.CHARACTER = -1;
        }
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        public M_MUSIC(
		int MUSICID, 
		string MUSICNAME, 
		int CHARACTER, 
		string COMPOSER, 
		string SONGWRITER, 
		string URL, 
		string COMMENT)
        {
            // The constructor's argument order matches the column order used by ToString, so a row
            // built here and serialised lists its values in the same sequence.
            this.MUSICID = MUSICID;
            this.MUSICNAME = MUSICNAME;
            this.CHARACTER = CHARACTER;
            this.COMPOSER = COMPOSER;
            this.SONGWRITER = SONGWRITER;
            this.URL = URL;
            this.COMMENT = COMMENT;
        }

        /// <summary>
        /// 楽曲ID.
        /// </summary>
        [FieldData("MUSIC_ID", "INTEGER", IsPrimary = true)]
        public int MUSICID { get; set; }

        /// <summary>
        /// 楽曲名.
        /// </summary>
        [FieldData("MUSIC_NAME", "TEXT")]
        public string MUSICNAME { get; set; }

        /// <summary>
        /// 登場キャラクター.
        /// </summary>
        [FieldData("CHARACTER", "INTEGER")]
        public int CHARACTER { get; set; }

        /// <summary>
        /// 作曲者.
        /// </summary>
        [FieldData("COMPOSER", "TEXT")]
        public string COMPOSER { get; set; }

        /// <summary>
        /// 作詞者.
        /// </summary>
        [FieldData("SONGWRITER", "TEXT")]
        public string SONGWRITER { get; set; }

        /// <summary>
        /// URL.
        /// </summary>
        [FieldData("URL", "TEXT")]
        public string URL { get; set; }

        /// <summary>
        /// コメント.
        /// </summary>
        [FieldData("COMMENT", "TEXT")]
        public string COMMENT { get; set; }

        #endregion

        #region Json変換
        public override string ToString()
        {
            // Seven slots for seven columns. Keep the size, the indices and the property list in
            // step when adding or removing a column.
            string[] buffer = new string[7];
            buffer[0] = "\"MUSIC_ID\":" + this.MUSICID.ToJson();
            buffer[1] = "\"MUSIC_NAME\":" + this.MUSICNAME.ToJson();
            buffer[2] = "\"CHARACTER\":" + this.CHARACTER.ToJson();
            buffer[3] = "\"COMPOSER\":" + this.COMPOSER.ToJson();
            buffer[4] = "\"SONGWRITER\":" + this.SONGWRITER.ToJson();
            buffer[5] = "\"URL\":" + this.URL.ToJson();
            buffer[6] = "\"COMMENT\":" + this.COMMENT.ToJson();

            // Joined with commas and no spaces, so a full row becomes a single-line JSON object.
            return "{" + string.Join(",", buffer) + "}";
        }
        public static M_MUSIC Parse(string json)
        {
            return JsonMapper.ToObject(json).Create<M_MUSIC>();
        }
        /// <summary>
        /// Expects a JSON array, and each element is converted into one M_MUSIC by the Create
        /// extension.
        /// </summary>
        public static List<M_MUSIC> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<List<M_MUSIC>>();
        }
        #endregion

    }

	#endregion
}
