/*
 * Drives a Button's Image for one card: it loads card art from asset bundles, can stage another
 * card's data and art and swap them in later, and can show a placeholder background for cards that
 * cannot be touched. A bundle name is a base path with a size suffix from MC_Card.ConvertCardSize
 * appended, lowercased, and the sprite is looked up as the asset name plus ".png". Staging takes
 * two calls in order: PresetCardData fills the staged fields and raises IsPresetReady, then
 * SwitchCardData moves them into CardData and clears them.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Guarantees an Image on the object, which every sprite-setting method reads with
/// GetComponent&lt;Image&gt;().
/// </summary>
[RequireComponent(typeof(Image))]
public class CardSprite : Button
{

    private const string NoSelectCardBackgroundResourcePath = "uiparts";    //選択出来ないカードの背景画像パス
	private const string NoSelectCardBackgroundResourceFileName = "Card_NoSelect_Background";    //選択出来ないカードの背景画像パス

    //--------------------------------------------------------
    // Public Parameters
    //--------------------------------------------------------
    /// <summary> カードサイズ </summary>
	public MC_Def.CardSpriteSize CardSize;
	
	// ボタンのクリック後SE
	public MC_CardList.ClickSoundType ButtonClickSoundType = MC_CardList.ClickSoundType.OK;
	
    //--------------------------------------------------------
    // Private Parameters
    //--------------------------------------------------------
    GameObject shadowObject;    //影

    /// <summary>
    /// Staging fields filled by PresetCardData, then consumed and cleared by SwitchCardData.
    /// </summary>
    UserCard presetCardData;            //先読みしたカード情報
    Sprite presetCardSprite;            //先読みしたカード画像情報

    /// <summary> カード情報 </summary>
    public UserCard CardData { get; protected set; }

    /// <summary> 選択可能かどうか </summary>
    public bool AllowSelect { get; set; }

    /// <summary> 選択状態かどうか </summary>
    public bool IsSelected { get; set; }

    /// <summary> カードのデータが用意されているか </summary>
    public bool IsPresetReady { get; private set; }

    public string sName;
    public string sSceneName;

    /// <summary>
    /// Custom Method
    /// </summary>
    //--------------------------------------------------------

    private void Init()
    {
        AllowSelect = true;
        IsSelected = false;
        IsPresetReady = false;
    }

	/// <summary>
    /// 外部からカードのデータを外部から設定する
    /// </summary>
    /// <param name="cardData"></param>
    public void SetCardData(UserCard cardData)
    {
        if (cardData != null)
        {
            sName = cardData.AssetName; // バトルパーティ判定用。カード外部指定だとNullになってしまう
        }
		CardData = cardData;
	}

    /// <summary>
    /// カードの外部からカード画像を設定する
    /// </summary>
    /// <param name="cardId"></param>
    public void SetCardSprite(int cardId)
    {
        SetCardSprite(cardId, CardSize);
    }

    public void SetCardSprite(int cardId, MC_Def.CardSpriteSize cardSize)
    {
        // sName takes the id as text, e.g. cardId 105 gives "105", which replaces any AssetName
        // set by SetCardData.
        sName = cardId.ToString();
        
        Dictionary<string, object> cond_list = new Dictionary<string, object>();
        cond_list.Add("CARD_ID", cardId);

        int setCardType;

        // Small, Medium and Large all map to card type 2; any other size, including Unknown, maps
        // to 0.
        switch (cardSize)
        {
            case MC_Def.CardSpriteSize.Small:
                setCardType = 2;
                break;
            case MC_Def.CardSpriteSize.Medium:
                setCardType = 2;
                break;
            case MC_Def.CardSpriteSize.Large:
                setCardType = 2;
                break;
            default:
                setCardType = 0;
                break;
        }

        // Hands the actual image setup to the MC_Card component on the same GameObject, so one
        // must be attached.
        gameObject.GetComponent<MC_Card>().setup((MC_Def.E_CARD_TYPE)setCardType, cardId);
    }

    /// <summary>
    /// カードの外部からカード画像を設定する
    /// </summary>
    /// <param name="assetPath"></param>
    /// <param name="assetName"></param>
    /// <param name="cardSize"></param>
    public void SetCardSprite(string assetPath, string assetName, MC_Def.CardSpriteSize cardSize)
    {
        setCardSprite(assetPath, assetName, cardSize, true);
    }

    /// <summary>
    /// カード画像を設定する
    /// </summary>
    /// <param name="assetPath"></param>
    /// <param name="assetName"></param>
    /// <param name="cardSize"></param>
    private void setCardSprite(string assetPath, string assetName, MC_Def.CardSpriteSize cardSize, bool shadowActive)
    {
        // カード画像のセット
        if (!string.IsNullOrEmpty(assetPath) && !string.IsNullOrEmpty(assetName))
        {
            StopAllCoroutines();

            // The lowercased path-plus-suffix must name a bundle AssetBundleMng already holds;
            // with assetName "c001" the sprite requested next is "c001.png". Nothing changes when
            // either string is null or empty.
            AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle((assetPath + MC_Card.ConvertCardSize(cardSize)).ToLower());
            Sprite loadedSprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", assetName));

            GetComponent<Image>().sprite = loadedSprite;
        }
    }

    /// <summary>
    /// 外部からカードのデータを先読みしておいて、後からカードをセットする
    /// </summary>
    /// <param name="cardData"></param>
    public void PresetCardData(UserCard cardData)
    {

        // IsPresetReady is raised and the staged data replaced even when cardData is null; in that
        // case the staged sprite keeps its previous value.
        IsPresetReady = true;
        presetCardData = cardData;

        if (cardData != null)
        {
            AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle((cardData.AssetPath + MC_Card.ConvertCardSize(CardSize)).ToLower());
            Sprite loadedSprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", cardData.AssetName));
            presetCardSprite = loadedSprite;

            // The staged art is also shown at once, before SwitchCardData commits the data.
            GetComponent<Image>().sprite = loadedSprite;
        }
    }

    /// <summary>
    /// 表示中のカードを入れ替える
    /// </summary>
    public void SwitchCardData()
	{
        // Commits whatever PresetCardData staged, null included; since the stage is then cleared,
        // a second call with no new preset sets CardData and the sprite to null.
        CardData = presetCardData;
        GetComponent<Image>().sprite = presetCardSprite;

        presetCardData = null;
        presetCardSprite = null;

        IsPresetReady = false;
	}

    /// <summary>
    /// 触れないカードの背景にセットする
    /// </summary>
    public void SetNoSelectCardbackground()
    {
        // The Image is enabled first so the placeholder shows even if the Image had been disabled.
        GetComponent<Image>().enabled = true;
        // Here the size suffix goes on the file name, while Unknown is passed so the bundle name
        // gets the suffix for Unknown instead.
        setCardSprite(NoSelectCardBackgroundResourcePath, NoSelectCardBackgroundResourceFileName + MC_Card.ConvertCardSize(CardSize), MC_Def.CardSpriteSize.Unknown, false);
        GetComponent<Image>().color = new Color(255, 255, 255, 255);
        // Removes a child named Loading, if present, once the placeholder is set.
        if (this.gameObject.transform.Find("Loading") != null)
        {
            Destroy(this.gameObject.transform.Find("Loading").gameObject);
        }
    }
}
