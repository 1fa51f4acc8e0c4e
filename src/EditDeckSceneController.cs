/*
 * Runs the deck editing screen. Tapping a deck slot (OnCardImageClick) records which deck, slot
 * order and card are being edited, computes the remaining cost allowance and opens the card list.
 * Tapping a card in that list (onCardTap) sends one SetUserDeck request. The multi-select path
 * (OnMultiSelectButtonClick) preselects the centred deck's cards, and the footer OK button sends a
 * SetUserDeckMulti request. On success SwitchShowCardList(false) reloads the "EditDeck" scene, and
 * the static LastSelectedDeckId carries the chosen deck across that reload into
 * DeckControllerInstance.Init.
 */
using System;
using System.Collections.Generic;
using BrireFen;
using BrireFen.Dialog;
using BrireFen.WebApi;
using UnityEngine;

/// <summary>
/// デッキ編集シーンに関するコントローラ.
/// </summary>
public class EditDeckSceneController : CardSceneController
{
    /// <summary>
    /// Text key shown by OnChangeMainDeckClick when the selected deck has no leader card.
    /// </summary>
    private const string NotExistDeckLeaderCardMessage = "Message_Deck_NotExistLeaderCard";
    private const string CloseButtonLabel = "Close";
    /// <summary>
    /// Compared with the STATUS value in the result callbacks: 0 means the deck was written, 100
    /// means the cost limit was exceeded, and any other value is shown as a number in a generic
    /// error dialog.
    /// </summary>
    private const int SetDeckSuccessApiResponse = 0;
    private const int CostOverErrorApiResponse = 100;

    /// <summary>
    /// A new request object is created on each auto-formation button press and stored here.
    /// </summary>
    private AutoUserDeckAPIController autoUserDeckAPIController;
    /// <summary>
    /// Re-entry guard for OnBackButtonClick. It is reset in InitializeScene and when the scene
    /// change is refused.
    /// </summary>
    private bool isBackButton = false;
    /// <summary>
    /// Set to false by OnCardImageClick and to true by OnMultiSelectButtonClick. onCardTap branches
    /// on it to choose between sending a request now and only toggling the selection.
    /// </summary>
    private bool isMultiSelect = false;

    /// <summary>
    /// 前回選択されたデッキID (処理を開いている間は保持し続ける).
    /// </summary>
    public static int LastSelectedDeckId = -1;

    /// <summary>
    /// デッキコントローラ
    /// </summary>
    public DeckController DeckControllerInstance;

    /// <summary>
    /// デッキビュー
    /// </summary>
    public DeckView DeckViewInstance;

    /// <summary>
    /// デッキ編集対象のカードID
    /// -1: 空いてるスロットにカードを登録する (通常の処理)
    ///  0以上: 選択したデッキ内のカードを編集
    /// </summary>
    private int editDeckCardId = -1;

    /// <summary>
    /// デッキ編集対象のカードのデッキ内序列
    /// </summary>
    private int editDeckOrder = -1;

    /// <summary>
    /// メインデッキのデッキID
    /// </summary>
    private int mainDeckId = -1;

    /// <summary>
    /// Kept as a field because resultChangeMainDeck reads MAINDECKID from this same object after
    /// the response arrives.
    /// </summary>
    private ChangeDeckAPIController changeDeckApi;

    /// <summary>
    /// Gets a value indicating whether this instance is show stock card num header.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is show stock card num header; otherwise, <c>false</c>.
    /// </value>
    protected override bool isShowStockCardNumHeader
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// 画面表示中であることを表す印を表示するかどうか。
    /// </summary>
    protected override bool isShowSelectedDeckMark
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// 使用済みマークを表示するか。
    /// </summary>
    protected override bool isShowUsedDeckMark
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// ジェム使用を伴うコスト増加の確認を行うかどうか。
    /// </summary>
    protected override bool isCostCheck
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// カード一覧表示のリスト種別.
    /// </summary>
    protected override string ListType
    {
        get
        {
            // Starting list type. OnMultiSelectButtonClick overrides
            // CardListSceneController.ListType with "EditDeckMulti".
            return "EditDeck";
        }
    }

    /// <summary>
    /// 表示するカードリストを取得します。
    /// </summary>
    protected override List<UserCard> showCardList
    {
        get
        {
            // Builds a fresh CardModel on every read and returns the user's whole card list.
            CardModel cardModel = new CardModel();
            return cardModel.GetUserCardList();
        }
    }

    /// <summary>
    /// 選択できる最大のカード数を取得する。<br />
    /// 0の場合は無制限。
    /// </summary>
    protected override int SelectedCardMaxCount
    {
        get
        {
            // A deck holds at most nine cards, so at most nine can be selected here. A value of 0
            // would mean no limit.
            return 9;
        }
    }

    /// <summary>
    /// カードの並び順の条件のsetting上の名前
    /// </summary>
    protected override string CardSortConditionName
    {
        get
        {
            return "CardList";
        }
    }

    /// <summary>
    /// カードタップイベント.
    /// </summary>
    /// <param name="cardSpriteComponent">タップされたカードのカードスプライド.</param>
    protected override void onCardTap(CardSpriteComponent cardSpriteComponent)
    {
        // Cards whose AllowSelect is false ignore taps entirely.
        if (cardSpriteComponent.AllowSelect)
        {
            // In multi-select mode a tap only toggles the selection. Nothing is sent until the
            // footer OK button is pressed.
            if (isMultiSelect)
            {
                // 複数選択の場合の動き
                CardListSceneController.SelectCardTapEvent(cardSpriteComponent);
            }
            else
            {
                // 単一選択の場合の動き

                // 選択したデッキ内のカードを編集中であり、タップされたのが編集対象と同じカードならば何もしない
                // コスト依存のため編集対象のままでカードを外そうとしてコストの関係で編集不可と表示されるのを防止する為
                if (editDeckCardId != -1 && cardSpriteComponent.CardData.Id == editDeckCardId)
                {
                    return;
                }

                // Both stay -1 when the tapped card is not in the active deck, and the request
                // then carries -1 as its source slot.
                int deckId = -1;
                int deckOrder = -1;

                // 編集対象のカードがデッキに入っていて、アクティブなデッキに自分自身が入っている
                if (cardSpriteComponent.CardData.DeckIdBit != -1 && cardSpriteComponent.CardData.IsExistDeck(DeckControllerInstance.SelectDeckId))
                {
                    // The tapped card already sits in the selected deck. Its current slot is sent
                    // along with the target slot, so the request names both positions. Example: a
                    // card in slot 3 tapped for slot 5 gives deckOrder 3 and editDeckOrder 5.
                    deckId = DeckControllerInstance.SelectDeckId;
                    deckOrder = cardSpriteComponent.CardData.GetDeckOrder(deckId);
                }

                // メインデッキの先頭カードを外そうとしているか。
                if (editDeckId == mainDeckId && deckOrder == 1 && editDeckCardId == -1)
                {
                    // Refused case: the tapped card is slot 1 of the main deck, and the target
                    // slot was empty (editDeckCardId is -1). Moving that card would leave the main
                    // deck's first slot empty.
                    CommonDialogs.CreateOneButtonDialogMedium(string.Empty, CommonText.Get("Message_Deck_NotRemoveLeaderCard"), CommonText.Get(CloseButtonLabel));
                    return;
                }

                // Argument order is: target deck, target order, card currently in the target (-1
                // if empty), the tapped card's source deck and order, then the tapped card id.
                SetUserDeckAPIController setUserDeckApi = new SetUserDeckAPIController(DeckControllerInstance.SelectDeckId,
                    editDeckOrder,
                    editDeckCardId,
                    deckId,
                    deckOrder,
                    cardSpriteComponent.CardData.Id);
                // Runs once the server answers. Dialogs and the scene reload happen only here, not
                // when the request is sent.
                setUserDeckApi.RequestMethod = () =>
                {
                    switch (setUserDeckApi.STATUS)
                    {
                        case SetDeckSuccessApiResponse:
                            // 関連する未読データの解除
                            var cardModel = new CardModel();
                            // Clears the "new" flag of the card just placed in the deck.
                            cardModel.UnsetNewCard(cardSpriteComponent.CardData);
                            cardModel = null;

                            // 成功なので、カード一覧から戻る
                            SwitchShowCardList(false);
                            break;
                        case CostOverErrorApiResponse:
                            CommonDialogs.CreateOneButtonDialogMedium(string.Empty, CommonText.Get("Message_Deck_DeckCostOver"), CommonText.Get(CloseButtonLabel));
                            break;
                        default:
                            // An unexpected status is passed as the message parameter, so the user
                            // sees the raw code.
                            CommonDialogs.CreateOneButtonDialogMedium(string.Empty, CommonText.Get("Message_Deck_SetDeckError", new string[] { setUserDeckApi.STATUS.ToString() }), CommonText.Get(CloseButtonLabel));
                            break;
                    }
                };
                // Sends the request. The response is handled by the RequestMethod assigned above.
                SingletonMonoBehaviour<WebApiController>.Instance.StartApi<SetUserDeckAPIResponse>(setUserDeckApi);
            }
        }
    }

    /// <summary>
    /// カード長タップ.
    /// </summary>
    /// <param name="cardSpriteComponent">タップされたカードのカードスプライド.</param>
    protected override void onCardLongTap(CardSpriteComponent cardSpriteComponent)
    {
        // Long tap in the card list opens the card detail instead of selecting the card.
        CardListSceneController.ShowCardDetailTapEvent(cardSpriteComponent, true);
    }

    /// <summary>
    /// カードリスト戻るボタンイベント.
    /// </summary>
    protected override void onCardListBackButtonClick()
    {
        SwitchShowCardList(false);
    }

    /// <summary>
    /// シーンの初期化を行います。
    /// </summary>
    public override void InitializeScene()
    {
        // The base initialization runs first, so the overrides below replace any defaults it sets.
        base.InitializeScene();

        // HWボタンを初期化
        isBackButton = false;

        // 戻るボタンとオプションボタンを初期化する
        SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();
        // The shared option button is reused as the auto-formation button on this screen.
        SingletonMonoBehaviour<CommonRootController>.Instance.SetOnOptionButtonClick(OnAutoFormationButtonClick);
        SingletonMonoBehaviour<CommonRootController>.Instance.TurnOnOptionButton();

        //オートボタンのラベルを設定
        SingletonMonoBehaviour<CommonRootController>.Instance.SetLavelOnOpitonButton(CommonText.Get("AutoFormation"));

        // デッキ表示系の初期化
        DeckViewInstance.OnCardSpriteTapEvent = OnCardImageClick;
        // Empty deck slots are routed to OnCardImageClick too. Their CardData is null, which
        // OnCardImageClick treats as "fill an empty slot".
        DeckViewInstance.OnCardSpriteLongTapEvent = deckLongTapEvent;
        DeckViewInstance.OnNoCardDataSpriteTapEvent = OnCardImageClick;

        // Reopens the deck chosen before the last scene reload. Its starting value is -1 until a
        // deck is chosen.
        DeckControllerInstance.Init(LastSelectedDeckId);
        DeckViewInstance.TurnOnChangeMainDeckButton();

        // カードリストのフッターコントローラのデッキカード複数設定処理を設定
        CardListFooterController.OnDeckMultiSelectOkButtonClickAction = onDeckMultiSelectFooterOkButtonClick;

        // カード詳細の戻るボタンを押したときのイベントを設定
        CardDetailSceneController.OnBackBottunAction = onCardDetailBackButtonClick;

        // 最後に選択状態をクリアする
        CardListSceneController.ClearSelectedCards();
    }

    /// <summary>
    /// シーンの終了処理を行います。
    /// </summary>
    public override void FinalizeScene()
    {
        // Releases the deck controller when the scene ends.
        DeckControllerInstance.Dispose();
    }

    /// <summary>
    /// 戻るボタンイベント
    /// </summary>
    public override void OnBackButtonClick()
    {
        // 二重にイベントが走らないようにする
        if (!isBackButton)
        {
            // The flag is set before ChangeScene so that repeated presses during the change are
            // ignored.
            isBackButton = true;
            if (!SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("CardMenu"))
            {
                // The scene change was refused, so the button is re-armed.
                isBackButton = false;
            }
        }
    }

    private void deckLongTapEvent(CardSpriteComponent cardSpriteComponent)
    {
        if (cardSpriteComponent != null && cardSpriteComponent.CardData != null)
        {
            // 詳細画面を戻った時のために前回選択したデッキIDを保持しておく
            LastSelectedDeckId = DeckControllerInstance.SelectDeckId;
            // LastSelectedDeckId was stored first because returning from the detail screen reloads
            // "EditDeck" through onCardDetailBackButtonClick.
            CardDetailSceneController.ShowCardDetail(cardSpriteComponent.CardData, true);
        }
    }

    private void onCardDetailBackButtonClick()
    {
        // Reloading the scene re-runs InitializeScene, which reopens LastSelectedDeckId.
        SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("EditDeck");
    }

    /// <summary>
    /// カード画像が押されたときの処理
    /// </summary>
    /// <param name="cardSpriteComponent">カード画像</param>
    public void OnCardImageClick(CardSpriteComponent cardSpriteComponent)
    {
        // This is null when an empty slot was tapped.
        UserCard userCard = cardSpriteComponent.CardData;

        // 詳細画面を戻った時や複数選択した時のために前回選択したデッキIDを保持しておく
        LastSelectedDeckId = editDeckId = DeckControllerInstance.SelectDeckId;
        // The slot order comes from the GameObject name, so "Card3" gives 3. A name that is not
        // "Card" followed by digits makes int.Parse throw.
        editDeckOrder = int.Parse(cardSpriteComponent.gameObject.name.Replace("Card", string.Empty));

        // Reset so that an empty slot is represented by -1. It is overwritten below only when the
        // slot holds a card.
        editDeckCardId = -1;
        mainDeckId = DeckControllerInstance.DeckModelInstance.UserDeckData.MainDeckId;

        // 編集対象のカードのコスト
        int deckPosition = 0;

        // アクティブなデッキ内のカードをタップした場合は編集対象のカードと言うことにする
        if (userCard != null)
        {
            editDeckCardId = userCard.Id;
            // Despite its name, deckPosition holds the cost of the card being replaced, which is
            // excluded from the deck total.
            deckPosition = userCard.Cost;
        }

        // 許容値 - (そのデッキの総コスト値 - 削除するカードの値)を計算
        int allowCost = DeckControllerInstance.DeckModelInstance.UserDeckData.MaxCost -
            (DeckControllerInstance.DeckModelInstance.UserDeckStatus[DeckControllerInstance.SelectDeckId - 1].TotalCost - deckPosition);
        // The card list uses this allowance to limit which cards can be chosen.
        CardListSceneController.AllowCardCost = allowCost;
        CardListSceneController.ClearSelectedCards();

        // 選択したデッキ内のカードを操作する場合は、デッキから削除するボタンを表示するか。
        if (editDeckCardId != -1)
        {
            // メインデッキの先頭カードは削除できない
            if (editDeckOrder != 1 ||
                editDeckId != DeckControllerInstance.DeckModelInstance.UserDeckData.MainDeckId)
            {
                // The lambda reads the fields when it is clicked, not when it is created. A later
                // OnCardImageClick therefore changes what it removes.
                CardListSceneController.OnRemoveDeckButtonClickEvent = () => removeCardFromDeck(editDeckId, editDeckOrder, editDeckCardId);
                CardListSceneController.IsShowRemoveDeckButton = true;
            }
            // Lets the card list know which deck card is being replaced.
            CardListSceneController.SelectedCardInDeck = cardSpriteComponent.CardData;
        }
        else
        {
            CardListSceneController.SelectedCardInDeck = null;
            CardListSceneController.IsShowRemoveDeckButton = false;
        }

        // Single-select mode, so onCardTap will send a request straight away.
        isMultiSelect = false;
        SwitchShowCardList(true);
    }

    /// <summary>
    /// メインデッキ変更ボタンが押されたときの処理
    /// </summary>
    public void OnChangeMainDeckClick()
    {
        // A deck without a leader card cannot become the main deck, so no request is sent.
        if (!DeckControllerInstance.DeckModelInstance.CheckExistDeckLeaderCard(DeckControllerInstance.SelectDeckId))
        {
            showDeckSelectErrorDialog(string.Empty, CommonText.Get(CloseButtonLabel), CommonText.Get(NotExistDeckLeaderCardMessage));
            return;
        }

        // The button is disabled before the request is sent.
        DeckViewInstance.DisaleChangeMainDeckButton();

        // メインデッキにするデッキの編成をサーバーに送って書き込んでもらう
        changeDeckApi = new ChangeDeckAPIController(DeckControllerInstance.SelectDeckId);
        // resultChangeMainDeck runs when the server answers.
        changeDeckApi.RequestMethod = resultChangeMainDeck;
        SingletonMonoBehaviour<WebApiController>.Instance.StartApi<ChangeDeckAPIResponse>(changeDeckApi);
    }

    /// <summary>
    /// 編集ボタンが押されたときの処理
    /// </summary>
    public void OnMultiSelectButtonClick()
    {
        // デッキ編集対象のデッキIDを保存する
        LastSelectedDeckId = editDeckId = DeckControllerInstance.SelectDeckId;
        // Stored so that onCardTap's leader-slot check compares against the current main deck.
        mainDeckId = DeckControllerInstance.DeckModelInstance.UserDeckData.MainDeckId;

        // 許容するカードの合計値
        CardListSceneController.AllowCardCost = DeckControllerInstance.DeckModelInstance.UserDeckData.MaxCost;

        // 複数選択のフラグを建てる
        isMultiSelect = true;

        // デッキ選択関連の表示を消す
        CardListSceneController.IsShowSelectedDeckMark = false;
        // Deck and used marks are hidden while the multi-select list is shown.
        CardListSceneController.IsShowUsedDeckMark = false;

        // フッターの複数デッキ確定ボタンは表示の必要があるのでOn
        CardListSceneController.IsShowDeckMultiSelectFooter = true;
        // Cards beyond the selection limit are greyed out.
        CardListSceneController.IsGrayOutCardToSelectLimit = true;

        // 表示するカードリストの種類を変更
        CardListSceneController.ListType = "EditDeckMulti";

        // 選択カードのクリア
        CardListSceneController.ClearSelectedCards();
        // Single-slot edit state is cleared so the remove button does not appear here.
        CardListSceneController.SelectedCardInDeck = null;
        CardListSceneController.IsShowRemoveDeckButton = false;

        // デッキの中でセンターにいるカードに対応するカードの表示が始まるようにする
        if (DeckViewInstance.DeckCenterOnChild.centeredObject != null)
        {
            // Walks the centred deck page's children "Card1", "Card2" and so on until a name is
            // not found. The post-increment searches the current number before advancing it.
            GameObject cardObject = null;
            CardSpriteComponent componentCardSprite = null;
            int cardObjectNum = 1;
            List<int> selectedCardIds = new List<int>();
            while ((cardObject = DeckViewInstance.DeckCenterOnChild.centeredObject.SearchChild("Card" + cardObjectNum++)) != null)
            {
                componentCardSprite = cardObject.GetComponent<CardSpriteComponent>();
                // Empty slots, whose CardData is null, are skipped, so only occupied cards are
                // preselected.
                if (componentCardSprite != null && componentCardSprite.CardData != null)
                {
                    selectedCardIds.Add(componentCardSprite.CardData.Id);
                }
            }
            // The list is replaced only when at least one card was found. Otherwise any earlier
            // value is left as it is.
            if (selectedCardIds.Count > 0)
            {
                //カードのソートをする場合はこちらの処理が必要
                CardListSceneController.SelectedCardIdsInDeck = new List<int>();
                cardObjectNum = 0;
                for (int i = 0; i < selectedCardIds.Count; i++)
                {
                    // Copies the deck cards' ids in slot order into the preselected list.
                    CardListSceneController.SelectedCardIdsInDeck.Add(selectedCardIds[i]);
                }
            }
        }

        // Opens the card list in multi-select mode.
        SwitchShowCardList(true);
    }

    private void onDeckMultiSelectFooterOkButtonClick()
    {
        // 選択しているカードのIDをリストにして保持
        List<int> userCardIds = new List<int>();

        // An empty selection is rejected with a message, and no request is sent.
        if (CardListSceneController.SelectedCardSpriteComponentList == null || CardListSceneController.SelectedCardSpriteComponentList.Count == 0)
        {
            CommonDialogs.CreateOneButtonDialogMedium(string.Empty, CommonText.Get("Message_Deck_SelectCardAbsolutely"), CommonText.Get(CloseButtonLabel));
            return;
        }
        for (int i = 0; i < CardListSceneController.SelectedCardSpriteComponentList.Count; ++i)
        {
            // Null entries are skipped entirely. Entries without card data are sent as -1 to keep
            // their position.
            if (CardListSceneController.SelectedCardSpriteComponentList[i] != null)
            {
                if (CardListSceneController.SelectedCardSpriteComponentList[i].CardData == null)
                {
                    userCardIds.Add(-1);
                }
                else
                {
                    userCardIds.Add(CardListSceneController.SelectedCardSpriteComponentList[i].CardData.Id);
                }
            }
        }
        // editDeckId was stored by OnMultiSelectButtonClick when this mode was opened.
        SetUserDeckMultiAPIController setUserDeckMultiApi = new SetUserDeckMultiAPIController(editDeckId, userCardIds);
        setUserDeckMultiApi.RequestMethod = () =>
        {
            switch (setUserDeckMultiApi.STATUS)
            {
                case SetDeckSuccessApiResponse:
                    // UDECK may be absent. When it is present, every card in the returned deck has
                    // its "new" flag cleared by IDCARDID.
                    if (setUserDeckMultiApi.UDECK != null)
                    {
                        var cardModel = new CardModel();
                        for (int i = 0; i < setUserDeckMultiApi.UDECK.Count; i++)
                        {
                            cardModel.UnsetNewCard(setUserDeckMultiApi.UDECK[i].IDCARDID);
                        }
                        cardModel = null;
                    }
                    // 成功したのでカード一覧から戻る
                    SwitchShowCardList(false);
                    break;
                case CostOverErrorApiResponse:
                    CommonDialogs.CreateOneButtonDialogMedium(string.Empty, CommonText.Get("Message_Deck_DeckCostOver"), CommonText.Get(CloseButtonLabel));
                    break;
                default:
                    CommonDialogs.CreateOneButtonDialogMedium(string.Empty, CommonText.Get("Message_Deck_SetDeckError", new string[] { setUserDeckMultiApi.STATUS.ToString() }), CommonText.Get(CloseButtonLabel));
                    break;
            }
        };
        // The response is handled by the RequestMethod above, using the same status codes as
        // single selection.
        SingletonMonoBehaviour<WebApiController>.Instance.StartApi<SetUserDeckMultiAPIResponse>(setUserDeckMultiApi);
    }

    private void showDeckSelectErrorDialog(string titleText, string yesButtonLabelText, string message)
    {
        // The parameter order differs from CommonDialogs, which takes the message second and the
        // button label third.
        CommonDialogs.CreateOneButtonDialogMedium(titleText, message, yesButtonLabelText);
    }

    private void resultChangeMainDeck()
    {
        // Uses the main deck id returned by the server rather than the one sent.
        DeckControllerInstance.UpdateMainDeck(changeDeckApi.MAINDECKID);

        // デッキ一覧画面に行ったときのために保存しておく
        LastSelectedDeckId = DeckSelectSceneController.LastSelectedDeckId = changeDeckApi.MAINDECKID;
    }

    /// <summary>
    /// カードリストの表示、非表示を切り替える
    /// </summary>
    /// <param name="isShowCardList">true:表示　false:非表示</param>
    public void SwitchShowCardList(bool isShowCardList)
    {
        // true opens the card list; false closes it by reloading this scene.
        if (isShowCardList)
        {
            showCardListScene();
        }
        else
        {
            // マイルームのデッキを編集した場合はマイルーム側のデッキ情報も更新する
            if (DeckControllerInstance.SelectDeckId == 1)
            {
                // Deck 1 is the one shown in MyRoom, so only edits to it refresh MyRoom.
                SingletonMonoBehaviour<MyRoomComponent>.Instance.UpdateDeck();
            }

            // シーンを切り替えてデッキ編集シーンを表示する
            SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("EditDeck");
        }
    }

    /// <summary>
    /// カードを選択しているデッキから削除する
    /// </summary>
    /// <param name="deckId">デッキID</param>
    /// <param name="deckOrder">デッキオーダー</param>
    /// <param name="cardId">カードID</param>
    private void removeCardFromDeck(int deckId, int deckOrder, int cardId)
    {
        // Passing -1 as the source deck, source order and new card sends a request that names only
        // the slot and its current card, with nothing to put in its place. The callback reloads
        // the scene whatever STATUS is returned.
        SetUserDeckAPIController setUserDeckApi = new SetUserDeckAPIController(deckId, deckOrder, cardId, -1, -1, -1);
        setUserDeckApi.RequestMethod = () =>
        {
            SwitchShowCardList(false);
        };
        SingletonMonoBehaviour<WebApiController>.Instance.StartApi<SetUserDeckAPIResponse>(setUserDeckApi);
    }

    /// <summary>
    /// オートボタンのレスポンス
    /// </summary>
    private void resuleAutoFormation()
    {
        // Reloads the deck cards into the model and redraws the slots after the server has
        // auto-formed the deck.
        DeckControllerInstance.DeckModelInstance.GetUserDeckCardData();
        DeckViewInstance.SetDeckCards(DeckControllerInstance.DeckModelInstance.UserDeckCardDatas);

        // マイルームのデッキを編集した場合はマイルーム側のデッキ情報も更新する
        if (DeckControllerInstance.SelectDeckId == 1)
        {
            SingletonMonoBehaviour<MyRoomComponent>.Instance.UpdateDeck();
        }

        // Totals are recomputed for the selected deck before the view shows them, using the same
        // 1-based status index as OnCardImageClick.
        DeckControllerInstance.UpdateDeckTotalParameter(DeckControllerInstance.SelectDeckId);
        DeckViewInstance.SetDeckTotalParameter(DeckControllerInstance.SelectDeckId,
            DeckControllerInstance.DeckModelInstance.UserDeckData,
            DeckControllerInstance.DeckModelInstance.UserDeckStatus[DeckControllerInstance.SelectDeckId - 1]);
    }

    private void OnAutoFormationButtonClick()
    {
        // Auto-forms the currently selected deck. The response is handled by resuleAutoFormation.
        autoUserDeckAPIController = new AutoUserDeckAPIController(DeckControllerInstance.SelectDeckId);
        autoUserDeckAPIController.RequestMethod = resuleAutoFormation;
        SingletonMonoBehaviour<WebApiController>.Instance.StartApi<AutoUserDeckAPIResponse>(autoUserDeckAPIController);
    }
}
