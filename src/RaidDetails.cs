/*
 * Builds a raid detail page at runtime and drives it through the PageBase phase machine. Start
 * looks up the footer and sets WAIT. The first Update in WAIT calls _onAPI, which creates three
 * labelled buttons inside the Scroll View's Content and stacks them with _addScrollArea. The phase
 * then moves to ACT_IN, where updateActIn runs each frame. onClick accepts presses only in DRAW
 * and only once age reports its page drawing complete. The Start button asks age for the raid
 * battle scene, and the other two only log.
 */
using UnityEngine;
using UnityEngine.SceneManagement; // シーンの移動に必要

public class RaidDetails : PageBase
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
        // CONNECTING and DRAW do nothing per frame. HIDE waits until isPartsAnimComplete is true
        // and then moves to NONE.
        switch (ePhase)
        {
            case E_PHASE.CONNECTING:
                break;
            case E_PHASE.WAIT:
                // The buttons are built here, and the phase leaves WAIT at once, so the next frame
                // does not build them again.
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
        // Places the part just below what Content already holds. If Content starts at height 0,
        // the first button sits at y=0 and the height grows by 90 + 20 = 110. The second button
        // then sits at y=-110, and the third at y=-220.
        goParts.GetComponent<RectTransform>().localPosition = new Vector3(0.0f, -goScroll.GetComponent<RectTransform>().sizeDelta.y, 0.0f);

        // スクロールビューのサイズを更新
        Vector2 fSizeScroll = goScroll.GetComponent<RectTransform>().sizeDelta;
        // Growing Content by the part's height plus the margin sets where the next part goes and
        // how far the scroll view can scroll.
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
        // Transform.Find takes a child path, so the page needs a "Scroll View" child holding a
        // "Content" child.
        GameObject goScroll = base.gameObject.transform.Find("Scroll View/Content").gameObject;

        // スタート
        goButton = GX_ugUtility.createButton_none("StartButton", base.gameObject, null, onClick);
        goButton.transform.SetParent(goScroll.transform);
        // The size is set before _addScrollArea, because that method reads sizeDelta.y to advance
        // the Content height.
        goButton.GetComponent<RectTransform>().sizeDelta = new Vector2(300f, 90f);
        goButton.GetComponent<RectTransform>().localScale = Vector3.one;
        goText = GX_ugUtility.createText("Text", goButton, (Font)SingletonMono<ResourceMng>.getInstance.getResource("Font"), "Start", 30, Color.black, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter);
        // Anchors from zero to one stretch the label over the whole button.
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

        // ヘルプ
        goButton = GX_ugUtility.createButton_none("HelpButton", base.gameObject, null, onClick);
        goButton.transform.SetParent(goScroll.transform);
        goButton.GetComponent<RectTransform>().sizeDelta = new Vector2(300f, 90f);
        goButton.GetComponent<RectTransform>().localScale = Vector3.one;
        goText = GX_ugUtility.createText("Text", goButton, (Font)SingletonMono<ResourceMng>.getInstance.getResource("Font"), "Help", 30, Color.black, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter);
        goText.GetComponent<RectTransform>().anchorMin = Vector2.zero;
        goText.GetComponent<RectTransform>().anchorMax = Vector2.one;
        _addScrollArea(goScroll, goButton, 20f);
        // 入場モードへ
        ePhase = E_PHASE.ACT_IN;
    }
    public void onClick(GameObject go)
    {
        // Clicks are ignored in every phase but DRAW, including while entering or leaving.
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
            case "StartButton":
                Debug.Log("Start");
                // The scene change is requested through age rather than loaded here.
                age.setNextScene(MC_GameMain.E_SCENE.RAID_BATTLE);
                break;
            case "DeckButton":
                Debug.Log("Deck");
                break;
            case "HelpButton":
                Debug.Log("Help");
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
