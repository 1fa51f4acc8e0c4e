/*
 * Drives the rank-up detail popup for one user avatar item. Init reads the user's status and the
 * item, and stops with a dialog if the item is already at its max rank. Otherwise it starts two
 * requests: the required-material list, and the "material" asset bundle unless that bundle is
 * already loaded. Each callback sets its own flag and calls InitLoad only if the other flag is
 * already set, so the material rows are built only after both have arrived. The list callback sums
 * the gold and cost rows and counts usable owned copies and materials into shared dictionaries,
 * which InitLoad then reads. The rank-up button sends the rank-up request, OnResult turns the
 * returned error code into a result window, and closing that window calls Reload, which clears all
 * per-item state and runs Init again.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Expects ItemId and Type to be set before Init is called. It also needs an MC_AvatarItem
/// component on the same object and a Home component on a parent.
/// </summary>
public class AvatarRankupDetail : MonoBehaviour
{
    /// <summary>
    /// Found among the parents in Init. It is flagged to reload the avatar after a successful
    /// rank-up and asked to refresh user status when the result window closes.
    /// </summary>
    private Home cHome;
    /// <summary>
    /// Its onEndTap delegate is pointed at OnEndTap, so footer taps close this popup.
    /// </summary>
    private Footer cFooter;
    /// <summary>
    /// Taken from the first U_STATUS row in Init, together with avatarCost, which is the cost
    /// ceiling used by the cost check in the list callback.
    /// </summary>
    public int userId;
    public int avatarCost;
    /// <summary>
    /// User item ID of the copy being ranked up. It is sent to both APIs and used to leave this
    /// copy out of the owned-copy counts.
    /// </summary>
    public int ItemId;
    /// <summary>
    /// Name of the scene object that SetEnd looks up and moves back to the origin.
    /// </summary>
    public string Type;
    /// <summary>
    /// Current rank captured in Init and sent with the rank-up request.
    /// </summary>
    private int rank;
    public bool isInitEnd;
    /// <summary>
    /// Set in OnDestroy so that OnEndTap ignores footer taps arriving after this component is gone.
    /// </summary>
    private bool isDestroy;
    /// <summary>
    /// The list screen, shown again on back or error and destroyed on a footer tap.
    /// </summary>
    private GameObject avatarEnhanceObj;
    private GameObject RankUpExplainWindowObj;
    /// <summary>
    /// Template row for one material. It is kept inactive except while InitLoad clones it.
    /// </summary>
    private GameObject MaterialWindowObj;
    private Scrollbar scrollbarObj;
    GameObject costumeScene = null;
    /// <summary>
    /// The user's copy being ranked up, fetched by ItemId in Init.
    /// </summary>
    private L_USER_AVATAR_ITEM vAvatarItem;
    private RankUpType rankUpType;
    /// <summary>
    /// Totals built with += from the GOLD and COST rows. Reload zeroes them so a second load does
    /// not add on top of the first.
    /// </summary>
    private int rankUpGolds;
    private int rankUpCosts;
    /// <summary>
    /// Set when the cost check finds a result above avatarCost. OnRankUpButton then refuses the
    /// request.
    /// </summary>
    private bool isCostOver;
    /// <summary>
    /// Set when some other copy of a required item is excluded from the count because it is a
    /// favorite (isFavorite) or in status 2 (isWear). InitLoad reads these to choose an error
    /// message.
    /// </summary>
    private bool isFavorite;
    private bool isWear;
    private Vector3 TableObjPosition;
    private bool isBackButton;
    /// <summary>
    /// Join flags for the two requests started in Init. Whichever callback finds the other flag
    /// already set runs InitLoad.
    /// </summary>
    private bool isListLoaded;
    private bool isMaterialLoaded;

    /// <summary>
    /// Cloned material rows under Table. Reload destroys them before rebuilding.
    /// </summary>
    private List<GameObject> rankUpObj = new List<GameObject>();
    private List<M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM> rankUpDatas = new List<M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM>();
    /// <summary>
    /// Each of these dictionaries is keyed by MATERIAL_ID and filled by the list callback.
    /// </summary>
    private Dictionary<int, L_USER_AVATAR_ITEM> userItems = new Dictionary<int, L_USER_AVATAR_ITEM>();
    private Dictionary<int, L_USER_AVATAR_MATERIAL> userMaterials = new Dictionary<int, L_USER_AVATAR_MATERIAL>();
    private Dictionary<int, int> userItemCnt = new Dictionary<int, int>();

    /// <summary>
    /// Caches the popup's scene objects by name, unless they are already assigned, before Init uses
    /// them.
    /// </summary>
    void Start()
    {
        isDestroy = false;
        if(avatarEnhanceObj==null)
        {
            avatarEnhanceObj = GameObject.Find("AvatarRankup");
        }

        if(RankUpExplainWindowObj==null)
        {
            RankUpExplainWindowObj = GameObject.Find("RankUpExplainWindow");
        }

        if(MaterialWindowObj==null)
        {
            MaterialWindowObj = GameObject.Find("MaterialWindow");
        }

        if (scrollbarObj == null)
        {
            scrollbarObj = GameObject.Find("AvatarRankupDetail").transform.Find("ScrollView").transform.Find("Scrollbar Vertical").GetComponent<Scrollbar>();

        }

        this.isInitEnd = false;

    }

    void Update()
    {
        
    }

    void OnDestroy()
    {
        isDestroy = true;
    }

    /// <summary>
    /// Entry point called on open and again from Reload. It sets up the navigation bar, reads user
    /// and item data, and starts the loads that end in InitLoad.
    /// </summary>
    public void Init()
    {
        cHome = this.GetComponentInParent<Home>();
        cFooter = GameObject.Find("Footer").GetComponent<Footer>();
        // Replaces whatever handler the footer held, so footer taps now close this popup.
        cFooter.onEndTap = OnEndTap;

        // ナビゲーションバー部分

        GameObject NavigationBar = this.gameObject.transform.Find("NavigationBar").gameObject;

        AssetBundle ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
        Sprite sp = ab.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Background"));
        if (sp != null)
        {
            NavigationBar.GetComponent<Image>().sprite = sp;
        }

        GameObject BackButton = NavigationBar.transform.Find("BackButton").gameObject;
        sp = ab.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_Back"));
        if (sp != null)
        {
            BackButton.GetComponent<Image>().sprite = sp;
        }

        GameObject OptionButton = NavigationBar.transform.Find("OptionButton").gameObject;
        sp = ab.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button"));
        if (sp != null)
        {
            OptionButton.GetComponent<Image>().sprite = sp;
        }

        // Only the first U_STATUS row is used, for the user ID and the avatar cost ceiling.
        U_STATUS p_user = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>(null, MC_LocalData.E_CONDITION.AND)[0];
        userId = p_user.USER_ID;
        avatarCost = p_user.AVATAR_COST_MAX;

        MC_AvatarItem cAvatarItem = this.GetComponent<MC_AvatarItem>();

        this.rankUpType = new RankUpType();

        vAvatarItem = cAvatarItem.GetUserAvatarItem(ItemId);

        // An item already at max rank cannot be ranked up. The dialog is shown and the popup ends
        // before any request is sent.
        if (vAvatarItem.RANK == vAvatarItem.MAX_RANK)
        {
            DisplayDialog(Singleton<MC_CommonText>.getInstance.Get("CostumeEnhanceDetail_MaxRankTitle"), Singleton<MC_CommonText>.getInstance.Get("CostumeEnhanceDetail_MaxRank"));;
            SetEnd(true);
            return;
        }
        this.rank = vAvatarItem.RANK;
        this.isListLoaded = false;
        // Both join flags are cleared before the requests start, so a reload waits for fresh
        // results.
        this.isMaterialLoaded = false;

        RequireRankUpMaterialList(
            this.ItemId,
            vAvatarItem.AVATAR_ITEM_ID,
            vAvatarItem.RANK);

        // When the bundle is already loaded, this branch plays the asset callback's part directly.
        // InitLoad then runs here only if the list has already arrived.
        if (!Singleton<AssetBundleMng>.getInstance.isAssetBundle("material"))
        {
            // マテリアルアイコン取得
            GetAssetBundleMaterial();

        }
        else
        {
            isMaterialLoaded = true;
            if (isListLoaded)
            {
                InitLoad();
            }
        }
    }

    /// <summary>
    /// Builds one row per material the user must supply. It then fills the header, enables the
    /// rank-up button only if every row is covered, and slides the popup in.
    /// </summary>
    private void InitLoad()
    {

        GameObject table = GameObject.Find("Table");
        GameObject obj = null;
        int Count = 1;
        bool IsRankUp = true;

        foreach(M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM item in rankUpDatas)
        {
            // Rows that need nothing are skipped. Gold, cost and recycle rows are also skipped:
            // gold and cost were already summed into totals by the list callback.
            if(item.MATERIAL_NUM <= 0)
            {
                continue;
            }

            if (item.RANK_UP_TYPE == rankUpType.GOLD ||
                item.RANK_UP_TYPE == rankUpType.COST ||
                item.RANK_UP_TYPE == rankUpType.AVATAR_RECYCLE)
            {
                continue;
            }

            obj = null;

            // The template is activated first so the clone starts active. Names run
            // MaterialWindow001, MaterialWindow002 and so on, from the 3-digit D3 format.
            MaterialWindowObj.SetActive(true);
            obj = Instantiate(MaterialWindowObj);

            obj.name = "MaterialWindow" + Count.ToString("D3");
            obj.SetActive(true);
            rankUpObj.Add(obj);

            obj.transform.parent = table.transform;
            obj.transform.localPosition = table.transform.position;
            obj.transform.localScale = Vector3.one;

            string AssetPath = string.Empty;
            string AssetName = string.Empty;
            string ItemName = string.Empty;
            int ItemCnt = 0;
            int ItemNeeds = 0;
            int rank = 0;

            // For a plain material, the count owned comes from userMaterials, and a missing entry
            // counts as 0.
            if (item.RANK_UP_TYPE == rankUpType.MATERIAL)
            {
                L_USER_AVATAR_MATERIAL userMaterial = null;
                userMaterials.TryGetValue(item.MATERIAL_ID, out userMaterial);
                AssetPath = item.MATERIAL_ASSET_PATH;
                AssetName = item.MATERIAL_ASSET_NAME;
                ItemName = item.MATERIAL_NAME;
                if (userMaterial != null)
                {
                    ItemCnt = userMaterial.MATERIAL_CNT;
                }
                else
                {
                    ItemCnt = 0;
                }
                ItemNeeds = item.MATERIAL_NUM;
                rank = 0;
            }
            else if (item.RANK_UP_TYPE == rankUpType.AVATAR_ITEM)
            {
                L_USER_AVATAR_ITEM userItem = null;
                int Cnt = 0;

                userItems.TryGetValue(item.MATERIAL_ID, out userItem);
                userItemCnt.TryGetValue(item.MATERIAL_ID, out Cnt);

                // The icon name depends on whether the required copy is at its max rank. For
                // example, material ID 1203 gives "1203_Max_Icon" at max rank and "1203_Icon"
                // otherwise.
                if (item.MATERIAL_RANK == item.MAX_RANK)
                {
                    AssetPath = item.ICON_ASSET_PATH;
                    AssetName = item.MATERIAL_ID.ToString() + "_Max_Icon";
                }
                else
                {
                    AssetPath = item.ICON_ASSET_PATH;
                    AssetName = item.MATERIAL_ID.ToString() + "_Icon";
                }
                ItemName = item.ITEM_NAME;
                ItemCnt = Cnt;
                ItemNeeds = item.MATERIAL_NUM;
                    
            }
            // The local rank stays 0 in both branches, so SetItemRecord hides the rank badge on
            // every row built here.
            SetItemRecord(obj, AssetPath.ToLower(), AssetName, ItemName, ItemCnt, ItemNeeds, rank);

            // A single short row is enough to disable the rank-up button. For example, owning 1 of
            // 2 needed sets IsRankUp to false.
            if(ItemCnt < ItemNeeds)
            {
                IsRankUp = false;
            }

            Count++;
        }

        // The header shows the current rank and current rank + 1, plus the gold total summed by
        // the list callback.
        SetRankUpItemData(vAvatarItem.ITEM_NAME, vAvatarItem.RANK, vAvatarItem.RANK+1, rankUpGolds, IsRankUp);

        if(!IsRankUp)
        {
            string title = Singleton<MC_CommonText>.getInstance.Get("Attention");
            string errText = string.Empty;
            // isWear is checked second, so its message replaces the favorite message when both
            // flags are set. With neither flag set, no dialog is shown and the button just stays
            // disabled.
            if (isFavorite == true)
            {
                errText = Singleton<MC_CommonText>.getInstance.Get("CostumeErrCodeRecycleIsLock");
            }

            if (isWear == true)
            {
                errText = Singleton<MC_CommonText>.getInstance.Get("CostumeErrCodeRecycleIsSetOn");
            }

            if (errText != string.Empty)
            {
                DisplayDialog(title, errText);
                // SetEnd destroys the popup, but Unity's Destroy takes effect at the end of the
                // frame, so the rest of this method still runs.
                SetEnd(true);
            }
        }

        setLoadIngText(false);
        isInitEnd = true;

        AssetBundle ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
        Sprite sp = null;

        sp = ab.LoadAsset<Sprite>(string.Format("{0}.png", "Card_Deck_Formation_BackGround_info"));
        if (RankUpExplainWindowObj != null)
        {
            RankUpExplainWindowObj.GetComponent<Image>().sprite = sp;
            RankUpExplainWindowObj.GetComponent<Image>().color = new Color(255, 255, 255, 255);
        }

        sp = ab.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_Button_Yes"));
        GameObject.Find("ButtonExecRankUp").GetComponent<Image>().sprite = sp;
        GameObject.Find("ButtonExecRankUp").GetComponent<Image>().color = new Color(255, 255, 255, 255);
        GameObject.Find("ButtonExecRankUp").transform.Find("Text").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("CostumeRankUp");

        sp = ab.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Strengthen_Dialog_CostumeName_Background"));
        GameObject.Find("TextArea01ClothesName").GetComponent<Image>().sprite = sp;
        GameObject.Find("TextArea01ClothesName").GetComponent<Image>().color = new Color(255, 255, 255, 255);

        sp = ab.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Strengthen_Dialog_CostumeRank_Background"));
        GameObject.Find("TextArea02ClotherRank").GetComponent<Image>().sprite = sp;
        GameObject.Find("TextArea02ClotherRank").GetComponent<Image>().color = new Color(255, 255, 255, 255);
        GameObject.Find("TextArea02ClotherRank").transform.Find("01ClotherRankText").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("CostumeRank");

        sp = ab.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Strengthen_Text_Background"));
        GameObject.Find("CostumeStrengthenTextBackground").GetComponent<Image>().sprite = sp;
        GameObject.Find("CostumeStrengthenTextBackground").GetComponent<Image>().color = new Color(255, 255, 255, 255);
        GameObject.Find("CostumeStrengthenTextBackground").transform.Find("LabelTextColomn01").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("CostumeMaterial");
        GameObject.Find("CostumeStrengthenTextBackground").transform.Find("LabelTextColomn02").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Needs");
        GameObject.Find("CostumeStrengthenTextBackground").transform.Find("LabelTextColomn03").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Count");

        // Hides the template again after cloning, so only the clones appear in the table.
        if (MaterialWindowObj != null)
        {
            MaterialWindowObj.SetActive(false);
        }

        StartToEnhanceDetail();

        if (scrollbarObj != null)
        {
            // Puts the vertical scrollbar at value 1, its full end, so a rebuilt list does not
            // keep the previous scroll position.
            scrollbarObj.value = 1.0f;
        }
    }

    /// <summary>
    /// Footer handler: it ends the popup and also destroys the list screen, so both close together.
    /// </summary>
    void OnEndTap(string menuname)
    {
        if (isDestroy == true)
        {
            return;
        }
        this.SetEnd(false);
        if (avatarEnhanceObj != null)
        {
            Destroy(avatarEnhanceObj);
        }
    }

    /// <summary>
    /// Refuses the request if the cost check flagged an overflow. Otherwise it sends the current
    /// ItemId and rank; the answer arrives in _onRankUpAvatarItemAPI.
    /// </summary>
    public void OnRankUpButton()
    {
        if(isCostOver)
        {

            string title = Singleton<MC_CommonText>.getInstance.Get("Costume_CostLabel") +  Singleton<MC_CommonText>.getInstance.Get("Over");
            string errText = Singleton<MC_CommonText>.getInstance.Get("CostumeErrCodeOverCost");
            
            DisplayDialog(title, errText);
            SetEnd(true);
            return;
        }

        RankUpAvatarItemApi(
            this.ItemId,
            this.rank
            );

        this.TableObjPosition = GameObject.Find("Table").transform.localPosition;
    }

    /// <summary>
    /// Shows a one-button window named "RankUpError". All four callbacks go to onWindowClick, which
    /// dispatches on that name.
    /// </summary>
    void DisplayDialog(string title, string text)
    {

        Dictionary<string, string> p_dic = new Dictionary<string, string>();

        p_dic.Add(MC_WindowMng.KEY_TITLE, title);
        p_dic.Add(MC_WindowMng.KEY_MESSAGE,text);
        p_dic.Add(MC_WindowMng.KEY_C_BTN,Singleton<MC_CommonText>.getInstance.Get("OK"));
        Singleton<MC_WindowMng>.getInstance.addCommonPrefab(
            MC_WindowMng.E_ADD_MODE.CHANGE, "RankUpError", p_dic, MC_WindowMng.E_BTN_TYPE.ONE, 0,
            this.onWindowClick,
            this.onWindowClick,
            this.onWindowClick,
            this.onWindowClick);

    }

    /// <summary>
    /// Registers the request under a fixed name and sends it. The callback runs OnResult only when
    /// the connection succeeded.
    /// </summary>
    public void RankUpAvatarItemApi(int itemId, int rank)
    {
        RankUpAvatarItemAPI p_RankUpAvatarItemAPI = new RankUpAvatarItemAPI(itemId, rank, this._onRankUpAvatarItemAPI);
        Singleton<MC_ApiMng>.getInstance.createApi("RankUpAvatarItemAPI", p_RankUpAvatarItemAPI);
        Singleton<MC_ApiMng>.getInstance.request("RankUpAvatarItemAPI");
    }

    /// <summary>
    /// Reads the error code left in MC_GameMaster by the rank-up request. Code 0 is success, known
    /// codes get their own text, and any other code shows the generic text with the number
    /// appended.
    /// </summary>
    public void OnResult()
    {
        string text = string.Empty;
        string title = Singleton<MC_CommonText>.getInstance.Get("Costume_Enhance") + Singleton<MC_CommonText>.getInstance.Get("Error");

        bool bSuccess = false;
        switch (Singleton<MC_GameMaster>.getInstance.nAvatarItemErrCode)
        {
            case 0:                                                     // 正常　
                bSuccess = true;
                title = Singleton<MC_CommonText>.getInstance.Get("Costume_Enhance") + Singleton<MC_CommonText>.getInstance.Get("Success");
                text = Singleton<MC_CommonText>.getInstance.Get("Costume_EnhanceSeuccess");
                break;

            case 602:                                                   // 素材数不足（素材） 				
                text = Singleton<MC_CommonText>.getInstance.Get("CostumeErrCodeNonMaterial");
                break;

            case 603:                                                   // ゴールド不足                    
                text = Singleton<MC_CommonText>.getInstance.Get("Message_NonGP");
                break;

            case 604:                                                   // コストオーバー                  
                text = Singleton<MC_CommonText>.getInstance.Get("CostumeErrCodeOverCost");
                break;

            case 605:                                                   // すでにランクMAX	                
                text = Singleton<MC_CommonText>.getInstance.Get("CostumeErrCodeMaxRank");
                break;

            case 608:                                                   // 装備モデル                      
                text = Singleton<MC_CommonText>.getInstance.Get("CostumeErrCodeIsWear");
                break;

            case 609:                                                    // お気に入り
                text = Singleton<MC_CommonText>.getInstance.Get("CostumeErrCodeIsFavorite");
                break;

            case 610:                                                 // リトライ
                text = Singleton<MC_CommonText>.getInstance.Get("Message_PlzDoRetry");
                break;

                
            default:                                                    // 失敗
                text = Singleton<MC_CommonText>.getInstance.Get("CostumeErrCodeRankUpNg") + "ErrorCode : " + Singleton<MC_GameMaster>.getInstance.nAvatarItemErrCode;
                break;
        }

        // On success the voice line plays and Home is flagged to reload the avatar, so the changed
        // item shows once the popup closes.
        if (bSuccess == true)
        {
            Singleton<MC_Sound>.getInstance.loadPlayCharaSE("vo_costume_change");
            cHome.bReloadAvatar = true;
        }


        Dictionary<string, string> p_dic = new Dictionary<string, string>();

        p_dic.Add(MC_WindowMng.KEY_TITLE, title);
        p_dic.Add(MC_WindowMng.KEY_MESSAGE, text);
        p_dic.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("OK"));
        // The window is named "RankUpResult" so that onWindowClick reloads the popup for the new
        // rank when it closes.
        Singleton<MC_WindowMng>.getInstance.addCommonPrefab(
            MC_WindowMng.E_ADD_MODE.CHANGE, "RankUpResult", p_dic, MC_WindowMng.E_BTN_TYPE.ONE, 0,
            this.onWindowClick,
            this.onWindowClick,
            this.onWindowClick,
            this.onWindowClick);

    }

    // 再読み込み
    public void Reload()
    {
        // Clears everything the list callback accumulates. Without this, gold and cost totals and
        // dictionary entries from the previous rank would carry over into the next load.
        this.rankUpGolds = 0;
        this.rankUpCosts = 0;
        userItems.Clear();
        userMaterials.Clear();
        userItemCnt.Clear();
        rankUpDatas.Clear();
        this.isCostOver = false;
        this.isFavorite = false;
        this.isWear = false;

        // Destroys the old rows so InitLoad can rebuild them for the new rank.
        foreach (GameObject obj in rankUpObj)
        {
            Destroy(obj);
        }
        rankUpObj.Clear();
        this.isInitEnd = false;

        // Moves the popup off to x = 1000, so StartToEnhanceDetail slides it back to x = 0 once
        // the new data has loaded.
        this.gameObject.transform.localPosition = new Vector3(1000, 0, 0);
        // If the item has just reached max rank, Init shows the max-rank dialog and ends the
        // popup.
        Init();

        costumeScene = GameObject.Find(this.Type);

        if (this.avatarEnhanceObj.GetComponent<AvatarList>() != null)
        {
            this.avatarEnhanceObj.GetComponent<MC_AvatarList>().Start();
            this.avatarEnhanceObj.GetComponent<MC_AvatarList>().Init();
        }

        this.cFooter.onEndTap = this.OnEndTap;
    }

    // 戻るボタン
    public void OnBackButtonClick()
    {
        // Only the first click acts, which stops repeated taps while the popup is closing. Setting
        // the flag before SetEnd makes SetEnd clear the option button's text.
        if (this.isBackButton == false)
        {
            this.isBackButton = true;

            this.SetEnd(false);
            this.avatarEnhanceObj.SetActive(true);

            this.avatarEnhanceObj.transform.localPosition = new Vector3(0, 0, 0);
            if (this.avatarEnhanceObj.GetComponent<MC_AvatarList>() != null)
            {
                // Restores the list's footer handling, which Init had taken over, and fetches the
                // list again so it reflects any rank-ups.
                this.avatarEnhanceObj.GetComponent<MC_AvatarList>().SetEndTap();
                // リスト再取得
                this.avatarEnhanceObj.GetComponent<MC_AvatarList>().setupAvatarList();
            }
        }
    }

    // 終了
    public void SetEnd(bool isReset)
    {
        // Looked up by name on every call, because the scene object named by Type may have changed
        // since Init.
        costumeScene = GameObject.Find(this.Type);

        if (costumeScene != null)
        {
            costumeScene.transform.localPosition = new Vector3(0, 0, 0);

            // Only on the back-button path is the option button's text emptied before the popup is
            // destroyed.
            if (isBackButton == true)
            {
                string optionTitle = string.Empty;

                GameObject NavigationBar = this.gameObject.transform.Find("NavigationBar").gameObject;
                GameObject OptionButton = NavigationBar.transform.Find("OptionButton").gameObject;
                OptionButton.transform.Find("Text").GetComponent<Text>().text = optionTitle;
            }
        }

        // ポップアップ消去
        Destroy(this.gameObject);
    }

    // 移動表示
    public void StartToEnhanceDetail()
    {
        // Slides the popup horizontally to x = 0 over 0.2 seconds with an ease-out curve.
        GameObject scaleTargetObj = this.gameObject;
        iTween.Init(scaleTargetObj);
        iTween.MoveTo(scaleTargetObj, iTween.Hash("x", 0f, "easeType", iTween.EaseType.easeOutExpo, "time", 0.2));
    }

    private void setLoadIngText(bool isSetting)
    {
    }

    

    // 必要素材
    private void RequireRankUpMaterialList(int uItemId, int mAvatarItemId, int rank)
    {
        // Sends the user item ID, master avatar item ID and current rank. The answer arrives in
        // _onRequireRankUpMaterialListAPI.
        RequireRankUpMaterialListAPI p_RequireRankUpMaterialList = new RequireRankUpMaterialListAPI(uItemId, mAvatarItemId, rank, this._onRequireRankUpMaterialListAPI);
        Singleton<MC_ApiMng>.getInstance.createApi("RequireRankUpMaterialListAPI", p_RequireRankUpMaterialList);
        Singleton<MC_ApiMng>.getInstance.request("RequireRankUpMaterialListAPI");

    }

    /// <summary>
    /// Fills one cloned row with its icon, name, required count and owned count. A rank badge is
    /// shown only when rank is non-zero.
    /// </summary>
    public void SetItemRecord(GameObject Obj, string ItemAssetPath, string ItemAssetName, string ItemName, int ItemCnt, int ItemNeeds, int rank)
    {
        AssetBundle ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
        Sprite sp = null;
        sp = ab.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Strengthen_Panel_Background"));
        Obj.GetComponent<Image>().sprite = sp;
        Obj.GetComponent<Image>().color = new Color(255, 255, 255, 255);

        // When the item's own bundle is not loaded, the icon is handed to MC_AvatarIcon with the
        // path and name. Otherwise the sprite is loaded from the bundle directly.
        ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle(ItemAssetPath);
        if (ab == null)
        {
            Obj.transform.Find("MaterialImage").GetComponent<MC_AvatarIcon>().setup(ItemAssetPath.ToLower(), ItemAssetName);
        }
        else
        {
            sp = ab.LoadAsset<Sprite>(string.Format("{0}.png", ItemAssetName));
            Obj.transform.Find("MaterialImage").GetComponent<Image>().sprite = sp;
            Obj.transform.Find("MaterialImage").GetComponent<Image>().enabled = true;
        }
        
        Obj.transform.Find("MaterialImage").GetComponent<Image>().color = new Color(255, 255, 255, 255);
        Obj.transform.Find("01MaterialNameText").GetComponent<Text>().text = ItemName;
        Obj.transform.Find("02MaterialRequiredText").GetComponent<Text>().text = ItemNeeds.ToString();
        Obj.transform.Find("03MaterialYouOwnedText").GetComponent<Text>().text = ItemCnt.ToString();

        if (rank != 0)
        {
            Obj.transform.Find("MaterialRank").gameObject.SetActive(true);

            ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
            sp = ab.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Recycle_Rank"));
            Obj.transform.Find("MaterialRank").GetComponent<Image>().sprite = sp;
            Obj.transform.Find("MaterialRank").transform.Find("Text").GetComponent<Text>().text = rank.ToString();
            Obj.transform.Find("MaterialRank").GetComponent<Image>().color = new Color(255, 255, 255, 255);
        }
        else
        {
            Obj.transform.Find("MaterialRank").gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Fills the header labels. The rank-up button is interactable only when InitLoad found no
    /// short row.
    /// </summary>
    public void SetRankUpItemData(string ItemName, int BefRank, int AftRank, int GP, bool isRankUp)
    {
        GameObject.Find("RequiredGPText").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Needs") +  Singleton<MC_CommonText>.getInstance.Get("Gold") + " : " + GP.ToString();
        GameObject.Find("ClothesNameText").GetComponent<Text>().text = ItemName;
        GameObject.Find("02CurrentRankText").GetComponent<Text>().text = BefRank.ToString();
        GameObject.Find("03NextRankText").GetComponent<Text>().text = AftRank.ToString();

        GameObject.Find("ButtonExecRankUp").GetComponent<Button>().interactable = isRankUp;

    }

    /// <summary>
    /// Used when the material list comes back empty, so no rank-up can be attempted.
    /// </summary>
    public void SetExecButton(bool isView)
    {
        GameObject.Find("ButtonExecRankUp").GetComponent<Button>().interactable = isView;
    }

    /// <summary>
    /// The status argument is not checked. The rows are read from local data with no filter, so
    /// they cover whatever the request stored.
    /// </summary>
    private void _onRequireRankUpMaterialListAPI(bool bStatus)
    {
        rankUpDatas = Singleton<MC_LocalData>.getInstance.loadData<M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM>(null, MC_LocalData.E_CONDITION.AND);

        List<int> ids = new List<int>();
        List<int> getid = new List<int>();

        // With no rows, only the button is disabled. isListLoaded stays false, so InitLoad never
        // runs for this load.
        if (rankUpDatas != null && rankUpDatas.Count > 0)
        {
            foreach (M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM item in rankUpDatas)
            {
                if (item.RANK_UP_TYPE == rankUpType.GOLD)
                {
                    // Gold rows are summed. For example, rows of 500 and 300 give a required gold
                    // of 800.
                    rankUpGolds = rankUpGolds + item.MATERIAL_NUM;
                }
                else if (item.RANK_UP_TYPE == rankUpType.COST)
                {
                    rankUpCosts = rankUpCosts + item.MATERIAL_NUM;

                    // The cost check runs only for an item in status 2, the status that also sets
                    // isWear below. The new cost is each avatar's total with this item's cost
                    // swapped for the row's amount.
                    if (vAvatarItem.STATUS == 2)
                    {
                        List<L_USER_AVATAR> avatars = this.GetComponent<MC_AvatarItem>().GetUserAvatars(userId, ItemId, vAvatarItem.AVATAR_ITEM_TYPE);

                        foreach (L_USER_AVATAR avatar in avatars)
                        {
                            // For example, an avatar total of 90, an item cost of 10 and a row of
                            // 25 give 105. Against a ceiling of 100 this sets isCostOver; a row of
                            // 15 gives 95 and passes.
                            int calcCost = avatar.AVATAR_COSTS - vAvatarItem.ITEM_COST + item.MATERIAL_NUM;
                            if (avatarCost < calcCost)
                            {
                                isCostOver = true;
                            }
                        }
                    }
                }
                else if (item.RANK_UP_TYPE == rankUpType.AVATAR_ITEM)
                {
                    if (item.MATERIAL_NUM > 0)
                    {
                        if (!getid.Contains(item.MATERIAL_ID))
                        {
                            getid.Add(item.MATERIAL_ID);
                        }

                        int cnt = 0;
                        // Looks up the owned copies of the required item at the required rank.
                        List<L_USER_AVATAR_ITEM> avatarItem = this.GetComponent<MC_AvatarItem>().GetAvatarItemByAvatarItemIdRank(item.MATERIAL_ID, item.MATERIAL_RANK,false);
                        if (avatarItem != null && avatarItem.Count > 0)
                        {
                            foreach (L_USER_AVATAR_ITEM ownedCopy in avatarItem)
                            {
                                // The copy being ranked up never counts, nor do favorite copies or
                                // copies in status 2. Those excluded copies only raise isFavorite
                                // or isWear.
                                if (ownedCopy.ID != ItemId)
                                {
                                    if (ownedCopy.FAVORITE != 1 && ownedCopy.STATUS != 2)
                                    {
                                        cnt++;

                                        L_USER_AVATAR_ITEM storedItem = null;
                                        userItems.TryGetValue(item.MATERIAL_ID, out storedItem);

                                        if (storedItem != null)
                                        {
                                            userItems.Add(item.MATERIAL_ID, ownedCopy);
                                        }
                                    }
                                    if (ownedCopy.FAVORITE == 1)
                                    {
                                        isFavorite = true;
                                    }
                                    if (ownedCopy.STATUS == 2)
                                    {
                                        isWear = true;
                                    }
                                }
                            }

                            // With more usable copies than needed, the favorite and wear flags are
                            // cleared. The flags are shared across rows, so this also clears flags
                            // set by earlier rows.
                            if( cnt > item.MATERIAL_NUM)
                            {
                                isFavorite = false;
                                isWear = false;
                            }

                            // Remove-then-add overwrites the count, so if two rows name the same
                            // material, the last row's count is kept.
                            if (userItemCnt.ContainsKey(item.MATERIAL_ID))
                            {
                                userItemCnt.Remove(item.MATERIAL_ID);
                            }
                            userItemCnt.Add(item.MATERIAL_ID, cnt);
                        }
                        else
                        {
                            if (userItemCnt.ContainsKey(item.MATERIAL_ID))
                            {
                                userItemCnt.Remove(item.MATERIAL_ID);
                            }
                            userItemCnt.Add(item.MATERIAL_ID, 0);
                        }
                        
                    }
                }
                else if (item.RANK_UP_TYPE == rankUpType.MATERIAL)
                {
                    // Plain materials are only collected as distinct IDs here, then fetched
                    // together below.
                    if (item.MATERIAL_NUM > 0)
                    {
                        if (!ids.Contains(item.MATERIAL_ID))
                        {
                            ids.Add(item.MATERIAL_ID);
                        }
                    }
                }
            }
            
            if(ids.Count > 0)
            {
                List<L_USER_AVATAR_MATERIAL> avatarMaterials = this.GetComponent<MC_AvatarItem>().GetUserAvatarMaterials(ids.ToArray());

                if (avatarMaterials != null && avatarMaterials.Count > 0)
                {
                    foreach (L_USER_AVATAR_MATERIAL item in avatarMaterials)
                    {
                        // The first entry per material ID is kept and later duplicates are
                        // ignored.
                        if (!userMaterials.ContainsKey(item.MATERIAL_ID))
                        {
                            userMaterials.Add(item.MATERIAL_ID, item);
                        }
                    }
                }
            }

            

            // Marks the list half of the join as done. InitLoad runs now only if the icon bundle
            // is already ready.
            isListLoaded = true;
            if (isMaterialLoaded)
            {
                InitLoad();
            }

        }
        else
        {
            SetExecButton(false);
        }
    }

    /// <summary>
    /// Shared click handler for the popup's windows, chosen by window name.
    /// </summary>
    public void onWindowClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType)
    {
        switch (go.name)
        {

            case "Message_NoSelectCard":
                Singleton<MC_WindowMng>.getInstance.closeWindow();
                break;
            // After a result, user status is refreshed and the popup reloads for the item's new
            // rank.
            case "RankUpResult":
                Singleton<MC_WindowMng>.getInstance.closeWindow();
                cHome.UpdateUserStatus();
                Reload();
                break;
            // After an error, the list screen is moved back into view and given back its footer
            // handling.
            case "RankUpError":
                Singleton<MC_WindowMng>.getInstance.closeWindow();
                if (avatarEnhanceObj != null)
                {
                    // ポップアップ再表示
                    avatarEnhanceObj.transform.localPosition = new Vector3(0, 0, 0);
                    if (avatarEnhanceObj.GetComponent<MC_AvatarList>() != null)
                    {
                        avatarEnhanceObj.GetComponent<MC_AvatarList>().SetEndTap();
                    }
                }
                break;

        }
    }

    /// <summary>
    /// Fetches the "material" bundle listed in the game data. The bundle argument is not used by
    /// the callback, only the fact that the request finished.
    /// </summary>
    public void GetAssetBundleMaterial()
    {
        M_ASSET_BUNDLE_LIST_2 p_asset = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2["material"];
        GetAssetBundleAPI p_getAsset = new GetAssetBundleAPI(p_asset, this._onGetAssetBundleMaterial);
        Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_Material", p_getAsset);
        Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_Material");
    }


    // マテリアルのアイコン取得
    private void _onGetAssetBundleMaterial(string sKey, AssetBundle assetBundle)
    {

        // Marks the icon half of the join as done. InitLoad runs now only if the material list has
        // already arrived.
        isMaterialLoaded = true;
        if (isListLoaded)
        {
            InitLoad();
        }
    }

    
    //ランクアップAPI
    private void _onRankUpAvatarItemAPI(bool bConnect)
    {
        // A failed connection ends here silently, with no result window.
        if (bConnect == false)
        {
            return;
        }

        OnResult();
    }

    /// <summary>
    /// Chains a user-material request after a user-item request. Each stage stops silently on a
    /// failed connection, and the last one ends in OnResult.
    /// </summary>
    private void _onGetUserAvatarItemAPI(bool bConnect)
    {
        if (bConnect == false)
        {
            return;
        }

        GetUserAvatarMaterialAPI p_GetUserAvatarMaterial = new GetUserAvatarMaterialAPI(this._onGetUserAvatarMaterialAPI);
        Singleton<MC_ApiMng>.getInstance.createApi("GetUserAvatarMaterialAPI", p_GetUserAvatarMaterial);
        Singleton<MC_ApiMng>.getInstance.request("GetUserAvatarMaterialAPI");

    }

    /// <summary>
    /// Ends the chain the same way the rank-up callback does, by showing the result window.
    /// </summary>
    private void _onGetUserAvatarMaterialAPI(bool bConnect)
    {
        if (bConnect == false)
        {
            return;
        }

        OnResult();
    }

}
