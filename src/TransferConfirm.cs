/*
 * Shows a confirmation page for a user transfer, reusing the PageBase phase machine and choosing
 * its look and exits by whether the active scene is named "Home". Confirming plays a click and
 * sends StartUserTransferAPI with the transfer code and password held in MC_GameMaster. On success
 * a one-button window opens, and its click clears sUserId and sUuId in MC_Config, changes to the
 * title scene and quits the application. Cancel or back animates the page out. The HIDE phase then
 * either opens the transfer ID input page or, outside Home, hides the parent and destroys this
 * object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TransferConfirm : PageBase
{
    // 戻るボタンを押しているかどうか
    private bool isBackButton = false;
    // キャンセルボタンを押したかどうか
    private bool isOptionMenu = false;
    // アセットパス
    private const string UIAssetPath = "uiparts";

    void Awake()
    {
    }

    //-----------------------------------------------
    // Use this for initialization
    void Start()
    {
        if (listUiParts == null)
            listUiParts = new List<GameObject>();

        // Registers every descendant with MC_DrawStyle as an animated part and hides it, in the
        // same way SoundSetting does.
        MC_Master.actAllGameObject(gameObject, (GameObject go) =>
        {
            if (!go.GetComponent<MC_DrawStyle>())
                return;

            addParts(go);
            go.SetActive(false);
        }, true);

        ePhase = E_PHASE.ACT_IN;
    }

    void OnDestroy()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // There is no WAIT step here, and ACT_IN does not advance ePhase in this switch, so
        // InitializeScene runs only after ePhase is set to DRAW outside this method.
        switch (ePhase)
        {
            case E_PHASE.ACT_IN:
                updateActIn();
                break;
            case E_PHASE.DRAW:
                // Moving to NONE first keeps InitializeScene from repeating on later frames.
                ePhase = E_PHASE.NONE;
                InitializeScene();
                gameObject.GetComponent<CanvasGroup>().alpha = 1f;
                break;
            case E_PHASE.ACT_OUT:
                updateActOut();
                break;
            case E_PHASE.HIDE:
                if (isPartsAnimComplete())
                {
                    ePhase = E_PHASE.NONE;

                    // A back press takes precedence over a cancel if both flags are set.
                    if (isBackButton)
                    {
                        Home home = GetComponentInParent<Home>();
                        home.changePage(Home.E_PAGE.TRANSFER_INPUT_ID);
                    }
                    else if(isOptionMenu)
                    {
                        // ホーム画面の場合
                        if (SceneManager.GetActiveScene().name == "Home")
                        {
                            // In Home both exits lead to the transfer ID input page; elsewhere the
                            // page closes in place by hiding its parent and destroying itself.
                            Home home = GetComponentInParent<Home>();
                            home.changePage(Home.E_PAGE.TRANSFER_INPUT_ID);
                        }
                        else
                        {
                            GameObject MyPageParents = gameObject.transform.parent.gameObject;
                            MyPageParents.SetActive(false);
                            Destroy(gameObject);
                        }
                    }
                }
                break;
        }
    }

    /*****************************************************************
     * 関数名：InitializeScene
     * 概要：データ表示・UIオブジェクトの初期化処理
     * 引数：void
     * 作成日：2019/05/20
     *****************************************************************/
    public void InitializeScene()
    {
        // Resets the back flag so HIDE waits for a new press.
        isBackButton = false;

        AssetBundle assetBundle = null;
        Sprite sprite = null;

        // ホーム画面からのオプションメニューの場合のみ、ナビゲーションバーが表示される。
        if (SceneManager.GetActiveScene().name == "Home")
        {
            // The bundle is loaded only in the Home scene. The second Home check below keeps every
            // LoadAsset inside that case, so assetBundle is never used while null.
            assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);

            // ナビゲーションバーページタイトルの背景画像更新
            GameObject navBar = gameObject.transform.Find("NavigationBar").gameObject;
            // Sprite names get a ".png" suffix; the bar and back button keep their sprites if a
            // load returns null.
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Background"));
            if (sprite != null)
            {
                navBar.GetComponent<Image>().sprite = sprite;
            }

            // 戻るボタンの画像を更新
            GameObject backBtn = navBar.transform.Find("BackButton").gameObject;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_Back"));
            if (sprite != null)
            {
                backBtn.GetComponent<Image>().sprite = sprite;
            }

            // 戻るボタンを押した時の処理を追加
            UnityEngine.Events.UnityAction action = () =>
            {
                OnBackButtonClick();
            };
            // The back button is wired only in Home, the one case where the navigation bar stays
            // visible.
            backBtn.GetComponent<Button>().onClick.AddListener(action);
        }
        else
        {
            // ナビゲーションバーページタイトル
            GameObject navBar = gameObject.transform.Find("NavigationBar").gameObject;
            if (navBar != null)
            {
                // Outside Home the navigation bar is hidden, leaving cancel as the way out of the
                // page.
                navBar.SetActive(false);
            }
        }

        // テキストボックス
        GameObject transferBox = gameObject.transform.Find("TransferBox").gameObject;
        // Repeats the scene check; only in this case does assetBundle hold a bundle.
        if (SceneManager.GetActiveScene().name == "Home")
        {
            // テキストボックスに貼る画像を変更する
            sprite = null;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Card_Detail_Background"));
            // The dialog background and the Yes/No button sprites are replaced only in Home;
            // elsewhere the scene's own sprites stay.
            transferBox.GetComponent<Image>().sprite = sprite;

            // キャンセルボタンの画像更新
            sprite = null;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_Button_No"));
            transferBox.transform.Find("CancelBtn").gameObject.GetComponent<Image>().sprite = sprite;

            // サブミットボタンの画像更新
            sprite = null;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_Button_Yes"));
            transferBox.transform.Find("SubmitBtn").gameObject.GetComponent<Image>().sprite = sprite;
        }
    }

    /*****************************************************************
     * 関数名：OnBackButtonClick
     * 概要：戻るボタンを押した時の処理
     * 引数：なし
     * 作成日：2019/05/20
     *****************************************************************/
    public void OnBackButtonClick()
    {
        // Read in HIDE to open the transfer ID input page.
        isBackButton = true;

        //決定音を鳴らす。
        Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");

        // アクションフェーズ終了へ
        ePhase = E_PHASE.ACT_OUT;
    }

    /*****************************************************************
     * 関数名：OnClickStartButton
     * 概要：「はい」ボタンを押した時の処理
     * 引数：なし
     * 作成日：2019/08/01
     *****************************************************************/
    public void OnClickStartButton()
    {
        //決定音を鳴らす。
        Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");

        // The code and password are read from MC_GameMaster at click time, so they must be set
        // before this button is pressed; the result arrives in _onStartUserTransferAPI.
        StartUserTransferAPI api = new StartUserTransferAPI(
            Singleton<MC_GameMaster>.getInstance.sTransferCode,
            Singleton<MC_GameMaster>.getInstance.sTransferPassword,
            Singleton<MC_Config>.getInstance.sVersion,
            _onStartUserTransferAPI);
        // The API is registered and requested under the same name, and request relies on that name
        // matching.
        Singleton<MC_ApiMng>.getInstance.createApi("StartUserTransferAPI", api);
        Singleton<MC_ApiMng>.getInstance.request("StartUserTransferAPI");
    }

    /*****************************************************************
     * 関数名：onClickCancelButton
     * 概要：「いいえ」ボタンを押した時の処理
     * 引数：なし
     * 作成日：2019/08/01
     *****************************************************************/
    public void onClickCancelButton()
    {
        // Routes HIDE to the cancel branch, whose target depends on the active scene.
        isOptionMenu = true;
        //決定音を鳴らす。
        Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_Cancel");

        ePhase = E_PHASE.ACT_OUT;
    }

    /*****************************************************************
     * 関数名：onWindowClick
     * 概要：ウインドウのボタンを押した時の処理
     * 引数：  GameObject go - 押されたボタンのGameObject
     *       MC_WindowMng.E_BTN_TYPE eBtnType - 押されたボタンのタイプ
     * 作成日：2019/08/01
     *****************************************************************/
    public void onWindowClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType)
    {
        // Dispatches on the window's GameObject name; windows with any other name are ignored.
        switch (go.name)
        {
            case "Win_TransferQuit":
                //決定音を鳴らす。
                Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");

                // The identifiers are cleared first, then the window closes, the scene changes to
                // the title, and the application quits, in that order.
                Singleton<MC_Config>.getInstance.sUserId = "0";
                Singleton<MC_Config>.getInstance.sUuId = string.Empty;
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                Singleton<MC_GameMain>.getInstance.changeScene(MC_GameMain.E_SCENE.TITLE);
                Application.Quit();
                break;
        }
    }

    /*****************************************************************
     * 関数名：_onStartUserTransferAPI
     * 概要：ユーザ引き継ぎ開始用APIのコールバック
     * 引数：bool bConnect - 通信に成功したかどうか
     * 作成日：2019/08/01
     *****************************************************************/
    private void _onStartUserTransferAPI(bool bConnect)
    {
        // A failed request returns without feedback, leaving the page as it was so the button can
        // be pressed again.
        if (bConnect == false) { return; }

        Dictionary<string, string> dicArg = new Dictionary<string, string>();
        dicArg.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get(""));
        dicArg.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("Message_TransferExitConfirm"));
        dicArg.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Close"));
        // Opens a window named "Win_TransferQuit" in CHANGE mode with a single button; its click
        // goes to onWindowClick, which matches on that same name.
        Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_TransferQuit", dicArg, MC_WindowMng.E_BTN_TYPE.ONE, 0, null, null, onWindowClick);
    }
}
