/*
 * Builds a scrollable list window of the player's owned backgrounds and lets one be chosen as the
 * current setting. setParam reads the title, sound-effect names and escape flag from the parameter
 * dictionary. It then sorts the owned-background list held in the shared game data and creates one
 * row per entry from a loaded prefab, marking the row whose name equals the "BG_ID" parameter as
 * current. Each row's set button passes that row to onCenterButtonClick, which forwards it to the
 * onCenterClick handler. setBgId restyles the rows so that only a given ID shows as current, and
 * it needs the grid that setParam creates.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class MC_WinBgMenu : MC_WinBase
{
    private GameObject goTitle;
    private GameObject goSetting;
    /// <summary>
    /// Grid that holds one child row per background; it stays null until setParam runs with a
    /// non-null dictionary, so setBgId called before that throws NullReferenceException.
    /// </summary>
    private GameObject goGrid;

    // 製品リスト関係
    private List<GameObject> listSell;

    // 変数定義
    private string BG_ICON_NAME = "Home_Bg_Icon";

    // 定数定義
    private Color COLOR_FONT_MESS = new Color(0f / 255f, 100f / 255f, 175f / 255f, 1f);

    /// <summary>
    ///
    /// コンストラクタ
    ///
    /// </summary>
    public MC_WinBgMenu()
    {

    }

    /// <summary>
    /// 初期化
    ///
    /// </summary>
    private void Awake()
    {
        // タイトル文字
        goTitle = base.gameObject.transform.Find("Title/Text").gameObject;
        // setParam adds every created row to this list, so Awake must have run before setParam.
        listSell = new List<GameObject>();
    }

    /// <summary>
    /// 文言設定
    ///
    /// </summary>
    /// <param name="dicParam"></param>
    public override void setParam(Dictionary<string, string> dicParam)
    {
        // A null dictionary changes nothing: no list is built and the title, sounds and escape
        // flag keep their current values.
        if(dicParam != null)
        {
            // タイトル文字
            if(dicParam.ContainsKey(MC_WindowMng.KEY_TITLE) == true)
            {
                goTitle.GetComponent<Text>().text = dicParam[MC_WindowMng.KEY_TITLE];
            }

            // 左ボタンSE
            if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_L_CLICK) == true)
            {
                sSeLeftClick = dicParam[MC_WindowMng.KEY_SE_L_CLICK];
            }

            // 右ボタンSE
            if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_R_CLICK) == true)
            {
                sSeRightClick = dicParam[MC_WindowMng.KEY_SE_R_CLICK];
            }

            // 中央ボタンSE
            if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_C_CLICK) == true)
            {
                sSeCenterClick = dicParam[MC_WindowMng.KEY_SE_C_CLICK];
            }

            // コロボタンSE
            if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_CLOSE) == true)
            {
                sSeCloseClick = dicParam[MC_WindowMng.KEY_SE_CLOSE];
            }

            // 一覧作成
            GameObject goScrollView = GX_ugUtility.createScrollView("Debug_scroll", base.transform.Find("BG").gameObject, false, true, 100, 230);
            goScrollView.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 15);
            // One fixed column of 500x128 cells with 10 units of vertical spacing, so rows stack
            // from the top in the order they are created.
            goGrid = GX_ugUtility.createGrid("Debug_grid", goScrollView,
                                             new Vector2(500, 128), new Vector2(0, 10),
                                             GridLayoutGroup.Axis.Vertical, TextAnchor.UpperCenter, GridLayoutGroup.Constraint.FixedColumnCount, 1);
            // The fitter lets the grid grow with its rows, so once the grid becomes the scroll
            // rect's content the view can scroll across every row.
            GX_ugUtility.addContentSizeFitter(goGrid, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.PreferredSize);

            // ひな型
            UnityEngine.Object loadBase = SingletonMono<ResourceMng>.getInstance.load("Sell_BgItem", "Graphics/Common/Prefab/Sell_BgItem");

            // 所持データの並び替え（昇順）
            Singleton<MC_GameData>.getInstance.listU_Bg.Sort(_compareSORT_ID_asc);
            
            // 一覧化
            for(int i = 0;i < Singleton<MC_GameData>.getInstance.listU_Bg.Count;i++)
            {
                // The owned list was sorted in place just above, so the shared game data keeps
                // this order and rows follow it: ascending SORT_NO, SORT_NO 0 last, ties by BG_ID.
                // An owned BG_ID missing from dicM_Background throws KeyNotFoundException and
                // stops building the remaining rows.
                M_BACKGROUND mData = Singleton<MC_GameData>.getInstance.dicM_Background[Singleton<MC_GameData>.getInstance.listU_Bg[i].BG_ID.ToString()];

                // 容器作成
                GameObject _goBuf = UnityEngine.GameObject.Instantiate(loadBase) as GameObject;
                // Naming the row by its BG_ID is what lets setBgId find it later by comparing
                // names.
                _goBuf.name = Singleton<MC_GameData>.getInstance.listU_Bg[i].BG_ID.ToString();
                // After reparenting into the grid, the scale is reset to one so the row keeps the
                // prefab's size whatever the grid's scale is.
                _goBuf.transform.SetParent(goGrid.transform);
                _goBuf.transform.localScale = Vector3.one;

                // アイコン
                MC_ImageLoader uiLoader = _goBuf.transform.Find("BgIcon").GetComponent<MC_ImageLoader>();
                // Every row uses the same sprite name and differs only by the icon asset path from
                // the master data.
                uiLoader.setup_assetBundle(0, mData.ICON_ASSET_PATH, BG_ICON_NAME);

                // 背景名
                _goBuf.transform.Find("BgName").GetComponent<Text>().text = mData.BG_NAME;

                // 背景イベントのみ
                if(string.IsNullOrEmpty(mData.END_DATE) == true)
                {
                    // An empty or null END_DATE marks an entry with no time limit, so its label is
                    // hidden.
                    _goBuf.transform.Find("TimeLimit").gameObject.SetActive(false);
                }
                else
                {
                    Text lTextBuf = _goBuf.transform.Find("TimeLimit").GetComponent<Text>();
                    // DateTime.Parse throws FormatException on a string it cannot read; the format
                    // puts the date on the first line and the time on the second.
                    lTextBuf.text = System.DateTime.Parse(mData.END_DATE).ToString("yyyy年MM月dd日\nHH:mm:ss");
                }

                // "BG_ID" is read with the indexer, so the dictionary must contain it or
                // KeyNotFoundException is thrown. The matching row gets a disabled button, the
                // "No" sprite and the current-setting label.
                if (mData.BG_ID.ToString() == dicParam["BG_ID"])
                {
                    _goBuf.transform.Find("SetButton").GetComponent<Button>().interactable = false;
                    _goBuf.transform.Find("SetButton").GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Common", "_UI_Dialog_S_Button_No.png");
                    _goBuf.transform.Find("SetButton/Text").GetComponent<Text>().text = "設定中";
                }
                else
                {
                    // Other rows keep the prefab's label text and sprite; only the label colour is
                    // set to white.
                    _goBuf.transform.Find("SetButton/Text").GetComponent<Text>().color = Color.white;
                }

                // The lambda captures _goBuf, which is declared inside the loop body, so each
                // button passes its own row and not the last one created.
                _goBuf.transform.Find("SetButton").GetComponent<Button>().onClick.AddListener(() => 
                {
                    onCenterButtonClick(_goBuf);
                });

                listSell.Add(_goBuf);
            }

            // ローカルリソース開放
            SingletonMono<ResourceMng>.getInstance.unload("Sell_BgItem");
            // The grid's local position is reset only after all rows exist and just before it is
            // attached as the scroll content, so the list starts at its origin.
            goGrid.transform.localPosition = Vector3.zero;

            // リストアタッチ
            goScrollView.GetComponent<ScrollRect>().content = goGrid.GetComponent<RectTransform>();

            // エスケープ
            if (dicParam.ContainsKey(MC_WindowMng.KEY_ENABLE_ESCAPE) == true)
            {
                // Only the exact string "1" enables escape; any other value disables it, and a
                // missing key leaves bEnableEscape unchanged.
                if (dicParam[MC_WindowMng.KEY_ENABLE_ESCAPE] == "1")
                {
                    bEnableEscape = true;
                }
                else
                {
                    bEnableEscape = false;
                }
            }
        }
    }

    /// <param name="nBgId"></param>
    public void setBgId(int nBgId)
    {
        // GetComponentInChildren<Transform> returns goGrid's own transform first, so the loop
        // visits the grid's direct children, which are the rows created in setParam.
        Transform lTrfBuf = goGrid.GetComponentInChildren<Transform>();
        
        foreach (Transform item in lTrfBuf)
        {
            // Rows are matched by name; if no row is named nBgId, every row is reset to the
            // settable "設定" state.
            if(item.name == nBgId.ToString())
            {
                item.Find("SetButton/Text").GetComponent<Text>().text = "設定中";
                item.Find("SetButton/Text").GetComponent<Text>().color = COLOR_FONT_MESS;
                item.Find("SetButton").GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Common", "_UI_Dialog_S_Button_No.png");
                item.Find("SetButton").GetComponent<Button>().interactable = false;
            }
            else
            {
                item.Find("SetButton/Text").GetComponent<Text>().text = "設定";
                item.Find("SetButton/Text").GetComponent<Text>().color = Color.white;
                item.Find("SetButton").GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Common", "_UI_Dialog_Button_Yes.png");
                item.Find("SetButton").GetComponent<Button>().interactable = true;
            }
        }
    }

    /// <summary>
    /// The click is dropped only when the state is not PLAY and the act type is not OPEN; either
    /// condition alone lets it through. An allowed click plays the centre sound if one is set and
    /// forwards the clicked row as button THREE.
    /// </summary>
    public void onCenterButtonClick(GameObject go)
    {
        // アニメーション中かボタンの状態種別じゃないとき
        if (GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY && GetComponent<MC_DrawStyle>().getActType() != MC_DrawStyle.E_ACT_TYPE.OPEN)
        {
            return;
        }

        // SE
        if (string.IsNullOrEmpty(sSeCenterClick) != true)
        {
            Singleton<MC_Sound>.getInstance.loadPlaySE(sSeCenterClick);
        }

        // 中央ボタンクリックハンドラ
        if (onCenterClick != null)
        {
            onCenterClick(go, MC_WindowMng.E_BTN_TYPE.THREE);
        }
    }

    /// <summary>
    /// Clicks are ignored unless this window's entry ID is the one the window manager reports as
    /// current; this version plays no close sound.
    /// </summary>
    public void onCloseButtonClick(GameObject go)
    {
        if (nEntryId != Singleton<MC_WindowMng>.getInstance.getCurrentWindowId())
        {
            // 現在のウィンドウ管理IDと違うので処理を抜ける
            return;
        }

        // 閉じるボタンクリックハンドラ
        if (onCloseClick != null)
        {
            onCloseClick(this.gameObject, MC_WindowMng.E_BTN_TYPE.ZERO);
        }
        // 前回のイベントIDを取得してウィンドウを閉じる処理
        else
        {
            // Without a close handler, the window manager closes the window using nPrevId.
            Singleton<MC_WindowMng>.getInstance.closeWindow(nPrevId);
        }
    }

    /// <summary>
    /// 昇順
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    static int _compareSORT_ID_asc(U_BACKGROUND a, U_BACKGROUND b)
    {
        // Sorts by ascending SORT_NO with SORT_NO 0 after every non-zero value, and breaks ties by
        // ascending BG_ID; for example SORT_NO values 3, 0, 1 sort to 1, 3, 0.
        if (a.SORT_NO == b.SORT_NO)
        {
            return a.BG_ID.CompareTo(b.BG_ID);
        }
        else
        {
            if (a.SORT_NO == 0)
            {
                return 1;
            }
            if (b.SORT_NO == 0)
            {
                return -1;
            }
            return a.SORT_NO.CompareTo(b.SORT_NO);
        }
    }

    /// <summary>
    /// 降順
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    static int _compareSORT_ID_desc(U_BACKGROUND a, U_BACKGROUND b)
    {
        // Exact reverse of the ascending order: SORT_NO 0 comes first, then descending SORT_NO,
        // with ties by descending BG_ID; for example 3, 0, 1 sort to 0, 3, 1.
        if (a.SORT_NO == b.SORT_NO)
        {
            return b.BG_ID.CompareTo(a.BG_ID);
        }
        else
        {
            if (b.SORT_NO == 0)
            {
                return 1;
            }
            if (a.SORT_NO == 0)
            {
                return -1;
            }
            return b.SORT_NO.CompareTo(a.SORT_NO);
        }
    }
}
