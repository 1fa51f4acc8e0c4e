/*
 * Shows the confirmation screen for strengthening one card, and through its CardSceneController
 * overrides also serves as the list where the material cards are picked. The target card is held
 * in a static field, which SetCardData fills before the scene opens. The chosen materials live in
 * CardListSceneController.SelectedCardSpriteComponentList, which both roles share. Tapping a
 * material slot opens the list, and the list's OK button changes back to this scene, where
 * InitializeScene rebuilds the slots and footer from that selection. The confirm OK button checks
 * the selection and gold, asks through one or two dialogs, then calls the mix API;
 * resultCardStrengthen shows the outcome.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using BrireFen.Dialog;
using BrireFen.WebApi;

public class ConfirmCardStrengthenSceneController : CardSceneController
{
    #region カードリスト

    /// <summary>
    /// Upper bound on how many materials the base card list lets the player select in one
    /// strengthening.
    /// </summary>
    protected override int SelectedCardMaxCount
    {
        get
        {
            return 10;
        }
    }

    protected override bool isShowStockCardNumHeader
    {
        get
        {
            return true;
        }
    }
 
    protected override bool isShowCardSelectFooter
    {
        get
        {
            return true;
        }
    }    

    protected override bool isShowUsedDeckMark
    {
        get
        {
            return true;
        }
    }

    /// <summary>お気に入りカードを選択できないようにする</summary>
    protected override bool denySelectFavoriteCards
    {
        get
        {
            return true;
        }
    }

    /// <summary>デッキ用カードを選択できないようにする</summary>
    protected override bool denySelectUsedDeckCards
    {
        get
        {
            return true;
        }
    }

    protected override bool isClearSelectCards
    {
        get
        {
            return false;
        }
    }

    protected override bool isGrayOutCardToSelectLimit
    {
        get
        {
            // 素材にしたらグレーアウトしてほしいよね
            return true;
        }
    }

    protected override string ListType
    {
        get
        {
            return "CardSelect";
        }
    }

    /// <summary>
    /// Reloads every user card on each access and drops the one whose Id matches the target, so the
    /// target can never be picked as its own material; strengthenCardData must already be set when
    /// this runs on a non-empty list.
    /// </summary>
    protected override List<UserCard> showCardList
    {
        get
        {
            // 自身はリストに出さないようにする
            List<UserCard> userCardList = new CardModel().GetUserCardList();
            return userCardList.FindAll(
                delegate(UserCard cardData)
                {
                    return cardData.Id != strengthenCardData.Id;
                }
            );
            
        }
    }

    protected override string CardSortConditionName
    {
        get
        {
            return "CardList";
        }
    }

    /// <summary>
    /// Selection state is toggled by CardListSceneController first, then the footer is refreshed
    /// using the target's per-material gold cost.
    /// </summary>
    protected override void onCardTap(CardSpriteComponent cardSpriteComponent)
    {
        // 選択関係の更新はCardListSceneControllerへ
        CardListSceneController.SelectCardTapEvent(cardSpriteComponent);
        CardListSceneController.SetCardSelectFooterLabel(strengthenCardData.MixGold);
    }

    protected override void onCardLongTap(CardSpriteComponent cardSpriteComponent)
    {
        // 詳細画面処理はまとめます＾ｑ＾
        CardListSceneController.ShowCardDetailTapEvent(cardSpriteComponent, true);
    }

    /// <summary>
    /// Going back from the list returns to this confirmation scene rather than to CardStrengthen,
    /// and the selection is left as it is.
    /// </summary>
    protected override void onCardListBackButtonClick()
    {
        // 戻るボタンで確認画面に
        SingletonMonoBehaviour<MainSceneController>.Instance
            .ChangeScene("ConfirmCardStrengthen");
    }

    #endregion カードリスト

    #region 確認画面GUI再利用trick

    /// <summary>
    /// Assigned in the inspector; InitializeScene calls Init on all three without a null check, so
    /// each must be set.
    /// </summary>
    [SerializeField]
    public ConfirmCardStrengthenView ConfirmCardStrengthenViewInstance;
    [SerializeField]
    public ConfirmCardStrengthenFooterController ConfirmCardStrengthenFooterControllerInstance;
    [SerializeField]
    public ConfirmCardStrengthenFooterView ConfirmCardStrengthenFooterViewInstance;

    #endregion 確認画面GUI再利用trick

    /// <summary>
    /// Static so the target outlives the scene changes between the list and this screen;
    /// showCardList, setFooterLabel and the API flow all dereference it.
    /// </summary>
    private static UserCard strengthenCardData = null;

    private GameObject commonDialogGameObj;
    
    private GameObject strengthCardAnime;

    private bool isBackButton;

    /// <summary>
    /// Kept after the request starts so resultCardStrengthen can read its SUCCESS value when the
    /// response arrives.
    /// </summary>
    private MixUserCardAPIController mixUserCardAPIController;

    /// <summary>
    /// Cleared while the confirm flow is running and restored by each failed check and each "No"
    /// answer; every tap handler below ignores input while it is false.
    /// </summary>
    private bool isAllowClick = true;

    /// <summary>
    /// Order matters here: views must be Init'ed before the target and material cards are written
    /// into them, and the footer reads the shared selection, which the list scene filled before
    /// changing back here.
    /// </summary>
    public override void InitializeScene()
    {
        base.InitializeScene();
        
        loadResource();

        // ラベルテキスト設定
        setLabelText();

        GameObject cardSpriteObject;
        CardSpriteComponent cardSpriteComponent;

        GameObject materialCards = gameObject.SearchChild("Cards");
        if (materialCards != null)
        {
            // Slots are found by the names CardSprite1, CardSprite2 and so on, searched from the
            // whole scene object; the loop stops at the first missing number, so with ten slots
            // idx ends at 11.
            int idx = 1;

            while ((cardSpriteObject = gameObject.SearchChild("CardSprite" + idx.ToString())) != null)
            {
                cardSpriteComponent = cardSpriteObject.GetComponent<CardSpriteComponent>();
                if (cardSpriteComponent != null)
                {
                    cardSpriteComponent.OnCardSpriteShortTapAction = onMaterialCardTap;
                    cardSpriteComponent.OnCardSpriteLongTapAction = onMaterialCardLongTap;
                }

                idx++;
            }
        }

        GameObject cardGraphicObject = gameObject.SearchChild("CardGraphicSprite");
        if (cardGraphicObject != null)
        {
            cardSpriteComponent = cardGraphicObject.GetComponent<CardSpriteComponent>();
            if (cardSpriteComponent != null)
            {
                // The target card only gets a long-tap handler; tapping it briefly does nothing.
                cardSpriteComponent.OnCardSpriteLongTapAction = onStrengthenCardLongTap;
            }
        }

		ConfirmCardStrengthenViewInstance.Init();
		ConfirmCardStrengthenFooterControllerInstance.Init();
		ConfirmCardStrengthenFooterViewInstance.Init();

        // 初期化
        isBackButton = false;

        // 戻るボタンを表示
        SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();

        // 選択されたカード情報を設定
        if(strengthenCardData != null)
        {
			ConfirmCardStrengthenViewInstance.SetStrengthenCard(strengthenCardData);
        }

        // フッター関係
        setFooterLabel();

        // 自身に戻ってくるときはコールバックが設定済みなので上書きします
        CardDetailSceneController.OnBackBottunAction = onCardDetailBackButtonClick;
        // The list footer's OK now routes to onCardSelectFooterOkButtonClick, which changes back
        // to this scene.
        CardListFooterController.OnCardSelectOkButtonClickAction = onCardSelectFooterOkButtonClick;
        
        // 素材カード
		ConfirmCardStrengthenViewInstance.ClearMaterialCards();
		// Slots are cleared first so that removed selections don't linger, then filled in
		// selection order, with slot j showing the j-th selected card.
		if(CardListSceneController.SelectedCardSpriteComponentList != null)
        {
            for (int j = 0; j < CardListSceneController.SelectedCardSpriteComponentList.Count; j++)
			{
                ConfirmCardStrengthenViewInstance.SetMaterialCard(j, CardListSceneController.SelectedCardSpriteComponentList[j].CardData);
			}
		}
    }

    /// <summary>
    /// シーン解除
    /// </summary>
    public override void FinalizeScene()
    {
    }

    /// <summary>
    /// 個別にリソース読み込み
    /// </summary>
    private void loadResource()
    {
        if (SingletonMonoBehaviour<MainSceneController>.Instance != null)
        {
            GameObject cardMaterials = gameObject.SearchChild("CardMaterials");
            if (cardMaterials != null)
            {
                cardMaterials = cardMaterials.SearchChild("Background");
                if (cardMaterials != null)
                {
                    UI2DSprite uiBackgroundSprite = cardMaterials.GetComponentInChildren<UI2DSprite>();
                    if (uiBackgroundSprite != null)
                    {
                    }
                }
            }
        }
    }

    /// <summary>
    /// ラベルテキスト設定
    /// </summary>
    private void setLabelText()
    {
        // Each label is found by child name under CardDataLabels, and a missing child or label is
        // skipped silently; the text keys differ from the names in places, such as Level using
        // LevelHead and Cost using CostJP.
        GameObject textObject = gameObject.SearchChild("CardDataLabels");
        if (textObject != null)
        {
            GameObject labelObject = null;
            UILabel uiLabel = null;
            labelObject = textObject.SearchChild("Level");
            if (labelObject != null)
            {
                uiLabel = labelObject.GetComponentInChildren<UILabel>();
                if (uiLabel != null)
                {
                    uiLabel.text = CommonText.Get("LevelHead");
                }
            }

            labelObject = textObject.SearchChild("Attack");
            if (labelObject != null)
            {
                uiLabel = labelObject.GetComponentInChildren<UILabel>();
                if (uiLabel != null)
                {
                    uiLabel.text = CommonText.Get("Attack");
                }
            }

            labelObject = textObject.SearchChild("Defense");
            if (labelObject != null)
            {
                uiLabel = labelObject.GetComponentInChildren<UILabel>();
                if (uiLabel != null)
                {
                    uiLabel.text = CommonText.Get("Defense");
                }
            }

            labelObject = textObject.SearchChild("HP");
            if (labelObject != null)
            {
                uiLabel = labelObject.GetComponentInChildren<UILabel>();
                if (uiLabel != null)
                {
                    uiLabel.text = CommonText.Get("HP");
                }
            }

            labelObject = textObject.SearchChild("Exp");
            if (labelObject != null)
            {
                uiLabel = labelObject.GetComponentInChildren<UILabel>();
                if (uiLabel != null)
                {
                    uiLabel.text = CommonText.Get("Exp");
                }
            }

            labelObject = textObject.SearchChild("Cost");
            if (labelObject != null)
            {
                uiLabel = labelObject.GetComponentInChildren<UILabel>();
                if (uiLabel != null)
                {
                    uiLabel.text = CommonText.Get("CostJP");
                }
            }

            labelObject = textObject.SearchChild("Skill");
            if (labelObject != null)
            {
                uiLabel = labelObject.GetComponentInChildren<UILabel>();
                if (uiLabel != null)
                {
                    uiLabel.text = CommonText.Get("SkillLevel");
                }
            }
        }
    }

    /// <summary>対象となるカードをセットします</summary>
    public static void SetCardData(UserCard cardData)
    {
        // Must be called before this scene is initialized or the list is shown, since both read
        // the value.
        strengthenCardData = cardData;
    }

    /// <summary>対象となるカードを取得します</summary>
    public static UserCard GetCardData()
    {
        return strengthenCardData;
    }

    /// <summary>
    /// 「戻る」ボタンを押すメソッド。
    /// 選択済みを解除し、強化カード選択画面へ戻る。
    /// </summary>
    public override void OnBackButtonClick()
    {
        // Blocks repeated presses while the scene change is in progress; if ChangeScene reports
        // failure the flag is reset so the button works again.
        if (isBackButton == false)
        {
            isBackButton = true;

            // 選択済みを解除し、ソートを初期状態へ
            CardListSceneController.ClearSelectedCards();

            // 元画面へ
            if (!SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("CardStrengthen"))
            {
                isBackButton = false;
            }
        }
    }

    private void onCardDetailBackButtonClick()
    {
        // 確認画面に戻ろう
        SingletonMonoBehaviour<MainSceneController>.Instance
            .ChangeScene("ConfirmCardStrengthen");
    }
#region 追加項目
    /// <summary>
    /// Runs as the API callback. It reads the card's updated row from local data by Id and takes
    /// the first row, so the row must exist.
    /// </summary>
    private void resultCardStrengthen()
    {
        Destroy(commonDialogGameObj);

        SqlCondition condition = new SqlCondition();
        condition.Where("ID", strengthenCardData.Id);
        List<BrireFen.WebApi.L_CARD> list = LocalDataController.GetData<BrireFen.WebApi.L_CARD>(condition);
        UserCard resultCardData = new UserCard(list[0]);
        // The selection is cleared before the result scene opens, so coming back here starts with
        // no materials.
        CardListSceneController.ClearSelectedCards();
		ConfirmCardStrengthenViewInstance.ClearMaterialCards();
        // The old card data is passed alongside the reloaded data, so the result screen can
        // compare them; the static target is replaced only afterwards.
        CardStrengthenResultSceneController.ShowCardStrengthenResult(strengthenCardData, resultCardData,
                                                                     (CardEnhanceResultType)mixUserCardAPIController.SUCCESS, 
                                                                        CardStrengthenResultMode.Strengthen);
        strengthenCardData = resultCardData;
    }

    /// <summary>
    /// val holds the Ids of the material cards, in selection order.
    /// </summary>
    private void cardStrengthen(List<int> val)
    {
        mixUserCardAPIController = new MixUserCardAPIController(strengthenCardData.Id, val);
        mixUserCardAPIController.RequestMethod = resultCardStrengthen;
        SingletonMonoBehaviour<WebApiController>.Instance.StartApi(mixUserCardAPIController);
    }
#endregion

    #region カード強化確定時のボタン判定

    /// <summary>
    /// Validates the selection, then shows a chain of confirm dialogs; only a final "Yes" reaches
    /// cardStrengthen, and every other exit restores isAllowClick.
    /// </summary>
    public void OnCardStrengthenFooterOkButtonClick()
    {
        if (!isAllowClick)
        {
            return;
        }
        
        isAllowClick = false;
        // アラートダイアログ
        // 強化素材の未選択
        if (CardListSceneController.SelectedCardSpriteComponentList.Count < 1)
        {
            CommonDialogs.CreateOneButtonDialogMedium(string.Empty, CommonText.Get("Message_NoSelectCard", string.Empty),
                CommonText.Get("Close"));
            isAllowClick = true;
            return;
        }

        // 予算オーバーなら押せないようにしよう
        // 冒頭でデータを取り直しておく！
        int expense = strengthenCardData.MixGold * CardListSceneController.SelectedCardSpriteComponentList.Count;
        List<BrireFen.WebApi.U_STATUS> list = LocalDataController.GetData<BrireFen.WebApi.U_STATUS>();
        if (expense > list[0].GOLD)
        {
            CommonDialogs.CreateOneButtonDialogMedium(string.Empty, CommonText.Get("Message_OverBudget", string.Empty),
                CommonText.Get("Close"));
            isAllowClick = true;
            return;
        }
        
        bool lvMax = false;
        // Only an exact match with MaxLevel counts as maxed.
        if(strengthenCardData.Level == strengthenCardData.MaxLevel)
        {
            lvMax = true;
        }

        List<int> val = new List<int>();
        bool isRarity = false;

        // Collects every material Id and flags the batch if any material's Rarity is 3 or more.
        foreach (CardSpriteComponent component in CardListSceneController.SelectedCardSpriteComponentList)
        {
            val.Add(component.CardData.Id);
            // RankがSRだとRarityが3になる
            if ((int)component.CardData.Rarity >= 3)
            {
                isRarity = true;
            }
        }

        // ここからダイアログ
        if(lvMax)
        {
            // At max level the player confirms that first; after "Yes", a high-rarity batch needs
            // a second confirmation before the API call, otherwise the call is made at once.
            CommonDialogs.CreateDoubleButtonDialogMedium(
                CommonText.Get("Message_CommonConfirm"),
                CommonText.Get("Message_ConfirmChechkLvMax"),
                CommonText.Get("No"), CommonText.Get("Yes"),
                delegate()
                {
                    isAllowClick = true;
                },
                delegate()
                {
                    if (isRarity)
                    {
                        CommonDialogs.CreateDoubleButtonDialogMedium(
                             CommonText.Get("Message_CommonConfirm"),
                             CommonText.Get("Message_ConfirmChechkRarity"),
                             CommonText.Get("No"), CommonText.Get("Yes"),
                             delegate()
                             {
                                 // どちらでも、NOはアラートを閉じる。
                                 isAllowClick = true;
                             },
                             delegate()
                             {
                                 //API叩いて返ってきたあと、戻る
                                 cardStrengthen(val);
                             }
                             );
                    }
                    else
                    {
                        //API叩いて返ってきたあと、戻る
                        cardStrengthen(val);
                    }
                }
                );
            return;
        }

        // Below max level, a high-rarity batch gets only the rarity confirmation.
        if (isRarity)// ここもダイアログ被せる
        {
            CommonDialogs.CreateDoubleButtonDialogMedium(
                    CommonText.Get("Message_CommonConfirm"),
                    CommonText.Get("Message_ConfirmChechkRarity"),
                    CommonText.Get("No"), CommonText.Get("Yes"),
                    delegate()
                    {
                        // どちらでも、NOはアラートを閉じる。
                        isAllowClick = true;
                    },
                    delegate()
                    {
                        //API叩いて返ってきたあと、戻る
                        cardStrengthen(val);
                    }
                    );
            return;
        }

        // 素材カード有り
        CommonDialogs.CreateDoubleButtonDialogMedium(
                CommonText.Get("Message_CommonConfirm"),
                CommonText.Get("Message_ConfirmCardStrengthen", string.Empty),
                CommonText.Get("No"), CommonText.Get("Yes"),
                delegate()
                {
                    // どちらでも、NOはアラートを閉じる。
                    isAllowClick = true;
                },
                delegate()
                {
                    //API叩いて返ってきたあと、戻る
                    cardStrengthen(val);
                }
                );
    }
#endregion 追加終了

    /// <summary>
    /// フッターOKボタンタップ時、確認画面へ
    /// </summary>
    private void onCardSelectFooterOkButtonClick()
    {
        // Changing scene re-runs InitializeScene, which redraws the material slots from the
        // selection just made.
        SingletonMonoBehaviour<MainSceneController>.Instance
            .ChangeScene("ConfirmCardStrengthen");
    }

    /// <summary>選択をクリアします</summary>
    private void onCardSelectFooterClearButtonClick()
    {
        CardListSceneController.ClearSelectedCards();
    }

    /// <summary>
    /// The list controller is told which card is being strengthened before the list opens.
    /// </summary>
    private void setEnableCardList()
    {
		CardListSceneController.SelectedCardInStrengthen = strengthenCardData;
        showCardListScene();
    }

    private void setFooterLabel()
    {
        // Uses the same cost formula as the OK-button check, so the displayed cost matches the
        // amount compared against gold.
        int cost = strengthenCardData.MixGold * CardListSceneController.SelectedCardSpriteComponentList.Count;

        ConfirmCardStrengthenFooterViewInstance.SetCardStrengthenExpenseValue(cost);
        ConfirmCardStrengthenFooterViewInstance.SetCardStrengthenUntilLevelUpValue(strengthenCardData);
        // 得られる経験値の計算
        int getExp = CardModel.CalcMixExp(strengthenCardData, CardListSceneController.SelectedCardSpriteComponentList);
        ConfirmCardStrengthenFooterViewInstance.SetCardStrengthenGetExpValue(getExp);
    }

    private void onShortTap(Vector2 pos)
    {
        if(isAllowClick)
        {
            // A 3D raycast from the main camera; only a hit on an object named MaterialCards opens
            // the list, and when nothing is hit the collider stays null.
            Ray ray = UnityEngine.Camera.main.ScreenPointToRay(pos);
            RaycastHit hit;
            Physics.Raycast(ray, out hit);
            if (hit.collider != null
                && hit.collider.gameObject.name == "MaterialCards")
            {
                setEnableCardList();
            }
        }
    }
    private void onLongTap(Tap tap)
    {
        // タップされたオブジェクトを取得する
        if(isAllowClick)
        {
            // Uses a 2D overlap at the tapped world point, so any card sprite with a 2D collider,
            // target or material, opens its details.
            Vector3 worldPoint = UnityEngine.Camera.main.ScreenToWorldPoint(tap.pos);
            Collider2D col = Physics2D.OverlapPoint(worldPoint);
            // 何かに当たったかどうかを調べる
            if (col != null)
            {
                // 当たっていたら当たっている物体のカード情報を調べる
                CardSpriteComponent component = col.gameObject.GetComponent<CardSpriteComponent>();
                if (component != null && component.CardData != null)
                {
                    CardDetailSceneController.ShowCardDetail(component.CardData, true);                    
                }
            }
        }
    }

    /// <summary>
    /// 強化カードを長押ししたときは詳細画面へ
    /// </summary>
    /// <param name="cardSpriteComponent">強化対象</param>
    private void onStrengthenCardLongTap(CardSpriteComponent cardSpriteComponent)
    {
        // Empty slots have null CardData, so long taps on them are ignored.
        if(isAllowClick && cardSpriteComponent.CardData != null)
        {
            CardDetailSceneController.ShowCardDetail(cardSpriteComponent.CardData, true);
        }
    }

    /// <summary>
    /// カードの選択画面に移る
    /// </summary>
    /// <param name="cardSpriteComponent">強化素材</param>
    private void onMaterialCardTap(CardSpriteComponent cardSpriteComponent)
    {
        if (isAllowClick)
        {
            setEnableCardList();
        }
    }

    /// <summary>
    /// 長押し時、カード詳細画面へ
    /// </summary>
    /// <param name="cardSpriteComponent">タップされたカードスプライトコンポーネント</param>
    private void onMaterialCardLongTap(CardSpriteComponent cardSpriteComponent)
    {
        // Same null check as for the target card, so an empty material slot does not open the
        // details screen.
        if (isAllowClick && cardSpriteComponent.CardData != null)
        {
            CardDetailSceneController.ShowCardDetail(cardSpriteComponent.CardData, true);
        }
    }
}
