/*
 * Drives the footer bars of the card list screens. Four footer objects assigned in the inspector
 * are searched by child name once per instance. Their buttons and backgrounds get sprites loaded
 * asynchronously from asset bundles, and their captions get localized text from CommonText. The
 * labels that show changing numbers or messages are cached in static fields, so other code updates
 * them through the static setters without holding a reference to this component. Init must run
 * before the setters have any effect, and each footer is then shown or hidden by its own pair of
 * TurnOn and TurnOff methods.
 */
using BrireFen.AssetBundleSystem;
using UnityEngine;
 
public class CardListFooterView : ArcMonoBehaviour
{
    /// <summary>
    /// Asset names handed to LoadSprite together with UiAssetPath. The button and background names
    /// are the ones settingObjects requests, and every footer shares the one background asset.
    /// </summary>
    public struct ResourceName
    {
        public const string UIDialogSButtonYes = "_UI_Dialog_S_Button_Yes";
        public const string CardFooterBackground = "_UI_Dialog_S_Background";
        public const string UIDialogSButtonNo = "_UI_Dialog_S_Button_No";
        public const string CardEnhanceCardIconCoin = "Card_Enhance_Card_Icon_Coin";
        public const string CardEnhanceCardCostFrame = "Card_Enhance_Card_Cost_Frame";
        public const string CardEnhanceCardIconEXP = "Card_Enhance_Card_Icon_EXP";

        public const string UIHeaderGaugeBackground = "_UI_Header_Gauge_Background";
        public const string UIHeaderGaugeStamina = "_UI_Header_Gauge_Stamina";
        public const string UIHeaderGaugeStaminaForeground = "_UI_Header_Gauge_Stamina_Foreground";
    }

    private const string UiAssetPath = "UIParts";

    // デッキ編成用
    public GameObject CardSelectFooter;
    /// <summary>
    /// These fields are static, so every CardListFooterView shares one slot per label. Each run of
    /// settingObjects that finds the matching child overwrites the slot, and the static setters
    /// write to whichever label was stored last. Until then the field is null and the setters do
    /// nothing.
    /// </summary>
    private static UILabel cardSelectExpenseValueLabel;
    private static UILabel cardSelectGetExpValueLabel;

    // カードリスト
    public GameObject CardInfoFooter;
    private static UILabel cardInfoFooterLabel = null;

    // マルチセレクト用　no = false : yes = true
    public GameObject DeckMultiSelectFooter;
    private static UILabel deckMultiSelectLabel;

    public GameObject CardSellFooter;
    private static UILabel cardSellSelectValueLabel;
    private static UILabel cardSellPriceValueLabel;

    /// <summary>
    /// Starts true so the first Init performs the child lookups and sprite loads. It is cleared
    /// afterwards, so later Init calls only hide footers and neither start duplicate loads nor
    /// reassign the static labels.
    /// </summary>
    private bool isInit = true;

    /// <summary>
    /// Hides the info, select and sell footers on every call. Those three fields are dereferenced
    /// without a check, so they must be assigned even though settingObjects tolerates nulls.
    /// </summary>
    public void Init()
    {
        if (isInit)
        {
            settingObjects();
            isInit = false;
        }

        this.TurnOffCardInfoFooter();
        this.TurnOffCardSelectFooter();
        this.TurnOffCardSellFooter();
    }

    /// <summary>
    /// Handles each footer in turn, skipping any that is unassigned and any child that is missing.
    /// Buttons named OkButton and ClearButton get the Yes and No sprites and the OK and Reset
    /// captions, and Background gets the shared background. Rows such as Expense hold a Value
    /// label, which is cached in a static field, and a Label whose caption is set here.
    /// </summary>
    private void settingObjects()
    {
        if (this.CardSelectFooter != null)
        {
            // One variable is reused for every lookup in this footer, including the nested Label
            // search below, so each new search replaces the previous result.
            GameObject child = null;
            child = this.CardSelectFooter.SearchChild("OkButton");
            if (child != null)
            {
                var sprite = child.GetComponent<UI2DSprite>();
                if (sprite != null)
                {
                    // The sprite arrives later through the callback, so the button shows its
                    // prefab sprite until the load completes. Each block declares its own sprite
                    // local, so each closure writes to the component it was created for. The
                    // coroutine belongs to this component, so deactivating its GameObject before
                    // the load finishes stops it.
                    StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath
                                                                          , ResourceName.UIDialogSButtonYes
                                                                          , objSprite =>
                                                                            sprite.sprite2D = objSprite));
                }

                // Searches under the button, not the footer, so each button's caption is found
                // separately even though they share the child name Label.
                child = child.SearchChild("Label");
                if (child != null)
                {
                    // GetComponentInChildren also checks the object itself, so the UILabel may sit
                    // on Label or on one of its descendants.
                    UILabel label = child.GetComponentInChildren<UILabel>();
                    if (label != null)
                    {
                        label.text = CommonText.Get("OK");
                    }
                }
            }

            child = this.CardSelectFooter.SearchChild("ClearButton");
            if (child != null)
            {
                var sprite = child.GetComponent<UI2DSprite>();
                if (sprite != null)
                {
                    StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath
                                                                          , ResourceName.UIDialogSButtonNo
                                                                          , objSprite =>
                                                                            sprite.sprite2D = objSprite));
                }

                child = child.SearchChild("Label");
                if (child != null)
                {
                    UILabel label = child.GetComponentInChildren<UILabel>();
                    if (label != null)
                    {
                        label.text = CommonText.Get("Reset");
                    }
                }
            }

            child = this.CardSelectFooter.SearchChild("Background");
            if (child != null)
            {
                var sprite = child.GetComponent<UI2DSprite>();
                if (sprite != null)
                {
                    StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath
                                                                          , ResourceName.CardFooterBackground
                                                                          , objSprite =>
                                                                            sprite.sprite2D = objSprite));
                }
            }


            // ExpenseValueLabel
            GameObject expense = this.CardSelectFooter.SearchChild("Expense");
            if (expense != null)
            {
                child = expense.SearchChild("Value");
                if (child != null)
                {
                    // Stored even when null, which turns SetCardSelectExpenseValue into a no-op.
                    // The caption beside it is filled below from the ComposeExpense text.
                    CardListFooterView.cardSelectExpenseValueLabel = child.GetComponentInChildren<UILabel>();
                }

                child = expense.SearchChild("Label");
                if (child != null)
                {
                    UILabel label = child.GetComponentInChildren<UILabel>();
                    if (label != null)
                    {
                        label.text = CommonText.Get("ComposeExpense");
                    }
                }
            }

            // Same layout as the Expense row; its Value label backs SetCardSelectGetExpValue.
            GameObject getExp = this.CardSelectFooter.SearchChild("GetExp");
            if (getExp != null)
            {
                child = getExp.SearchChild("Value");
                if (child != null)
                {
                    CardListFooterView.cardSelectGetExpValueLabel = child.GetComponentInChildren<UILabel>();
                }

                child = getExp.SearchChild("Label");
                if (child != null)
                {
                    UILabel label = child.GetComponentInChildren<UILabel>();
                    if (label != null)
                    {
                        label.text = CommonText.Get("GetExp");
                    }
                }
            }
        }

    


        // Only the label reference is cached here. Unlike the other footers it gets no caption,
        // because its text comes entirely from SetCardInfoFooterMessage.
        if (this.CardInfoFooter != null)
        {
            GameObject child = null;
            child = this.CardInfoFooter.SearchChild("Label");
            if (child != null)
            {
                cardInfoFooterLabel = child.GetComponentInChildren<UILabel>();

            }

            child = this.CardInfoFooter.SearchChild("Background");
            if (child != null)
            {
                var sprite = child.GetComponent<UI2DSprite>();
                if (sprite != null)
                {
                    StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath
                                                                          , ResourceName.CardFooterBackground
                                                                          , objSprite =>
                                                                            sprite.sprite2D = objSprite));
                }
            }

        }

        // Uses the same button, caption and background setup as the card-select footer, with
        // CardSelect and CardSellPrice rows in place of Expense and GetExp.
        if (this.CardSellFooter != null)
        {
            GameObject child = null;
            child = this.CardSellFooter.SearchChild("OkButton");
            if (child != null)
            {
                var sprite = child.GetComponent<UI2DSprite>();
                if (sprite != null)
                {
                    StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath
                                                                          , ResourceName.UIDialogSButtonYes
                                                                          , objSprite =>
                                                                            sprite.sprite2D = objSprite));
                }

                child = child.SearchChild("Label");
                if (child != null)
                {
                    UILabel label = child.GetComponentInChildren<UILabel>();
                    if (label != null)
                    {
                        label.text = CommonText.Get("OK");
                    }
                }
            }

            child = this.CardSellFooter.SearchChild("ClearButton");
            if (child != null)
            {
                var sprite = child.GetComponent<UI2DSprite>();
                if (sprite != null)
                {
                    StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath
                                                                          , ResourceName.UIDialogSButtonNo
                                                                          , objSprite =>
                                                                            sprite.sprite2D = objSprite));
                }

                child = child.SearchChild("Label");
                if (child != null)
                {
                    UILabel label = child.GetComponentInChildren<UILabel>();
                    if (label != null)
                    {
                        label.text = CommonText.Get("Reset");
                    }
                }
            }

            child = this.CardSellFooter.SearchChild("Background");
            if (child != null)
            {
                var sprite = child.GetComponent<UI2DSprite>();
                if (sprite != null)
                {
                    StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath
                                                                          , ResourceName.CardFooterBackground
                                                                          , objSprite =>
                                                                            sprite.sprite2D = objSprite));
                }
            }


            GameObject cardSelect = this.CardSellFooter.SearchChild("CardSelect");
            if (cardSelect != null)
            {
                child = cardSelect.SearchChild("Value");
                if (child != null)
                {
                    // Feeds SetCardSellSelectValue, which appends the Unit_Per text to the count.
                    CardListFooterView.cardSellSelectValueLabel = child.GetComponentInChildren<UILabel>();
                }

                child = cardSelect.SearchChild("Label");
                if (child != null)
                {
                    UILabel label = child.GetComponentInChildren<UILabel>();
                    if (label != null)
                    {
                        label.text = CommonText.Get("SelectCnt");
                    }
                }

            }

            GameObject cardSellPrice = this.CardSellFooter.SearchChild("CardSellPrice");
            if (cardSellPrice != null)
            {
                child = cardSellPrice.SearchChild("Value");
                if (child != null)
                {
                    CardListFooterView.cardSellPriceValueLabel = child.GetComponentInChildren<UILabel>();
                }

                child = cardSellPrice.SearchChild("Label");
                if (child != null)
                {
                    UILabel label = child.GetComponentInChildren<UILabel>();
                    if (label != null)
                    {
                        label.text = CommonText.Get("CardSellPrice");
                    }
                }

            }

        }

        // The multi-select footer gets a default message right away.
        // SetDeckMultiSelectFooterMessage can replace it later through the same static label.
        if (this.DeckMultiSelectFooter != null)
        {
            GameObject child = null;
            child = this.DeckMultiSelectFooter.SearchChild("OkButton");
            if (child != null)
            {
                var sprite = child.GetComponent<UI2DSprite>();
                if (sprite != null)
                {
                    StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath
                                                                          , ResourceName.UIDialogSButtonYes
                                                                          , objSprite =>
                                                                            sprite.sprite2D = objSprite));
                }

                child = child.SearchChild("Label");
                if (child != null)
                {
                    UILabel label = child.GetComponentInChildren<UILabel>();
                    if (label != null)
                    {
                        label.text = CommonText.Get("OK");
                    }
                }
            }

            child = this.DeckMultiSelectFooter.SearchChild("ClearButton");
            if (child != null)
            {
                var sprite = child.GetComponent<UI2DSprite>();
                if (sprite != null)
                {
                    StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath
                                                                          , ResourceName.UIDialogSButtonNo
                                                                          , objSprite =>
                                                                            sprite.sprite2D = objSprite));
                }

                child = child.SearchChild("Label");
                if (child != null)
                {
                    UILabel label = child.GetComponentInChildren<UILabel>();
                    if (label != null)
                    {
                        label.text = CommonText.Get("Reset");
                    }
                }
            }

            child = this.DeckMultiSelectFooter.SearchChild("Background");
            if (child != null)
            {
                var sprite = child.GetComponent<UI2DSprite>();
                if (sprite != null)
                {
                    StartCoroutine(AssetBundleResources.Instance.LoadSprite(UiAssetPath
                                                                          , ResourceName.CardFooterBackground
                                                                          , objSprite =>
                                                                            sprite.sprite2D = objSprite));
                }
            }

            child = this.DeckMultiSelectFooter.SearchChild("Label");
            if (child != null)
            {
                deckMultiSelectLabel = child.GetComponentInChildren<UILabel>();
                if (deckMultiSelectLabel != null)
                {
                    deckMultiSelectLabel.text = CommonText.Get("Message_Deck_MultiSelectFooter");
                }
            }
        }
    }

    /// <summary>
    /// Each TurnOn and TurnOff method toggles the whole footer object without a null check, so the
    /// matching field must be assigned before the call.
    /// </summary>
    public void TurnOnCardInfoFooter()
    {
        CardInfoFooter.SetActive(true);
    }

    public void TurnOffCardInfoFooter()
    {
        CardInfoFooter.SetActive(false);
    }
    public void TurnOnCardSelectFooter()
    {
        CardSelectFooter.SetActive(true);
    }

    public void TurnOffCardSelectFooter()
    {
        CardSelectFooter.SetActive(false);
    }

    public void TurnOnCardSellFooter()
    {
        CardSellFooter.SetActive(true);
    }

    public void TurnOffCardSellFooter()
    {
        CardSellFooter.SetActive(false);
    }

    public void TurnOnDeckMultiSelectFooter()
    {
        DeckMultiSelectFooter.SetActive(true);
    }

    public void TurnOffDeckMultiSelectFooter()
    {
        DeckMultiSelectFooter.SetActive(false);
    }


    /// <summary>
    /// Writes the number followed by the localized Unit_Gp text; for example, 250 becomes "250"
    /// plus that unit. With no cached label the call is ignored.
    /// </summary>
    public static void SetCardSelectExpenseValue(int val)
    {
        if (cardSelectExpenseValueLabel != null)
        {
            cardSelectExpenseValueLabel.text = val.ToString() + CommonText.Get("Unit_Gp");
        }
    }

    /// <summary>
    /// Same pattern as the expense setter, with the Unit_Exp suffix. Negative values keep their
    /// minus sign.
    /// </summary>
    public static void SetCardSelectGetExpValue(int val)
    {
        if (cardSelectGetExpValueLabel != null)
        {
            cardSelectGetExpValueLabel.text = val.ToString() + CommonText.Get("Unit_Exp");
        }
    }

    public static void SetCardSellSelectValue(int val)
    {
        if (cardSellSelectValueLabel != null)
        {
            cardSellSelectValueLabel.text = val.ToString() + CommonText.Get("Unit_Per");
        }
    }

    /// <summary>
    /// Writes the sell price with the same Unit_Gp suffix as the expense row.
    /// </summary>
    public static void SetCardSellPriceValue(int val)
    {
        if (cardSellPriceValueLabel != null)
        {
            cardSellPriceValueLabel.text = val.ToString() + CommonText.Get("Unit_Gp");
        }
    }


    /// <summary>
    /// Sets the text exactly as given, with no lookup in CommonText, so any localization must
    /// happen before the call.
    /// </summary>
    public static void SetCardInfoFooterMessage(string text)
    {

        if (cardInfoFooterLabel != null)
        {
            cardInfoFooterLabel.text = text;
        }
    }

    /// <summary>
    /// Overwrites the default message that settingObjects placed on this label; the text is used as
    /// given.
    /// </summary>
    public static void SetDeckMultiSelectFooterMessage(string text)
    {
        if (deckMultiSelectLabel != null)
        {
            deckMultiSelectLabel.text = text;
        }
    }

}
