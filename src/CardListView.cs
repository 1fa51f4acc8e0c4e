/*
 * Wraps the card list screen's scroll view, table, scroll bar, empty-list dialog and detail
 * window, which it finds by child name under its own GameObject. Each check method looks a
 * reference up only while its field is null and reports whether it now exists. Init can therefore
 * be called repeatedly, and the show and hide methods do nothing when a part is missing. Other
 * methods place card label text and re-anchor the scroll panel. Finalize saves the scroll bar
 * position so RecoveryScrollBarValue can restore it later.
 */
using System;
using BrireFen.AssetBundleSystem;
using UnityEngine;

public class CardListView : ArcMonoBehaviour
{
    #region フィールド

    /// <summary>
    /// カードの詳細情報ウィンドウ
    /// ※カードリスト画面に元々表示されていたもの
    /// </summary>
    private GameObject cardDetailWindow;

    private GameObject dragScrollView;

    /// <summary>
    /// カードを１枚も所持していないときに表示するダイアログ
    /// </summary>
    private GameObject noCardDialog;

    /// <summary>
    /// アサインされるCardSpriteComponentの管理者
    /// </summary>
    private UITable uiTable;

    /// <summary>
    /// スクロールビュー
    /// </summary>
    private UIScrollView uiScrollView;

    /// <summary>
    /// スクロールバー
    /// </summary>
    private UIScrollBar uiScrollBar;

    /// <summary>
    /// 最後のスクロールバーの値
    /// </summary>
    private float lastScrollValue;

    #endregion

    #region プロパティ

    /// <summary>
    /// uiScrollViewを取得する
    /// </summary>
    public UIScrollView UiScrollView
    {
        get { return this.uiScrollView; }
        private set { this.uiScrollView = value; }
    }

    #endregion

    #region メソッド

    /// <summary>
    /// Resolves every reference once. checkUiTable checks the scroll view itself, so the order here
    /// does not change the result.
    /// </summary>
    public void Init()
    {
        checkUiScrollView();
        checkNoCardDialog();
        checkCardDetailWindow();
        checkDragScrollView();
        checkUiTable();
        checkUiScrollBar();
    }

    /// <summary>
    /// Needs the scroll bar found by Init. The saved value is what RecoveryScrollBarValue writes
    /// back.
    /// </summary>
    public void Finalize()
    {
        lastScrollValue = uiScrollBar.value;
    }

    /// <summary>
    /// Requires a child named ScrollView, because the search result is used without a null check.
    /// </summary>
    private bool checkUiScrollView()
    {
        if (this.UiScrollView == null)
        {
            GameObject uiScrollViewObject = this.gameObject.SearchChild("ScrollView");
            this.UiScrollView = uiScrollViewObject.GetComponent<UIScrollView>();
        }
        return (this.UiScrollView != null);
    }

    private bool checkNoCardDialog()
    {
        if (this.noCardDialog == null)
        {
            this.noCardDialog = this.gameObject.SearchChild("NoCardDialog");
        }
        return (this.noCardDialog != null);
    }

    private bool checkCardDetailWindow()
    {
        if (this.cardDetailWindow == null)
        {
            this.cardDetailWindow = this.gameObject.SearchChild("CardDetail");
        }
        return (this.cardDetailWindow != null);
    }

    private bool checkDragScrollView()
    {
        if (this.dragScrollView == null)
        {
            this.dragScrollView = this.gameObject.SearchChild("DragScrollView");
        }
        return (this.dragScrollView != null);
    }

    /// <summary>
    /// The table is searched under the scroll view rather than under this object, so CardTable must
    /// be a descendant of ScrollView.
    /// </summary>
    private bool checkUiTable()
    {
        if (this.uiTable == null
         && this.checkUiScrollView())
        {
            GameObject tableObject = this.UiScrollView.gameObject.SearchChild("CardTable");
            if (tableObject != null)
            {
                this.uiTable = tableObject.GetComponent<UITable>();
            }
        }
        return (this.uiTable != null);
    }

    /// <summary>
    /// Unlike checkUiScrollView, this tolerates a missing ScrollBar child.
    /// </summary>
    private bool checkUiScrollBar()
    {
        if (this.uiScrollBar == null)
        {
            GameObject scrollBarObject = this.gameObject.SearchChild("ScrollBar");
            if (scrollBarObject != null)
            {
                this.uiScrollBar = scrollBarObject.GetComponent<UIScrollBar>();
            }
        }
        return (this.uiScrollBar != null);
    }

    /// <summary>
    /// カードリストスクロールビューを表示する
    /// </summary>
    public void ShowCardScrollView()
    {
        if (this.checkUiScrollView())
        {
            this.UiScrollView.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// カードリストスクロールビューを非表示にする
    /// </summary>
    public void HideCardScrollView()
    {
        if (this.checkUiScrollView())
        {
            this.UiScrollView.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Searches for ScrollView again on each call instead of using the cached UiScrollView. It
    /// passes the given object with 0 and -15 to the panel's top anchor; the bottom version uses 1
    /// and 15.
    /// </summary>
    public void SetScrollViewTopAnchor(GameObject obj)
    {
        UIPanel panel = this.gameObject.SearchChild("ScrollView").GetComponent<UIPanel>();
        if (panel != null)
        {
            panel.SetTopAnchor(obj, 0, -15f);
        }
    }

    public void SetScrollViewBottomAnchor(GameObject obj)
    {
        UIPanel panel = this.gameObject.SearchChild("ScrollView").GetComponent<UIPanel>();
        if (panel != null)
        {
            panel.SetBottomAnchor(obj, 1, 15f);
        }
    }


    /// <summary>
    /// カードリストスクロールビューを更新する
    /// </summary>
    public void UpdateScrollView()
    {
        // ResetPosition moves the content back to its starting position, and UpdatePosition then
        // recalculates the view from there.
        UiScrollView.ResetPosition();
        UiScrollView.UpdatePosition();
    }

    /// <summary>
    /// テーブルを再構築する
    /// </summary>
    public void RepositionTable()
    {
        // Only raises NGUI's flag, so the table rearranges its children on its next update rather
        // than during this call. It requires the table found by Init.
        this.uiTable.repositionNow = true;
    }

    /// <summary>
    /// カードを持っていないもよう画面を表示する
    /// </summary>
    public void ShowNoCardDialog()
    {
        if (this.checkNoCardDialog())
        {
            this.noCardDialog.SetActive(true);
        }
    }

    /// <summary>
    /// カードを持っていないもよう画面を非表示にする
    /// </summary>
    public void HideNoCardDialog()
    {
        if (this.checkNoCardDialog())
        {
            this.noCardDialog.SetActive(false);
        }
    }

    public void ShowScrollBar()
    {
        if (this.checkUiScrollBar())
        {
            this.uiScrollBar.gameObject.SetActive(true);
        }
    }

    public void HideScrollBar()
    {
        if (this.checkUiScrollBar())
        {
            this.uiScrollBar.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// カードスプライトをテーブルへ配置します。
    /// </summary>
    public void SetCardSpriteComponents(CardSpriteComponent[] cardObjects, GameObject removeDeckButton, CardViewLabelType viewLabelType)
    {
        Transform tr = this.uiTable.gameObject.transform;
        if (removeDeckButton != null)
        {
            removeDeckButton.SetActive(true);
        }
        for (int index = 0; index < cardObjects.Length; index++)
        {
            if (cardObjects[index] != null)
            {
                GameObject LabelObj = cardObjects[index].gameObject.SearchChild("Label");
                if (LabelObj != null)
                {
                    if (CardViewLabelType.None == viewLabelType)
                    {
                        LabelObj.SetActive(false);
                    }
                    else
                    {
                        LabelObj.SetActive(true);
                        UILabel Label = LabelObj.gameObject.GetComponent<UILabel>();
                        if (Label != null)
                        {
                            Label.text = this.getUserCardLabelText(cardObjects[index].CardData, viewLabelType);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Null card data yields an empty string. A card whose OwnType is NotFound shows "???" for
    /// every type except BookId, so its book number stays visible. Otherwise level 12 gives "Lv.12"
    /// and card id 305 gives "No.305", while Favorite, GotDate, None and Strengthen give empty
    /// text.
    /// </summary>
    private string getUserCardLabelText(UserCard cardData, CardViewLabelType viewLabelType)
    {
        if (cardData != null)
        {
            if (CardOwnType.NotFound == cardData.OwnType && CardViewLabelType.BookId != viewLabelType)
            {
                return "???";
            }

            switch (viewLabelType)
            {
                case CardViewLabelType.Attack:
                    return cardData.Attack.ToString();
                case CardViewLabelType.Cost:
                    return cardData.Cost.ToString();
                case CardViewLabelType.Defense:
                    return cardData.Defense.ToString();
                case CardViewLabelType.Favorite:
                    return string.Empty;
                case CardViewLabelType.GotDate:
                    return string.Empty;
                case CardViewLabelType.HP:
                    return cardData.Hp.ToString();
                case CardViewLabelType.Id:
                    return "No." + cardData.CardId.ToString();
                case CardViewLabelType.BookId:
                    return "No." + cardData.BookId.ToString();
                case CardViewLabelType.Level:
                    return "Lv." + cardData.Level.ToString();
                case CardViewLabelType.Name:
                    return cardData.Name;
                case CardViewLabelType.None:
                    return string.Empty;
                case CardViewLabelType.Rarity:
                    return CardModel.ConvertCardRarity(cardData.Rarity);
                case CardViewLabelType.Strengthen:
                    return string.Empty;
                case CardViewLabelType.Type:
                    return CardModel.ConvertCardType(cardData.Type);
            }

            // デフォルト.
            Log4u.Log("getUserCardLabelText: ラベルタイプが不明です。 ", LogErrorLevel.ERROR);
            // Reached only for a type the switch does not list. It logs an error and leaves the
            // label empty.
            return string.Empty;
        }
        return string.Empty;
    }

    /// <summary>
    /// Restores the value saved by Finalize. Before any Finalize call the field holds 0, and the
    /// scroll bar must have been found by Init.
    /// </summary>
    public void RecoveryScrollBarValue()
    {
        this.uiScrollBar.value = this.lastScrollValue;
    }

    #endregion
}
