/*
 * Turns locally stored card, book, deck and status rows into UserCard lists, filters and sorts
 * them, and builds Unity card objects with overlay marks. Each user card list method loads L_CARD
 * rows, keeps the ones its screen needs, then passes them through updateDeckInfo so deck
 * membership and order are set before callers narrow them with ApplyCardTypeFilter or order them
 * with SortCardList. The mark sprite properties must be assigned before the matching mark methods
 * run, since setIcon uses whichever sprite the property holds. Static helpers supply display text,
 * mixing experience and sort labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using BrireFen.WebApi;
using UnityEngine;

/// <summary>
/// カードモデルを取得するクラスを提供します。
/// </summary>
public class CardModel
{
    #region ソート時DB取得値用文言定数
    /// <summary>
    /// Keys looked up through CommonText.Get in GetCardSortLabelText.
    /// </summary>
    const string AttackSortTypeTextName = "AttackSort";
    const string DefenseSortTypeTextName = "DefenseSort";
    const string HpSortTypeTextName = "HpSort";
    const string StrengthenCardSortTypeTextName = "StrengthenCardSort";
    const string CostSortTypeTextName = "CostSort";
    const string RaritySortTypeTextName = "RaritySort";
    const string FavoriteSortTypeTextName = "FavoriteSort";
    const string GotDateSortTypeTextName = "GotDateSort";
    const string LevelSortTypeTextName = "LevelSort";
    const string CardIdSortTypeTextName = "CardIdSort";
    const string BookIdSortTypeTextName = "CardIdSort";
    #endregion //　ソート時DB取得値用文言定数

    #region フィールド
    /// <summary>
    /// ソートで使用するクラス
    /// </summary>
    public static CardSortType UserCardSortType = CardSortType.Level;
    #endregion //　フィールド

    #region コンストラクタ
    public CardModel()
    {
    }
    #endregion

    #region プロパティ
    /// <summary>
    /// 新規獲得マークのスプライト
    /// </summary>
    public Sprite NewMark { get; set; }

    /// <summary>
    /// デッキ編成中マークのスプライト
    /// </summary>
    public Sprite UsedInDeckMark { get; set; }

    /// <summary>
    /// カード選択可能時にデッキ編成中のカードに表示するマークのスプライト
    /// </summary>
    public Sprite SelectUsedInDeckMark { get; set; }

    /// <summary>
    /// お気に入りマークのスプライト
    /// </summary>
    public Sprite FavoriteMark { get; set; }

    /// <summary>
    /// 選択したマークのスプライト
    /// </summary>
    public Sprite[] CheckedMark { get; set; } 
    #endregion

    #region メソッド

    #region ユーザーデータ取得関係
    /// <summary>
    /// 未マックス化カードリセットの対象になるユーザーカードリストを取得
    /// </summary>
    public List<UserCard> GetUserLimitBreakCardList()
    {
        // ユーザーカードリストを取得
        List<UserCard> userCardList = new List<UserCard>();
		// Keeps only Normal-category cards whose LIMITBREAKCOUNT is below 4; a card at 4 or more,
		// or of any other category, is left out.
		List<BrireFen.WebApi.L_CARD> lUserCardList = LocalDataController.GetData<BrireFen.WebApi.L_CARD>();
		if (lUserCardList != null && lUserCardList.Count > 0)
		{
			foreach (BrireFen.WebApi.L_CARD lUserCard in lUserCardList)
			{
				if (lUserCard.LIMITBREAKCOUNT < 4 &&
				    lUserCard.CARDCATEGORY == (int)CardCategory.Normal)
                {
					userCardList.Add(new UserCard(lUserCard));
				}
			}
		}
        
        updateDeckInfo(ref userCardList);

        // ユーザーカードを返却
        return userCardList;
    }

    /// <summary>
    /// 指定された条件を満たす限界突破ターゲットカード情報のリストを取得して返却
    /// </summary>
    public List<UserCard> GetUserLimitBreakTargetCardList(int iD, int cardId, CardRarity rare)
    {
        var userCardList = new List<UserCard>();

        // Starts from the full owned list, which already has deck information applied, so
        // DeckIdBit is filled in for cards that appear in a deck.
        var listcards = GetUserCardList();

        if (listcards != null && listcards.Count > 0)
        {
			for (int i = 0; i < listcards.Count; i++ )
			{
				// Only cards whose DeckIdBit is still -1 are candidates.
				if (listcards[i].DeckIdBit == -1)
				{
					// A candidate qualifies either as a Normal card with the same CardId other
					// than the card whose Id is iD, or as a LimitBreak card of exactly the given
					// rarity.
					if (listcards[i].CardId == cardId && listcards[i].Category == CardCategory.Normal && listcards[i].Id != iD)
					{
						userCardList.Add(listcards[i]);
					}
					else if (listcards[i].Category == CardCategory.LimitBreak && listcards[i].Rarity == rare)
					{
						userCardList.Add(listcards[i]);
					}
				}
			}
        }

        return userCardList;
    }


   
    


    /// <summary>
    /// カード強化に使用できるユーザーカードリストを取得
    /// </summary>
    public List<UserCard> GetUserStrengthenCardList()
    {
        // ユーザーカードリストを取得
        List<UserCard> userCardList = new List<UserCard>();
		List<BrireFen.WebApi.L_CARD> lUserCardList = LocalDataController.GetData<BrireFen.WebApi.L_CARD>();
		if (lUserCardList != null && lUserCardList.Count > 0)
		{
			foreach (BrireFen.WebApi.L_CARD lUserCard in lUserCardList)
			{
				// Only Normal-category cards are offered here; other categories are dropped before
				// deck flags are set.
				if (lUserCard.CARDCATEGORY == (int)CardCategory.Normal)
				{
					userCardList.Add(new UserCard(lUserCard));
				}
			}

		}

        updateDeckInfo(ref userCardList);

        // ユーザーカードを返却
        return userCardList;
    }

    /// <summary>
    /// ユーザーが持っている全てのカードリストを取得
    /// </summary>
    public List<UserCard> GetUserCardList()
    {
        // ユーザーカードリストを取得
        List<UserCard> userCardList = new List<UserCard>();
		List<BrireFen.WebApi.L_CARD> lUserCardList = LocalDataController.GetData<BrireFen.WebApi.L_CARD>();
		// Every stored card is wrapped regardless of category; an empty or null result still
		// returns an empty list after the deck pass.
		if (lUserCardList != null && lUserCardList.Count > 0)
		{
			for (int i = 0; i < lUserCardList.Count; i++ )
			{
				userCardList.Add(new UserCard(lUserCardList[i]));
			}
		}
        
        updateDeckInfo(ref userCardList);

        // ユーザーカードを返却
        return userCardList;
    }

    /// <param name="userCardList"></param>
    private void updateDeckInfo(ref List<UserCard> userCardList)
    {
		// For each U_DECK row, finds the card whose Id equals IDCARDID and records that deck id
		// and its position; deck rows pointing to cards not in the list are ignored. An empty or
		// null card list skips the deck query entirely.
		if (userCardList != null && userCardList.Count > 0)
		{
	        // デッキ情報の編成フラグを立てる
	        List<BrireFen.WebApi.U_DECK> uDeckList = LocalDataController.GetData<BrireFen.WebApi.U_DECK>();
			if (uDeckList != null)
			{
				for (int i = 0; i < uDeckList.Count; i++ )
				{
					// Find returns the first match, so each deck row marks at most one card.
					UserCard userCard = userCardList.Find(obj => obj.Id == uDeckList[i].IDCARDID);

					if (userCard != null)
					{
						userCard.SetDeckIdBit(uDeckList[i].DECKID);
						userCard.SetDeckOrder(uDeckList[i].DECKID, uDeckList[i].DECKORDER);
					}
				}
			}
		}
	}

    /// <summary>
    /// カード図鑑のカード情報リストを取得
    /// </summary>
    public List<UserCard> GetCardBookList()
    {
        // ユーザーカードリストを取得しLUserCard型のリストに格納
        List<UserCard> cardBookList = new List<UserCard>();
        List<BrireFen.WebApi.L_BOOK> lBookList = LocalDataController.GetData<BrireFen.WebApi.L_BOOK>();

        if (lBookList != null && lBookList.Count > 0)
        {
            foreach (BrireFen.WebApi.L_BOOK l_book in lBookList)
            {
                // Book entries are wrapped one-to-one in UserCard with no deck information, unlike
                // the owned-card lists.
                UserCard userCard = new UserCard(l_book);
                cardBookList.Add(userCard);
            }
        }

        // ユーザーカードリストを返却
        return cardBookList;
    }

    public int GetCardMaxStockCount()
    {
        // -1 is returned when no U_STATUS row exists; otherwise the first row's CARDMAX is used.
        int cardMaxCount = -1;

        List<BrireFen.WebApi.U_STATUS> uStatusList = LocalDataController.GetData<BrireFen.WebApi.U_STATUS>();
        
        if (uStatusList != null && uStatusList.Count > 0)
        {
        	cardMaxCount = uStatusList[0].CARDMAX;
        }

        return cardMaxCount;
    }
    #endregion

    #region テキスト生成
	/// <summary>
	/// カードレアリティを名称を返却
	/// </summary>
	/// <returns>カードレアリティの名称</returns>
	/// <param name="rarity">Rarity.</param>
	public static string ConvertCardRarity(CardRarity rarity)
	{
		// Rarities without a case fall through to a null result.
		switch (rarity)
		{
			case CardRarity.Normal:
				return CommonText.Get("RarityNormal");

			case CardRarity.NormalPlus:
				return CommonText.Get("RarityNormalPlus");

			case CardRarity.Rare:
				return CommonText.Get("RarityRare");

			case CardRarity.RarePlus:
				return CommonText.Get("RarityRarePlus");

			case CardRarity.SRare:
				return CommonText.Get("RaritySRare");

			case CardRarity.SRarePlus:
				return CommonText.Get("RaritySRarePlus");

			case CardRarity.SSRare:
				return CommonText.Get("RaritySSRare");

			case CardRarity.SSRarePlus:
				return CommonText.Get("RaritySSRarePlus");

			default:
				break;
		}
		return null;
	}

	/// <summary>
	/// カードタイプを名称を返却
	/// </summary>
	/// <returns>カードタイプの名称</returns>
	/// <param name="cardType">Card type.</param>
	public static string ConvertCardType(CharacterType cardType)
	{
        // Maps each character type to its text key, with Unit using the CharacterType_Group key;
        // unlisted types return null.
        switch (cardType)
        {
            case CharacterType.Miku:
                return CommonText.Get("CharacterType_Miku");

            case CharacterType.Rin:
                return CommonText.Get("CharacterType_Rin");

            case CharacterType.Len:
                return CommonText.Get("CharacterType_Len");

            case CharacterType.Luka:
                return CommonText.Get("CharacterType_Luka");

            case CharacterType.Meiko:
                return CommonText.Get("CharacterType_Meiko");

            case CharacterType.Kaito:
                return CommonText.Get("CharacterType_Kaito");

            case CharacterType.Unit:
                return CommonText.Get("CharacterType_Group");

            default:
                break;
        }
		return null;
	}

	/// <summary>
	/// カードの画像サイズのテキストを返却
	/// </summary>
	/// <returns>カードの画像サイズを表す接尾辞</returns>
	/// <param name="cardSize">Card size.</param>
	public static string ConvertCardSize(CardSpriteSize cardSize)
	{
		// Returns the suffix for a sprite size, for example Medium gives _M; other values give an
		// empty string.
		switch (cardSize)
		{
			case CardSpriteSize.Small:
				return "_S";

			case CardSpriteSize.Medium:
				return "_M";

			case CardSpriteSize.Large:
				return "_L";

			default:
				break;
		}
		return string.Empty;
	}
	#endregion

	#region スプライトの作成・分割

	/// <summary>
	/// 指定されたフォルダからカードのスプライトを作成してリストで返却
	/// </summary>
	/// <param name="cardSpritePrefab">カードのプレハブ</param>
	/// <param name="texture2dDic">テクスチャリスト</param>
	/// <param name="cardDataList">カード情報のリスト</param>
	public List<GameObject> CreateCardThumbnailObjects(GameObject cardSpritePrefab, Dictionary<int, Texture2D> texture2dDic, List<UserCard> cardDataList)
	{
		List<GameObject> cardList = null;
		// A null or empty card list returns null rather than an empty list.
		if (cardDataList != null && cardDataList.Count > 0)
		{
			cardList = new List<GameObject>();
		
			foreach (UserCard userCard in cardDataList)
			{
				// Each card gets its own prefab instance at the origin, and SetCardData runs only
				// when the prefab carries a CardSpriteComponent.
				GameObject instanceObject = (GameObject)UnityEngine.Object.Instantiate(cardSpritePrefab, Vector3.zero, Quaternion.identity);
				CardSpriteComponent instanceCard = instanceObject.GetComponent<CardSpriteComponent>();
				if(instanceCard != null)
				{
					instanceCard.SetCardData(userCard);
				}
				
				UI2DSprite instanceSprite = instanceObject.GetComponent<UI2DSprite>();

				if (instanceSprite != null)
				{
					// Locked cards show the texture stored under key -1, if present, and lose
					// their MeshRenderer and BoxCollider2D; Unity's Destroy takes effect at the
					// end of the frame, so those components still exist when this method returns.
					if (userCard.OwnType == CardOwnType.Lock)
					{
						if (texture2dDic.ContainsKey(-1))
						{
							instanceSprite.sprite2D = Common.CreateSprite(texture2dDic[-1]);
						}

						MeshRenderer instanceRenderer = instanceObject.GetComponent<MeshRenderer>();
						if (instanceRenderer != null)
						{
							UnityEngine.Object.Destroy(instanceRenderer);
						}
						BoxCollider2D instanceColider = instanceObject.GetComponent<BoxCollider2D>();
						if (instanceColider != null)
						{
							UnityEngine.Object.Destroy(instanceColider);
						}
					}
					else if(texture2dDic.ContainsKey(userCard.CardId))
					{
						// Unlocked cards use the texture keyed by CardId; when none is present the
						// prefab's sprite is kept.
						instanceSprite.sprite2D = Common.CreateSprite(texture2dDic[userCard.CardId]);
					}

				}
				cardList.Add(instanceObject);
			}
		}
		return cardList;
	}

	/// <param name="cardSpritePrefab">カードのプレハブ</param>
	/// <param name="cardDataList">カード情報のリスト</param>
	public List<CardSpriteComponent> CreateCardSpriteComponents(GameObject cardSpritePrefab, List<UserCard> cardDataList)
	{
		// Same per-card instantiation as CreateCardThumbnailObjects but without assigning
		// textures, returning each instance's CardSpriteComponent; null or empty input returns
		// null.
		List<CardSpriteComponent> cardSpriteComponents = null;
		if (cardDataList != null && cardDataList.Count > 0)
		{
			cardSpriteComponents = new List<CardSpriteComponent>();
			
			foreach (UserCard userCard in cardDataList)
			{
				GameObject instanceObject = (GameObject)UnityEngine.Object.Instantiate(cardSpritePrefab, Vector3.zero, Quaternion.identity);
				CardSpriteComponent instanceCard = instanceObject.GetComponent<CardSpriteComponent>();
				if(instanceCard != null)
				{
					instanceCard.SetCardData(userCard);
				}
				// Locked cards lose their MeshRenderer and BoxCollider2D as in the thumbnail
				// method, but keep the prefab's sprite.
				if (userCard.OwnType == CardOwnType.Lock)
				{
					MeshRenderer instanceRenderer = instanceObject.GetComponent<MeshRenderer>();
					if (instanceRenderer != null)
					{
						UnityEngine.Object.Destroy(instanceRenderer);
					}
					BoxCollider2D instanceColider = instanceObject.GetComponent<BoxCollider2D>();
					if (instanceColider != null)
					{
						UnityEngine.Object.Destroy(instanceColider);
					}
				}
				
				// One entry is added per card, in input order.
				cardSpriteComponents.Add(instanceCard);
			}
		}
		return cardSpriteComponents;
	}

	/// <summary>
	/// カード情報が空のカードオブジェクトを生成して返す
	/// </summary>
	/// <returns>カードのスプライトコンポーネント</returns>
	/// <param name="cardSpritePrefab">カードのプレハブ</param>
	public CardSpriteComponent CreateEmptyCardSpriteComponents(GameObject cardSpritePrefab)
	{
        // The instance keeps whatever data the prefab carries; no SetCardData call is made.
        GameObject instanceObject = (GameObject)UnityEngine.Object.Instantiate(cardSpritePrefab, Vector3.zero, Quaternion.identity);
        return instanceObject.GetComponent<CardSpriteComponent>();
	}
	#endregion//スプライトの作成

	#region テーブル登録関係
    /// <summary>
    /// 指定されたユーザーカードリストを更新
    /// </summary>
    public void RegistUserCardList(List<BrireFen.WebApi.L_CARD> lUserCardList)
    {
		LocalDataController.SetData(lUserCardList);
	}

    /// <summary>
    /// ユーザーカード図鑑リストを更新
    /// </summary>
    public void RegistUserBookList(List<BrireFen.WebApi.L_BOOK> lUserBookList)
    {
		LocalDataController.SetData(lUserBookList);
    }
	
    /// <summary>
    /// 未読マークを解除
    /// </summary>
    public void UnsetNewCard(UserCard cardData)
    {
		UnsetNewCard(cardData.Id);
	}
	/// <summary>
	/// 指定されたIDの未読マークを解除
	/// </summary>
	/// <param name="id">L_CARD.ID</param>
	public void UnsetNewCard(int id)
	{
        // Writes a new L_CARD carrying only the id and the read value of ISNEW.
        BrireFen.WebApi.L_CARD lCard = new BrireFen.WebApi.L_CARD();
		lCard.ID = id;
		lCard.ISNEW = (int)NewCard.Read;
		LocalDataController.SetData<BrireFen.WebApi.L_CARD>(lCard);
	}
	#endregion //テーブル登録関係

	#region カードのアイコン操作系
    /// <summary>
    /// カードアイコン作成
    /// </summary>
    private UI2DSprite setIcon(GameObject target, string name, Sprite sprite)
	{
        // Each mark is a new child object named after the mark, on the target's layer at unit
        // scale and drawn at depth 3; unsetIcon finds it again by that same name, so the names
        // used by each Set and Unset pair must match.
        GameObject instanceObject = new GameObject(name);
		instanceObject.layer = target.layer;
		instanceObject.transform.parent = target.transform;
		instanceObject.transform.localScale = Vector3.one;
		UI2DSprite sp = instanceObject.AddComponent<UI2DSprite>();
		sp.sprite2D = sprite;
		sp.depth = 3;
		return sp;
	}

    /// <summary>
    /// カードアイコンを削除
    /// </summary>
    private void unsetIcon(GameObject target, string name)
    {
        // If no child with the name is found, nothing happens.
        GameObject sp = target.SearchChild(name);
		if (sp != null)
		{
			UnityEngine.Object.Destroy(sp);
		}
    }

	/// <summary>
	/// デッキ選択時にカスタムデッキに入っているカードに表示するマークを表示
	/// </summary>
	/// <param name="target">Target.</param>
	public void SetSelectUsedInDeckMark(GameObject target, bool isGrayOut)
	{
		UI2DSprite sp = setIcon(target, "SelectUsedInDeck", SelectUsedInDeckMark);
		// Anchors the mark to the target with the same offsets as the used-in-deck and new marks,
		// so these three appear in the same spot.
		sp.SetAnchor(target, 1, -60, 1, 0, 1, 0, 1, -25);
		// Graying out changes the target's own UI2DSprite color, and UnsetSelectUsedInDeckMark
		// leaves that color as is; UnsetGrayOutCardSprite restores it.
		if (isGrayOut)
		{
			//選択中であり編成中のカードの場合はグレーアウトしておく
			SetGrayOutCardSprite(target);
		}
	}

	/// <summary>
	/// デッキ選択時にカスタムデッキに入っているカードに表示するマークを消す
	/// </summary>
	/// <param name="target">Target.</param>
	public void UnsetSelectUsedInDeckMark(GameObject target)
	{
		unsetIcon(target, "SelectUsedInDeck");
	}

	/// <summary>
	/// カードに対してデッキに編成中のマークを表示
	/// </summary>
	public void SetUsedInDeckMark(GameObject target)
    {
		UI2DSprite sp = setIcon(target, "UsedInDeck", UsedInDeckMark);
		sp.SetAnchor(target, (float)1, -60, (float)1, (float)0, (float)1, (float)0, (float)1, -25);
    }

	/// <summary>
	/// カードに対してデッキに編成中のマークを削除
	/// </summary>
	public void UnsetUsedInDeckMark(GameObject target)
	{
		unsetIcon(target, "UsedInDeck");
	}

	/// <summary>
	/// 選択した順番のマークを表示
	/// </summary>
	/// <param name="target">Target.</param>
	/// <param name="index">Index.</param>
	public void SetCheckedMark(GameObject target, int index)
	{
		// Indexes at or past the end of CheckedMark are logged as errors and add no mark.
		if(index >= CheckedMark.Length)
		{
			Log4u.Log("選択マーク： インデックス過多", LogErrorLevel.ERROR);
			return;
		}
		UI2DSprite sp = setIcon(target, "Checked", CheckedMark[index]);
		sp.SetAnchor(target, 0, 0, 0, 0);
	}

	public void unsetCheckedMark(GameObject target)
	{
		unsetIcon(target, "Checked");
	}

	/// <summary>
	/// カードにお気に入りマークを表示
	/// </summary>
	public void SetFavoriteMark(GameObject target)
    {
		UI2DSprite sp = setIcon(target, "Favorite", FavoriteMark);
		sp.SetAnchor(target, (float)0, 0, (float)0, 48, (float)1, (float)0, (float)1, -48);
    }

	/// <summary>
	/// カードにお気に入りマークを削除
	/// </summary>
	public void UnsetFavoriteMark(GameObject target)
	{
		unsetIcon(target, "Favorite");
	}

	/// <summary>
	/// カードに新着マークを表示
	/// </summary>
	public void SetNewMark(GameObject target)
    {
		UI2DSprite sp = setIcon(target, "New", NewMark);
		sp.SetAnchor(target, (float)1, -60, (float)1, (float)0, (float)1, (float)0, (float)1, -25);
    }

	/// <summary>
	/// カードに新着マークを削除
	/// </summary>
	public void UnsetNewMark(GameObject target)
	{
		unsetIcon(target, "New");
	}
	/// <summary>
	/// カードに対してグレーアウト処理を適用する
	/// </summary>
	public void SetGrayOutCardSprite(GameObject obj)
	{
		UI2DSprite sprite = obj.GetComponent<UI2DSprite> ();
		if (sprite != null) {
			// Halves each color channel to dim the card; UnsetGrayOutCardSprite sets the color
			// back to white.
			sprite.color = new Color (0.5f, 0.5f, 0.5f);
		}
	}

	/// <summary>
	/// カードに対してグレーアウト処理を解除する
	/// </summary>
	public void UnsetGrayOutCardSprite(GameObject obj)
	{
		UI2DSprite sprite = obj.GetComponent<UI2DSprite> ();
		if (sprite != null) {
			// Restores full white, which shows the sprite in its own colors.
			sprite.color = new Color (1f, 1f, 1f);
		}
	}
    #endregion

	#region ソート・絞り込み
	/// <summary>
	/// 有効な値が入っているか調べる
	/// </summary>
	private static bool isValidValue(CardSpriteComponent card)
	{
		return (card != null && card.CardData != null);
	}

	/// <summary>
	/// 指定されたカード一覧を属性で絞り込む
	/// </summary>
	/// <param name="cardList">絞り込み対象とするカードリスト</param>
	/// <param name="characterFilters">絞り込みを行うキャラクタ属性の配列</param>
	/// <returns>絞り込みを行ったカードリスト。<paramref name="cardList"/>が<see cref="null"/>の場合は<see cref="null"/>を返す。</returns>
	public static List<UserCard> ApplyCardTypeFilter(List<UserCard> cardList, CharacterType[] characterFilters)
	{
		// A null list or filter array logs an error and returns the list unchanged.
		if(cardList == null || characterFilters == null)
		{
			Log4u.Log("絞り込みに必要な情報がありません。", LogErrorLevel.ERROR);
			return cardList;
		}

		List<UserCard> temp = cardList;
		// FindAll builds a new list, leaving cardList untouched. A card is kept when any filter
		// entry is All or equals its Type, so a filter containing All keeps every card and an
		// empty filter array keeps none.
		temp = temp.FindAll(obj => 
			{
				bool containThisType = false;
				for (int j = 0; j < characterFilters.Length; j++ )
				{
					//絞り込み対象のキャラが全キャラ or 絞り込み対象にこのカードのタイプがあるか
					if(characterFilters[j] == CharacterType.All || obj.Type == characterFilters[j])
					{
						containThisType = true;
						break;
					}
				}
				return containThisType;
			});
		return temp;
	}

	/// <summary>
	/// 指定されたカードリストを指定されたソートタイプとオーダーでソートする
	/// </summary>
	/// <returns>ソートを行ったカードリスト。<paramref name="cardList"/>が<see cref="null"/>の場合は<see cref="null"/>を返す。</returns>
	public static List<UserCard> SortCardList(List<UserCard> cardList, CardSortType sortType, SortOrder order)
	{
		// The caller's key goes first and decides the order; ties are broken by BookId and then
		// Id, all three using the same Order.
		CardSortData[] cardSortDatas = new CardSortData[3];
		cardSortDatas[0] = new CardSortData(){ SortType = sortType, Order = order };
		cardSortDatas[1] = new CardSortData(){ SortType = CardSortType.BookId, Order = order };
		cardSortDatas[2] = new CardSortData(){ SortType = CardSortType.Id, Order = order };
		return sortCardList(cardList, cardSortDatas);
	}
	
	/// <summary>
	/// 指定されたカードリストを指定されたソートデータ配列に基づいてソートする
	/// </summary>
	/// <returns>ソートを行ったカードリスト。<paramref name="cardList"/>が<see cref="null"/>の場合は<see cref="null"/>を返す。</returns>
	private static List<UserCard> sortCardList(List<UserCard> cardList, CardSortData[] sortDatas)
	{
		// Null input logs an error and returns cardList as passed, which may be null.
		if(cardList == null || sortDatas == null)
		{
			Log4u.Log("ソートに必要な情報がありません。", LogErrorLevel.ERROR);
			return cardList;
		}
		
		// List.Sort reorders cardList in place, so the returned list is the same object the caller
		// passed.
		List<UserCard> temp = cardList;

		temp.Sort((x, y) =>
            {
				int result = 0;

				// Compares key by key and returns at the first key that differs; for example, two
				// cards both at Level 10 fall through to the BookId entry and are ordered by it.
				for (int j = 0; j < sortDatas.Length; j++ )
				{
					switch (sortDatas[j].SortType)
					{
						case CardSortType.Attack:
							result = x.Attack.CompareTo(y.Attack);
							break;
						case CardSortType.BookId:
							result = x.BookId.CompareTo(y.BookId);
							break;
						case CardSortType.CardId:
							result = x.CardId.CompareTo(y.CardId);
							break;
						case CardSortType.Cost:
							result = x.Cost.CompareTo(y.Cost);
							break;
						case CardSortType.Defense:
							result = x.Defense.CompareTo(y.Defense);
							break;
						case CardSortType.Favorite:
							// Favorite is negated before Order is applied, so it runs opposite to
							// the other keys under the same Order.
							result = x.Favorite.CompareTo(y.Favorite) * -1;
							break;
						case CardSortType.GotDate:
						// GotDate has no field of its own and sorts by Id.
						case CardSortType.Id:
							result = x.Id.CompareTo(y.Id);
							break;
						case CardSortType.HP:
							result = x.Hp.CompareTo(y.Hp);
							break;
						case CardSortType.Level:
							result = x.Level.CompareTo(y.Level);
							break;
						case CardSortType.Rarity:
							result = x.Rarity.CompareTo(y.Rarity);
							break;
						case CardSortType.StrengthenCard:
							// Mix maps to -99 and any other category to minus its value; a
							// category of value 2 scores -2 and so compares below one of value 1,
							// and Mix compares below both.
							int xValue = (int)x.Category == (int)CardCategory.Mix ? -99 : -(int)x.Category;
							int yValue = (int)y.Category == (int)CardCategory.Mix ? -99 : -(int)y.Category;
							result = xValue.CompareTo(yValue);
							break;
                        default:
                            break;
                    }
					if (result != 0)
					{
						// The Order value is cast to int and multiplied in, so it sets the
						// direction of the key that decided the comparison.
						return result * (int)sortDatas[j].Order;
					}
				}

				// Reached only when every key compares equal, so result is 0 here.
				return result * (int)sortDatas[sortDatas.Length - 1].Order;
            }
		);
		return temp;
	}

	#endregion

	#region カード詳細画面でのテキスト生成系

	/// <summary>
	/// 指定されたカード情報の経験値テキストを取得するヘルパー。
	/// </summary>
	/// <param name="cardData">被写体カード情報</param>
	/// <returns>キャラ経験値を表すテキスト</returns>
	public static string GetExpText(UserCard cardData)
	{
		string result = string.Empty;

		if (cardData != null)
		{
			// At MaxLevel the text is the ExpMax string; otherwise it reads current over level-end
			// experience, such as 120/300. A null card gives an empty string.
			if (cardData.Level == cardData.MaxLevel)
			{
				result = CommonText.Get("ExpMax");
			}
			else
			{
				result = cardData.Exp.ToString() + "/" + cardData.LevelEndExp.ToString();
			}
		}

		return result;
	}
	#endregion
	/// <summary>
	/// カードの経験値合算を行った際の経験値を算出
	/// </summary>
	/// <param name="targetCardData">経験値を表示するカードデータが対象(カードの合算時、外す前のカードの場合は先頭のカード)</param>
	/// <param name="materialCardDataList">強化の素材となるカードのデータリスト</param>
	/// <returns>経験値</returns>
	public static int CalcMixExp(UserCard targetCardData, List<UserCard> materialCardDataList)
	{
		if (targetCardData == null || materialCardDataList == null)
        {
            return 0;
        }
		// A null target or list gives 0; otherwise the list is copied to an array for the shared
		// overload.
		return CalcMixExp(targetCardData, materialCardDataList.ToArray());
	}
	/// <summary>
	/// カードの経験値合算を行った際の経験値を算出
	/// </summary>
	/// <param name="targetCardData">経験値を表示するカードデータが対象(カードの合算時、外す前のカードの場合は先頭のカード)</param>
	/// <param name="cardSpriteComponentList">強化の素材となるカードのスプライトコンポーネントリスト</param>
	/// <returns>経験値</returns>
	public static int CalcMixExp(UserCard targetCardData, List<CardSpriteComponent> cardSpriteComponentList)
	{
		if (targetCardData == null || cardSpriteComponentList == null)
		{
			return 0;
		}
		// Reads CardData from each component in order to feed the array overload.
		UserCard[] userCardData = new UserCard[cardSpriteComponentList.Count];
		for (int i = 0; i < cardSpriteComponentList.Count; i++ )
		{
			userCardData[i] = cardSpriteComponentList[i].CardData;
		}
		return CalcMixExp(targetCardData, userCardData);
	}
	/// <summary>
	/// カードの経験値合算を行った際の経験値を算出
	/// </summary>
	/// <param name="targetCardData">経験値を表示するカードデータが対象(カードの合算時、外す前のカードの場合は先頭のカード)</param>
	/// <param name="materialCardDatas">強化の素材となるカードのデータの配列</param>
	/// <returns>経験値</returns>
	public static int CalcMixExp(UserCard targetCardData, UserCard[] materialCardDatas)
	{
		int mixExp = 0;
		// A null target or material array returns 0.
		if (targetCardData != null && materialCardDatas != null)
		{
			float mixCharacterBonus;

            // The character bonus comes from the BONUS_MIX_CHARACTER setting; text that does not
            // parse as a float leaves the multiplier at 1.0.
            if (!float.TryParse(CommonSetting.Get("BONUS_MIX_CHARACTER"), out mixCharacterBonus))
            {
                mixCharacterBonus = 1.0f;
            }

            for (int i = 0; i < materialCardDatas.Length; i++)
            {
                // Only Mix cards of the same character type as the target get the bonus, floored
                // per card: MixExp 101 with bonus 1.5 gives 151. Every other material adds its
                // MixExp unchanged.
                if (materialCardDatas[i].Category == CardCategory.Mix &&
                    targetCardData.Type == materialCardDatas[i].Type)
                {
                    mixExp += Mathf.FloorToInt(materialCardDatas[i].MixExp * mixCharacterBonus);
                }
                else
                {
                    mixExp += materialCardDatas[i].MixExp;
                }
			}
		}

		return mixExp;
	}

	#region 文言受け渡し
	public static string GetCardSortLabelText(CardSortType sortType)
	{
		// BookId and CardId share the CardIdSort key; None and unlisted values return an empty
		// string.
		switch(sortType)
		{
			case CardSortType.Attack:
				return CommonText.Get(AttackSortTypeTextName);
			case CardSortType.BookId:
				return CommonText.Get(CardIdSortTypeTextName);
			case CardSortType.CardId:
				return CommonText.Get(CardIdSortTypeTextName);
			case CardSortType.Cost:
				return CommonText.Get(CostSortTypeTextName);
			case CardSortType.Defense:
				return CommonText.Get(DefenseSortTypeTextName);
			case CardSortType.Favorite:
				return CommonText.Get(FavoriteSortTypeTextName);
			case CardSortType.GotDate:
				return CommonText.Get(GotDateSortTypeTextName);
			case CardSortType.HP:
				return CommonText.Get(HpSortTypeTextName);
			case CardSortType.Level:
				return CommonText.Get(LevelSortTypeTextName);
			case CardSortType.Rarity:
				return CommonText.Get(RaritySortTypeTextName);
			case CardSortType.StrengthenCard:
				return CommonText.Get(StrengthenCardSortTypeTextName);
			case CardSortType.None:
				return string.Empty;
			default:
				return string.Empty;
			
		}
	}
	#endregion
    #endregion
}

/// <summary>
/// One sort key and its direction, read in array order by sortCardList.
/// </summary>
public class CardSortData
{
	public CardSortType SortType;
	public SortOrder Order;
}
