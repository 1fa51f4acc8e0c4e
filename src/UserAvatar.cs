/// <summary>
/// Holds one avatar item as a flat set of read/write properties, covering the item's catalogue
/// data, a player's ownership state and up to two skills. It can be filled in four ways: field by
/// field through the long positional constructor, or from one of three source records
/// (M_AVATAR_ITEM, L_USER_AVATAR_ITEM, L_USER_AVATAR_BOOK). Each record-based constructor first
/// chains to the parameterless one, so any property its source does not supply keeps the sentinel
/// value. That sentinel is -1 for ints, null for strings and false for IsSelected. Code reading an
/// instance should therefore check for -1 or null before trusting a field, because which fields are
/// real depends on the constructor used.
/// </summary>
public class UserAvatar
{
	/// <summary>
	/// Sets every property to its "not supplied" sentinel. The record-based constructors rely on
	/// this through this(): a field they skip reads -1 rather than 0, so a missing value can be
	/// told apart from a real zero.
	/// </summary>
	public UserAvatar() {
		Id = -1;
		AvatarItemId = -1;
		BookId = -1;
		BookId = -1;
		TargetSetId = -1;
		// -1 lies outside the documented status codes 1 to 4, so an instance whose source has no
		// status matches none of them.
		Status = -1;
		Rank = -1;
		Favorite = -1;
		ItemCost = -1;
		Enable = -1;
		// Dates are kept as strings as received, with no parsing, so null means no date was
		// supplied.
		InsDate = null;
		UpdDate = null;
		Gender = -1;
		AssetName = null;
		AssetPath = null;
		MaxRankAssetName = null;
		MaxRankAssetPath = null;
		SeriesId = -1;
		SeriesType = null;
		ItemName = null;
		Rare = null;
		MaxRank = -1;
		AvatarItemType = -1;
		SpType = -1;
		Category = null;
		IconAssetPath = null;
		PrimarySkillId = -1;
		PrimarySkillLv = -1;
		PrimarySkillUsageCnt = -1;
		PrimarySkillName = null;
		PrimarySkillExplain = null;
		// The property's own comment says it is valid only when above 0, so -1 reads as having no
		// secondary skill.
		SecondarySkillId = -1;
		SecondarySkillLv = -1;
		SecondarySkillUsageCnt = -1;
		SecondarySkillName = null;
		SecondarySkillExplain = null;
		// -1 is neither of the documented flag values 0 or 1, so a source without this flag does
		// not show the new marker as either state.
		Isnew = -1;
		IsSelected = false;
	}

    /// <summary>
    /// Copies all 37 arguments straight into the properties without checking ranges or nulls, and
    /// builds nothing from defaults. Every parameter except isSelected has the same name as its
    /// property, so each assignment needs the this. prefix. Without it the parameter would be
    /// assigned to itself and the property would stay at 0 or null.
    /// </summary>
    public UserAvatar(int Id, int AvatarItemId, int BookId, int TargetSetId, int Status, int Rank, int Favorite, int ItemCost, int Enable, string InsDate, string UpdDate, int Gender, string AssetName, string AssetPath, string MaxRankAssetName, string MaxRankAssetPath, int SeriesId, string SeriesType, string ItemName, string Rare, int MaxRank, int AvatarItemType, int SpType, string Category, string IconAssetPath, int PrimarySkillId, int PrimarySkillLv, int PrimarySkillUsageCnt, string PrimarySkillName, string PrimarySkillExplain, int SecondarySkillId, int SecondarySkillLv, int SecondarySkillUsageCnt, string SecondarySkillName, string SecondarySkillExplain, int Isnew, bool isSelected)
    {
        this.Id = Id;
        this.AvatarItemId = AvatarItemId;
        this.BookId = BookId;
        this.TargetSetId = TargetSetId;
        this.Status = Status;
        this.Rank = Rank;
        this.Favorite = Favorite;
        this.ItemCost = ItemCost;
        this.Enable = Enable;
        this.InsDate = InsDate;
        this.UpdDate = UpdDate;
        this.Gender = Gender;
        this.AssetName = AssetName;
        this.AssetPath = AssetPath;
        this.MaxRankAssetName = MaxRankAssetName;
        this.MaxRankAssetPath = MaxRankAssetPath;
        this.SeriesId = SeriesId;
        this.SeriesType = SeriesType;
        this.ItemName = ItemName;
        this.Rare = Rare;
        this.MaxRank = MaxRank;
        this.AvatarItemType = AvatarItemType;
        this.SpType = SpType;
        this.Category = Category;
        this.IconAssetPath = IconAssetPath;
        this.PrimarySkillId = PrimarySkillId;
        this.PrimarySkillLv = PrimarySkillLv;
        this.PrimarySkillUsageCnt = PrimarySkillUsageCnt;
        this.PrimarySkillName = PrimarySkillName;
        this.PrimarySkillExplain = PrimarySkillExplain;
        this.SecondarySkillId = SecondarySkillId;
        this.SecondarySkillLv = SecondarySkillLv;
        this.SecondarySkillUsageCnt = SecondarySkillUsageCnt;
        this.SecondarySkillName = SecondarySkillName;
        this.SecondarySkillExplain = SecondarySkillExplain;
        this.Isnew = Isnew;
		// This parameter alone is lower-cased, so no shadowing happens here and this. is optional.
		this.IsSelected = isSelected;
	}

	/// <summary>
	/// Takes only the catalogue fields from the item record. Id, Status, Rank, Favorite, Enable,
	/// InsDate, UpdDate, all ten skill properties and Isnew are left at the sentinels set by
	/// this(). For example, Status stays -1 and PrimarySkillId stays -1.
	/// </summary>
	public UserAvatar(M_AVATAR_ITEM lUserAvatar) : this()
	{
		this.AvatarItemId = lUserAvatar.AVATAR_ITEM_ID;
		this.BookId = lUserAvatar.BOOK_ID;
		this.TargetSetId = lUserAvatar.TARGET_SET_ID;
		this.ItemCost = lUserAvatar.ITEM_COST;
		this.Gender = lUserAvatar.GENDER;
		this.AssetName = lUserAvatar.ASSET_NAME;
		this.AssetPath = lUserAvatar.ASSET_PATH;
		this.MaxRankAssetName = lUserAvatar.MAX_RANK_ASSET_NAME;
		this.MaxRankAssetPath = lUserAvatar.MAX_RANK_ASSET_PATH;
		this.SeriesId = lUserAvatar.SERIES_ID;
		this.SeriesType = lUserAvatar.SERIES_TYPE;
		this.ItemName = lUserAvatar.ITEM_NAME;
		this.Rare = lUserAvatar.RARE;
		this.MaxRank = lUserAvatar.MAX_RANK;
		this.AvatarItemType = lUserAvatar.AVATAR_ITEM_TYPE;
		this.SpType = lUserAvatar.SP_TYPE;
		this.Category = lUserAvatar.CATEGORY;
		this.IconAssetPath = lUserAvatar.ICON_ASSET_PATH;
	}

	/// <summary>
	/// Copies every property from the player item record, Id through Isnew. Only IsSelected is not
	/// copied, so it stays false from this(). The result is the most complete instance of the three
	/// record-based constructors.
	/// </summary>
	public UserAvatar(L_USER_AVATAR_ITEM lUserAvatar) : this()
    {
        this.Id = lUserAvatar.ID;
	    this.AvatarItemId = lUserAvatar.AVATAR_ITEM_ID;
	    this.BookId = lUserAvatar.BOOK_ID;
	    this.TargetSetId = lUserAvatar.TARGET_SET_ID;
	    this.Status = lUserAvatar.STATUS;
	    this.Rank = lUserAvatar.RANK;
	    this.Favorite = lUserAvatar.FAVORITE;
	    this.ItemCost = lUserAvatar.ITEM_COST;
	    this.Enable = lUserAvatar.ENABLE;
	    this.InsDate = lUserAvatar.INS_DATE;
	    this.UpdDate = lUserAvatar.UPD_DATE;
	    this.Gender = lUserAvatar.GENDER;
	    this.AssetName = lUserAvatar.ASSET_NAME;
	    this.AssetPath = lUserAvatar.ASSET_PATH;
	    this.MaxRankAssetName = lUserAvatar.MAX_RANK_ASSET_NAME;
	    this.MaxRankAssetPath = lUserAvatar.MAX_RANK_ASSET_PATH;
	    this.SeriesId = lUserAvatar.SERIES_ID;
	    this.SeriesType = lUserAvatar.SERIES_TYPE;
	    this.ItemName = lUserAvatar.ITEM_NAME;
	    this.Rare = lUserAvatar.RARE;
	    this.MaxRank = lUserAvatar.MAX_RANK;
	    this.AvatarItemType = lUserAvatar.AVATAR_ITEM_TYPE;
	    this.SpType = lUserAvatar.SP_TYPE;
	    this.Category = lUserAvatar.CATEGORY;
	    this.IconAssetPath = lUserAvatar.ICON_ASSET_PATH;
	    this.PrimarySkillId = lUserAvatar.PRIMARY_SKILL_ID;
	    this.PrimarySkillLv = lUserAvatar.PRIMARY_SKILL_LV;
	    this.PrimarySkillUsageCnt = lUserAvatar.PRIMARY_SKILL_USAGE_CNT;
	    this.PrimarySkillName = lUserAvatar.PRIMARY_SKILL_NAME;
	    this.PrimarySkillExplain = lUserAvatar.PRIMARY_SKILL_EXPLAIN;
	    this.SecondarySkillId = lUserAvatar.SECONDARY_SKILL_ID;
	    this.SecondarySkillLv = lUserAvatar.SECONDARY_SKILL_LV;
	    this.SecondarySkillUsageCnt = lUserAvatar.SECONDARY_SKILL_USAGE_CNT;
	    this.SecondarySkillName = lUserAvatar.SECONDARY_SKILL_NAME;
	    this.SecondarySkillExplain = lUserAvatar.SECONDARY_SKILL_EXPLAIN;
	    this.Isnew = lUserAvatar.IS_NEW;
	}

	/// <summary>
	/// The book record supplies no BookId, Status, Rank, Favorite, ItemCost or skill data, so those
	/// fifteen properties keep their sentinels. An instance built here therefore has Status -1 and
	/// no primary or secondary skill, even though its Id, Enable, dates and Isnew come from the
	/// record.
	/// </summary>
	public UserAvatar(L_USER_AVATAR_BOOK lUserAvatarBook) : this()
	{
		this.Id = lUserAvatarBook.ID;
		this.AvatarItemId = lUserAvatarBook.AVATAR_ITEM_ID;
		this.TargetSetId = lUserAvatarBook.TARGET_SET_ID;
		this.Enable = lUserAvatarBook.ENABLE;
		this.InsDate = lUserAvatarBook.INS_DATE;
		this.UpdDate = lUserAvatarBook.UPD_DATE;
		this.Gender = lUserAvatarBook.GENDER;
		this.AssetName = lUserAvatarBook.ASSET_NAME;
		this.AssetPath = lUserAvatarBook.ASSET_PATH;
		this.MaxRankAssetName = lUserAvatarBook.MAX_RANK_ASSET_NAME;
		this.MaxRankAssetPath = lUserAvatarBook.MAX_RANK_ASSET_PATH;
		this.SeriesId = lUserAvatarBook.SERIES_ID;
		this.SeriesType = lUserAvatarBook.SERIES_TYPE;
		this.ItemName = lUserAvatarBook.ITEM_NAME;
		this.Rare = lUserAvatarBook.RARE;
		this.MaxRank = lUserAvatarBook.MAX_RANK;
		this.AvatarItemType = lUserAvatarBook.AVATAR_ITEM_TYPE;
		this.SpType = lUserAvatarBook.SP_TYPE;
		this.Category = lUserAvatarBook.CATEGORY;
		this.IconAssetPath = lUserAvatarBook.ICON_ASSET_PATH;
		this.Isnew = lUserAvatarBook.IS_NEW;
	}

	/// <summary>
	/// Stays -1 when the instance is built from M_AVATAR_ITEM or with the parameterless
	/// constructor, since neither sets it.
	/// </summary>
	public int Id { get; set; }

	/// <summary> アバターアイテムID </summary>
	public int AvatarItemId { get; set; }

	/// <summary> 書見台ID </summary>
	public int BookId { get; set; }

	/// <summary> 着せ替え対象ID　</summary>
	public int TargetSetId { get; set; }

	/// <summary> 状態（ 1:未取得, 2:未所持, 3:所持, 4:装着 ） </summary>
	public int Status { get; set; }

	/// <summary> ランク </summary>
	public int Rank { get; set; }

	/// <summary> お気に入り</summary>
	public int Favorite { get; set; }

	/// <summary> アイテムコスト </summary>
	public int ItemCost { get; set; }

	/// <summary> 有効 </summary>
	public int Enable { get; set; }

	/// <summary> 登録日 </summary>
	public string InsDate { get; set; }

	/// <summary> 更新日</summary>
	public string UpdDate { get; set; }

	/// <summary> 性別</summary>
	public int Gender { get; set; }

	/// <summary> アセット名 </summary>
	public string AssetName { get; set; }

	/// <summary> アセットパス </summary>
	public string AssetPath { get; set; }

	/// <summary> 最大ランク時アセット名 </summary>
	public string MaxRankAssetName { get; set; }

	/// <summary> 最大ランク時アセットパス </summary>
	public string MaxRankAssetPath { get; set; }

	/// <summary> シリーズアイテムID </summary>
	public int SeriesId { get; set; }

	/// <summary> SERIES種類 </summary>
	public string SeriesType { get; set; }

	/// <summary> アバターアイテム名</summary>
	public string ItemName { get; set; }

	/// <summary> レアリティ</summary>
	public string Rare { get; set; }

	/// <summary> 最大ランク</summary>
	public int MaxRank { get; set; }

	/// <summary> 外見・スキル区分（1:体, 2:衣装, 3:頭装備, 4:武器, 5:スキル） </summary>
	public int AvatarItemType { get; set; }

	/// <summary> SP獲得種類（1:獲得しない, 2:3/4獲得, 3:獲得する2倍, 4:獲得する3倍） </summary>
	public int SpType { get; set; }

	/// <summary> カテゴリ</summary>
	public string Category { get; set; }

	/// <summary> 表示用アセットパス </summary>
	public string IconAssetPath { get; set; }

	/// <summary> プライマリスキルID</summary>
	public int PrimarySkillId { get; set; }

	/// <summary> プライマリスキルLV</summary>
	public int PrimarySkillLv { get; set; }

	/// <summary> プライマリスキル使用回数</summary>
	public int PrimarySkillUsageCnt { get; set; }

	/// <summary> プライマリスキル名</summary>
	public string PrimarySkillName { get; set; }

	/// <summary> プライマリスキル説明</summary>
	public string PrimarySkillExplain { get; set; }

	/// <summary> セカンダリスキルID(>0の場合に有効)</summary>
	public int SecondarySkillId { get; set; }

	/// <summary> セカンダリスキルLV</summary>
	public int SecondarySkillLv { get; set; }

	/// <summary> セカンダリスキル使用回数</summary>
	public int SecondarySkillUsageCnt { get; set; }

	/// <summary> セカンダリスキル名</summary>
	public string SecondarySkillName { get; set; }

	/// <summary> セカンダリスキル説明</summary>
	public string SecondarySkillExplain { get; set; }

	/// <summary> new符表示フラグ 0:表示なし, 1:表示あり</summary>
	public int Isnew { get; set; }

	/// <summary> 検索結果判定用フラグ </summary>
	public bool IsSelected { get; set; }
}
