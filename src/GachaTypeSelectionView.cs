/*
 * Runs a gacha screen built from NGUI widgets. It places one banner cluster per gacha event and
 * loads the banner sprites from asset bundles. When a pull is chosen it builds a dialog whose
 * buttons are relabelled, renamed and given the gacha ID and a pull count, so the
 * GachaTypeSelectionButtonController components on them can act. Results appear one thumbnail at a
 * time inside a panel from CreateGachaResultBckGround: CreatecardThumbnail parks each card
 * offscreen, and ShowTheCardThumbnailEgg lays out eggs, then cards, in rows. A newly owned card
 * darkens the background and is enlarged until it is tapped. Fields such as
 * gachaDialogControllerInstance, howmanyYouCanGacha, lastCardThumbnailnum and tempPosition carry
 * state from one call to the next.
 */
using BrireFen;
using BrireFen.Dialog;
using BrireFen.WebApi;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BrireFen.AssetBundleSystem;
using BrireFen.Sound;

/// <summary>
/// View component. Every lookup here goes through SearchChild by GameObject name, so the prefabs
/// and the names this class assigns must stay in step.
/// </summary>
public class GachaTypeSelectionView : ArcMonoBehaviour
{

    #region declaration

    //-------data-definition-to-show-dialogs------//
    public enum DialogType
    {
        /// <summary>
        /// Each value chooses the button table, the texts and the pull count in
        /// ShowGachaDetailWindow, and then how setTextToLabelAndEventToButtons labels and renames
        /// the buttons.
        /// </summary>
        NormalGachaEnough,
        RareGachaEnough,
        TenTimeRareGachaEnough,
        NormalGachaPointShort,
        RareGachaCoinShort,
        TenTimeRareGachaCoinShort,
        ShowProbability,
        YourCardsLimitIsOver,
    }

    //-------define-prefabPath-----//
    private const string PrefabsNormalGachaBanner = "GachaTypeSelection/Prefabs/Hierarchy/NormalGachaBannerCluster";
    /// <summary>
    /// These paths, like the normal banner path above, go to Resources.Load. The prefabs must
    /// contain the child names that the methods below search for.
    /// </summary>
    private const string PrefabsRareGachaBanner = "GachaTypeSelection/Prefabs/Hierarchy/RareGachaBannerCluster";
    private const string PrefabGachaResultPanel = "GachaTypeSelection/Prefabs/Hierarchy/GachaResultPanel";
    private const string prefabCardThumbnail = "GachaTypeSelection/Prefabs/Hierarchy/CardThumbnail";
    private const string prefabEggThumbnail = "GachaTypeSelection/Prefabs/Hierarchy/EggThumbnail";
    private const string prefabPlusMark = "GachaTypeSelection/Prefabs/Hierarchy/PlusMark";
    private const string prefabEffectItemGet = "GachaTypeSelection/Prefabs/Hierarchy/Effect_ItemGet";

    //-------define-constants----//
    private const int gachaTypeNormal = 0;
    /// <summary>
    /// Used only as 0 + 1, which gives a pull count of 1 for a single rare pull.
    /// </summary>
    private const int thisIsMyFirstTime = 0;
    /// <summary>
    /// Upper bound on yell-point pulls in a row. It is also the pull count set for the ten-time
    /// rare dialog.
    /// </summary>
    private const int yellGachaLimitTime = 10;
    /// <summary>
    /// Value for the whichYouGonnaShow argument of ShowTheCardThumbnailEgg: place an egg.
    /// </summary>
    private const int eggThumbnail = 0;
    /// <summary>
    /// Value for whichYouGonnaShow: reveal the card in place of its egg.
    /// </summary>
    private const int cardThumbnail = 1;

    //-------instance-and-variable----//
    public GachaTypeSelectionButtonController _gachaTypeSelectionButtonControllerInstns;
    /// <summary>
    /// Set to true by ShowTheCardThumbnailEgg when the drawn card's ID appears in IDLIST, and
    /// cleared only by shrinkTheCard once the enlarged card is tapped.
    /// </summary>
    public bool isYouGotTheNewCard = false;

    private int instantiatedButtonCnt = 0;
    /// <summary>
    /// The dialog most recently built by ShowGachaDetailWindow. CloseWindow, InvisibleDialog and
    /// CloseGachaResult dereference it, so one of those dialogs must have been created first.
    /// </summary>
    private GachaDialogController gachaDialogControllerInstance;

    public GameObject GachaDetailWindow;
    GameObject gameObjTable;
    /// <summary>
    /// The thumbnail placed by the previous call. Thumbnails that are not first in a row are
    /// anchored to it.
    /// </summary>
    GameObject lastInstantiated;
    GameObject GachaResultObj;
    GameObject GachaResultBackGround;
    GameObject cardSplashBackGround;
    GameObject commonButtonTable;
    /// <summary>
    /// Found during a card reveal. atThefirstTimeWeMet and shrinkTheCard parent effects to it and
    /// search under it, so they need that reveal to have run.
    /// </summary>
    GameObject TouchParticleCameraObj;
    GameObject StoneShopTransferButtonObj;

    /// <summary>
    /// Source of the stone count shown in the rare-gacha dialog texts.
    /// </summary>
    private UserModel uModel = new UserModel();
    private int yellPointYouHave;
    /// <summary>
    /// Pull count worked out per dialog. setTextToLabelAndEventToButtons copies it onto the right
    /// button's controller.
    /// </summary>
    private int howmanyYouCanGacha;
    private string lastTimeInstantiatedObjName;
    /// <summary>
    /// cardCnt of the previous ShowTheCardThumbnailEgg call. It is used to find the previous
    /// thumbnail by name.
    /// </summary>
    private int lastCardThumbnailnum = 0;
    /// <summary>
    /// Local position of the card before it is enlarged. shrinkTheCard moves the card back here,
    /// and a single field means only one reveal can be undone at a time.
    /// </summary>
    private Vector3 tempPosition = Vector3.zero;

    #endregion declaration

    private void Start()
    {
        // Runs as a coroutine so that the asset-bundle sprite load can yield across frames.
        StartCoroutine(initialize());
    }

    /// <summary>ガチャタイプ選択画面を表示する直前に行う初期化処理</summary>
    IEnumerator initialize()
    {
        // The stone shop button must exist under this view, or the next lines fail.
        StoneShopTransferButtonObj = gameObject.SearchChild("StoneShopTransferButton");

        Sprite tempst = null;
        // Sprites arrive through the callback. After the yield, tempst holds the loaded sprite, or
        // stays null if the callback never ran.
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Gacha_Button_Shop_MikuCoin", r => { tempst = r; }));
        StoneShopTransferButtonObj.GetComponent<UI2DSprite>().sprite2D = tempst;
    }

	/// <summary>---data to view setting---</summary>
    public void ShowGachaBannerAndButtons(BrireFen.WebApi.M_GACHA_LIST gachaEvents)
    {
        // Every banner cluster is instantiated under this Table object.
        GameObject _gObjTamble = gameObject.SearchChild("Table");
		// Use the normal gacha button
        if (gachaEvents.GACHATYPE == gachaTypeNormal)
        {
            GameObject _gObjGachaBannerPrefab = (GameObject)Resources.Load(PrefabsNormalGachaBanner);
            GameObject _gObjGachaBannerCluster = Instantiate(_gObjGachaBannerPrefab, default(Vector3), Quaternion.identity, _gObjTamble);
            // Puts both the table and the new cluster at the local origin.
            AdjustGachabannerPosition(_gObjGachaBannerCluster);
            // Gives the cluster's button controller a reference back to this view.
            _gObjGachaBannerCluster.GetComponent<GachaTypeSelectionButtonController>()._gachaTypeSelectionViewInstance = gameObject.GetComponent<GachaTypeSelectionView>();
			// Set label to the normal gacha button
            _gObjGachaBannerPrefab.SearchChild("NormalGachaButton").SearchChild("Label").GetComponent<UILabel>().text = CommonText.Get("Gacha");

            _gObjGachaBannerCluster.name = gachaEvents.GACHAID.ToString();
            StartCoroutine(BannerSpriteLoad(gachaEvents));
        }
        //// Use the rare gacha button
		else
        {
			// Button selection
            GameObject _gObjGachaBannerPrefab = (GameObject)Resources.Load(PrefabsRareGachaBanner);
            // The rare cluster has a title, a detail button and both the single and the ten-time
            // pull buttons.
            GameObject _gObjGachaBannerCluster = Instantiate(_gObjGachaBannerPrefab, default(Vector3), Quaternion.identity, _gObjTamble);
			// The title of the rare gacha set
            _gObjGachaBannerCluster.SearchChild("RareGachaEventTitle").SearchChild("RareGachaEventTitleLabel").GetComponent<UILabel>().text = gachaEvents.TITLE.ToString();
            AdjustGachabannerPosition(_gObjGachaBannerCluster);
            _gObjGachaBannerCluster.GetComponent<GachaTypeSelectionButtonController>()._gachaTypeSelectionViewInstance = gameObject.GetComponent<GachaTypeSelectionView>();
			// Set label to the rare gacha 1 times button
            _gObjGachaBannerCluster.SearchChild("01TimeRareGachaButton").SearchChild("Label").GetComponent<UILabel>().text = CommonText.Get("Gacha_RollGacha");
			// Setting the label to the rare gacha 11 times button
            _gObjGachaBannerCluster.SearchChild("10TimeRareGachaButton").SearchChild("Label").GetComponent<UILabel>().text = CommonText.Get("Gacha_RollTenTimesAndOneMore");
			// Setting the label to the rare gacha detail button
            _gObjGachaBannerCluster.SearchChild("GachaDetailButton").SearchChild("Label").GetComponent<UILabel>().text = CommonText.Get("Gacha_ShowProbability");

            // Named by GACHAID for the same reason as the normal branch: BannerSpriteLoad finds
            // the cluster by this name.
            _gObjGachaBannerCluster.name = gachaEvents.GACHAID.ToString();
            StartCoroutine(BannerSpriteLoad(gachaEvents));
        }
    }

    /// <summary>Table オブジェクト と Gacha banner オブジェクト の位置を調整する。</summary>
    /// <param name="gachaBanner">ガチャバナー画像を含んだオブジェクト</param>
    void AdjustGachabannerPosition(GameObject gachaBanner)
    {
        // Also refreshes the gameObjTable field on every call. Both the table and the banner go
        // back to local zero.
        gameObjTable = gameObject.SearchChild("Table");
        gameObjTable.transform.localPosition = Vector3.zero;
        gachaBanner.transform.localPosition = Vector3.zero;
    }

    /// <summary>Deploy a banner image to the object. Rare gacha banner is such Select table banner type.</summary>
    /// <param name="mGachaEvent">ガチャのパスを含む情報</param>
    IEnumerator BannerSpriteLoad(BrireFen.WebApi.M_GACHA_LIST mGachaEvent)
    {
        // Get the name of the gatja type A or the B from the gacha ID and then set the object name
        string gachaEventName = mGachaEvent.GACHAID.ToString();
        // The cluster is found by the GACHAID name that ShowGachaBannerAndButtons gave it.
        GameObject currentGachaEventObj = gameObject.SearchChild(gachaEventName);
		// Setting normal Gacha type
        if (mGachaEvent.GACHATYPE == gachaTypeNormal)
        {
			// Load the normal gacha banner
            Sprite tempst = null;
            // The banner image comes from the event's own bundle path and asset name. The button
            // sprites below come from the shared "UIParts" bundle.
            yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(mGachaEvent.ASSETPATH, mGachaEvent.ASSETNAME, r => { tempst = r; }));
            currentGachaEventObj.SearchChild("NormalGachaBanner").GetComponent<UI2DSprite>().sprite2D = tempst;

			// Normal Gacha button set up
            tempst = null;
            // tempst is reset before each load. If a load never calls back, the target gets null
            // rather than the previous sprite.
            yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "_UI_Dialog_Button_No", r => { tempst = r; }));
            currentGachaEventObj.SearchChild("NormalGachaButton").GetComponent<UI2DSprite>().sprite2D = tempst;
			// Normal gacha button to set the labels
            currentGachaEventObj.SearchChild("NormalGachaButton").SearchChild("Label").GetComponent<UILabel>().text = CommonText.Get("Gacha");
        }
        // Setting rare Gacha type
		else
        {
            Sprite tempst = null;
			// Rare gacha banner
            yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(mGachaEvent.ASSETPATH, mGachaEvent.ASSETNAME, r => { tempst = r; }));
            currentGachaEventObj.SearchChild("RareGachaBanner").GetComponent<UI2DSprite>().sprite2D = tempst;

			// Title of the rare gacha set 
            tempst = null;
            yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Gacha_Headline_Background", r => { tempst = r; }));
            currentGachaEventObj.SearchChild("RareGachaEventTitle").GetComponent<UI2DSprite>().sprite2D = tempst;

			// Rare gacha detail button
            tempst = null;
            yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Gacha_Button_Probability", r => { tempst = r; }));
            currentGachaEventObj.SearchChild("GachaDetailButton").GetComponent<UI2DSprite>().sprite2D = tempst;

			// Rare gacha 1 time and 10 time roll button
            tempst = null;
            yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Gacha_Button_Rare", r => { tempst = r; }));
            currentGachaEventObj.SearchChild("01TimeRareGachaButton").GetComponent<UI2DSprite>().sprite2D = tempst;
            // Both pull buttons share the one sprite just loaded.
            currentGachaEventObj.SearchChild("10TimeRareGachaButton").GetComponent<UI2DSprite>().sprite2D = tempst;
        }
    }

    /// <summary>-gacha detail dialog open view--</summary>
    public void ShowGachaDetailWindow(DialogType type, BrireFen.WebApi.M_GACHA_LIST mGachaEvent, BrireFen.WebApi.U_STATUS userStatus)
    {
        // Stores the button controller found on this GameObject in the public field.
        gameObject.GetComponent<GachaTypeSelectionView>()._gachaTypeSelectionButtonControllerInstns = gameObject.GetComponent<GachaTypeSelectionButtonController>();
        // Distribution value variable
        string dialogDescriptionLabelText = string.Empty;
        // Labels left null stand for buttons the chosen table does not use.
        string dialogLeftButtonLabelText = string.Empty;
        string dialogRightButtonLabelText = string.Empty;
        string dialogCenterButtonLabelText = string.Empty;
        // Reset so that cases which never set it, such as ShowProbability, do not pass on a count
        // left by an earlier dialog.
        howmanyYouCanGacha = 0;

        // Save user possession stone number
        int stoneYouHave = uModel.GetUserStone();

        // Set up the closing operation and create a dialog body view
        gachaDialogControllerInstance = CommonDialogs.CreateGachaDialogLarge();
        // Turns on the layout with alternative buttons. Each case then activates one of three
        // button tables and keeps it in commonButtonTable for setGachaIdtoEachButton.
        gachaDialogControllerInstance.gameObject.SearchChild("Dialog_L_withAlternativeButtons").SetActive(true);
        // Open the selected view depending on the type of dialog 
        switch (type)
        {
            // You enough yell points at the time of normal gacha 
            case DialogType.NormalGachaEnough:
            // Any unlisted DialogType value is treated as a normal gacha with enough points.
            default:
                yellPointYouHave = userStatus.YELLPOINT;
                // Integer division; SINGLEPAYVALUE must be nonzero. Example: 350 points at 100 per
                // pull gives 3. With 1500 points the result of 15 is cut to 10 below.
                howmanyYouCanGacha = yellPointYouHave / mGachaEvent.SINGLEPAYVALUE;
                if (howmanyYouCanGacha > yellGachaLimitTime)
                {
                    howmanyYouCanGacha = yellGachaLimitTime;
                }

                // When exactly one pull is affordable, the two-button table (cancel or roll) is
                // used. Any other count uses three buttons: cancel, single roll, and N in a row.
                if (howmanyYouCanGacha == 1)
                {
                    gachaDialogControllerInstance.gameObject.SearchChild("2twoButtonTable").SetActive(true);
                    commonButtonTable = gachaDialogControllerInstance.gameObject.SearchChild("2twoButtonTable");
                    // The description has three lines: the event description, the cost of one
                    // pull, and the points held.
                    dialogDescriptionLabelText = mGachaEvent.SINGLEDESCRIPTION + "\n" + CommonText.Get("Gacha_Ntime", "1") + "：" + CommonText.Get("YellPoint", mGachaEvent.SINGLEPAYVALUE.ToString()) + "\n" + CommonText.Get("possession") + "：" + CommonText.Get("YellPoint", userStatus.YELLPOINT.ToString());
                    dialogLeftButtonLabelText = CommonText.Get("Gacha_Cancel");
                    // The two-button table has no centre button, so no centre label is needed.
                    dialogCenterButtonLabelText = null;
                    dialogRightButtonLabelText = CommonText.Get("Gacha_RollGacha");
                    break;
                }
                gachaDialogControllerInstance.gameObject.SearchChild("3threeButtonTable").SetActive(true);
                commonButtonTable = gachaDialogControllerInstance.gameObject.SearchChild("3threeButtonTable");
                dialogDescriptionLabelText = mGachaEvent.SINGLEDESCRIPTION + "\n" + CommonText.Get("Gacha_Ntime", "1") + "：" + CommonText.Get("YellPoint", mGachaEvent.SINGLEPAYVALUE.ToString()) + "\n" + CommonText.Get("possession") + "：" + CommonText.Get("YellPoint", userStatus.YELLPOINT.ToString());
                dialogLeftButtonLabelText = CommonText.Get("Gacha_Cancel");
                dialogCenterButtonLabelText = CommonText.Get("Gacha_RollGacha");
                // The count is put into the label. For 350 points at 100 per pull it reads as 3 in
                // a row.
                dialogRightButtonLabelText = CommonText.Get("Gacha_RollGacha_continiouslyNtim", howmanyYouCanGacha.ToString());
                break;
            case DialogType.RareGachaEnough:
                // Set all the buttons, the number of gacha pon is 1 by default
                gachaDialogControllerInstance.gameObject.SearchChild("2twoButtonTable").SetActive(true);
                commonButtonTable = gachaDialogControllerInstance.gameObject.SearchChild("2twoButtonTable");
                // 0 + 1 gives one pull.
                howmanyYouCanGacha = thisIsMyFirstTime + 1;
                dialogDescriptionLabelText = mGachaEvent.SINGLEDESCRIPTION + "\n" + CommonText.Get("Gacha_Ntime", "1") + "：" + CommonText.Get("Stone") + mGachaEvent.SINGLEPAYVALUE + CommonText.Get("Unit_Per") + "\n" + CommonText.Get("possession") + "：" + CommonText.Get("Stone") + stoneYouHave + CommonText.Get("Unit_Per");
                dialogLeftButtonLabelText = CommonText.Get("Gacha_Cancel");
                dialogCenterButtonLabelText = null;
                dialogRightButtonLabelText = CommonText.Get("Gacha_RollGacha");
                break;
            case DialogType.TenTimeRareGachaEnough:
                // Set up all the buttons, the number of gacha is ten pulls by default
                gachaDialogControllerInstance.gameObject.SearchChild("2twoButtonTable").SetActive(true);
                commonButtonTable = gachaDialogControllerInstance.gameObject.SearchChild("2twoButtonTable");
                // The count handed to the button is 10, from yellGachaLimitTime.
                howmanyYouCanGacha = yellGachaLimitTime;
                // The ten-time dialog shows the NTIMES description and cost instead of the
                // single-pull values.
                dialogDescriptionLabelText = mGachaEvent.NTIMESDESCRIPTION + "\n" + CommonText.Get("Gacha_Ntime", "1") + "：" + CommonText.Get("Stone") + mGachaEvent.NTIMESPAYVALUE + CommonText.Get("Unit_Per") + "\n" + CommonText.Get("possession") + "：" + CommonText.Get("Stone") + stoneYouHave + CommonText.Get("Unit_Per");
                dialogLeftButtonLabelText = CommonText.Get("Gacha_Cancel");
                dialogCenterButtonLabelText = null;
                dialogRightButtonLabelText = CommonText.Get("Gacha_RollTenTimesAndOneMore");
                break;
            case DialogType.NormalGachaPointShort:
                gachaDialogControllerInstance.gameObject.SearchChild("1oneButtonTable").SetActive(true);
                commonButtonTable = gachaDialogControllerInstance.gameObject.SearchChild("1oneButtonTable");
                // Only the one wide button is used, so only the centre label is given.
                dialogDescriptionLabelText = CommonText.Get("Gacha_YouDontHaveEnoughYellPoint") + "\n" + CommonText.Get("Gacha_Ntime", "1") + "：" + CommonText.Get("YellPoint", mGachaEvent.SINGLEPAYVALUE.ToString()) + "\n" + CommonText.Get("possession") + "：" + CommonText.Get("YellPoint", userStatus.YELLPOINT.ToString());
                dialogLeftButtonLabelText = null;
                dialogCenterButtonLabelText = "OK";
                dialogRightButtonLabelText = null;
                break;
            case DialogType.RareGachaCoinShort:
                gachaDialogControllerInstance.gameObject.SearchChild("2twoButtonTable").SetActive(true);
                commonButtonTable = gachaDialogControllerInstance.gameObject.SearchChild("2twoButtonTable");
                // Not enough stones: the user can cancel or go to buy stones.
                dialogDescriptionLabelText = CommonText.Get("Gacha_YouDontHaveEnoughMikCoin") + "\n" + CommonText.Get("Gacha_Ntime", "1") + "：" + CommonText.Get("Stone") + mGachaEvent.SINGLEPAYVALUE + CommonText.Get("Unit_Per") + "\n" + CommonText.Get("possession") + "：" + CommonText.Get("Stone") + stoneYouHave + CommonText.Get("Unit_Per");
                dialogLeftButtonLabelText = CommonText.Get("Gacha_Cancel");
                dialogCenterButtonLabelText = null;
                dialogRightButtonLabelText = CommonText.Get("Gacha_BuySomeStones");
                break;
            case DialogType.TenTimeRareGachaCoinShort:
                gachaDialogControllerInstance.gameObject.SearchChild("2twoButtonTable").SetActive(true);
                commonButtonTable = gachaDialogControllerInstance.gameObject.SearchChild("2twoButtonTable");
                dialogDescriptionLabelText = CommonText.Get("Gacha_YouDontHaveEnoughMikCoin") + "\n" + CommonText.Get("Gacha_Ntime", "1") + "：" + CommonText.Get("Stone") + mGachaEvent.NTIMESPAYVALUE + CommonText.Get("Unit_Per") + "\n" + CommonText.Get("possession") + "：" + CommonText.Get("Stone") + stoneYouHave + CommonText.Get("Unit_Per");
                dialogLeftButtonLabelText = CommonText.Get("Gacha_Cancel");
                dialogCenterButtonLabelText = null;
                dialogRightButtonLabelText = CommonText.Get("Gacha_BuySomeStones");
                break;
            case DialogType.ShowProbability:
                gachaDialogControllerInstance.gameObject.SearchChild("1oneButtonTable").SetActive(true);
                commonButtonTable = gachaDialogControllerInstance.gameObject.SearchChild("1oneButtonTable");

                // Reads the local rate rows whose GACHA_ID matches this event.
                var whr = new SqlCondition();
                whr.Where("GACHA_ID", mGachaEvent.GACHAID);
                List<BrireFen.WebApi.L_GACHA_RATE> activeGachaRarityList = LocalDataController.GetData<BrireFen.WebApi.L_GACHA_RATE>(whr);

                // The template label is cleared first so that the copies made from it start empty.
                gachaDialogControllerInstance.gameObject.SearchChild("WindowDescriptionLabel").GetComponent<UILabel>().text = string.Empty;
                // A copy of the description label serves as the template for each cell of the
                // probability table.
                GameObject instantedLabel = Instantiate(gachaDialogControllerInstance.gameObject.SearchChild("WindowDescriptionLabel"), gachaDialogControllerInstance.gameObject.SearchChild("Dialog_L_withAlternativeButtons"));
                // UIGrid set to Vertical with maxPerLine equal to the row count. Children fill one
                // column of N, then wrap to a second column. Example: 3 rates give 6 labels, names
                // in the first column and rates in the second, in cells 150 wide by 45 high.
                GameObject tableObjForProbability = new GameObject();
                tableObjForProbability.name = "tableObjForProbability";
                tableObjForProbability.AddComponent<UIGrid>();
                tableObjForProbability.GetComponent<UIGrid>().arrangement = UIGrid.Arrangement.Vertical;
                tableObjForProbability.GetComponent<UIGrid>().cellWidth = 150;
                tableObjForProbability.GetComponent<UIGrid>().cellHeight = 45;
                tableObjForProbability.GetComponent<UIGrid>().maxPerLine = activeGachaRarityList.Count;
                tableObjForProbability.GetComponent<UIGrid>().pivot = UIWidget.Pivot.Top;
                // The grid sits 70 units below the description label, and the label moves up to y
                // = 175 to make room.
                tableObjForProbability.transform.parent = gachaDialogControllerInstance.gameObject.SearchChild("WindowDescriptionLabel").transform;
                tableObjForProbability.transform.localScale = Vector2.one;
                tableObjForProbability.transform.localPosition = new Vector3(0, -70, 0);
                gachaDialogControllerInstance.gameObject.SearchChild("WindowDescriptionLabel").transform.localPosition = new Vector3(0, 175, 0);

                // Only a header goes into the description itself. The rows are separate labels in
                // the grid.
                dialogDescriptionLabelText = CommonText.Get("Gacha_Probability") + "\n";

                // First pass: one left-aligned name label per rarity. Added first so that, in
                // child order, they fill the first column.
                int j = 0;
                foreach (var element in activeGachaRarityList)
                {
                    GameObject instantedRarelityLabel = Instantiate(instantedLabel, tableObjForProbability);
                    instantedRarelityLabel.GetComponent<UILabel>().height = 50;
                    instantedRarelityLabel.GetComponent<UILabel>().width = 150;
                    instantedRarelityLabel.GetComponent<UILabel>().depth = 12;
                    instantedRarelityLabel.GetComponent<UILabel>().alignment = NGUIText.Alignment.Left;
                    instantedRarelityLabel.GetComponent<UILabel>().text = element.RARENAME;
                    instantedRarelityLabel.name = "LabelRarelity" + j;
                    j++;
                }

                // Second pass: one right-aligned rate per rarity, in the same order, so each rate
                // lines up beside its name in the second column.
                j = 0;
                foreach (var element in activeGachaRarityList)
                {
                    GameObject instantedLabelProbability = Instantiate(instantedLabel, tableObjForProbability);
                    instantedLabelProbability.GetComponent<UILabel>().height = 50;
                    instantedLabelProbability.GetComponent<UILabel>().width = 150;
                    instantedLabelProbability.GetComponent<UILabel>().depth = 12;
                    instantedLabelProbability.GetComponent<UILabel>().alignment = NGUIText.Alignment.Right;
                    instantedLabelProbability.GetComponent<UILabel>().text = element.RATE;
                    instantedLabelProbability.name = "LabelProbability" + j;
                    j++;
                }
                
                // Lays the grid out only after all 2N labels exist.
                tableObjForProbability.GetComponent<UIGrid>().Reposition();
                dialogLeftButtonLabelText = null;
                dialogCenterButtonLabelText = "OK";
                dialogRightButtonLabelText = null;
                break;
            case DialogType.YourCardsLimitIsOver:
                gachaDialogControllerInstance.gameObject.SearchChild("3threeButtonTable").SetActive(true);
                commonButtonTable = gachaDialogControllerInstance.gameObject.SearchChild("3threeButtonTable");
                // The card box is full: the three buttons offer box expansion, selling or
                // strengthening.
                dialogDescriptionLabelText = CommonText.Get("Card") + CommonText.Get("MessageOver") + "\n" + CommonText.Get("YouMayExpandBoxOrDecreaseCard");
                dialogLeftButtonLabelText = CommonText.Get("BoxExpand");
                dialogCenterButtonLabelText = CommonText.Get("CardSell");
                dialogRightButtonLabelText = CommonText.Get("CardStrengthen");
                break;
        }

        // Labels and names depend on which button table the switch activated.
        setTextToLabelAndEventToButtons(gachaDialogControllerInstance.gameObject, type, dialogLeftButtonLabelText, dialogCenterButtonLabelText, dialogRightButtonLabelText);
        // Every button in the chosen table gets this event's GACHAID and the back reference to
        // this view.
        setGachaIdtoEachButton(commonButtonTable, mGachaEvent.GACHAID);

        // The description is written last. It replaces whatever text the label held during layout.
        gachaDialogControllerInstance.gameObject.SearchChild("WindowTitleLabel").GetComponent<UILabel>().text = mGachaEvent.GACHANAME;
        gachaDialogControllerInstance.gameObject.SearchChild("WindowDescriptionLabel").GetComponent<UILabel>().text = dialogDescriptionLabelText;
    }

    /// <summary>
    /// Sets the bottom label and functionality in the dialog to suit the purpose.
    /// </summary>
    /// <param name="parentObj">Parent Object of TableObject, which gachaId is needed to be set.</param>
    /// <param name="dialogType">The dialog type</param>
    /// <param name="buttonLeftLabel">Buttons the left label Value</param>
    /// <param name="buttonCenterLabel">Buttons in the center label Value</param>
    /// <param name="buttonRightLabel">Buttons the right label Value</param>
    void setTextToLabelAndEventToButtons(GameObject parentObj, DialogType dialogType, string buttonLeftLabel, string buttonCenterLabel, string buttonRightLabel)
    {
        // No handlers are attached here. Each case finds the buttons by name, sets their labels
        // and renames the GameObjects, and the new names set the buttons apart.
        switch (dialogType)
        {
            case DialogType.NormalGachaEnough:
                GameObject buttonSmallWhite;
                GameObject buttonSmallRedCenter;
                GameObject buttonSmallRedRight;

                UIButton buttonCenterComponent;

                // Finds out which table ShowGachaDetailWindow chose. The three-button table is
                // active when the pull count is not 1.
                if (parentObj.SearchChild("3threeButtonTable").activeInHierarchy == true)
                {
                    buttonSmallWhite = parentObj.SearchChild("UIButtonSmallWhite");
                    buttonSmallRedCenter = parentObj.SearchChild("UIButtonSmallRedCenter");
                    buttonSmallRedRight = parentObj.SearchChild("UIButtonSmallRedRight");

                    buttonSmallRedCenter.SearchChild("ButtonLabel").GetComponent<UILabel>().text = buttonCenterLabel;
                    buttonCenterComponent = buttonSmallRedCenter.GetComponent<UIButton>();
                    // In the three-button layout the centre button becomes the single pull.
                    buttonSmallRedCenter.name = "NormalGachaSingle";
                }
                else
                {
                    // Two-button layout: the big white button is cancel and the big red button is
                    // the roll.
                    buttonSmallWhite = parentObj.SearchChild("UIButtonBigWhite");
                    buttonSmallRedRight = parentObj.SearchChild("UIButtonBigRed");
                }

                buttonSmallWhite.SearchChild("ButtonLabel").GetComponent<UILabel>().text = buttonLeftLabel;
                buttonSmallRedRight.SearchChild("ButtonLabel").GetComponent<UILabel>().text = buttonRightLabel;

                UIButton buttonWhiteComponent = buttonSmallWhite.GetComponent<UIButton>();
                UIButton buttonRedRightComponent = buttonSmallRedRight.GetComponent<UIButton>();
                // The pull count goes to the right button. Example: 350 points at 100 per pull
                // gives 3, and the two-button branch gives 1.
                buttonSmallRedRight.GetComponent<GachaTypeSelectionButtonController>().GachaTimes = howmanyYouCanGacha;

                buttonSmallWhite.name = "Cansel";
                buttonSmallRedRight.name = "NormalGachaTimesARow";
                break;
            case DialogType.RareGachaEnough:
                buttonSmallWhite = parentObj.SearchChild("UIButtonBigWhite");
                buttonSmallWhite.SearchChild("ButtonLabel").GetComponent<UILabel>().text = buttonLeftLabel;
                buttonSmallRedRight = parentObj.SearchChild("UIButtonBigRed");
                buttonSmallRedRight.SearchChild("ButtonLabel").GetComponent<UILabel>().text = buttonRightLabel;

                buttonWhiteComponent = buttonSmallWhite.GetComponent<UIButton>();
                buttonRedRightComponent = buttonSmallRedRight.GetComponent<UIButton>();
                buttonSmallWhite.name = "Cansel";
                buttonSmallRedRight.name = "RareGachaSingle";
                break;
            case DialogType.TenTimeRareGachaEnough:
                buttonSmallWhite = parentObj.SearchChild("UIButtonBigWhite");
                buttonSmallWhite.SearchChild("ButtonLabel").GetComponent<UILabel>().text = buttonLeftLabel;
                buttonSmallRedRight = parentObj.SearchChild("UIButtonBigRed");
                buttonSmallRedRight.SearchChild("ButtonLabel").GetComponent<UILabel>().text = buttonRightLabel;

                buttonWhiteComponent = buttonSmallWhite.GetComponent<UIButton>();
                buttonRedRightComponent = buttonSmallRedRight.GetComponent<UIButton>();
                buttonSmallWhite.name = "Cansel";
                // Ten-time rare: the red button is renamed for the eleven-pull action.
                buttonSmallRedRight.name = "RareGachaElevenTimes";
                break;
            case DialogType.NormalGachaPointShort:
                // The one-button table only has the wide white button, which is renamed and given
                // no label here.
                buttonSmallRedRight = parentObj.SearchChild("UIButtonMoreBigWhite");
                buttonWhiteComponent = buttonSmallRedRight.GetComponent<UIButton>();
                buttonSmallRedRight.name = "Cansel";
                break;
            case DialogType.RareGachaCoinShort:
            // Both stone-shortage dialogs share the same wiring: cancel, or go to buy stones.
            case DialogType.TenTimeRareGachaCoinShort:
                buttonSmallWhite = parentObj.SearchChild("UIButtonBigWhite");
                buttonSmallWhite.SearchChild("ButtonLabel").GetComponent<UILabel>().text = buttonLeftLabel;
                buttonSmallRedRight = parentObj.SearchChild("UIButtonBigRed");
                buttonSmallRedRight.SearchChild("ButtonLabel").GetComponent<UILabel>().text = buttonRightLabel;

                buttonWhiteComponent = buttonSmallWhite.GetComponent<UIButton>();
                buttonRedRightComponent = buttonSmallRedRight.GetComponent<UIButton>();
                buttonSmallWhite.name = "Cansel";
                buttonSmallRedRight.name = "wannaBuySomeStones";
                break;
            case DialogType.ShowProbability:
                buttonSmallRedRight = parentObj.SearchChild("UIButtonMoreBigWhite");
                buttonWhiteComponent = buttonSmallRedRight.GetComponent<UIButton>();
                buttonSmallRedRight.name = "Cansel";
                break;
            case DialogType.YourCardsLimitIsOver:
                // Full card box: all three small buttons get labels and action names.
                buttonSmallWhite = parentObj.SearchChild("UIButtonSmallWhite");
                buttonSmallWhite.SearchChild("ButtonLabel").GetComponent<UILabel>().text = buttonLeftLabel;
                buttonSmallRedCenter = parentObj.SearchChild("UIButtonSmallRedCenter");
                buttonSmallRedCenter.SearchChild("ButtonLabel").GetComponent<UILabel>().text = buttonCenterLabel;
                buttonSmallRedRight = parentObj.SearchChild("UIButtonSmallRedRight");
                buttonSmallRedRight.SearchChild("ButtonLabel").GetComponent<UILabel>().text = buttonRightLabel;

                buttonWhiteComponent = buttonSmallWhite.GetComponent<UIButton>();
                buttonCenterComponent = buttonSmallRedCenter.GetComponent<UIButton>();
                buttonRedRightComponent = buttonSmallRedRight.GetComponent<UIButton>();
                buttonSmallWhite.name = "ExpandCardBox";
                buttonSmallRedCenter.name = "CardSell";
                buttonSmallRedRight.name = "CardStrengthen";
                break;
        }
    }

    /// <summary>
    /// Gacha each button that is assigned to the acquired from the gacha ID
    /// </summary>
    /// <param name="buttonTable">Instantiated buttonTable prefab</param>
    /// <param name="_mGachaEventGACHAID">Metadata obtained by Sql.</param>
    void setGachaIdtoEachButton(GameObject buttonTable, int _mGachaEventGACHAID)
    {
        // Only the direct children of the table are visited. Each one must carry a
        // GachaTypeSelectionButtonController.
        for (var i = 0; i < buttonTable.transform.childCount; i++)
        {
            var buttonTransform = buttonTable.transform.GetChild(i);
            buttonTransform.gameObject.GetComponent<GachaTypeSelectionButtonController>().GachaId = _mGachaEventGACHAID;
            buttonTransform.gameObject.GetComponent<GachaTypeSelectionButtonController>()._gachaTypeSelectionViewInstance = gameObject.GetComponent<GachaTypeSelectionView>();
        }
    }

    /// <summary>-close the now window view--</summary>
    public void CloseWindow()
    {
        // Needs a dialog created earlier by ShowGachaDetailWindow.
        gachaDialogControllerInstance.CloseDialog();
    }

    /// <summary>
    /// カードのサムネイルのインスタンスを画面外に生成し、カード画像を設定します。
    /// </summary>
    /// <param name="_lCard">表示するカード</param>
    /// <param name="cardCnt">カードの番号</param>
    public IEnumerator CreatecardThumbnail(BrireFen.WebApi.L_CARD _lCard, int cardCnt)
    {
        // Found by name. CreateGachaResultBckGround must already have instantiated the panel that
        // contains it.
        GameObject _gachaResultBackGround = gameObject.SearchChild("GachaResultBackGround");

        GameObject CardThumbnailObj = (GameObject)Instantiate(Resources.Load(prefabCardThumbnail));
        CardThumbnailObj.transform.parent = _gachaResultBackGround.transform;
        CardThumbnailObj.transform.localScale = Vector3.one;
        // Parked far offscreen until ShowTheCardThumbnailEgg anchors it into the grid.
        CardThumbnailObj.transform.localPosition = new Vector3(-9999, -9999, 0);
        // Cannot be tapped until atThefirstTimeWeMet enables the collider on a new card.
        CardThumbnailObj.GetComponent<BoxCollider>().enabled = false;

        Sprite image = null;
        // Card images come from the card's bundle path with "_M" added.
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(_lCard.ASSETPATH + "_M", _lCard.ASSETNAME, true, r => { image = r; }));
        CardThumbnailObj.GetComponent<UI2DSprite>().sprite2D = image;
        // Named only after the load finishes. ShowTheCardThumbnailEgg finds the card by this name
        // and index, so the load must be complete first.
        CardThumbnailObj.name = "CardThumbnail" + cardCnt;
    }

    /// <summary>
    /// Places thumbnail number cardCnt. The egg phase adds and positions an egg. The card phase
    /// plays an effect over egg cardCnt, shrinks it away and positions CardThumbnail cardCnt. Calls
    /// of one kind are expected in ascending cardCnt order, because anchoring relies on the
    /// previous index.
    /// </summary>
    public IEnumerator ShowTheCardThumbnailEgg(BrireFen.WebApi.L_CARD _lCard, int cardCnt, List<BrireFen.WebApi.ID_LIST> IDLIST, int whichYouGonnaShow)
    {
        // Waits one frame before doing anything else.
        yield return null;

        // Image set
        GameObject eggThumbnailObj = null;
        GameObject cardThumbnailObj = null;
        GameObject effectobj = null;
        string eggSpriteName = null;

        Sprite eggImage = null;

        // Only at the time of first session, If the IDLIST index is equal to the ID of the letter, that the player is in possession do not have will the card go to true
        if (whichYouGonnaShow == cardThumbnail && IDLIST != null)
        {
            foreach (var _idlist in IDLIST)
            { 
                //  Card ID (IDLIST) and compared to the card ID (_lCard) obtained by drawing 
                if (_lCard.ID == _idlist.ID)
                {
                    isYouGotTheNewCard = true;
                }
            }
        }

        GameObject _gachaResultBackGround = gameObject.SearchChild("GachaResultBackGround");

        if (whichYouGonnaShow == eggThumbnail)
        {
            eggSpriteName = null;

            eggThumbnailObj = (GameObject)Instantiate(Resources.Load(prefabEggThumbnail));
            eggThumbnailObj.transform.parent = _gachaResultBackGround.transform;
            eggThumbnailObj.transform.localScale = Vector3.one;

            // Rarity chooses the egg colour in pairs: 1–2 blue, 3–4 silver, 5–6 gold, 7–8 rainbow.
            // Any other value is blue.
            switch (_lCard.RARE)
            {
                case 1:
                    eggSpriteName = "Gacha_Result_Note_Blue";
                    break;
                case 2:
                    eggSpriteName = "Gacha_Result_Note_Blue";
                    break;
                case 3:
                    eggSpriteName = "Gacha_Result_Note_Silver";
                    break;
                case 4:
                    eggSpriteName = "Gacha_Result_Note_Silver";
                    break;
                case 5:
                    eggSpriteName = "Gacha_Result_Note_Gold";
                    break;
                case 6:
                    eggSpriteName = "Gacha_Result_Note_Gold";
                    break;
                case 7:
                    eggSpriteName = "Gacha_Result_Note_Rainbow";
                    break;
                case 8:
                    eggSpriteName = "Gacha_Result_Note_Rainbow";
                    break;
                default:
                    eggSpriteName = "Gacha_Result_Note_Blue";
                    break;
            }

            // Once the image is ready to synchronize, and to set up later switch to manipulate the image
            eggImage = null;
            // The egg appears only after its sprite has loaded.
            yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", eggSpriteName, r => { eggImage = r; }));
            eggThumbnailObj.GetComponent<UI2DSprite>().sprite2D = eggImage;
        }
        else
        {
            // The touch-particle camera is searched under this view's grandparent.
            GameObject titouchaTouSoL = gameObject.transform.parent.transform.parent.gameObject;
            TouchParticleCameraObj = titouchaTouSoL.SearchChild("TouchParticleCamera");
            effectobj = (GameObject)Instantiate(Resources.Load(prefabEffectItemGet));
            effectobj.transform.parent = TouchParticleCameraObj.transform;
            // The effect is placed at egg cardCnt's local position, then moved 100 along z.
            GameObject thumbnail = _gachaResultBackGround.SearchChild("EggThumbnail" + cardCnt);
            effectobj.transform.localScale = new Vector3(0.36f,0.36f,1);
            effectobj.transform.localPosition = thumbnail.transform.localPosition;
            effectobj.transform.Translate(0, 0, 100);

            //---effect
            yield return new WaitForSeconds(0.4f);
            SingletonMonoBehaviour<SoundPlayer>.Instance.SePlay("se_quest_slip_yuki_1");
            yield return new WaitForSeconds(0.4f);
            _gachaResultBackGround.SearchChild("EggThumbnail" + cardCnt).transform.localScale = new Vector3(0.01f,0.01f, 0.01f);
            StartCoroutine(destroyTargetObj(effectobj, 0.4f));
        }

        //---destory the thumbnail which displyed before one---
        if (cardCnt != 0)
        {
            if (whichYouGonnaShow == eggThumbnail)
            {
                lastTimeInstantiatedObjName = "EggThumbnail" + lastCardThumbnailnum;
            }
            else
            {
                lastTimeInstantiatedObjName = "CardThumbnail" + lastCardThumbnailnum;
            }
            lastInstantiated = _gachaResultBackGround.SearchChild(lastTimeInstantiatedObjName);
        }

        // Looked up in both phases. Only the card phase uses it.
        cardThumbnailObj = _gachaResultBackGround.SearchChild("CardThumbnail" + cardCnt);

        // Adjust the position of the thumbnail
        switch (cardCnt)
        {
            case 0:
                if (whichYouGonnaShow == eggThumbnail)
                {
                    // Edges 193/23 and −326/−166 from the background centre give a 160×170 egg
                    // centred at (−246, 108). The card below is 108×144 with the same centre.
                    nailTheObjWithUsingAnchor(eggThumbnailObj, _gachaResultBackGround, 193, 23, -166, -326);
                }
                else
                {
                    nailTheObjWithUsingAnchor(cardThumbnailObj, _gachaResultBackGround, 180, 36, -192, -300);
                    // The anchors are removed after positioning, so the card's position no longer
                    // follows its target and can be animated.
                    cardThumbnailObj.GetComponent<UI2DSprite>().SetAnchor((GameObject)null);
                }
                break;
            case 5:
                if (whichYouGonnaShow == eggThumbnail)
                {
                    var targetObj = _gachaResultBackGround.SearchChild("EggThumbnail0");
                    // The second row starts 228 units below egg 0 (centre of 142 and 314), keeping
                    // the same horizontal centre.
                    nailTheObjWithUsingAnchor(eggThumbnailObj, targetObj, -142, -314, 80, -80);
                }
                else
                {
                    var targetObj = _gachaResultBackGround.SearchChild("CardThumbnail0");
                    nailTheObjWithUsingAnchor(cardThumbnailObj, targetObj, -157, -301, 54, -54);
                    cardThumbnailObj.GetComponent<UI2DSprite>().SetAnchor((GameObject)null);
                }
                break;
            case 10:  
				// Placed at the end of the second drawing
                if (whichYouGonnaShow == eggThumbnail)
                {
                    // The eleventh pull is anchored under the ninth, so it begins a new place
                    // after the two rows of five.
                    var firstDrawHeadObj = _gachaResultBackGround.SearchChild("EggThumbnail9");
                    nailTheObjWithUsingAnchor(eggThumbnailObj, firstDrawHeadObj, -142, -314, 80, -80);
                    // At the end of the second drawing position
                    GameObject PlusMark = (GameObject)Instantiate(Resources.Load(prefabPlusMark));
                    PlusMark.transform.parent = _gachaResultBackGround.transform;
                    PlusMark.transform.localScale = Vector3.one;
                    // The plus mark is placed against the background centre and pops slightly when
                    // it appears.
                    nailTheObjWithUsingAnchor(PlusMark, _gachaResultBackGround, -167, -273, 196, 90);
					// Scale effects of plus mark
                    StartCoroutine(objPopUpEffect(PlusMark, 1.05f, 0.2f));
                }
                else
                {
                    var firstDrawHeadObj = _gachaResultBackGround.SearchChild("CardThumbnail9");
                    nailTheObjWithUsingAnchor(cardThumbnailObj, firstDrawHeadObj, -157, -301, 54, -54);
                    cardThumbnailObj.GetComponent<UI2DSprite>().SetAnchor((GameObject)null);
                }
                break;
            default:
                if (whichYouGonnaShow == eggThumbnail)
                {
                    // Default step: the centre is 123 right and 30 up from the previous egg. For
                    // the 108-wide cards below, the same centre shift comes from 69/177.
                    nailTheObjWithUsingAnchor(eggThumbnailObj, lastInstantiated, 115, -55, 203, 43);
                }
                else
                {
                    nailTheObjWithUsingAnchor(cardThumbnailObj, lastInstantiated, 102, -42, 177, 69);
                    cardThumbnailObj.GetComponent<UI2DSprite>().SetAnchor((GameObject)null);
                }
                break;
        }

        // Stored for the next call, which anchors to this thumbnail.
        lastCardThumbnailnum = cardCnt;

		// Switch to the contents of the view that will be set up at the time of card acquisition, if player is not in possession of the card
        if (whichYouGonnaShow == cardThumbnail)
        {
            if (isYouGotTheNewCard == true)
            {
                StartCoroutine(changeColorOfBackground(true, cardThumbnailObj));
                StartCoroutine(playAppearanceSound(_lCard.RARE));
                StartCoroutine(atThefirstTimeWeMet(cardThumbnailObj, _lCard));
            }
            else
            {
                StartCoroutine(objPopUpEffect(cardThumbnailObj, 1.03f, 0.2f));
            }
        }
        else
        {
            // The egg is named only now, so the name lookups earlier in this call cannot find it.
            eggThumbnailObj.name = "EggThumbnail" + cardCnt;
        }
    }

    IEnumerator destroyTargetObj(GameObject targetObj, float delayTime)
    {
        // Destroys the target after the delay without holding up the caller.
        yield return new WaitForSeconds(delayTime);
        Destroy(targetObj);
    }

    IEnumerator disableTargetObj(GameObject targetObj, float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        // Deactivates only if the object is still active in the hierarchy when the delay ends.
        if (targetObj.activeInHierarchy)
        {
            targetObj.SetActive(false);
        }
    }

    /// <summary>
    ///指定したGameObject（縦軸、横軸で2つ）のアンカーを指定し、そのアンカーから任意に上下左右へ移動する
    /// </summary>
    /// <param name="theObj"></param>GameObject()
    /// <param name="targetObj"></param>GameObject()
    /// <param name="topRelative"></param>float()
    /// <param name="bottomRelative"></param>float()
    /// <param name="rightRelative"></param>float()
    /// <param name="leftRelative"></param>float()
    void nailTheObjWithUsingAnchor(GameObject theObj, GameObject targetObj, float topRelative, float bottomRelative, float rightRelative, float leftRelative)
    {
        // Each edge is anchored to the target's centre (relative 0.5) with an absolute offset.
        // Example: top 193 and bottom 23 give a height of 170, centred 108 above the target's
        // centre. theObj must have a UI2DSprite.
        theObj.GetComponent<UI2DSprite>().SetTopAnchor(targetObj, 0.5f, topRelative);
        theObj.GetComponent<UI2DSprite>().SetBottomAnchor(targetObj, 0.5f, bottomRelative);
        theObj.GetComponent<UI2DSprite>().SetRightAnchor(targetObj, 0.5f, rightRelative);
        theObj.GetComponent<UI2DSprite>().SetLeftAnchor(targetObj, 0.5f, leftRelative);
    }

    public IEnumerator ShowTheOkayButton(bool isAvailable)
    {
        // The OK button's sprite and back reference are set on every call. Visibility changes only
        // when isAvailable is true.
        GameObject okayButton = gameObject.SearchChild("OkButton");

        Sprite tmpst = null;

        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Gacha_Result_Button_OK", r => { tmpst = r; }));
        okayButton.GetComponent<UI2DSprite>().sprite2D = tmpst;
        okayButton.GetComponent<GachaTypeSelectionButtonController>()._gachaTypeSelectionViewInstance = gameObject.GetComponent<GachaTypeSelectionView>();

        if (isAvailable)
        {
            // The collider stays off while the button pops, then comes back after 0.5 s, so a tap
            // during the animation is ignored.
            okayButton.GetComponent<BoxCollider>().enabled = false;
            okayButton.SetActive(true);

            okayButton.SearchChild("Label").GetComponent<UILabel>().text = CommonText.Get("OK");
            StartCoroutine(objPopUpEffect(okayButton, 1.1f, 0.2f));
            yield return new WaitForSeconds(0.5f);
            okayButton.GetComponent<BoxCollider>().enabled = true;
        }
    }

    public IEnumerator CreateGachaResultBckGround()
    {
        // Named "GachaResultBackGroundCluster" so that CloseGachaResult can find and destroy it.
        GachaResultObj = (GameObject)Instantiate(Resources.Load(PrefabGachaResultPanel));
        GachaResultObj.transform.parent = gameObject.transform;
        GachaResultObj.transform.localScale = Vector3.one;
        GachaResultObj.transform.localPosition = Vector2.zero;
        GachaResultObj.name = "GachaResultBackGroundCluster";

        Sprite tmpst = null;

        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Gacha_Result_Background_4x3", r => { tmpst = r; }));
        GachaResultObj.SearchChild("GachaResultBackGround").GetComponent<UI2DSprite>().sprite2D = tmpst;

        // The card-detail sprites load in a separate coroutine that is not awaited, so this method
        // finishes once the background is set.
        StartCoroutine(setSpritesToCardDetailCluster(GachaResultObj.SearchChild("CardDetail_image")));
    }

    IEnumerator objPopUpEffect(GameObject gameObj, float howBig, float effectiveTime)
    {
        // Scales x and y up to howBig, then back to 1, each over effectiveTime. With 1.05 and 0.2
        // the pop lasts 0.4 s.
        iTween.ScaleTo(gameObj, iTween.Hash("x", howBig, "y", howBig, "time", effectiveTime, "easetype", iTween.EaseType.easeInOutQuad));
        yield return new WaitForSeconds(effectiveTime);
        iTween.ScaleTo(gameObj, iTween.Hash("x", 1f, "y", 1f, "time", effectiveTime, "easetype", iTween.EaseType.easeInOutQuad));
    }

    public IEnumerator changeColorOfBackground(bool isBlack, GameObject exclusiveObj)
    {
        GameObject background = gameObject.SearchChild("GachaResultBackGround");
        // The sprites are collected once. Sprites added during the fade are not affected.
        UI2DSprite[] targetSprites = background.GetComponentsInChildren<UI2DSprite>();

        if (isBlack)
        {
            for (var rgb = 1.0f; rgb > 0.4f; rgb -= 0.03f)
            {
                yield return null;
                background.GetComponent<UI2DSprite>().color = new Color(rgb, rgb, rgb, 1f);
            }

            background.GetComponent<UI2DSprite>().color = new Color(0.4f, 0.4f, 0.4f, 1f);

            foreach (var targetSprite in targetSprites)
            {
                // The match is by name, so the revealed card and the background stay visible.
                // Every other active sprite drops to alpha 0.004.
                if (targetSprite.gameObject.activeInHierarchy == true && targetSprite.gameObject.name != exclusiveObj.name && targetSprite.gameObject.name != "GachaResultBackGround")
                {
                    targetSprite.GetComponent<UI2DSprite>().color = new Color(1f, 1f, 1f, 0.004f);
                }
            }
        }
        else
        {
            // Brightening restores the other sprites first, then fades the background from 0.4
            // back to 1 over about 20 frames.
            foreach (var targetSprite in targetSprites)
            {
                if (targetSprite.gameObject.activeInHierarchy == true && targetSprite.gameObject.name != exclusiveObj.name && targetSprite.gameObject.name != "GachaResultBackGround")
                {
                    targetSprite.GetComponent<UI2DSprite>().color = new Color(1f, 1f, 1f, 1f);
                }
            }

            for (var rgb = 0.4f; rgb < 1.0f; rgb += 0.03f)
            {
                yield return null;
                background.GetComponent<UI2DSprite>().color = new Color(rgb, rgb, rgb, 1f);
            }

            background.GetComponent<UI2DSprite>().color = new Color(1f, 1f, 1f, 1f);
        }
    }

    IEnumerator playAppearanceSound(int rarelity)
    {
        // Rarity pairs share a sound effect. A rarity outside 1–8 keeps this initial value.
        string eachRarelity = "SE-G03A-0929_4416";

        switch (rarelity)
        {
            case 1:
                eachRarelity = "SE-G03A-0929_4416";
                break;
            case 2:
                eachRarelity = "SE-G03A-0929_4416";
                break;
            case 3:
                eachRarelity = "SE-G03-0928_4416";
                break;
            case 4:
                eachRarelity = "SE-G03-0928_4416";
                break;
            case 5:
                eachRarelity = "SE-G05-0928_4416";
                break;
            case 6:
                eachRarelity = "SE-G05-0928_4416";
                break;
            case 7:
                eachRarelity = "SE-G06-0928_4416";
                break;
            case 8:
                eachRarelity = "SE-G06-0928_4416";
                break;
            default:
                break;
        }

        SingletonMonoBehaviour<SoundPlayer>.Instance.SePlay(eachRarelity);
        // Finishes one frame after starting the sound.
        yield return 0;
    }

    IEnumerator atThefirstTimeWeMet(GameObject targetObj, BrireFen.WebApi.L_CARD _lCard)
    {
        // Waits 0.2 s, then stores the local position that shrinkTheCard will return to.
        yield return new WaitForSeconds(0.2f);
        //-----back to thumbnail--------
        tempPosition = Vector3.zero;
        tempPosition = targetObj.transform.localPosition;
        // A depth raised by 1000 draws the card above the other thumbnails. shrinkTheCard
        // subtracts it again.
        targetObj.GetComponent<UI2DSprite>().depth += 1000;
        // Without islocal, iTween MoveTo moves toward world (0, 0). The return move in
        // shrinkTheCard is local.
        iTween.MoveTo(targetObj, iTween.Hash("x", 0f, "y", 0f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutCubic));
        //------roto effect--------
        iTween.ScaleTo(targetObj, iTween.Hash("x", 4.2f, "y", 4.2f, "time", 0.4f, "easetype", iTween.EaseType.easeInExpo));
        // iTween RotateBy counts in full turns, so y = 1 is one full spin over 0.5 s.
        iTween.RotateBy(targetObj, iTween.Hash("y", 1f, "time", 0.5f, "easetype", iTween.EaseType.easeOutQuart));

        yield return new WaitForSeconds(0.4f);
        
        // Overshoots to 4.2, eases back to 4.0, then sets the scale exactly so the tween ends on a
        // round value.
        iTween.ScaleTo(targetObj, iTween.Hash("x", 4.0f, "y", 4.0f, "time", 0.2f, "easetype", iTween.EaseType.easeInOutQuad));

        yield return new WaitForSeconds(0.2f);

        targetObj.transform.localScale = new Vector3(4.0f, 4.0f, 4.0f);

        // A copy of the card, drawn by a SpriteRenderer, is put under the touch-particle camera at
        // z = 1. shrinkTheCard finds it by the name "PopedDummyCard".
        GameObject PopedDummyCardObj = (GameObject)Instantiate(Resources.Load("GachaTypeSelection/Prefabs/Hierarchy/PopedDummyCard"));

        Sprite tempst = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(
            _lCard.ASSETPATH + "_M",
            _lCard.ASSETNAME,
            r => { tempst = r; }));
        PopedDummyCardObj.GetComponent<SpriteRenderer>().sprite = tempst;

        PopedDummyCardObj.transform.parent = TouchParticleCameraObj.transform;

        PopedDummyCardObj.transform.localPosition = new Vector3(0f, 0f, 1f);
        PopedDummyCardObj.name = "PopedDummyCard";

        // Rarity 1 and 2 get no extra effect. For 3–8 an effect prefab is placed behind the copy
        // at z = 2, named so shrinkTheCard can remove it.
        if ((_lCard.RARE != 1) && (_lCard.RARE != 2))
        {
            string rarelityPrefabPath = getRarelityEffect(_lCard.RARE);

            GameObject rarelityEffectObj = (GameObject)Instantiate(Resources.Load(rarelityPrefabPath));
            rarelityEffectObj.transform.parent = TouchParticleCameraObj.transform;
            rarelityEffectObj.transform.localPosition = new Vector3(0f, 0f, 2f);
            rarelityEffectObj.name = "rarelityEffect";
        }
        //----apply touch evet--------
        EventDelegate.Add(targetObj.GetComponent<UIButton>().onClick, newCardPressed);
        targetObj.GetComponent<BoxCollider>().enabled = true;
    }

    void newCardPressed()
    {
        // UIButton.current is the button that fired. Its name, such as CardThumbnail3, is searched
        // under this view, so thumbnail names must be unique.
        GameObject touchedThumbnail = gameObject.SearchChild(UIButton.current.name);
        StartCoroutine(shrinkTheCard(touchedThumbnail));
    }

    IEnumerator shrinkTheCard(GameObject targetObj)
    {
        // The collider is disabled first so further taps do nothing during the shrink.
        targetObj.GetComponent<BoxCollider>().enabled = false;

        GameObject PopedDummyCardObj = TouchParticleCameraObj.SearchChild("PopedDummyCard");
        if (PopedDummyCardObj != null)
        {
            Destroy(PopedDummyCardObj);
        }
        GameObject rarelityEffectObj = TouchParticleCameraObj.SearchChild("rarelityEffect");
        if (rarelityEffectObj != null)
        {
            Destroy(TouchParticleCameraObj.SearchChild("rarelityEffect"));
        }

        // Scales back to 1 and returns over 0.2 s to the local position saved by
        // atThefirstTimeWeMet.
        iTween.ScaleTo(targetObj, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "easetype", iTween.EaseType.easeOutQuart));
        iTween.MoveTo(targetObj, iTween.Hash("islocal", true, "position", tempPosition, "time", 0.2f, "easetype", iTween.EaseType.easeInOutCubic));

        yield return new WaitForSeconds(0.2f);

        // Sets scale and depth exactly, brightens the background and clears the flag for the next
        // new card.
        targetObj.transform.localScale = Vector3.one;
        targetObj.GetComponent<UI2DSprite>().depth -= 1000;
        StartCoroutine(changeColorOfBackground(false, targetObj));
        isYouGotTheNewCard = false;
    }

    string getRarelityEffect(int rarelity)
    {
        string rarelityPrefabPath = string.Empty;
        // Maps rarity 3–8 to a card-get effect prefab. Any other value returns an empty string.
        switch (rarelity)
        {
            case 3:
                rarelityPrefabPath = "GachaTypeSelection/Prefabs/Cardget/Cardget_R";
                break;
            case 4:
                rarelityPrefabPath = "GachaTypeSelection/Prefabs/Cardget/Cardget_R+";
                break;
            case 5:
                rarelityPrefabPath = "GachaTypeSelection/Prefabs/Cardget/Cardget_SR";
                break;
            case 6:
                rarelityPrefabPath = "GachaTypeSelection/Prefabs/Cardget/Cardget_SR+";
                break;
            case 7:
                rarelityPrefabPath = "GachaTypeSelection/Prefabs/Cardget/Cardget_SSR";
                break;
            case 8:
                rarelityPrefabPath = "GachaTypeSelection/Prefabs/Cardget/Cardget_SSR+";
                break;
            default:
                break;
        }

        return rarelityPrefabPath;
    }

    public void CloseGachaResult()
    {
        // Needs the dialog reference. The results cluster is removed by the name
        // CreateGachaResultBckGround gave it.
        CloseWindow();
        Destroy(gameObject.SearchChild("GachaResultBackGroundCluster"));
        GachaResultBackGround = null;
    }

    /// <summary>-hide the now window view--</summary>
    public void InvisibleDialog()
    {
        // Hides the dialog without destroying it, so the reference stays usable.
        gachaDialogControllerInstance.gameObject.SetActive(false);
    }

    public void Dialog(int apiErrCode)
    {
        string dialogDescriptionLabel = string.Empty;

        // Maps API error codes to texts: 500, 505 and any unknown code give the system error, and
        // 501–504, 506 and 507 each have their own message.
        switch (apiErrCode)
        {
            default:
                dialogDescriptionLabel = CommonText.Get("Gacha_SystemErr");
                break;
            case 500:
                dialogDescriptionLabel = CommonText.Get("Gacha_SystemErr");
                break;
            case 501:
                dialogDescriptionLabel = CommonText.Get("Gacha_eventDoesntExsist");
                break;
            case 502:
                dialogDescriptionLabel = CommonText.Get("Gacha_TimeOver");
                break;
            case 503:
                dialogDescriptionLabel = CommonText.Get("Gacha_PointIsShort");
                break;
            case 504:
                dialogDescriptionLabel = CommonText.Get("Gacha_CardLimitOver");
                break;
            case 505:
                dialogDescriptionLabel = CommonText.Get("Gacha_SystemErr");
                break;
            case 506:
                dialogDescriptionLabel = CommonText.Get("Message_PlzDoRetry");
                break;
            case 507:
                dialogDescriptionLabel = CommonText.Get("Message_SystemLimitOver");
                break;
        }

        CommonDialogs.CreateOneButtonDialogMedium(string.Empty, dialogDescriptionLabel, CommonText.Get("OK"));
    }

    public IEnumerator setVisibleCardDetails(bool isSetVisible)
    {
        GameObject CardDetailClusterObj = gameObject.SearchChild("CardDetailCluster");
        GameObject CardDetailImageObj = CardDetailClusterObj.SearchChild("CardDetail_image");

        if (isSetVisible)
        {
            // Starts the fade-in at alpha 0.1 before showing the cluster, so it never appears
            // fully opaque.
            CardDetailImageObj.GetComponent<UI2DSprite>().color = new Color(1f, 1f, 1f, 0.1f);
            CardDetailClusterObj.SetActive(true);

            for (var thisAlpha = 0.1f; thisAlpha < 1f; thisAlpha += 0.15f)
            {
                yield return null;

                CardDetailImageObj.GetComponent<UI2DSprite>().color = new Color(1f, 1f, 1f, thisAlpha);
            }

            CardDetailImageObj.GetComponent<UI2DSprite>().color = new Color(1f, 1f, 1f, 1f);
            CardDetailImageObj.GetComponent<ButtonScaleComponent>().defaultColor = new Color(1f,1f,1f,1f);
            // Enabled only once fully visible, so a tap during the fade is ignored.
            CardDetailImageObj.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            // Fades down by 0.15 per frame, then sets alpha to 0.1. Only after that are the
            // sprites cleared and the cluster deactivated.
            for (var thisAlpha = 1f; thisAlpha > 0.1f; thisAlpha -= 0.15f)
            {
                yield return null;
                CardDetailImageObj.GetComponent<UI2DSprite>().color = new Color(1f, 1f, 1f, thisAlpha);

            }

            CardDetailImageObj.GetComponent<UI2DSprite>().color = new Color(1f, 1f, 1f, 0.1f);
            CardDetailImageObj.GetComponent<ButtonScaleComponent>().defaultColor = new Color(1f, 1f, 1f, 0.1f);
            CardDetailImageObj.GetComponent<UI2DSprite>().sprite2D = null;
            CardDetailImageObj.GetComponent<ButtonScaleComponent>().normalSprite2D = null;
            CardDetailClusterObj.SetActive(false);
            CardDetailImageObj.GetComponent<BoxCollider>().enabled = false;
        }
    }

    public IEnumerator setSpritesToCardDetailCluster(GameObject _cardDetailImageObj)
    {
        Sprite image = null;

        // Loads the fixed detail-panel sprites in sequence, each load waiting for the one before.
        // The card image's parent gets the results background.
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Gacha_Result_Background_4x3", true, r => { image = r; }));
        _cardDetailImageObj.transform.parent.gameObject.GetComponent<UI2DSprite>().sprite2D = image;

        image = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Card_Detail_Background", true, r => { image = r; }));
        _cardDetailImageObj.SearchChild("CardDetail_descriptionArea").GetComponent<UI2DSprite>().sprite2D = image;

        image = null;
        // One status sprite is shared by all four stat frames.
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Card_Deck_Formation_DeckStatus", true, r => { image = r; }));
        _cardDetailImageObj.SearchChild("CardDetail_ATK").GetComponent<UI2DSprite>().sprite2D = image;
        _cardDetailImageObj.SearchChild("CardDetail_DEF").GetComponent<UI2DSprite>().sprite2D = image;
        _cardDetailImageObj.SearchChild("CardDetail_HP").GetComponent<UI2DSprite>().sprite2D = image;
        _cardDetailImageObj.SearchChild("CardDetail_Cost").GetComponent<UI2DSprite>().sprite2D = image;

        image = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Card_Detail_Background_Illustrator", true, r => { image = r; }));
        _cardDetailImageObj.SearchChild("CardDetail_Author").GetComponent<UI2DSprite>().sprite2D = image;

        image = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Player_Detail_Comment_Background", true, r => { image = r; }));
        _cardDetailImageObj.SearchChild("CardDetail_SkillContainer").GetComponent<UI2DSprite>().sprite2D = image;

        image = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Card_Detail_Text_Skill", true, r => { image = r; }));
        _cardDetailImageObj.SearchChild("CardDetail_Skill").GetComponent<UI2DSprite>().sprite2D = image;

        image = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "_UI_Title_Background", true, r => { image = r; }));
        _cardDetailImageObj.SearchChild("CardDetail_cardNameArea").GetComponent<UI2DSprite>().sprite2D = image;

        // The captions are filled only after every sprite has loaded.
        _cardDetailImageObj.SearchChild("CardDetail_ATK_text").GetComponent<UILabel>().text = CommonText.Get("SongPower");
        _cardDetailImageObj.SearchChild("CardDetail_DEF_text").GetComponent<UILabel>().text = CommonText.Get("Def");
        _cardDetailImageObj.SearchChild("CardDetail_HP_text").GetComponent<UILabel>().text = CommonText.Get("HP");
        _cardDetailImageObj.SearchChild("CardDetail_Cost_text").GetComponent<UILabel>().text = CommonText.Get("CostJP");
        _cardDetailImageObj.SearchChild("CardDetail_Author_text").GetComponent<UILabel>().text = CommonText.Get("Illustrator");
    }

    public IEnumerator setCardInfoToCardDetailCluster(BrireFen.WebApi.L_CARD _lCard, GameObject _cardDetailImageObj)
    {
        Sprite image = null;

        // Loads the card art from the card's path with "_M" added, then fills the name, stats,
        // illustrator and skill text.
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(_lCard.ASSETPATH + "_M", _lCard.ASSETNAME, true, r => { image = r; }));
        _cardDetailImageObj.GetComponent<UI2DSprite>().sprite2D = image;

        _cardDetailImageObj.SearchChild("CardName").GetComponent<UILabel>().text = _lCard.CARDNAME;
        _cardDetailImageObj.SearchChild("CardDetail_ATK_Label").GetComponent<UILabel>().text = _lCard.ATTINIT.ToString();
        _cardDetailImageObj.SearchChild("CardDetail_DEF_Label").GetComponent<UILabel>().text = _lCard.DEFINIT.ToString();
        _cardDetailImageObj.SearchChild("CardDetail_HP_Label").GetComponent<UILabel>().text = _lCard.HPINIT.ToString();
        _cardDetailImageObj.SearchChild("CardDetail_Cost_Label").GetComponent<UILabel>().text = _lCard.COST.ToString();
        _cardDetailImageObj.SearchChild("CardDetail_Author_Label").GetComponent<UILabel>().text = _lCard.ILLUSTRATOR;
        _cardDetailImageObj.SearchChild("CardDetail_SkillName_Label").GetComponent<UILabel>().text = _lCard.SKILLNAME;
        _cardDetailImageObj.SearchChild("CardDetail_SkillDesc_Label").GetComponent<UILabel>().text = _lCard.SKILLEXPLAIN;
        // The fade-in is started but not awaited.
        StartCoroutine(setVisibleCardDetails(true));
    }
}
