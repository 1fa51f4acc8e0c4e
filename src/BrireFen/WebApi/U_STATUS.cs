/*
 * Holds one row of the U_STATUS table as a flat object, with one property per column, and converts
 * it to and from JSON. Each property has a FieldData attribute that gives its column name and
 * type. USER_ID is the column flagged as the primary key. ToString writes the properties out as a
 * JSON object keyed by those column names. Parse and ParseList go the other way, through LitJson's
 * JsonMapper and a Create call. The default constructor puts -1 rather than 0 in the integer
 * fields, so -1 is what such a field holds until something assigns it.
 */
using LitJson;

using System.Collections.Generic;

namespace BrireFen.WebApi
{
    [Table("U_STATUS")]
    public class U_STATUS
    {
        /// <summary>
        /// Sets 26 of the 27 integer properties to -1. ISROOKIEBONUSDONE is not listed, so it stays
        /// at 0, and every string property stays null.
        /// </summary>
        public U_STATUS()
        {
            USERID = -1;
            USERTYPE = -1;
            ISTUTORIALDONE = -1;
            ISINVITED = -1;
            PLATFORMTYPE = -1;
            LV = -1;
            CARDMAX = -1;
            COSTUMEMAX = -1;
            EXP = -1;
            YELLPOINT = -1;
            GOLD = -1;
            PURCHASESTONE = -1;
            FREESTONE = -1;
            STM = -1;
            STMHEALDATE = -1;
            MAINDECKID = -1;
            APPLIEDFRIENDCOUNT = -1;
            PRESENTCOUNT = -1;
            MISSIONREWARDCOUNT = -1;
            STMMAX = -1;
            FRIENDMAX = -1;
            CARDCOSTMAX = -1;
            AVATARCOSTMAX = -1;
            BEGINEXP = -1;
            ENDEXP = -1;
            YELLPOINTCNT = -1;
        }
        /// <summary>
        /// Takes 32 values in column order and copies each one into the matching property.
        /// ISROOKIEBONUSDONE has no parameter, so it keeps its default of 0 when this constructor
        /// is used.
        /// </summary>
        public U_STATUS(int uSERID, string uUID, string iNVITECODE, int uSERTYPE, int iSTUTORIALDONE, int iSINVITED, string uSERNAME, string cOMMENT, int pLATFORMTYPE, string aPPVERSION, int lV, string aVATARIMG, int cARDMAX, int cOSTUMEMAX, int eXP, int yELLPOINT, int gOLD, int pURCHASESTONE, int fREESTONE, int sTM, int sTMHEALDATE, int mAINDECKID, int aPPLIEDFRIENDCOUNT, int pRESENTCOUNT, int mISSIONREWARDCOUNT, int sTMMAX, int fRIENDMAX, int cARDCOSTMAX, int aVATARCOSTMAX, int bEGINEXP, int eNDEXP, int yELLPOINTCNT)
        {
            USERID = uSERID;
            UUID = uUID;
            INVITECODE = iNVITECODE;
            USERTYPE = uSERTYPE;
            ISTUTORIALDONE = iSTUTORIALDONE;
            ISINVITED = iSINVITED;
            USERNAME = uSERNAME;
            COMMENT = cOMMENT;
            PLATFORMTYPE = pLATFORMTYPE;
            APPVERSION = aPPVERSION;
            LV = lV;
            AVATARIMG = aVATARIMG;
            CARDMAX = cARDMAX;
            COSTUMEMAX = cOSTUMEMAX;
            EXP = eXP;
            YELLPOINT = yELLPOINT;
            GOLD = gOLD;
            PURCHASESTONE = pURCHASESTONE;
            FREESTONE = fREESTONE;
            STM = sTM;
            STMHEALDATE = sTMHEALDATE;
            MAINDECKID = mAINDECKID;
            APPLIEDFRIENDCOUNT = aPPLIEDFRIENDCOUNT;
            PRESENTCOUNT = pRESENTCOUNT;
            MISSIONREWARDCOUNT = mISSIONREWARDCOUNT;
            STMMAX = sTMMAX;
            FRIENDMAX = fRIENDMAX;
            CARDCOSTMAX = cARDCOSTMAX;
            AVATARCOSTMAX = aVATARCOSTMAX;
            BEGINEXP = bEGINEXP;
            ENDEXP = eNDEXP;
            YELLPOINTCNT = yELLPOINTCNT;
        }

        /// <summary>
        /// USER_ID is the only column in this class marked IsPrimary.
        /// </summary>
        [FieldData("USER_ID", "INTEGER", IsPrimary = true)]
        public int USERID { get; set; }
        [FieldData("UUID", "TEXT")]
        public string UUID { get; set; }
        [FieldData("INVITE_CODE", "TEXT")]
        public string INVITECODE { get; set; }
        [FieldData("USER_TYPE", "INTEGER")]
        public int USERTYPE { get; set; }
        [FieldData("IS_TUTORIAL_DONE", "INTEGER")]
        public int ISTUTORIALDONE { get; set; }
        [FieldData("IS_INVITED", "INTEGER")]
        public int ISINVITED { get; set; }
        /// <summary>
        /// Neither constructor assigns this property and ToString leaves it out, so JSON produced
        /// by ToString carries no IS_ROOKIE_BONUS_DONE key.
        /// </summary>
        [FieldData("IS_ROOKIE_BONUS_DONE", "INTEGER")]
        public int ISROOKIEBONUSDONE { get; set; }
        [FieldData("USER_NAME", "TEXT")]
        public string USERNAME { get; set; }
        [FieldData("COMMENT", "TEXT")]
        public string COMMENT { get; set; }
        [FieldData("PLATFORM_TYPE", "INTEGER")]
        public int PLATFORMTYPE { get; set; }
        [FieldData("APP_VERSION", "TEXT")]
        public string APPVERSION { get; set; }
        [FieldData("LV", "INTEGER")]
        public int LV { get; set; }
        [FieldData("AVATAR_IMG", "TEXT")]
        public string AVATARIMG { get; set; }
        [FieldData("CARD_MAX", "INTEGER")]
        public int CARDMAX { get; set; }
        [FieldData("COSTUME_MAX", "INTEGER")]
        public int COSTUMEMAX { get; set; }
        [FieldData("EXP", "INTEGER")]
        public int EXP { get; set; }
        [FieldData("YELL_POINT", "INTEGER")]
        public int YELLPOINT { get; set; }
        [FieldData("GOLD", "INTEGER")]
        public int GOLD { get; set; }
        [FieldData("PURCHASE_STONE", "INTEGER")]
        public int PURCHASESTONE { get; set; }
        [FieldData("FREE_STONE", "INTEGER")]
        public int FREESTONE { get; set; }
        [FieldData("STM", "INTEGER")]
        public int STM { get; set; }
        /// <summary>
        /// Kept as an INTEGER column, while U_TRANSFER keeps its date as TEXT.
        /// </summary>
        [FieldData("STM_HEAL_DATE", "INTEGER")]
        public int STMHEALDATE { get; set; }
        [FieldData("MAIN_DECK_ID", "INTEGER")]
        public int MAINDECKID { get; set; }
        [FieldData("APPLIED_FRIEND_COUNT", "INTEGER")]
        public int APPLIEDFRIENDCOUNT { get; set; }
        [FieldData("PRESENT_COUNT", "INTEGER")]
        public int PRESENTCOUNT { get; set; }
        [FieldData("MISSION_REWARD_COUNT", "INTEGER")]
        public int MISSIONREWARDCOUNT { get; set; }
        [FieldData("STM_MAX", "INTEGER")]
        public int STMMAX { get; set; }
        [FieldData("FRIEND_MAX", "INTEGER")]
        public int FRIENDMAX { get; set; }
        [FieldData("CARD_COST_MAX", "INTEGER")]
        public int CARDCOSTMAX { get; set; }
        [FieldData("AVATAR_COST_MAX", "INTEGER")]
        public int AVATARCOSTMAX { get; set; }
        [FieldData("BEGIN_EXP", "INTEGER")]
        public int BEGINEXP { get; set; }
        [FieldData("END_EXP", "INTEGER")]
        public int ENDEXP { get; set; }
        [FieldData("YELL_POINT_CNT", "INTEGER")]
        public int YELLPOINTCNT { get; set; }

        /// <summary>
        /// Builds the JSON text by hand. Each of the 32 entries is a quoted column name, a colon
        /// and the value as ToJson renders it. string.Join puts 31 commas between the entries, and
        /// then braces are added around them. Keys appear in exactly the order they are listed
        /// here.
        /// </summary>
        public override string ToString()
        {
            // C# array initializers allow the trailing comma after the last entry, and it adds no
            // empty element, so no stray comma reaches the output.
            string[] datas = new string[]{
                "\"USER_ID\":"  + USERID .ToJson(),
                "\"UUID\":"  + UUID .ToJson(),
                "\"INVITE_CODE\":"  + INVITECODE .ToJson(),
                "\"USER_TYPE\":"  + USERTYPE .ToJson(),
                "\"IS_TUTORIAL_DONE\":"  + ISTUTORIALDONE .ToJson(),
                "\"IS_INVITED\":"  + ISINVITED .ToJson(),
                "\"USER_NAME\":"  + USERNAME .ToJson(),
                "\"COMMENT\":"  + COMMENT .ToJson(),
                "\"PLATFORM_TYPE\":"  + PLATFORMTYPE .ToJson(),
                "\"APP_VERSION\":"  + APPVERSION .ToJson(),
                "\"LV\":"  + LV .ToJson(),
                "\"AVATAR_IMG\":"  + AVATARIMG .ToJson(),
                "\"CARD_MAX\":"  + CARDMAX .ToJson(),
                "\"COSTUME_MAX\":"  + COSTUMEMAX .ToJson(),
                "\"EXP\":"  + EXP .ToJson(),
                "\"YELL_POINT\":"  + YELLPOINT .ToJson(),
                "\"GOLD\":"  + GOLD .ToJson(),
                "\"PURCHASE_STONE\":"  + PURCHASESTONE .ToJson(),
                "\"FREE_STONE\":"  + FREESTONE .ToJson(),
                "\"STM\":"  + STM .ToJson(),
                "\"STM_HEAL_DATE\":"  + STMHEALDATE .ToJson(),
                "\"MAIN_DECK_ID\":"  + MAINDECKID .ToJson(),
                "\"APPLIED_FRIEND_COUNT\":"  + APPLIEDFRIENDCOUNT .ToJson(),
                "\"PRESENT_COUNT\":"  + PRESENTCOUNT .ToJson(),
                "\"MISSION_REWARD_COUNT\":"  + MISSIONREWARDCOUNT .ToJson(),
                "\"STM_MAX\":"  + STMMAX .ToJson(),
                "\"FRIEND_MAX\":"  + FRIENDMAX .ToJson(),
                "\"CARD_COST_MAX\":"  + CARDCOSTMAX .ToJson(),
                "\"AVATAR_COST_MAX\":"  + AVATARCOSTMAX .ToJson(),
                "\"BEGIN_EXP\":"  + BEGINEXP .ToJson(),
                "\"END_EXP\":"  + ENDEXP .ToJson(),
                "\"YELL_POINT_CNT\":"  + YELLPOINTCNT .ToJson(),
            };
            // Traced with two entries, "\"A\":1" and "\"B\":2", this line would give
            // {"A":1,"B":2}. The same wrapping applies to all 32 entries.
            return "{" + string.Join(",", datas) + "}";
        }
        /// <summary>
        /// JsonMapper.ToObject parses the text into a LitJson JsonData tree and throws on malformed
        /// JSON. Create then builds the U_STATUS from that tree, with null passed as its argument.
        /// </summary>
        public static U_STATUS Parse(string json) { return JsonMapper.ToObject(json).Create<U_STATUS>(null); }
        /// <summary>
        /// Follows the same path as Parse, but asks Create for a List of rows, so the JSON is
        /// expected to describe a list.
        /// </summary>
        public static List<U_STATUS> ParseList(string json) { return JsonMapper.ToObject(json).Create<List<U_STATUS>>(null); }
    }
}
