/*
 * Runs a looping horizontal banner carousel with page dots inside a Unity scroll view. The
 * initBanner coroutine, which must run first, loads home, gacha or quest banner rows chosen by
 * SlideType and keeps those whose dates contain the server time. It then sorts and rotates them
 * and clones one banner and one dot per row. Once isInit is set, LateUpdate snaps the content to
 * contentCorrectPos and keeps starting startRotate, which waits and then steps through moveBanner
 * and CenterOn. The touch, drag and release handlers share isTouchFlag, isWaitRotate and the swipe
 * fields with that loop, and each finished step reorders siblings and returns the content to
 * contentCorrectPos.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Expects this object to have a child named ScrollContent that holds the banners, and its parent
/// to have a DotsArea child containing ScrollView/ScrollContent for the dots; initBanner looks all
/// of these up by name.
/// </summary>
public class Banner : MonoBehaviour {

    /// <summary>
    /// Selects the data table and the banner size in initBanner: Home reads home banners at the
    /// default 260 slot width, Gacha reads gacha banners at 600, and Quest and EventQuest share the
    /// quest table at 640, differing only in which EVENT_FLAG values they keep.
    /// </summary>
    public enum eType
    {
        Home = 0,
        Gacha = 1,
        Quest = 2,
        EventQuest = 3,
    }
    /// <summary>
    /// Public, so Unity serializes it and each instance can set it in the Inspector; initBanner
    /// reads it throughout, so it has to be set before that coroutine starts.
    /// </summary>
    public eType SlideType;

    //-- Asset Path ----------
    private const string Path_MyRoom_Prefabs_Hierarchy = "Graphics/Home/Prefab/";

    //-- Const ----------
    private const string Const_Base_EventBannerObj = "BannerNode";
    /// <summary>
    /// Prefab names appended to Path_MyRoom_Prefabs_Hierarchy for Resources.Load; each loaded
    /// prefab is instantiated once as a template, the template is cloned per banner, and the
    /// template is destroyed at the end of initBanner.
    /// </summary>
    private const string Const_Base_DotObj = "Base_DotObj";
    private const string Const_Banners = "Banner";
    /// <summary>
    /// Name of the sibling container searched on this object's parent; the dot clones go under its
    /// ScrollView/ScrollContent child, not directly under it.
    /// </summary>
    private const string Const_DotsArea = "DotsArea";
    /// <summary>
    /// Clone names are this prefix plus an underscore and the index in four digits, so index 7
    /// becomes EventBanner_0007; Const_Dot is used the same way for dots.
    /// </summary>
    private const string Const_EventBanner = "EventBanner";
    private const string Const_Dot = "Dot";
    /// <summary>
    /// Must equal the startRotate method name: rotation is started and stopped by this string, and
    /// Unity's StopCoroutine(string) only stops coroutines that were started with
    /// StartCoroutine(string), so every start and stop here uses it.
    /// </summary>
    private const string Method_startRotate = "startRotate";
    /// <summary>
    /// Child names inside each dot; SetDotView shows exactly one of the two per dot, the enable
    /// image on the current dot and the disable image on the rest.
    /// </summary>
    private const string Const_EnableDot = "EnableDot";
    private const string Const_DisableDot = "DisableDot";

    //-- OnMember ----------
    GameObject bannersObj;
    /// <summary>
    /// Resolved from the parent in initBanner; its nested ScrollView/ScrollContent receives the dot
    /// clones.
    /// </summary>
    GameObject dotsAreaObj;

    GameObject bannerScrollBar;
    /// <summary>
    /// Set to this object in initBanner, and only resized, to 600 by 120, for the Gacha type.
    /// </summary>
    GameObject scrollViewObj;
    /// <summary>
    /// The RectTransform that every animation moves; its children are the banner clones, and its x
    /// returns to contentCorrectPos after each completed step.
    /// </summary>
    GameObject scrollContent;

    /// <summary>
    /// Index of the highlighted dot; moveBanner steps it by -dir and wraps it within 0 to
    /// dotObjList.Count - 1, and it starts at 0, so dot 0 is lit after initBanner.
    /// </summary>
    int showingBannerIndex;
    /// <summary>
    /// isTouchFlag is true from OnTouchBanner until the end of WaitBackAnim, one frame after the
    /// snap; while it is set, LateUpdate starts no rotation, a newly started startRotate exits, and
    /// CenterOn skips its animation and content reset.
    /// </summary>
    bool isScrolling, isTouchFlag;
    /// <summary>
    /// Incremented once per banner clone in initBanner, so it matches bannerObjList.Count; the
    /// touch handlers return early while it is 0 or 1, which also covers calls made before
    /// initialization.
    /// </summary>
    int bannerCount;

    //-- Scroll制御用 -------------------------
    float contentCorrectPos;
    /// <summary>
    /// contentCorrectPos is the resting x of scrollContent: 0 for an odd banner count and half a
    /// slot for an even one. isGetCorrectPos makes LateUpdate apply it only once.
    /// </summary>
    bool isGetCorrectPos = false;

	/// <summary>
	/// bannerObjList and bannerButtonList are filled in the same loop, so index i in both refers to
	/// the same clone; dotObjList is filled in that loop only when there are at least two banners,
	/// so for one banner it stays empty.
	/// </summary>
	List<GameObject> bannerObjList = new List<GameObject>();
    List<Button> bannerButtonList = new List<Button>();
    List<GameObject> dotObjList	= new List<GameObject>();

    /// <summary>
    /// Width of one banner slot and the time one slot of animation takes; every animation frame
    /// adds _fMoveDistance * deltaTime / _fMoveTime, so at 260 and 0.2 the content moves 1300 units
    /// per second. initBanner changes the width to 600 or 640 for the non-Home types.
    /// </summary>
    float _fMoveDistance = 260f, _fMoveTime = 0.2f;//スクロールの移動距離と移動にかける時間

    /// <summary>
    /// Set at the very end of initBanner; any early exit leaves it false, and LateUpdate then does
    /// nothing.
    /// </summary>
    bool isInit = false;
    /// <summary>
    /// True while a rotation cycle is pending or running; LateUpdate starts startRotate only when
    /// it is false, and CenterOn, moveBanner, OnDragBanner and WaitBackAnim can clear it so the
    /// next cycle can start.
    /// </summary>
    bool isWaitRotate = false;

    /// <summary>
    /// _v3AfterPos is the target moveBanner computes for CenterOn, one slot from where the content
    /// stood; its y and z are also reused by the WaitBackAnim loops.
    /// </summary>
    Vector3 _v3BeforePos, _v3AfterPos;

    /// <summary>
    /// Swipe statistics built by OnDragBanner: distance and time accumulate only while the pointer
    /// keeps moving one way by at least one unit per event, and WaitBackAnim treats more than
    /// fSwipeLimitDistance within less than fSwipeLimitTime seconds as a flick.
    /// </summary>
    float fSwipeDistance = 0.0f;
    float fSwipeTime = 0.0f;
    float fSwipeLimitDistance = 0.15f;
    float fSwipeLimitTime = 0.3f;
    /// <summary>
    /// Sign of the last drag step: 1 for rightward or zero movement, -1 for leftward, and 0 after
    /// OnTouchBanner or WaitBackAnim resets it.
    /// </summary>
    int fSwipeDir = 0;

    //-- Before ----------
    Vector3 v3StartPos = Vector3.zero;
    /// <summary>
    /// v3StartPos holds the pointer position of the previous drag event, so each OnDragBanner call
    /// moves the content only by the change since the last call.
    /// </summary>
    Vector3 v3EndPos = Vector3.zero;
    //---------------------

    // Use this for initialization
	void Awake () { 
	}
    void Start() {
    }

    void OnDestroy()
    {
        // Stops the pending rotation timer by name, the same way LateUpdate started it.
        StopCoroutine(Method_startRotate);
    }

    // Update is called once per frame
    void Update() { 
	}

    /// <summary>
    /// Drives the automatic rotation after initialization: on the first frame it places the content
    /// at its resting x, and on later frames, while no touch is in progress, it starts a rotation
    /// cycle whenever none is pending.
    /// </summary>
    void LateUpdate()
    {
        if(!isInit) {
            return;
        }

        // Runs once, in the first LateUpdate after isInit is set; for example, with four home
        // banners contentCorrectPos is 260 / 2 = 130.
        if(!isGetCorrectPos) {
            scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(contentCorrectPos, 0.0f, 0.0f);
            isGetCorrectPos = true;
        }
        else if(!isTouchFlag) {
            // A single banner never rotates, and with none there is nothing to move.
            if(bannerCount <= 1) {
                return;
            }
            // isWaitRotate is set before the coroutine starts so that the following frames do not
            // start another; the stop call clears any leftover timer started under the same name.
            if(!isWaitRotate) {
                isWaitRotate = true;
                StopCoroutine(Method_startRotate);
                StartCoroutine(Method_startRotate);
            }
        }
    }

    // バナー初期化関数
    public IEnumerator initBanner()
    {
        // Must run as a coroutine before anything else in this class does work. It ends early with
        // isInit still false if a prefab or a BannerParameterComponent is missing; otherwise it
        // builds every clone inside the StartCoroutine call, since it never yields a value.
        scrollViewObj = this.gameObject;
        scrollContent = this.gameObject.transform.Find("ScrollContent").gameObject;
        showingBannerIndex = 0;

        // The dots live beside this object, under its parent, not under the scroll content.
        dotsAreaObj = this.gameObject.transform.parent.transform.Find(Const_DotsArea).gameObject;
        if(dotsAreaObj == null) {
            yield break;
        }

        // Same child as scrollContent, so the banners are added to the very transform the
        // animations move.
        bannersObj = this.gameObject.transform.Find("ScrollContent").gameObject;
        if(bannersObj == null)
        {
            yield break;
        }

        //-- ドットオブジェクトの作成 ------------
        GameObject baseDotObj = Resources.Load(Path_MyRoom_Prefabs_Hierarchy + Const_Base_DotObj) as GameObject;
        if(baseDotObj == null) {
            yield break;
        }
        // One dot template is made and given sprites from the uiparts bundle, then cloned per
        // banner, so every clone inherits the sprites and the hidden state; the template itself is
        // destroyed at the end of initBanner.
        GameObject newDotObj = Instantiate(baseDotObj);
        newDotObj.transform.localScale = Vector3.one;
        newDotObj.transform.SetParent(dotsAreaObj.transform);

        Image disableDotImage = newDotObj.transform.Find(Const_DisableDot).gameObject.GetComponent<Image>();
        Image enableDotImage = newDotObj.transform.Find(Const_EnableDot).gameObject.GetComponent<Image>();

        // Sprites are looked up as the asset name plus .png; a sprite that is not found leaves the
        // prefab's own sprite in place.
        AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");

        Sprite prepareSprite = null;

        prepareSprite = null;
        prepareSprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_PageDot_Disable"));
        if(prepareSprite != null) {
            disableDotImage.sprite = prepareSprite;
        }
        prepareSprite = null;
        prepareSprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_PageDot_Enable"));
        if(prepareSprite != null) {
            enableDotImage.sprite = prepareSprite;
        }

        // Both images start hidden on every clone; SetDotView turns them on, and it is called only
        // when there are two or more dots, so a single banner shows no dot.
        enableDotImage.enabled = false;
        disableDotImage.enabled = false;

        GameObject baseEventBannerObj = Resources.Load(Path_MyRoom_Prefabs_Hierarchy + Const_Base_EventBannerObj) as GameObject;

        if(baseEventBannerObj == null || bannersObj == null) {
            yield break;
        }
        // The banner template is sized here, before cloning, so every clone gets the same Image
        // and LayoutElement settings.
        GameObject newEventBannerObj = Instantiate(baseEventBannerObj);
        newEventBannerObj.transform.SetParent(bannersObj.transform);
        newEventBannerObj.transform.localScale = Vector3.one;

        // Non-Home types use a 640 by 140 slot; Gacha then overrides that with 600 by 120 and
        // shrinks the scroll view to match, so _fMoveDistance equals the preferred width set here.
        if(SlideType != eType.Home)
        {
            newEventBannerObj.GetComponent<Image>().preserveAspect = true;
            newEventBannerObj.GetComponent<LayoutElement>().preferredHeight = 140;
            newEventBannerObj.GetComponent<LayoutElement>().preferredWidth = 640;
            _fMoveDistance = 640;

            if(SlideType == eType.Gacha) {
                newEventBannerObj.GetComponent<Image>().preserveAspect = true;
                newEventBannerObj.GetComponent<LayoutElement>().preferredHeight = 120;
                newEventBannerObj.GetComponent<LayoutElement>().preferredWidth = 600;
                _fMoveDistance = 600;
                scrollViewObj.GetComponent<RectTransform>().sizeDelta = new Vector2(600, 120);
            }
        }

        // Read once and used for every date check below.
        DateTime serverTime = MC_Clock.getServerTime();
        switch(SlideType)
        {
            case eType.Home:
                //-- バナー素材の作成 ----------
                List<M_HOME_BANNER> storeListHomeBanner = Singleton<MC_LocalData>.getInstance.loadData<M_HOME_BANNER>(null, MC_LocalData.E_CONDITION.AND);
                // A null result from loadData ends initialization; an empty list does not, and it
                // leaves contentCorrectPos at half a slot because 0 counts as even.
                if(storeListHomeBanner == null) {
                    yield break;
                }

                List<M_HOME_BANNER> storedListHomeBanner = new List<M_HOME_BANNER>();

                //-- バナーデータのうち、表示期間内のデータのみを抽出 ------------
                foreach(M_HOME_BANNER itemHomeBanner in storeListHomeBanner)
                {
                    // An unparsable START_DATE counts as already started and an unparsable
                    // END_DATE as never ending, so a row with both unreadable always passes the
                    // date check.
                    DateTime startDateTime;
                    if(!DateTime.TryParse(itemHomeBanner.START_DATE, out startDateTime)) {
                        startDateTime = DateTime.MinValue;
                    }
                    DateTime endDateTime;
                    if(!DateTime.TryParse(itemHomeBanner.END_DATE, out endDateTime)) {
                        endDateTime = DateTime.MaxValue;
                    }

                    // Both ends are inclusive; home rows are also kept only when
                    // UPPER_DISPLAY_FLAG is 0.
                    if((startDateTime <= serverTime && serverTime <= endDateTime) && itemHomeBanner.UPPER_DISPLAY_FLAG == 0) {
                        storedListHomeBanner.Add(itemHomeBanner);
                    }
                }
                if(storedListHomeBanner != null && storedListHomeBanner.Count > 0)
                {
                    //-- Sort処理 ----------
                    storedListHomeBanner.Sort(delegate(M_HOME_BANNER a, M_HOME_BANNER b) {
                        // Orders by ORDER_NUM ascending and breaks ties by the larger BANNER_ID
                        // first; for example, (order 1, id 5), (order 1, id 9) and (order 0, id 2)
                        // sort as id 2, id 9, id 5.
                        if(a.ORDER_NUM < b.ORDER_NUM) {
                            return -1;
                        }
                        else if(a.ORDER_NUM == b.ORDER_NUM) {
                            if(a.BANNER_ID > b.BANNER_ID) {
                                return -1;
                            }
                            return 1;
                        }
                        else {
                            return 1;
                        }
                    });

                    //-- スクロールセット初期位置変更 ------------
                    if(storedListHomeBanner.Count >= 3) {
                        // Rotates the sorted list so the first banner lands near the middle of the
                        // row, with the later banners wrapping around to its left. For 5 banners,
                        // half is 2: the first loop copies indices 3 and 4, the second copies 0 to
                        // 2, giving 3,4,0,1,2 with banner 0 in the centre slot; 4 banners give
                        // 3,0,1,2. One or two banners stay as sorted.
                        int _nHalfCount = (int)Mathf.Floor(storedListHomeBanner.Count / 2);
                        List<M_HOME_BANNER> _storedListHomeBanner_temp = new List<M_HOME_BANNER>();

                        for(int i = _nHalfCount + 1; i < storedListHomeBanner.Count; i ++) {
                            _storedListHomeBanner_temp.Add(storedListHomeBanner[i]);
                        }

                        // Even counts copy one more element from the front than odd counts,
                        // because the first loop skipped index half itself; for example, 6 banners
                        // give 4,5,0,1,2,3, keeping all six.
                        if(storedListHomeBanner.Count % 2 == 0) {
                            for(var i = 1; i <= storedListHomeBanner.Count - _nHalfCount + 1; i ++) {
                                _storedListHomeBanner_temp.Add(storedListHomeBanner[i - 1]);
                            }
                        }
                        else {
                            for(var i = 1; i <= storedListHomeBanner.Count - _nHalfCount; i ++) {
                                _storedListHomeBanner_temp.Add(storedListHomeBanner[i - 1]);
                            }
                        }


                        storedListHomeBanner = new List<M_HOME_BANNER>(_storedListHomeBanner_temp);
                    }

                    // Builds one banner clone per row in the rotated order, so the sibling order
                    // under the scroll content matches this list; dot i is created alongside
                    // banner i.
                    for(var i = 0; i < storedListHomeBanner.Count; ++i)
                    {
                        // Dots are made only when there are two or more banners.
                        if(storedListHomeBanner.Count >= 2) {
                            GameObject newDot = Instantiate(newDotObj);
                            newDot.name = Const_Dot + "_" + i.ToString("D4");
                            newDot.transform.localScale = Vector3.one;
                            newDot.transform.SetParent(dotsAreaObj.transform.Find("ScrollView").Find("ScrollContent").transform);
                            newDot.transform.localScale = Vector3.one;
                            dotObjList.Add(newDot);
                        }
                        M_HOME_BANNER itemHomeBanner = storedListHomeBanner[i];

                        bannerCount ++;
                        // Each clone is parented to the scroll content and then has its scale set
                        // to one again, because SetParent keeps the world transform by default and
                        // can change the local scale.
                        GameObject newEventBanner = Instantiate(newEventBannerObj);
                        newEventBanner.name = Const_EventBanner + "_" + i.ToString("D4");
                        newEventBanner.transform.localScale = Vector3.one;
                        newEventBanner.transform.SetParent(bannersObj.transform);
                        newEventBanner.transform.localScale = Vector3.one;
                        bannerObjList.Add(newEventBanner);
                        bannerButtonList.Add(newEventBanner.GetComponent<Button>());
                        BannerParameterComponent itemBannerParameter = newEventBanner.GetComponent<BannerParameterComponent>();

                        // A clone without BannerParameterComponent stops initialization here,
                        // leaving the earlier clones in place and isInit false.
                        if(itemBannerParameter == null) {
                            yield break;
                        }
                        // Copies the row into the clone; startRotate later reads displaySeconds
                        // from it to time each banner.
                        itemBannerParameter.bannerId = itemHomeBanner.BANNER_ID;        //!< Bannerのパラメータを入力。
                        itemBannerParameter.moveType = itemHomeBanner.MOVE_TYPE;
                        itemBannerParameter.moveValue = itemHomeBanner.MOVE_VALUE;
                        itemBannerParameter.displaySeconds = itemHomeBanner.DISPLAY_SECONDS;
                        itemBannerParameter.orderNum = itemHomeBanner.ORDER_NUM;
                        itemBannerParameter.assetPath = itemHomeBanner.ASSET_PATH;
                        itemBannerParameter.assetName = itemHomeBanner.ASSET_NAME;
                        itemBannerParameter.startDate = itemHomeBanner.START_DATE;
                        itemBannerParameter.endDate = itemHomeBanner.END_DATE;

                        //-- バナーオブジェクトにスプライトを紐付ける処理 ------------
                        if(itemHomeBanner.ASSET_PATH != null && itemHomeBanner.ASSET_NAME != null && newEventBanner != null) {
                            Image newEventBannerImage = newEventBanner.GetComponent<Image>();
                            if(newEventBannerImage != null) {
                                // The sprite is cleared first, so a banner whose asset is not
                                // found in the bundle named by the lowercased ASSET_PATH shows no
                                // sprite rather than the template's.
                                newEventBannerImage.sprite = null;
                                assetBundle = null;
                                prepareSprite = null;
                                assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(itemHomeBanner.ASSET_PATH.ToLower());
                                prepareSprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", itemHomeBanner.ASSET_NAME));
                                if(prepareSprite != null) {
                                    newEventBannerImage.sprite = prepareSprite;
                                }
                            }
                        }
                    }
                }
                // An odd count puts the centre banner at x 0; an even count has no single centre,
                // so the content rests half a slot off, for example 600 / 2 = 300 for an even
                // number of gacha banners.
                if(storedListHomeBanner.Count % 2 == 0) {
                    contentCorrectPos = _fMoveDistance / 2;
                }
                else {
                    contentCorrectPos = 0.0f;
                }

                break;

            case eType.Gacha:

                // Same pipeline as the home case, with gacha rows and no UPPER_DISPLAY_FLAG
                // filter.
                List<M_GACHA_BANNER> storeListGachaBanner = Singleton<MC_LocalData>.getInstance.loadData<M_GACHA_BANNER>(null, MC_LocalData.E_CONDITION.AND);
                if(storeListGachaBanner == null) {
                    yield break;
                }

                List<M_GACHA_BANNER> storedListGachaBanner = new List<M_GACHA_BANNER>();


                //-- ガチャバナーデータのうち、表示期間内のデータのみを抽出 ------------
                foreach(M_GACHA_BANNER itemGachaBanner in storeListGachaBanner)
                {
                    DateTime startDateTime;
                    if(!DateTime.TryParse(itemGachaBanner.START_DATE, out startDateTime)) {
                        startDateTime = DateTime.MinValue;
                    }
                    DateTime endDateTime;
                    if(!DateTime.TryParse(itemGachaBanner.END_DATE, out endDateTime)) {
                        endDateTime = DateTime.MaxValue;
                    }

                    if(startDateTime <= serverTime && serverTime <= endDateTime) {
                        storedListGachaBanner.Add(itemGachaBanner);
                    }
                }
                if(storedListGachaBanner != null && storedListGachaBanner.Count > 0)
                {
                    //-- Sort処理 ----------
                    storedListGachaBanner.Sort(delegate(M_GACHA_BANNER a, M_GACHA_BANNER b) {
                        if(a.ORDER_NUM < b.ORDER_NUM) {
                            return -1;
                        }
                        else if(a.ORDER_NUM == b.ORDER_NUM) {
                            if(a.BANNER_ID > b.BANNER_ID) {
                                return -1;
                            }
                            return 1;
                        }
                        else {
                            return 1;
                        }
                    });

                    //-- スクロールセット初期位置変更 ------------
                    if(storedListGachaBanner.Count >= 3) {
                        // Same centring rotation as for home banners.
                        var _nHalfCount = (int)Mathf.Floor(storedListGachaBanner.Count / 2);
                        var _storedListGachaBanner_temp = new List<M_GACHA_BANNER>();

                        for(var i = _nHalfCount + 1; i < storedListGachaBanner.Count; i ++) {
                            _storedListGachaBanner_temp.Add(storedListGachaBanner[i]);
                        }

                        if(storedListGachaBanner.Count % 2 == 0) {
                            for(var i = 1; i <= storedListGachaBanner.Count - _nHalfCount + 1; i ++) {
                                _storedListGachaBanner_temp.Add(storedListGachaBanner[i - 1]);
                            }
                        }
                        else {
                            for(var i = 1; i <= storedListGachaBanner.Count - _nHalfCount; i ++) {
                                _storedListGachaBanner_temp.Add(storedListGachaBanner[i - 1]);
                            }
                        }
                        storedListGachaBanner = new List<M_GACHA_BANNER>(_storedListGachaBanner_temp);
                    }

                    // Same clone-building loop as for home banners, with the same ordering and
                    // naming rules.
                    for(var i = 0; i < storedListGachaBanner.Count; ++i)
                    {
                        if(storedListGachaBanner.Count >= 2) {
                            GameObject newDot = Instantiate(newDotObj);
                            newDot.name = Const_Dot + "_" + i.ToString("D4");
                            newDot.transform.localScale = Vector3.one;
                            newDot.transform.SetParent(dotsAreaObj.transform.Find("ScrollView").Find("ScrollContent").transform);
                            newDot.transform.localScale = Vector3.one;
                            dotObjList.Add(newDot);
                        }
                        M_GACHA_BANNER itemGachaBanner = storedListGachaBanner[i];

                        bannerCount ++;
                        GameObject newEventBanner = Instantiate(newEventBannerObj);
                        newEventBanner.name = Const_EventBanner + "_" + i.ToString("D4");
                        newEventBanner.transform.localScale = Vector3.one;
                        newEventBanner.transform.SetParent(bannersObj.transform);
                        newEventBanner.transform.localScale = Vector3.one;
                        bannerObjList.Add(newEventBanner);
                        bannerButtonList.Add(newEventBanner.GetComponent<Button>());
                        BannerParameterComponent itemBannerParameter = newEventBanner.GetComponent<BannerParameterComponent>();

                        if(itemBannerParameter == null) {
                            yield break;
                        }
                        itemBannerParameter.bannerId = itemGachaBanner.BANNER_ID;        //!< Bannerのパラメータを入力。
                        itemBannerParameter.moveType = itemGachaBanner.MOVE_TYPE;
                        itemBannerParameter.moveValue = itemGachaBanner.MOVE_VALUE;
                        itemBannerParameter.displaySeconds = itemGachaBanner.DISPLAY_SECONDS;
                        itemBannerParameter.orderNum = itemGachaBanner.ORDER_NUM;
                        itemBannerParameter.assetPath = itemGachaBanner.ASSET_PATH;
                        itemBannerParameter.assetName = itemGachaBanner.ASSET_NAME;
                        itemBannerParameter.startDate = itemGachaBanner.START_DATE;
                        itemBannerParameter.endDate = itemGachaBanner.END_DATE;

                        //-- バナーオブジェクトにスプライトを紐付ける処理 ------------
                        if(itemGachaBanner.ASSET_PATH != null && itemGachaBanner.ASSET_NAME != null && newEventBanner != null) {
                            Image newEventBannerImage = newEventBanner.GetComponent<Image>();
                            if(newEventBannerImage != null) {
                                newEventBannerImage.sprite = null;
                                assetBundle = null;
                                prepareSprite = null;
                                assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(itemGachaBanner.ASSET_PATH.ToLower());
                                prepareSprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", itemGachaBanner.ASSET_NAME));
                                if(prepareSprite != null) {
                                    newEventBannerImage.sprite = prepareSprite;
                                }
                            }
                        }
                    }
                }
                if(storedListGachaBanner.Count % 2 == 0) {
                    contentCorrectPos = _fMoveDistance / 2;
                }
                else {
                    contentCorrectPos = 0.0f;
                }

                break;
            case eType.Quest:
            case eType.EventQuest:
                // Quest and EventQuest read the same quest table and split it by EVENT_FLAG below.
                List<M_QUEST_BANNER> storeListQuestBanner = Singleton<MC_LocalData>.getInstance.loadData<M_QUEST_BANNER>(null, MC_LocalData.E_CONDITION.AND);
                List<M_QUEST_BANNER> storedListQuestBanner = new List<M_QUEST_BANNER>();

                string bgm = string.Empty;

                // bgm holds the name of a child under QuestAreaSelect, NormalView or EventView; it
                // is chosen by the selected quest type rather than by SlideType and is used only
                // by the EventQuest layout changes below.
                if(UserSelectQuestInfo.QuestType == QuestTypes.NormalQuest) {
                    bgm = "NormalView";
                }
                else {
                    bgm = "EventView";
                }

                if(storeListQuestBanner == null) {
                    yield break;
                }

                List<M_QUEST_BANNER> _storeListQuestBanner_temp = new List<M_QUEST_BANNER>();
                // EVENT_FLAG 3 rows are kept for both types, 1 only for Quest and 2 only for
                // EventQuest; other values are dropped, and the date filter then runs on this
                // narrowed list.
                foreach(M_QUEST_BANNER item in storeListQuestBanner) {
                    if(item.EVENT_FLAG == 3) {
                        _storeListQuestBanner_temp.Add(item);
                    }
                    else if(SlideType == eType.Quest) {
                        if(item.EVENT_FLAG == 1) {
                            _storeListQuestBanner_temp.Add(item);
                        }
                    }
                    else {
                        if(item.EVENT_FLAG == 2) {
                            _storeListQuestBanner_temp.Add(item);
                        }
                    }


                }
                storeListQuestBanner = _storeListQuestBanner_temp;

                //-- バナーデータのうち、表示期間内のデータのみを抽出 ------------
                foreach(M_QUEST_BANNER itemQuestBanner in storeListQuestBanner)
                {
                    DateTime startDateTime;
                    if(!DateTime.TryParse(itemQuestBanner.START_DATE, out startDateTime)) {
                        startDateTime = DateTime.MinValue;
                    }
                    DateTime endDateTime;
                    if(!DateTime.TryParse(itemQuestBanner.END_DATE, out endDateTime)) {
                        endDateTime = DateTime.MaxValue;
                    }

                    // Quest rows are date-filtered the same way, with inclusive bounds.
                    if(startDateTime <= serverTime && serverTime <= endDateTime) {
                        storedListQuestBanner.Add(itemQuestBanner);
                    }
                }

                if(storedListQuestBanner != null && storedListQuestBanner.Count > 0)
                {
                    //-- Sort処理 ----------
                    storedListQuestBanner.Sort(delegate(M_QUEST_BANNER a, M_QUEST_BANNER b) {
                        if(a.ORDER_NUM < b.ORDER_NUM) {
                            return -1;
                        }
                        else if(a.ORDER_NUM == b.ORDER_NUM) {
                            if(a.BANNER_ID > b.BANNER_ID) {
                                return -1;
                            }
                            return 1;
                        }
                        else {
                            return 1;
                        }
                    });

                    //-- スクロールセット初期位置変更 ------------
                    if(storedListQuestBanner.Count >= 3) {
                        var _nHalfCount = (int)Mathf.Floor(storedListQuestBanner.Count / 2);
                        var _storedListQuestBanner_temp = new List<M_QUEST_BANNER>();

                        for(var i = _nHalfCount + 1; i < storedListQuestBanner.Count; i ++) {
                            _storedListQuestBanner_temp.Add(storedListQuestBanner[i]);
                        }

                        if(storedListQuestBanner.Count % 2 == 0) {
                            for(var i = 1; i <= storedListQuestBanner.Count - _nHalfCount + 1; i ++) {
                                _storedListQuestBanner_temp.Add(storedListQuestBanner[i - 1]);
                            }
                        }
                        else {
                            for(var i = 1; i <= storedListQuestBanner.Count - _nHalfCount; i ++) {
                                _storedListQuestBanner_temp.Add(storedListQuestBanner[i - 1]);
                            }
                        }
                        storedListQuestBanner = new List<M_QUEST_BANNER>(_storedListQuestBanner_temp);
                    }

                    for(var i = 0; i < storedListQuestBanner.Count; ++i)
                    {
                        if(storedListQuestBanner.Count >= 2) {
                            GameObject newDot = Instantiate(newDotObj);
                            newDot.name = Const_Dot + "_" + i.ToString("D4");
                            newDot.transform.localScale = Vector3.one;
                            newDot.transform.SetParent(dotsAreaObj.transform.Find("ScrollView").Find("ScrollContent").transform);
                            newDot.transform.localScale = Vector3.one;
                            dotObjList.Add(newDot);
                        }
                        M_QUEST_BANNER itemQuestBanner = storedListQuestBanner[i];

                        bannerCount ++;
                        GameObject newEventBanner = Instantiate(newEventBannerObj);
                        newEventBanner.name = Const_EventBanner + "_" + i.ToString("D4");
                        newEventBanner.transform.localScale = Vector3.one;
                        newEventBanner.transform.SetParent(bannersObj.transform);
                        newEventBanner.transform.localScale = Vector3.one;
                        bannerObjList.Add(newEventBanner);
                        bannerButtonList.Add(newEventBanner.GetComponent<Button>());
                        BannerParameterComponent itemBannerParameter = newEventBanner.GetComponent<BannerParameterComponent>();

                        if(itemBannerParameter == null) {
                            yield break;
                        }
                        itemBannerParameter.bannerId = itemQuestBanner.BANNER_ID;        //!< Bannerのパラメータを入力。
                        itemBannerParameter.moveType = itemQuestBanner.MOVE_TYPE;
                        itemBannerParameter.moveValue = itemQuestBanner.MOVE_VALUE;
                        itemBannerParameter.displaySeconds = itemQuestBanner.DISPLAY_SECONDS;
                        itemBannerParameter.orderNum = itemQuestBanner.ORDER_NUM;
                        itemBannerParameter.assetPath = itemQuestBanner.ASSET_PATH;
                        itemBannerParameter.assetName = itemQuestBanner.ASSET_NAME;
                        itemBannerParameter.startDate = itemQuestBanner.START_DATE;
                        itemBannerParameter.endDate = itemQuestBanner.END_DATE;

                        //-- バナーオブジェクトにスプライトを紐付ける処理 ------------
                        if(itemQuestBanner.ASSET_PATH != null && itemQuestBanner.ASSET_NAME != null && newEventBanner != null) {
                            Image newEventBannerImage = newEventBanner.GetComponent<Image>();
                            if(newEventBannerImage != null) {
                                newEventBannerImage.sprite = null;
                                assetBundle = null;
                                prepareSprite = null;
                                assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(itemQuestBanner.ASSET_PATH.ToLower());
                                prepareSprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", itemQuestBanner.ASSET_NAME));
                                if(prepareSprite != null) {
                                    newEventBannerImage.sprite = prepareSprite;
                                }
                            }
                        }
                    }
                    // When the selected quest type is EventQuest, the view named by bgm is moved
                    // and resized depending on whether a dot row exists, with separate values for
                    // screens taller than MC_Def.SCREEN_SIZE_ASPECT_MAX; setBasePos receives the
                    // same position as localPosition.
                    if(UserSelectQuestInfo.QuestType == QuestTypes.EventQuest) {
                        var _fBanner = (float)Screen.height / (float)Screen.width;

                        // This block has at least one banner, so one dot or fewer means exactly
                        // one banner and no dot row.
                        if(dotObjList.Count <= 1) {
                            var _canvas = GameObject.Find("QuestAreaSelect");
                            var _normalview = _canvas.transform.Find(bgm).gameObject;
                            _normalview.GetComponent<RectTransform>().localPosition = new Vector3(0.0f, -55.75f, 0.0f);
                            _normalview.GetComponent<MC_DrawStyle>().setBasePos(new Vector3(0.0f, -55.75f, 0.0f));
                            _normalview.GetComponent<RectTransform>().sizeDelta = new Vector2(0.0f, -464.5f);
                            // The ratio is height over width, so it exceeds the limit on screens
                            // that are tall for their width; those screens get the same values
                            // whether or not dots exist.
                            if(MC_Def.SCREEN_SIZE_ASPECT_MAX < _fBanner) {
                                _normalview.GetComponent<RectTransform>().localPosition = new Vector3(0.0f, -100.0f, 0.0f);
                                _normalview.GetComponent<MC_DrawStyle>().setBasePos(new Vector3(0.0f, -100.0f, 0.0f));
                                _normalview.GetComponent<RectTransform>().sizeDelta = new Vector2(0.0f, -552.8f);
                            }
                        }
                        else {
                            var _canvas = GameObject.Find("QuestAreaSelect");
                            var _normalview = _canvas.transform.Find(bgm).gameObject;
                            _normalview.GetComponent<RectTransform>().localPosition = new Vector3(0.0f, -75.0f, 0.0f);
                            _normalview.GetComponent<MC_DrawStyle>().setBasePos(new Vector3(0.0f, -75.0f, 0.0f));
                            _normalview.GetComponent<RectTransform>().sizeDelta = new Vector2(0.0f, -495.0f);
                            if(MC_Def.SCREEN_SIZE_ASPECT_MAX < _fBanner) {
                                _normalview.GetComponent<RectTransform>().localPosition = new Vector3(0.0f, -100.0f, 0.0f);
                                _normalview.GetComponent<MC_DrawStyle>().setBasePos(new Vector3(0.0f, -100.0f, 0.0f));
                                _normalview.GetComponent<RectTransform>().sizeDelta = new Vector2(0.0f, -552.8f);
                            }
                        }
                    }
                }
                else if(UserSelectQuestInfo.QuestType == QuestTypes.EventQuest) {
                    // When no quest banner passes the filters, the EventQuest view gets its own
                    // base position and size, and its localPosition is left untouched.
                    var _canvas = GameObject.Find("QuestAreaSelect");
                    var _normalview = _canvas.transform.Find(bgm).gameObject;
                    _normalview.GetComponent<MC_DrawStyle>().setBasePos(new Vector3(0.0f, -20.5f, 0.0f));
                    _normalview.GetComponent<RectTransform>().sizeDelta = new Vector2(0.0f, -400.0f);

                }

                // An empty quest list counts as even and also gets half a slot.
                if(storedListQuestBanner.Count % 2 == 0) {
                    contentCorrectPos = _fMoveDistance / 2;
                }
                else {
                    contentCorrectPos = 0.0f;
                }

                break;
        }
        
        // Destroys the two templates; the clones made from them are separate objects and stay.
        GameObject.Destroy(newDotObj);
        GameObject.Destroy(newEventBannerObj);
        // Lights dot showingBannerIndex, which is 0 at this point.
        if(dotObjList.Count >= 2) {
            SetDotView(dotObjList, showingBannerIndex);
        }

        // Setting this last means LateUpdate snaps the content and starts rotating only after
        // every clone exists.
        isInit = true;

        yield break;
    }

    /**
	 * @brief バナーを自動でローテーションさせる処理
	 */
    private IEnumerator startRotate()
    {
        // A touch in progress or fewer than two banners ends the cycle without moving anything;
        // the timer itself is started only from LateUpdate.
        if(isTouchFlag) {
            yield break;
        }
        if(bannerObjList.Count < 2) {
            yield break;
        }
        // The wait is taken from the banner at showingBannerIndex in bannerObjList.
        var nowBannerIndex = showingBannerIndex;

        if(bannerObjList.Count <= nowBannerIndex) {
            yield break;
        }

        GameObject nowBannerObj = bannerObjList[nowBannerIndex];
        // Defaults to 3 seconds and is replaced by the banner's displaySeconds when that is not 0;
        // for example, displaySeconds 5 waits 5 s.
        int waitTime = 3;

        if(nowBannerObj == null) {
            yield break;
        }
        BannerParameterComponent nowBannerParam = nowBannerObj.GetComponent<BannerParameterComponent>();
        if(nowBannerParam != null)
        {
            if(nowBannerParam.displaySeconds != 0) {
                waitTime = nowBannerParam.displaySeconds;
            }
            yield return new WaitForSeconds(waitTime);

            // After the wait, steps one slot with dir -1, which shifts the content left and
            // advances showingBannerIndex by one; moveBanner and CenterOn then clear isWaitRotate
            // so LateUpdate can start the next cycle.
            StartCoroutine(moveBanner(-1));//バナースライド開始
        }
    }

	public void OnChangeBannerScrollBar()
    {
        if(!isScrolling) {
            isScrolling = true;
        }
	}

    public void OnTouchBanner()
    {
        // With one banner or none, touches are ignored entirely, so isTouchFlag is never set and
        // no swipe is tracked.
        if(bannerCount <= 1) {
            return;
        }
        // Marking the touch keeps LateUpdate from starting a new rotation cycle; the pending timer
        // itself is stopped by the first OnDragBanner call. Input.mousePosition becomes the base
        // for the first drag delta.
        isTouchFlag = true;
        v3StartPos = Input.mousePosition;
        fSwipeTime = 0.0f;
        fSwipeDistance = 0.0f;
        fSwipeDir = 0;
    }

    public void OnDragBanner()
    {
        // Dragging does nothing unless there are at least two banners.
        if(bannerObjList.Count < 2) {
            return;
        }
        if(bannerCount <= 1) {
            return;
        }

        // Stops the pending timer and clears isWaitRotate, so that once WaitBackAnim releases the
        // touch, LateUpdate starts a fresh full wait rather than resuming the old one.
        StopCoroutine(Method_startRotate);
        isWaitRotate = false;

        v3EndPos = Input.mousePosition;

        // Only the horizontal change since the previous event is applied, added to the content's
        // current x, so the content follows the pointer's horizontal movement.
        float fDiffPos = v3EndPos.x - v3StartPos.x;
        Vector3 v3Pos_temp = scrollContent.GetComponent<RectTransform>().localPosition;
        scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(v3Pos_temp.x + fDiffPos, v3Pos_temp.y, v3Pos_temp.z);

        // A zero movement counts as direction 1.
        int nDir = 1;
        if(fDiffPos < 0.0f) {
            nDir = -1;
        }

        // A change of direction restarts the swipe statistics, so only the latest one-way run
        // counts toward a flick.
        if(fSwipeDir != nDir)
        {
            fSwipeTime = 0.0f;
            fSwipeDistance = 0.0f;
            fSwipeDir = nDir;
        }
        else {
            // A step under one unit also restarts them; for example, steps of -12, -0.5 and -8
            // leave fSwipeDistance at 8: the first only sets the direction, the second resets, and
            // the third accumulates.
            if(fDiffPos * nDir < 1.0f)
            {
                fSwipeTime = 0.0f;
                fSwipeDistance = 0.0f;
                fSwipeDir = nDir;
            }
            else
            {
                // Distance is accumulated as a positive value, and time as the frame time of each
                // counted event.
                fSwipeDistance += fDiffPos * nDir;
                fSwipeTime += Time.deltaTime;
            }
        }

        // The current position becomes the base for the next event's delta.
        v3StartPos = v3EndPos;
        v3EndPos = Vector3.zero;
    }

	/// <summary>
	/// Turns the release into a snap: it measures how far the content sits from contentCorrectPos,
	/// in whole slots, and passes the result to WaitBackAnim.
	/// </summary>
	public void OffTouchBanner()
    {
        if(bannerCount <= 1) {
            return;
        }
        Vector3 v3_ScrollContentPos = scrollContent.GetComponent<RectTransform>().localPosition;
        int nDir = 1;

        // dir is -1 when the content was dragged left of its rest position and 1 otherwise;
        // fMovDis below is the unsigned distance.
        if(v3_ScrollContentPos.x < contentCorrectPos) {
            nDir = -1;
        }

        float fMovDis = (v3_ScrollContentPos.x - contentCorrectPos) * nDir;
        // Both counts are in slots. With a 260 slot, a 200 drag gives round 1 and floor 0, a 300
        // drag gives 1 and 1, and a 100 drag gives 0 and 0. WaitBackAnim uses the rounded count to
        // decide whether to move on, and compares the two to know from which side the target slot
        // is reached.
        int nMovCnt = (int)Mathf.Round(fMovDis / _fMoveDistance);
        int nMovFloorCnt = (int)Mathf.Floor(fMovDis / _fMoveDistance);
        StartCoroutine(WaitBackAnim(nDir, fMovDis, nMovCnt, nMovFloorCnt));
	}

    /// <summary>
    /// Has three outcomes: a short quick swipe flicks one slot in dir, a drag of at least half a
    /// slot steps by the rounded slot count, and anything else eases back to contentCorrectPos.
    /// Every outcome ends one frame later with isTouchFlag and isWaitRotate cleared, so rotation
    /// restarts.
    /// </summary>
    private IEnumerator WaitBackAnim(int dir, float fMovDis, int nMovCnt, int nMovFloorCnt)
    {

        // A flick needs accumulated swipe distance above fSwipeLimitDistance, gathered in less
        // than fSwipeLimitTime seconds, while the content is still less than half a slot from
        // rest; for example, a quick 40-unit push with a 260 slot.
        if(fSwipeLimitDistance < fSwipeDistance && fSwipeLimitTime > fSwipeTime && fMovDis < _fMoveDistance / 2)
        {
            if(dir == -1) {
                // Eases the content left until it reaches one slot left of rest, clamping the last
                // frame so it never passes the target.
                while(dir * _fMoveDistance + contentCorrectPos < scrollContent.GetComponent<RectTransform>().localPosition.x)
                {
                    var _fMoveNowPos = scrollContent.GetComponent<RectTransform>().localPosition.x + dir * (_fMoveDistance * (Time.deltaTime / _fMoveTime));//スクロールを移動していく
                    if(_fMoveNowPos < dir * _fMoveDistance + contentCorrectPos) {
                        _fMoveNowPos = dir * _fMoveDistance + contentCorrectPos;//移動しすぎないように距離を調整
                    }
                    scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(_fMoveNowPos, _v3AfterPos.y, _v3AfterPos.z);

                    yield return null;
                }
            }
            else {
                // With exactly two banners, a rightward flick targets contentCorrectPos itself
                // rather than one slot to the right.
                if(bannerCount == 2) {

                    while(contentCorrectPos > scrollContent.GetComponent<RectTransform>().localPosition.x) { 
                        var _fMoveNowPos = scrollContent.GetComponent<RectTransform>().localPosition.x + dir * (_fMoveDistance * (Time.deltaTime / _fMoveTime));//スクロールを移動していく
                        if(_fMoveNowPos > contentCorrectPos) {
                            _fMoveNowPos = contentCorrectPos;//移動しすぎないように距離を調整
                        }
                        scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(_fMoveNowPos, _v3AfterPos.y, _v3AfterPos.z);

                        yield return null;
                    }
                }
                else {
                    // With three or more banners, it eases right to one slot right of rest,
                    // clamped the same way.
                    while(dir * _fMoveDistance + contentCorrectPos > scrollContent.GetComponent<RectTransform>().localPosition.x) {
                        var _fMoveNowPos = scrollContent.GetComponent<RectTransform>().localPosition.x + dir * (_fMoveDistance * (Time.deltaTime / _fMoveTime));//スクロールを移動していく
                        if(_fMoveNowPos > dir * _fMoveDistance + contentCorrectPos) {
                            _fMoveNowPos = dir * _fMoveDistance + contentCorrectPos;//移動しすぎないように距離を調整
                        }
                        scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(_fMoveNowPos, _v3AfterPos.y, _v3AfterPos.z);

                        yield return null;
                    }
                }
            }
            // moveBanner runs straight through to CenterOn here because isTouchFlag is still true:
            // CenterOn skips its own animation, only reorders the siblings and updates the dots,
            // and then the content is put back at rest.
            RectTransform _contentRectTransform = scrollContent.GetComponent<RectTransform>();
            StartCoroutine(moveBanner(dir));
            _contentRectTransform.anchoredPosition = Vector2.zero;
            _contentRectTransform.localPosition = new Vector3(contentCorrectPos, 0.0f, 0.0f);

        }
        else if(nMovCnt > 0) {
            // Calls moveBanner nMovCnt - 1 times at once, for example twice for nMovCnt 3; each
            // call finishes immediately for the same reason as above, rotating the siblings and
            // advancing the dot without moving the content, and the final step follows the
            // animation.
            for(int i = nMovCnt; i > 1; i --) {
                StartCoroutine(moveBanner(dir));
            }

            if(dir == -1) {
                // When rounding and flooring agree, the drag went past the one-slot target, so the
                // content is pulled back against dir; for example, a 300 drag left with a 260 slot
                // eases right to rest minus 260. Otherwise, as for a 200 drag, it is pushed on in
                // dir to that target.
                if(nMovCnt == nMovFloorCnt) {
                    while(dir * _fMoveDistance + contentCorrectPos > scrollContent.GetComponent<RectTransform>().localPosition.x) {
                        var _fMoveNowPos = scrollContent.GetComponent<RectTransform>().localPosition.x - dir * (_fMoveDistance * (Time.deltaTime / _fMoveTime));//スクロールを移動していく
                        if(_fMoveNowPos > dir * _fMoveDistance + contentCorrectPos) {
                            _fMoveNowPos = dir * _fMoveDistance + contentCorrectPos;//移動しすぎないように距離を調整
                        }
                        scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(_fMoveNowPos, _v3AfterPos.y, _v3AfterPos.z);

                        yield return null;
                    }
                }
                else {
                    while(dir * _fMoveDistance + contentCorrectPos < scrollContent.GetComponent<RectTransform>().localPosition.x) {
                        var _fMoveNowPos = scrollContent.GetComponent<RectTransform>().localPosition.x + dir * (_fMoveDistance * (Time.deltaTime / _fMoveTime));//スクロールを移動していく
                        if(_fMoveNowPos < dir * _fMoveDistance + contentCorrectPos) {
                            _fMoveNowPos = dir * _fMoveDistance + contentCorrectPos;//移動しすぎないように距離を調整
                        }
                        scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(_fMoveNowPos, _v3AfterPos.y, _v3AfterPos.z);

                        yield return null;
                    }
                }
            }
            else {
                // Mirror of the leftward case: when the counts agree, the content eases back left
                // to one slot right of rest.
                if(nMovCnt == nMovFloorCnt) {
                    while(dir * _fMoveDistance + contentCorrectPos < scrollContent.GetComponent<RectTransform>().localPosition.x) {
                        var _fMoveNowPos = scrollContent.GetComponent<RectTransform>().localPosition.x - dir * (_fMoveDistance * (Time.deltaTime / _fMoveTime));//スクロールを移動していく
                        if(_fMoveNowPos < dir * _fMoveDistance + contentCorrectPos) {
                            _fMoveNowPos = dir * _fMoveDistance + contentCorrectPos;//移動しすぎないように距離を調整
                        }
                        scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(_fMoveNowPos, _v3AfterPos.y, _v3AfterPos.z);

                        yield return null;
                    }
                }
                else {
                    // With exactly two banners, the push targets contentCorrectPos instead of one
                    // slot to the right.
                    if(bannerCount == 2) {

                        while(contentCorrectPos > scrollContent.GetComponent<RectTransform>().localPosition.x) {
                            var _fMoveNowPos = scrollContent.GetComponent<RectTransform>().localPosition.x + dir * (_fMoveDistance * (Time.deltaTime / _fMoveTime));//スクロールを移動していく
                            if(_fMoveNowPos > contentCorrectPos) {
                                _fMoveNowPos = contentCorrectPos;//移動しすぎないように距離を調整
                            }
                            scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(_fMoveNowPos, _v3AfterPos.y, _v3AfterPos.z);

                            yield return null;
                        }
                    }
                    else {
                        while(dir * _fMoveDistance + contentCorrectPos > scrollContent.GetComponent<RectTransform>().localPosition.x) {
                            var _fMoveNowPos = scrollContent.GetComponent<RectTransform>().localPosition.x + dir * (_fMoveDistance * (Time.deltaTime / _fMoveTime));//スクロールを移動していく
                            if(_fMoveNowPos > dir * _fMoveDistance + contentCorrectPos) {
                                _fMoveNowPos = dir * _fMoveDistance + contentCorrectPos;//移動しすぎないように距離を調整
                            }
                            scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(_fMoveNowPos, _v3AfterPos.y, _v3AfterPos.z);

                            yield return null;
                        }
                    }
                }
            }
            // Final step, after which the content returns to rest as in the flick case.
            RectTransform _contentRectTransform = scrollContent.GetComponent<RectTransform>();
            StartCoroutine(moveBanner(dir));
            _contentRectTransform.anchoredPosition = Vector2.zero;
            _contentRectTransform.localPosition = new Vector3(contentCorrectPos, 0.0f, 0.0f);
        }
        else {
            // Less than half a slot and no flick: the content eases back to contentCorrectPos from
            // whichever side it is on, and the shown banner does not change.
            if(dir == -1) {
                while(contentCorrectPos > scrollContent.GetComponent<RectTransform>().localPosition.x)
                {
                    var _fMoveNowPos = scrollContent.GetComponent<RectTransform>().localPosition.x - dir * (_fMoveDistance * (Time.deltaTime / _fMoveTime));//スクロールを移動していく
                    if(_fMoveNowPos > contentCorrectPos) {
                        _fMoveNowPos = contentCorrectPos;//移動しすぎないように距離を調整
                    }
                    scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(_fMoveNowPos, _v3AfterPos.y, _v3AfterPos.z);

                    yield return null;
                }
            }
            else {
                while(contentCorrectPos < scrollContent.GetComponent<RectTransform>().localPosition.x) {
                    var _fMoveNowPos = scrollContent.GetComponent<RectTransform>().localPosition.x - dir * (_fMoveDistance * (Time.deltaTime / _fMoveTime));//スクロールを移動していく
                    if(_fMoveNowPos < contentCorrectPos) {
                        _fMoveNowPos = contentCorrectPos;//移動しすぎないように距離を調整
                    }
                    scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(_fMoveNowPos, _v3AfterPos.y, _v3AfterPos.z);

                    yield return null;
                }
            }
            // anchoredPosition is zeroed before localPosition is set, so x ends at
            // contentCorrectPos with y and z at 0.
            scrollContent.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(contentCorrectPos, 0.0f, 0.0f);
        }

        // Clears the pointer positions before the next touch.
        v3StartPos = Vector3.zero;
        v3EndPos = Vector3.zero;

        // Waits one frame before releasing the touch, so LateUpdate starts no rotation cycle in
        // the frame of the snap.
        yield return null;

        fSwipeTime = 0.0f;
        fSwipeDistance = 0.0f;
        fSwipeDir = 0;
        // Releasing the touch and clearing isWaitRotate lets the next LateUpdate start a full new
        // wait; the stop call drops any timer left over from before the touch.
        isTouchFlag = false;

        isWaitRotate = false;
        StopCoroutine(Method_startRotate);
    }

    /// <summary>
    /// Advances the dot index one slot against dir, records the start and end positions of the
    /// slide, and starts CenterOn to perform it; dir -1 moves to the next banner in order and dir 1
    /// to the previous one.
    /// </summary>
    private IEnumerator moveBanner(int dir) {
        // dir -1 increments and dir 1 decrements, wrapping over dotObjList.Count; for example,
        // with 4 dots, index 3 with dir -1 becomes 0, and index 0 with dir 1 becomes 3.
        showingBannerIndex = showingBannerIndex - dir;
        if(showingBannerIndex < 0) {
            showingBannerIndex = dotObjList.Count - 1;
        }
        else if(showingBannerIndex >= dotObjList.Count) {
            showingBannerIndex = 0;
        }

        // Second wrap against bannerCount, which equals dotObjList.Count whenever dots exist.
        var nowBannerIndex = showingBannerIndex;
        if(nowBannerIndex < 0)
        {
            nowBannerIndex = bannerCount - 1;
        }
        if(nowBannerIndex > bannerCount - 1) {
            nowBannerIndex = 0;
        }

        // If the index does not fit bannerObjList, the step is dropped and isWaitRotate is cleared
        // so LateUpdate can try again.
        if(bannerObjList.Count <= nowBannerIndex) {
            isWaitRotate = false;
            yield break;
        }

        GameObject nowBannerObj = bannerObjList[nowBannerIndex];

        if(nowBannerObj != null)
        {

            // The target is exactly one slot from the current x; for example, from 130 with dir -1
            // and a 260 slot, the target is -130.
            _v3BeforePos = new Vector3(scrollContent.GetComponent<RectTransform>().localPosition.x, scrollContent.GetComponent<RectTransform>().localPosition.y, scrollContent.GetComponent<RectTransform>().localPosition.z);
            _v3AfterPos = new Vector3(_v3BeforePos.x + dir * _fMoveDistance, _v3BeforePos.y, _v3BeforePos.z);

            // CenterOn starts before this coroutine ends, and both run up to their first yield
            // inside the StartCoroutine call, so when isTouchFlag is set the whole step finishes
            // at once.
            StartCoroutine(CenterOn(dir));

            yield break;
        }
        else {
            isWaitRotate = false;
        }
    }

    /// <summary>
    /// Slides the content to _v3AfterPos, then reorders the banner siblings by one so the content
    /// can jump back to contentCorrectPos, and finally updates the dots.
    /// </summary>
    private IEnumerator CenterOn(int dir = 1)
    {
        if(dir == -1)
        {
            // The animation is skipped while a touch is held; in that case WaitBackAnim has
            // already moved the content itself.
            if(!isTouchFlag)
            {
                while(_v3AfterPos.x < scrollContent.GetComponent<RectTransform>().localPosition.x)
                {
                    var _fMoveNowPos = scrollContent.GetComponent<RectTransform>().localPosition.x + dir * (_fMoveDistance * (Time.deltaTime / _fMoveTime));//スクロールを移動していく
                    // The last frame is clamped to the target and the loop exits without yielding,
                    // so the reorder below happens in that same frame.
                    if(_fMoveNowPos < _v3AfterPos.x)
                    {

                        _fMoveNowPos = _v3AfterPos.x;//移動しすぎないように距離を調整
                        scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(_fMoveNowPos, _v3AfterPos.y, _v3AfterPos.z);

                        break;
                    }
                    scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(_fMoveNowPos, _v3AfterPos.y, _v3AfterPos.z);

                    yield return null;
                }
            }

            // Moves the first child to the end: the Transform enumerator walks by child index, so
            // with A,B,C,D each later child shifts down one place in turn, giving B,C,D,A, which
            // matches the content having slid one slot left.
            int _cnt = 0;
            foreach(Transform childObj in scrollContent.transform)
            {
                if(_cnt == 0) {
                    _cnt ++;
                    continue;
                }
                childObj.gameObject.transform.SetSiblingIndex(_cnt - 1);
                _cnt ++;
            }
        }
        else if(dir == 1)
        {
            if(!isTouchFlag)
            {
                while(_v3AfterPos.x > scrollContent.GetComponent<RectTransform>().localPosition.x)
                {
                    var _fMoveNowPos = scrollContent.GetComponent<RectTransform>().localPosition.x + dir * (_fMoveDistance * (Time.deltaTime / _fMoveTime));//スクロールを移動していく
                    if( _fMoveNowPos > _v3AfterPos.x )
                    {
                        _fMoveNowPos = _v3AfterPos.x;//移動しすぎないように距離を調整
                        scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(_fMoveNowPos, _v3AfterPos.y, _v3AfterPos.z);
                        break;
                    }
                    scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(_fMoveNowPos, _v3AfterPos.y, _v3AfterPos.z);

                    yield return null;
                }
            }

            // For dir 1, the banner children are reordered by sibling index: the last one found
            // goes to index 0, and the n-th one found, counting from 1, goes to index n + 1.
            int _cntMax = 0;
            _cntMax = scrollContent.GetComponentsInChildren<BannerParameterComponent>().Length;
            int _cnt = 1;

            if(_cntMax > 0)
            {
                foreach(BannerParameterComponent childObj in scrollContent.GetComponentsInChildren<BannerParameterComponent>())
                {
                    if(_cnt == _cntMax) {
                        childObj.gameObject.transform.SetSiblingIndex(0);
                    }
                    else {
                        childObj.gameObject.transform.SetSiblingIndex(_cnt + 1);
                    }
                    _cnt ++;
                }
            }
        }
        // Returns the content to rest after the reorder; this is skipped during a touch, where
        // WaitBackAnim resets it instead.
        if(!isTouchFlag) {
            scrollContent.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(contentCorrectPos, 0.0f, 0.0f);
        }

        // Dots are updated in every case, touch or not.
        SetDotView(dotObjList, showingBannerIndex);

        // Clearing isWaitRotate here lets LateUpdate start the next timer; during a touch,
        // WaitBackAnim clears it instead.
        if(!isTouchFlag) {
            isWaitRotate = false;
        }
    }

	/// <summary>
	/// Hides the enable image and shows the disable image on each dot, then swaps them on the dot
	/// at enableIndex; an index at or past the count leaves every dot disabled.
	/// </summary>
	public void SetDotView(List<GameObject> dotObjList, int enableIndex)
    {
		Image enableDotImage = null;
		Image disableDotImage = null;
		foreach(var item in dotObjList)
        {
            // A null entry ends the method at once, leaving that dot, all later ones and the
            // highlighted dot unchanged.
            if(item == null) {
                return;
            }
            enableDotImage = item.transform.Find(Const_EnableDot).gameObject.GetComponent<Image>();
            disableDotImage = item.transform.Find(Const_DisableDot).gameObject.GetComponent<Image>();
			enableDotImage.enabled = false;
			disableDotImage.enabled = true;
		}
        if(dotObjList.Count <= enableIndex) {
            return;
        }
        enableDotImage = dotObjList[enableIndex].transform.Find(Const_EnableDot).gameObject.GetComponent<Image>();
        disableDotImage = dotObjList[enableIndex].transform.Find(Const_DisableDot).gameObject.GetComponent<Image>();
		enableDotImage.enabled = true;
		disableDotImage.enabled = false;
	}
}
