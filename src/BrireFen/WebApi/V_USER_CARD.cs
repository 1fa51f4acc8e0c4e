/*
 * Holds one row of the V_USER_CARD view, joining U_CARD to M_CARD on both CARD_ID and RARE, so a
 * pair of rows matches only when both columns agree. Most properties carry a ViewFieldData
 * attribute naming their column and source table, but three deck properties carry none. The two
 * constructors do not fill the same set of properties, so which constructor built an instance
 * decides whether some fields hold -1, 0 or null.
 */
namespace BrireFen.WebApi
{
    /// <summary>
    /// Both key arrays list CARD_ID and then RARE, in the same order.
    /// </summary>
    [Table("V_USER_CARD")]
    [LeftJoin1("U_CARD", new string[]
    {
        "CARD_ID",
        "RARE"
    }, "M_CARD", new string[]
    {
        "CARD_ID",
        "RARE"
    })]
    public class V_USER_CARD
    {
        // Sets every int property to -1 except CARD_TYPE, which is not mentioned and so stays at
        // the int default of 0. CARDNAME, ILLUSTRATOR, ASSETNAME and ASSETPATH are set to null.
        public V_USER_CARD()
        {
            this.ID = -1;
            this.CARDID = -1;
            this.LV = -1;
            this.LVMAX = -1;
            this.EXP = -1;
            this.LIMITBREAKCOUNT = -1;
            this.ATT = -1;
            this.DEF = -1;
            this.HP = -1;
            this.SELLPRICE = -1;
            this.SKILLLV = -1;
            this.CARDNAME = null;
            this.TYPE = -1;
            this.RARE = -1;
            this.COST = -1;
            this.LIMITBREAK = -1;
            this.ATT_INIT = -1;
            this.DEF_INIT = -1;
            this.HP_INIT = -1;
            this.ATT_MAX = -1;
            this.DEF_MAX = -1;
            this.HP_MAX = -1;
            this.SKILLID = -1;
            this.ILLUSTRATOR = null;
            this.DECKID = -1;
            this.DECKORDER = -1;
            this.ISLEADER = -1;
            this.PROTECT = -1;
            this.ISNEW = -1;
            this.MIXEXP = -1;
            this.MIXGOLD = -1;
            this.LVBEGINEXP = -1;
            this.LVENDEXP = -1;
            this.ASSETNAME = null;
            this.ASSETPATH = null;
        }

        // Takes 33 values and stores each one in the matching property; for example, aTTINIT goes
        // into ATT_INIT. CARD_TYPE, ASSETNAME and ASSETPATH have no parameter, so a card built
        // here has CARD_TYPE 0 and null asset strings until they are set.
        public V_USER_CARD(int iD, int cARDID, int lV, int lVMAX, int eXP, int lIMITBREAKCOUNT, int aTT, int dEF, int hP, int sELLPRICE, int sKILLLV, string cARDNAME, int tYPE, int rARE, int cOST, int lIMITBREAK, int aTTINIT, int dEFINIT, int hPINIT, int aTTMAX, int dEFMAX, int hPMAX, int sKILLID, string iLLUSTRATOR, int dECKID, int dECKORDER, int iSLEADER, int pROTECT, int iSNEW, int mIXEXP, int mIXGOLD, int lVBEGINEXP, int lVENDEXP)
        {
            this.ID = iD;
            this.CARDID = cARDID;
            this.LV = lV;
            this.LVMAX = lVMAX;
            this.EXP = eXP;
            this.LIMITBREAKCOUNT = lIMITBREAKCOUNT;
            this.ATT = aTT;
            this.DEF = dEF;
            this.HP = hP;
            this.SELLPRICE = sELLPRICE;
            this.SKILLLV = sKILLLV;
            this.CARDNAME = cARDNAME;
            this.TYPE = tYPE;
            this.RARE = rARE;
            this.COST = cOST;
            this.LIMITBREAK = lIMITBREAK;
            this.ATT_INIT = aTTINIT;
            this.DEF_INIT = dEFINIT;
            this.HP_INIT = hPINIT;
            this.ATT_MAX = aTTMAX;
            this.DEF_MAX = dEFMAX;
            this.HP_MAX = hPMAX;
            this.SKILLID = sKILLID;
            this.ILLUSTRATOR = iLLUSTRATOR;
            this.DECKID = dECKID;
            this.DECKORDER = dECKORDER;
            this.ISLEADER = iSLEADER;
            this.PROTECT = pROTECT;
            this.ISNEW = iSNEW;
            this.MIXEXP = mIXEXP;
            this.MIXGOLD = mIXGOLD;
            this.LVBEGINEXP = lVBEGINEXP;
            this.LVENDEXP = lVENDEXP;
        }

        [ViewFieldData("ID", "U_CARD")]
        public int ID { get; set; }

        [ViewFieldData("CARD_ID", "U_CARD")]
        public int CARDID { get; set; }

        [ViewFieldData("LV", "U_CARD")]
        public int LV { get; set; }

        // LV_MAX is read from U_CARD here, whereas V_USER_BOOK reads LV_MAX from M_CARD.
        [ViewFieldData("LV_MAX", "U_CARD")]
        public int LVMAX { get; set; }

        [ViewFieldData("EXP", "U_CARD")]
        public int EXP { get; set; }

        [ViewFieldData("LIMIT_BREAK_COUNT", "U_CARD")]
        public int LIMITBREAKCOUNT { get; set; }

        // The _INIT and _MAX stat properties keep an underscore in their names, unlike their
        // counterparts in V_USER_BOOK. They read from M_CARD, while ATT, DEF and HP read the
        // per-row values from U_CARD.
        [ViewFieldData("ATT_INIT", "M_CARD")]
        public int ATT_INIT { get; set; }

        // CARD_TYPE is a separate property from TYPE, and neither constructor sets it.
        [ViewFieldData("CARD_TYPE", "M_CARD")]
        public int CARD_TYPE { get; set; }

        [ViewFieldData("DEF_INIT", "M_CARD")]
        public int DEF_INIT { get; set; }

        [ViewFieldData("HP_INIT", "M_CARD")]
        public int HP_INIT { get; set; }

        [ViewFieldData("ATT_MAX", "M_CARD")]
        public int ATT_MAX { get; set; }

        [ViewFieldData("DEF_MAX", "M_CARD")]
        public int DEF_MAX { get; set; }

        [ViewFieldData("HP_MAX", "M_CARD")]
        public int HP_MAX { get; set; }

        [ViewFieldData("ATT", "U_CARD")]
        public int ATT { get; set; }

        [ViewFieldData("DEF", "U_CARD")]
        public int DEF { get; set; }

        [ViewFieldData("HP", "U_CARD")]
        public int HP { get; set; }

        // SELL_PRICE comes from M_CARD, so every U_CARD row that shares a CARD_ID and RARE reads
        // the same value.
        [ViewFieldData("SELL_PRICE", "M_CARD")]
        public int SELLPRICE { get; set; }

        [ViewFieldData("SKILL_LV", "U_CARD")]
        public int SKILLLV { get; set; }

        [ViewFieldData("CARD_NAME", "M_CARD")]
        public string CARDNAME { get; set; }

        [ViewFieldData("TYPE", "M_CARD")]
        public int TYPE { get; set; }

        // RARE is read from M_CARD. Because RARE is also a join column, it equals the U_CARD value
        // on any matched row.
        [ViewFieldData("RARE", "M_CARD")]
        public int RARE { get; set; }

        [ViewFieldData("COST", "M_CARD")]
        public int COST { get; set; }

        [ViewFieldData("LIMIT_BREAK", "M_CARD")]
        public int LIMITBREAK { get; set; }

        // SKILL_ID comes from U_CARD, while the card name, type and cost come from M_CARD.
        [ViewFieldData("SKILL_ID", "U_CARD")]
        public int SKILLID { get; set; }

        [ViewFieldData("ILLUSTRATOR", "M_CARD")]
        public string ILLUSTRATOR { get; set; }

        // DECKID, DECKORDER and ISLEADER have no ViewFieldData attribute, so no column is named
        // for them. They hold -1 from the default constructor, or whatever the 33-argument
        // constructor or other code assigns.
        public int DECKID { get; set; }

        public int DECKORDER { get; set; }

        public int ISLEADER { get; set; }

        // PROTECT takes its value from the FAVORITE column of U_CARD, so the property name and the
        // column name differ.
        [ViewFieldData("FAVORITE", "U_CARD")]
        public int PROTECT { get; set; }

        [ViewFieldData("IS_NEW", "U_CARD")]
        public int ISNEW { get; set; }

        [ViewFieldData("MIX_GET_EXP", "U_CARD")]
        public int MIXEXP { get; set; }

        [ViewFieldData("MIX_GET_GOLD", "U_CARD")]
        public int MIXGOLD { get; set; }

        // LV_BEGIN_EXP and LV_END_EXP are read as stored from U_CARD; this type does not compute
        // them from LV or EXP.
        [ViewFieldData("LV_BEGIN_EXP", "U_CARD")]
        public int LVBEGINEXP { get; set; }

        [ViewFieldData("LV_END_EXP", "U_CARD")]
        public int LVENDEXP { get; set; }

        [ViewFieldData("ASSET_NAME", "M_CARD")]
        public string ASSETNAME { get; set; }

        [ViewFieldData("ASSET_PATH", "M_CARD")]
        public string ASSETPATH { get; set; }
    }
}
