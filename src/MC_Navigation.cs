/*
 * Shows step-by-step tutorial navigation, dated information notices and weighted random tips,
 * loading the needed asset bundles before each display. setup builds a tree of tutorial records,
 * from scene to trigger to order, and a filtered tip list. drawNavigation, drawInfomation or
 * drawTips then pick entries, request their bundles and set the phase to LOAD, and update, called
 * each frame, draws once the asset manager reports no connection in progress. Closing a step calls
 * _onNaviClose, which marks the tutorial seen in the user data and then either draws the next step
 * or saves and resets after the last one; closing a tip draws another until releaseForced sets
 * NO_OPERATION.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;


/*
 *  @class  MC_Navigation
 *  @brief  ナビゲーション
*/
public class MC_Navigation : Singleton<MC_Navigation>
{
    /// <summary>
    /// Load state driven by update: WAIT does nothing, LOAD waits for bundle requests to finish
    /// before drawing, and NO_OPERATION, set by releaseForced, stops _onTipsClose from drawing
    /// another tip.
    /// </summary>
    private enum E_PHASE
    {
        WAIT,
        LOAD,
        DRAW,
        NO_OPERATION,
    };

    //! フェイズ
    private E_PHASE ePhase;

    //! ナビゲーション内容の数
    int nNaviCount;
    //! 現在表示中のナビゲーション
    int nNaviCurrent;
    //! 現在表示中のナビゲーションのキー
    string sNaviKeyCurrent;

    /// <summary>
    /// Selects how _drawNavigation finds the entry for nNaviCurrent and how _onNaviClose advances:
    /// TUTORIAL matches NAVI_ORDER, while INFOMATION and TIPS match the position in
    /// dicNaviCurrent's enumeration.
    /// </summary>
    private enum E_MODE
    {
        TUTORIAL,
        INFOMATION,
        TIPS,
    };

    //! モード
    E_MODE eMode;

    //! ナビゲーション内容
    Dictionary<string, NaviInfo> dicNaviCurrent;
    //! ナビゲーション情報
    Dictionary<string, NaviInfo> dicNaviScene_Master;

    /// <summary>
    /// Sum of RATE over listTips, built in setupTipsList; drawTips draws a number below it to pick
    /// a tip by weight, and treats 0 as nothing to show.
    /// </summary>
    int nTipsRateMax;

    /// <summary>
    /// Tip chosen by the last drawTips call, handed to the tips window once its bundle request has
    /// finished.
    /// </summary>
    M_TIPS_LIST cMTipsCurrent;

    //! Tips
    List<M_TIPS_LIST> listTips;

    //! チュートリアルのナビゲーション情報
    private class NaviInfo
    {
        /// <summary>
        /// Scene name on scene nodes, trigger key on trigger nodes, and NAVI_ORDER as a string on
        /// record nodes.
        /// </summary>
        public string sKey;   //!< キー
        /// <summary>
        /// Children: triggers under a scene, orders under a trigger, and under an order node the
        /// later records sharing that order, keyed "0", "1" and so on.
        /// </summary>
        public Dictionary<string, NaviInfo> dicNavi;    //!< 詳細
        /// <summary>
        /// The record itself; null on scene and trigger nodes.
        /// </summary>
        public M_TUTORIAL_NAVI_LIST cMTutoList;         //!< 中身
    };

    /**
     * @brief  コンストラクタ
    */
    public MC_Navigation()
    {
    }

    //! 定数
    const string DIC_KEY_ENPTY = "null";

    /**
     * @brief  表示準備
     * @return  void
    */
    private void _drawTips()
    {
        // Closing this window calls _onTipsClose, which draws another tip, so tips keep cycling
        // until releaseForced.
        Singleton<MC_TipsMng>.getInstance.addLoadTipsWindow(this.cMTipsCurrent, _onTipsClose);
    }

    /**
     * @brief  表示準備
     * @return  void
    */
    private void _drawNavigation()
    {
        // The arrow flag is set only when a later step exists and the current step's NAVI_TYPE is
        // 1, 3, 4 or 5; for example, with 3 steps and nNaviCurrent 3, nCurrent is 4 and the flag
        // stays false.
        bool bShowArrow = false;

        int nCurrent = this.nNaviCurrent + 1;
        if (nCurrent <= this.nNaviCount)
        {
            foreach (string key in this.dicNaviCurrent.Keys)
            {
                // The arrow check matches by NAVI_ORDER in every mode, even in information mode,
                // where the drawn entry is matched by position below.
                if (this.nNaviCurrent == this.dicNaviCurrent[key].cMTutoList.NAVI_ORDER)
                {
                    if (this.dicNaviCurrent[key].cMTutoList.NAVI_TYPE == 1 ||
                        this.dicNaviCurrent[key].cMTutoList.NAVI_TYPE == 3 ||
                        this.dicNaviCurrent[key].cMTutoList.NAVI_TYPE == 4 ||
                        this.dicNaviCurrent[key].cMTutoList.NAVI_TYPE == 5)
                    {
                        bShowArrow = true;
                    }
                }
            }
        }

        // i counts entries from 1 in enumeration order, which is how information and tips modes
        // find the current step; drawInfomation builds its dictionary with keys "1", "2" in the
        // order it adds them.
        int i = 0;
        foreach (string key in this.dicNaviCurrent.Keys)
        {
            i++;

            // Written for every visited key, but the loop breaks on the match, so after a draw it
            // names the drawn entry, which _onNaviClose reads to record the tutorial.
            this.sNaviKeyCurrent = key;
            // && binds tighter than ||, so this reads as tutorial mode with a matching NAVI_ORDER,
            // or information mode at the i-th entry.
            if (E_MODE.TUTORIAL == eMode && this.nNaviCurrent == this.dicNaviCurrent[key].cMTutoList.NAVI_ORDER ||
                eMode == E_MODE.INFOMATION && this.nNaviCurrent == i)
            {
                // Every branch names the prefab by joining TUTORIAL_ID, TUTORIAL_SCENE and
                // NAVI_ORDER with underscores, so 3, Home and 2 give "3_Home_2". Type 2 goes to
                // the window manager; types 4 and 5 pass whether a later step remains, and all
                // other types pass true.
                if (this.dicNaviCurrent[key].cMTutoList.NAVI_TYPE == 2)
                {
                    // 手動で終了する
                    Singleton<MC_WindowMng>.getInstance.addNavigationPrefab(this.dicNaviCurrent[key].cMTutoList.TUTORIAL_ID +
                        "_" + this.dicNaviCurrent[key].cMTutoList.TUTORIAL_SCENE + "_" + this.dicNaviCurrent[key].cMTutoList.NAVI_ORDER,
                        this.dicNaviCurrent[key].cMTutoList.NAVI_TITLE,
                        this.dicNaviCurrent[key].cMTutoList.ASSET_NAME,
                        this.dicNaviCurrent[key].cMTutoList.ASSET_PATH,
                        this.dicNaviCurrent[key].cMTutoList.NAVI_MESSAGE,
                         TextAnchor.MiddleLeft,
                        _onNaviClose);
                }
                else if (this.dicNaviCurrent[key].cMTutoList.NAVI_TYPE == 4 || this.dicNaviCurrent[key].cMTutoList.NAVI_TYPE == 5)
                {
                    // ダイアログ
                    Singleton<MC_TipsMng>.getInstance.addLoadNavigationPrefab(this.dicNaviCurrent[key].cMTutoList.TUTORIAL_ID +
                        "_" + this.dicNaviCurrent[key].cMTutoList.TUTORIAL_SCENE + "_" + this.dicNaviCurrent[key].cMTutoList.NAVI_ORDER,
                        this.dicNaviCurrent[key].cMTutoList,
                        MC_TipsMng.E_ADD_TYPE.NEXT, bShowArrow,
                        this.nNaviCurrent < this.nNaviCount, _onNaviClose);
                }
                else
                {
                    // タイマーで進む
                    Singleton<MC_TipsMng>.getInstance.addLoadNavigationPrefab(this.dicNaviCurrent[key].cMTutoList.TUTORIAL_ID +
                        "_" + this.dicNaviCurrent[key].cMTutoList.TUTORIAL_SCENE + "_" + this.dicNaviCurrent[key].cMTutoList.NAVI_ORDER,
                        this.dicNaviCurrent[key].cMTutoList,
                        MC_TipsMng.E_ADD_TYPE.NEXT, bShowArrow, true, _onNaviClose);
                }
                // Only one entry is drawn per call; the next one comes from _onNaviClose.
                break;
            }
            else if (eMode == E_MODE.TIPS && this.nNaviCurrent == i)
            {
                // Tips mode uses the same type 2 window, but other types always pass true for the
                // arrow flag and false for the next flag.
                if (this.dicNaviCurrent[key].cMTutoList.NAVI_TYPE == 2)
                {
                    // 手動で終了する
                    Singleton<MC_WindowMng>.getInstance.addNavigationPrefab(this.dicNaviCurrent[key].cMTutoList.TUTORIAL_ID +
                        "_" + this.dicNaviCurrent[key].cMTutoList.TUTORIAL_SCENE + "_" + this.dicNaviCurrent[key].cMTutoList.NAVI_ORDER,
                        this.dicNaviCurrent[key].cMTutoList.NAVI_TITLE,
                        this.dicNaviCurrent[key].cMTutoList.ASSET_NAME,
                        this.dicNaviCurrent[key].cMTutoList.ASSET_PATH,
                        this.dicNaviCurrent[key].cMTutoList.NAVI_MESSAGE,
                         TextAnchor.MiddleLeft,
                        _onNaviClose);
                }
                else
                {
                    // タイマーで進む
                    Singleton<MC_TipsMng>.getInstance.addLoadNavigationPrefab(this.dicNaviCurrent[key].cMTutoList.TUTORIAL_ID +
                        "_" + this.dicNaviCurrent[key].cMTutoList.TUTORIAL_SCENE + "_" + this.dicNaviCurrent[key].cMTutoList.NAVI_ORDER,
                        this.dicNaviCurrent[key].cMTutoList,
                        MC_TipsMng.E_ADD_TYPE.NEXT, true, false, _onNaviClose);
                }

                break;
            }
        }
    }

    /**
     * @brief  終了した
     * @return  void
    */
    void _onNaviClose(GameObject go)
    {
        // 0 means no sequence is active, as after the last step or after releaseForced, so a late
        // close does nothing.
        if (this.nNaviCurrent == 0)
        {
            return;
        }

        // 進める
        if (this.eMode == E_MODE.TUTORIAL || this.eMode == E_MODE.INFOMATION)
        {
            // Advancing before the end check means closing the last of 3 steps makes nNaviCurrent
            // 4, which exceeds nNaviCount and ends the sequence.
            this.nNaviCurrent++;

            // ユーザーデータ追加
            if (!Singleton<MC_GameData>.getInstance.dicU_Tutorial.ContainsKey(this.dicNaviCurrent[this.sNaviKeyCurrent].cMTutoList.TUTORIAL_ID.ToString()))
            {
                // Each closed step marks its TUTORIAL_ID as seen in dicU_Tutorial, which
                // drawNavigation, isNavigation_seen and drawInfomation check. A record is created
                // once per TUTORIAL_ID, and later closes only set ENABLE to 1 again.
                U_TUTORIAL cUTuto = new U_TUTORIAL();
                // Only the digits of the configured user id are kept, so "ab12c3" becomes 123;
                // Int32.Parse throws if no digits remain or the number exceeds the int range.
                cUTuto.USER_ID = Int32.Parse(Regex.Replace(Singleton<MC_Config>.getInstance.sUserId, @"[^0-9]", String.Empty));
                cUTuto.TUTORIAL_ID = this.dicNaviCurrent[this.sNaviKeyCurrent].cMTutoList.TUTORIAL_ID;
                cUTuto.NAVI_ID = this.dicNaviCurrent[this.sNaviKeyCurrent].cMTutoList.NAVI_ID;
                // The insert and update dates are copied from the step's display window, not taken
                // from the clock.
                cUTuto.INS_DATE = this.dicNaviCurrent[this.sNaviKeyCurrent].cMTutoList.DISPLAY_START_DATE;
                cUTuto.UPD_DATE = this.dicNaviCurrent[this.sNaviKeyCurrent].cMTutoList.DISPLAY_END_DATE;
                cUTuto.ENABLE = 1;
                Singleton<MC_GameData>.getInstance.dicU_Tutorial.Add(cUTuto.TUTORIAL_ID.ToString(), cUTuto);
            }
            else
            {
                Singleton<MC_GameData>.getInstance.dicU_Tutorial[this.dicNaviCurrent[this.sNaviKeyCurrent].cMTutoList.TUTORIAL_ID.ToString()].ENABLE = 1;
            }

            // 終了
            if (this.nNaviCount < this.nNaviCurrent)
            {
                // This is the only place this class saves dicU_Tutorial, so records from a
                // sequence cut short by releaseForced are not saved here.
                Singleton<MC_LocalData>.getInstance.saveData<U_TUTORIAL>(Singleton<MC_GameData>.getInstance.dicU_Tutorial);

                // Resetting to zero lets drawNavigation and drawInfomation start a new sequence
                // and makes later close callbacks return early.
                this.nNaviCount = 0;
                this.nNaviCurrent = 0;
                this.dicNaviCurrent = null;
            }
            // 過程
            else
            {
                _drawNavigation();
            }
        }
        // ランダムに切り替わる
        else if (eMode == E_MODE.TIPS)
        {
            // Random.Range with ints excludes its upper bound, so with 5 entries this picks 1 to
            // 3.
            this.nNaviCurrent = UnityEngine.Random.Range(1, this.dicNaviCurrent.Count - 1);
            _drawNavigation();
        }
    }

    /**
     * @brief  Tipsが終了した
     * @return  void
    */
    void _onTipsClose(GameObject go)
    {
        //Tipsの強制終了を行った場合
        if (this.ePhase == E_PHASE.NO_OPERATION)
        {
            return;
        }

        // Each closed tip draws a fresh random one through drawTips, which sets the phase to LOAD
        // again.
        drawTips();
    }

    /**
     * @brief  アセットバンドルの設定
     * @param [in]  sKey            キー
     * @param [in]  assetBundle     アセットバンドル
     * @return  void
    */
    void _onGetAssetBundleAPI(string sKey, AssetBundle assetBundle)
    {
        // A failed bundle load is ignored here; update still draws once the asset manager is idle.
        if (null == assetBundle)
        {
            return;
        }

        // Only the "uiparts_navigation" bundle gets the SYS load type; other bundles are left as
        // they are.
        if (sKey == "uiparts_navigation")
        {
            Singleton<AssetBundleMng>.getInstance.setLoadType(sKey, AssetBundleMng.E_LOAD_TYPE.SYS);
        }
    }

    /**
     * @brief  エリア
     * @return  int
    */
    int _getNowArea()
    {
        // Returns the first area not yet cleared in list order, or the last area when all are
        // cleared; with areas 1 and 2 cleared and area 3 not, this gives 3. No records gives 0, so
        // setupTipsList then keeps only tips with AREA_ID 0 or below.
        List<L_AREA_STATUS> listAreaStatus = Singleton<MC_LocalData>.getInstance.loadData<L_AREA_STATUS>(null, MC_LocalData.E_CONDITION.AND);
        if (null == listAreaStatus || listAreaStatus.Count == 0)
        {
            return 0;
        }

        int i = 0;
        for (; i < listAreaStatus.Count; i++)
        {
            if (listAreaStatus[i].AREA_IS_CLEAR == 0)
            {
                return listAreaStatus[i].AREA_ID;
            }
        }

        // The loop ran to the end, so i equals Count and i - 1 is the last record; Count is above
        // 0 here.
        return listAreaStatus[i - 1].AREA_ID;
    }

    /**
    * @brief   初期化
    * @return  void
    */
    public void init()
    {
        // Clears any running sequence and the master tree, so draws return false until setup runs
        // again. nTipsRateMax is left as is, but the emptied listTips makes drawTips return false.
        nNaviCount = 0;
        nNaviCurrent = 0;
        dicNaviCurrent = null;

        dicNaviScene_Master = new Dictionary<string, NaviInfo>();

        this.listTips = new List<M_TIPS_LIST>();

        this.ePhase = E_PHASE.WAIT;
    }

    /**
    * @brief   初期化
    * @return  void
    */
    public void setup(List<M_TUTORIAL_NAVI_LIST> listTutoList, List<M_TIPS_LIST> listTips)
    {
        // true forces a rebuild even when data is already loaded.
        this.setupTutoList(listTutoList, true);
        this.setupTipsList(listTips, true);
    }

    /**
    * @brief   初期化
    * @return  void
    */
    public void setupTutoList(List<M_TUTORIAL_NAVI_LIST> listTutoList, bool bForse = false)
    {
        // Without bForse, an already filled master is kept; a null list never changes it.
        if (null == listTutoList || (!bForse && this.dicNaviScene_Master.Count > 0))
        {
            return;
        }

        if (this.dicNaviScene_Master.Count > 0)
        {
            this.dicNaviScene_Master.Clear();
        }

        for (int i = 0; i < listTutoList.Count; i++)
        {
            // Records with an empty or null TRIGGER_TYPE share the "null" key, which the draw
            // methods use for an empty trigger name.
            string sTypeKey = string.IsNullOrEmpty(listTutoList[i].TRIGGER_TYPE) ? DIC_KEY_ENPTY : listTutoList[i].TRIGGER_TYPE;

            // Two records for scene Home with an empty trigger and orders 1 and 2 end up in
            // dicNaviScene_Master["Home"].dicNavi["null"].dicNavi under keys "1" and "2".
            NaviInfo cNav = new NaviInfo();
            cNav.dicNavi = new Dictionary<string, NaviInfo>();
            cNav.sKey = listTutoList[i].NAVI_ORDER.ToString();
            cNav.cMTutoList = listTutoList[i];

            if (!this.dicNaviScene_Master.ContainsKey(listTutoList[i].TUTORIAL_SCENE))
            {
                NaviInfo cLocalA = new NaviInfo();
                cLocalA.dicNavi = new Dictionary<string, NaviInfo>();
                cLocalA.cMTutoList = null;
                cLocalA.sKey = sTypeKey;
                cLocalA.dicNavi.Add(listTutoList[i].NAVI_ORDER.ToString(), cNav);

                NaviInfo cLocalB = new NaviInfo();
                cLocalB.dicNavi = new Dictionary<string, NaviInfo>();
                cLocalB.cMTutoList = null;
                cLocalB.sKey = listTutoList[i].TUTORIAL_SCENE;
                cLocalB.dicNavi.Add(sTypeKey, cLocalA);  

                this.dicNaviScene_Master.Add(listTutoList[i].TUTORIAL_SCENE, cLocalB);
            }
            else
            {
                NaviInfo cLocalB = this.dicNaviScene_Master[listTutoList[i].TUTORIAL_SCENE];
                if (!cLocalB.dicNavi.ContainsKey(sTypeKey))
                {
                    NaviInfo cLocalA = new NaviInfo();
                    cLocalA.dicNavi = new Dictionary<string, NaviInfo>();
                    cLocalA.cMTutoList = null;
                    cLocalA.sKey = sTypeKey;
                    cLocalA.dicNavi.Add(listTutoList[i].NAVI_ORDER.ToString(), cNav);
                    cLocalB.dicNavi.Add(sTypeKey, cLocalA);
                }
                else
                {
                    NaviInfo cLocalA = cLocalB.dicNavi[sTypeKey];
                    if (!cLocalA.dicNavi.ContainsKey(listTutoList[i].NAVI_ORDER.ToString()))
                    {
                        cLocalA.dicNavi.Add(listTutoList[i].NAVI_ORDER.ToString(), cNav);
                    }
                    else
                    {
                        // A further record whose order is already present does not become a new
                        // step. It becomes a child of the first record, keyed by the child count,
                        // so the second such record gets "0" and the third gets "1".
                        // drawInfomation shows these children, while drawNavigation sees only the
                        // first record.
                        NaviInfo cLocalP = cLocalA.dicNavi[listTutoList[i].NAVI_ORDER.ToString()];
                        cLocalP.dicNavi.Add(cLocalP.dicNavi.Count.ToString(), cNav);
                    }
                }
            }
        }
    }

    /**
    * @brief   初期化
    * @return  void
    */
    public void setupTipsList(List<M_TIPS_LIST> listTips, bool bForse = false)
    {
        if (null == listTips || (!bForse && this.listTips.Count > 0))
        {
            return;
        }

        // The rate total and the list are rebuilt together, which keeps nTipsRateMax equal to the
        // sum of listTips rates, as drawTips needs.
        this.nTipsRateMax = 0;

        int nArea = _getNowArea();

        this.listTips.Clear();
        foreach (M_TIPS_LIST cTips in listTips)
        {
            // Kept tips are inside their date window, have a positive RATE, and have an AREA_ID no
            // higher than the current area.
            if (MC_Master.isInTime(cTips.START_DATE, cTips.END_DATE) && cTips.RATE >0 && cTips.AREA_ID <= nArea)
            {
                this.nTipsRateMax += cTips.RATE;
                this.listTips.Add(cTips);
            }
        }
    }


    /**
    * @brief   更新
    * @return  void
    */
    public void update()
    {
        // Must be called every frame for loads to complete; phases other than LOAD do nothing
        // here.
        switch (this.ePhase)
        {
            //! 何もしない
            case E_PHASE.WAIT:
                break;

            //! 通信中
            case E_PHASE.LOAD:

                //! 接続が終了した
                if (!Singleton<MC_ApiAssetMng>.getInstance.isConnect())
                {
                    // Hides the connection icon that drawInfomation shows.
                    Singleton<MC_IconConnect>.getInstance.hide(false);

                    if (this.eMode == E_MODE.TIPS)
                    {
                        _drawTips();
                    }
                    else
                    {
                        _drawNavigation();
                    }

                    // Back to WAIT so another draw call is accepted; window close callbacks drive
                    // the rest.
                    this.ePhase = E_PHASE.WAIT;
                }
                break;
        }
    }

    /**
    * @brief  チュートリアルを表示
    * @return  bool
    */
    public bool drawNavigation(string sSceneName, string sTriggerName, bool bForcedDraw = false)
    {
        // Refuses while a sequence is running, with nNaviCurrent between 1 and nNaviCount, or
        // while bundles are still loading, so a step in progress is not replaced.
        if ((this.nNaviCurrent > 0 && this.nNaviCurrent <= this.nNaviCount) || this.ePhase == E_PHASE.LOAD)
        {
            return false;
        }

        // An empty trigger name maps to the "null" key that setupTutoList uses for records without
        // a trigger.
        string sTypeKey = (string.Empty == sTriggerName) ? DIC_KEY_ENPTY : sTriggerName;
        if (!this.dicNaviScene_Master.ContainsKey(sSceneName) ||
                !this.dicNaviScene_Master[sSceneName].dicNavi.ContainsKey(sTypeKey))
        {
            return false;
        }

        // This order-level dictionary, keyed by NAVI_ORDER strings, becomes the running sequence.
        Dictionary<string, NaviInfo> dicNaviCurrent = this.dicNaviScene_Master[sSceneName].dicNavi[sTypeKey].dicNavi;
        Dictionary<string, U_TUTORIAL> dicU_Tutorial = Singleton<MC_GameData>.getInstance.dicU_Tutorial;

        if (dicNaviCurrent.Count == 0)
        {
            return false;
        }

        // Unless forced, the sequence is skipped when the user has the order-1 record's
        // TUTORIAL_ID enabled or any record with its NAVI_ID. The group needs an entry under key
        // "1", as it is read directly.
        if (null != dicU_Tutorial && !bForcedDraw)
        {
            if (dicU_Tutorial.ContainsKey(dicNaviCurrent["1"].cMTutoList.TUTORIAL_ID.ToString()))
            {
                if (dicU_Tutorial[dicNaviCurrent["1"].cMTutoList.TUTORIAL_ID.ToString()].ENABLE == 1)
                {
                    return false;
                }
            }
            foreach (U_TUTORIAL cTuto in dicU_Tutorial.Values)
            {
                if (dicNaviCurrent["1"].cMTutoList.NAVI_ID == cTuto.NAVI_ID)
                {
                    return false;
                }
            }
        }

        this.dicNaviCurrent = dicNaviCurrent;
        // The count is the number of distinct orders, so a sequence with orders 1 to 3 ends after
        // the third close.
        this.nNaviCount = this.dicNaviCurrent.Count;
        this.nNaviCurrent = 1;

        M_ASSET_BUNDLE_LIST_2 cAB;
        List<string> asset_list = new List<string>(); ;
        // Each distinct ASSET_PATH is requested once, even when several steps share it.
        foreach (string key in this.dicNaviCurrent.Keys)
        {
            if (asset_list.Contains(this.dicNaviCurrent[key].cMTutoList.ASSET_PATH))
            {
                continue;
            }
            asset_list.Add(this.dicNaviCurrent[key].cMTutoList.ASSET_PATH);
        }

        for (int i = 0; i < asset_list.Count; i++)
        {
			// The lower-cased path is read from the asset bundle master without a ContainsKey
			// check, so it must be present there.
			cAB = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[asset_list[i].ToLower()];

            GetAssetBundleAPI cApi = new GetAssetBundleAPI(cAB, this._onGetAssetBundleAPI);
            // Each request is registered under a name built from the bundle name and then started;
            // update waits until the manager reports no connection.
            Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_" + cAB.ASSET_BUNDLE_NAME,  cApi);
            Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_" + cAB.ASSET_BUNDLE_NAME);
        }

        // Phase and mode are set last; update draws the first step once loading ends.
        this.ePhase = E_PHASE.LOAD;
        this.eMode = E_MODE.TUTORIAL;

        return true;
    }

    /**
    * @brief  チュートリアルを表示済みか
    * @return  bool
    */
    public bool isNavigation_seen(string sSceneName, string sTriggerName, bool bForcedDraw = false)
    {
        // Mirrors the checks in drawNavigation: true means there is nothing to show for this scene
        // and trigger, or the user already has the order-1 step's tutorial enabled or its NAVI_ID
        // recorded. A forced call or missing user data gives false.
        string sTypeKey = (string.Empty == sTriggerName) ? DIC_KEY_ENPTY : sTriggerName;
        if (!this.dicNaviScene_Master.ContainsKey(sSceneName) ||
                !this.dicNaviScene_Master[sSceneName].dicNavi.ContainsKey(sTypeKey))
        {
            return true;
        }
        Dictionary<string, NaviInfo> dicNaviCurrent = this.dicNaviScene_Master[sSceneName].dicNavi[sTypeKey].dicNavi;
        Dictionary<string, U_TUTORIAL> dicU_Tutorial = Singleton<MC_GameData>.getInstance.dicU_Tutorial;

        if (null != dicU_Tutorial && !bForcedDraw)
        {
            if (dicU_Tutorial.ContainsKey(dicNaviCurrent["1"].cMTutoList.TUTORIAL_ID.ToString()))
            {
                if (dicU_Tutorial[dicNaviCurrent["1"].cMTutoList.TUTORIAL_ID.ToString()].ENABLE == 1)
                {
                    return true;
                }
            }
            foreach (U_TUTORIAL cTuto in dicU_Tutorial.Values)
            {
                if (dicNaviCurrent["1"].cMTutoList.NAVI_ID == cTuto.NAVI_ID)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /**
    * @brief  お知らせを表示
    * @return  bool
    */
    public bool drawInfomation(string sSceneName, bool bForcedDraw)
    {
        // Shows the order-1 group under an empty trigger for the scene.
        return drawInfomation(sSceneName, string.Empty, "1", bForcedDraw);
    }


    /**
    * @brief  お知らせを表示
    * @return  bool
    */
    public bool drawInfomation(string sSceneName, string sTriggerName = "", string sOrderName = "1", bool bForcedDraw = false)
    {
        // Refuses only while a sequence is running.
        if (this.nNaviCurrent > 0 && this.nNaviCurrent <= this.nNaviCount)
        {
            return false;
        }

        int nTempNow, nTempStart, nTempEnd;
        // Server time is formatted and passed through the same convertDateTime as the record
        // dates, so both sides compare as ints.
        string nowDate = MC_Clock.getServerTime().ToString("yyyy-MM-dd HH:mm:ss");
        nTempNow = MC_Master.convertDateTime(nowDate);

        // The scene, trigger and order are checked first, as in drawNavigation, and an absent one
        // returns false.
        string sTypeKey = (string.Empty == sTriggerName) ? DIC_KEY_ENPTY : sTriggerName;
        if (!this.dicNaviScene_Master.ContainsKey(sSceneName) ||
                !this.dicNaviScene_Master[sSceneName].dicNavi.ContainsKey(sTypeKey) ||
                !this.dicNaviScene_Master[sSceneName].dicNavi[sTypeKey].dicNavi.ContainsKey(sOrderName))
        {
            return false;
        }
        // The entries shown are the children of the order node, that is, the further records that
        // shared sOrderName in setupTutoList, not that order's first record.
        Dictionary<string, NaviInfo> dicNaviCurrentTemp = this.dicNaviScene_Master[sSceneName].dicNavi[(string.Empty == sTriggerName) ? DIC_KEY_ENPTY : sTriggerName].dicNavi[sOrderName].dicNavi;
        if (dicNaviCurrentTemp.Count == 0)
        {
            return false;
        }
        Dictionary<string, U_TUTORIAL> dicU_Tutorial = Singleton<MC_GameData>.getInstance.dicU_Tutorial;

        Dictionary<string, NaviInfo> dicNaviCurrent = new Dictionary<string, NaviInfo>();

        // With no user data the loop is skipped, the result stays empty and the method returns
        // false.
        if (null != dicU_Tutorial)
        {
            foreach (string key in dicNaviCurrentTemp.Keys)
            {
                if (dicU_Tutorial.ContainsKey(dicNaviCurrentTemp[key].cMTutoList.TUTORIAL_ID.ToString()))
                {
                    // An entry whose tutorial is recorded with ENABLE other than 0 is skipped
                    // unless forced; forcing does not bypass the date check below.
                    if (dicU_Tutorial[dicNaviCurrentTemp[key].cMTutoList.TUTORIAL_ID.ToString()].ENABLE != 0)
                    {
                        if (!bForcedDraw)
                        {
                            continue;
                        }
                    }
                }

                nTempStart = MC_Master.convertDateTime(dicNaviCurrentTemp[key].cMTutoList.DISPLAY_START_DATE);
                nTempEnd = MC_Master.convertDateTime(dicNaviCurrentTemp[key].cMTutoList.DISPLAY_END_DATE);

                // The window includes its start and excludes its end, so an entry is shown while
                // start <= now < end.
                if (nTempNow < nTempStart || nTempEnd <= nTempNow)
                {
                    continue;
                }

                // Kept entries are renumbered "1", "2" and so on in visit order, matching the
                // position counter _drawNavigation uses in information mode.
                dicNaviCurrent.Add((dicNaviCurrent.Count + 1).ToString(), dicNaviCurrentTemp[key]);
            }
        }

        if (dicNaviCurrent.Count == 0)
        {
            return false;
        }

        this.dicNaviCurrent = dicNaviCurrent;
        this.nNaviCount = this.dicNaviCurrent.Count;
        this.nNaviCurrent = 1;

        M_ASSET_BUNDLE_LIST_2 cAB;
        List<string> asset_list = new List<string>(); ;
        foreach (string key in this.dicNaviCurrent.Keys)
        {
            if (asset_list.Contains(this.dicNaviCurrent[key].cMTutoList.ASSET_PATH))
            {
                continue;
            }
            asset_list.Add(this.dicNaviCurrent[key].cMTutoList.ASSET_PATH);
        }

        for (int i = 0; i < asset_list.Count; i++)
        {
			// As in drawNavigation, the lower-cased path must be present in the asset bundle
			// master.
			cAB = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[asset_list[i].ToLower()];

            GetAssetBundleAPI cApi = new GetAssetBundleAPI(cAB, this._onGetAssetBundleAPI);
            Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_" + cAB.ASSET_BUNDLE_NAME, cApi);
            Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_" + cAB.ASSET_BUNDLE_NAME);
        }

        this.ePhase = E_PHASE.LOAD;
        this.eMode = E_MODE.INFOMATION;

        // Only this draw method shows the connection icon; update hides it when loading ends.
        Singleton<MC_IconConnect>.getInstance.draw();

        return true;
    }

    /**
    * @brief  Tipsの表示
    * @return  bool
    */
    public bool drawTips()
    {
        // Refused while any load is running, including a navigation load.
        if (this.ePhase == E_PHASE.LOAD)
        {
            return false;
        }

        // No eligible tips, a zero rate total or an empty asset master gives false.
        if (this.nTipsRateMax == 0 || this.listTips.Count == 0 || Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2.Count == 0)
        {
            return false;
        }

        int i;
        int nSample = 0;
        // With rates 2, 5 and 3 the total is 10, and a draw of 6 passes the first tip (0 to 1) and
        // lands in the second (2 to 6). Because the total is the sum of the rates, the loop always
        // breaks before i reaches Count.
        int nRandom = UnityEngine.Random.Range(0, this.nTipsRateMax);

        //! レートに応じて抽選
        for (i = 0; i < this.listTips.Count; i++)
        {
            if (nSample <= nRandom && nRandom < nSample + this.listTips[i].RATE)
            {
                break;
            }
            nSample += this.listTips[i].RATE;
        }

        this.cMTipsCurrent = this.listTips[i];

        List<string> asset_list = new List<string>();

        // Only the chosen tip's asset is requested; a path missing from the master is skipped, and
        // update still draws once the manager is idle.
        asset_list.Add(this.cMTipsCurrent.ASSET_PATH);

        for (i = 0; i < asset_list.Count; i++)
        {
            if (!Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2.ContainsKey(asset_list[i].ToLower()))
            {
                continue;
            }

            M_ASSET_BUNDLE_LIST_2 cAB = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[asset_list[i].ToLower()];

            GetAssetBundleAPI cApi = new GetAssetBundleAPI(cAB, this._onGetAssetBundleAPI);
            Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_" + cAB.ASSET_BUNDLE_NAME, cApi);
            Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_" + cAB.ASSET_BUNDLE_NAME);
        }

        this.ePhase = E_PHASE.LOAD;
        this.eMode = E_MODE.TIPS;

        return true;
    }

    /**
    * @brief  読み込み中
    * @return  bool
    */
    public bool isLoading()
    {
        return E_PHASE.LOAD == this.ePhase;
    }

    /**
    * @brief  強制的にチュートリアルを終了する
    * @return  void
    */
    public void releaseForced()
    {
        // Set first, so that a tip close fired during closeTips finds NO_OPERATION and does not
        // draw another tip; update also ignores this phase until a draw call sets LOAD.
        this.ePhase = E_PHASE.NO_OPERATION;
        Singleton<MC_TipsMng>.getInstance.closeTips();
        Singleton<MC_WindowMng>.getInstance.closeWindow(0);
        // Zeroing the counters makes _onNaviClose return at once and lets a new sequence start.
        this.nNaviCount = 0;
        this.nNaviCurrent = 0;
        this.dicNaviCurrent = null;
    }
}
