using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

public class CardMenu : PageBase
{
    // 親ページクラス
    private Home cHome;
    // フッタースクリプト
    private Footer cFooter;

    public int downloadCount;   //現在ダウンロードした数.
    public int requestCount;    //リクエストした数.

    // 初期化処理
    void Start()
    {
        Singleton<MC_GameMaster>.getInstance.TargetMode = FriendMode.List;
        // 親ページインスタンス取得
        cHome = this.GetComponentInParent<Home>();

        // フッタースクリプト参照
        cFooter = GameObject.Find("Footer").GetComponent<Footer>();
        // タップ終了時のデリゲート設定
        cFooter.onEndTap = this.OnEndTap;

        // ナビゲーション要素
        GameObject goNavigation = this.gameObject.transform.Find("NavigationBar").gameObject;
        AssetBundle assetBundle = AssetBundleMng.getInstance.getAssetBundle("uiparts");
        Sprite sprite;

        // 背景
        sprite = assetBundle.LoadAsset<Sprite>("_UI_Title_Background" + ".png");
        if (sprite != null)
        {
            goNavigation.GetComponent<Image>().sprite = sprite;
        }
        // 戻るボタン
        GameObject goBackButton = goNavigation.transform.Find("BackButton").gameObject;
        sprite = assetBundle.LoadAsset<Sprite>("_UI_Title_Button_Back" + ".png");
        if (sprite != null)
        {
            goBackButton.GetComponent<Image>().sprite = sprite;
        }
        // オプションボタン
        GameObject goOptionButton = goNavigation.transform.Find("OptionButton").gameObject;
        sprite = assetBundle.LoadAsset<Sprite>("_UI_Title_Button" + ".png");
        if (sprite != null)
        {
            goOptionButton.GetComponent<Image>().sprite = sprite;
        }
        // 画面名
        Text titleText = goNavigation.transform.Find("Text").GetComponent<Text>();
        titleText.text = Singleton<MC_CommonText>.getInstance.Get("Title_CardMenu");

        //アニメーションパーツを登録.
        MC_Master.actAllGameObject(GameObject.Find(keyName), (lots) =>
        {
            if (lots.GetComponent<MC_DrawStyle>() == false) return;
            this.addParts(lots);
            lots.SetActive(false);
        }, true);

        StartCoroutine(this.SetMenu());
    }

    // 破棄時処理
    void OnDestroy()
    {
    }

    //更新.
    void Update()
    {
        switch (this.ePhase)
        {
            case E_PHASE.ACT_IN:
                this.updateActIn();     //表示アニメ中.
                break;
            case E_PHASE.DRAW:

                break;
            case E_PHASE.ACT_OUT:
                this.updateActOut();

                break;
            case E_PHASE.HIDE:
                if (this.isPartsAnimComplete())
                {
                    this.ePhase = E_PHASE.NONE;
                }
                break;
        }
    }

    //--デリゲート--

    /// <summary>
    /// メニュータップ終了時.
    /// </summary>
    /// <param name="menuname"></param>
    void OnEndTap(string menuname)
    {
        this.ePhase = E_PHASE.ACT_OUT;
    }

    // 戻るボタン押下時
    public void OnBackButtonClick()
    {
        cHome.GetComponent<Home>().playSe_Button(true);
        // マイページへ戻る
        cHome.changePage(Home.E_PAGE.MY_PAGE);
        this.ePhase = E_PHASE.ACT_OUT;
    }

    IEnumerator SetMenu()
    {
        yield return 0;
        setLabelText("Deck_Button", Singleton<MC_CommonText>.getInstance.Get("DeckEdit"));
        setLabelText("Mix_Button", Singleton<MC_CommonText>.getInstance.Get("CardStrengthen"));
        setLabelText("Limit_Button", Singleton<MC_CommonText>.getInstance.Get("CardLimitBreak"));
        setLabelText("Power_Button", Singleton<MC_CommonText>.getInstance.Get("CardPower"));
        setLabelText("Sell_Button", Singleton<MC_CommonText>.getInstance.Get("CardSell"));
        setLabelText("Book_Button", Singleton<MC_CommonText>.getInstance.Get("CardBook"));
        setLabelText("Box_Button", Singleton<MC_CommonText>.getInstance.Get("CardBox"));
		setLabelText("ExpandOne_Button", Singleton<MC_CommonText>.getInstance.Get("Title_CardBoxExpand"));
        //開発用.##############################
        setLabelText("ExpandTen_Button", "カードBOX50枚拡張");
    }

    /// <summary>
    /// ラベルを描画.
    /// </summary>
    /// <param name="name">オブジェクト名.</param>
    /// <param name="text">ラベル文言.</param>
    private void setLabelText(string name, string text)
    {
        GameObject go = GameObject.Find(name);
        if (go != null)
        {
            Text label = go.transform.Find("Text").GetComponent<Text>();
            if (label != null)
            {
                label.text = text;
            }
        }
    }

    // デッキ編集ボタン
    public void OnEditDeckButtonClick()
    {
        if (this.ePhase != E_PHASE.DRAW) return;
        cHome.GetComponent<Home>().playSe_Button(true);

        cHome.changePage(Home.E_PAGE.DECK_EDIT);
        this.ePhase = E_PHASE.ACT_OUT;
    }

    // カード強化ボタン
    public void OnMixCardButtonClick()
    {
        if (this.ePhase != E_PHASE.DRAW) return;
        cHome.GetComponent<Home>().playSe_Button(true);

        // リストページ取得
        GameObject goCardList = GameObject.Find("CardList");
        if (goCardList == null)
        {
            goCardList = (GameObject)GameObject.Instantiate(Resources.Load("Graphics/Card/Prefab/CardList"));
        }
        goCardList.transform.SetParent(cHome.goLayout.transform);
        goCardList.transform.localScale = Vector3.one;
        goCardList.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 0f);

        MC_CardList mc_CardList =
            goCardList.GetComponent<MC_CardList>();

        mc_CardList.eSceneId = MC_CardList.E_CARD_SCENE.STRENGTHEN;
        mc_CardList.eCardListType = MC_CardList.CardListType.CardStrengthen;
        mc_CardList.SelectedCardMaxCount = 1;
        mc_CardList.SelectedDeckId = -1;
        mc_CardList.SelectedPvPDeckId = -1;
        mc_CardList.IsShowStockCardNumHeader = true;
        mc_CardList.IsShowCardInfoFooter = true;
        mc_CardList.IsShowSelectedDeckMark = false;
        mc_CardList.IsShowUsedDeckMark = true;
        mc_CardList.IsShowUsedPvPDeckMark = true;
        mc_CardList.IsShowSelectedPvPDeckMark = true;
        mc_CardList.IsShowCardDetailFavoriteButton = true;
        mc_CardList.DenySelectFavoriteCards = false;
        mc_CardList.DenySelectUsedDeckCards = false;
        mc_CardList.ClearSelectedCards();
        mc_CardList.SetCardSelectFooterLabel(0);
        mc_CardList.SetCardInfoFooterMessage(
            Singleton<MC_CommonText>.getInstance.Get("Message_Card_FooterInfo", "強化"));
#if UNITY_WEBGL
		goCardList.GetComponent<MC_CardSort>().CardSortConditionName = "CardStrengthen";
        goCardList.GetComponent<MC_CardSort>().CardSortButtonObjName = "CardStrengthen";
#else
        goCardList.GetComponent<MC_CardSort>().CardSortConditionName = "CardStrengthen";
#endif

        // Mix一覧を生成し、Card表示ページ領域の子に設定
        GameObject goCardMix = GameObject.Find("CardMix");
        if (goCardMix == null)
        {
            goCardMix = (GameObject)GameObject.Instantiate(Resources.Load("Graphics/Card/Prefab/CardMix"));
        }
        goCardMix.transform.SetParent(cHome.goLayout.transform);
        goCardMix.transform.localScale = Vector3.one;
        goCardMix.transform.localPosition = new Vector3(1000, 00, 00);

        hideNatural();

        Singleton<MC_Navigation>.getInstance.drawNavigation("CardStrengthen", string.Empty, false);
    }

    // カードLimitBreakボタン
    public void OnLimitBreakCardButtonClick()
    {
        if (this.ePhase != PageBase.E_PHASE.DRAW) return;
        cHome.GetComponent<Home>().playSe_Button(true);

        // リストページ取得
        GameObject goCardList = GameObject.Find("CardList");
        if (goCardList == null)
        {
            goCardList = (GameObject)GameObject.Instantiate(Resources.Load("Graphics/Card/Prefab/CardList"));
        }
        goCardList.transform.SetParent(cHome.goLayout.transform);
        goCardList.transform.localScale = Vector3.one;
        goCardList.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 0f);

        MC_CardList mc_CardList =
            goCardList.GetComponent<MC_CardList>();

        mc_CardList.eSceneId = MC_CardList.E_CARD_SCENE.LIMITBREAK;
        mc_CardList.eCardListType = MC_CardList.CardListType.CardLimitBreak;
        mc_CardList.SelectedCardMaxCount = 1;
        mc_CardList.SelectedDeckId = -1;
        mc_CardList.SelectedPvPDeckId = -1;
        mc_CardList.IsShowStockCardNumHeader = true;
        mc_CardList.IsShowCardInfoFooter = true;
        mc_CardList.IsShowCardDetailFavoriteButton = true;
        mc_CardList.IsShowUsedDeckMark = true;
        mc_CardList.IsShowUsedPvPDeckMark = true;
        mc_CardList.IsShowSelectedPvPDeckMark = true;
        mc_CardList.DenySelectFavoriteCards = false;
        mc_CardList.DenySelectUsedDeckCards = false;
        mc_CardList.IsClearSelectCards = false;
#if UNITY_WEBGL
		goCardList.GetComponent<MC_CardSort>().CardSortConditionName = "CardLimitBreak";
        goCardList.GetComponent<MC_CardSort>().CardSortButtonObjName = "CardLimitBreak";
#else
        goCardList.GetComponent<MC_CardSort>().CardSortConditionName = "CardLimitBreak";
#endif

        // LimitBreak画面を生成し、Card表示ページ領域の子に設定
        GameObject goCardLimitBreak = GameObject.Find("CardLimitBreak");
        if (goCardLimitBreak == null)
        {
            goCardLimitBreak = (GameObject)GameObject.Instantiate(Resources.Load("Graphics/Card/Prefab/CardLimitBreak"));
        }
        goCardLimitBreak.transform.SetParent(cHome.goLayout.transform);
        goCardLimitBreak.transform.localScale = Vector3.one;
        goCardLimitBreak.transform.localPosition = new Vector3(1000, 00, 00);

        hideNatural();

        Singleton<MC_Navigation>.getInstance.drawNavigation("CardLimitBreak", string.Empty, false);
    }

    // カードパワーアップボタン
    public void OnPowerCardButtonClick()
    {
        if (this.ePhase != PageBase.E_PHASE.DRAW) return;
        cHome.GetComponent<Home>().playSe_Button(true);

        // リストページ取得
        GameObject goCardList = GameObject.Find("CardList");
        if (goCardList == null)
        {
            goCardList = (GameObject)GameObject.Instantiate(Resources.Load("Graphics/Card/Prefab/CardList"));
        }
        goCardList.transform.SetParent(cHome.goLayout.transform);
        goCardList.transform.localScale = Vector3.one;
        goCardList.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 0f);

        MC_CardList mc_CardList =
            goCardList.GetComponent<MC_CardList>();

        mc_CardList.eSceneId = MC_CardList.E_CARD_SCENE.POWER;
        mc_CardList.eCardListType = MC_CardList.CardListType.CardPower;
        mc_CardList.SelectedCardMaxCount = 1;
        mc_CardList.SelectedDeckId = -1;
        mc_CardList.SelectedPvPDeckId = -1;
        mc_CardList.IsShowStockCardNumHeader = true;
        mc_CardList.IsShowCardInfoFooter = true;
        mc_CardList.IsShowCardDetailFavoriteButton = true;
        mc_CardList.IsShowUsedDeckMark = true;
        mc_CardList.IsShowUsedPvPDeckMark = true;
        mc_CardList.IsShowSelectedPvPDeckMark = true;
        mc_CardList.DenySelectFavoriteCards = false;
        mc_CardList.DenySelectUsedDeckCards = false;
        mc_CardList.IsClearSelectCards = false;
#if UNITY_WEBGL
		goCardList.GetComponent<MC_CardSort>().CardSortConditionName = "CardPower";
        goCardList.GetComponent<MC_CardSort>().CardSortButtonObjName = "CardPower";
#else
        goCardList.GetComponent<MC_CardSort>().CardSortConditionName = "CardPower";
#endif
        // カードパワーアップ確認ボタンのゲームオブジェクト作成
        GameObject goCardPower = GameObject.Find("CardPower");
        if (goCardPower == null)
        {
            goCardPower = (GameObject)GameObject.Instantiate(Resources.Load("Graphics/Card/Prefab/CardPower"));
        }
        goCardPower.transform.SetParent(cHome.goLayout.transform);
        goCardPower.transform.localScale = Vector3.one;
        goCardPower.transform.localPosition = new Vector3(1000, 00, 00);

        hideNatural();
    }

    // カード売却ボタン
    public void OnSellCardButtonClick()
    {
        if (this.ePhase != E_PHASE.DRAW) return;
        cHome.GetComponent<Home>().playSe_Button(true);

        // リストページ取得
        GameObject goCardList = GameObject.Find("CardList");
        if (goCardList == null)
        {
            goCardList = (GameObject)GameObject.Instantiate(Resources.Load("Graphics/Card/Prefab/CardList"));
        }
        goCardList.transform.SetParent(cHome.goLayout.transform);
        goCardList.transform.localScale = Vector3.one;
        goCardList.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 0f);

        MC_CardList MC_CardList_SC = goCardList.GetComponent<MC_CardList>();
        MC_CardList_SC.eSceneId = MC_CardList.E_CARD_SCENE.SELL;
        MC_CardList_SC.eCardListType = MC_CardList.CardListType.CardSell;
        MC_CardList_SC.SelectedDeckId = -1;
        MC_CardList_SC.SelectedPvPDeckId = -1;
        MC_CardList_SC.IsClearSelectCards = false;
        MC_CardList_SC.IsShowCardDetailFavoriteButton = true;
        MC_CardList_SC.IsShowStockCardNumHeader = true;
        MC_CardList_SC.IsShowCardSellFooter = true;
        MC_CardList_SC.IsShowUsedDeckMark = true;
        MC_CardList_SC.IsGrayOutCardToSelectLimit = true;
        MC_CardList_SC.DenySelectFavoriteCards = true;
        MC_CardList_SC.DenySelectUsedDeckCards = true;
        MC_CardList_SC.IsShowSelectedPvPDeckMark = true;
        MC_CardList_SC.IsShowUsedPvPDeckMark = true;
        MC_CardList_SC.DenySelectUsedPvPDeckCards = true;
        MC_CardList_SC.ListType = "CardSell";
        MC_CardList_SC.SelectedCardMaxCount = 20;
		
		#if UNITY_WEBGL
		goCardList.GetComponent<MC_CardSort>().CardSortConditionName = "CardSell";
	    goCardList.GetComponent<MC_CardSort>().CardSortButtonObjName = "CardSell";
		#else
        goCardList.GetComponent<MC_CardSort>().CardSortConditionName = "CardSell";
		#endif

        hideNatural();
    }

    // カードBOXボタン
    public void OnCardBoxButtonClick()
    {
        if (this.ePhase != E_PHASE.DRAW) return;
        cHome.GetComponent<Home>().playSe_Button(true);

        // リストページ取得
        GameObject goCardList = GameObject.Find("CardList");
        if (goCardList == null)
        {
            goCardList = (GameObject)GameObject.Instantiate(Resources.Load("Graphics/Card/Prefab/CardList"));
        }
        goCardList.transform.SetParent(cHome.goLayout.transform);
        goCardList.transform.localScale = Vector3.one;
        goCardList.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 0f);

        // シーンID
        MC_CardList.E_CARD_SCENE eSceneId = MC_CardList.E_CARD_SCENE.BOX;

        MC_CardList mc_CardList =
            goCardList.GetComponent<MC_CardList>();

        mc_CardList.eSceneId = eSceneId;
        mc_CardList.eCardListType = MC_CardList.CardListType.CardBox;
        mc_CardList.SelectedDeckId = -1;
        mc_CardList.SelectedPvPDeckId = -1;
        mc_CardList.IsShowUsedDeckMark = true;
        mc_CardList.IsShowUsedPvPDeckMark = true;
        mc_CardList.IsShowSelectedPvPDeckMark = true;
        mc_CardList.IsShowStockCardNumHeader = true;
        mc_CardList.IsShowCardDetailFavoriteButton = true;
        mc_CardList.ListType = "CardBox";
#if UNITY_WEBGL
		goCardList.GetComponent<MC_CardSort>().CardSortConditionName = "CardBox";
        goCardList.GetComponent<MC_CardSort>().CardSortButtonObjName = "CardBox";
#else
        goCardList.GetComponent<MC_CardSort>().CardSortConditionName = "CardBox";
#endif


        hideNatural();
    }

    // カード図鑑ボタン
    public void OnCardBookButtonClick()
    {
        if (this.ePhase != E_PHASE.DRAW) return;
        cHome.GetComponent<Home>().playSe_Button(true);

        // リストページ取得
        GameObject goCardList = GameObject.Find("CardList");
        if (goCardList == null)
        {
            goCardList = (GameObject)GameObject.Instantiate(Resources.Load("Graphics/Card/Prefab/CardList"));
        }
        goCardList.transform.SetParent(cHome.goLayout.transform);
        goCardList.transform.localScale = Vector3.one;
        goCardList.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 0f);

        MC_CardList mc_CardList =
            goCardList.GetComponent<MC_CardList>();
        // リスト種別
        mc_CardList.eCardListType = MC_CardList.CardListType.CardBook;

        mc_CardList.IsShowCardBookHeader = true;
        mc_CardList.IsShowCardDetailFavoriteButton = false;
        mc_CardList.ListType = "CardBook";
#if UNITY_WEBGL
		goCardList.GetComponent<MC_CardSort>().CardSortConditionName = "CardBook";
        goCardList.GetComponent<MC_CardSort>().CardSortButtonObjName = "CardBook";
#else
        goCardList.GetComponent<MC_CardSort>().CardSortConditionName = "CardBook";
#endif

        goCardList.GetComponent<MC_CardSort>().FirstSortType = MC_CardSort.CardSortType.BookId;
        goCardList.GetComponent<MC_CardSort>().FirstSortOrder = MC_CardSort.SortOrder.Asc;
        goCardList.GetComponent<MC_CardSort>().CardSortButtons = new MC_CardSort.CardSortType[] {
			MC_CardSort.CardSortType.BookId,
			MC_CardSort.CardSortType.Attack,
			MC_CardSort.CardSortType.Defense,
			MC_CardSort.CardSortType.HP,
			MC_CardSort.CardSortType.Cost,
			MC_CardSort.CardSortType.Rarity,
		};

        hideNatural();
    }


    public void OnCardBoxExpandOneButtonClick()
    {
        if (this.ePhase != E_PHASE.DRAW) return;
        cHome.GetComponent<Home>().playSe_Button(true);

        // カードBOX拡張確認ページに遷移
        cHome.changePage(Home.E_PAGE.CARD_BOX_EXPAND_CONFIRM);
        this.ePhase = E_PHASE.ACT_OUT;
    }

    public void OnCardBoxExpandTenButtonClick()
    {
        if (this.ePhase != E_PHASE.DRAW) return;

        return;
    }

    public void onClick(GameObject go)
    {
        if (this.ePhase != E_PHASE.DRAW) return;
        return;
    }
    private void _loadImage(String sKey, AssetBundle assetBundle)
    {
        if (null == assetBundle) { return; }
        downloadCount++;
        if (downloadCount >= requestCount)
        {
            Singleton<MC_IconConnect>.getInstance.hide();
        }
    }
}
