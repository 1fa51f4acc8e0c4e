/*
 * Builds a reward list dialog from a prefab hierarchy. Awake finds and caches the fixed child
 * objects and skins the background and OK button from the "uiparts" asset bundle. One of the two
 * InitView overloads, reached directly or through InitScrollViewDialog, then clones a hidden
 * template row once per reward and fills its icon and labels. It then destroys the template and
 * starts a coroutine that sets the scrollbar after layout has run. The bonus-reward overload sets
 * a flag, and CloseDialog uses it after destroying the dialog to clear the pending bonus and
 * reload any open coin shop.
 */
#pragma warning disable 1591
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RewardDialog : MonoBehaviour
{
    /// <summary>
    /// Transform.Find with a plain name matches direct children only. Background sits under the
    /// dialog root, the next three sit under Background/Content, and Text sits under the OK button.
    /// </summary>
    private const string Path_Background = "Background";
    private const string Path_Title = "Title";
    private const string Path_SubTitle = "SubTitle";
    private const string Path_OKButton = "OKButton";
    private const string Path_Label = "Text";

    /// <summary>
    /// ScrollViewArea sits under Content, ItemListTable and Scrollbar sit under ScrollViewArea, and
    /// the template row sits under ItemListTable.
    /// </summary>
    private const string Path_ScrollViewArea = "ScrollViewArea";
    private const string Path_ItemListTable = "ItemListTable";
    private const string Path_0_ItemObj_Base = "0_ItemObj_Base";
    private const string Path_ScrollBar_Vertical = "Scrollbar";

    /// <summary>
    /// Every cloned row must contain all five of these children. A missing one makes Find return
    /// null, and the chained GetComponent in InitView then throws.
    /// </summary>
    private const string Path_ItemSprite = "ItemSprite";
    private const string Path_ItemName = "ItemName";
    private const string Path_DotLabel = "DotLabel";
    private const string Path_ItemCountLabel = "ItemCountLabel";
    private const string Path_CounterSuffixLabel = "CounterSuffixLabel";

    /// <summary>
    /// Layer given to the scroll view in WaitResetPosition before its first layout frame.
    /// </summary>
    private const int Layer_ForeGround = 12;

    private GameObject backgroundObj;
    private GameObject titleLabelObj;
    private GameObject subTitleLabelObj;
    /// <summary>
    /// Assigned in Awake from Background/Content/OKButton. SetOkButtonLabel reads its Text child.
    /// </summary>
    public GameObject okButtonObj { get; set; }

    private GameObject scrollViewObj;
    private GameObject itemListTableObj;
    private GameObject itemBaseObj;
    private GameObject scrollBarObj;

    public enum ItemId
    {
        freeStone = 1,
        purchaseStone = 2,
        goldPoint = 101,
        yellPoint = 102,
        card = 201,
        costume = 202,
        rankUpMaterial = 203,
    }

    /// <summary>
    /// These values are compared with each reward's ITEM_TYPE_ID in InitView. Card (201) and
    /// costume (202) get dedicated icon components, and any other value uses the generic
    /// asset-bundle image loader.
    /// </summary>
    public enum ItemType
    {
        freeStone = 1,
        goldPoint = 101,
        yellPoint = 102,
        card = 201,
        costume = 202,
        rankUpMaterial = 203,
    }

    /// <summary>
    /// Set by the bonus-reward overload of InitView, even when its list is empty. CloseDialog reads
    /// it to decide whether to clear the pending bonus and refresh the shop.
    /// </summary>
    private bool mikucoin = false;

    /// <summary>
    /// The setters, InitView and WaitResetPosition all dereference the fields cached here, so they
    /// depend on Awake having run first.
    /// </summary>
    public void Awake()
    {
        mikucoin = false;

        var uipartsAssetbundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");

        Sprite sprite = null;

        var contentObj = gameObject.transform.Find(Path_Background).transform.Find("Content").gameObject;

        backgroundObj = gameObject.transform.Find(Path_Background).gameObject;
        titleLabelObj = contentObj.transform.Find(Path_Title).gameObject;
        subTitleLabelObj = contentObj.transform.Find(Path_SubTitle).gameObject;
        okButtonObj = contentObj.transform.Find(Path_OKButton).gameObject;

        scrollViewObj = contentObj.transform.Find(Path_ScrollViewArea).gameObject;
        itemListTableObj = scrollViewObj.transform.Find(Path_ItemListTable).gameObject;
        itemBaseObj = itemListTableObj.transform.Find(Path_0_ItemObj_Base).gameObject;
        scrollBarObj = scrollViewObj.transform.Find(Path_ScrollBar_Vertical).gameObject;

        var bgImage = backgroundObj.GetComponent<Image>();

        if (bgImage != null)
        {
            // Sprites are looked up by asset name plus ".png" in the already loaded bundle.
            sprite = uipartsAssetbundle.LoadAsset<Sprite>("_UI_Dialog_L_Background" + ".png");

            bgImage.sprite = sprite;
        }

        var okButtonImage = okButtonObj.GetComponent<Image>();

        if (okButtonImage != null)
        {
            sprite = uipartsAssetbundle.LoadAsset<Sprite>("_UI_Dialog_Button_OK" + ".png");

            okButtonImage.sprite = sprite;
        }
    }

    /// <summary>
    /// The label null checks only cover a missing Text component. A missing child object would
    /// already have failed in Awake.
    /// </summary>
    public void SetTitleLabel(string text)
    {
        var label = titleLabelObj.GetComponent<Text>();
        if (label != null)
        {
            label.text = text;
        }
    }

    public void SetOkButtonLabel(string text)
    {
        var label = okButtonObj.transform.Find(Path_Label).GetComponent<Text>();
        if (label != null)
        {
            label.text = text;
        }
    }

    public void SetSubTitleLabel(string text)
    {
        var label = subTitleLabelObj.GetComponent<Text>();
        if (label != null)
        {
            label.text = text;
        }
    }

    public void InitView(List<L_REWARD> lRewardList)
    {
        // An empty or null list returns before anything changes, so the template row stays in the
        // table and no scroll reset runs.
        if (lRewardList == null || lRewardList.Count == 0)
        {
            return;
        }

        SetTitleLabel("");
        // The OK caption comes from the shared text table under the key "OkButtonText". The title
        // is blanked on the line above.
        SetOkButtonLabel(Singleton<MC_CommonText>.getInstance.Get("OkButtonText"));

        for (int i = 0; i < lRewardList.Count; i++)
        {
            var reward = lRewardList[i];

            var itemObj = Instantiate(itemBaseObj);

            // SetParent keeps the world transform by default, which can leave a scaled local
            // transform, so the scale is reset to one afterward.
            itemObj.transform.SetParent(itemListTableObj.transform);
            itemObj.transform.localScale = Vector3.one;

            itemObj.SetActive(true);
            // The zero-padded index keeps names in list order. For example, i = 7 gives
            // "0007_ItemObj".
            itemObj.name = i.ToString("D4") + "_ItemObj";

            var spriteObj = itemObj.transform.Find(Path_ItemSprite).gameObject;
            var spriteImage = itemObj.transform.Find(Path_ItemSprite).GetComponent<Image>();
            var itemNameLabel = itemObj.transform.Find(Path_ItemName).GetComponent<Text>();
            var dotLabel = itemObj.transform.Find(Path_DotLabel).GetComponent<Text>();
            var itemCountLabel = itemObj.transform.Find(Path_ItemCountLabel).GetComponent<Text>();
            var counterSuffixLabel = itemObj.transform.Find(Path_CounterSuffixLabel).GetComponent<Text>();

            if (spriteImage != null)
            {
                // Cards render through MC_Card at small size, keyed by ITEM_ID, and get a top-left
                // attribute icon. Costumes use the avatar icon with the Gacha scene.
                if (reward.ITEM_TYPE_ID == (int) ItemType.card)
                {
                    spriteObj.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_S, reward.ITEM_ID);

                    MC_Master.createAttributeIcon(reward.CARD_ATTRIBUTE_TYPE, "s", spriteObj, SpriteAlignment.TopLeft);
                }
                else if (reward.ITEM_TYPE_ID == (int) ItemType.costume)
                {
                    spriteObj.GetComponent<MC_AvatarIcon>()
                        .setup(reward.ASSET_NAME, reward.ASSET_PATH.ToLower(), SceneNames.Gacha);
                }
                else
                {
                    // The bundle path is lower-cased before loading. The bonus overload below
                    // passes its path unchanged.
                    spriteObj.GetComponent<MC_ImageLoader>().setup_assetBundle(0, reward.ASSET_PATH.ToLower(),
                        reward.ASSET_NAME);
                }
            }

            if (itemNameLabel != null)
            {
                itemNameLabel.text = reward.ITEM_NAME;
            }

            if (dotLabel != null)
            {
                dotLabel.text = "・・・";
            }

            if (itemCountLabel != null)
            {
                itemCountLabel.text = reward.ITEM_COUNT.ToString();
            }

            if (counterSuffixLabel != null)
            {
                counterSuffixLabel.text = reward.ITEM_UNIT;
            }
        }

        // The template is destroyed once all clones exist. A second InitView call on the same
        // dialog would have nothing left to clone.
        Destroy(itemBaseObj);

        // Scroll positioning is deferred to a coroutine because the new rows are not laid out
        // until later frames.
        StartCoroutine(WaitResetPosition());
    }

    public void InitView(List<L_BONUS_REWARD> lBonusRewardList)
    {
        // Setting the flag before the empty-list check means closing an empty bonus dialog still
        // clears the bonus and reloads the shop.
        mikucoin = true;

        if (lBonusRewardList == null || lBonusRewardList.Count == 0)
        {
            return;
        }

        SetTitleLabel("");
        SetOkButtonLabel(Singleton<MC_CommonText>.getInstance.Get("OkButtonText"));

        for (int i = 0; i < lBonusRewardList.Count; i++)
        {
            var reward = lBonusRewardList[i];

            var itemObj = Instantiate(itemBaseObj);

            itemObj.transform.SetParent(itemListTableObj.transform);
            itemObj.transform.localScale = Vector3.one;

            itemObj.SetActive(true);
            itemObj.name = i.ToString("D4") + "_ItemObj";

            var spriteObj = itemObj.transform.Find(Path_ItemSprite).gameObject;
            var spriteImage = itemObj.transform.Find(Path_ItemSprite).GetComponent<Image>();
            var itemNameLabel = itemObj.transform.Find(Path_ItemName).GetComponent<Text>();
            var dotLabel = itemObj.transform.Find(Path_DotLabel).GetComponent<Text>();
            var itemCountLabel = itemObj.transform.Find(Path_ItemCountLabel).GetComponent<Text>();
            var counterSuffixLabel = itemObj.transform.Find(Path_CounterSuffixLabel).GetComponent<Text>();

            if (spriteImage != null)
            {
                if (reward.ITEM_TYPE_ID == (int) ItemType.card)
                {
                    spriteObj.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_S, reward.ITEM_ID);

                    MC_Master.createAttributeIcon(reward.CARD_ATTRIBUTE_TYPE, "s", spriteObj, SpriteAlignment.TopLeft);
                }
                else if (reward.ITEM_TYPE_ID == (int) ItemType.costume)
                {
                    spriteObj.GetComponent<MC_AvatarIcon>()
                        .setup(reward.ASSET_NAME, reward.ASSET_PATH.ToLower(), SceneNames.Gacha);
                }
                else
                {
                    spriteObj.GetComponent<MC_ImageLoader>().setup_assetBundle(0, reward.ASSET_PATH, reward.ASSET_NAME);
                }
            }

            if (itemNameLabel != null)
            {
                itemNameLabel.text = reward.ITEM_NAME;
            }

            if (dotLabel != null)
            {
                dotLabel.text = "・・・";
            }

            if (itemCountLabel != null)
            {
                itemCountLabel.text = reward.ITEM_COUNT.ToString();
            }

            if (counterSuffixLabel != null)
            {
                counterSuffixLabel.text = reward.ITEM_UNIT;
            }
        }

        Destroy(itemBaseObj);

        StartCoroutine(WaitResetPosition());
    }

    /// <summary>
    /// When the table exists, the scroll view is moved to layer 12 and one frame is skipped. The
    /// coroutine then waits for end of frame so layout has settled before the scrollbar is set to
    /// 1.
    /// </summary>
    private IEnumerator WaitResetPosition()
    {
        var uiTableInstance = itemListTableObj;
        if (uiTableInstance != null)
        {
            scrollViewObj.layer = Layer_ForeGround;

            yield return null;
        }

        yield return new WaitForEndOfFrame();
        scrollBarObj.GetComponent<Scrollbar>().value = 1;
    }

    public void InitScrollViewDialog(List<L_REWARD> lRewardList)
    {
        InitView(lRewardList);
    }

    public void InitScrollViewDialog(List<L_BONUS_REWARD> lBonusRewardList)
    {
        Debug.Log("InitScrollViewDialog:" + lBonusRewardList);
        InitView(lBonusRewardList);
    }

    /// <summary>
    /// Each call adds another listener to the given object's Button. Calling it twice on the same
    /// button would run CloseDialog twice per click.
    /// </summary>
    public void SetOkButtonEvent(GameObject obj)
    {
        obj.GetComponent<Button>().onClick.AddListener(() => { OnClickCenterButton(); });
    }

    public void OnClickCenterButton()
    {
        CloseDialog();
    }

    /// <summary>
    /// Destroy only takes effect at the end of the frame, so the bonus cleanup below still runs in
    /// this call.
    /// </summary>
    public void CloseDialog()
    {
        if (gameObject != null)
        {
            Destroy(gameObject);

            if (mikucoin)
            {
                mikucoin = false;
                // The pending bonus is cleared on the game master before the shop, if one exists
                // in the scene, reloads its balance.
                Singleton<MC_GameMaster>.getInstance.sBonus = null;

                if (GameObject.Find("MikucoinShop") != null)
                {
                    //MikucoinShopの残高更新
                    GameObject.Find("MikucoinShop").GetComponent<MikucoinShop>().Reload();
                }
            }
        }
    }
}
