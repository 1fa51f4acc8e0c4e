/*
 * Holds one row of the V_USER view: a player's status, stats, currencies and timers from U_STATUS,
 * plus avatar fields reached through two joins. The first join pairs U_STATUS with U_AVATAR on
 * USER_ID. The second pairs U_AVATAR's HAIR_ID with U_AVATAR_ITEM's ID, so AVATARITEMID comes from
 * the item row whose ID equals the avatar's hair ID. The class only stores values: the
 * parameterless constructor fills sentinels, and the long constructor copies fifty positional
 * arguments into the matching properties.
 */
namespace BrireFen.WebApi
{
    /// <summary>
    /// ユーザデータ参照View
    /// </summary>
    [Table("V_USER")]
    [LeftJoin1("U_STATUS", "USER_ID", "U_AVATAR", "USER_ID")]
    [LeftJoin2("U_AVATAR", "HAIR_ID", "U_AVATAR_ITEM", "ID")]
    public class V_USER
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public V_USER()
        {
            // Only the first three values come from the joined tables U_AVATAR and U_AVATAR_ITEM;
            // every other property is mapped to U_STATUS.
            this.AVATARID = -1;
            this.HAIRID = -1;
            // AVATARITEMID is the U_AVATAR_ITEM column AVATAR_ITEM_ID, not the ID column used for
            // the join, so the two values can differ.
            this.AVATARITEMID = -1;
            // USERID is taken from U_STATUS, the left side of the first join, so it is the key
            // that ties the status row to its avatar row.
            this.USERID = -1;
            // Strings such as UUID start at null while ints start at -1. Code reading a default
            // instance has to test for those values, not for 0 or an empty string.
            this.UUID = null;
            this.USERTYPE = -1;
            // ISTUTORIALDONE and ISVERIFIED are held as int rather than bool, so they can carry
            // the -1 default as well as whatever the column holds.
            this.ISTUTORIALDONE = -1;
            this.USERNAME = null;
            this.AVATARIMG = null;
            // LV and GIVENPOINT are single values. The stats that follow come in groups of a
            // current value, an OLD value and a MAX or LMT value.
            this.LV = -1;
            this.GIVENPOINT = -1;
            // ATT, ATTOLD and ATTMAX are three separate columns; nothing in this class keeps ATT
            // within ATTMAX or relates it to ATTOLD.
            this.ATT = -1;
            this.ATTOLD = -1;
            this.ATTMAX = -1;
            this.DEF = -1;
            this.DEFOLD = -1;
            this.DEFMAX = -1;
            // AP, STM and RP follow the same current, old and max layout as ATT and DEF, each
            // value defaulting to -1 on its own.
            this.AP = -1;
            this.APOLD = -1;
            this.APMAX = -1;
            this.STM = -1;
            this.STMOLD = -1;
            this.STMMAX = -1;
            this.RP = -1;
            this.RPOLD = -1;
            this.RPMAX = -1;
            // COST and AVATARCOST are separate U_STATUS columns; neither is derived from the other
            // or from CARDMAX here.
            this.COST = -1;
            this.AVATARCOST = -1;
            this.CARDMAX = -1;
            // MATE pairs with MATELMT, and EXP with EXPOLD and EXPLMT; these groups use an LMT
            // column where the stat groups above use MAX.
            this.MATE = -1;
            this.MATELMT = -1;
            this.EXP = -1;
            this.EXPOLD = -1;
            this.EXPLMT = -1;
            // STIG is the one string among the status values in this block, so its default is null
            // rather than -1.
            this.STIG = null;
            // COIN and COINOLD, and the two stone counts PURCHASESTONE and FREESTONE, are stored
            // as separate int columns; any total of the stones has to be added up by the caller.
            this.COIN = -1;
            this.COINOLD = -1;
            this.PURCHASESTONE = -1;
            this.FREESTONE = -1;
            // The heal and cache date fields are ints, not DateTime or strings, so -1 is their
            // default and any conversion to a time happens outside this class.
            this.STMHEALDATE = -1;
            this.ATTHEALDATE = -1;
            this.DEFHEALDATE = -1;
            this.RPHEALDATE = -1;
            this.NAMECACHEDATE = -1;
            // MAINDECKID and LASTQUESTID are plain ints; the class's join attributes do not link
            // them to any other table.
            this.MAINDECKID = -1;
            this.LASTQUESTID = -1;
            this.REQUESTSERVICESTATUS = -1;
            // COMMENT and INTROID are strings, so both start at null; INTROID is held as text even
            // though it names an id.
            this.COMMENT = null;
            this.ISVERIFIED = -1;
            this.INTROID = null;
        }

        /// <summary>
        /// Every argument is stored as given, with no check or conversion, in the order the
        /// properties are declared. A caller passing the fifty values must match that order
        /// exactly, because many neighbouring parameters share the int type and a swap would still
        /// compile.
        /// </summary>
        public V_USER(int aVATARID, int hAIRID, int aVATARITEMID, int uSERID, string uUID, int uSERTYPE, int iSTUTORIALDONE, string uSERNAME, string aVATARIMG, int lV, int gIVENPOINT, int aTT, int aTTOLD, int aTTMAX, int dEF, int dEFOLD, int dEFMAX, int aP, int aPOLD, int aPMAX, int sTM, int sTMOLD, int sTMMAX, int rP, int rPOLD, int rPMAX, int cOST, int aVATARCOST, int cARDMAX, int mATE, int mATELMT, int eXP, int eXPOLD, int eXPLMT, string sTIG, int cOIN, int cOINOLD, int pURCHASESTONE, int fREESTONE, int sTMHEALDATE, int aTTHEALDATE, int dEFHEALDATE, int rPHEALDATE, int nAMECACHEDATE, int mAINDECKID, int lASTQUESTID, int rEQUESTSERVICESTATUS, string cOMMENT, int iSVERIFIED, string iNTROID)
        {
            // Unlike the parameterless constructor, this one sets no sentinels first, so each
            // property ends up exactly as passed.
            this.AVATARID = aVATARID;
            this.HAIRID = hAIRID;
            this.AVATARITEMID = aVATARITEMID;
            this.USERID = uSERID;
            this.UUID = uUID;
            this.USERTYPE = uSERTYPE;
            this.ISTUTORIALDONE = iSTUTORIALDONE;
            this.USERNAME = uSERNAME;
            this.AVATARIMG = aVATARIMG;
            this.LV = lV;
            this.GIVENPOINT = gIVENPOINT;
            // The current, old and max values of each stat are copied independently, and no
            // relation among them is checked.
            this.ATT = aTT;
            this.ATTOLD = aTTOLD;
            this.ATTMAX = aTTMAX;
            this.DEF = dEF;
            this.DEFOLD = dEFOLD;
            this.DEFMAX = dEFMAX;
            this.AP = aP;
            this.APOLD = aPOLD;
            this.APMAX = aPMAX;
            this.STM = sTM;
            this.STMOLD = sTMOLD;
            this.STMMAX = sTMMAX;
            this.RP = rP;
            this.RPOLD = rPOLD;
            this.RPMAX = rPMAX;
            this.COST = cOST;
            this.AVATARCOST = aVATARCOST;
            this.CARDMAX = cARDMAX;
            this.MATE = mATE;
            this.MATELMT = mATELMT;
            this.EXP = eXP;
            this.EXPOLD = eXPOLD;
            this.EXPLMT = eXPLMT;
            this.STIG = sTIG;
            this.COIN = cOIN;
            this.COINOLD = cOINOLD;
            this.PURCHASESTONE = pURCHASESTONE;
            this.FREESTONE = fREESTONE;
            // Heal and cache dates are copied as raw ints, with no conversion.
            this.STMHEALDATE = sTMHEALDATE;
            this.ATTHEALDATE = aTTHEALDATE;
            this.DEFHEALDATE = dEFHEALDATE;
            this.RPHEALDATE = rPHEALDATE;
            this.NAMECACHEDATE = nAMECACHEDATE;
            this.MAINDECKID = mAINDECKID;
            this.LASTQUESTID = lASTQUESTID;
            this.REQUESTSERVICESTATUS = rEQUESTSERVICESTATUS;
            this.COMMENT = cOMMENT;
            this.ISVERIFIED = iSVERIFIED;
            this.INTROID = iNTROID;
        }

        /// <summary>
        /// アバターID
        /// </summary>
        [ViewFieldData("AVATAR_ID", "U_AVATAR")]
        public int AVATARID { get; set; }

        /// <summary>
        /// 髪型ID
        /// </summary>
        [ViewFieldData("HAIR_ID", "U_AVATAR")]
        public int HAIRID { get; set; }

        /// <summary>
        /// アバター用アイテムID
        /// </summary>
        [ViewFieldData("AVATAR_ITEM_ID", "U_AVATAR_ITEM")]
        public int AVATARITEMID { get; set; }

        /// <summary>
        /// ユーザID
        /// </summary>
        [ViewFieldData("USER_ID", "U_STATUS")]
        public int USERID { get; set; }

        /// <summary>
        /// UUID
        /// </summary>
        [ViewFieldData("UUID", "U_STATUS")]
        public string UUID { get; set; }

        /// <summary>
        /// ユーザ種別
        /// </summary>
        [ViewFieldData("USER_TYPE", "U_STATUS")]
        public int USERTYPE { get; set; }

        /// <summary>
        /// チュートリアル完了
        /// </summary>
        [ViewFieldData("IS_TUTORIAL_DONE", "U_STATUS")]
        public int ISTUTORIALDONE { get; set; }

        /// <summary>
        /// ユーザ名
        /// </summary>
        [ViewFieldData("USER_NAME", "U_STATUS")]
        public string USERNAME { get; set; }

        /// <summary>
        /// アバター画像
        /// </summary>
        [ViewFieldData("AVATAR_IMG", "U_STATUS")]
        public string AVATARIMG { get; set; }

        /// <summary>
        /// レベル
        /// </summary>
        [ViewFieldData("LV", "U_STATUS")]
        public int LV { get; set; }

        /// <summary>
        /// 取得済みレベル報酬ポイント
        /// </summary>
        [ViewFieldData("GIVEN_POINT", "U_STATUS")]
        public int GIVENPOINT { get; set; }

        /// <summary>
        /// 攻撃力
        /// </summary>
        [ViewFieldData("ATT", "U_STATUS")]
        public int ATT { get; set; }

        /// <summary>
        /// 攻撃力_old
        /// </summary>
        [ViewFieldData("ATT_OLD", "U_STATUS")]
        public int ATTOLD { get; set; }

        /// <summary>
        /// 攻撃力_max
        /// </summary>
        [ViewFieldData("ATT_MAX", "U_STATUS")]
        public int ATTMAX { get; set; }

        /// <summary>
        /// 防御力
        /// </summary>
        [ViewFieldData("DEF", "U_STATUS")]
        public int DEF { get; set; }

        /// <summary>
        /// 防御力_old
        /// </summary>
        [ViewFieldData("DEF_OLD", "U_STATUS")]
        public int DEFOLD { get; set; }

        /// <summary>
        /// 防御力_max
        /// </summary>
        [ViewFieldData("DEF_MAX", "U_STATUS")]
        public int DEFMAX { get; set; }

        /// <summary>
        /// AP
        /// </summary>
        [ViewFieldData("AP", "U_STATUS")]
        public int AP { get; set; }

        /// <summary>
        /// AP_old
        /// </summary>
        [ViewFieldData("AP_OLD", "U_STATUS")]
        public int APOLD { get; set; }

        /// <summary>
        /// AP_max
        /// </summary>
        [ViewFieldData("AP_MAX", "U_STATUS")]
        public int APMAX { get; set; }

        /// <summary>
        /// スタミナ
        /// </summary>
        [ViewFieldData("STM", "U_STATUS")]
        public int STM { get; set; }

        /// <summary>
        /// スタミナ_old
        /// </summary>
        [ViewFieldData("STM_OLD", "U_STATUS")]
        public int STMOLD { get; set; }

        /// <summary>
        /// スタミナ_max
        /// </summary>
        [ViewFieldData("STM_MAX", "U_STATUS")]
        public int STMMAX { get; set; }

        /// <summary>
        /// RP
        /// </summary>
        [ViewFieldData("RP", "U_STATUS")]
        public int RP { get; set; }

        /// <summary>
        /// RP_old
        /// </summary>
        [ViewFieldData("RP_OLD", "U_STATUS")]
        public int RPOLD { get; set; }

        /// <summary>
        /// RP_max
        /// </summary>
        [ViewFieldData("RP_MAX", "U_STATUS")]
        public int RPMAX { get; set; }

        /// <summary>
        /// COST
        /// </summary>
        [ViewFieldData("COST", "U_STATUS")]
        public int COST { get; set; }

        /// <summary>
        /// アバターCOST
        /// </summary>
        [ViewFieldData("AVATAR_COST", "U_STATUS")]
        public int AVATARCOST { get; set; }

        /// <summary>
        /// 所持カード最大数
        /// </summary>
        [ViewFieldData("CARD_MAX", "U_STATUS")]
        public int CARDMAX { get; set; }

        /// <summary>
        /// 相性
        /// </summary>
        [ViewFieldData("MATE", "U_STATUS")]
        public int MATE { get; set; }

        /// <summary>
        /// 相性_LMT
        /// </summary>
        [ViewFieldData("MATE_LMT", "U_STATUS")]
        public int MATELMT { get; set; }

        /// <summary>
        /// 経験値
        /// </summary>
        [ViewFieldData("EXP", "U_STATUS")]
        public int EXP { get; set; }

        /// <summary>
        /// 経験値_OLD
        /// </summary>
        [ViewFieldData("EXP_OLD", "U_STATUS")]
        public int EXPOLD { get; set; }

        /// <summary>
        /// 経験値_LMT
        /// </summary>
        [ViewFieldData("EXP_LMT", "U_STATUS")]
        public int EXPLMT { get; set; }

        /// <summary>
        /// スティグマ
        /// </summary>
        [ViewFieldData("STIG", "U_STATUS")]
        public string STIG { get; set; }

        /// <summary>
        /// ルクス
        /// </summary>
        [ViewFieldData("COIN", "U_STATUS")]
        public int COIN { get; set; }

        /// <summary>
        /// ルクス_OLD
        /// </summary>
        [ViewFieldData("COIN_OLD", "U_STATUS")]
        public int COINOLD { get; set; }

        /// <summary>
        /// 購入済み魔石
        /// </summary>
        [ViewFieldData("PURCHASE_STONE", "U_STATUS")]
        public int PURCHASESTONE { get; set; }

        /// <summary>
        /// 無料魔石
        /// </summary>
        [ViewFieldData("FREE_STONE", "U_STATUS")]
        public int FREESTONE { get; set; }

        /// <summary>
        /// スタミナ回復日時
        /// </summary>
        [ViewFieldData("STM_HEAL_DATE", "U_STATUS")]
        public int STMHEALDATE { get; set; }

        /// <summary>
        /// 攻撃力回復日時
        /// </summary>
        [ViewFieldData("ATT_HEAL_DATE", "U_STATUS")]
        public int ATTHEALDATE { get; set; }

        /// <summary>
        /// 防御力回復日時
        /// </summary>
        [ViewFieldData("DEF_HEAL_DATE", "U_STATUS")]
        public int DEFHEALDATE { get; set; }

        /// <summary>
        /// RP回復日時
        /// </summary>
        [ViewFieldData("RP_HEAL_DATE", "U_STATUS")]
        public int RPHEALDATE { get; set; }

        /// <summary>
        /// 名前キャッシュ日時
        /// </summary>
        [ViewFieldData("NAME_CACHE_DATE", "U_STATUS")]
        public int NAMECACHEDATE { get; set; }

        /// <summary>
        /// メインデッキID
        /// </summary>
        [ViewFieldData("MAIN_DECK_ID", "U_STATUS")]
        public int MAINDECKID { get; set; }

        /// <summary>
        /// 前回ｸｴｽﾄID
        /// </summary>
        [ViewFieldData("LAST_QUEST_ID", "U_STATUS")]
        public int LASTQUESTID { get; set; }

        /// <summary>
        /// 問題報告ｽﾃｰﾀｽ
        /// </summary>
        [ViewFieldData("REQUEST_SERVICE_STATUS", "U_STATUS")]
        public int REQUESTSERVICESTATUS { get; set; }

        /// <summary>
        /// コメント
        /// </summary>
        [ViewFieldData("COMMENT", "U_STATUS")]
        public string COMMENT { get; set; }

        /// <summary>
        /// 確認済みか
        /// </summary>
        [ViewFieldData("IS_VERIFIED", "U_STATUS")]
        public int ISVERIFIED { get; set; }

        /// <summary>
        /// 紹介者ID 
        /// </summary>
        [ViewFieldData("INTRO_ID", "U_STATUS")]
        public string INTROID { get; set; }
    }
}
