/*
 * Builds the card record for the collection and deck views from whichever database row is at hand:
 * an owned card, a card-book entry, a temporary deck entry, or a friend's leader card paired with
 * its master card. Each row-based constructor first runs the parameterless one, so any field it
 * does not copy stays at -1, null, false or -1 cast to the enum. Deck membership is kept in
 * DeckIdBit, where deck n sets bit n-1. Per-deck display order is kept in a private array indexed
 * by deck id minus one. Both start unset and are filled later by SetDeckIdBit and SetDeckOrder.
 */
using System;
using BrireFen.WebApi;

/// <summary>
/// コレクションビュー、デッキビュー用のカード情報クラス
/// </summary>
public partial class UserCard {
    /// <summary>
    /// Sets the sentinel values that the row-based constructors rely on. The enums receive -1 cast
    /// to their type, which need not be a named member of CharacterType, CardCategory, CardRarity
    /// or CardOwnType.
    /// </summary>
    public UserCard()
    {
        this.Id = -1;
        this.CardId = -1;
        this.BookId = -1;
        this.Name = null;
        this.Type = (CharacterType)(-1);
        this.Category = (CardCategory)(-1);
        this.Level = -1;
        this.MaxLevel = -1;
        this.SkillLevel = -1;
        this.SkillName = null;
        this.SkillExplain = null;
        this.LimitBreakCount = -1;
        this.MixExp = -1;
        this.MixGold = -1;
        this.Exp = -1;
        this.LevelBeginExp = -1;
        this.LevelEndExp = -1;
        this.InitAttack = -1;
        this.InitDefense = -1;
        this.InitHp = -1;
        this.Attack = -1;
        this.Defense = -1;
        this.Hp = -1;
        this.Cost = -1;
        this.Rarity = (CardRarity)(-1);
        this.SellPrice = -1;
        this.Favorite = false;
        this.IsNew = false;
        this.Illustrator = null;
        this.AssetName = null;
        this.AssetPath = null;
        // A DeckIdBit of -1 means no deck information at all. IsExistDeck answers false for it,
        // and SetDeckIdBit clears it to 0 before adding a bit, because -1 has every bit set and
        // would otherwise make every deck look present.
        this.DeckIdBit = -1;
        // While the order array is null, GetDeckOrder returns -1 for every deck; SetDeckOrder
        // creates the array.
        this.deckOrder = null;
        this.OwnType = (CardOwnType)(-1);
        this.SkillId = -1;
        this.IsLeader = false;
        this.CoolTime = -1;
        this.LimitBreak = -1;
        this.MaxAttack = -1;
        this.MaxDefense = -1;
        this.MaxHp = -1;
    }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="id">ID</param>
    /// <param name="cardId">カードID</param>
    /// <param name="name">カード名</param>
    /// <param name="type">カードの属性</param>
    /// <param name="category">カードの種類</param>
    /// <param name="level">Lv</param>
    /// <param name="maxlevel">最大Lv</param>
    /// <param name="skillLevel">スキルLv</param>
    /// <param name="skillName">スキル名</param>
    /// <param name="skillExplain">スキル説明</param>
    /// <param name="limitBreakCount">限界突破回数</param>
    /// <param name="mixExp">合成経験値</param>
    /// <param name="mixGold">合成ゴールド</param>
    /// <param name="exp">経験値</param>
    /// <param name="levelBeginExp">レベル開始時経験値</param>
    /// <param name="levelEndExp">レベル終了時経験値</param>
    /// <param name="initAttack">攻撃初期値</param>
    /// <param name="initDefense">防御初期値</param>
    /// <param name="initHp">HP初期値</param>
    /// <param name="attack">攻撃</param>
    /// <param name="defense">防御</param>
    /// <param name="hp">HP</param>
    /// <param name="cost">コスト</param>
    /// <param name="rarity">レアリティ</param>
    /// <param name="sellprice">売却価格</param>
    /// <param name="favorite">お気に入りかどうか</param>
    /// <param name="isNew">NEWかどうか</param>
    /// <param name="illustrator">絵師</param>
    /// <param name="assetName">アセット名</param>
    /// <param name="ownType">所持状態</param>
    /// <param name="deckIds">デッキIdリスト</param>
    /// <param name="deckOrders">デッキ並び順リスト</param>
    public UserCard(int id, int cardId, string name, CharacterType type, CardCategory category,
                    int level, int maxlevel, int skillLevel, string skillName, string skillExplain, int limitBreakCount,
                    int mixExp, int mixGold, int exp, int levelBeginExp, int levelEndExp,
                    int initAttack, int initDefense, int initHp, int attack, int defense, int hp, int cost,
                    CardRarity rarity, int sellprice, bool favorite, bool isNew, string illustrator,
                    string assetName, string assetPath, CardOwnType ownType, int[] deckIds, int[] deckOrders,
                    int skillId, bool isLeader, int coolTime, int limitBreak, int maxAttack, int maxDefense, int maxHp)
    {
        // This constructor does not chain to the parameterless one, and BookId is never assigned
        // here, so BookId keeps the int default of 0 instead of -1.
        this.Id = id;
        this.CardId = cardId;
        this.Name = name;
        this.Type = type;
        this.Category = category;
        this.Level = level;
        this.MaxLevel = maxlevel;
        this.SkillLevel = skillLevel;
        this.SkillName = skillName;
        this.SkillExplain = skillExplain;
        this.LimitBreakCount = limitBreakCount;
        this.MixExp = mixExp;
        this.MixGold = mixGold;
        this.Exp = exp;
        this.LevelBeginExp = levelBeginExp;
        this.LevelEndExp = levelEndExp;
        this.InitAttack = initAttack;
        this.InitDefense = initDefense;
        this.InitHp = initHp;
        this.Attack = attack;
        this.Defense = defense;
        this.Hp = hp;
        this.Cost = cost;
        this.Rarity = rarity;
        this.SellPrice = sellprice;
        this.Favorite = favorite;
        this.IsNew = isNew;
        this.Illustrator = illustrator;
        this.AssetName = assetName;
        this.AssetPath = assetPath;
        // Deck ids are folded into a bitmask here. A null or empty deckIds gives 0, not -1, so
        // IsExistDeck then answers false through the mask test rather than through the sentinel
        // check.
        this.DeckIdBit = this.calcDeckIdBit(deckIds);
        // The caller's array is kept by reference, so later SetDeckOrder calls write into it and
        // the caller sees those writes. Its length decides which deck ids SetDeckOrder and
        // GetDeckOrder accept.
        this.deckOrder = deckOrders;
        this.OwnType = ownType;

        this.SkillId = skillId;
        this.IsLeader = isLeader;
        this.CoolTime = coolTime;
        this.LimitBreak = limitBreak;
        this.MaxAttack = maxAttack;
        this.MaxDefense = maxDefense;
        this.MaxHp = maxHp;
    }

    /// <summary>
    /// DB検索結果のカード情報からコンストラクタ
    /// </summary>
    /// <param name="lUserCard">カード情報</param>
    public UserCard(BrireFen.WebApi.L_CARD lUserCard) : this()
    {
        // Only fields present on an owned-card row are copied. DeckIdBit and the deck order stay
        // unset until SetDeckIdBit or SetDeckOrder is called, and IsLeader, CoolTime, LimitBreak
        // and the max stats keep their defaults.
        this.Id = lUserCard.ID;
        this.CardId = lUserCard.CARDID;
        this.BookId = lUserCard.BOOKID;
        this.Name = lUserCard.CARDNAME;
        this.Type = (CharacterType)lUserCard.TYPE;
        this.Category = (CardCategory)lUserCard.CARDCATEGORY;
        this.Level = lUserCard.LV;
        this.MaxLevel = lUserCard.LVMAX;
        this.SkillLevel = lUserCard.SKILLLV;
        this.SkillName = lUserCard.SKILLNAME;
        this.SkillExplain = lUserCard.SKILLEXPLAIN;
        this.LimitBreakCount = lUserCard.LIMITBREAKCOUNT;
        this.MixExp = lUserCard.MIXGETEXP;
        this.MixGold = lUserCard.MIXGETGOLD;
        this.Exp = lUserCard.EXP;
        this.LevelBeginExp = lUserCard.LVBEGINEXP;
        this.LevelEndExp = lUserCard.LVENDEXP;
        this.InitAttack = lUserCard.ATTINIT;
        this.InitDefense = lUserCard.DEFINIT;
        this.InitHp = lUserCard.HPINIT;
        this.Attack = lUserCard.ATT;
        this.Defense = lUserCard.DEF;
        this.Hp = lUserCard.HP;
        this.Cost = lUserCard.COST;
        this.Rarity = (CardRarity)lUserCard.RARE;
        this.SellPrice = lUserCard.SELLPRICE;
        // FAVORITE and ISNEW count as true only when exactly 1; 0, -1 or any other value gives
        // false.
        this.Favorite = lUserCard.FAVORITE == 1 ? true : false;
        this.IsNew = lUserCard.ISNEW == 1 ? true : false;
        this.Illustrator = lUserCard.ILLUSTRATOR;
        this.AssetName = lUserCard.ASSETNAME;
        this.AssetPath = lUserCard.ASSETPATH;
        // A row from this source is always marked Owning, whatever the row holds.
        this.OwnType = CardOwnType.Owning;
        this.SkillId = lUserCard.SKILLID;
    }

    /// <summary>
    /// DB検索結果のカード情報からコンストラクタ
    /// </summary>
    /// <param name="lUserBook">カード情報</param>
    public UserCard(BrireFen.WebApi.L_BOOK lUserBook) : this()
    {
        // Id is not copied and stays -1; a book entry is identified here only by CardId and
        // BookId.
        this.CardId = lUserBook.CARDID;
        this.BookId = lUserBook.BOOKID;
        this.Name = lUserBook.CARDNAME;
        this.Type = (CharacterType)lUserBook.TYPE;
        this.SkillName = lUserBook.SKILLNAME;
        this.SkillExplain = lUserBook.SKILLEXPLAIN;
        // Attack, Defense and Hp take the row's initial values ATTINIT, DEFINIT and HPINIT, while
        // InitAttack, InitDefense and InitHp themselves stay -1.
        this.Attack = lUserBook.ATTINIT;
        this.Defense = lUserBook.DEFINIT;
        this.Hp = lUserBook.HPINIT;
        this.Cost = lUserBook.COST;
        this.Rarity = (CardRarity)lUserBook.RARE;
        this.IsNew = lUserBook.ISNEW == 1 ? true : false;
        this.Illustrator = lUserBook.ILLUSTRATOR;
        // OwnType is cast straight from the row's int, so a value with no enum member yields an
        // unnamed enum value rather than an error.
        this.OwnType = (CardOwnType)(lUserBook.OWNTYPE);
        // For a NotFound entry the asset name and path are forced to null even if the row carries
        // them, so no asset reference reaches the view for that card.
        if (this.OwnType == CardOwnType.NotFound)
        {
            this.AssetName = null;
            this.AssetPath = null;
        }
        else
        {
            this.AssetName = lUserBook.ASSETNAME;
            this.AssetPath = lUserBook.ASSETPATH;
        }
    }

    /// <summary>
    /// DB検索結果のカード情報からコンストラクタ
    /// </summary>
    /// <param name="lTempDeck">カード情報</param>
    public UserCard(BrireFen.WebApi.L_TEMP_DECK lTempDeck) : this()
    {
        // Only these eleven values are copied from the temporary deck row; Id, BookId, Level, Cost
        // and OwnType stay at their defaults.
        this.CardId = lTempDeck.CARDID;
        this.Name = lTempDeck.CARDNAME;
        this.Type = (CharacterType)lTempDeck.TYPE;
        this.SkillLevel = lTempDeck.SKILLLV;
        this.Attack = lTempDeck.ATT;
        this.Defense = lTempDeck.DEF;
        this.Hp = lTempDeck.HP;
        this.Rarity = (CardRarity)lTempDeck.RARE;
        this.SkillId = lTempDeck.SKILLID;
        // IsLeader is true only when ISLEADER is exactly 1.
        this.IsLeader = lTempDeck.ISLEADER == 1;
        this.CoolTime = lTempDeck.COOLTIME;
    }


    /// <summary>
    /// DB検索結果の応援カード情報からコンストラクタ
    /// </summary>
    /// <param name="lFriend">応援カードのユーザーの情報</param>
    /// <param name="mCard">マスターカードの情報</param>
    public UserCard(BrireFen.WebApi.L_FRIEND lFriend, BrireFen.WebApi.M_CARD mCard) : this()
    {
        // CardId comes from the friend's LEADERCARDID and the descriptive fields come from mCard,
        // so mCard has to be the master row for that same card; nothing here checks that they
        // match.
        this.CardId = lFriend.LEADERCARDID;
        this.Name = mCard.CARDNAME;
        this.Type = (CharacterType)mCard.TYPE;
        this.Level = lFriend.CARDLV;
        // MaxLevel adds ten levels per limit break to the master maximum: LVMAX 50 with
        // LIMITBREAKCOUNT 2 gives 50 + 2 × 10 = 70.
        this.MaxLevel = mCard.LVMAX + (lFriend.LIMITBREAKCOUNT * 10);
        this.SkillLevel = lFriend.SKILLLV;
        // Skill name and explanation come from the friend row, but SkillId is taken from the
        // master card.
        this.SkillName = lFriend.SKILLNAME;
        this.SkillExplain = lFriend.SKILLEXPLAIN;
        this.LimitBreakCount = lFriend.LIMITBREAKCOUNT;
        this.Exp = lFriend.CARDEXP;
        this.Attack = lFriend.ATT;
        this.Defense = lFriend.DEF;
        this.Hp = lFriend.HP;
        this.Cost = mCard.COST;
        this.Rarity = (CardRarity)mCard.RARE;
        this.SellPrice = mCard.SELLPRICE;
        this.Illustrator = mCard.ILLUSTRATOR;
        this.AssetName = mCard.ASSETNAME;
        this.AssetPath = mCard.ASSETPATH;
        this.OwnType = CardOwnType.None;

        this.SkillId = mCard.SKILLID;
    }

    /// <summary>
    /// ID
    /// </summary>
    public int Id { get; set; }
    /// <summary>
    /// カードID
    /// </summary>
    public int CardId { get; set; }
    /// <summary>
    /// カード図鑑ID
    /// </summary>
    public int BookId { get; set; }
    /// <summary>
    /// カード名
    /// </summary>
    public string Name { get; set; }
    /// <summary>
    /// カードの属性
    /// </summary>
    public CharacterType Type { get; set; }
    /// <summary>
    /// カードの種類
    /// </summary>
    public CardCategory Category { get; set; }
    /// <summary>
    /// Lv
    /// </summary>
    public int Level { get; set; }
    /// <summary>
    /// 最大Lv
    /// </summary>
    public int MaxLevel { get; set; }
    /// <summary>
    /// スキルLv
    /// </summary>
    public int SkillLevel { get; set; }
    /// <summary>
    /// スキル名
    /// </summary>
    public string SkillName { get; set; }
    /// <summary>
    /// スキル説明
    /// </summary>
    public string SkillExplain { get; set; }
    /// <summary>
    /// 限界突破回数
    /// </summary>
    public int LimitBreakCount { get; set; }
    /// <summary>
    /// 合成経験値
    /// </summary>
    public int MixExp { get; set; }
    /// <summary>
    /// 合成ゴールド
    /// </summary>
    public int MixGold { get; set; }
    /// <summary>
    /// 経験値
    /// </summary>
    public int Exp { get; set; }
    /// <summary>
    /// レベル開始時経験値
    /// </summary>
    public int LevelBeginExp { get; set; }
    /// <summary>
    /// レベル終了時経験値
    /// </summary>
    public int LevelEndExp { get; set; }
    /// <summary>
    /// 攻撃初期値
    /// </summary>
    public int InitAttack { get; set; }
    /// <summary>
    /// 防御初期値
    /// </summary>
    public int InitDefense { get; set; }
    /// <summary>
    /// HP初期値
    /// </summary>
    public int InitHp { get; set; }
    /// <summary>
    /// 攻撃
    /// </summary>
    public int Attack { get; set; }
    /// <summary>
    /// 防御
    /// </summary>
    public int Defense { get; set; }
    /// <summary>
    /// HP
    /// </summary>
    public int Hp { get; set; }
    /// <summary>
    /// コスト
    /// </summary>
    public int Cost { get; set; }
    /// <summary>
    /// レアリティ
    /// </summary>
    public CardRarity Rarity { get; set; }
    /// <summary>
    /// 売却価格
    /// </summary>
    public int SellPrice { get; set; }
    /// <summary>
    /// お気に入りかどうか
    /// </summary>
    public bool Favorite { get; set; }
    /// <summary>
    /// NEWかどうか
    /// </summary>
    public bool IsNew { get; set; }
    /// <summary>
    /// 絵師
    /// </summary>
    public string Illustrator { get; set; }
    /// <summary>
    /// アセット名
    /// </summary>
    public string AssetName { get; set; }
    /// <summary>
    /// アセットパス
    /// </summary>
    public string AssetPath { get; set; }
    /// <summary>
    /// デッキIDをビットに変換した値
    /// </summary>
    public int DeckIdBit { get; set; }
    /// <summary>
    /// 所持状態
    /// </summary>
    public CardOwnType OwnType { get; set; }
    /// <summary>
    /// スキルID
    /// </summary>
    public int SkillId { get; set; }
    /// <summary>
    /// リーダーカードかどうか
    /// </summary>
    public bool IsLeader { get; set; }
    /// <summary>
    /// クールタイム
    /// </summary>
    public int CoolTime { get; set; }
    /// <summary>
    /// 限界突破
    /// </summary>
    public int LimitBreak { get; set; }
    /// <summary>
    /// 攻撃力最大
    /// </summary>
    public int MaxAttack { get; set; }
    /// <summary>
    /// 防御力最大
    /// </summary>
    public int MaxDefense { get; set; }
    /// <summary>
    /// HP最大
    /// </summary>
    public int MaxHp { get; set; }

    /// <summary>
    /// 使用しているデッキIDのビットマスクを計算する
    /// </summary>
    /// <param name="deckIds">使用しているデッキIdリスト</param>
    /// <returns>ビットマスク</returns>
    private int calcDeckIdBit(int[] deckIds)
    {
        // Starts from 0, so a null or empty list yields an empty mask rather than the -1 sentinel.
        int deckIdBit = 0;

        if (deckIds != null && deckIds.Length > 0)
        {
            deckIdBit = 0;
            for(int i = 0; i < deckIds.Length; i++)
            {
                // Entries are passed through convertDeckIdToBit before the OR. For
                // example, {1, 3} gives 5, and duplicates have no extra effect.
                deckIdBit |= this.convertDeckIdToBit(deckIds[i]);
            }
        }

        // The result has one bit per distinct deck id; for ids 1 to 5 it lies between 0 and 31.
        return deckIdBit;
    }


    /// <summary>
    /// デッキIDをビット情報に設定する
    /// </summary>
    /// <param name="deckId">ビットに設定したいデッキID</param>
    public void SetDeckIdBit(int deckId)
    {
        // The -1 sentinel is cleared to 0 first. ORing a bit into -1 would leave every bit set,
        // and IsExistDeck would then report every deck.
        if (this.DeckIdBit == -1)
        {
            this.DeckIdBit = 0;
        }

        // Deck 2 gives bit value 2, so from a DeckIdBit of 1 the line below yields 1 | 2 = 3.
        // Repeating a deck id leaves the value unchanged.
        int deckIdBit = this.convertDeckIdToBit(deckId);

        this.DeckIdBit = this.DeckIdBit | (deckIdBit == -1 ? 0 : deckIdBit);
    }


    /// <summary>
    /// デッキIDをビットの値に変換する
    /// </summary>
    /// <param name="deckId">デッキID</param>
    /// <returns>ビットの値</returns>
    private int convertDeckIdToBit(int deckId)
    {
        // Computes 2 to the power deckId - 1 by repeated doubling: deck 1 gives 1, deck 3 gives 4,
        // deck 5 gives 16.
        int result = 1;

        // A deckId of 0 or below skips the loop and returns 1, the same bit as deck 1. Deck 32
        // reaches the sign bit, and larger ids overflow, which in an unchecked context ends at 0.
        for(int i = 0; i < deckId - 1; i++)
        {
            result *= 2;
        }

        return result;
    }


    /// <summary>
    /// Display order per deck, with slot deckId - 1 holding the position for that deck and -1
    /// meaning none. It is null, a caller-supplied array, or five slots created by SetDeckOrder.
    /// </summary>
    private int[] deckOrder;

    /// <summary>
    /// デッキ並び順を設定する
    /// </summary>
    /// <param name="deckId">設定対象のデッキID</param>
    /// <param name="deckOrder">デッキの並び順</param>
    public void SetDeckOrder(int deckId, int deckOrder)
    {
        if (this.deckOrder == null)
        {
            // Created on first use with five slots, decks 1 to 5, all set to -1, so decks that are
            // never given an order still report -1.
            this.deckOrder = new int[5];
            for(int i = 0; i < this.deckOrder.Length; i++)
            {
                this.deckOrder[i] = -1;
            }
        }

        // A deckId past the end of the array is ignored without error. With five slots, deck 6
        // writes nothing and GetDeckOrder(6) returns -1.
        if (this.deckOrder.Length > deckId - 1)
        {
            this.deckOrder[deckId - 1] = deckOrder;
        }
    }


    /// <summary>
    /// カードIDを設定する
    /// </summary>
    /// <param name="cardId">カードID</param>
    public void SetCardId(int cardId)
    {
        // Only CardId changes; BookId, names and stats are not refreshed to match the new card.
        this.CardId = cardId;
    }


    /// <summary>
    /// カード図鑑IDを設定する
    /// </summary>
    /// <param name="bookId">カード図鑑ID</param>
    public void SetBookId(int bookId)
    {
        this.BookId = bookId;
    }


    /// <summary>
    /// 攻撃力を設定する
    /// </summary>
    /// <param name="attack">攻撃力</param>
    public void SetAttack(int attack)
    {
        // Only the current value changes; InitAttack and MaxAttack are left as they were.
        this.Attack = attack;
    }


    /// <summary>
    /// 防御力を設定する
    /// </summary>
    /// <param name="defense">防御力</param>
    public void SetDefense(int defense)
    {
        this.Defense = defense;
    }


    /// <summary>
    /// HPを設定する
    /// </summary>
    /// <param name="hp">HP</param>
    public void SetHp(int hp)
    {
        this.Hp = hp;
    }


    /// <summary>
    /// NEWかどうかを設定する
    /// </summary>
    /// <param name="value">NEWかどうか</param>
    public void SetIsNew(bool value)
    {
        this.IsNew = value;
    }


    /// <summary>
    /// お気に入りかどうかを設定する
    /// </summary>
    /// <param name="value">お気に入りかどうか</param>
    public void SetFavorite(bool value)
    {
        this.Favorite = value;
    }


    /// <summary>
    /// デッキに入っているかどうか
    /// </summary>
    /// <param name="deckId">調べたいデッキID</param>
    /// <returns>デッキに入っているならtrue</returns>
    public bool IsExistDeck(int deckId)
    {
        // The -1 sentinel has every bit set, so the mask test would pass for any deck; this check
        // reports no membership instead.
        if (this.DeckIdBit == -1)
        {
            return false;
        }

        int deckIdBit = this.convertDeckIdToBit(deckId);

        // The deck's bit must be set in DeckIdBit. With DeckIdBit 5, deck 3 gives 4 & 5 = 4 and
        // returns true, while deck 2 gives 2 & 5 = 0 and returns false.
        return deckIdBit == (this.DeckIdBit & deckIdBit);
    }


    /// <summary>
    /// デッキ並び順を取得する
    /// </summary>
    /// <param name="deckId">取得対象のデッキID</param>
    /// <returns>並び順</returns>
    public int GetDeckOrder(int deckId)
    {
        // With no order array, no order has been recorded or supplied for any deck.
        if (this.deckOrder == null)
        {
            return -1;
        }

        // Decks beyond the array length also answer -1, matching the silent skip in SetDeckOrder.
        if (this.deckOrder.Length <= deckId - 1)
        {
            return -1;
        }

        // In an array created by SetDeckOrder, a slot that was never written still holds -1. A
        // caller-supplied array returns whatever it holds.
        return this.deckOrder[deckId - 1];
    }
}
