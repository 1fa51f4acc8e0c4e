/*
 * Holds one row of the V_USER_BOOK view, which pairs M_CARD with U_BOOK on CARD_ID. Only OWNTYPE
 * comes from U_BOOK; every other property reads an M_CARD column.
 */
namespace BrireFen.WebApi
{
    /// <summary>
    /// Unlike the other views in this namespace, the join names M_CARD first and the U_ table
    /// second.
    /// </summary>
    [LeftJoin1("M_CARD", "CARD_ID", "U_BOOK", "CARD_ID")]
    [Table("V_USER_BOOK")]
    public class V_USER_BOOK
    {
        /// <summary>
        /// Sets the twelve int properties to -1 and sets CARDNAME and ILLUSTRATOR to null
        /// explicitly. ASSETNAME and ASSETPATH are not mentioned, so they also stay null.
        /// </summary>
        public V_USER_BOOK()
        {
            this.CARDID = -1;
            this.TYPE = -1;
            this.OWNTYPE = -1;
            this.CARDNAME = null;
            this.COST = -1;
            this.RARE = -1;
            this.LVMAX = -1;
            this.ATTINIT = -1;
            this.ATTMAX = -1;
            this.DEFINIT = -1;
            this.DEFMAX = -1;
            this.HPINIT = -1;
            this.HPMAX = -1;
            this.ILLUSTRATOR = null;
        }

        /// <summary>
        /// Takes 14 values, CARDID through ILLUSTRATOR. ASSETNAME and ASSETPATH have no parameter,
        /// so an instance built here leaves both null until they are set.
        /// </summary>
        public V_USER_BOOK(int cARDID, int tYPE, int oWNTYPE, string cARDNAME, int cOST, int rARE, int lVMAX, int aTTINIT, int aTTMAX, int dEFINIT, int dEFMAX, int hPINIT, int hPMAX, string iLLUSTRATOR)
        {
            this.CARDID = cARDID;
            this.TYPE = tYPE;
            this.OWNTYPE = oWNTYPE;
            this.CARDNAME = cARDNAME;
            this.COST = cOST;
            this.RARE = rARE;
            this.LVMAX = lVMAX;
            this.ATTINIT = aTTINIT;
            this.ATTMAX = aTTMAX;
            this.DEFINIT = dEFINIT;
            this.DEFMAX = dEFMAX;
            this.HPINIT = hPINIT;
            this.HPMAX = hPMAX;
            this.ILLUSTRATOR = iLLUSTRATOR;
        }

        [ViewFieldData("CARD_ID", "M_CARD")]
        public int CARDID { get; set; }

        [ViewFieldData("TYPE", "M_CARD")]
        public int TYPE { get; set; }

        /// <summary>
        /// OWN_TYPE is the only column this view reads from U_BOOK.
        /// </summary>
        [ViewFieldData("OWN_TYPE", "U_BOOK")]
        public int OWNTYPE { get; set; }

        [ViewFieldData("CARD_NAME", "M_CARD")]
        public string CARDNAME { get; set; }

        [ViewFieldData("COST", "M_CARD")]
        public int COST { get; set; }

        [ViewFieldData("RARE", "M_CARD")]
        public int RARE { get; set; }

        [ViewFieldData("LV_MAX", "M_CARD")]
        public int LVMAX { get; set; }

        /// <summary>
        /// Each stat has an INIT column and a MAX column, read as separate ints. Nothing in this
        /// type derives one from the other.
        /// </summary>
        [ViewFieldData("ATT_INIT", "M_CARD")]
        public int ATTINIT { get; set; }

        [ViewFieldData("ATT_MAX", "M_CARD")]
        public int ATTMAX { get; set; }

        [ViewFieldData("DEF_INIT", "M_CARD")]
        public int DEFINIT { get; set; }

        [ViewFieldData("DEF_MAX", "M_CARD")]
        public int DEFMAX { get; set; }

        [ViewFieldData("HP_INIT", "M_CARD")]
        public int HPINIT { get; set; }

        [ViewFieldData("HP_MAX", "M_CARD")]
        public int HPMAX { get; set; }

        [ViewFieldData("ILLUSTRATOR", "M_CARD")]
        public string ILLUSTRATOR { get; set; }
        [ViewFieldData("ASSET_NAME", "M_CARD")]
        public string ASSETNAME { get; set; }

        [ViewFieldData("ASSET_PATH", "M_CARD")]
        public string ASSETPATH { get; set; }
    }
}
