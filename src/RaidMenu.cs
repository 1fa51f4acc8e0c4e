/*
 * Builds the raid menu at runtime and runs it through the PageBase phase machine. Start finds the
 * footer if one exists and sets WAIT. The first Update in WAIT calls _onAPI, which creates four
 * buttons labelled Normal, Hard, Deck and Gacha under the Scroll View's Content. Each button is
 * stacked below the previous one by _addScrollArea. The page then enters ACT_IN and plays
 * updateActIn each frame. Once in DRAW, and only after age's page drawing is complete, onClick
 * sends each button to a Home page through age.changePage.
 */
using UnityEngine;
using UnityEngine.SceneManagement; // シーンの移動に必要

public class RaidMenu : PageBase
{
    /// <summary>
    /// Stays null when the scene has no object named Footer.
    /// </summary>
    Footer cFooter;
    // Start is called before the first frame update
    void Start()
    {
        // フッター情報
        if (GameObject.Find("Footer"))
        {
            cFooter = GameObject.Find("Footer").GetComponent<Footer>();
        }
        // 待機状態へ
        ePhase = E_PHASE.WAIT;
    }

    void OnDestroy()
    {
    }

    void Update()
    {
        // No work happens per frame in CONNECTING or DRAW. HIDE moves to NONE only once
        // isPartsAnimComplete returns true.
        switch (ePhase)
        {
            case E_PHASE.CONNECTING:
                break;
            case E_PHASE.WAIT:
                // The menu is built once here, and the phase leaves WAIT on the same frame, so the
                // next Update does not build it again.
                _onAPI(true);
                // 繊維モードへ
                ePhase = E_PHASE.ACT_IN;
                break;

            case E_PHASE.ACT_IN:
                updateActIn();
                break;

            case E_PHASE.DRAW:
                break;

            case E_PHASE.ACT_OUT:
                updateActOut();
                break;

            case E_PHASE.HIDE:
                // アニメが完了したら
                if (isPartsAnimComplete()) {
                    // 終了へ
                    ePhase = E_PHASE.NONE;
                }
                break;
        }
    }

    /// <summary>
    /// ScrollView部分にオブジェクトを追加
    /// </summary>
    /// <param name="goScroll">スクロール部分</param>
    /// <param name="goParts">追加パーツ</param>
    /// <param name="fMarginY">スクロール部分上からの配置余白</param>
    void _addScrollArea(GameObject goScroll, GameObject goParts, float fMarginY) {

        // 親子関係を作る
        goParts.transform.SetParent(goScroll.transform);

        // アンカー設定(上部中央からの引き延ばし)
        goParts.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 1.0f);
        goParts.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 1.0f);
        // 画面中央を基準にする。上部から引き延ばす
        goParts.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 1.0f);
        // 表示位置とサイズ指定
        goParts.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        // Puts the part's top edge at the current bottom of Content. Each button adds 90 + 20 =
        // 110, so from a starting height of 0 the four buttons sit at y=0, -110, -220 and -330.
        // Content ends 440 tall.
        goParts.GetComponent<RectTransform>().localPosition = new Vector3(0.0f, -goScroll.GetComponent<RectTransform>().sizeDelta.y, 0.0f);

        // スクロールビューのサイズを更新
        Vector2 fSizeScroll = goScroll.GetComponent<RectTransform>().sizeDelta;
        // Content grows by the part's height plus the margin, so the next part lands below this
        // one and the scroll range covers them all.
        fSizeScroll.y += goParts.GetComponent<RectTransform>().sizeDelta.y + fMarginY;
        goScroll.GetComponent<RectTransform>().sizeDelta = fSizeScroll;
    }

    // データ受け取り
    void _onAPI(bool bConnect)
    {
        if (!bConnect)
        {
            return;
        }
        GameObject goButton;
        GameObject goText;
        // Expects a child path "Scroll View/Content" under this page's GameObject.
        GameObject goScroll = base.gameObject.transform.Find("Scroll View/Content").gameObject;

        // ノーマル
        goButton = GX_ugUtility.createButton_none("NormalButton", base.gameObject, null, onClick);
        goButton.transform.SetParent(goScroll.transform);
        // Set before _addScrollArea, which reads this height to advance Content.
        goButton.GetComponent<RectTransform>().sizeDelta = new Vector2(300f, 90f);
        goButton.GetComponent<RectTransform>().localScale = Vector3.one;
        goText = GX_ugUtility.createText("Text", goButton, (Font)SingletonMono<ResourceMng>.getInstance.getResource("Font"), "Normal", 30, Color.black, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter);
        // Zero-to-one anchors stretch the label over the whole button.
        goText.GetComponent<RectTransform>().anchorMin = Vector2.zero;
        goText.GetComponent<RectTransform>().anchorMax = Vector2.one;
        _addScrollArea(goScroll, goButton, 20f);

        // ハード
        goButton = GX_ugUtility.createButton_none("HardButton", base.gameObject, null, onClick);
        goButton.transform.SetParent(goScroll.transform);
        goButton.GetComponent<RectTransform>().sizeDelta = new Vector2(300f, 90f);
        goButton.GetComponent<RectTransform>().localScale = Vector3.one;
        goText = GX_ugUtility.createText("Text", goButton, (Font)SingletonMono<ResourceMng>.getInstance.getResource("Font"), "Hard", 30, Color.black, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter);
        goText.GetComponent<RectTransform>().anchorMin = Vector2.zero;
        goText.GetComponent<RectTransform>().anchorMax = Vector2.one;
        _addScrollArea(goScroll, goButton, 20f);

        // デッキ編集
        goButton = GX_ugUtility.createButton_none("DeckButton", base.gameObject, null, onClick);
        goButton.transform.SetParent(goScroll.transform);
        goButton.GetComponent<RectTransform>().sizeDelta = new Vector2(300f, 90f);
        goButton.GetComponent<RectTransform>().localScale = Vector3.one;
        goText = GX_ugUtility.createText("Text", goButton, (Font)SingletonMono<ResourceMng>.getInstance.getResource("Font"), "Deck", 30, Color.black, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter);
        goText.GetComponent<RectTransform>().anchorMin = Vector2.zero;
        goText.GetComponent<RectTransform>().anchorMax = Vector2.one;
        _addScrollArea(goScroll, goButton, 20f);

        // ボックスガチャ
        goButton = GX_ugUtility.createButton_none("GachaButton", base.gameObject, null, onClick);
        goButton.transform.SetParent(goScroll.transform);
        goButton.GetComponent<RectTransform>().sizeDelta = new Vector2(300f, 90f);
        goButton.GetComponent<RectTransform>().localScale = Vector3.one;
        goText = GX_ugUtility.createText("Text", goButton, (Font)SingletonMono<ResourceMng>.getInstance.getResource("Font"), "Gacha", 30, Color.black, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter);
        goText.GetComponent<RectTransform>().anchorMin = Vector2.zero;
        goText.GetComponent<RectTransform>().anchorMax = Vector2.one;
        _addScrollArea(goScroll, goButton, 20f);
        // 入場モードへ
        ePhase = E_PHASE.ACT_IN;
    }
    public void onClick(GameObject go)
    {
        // Clicks only count in DRAW and are ignored while the page enters or leaves.
        if (ePhase != E_PHASE.DRAW)
        {
            return;
        }

        // The press is also dropped while age has a PageBase whose page drawing is not yet
        // complete.
        if ((age.GetComponent<PageBase>()) && (age.isPageDrawComplete() == false))
        {
            return;
        }

        switch (go.name) {
            case "NormalButton":
                Debug.Log("Normal");
                // Normal and Hard both open RAID_DETAIL with a null argument, so nothing passed
                // here tells the two apart.
                age.changePage(Home.E_PAGE.RAID_DETAIL, null);
                break;
            case "HardButton":
                Debug.Log("Hard");
                age.changePage(Home.E_PAGE.RAID_DETAIL, null);
                break;
            case "DeckButton":
                Debug.Log("Deck");
                // The Deck button opens the raid deck edit page through age.
                age.changePage(Home.E_PAGE.RAID_DECK_EDIT, null);
                break;
            case "GachaButton":
                Debug.Log("BoxGacha");
                // The Gacha button opens the box gacha detail page, again with no argument.
                age.changePage(Home.E_PAGE.BOX_GACHA_DETAIL, null);
                break;
        }

    }
    // ウィンドウ処理
    public void onWindowClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType)
    {
        switch (go.name)
        {
            case "":
                break;
        }
    }
}
