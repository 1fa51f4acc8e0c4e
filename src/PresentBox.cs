/*
 * Drives the present box page: a per-frame phase machine in Update downloads two asset bundles,
 * reveals the page, then builds the present list in coroutines. InitializeScene starts
 * ListInitialize, which chains InitObject, InitView, GetPresentListAPI, _onGetPresentListAPI,
 * GetUserInfoAPI, _onGetUserInfoAPI and finally createPresentObjectList. Receiving a present goes
 * through ReceivePresentAPI, _onReceivePresentAPI and afterReceived, which waits for the dialog's
 * OK in onWindowClick and then rebuilds the list. Flags such as isCompletedShowAll, isDialogClose,
 * isBackButton and isPageChange are shared between these coroutines and callbacks. The current
 * page is kept in MC_GameMaster.nPresentListPageNum, so a page change reloads this page and reads
 * it back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PresentBox : PageBase
{
    /// <summary>
    /// Sub-state of the CONNECTING phase; the asset bundle callbacks move it forward, and WAIT
    /// means a request is in flight.
    /// </summary>
    private E_SUB_PHASE_DATADL eSubPhaseDataDL;

    /// <summary>
    /// Page number sent to GetPresentListAPI and ReceivePresentAPI; it starts from the value stored
    /// in MC_GameMaster.
    /// </summary>
    int nowPage = 1;
    /// <summary>
    /// Size of the batches in which createPresentObjectList activates list rows, not the number of
    /// rows per page.
    /// </summary>
    int Const_DisplayCountPerPage = 10;
    private int presentId;
    private List<L_PRESENT> presentList;

    /// <summary>
    /// Upper bound on rows to build, taken from U_STATUS.PRESENT_COUNT in _onGetUserInfoAPI.
    /// </summary>
    private int presentMaxCnt;

    /// <summary>
    /// Enabled presents loaded from local data in _onGetPresentListAPI and read by
    /// _onGetUserInfoAPI.
    /// </summary>
    private List<L_PRESENT> lPresentList;

    private GameObject presentListScrollViewObj = null;
    private GameObject presentListTableObj = null;
    private GameObject receiveItemBaseObj = null;
    private GameObject receivedItemObj = null;
    /// <summary>
    /// Set only once every row (or the empty-list message) exists; ListReload, afterReceived and
    /// the page buttons wait on it.
    /// </summary>
    private bool isCompletedShowAll = false;

    /// <summary>
    /// isBackButton and isPageChange choose the page that the HIDE phase opens, and isDialogClose
    /// releases afterReceived once the result dialog is closed.
    /// </summary>
    private bool isBackButton = false;
    private bool isDialogClose = false;
    private bool isPageChange = false;

    private GameObject pageInfoObj = null;
    private GameObject pageInfoPrevButtonObj = null;
    private GameObject pageInfoNextButtonObj = null;

    private GameObject presentButtonObj = null;

    private Text presentNumLabel = null;
    private Text pageInfoLabel = null;
    // プレゼント履歴のラベル
    private Text presentHistoryLabel = null;

    /// <summary>
    /// Total present count and current page used for the count label and the page label, set by
    /// SetPresentInfo.
    /// </summary>
    private int PresentListNowCount = 0;
    private int PresentListNowPage = 1;
    // 1ページ当たりのプレゼント最大表示個数
    private int PresentListMaxCountPerPage = 50;

    /// <summary>
    /// Page number recorded when a list request is sent.
    /// </summary>
    public int showPageNum = 1;

    /// <summary>
    /// Computed arrow visibility, applied only when ChangeStatusPagebutton is called with true.
    /// </summary>
    private bool NextPagebuttonStatus;
    private bool PrevPagebuttonStatus;

    /// <summary>
    /// Names of the asset bundles loaded here, "material" for the download step and "uiparts" for
    /// every sprite lookup.
    /// </summary>
    private const string MaterialAssetPath = "material";
    private const string UIAssetPath = "uiparts";

    public enum PresentState
    {
        Received = 0,
        NotReceived = 1,
        SystemStash = 2,
    }

    //=============================================
    /**
	* Initialize
	*/
    private void Awake()
    {
    }

    /// <summary>
    /// Hides every child that carries MC_DrawStyle and registers it as a UI part, restores the
    /// saved page and starts the connecting phase.
    /// </summary>
    private void Start()
    {
        if (listUiParts == null)
        {
            listUiParts = new List<GameObject>();
        }
        // The delegate runs for each descendant, and only objects with MC_DrawStyle are added and
        // deactivated.
        MC_Master.actAllGameObject(gameObject, delegate (GameObject go)
        {
            if (!go.GetComponent<MC_DrawStyle>())
            {
                return;
            }
            addParts(go);
            go.SetActive(false);
            return;
        }
        , true);

        // Reading the stored page here is what lets a Previous or Next click, which reloads this
        // page, come back on the new page.
        nowPage = Singleton<MC_GameMaster>.getInstance.nPresentListPageNum;
        ePhase = E_PHASE.CONNECTING;

        eSubPhaseDataDL = E_SUB_PHASE_DATADL.SETUP;
    }



    /// <summary>
    /// Used as the platform segment of bundle paths, as in "renewal/Android/material".
    /// </summary>
    private string sPlatform = "Android";

    /// <summary>
    /// Runs in the order SETUP, API_GET_ASSET_BUNDLE_EVENTPOINT, END. A step that needs a download
    /// parks in WAIT until its callback sets the next step.
    /// </summary>
    enum E_SUB_PHASE_DATADL
    {
        WAIT,
        SETUP,
        API_GET_ASSET_BUNDLE_EVENTPOINT,
        API_GET_ASSET_BUNDLE_MATERIAL,
        END,
    }

    /// <summary>
    /// Destroying
    /// </summary>
    void OnDestroy()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Phase order: CONNECTING, then ACT_IN, WAIT, DRAW; leaving goes through ACT_OUT and HIDE.
        // DRAW does nothing per frame because user input and coroutines drive the page from there
        // on.
        switch (ePhase)
        {
            case E_PHASE.CONNECTING:
                _updateConnecting();
                break;

            // ACT_IN runs for exactly one frame, and WAIT then holds the page until both bundles
            // are ready.
            case E_PHASE.ACT_IN:
                updateActIn();
                ePhase = E_PHASE.WAIT;
                break;

            // The sub-phase may not have reached END yet, so the page stays hidden until it does.
            case E_PHASE.WAIT:
                if (eSubPhaseDataDL != E_SUB_PHASE_DATADL.END)
                {
                    return;
                }

                // Hides the connecting icon, builds the scene and makes the page visible by
                // setting the CanvasGroup alpha to 1; a CanvasGroup must be on this object.
                Singleton<MC_IconConnect>.getInstance.hide(false);

                ePhase = E_PHASE.DRAW;
                InitializeScene();
                this.gameObject.GetComponent<CanvasGroup>().alpha = 1f;
                break;

            case E_PHASE.DRAW:
                break;

            case E_PHASE.ACT_OUT:
                updateActOut();
                break;

            // Waits until every part animation has finished before switching pages, and sets NONE
            // so the switch happens only once.
            case E_PHASE.HIDE:
                if (isPartsAnimComplete())
                {
                    ePhase = E_PHASE.NONE;
                    // The back flag wins over the page-change flag. Reopening PRESENT_BOX reloads
                    // this page, which reads the page number stored by the arrow handlers.
                    if (isBackButton == true)
                    {
                        Home page = GetComponentInParent<Home>();
                        page.changePage(Home.E_PAGE.MY_PAGE, null);
                    }
                    else if (isPageChange == true)
                    {
                        Home page = GetComponentInParent<Home>();
                        page.changePage(Home.E_PAGE.PRESENT_BOX, null);
                    }
                }
                break;

            default:
                break;
        }
    }
    /// <summary>
    /// コネクティング更新
    /// </summary>
    private void _updateConnecting()
    {
        // Each call advances the download sequence by at most one step, so the work is spread over
        // several frames.
        switch (eSubPhaseDataDL)
        {
            // The step is set to WAIT before the request so that later frames don't send a second
            // request while it is pending.
            case E_SUB_PHASE_DATADL.SETUP:
                eSubPhaseDataDL = E_SUB_PHASE_DATADL.WAIT;

                Singleton<MC_IconConnect>.getInstance.draw();

                // アセットバンドル取得
                if (!Singleton<AssetBundleMng>.getInstance.isAssetBundle(MaterialAssetPath))
                {
                    // Looks up the bundle's HASH, CRC and VERSION in the local
                    // M_ASSET_BUNDLE_LIST_2 table by name; reading lPresent[0] needs at least one
                    // matching row.
                    Dictionary<string, object> dicWhere = new Dictionary<string, object>();
                    dicWhere.Add("ASSET_BUNDLE_NAME", MaterialAssetPath);
                    List<M_ASSET_BUNDLE_LIST_2> lAssetBundleList = Singleton<MC_LocalData>.getInstance.loadData<M_ASSET_BUNDLE_LIST_2>(dicWhere, MC_LocalData.E_CONDITION.AND);
                    M_ASSET_BUNDLE_LIST_2 mAssetBundleList = lAssetBundleList[0];
                    // _onGetAssetBundleMaterial is the callback that moves the sequence to the
                    // eventpoint step.
                    GetAssetBundleAPI data = new GetAssetBundleAPI("renewal/" + sPlatform + "/" + MaterialAssetPath, MaterialAssetPath, mAssetBundleList.HASH, mAssetBundleList.CRC, mAssetBundleList.VERSION, _onGetAssetBundleMaterial);
                    Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_" + MaterialAssetPath, data);
                    Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_" + MaterialAssetPath);
                }
                else
                {
                    // The bundle is already loaded, so the sequence skips to the next step on a
                    // later frame.
                    eSubPhaseDataDL = E_SUB_PHASE_DATADL.API_GET_ASSET_BUNDLE_EVENTPOINT;
                }
                break;
            case E_SUB_PHASE_DATADL.API_GET_ASSET_BUNDLE_EVENTPOINT:
                eSubPhaseDataDL = E_SUB_PHASE_DATADL.WAIT;
                // Same pattern as the material step, using the "eventpoint" bundle, with its
                // callback setting END.
                if (!Singleton<AssetBundleMng>.getInstance.isAssetBundle("eventpoint"))
                {
                    Dictionary<string, object> dicWhere = new Dictionary<string, object>();
                    dicWhere.Add("ASSET_BUNDLE_NAME", "eventpoint");
                    List<M_ASSET_BUNDLE_LIST_2> lAssetBundleList = Singleton<MC_LocalData>.getInstance.loadData<M_ASSET_BUNDLE_LIST_2>(dicWhere, MC_LocalData.E_CONDITION.AND);
                    M_ASSET_BUNDLE_LIST_2 mAssetBundleList = lAssetBundleList[0];
                    GetAssetBundleAPI data = new GetAssetBundleAPI("renewal/" + sPlatform + "/eventpoint", "eventpoint", mAssetBundleList.HASH, mAssetBundleList.CRC, mAssetBundleList.VERSION, _onGetAssetBundleEventpoint);
                    Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_eventpoint", data);
                    Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_eventpoint");
                }
                else
                {
                    eSubPhaseDataDL = E_SUB_PHASE_DATADL.END;
                }
                break;
            // END hands off to ACT_IN; WAIT in Update then sees END and draws the scene.
            case E_SUB_PHASE_DATADL.END:
                Singleton<MC_IconConnect>.getInstance.hide(false);
                ePhase = E_PHASE.ACT_IN;
                break;
        }
    }
    //=============================================
    /**
	* プレゼントを表示します。
	*/
    void ListInitialize()
    {
        // Cleared before the rebuild starts so that anything waiting on it waits for the new list.
        isCompletedShowAll = false;
        StartCoroutine(showPresentListScene());
    }

    /// <summary>
    /// Waits until the current build finishes, then starts a new one, so two builds never fill the
    /// table at once.
    /// </summary>
    IEnumerator ListReload()
    {
        while (!isCompletedShowAll)
        {
            yield return null;
        }
        // If the flag is already true, this runs before the first yield, so a caller that then
        // waits on isCompletedShowAll is waiting for the new build.
        ListInitialize();
    }

    //=============================================
    /**
	* プレゼント表示
	*/
    IEnumerator showPresentListScene()
    {
        // InitObject must come first because InitView and InitloadSprite use the template row it
        // creates.
        InitObject();
        // Arrows stay hidden until createPresentObjectList has finished.
        yield return StartCoroutine(InitView());
        ChangeStatusPagebutton(false);
        showPageNum = nowPage;

        // The rest of the build continues in _onGetPresentListAPI once this request completes.
        GetPresentListAPI _api = new GetPresentListAPI(nowPage, _onGetPresentListAPI);
        Singleton<MC_ApiMng>.getInstance.createApi("GetPresentListAPI", _api);
        Singleton<MC_ApiMng>.getInstance.request("GetPresentListAPI");
    }

    /// <summary>
    /// Creates the hidden template row under ScrollContent and hides the scroll view until rows are
    /// ready.
    /// </summary>
    void InitObject()
    {
        presentListScrollViewObj = gameObject.transform.Find("ScrollView").gameObject;
        presentListTableObj = presentListScrollViewObj.transform.Find("ScrollContent").gameObject;
        // The template stays inactive, so every clone made from it also starts inactive.
        GameObject receiveItemBasePrefab = (GameObject)Resources.Load("Graphics/Home/Prefab/PresentNode");
        receiveItemBaseObj = Instantiate(receiveItemBasePrefab);
        receiveItemBaseObj.transform.SetParent(presentListTableObj.transform);
        receiveItemBaseObj.transform.localScale = new Vector3(1f, 1f, 1f);
        receiveItemBaseObj.SetActive(false);
        presentListScrollViewObj.SetActive(false);
    }

    //=============================================
    /**
	* プレゼント生成
	*/
    IEnumerator createPresentObjectList(List<L_PRESENT> lPresentList, int presentMaxCnt)
    {
        // An empty or null list takes the else branch, which shows a single "nothing" message
        // instead of rows.
        if (lPresentList != null && lPresentList.Count > 0)
        {
            // Shows the total count and page label while keeping the arrows hidden during the
            // build.
            SetPresentInfo(presentMaxCnt, nowPage, false);
            bool isFirstShow = true;
            int addCnt = 0;
            GameObject[] addObjList = new GameObject[Const_DisplayCountPerPage];
            int _nPresentListCntMax = lPresentList.Count;
            // Builds no more rows than presentMaxCnt. For example, 30 local presents with
            // PRESENT_COUNT 23 gives 23 rows.
            if (_nPresentListCntMax > presentMaxCnt)
            {
                _nPresentListCntMax = presentMaxCnt;
            }
            // The index is 1-based so that it matches addCnt counting and the D4 name prefix.
            for (int i = 1; i <= _nPresentListCntMax; i++)
            {
                addCnt += 1;

                L_PRESENT lPresent = lPresentList[i - 1];

                // Clones start inactive because the template is inactive, and they are shown only
                // when their batch is complete.
                addObjList[addCnt - 1] = (GameObject)Instantiate(receiveItemBaseObj);
                // The name is the zero-padded index, the present ID and a fixed suffix, for
                // example "0007_123_receiveItemObj". afterReceived finds rows by this suffix.
                addObjList[addCnt - 1].name = i.ToString("D4") + "_" + lPresent.ID.ToString() + "_receiveItemObj";
                addObjList[addCnt - 1].transform.SetParent(presentListTableObj.transform);
                addObjList[addCnt - 1].transform.localScale = new Vector3(1f, 1f, 1f);
                yield return StartCoroutine(InitReceiveItemObject(addObjList[addCnt - 1], lPresent));

                // A batch is shown when it reaches Const_DisplayCountPerPage rows or at the last
                // row. With 23 rows and a batch size of 10, batches appear after rows 10, 20 and
                // 23.
                if (addCnt >= Const_DisplayCountPerPage || i == _nPresentListCntMax)
                {
                    if (isFirstShow)
                    {
                        StartCoroutine(WaitResetPosition(true));
                        isFirstShow = false;
                    }
                    else
                    {
                        StartCoroutine(WaitResetPosition(false));
                    }
                    presentListScrollViewObj.SetActive(true);
                    // Unused slots in a partial batch are null and are skipped.
                    for (var item = 0; item < addObjList.Length; item++)
                    {
                        if (addObjList[item] != null)
                        {
                            addObjList[item].SetActive(true);
                        }
                    }

                    // A fresh array is used for each batch so that rows already shown are not
                    // touched again.
                    addCnt = 0;
                    addObjList = new GameObject[Const_DisplayCountPerPage];
                }
            }

            // The template is no longer needed once every clone exists.
            Destroy(receiveItemBaseObj);
            StartCoroutine(WaitResetPosition(false));
            // Signals ListReload and afterReceived that the build has finished.
            isCompletedShowAll = true;
        }
        else
        {
            // Sets the count to zero; with a count of zero, calcMaxPage returns the current page,
            // so no Next arrow can be enabled.
            SetPresentInfo(0, nowPage, false);
            GameObject nothingPrefab = (GameObject)Resources.Load("Graphics/Home/Prefab/PresentNothingNode");
            GameObject nothingMessageObj = Instantiate(nothingPrefab);
            nothingMessageObj.transform.SetParent(presentListTableObj.transform);
            nothingMessageObj.transform.localScale = new Vector3(1f, 1f, 1f);
            nothingMessageObj.SetActive(true);
            yield return StartCoroutine(InitNothingMessageObj(nothingMessageObj));
            Destroy(receiveItemBaseObj);
            StartCoroutine(WaitResetPosition(true));
            isCompletedShowAll = true;
            presentListScrollViewObj.SetActive(true);
        }
        // Applies the arrow visibility computed by SetPresentInfo, which both branches call
        // earlier.
        ChangeStatusPagebutton(true);
    }

    IEnumerator WaitResetPosition(bool isReset)
    {
        yield return new WaitForEndOfFrame();
    }

    //=============================================
    /**
	* プレゼント受け取りのボタン
	*/
    void OnClickReceiveButton(int presentId)
    {
        // Sends a receive request for one present ID; the result comes back in
        // _onReceivePresentAPI.
        Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
        List<int> presentIdList = new List<int>();
        presentIdList.Add(presentId);
        ChangeStatusPagebutton(true);
        // The request is registered under a fixed key and then sent by the same key.
        ReceivePresentAPI _api = new ReceivePresentAPI(presentIdList, nowPage, _onReceivePresentAPI);
        Singleton<MC_ApiMng>.getInstance.createApi("ReceivePresentAPI", _api);
        Singleton<MC_ApiMng>.getInstance.request("ReceivePresentAPI");
    }

    //=============================================
    /**
	* プレゼント一括受け取り
	*/
    void AllReceiveAction()
    {
        Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
        List<int> presentIdList = new List<int>();
        // Sends the request with an empty ID list as the bulk receive, and the result is handled
        // by the same callback as a single receive.
        ReceivePresentAPI _api = new ReceivePresentAPI(presentIdList, nowPage, _onReceivePresentAPI);
        Singleton<MC_ApiMng>.getInstance.createApi("ReceivePresentAPI", _api);
        Singleton<MC_ApiMng>.getInstance.request("ReceivePresentAPI");
    }

    /// <summary>
    /// ウインドウの『受け取りました』表示
    /// </summary>
    void showCompleteReceiveDialogAction()
    {
        // The OK button routes to onWindowClick, where the window name "Win_Receive" sets
        // isDialogClose.
        Dictionary<string, string> dicText = new Dictionary<string, string>();
        dicText.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get(string.Empty));
        dicText.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("Present_Receive_Complete"));
        dicText.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("OK"));

        // Both result dialogs use the same window name, so both close through the same
        // onWindowClick case.
        Singleton<MC_WindowMng>.getInstance.addCommonPrefab(
            MC_WindowMng.E_ADD_MODE.CHANGE, "Win_Receive", dicText, MC_WindowMng.E_BTN_TYPE.ONE, 0f, null, null, onWindowClick, null);
    }

    /// <summary>
    /// ウインドウの『受け取られませんでした』表示
    /// </summary>
    void showNotReceiveDialogAction()
    {
        Dictionary<string, string> dicText = new Dictionary<string, string>();
        dicText.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get(string.Empty));
        dicText.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("Present_Receive_Limit_Fail"));
        dicText.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("OK"));

        Singleton<MC_WindowMng>.getInstance.addCommonPrefab(
            MC_WindowMng.E_ADD_MODE.CHANGE, "Win_Receive", dicText, MC_WindowMng.E_BTN_TYPE.ONE, 0f, null, null, onWindowClick, null);
    }

    /// <summary>
    /// 受け取り後の処理
    /// </summary>
    IEnumerator afterReceived(bool isSuccess)
    {
        // Cleared first so the wait below blocks until this dialog is closed, not an earlier one.
        isDialogClose = false;
        if (isSuccess == true)
        {
            showCompleteReceiveDialogAction();
        }
        else
        {
            showNotReceiveDialogAction();
        }

        // Holds until onWindowClick handles the "Win_Receive" OK button.
        while (!isDialogClose)
        {
            yield return null;
        }
        // Rebuilds the list from the server after the rows were destroyed in _onReceivePresentAPI.
        StartCoroutine(ListReload());

        // ListReload has already cleared the flag when it starts a rebuild, so this waits for the
        // new rows.
        while (!isCompletedShowAll)
        {
            yield return null;
        }

        // GetComponentsInChildren also returns the table's own Transform, so the search below
        // relies on the row-name suffix, not on the count.
        Transform[] itemObjList = presentListTableObj.GetComponentsInChildren<Transform>();

        if (itemObjList != null)
        {
            // If no present row is left after the rebuild, the page leaves for MY_PAGE through
            // ACT_OUT.
            Transform resultFind = System.Array.Find(itemObjList, obj => obj.name.EndsWith("_receiveItemObj"));
            if (resultFind == null)
            {
                isBackButton = true;
                ePhase = E_PHASE.ACT_OUT;
            }
        }
        else
        {
            isBackButton = true;
            ePhase = E_PHASE.ACT_OUT;
        }
    }

    /// <summary>
    /// Sets sprites from the "uiparts" bundle on the template row, count panel, page label and
    /// arrows. Each sprite is kept only if found, so missing assets leave the prefab's image. It
    /// needs InitView to have set pageInfoObj and the arrow fields.
    /// </summary>
    IEnumerator InitloadSprite()
    {
        AssetBundle _assetBundle = null;
        Sprite _sprite = null;

        _assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
        _sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Number_Background"));
        if (_sprite != null)
        {
            receiveItemBaseObj.gameObject.GetComponent<Image>().sprite = _sprite;
        }
        _assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
        _sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_WhitePanel_Short"));
        if (_sprite != null)
        {
            receiveItemBaseObj.gameObject.GetComponent<Image>().sprite = _sprite;
        }

        _assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
        _sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button"));
        if (_sprite != null)
        {
            receiveItemBaseObj.gameObject.transform.Find("ReceiveBtn").gameObject.GetComponent<Image>().sprite = _sprite;
        }


        _assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
        _sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Number_Background"));
        if (_sprite != null)
        {
            gameObject.transform.Find("PresentCountPanel").gameObject.transform.Find("PresentCount").gameObject.GetComponent<Image>().sprite = _sprite;
            pageInfoObj.GetComponent<Image>().sprite = _sprite;
        }



        _assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
        _sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Arrow"));
        if (_sprite != null)
        {
            pageInfoPrevButtonObj.GetComponent<Image>().sprite = _sprite;
            pageInfoNextButtonObj.GetComponent<Image>().sprite = _sprite;
        }
        // Arrows stay hidden until UpdatePageInfoLabel and ChangeStatusPagebutton(true) choose
        // their visibility.
        pageInfoPrevButtonObj.SetActive(false);
        pageInfoNextButtonObj.SetActive(false);
        yield return null;
    }

    void UpdatePresentNumLabel()
    {
        // Formats the count text with PresentListNowCount as its single argument.
        presentNumLabel.text = Singleton<MC_CommonText>.getInstance.Get("PresentNowNumText", new string[]
        {
                PresentListNowCount.ToString()
        });
    }

    // 表示する最大ページ数を計算
    int calcMaxPage()
    {
        // 表示ページが1ページ以上あるかの初期値
        int maxPage = PresentListNowPage;


        // Pages are computed only when the count exceeds one page. For example, 120 presents at 50
        // per page gives 2.4, which rounds up to 3. With 50 or fewer, the result is the current
        // page.
        if (PresentListNowCount > PresentListMaxCountPerPage)
        {
            double quotient = (double)PresentListNowCount / (double)PresentListMaxCountPerPage;
            maxPage = (int)System.Math.Ceiling(quotient);
        }
        return maxPage;
    }

    /// <summary>
    /// シーンの初期状態を作成
    /// </summary>
    public void InitializeScene()
    {
        // ナビゲーションバーを変更
        AssetBundle _assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
        // Sets the navigation bar and button sprites and wires the back and receive-all buttons
        // before starting the list build.
        GameObject navigationBarObj = gameObject.transform.Find("NavigationBar").gameObject;
        Sprite _sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Background"));
        if (_sprite != null)
        {
            navigationBarObj.GetComponent<Image>().sprite = _sprite;
        }
        GameObject backButtonObj = navigationBarObj.transform.Find("BackButton").gameObject;
        _sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_Back"));
        if (_sprite != null)
        {
            backButtonObj.GetComponent<Image>().sprite = _sprite;
        }
        // Registers a listener on each call; this method runs once, from the WAIT phase.
        UnityEngine.Events.UnityAction tmpdelegateObj = delegate () { OnBackButtonClick(); };
        backButtonObj.GetComponent<Button>().onClick.AddListener(tmpdelegateObj);

        GameObject optionButtonObj = navigationBarObj.transform.Find("OptionButton").gameObject;
        _sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button"));
        if (_sprite != null)
        {
            optionButtonObj.GetComponent<Image>().sprite = _sprite;
        }
        // The option button triggers the bulk receive and stays hidden until _onGetUserInfoAPI
        // finds at least one present.
        tmpdelegateObj = delegate () { AllReceiveAction(); };
        optionButtonObj.GetComponent<Button>().onClick.AddListener(tmpdelegateObj);
        optionButtonObj.SetActive(false);

        GameObject presentButtonObj = gameObject.transform.Find("PresentCountPanel").gameObject.transform.Find("PresentHistoryButton").gameObject;
        _sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button"));
        if (_sprite != null)
        {
            presentButtonObj.GetComponent<Image>().sprite = _sprite;
        }

        // Starts the build, which runs on after this method returns.
        ListInitialize();
    }

    /// <summary>
    /// Onオプションボタンが押された時に呼ばれます
    /// </summary>
    public void OnOptionButtonClick()
    {
        Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
        AllReceiveAction();
    }

    /// <summary>
    /// 戻るボタンが押された時に呼ばれます
    /// </summary>
    public void OnBackButtonClick()
    {
        isBackButton = true;
        Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
        ePhase = E_PHASE.ACT_OUT;
    }

    public void OnClickPreviousPage()
    {
        // Once a change is pending, further clicks are ignored until the page reloads.
        if (isPageChange == true)
        {
            return;
        }
        Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
        if (isCompletedShowAll == true)
        {
            ChangeStatusPagebutton(false);
            // Clicks during a build are ignored. Otherwise the page number changes, is saved to
            // MC_GameMaster and the page leaves; HIDE then reopens PRESENT_BOX, and Start reads
            // the saved number.
            nowPage--;
            // Saving it here is what carries the new page across the reload.
            Singleton<MC_GameMaster>.getInstance.nPresentListPageNum = nowPage;
            isPageChange = true;
            ePhase = E_PHASE.ACT_OUT;
        }
    }

    public void OnClickNextPage()
    {
        if (isPageChange == true)
        {
            return;
        }
        Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
        if (isCompletedShowAll == true)
        {
            ChangeStatusPagebutton(false);
            // Mirrors OnClickPreviousPage in the other direction; the Next arrow is shown only
            // while the page is below calcMaxPage.
            nowPage++;
            Singleton<MC_GameMaster>.getInstance.nPresentListPageNum = nowPage;
            isPageChange = true;
            ePhase = E_PHASE.ACT_OUT;
        }
    }

    public void OnClickPresentBoxHistory()
    {
        //すでにウィンドウが表示されていたら何もしない
        if (Singleton<MC_WindowMng>.getInstance.isDrawWindow() == true)
        {
            return;
        }
        // Does nothing while a window is already shown. Otherwise it opens a web view on the
        // history URL built from settings, the web base URL and the display user ID.
        Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
        string dispUserId = string.Empty;
        // Indexing [0] needs at least one stored U_STATUS row; the null check covers only a null
        // row.
        U_STATUS lUserInfo = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>(null, MC_LocalData.E_CONDITION.AND)[0];
        if (lUserInfo != null)
        {
            dispUserId = MC_User.ConvertDispUserID(lUserInfo.USER_ID);
        }
        string url = Singleton<MC_CommonSetting>.getInstance.Get("PRESENT_BOX_HISTORY_LIST_URL");
        // The setting is a format template, given the base URL with a trailing slash as {0} and
        // the display user ID as {1}.
        url = string.Format(url, Singleton<MC_Config>.getInstance.sWebUrl + "/", dispUserId);
        Dictionary<string, string> dicText = new Dictionary<string, string>();
        dicText.Add("WebViewURL", url);
        // The URL is passed to the Win_WebView prefab under the "WebViewURL" key.
        Singleton<MC_WindowMng>.getInstance.addLoadPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_WebView", "Graphics/Common/Prefab/", dicText);
    }


    public IEnumerator deleteReceivedItemObj(bool isWaitingForAll)
    {
        // With isWaitingForAll set, the coroutine first waits until the current list build has
        // finished.
        if (isWaitingForAll == true)
        {
            while (!isCompletedShowAll)
            {
                yield return null;
            }
        }
        List<ID_LIST> idList = new List<ID_LIST>();

        if (idList != null)
        {
            Transform[] itemObjList = presentListTableObj.GetComponentsInChildren<Transform>();
            int deleteCnt = 0;
            for (int i = 0; i < idList.Count; i++)
            {
                Transform resultFind = System.Array.Find(itemObjList, (Transform obj) => obj != null && obj.name.EndsWith("_" + idList[i].ID.ToString() + "_receiveItemObj"));
                if (resultFind != null)
                {
                    Destroy(resultFind.gameObject);
                    deleteCnt += 1;
                }
            }

            UpdatePresentNumLabelText(deleteCnt, false);

            if (isWaitingForAll == true)
            {
                // Wait Reset Position when all receive (for stop action)!!
                StartCoroutine(WaitResetPosition(true));
            }
            else
            {
                StartCoroutine(WaitResetPosition(false));
            }
        }
        else
        {
            yield return null;
        }
    }

    public IEnumerator InitView()
    {
        // Looks up the page controls by fixed child names, so renaming any of them in the prefab
        // breaks these lookups.
        pageInfoObj = this.gameObject.transform.Find("PresentListPageInfo").gameObject;
        pageInfoPrevButtonObj = pageInfoObj.transform.Find("PrevButton").gameObject;
        pageInfoNextButtonObj = pageInfoObj.transform.Find("NextButton").gameObject;

        presentButtonObj = gameObject.transform.Find("PresentCountPanel").gameObject.transform.Find("PresentHistoryButton").gameObject;

        // Setting the button text on the template means every cloned row inherits it.
        GameObject receiveBaseButtonObj = receiveItemBaseObj.transform.Find("ReceiveBtn").gameObject;
        receiveBaseButtonObj.transform.Find("Text").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Receive");

        presentNumLabel = gameObject.transform.Find("PresentCountPanel").gameObject.transform.Find("PresentCount").gameObject.transform.Find("Text").gameObject.GetComponent<Text>();

        // The per-page limit can be overridden by the PRESENT_LIST_COUNT_MAX_PER_PAGE setting.
        // int.Parse throws on text that is not an integer, and the default of 50 stays when the
        // setting is null.
        if (Singleton<MC_CommonSetting>.getInstance.Get("PRESENT_LIST_COUNT_MAX_PER_PAGE") != null)
        {
            PresentListMaxCountPerPage = int.Parse(Singleton<MC_CommonSetting>.getInstance.Get("PRESENT_LIST_COUNT_MAX_PER_PAGE"));
        }

        pageInfoLabel = pageInfoObj.transform.Find("Text").gameObject.GetComponent<Text>();

        presentHistoryLabel = presentButtonObj.transform.Find("Text").gameObject.GetComponent<Text>();

        if (presentHistoryLabel != null)
        {
            presentHistoryLabel.text = Singleton<MC_CommonText>.getInstance.Get("PresentBoxHistory");
        }

        // Sprites are applied after every field that InitloadSprite uses has been assigned above.
        yield return StartCoroutine(InitloadSprite());
    }

    public IEnumerator InitNothingMessageObj(GameObject nothingMessageObj)
    {
        // Stops at once for a null object.
        if (nothingMessageObj == null)
        {
            yield break;
        }
        AssetBundle _assetBundle = null;
        Sprite _sprite = null;

        _assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
        _sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_S_Background"));
        if (_sprite != null)
        {
            nothingMessageObj.GetComponent<Image>().sprite = _sprite;
        }

        // Shows the localized empty-list text.
        nothingMessageObj.transform.Find("Text").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Message_Present_Nothing");
    }

    public IEnumerator InitReceiveItemObject(GameObject receiveItemObj, L_PRESENT lPresent)
    {
        // Fills the row from the present record and stores the ID on the button's
        // ReceiveItemInfoComponent.
        receiveItemObj.transform.Find("Title").gameObject.transform.Find("Text").gameObject.GetComponent<Text>().text = lPresent.ITEM_NAME;
        receiveItemObj.transform.Find("PostDate").gameObject.transform.Find("Text").gameObject.GetComponent<Text>().text = lPresent.POST_DATE;
        receiveItemObj.transform.Find("Message").gameObject.transform.Find("Text").gameObject.GetComponent<Text>().text = lPresent.PRESENT_MESSAGE;
        receiveItemObj.transform.Find("ReceiveBtn").gameObject.GetComponent<ReceiveItemInfoComponent>().presentId = lPresent.ID;

        GameObject receiveButton = receiveItemObj.transform.Find("ReceiveBtn").gameObject;
        // Copying the ID into a local gives the click delegate its own value for this row.
        int _presentId = lPresent.ID;

        // Each row's button sends a receive request for its own present ID.
        UnityEngine.Events.UnityAction _onClickAction = delegate () { OnClickReceiveButton(_presentId); };
        receiveButton.GetComponent<Button>().onClick.AddListener(_onClickAction);

        if (lPresent.ASSET_PATH != null && lPresent.ASSET_NAME != null)
        {
            // The image is set only when both ASSET_PATH and ASSET_NAME are present. For
            // ITEM_TYPE_ID 201, ASSET_NAME is parsed as an int and given to MC_Card.setup along
            // with an attribute icon; int.Parse throws on non-numeric names.
            if (lPresent.ITEM_TYPE_ID == 201)
            {
                receiveItemObj.transform.Find("ItemImg").gameObject.AddComponent<MC_Card>();
                receiveItemObj.transform.Find("ItemImg").gameObject.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_S, int.Parse(lPresent.ASSET_NAME));
                MC_Master.createAttributeIcon(lPresent.CARD_ATTRIBUTE_TYPE, "s", receiveItemObj.transform.Find("ItemImg").gameObject, SpriteAlignment.TopLeft, 0f, 0f, 20f);
            }
            else
            {
                receiveItemObj.transform.Find("ItemImg").gameObject.AddComponent<MC_ImageLoader>();
                // Other types load from an asset bundle, with the path lower-cased before use.
                receiveItemObj.transform.Find("ItemImg").gameObject.GetComponent<MC_ImageLoader>().setup_assetBundle(0, lPresent.ASSET_PATH.ToLower(), lPresent.ASSET_NAME);
            }
        }
        yield return null;
    }

    public void SetPresentInfo(int nowNum, int nowPage, bool isDispPageButton)
    {
        // Replaces the stored count and page, then refreshes both labels.
        PresentListNowCount = nowNum;
        PresentListNowPage = nowPage;
        UpdatePresentNumLabel();

        UpdatePageInfoLabel(isDispPageButton);
    }

    public void UpdatePresentNumLabelText(int receivedNum, bool isDispPageButton)
    {
        // Subtracts received items and clamps at zero. For example, a count of 3 minus 5 received
        // gives 0, not -2.
        PresentListNowCount = PresentListNowCount - receivedNum;
        if (PresentListNowCount < 0)
        {
            PresentListNowCount = 0;
        }
        UpdatePresentNumLabel();

        UpdatePageInfoLabel(isDispPageButton);
    }

    public void UpdatePageInfoLabel(bool isDispPageButton)
    {
        // プレゼントをもう一ページ分表示できるか
        int maxPage = calcMaxPage();

        // Formats the page label as the current page and the page total, computed by calcMaxPage.
        pageInfoLabel.text = Singleton<MC_CommonText>.getInstance.Get("PresentPageText", new string[] { PresentListNowPage.ToString(), maxPage.ToString() });

        // The Previous arrow is allowed only after page 1. For example, page 2 of 3 allows both
        // arrows, and page 3 of 3 only Previous.
        if (PresentListNowPage > 1)
        {
            PrevPagebuttonStatus = true;
        }
        else
        {
            PrevPagebuttonStatus = false;
        }

        if (PresentListNowPage < maxPage)
        {
            NextPagebuttonStatus = true;
        }
        else
        {
            NextPagebuttonStatus = false;
        }

        // The computed flags become visible only if the caller passes true; with false, both
        // arrows stay hidden.
        ChangeStatusPagebutton(isDispPageButton);
    }

    public void ChangeStatusPagebutton(bool isActive)
    {
        // With false, both arrows are hidden without changing the stored statuses, so a later call
        // with true restores them.
        if (isActive)
        {
            pageInfoNextButtonObj.SetActive(NextPagebuttonStatus);
            pageInfoPrevButtonObj.SetActive(PrevPagebuttonStatus);
        }
        else
        {
            pageInfoNextButtonObj.SetActive(false);
            pageInfoPrevButtonObj.SetActive(false);
        }
    }

    public void ReceivePresentApi(int presentId, int nowPage, System.Action completeReceiveAction, System.Action notReceiveAction)
    {
        showPageNum = nowPage;
        List<int> presentIdList = new List<int>();
        presentIdList.Add(presentId);
        ReceivePresentApi(presentIdList, nowPage, completeReceiveAction, notReceiveAction);
    }

    public void ReceivePresentApi(List<int> presentIdList, int nowPage, System.Action completeReceiveAction, System.Action notReceiveAction)
    {
        showPageNum = nowPage;
    }

    public void RefreshLocalPresent(List<L_PRESENT> presentList)
    {
        // Replaces the in-memory present list and writes it to local storage.
        Singleton<MC_GameData>.getInstance.listL_Present = presentList;
        Singleton<MC_LocalData>.getInstance.saveData<L_PRESENT>(Singleton<MC_GameData>.getInstance.listL_Present);
    }

    public List<L_PRESENT> GetLocalPresentList()
    {
        Dictionary<string, object> dicWhere = new Dictionary<string, object>();
        // Only rows with ENABLE equal to 1 are returned.
        dicWhere.Add("ENABLE", 1);
        List<L_PRESENT> lPresent = Singleton<MC_LocalData>.getInstance.loadData<L_PRESENT>(dicWhere, MC_LocalData.E_CONDITION.AND);
        return lPresent;
    }

    //=============================================
    /**
	* プレゼントデータの取得をする
	* @param bConnect APIの実行の成否
	*/
    private void _onGetPresentListAPI(bool bConnect)
    {
        // When the request fails, the build stops here, so isCompletedShowAll stays false and the
        // arrows stay hidden.
        if (bConnect == false)
        {
            return;
        }

        GetUserInfoAPI _api = new GetUserInfoAPI(_onGetUserInfoAPI);

        // A stored page greater than zero replaces nowPage.
        if (Singleton<MC_GameMaster>.getInstance.nPresentListPageNum > 0)
        {
            nowPage = Singleton<MC_GameMaster>.getInstance.nPresentListPageNum;
        }

        // Presents come from local data, which this method reads after the request has completed.
        lPresentList = GetLocalPresentList();

        // The build continues in _onGetUserInfoAPI.
        Singleton<MC_ApiMng>.getInstance.createApi("GetUserInfoAPI", _api);
        Singleton<MC_ApiMng>.getInstance.request("GetUserInfoAPI");
    }

    private void _onGetUserInfoAPI(bool bConnect)
    {
        if (bConnect == false)
        {
            return;
        }
        // PRESENT_COUNT from the first U_STATUS row becomes the cap on rows to build; the row must
        // exist.
        U_STATUS uStatus = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>(null, MC_LocalData.E_CONDITION.AND)[0];
        presentMaxCnt = uStatus.PRESENT_COUNT;

        UpdatePresentNumLabel();

        GameObject optionButtonObj = gameObject.transform.Find("NavigationBar").gameObject.transform.Find("OptionButton").gameObject;

        // The receive-all button shows only when there is at least one local present.
        if (lPresentList.Count > 0)
        {
            optionButtonObj.SetActive(true);
        }
        else
        {
            optionButtonObj.SetActive(false);
        }
        // Starts the row build with the loaded list and the cap.
        StartCoroutine(createPresentObjectList(lPresentList, presentMaxCnt));
    }

    //=============================================
    /**
	* プレゼントの受け取りの処理をする
	* @param bConnect APIの実行の成否
	*/
    private void _onReceivePresentAPI(bool bConnect)
    {
        // On failure, the rows are cleared and the "not received" dialog is shown, after which the
        // list is rebuilt anyway.
        if (bConnect == false)
        {
            foreach (Transform child in presentListTableObj.transform)
            {
                Destroy(child.gameObject);
            }
            StartCoroutine(afterReceived(false));
            return;
        }

        // On success, Home refreshes user status, the rows are cleared and the dialog comes from
        // the bPresentIsSuccess flag in MC_GameMaster.
        Home _basePage = GetComponentInParent<Home>();
        _basePage.UpdateUserStatus();

        GameObject contentView = gameObject.transform.Find("ScrollView/ScrollContent").gameObject;

        foreach (Transform child in contentView.gameObject.transform)
        {
            if (child.gameObject == contentView)
            {
                continue;
            }
            Destroy(child.gameObject);
        }

        // afterReceived then waits for the dialog and rebuilds the list.
        StartCoroutine(afterReceived(Singleton<MC_GameMaster>.getInstance.bPresentIsSuccess));
    }

    //=============================================
    /**
	* AssetBundleを取得管理
	* @param assetBundle 取得したアセットバンドル
	* @param string sKey アセットバンドルキー
	* @return void
	*/
    void _onGetAssetBundleMaterial(string sKey, AssetBundle assetBundle)
    {
        // A null bundle returns without advancing, so the sub-phase stays at WAIT and the page
        // stays in CONNECTING.
        if (null == assetBundle)
        {
            return;
        }
        // Moves the download sequence to the eventpoint step on the next frame.
        eSubPhaseDataDL = E_SUB_PHASE_DATADL.API_GET_ASSET_BUNDLE_EVENTPOINT;
    }
    void _onGetAssetBundleEventpoint(string sKey, AssetBundle assetBundle)
    {
        if (null == assetBundle)
        {
            return;
        }
        // END lets _updateConnecting move the page to ACT_IN.
        eSubPhaseDataDL = E_SUB_PHASE_DATADL.END;
    }

    //=============================================
    /**
	* ウィンドウクリック処理
	* @param	GameObject go
	* @param	MC_WindowMng.E_BTN_TYPE eBtnType
	*/
    public void onWindowClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType)
    {
        // Dispatches on the name of the window's GameObject; any other name is ignored.
        switch (go.name)
        {
            // プレゼント受け取りダイアログ OK --------------------------
            case "Win_Receive":
                // Releases the wait in afterReceived, then closes the window.
                isDialogClose = true;
                Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                break;
            // 閉じる --------------------------
            case "Win_Close":
                isDialogClose = true;
                Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                // Closing this window also leaves the page for MY_PAGE through ACT_OUT and HIDE.
                isBackButton = true;
                ePhase = E_PHASE.ACT_OUT;
                break;

            default:
                break;
        }
    }
}
