/*
 * Defines seven row types, each a flat set of public properties tagged with a Table name and, per
 * property, a FieldData column name, type text and, on some, a primary flag. Each type can write
 * itself as a JSON object string and be rebuilt from one. Writing goes through ToString, which
 * assembles the object by hand from JsonExtensions.ToJson pieces keyed by the tagged column names.
 * Reading goes through Parse or ParseList, which pass the text to LitJson's JsonMapper.ToObject
 * and hand the resulting tree to JsonExtensions.Create. The parameterless constructors set every
 * int property to -1, leaving strings null and doubles 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace BrireFen.WebApi
{
    /// <summary>
    /// Row type for L_BOOK, keyed on CARD_ID alone, so there is one row per card id. It holds base
    /// stats (the *_INIT columns), cost, rarity and display text. L_CARD, keyed on its own ID, adds
    /// level and experience columns.
    /// </summary>
    [Table("L_BOOK")]
    public class L_BOOK
    {

        /// <summary>
        /// Gives each int column -1 instead of the language default 0, so a value that was never
        /// set reads -1. String columns stay null.
        /// </summary>
        public L_BOOK()
        {

            this.CARDID = -1;

            this.BOOKID = -1;

            this.TYPE = -1;

            this.OWNTYPE = -1;

            this.HPINIT = -1;

            this.ATTINIT = -1;

            this.DEFINIT = -1;

            this.COST = -1;

            this.RARE = -1;

            this.ISNEW = -1;


        }


        /// <summary>
        /// Positional constructor that assigns the arguments in column order. Most parameters are
        /// int, so swapping two neighbours such as hPINIT and aTTINIT still compiles. Callers must
        /// follow this order exactly.
        /// </summary>
        public L_BOOK(int cARDID, String cARDNAME, int bOOKID, int tYPE, int oWNTYPE, int hPINIT, int aTTINIT, int dEFINIT, int cOST, int rARE, int iSNEW, String sKILLNAME, String sKILLEXPLAIN, String iLLUSTRATOR, String aSSETNAME, String aSSETPATH)
        {

            this.CARDID = cARDID;

            this.CARDNAME = cARDNAME;

            this.BOOKID = bOOKID;

            this.TYPE = tYPE;

            this.OWNTYPE = oWNTYPE;

            this.HPINIT = hPINIT;

            this.ATTINIT = aTTINIT;

            this.DEFINIT = dEFINIT;

            this.COST = cOST;

            this.RARE = rARE;

            this.ISNEW = iSNEW;

            this.SKILLNAME = sKILLNAME;

            this.SKILLEXPLAIN = sKILLEXPLAIN;

            this.ILLUSTRATOR = iLLUSTRATOR;

            this.ASSETNAME = aSSETNAME;

            this.ASSETPATH = aSSETPATH;


        }

        /// <summary>
        /// The primary flag sits here, so CARD_ID identifies the row. The tag spells the name
        /// CARD_ID while the property is CARDID, and ToString uses the tag spelling for its JSON
        /// keys.
        /// </summary>
        [FieldData("CARD_ID", "INTEGER", IsPrimary = true)]
        public int CARDID { get; set; }


        [FieldData("CARD_NAME", "TEXT")]
        public String CARDNAME { get; set; }


        [FieldData("BOOK_ID", "INTEGER")]
        public int BOOKID { get; set; }


        [FieldData("TYPE", "INTEGER")]
        public int TYPE { get; set; }


        [FieldData("OWN_TYPE", "INTEGER")]
        public int OWNTYPE { get; set; }


        [FieldData("HP_INIT", "INTEGER")]
        public int HPINIT { get; set; }


        [FieldData("ATT_INIT", "INTEGER")]
        public int ATTINIT { get; set; }


        [FieldData("DEF_INIT", "INTEGER")]
        public int DEFINIT { get; set; }


        [FieldData("COST", "INTEGER")]
        public int COST { get; set; }


        [FieldData("RARE", "INTEGER")]
        public int RARE { get; set; }


        [FieldData("IS_NEW", "INTEGER")]
        public int ISNEW { get; set; }


        [FieldData("SKILL_NAME", "TEXT")]
        public String SKILLNAME { get; set; }


        [FieldData("SKILL_EXPLAIN", "TEXT")]
        public String SKILLEXPLAIN { get; set; }


        [FieldData("ILLUSTRATOR", "TEXT")]
        public String ILLUSTRATOR { get; set; }


        [FieldData("ASSET_NAME", "TEXT")]
        public String ASSETNAME { get; set; }


        [FieldData("ASSET_PATH", "TEXT")]
        public String ASSETPATH { get; set; }



        /// <summary>
        /// Builds the JSON by hand rather than through JsonMapper. Each array element is a quoted
        /// key, a colon and whatever JsonExtensions.ToJson returns for that value, in declaration
        /// order. A newly added property must also be added here, or it is left out of the output.
        /// </summary>
        public override string ToString()
        {

            string[] json =
            {
                "\"CARD_ID\":" + JsonExtensions.ToJson(this.CARDID)

                ,"\"CARD_NAME\":" + JsonExtensions.ToJson(this.CARDNAME)

                ,"\"BOOK_ID\":" + JsonExtensions.ToJson(this.BOOKID)

                ,"\"TYPE\":" + JsonExtensions.ToJson(this.TYPE)

                ,"\"OWN_TYPE\":" + JsonExtensions.ToJson(this.OWNTYPE)

                ,"\"HP_INIT\":" + JsonExtensions.ToJson(this.HPINIT)

                ,"\"ATT_INIT\":" + JsonExtensions.ToJson(this.ATTINIT)

                ,"\"DEF_INIT\":" + JsonExtensions.ToJson(this.DEFINIT)

                ,"\"COST\":" + JsonExtensions.ToJson(this.COST)

                ,"\"RARE\":" + JsonExtensions.ToJson(this.RARE)

                ,"\"IS_NEW\":" + JsonExtensions.ToJson(this.ISNEW)

                ,"\"SKILL_NAME\":" + JsonExtensions.ToJson(this.SKILLNAME)

                ,"\"SKILL_EXPLAIN\":" + JsonExtensions.ToJson(this.SKILLEXPLAIN)

                ,"\"ILLUSTRATOR\":" + JsonExtensions.ToJson(this.ILLUSTRATOR)

                ,"\"ASSET_NAME\":" + JsonExtensions.ToJson(this.ASSETNAME)

                ,"\"ASSET_PATH\":" + JsonExtensions.ToJson(this.ASSETPATH)

            };

            // Joining with commas puts separators only between pairs: 16 pairs give 15 commas and
            // no trailing comma before the closing brace. Every key is written, even when its
            // value is null or -1.
            return "{" + string.Join(",", json) + "}";
        }

        /// <summary>
        /// Works in two steps: LitJson's JsonMapper.ToObject parses the text into a JsonData tree,
        /// then JsonExtensions.Create builds the L_BOOK from that tree.
        /// </summary>
        public static L_BOOK Parse(String json)
        {

            // The cast null carries no data. Its static type only decides which Create overload
            // the compiler binds to.
            return JsonExtensions.Create(JsonMapper.ToObject(json), (L_BOOK)null);

        }


        public static List<L_BOOK> ParseList(String json)
        {

            // Differs from Parse only in the cast: List<L_BOOK> binds the list-returning Create
            // overload.
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<L_BOOK>)null);

        }

    }
}
namespace BrireFen.WebApi
{
    /// <summary>
    /// Row type for L_CARD, keyed on ID rather than CARD_ID, so the tags let several rows share one
    /// CARD_ID. Besides the base *_INIT stats, it holds current HP, ATT and DEF, level bounds,
    /// experience, mix results and sell price.
    /// </summary>
    [Table("L_CARD")]
    public class L_CARD
    {

        /// <summary>
        /// Sets every int column to -1, including the primary ID. The string columns stay null.
        /// </summary>
        public L_CARD()
        {

            this.ID = -1;

            this.CARDID = -1;

            this.BOOKID = -1;

            this.TYPE = -1;

            this.CARDCATEGORY = -1;

            this.LV = -1;

            this.LVMAX = -1;

            this.SKILLID = -1;

            this.SKILLLV = -1;

            this.LIMITBREAKCOUNT = -1;

            this.EXP = -1;

            this.MIXGETEXP = -1;

            this.MIXGETGOLD = -1;

            this.LVBEGINEXP = -1;

            this.LVENDEXP = -1;

            this.HPINIT = -1;

            this.ATTINIT = -1;

            this.DEFINIT = -1;

            this.HP = -1;

            this.ATT = -1;

            this.DEF = -1;

            this.COST = -1;

            this.RARE = -1;

            this.SELLPRICE = -1;

            this.FAVORITE = -1;

            this.ISNEW = -1;


        }


        /// <summary>
        /// Takes all 32 columns in declaration order. Many neighbouring parameters are int, for
        /// example lVBEGINEXP and lVENDEXP or hP, aTT and dEF, so a transposed argument compiles
        /// silently. Match the order exactly.
        /// </summary>
        public L_CARD(int iD, int cARDID, String cARDNAME, int bOOKID, int tYPE, int cARDCATEGORY, int lV, int lVMAX, int sKILLID, int sKILLLV, int lIMITBREAKCOUNT, int eXP, int mIXGETEXP, int mIXGETGOLD, int lVBEGINEXP, int lVENDEXP, int hPINIT, int aTTINIT, int dEFINIT, int hP, int aTT, int dEF, int cOST, int rARE, int sELLPRICE, int fAVORITE, int iSNEW, String sKILLNAME, String sKILLEXPLAIN, String iLLUSTRATOR, String aSSETNAME, String aSSETPATH)
        {

            this.ID = iD;

            this.CARDID = cARDID;

            this.CARDNAME = cARDNAME;

            this.BOOKID = bOOKID;

            this.TYPE = tYPE;

            this.CARDCATEGORY = cARDCATEGORY;

            this.LV = lV;

            this.LVMAX = lVMAX;

            this.SKILLID = sKILLID;

            this.SKILLLV = sKILLLV;

            this.LIMITBREAKCOUNT = lIMITBREAKCOUNT;

            this.EXP = eXP;

            this.MIXGETEXP = mIXGETEXP;

            this.MIXGETGOLD = mIXGETGOLD;

            this.LVBEGINEXP = lVBEGINEXP;

            this.LVENDEXP = lVENDEXP;

            this.HPINIT = hPINIT;

            this.ATTINIT = aTTINIT;

            this.DEFINIT = dEFINIT;

            this.HP = hP;

            this.ATT = aTT;

            this.DEF = dEF;

            this.COST = cOST;

            this.RARE = rARE;

            this.SELLPRICE = sELLPRICE;

            this.FAVORITE = fAVORITE;

            this.ISNEW = iSNEW;

            this.SKILLNAME = sKILLNAME;

            this.SKILLEXPLAIN = sKILLEXPLAIN;

            this.ILLUSTRATOR = iLLUSTRATOR;

            this.ASSETNAME = aSSETNAME;

            this.ASSETPATH = aSSETPATH;


        }

        /// <summary>
        /// Here ID, not CARD_ID, carries the primary flag, unlike in L_BOOK.
        /// </summary>
        [FieldData("ID", "INTEGER", IsPrimary = true)]
        public int ID { get; set; }


        [FieldData("CARD_ID", "INTEGER")]
        public int CARDID { get; set; }


        [FieldData("CARD_NAME", "TEXT")]
        public String CARDNAME { get; set; }


        [FieldData("BOOK_ID", "INTEGER")]
        public int BOOKID { get; set; }


        [FieldData("TYPE", "INTEGER")]
        public int TYPE { get; set; }


        [FieldData("CARD_CATEGORY", "INTEGER")]
        public int CARDCATEGORY { get; set; }


        [FieldData("LV", "INTEGER")]
        public int LV { get; set; }


        [FieldData("LV_MAX", "INTEGER")]
        public int LVMAX { get; set; }


        [FieldData("SKILL_ID", "INTEGER")]
        public int SKILLID { get; set; }


        [FieldData("SKILL_LV", "INTEGER")]
        public int SKILLLV { get; set; }


        [FieldData("LIMIT_BREAK_COUNT", "INTEGER")]
        public int LIMITBREAKCOUNT { get; set; }


        [FieldData("EXP", "INTEGER")]
        public int EXP { get; set; }


        [FieldData("MIX_GET_EXP", "INTEGER")]
        public int MIXGETEXP { get; set; }


        [FieldData("MIX_GET_GOLD", "INTEGER")]
        public int MIXGETGOLD { get; set; }


        /// <summary>
        /// Paired with LV_END_EXP below. Both are stored exactly as given, with no relation checked
        /// between them or against EXP.
        /// </summary>
        [FieldData("LV_BEGIN_EXP", "INTEGER")]
        public int LVBEGINEXP { get; set; }


        [FieldData("LV_END_EXP", "INTEGER")]
        public int LVENDEXP { get; set; }


        [FieldData("HP_INIT", "INTEGER")]
        public int HPINIT { get; set; }


        [FieldData("ATT_INIT", "INTEGER")]
        public int ATTINIT { get; set; }


        [FieldData("DEF_INIT", "INTEGER")]
        public int DEFINIT { get; set; }


        [FieldData("HP", "INTEGER")]
        public int HP { get; set; }


        [FieldData("ATT", "INTEGER")]
        public int ATT { get; set; }


        [FieldData("DEF", "INTEGER")]
        public int DEF { get; set; }


        [FieldData("COST", "INTEGER")]
        public int COST { get; set; }


        [FieldData("RARE", "INTEGER")]
        public int RARE { get; set; }


        [FieldData("SELL_PRICE", "INTEGER")]
        public int SELLPRICE { get; set; }


        [FieldData("FAVORITE", "INTEGER")]
        public int FAVORITE { get; set; }


        [FieldData("IS_NEW", "INTEGER")]
        public int ISNEW { get; set; }


        [FieldData("SKILL_NAME", "TEXT")]
        public String SKILLNAME { get; set; }


        [FieldData("SKILL_EXPLAIN", "TEXT")]
        public String SKILLEXPLAIN { get; set; }


        [FieldData("ILLUSTRATOR", "TEXT")]
        public String ILLUSTRATOR { get; set; }


        [FieldData("ASSET_NAME", "TEXT")]
        public String ASSETNAME { get; set; }


        [FieldData("ASSET_PATH", "TEXT")]
        public String ASSETPATH { get; set; }



        /// <summary>
        /// Uses the same hand-built layout as L_BOOK.ToString, with the ID pair first and every
        /// column after it in declaration order.
        /// </summary>
        public override string ToString()
        {

            string[] json =
            {
                "\"ID\":" + JsonExtensions.ToJson(this.ID)

                ,"\"CARD_ID\":" + JsonExtensions.ToJson(this.CARDID)

                ,"\"CARD_NAME\":" + JsonExtensions.ToJson(this.CARDNAME)

                ,"\"BOOK_ID\":" + JsonExtensions.ToJson(this.BOOKID)

                ,"\"TYPE\":" + JsonExtensions.ToJson(this.TYPE)

                ,"\"CARD_CATEGORY\":" + JsonExtensions.ToJson(this.CARDCATEGORY)

                ,"\"LV\":" + JsonExtensions.ToJson(this.LV)

                ,"\"LV_MAX\":" + JsonExtensions.ToJson(this.LVMAX)

                ,"\"SKILL_ID\":" + JsonExtensions.ToJson(this.SKILLID)

                ,"\"SKILL_LV\":" + JsonExtensions.ToJson(this.SKILLLV)

                ,"\"LIMIT_BREAK_COUNT\":" + JsonExtensions.ToJson(this.LIMITBREAKCOUNT)

                ,"\"EXP\":" + JsonExtensions.ToJson(this.EXP)

                ,"\"MIX_GET_EXP\":" + JsonExtensions.ToJson(this.MIXGETEXP)

                ,"\"MIX_GET_GOLD\":" + JsonExtensions.ToJson(this.MIXGETGOLD)

                ,"\"LV_BEGIN_EXP\":" + JsonExtensions.ToJson(this.LVBEGINEXP)

                ,"\"LV_END_EXP\":" + JsonExtensions.ToJson(this.LVENDEXP)

                ,"\"HP_INIT\":" + JsonExtensions.ToJson(this.HPINIT)

                ,"\"ATT_INIT\":" + JsonExtensions.ToJson(this.ATTINIT)

                ,"\"DEF_INIT\":" + JsonExtensions.ToJson(this.DEFINIT)

                ,"\"HP\":" + JsonExtensions.ToJson(this.HP)

                ,"\"ATT\":" + JsonExtensions.ToJson(this.ATT)

                ,"\"DEF\":" + JsonExtensions.ToJson(this.DEF)

                ,"\"COST\":" + JsonExtensions.ToJson(this.COST)

                ,"\"RARE\":" + JsonExtensions.ToJson(this.RARE)

                ,"\"SELL_PRICE\":" + JsonExtensions.ToJson(this.SELLPRICE)

                ,"\"FAVORITE\":" + JsonExtensions.ToJson(this.FAVORITE)

                ,"\"IS_NEW\":" + JsonExtensions.ToJson(this.ISNEW)

                ,"\"SKILL_NAME\":" + JsonExtensions.ToJson(this.SKILLNAME)

                ,"\"SKILL_EXPLAIN\":" + JsonExtensions.ToJson(this.SKILLEXPLAIN)

                ,"\"ILLUSTRATOR\":" + JsonExtensions.ToJson(this.ILLUSTRATOR)

                ,"\"ASSET_NAME\":" + JsonExtensions.ToJson(this.ASSETNAME)

                ,"\"ASSET_PATH\":" + JsonExtensions.ToJson(this.ASSETPATH)

            };

            // The 32 pairs joined give 31 commas inside the braces.
            return "{" + string.Join(",", json) + "}";
        }

        public static L_CARD Parse(String json)
        {

            // JsonMapper.ToObject builds the tree, and the cast null only selects the L_CARD
            // overload of JsonExtensions.Create.
            return JsonExtensions.Create(JsonMapper.ToObject(json), (L_CARD)null);

        }


        public static List<L_CARD> ParseList(String json)
        {

            // Identical to Parse except that the List<L_CARD> cast selects the list-returning
            // overload.
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<L_CARD>)null);

        }

    }
}
namespace BrireFen.WebApi
{
    /// <summary>
    /// Row type for L_CONFIG, one row per USER_ID. It holds two volume values whose columns are
    /// tagged REAL.
    /// </summary>
    [Table("L_CONFIG")]
    public class L_CONFIG
    {

        /// <summary>
        /// Only USERID is set to -1. The two double volumes keep the language default 0.0, so a
        /// fresh object reads 0.0 there rather than a -1 marker.
        /// </summary>
        public L_CONFIG()
        {

            this.USERID = -1;


        }


        /// <summary>
        /// The parameters are System.Double, the same type as the double properties, so no
        /// conversion happens on assignment.
        /// </summary>
        public L_CONFIG(int uSERID, Double bGMVOLUMED, Double sEVOLUME)
        {

            this.USERID = uSERID;

            this.BGMVOLUMED = bGMVOLUMED;

            this.SEVOLUME = sEVOLUME;


        }

        [FieldData("USER_ID", "INTEGER", IsPrimary = true)]
        public int USERID { get; set; }


        /// <summary>
        /// The tagged name BGM_VOLUMED is spelled differently from SE_VOLUME. ToString emits the
        /// key exactly as tagged, so any reader of that JSON must use BGM_VOLUMED.
        /// </summary>
        [FieldData("BGM_VOLUMED", "REAL")]
        public double BGMVOLUMED { get; set; }


        [FieldData("SE_VOLUME", "REAL")]
        public double SEVOLUME { get; set; }



        public override string ToString()
        {

            // Yields three pairs, USER_ID, BGM_VOLUMED and SE_VOLUME in that order. The text form
            // of the doubles is whatever JsonExtensions.ToJson produces for a double.
            string[] json =
            {
                "\"USER_ID\":" + JsonExtensions.ToJson(this.USERID)

                ,"\"BGM_VOLUMED\":" + JsonExtensions.ToJson(this.BGMVOLUMED)

                ,"\"SE_VOLUME\":" + JsonExtensions.ToJson(this.SEVOLUME)

            };

            return "{" + string.Join(",", json) + "}";
        }

        public static L_CONFIG Parse(String json)
        {

            // Parses with JsonMapper.ToObject, then lets the L_CONFIG-typed null pick the matching
            // Create overload.
            return JsonExtensions.Create(JsonMapper.ToObject(json), (L_CONFIG)null);

        }


        public static List<L_CONFIG> ParseList(String json)
        {

            // Binds the List<L_CONFIG> overload of Create; otherwise the same as Parse.
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<L_CONFIG>)null);

        }

    }
}
namespace BrireFen.WebApi
{
    /// <summary>
    /// Row type for L_FRIEND, keyed on USER_ID. It mixes profile text, a leader card's level and
    /// stats, five asset name/path pairs, and two dates kept as TEXT strings.
    /// </summary>
    [Table("L_FRIEND")]
    public class L_FRIEND
    {

        /// <summary>
        /// Sets all fifteen int columns to -1, ENABLE among them. The sixteen string columns remain
        /// null.
        /// </summary>
        public L_FRIEND()
        {

            this.USERID = -1;

            this.TYPE = -1;

            this.STATEID = -1;

            this.LV = -1;

            this.LEADERCARDID = -1;

            this.CARDLV = -1;

            this.CARDEXP = -1;

            this.LIMITBREAKCOUNT = -1;

            this.HP = -1;

            this.ATT = -1;

            this.DEF = -1;

            this.SKILLLV = -1;

            this.FAVORITE = -1;

            this.ISNEW = -1;

            this.ENABLE = -1;


        }


        /// <summary>
        /// Takes 31 arguments in declaration order. The ten asset arguments near the end are all
        /// strings in a row, so passing a NAME where its PATH belongs compiles without error.
        /// </summary>
        public L_FRIEND(int uSERID, int tYPE, int sTATEID, String fRIENDNAME, String cOMMENT, int lV, int lEADERCARDID, int cARDLV, int cARDEXP, int lIMITBREAKCOUNT, int hP, int aTT, int dEF, int sKILLLV, String sKILLNAME, String sKILLEXPLAIN, String lASTCHEERDATE, String lASTACCESSDATE, String aVATARASSETNAME, String aVATARASSETPATH, String hAIRASSETNAME, String hAIRASSETPATH, String cLOTHEASSETNAME, String cLOTHEASSETPATH, String lEFTASSETNAME, String lEFTASSETPATH, String rIGHTASSETNAME, String rIGHTASSETPATH, int fAVORITE, int iSNEW, int eNABLE)
        {

            this.USERID = uSERID;

            this.TYPE = tYPE;

            this.STATEID = sTATEID;

            this.FRIENDNAME = fRIENDNAME;

            this.COMMENT = cOMMENT;

            this.LV = lV;

            this.LEADERCARDID = lEADERCARDID;

            this.CARDLV = cARDLV;

            this.CARDEXP = cARDEXP;

            this.LIMITBREAKCOUNT = lIMITBREAKCOUNT;

            this.HP = hP;

            this.ATT = aTT;

            this.DEF = dEF;

            this.SKILLLV = sKILLLV;

            this.SKILLNAME = sKILLNAME;

            this.SKILLEXPLAIN = sKILLEXPLAIN;

            this.LASTCHEERDATE = lASTCHEERDATE;

            this.LASTACCESSDATE = lASTACCESSDATE;

            this.AVATARASSETNAME = aVATARASSETNAME;

            this.AVATARASSETPATH = aVATARASSETPATH;

            this.HAIRASSETNAME = hAIRASSETNAME;

            this.HAIRASSETPATH = hAIRASSETPATH;

            this.CLOTHEASSETNAME = cLOTHEASSETNAME;

            this.CLOTHEASSETPATH = cLOTHEASSETPATH;

            this.LEFTASSETNAME = lEFTASSETNAME;

            this.LEFTASSETPATH = lEFTASSETPATH;

            this.RIGHTASSETNAME = rIGHTASSETNAME;

            this.RIGHTASSETPATH = rIGHTASSETPATH;

            this.FAVORITE = fAVORITE;

            this.ISNEW = iSNEW;

            this.ENABLE = eNABLE;


        }

        [FieldData("USER_ID", "INTEGER", IsPrimary = true)]
        public int USERID { get; set; }


        [FieldData("TYPE", "INTEGER")]
        public int TYPE { get; set; }


        [FieldData("STATE_ID", "INTEGER")]
        public int STATEID { get; set; }


        [FieldData("FRIEND_NAME", "TEXT")]
        public String FRIENDNAME { get; set; }


        [FieldData("COMMENT", "TEXT")]
        public String COMMENT { get; set; }


        [FieldData("LV", "INTEGER")]
        public int LV { get; set; }


        [FieldData("LEADER_CARD_ID", "INTEGER")]
        public int LEADERCARDID { get; set; }


        [FieldData("CARD_LV", "INTEGER")]
        public int CARDLV { get; set; }


        [FieldData("CARD_EXP", "INTEGER")]
        public int CARDEXP { get; set; }


        [FieldData("LIMIT_BREAK_COUNT", "INTEGER")]
        public int LIMITBREAKCOUNT { get; set; }


        [FieldData("HP", "INTEGER")]
        public int HP { get; set; }


        [FieldData("ATT", "INTEGER")]
        public int ATT { get; set; }


        [FieldData("DEF", "INTEGER")]
        public int DEF { get; set; }


        [FieldData("SKILL_LV", "INTEGER")]
        public int SKILLLV { get; set; }


        [FieldData("SKILL_NAME", "TEXT")]
        public String SKILLNAME { get; set; }


        [FieldData("SKILL_EXPLAIN", "TEXT")]
        public String SKILLEXPLAIN { get; set; }


        /// <summary>
        /// Dates are plain strings here. Nothing in these types parses or checks their format, so
        /// whatever string arrives is kept as is.
        /// </summary>
        [FieldData("LAST_CHEER_DATE", "TEXT")]
        public String LASTCHEERDATE { get; set; }


        [FieldData("LAST_ACCESS_DATE", "TEXT")]
        public String LASTACCESSDATE { get; set; }


        [FieldData("AVATAR_ASSET_NAME", "TEXT")]
        public String AVATARASSETNAME { get; set; }


        [FieldData("AVATAR_ASSET_PATH", "TEXT")]
        public String AVATARASSETPATH { get; set; }


        [FieldData("HAIR_ASSET_NAME", "TEXT")]
        public String HAIRASSETNAME { get; set; }


        [FieldData("HAIR_ASSET_PATH", "TEXT")]
        public String HAIRASSETPATH { get; set; }


        [FieldData("CLOTHE_ASSET_NAME", "TEXT")]
        public String CLOTHEASSETNAME { get; set; }


        [FieldData("CLOTHE_ASSET_PATH", "TEXT")]
        public String CLOTHEASSETPATH { get; set; }


        [FieldData("LEFT_ASSET_NAME", "TEXT")]
        public String LEFTASSETNAME { get; set; }


        [FieldData("LEFT_ASSET_PATH", "TEXT")]
        public String LEFTASSETPATH { get; set; }


        [FieldData("RIGHT_ASSET_NAME", "TEXT")]
        public String RIGHTASSETNAME { get; set; }


        [FieldData("RIGHT_ASSET_PATH", "TEXT")]
        public String RIGHTASSETPATH { get; set; }


        [FieldData("FAVORITE", "INTEGER")]
        public int FAVORITE { get; set; }


        [FieldData("IS_NEW", "INTEGER")]
        public int ISNEW { get; set; }


        [FieldData("ENABLE", "INTEGER")]
        public int ENABLE { get; set; }



        public override string ToString()
        {

            // Writes 31 pairs in property order. The asset keys appear as NAME then PATH for
            // AVATAR, HAIR, CLOTHE, LEFT and RIGHT in turn.
            string[] json =
            {
                "\"USER_ID\":" + JsonExtensions.ToJson(this.USERID)

                ,"\"TYPE\":" + JsonExtensions.ToJson(this.TYPE)

                ,"\"STATE_ID\":" + JsonExtensions.ToJson(this.STATEID)

                ,"\"FRIEND_NAME\":" + JsonExtensions.ToJson(this.FRIENDNAME)

                ,"\"COMMENT\":" + JsonExtensions.ToJson(this.COMMENT)

                ,"\"LV\":" + JsonExtensions.ToJson(this.LV)

                ,"\"LEADER_CARD_ID\":" + JsonExtensions.ToJson(this.LEADERCARDID)

                ,"\"CARD_LV\":" + JsonExtensions.ToJson(this.CARDLV)

                ,"\"CARD_EXP\":" + JsonExtensions.ToJson(this.CARDEXP)

                ,"\"LIMIT_BREAK_COUNT\":" + JsonExtensions.ToJson(this.LIMITBREAKCOUNT)

                ,"\"HP\":" + JsonExtensions.ToJson(this.HP)

                ,"\"ATT\":" + JsonExtensions.ToJson(this.ATT)

                ,"\"DEF\":" + JsonExtensions.ToJson(this.DEF)

                ,"\"SKILL_LV\":" + JsonExtensions.ToJson(this.SKILLLV)

                ,"\"SKILL_NAME\":" + JsonExtensions.ToJson(this.SKILLNAME)

                ,"\"SKILL_EXPLAIN\":" + JsonExtensions.ToJson(this.SKILLEXPLAIN)

                ,"\"LAST_CHEER_DATE\":" + JsonExtensions.ToJson(this.LASTCHEERDATE)

                ,"\"LAST_ACCESS_DATE\":" + JsonExtensions.ToJson(this.LASTACCESSDATE)

                ,"\"AVATAR_ASSET_NAME\":" + JsonExtensions.ToJson(this.AVATARASSETNAME)

                ,"\"AVATAR_ASSET_PATH\":" + JsonExtensions.ToJson(this.AVATARASSETPATH)

                ,"\"HAIR_ASSET_NAME\":" + JsonExtensions.ToJson(this.HAIRASSETNAME)

                ,"\"HAIR_ASSET_PATH\":" + JsonExtensions.ToJson(this.HAIRASSETPATH)

                ,"\"CLOTHE_ASSET_NAME\":" + JsonExtensions.ToJson(this.CLOTHEASSETNAME)

                ,"\"CLOTHE_ASSET_PATH\":" + JsonExtensions.ToJson(this.CLOTHEASSETPATH)

                ,"\"LEFT_ASSET_NAME\":" + JsonExtensions.ToJson(this.LEFTASSETNAME)

                ,"\"LEFT_ASSET_PATH\":" + JsonExtensions.ToJson(this.LEFTASSETPATH)

                ,"\"RIGHT_ASSET_NAME\":" + JsonExtensions.ToJson(this.RIGHTASSETNAME)

                ,"\"RIGHT_ASSET_PATH\":" + JsonExtensions.ToJson(this.RIGHTASSETPATH)

                ,"\"FAVORITE\":" + JsonExtensions.ToJson(this.FAVORITE)

                ,"\"IS_NEW\":" + JsonExtensions.ToJson(this.ISNEW)

                ,"\"ENABLE\":" + JsonExtensions.ToJson(this.ENABLE)

            };

            // Wraps the 31 joined pairs in braces, giving 30 commas between them.
            return "{" + string.Join(",", json) + "}";
        }

        public static L_FRIEND Parse(String json)
        {

            // Parses with JsonMapper.ToObject; the L_FRIEND-typed null picks the single-object
            // Create.
            return JsonExtensions.Create(JsonMapper.ToObject(json), (L_FRIEND)null);

        }


        public static List<L_FRIEND> ParseList(String json)
        {

            // Same path as Parse, with the List<L_FRIEND> cast choosing the list overload.
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<L_FRIEND>)null);

        }

    }
}
namespace BrireFen.WebApi
{
    /// <summary>
    /// Row type for L_GACHA_RATE. Both GACHA_ID and RARE_ID are tagged primary, so a row is
    /// identified by the pair of values.
    /// </summary>
    [Table("L_GACHA_RATE")]
    public class L_GACHA_RATE
    {

        /// <summary>
        /// Both key ints start at -1, so an unset key pair reads (-1, -1). RARE_NAME and RATE stay
        /// null.
        /// </summary>
        public L_GACHA_RATE()
        {

            this.GACHAID = -1;

            this.RAREID = -1;


        }


        public L_GACHA_RATE(int gACHAID, int rAREID, String rARENAME, String rATE)
        {

            this.GACHAID = gACHAID;

            this.RAREID = rAREID;

            this.RARENAME = rARENAME;

            this.RATE = rATE;


        }

        [FieldData("GACHA_ID", "INTEGER", IsPrimary = true)]
        public int GACHAID { get; set; }


        [FieldData("RARE_ID", "INTEGER", IsPrimary = true)]
        public int RAREID { get; set; }


        [FieldData("RARE_NAME", "TEXT")]
        public String RARENAME { get; set; }


        /// <summary>
        /// RATE is held as a string with a TEXT tag, not as a number. Any arithmetic on it needs
        /// the caller to parse it first.
        /// </summary>
        [FieldData("RATE", "TEXT")]
        public String RATE { get; set; }



        public override string ToString()
        {

            // Four pairs joined with three commas, in this order: GACHA_ID, RARE_ID, RARE_NAME,
            // RATE.
            string[] json =
            {
                "\"GACHA_ID\":" + JsonExtensions.ToJson(this.GACHAID)

                ,"\"RARE_ID\":" + JsonExtensions.ToJson(this.RAREID)

                ,"\"RARE_NAME\":" + JsonExtensions.ToJson(this.RARENAME)

                ,"\"RATE\":" + JsonExtensions.ToJson(this.RATE)

            };

            return "{" + string.Join(",", json) + "}";
        }

        public static L_GACHA_RATE Parse(String json)
        {

            // Parses with JsonMapper.ToObject; the cast null selects the L_GACHA_RATE overload of
            // JsonExtensions.Create.
            return JsonExtensions.Create(JsonMapper.ToObject(json), (L_GACHA_RATE)null);

        }


        public static List<L_GACHA_RATE> ParseList(String json)
        {

            // The cast to List<L_GACHA_RATE> selects the list-returning Create; otherwise the same
            // as Parse.
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<L_GACHA_RATE>)null);

        }

    }
}
namespace BrireFen.WebApi
{
    /// <summary>
    /// Row type for L_LAST_UPDATE, keyed by the string column LOCAL_TABLE_NAME, with one date
    /// string per key.
    /// </summary>
    [Table("L_LAST_UPDATE")]
    public class L_LAST_UPDATE
    {

        /// <summary>
        /// Empty body: with no int columns there is no -1 to set, so both strings start null, the
        /// primary key included.
        /// </summary>
        public L_LAST_UPDATE()
        {


        }


        public L_LAST_UPDATE(String lOCALTABLENAME, String lASTUPDDATE)
        {

            this.LOCALTABLENAME = lOCALTABLENAME;

            this.LASTUPDDATE = lASTUPDDATE;


        }

        /// <summary>
        /// The only primary column in these types that is a string. An object from the
        /// parameterless constructor has a null key until one is assigned.
        /// </summary>
        [FieldData("LOCAL_TABLE_NAME", "TEXT", IsPrimary = true)]
        public String LOCALTABLENAME { get; set; }


        [FieldData("LAST_UPD_DATE", "TEXT")]
        public String LASTUPDDATE { get; set; }



        public override string ToString()
        {

            // With two pairs the result has the shape {"LOCAL_TABLE_NAME":a,"LAST_UPD_DATE":b},
            // where a and b are the ToJson forms of the two strings.
            string[] json =
            {
                "\"LOCAL_TABLE_NAME\":" + JsonExtensions.ToJson(this.LOCALTABLENAME)

                ,"\"LAST_UPD_DATE\":" + JsonExtensions.ToJson(this.LASTUPDDATE)

            };

            return "{" + string.Join(",", json) + "}";
        }

        public static L_LAST_UPDATE Parse(String json)
        {

            // Parses with JsonMapper.ToObject; the L_LAST_UPDATE-typed null steers overload
            // resolution.
            return JsonExtensions.Create(JsonMapper.ToObject(json), (L_LAST_UPDATE)null);

        }


        public static List<L_LAST_UPDATE> ParseList(String json)
        {

            // Binds the List<L_LAST_UPDATE> overload of Create; otherwise the same as Parse.
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<L_LAST_UPDATE>)null);

        }

    }
}
namespace BrireFen.WebApi
{
    /// <summary>
    /// Row type for L_MISSION, keyed on MISSION_ID. It holds title and description text, a reward
    /// id, two int markers and two date strings.
    /// </summary>
    [Table("L_MISSION")]
    public class L_MISSION
    {

        /// <summary>
        /// Sets each of the five int columns to -1, so IS_RECEIVED and IS_NEW read -1 until
        /// assigned. The four strings stay null.
        /// </summary>
        public L_MISSION()
        {

            this.MISSIONID = -1;

            this.MISSIONTYPEID = -1;

            this.REWARDID = -1;

            this.ISRECEIVED = -1;

            this.ISNEW = -1;


        }


        /// <summary>
        /// Takes arguments in column order. mISSIONTITLE and mISSIONDESCRIPTION, and cLEAREDDATE
        /// and uPDDATE, are adjacent strings, so swapping either pair compiles unnoticed.
        /// </summary>
        public L_MISSION(int mISSIONID, int mISSIONTYPEID, String mISSIONTITLE, String mISSIONDESCRIPTION, int rEWARDID, int iSRECEIVED, int iSNEW, String cLEAREDDATE, String uPDDATE)
        {

            this.MISSIONID = mISSIONID;

            this.MISSIONTYPEID = mISSIONTYPEID;

            this.MISSIONTITLE = mISSIONTITLE;

            this.MISSIONDESCRIPTION = mISSIONDESCRIPTION;

            this.REWARDID = rEWARDID;

            this.ISRECEIVED = iSRECEIVED;

            this.ISNEW = iSNEW;

            this.CLEAREDDATE = cLEAREDDATE;

            this.UPDDATE = uPDDATE;


        }

        [FieldData("MISSION_ID", "INTEGER", IsPrimary = true)]
        public int MISSIONID { get; set; }


        [FieldData("MISSION_TYPE_ID", "INTEGER")]
        public int MISSIONTYPEID { get; set; }


        [FieldData("MISSION_TITLE", "TEXT")]
        public String MISSIONTITLE { get; set; }


        [FieldData("MISSION_DESCRIPTION", "TEXT")]
        public String MISSIONDESCRIPTION { get; set; }


        [FieldData("REWARD_ID", "INTEGER")]
        public int REWARDID { get; set; }


        /// <summary>
        /// Stored as int with an INTEGER tag rather than bool, so its value range is whatever
        /// callers put in, -1 included.
        /// </summary>
        [FieldData("IS_RECEIVED", "INTEGER")]
        public int ISRECEIVED { get; set; }


        [FieldData("IS_NEW", "INTEGER")]
        public int ISNEW { get; set; }


        [FieldData("CLEARED_DATE", "TEXT")]
        public String CLEAREDDATE { get; set; }


        [FieldData("UPD_DATE", "TEXT")]
        public String UPDDATE { get; set; }


        public override string ToString()
        {

            // Writes nine pairs in declaration order, from MISSION_ID to UPD_DATE, giving eight
            // commas once joined.
            string[] json =
            {
                "\"MISSION_ID\":" + JsonExtensions.ToJson(this.MISSIONID)

                ,"\"MISSION_TYPE_ID\":" + JsonExtensions.ToJson(this.MISSIONTYPEID)

                ,"\"MISSION_TITLE\":" + JsonExtensions.ToJson(this.MISSIONTITLE)

                ,"\"MISSION_DESCRIPTION\":" + JsonExtensions.ToJson(this.MISSIONDESCRIPTION)

                ,"\"REWARD_ID\":" + JsonExtensions.ToJson(this.REWARDID)

                ,"\"IS_RECEIVED\":" + JsonExtensions.ToJson(this.ISRECEIVED)

                ,"\"IS_NEW\":" + JsonExtensions.ToJson(this.ISNEW)

                ,"\"CLEARED_DATE\":" + JsonExtensions.ToJson(this.CLEAREDDATE)

                ,"\"UPD_DATE\":" + JsonExtensions.ToJson(this.UPDDATE)

            };

            return "{" + string.Join(",", json) + "}";
        }

        public static L_MISSION Parse(String json)
        {

            // Parses with JsonMapper.ToObject; the cast null selects the L_MISSION overload of
            // JsonExtensions.Create.
            return JsonExtensions.Create(JsonMapper.ToObject(json), (L_MISSION)null);

        }


        public static List<L_MISSION> ParseList(String json)
        {

            // The List<L_MISSION> cast picks the list-returning Create; otherwise the same as
            // Parse.
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<L_MISSION>)null);

        }




    }
}
