/*
 * Describes one row of the V_MASTER_TARGET_CHARACTER view and only stores values. The class
 * attribute names the view. Three join attributes link M_TARGET_SET to M_TARGET by TARGET_ID, and
 * M_TARGET to both M_ATTRIBUTE and M_CHARACTER by ATTRIBUTE_ID. Each property's ViewFieldData
 * attribute pairs a column name with the table it is read from. Characters are matched on the
 * attribute rather than on the target, so one target set can line up with every character that
 * shares that attribute.
 */
namespace BrireFen.WebApi
{
    /// <summary>
    /// マスターの攻撃対象キャラクタ参照View
    /// </summary>
    [Table("V_MASTER_TARGET_CHARACTER")]
    [LeftJoin1("M_TARGET_SET", "TARGET_ID", "M_TARGET", "TARGET_ID")]
    [LeftJoin2("M_TARGET", "ATTRIBUTE_ID", "M_ATTRIBUTE", "ATTRIBUTE_ID")]
    [LeftJoin3("M_TARGET", "ATTRIBUTE_ID", "M_CHARACTER", "ATTRIBUTE_ID")]
    public class V_MASTER_TARGET_CHARACTER
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public V_MASTER_TARGET_CHARACTER()
        {
            // Every int field starts at -1 and every string field at null, so an instance made
            // here and never filled reads as these values rather than as 0 or an empty string.
            this.TARGETSETID = -1;
            this.TARGETID = -1;
            this.TARGETSETDESCRIPTION = null;
            // ATTRIBUTEID is read from M_TARGET, the same column the join attributes use to reach
            // both M_ATTRIBUTE and M_CHARACTER.
            this.ATTRIBUTEID = -1;
            this.ATTRIBUTENAME = null;
            this.CHARACTERID = -1;
            this.CHARACTERNAME = null;
            this.FULLNAMEJP = null;
            this.FULLNAMEEN = null;
            this.GENDER = -1;
            this.DESCRIPTION = null;
        }

        /// <summary>
        /// Arguments are taken by position in the order the properties are declared, so a caller
        /// building rows from columns must keep that order; each value is stored as given, with no
        /// check or conversion.
        /// </summary>
        public V_MASTER_TARGET_CHARACTER(int tARGETSETID, int tARGETID, string tARGETSETDESCRIPTION, int aTTRIBUTEID, string aTTRIBUTENAME, int cHARACTERID, string cHARACTERNAME, string fULLNAMEJP, string fULLNAMEEN, int gENDER, string dESCRIPTION)
        {
            this.TARGETSETID = tARGETSETID;
            this.TARGETID = tARGETID;
            this.TARGETSETDESCRIPTION = tARGETSETDESCRIPTION;
            this.ATTRIBUTEID = aTTRIBUTEID;
            this.ATTRIBUTENAME = aTTRIBUTENAME;
            this.CHARACTERID = cHARACTERID;
            this.CHARACTERNAME = cHARACTERNAME;
            this.FULLNAMEJP = fULLNAMEJP;
            this.FULLNAMEEN = fULLNAMEEN;
            this.GENDER = gENDER;
            this.DESCRIPTION = dESCRIPTION;
        }

        /// <summary>
        /// 対象情報ID
        /// </summary>
        [ViewFieldData("TARGET_SET_ID", "M_TARGET_SET")]
        public int TARGETSETID { get; set; }

        /// <summary>
        /// 攻撃対象分類ID
        /// </summary>
        [ViewFieldData("TARGET_ID", "M_TARGET_SET")]
        public int TARGETID { get; set; }

        /// <summary>
        /// 対象情報説明
        /// </summary>
        [ViewFieldData("TARGET_SET_DESCRIPTION", "M_TARGET_SET")]
        public string TARGETSETDESCRIPTION { get; set; }

        /// <summary>
        /// 属性ID
        /// </summary>
        [ViewFieldData("ATTRIBUTE_ID", "M_TARGET")]
        public int ATTRIBUTEID { get; set; }

        /// <summary>
        /// 属性名
        /// </summary>
        [ViewFieldData("ATTRIBUTE_NAME", "M_ATTRIBUTE")]
        public string ATTRIBUTENAME { get; set; }

        /// <summary>
        /// キャラクタID
        /// </summary>
        [ViewFieldData("CHARACTER_ID", "M_CHARACTER")]
        public int CHARACTERID { get; set; }

        /// <summary>
        /// キャラクタ名（略名）
        /// </summary>
        [ViewFieldData("CHARACTER_NAME", "M_CHARACTER")]
        public string CHARACTERNAME { get; set; }

        /// <summary>
        /// キャラクタ名（和名）
        /// </summary>
        [ViewFieldData("FULL_NAME_JP", "M_CHARACTER")]
        public string FULLNAMEJP { get; set; }

        /// <summary>
        /// キャラクタ名（英名）
        /// </summary>
        [ViewFieldData("FULL_NAME_EN", "M_CHARACTER")]
        public string FULLNAMEEN { get; set; }

        /// <summary>
        /// 性別
        /// </summary>
        [ViewFieldData("GENDER", "M_CHARACTER")]
        public int GENDER { get; set; }

        /// <summary>
        /// 説明(製品名)
        /// </summary>
        [ViewFieldData("DESCRIPTION", "M_CHARACTER")]
        public string DESCRIPTION { get; set; }

    }
}
