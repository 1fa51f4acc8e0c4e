/// <summary>
/// Holds one friend row with 42 properties: user, type and state numbers, name and comment, level,
/// the leader card's stats and skill text, two date strings, five asset name/path pairs (avatar,
/// hair, clothe, left, right), flag ints, part IDs and special-type ints. A row is built with
/// sentinel defaults, built from 36 arguments, or overwritten by copy. These paths set different
/// subsets. No constructor assigns SPECIAL_TYPE or EVENT_SPECIAL_TYPE. The long constructor also
/// skips HAIR_ID, CLOTHE_ID, LEFT_ID and RIGHT_ID. Those six keep the int default of 0 unless copy
/// or a setter fills them.
/// </summary>
public class L_FRIEND : DB_TableBase
{
	public int USER_ID
	{
		get;
		set;
	}

	public int TYPE
	{
		get;
		set;
	}

	public int STATE_ID
	{
		get;
		set;
	}

	public string FRIEND_NAME
	{
		get;
		set;
	}

	public string COMMENT
	{
		get;
		set;
	}

	public int LV
	{
		get;
		set;
	}

	public int LEADER_CARD_ID
	{
		get;
		set;
	}

	public int CARD_ATTRIBUTE_TYPE
	{
		get;
		set;
	}

	public int CARD_LV
	{
		get;
		set;
	}

	public int CARD_EXP
	{
		get;
		set;
	}

	public int LIMIT_BREAK_COUNT
	{
		get;
		set;
	}

	public int HP
	{
		get;
		set;
	}

	public int ATT
	{
		get;
		set;
	}

	public int DEF
	{
		get;
		set;
	}

	public int SKILL_LV
	{
		get;
		set;
	}

	public string SKILL_NAME
	{
		get;
		set;
	}

	public string SKILL_EXPLAIN
	{
		get;
		set;
	}

	/// <summary>
	/// Both dates are held as raw strings, and no parsing or format check happens in this class.
	/// </summary>
	public string LAST_CHEER_DATE
	{
		get;
		set;
	}

	public string LAST_ACCESS_DATE
	{
		get;
		set;
	}

	/// <summary>
	/// Each visual part is described by a NAME and PATH string pair, and the two are always set
	/// together by the constructors and copy.
	/// </summary>
	public string AVATAR_ASSET_NAME
	{
		get;
		set;
	}

	public string AVATAR_ASSET_PATH
	{
		get;
		set;
	}

	public string HAIR_ASSET_NAME
	{
		get;
		set;
	}

	public string HAIR_ASSET_PATH
	{
		get;
		set;
	}

	public string CLOTHE_ASSET_NAME
	{
		get;
		set;
	}

	public string CLOTHE_ASSET_PATH
	{
		get;
		set;
	}

	public string LEFT_ASSET_NAME
	{
		get;
		set;
	}

	public string LEFT_ASSET_PATH
	{
		get;
		set;
	}

	public string RIGHT_ASSET_NAME
	{
		get;
		set;
	}

	public string RIGHT_ASSET_PATH
	{
		get;
		set;
	}

	/// <summary>
	/// FAVORITE, IS_NEW and ENABLE are ints rather than bools and start at -1, so -1 is a third
	/// state beside any 0/1 values a caller stores.
	/// </summary>
	public int FAVORITE
	{
		get;
		set;
	}

	public int IS_NEW
	{
		get;
		set;
	}

	public int ENABLE
	{
		get;
		set;
	}

	/// <summary>
	/// These four part IDs default to 0, unlike the SP_TYPE ints below that default to -1, and the
	/// long constructor has no parameters for them.
	/// </summary>
	public int HAIR_ID
	{
		get;
		set;
	}

	public int CLOTHE_ID
	{
		get;
		set;
	}

	public int LEFT_ID
	{
		get;
		set;
	}

	public int RIGHT_ID
	{
		get;
		set;
	}

	public int HAIR_SP_TYPE
	{
		get;
		set;
	}

	public int CLOTHE_SP_TYPE
	{
		get;
		set;
	}

	public int LEFT_SP_TYPE
	{
		get;
		set;
	}

	public int RIGHT_SP_TYPE
	{
		get;
		set;
	}

	/// <summary>
	/// Neither constructor assigns SPECIAL_TYPE or EVENT_SPECIAL_TYPE, so both read 0 until copy or
	/// a setter sets them.
	/// </summary>
	public int SPECIAL_TYPE
	{
		get;
		set;
	}

	public int EVENT_SPECIAL_TYPE
	{
		get;
		set;
	}

	/// <summary>
	/// Most ints start at -1 and all strings at empty. The four part IDs start at 0. SPECIAL_TYPE
	/// and EVENT_SPECIAL_TYPE are not assigned here, so they also read 0.
	/// </summary>
	public L_FRIEND()
	{
		this.USER_ID = -1;
		this.TYPE = -1;
		this.STATE_ID = -1;
		this.FRIEND_NAME = string.Empty;
		this.COMMENT = string.Empty;
		this.LV = -1;
		this.LEADER_CARD_ID = -1;
		this.CARD_ATTRIBUTE_TYPE = 0;
		this.CARD_LV = -1;
		this.CARD_EXP = -1;
		this.LIMIT_BREAK_COUNT = -1;
		this.HP = -1;
		this.ATT = -1;
		this.DEF = -1;
		this.SKILL_LV = -1;
		this.SKILL_NAME = string.Empty;
		this.SKILL_EXPLAIN = string.Empty;
		this.LAST_CHEER_DATE = string.Empty;
		this.LAST_ACCESS_DATE = string.Empty;
		this.AVATAR_ASSET_NAME = string.Empty;
		this.AVATAR_ASSET_PATH = string.Empty;
		this.HAIR_ASSET_NAME = string.Empty;
		this.HAIR_ASSET_PATH = string.Empty;
		this.CLOTHE_ASSET_NAME = string.Empty;
		this.CLOTHE_ASSET_PATH = string.Empty;
		this.LEFT_ASSET_NAME = string.Empty;
		this.LEFT_ASSET_PATH = string.Empty;
		this.RIGHT_ASSET_NAME = string.Empty;
		this.RIGHT_ASSET_PATH = string.Empty;
		this.FAVORITE = -1;
		this.IS_NEW = -1;
		this.ENABLE = -1;
		this.HAIR_ID = 0;
		this.CLOTHE_ID = 0;
		this.LEFT_ID = 0;
		this.RIGHT_ID = 0;
		this.HAIR_SP_TYPE = -1;
		this.CLOTHE_SP_TYPE = -1;
		this.LEFT_SP_TYPE = -1;
		this.RIGHT_SP_TYPE = -1;
	}

	/// <summary>
	/// Takes 36 values in property declaration order, skipping the four part IDs and the two
	/// special types. There is no : this() chain, so those six stay at 0. Many neighbouring
	/// parameters share a type, so swapping two of them, such as HP and ATT or an asset name and
	/// its path, still compiles and silently stores the wrong value.
	/// </summary>
	public L_FRIEND(int uSERID, int tYPE, int sTATEID, string fRIENDNAME, string cOMMENT, int lV, int lEADERCARDID, int cARDATTRIBUTETYPE, int cARDLV, int cARDEXP, int lIMITBREAKCOUNT, int hP, int aTT, int dEF, int sKILLLV, string sKILLNAME, string sKILLEXPLAIN, string lASTCHEERDATE, string lASTACCESSDATE, string aVATARASSETNAME, string aVATARASSETPATH, string hAIRASSETNAME, string hAIRASSETPATH, string cLOTHEASSETNAME, string cLOTHEASSETPATH, string lEFTASSETNAME, string lEFTASSETPATH, string rIGHTASSETNAME, string rIGHTASSETPATH, int fAVORITE, int iSNEW, int eNABLE, int hAIRSPTYPE, int cLOTHESPTYPE, int lEFTSPTYPE, int rIGHTSPTYPE)
	{
		this.USER_ID = uSERID;
		this.TYPE = tYPE;
		this.STATE_ID = sTATEID;
		this.FRIEND_NAME = fRIENDNAME;
		this.COMMENT = cOMMENT;
		this.LV = lV;
		this.LEADER_CARD_ID = lEADERCARDID;
		this.CARD_ATTRIBUTE_TYPE = cARDATTRIBUTETYPE;
		this.CARD_LV = cARDLV;
		this.CARD_EXP = cARDEXP;
		this.LIMIT_BREAK_COUNT = lIMITBREAKCOUNT;
		this.HP = hP;
		this.ATT = aTT;
		this.DEF = dEF;
		this.SKILL_LV = sKILLLV;
		this.SKILL_NAME = sKILLNAME;
		this.SKILL_EXPLAIN = sKILLEXPLAIN;
		this.LAST_CHEER_DATE = lASTCHEERDATE;
		this.LAST_ACCESS_DATE = lASTACCESSDATE;
		this.AVATAR_ASSET_NAME = aVATARASSETNAME;
		this.AVATAR_ASSET_PATH = aVATARASSETPATH;
		this.HAIR_ASSET_NAME = hAIRASSETNAME;
		this.HAIR_ASSET_PATH = hAIRASSETPATH;
		this.CLOTHE_ASSET_NAME = cLOTHEASSETNAME;
		this.CLOTHE_ASSET_PATH = cLOTHEASSETPATH;
		this.LEFT_ASSET_NAME = lEFTASSETNAME;
		this.LEFT_ASSET_PATH = lEFTASSETPATH;
		this.RIGHT_ASSET_NAME = rIGHTASSETNAME;
		this.RIGHT_ASSET_PATH = rIGHTASSETPATH;
		this.FAVORITE = fAVORITE;
		this.IS_NEW = iSNEW;
		this.ENABLE = eNABLE;
		// The SP_TYPE arguments come straight after ENABLE because the part ID properties between
		// them in the declaration have no parameters.
		this.HAIR_SP_TYPE = hAIRSPTYPE;
		this.CLOTHE_SP_TYPE = cLOTHESPTYPE;
		this.LEFT_SP_TYPE = lEFTSPTYPE;
		this.RIGHT_SP_TYPE = rIGHTSPTYPE;
	}

	/// <summary>
	/// Copies every field. The argument must be an L_FRIEND, or the cast throws.
	/// </summary>
	public override void copy(object objParam)
	{
		L_FRIEND l_FRIEND = (L_FRIEND)objParam;
		this.USER_ID = l_FRIEND.USER_ID;
		this.TYPE = l_FRIEND.TYPE;
		this.STATE_ID = l_FRIEND.STATE_ID;
		this.FRIEND_NAME = l_FRIEND.FRIEND_NAME;
		this.COMMENT = l_FRIEND.COMMENT;
		this.LV = l_FRIEND.LV;
		this.LEADER_CARD_ID = l_FRIEND.LEADER_CARD_ID;
		this.CARD_ATTRIBUTE_TYPE = l_FRIEND.CARD_ATTRIBUTE_TYPE;
		this.CARD_LV = l_FRIEND.CARD_LV;
		this.CARD_EXP = l_FRIEND.CARD_EXP;
		this.LIMIT_BREAK_COUNT = l_FRIEND.LIMIT_BREAK_COUNT;
		this.HP = l_FRIEND.HP;
		this.ATT = l_FRIEND.ATT;
		this.DEF = l_FRIEND.DEF;
		this.SKILL_LV = l_FRIEND.SKILL_LV;
		this.SKILL_NAME = l_FRIEND.SKILL_NAME;
		this.SKILL_EXPLAIN = l_FRIEND.SKILL_EXPLAIN;
		this.LAST_CHEER_DATE = l_FRIEND.LAST_CHEER_DATE;
		this.LAST_ACCESS_DATE = l_FRIEND.LAST_ACCESS_DATE;
		this.AVATAR_ASSET_NAME = l_FRIEND.AVATAR_ASSET_NAME;
		this.AVATAR_ASSET_PATH = l_FRIEND.AVATAR_ASSET_PATH;
		this.HAIR_ASSET_NAME = l_FRIEND.HAIR_ASSET_NAME;
		this.HAIR_ASSET_PATH = l_FRIEND.HAIR_ASSET_PATH;
		this.CLOTHE_ASSET_NAME = l_FRIEND.CLOTHE_ASSET_NAME;
		this.CLOTHE_ASSET_PATH = l_FRIEND.CLOTHE_ASSET_PATH;
		this.LEFT_ASSET_NAME = l_FRIEND.LEFT_ASSET_NAME;
		this.LEFT_ASSET_PATH = l_FRIEND.LEFT_ASSET_PATH;
		this.RIGHT_ASSET_NAME = l_FRIEND.RIGHT_ASSET_NAME;
		this.RIGHT_ASSET_PATH = l_FRIEND.RIGHT_ASSET_PATH;
		this.FAVORITE = l_FRIEND.FAVORITE;
		this.IS_NEW = l_FRIEND.IS_NEW;
		this.ENABLE = l_FRIEND.ENABLE;
		// copy carries the four part IDs and, below, both special types, which the long
		// constructor leaves at 0. Cloning through copy therefore keeps values that rebuilding
		// through that constructor would lose.
		this.HAIR_ID = l_FRIEND.HAIR_ID;
		this.CLOTHE_ID = l_FRIEND.CLOTHE_ID;
		this.LEFT_ID = l_FRIEND.LEFT_ID;
		this.RIGHT_ID = l_FRIEND.RIGHT_ID;
		this.HAIR_SP_TYPE = l_FRIEND.HAIR_SP_TYPE;
		this.CLOTHE_SP_TYPE = l_FRIEND.CLOTHE_SP_TYPE;
		this.LEFT_SP_TYPE = l_FRIEND.LEFT_SP_TYPE;
		this.RIGHT_SP_TYPE = l_FRIEND.RIGHT_SP_TYPE;
		this.SPECIAL_TYPE = l_FRIEND.SPECIAL_TYPE;
		this.EVENT_SPECIAL_TYPE = l_FRIEND.EVENT_SPECIAL_TYPE;
	}
}
