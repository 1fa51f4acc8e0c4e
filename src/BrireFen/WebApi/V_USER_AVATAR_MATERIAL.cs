/*
 * Holds one row of the V_USER_AVATAR_MATERIAL view, joining U_AVATAR_MATERIAL to M_AVATAR_MATERIAL
 * on MATERIAL_ID. Each property is tagged with the column and source table it reads from, in the
 * same shape as V_USER_AVATAR_ITEM.
 */
namespace BrireFen.WebApi
{
    /// <summary>
    /// Here the join columns are passed as plain strings, rather than the one-element arrays that
    /// V_USER_AVATAR_ITEM uses.
    /// </summary>
    [LeftJoin1("U_AVATAR_MATERIAL", "MATERIAL_ID", "M_AVATAR_MATERIAL", "MATERIAL_ID")]
    [Table("V_USER_AVATAR_MATERIAL")]
    public class V_USER_AVATAR_MATERIAL
    {
        /// <summary>
        /// Int properties start at -1 and string properties at string.Empty, so a default instance
        /// has no null strings. For example, DESCRIPTION reads as "" rather than null.
        /// </summary>
        public V_USER_AVATAR_MATERIAL()
        {
            this.ID = -1;
            this.USERID = -1;
            this.MATERIALID = -1;
            this.MATERIALCNT = -1;
            this.ENABLE = -1;
            this.INSDATE = string.Empty;
            this.UPDDATE = string.Empty;
            this.MATERIALNAME = string.Empty;
            this.MATERIALTYPE = -1;
            this.DESCRIPTION = string.Empty;
            this.RANK = -1;
            this.ASSETNAME = string.Empty;
            this.ASSETPATH = string.Empty;
        }

        /// <summary>
        /// Takes the 13 values in declaration order and stores them unchecked. A null passed for a
        /// string argument stays null, unlike the default constructor's empty strings.
        /// </summary>
        public V_USER_AVATAR_MATERIAL(int iD, int uSERID, int mATERIALID, int mATERIALCNT, int eNABLE, string iNSDATE, string uPDDATE, string mATERIALNAME, int mATERIALTYPE, string dESCRIPTION, int rANK, string aSSETNAME, string aSSETPATH)
        {
            this.ID = iD;
            this.USERID = uSERID;
            this.MATERIALID = mATERIALID;
            this.MATERIALCNT = mATERIALCNT;
            this.ENABLE = eNABLE;
            this.INSDATE = iNSDATE;
            this.UPDDATE = uPDDATE;
            this.MATERIALNAME = mATERIALNAME;
            this.MATERIALTYPE = mATERIALTYPE;
            this.DESCRIPTION = dESCRIPTION;
            this.RANK = rANK;
            this.ASSETNAME = aSSETNAME;
            this.ASSETPATH = aSSETPATH;
        }

        /// <summary>
        /// ID through UPDDATE, including MATERIAL_CNT, come from U_AVATAR_MATERIAL. The name, type,
        /// description, rank and asset columns come from M_AVATAR_MATERIAL.
        /// </summary>
        [ViewFieldData("ID", "U_AVATAR_MATERIAL")]
        public int ID { get; set; }
        [ViewFieldData("USER_ID", "U_AVATAR_MATERIAL")]
        public int USERID { get; set; }
        [ViewFieldData("MATERIAL_ID", "U_AVATAR_MATERIAL")]
        public int MATERIALID { get; set; }
        [ViewFieldData("MATERIAL_CNT", "U_AVATAR_MATERIAL")]
        public int MATERIALCNT { get; set; }
        [ViewFieldData("ENABLE", "U_AVATAR_MATERIAL")]
        public int ENABLE { get; set; }
        [ViewFieldData("INS_DATE", "U_AVATAR_MATERIAL")]
        public string INSDATE { get; set; }
        [ViewFieldData("UPD_DATE", "U_AVATAR_MATERIAL")]
        public string UPDDATE { get; set; }
        [ViewFieldData("MATERIAL_NAME", "M_AVATAR_MATERIAL")]
        public string MATERIALNAME { get; set; }
        [ViewFieldData("MATERIAL_TYPE", "M_AVATAR_MATERIAL")]
        public int MATERIALTYPE { get; set; }
        [ViewFieldData("DESCRIPTION", "M_AVATAR_MATERIAL")]
        public string DESCRIPTION { get; set; }

        /// <summary>
        /// RANK is read from M_AVATAR_MATERIAL here, whereas V_USER_AVATAR_ITEM reads RANK from its
        /// U_ table.
        /// </summary>
        [ViewFieldData("RANK", "M_AVATAR_MATERIAL")]
        public int RANK { get; set; }
        [ViewFieldData("ASSET_NAME", "M_AVATAR_MATERIAL")]
        public string ASSETNAME { get; set; }
        [ViewFieldData("ASSET_PATH", "M_AVATAR_MATERIAL")]
        public string ASSETPATH { get; set; }
    }
}
