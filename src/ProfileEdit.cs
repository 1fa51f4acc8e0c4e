/*
 * Edits the player's profile comment and sends it to the server. Update runs the same ACT_IN,
 * WAIT, DRAW cycle, with InitializeScene run once in WAIT. It skins the navigation bar, submit
 * button and edit box, and fills the input field with the COMMENT of the first U_STATUS record.
 * OnSubmitBtn strips line breaks and checks the length through checkInpuptString, then sends
 * EditProfileAPI, whose callback shows a dialog chosen by MC_GameMaster.nProfileStatus. Closing
 * any Win_Close dialog starts the exit, and the HIDE step returns to the PROFILE page. OnDestroy
 * hides the home stand and removes the ProfileCharacter object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ProfileEdit : PageBase
{
    /// <summary>
    /// Comments
    /// </summary>
    public GameObject Comment  { get; set; }

    /// <summary>
    /// Filled in InitializeScene. Only the first record is read, so at least one U_STATUS record
    /// must exist, or indexing it throws.
    /// </summary>
    public List<U_STATUS> userInfo { get; set; }

    #region メンバー変数
    /// <summary>
    /// Set by the back button and by closing a Win_Close dialog; the HIDE step returns to PROFILE
    /// only when it is true.
    /// </summary>
    private bool isBackButton; // 戻るボタン
    /// <summary>
    /// Found in InitializeScene; OnSubmitBtn does nothing until this is set.
    /// </summary>
    private InputField gUIInputComment;
    #endregion //メンバー変数

    #region 定数
    private const string UIAssetPath = "uiparts";
    /// <summary>
    /// Error title and message that checkInpuptString fills in when the comment is too long;
    /// OnSubmitBtn shows them.
    /// </summary>
    private string title = string.Empty;
    private string dialogText = string.Empty;
    #endregion //定数

    #region MonoBehaviour

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake()
    {
    }

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start()
    {
        if (listUiParts == null)
        {
            listUiParts = new List<GameObject>();
        }

        // Registers every child with MC_DrawStyle as a hidden page part; the first Update then
        // runs ACT_IN.
        MC_Master.actAllGameObject(
            gameObject,
            (_go) =>
            {
                if (_go.GetComponent<MC_DrawStyle>() == false)
                    return;

                addParts(_go);
                _go.SetActive(false);
            });

        ePhase = PageBase.E_PHASE.ACT_IN;
    }

    void OnDestroy()
    {
        // Turns off the home background's stand drawing; this needs a Home component on a parent.
        Home mHome = GetComponentInParent<Home>();
        mHome.cHomeBg.drawStand(false);
        
        //キャラクターの削除
        GameObject go = GameObject.Find("ProfileCharacter");
        // GameObject.Find looks only for an active object with that name anywhere in the scene; if
        // none is found, nothing is destroyed.
        if (go != null)
        {
            Destroy(go);
        }
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    void Update()
    {
        switch (ePhase)
        {
            case PageBase.E_PHASE.ACT_IN:
                updateActIn();

                ePhase = PageBase.E_PHASE.WAIT;
                break;

            case PageBase.E_PHASE.WAIT:
                // DRAW is set before InitializeScene, so the setup and the button listener are
                // applied once.
                ePhase = PageBase.E_PHASE.DRAW;

                InitializeScene();
                gameObject.GetComponent<CanvasGroup>().alpha = 1.0f;

                break;

            case PageBase.E_PHASE.DRAW:
                break;

            case PageBase.E_PHASE.ACT_OUT:
                updateActOut();
                break;

            case PageBase.E_PHASE.HIDE:
                if (isPartsAnimComplete())
                {
                    ePhase = PageBase.E_PHASE.NONE;

                    // The back flag is set both by the back button and by closing any result or
                    // error dialog, so every one of these exits ends on PROFILE.
                    Home mHome = GetComponentInParent<Home>();
                    if (isBackButton == true)
                    {
                        mHome.changePage(Home.E_PAGE.PROFILE); // 戻るボタン
                    }
                }
                break;
        }
    }
    #endregion //MonoBehaviour

    #region 初期化
    /// <summary>
    /// Initializes the scene.
    /// </summary>
    public void InitializeScene()
    {
        // Cleared at setup; only a later back click or dialog close sets it again.
        isBackButton = false;

        AssetBundle _assetBundle = null;
        
        //上部バー
        _assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
        // Every sprite in this method comes from the uiparts bundle fetched just above.
        GameObject topObj = transform.Find("NavigationBar").gameObject;
        var TitleBackground = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Background"));
        if (TitleBackground != null)
        {
            topObj.GetComponent<Image>().sprite = TitleBackground;
        }
        
        //戻るボタン
        GameObject btnObj = topObj.transform.Find("BackButton").gameObject;
        Sprite paramTitleButtonBack = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_Back"));
        if (paramTitleButtonBack != null)
        {
            btnObj.GetComponent<Image>().sprite = paramTitleButtonBack;
        }

        // Clicking the back button runs OnBackButtonClick.
        UnityEngine.Events.UnityAction action = delegate {
            this.OnBackButtonClick();
        };
        btnObj.GetComponent<Button>().onClick.AddListener(action);

        GameObject contentObj = transform.Find("EditBox").gameObject;

        //プロフィール変更
        gUIInputComment = contentObj.transform.Find("InputField").gameObject.GetComponent<InputField>();
        // Comment and gUIInputComment refer to the same input field.
        Comment = gUIInputComment.gameObject;
        
        //OKボタン
        contentObj.transform.Find("SubmitBtn").gameObject.transform.Find("Text").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("OK");

        // Unlike the bar sprites, these three are assigned without a null check, so an asset that
        // is not found leaves its image with no sprite.
        Sprite paramButtonYes = null;
        paramButtonYes = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_Button_Yes"));
        contentObj.transform.Find("SubmitBtn").gameObject.GetComponent<Image>().sprite = paramButtonYes;

        Sprite paramAssetDetailBackground = null;
        paramAssetDetailBackground = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Card_Detail_Background"));
        contentObj.GetComponent<Image>().sprite = paramAssetDetailBackground;

        Sprite paramNameEditBack = null;
        paramNameEditBack = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Player_Detail_CommentEdit_Background"));
        gUIInputComment.gameObject.GetComponent<Image>().sprite = paramNameEditBack;

        //ユーザー情報取得
        userInfo = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>(null, MC_LocalData.E_CONDITION.AND);

        // Shows the current comment of the first U_STATUS record.
        Comment.GetComponent<InputField>().text = userInfo[0].COMMENT;
    }

    /// <summary>
    ///  コメントをチェックする
    /// </summary>
    /// <returns><c>true</c>, if infoPuptString was checked, <c>false</c> otherwise.</returns>
    private bool checkInpuptString()
    {
        //文字を消す
        gUIInputComment.text = gUIInputComment.text.Replace("\r\n", string.Empty);
        // Removing \r\n first, then any lone \r and \n, leaves no line break of any kind. The
        // stripped text is written back into the field, so the player sees it and the API later
        // sends it.
        gUIInputComment.text = gUIInputComment.text.Replace("\r", string.Empty);
        gUIInputComment.text = gUIInputComment.text.Replace("\n", string.Empty);

        // Searches the stripped text for a \r\n pair; nTalbNo holds its index, or -1 when none is
        // found.
        int nTalbNo = gUIInputComment.text.IndexOf("\r\n");

        int nTalbCount = 0;
        int numInputCount = 0;

        // When a pair is found, nTalbNo is reused as a line-break count starting at 1. The loop
        // walks the rest of the text, stepping past each two-character \r\n and counting it.
        if (nTalbNo != -1)
        {
            //タブ以降の文字を全て羅列
            numInputCount = nTalbNo + 2;
            nTalbCount = gUIInputComment.text.Length - numInputCount;

            string restText = gUIInputComment.text.Substring(numInputCount, nTalbCount);

            bool brak = false;
            int lineBreakIndex = 0;
            nTalbNo = 1;
            while (brak != true)
            {
                lineBreakIndex = restText.IndexOf("\r\n");
                if (lineBreakIndex != -1)
                {
                    numInputCount = lineBreakIndex + 2;
                    nTalbCount = nTalbCount - lineBreakIndex - 2;
                    restText = restText.Substring(numInputCount, nTalbCount);

                    nTalbNo++;
                }
                else
                {
                    brak = true;
                    break;
                }
            }
        }

        // The allowed length depends on nTalbNo: -1 (no break) allows 48 characters, 1 allows 49
        // and 2 allows 50, and any other count fails.
        if (nTalbNo == -1)
        {
            // With every break stripped above, this branch applies: a 48-character comment passes
            // and a 49-character one fails.
            if (gUIInputComment.text.Length <= 48)
            {
                return true;
            }
        }
        else if (nTalbNo == 1)
        {
            if (gUIInputComment.text.Length <= 49)
            {
                return true;
            }
        }
        else if (nTalbNo == 2)
        {
            if (gUIInputComment.text.Length <= 50)
            {
                return true;
            }
        }
        
        // On failure, the error title and message are stored for the dialog in OnSubmitBtn.
        title = Singleton<MC_CommonText>.getInstance.Get("UserNameEdit_Error");
        dialogText = Singleton<MC_CommonText>.getInstance.Get("ProfileEdit_LengthOver");
        return false;
    }

    /// <summary>
    /// Picks the message by nProfileStatus: 0 means success, 1 an update error and 2 a word error,
    /// and any other value shows no dialog. Every dialog is named Win_Close and routed to
    /// onWindowClick.
    /// </summary>
    private void resultEditProfile()
    {

        if (Singleton<MC_GameMaster>.getInstance.nProfileStatus == 0)
        {
            Dictionary<string, string> mBaseParam = new Dictionary<string, string>();
            mBaseParam.Add(MC_WindowMng.KEY_TITLE, string.Empty);
            mBaseParam.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("Message_ProfileUpdate_Success"));
            mBaseParam.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Close"));
            Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_Close", mBaseParam, MC_WindowMng.E_BTN_TYPE.ONE, 0f, null, null, onWindowClick);
        }
        else if (Singleton<MC_GameMaster>.getInstance.nProfileStatus == 1)
        {
            Dictionary<string, string> mBaseParam = new Dictionary<string, string>();
            mBaseParam.Add(MC_WindowMng.KEY_TITLE, string.Empty);
            mBaseParam.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("Message_ProfileUpdate_Error"));
            mBaseParam.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Close"));
            Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_Close", mBaseParam, MC_WindowMng.E_BTN_TYPE.ONE, 0f, null, null, onWindowClick);
        }
        else if (Singleton<MC_GameMaster>.getInstance.nProfileStatus == 2)
        {
            Dictionary<string, string> mBaseParam = new Dictionary<string, string>();
            mBaseParam.Add(MC_WindowMng.KEY_TITLE, string.Empty);
            mBaseParam.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("Message_ProfileUpdate_WordError"));
            mBaseParam.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Close"));
            Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_Close", mBaseParam, MC_WindowMng.E_BTN_TYPE.ONE, 0f, null, null, onWindowClick);
        }
    }

    /// <summary>
    /// 戻るボタン (Event)
    /// </summary>
    public void OnBackButtonClick()
    {
        // Marks a back exit, plays the OK sound and starts ACT_OUT; HIDE then returns to PROFILE.
        isBackButton = true;
        Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
        ePhase = PageBase.E_PHASE.ACT_OUT;
    }

    /// <summary>
    /// 詳細ダイアログクローズ
    /// </summary>
    public void onWindowClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType)
    {
        // Only dialogs named Win_Close are handled. Closing one, including the length error
        // dialog, closes the window and leaves this page through ACT_OUT with the back flag set.
        switch (go.name)
        {
            case "Win_Close":
                isBackButton = true;
                Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
                Singleton<MC_WindowMng>.getInstance.closeWindow();
                ePhase = PageBase.E_PHASE.ACT_OUT;
                break;
        }
    }

    
    private void _onEditProfileAPI(bool bConnect)
    {
        // Shows nothing when bConnect is false; otherwise the result dialog is picked from
        // nProfileStatus.
        if (!bConnect)
        {
            return;
        }

        resultEditProfile();
    }
    #endregion //初期化

    #region Events
    /// <summary>
    /// 登録ボタンクリック
    /// </summary>
    public void OnSubmitBtn()
    {
        // Unity's object test is false when the field is null or its object has been destroyed, so
        // nothing happens before InitializeScene has found the field.
        if (gUIInputComment)
        {
            Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
            // checkInpuptString strips line breaks from the field before checking, so the text
            // sent below is the stripped text.
            if (checkInpuptString())
            {
                //API
                EditProfileAPI mApi = new EditProfileAPI(gUIInputComment.text, _onEditProfileAPI);
                // The API is registered under the name EditProfileAPI and then requested by that
                // same name; its result comes back through _onEditProfileAPI.
                Singleton<MC_ApiMng>.getInstance.createApi("EditProfileAPI", mApi);
                Singleton<MC_ApiMng>.getInstance.request("EditProfileAPI");
            }
            else
            {
                // On a length error, the stored title and message are shown in a Win_Close dialog
                // with an OK button.
                Dictionary<string, string> mBaseParam = new Dictionary<string, string>();
                mBaseParam.Add(MC_WindowMng.KEY_TITLE, title);
                mBaseParam.Add(MC_WindowMng.KEY_MESSAGE, dialogText);
                mBaseParam.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("OK"));
                Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_Close", mBaseParam, MC_WindowMng.E_BTN_TYPE.ONE, 0f, null, null, onWindowClick);
            }
        }
        else
        {
        }
    }
    #endregion // Events
}
