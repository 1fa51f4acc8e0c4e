/*
 * Keeps a keyed queue of API calls and drives each one through send, completion and error
 * handling. Callers register an MC_ApiBase with createApi and mark it ready with request; update
 * is then called repeatedly and, for an entry in ENTRY, shows the connect icon, hands its wwwUnit
 * to Net_wwwMng, moves it to CONNECT and saves a local transaction record. When update finds an
 * entry in COMPLETE it removes it, hides the icon and clears that record; this class never sets
 * COMPLETE or ERROR itself and only reads them from the shared MC_ApiBase objects. isClientError
 * and isServerError check a finished response, open an error dialog whose buttons call back into
 * the API object, and return true on failure. init must run first because every other method works
 * on the dictionary it creates.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// APIをコールするためのクラス
/// </summary>
public class MC_ApiMng : Singleton<MC_ApiMng>
{
    #region define

    /// <summary>
    /// APIの処理ステータス
    /// </summary>
    public enum E_API_STATE
    {
        /// <summary>
        /// Lifecycle of one queued call: request and reConnect set ENTRY, update moves ENTRY to
        /// CONNECT when it sends, and update removes an entry it finds in COMPLETE; update leaves
        /// NONE, CONNECT and ERROR entries untouched.
        /// </summary>
        NONE = 0,
        ENTRY,
        CONNECT,
        COMPLETE,
        ERROR,
    }

    /// <summary>
    /// APIのレスポンスのエラー種別
    /// </summary>
    private enum E_ERROR_CATEGORY
    {
        /// <summary>
        /// Each value is a server result code divided by 100, with the remainder dropped, as
        /// computed in isServerError; for example 401 and 409 both map to PARAMETER (4), and 2000
        /// maps to CHEAT_ERROR (20).
        /// </summary>
        LOGIC = 3,          // 不正な処理エラー
        PARAMETER = 4,      // パラメータ不正
        SERVER = 5,         // サーバエラー
        SERVERBUSY = 6,     // サーバビジー
        MULTIPLELOGIN = 7,  // マルチログインエラー
        FORCED_UPDATE = 8,  // 強制アップデートエラー
        MAINTENANCE = 9,    // メンテナンス強制終了
        APP_VERSION_UP = 10,// アプリバージョン更新必須
        CHEAT_ERROR = 20,   // 改ざんチェック・リトライ制限処理でユーザステータスを閉じられた
    }

    /// <summary>
    /// API追加エラーコード
    /// </summary>
    public enum E_SERVER_ERROR
    {
        /// <summary>
        /// Full result codes; isServerError first groups them by hundreds through E_ERROR_CATEGORY
        /// and then, for some groups, switches on the exact code listed here. NORMAL is the only
        /// value treated as success.
        /// </summary>
        NORMAL = 200,               /// 成功
        LOGIC = 300,                /// 不正な処理エラー
        PARAMETER = 400,            /// パラメータ不正
        AUTHENTICATION = 401,       /// 認証エラー
        CONFLICT = 409,             /// コンフリクトエラー
        MULTIPLELOGIN = 700,        /// マルチログインエラー
        CONFIGURED = 701,           /// ＩＤ連携してない

        SERVER = 500,               /// サーバエラー
        SERVERBUSY = 600,           /// サーバビジー

        FORCED_UPDATE = 800,        /// 強制アップデートエラー
        FORCED_SYNC = 801,          /// アプリ内ストレージが通常利用できる状態になく引き継ぎ要求が必要 ※データ侵食エラー扱い
        /// <summary>
        /// 802 falls in the same hundreds group as 800 and 801, so isServerError handles it under
        /// FORCED_UPDATE, with its own message key.
        /// </summary>
        DATE_UPDATE = 802,
        MAINTENANCE = 900,          /// メンテナンス強制終了

        /// <summary>
        /// 901 shares group 9 with 900 and gets the same maintenance dialog, but only 900 stores
        /// the maintenance period taken from the result message.
        /// </summary>
        EMERGENCY_MAINTENANCE = 901,/// 緊急メンテナンス強制終了
        APP_VERSION_UP = 1000,      /// アプリバージョンUP必須

        CHEAT_ERROR = 2000,         /// 改ざんチェック・リトライ制限処理でユーザステータスを閉じられた

    }

    /// <summary>
    /// 処理結果ステータス
    /// </summary>
    public enum E_STATE
    {
        NOMAL = 0,
        ERROR,
        CANCEL,
    }

    #endregion

    #region membership variable

    /// <summary>
    /// 通信中のリクエストキー
    /// </summary>
    private string sConectKey;
    /// <summary>
    /// リクエストしているAPIの情報
    /// </summary>
    private Dictionary<string, MC_ApiBase> dicApi;
    /// <summary>
    /// エラー直前のウィンドウID
    /// </summary>
    public List<int> listPrevErrorWindowId;

    #endregion


    #region APIキューのローカル保存
    /// <summary>
    /// APIキューのローカル保存
    /// ※同じAPIが複数同時でコールされるのを防ぐ
    /// </summary>
    /// <param name="sTransactionId"></param>
    /// <param name="sApiName"></param>
    private void _saveLocalTransaction(string sTransactionId, string sApiName)
    {
        // update saves this record right after sending a request and deletes the stored data when
        // a request completes, so a stored record means a call was sent and has not yet been seen
        // as COMPLETE.
        APITRANSACTION cLocalData = new APITRANSACTION();
        cLocalData.TRANSACTIONID = sTransactionId;
        cLocalData.API = sApiName;
        // DODATE comes from createDate, which formats local time as yyyy/MM/dd HH:mm:ss.
        cLocalData.DODATE = createDate();
        Singleton<MC_LocalData>.getInstance.saveData<APITRANSACTION>(cLocalData);
    }

    /// <summary>
    /// ローカルデータの削除
    /// </summary>
    private void _deleteLocalTransaction()
    {
        // Empties all stored APITRANSACTION data through MC_LocalData, not only the record that
        // belongs to the key that just completed.
        Singleton<MC_LocalData>.getInstance.emptyData<APITRANSACTION>();
    }

    #endregion

    #region method

    /// <summary>
    /// 初期化処理
    /// </summary>
    public void init()
    {
        // Must run before createApi, request or update. createApi and request return quietly while
        // dicApi is null, but update, isConnect and cancelConnect_all use it directly, and both
        // error checks use listPrevErrorWindowId.
        dicApi = new Dictionary<string, MC_ApiBase>();
        listPrevErrorWindowId = new List<int>();
    }

    /// <summary>
    /// 開放処理
    /// </summary>
    public void remove()
    {

    }

    /// <summary>
    /// 更新
    /// </summary>
    public void update()
    {
        // Counts the non-null entries examined in this call; null values are skipped without
        // counting. At most MC_Def.MULTIPLE_API_CONNECT_NUM live entries are looked at per update,
        // in the dictionary's enumeration order.
        int nIndex = 0;

        foreach (KeyValuePair<string, MC_ApiBase> e in dicApi)
        {
            if (MC_Def.MULTIPLE_API_CONNECT_NUM <= nIndex)
            {
                break;
            }

            if (e.Value == null)
            {
                continue;
            }

            // Example with a limit of 2 and entries A (CONNECT), B (ENTRY), C (ENTRY): A is
            // counted, B is sent and counted, and the loop breaks before C, so C is sent on a
            // later update.
            switch (e.Value.eApiState)
            {
                case E_API_STATE.NONE:
                    //何もしない
                    break;

                case E_API_STATE.ENTRY:

                    //バック遷移中は通信しない。復活してからリクエストに入る。
                    if (Singleton<MC_WindowMng>.getInstance.isBackWindow())
                    {
                        // Returning, rather than breaking, ends the whole pass while a back
                        // transition is running, so later entries are not examined either. This
                        // entry stays in ENTRY and is sent once the back transition is over.
                        return;
                    }

                    // Records which key is in flight, so that reConnect can put this same entry
                    // back to ENTRY.
                    sConectKey = e.Key;
                    Singleton<MC_IconConnect>.getInstance.draw();
                    SingletonMono<Net_wwwMng>.getInstance.request(e.Key, e.Value.wwwUnit);
                    // Setting CONNECT at once keeps the next update from sending the same request
                    // a second time while it waits for the response.
                    e.Value.eApiState = E_API_STATE.CONNECT;
                    
                    _saveLocalTransaction(e.Value.sTransactionId, e.Value.keyName);
                    break;

                case E_API_STATE.CONNECT:
                    //通信完了待ち
                    break;

                case E_API_STATE.COMPLETE:
                    // The return right after Remove is required: changing a Dictionary and then
                    // continuing its foreach would make the enumerator throw on its next step. The
                    // remaining entries are handled by later update calls.
                    dicApi.Remove(e.Key);
                    // Clearing the key stops reConnect from indexing an entry that has just been
                    // removed.
                    sConectKey = string.Empty;
                    Singleton<MC_IconConnect>.getInstance.hide(false);
                    
                    _deleteLocalTransaction();
                    return;

                // ERROR entries stay in the dictionary, so they still count toward the per-update
                // limit and toward isConnect until they are set to ENTRY again or
                // cancelConnect_all clears them.
                case E_API_STATE.ERROR:
                    //何もしない
                    break;
            }

            ++nIndex;

        }

    }

    /// <summary>
    /// APIの作成
    /// </summary>
    /// <param name="sKey"></param>
    /// <param name="apiBase"></param>
    public void createApi(string sKey, MC_ApiBase apiBase)
    {
        // Registration before init is silently ignored. Dictionary.Add throws ArgumentException
        // when sKey is already present, so each key must be unique among pending calls.
        if (dicApi == null)
        {
            return;
        }

        dicApi.Add(sKey, apiBase);
    }

    /// <summary>
    /// リクエスト
    /// </summary>
    /// <param name="sKey"></param>
    public void request(string sKey)
    {
        // The entry must already exist from createApi, because the indexer throws
        // KeyNotFoundException for an unknown key. setBinary runs here on wwwUnit, before update
        // hands that unit to Net_wwwMng.
        if (sKey == null || dicApi == null)
        {
            return;
        }

        dicApi[sKey].eApiState = E_API_STATE.ENTRY;
        dicApi[sKey].wwwUnit.setBinary();
    }

    /// <summary>
    /// 再接続
    /// </summary>
    public void reConnect()
    {
        // Only the most recently sent key is reset. The key is cleared when that entry completes,
        // so after completion this call does nothing; otherwise the entry is sent again on the
        // next update that reaches it.
        if (!string.IsNullOrEmpty(sConectKey))
        {
            dicApi[sConectKey].eApiState = E_API_STATE.ENTRY;
        }
    }

    /// <summary>
    /// クライアントエラー
    /// </summary>
    /// <param name="apiBase"></param>
    /// <param name="www"></param>
    public bool isClientError(MC_ApiBase apiBase, UnityEngine.WWW www)
    {
        // Success path: a non-null WWW with an empty error string clears the error-window history
        // and returns false. A null WWW and a WWW that reports an error both fall through to the
        // dialog below.
        if (www != null)
        {
            if (string.IsNullOrEmpty(www.error))
            {
                listPrevErrorWindowId.Clear();
                return false;
            }
            // Logs the URL from the API's wwwUnit together with the WWW error text.
            Debug.Log(apiBase.wwwUnit.sUrl + " : " + www.error);
        }

        // Stores the ID of the window on top when the error happened. IDs pile up across
        // consecutive errors until a successful check in either method clears the list.
        listPrevErrorWindowId.Add(Singleton<MC_WindowMng>.getInstance.getCurrentWindowId());

        // Client errors always report main code 13 and sub code 0. getErrorCode also receives
        // keyName with every "API" substring removed, so a key named LoginAPI is passed as Login.
        const int nErroeCode = 13;
        const int nSubErrorCode = 0;

        // www.error が null→WWWのインスタンス化失敗でリクエストしている
        if (www == null)
        {
            // Both branches build the same two-button dialog, with retry on the right button and
            // title on the left. They differ only in the message key: ClientError here, when there
            // is no WWW, and CriticalError below, when the WWW reported an error.
            Dictionary<string, string> dicDialogText = new Dictionary<string, string>();
            dicDialogText.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get("Dialog_Title_Error"));
            dicDialogText.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("Dialog_Mess_ClientError")
               + MC_Master.getErrorCode(nErroeCode, nSubErrorCode, apiBase.keyName.Replace("API", string.Empty)));
            dicDialogText.Add(MC_WindowMng.KEY_R_BTN, Singleton<MC_CommonText>.getInstance.Get("Btn_Reconnect"));
            dicDialogText.Add(MC_WindowMng.KEY_L_BTN, Singleton<MC_CommonText>.getInstance.Get("Btn_Title"));

            Singleton<MC_WindowMng>.getInstance.addCommonPrefab(
                MC_WindowMng.E_ADD_MODE.ADD,
                "Win_Error",
                dicDialogText,
                MC_WindowMng.E_BTN_TYPE.TWO,
                actRightBtn: apiBase.onRetry,
                actLeftBtn: apiBase.onTitle);
        }
        else
        {
            //- エラー原稿
            Dictionary<string, string> dicDialogText = new Dictionary<string, string>();
            dicDialogText.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get("Dialog_Title_Error"));
            dicDialogText.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("Dialog_Mess_CriticalError")
               + MC_Master.getErrorCode(nErroeCode, nSubErrorCode, apiBase.keyName.Replace("API", string.Empty)));
            dicDialogText.Add(MC_WindowMng.KEY_R_BTN, Singleton<MC_CommonText>.getInstance.Get("Btn_Reconnect"));
            dicDialogText.Add(MC_WindowMng.KEY_L_BTN, Singleton<MC_CommonText>.getInstance.Get("Btn_Title"));

            Singleton<MC_WindowMng>.getInstance.addCommonPrefab(
                MC_WindowMng.E_ADD_MODE.ADD,
                "Win_Error",
                dicDialogText,
                MC_WindowMng.E_BTN_TYPE.TWO,
                actRightBtn: apiBase.onRetry,
                actLeftBtn: apiBase.onTitle);
        }
        //エラー結果エラーなので
        Singleton<MC_Navigation>.getInstance.releaseForced();
        // After any client error, navigation's forced state is released and the connect icon is
        // hidden with true, while the COMPLETE path in update passes false.
        Singleton<MC_IconConnect>.getInstance.hide(true);

        return true;
    }

    /// <summary>
    /// 全てのAPIの通信キャンセル処理
    /// </summary>
    public void cancelConnect_all()
    {
        // Drops each entry's wwwUnit reference and then empties the dictionary. Only properties of
        // the value objects change inside the loop, so enumerating Keys is not disturbed.
        foreach (string sKey in dicApi.Keys)
        {
            dicApi[sKey].wwwUnit = null;
        }
        dicApi.Clear();
    }

    /// <summary>
    /// サーバーエラーをチェック
    /// </summary>
    /// <param name="apiBase"></param>
    /// <param name="cResult"></param>
    /// <returns></returns>
    public bool isServerError(MC_ApiBase apiBase, RESULT cResult)
    {
        // Server errors report main code 10 with the full result code as the sub code, unlike the
        // fixed 13 and 0 in isClientError. CODE is read before anything else, so cResult must be
        // non-null.
        int nErroeCode = 10;
        int nResultCode = cResult.CODE;

        // Only exactly 200 counts as success. Any other code, including another 2xx, is treated as
        // an error and adds the current window to the history.
        if (nResultCode == (int)E_SERVER_ERROR.NORMAL)
        {
            listPrevErrorWindowId.Clear();
            return false;
        }
        else
        {
            listPrevErrorWindowId.Add(Singleton<MC_WindowMng>.getInstance.getCurrentWindowId());
        }
        
        Dictionary<string, string> dicDialogText = new Dictionary<string, string>();
        // Groups the code by hundreds; both operands are int, so the division already truncates,
        // for example 409/100 = 4 and 2000/100 = 20. A group with no case below, such as 1 or 2,
        // adds no dialog but still hides the icon and returns true.
        int nNetCode = Mathf.FloorToInt(nResultCode / 100);
        switch ((E_ERROR_CATEGORY)nNetCode)
        {
            case E_ERROR_CATEGORY.LOGIC:
                dicDialogText.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get("Dialog_Title_Error"));
                dicDialogText.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("Dialog_Mess_CriticalError")
                    + MC_Master.getErrorCode(nErroeCode, nResultCode, apiBase.keyName.Replace("API", string.Empty)));
                dicDialogText.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("OkButtonText"));

                Singleton<MC_WindowMng>.getInstance.addCommonPrefab(
                    MC_WindowMng.E_ADD_MODE.ADD,
                    "Win_Error",
                    dicDialogText,
                    MC_WindowMng.E_BTN_TYPE.ONE,
                    actCenterBtn: apiBase.onTitle);
                break;

            // Only 400 and 401 have dialogs in this group; 409 and any other 4xx code match no
            // inner case, so no dialog is shown.
            case E_ERROR_CATEGORY.PARAMETER:

                switch ((E_SERVER_ERROR)nResultCode)
                {
                    case E_SERVER_ERROR.PARAMETER:
                        dicDialogText.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get("Dialog_Title_Error"));
                        dicDialogText.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("Dialog_Mess_CriticalError")
                            + MC_Master.getErrorCode(nErroeCode, nResultCode, apiBase.keyName.Replace("API", string.Empty)));
                        dicDialogText.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("OkButtonText"));

                        Singleton<MC_WindowMng>.getInstance.addCommonPrefab(
                            MC_WindowMng.E_ADD_MODE.ADD,
                            "Win_Error",
                            dicDialogText,
                            MC_WindowMng.E_BTN_TYPE.ONE,
                            actCenterBtn: apiBase.onTitle);
                        break;

                    case E_SERVER_ERROR.AUTHENTICATION:
                        dicDialogText.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get("Dialog_Title_Error"));
                        dicDialogText.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("Dialog_Mess_CriticalError")
                            + MC_Master.getErrorCode(nErroeCode, nResultCode, apiBase.keyName.Replace("API", string.Empty)));

                        // Falls back to fixed Japanese labels when the text table returns null for
                        // either button.
                        string strInquiryButtonText = Singleton<MC_CommonText>.getInstance.Get("InquiryButtonText");
                        string strTransferButtonText = Singleton<MC_CommonText>.getInstance.Get("TransferButtonText");

                        if (Singleton<MC_CommonText>.getInstance.Get("InquiryButtonText") == null)
                        {
                            strInquiryButtonText = "お問い合わせ";
                        }

                        if (Singleton<MC_CommonText>.getInstance.Get("TransferButtonText") == null)
                        {
                            strTransferButtonText = "引き継ぎ";
                        }

                        // The three-button layout adds a data reset action; right is actRightBtn,
                        // left actLeftBtn and centre actCenterBtn, as in every dialog here.
                        if (MC_Master.isVarsion(MC_Master.E_VERSION.V_0_0_60, MC_Master.E_VERSION.V_0_0_61, MC_Master.E_VERSION.V_0_0_999))
                        {
                            // When isVarsion accepts the listed versions, a third button for data
                            // reset is added and transfer moves to the left. Otherwise the dialog
                            // offers only transfer on the right and inquiry on the left.
                            dicDialogText.Add(MC_WindowMng.KEY_R_BTN, Singleton<MC_CommonText>.getInstance.Get("Btn_RemoveData"));
                            dicDialogText.Add(MC_WindowMng.KEY_C_BTN, strInquiryButtonText);
                            dicDialogText.Add(MC_WindowMng.KEY_L_BTN, strTransferButtonText);

                            Singleton<MC_WindowMng>.getInstance.addCommonPrefab(
                                MC_WindowMng.E_ADD_MODE.ADD,
                                "Win_Error",
                                dicDialogText,
                                MC_WindowMng.E_BTN_TYPE.THREE,
                                actRightBtn: apiBase.onDataReset,
                                actLeftBtn: apiBase.onTransfer,
                                actCenterBtn: apiBase.onInquiry);
                        }

                        else
                        {

                            dicDialogText.Add(MC_WindowMng.KEY_R_BTN, strTransferButtonText);
                            dicDialogText.Add(MC_WindowMng.KEY_L_BTN, strInquiryButtonText);
                            Singleton<MC_WindowMng>.getInstance.addCommonPrefab(
                                MC_WindowMng.E_ADD_MODE.ADD,
                                "Win_Error",
                                dicDialogText,
                                MC_WindowMng.E_BTN_TYPE.TWO,
                                actRightBtn: apiBase.onTransfer,
                                actLeftBtn: apiBase.onInquiry);
                        }
                        break;
                }
                break;

            // Server and busy errors are the only server-side cases that offer a retry button,
            // next to a title button, so the same request can be sent again.
            case E_ERROR_CATEGORY.SERVER:
            case E_ERROR_CATEGORY.SERVERBUSY:
                dicDialogText.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get("Dialog_Title_Error"));
                dicDialogText.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("Dialog_Mess_NormalError")
                    + MC_Master.getErrorCode(nErroeCode, nResultCode, apiBase.keyName.Replace("API", string.Empty)));
                dicDialogText.Add(MC_WindowMng.KEY_R_BTN, Singleton<MC_CommonText>.getInstance.Get("Btn_Reconnect"));
                dicDialogText.Add(MC_WindowMng.KEY_L_BTN, Singleton<MC_CommonText>.getInstance.Get("Btn_Title"));

                Singleton<MC_WindowMng>.getInstance.addCommonPrefab(
                    MC_WindowMng.E_ADD_MODE.ADD,
                    "Win_Error",
                    dicDialogText,
                    MC_WindowMng.E_BTN_TYPE.TWO,
                    actRightBtn: apiBase.onRetry,
                    actLeftBtn: apiBase.onTitle);
                break;

            // Group 7 splits into the multiple-login error, whose OK button returns to the title,
            // and 701, whose OK button calls onGameCenterClose instead.
            case E_ERROR_CATEGORY.MULTIPLELOGIN:

                switch ((E_SERVER_ERROR)nResultCode)
                {
                    case E_SERVER_ERROR.MULTIPLELOGIN:
                        dicDialogText.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get("GameCenter_DialogTitleMultipleLoginError"));
                        dicDialogText.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("GameCenter_DialogDescriptionMultipleLoginError"));
                        dicDialogText.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("OkButtonText"));

                        Singleton<MC_WindowMng>.getInstance.addCommonPrefab(
                            MC_WindowMng.E_ADD_MODE.ADD,
                            "Win_Error",
                            dicDialogText,
                            MC_WindowMng.E_BTN_TYPE.ONE,
                            actCenterBtn: apiBase.onTitle);
                        break;

                    case E_SERVER_ERROR.CONFIGURED:
                        dicDialogText.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get("GameCenter_DialogTitleConfigureError"));
                        dicDialogText.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("GameCenter_DialogDescriptionConfigureError"));
                        dicDialogText.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("OkButtonText"));

                        Singleton<MC_WindowMng>.getInstance.addCommonPrefab(
                            MC_WindowMng.E_ADD_MODE.ADD,
                            "Win_Error",
                            dicDialogText,
                            MC_WindowMng.E_BTN_TYPE.ONE,
                            actCenterBtn: apiBase.onGameCenterClose);
                        break;
                }
                break;

            // All three group-8 codes return to the title through onTitle. 800 and 801 share the
            // same title and message, and 802 uses a separate message key.
            case E_ERROR_CATEGORY.FORCED_UPDATE:

                switch ((E_SERVER_ERROR)nResultCode)
                {
                    case E_SERVER_ERROR.FORCED_UPDATE:
                        dicDialogText.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get("Dialog_Title_Goto_Title"));
                        dicDialogText.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("Dialog_Mess_Goto_Title"));
                        dicDialogText.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Btn_Title"));

                        Singleton<MC_WindowMng>.getInstance.addCommonPrefab(
                            MC_WindowMng.E_ADD_MODE.ADD,
                            "Win_Error",
                            dicDialogText,
                            MC_WindowMng.E_BTN_TYPE.ONE,
                            actCenterBtn: apiBase.onTitle);
                        break;

                    case E_SERVER_ERROR.FORCED_SYNC:
                        // 引き継ぎするでOKを押した時はタイトルに戻る（800の強制アップデートと同じ処理）
                        dicDialogText.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get("Dialog_Title_Goto_Title"));
                        dicDialogText.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("Dialog_Mess_Goto_Title"));
                        dicDialogText.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Btn_Title"));

                        Singleton<MC_WindowMng>.getInstance.addCommonPrefab(
                            MC_WindowMng.E_ADD_MODE.ADD,
                            "Win_Error",
                            dicDialogText,
                            MC_WindowMng.E_BTN_TYPE.ONE,
                            actCenterBtn: apiBase.onTitle);
                        break;

                    case E_SERVER_ERROR.DATE_UPDATE:
                        dicDialogText.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get("Dialog_Title_Goto_Title"));
                        dicDialogText.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("Dialog_Mess_Date_Update"));
                        dicDialogText.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Btn_Title"));

                        Singleton<MC_WindowMng>.getInstance.addCommonPrefab(
                            MC_WindowMng.E_ADD_MODE.ADD,
                            "Win_Error",
                            dicDialogText,
                            MC_WindowMng.E_BTN_TYPE.ONE,
                            actCenterBtn: apiBase.onTitle);
                        break;
                }
                break;

            case E_ERROR_CATEGORY.MAINTENANCE:

                // On the Title scene no maintenance dialog is opened, but the period and the
                // maintenance word below are still stored.
                if (SceneManager.GetActiveScene().name != "Title")
                {
                    dicDialogText.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get("Dialog_Title_Maintenance"));
                    dicDialogText.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("Dialog_Mess_Maintenance"));
                    dicDialogText.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Btn_Title"));

                    Singleton<MC_WindowMng>.getInstance.addCommonPrefab(
                        MC_WindowMng.E_ADD_MODE.ADD,
                        "Win_Error",
                        dicDialogText,
                        MC_WindowMng.E_BTN_TYPE.ONE,
                        actCenterBtn: apiBase.onTitle);
                }

                // Only code 900 carries a period. MESSAGE is split on commas and saved only when
                // there are exactly two parts, so "a, b" stores StartDate "a" and EndDate "b"
                // after trimming; one part or three parts store nothing.
                if (nResultCode == (int)E_SERVER_ERROR.MAINTENANCE)
                {
                    if (cResult != null)
                    {
                        if (cResult.MESSAGE != null)
                        {
                            var tempList = cResult.MESSAGE.Split(',');
                            if (tempList.Length == 2)
                            {
                                PlayerPrefs.SetString("StartDate", tempList[0].Trim());
                                PlayerPrefs.SetString("EndDate", tempList[1].Trim());
                                PlayerPrefs.Save();
                            }
                        }
                    }
                }

                // Applies to every group-9 code, 901 included, and runs whether or not a dialog
                // was opened above.
                Singleton<MC_GameMaster>.getInstance.sMaintenanceWord = cResult.MAINTENANCE_WORD;

                break;

            case E_ERROR_CATEGORY.APP_VERSION_UP:
                
                dicDialogText.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get("Dialog_Title_Error"));
                dicDialogText.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("AppVersionUpRequest_Dialog_Title"));
                dicDialogText.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Btn_Title"));

                Singleton<MC_WindowMng>.getInstance.addCommonPrefab(
                    MC_WindowMng.E_ADD_MODE.ADD,
                    "Win_Error",
                    dicDialogText,
                    MC_WindowMng.E_BTN_TYPE.ONE,
                    actCenterBtn: apiBase.onTitle);

                break;

            // Group 20 opens no dialog. Like every other error code, it still reaches the icon
            // hide and navigation release below and returns true.
            case E_ERROR_CATEGORY.CHEAT_ERROR:
                // 処理なし
                break;
        }
        
        // Every non-200 code reaches these calls and returns true, whether or not a dialog was
        // added above.
        Singleton<MC_IconConnect>.getInstance.hide(true);
        //エラー結果エラーなので
        Singleton<MC_Navigation>.getInstance.releaseForced();
        return true;
    }

    /// <summary>
    /// 通信中か確認
    /// </summary>
    /// <returns></returns>
    public bool isConnect()
    {
        // True while any entry is registered, whatever its state, including NONE, CONNECT and
        // ERROR. Entries leave only through the COMPLETE path in update or through
        // cancelConnect_all.
        return 0 < dicApi.Count;
    }

    /// <summary>
    /// トランザクションIDを作成する
    /// </summary>
    /// <param name="nUserId">ユーザID</param>
    /// <param name="sUuid">デバイス固有ID</param>
    /// <returns>トランザクションID</returns>
    public string createTransactionID(int nUserId, string sUuid)
    {
        // Concatenates sUuid, local time to the second and the millisecond count with no padding.
        // A millisecond value of 7 adds a single "7" where 123 adds three digits, so the length of
        // the ID varies.
        DateTime cNowDate = DateTime.Now;

        
        return sUuid
            + (cNowDate.ToString("yyyyMMddHHmmss")) 
            + cNowDate.Millisecond;
    }

    public string createDate()
    {
        // Local time with slashes and a 24-hour clock; used for DODATE in the saved transaction
        // record.
        return DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
    }
    #endregion

}
