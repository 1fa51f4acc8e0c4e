/*
 * Shows a card image on an NGUI UI2DSprite and acts as a tap button for that card. Card art loads
 * asynchronously through AssetBundleResources from one of three sources: a UserCard passed to
 * SetCardData, a card id looked up in local M_CARD data, or a fixed placeholder. Every source ends
 * in setCardSprite, which cancels earlier loads and assigns the sprite in a callback. A child
 * named Shadow gets its own sprite in Awake and is shown once real card art loads and hidden for
 * placeholders. Taps go to handlers assigned through two setter-only delegate properties, and the
 * colliders follow the renderer's visibility.
 */
using UnityEngine;
using BrireFen.AssetBundleSystem;

[RequireComponent(typeof(UI2DSprite))]
public class CardSpriteComponent : UITapButton
{
    public CardSpriteSize CardSize;

    public UserCard CardData { get; protected set; }

    public bool AllowSelect { get; set; }

    public bool IsSelected { get; set; }

    private const string UnknownCardResourcePath = "UIParts";

    private const string UnknownCardResourceFileName = "Card_Card_Box_Secret";

    private const string NoSelectCardBackgroundResourcePath = "UIParts";

    private const string NoSelectCardBackgroundResourceFileName = "Card_NoSelect_Background";

    private const string CardShadowResourcePath = "UIParts";

    private const string CardShadowResourceFileName = "_UI_CardShadow";

    private const string ShadowObjectName = "Shadow";

    private GameObject shadowObject;

    public delegate void CardSpriteTapEvent(CardSpriteComponent cardSpriteComponent);

    public CardSpriteTapEvent OnCardSpriteShortTapAction
    {
        // Wraps the handler so it receives this component. EventDelegate.Set replaces whatever
        // OnTap held, so only the last assigned handler runs. Null is passed through as a null
        // callback rather than wrapped.
        set
        {
            if (value == null)
            {
                EventDelegate.Set(this.OnTap, (EventDelegate.Callback)null);
            }
            else
            {
                EventDelegate.Set(this.OnTap, () =>
                {
                    value(this);
                });
            }
        }
    }

    public CardSpriteTapEvent OnCardSpriteLongTapAction
    {
        set
        {
            if (value == null)
            {
                EventDelegate.Set(this.OnLongTap, (EventDelegate.Callback)null);
            }
            else
            {
                EventDelegate.Set(this.OnLongTap, () =>
                {
                    value(this);
                });
            }
        }
    }

    void Awake()
    {
        this.AllowSelect = true;
        this.IsSelected = false;

        // Cached once here; setShadowActive does nothing if no child named Shadow exists.
        this.shadowObject = this.gameObject.SearchChild(ShadowObjectName);

        if (this.shadowObject != null)
        {
            UI2DSprite shadowSprite = this.shadowObject.GetComponent<UI2DSprite>();

            if (shadowSprite != null)
            {
                // The shadow file name gets the size suffix from CardModel.ConvertCardSize at
                // Awake time, so CardSize must already be set when the component wakes, for
                // example in the prefab.
                this.StartCoroutine(AssetBundleResources.Instance.LoadSprite(CardSpriteComponent.CardShadowResourcePath,
                    CardSpriteComponent.CardShadowResourceFileName + CardModel.ConvertCardSize(this.CardSize), r =>
                {
                    shadowSprite.sprite2D = r;
                }));
            }
        }
    }

    /// <summary>
    /// Unity calls these when the renderer leaves or enters any camera's view; toggling the
    /// colliders keeps off-screen cards from receiving taps.
    /// </summary>
    void OnBecameInvisible()
    {
        this.SetEnabled(false);
    }

    void OnBecameVisible()
    {
        this.SetEnabled(true);
    }

    public void SetEnabled(bool enable)
    {
        if (this.collider != null)
        {
            this.collider.enabled = enable;
        }

        if (this.collider2D != null)
        {
            this.collider2D.enabled = enable;
        }
    }

    public void SetCardData(UserCard cardData)
    {
        this.CardData = cardData;

        this.setCardSpriteFromCardData();
    }

    private void setCardSpriteFromCardData()
    {
        if (this.CardData == null)
        {
            this.GetComponent<UI2DSprite>().sprite2D = null;
        }
        else
        {
            // A null path or name shows the placeholder. An empty but non-null one reaches
            // setCardSprite, which ignores it and leaves the current sprite in place.
            if (this.CardData.AssetPath == null || this.CardData.AssetName == null)
            {
                this.SetUnknownCardThumbnail();
            }
            else
            {
                this.SetCardSprite(this.CardData.AssetPath, this.CardData.AssetName, this.CardSize);
            }
        }
    }

    public void SetCardSprite(int cardId)
    {
        this.SetCardSprite(cardId, this.CardSize);
    }

    /// <summary>
    /// Looks up the card row by CARD_ID and uses the first match; with no match the sprite is left
    /// unchanged.
    /// </summary>
    public void SetCardSprite(int cardId, CardSpriteSize cardSize)
    {
        SqlCondition cond = new SqlCondition();
        cond.Where("CARD_ID", cardId);

        var cardDataList = LocalDataController.GetData<BrireFen.WebApi.M_CARD>(cond);
        if (cardDataList != null && cardDataList.Count > 0)
        {
            this.SetCardSprite(cardDataList[0].ASSETPATH, cardDataList[0].ASSETNAME, cardSize);
        }
    }

    public void SetCardSprite(string assetPath, string assetName, CardSpriteSize cardSize)
    {
        this.setCardSprite(assetPath, assetName, cardSize, true);
    }

    private void setCardSprite(string assetPath, string assetName, CardSpriteSize cardSize, bool shadowActive)
    {
        if (!string.IsNullOrEmpty(assetPath) && !string.IsNullOrEmpty(assetName))
        {
            // Stops every coroutine this component started, so an older load still in flight
            // cannot finish later and overwrite the sprite requested now.
            this.StopAllCoroutines();

            // Here the size suffix is appended to the bundle path, while the shadow and no-select
            // sprites append it to the file name instead.
            this.StartCoroutine(AssetBundleResources.Instance.LoadSprite(assetPath + CardModel.ConvertCardSize(cardSize),
                assetName, r =>
            {
                this.GetComponent<UI2DSprite>().sprite2D = r;

                this.setShadowActive(shadowActive);
            }));
        }
    }

    public void SetUnknownCardThumbnail()
    {
        // Placeholders pass CardSpriteSize.None as the size and false for the shadow, so the
        // shadow is hidden once the placeholder has loaded.
        this.setCardSprite(CardSpriteComponent.UnknownCardResourcePath,
            CardSpriteComponent.UnknownCardResourceFileName, CardSpriteSize.None, false);
    }

    public void SetNoSelectCardbackground()
    {
        this.setCardSprite(CardSpriteComponent.NoSelectCardBackgroundResourcePath,
            CardSpriteComponent.NoSelectCardBackgroundResourceFileName + CardModel.ConvertCardSize(this.CardSize), CardSpriteSize.None, false);
    }

    public void SetNullSprite()
    {
        this.GetComponent<UI2DSprite>().sprite2D = null;
    }

    private void setShadowActive(bool isActive)
    {
        if (this.shadowObject != null)
        {
            this.shadowObject.SetActive(isActive);
        }
    }
}
