/// <summary>
/// Holds summary stats for one PVP deck within a group: attack, defence, HP and cost totals, and
/// attack, defence and HP bonuses. The constructor sets all nine ints to -1 and copy overwrites all
/// nine from another instance; totals and bonuses are stored as given, with no arithmetic between
/// them here.
/// </summary>
public class L_PVP_DECK_STATUS : DB_TableBase
{
	public L_PVP_DECK_STATUS ()
	{
		DECK_ID = -1;
		// GROUP_ID is the one member this class has beyond the set held by L_RAID_DECK_STATUS.
		GROUP_ID = -1;
		ATT_TOTAL = -1;
		DEF_TOTAL = -1;
		HP_TOTAL = -1;
		COST_TOTAL = -1;
		ATT_BONUS = -1;
		DEF_BONUS = -1;
		HP_BONUS = -1;
	}

	///////////////////////////////////////////
	// DB本文
	///////////////////////////////////////////
	#region
	/// <summary>
	/// デッキID
	/// </summary>
	public int DECK_ID
	{
		get;
		set;
	}

	/// <summary>
	/// グループID
	/// </summary>
	public int GROUP_ID
	{
		get;
		set;
	}

	/// <summary>
	/// 攻撃力合計
	/// </summary>
	public int ATT_TOTAL
	{
		get;
		set;
	}

	/// <summary>
	/// 防御力合計
	/// </summary>
	public int DEF_TOTAL
	{
		get;
		set;
	}

	/// <summary>
	/// HP合計
	/// </summary>
	public int HP_TOTAL
	{
		get;
		set;
	}

	/// <summary>
	/// コスト合計
	/// </summary>
	public int COST_TOTAL
	{
		get;
		set;
	}

	/// <summary>
	/// 攻撃力ボーナス
	/// </summary>
	public int ATT_BONUS
	{
		get;
		set;
	}

	/// <summary>
	/// 防御力ボーナス
	/// </summary>
	public int DEF_BONUS
	{
		get;
		set;
	}

	/// <summary>
	/// HPボーナス
	/// </summary>
	public int HP_BONUS
	{
		get;
		set;
	}
	#endregion
	///////////////////////////////////////////
	// クローン
	///////////////////////////////////////////
	public override void copy (object objParam){
		// Any type other than L_PVP_DECK_STATUS makes this cast throw.
		L_PVP_DECK_STATUS src = (L_PVP_DECK_STATUS)objParam;
		this.DECK_ID = src.DECK_ID;
		this.GROUP_ID = src.GROUP_ID;
		this.ATT_TOTAL = src.ATT_TOTAL;
		this.DEF_TOTAL = src.DEF_TOTAL;
		this.HP_TOTAL = src.HP_TOTAL;
		this.COST_TOTAL = src.COST_TOTAL;
		this.ATT_BONUS = src.ATT_BONUS;
		this.DEF_BONUS = src.DEF_BONUS;
		this.HP_BONUS = src.HP_BONUS;
	}
}
