/*
 * Shows one user card's details. ShowCardDetail stores the card in a static field and asks the
 * main scene controller to switch to the detail scene, and InitializeScene then fills the view,
 * the navigation and option buttons, and the card image from that stored card. The image is either
 * handed to CardSprite, where a coroutine waits for its sprite and moves it onto
 * CardAnimateSprite, or loaded from an asset bundle into the view. Once loaded, a tap on the image
 * toggles between expand and contraction animations, and taps are blocked while one runs. The
 * favorite button sends a web API request and relabels itself from that request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrireFen.AssetBundleSystem;
using BrireFen.WebApi;
using UnityEngine;

/// <summary>
/// カード詳細画面のコントローラー.
/// </summary>
public class CardDetailSceneController : SceneController
{
    /// <summary>
    /// 画面遷移先で見る画面のView (インスタンスをインスペクターで設定).
    /// </summary>
    public CardDetailView CardDetailViewInstance;

    // シーンインスタンスにあらかじめ詰めておく
    [SerializeField] public CardSpriteComponent CardSprite;
    /// <summary>
    /// Receives the sprite taken from CardSprite once it has loaded, and is the object the expand
    /// and contraction animations move; it is cleared in Start and in FinalizeScene.
    /// </summary>
    [SerializeField] public SpriteRenderer CardAnimateSprite;
    
    /// <summary>
    /// お気に入りボタンを表示するかどうか
    /// </summary>
    public static bool IsShowFavoriteButton { get; set; }
    /// <summary>
    /// EXPバーを表示するかどうか
    /// </summary>
    public static bool IsShowExpBar { get; set; }

    /// <summary>
    /// Invoked by OnBackButtonClick at most once per visit; while it is null, the back button does
    /// nothing on this screen.
    /// </summary>
    public static Action OnBackBottunAction = null;

    private CardModel cardModel;
    /// <summary>
    /// Static so ShowCardDetail can set it before the scene change; InitializeScene reads it
    /// without a null check, so it must be set before the screen is initialized.
    /// </summary>
    private static UserCard showCardData;
    /// <summary>
    /// Kept in a field so setFavoriteApiResult can read the FAVORITE value from the same request
    /// object.
    /// </summary>
    private SetUserCardFavoriteAPIController setFavoriteApi;
    private UIWidget cardSpriteWidget;
    /// <summary>
    /// True while the card is shown expanded; switchScalingCardSprite uses it to pick the next
    /// animation.
    /// </summary>
    private bool isCardSpriteExpand;
    private Vector3 cardSpritePosition;
    private UIRect.AnchorPoint cardSpriteTopAnchor;
    private UIRect.AnchorPoint cardSpriteBottomAnchor;
    /// <summary>
    /// Gates OnCardSpriteShortTap, so taps made before the image is ready are ignored.
    /// </summary>
    private bool isCardSpriteLoaded;
    /// <summary>
    /// True from the start of an animation until the view's completion callback runs, so a second
    /// tap cannot start an overlapping animation.
    /// </summary>
    private bool isCardSpriteAnimation;
    /// <summary>
    /// Latched true after the first back press, so OnBackBottunAction runs only once until
    /// InitializeScene resets the flag.
    /// </summary>
    private bool isBackButton;
    /// <summary>
    /// Start処理.
    /// </summary>
	private void Start()
    {
        CardDetailViewInstance.Init();
        cardModel = new CardModel();
		setLabelText ();

        if (CardSprite != null)
        {
            cardSpriteWidget = CardSprite.gameObject.GetComponent<UIWidget>();
            // The loading indicator starts visible, and hideCardLoadingAfterCardSpriteLoaded turns
            // it off when the sprite arrives.
            CardDetailViewInstance.SetCardLoadingActive(true);
        }

        if (CardAnimateSprite != null)
            CardAnimateSprite.sprite = null;
    }

    public override void OnBackButtonClick()
    {
        if (!isBackButton)
        {
            isBackButton = true;
            if (OnBackBottunAction != null)
            {
                OnBackBottunAction();
            }
        }
    }

    /// <summary>
    /// 初期化処理.
    /// </summary>
    public override void InitializeScene()
    {
        base.InitializeScene();

        isBackButton = false;
        isBackButton = false;

        // 画面ボタン制御
        SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();
        // With the favorite option on, the label matches the current state and clicks go to
        // OnFavoriteButtonClick; otherwise the option button is hidden.
        if (IsShowFavoriteButton)
        {
            setFavoriteLabelText(showCardData.Favorite);
            SingletonMonoBehaviour<CommonRootController>.Instance.SetOnOptionButtonClick(this.OnFavoriteButtonClick);
            SingletonMonoBehaviour<CommonRootController>.Instance.TurnOnOptionButton();
        }
        else
        {
            SingletonMonoBehaviour<CommonRootController>.Instance.TurnOffOptionButton();
        }

        // 表示カード設定
        CardDetailViewInstance.SetName(showCardData.Name);
        // Level is shown as current/max; for example, Level 12 and MaxLevel 40 give "12/40".
        CardDetailViewInstance.SetCardLv(string.Concat(showCardData.Level, "/", showCardData.MaxLevel));
        CardDetailViewInstance.SetPrice(showCardData.SellPrice.ToString());
        CardDetailViewInstance.SetCost(showCardData.Cost.ToString());
        CardDetailViewInstance.SetAtt(showCardData.Attack.ToString());
        CardDetailViewInstance.SetCreator(showCardData.Illustrator);
        CardDetailViewInstance.SetDef(showCardData.Defense.ToString());
        CardDetailViewInstance.SetHp(showCardData.Hp.ToString());
        CardDetailViewInstance.SetSkill(showCardData);
        CardDetailViewInstance.SetBoxCardLevelValue(showCardData.Level, showCardData.MaxLevel);
        CardDetailViewInstance.SetBoxCardLimitBreakValue(showCardData.LimitBreakCount, showCardData.LimitBreak);

        // カード画像設定

        isCardSpriteLoaded = false;
        // Both flags are reset so taps are ignored until the new image is ready, and no animation
        // counts as running.
        isCardSpriteAnimation = false;

        if(CardSprite != null)
        {
            // CardSprite gets the new card before the coroutine starts watching its UI2DSprite for
            // a non-null sprite2D.
            CardSprite.SetNullSprite();
            CardSprite.SetCardData(showCardData);
            StartCoroutine(hideCardLoadingAfterCardSpriteLoaded());
        }
        else
        {
            // Without CardSprite, getCardSprite's load callback sets the view's graphic when the
            // bundle load completes, and the loaded flag is set right away so taps are accepted.
            CardDetailViewInstance.SetCardGraphic(getCardSprite(showCardData.AssetPath, showCardData.AssetName));
            isCardSpriteLoaded = true;
        }
        

        // EXP表示
        if (IsShowExpBar)
        {
            // ExpLabels is looked up by name under this scene object on each visit.
            base.gameObject.SearchChild("ExpLabels").SetActive(true);
            CardDetailViewInstance.SetExpText(CardModel.GetExpText(showCardData));
            CardDetailViewInstance.SetExpBarValue(showCardData.Exp, showCardData.LevelBeginExp, showCardData.LevelEndExp);
            CardDetailViewInstance.ShowLvBox(true);
        }
        else
        {
            CardDetailViewInstance.SetExpText(string.Empty);
            base.gameObject.SearchChild("ExpLabels").SetActive(false);

            CardDetailViewInstance.ShowLvBox(false);
        }

        // 新規カード表示を消す。
        if (showCardData.IsNew)
        {
            // The new flag is cleared both on the in-memory card and through CardModel, so the
            // card stops being marked as new.
            showCardData.SetIsNew(false);
            cardModel.UnsetNewCard(showCardData);
        }
        
    }

    /// <summary>
    /// 終了処理.
    /// </summary>
    public override void FinalizeScene()
    {
        base.FinalizeScene();

        if (CardAnimateSprite != null)
            CardAnimateSprite.sprite = null;

        // Restores the loading indicator so the next visit starts with it showing until the image
        // arrives.
        CardDetailViewInstance.SetCardLoadingActive(true);
        
        // Plays the contraction so the card is not left expanded; when CardAnimateSprite is null,
        // this only clears the expand flag.
        reductionCardSprite();
        
        // Reset so that a later visit shows the favorite button only if the flag is set again.
        IsShowFavoriteButton = false;
    }

    /// <summary>
    /// カード詳細表示処理.
    /// </summary>
    /// <param name="cardData">表示カードデータ.</param>
    /// <param name="isShowExpBar">表示情報にEXPバーを含ませるかどうか.</param>
    public static void ShowCardDetail(UserCard cardData, bool isShowExpBar)
    {
        // Stores the card and the EXP flag in statics for InitializeScene to read once this screen
        // is shown.
        showCardData = cardData;
        IsShowExpBar = isShowExpBar;
        
        SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("CardDetail");
    }

	private void setLabelText(){
		var detailLabels = base.gameObject.SearchChild ("DetailLabels");
		if (detailLabels != null) {
			// Each key names a child object under DetailLabels, and the UILabel on that child's
			// "Label" object receives the localized text; a missing object or component is
			// skipped.
			var textDictionary = new Dictionary<string,string> () {
				{ "CardDetailFrame_Price", CommonText.Get ("Price") },
                { "CardDetailFrame_Cost", CommonText.Get("CostJP") },
				{ "CardDetailFrame_Att", CommonText.Get ("Attack") },
				{ "CardDetailFrame_Creator", CommonText.Get ("Illustrator") },
                { "CardDetailFrame_Def", CommonText.Get("Def") },
                { "CardDetailFrame_Hp", CommonText.Get("HP") }                
			};


			foreach (string key in textDictionary.Keys) {
				GameObject obj = detailLabels.SearchChild (key);
				if (obj != null) {
					obj = obj.SearchChild ("Label");
					if (obj != null) {
						UILabel label = obj.GetComponent<UILabel> ();
						if (label != null) {
							label.text = textDictionary [key];
						}
					}
				}
			}
        }
    }
    
    /// <summary>
    /// お気に入りボタン テキスト設定
    /// </summary>
    /// <param name="isFavorite"></param>
    private void setFavoriteLabelText(bool isFavorite)
    {
        // The label offers the opposite action, so a favorite card shows the unset text.
        if (isFavorite)
            SingletonMonoBehaviour<CommonRootController>.Instance.SetLavelOnOpitonButton(CommonText.Get("FavoriteUnset"));
        else
            SingletonMonoBehaviour<CommonRootController>.Instance.SetLavelOnOpitonButton(CommonText.Get("FavoriteSet"));
        
    }

    #region ファボライザーボタン
    /// <summary>
    /// ファボライザーボタンを押したイベント
    /// </summary>
    public void OnFavoriteButtonClick()
    {
        // お気に入りの入替
        setFavoriteApi = new SetUserCardFavoriteAPIController(showCardData.Id, showCardData.Favorite ? 0 : 1);
        // The request asks for the opposite of the current state (1 when the card is not a
        // favorite, 0 when it is), and setFavoriteApiResult is registered as its callback.
        setFavoriteApi.RequestMethod = setFavoriteApiResult;
        SingletonMonoBehaviour<WebApiController>.Instance.StartApi(setFavoriteApi);
    }

    /// <summary>
    /// お気に入り設定APIから戻るひ
    /// </summary>
    public void setFavoriteApiResult()
    {
        // Takes the state from the FAVORITE value held by the request object, where 1 means
        // favorite, and then refreshes the button label to match.
        showCardData.SetFavorite(setFavoriteApi.FAVORITE == 1);
        setFavoriteLabelText(showCardData.Favorite);
    }
    #endregion ファボライザーボタン
        
    #region カードスプライト
    /// <summary>
    /// Starts an asynchronous load of the medium-size variant, whose name is assetName with
    /// CardSpriteSize.Medium appended; the callback sets the view's graphic. An empty path or name
    /// starts no load.
    /// </summary>
    private Sprite getCardSprite(string assetPath, string assetName)
    {
        Sprite sprite = null;
        if (!string.IsNullOrEmpty(assetPath) && !string.IsNullOrEmpty(assetName))
        {
            StartCoroutine(
                SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(
                assetPath,
                assetName + CardSpriteSize.Medium,
                (r) => { sprite = r; CardDetailViewInstance.SetCardGraphic(r); }
                )
            );
        }

        return sprite;
    }

    /// <summary>
    /// Polls once per frame until the UI2DSprite has a sprite, then moves it onto
    /// CardAnimateSprite, clearing the UI copy so only one is shown, and hides the loading
    /// indicator. isCardSpriteLoaded becomes true even when CardSprite or its UI2DSprite is
    /// missing.
    /// </summary>
    private IEnumerator hideCardLoadingAfterCardSpriteLoaded()
    {
        if (CardSprite != null)
        {
            var sprite = CardSprite.gameObject.GetComponent<UI2DSprite>();
            if (sprite != null)
            {
                while (sprite.sprite2D == null)
                {
                    yield return null;
                }
                if (CardAnimateSprite != null)
                {
                    CardAnimateSprite.sprite = sprite.sprite2D;
                    sprite.sprite2D = null;
                }
                CardDetailViewInstance.SetCardLoadingActive(false);
            }
        }
        isCardSpriteLoaded = true;
    }
    
    private void switchScalingCardSprite()
    {
        // Ignored while an animation is running, or when Start found no UIWidget on CardSprite.
        if(cardSpriteWidget != null && !isCardSpriteAnimation)
        {
            if (isCardSpriteExpand)
            {
                reductionCardSprite();
            }
            else
            {
                expandCardSprite();
            }
        }
    }

    private void expandCardSprite()
    {
        isCardSpriteAnimation = true;
        // The animation flag is cleared by the view's completion callback, but isCardSpriteExpand
        // changes immediately, so the next tap chooses contraction.
        StartCoroutine(CardDetailViewInstance.AnimateCardSpriteExpand
            (
                CardAnimateSprite.gameObject,
                new EventDelegate.Callback(() => { isCardSpriteAnimation = false; }))
            );
        isCardSpriteExpand = true;
    }

    private void reductionCardSprite()
    {
        // Without the animated sprite there is nothing to shrink, so only the state is reset;
        // FinalizeScene relies on this path.
        if (CardAnimateSprite == null)
        {
            isCardSpriteExpand = false;
            return;
        }
        isCardSpriteAnimation = true;
        StartCoroutine(CardDetailViewInstance.AnimateCardSpriteContraction
            (
                CardAnimateSprite.gameObject,
                new EventDelegate.Callback(() => { isCardSpriteAnimation = false; }))
            );
        isCardSpriteExpand = false;
    }

    /// <summary>
    /// Returns a new AnchorPoint with the same absolute, rect, relative, target and targetCam
    /// values, or null when given null.
    /// </summary>
    private UIRect.AnchorPoint copyAnchor(UIRect.AnchorPoint anchor)
    {
        UIRect.AnchorPoint copy = null;
        if (anchor != null)
        {
            copy = new UIRect.AnchorPoint();
            copy.absolute = anchor.absolute;
            copy.rect = anchor.rect;
            copy.relative = anchor.relative;
            copy.target = anchor.target;
            copy.targetCam = anchor.targetCam;
        }

        return copy;
    }

    /// <summary>
    /// Handles a short tap on the card and does nothing until the image has loaded.
    /// </summary>
    public void OnCardSpriteShortTap()
    {
        if(isCardSpriteLoaded)
        {
            switchScalingCardSprite();
        }
    }

    #endregion カードスプライト
}
