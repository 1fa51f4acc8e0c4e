/*
 * Adds per-card values for PvP and raid deck screens, plus constructors that take a card from one
 * table's row type. Each constructor turns its row into a JSON object with toRow and passes it to
 * Create along with a BrireFen.WebApi row type. It then chains to the constructor for that result
 * and sets the fields the chained call does not. Deck membership is a bitmask per mode, and deck
 * positions sit in a five-slot array per mode that is built on first write.
 */
using System.Reflection;
using BrireFen.WebApi;
using LitJson;

/// <summary>
/// カード情報の続き: もう一つの版のカード・デッキ画面が読む値 (属性, 限界突破の上限, 売却メダル, PvP とレイドの
/// デッキ, 選択) と, その版のテーブル (L_CARD, M_CARD, L_BOOK, L_TEMP_DECK, L_TEMP_RAID_DECK) からのコンストラクタ
/// </summary>
public partial class UserCard
{
    /// <summary>属性</summary>
    public MC_CardList.CardAttribute Attribute { get; set; }

    /// <summary>限界突破できる回数</summary>
    public int MaxLimitBreakCount { get; set; }

    /// <summary>売却メダル</summary>
    public int SellMedal { get; set; }

    /// <summary>PvP の特殊効果 (0 はなし)</summary>
    public int PvPEffectType { get; set; }

    /// <summary>カード一覧で選ばれているか</summary>
    public bool IsSelected { get; set; }

    /// <summary>使用している PvP デッキIDのビットマスク (-1 はどのデッキにも入っていない)</summary>
    public int PvPDeckIdBit { get; set; } = -1;

    /// <summary>使用しているレイドデッキIDのビットマスク (-1 はどのデッキにも入っていない)</summary>
    public int RaidDeckIdBit { get; set; } = -1;

    /// <summary>
    /// Holds the card's position in each deck, indexed by deck id minus one; it stays null until
    /// the first SetPvPDeckOrder or SetRaidDeckOrder call.
    /// </summary>
    private int[] pvpDeckOrder;
    private int[] raidDeckOrder;

    /// <summary>
    /// 所持カードから: 同じ列を持つプログラムのテーブルの行として読み, 所持にする
    /// </summary>
    public UserCard(L_CARD lUserCard) : this(toRow(lUserCard).Create(default(BrireFen.WebApi.L_CARD)))
    {
        // These values are copied from lUserCard after the chained constructor has run.
        this.Attribute = (MC_CardList.CardAttribute)lUserCard.ATTRIBUTE_TYPE;
        this.MaxLimitBreakCount = lUserCard.LIMIT_BREAK_MAX_CNT;
        this.SellMedal = lUserCard.SELL_CARD_MEDAL;
        this.PvPEffectType = lUserCard.PVP_SP_EFFECT_TYPE;
        // Set last, so it overrides whatever the chained constructor set.
        this.OwnType = CardOwnType.Owned;
    }

    /// <summary>
    /// マスターのカードから (素材など, 持っていないカード): 初期値の能力を今の能力にする
    /// </summary>
    public UserCard(M_CARD mCard) : this(toRow(mCard).Create(default(BrireFen.WebApi.L_CARD)))
    {
        // A master card has no owned id, so Id is -1, and the current stats take the master's
        // initial values.
        this.Id = -1;
        this.Attack = mCard.ATT_INIT;
        this.Defense = mCard.DEF_INIT;
        this.Hp = mCard.HP_INIT;
        this.Attribute = (MC_CardList.CardAttribute)mCard.ATTRIBUTE_TYPE;
        this.MaxLimitBreakCount = mCard.LIMIT_BREAK_MAX_CNT;
        this.SellMedal = mCard.SELL_CARD_MEDAL;
        // Master cards read SP_EFFECT_TYPE here, whereas owned cards read PVP_SP_EFFECT_TYPE.
        this.PvPEffectType = mCard.SP_EFFECT_TYPE;
        this.CoolTime = mCard.COOL_TIME;
    }

    /// <summary>
    /// 図鑑から
    /// </summary>
    public UserCard(L_BOOK lUserBook) : this(toRow(lUserBook).Create(default(BrireFen.WebApi.L_BOOK)))
    {
    }

    /// <summary>
    /// クエストのデッキから
    /// </summary>
    public UserCard(L_TEMP_DECK lTempDeck) : this(toRow(lTempDeck).Create(default(BrireFen.WebApi.L_TEMP_DECK)))
    {
        this.Attribute = (MC_CardList.CardAttribute)lTempDeck.ATTRIBUTE_TYPE;
    }

    /// <summary>
    /// レイドのデッキから
    /// </summary>
    public UserCard(L_TEMP_RAID_DECK lTempRaidDeck) : this(toRow(lTempRaidDeck).Create(default(BrireFen.WebApi.L_TEMP_DECK)))
    {
        // The raid row goes through the L_TEMP_DECK type; the attribute is then copied from the
        // raid row itself.
        this.Attribute = (MC_CardList.CardAttribute)lTempRaidDeck.ATTRIBUTE_TYPE;
    }

    /// <summary>
    /// 行の値を列名 (プロパティ名) で JSON のオブジェクトにする (null の列は入れない. float は double で)
    /// </summary>
    private static JsonData toRow(object row)
    {
        JsonData json = new JsonData();
        // Set as an object up front, so a row with no non-null properties still gives an empty
        // object.
        json.SetJsonType(JsonType.Object);
        foreach (PropertyInfo property in row.GetType().GetProperties())
        {
            object value = property.GetValue(row, null);
            // LitJson's JsonData(object) accepts a double but not a float, so a float column would
            // throw without this widening.
            if (value is float)
            {
                value = (double)(float)value;
            }
            // Null columns are skipped, so they are absent from the object rather than stored as
            // JSON nulls.
            if (value != null)
            {
                json[property.Name] = new JsonData(value);
            }
        }
        return json;
    }

    /// <summary>PvP デッキIDをビット情報に足す</summary>
    public void SetPvPDeckIdBit(int deckId)
    {
        this.PvPDeckIdBit = this.addDeckIdBit(this.PvPDeckIdBit, deckId);
    }

    /// <summary>レイドデッキIDをビット情報に足す</summary>
    public void SetRaidDeckIdBit(int deckId)
    {
        this.RaidDeckIdBit = this.addDeckIdBit(this.RaidDeckIdBit, deckId);
    }

    /// <summary>PvP デッキの並び順を設定する</summary>
    public void SetPvPDeckOrder(int deckId, int deckOrder)
    {
        setDeckOrder(ref this.pvpDeckOrder, deckId, deckOrder);
    }

    /// <summary>レイドデッキの並び順を設定する</summary>
    public void SetRaidDeckOrder(int deckId, int deckOrder)
    {
        setDeckOrder(ref this.raidDeckOrder, deckId, deckOrder);
    }

    /// <summary>PvP デッキに入っているかどうか</summary>
    public bool IsExistPvPDeck(int deckId)
    {
        return this.isInDeck(this.PvPDeckIdBit, deckId);
    }

    /// <summary>レイドデッキに入っているかどうか</summary>
    public bool IsExistRaidDeck(int deckId)
    {
        return this.isInDeck(this.RaidDeckIdBit, deckId);
    }

    /// <summary>PvP デッキの並び順 (設定されていなければ -1)</summary>
    public int GetPvPDeckOrder(int deckId)
    {
        // deckId 1 reads index 0. A deck id past the array, no array yet, or a slot never set
        // (slots start at -1) all give -1.
        return this.pvpDeckOrder == null || this.pvpDeckOrder.Length <= deckId - 1 ? -1 : this.pvpDeckOrder[deckId - 1];
    }

    /// <summary>
    /// ビットマスクにデッキIDのビットが立っているか (-1 はどのデッキにも入っていない)
    /// </summary>
    private bool isInDeck(int deckIdBit, int deckId)
    {
        int bit = this.convertDeckIdToBit(deckId);
        // -1 is checked first because all its bits are set, and it would otherwise match every
        // deck; otherwise every bit of the deck's bit must be present in the mask.
        return deckIdBit != -1 && bit == (deckIdBit & bit);
    }

    /// <summary>
    /// ビットマスクにデッキIDのビットを足す (-1 は空として始める)
    /// </summary>
    private int addDeckIdBit(int deckIdBit, int deckId)
    {
        // With a deck bit of 4, a mask of -1 becomes 0 | 4 = 4; adding a deck bit of 2 then gives
        // 6.
        return (deckIdBit == -1 ? 0 : deckIdBit) | this.convertDeckIdToBit(deckId);
    }

    /// <summary>
    /// デッキ (ID 1 から 5) の並び順を設定する. 並び順の配列は最初に -1 で作る.
    /// </summary>
    private static void setDeckOrder(ref int[] order, int deckId, int deckOrder)
    {
        // The array is created on first use with every slot at -1, so a deck without an order
        // reads as -1.
        if (order == null)
        {
            order = new int[] { -1, -1, -1, -1, -1 };
        }
        // Deck ids above 5 are ignored; deckId 3 writes index 2.
        if (order.Length > deckId - 1)
        {
            order[deckId - 1] = deckOrder;
        }
    }
}
