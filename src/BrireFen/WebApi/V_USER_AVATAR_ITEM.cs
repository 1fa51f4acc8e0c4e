/*
 * Holds one row of the V_USER_AVATAR_ITEM view, which combines a U_AVATAR_ITEM row with the
 * M_AVATAR_ITEM row that shares its AVATAR_ITEM_ID. The class attributes name the view and the
 * join. Each property's ViewFieldData attribute gives a column name and the table that column is
 * read from. The type only carries data: two constructors and auto-properties, with no logic
 * between them.
 */
namespace BrireFen.WebApi
{
    /// <summary>
    /// Both column lists hold a single name, so the two tables are paired on AVATAR_ITEM_ID alone.
    /// The array form also allows longer keys, as V_USER_CARD does with CARD_ID and RARE.
    /// </summary>
    [LeftJoin1("U_AVATAR_ITEM", new string[]
    {
        "AVATAR_ITEM_ID"
    }, "M_AVATAR_ITEM", new string[]
    {
        "AVATAR_ITEM_ID"
    })]
    [Table("V_USER_AVATAR_ITEM")]
    public class V_USER_AVATAR_ITEM
    {
        // Sets all thirteen int properties to -1. The nine string properties are not assigned and
        // stay null, whereas V_USER_AVATAR_MATERIAL's default constructor uses string.Empty.
        public V_USER_AVATAR_ITEM()
        {
            this.ID = -1;
            this.USERID = -1;
            this.AVATARITEMID = -1;
            this.TARGETSETID = -1;
            this.STATUS = -1;
            this.RANK = -1;
            this.FAVORITE = -1;
            this.ITEMCOST = -1;
            this.ENABLE = -1;
            this.GENDER = -1;
            this.SERIESID = -1;
            this.MAXRANK = -1;
            this.AVATARITEMTYPE = -1;
        }

        // Takes one argument per property, 22 in all, in declaration order. The first eleven feed
        // U_AVATAR_ITEM columns and the last eleven feed M_AVATAR_ITEM columns. Values are stored
        // as given, with no checks.
        public V_USER_AVATAR_ITEM(int iD, int uSERID, int aVATARITEMID, int tARGETSETID, int sTATUS, int rANK, int fAVORITE, int iTEMCOST, int eNABLE, string iNSDATE, string uPDDATE, int gENDER, string aSSETNAME, string aSSETPATH, string mAXRANKASSETNAME, string mAXRANKASSETPATH, int sERIESID, string sERIESTYPE, string iTEMNAME, int mAXRANK, int aVATARITEMTYPE, string cATEGORY)
        {
            this.ID = iD;
            this.USERID = uSERID;
            this.AVATARITEMID = aVATARITEMID;
            this.TARGETSETID = tARGETSETID;
            this.STATUS = sTATUS;
            this.RANK = rANK;
            this.FAVORITE = fAVORITE;
            this.ITEMCOST = iTEMCOST;
            this.ENABLE = eNABLE;
            this.INSDATE = iNSDATE;
            this.UPDDATE = uPDDATE;
            this.GENDER = gENDER;
            this.ASSETNAME = aSSETNAME;
            this.ASSETPATH = aSSETPATH;
            this.MAXRANKASSETNAME = mAXRANKASSETNAME;
            this.MAXRANKASSETPATH = mAXRANKASSETPATH;
            this.SERIESID = sERIESID;
            this.SERIESTYPE = sERIESTYPE;
            this.ITEMNAME = iTEMNAME;
            this.MAXRANK = mAXRANK;
            this.AVATARITEMTYPE = aVATARITEMTYPE;
            this.CATEGORY = cATEGORY;
        }

        // Properties from here through UPDDATE read from U_AVATAR_ITEM. The property names are the
        // column names with the underscores dropped, so USER_ID becomes USERID.
        [ViewFieldData("ID", "U_AVATAR_ITEM")]
        public int ID { get; set; }

        [ViewFieldData("USER_ID", "U_AVATAR_ITEM")]
        public int USERID { get; set; }
        [ViewFieldData("AVATAR_ITEM_ID", "U_AVATAR_ITEM")]
        public int AVATARITEMID { get; set; }

        [ViewFieldData("TARGET_SET_ID", "U_AVATAR_ITEM")]
        public int TARGETSETID { get; set; }
        [ViewFieldData("STATUS", "U_AVATAR_ITEM")]
        public int STATUS { get; set; }
        [ViewFieldData("RANK", "U_AVATAR_ITEM")]
        public int RANK { get; set; }
        [ViewFieldData("FAVORITE", "U_AVATAR_ITEM")]
        public int FAVORITE { get; set; }
        [ViewFieldData("ITEM_COST", "U_AVATAR_ITEM")]
        public int ITEMCOST { get; set; }
        [ViewFieldData("ENABLE", "U_AVATAR_ITEM")]
        public int ENABLE { get; set; }
        // Insert and update dates are held as strings, so this type does no date parsing or
        // conversion.
        [ViewFieldData("INS_DATE", "U_AVATAR_ITEM")]
        public string INSDATE { get; set; }
        [ViewFieldData("UPD_DATE", "U_AVATAR_ITEM")]
        public string UPDDATE { get; set; }
        // From here to the end of the class, every property reads from M_AVATAR_ITEM.
        [ViewFieldData("GENDER", "M_AVATAR_ITEM")]
        public int GENDER { get; set; }
        [ViewFieldData("ASSET_NAME", "M_AVATAR_ITEM")]
        public string ASSETNAME { get; set; }
        [ViewFieldData("ASSET_PATH", "M_AVATAR_ITEM")]
        public string ASSETPATH { get; set; }
        // The MAX_RANK asset columns are separate from ASSET_NAME and ASSET_PATH, so one row
        // carries two asset name and path pairs.
        [ViewFieldData("MAX_RANK_ASSET_NAME", "M_AVATAR_ITEM")]
        public string MAXRANKASSETNAME { get; set; }
        [ViewFieldData("MAX_RANK_ASSET_PATH", "M_AVATAR_ITEM")]
        public string MAXRANKASSETPATH { get; set; }
        [ViewFieldData("SERIES_ID", "M_AVATAR_ITEM")]
        public int SERIESID { get; set; }

        [ViewFieldData("SERIES_TYPE", "M_AVATAR_ITEM")]
        public string SERIESTYPE { get; set; }
        [ViewFieldData("ITEM_NAME", "M_AVATAR_ITEM")]
        public string ITEMNAME { get; set; }
        [ViewFieldData("MAX_RANK", "M_AVATAR_ITEM")]
        public int MAXRANK { get; set; }
        [ViewFieldData("AVATAR_ITEM_TYPE", "M_AVATAR_ITEM")]
        public int AVATARITEMTYPE { get; set; }
        [ViewFieldData("CATEGORY", "M_AVATAR_ITEM")]
        public string CATEGORY { get; set; }
    }
}
