/*
 * Runs a looping, horizontally sliding banner carousel with page dots. Start runs initBanner,
 * which filters and orders home-banner records by server time and display order, clones a banner
 * template and a dot template for each record, and marks the component initialized. After that,
 * LateUpdate keeps a by-name startRotate coroutine armed; it waits for the current banner's
 * display time and calls moveBanner(-1). moveBanner advances showingBannerIndex and hands the
 * slide to CenterOn, which reorders the content's children, snaps the content back to its rest x
 * and refreshes the dots. OnTouchBanner, OnDragBanner and OffTouchBanner drag the content
 * directly, and WaitBackAnim then settles it as a flick, a multi-step move or a spring-back, with
 * isTouchFlag and isWaitRotate gating rotation against touch.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Needs a child named ScrollContent that holds the banners and a sibling named DotsArea whose
/// ScrollView/ScrollContent receives the dots. Both templates are loaded from Resources under the
/// Graphics/Home/Prefab path.
/// </summary>
public class SlideBanner : MonoBehaviour
{
    GameObject bannersObj;
    GameObject dotsAreaObj;
    GameObject bannerScrollBar;
    /// <summary>
    /// scrollContent and bannersObj resolve to the same ScrollContent child. Changing its local x
    /// therefore moves every banner at once, and its sibling order is the order the banners appear
    /// in.
    /// </summary>
    GameObject scrollContent;
    private const string Path_MyRoom_Prefabs_Hierarchy = "Graphics/Home/Prefab/";

    //=======================================
    // 定数
    //=======================================
    /// <summary>
    /// 動かすバナーの距離
    /// </summary>
    private float _fMoveDistance = 260f;
    /// <summary>
    /// 動かす時間(秒)
    /// </summary>
    private float _fMoveTime = 0.2f;

    /// <summary>
    /// Index of the lit dot and of the bannerObjList entry whose display time startRotate waits on.
    /// moveBanner steps it and wraps it between 0 and dotObjList.Count - 1.
    /// </summary>
    private int showingBannerIndex = 0;
    private bool isScrolling = false;

    ///== バナー情報 ==
    /// <summary>
    /// バナーのイメージオブジェクト配列
    /// </summary>
    private List<GameObject> bannerObjList = new List<GameObject>();
    /// <summary>
    /// バナーのボタン配列
    /// </summary>
    private List<Button> bannerButtonList = new List<Button>();
    /// <summary>
    /// Incremented once per banner created in initBanner. A value of 0 or 1 disables auto rotation
    /// and all touch handling, and a value of exactly 2 selects the shortened slide paths in
    /// WaitBackAnim.
    /// </summary>
    private int bannerCount = 0;
    /// <summary>
    /// スクロールに合わせて帰る中央位置
    /// </summary>
    private float contentCorrectPos;
    /// <summary>
    /// False until the first LateUpdate after initialization. That frame places the content at
    /// contentCorrectPos once, before any rotation can start.
    /// </summary>
    private bool isGetCorrectPos;

    /// <summary>
    /// ドットバーの子要素オブジェクト
    /// </summary>
    private List<GameObject> dotObjList = new List<GameObject>();
    private const string Const_Base_EventBannerObj = "BannerNode";
    private const string Const_Base_DotObj = "Base_DotObj";
    //== オブジェクト名 ==
    private const string Const_Banners = "Banner";
    private const string Const_DotsArea = "DotsArea";
    /// <summary>
    /// Clone names are this prefix plus a four-digit index; index 3 gives EventBanner_0003.
    /// Const_Dot is used the same way for dots.
    /// </summary>
    private const string Const_EventBanner = "EventBanner";
    private const string Const_Dot = "Dot";

    //== メソッド名 ==
    private const string Method_startRotate = "startRotate";

    //== Obj名 ==
    private const string Const_EnableDot = "EnableDot";
    /// <summary>
    /// Child names looked up inside every dot. Each dot shows exactly one of these two images once
    /// SetDotView has run.
    /// </summary>
    private const string Const_DisableDot = "DisableDot";
    //=======================================
    // 変数
    //=======================================
    private bool isInit = false;
    /// <summary>
    /// Set when LateUpdate starts startRotate. It stays true until CenterOn, WaitBackAnim or a
    /// failing moveBanner clears it, and while it is true LateUpdate starts no new rotation.
    /// </summary>
    private bool isWaitRotate = false;

    //== バナー ==
    /// <summary>
    /// フリック開始位置
    /// </summary>
    private Vector3 v3StartPos = Vector3.zero;
    /// <summary>
    /// フリック終了位置
    /// </summary>
    private Vector3 v3EndPos = Vector3.zero;
    /// <summary>
    /// バナーが移動する前の位置
    /// </summary>
    private Vector3 _v3BeforePos;
    /// <summary>
    /// バナーが移動した後の位置
    /// </summary>
    private Vector3 _v3AfterPos;

    //== スワイプ ==
    /// <summary>
    /// スワイプして移動した距離の合計
    /// </summary>
    private float fSwipeDistance = 0f;
    /// <summary>
    /// スワイプしている時間
    /// </summary>
    private float fSwipeTime = 0f;
    /// <summary>
    /// 1,-1 = スワイプ方向(現時点で移動したバナー)
    /// </summary>
    private int fSwipeDir = 0;
    /// <summary>
    /// スワイプでバナーを移動させることができる最低距離
    /// </summary>
    private float fSwipeLimitDistance = 0.15f;
    /// <summary>
    /// スワイプでバナーを移動させることができる最低時間
    /// </summary>
    private float fSwipeLimitTime = 0.3f;

    /// <summary>
    /// Set by OnTouchBanner and cleared only at the end of WaitBackAnim. While it is set,
    /// LateUpdate and startRotate do not rotate, and CenterOn skips its own slide and position
    /// reset so the drag code keeps control of the content.
    /// </summary>
    private bool isTouchFlag = false;

    void Awake()
    {

    }

    void Start()
    {
        // initBanner contains no yield that waits, so it runs to completion inside this call; it
        // sets isInit only after the banners exist, and not at all if it stops early.
        StartCoroutine(initBanner());
    }

    void OnDestroy()
    {
        // StopCoroutine with a string stops only coroutines that were started with the same
        // string, which is why LateUpdate also starts startRotate by name.
        StopCoroutine(Method_startRotate);
    }

    void Update()
    {

    }

    // 描画開始直前に呼ばれる
    void LateUpdate()
    {
        // 処理がまだ完了していなかったら処理しない
        if (!isInit)
        {
            return;
        }

        // 処理済みチェック
        if (!this.isGetCorrectPos)
        {
            // Applied only once. For an even banner count the content rests half a step to the
            // right (130 with the 260 step); for an odd count it rests at 0.
            scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(contentCorrectPos, 0f, 0f);
            this.isGetCorrectPos = true;
        }
        else
        {
            if (isTouchFlag)
                return;

            if (bannerCount <= 1)   // バナーが1つの場合は自動回転させない
                return;

            // isWaitRotate keeps the timer from restarting every frame, and stopping before
            // starting ensures that at most one by-name startRotate is running.
            if (!this.isWaitRotate)
            {
                this.isWaitRotate = true;

                StopCoroutine(Method_startRotate);
                StartCoroutine(Method_startRotate);
            }
        }
    }

    /// <summary>
    /// Finds the banner and dot containers, then prepares one dot template (sprites from the
    /// uiparts bundle, both images hidden) and one banner template. It reads every M_HOME_BANNER
    /// record, keeps those inside their display window, sorts and rotates them, and clones both
    /// templates for each record. Any early yield break leaves isInit false, so LateUpdate never
    /// acts.
    /// </summary>
    IEnumerator initBanner()
    {
        //== バナーとドットのエリアをシーン内から検索し取得 ==
        scrollContent = this.gameObject.transform.Find("ScrollContent").gameObject;
        showingBannerIndex = 0;
        dotsAreaObj = this.gameObject.transform.parent.transform.Find(Const_DotsArea).gameObject;
        if (dotsAreaObj == null)
        {
            yield break;
        }
        bannersObj = this.gameObject.transform.Find("ScrollContent").gameObject;
        if (bannersObj == null)
        {
            yield break;
        }

        AssetBundle _tmp_AssetBundle = null;
        Sprite _tmp_Sprite = null;

        //== ドットの子要素をロード ==
        GameObject _Base_DotObj = (GameObject)Resources.Load(Path_MyRoom_Prefabs_Hierarchy + Const_Base_DotObj);
        if (_Base_DotObj == null)    // ドットの子要素が読み込めなかった場合は終了
        {
            yield break;
        }
        GameObject _DotObj = Instantiate(_Base_DotObj) as GameObject;
        _DotObj.transform.localScale = Vector3.one;
        // The template stays parented directly under DotsArea; only its clones go into
        // DotsArea/ScrollView/ScrollContent, and the template is destroyed after cloning.
        _DotObj.transform.SetParent(dotsAreaObj.transform);     // ドットのエリアのオブジェクトの子要素に作成したバナーを追加

        Image _enableDotImage = _DotObj.transform.Find(Const_EnableDot).gameObject.GetComponent<Image>();
        Image _disableDotImage = _DotObj.transform.Find(Const_DisableDot).gameObject.GetComponent<Image>();
        _tmp_AssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
        _tmp_Sprite = null;
        // Sprite names are the asset name plus ".png". A sprite that fails to load leaves the
        // prefab's own image in place.
        _tmp_Sprite = _tmp_AssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_PageDot_Disable"));
        if (_tmp_Sprite != null)
        {
            _disableDotImage.sprite = _tmp_Sprite;
        }
        _tmp_Sprite = null;
        _tmp_Sprite = _tmp_AssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_PageDot_Enable"));
        if (_tmp_Sprite != null)
        {
            _enableDotImage.sprite = _tmp_Sprite;
        }
        // Both images start hidden on the template and therefore on every clone; SetDotView later
        // shows one of them on each dot.
        _enableDotImage.enabled = false;
        _disableDotImage.enabled = false;

        //== バナーのベースオブジェクトをロード ==
        GameObject _Base_EventBannerObj = (GameObject)Resources.Load(Path_MyRoom_Prefabs_Hierarchy + Const_Base_EventBannerObj);
        if (_Base_EventBannerObj == null
            || bannersObj == null)
        {
            yield break;
        }

        GameObject _EventBanner = Instantiate(_Base_EventBannerObj) as GameObject;
        _EventBanner.transform.localScale = Vector3.one;
        // The banner template sits in the content only while clones are made from it. When no
        // record passes the filter, neither template is destroyed.
        _EventBanner.transform.SetParent(bannersObj.transform);     // バナーのエリアのオブジェクトの子要素に作成したバナーを追加

        _EventBanner.transform.localScale = Vector3.one;

        //== バナー情報取得 ==
        List<M_HOME_BANNER> bannerDatas = Singleton<MC_LocalData>.getInstance.loadData<M_HOME_BANNER>(null, MC_LocalData.E_CONDITION.AND);

        // The display window is checked against server time from MC_Clock, not against the device
        // clock.
        DateTime nowServerTime = MC_Clock.getServerTime();
        List<M_HOME_BANNER> _tNewBannerDatas = new List<M_HOME_BANNER>();
        foreach (var bannerData in bannerDatas)
        {
            DateTime startDateTime;     //  開始日時
            if (!DateTime.TryParse(bannerData.START_DATE, out startDateTime))    //  開始日時が空白の可能性が有るため、変換出来なかった場合は最小値の日時にする
            {
                startDateTime = DateTime.MinValue;
            }
            DateTime endDateTime;       //  終了日時
            if (!DateTime.TryParse(bannerData.END_DATE, out endDateTime))    //  終了日時が空白の可能性が有るため、変換出来なかった場合は最大値の日時にする
            {
                endDateTime = DateTime.MaxValue;
            }
            //== 表示期間中のものかをチェック、表示フラグをチェック ==
            if (startDateTime <= nowServerTime && nowServerTime <= endDateTime
                    && bannerData.UPPER_DISPLAY_FLAG == 0)
            {
                // Both bounds are inclusive, and the record is kept only when UPPER_DISPLAY_FLAG
                // is 0.
                _tNewBannerDatas.Add(bannerData);
            }
        }

        if (_tNewBannerDatas != null
            && _tNewBannerDatas.Count > 0)
        {
            // Sorts by ascending ORDER_NUM; among records with equal ORDER_NUM, the larger
            // BANNER_ID comes first.
            _tNewBannerDatas.Sort((a, b) =>
            {
                if (a.ORDER_NUM < b.ORDER_NUM)
                {
                    return -1;
                }
                else if (a.ORDER_NUM == b.ORDER_NUM)
                {
                    if (a.BANNER_ID > b.BANNER_ID)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return 1;
                }
            });

            if (_tNewBannerDatas.Count >= 3)
            {
                // Count / 2 is already integer division, so Floor does not change the result; 5
                // records give 2.
                int _tCorrectNum = (int)Mathf.Floor(_tNewBannerDatas.Count / 2);

                List<M_HOME_BANNER> _t = new List<M_HOME_BANNER>();
                // Rotates the sorted list so that the items after index _tCorrectNum lead and the
                // rest follow, keeping the count unchanged. With 5 sorted items 0..4 the result is
                // 3,4,0,1,2, which puts the top-ordered item in the middle slot. With 4 items the
                // result is 3,0,1,2.
                for (int i = (_tCorrectNum + 1); i < _tNewBannerDatas.Count; i++)
                {
                    // 前半のデータ
                    _t.Add(_tNewBannerDatas[i]);
                }
                // The two branches differ by one iteration so that both loops together always add
                // Count items. For 4 records the first loop adds 1 and this one 3; for 5 records
                // the first adds 2 and the odd branch 3.
                if (_tNewBannerDatas.Count % 2 == 0)
                {
                    for (int i = 1; i <= (_tNewBannerDatas.Count - _tCorrectNum + 1); i++)
                    {
                        // 後半のデータ
                        _t.Add(_tNewBannerDatas[i - 1]);
                    }
                }
                else
                {
                    for (int i = 1; i <= (_tNewBannerDatas.Count - _tCorrectNum); i++)
                    {
                        // 後半のデータ
                        _t.Add(_tNewBannerDatas[i - 1]);
                    }
                }

                _tNewBannerDatas = new List<M_HOME_BANNER>(_t);
            }

            for (int i = 0; i < _tNewBannerDatas.Count; i++)
            {
                //== ドットの数分ドットオブジェクトを作成 ==
                GameObject _DotObj2 = Instantiate(_DotObj) as GameObject;
                // D4 pads the index with zeros, so i = 7 gives Dot_0007. Dots are created in the
                // same order as banners, so dot i and bannerObjList[i] share an index.
                _DotObj2.name = Const_Dot + "_" + i.ToString("D4");
                _DotObj2.transform.localScale = Vector3.one;
                _DotObj2.transform.SetParent(dotsAreaObj.transform.Find("ScrollView").Find("ScrollContent").transform);     // ドットのエリアのオブジェクトの子要素に作成したバナーを追加
                _DotObj2.transform.localScale = Vector3.one;
                dotObjList.Add(_DotObj2);

                //== バナー情報が取得できていれば画像等を取得して画像を差し替える ==
                M_HOME_BANNER m = _tNewBannerDatas[i];

                // bannerCount ends equal to the number of banner clones added, unless the loop
                // stops at a clone that has no BannerParameterComponent.
                bannerCount++;

                GameObject _EventBanner2 = Instantiate(_EventBanner) as GameObject;
                _EventBanner2.name = Const_EventBanner + "_" + i.ToString("D4");
                _EventBanner2.transform.localScale = Vector3.one;
                _EventBanner2.transform.SetParent(bannersObj.transform);     // バナーのエリアのオブジェクトの子要素に作成したバナーを追加
                _EventBanner2.transform.localScale = Vector3.one;
                bannerObjList.Add(_EventBanner2);
                bannerButtonList.Add(_EventBanner2.GetComponent<Button>());
                BannerParameterComponent _bannerParam = _EventBanner2.GetComponent<BannerParameterComponent>();
                if (_bannerParam == null)
                {
                    // Stopping here leaves isInit false, so LateUpdate never positions or rotates
                    // the carousel.
                    yield break;
                }

                // The record's fields are copied onto the clone; startRotate later reads
                // displaySeconds from this component.
                _bannerParam.bannerId = m.BANNER_ID;
                _bannerParam.moveType = m.MOVE_TYPE;
                _bannerParam.moveValue = m.MOVE_VALUE;
                _bannerParam.displaySeconds = m.DISPLAY_SECONDS;
                _bannerParam.orderNum = m.ORDER_NUM;
                _bannerParam.assetPath = m.ASSET_PATH;
                _bannerParam.assetName = m.ASSET_NAME;
                _bannerParam.startDate = m.START_DATE;
                _bannerParam.endDate = m.END_DATE;

                if (m.ASSET_PATH != null && m.ASSET_NAME != null && _EventBanner2 != null)
                {
                    Image _image = _EventBanner2.GetComponent<Image>();
                    if (_image != null)
                    {
                        _image.sprite = null;
                        _tmp_AssetBundle = null;
                        _tmp_Sprite = null;

                        // The bundle name is ASSET_PATH in lower case and the sprite name is
                        // ASSET_NAME plus ".png". The image was cleared just before, so a sprite
                        // that fails to load leaves it empty.
                        _tmp_AssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(m.ASSET_PATH.ToLower());
                        _tmp_Sprite = _tmp_AssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", m.ASSET_NAME));
                        if (_tmp_Sprite != null)
                        {
                            _image.sprite = _tmp_Sprite;
                        }
                    }
                }
            }

            // Destroy takes effect at the end of the frame, after which only the per-record clones
            // remain in the two containers.
            Destroy(_DotObj);
            Destroy(_EventBanner);
            // Sets the content's rest x: 260 / 2 = 130 for 4 banners and 0 for 3 banners.
            // LateUpdate, the touch code and CenterOn all snap back to this value.
            if (bannerCount % 2 == 0)
            {
                this.contentCorrectPos = _fMoveDistance / 2;
            }
            else
            {
                this.contentCorrectPos = 0f;
            }

            // showingBannerIndex is 0 here, so the first dot is lit.
            SetDotView(dotObjList, showingBannerIndex);
        }

        // Also reached when no record passed the filter; bannerCount is then 0, and the count
        // checks block both rotation and touch.
        isInit = true;
    }

    /// <summary>
    /// Performs one rotation step: it waits for the current banner's displaySeconds, then advances
    /// with moveBanner(-1). isWaitRotate stays true meanwhile, so LateUpdate starts nothing new,
    /// and OnDragBanner cancels the wait by name. moveBanner is started from an enumerator rather
    /// than by name, so stopping startRotate does not stop a move already begun.
    /// </summary>
    IEnumerator startRotate()
    {
        // A touch already in progress cancels this step before the wait begins.
        if (isTouchFlag)
            yield break;

        int _nowBannerIndex = showingBannerIndex;

        if (bannerObjList.Count <= _nowBannerIndex)
        {
            yield break;
        }
        GameObject _nowBannerObj = bannerObjList[_nowBannerIndex];
        if (_nowBannerObj == null)
        {
            yield break;
        }
        BannerParameterComponent _nowBannerParam = _nowBannerObj.GetComponent<BannerParameterComponent>();
        if (_nowBannerParam != null)
        {
            // displaySeconds of 5 waits 5 seconds; a value of 0 falls back to 3 seconds.
            int _waitTime = 3;
            if (_nowBannerParam.displaySeconds != 0)
            {
                _waitTime = _nowBannerParam.displaySeconds;
            }

            yield return new WaitForSeconds(_waitTime);
            // dir -1 moves the content one step left and advances showingBannerIndex by one.
            StartCoroutine(moveBanner(-1));
        }
    }

    public void OnChangeBannerScrollBar()
    {
        if (isScrolling == false)
            this.isScrolling = true;
    }

    /// <summary>
    /// バナーをタッチした時の処理
    /// </summary>
    public void OnTouchBanner()
    {
        if (bannerCount <= 1)   // バナーが1つの場合は、スクロールさせない
            return;

        // Setting this flag blocks LateUpdate from arming rotation and keeps CenterOn from moving
        // the content until WaitBackAnim finishes. The swipe accumulators restart for the new
        // gesture.
        isTouchFlag = true;

        // Input.mousePosition is in screen pixels; OnDragBanner measures each drag step from this
        // point.
        this.v3StartPos = Input.mousePosition;
        this.fSwipeTime = 0f;
        this.fSwipeDistance = 0f;
        this.fSwipeDir = 0;
    }

    /// <summary>
    /// バナーをドラッグした時の処理
    /// </summary>
    public void OnDragBanner()
    {
        if (bannerCount <= 1)   // バナーが1つの場合は、スクロールさせない
            return;

        // Cancels any pending rotation wait. Clearing isWaitRotate lets LateUpdate arm a new one
        // once isTouchFlag is cleared.
        StopCoroutine(Method_startRotate);
        isWaitRotate = false;

        this.v3EndPos = Input.mousePosition;
        // The delta since the previous drag event is applied to the content unchanged; dragging
        // from x 100 to 140 moves the content 40 units right.
        float _nowSwipeDistance = (this.v3EndPos.x - this.v3StartPos.x);
        Vector3 _tmp_v3NowBanenrPos = scrollContent.GetComponent<RectTransform>().localPosition;
        scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(_tmp_v3NowBanenrPos.x + _nowSwipeDistance, _tmp_v3NowBanenrPos.y, _tmp_v3NowBanenrPos.z);

        int nowSwipeDir = 1;
        if (_nowSwipeDistance < 0)
            nowSwipeDir = -1;

        // Accumulates distance and time only while successive steps keep the same direction and
        // move at least 1 pixel. A reversal or a smaller step resets both to zero, and
        // WaitBackAnim uses the totals to detect a flick.
        if (fSwipeDir != nowSwipeDir)
        {
            fSwipeTime = 0f;
            fSwipeDistance = 0f;
            fSwipeDir = nowSwipeDir;
        }
        else if ((_nowSwipeDistance * nowSwipeDir) < 1f)    // 威力が1以下なら計算しない
        {
            fSwipeTime = 0f;
            fSwipeDistance = 0f;
            fSwipeDir = nowSwipeDir;
        }
        else
        {
            fSwipeDistance += (_nowSwipeDistance * nowSwipeDir);
            fSwipeTime += Time.deltaTime;
        }

        // The end point becomes the next start point, so each call measures only the newest step.
        this.v3StartPos = this.v3EndPos;
        this.v3EndPos = Vector3.zero;
    }

    /// <summary>
    /// バナータッチを離した時の処理
    /// </summary>
    public void OffTouchBanner()
    {
        if (bannerCount <= 1)   // バナーが1つの場合は、スクロールさせない
            return;

        // スワイプの方向
        Vector3 _tmp_v3NowBanenrPos = scrollContent.GetComponent<RectTransform>().localPosition;
        // dir is -1 when the content was dragged left of its rest x, and 1 otherwise, including
        // when it sits exactly at rest.
        int dir = 1;
        if (_tmp_v3NowBanenrPos.x < contentCorrectPos)
            dir = -1;

        // 中央から決められた移動する幅以下の位置にあるのかを取得
        float nowBannerCorrect = (_tmp_v3NowBanenrPos.x - contentCorrectPos) * dir;

        // With rest 0 and the content at -390, dir is -1 and the offset is 390. 390 / 260 = 1.5
        // gives movCnt 2 (Mathf.Round rounds halves to even) and movFloorCnt 1. At -200 the ratio
        // is 0.77, giving movCnt 1 and movFloorCnt 0.
        int movCnt = (int)Mathf.Round((nowBannerCorrect / _fMoveDistance));     // 何回分移動するか(小数点以下を四捨五入)
        int movFloorCnt = (int)Mathf.Floor((nowBannerCorrect / _fMoveDistance));    // 何回分移動するか(小数点切り捨て)

        StartCoroutine(WaitBackAnim(dir, nowBannerCorrect, movCnt, movFloorCnt));
    }

    /// <summary>
    /// Settles the content after release. A quick flick with an offset under half a step slides one
    /// step in dir and advances. Otherwise an offset of at least half a step (nMovCnt &gt; 0)
    /// advances nMovCnt banners, and anything smaller springs back to rest. Every slide moves at
    /// 260 / 0.2 = 1300 units per second, clamped at its target, and every path ends at
    /// contentCorrectPos.
    /// </summary>
    private IEnumerator WaitBackAnim(int dir, float fMovDis, int nMovCnt, int nMovFloorCnt)
    {
        // Each counted drag step adds at least 1, so any nonzero accumulated distance exceeds
        // 0.15. In practice the time limit and the half-step offset decide whether the release
        // counts as a flick.
        if (fSwipeLimitDistance < fSwipeDistance && fSwipeLimitTime > fSwipeTime
                && fMovDis < (_fMoveDistance / 2))    // スワイプした時間
        {
            if (dir == -1)
            {
                // 左に移動するとき
                while ((dir * _fMoveDistance + contentCorrectPos) < scrollContent.GetComponent<RectTransform>().localPosition.x)
                {
                    float _fMoveNowPos = scrollContent.GetComponent<RectTransform>().localPosition.x + (dir) * (_fMoveDistance * (Time.deltaTime / _fMoveTime));

                    if (_fMoveNowPos < (dir * _fMoveDistance + contentCorrectPos))
                    {
                        _fMoveNowPos = (dir * _fMoveDistance + contentCorrectPos);
                    }

                    scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(
                        _fMoveNowPos,
                        _v3AfterPos.y,
                        _v3AfterPos.z);

                    yield return null;
                }
            }
            else
            {
                // With exactly two banners, a rightward flick returns the content only to rest
                // instead of moving it a full step.
                if (bannerCount == 2)
                {
                    while ((contentCorrectPos) > scrollContent.GetComponent<RectTransform>().localPosition.x)
                    {
                        // バナーの数が２つの場合は次のバナーの手前までだけ移動
                        float _fMoveNowPos = scrollContent.GetComponent<RectTransform>().localPosition.x + (dir) * (_fMoveDistance * (Time.deltaTime / _fMoveTime));

                        if (_fMoveNowPos > (contentCorrectPos))
                        {
                            _fMoveNowPos = (contentCorrectPos);
                        }

                        scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(
                            _fMoveNowPos,
                            _v3AfterPos.y,
                            _v3AfterPos.z);

                        yield return null;
                    }
                }
                else
                {
                    while ((dir * _fMoveDistance + contentCorrectPos) > scrollContent.GetComponent<RectTransform>().localPosition.x)
                    {
                        float _fMoveNowPos = scrollContent.GetComponent<RectTransform>().localPosition.x + (dir) * (_fMoveDistance * (Time.deltaTime / _fMoveTime));

                        if (_fMoveNowPos > (dir * _fMoveDistance + contentCorrectPos))
                        {
                            _fMoveNowPos = (dir * _fMoveDistance + contentCorrectPos);
                        }

                        scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(
                            _fMoveNowPos,
                            _v3AfterPos.y,
                            _v3AfterPos.z);

                        yield return null;
                    }
                }
            }

            // CenterOn, started inside moveBanner, runs at once because it reaches no yield.
            // isTouchFlag is still true at that point, so CenterOn skips its slide and position
            // reset and only reorders children and dots; the snap below places the content
            // instead.
            RectTransform _contentRectTransform = scrollContent.GetComponent<RectTransform>();

            StartCoroutine(moveBanner(dir));  // バナーを移動させる

            _contentRectTransform.anchoredPosition = Vector2.zero;
            _contentRectTransform.localPosition = new Vector3(contentCorrectPos, 0f, 0f);
        }
        else if (nMovCnt > 0)
        {
            // 通常の移動

            for (int i = nMovCnt; i > 1; i--)
            {
                // All but the last of nMovCnt steps are applied immediately, and each one
                // reindexes and reorders the children synchronously through moveBanner and
                // CenterOn. With nMovCnt 2, one step runs here and one after the slide.
                StartCoroutine(moveBanner(dir));  // バナーを移動させる
            }

            // The branches below slide the content to one step from rest in dir. When the
            // remainder was under half a step (movCnt equals movFloorCnt) the content is past that
            // point and moves back; otherwise it has not reached the point and moves on.
            if (dir == -1)
            {
                if (nMovCnt == nMovFloorCnt)
                {
                    // 左に移動するとき
                    while ((dir * _fMoveDistance + contentCorrectPos) > scrollContent.GetComponent<RectTransform>().localPosition.x)
                    {
                        float _fMoveNowPos = scrollContent.GetComponent<RectTransform>().localPosition.x - (dir) * (_fMoveDistance * (Time.deltaTime / _fMoveTime));

                        if (_fMoveNowPos > (dir * _fMoveDistance + contentCorrectPos))
                        {
                            _fMoveNowPos = (dir * _fMoveDistance + contentCorrectPos);
                        }

                        scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(
                            _fMoveNowPos,
                            _v3AfterPos.y,
                            _v3AfterPos.z);

                        yield return null;
                    }
                }
                else
                {
                    // 過剰分を戻す
                    while ((dir * _fMoveDistance + contentCorrectPos) < scrollContent.GetComponent<RectTransform>().localPosition.x)
                    {
                        float _fMoveNowPos = scrollContent.GetComponent<RectTransform>().localPosition.x + (dir) * (_fMoveDistance * (Time.deltaTime / _fMoveTime));

                        if (_fMoveNowPos < (dir * _fMoveDistance + contentCorrectPos))
                        {
                            _fMoveNowPos = (dir * _fMoveDistance + contentCorrectPos);
                        }

                        scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(
                            _fMoveNowPos,
                            _v3AfterPos.y,
                            _v3AfterPos.z);

                        yield return null;
                    }
                }
            }
            else
            {
                // 通常の移動
                if (nMovCnt == nMovFloorCnt)
                {
                    while ((dir * _fMoveDistance + contentCorrectPos) < scrollContent.GetComponent<RectTransform>().localPosition.x)
                    {
                        // 過剰分を戻す
                        float _fMoveNowPos = scrollContent.GetComponent<RectTransform>().localPosition.x - (dir) * (_fMoveDistance * (Time.deltaTime / _fMoveTime));

                        if (_fMoveNowPos < (dir * _fMoveDistance + contentCorrectPos))
                        {
                            _fMoveNowPos = (dir * _fMoveDistance + contentCorrectPos);
                        }

                        scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(
                            _fMoveNowPos,
                            _v3AfterPos.y,
                            _v3AfterPos.z);

                        yield return null;
                    }
                }
                else
                {
                    // Same two-banner limit as the flick path: the content returns only to rest.
                    if (bannerCount == 2)
                    {
                        while ((contentCorrectPos) > scrollContent.GetComponent<RectTransform>().localPosition.x)
                        {
                            // バナーの数が２つの場合は次のバナーの手前までだけ移動
                            float _fMoveNowPos = scrollContent.GetComponent<RectTransform>().localPosition.x + (dir) * (_fMoveDistance * (Time.deltaTime / _fMoveTime));

                            if (_fMoveNowPos > (contentCorrectPos))
                            {
                                _fMoveNowPos = (contentCorrectPos);
                            }

                            scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(
                                _fMoveNowPos,
                                _v3AfterPos.y,
                                _v3AfterPos.z);

                            yield return null;
                        }
                    }
                    else
                    {
                        while ((dir * _fMoveDistance + contentCorrectPos) > scrollContent.GetComponent<RectTransform>().localPosition.x)
                        {
                            float _fMoveNowPos = scrollContent.GetComponent<RectTransform>().localPosition.x + (dir) * (_fMoveDistance * (Time.deltaTime / _fMoveTime));

                            if (_fMoveNowPos > (dir * _fMoveDistance + contentCorrectPos))
                            {
                                _fMoveNowPos = (dir * _fMoveDistance + contentCorrectPos);
                            }

                            scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(
                                _fMoveNowPos,
                                _v3AfterPos.y,
                                _v3AfterPos.z);

                            yield return null;
                        }
                    }
                }
            }

            RectTransform _contentRectTransform = scrollContent.GetComponent<RectTransform>();

            // The last step of the multi-step move, applied after the slide with the same
            // synchronous reorder; the content then snaps to rest.
            StartCoroutine(moveBanner(dir));  // バナーを移動させる

            _contentRectTransform.anchoredPosition = Vector2.zero;
            _contentRectTransform.localPosition = new Vector3(contentCorrectPos, 0f, 0f);
        }
        else
        {
            // 左に移動するとき
            if (dir == -1)
            {
                // Spring-back: dir -1 means the content lies left of rest, so the minus sign moves
                // it right until it is clamped at contentCorrectPos. The else branch is the mirror
                // case.
                while (contentCorrectPos > scrollContent.GetComponent<RectTransform>().localPosition.x)
                {
                    float _fMoveNowPos = scrollContent.GetComponent<RectTransform>().localPosition.x - (dir) * (_fMoveDistance * (Time.deltaTime / _fMoveTime));

                    if (_fMoveNowPos > (contentCorrectPos))
                    {
                        _fMoveNowPos = (contentCorrectPos);
                    }

                    scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(
                        _fMoveNowPos,
                        _v3AfterPos.y,
                        _v3AfterPos.z);

                    yield return null;
                }
            }
            else
            {
                while (contentCorrectPos < scrollContent.GetComponent<RectTransform>().localPosition.x)
                {
                    float _fMoveNowPos = scrollContent.GetComponent<RectTransform>().localPosition.x - (dir) * (_fMoveDistance * (Time.deltaTime / _fMoveTime));

                    if (_fMoveNowPos < (contentCorrectPos))
                    {
                        _fMoveNowPos = (contentCorrectPos);
                    }

                    scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(
                        _fMoveNowPos,
                        _v3AfterPos.y,
                        _v3AfterPos.z);

                    yield return null;
                }
            }

            scrollContent.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(contentCorrectPos, 0f, 0f);
        }

        // Clears the drag points, then waits one frame before releasing the touch gates.
        this.v3StartPos = Vector3.zero;
        this.v3EndPos = Vector3.zero;

        yield return null;

        fSwipeTime = 0f;
        fSwipeDistance = 0f;
        fSwipeDir = 0;
        this.isTouchFlag = false;
        // Clearing both flags lets the next LateUpdate start a fresh startRotate wait for the
        // banner now shown.
        this.isWaitRotate = false;
        StopCoroutine(Method_startRotate);
    }

    /// <summary>
    /// Moves the logical index one banner against dir (dir -1 to the next index, 1 to the previous)
    /// with wrap-around. It records the content's current x and a target x one step away, then
    /// starts CenterOn. It has no yield of its own, so it finishes synchronously.
    /// </summary>
    IEnumerator moveBanner(int dir)
    {
        showingBannerIndex = showingBannerIndex - dir;
        // Wraps around the dot count: with 4 dots, index 3 moved with dir -1 becomes 4 and wraps
        // to 0, and index 0 moved with dir 1 becomes -1 and wraps to 3.
        if (showingBannerIndex < 0)
        {
            showingBannerIndex = dotObjList.Count - 1;
        }
        else if (showingBannerIndex >= dotObjList.Count)
        {
            showingBannerIndex = 0;
        }

        int _nowBannerIndex = showingBannerIndex;
        if (_nowBannerIndex < 0)
        {
            _nowBannerIndex = bannerCount - 1;
        }
        if (_nowBannerIndex > (bannerCount - 1))
        {
            _nowBannerIndex = 0;
        }

        if (bannerObjList.Count <= _nowBannerIndex)
        {
            // Clearing isWaitRotate here lets LateUpdate try again on the next frame rather than
            // leaving rotation stopped.
            this.isWaitRotate = false;
            yield break;
        }
        GameObject _nowBannerObj = bannerObjList[_nowBannerIndex];
        if (_nowBannerObj != null)
        {
            //== 移動前の場所を取得 ==
            // 移動前の場所を一時保管
            _v3BeforePos = new Vector3(
                scrollContent.GetComponent<RectTransform>().localPosition.x,
                scrollContent.GetComponent<RectTransform>().localPosition.y,
                scrollContent.GetComponent<RectTransform>().localPosition.z);

            //== 移動先の場所を取得 ==
            // 移動先の場所
            _v3AfterPos = new Vector3(
                _v3BeforePos.x + (dir) * _fMoveDistance,
                _v3BeforePos.y,
                _v3BeforePos.z);

            StartCoroutine(CenterOn(dir));
        }
        else
        {
            this.isWaitRotate = false;
        }
    }

    /// <summary>
    /// When no touch is active, slides the content to _v3AfterPos. It then reorders the banner
    /// children, snaps the content back to contentCorrectPos, refreshes the dots and frees
    /// isWaitRotate. During a touch it only reorders the children and refreshes the dots.
    /// </summary>
    IEnumerator CenterOn(int dir = 1)
    {
        if (dir == -1)
        {
            // 左に移動
            if (isTouchFlag == false)
            {
                while ((_v3AfterPos.x) < scrollContent.GetComponent<RectTransform>().localPosition.x)
                {
                    // At 1300 units per second and 60 frames per second, each frame moves about
                    // 21.7 units, so a 260-unit step takes 12 frames. The frame that would pass
                    // the target clamps to it and leaves the loop.
                    float _fMoveNowPos = scrollContent.GetComponent<RectTransform>().localPosition.x + (dir) * (_fMoveDistance * (Time.deltaTime / _fMoveTime));

                    if (_fMoveNowPos < (_v3AfterPos.x))
                    {
                        _fMoveNowPos = (_v3AfterPos.x);
                        scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(
                            _fMoveNowPos,
                            _v3AfterPos.y,
                            _v3AfterPos.z);
                        break;
                    }

                    scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(
                        _fMoveNowPos,
                        _v3AfterPos.y,
                        _v3AfterPos.z);

                    yield return null;
                }
            }

            // バナー本体のソート
            int _cnt = 0;
            // Every child after the first gets a sibling index one below its loop count; with
            // children A, B, C the loop leaves B, C, A. The snap to rest that follows then shows
            // the next banner in the same place.
            foreach (Transform transform in scrollContent.transform)
            {
                if (_cnt == 0)
                {
                    _cnt++;
                    continue;
                }

                transform.gameObject.transform.SetSiblingIndex(_cnt - 1);
                _cnt++;
            }
        }
        else if (dir == 1)
        {
            if (isTouchFlag == false)
            {
                // 右に移動
                while ((_v3AfterPos.x) > scrollContent.GetComponent<RectTransform>().localPosition.x)
                {
                    float _fMoveNowPos = scrollContent.GetComponent<RectTransform>().localPosition.x + (dir) * (_fMoveDistance * (Time.deltaTime / _fMoveTime));

                    if (_fMoveNowPos > (_v3AfterPos.x))
                    {
                        _fMoveNowPos = (_v3AfterPos.x);
                        scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(
                            _fMoveNowPos,
                            _v3AfterPos.y,
                            _v3AfterPos.z);
                        break;
                    }

                    scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(
                        _fMoveNowPos,
                        _v3AfterPos.y,
                        _v3AfterPos.z);

                    yield return null;
                }
            }

            int _cntMax = 0;
            // GetComponentsInChildren returns an array, so reordering during the loop does not
            // change what is iterated. The last component found goes to sibling index 0, and each
            // other one goes to its loop count plus one.
            _cntMax = scrollContent.GetComponentsInChildren<BannerParameterComponent>().Length;

            int _cnt = 1;
            if (_cntMax > 0)
            {
                foreach (BannerParameterComponent transform in scrollContent.GetComponentsInChildren<BannerParameterComponent>())
                {
                    if (_cnt == _cntMax)
                    {
                        transform.gameObject.transform.SetSiblingIndex(0);
                    }
                    else
                    {
                        transform.gameObject.transform.SetSiblingIndex(_cnt + 1);
                    }

                    _cnt++;
                }
            }
        }

        // 位置をリセット
        if (isTouchFlag == false)       // 部分的に貼り付けているため、タッチしていないときのみセット
        {
            // Returns the content to the one rest x after every step, so the change in child order
            // is what makes the banners appear to advance.
            scrollContent.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            scrollContent.GetComponent<RectTransform>().localPosition = new Vector3(contentCorrectPos, 0f, 0f);
        }

        // ドット表示を修正
        SetDotView(dotObjList, showingBannerIndex);

        // フリックチェック等を可能にする
        if (isTouchFlag == false)
            this.isWaitRotate = false;
    }

    /// <summary>
    /// Sets every dot to its disabled image, then lights the dot at enableIndex. A null entry ends
    /// the method at once, leaving later dots unchanged and none lit. An index at or past the end
    /// leaves all dots dim. The parameter shadows the field of the same name, and every call here
    /// passes that field.
    /// </summary>
    public void SetDotView(List<GameObject> dotObjList, int enableIndex)
    {
        Image _enableDotImage = null;
        Image _disableDotImage = null;
        foreach (var _MyDot in dotObjList)
        {
            if (_MyDot == null)
            {
                return;
            }
            _enableDotImage = _MyDot.transform.Find(Const_EnableDot).gameObject.GetComponent<Image>();
            _disableDotImage = _MyDot.transform.Find(Const_DisableDot).gameObject.GetComponent<Image>();
            _enableDotImage.enabled = false;
            _disableDotImage.enabled = true;
        }

        if (dotObjList.Count <= enableIndex)
        {
            return;
        }
        _enableDotImage = dotObjList[enableIndex].transform.Find(Const_EnableDot).gameObject.GetComponent<Image>();
        _disableDotImage = dotObjList[enableIndex].transform.Find(Const_DisableDot).gameObject.GetComponent<Image>();
        _enableDotImage.enabled = true;
        _disableDotImage.enabled = false;
    }
}
