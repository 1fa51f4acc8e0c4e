/*
 * Holds one row of the V_USER_AVATAR view: a user's avatar record from U_AVATAR, joined to
 * M_AVATAR on AVATAR_ID. Per-user choices such as hair, clothes, hand items, activity, cost and
 * the record dates come from U_AVATAR. CHARACTERID, GENDER, asset name, asset path and SERIESID
 * come from M_AVATAR. The class only stores the values its two constructors or its setters give
 * it.
 */
namespace BrireFen.WebApi
{
    /// <summary>
    /// ユーザアバター参照View
    /// </summary>
    [Table("V_USER_AVATAR")]
    [LeftJoin1("U_AVATAR", new string[] { "AVATAR_ID" }, "M_AVATAR", new string[] { "AVATAR_ID" })]
    public class V_USER_AVATAR
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public V_USER_AVATAR()
        {
            // Ints start at -1. INSDATE, UPDDATE, ASSETNAME and ASSETPATH are not assigned here
            // and keep the string default of null.
            this.ID = -1;
            this.USERID = -1;
            this.AVATARID = -1;
            // CHARACTERID is read from M_AVATAR, so it follows the master avatar row chosen by
            // AVATARID rather than a per-user column.
            this.CHARACTERID = -1;
            this.HAIRID = -1;
            this.CLOTHEID = -1;
            this.LEFTID = -1;
            this.RIGHTID = -1;
            // ISACTIVE and ENABLE are ints, so they can hold the -1 default as well as whatever
            // the column stores.
            this.ISACTIVE = -1;
            this.AVATARCOSTS = -1;
            this.ENABLE = -1;
            this.GENDER = -1;
            this.SERIESID = -1;
        }

        // Arguments are stored as given, in declaration order; the insert and update dates arrive
        // as strings and are not parsed.
        public V_USER_AVATAR(int iD, int uSERID, int aVATARID, int cHARACTERID, int hAIRID, int cLOTHEID, int lEFTID, int rIGHTID, int iSACTIVE, int aVATARCOSTS, int eNABLE, string iNSDATE, string uPDDATE, int gENDER, string aSSETNAME, string aSSETPATH, int sERIESID)
        {
            this.ID = iD;
            this.USERID = uSERID;
            this.AVATARID = aVATARID;
            this.CHARACTERID = cHARACTERID;
            this.HAIRID = hAIRID;
            this.CLOTHEID = cLOTHEID;
            this.LEFTID = lEFTID;
            this.RIGHTID = rIGHTID;
            this.ISACTIVE = iSACTIVE;
            this.AVATARCOSTS = aVATARCOSTS;
            this.ENABLE = eNABLE;
            // INSDATE and UPDDATE are kept as text, so comparing or ordering them depends on the
            // text format the caller supplies.
            this.INSDATE = iNSDATE;
            this.UPDDATE = uPDDATE;
            this.GENDER = gENDER;
            this.ASSETNAME = aSSETNAME;
            this.ASSETPATH = aSSETPATH;
            this.SERIESID = sERIESID;
        }

        /// <summary>
        /// ID
        /// </summary>
        [ViewFieldData("ID", "U_AVATAR")]
        public int ID { get; set; }

        /// <summary>
        /// ユーザID
        /// </summary>
        [ViewFieldData("USER_ID", "U_AVATAR")]
        public int USERID { get; set; }

        /// <summary>
        /// アバターID
        /// </summary>
        [ViewFieldData("AVATAR_ID", "U_AVATAR")]
        public int AVATARID { get; set; }

        /// <summary>
        /// キャラクタID
        /// </summary>
        [ViewFieldData("CHARACTER_ID", "M_AVATAR")]
        public int CHARACTERID { get; set; }

        /// <summary>
        /// 髪型ID
        /// </summary>
        [ViewFieldData("HAIR_ID", "U_AVATAR")]
        public int HAIRID { get; set; }

        /// <summary>
        /// 服ID
        /// </summary>
        [ViewFieldData("CLOTHE_ID", "U_AVATAR")]
        public int CLOTHEID { get; set; }

        /// <summary>
        /// 左手用アイテムID
        /// </summary>
        [ViewFieldData("LEFT_ID", "U_AVATAR")]
        public int LEFTID { get; set; }

        /// <summary>
        /// 右手用アイテムID
        /// </summary>
        [ViewFieldData("RIGHT_ID", "U_AVATAR")]
        public int RIGHTID { get; set; }

        /// <summary>
        /// アクティブ判定
        /// </summary>
        [ViewFieldData("IS_ACTIVE", "U_AVATAR")]
        public int ISACTIVE { get; set; }

        /// <summary>
        /// アバターコスト
        /// </summary>
        [ViewFieldData("AVATAR_COSTS", "U_AVATAR")]
        public int AVATARCOSTS { get; set; }

        /// <summary>
        /// 有効判定
        /// </summary>
        [ViewFieldData("ENABLE", "U_AVATAR")]
        public int ENABLE { get; set; }

        /// <summary>
        /// 登録日時
        /// </summary>
        [ViewFieldData("INS_DATE", "U_AVATAR")]
        public string INSDATE { get; set; }

        /// <summary>
        /// 更新日時
        /// </summary>
        [ViewFieldData("UPD_DATE", "U_AVATAR")]
        public string UPDDATE { get; set; }

        /// <summary>
        /// 性別
        /// </summary>
        [ViewFieldData("GENDER", "M_AVATAR")]
        public int GENDER { get; set; }

        /// <summary>
        /// アセット名
        /// </summary>
        [ViewFieldData("ASSET_NAME", "M_AVATAR")]
        public string ASSETNAME { get; set; }

        /// <summary>
        /// アセットパス
        /// </summary>
        [ViewFieldData("ASSET_PATH", "M_AVATAR")]
        public string ASSETPATH { get; set; }

        /// <summary>
        /// シリーズID
        /// </summary>
        [ViewFieldData("SERIES_ID", "M_AVATAR")]
        public int SERIESID { get; set; }

    }

}
