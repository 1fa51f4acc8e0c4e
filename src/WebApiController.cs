/*
 * Singleton component that starts server API calls as coroutines and manages the connecting
 * dialog, the error dialog with its retry, and the URLs and user status set up in Awake. StartApi
 * runs one call at once and keeps it as the retry target. StackApi queues calls that DoApi later
 * runs either one after another, each success starting the next, or all together with a delay
 * between starts. doApiCount and doneApiCount track a DoApi batch and decide when the connecting
 * dialog may close, while isMulti decides whether a retry repeats one call or every unfinished
 * queued call.
 */
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using BrireFen.WebApi;
using BrireFen.Package;
using BrireFen.Dialog;
/// <summary>
/// サーバーとの通信
/// </summary>
public class WebApiController : SingletonMonoBehaviour<WebApiController>
{
    /// <summary>
    /// ApiURL
    /// </summary>
    public static string _ApiUrl = null;
    /// <summary>
    /// アセットバンドルURL
    /// </summary>
    public static string _AssetBundleUrl = null;
    /// <summary>
    /// ブラウザURL
    /// </summary>
    public static string _WebUrl = null;
    /// <summary>
    /// リリース環境のドメイン
    /// </summary>
    public static string apiDomain_Release = "http://api.release.example/";
    /// <summary>
    /// ドメイン
    /// </summary>
    public string DomainUrl;
    /// <summary>
    /// APIURL
    /// </summary>
    public string ApiUrl
    {
        // Resolved in Awake. It is taken from the static _ApiUrl once that is set, and otherwise
        // built from DomainUrl or from the serialized value plus ClientAppVersion and /api/.
        get;
        set;
    }
    /// <summary>
    /// アセットバンドルURL
    /// </summary>
    public string AssetBundleUrl
    {
        get;
        set;
    }
    /// <summary>
    /// ブラウザURL
    /// </summary>
    public string WebUrl
    {
        get;
        set;
    }
    /// <summary>
    /// アカウント情報
    /// </summary>
    public BrireFen.WebApi.U_STATUS uSTATUS
    {
        // Loaded from local storage in Awake, or a status with USERID 0 and a null UUID when none
        // exists. API controllers read USERID and UUID from here to build transaction IDs and
        // request parameters.
        get;
        private set;
    }
    /// <summary>
    /// API呼び出し試行回数
    /// </summary>
    public int AccessCount;
    /// <summary>
    /// アプリケーションが最終版か(ドメインがRelease)
    /// </summary>
    public bool isReleaseApp; // AppVersion判別有無 isReleaseApp true:判別あり, false:判別なし.
    /// <summary>
    /// 再試行メソッド
    /// </summary>
    public void CallRetryApi()
    {
        // In multi mode, every queued call that has not yet succeeded starts again at once,
        // without the delay doMultiApi uses. Otherwise the single call last started by apiCommand
        // or popAPIStack is repeated, so some API must already have been started.
        if (isMulti)
        {
            for (var i = 0; i < multiRetryMethod.Count; i++)
            {
                if (multiRetryMethod[i] != null)
                {
                    multiRetryMethod[i]();
                }
            }
        }
        else
        {
            retryMethod();
        }
    }
    private System.Action retryMethod;
    private List<System.Action> apiStackList = new List<System.Action>();
    /// <summary>
    /// Copy of the queued calls for a multi run. An entry is set to null when its call succeeds,
    /// leaving only unfinished calls for a retry.
    /// </summary>
    private List<System.Action> multiRetryMethod = new List<System.Action>();
    /// <summary>
    /// 実行スタック開始します
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="api"></param>
    [System.Obsolete("非推奨メソッドです StartApiを利用してAPI実行をして下さい DoApiの呼び出しが不要です")]
    public void StackApi<T>(WebResponse<T> api)
    {
        // The connecting dialog appears now, although nothing runs until DoApi. The returned index
        // is the call's queue position, which matches its slot in multiRetryMethod because
        // multiPopAPIStack copies the queue from the front.
        SetConnectDialog(true);
        var index = setApiResponse<T>(api);
        // Each success counts toward the batch and pops the next queued call. In multi mode the
        // queue is already empty, so the pop only closes the dialog once every call has succeeded.
        api.OnSuccess += (T message) =>
            {
                doneApiCount++;
                popAPIStack();
                if (isMulti && multiRetryMethod != null && multiRetryMethod.Count > index)
                {
                    multiRetryMethod[index] = null;
                }
            };
        Debug.Log("this.apiStackList" + apiStackList.Count);
    }
    /// <summary>
    /// 複数API対応
    /// </summary>
    /// <param name="api">API</param>
    public void StartApi<T>(WebResponse<T> api)
    {
        StartApi<T>(api, true);
    }
    /// <summary>
    /// 複数API対応
    /// </summary>
    /// <param name="api">API</param>
    /// <param name="showDialog">Falseの場合エラーを表示しませんが、通信成功まで繰り返し通信するので必ず再通信処理を実装してください。</param>
    public void StartApi<T>(WebResponse<T> api, bool showDialog)
    {
        StartApi<T>(api, showDialog, true);
    }
    /// <summary>
    /// 複数API対応
    /// </summary>
    /// <param name="api"></param>
    /// <param name="showDialog">Falseの場合エラーを表示しませんが、通信成功まで繰り返し通信するので必ず再通信処理を実装してください。</param>
    /// <param name="showConned">true:showDialog, false: dontShowDialog</param>
    public void StartApi<T>(WebResponse<T> api, bool showDialog, bool showConned)
    {
        // A single call is never a multi run, so a retry repeats only this call.
        isMulti = false;
        SetConnectDialog(showConned);
        setDialogStatus(showDialog, showConned);
        api.OnSuccess += (T message) =>
            {
                // On success apiCommand finds apiAction empty, so it hides the connecting dialog
                // and resets the counters, unless a DoApi batch is still running.
                apiCommand();
            };
        // The call is wrapped so apiCommand can both start it and keep it as retryMethod. A second
        // StartApi made before this one succeeds replaces the retry target.
        apiAction = () =>
        {
            // The coroutine runs on this component, so it stops if this object is deactivated or
            // destroyed.
            StartCoroutine(api.ApiMethod(api.Success, api.Error, api.ThrowIfCancelRequested, api.ReportProgress, api.ApiParamaters));
        };
        apiCommand();
    }

    /// <summary>
    /// メソッドの登録
    /// </summary>
    /// <param name="api"></param>
    /// <returns></returns>
    private int setApiResponse<T>(WebResponse<T> api)
    {
        apiStackList.Add(() =>
        {
            StartCoroutine(api.ApiMethod(api.Success, api.Error, api.ThrowIfCancelRequested, api.ReportProgress, api.ApiParamaters));
        });
        return apiStackList.Count - 1;
    }

    /// <summary>
    /// APIの実行
    /// </summary>
    private void apiCommand()
    {
        apiCommand(true);
    }
    private void apiCommand(bool showDialog)
    {
        // apiAction is cleared after running, so the later call to apiCommand from the success
        // handler takes the else branch.
        if (apiAction != null)
        {
            retryMethod = apiAction;
            retryMethod();
            apiAction = null;
            Log4u.Log("apiCommand" + "実行");
        }
        else
        {
            // While a DoApi batch is unfinished, for example with 3 calls queued and 1 done, the
            // dialog stays open and the counters are kept.
            if (!IsDoingApi)
            {
                SetConnectDialog(false);
                doApiCount = doneApiCount = 0;
            }
            Log4u.Log("apiCommand" + "完了");
        }
    }

    /// <summary>
    /// スタックのAPIを1件取出して実行
    /// </summary>
    private void popAPIStack()
    {
        if (apiStackList != null && apiStackList.Count > 0)
        {
            Log4u.Log("残apiStackList：" + apiStackList.Count);
            // The front entry becomes the retry target before it is removed, so the queue runs
            // first in, first out and a retry repeats the current call.
            var action = retryMethod = apiStackList[0];
            apiStackList.Remove(apiStackList[0]);
            action();
            Debug.Log("popAPIStack" + "実行");
        }
        else
        {
            // With two queued calls, doApiCount is 2. The first success makes doneApiCount 1 and
            // starts the second call, and the second success makes it 2 and closes the dialog
            // here. An empty queue at DoApi time gives 0 and 0 and closes the dialog at once.
            if (doApiCount == doneApiCount)
            {
                SetConnectDialog(false);
            }
            Debug.Log("popAPIStack" + "完了");
        }
    }

    /// <summary>
    /// スタックのAPIを1件取出して実行
    /// </summary>
    private void multiPopAPIStack()
    {
        if (apiStackList != null && apiStackList.Count > 0)
        {
            // All queued calls are copied in order, started by doMultiApi and then removed from
            // the queue. With an empty queue nothing starts, and the dialog DoApi showed stays
            // open.
            multiRetryMethod.Clear();
            for (var i = 0; i < apiStackList.Count; i++)
            {
                Log4u.Log("残apiStackList：" + apiStackList.Count);
                multiRetryMethod.Add(apiStackList[i]);
                Debug.Log("multiPopAPIStack[" + i + "]実行");
            }
            StartCoroutine(doMultiApi());
            apiStackList.Clear();
        }
    }

    private IEnumerator doMultiApi()
    {
        // Calls start one after another, waiting multiApiDelay seconds after each start, so they
        // overlap. Slots already set to null are skipped without waiting.
        for (var i = 0; i < multiRetryMethod.Count; i++)
        {
            if (multiRetryMethod[i] != null)
            {
                multiRetryMethod[i]();
                yield return new WaitForSeconds(multiApiDelay);
            }
        }
        yield break;
    }

    /// <summary>
    /// API実行
    /// </summary>
    public void DoApi()
    {
        DoApi(true, true);
    }
    /// <summary>
    /// API実行
    /// </summary>
    /// <param name="showDialog">true:ダイアログ表示, false:ダイアログ表示しない</param>
    /// <param name="showConnectDialog">true:ダイアログ表示, false:ダイアログ表示しない</param>
    public void DoApi(bool showDialog, bool showConnectDialog)
    {
        DoApi(showDialog, showConnectDialog, false, 0);
    }
    /// <summary>
    /// API実行
    /// </summary>
    /// <param name="showDialog">true:ダイアログ表示, false:ダイアログ表示しない</param>
    /// <param name="showConnectDialog">true:ダイアログ表示, false:ダイアログ表示しない</param>
    /// <param name="doMultiApi">true:複数同時実行, false:同時実行しない</param>
    public void DoApi(bool showDialog, bool showConnectDialog, bool doMultiApi, float multiApiDelay)
    {
        // The batch size is the queue length at this moment, and doneApiCount restarts from 0.
        // isMulti also decides how CallRetryApi and SetErrorDialog behave for this batch.
        doneApiCount = 0;
        doApiCount = apiStackList.Count;
        isMulti = doMultiApi;
        this.multiApiDelay = multiApiDelay;
        setDialogStatus(showDialog, showConnectDialog);
        SetConnectDialog(showConnectDialog);
        if (doMultiApi)
        {
            multiPopAPIStack();
        }
        else
        {
            popAPIStack();
        }
    }
    private void setDialogStatus(bool showDialog, bool showConnectDialog)
    {
        // SetErrorDialog reads isShowDialog, and its retry path restores the connecting dialog
        // from isShowConnectDialog.
        isShowDialog = showDialog;
        isShowConnectDialog = showConnectDialog;
    }

    private bool isMulti;
    private float multiApiDelay;

    private System.Action apiAction;

    /// <summary>
    /// API処理カウント
    /// </summary>
    private int doApiCount;
    private int doneApiCount;
    /// <summary>
    /// API処理中か
    /// </summary>
    public bool IsDoingApi
    {
        get
        {
            // True while a DoApi batch has calls that have not yet succeeded. StartApi calls do
            // not change either counter.
            return !(doApiCount == doneApiCount);
        }
    }
    /// <summary>
    /// 通信中ダイアログオブジェクトの取得・保持
    /// </summary>
    public GameObject ConnectDialogObj;

    private bool isShowDialog;
    private bool isShowConnectDialog;
    private bool isDialogShowing;

    private void Awake()
    {
        ClientAppVersion = ArcPackageInfo.GetVersionName();
        PlatformType = 2;
        var model = new UserModel();
        // The stored status decides the user data mode. When none exists, a status with USERID 0
        // and a null UUID is used.
        uSTATUS = model.GetLocalUserStatus();
        if (uSTATUS == null)
        {
            uSTATUS = new BrireFen.WebApi.U_STATUS();
            uSTATUS.USERID = 0;
            uSTATUS.UUID = null;

            // userDataMode is static and changes here only from beforeStart, so instances created
            // later leave it alone.
            if (userDataMode == UserDataMode.beforeStart)
            {
                userDataMode = UserDataMode.nonCreate;
            }
        }
        else
        {
            if (userDataMode == UserDataMode.beforeStart)
            {
                userDataMode = UserDataMode.created;
            }
        }
        // A URL already resolved by an earlier instance is reused, together with the other two
        // static URLs.
        if (!String.IsNullOrEmpty(_ApiUrl))
        {
            ApiUrl = _ApiUrl;
            AssetBundleUrl = _AssetBundleUrl;
            WebUrl = _WebUrl;
        }
        else
        {
            if (!String.IsNullOrEmpty(ClientAppVersion))
            {
                // With no serialized ApiUrl, the domain is used as is; otherwise ClientAppVersion
                // and /api/ are appended to it. When ClientAppVersion is empty, ApiUrl stays as
                // serialized.
                if (String.IsNullOrEmpty(ApiUrl))
                {
                    ApiUrl = DomainUrl;
                }
                else
                {
                    ApiUrl = ApiUrl + ClientAppVersion + "/api/";
                }
            }
            _ApiUrl = ApiUrl;
        }
        // GameObject.Find returns an active object with this name, which may be this one. Its
        // ApiUrl then overrides the value just computed.
        var preEnab = GameObject.Find("WebApiController");
        if (preEnab != null)
        {
            var api = preEnab.GetComponent<WebApiController>();
            this.ApiUrl = api.ApiUrl;
        }
        // ApiUrl must be non-null here, because StartsWith is called on it.
        if (ApiUrl.StartsWith(apiDomain_Release))
        {
            isReleaseApp = true;
        }
        // Only the first instance registers itself as the singleton. The queue is cleared only
        // when no connecting dialog object is assigned.
        if (SingletonMonoBehaviour<WebApiController>.Instance == null)
        {
            SetInstance(this);
            if (ConnectDialogObj == null)
            {
                SetConnectDialog(false);
                apiStackList.Clear();
            }
        }
    }
    /// <summary>
    /// 通信中ダイアログ
    /// </summary>
    public delegate void methodDel();

    public methodDel method;

    private GameObject connectiongObj;

    private GameObject errorDialogObj;
    private GameObject userSelectDialogObj;
    /// <summary>
    /// クライアントのアプリバージョン
    /// </summary>
    public string ClientAppVersion { get; private set; }
    /// <summary>
    /// APIアプリバージョン表記
    /// google API : Play store build 100 など.
    /// apple API : AppStore ver.0.x.x など.
    /// </summary>
    public string ServerAppVersion { get; set; }
    /// <summary>
    /// プラットフォーム種別
    /// </summary>
    public int PlatformType { get; private set; }
    /// <summary>
    /// AppVersion最新化要請ダイアログ
    /// </summary>
    private BasicDialogController verUpDialogInstance;
    /// <summary>
    /// ユーザデータDL同期モード(初回起動の全データDL処理まで.)[true:Dialog表示・boot中止]
    /// </summary>
    public static bool IsForceDataSyncMode = false;
    /// <summary>
    /// APIをチェックしてからでないと処理できない処理があることに気を付けてください
    /// </summary>
    public static UserDataMode userDataMode = UserDataMode.beforeStart;
    /// <summary>
    /// 通信中ダイアログ
    /// </summary>
    /// <param name="setting">true:dialog on, false: dialog off</param>
    public void SetConnectDialog(bool setting)
    {
        // Showing reuses an existing dialog object, so repeated true calls create only one dialog.
        // Hiding destroys it and also calls TurnOff on the main scene controller when one exists.
        if (setting) //ダイアログ表示設定
        {
            if (ConnectDialogObj == null)
            {
                ConnectDialogObj = CommonDialogs.CreateConnectionDialog();
            }
        }
        else if (ConnectDialogObj != null)//ダイアログ非表示設定
        {
            Destroy(ConnectDialogObj);
            if (MainSceneController.Instance != null)
            {
                MainSceneController.Instance.TurnOff();
            }
        }
    }
    /// <summary>
    /// エラーダイアログ表示
    /// </summary>
    /// <param name="targetScene">シーン名</param>
    /// <param name="dialogMessage">メッセージ</param>
    /// <param name="button">ボタン情報リスト</param>
    public void SetErrorDialog(string targetScene, string dialogMessage, params object[] button)
    {
        // Nothing is shown when errors were turned off for the current call or batch. In multi
        // mode only one error dialog is shown at a time, so the failures of several parallel calls
        // share it.
        if (isShowDialog)
        {
            if (isMulti)
            {
                if (isDialogShowing)
                {
                    return;
                }
            }
            isDialogShowing = true;
            SetConnectDialog(false);
            // button needs at least two strings. button[1] labels the first button, which loads
            // targetScene, and button[0] labels the second, which retries.
            CommonDialogs.CreateDoubleButtonDialogMedium(CommonText.Get("Error"), dialogMessage, (string)button[1], (string)button[0],
           () =>
           {
               //OK
               isDialogShowing = false;
               Application.LoadLevel(targetScene);
           }, //Yes
                () =>
                {
                    isDialogShowing = false;
                    SetConnectDialog(isShowConnectDialog);
                    // Restores the connecting dialog as the call or batch set it, then retries
                    // through CallRetryApi.
                    CallRetryApi();
                });//No
        }
    }
    /// <summary>
    /// AppVersion最新化要請.
    /// </summary>
    /// <returns>true:最新化処理不要, false:最新化要請を行った.</returns>
    public bool CheckLatestAppVersion()
    {
        // While a version-up dialog created earlier still exists, the check is skipped and false
        // is returned.
        if (verUpDialogInstance != null)
        {
            Log4u.Log("既にAppVersion最新化要請ダイアログが表示されています." + "\n"
                + "処理をスキップします.");
            return false;
        }

        // The check runs only when both versions are non-empty; otherwise true is returned and no
        // dialog is shown.
        if (this.ClientAppVersion != string.Empty && this.ClientAppVersion != null && ServerAppVersion != string.Empty && ServerAppVersion != null)
        {
            // The comparison is exact string equality, so any textual difference, even one only of
            // form, counts as a mismatch and shows the dialog.
            if (this.ClientAppVersion == ServerAppVersion)
            {
                Log4u.Log("アプリバージョンはクライアント, サーバー共に同一です.");
            }
            else
            {
                Log4u.Log("ClientAppVersion: " + ClientAppVersion);
                Log4u.Log("ServerAppVersion: " + ServerAppVersion);
                Log4u.Log("アプリバージョンに差異があります." + "\n"
                        + "アプリバージョンアップを促します."
                    );
                verUpDialogInstance = ShowVersionUpRequestDialog();
                return false;
            }
        }
        else
        {
            Log4u.Log("ClientAppVersion: " + ClientAppVersion);
            Log4u.Log("ServerAppVersion: " + ServerAppVersion);
            Log4u.Log("ClientAppVersionまたはServerAppVersionが空です." + "\n"
            + "バージョンチェック及び "
            + "最新化要請処理を行いません.");
        }
        return true;
    }
    /// <summary>
    /// AppVersion最新化要請ダイアログ表示.
    /// </summary>
    public BrireFen.Dialog.BasicDialogController ShowVersionUpRequestDialog()
    {
        var obj = CommonDialogs.CreateOneButtonDialogMedium(CommonText.Get("AppVersionUpRequest_Dialog_Title"), CommonText.Get("AppVersionUpRequest_Dialog_Message"), CommonText.Get("OK"),
                    () =>
                    {
                        // The AppStoreRedirectURL setting is a format string filled with WebUrl as
                        // {0} and PlatformType as {1}. The Title scene is requested before the
                        // store page is opened.
                        string storeUrl = string.Format(CommonSetting.Get("AppStoreRedirectURL"), this.WebUrl, this.PlatformType);
                        Application.LoadLevel("Title");
                        if (!string.IsNullOrEmpty(storeUrl))
                        {
                            Application.OpenURL(storeUrl);
                        }
                        else
                        {
                            Debug.LogWarning("CommonSetting.Get(AppStoreURL)がnullです.");
                        }
                    }
            );
        return obj;
    }

    public void SetUserStatus(BrireFen.WebApi.U_STATUS u_STATUS)
    {
        uSTATUS = u_STATUS;
    }

    /// <summary>
    /// ユーザデータの状態
    /// </summary>
    public enum UserDataMode
    {
        /// <summary>
        /// Awake sets only nonCreate or created, and only when the mode is still beforeStart. The
        /// other values are not assigned in this class.
        /// </summary>
        beforeStart = 0,
        nonCreate = 1,
        created = 2,
        forceSync = 3,
        forceSyncComplete = 4,
    }
}
