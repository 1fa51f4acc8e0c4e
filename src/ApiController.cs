/*
 * Base controller that each typed web API call derives from. It watches request progress for
 * stalls, checks the RESULT code of a successful response, and routes error types to dialogs,
 * scene loads or a retry. A subclass constructor records a local APITRANSACTION row and subscribes
 * success and error. On success, resultControl reads the first RESULT-typed property of the
 * response and sets IsAllowRequest and isDeleteTransaction from its CODE; success then deletes the
 * stored row when the flag allows it. Progress reports start a timer that arms a cancel handler
 * once WaitProgressSec passes, and startTime is shared by the progress, success and error paths.
 */
using System;
using System.Collections.Generic;
using BrireFen.Dialog;
using BrireFen.WebApi;
using UnityEngine;


    /// <summary>
    /// T is the deserialized response type; the RESULT check reads its properties by reflection,
    /// and T's class name is compared against excludeApiList.
    /// </summary>
    public class ApiController<T> : WebResponse<T>
    {
        /// <summary>
        /// 進捗中断可能時間.
        /// </summary>
        public float WaitProgressSec = 10;

        /// <summary>
        /// 開始時間
        /// </summary>
        private float startTime = -1;

        /// <summary>
        /// リトライするかどうか
        /// </summary>
        public bool Retry;

        /// <summary>
        /// トランザクションIDのアクセサ.
        /// </summary>
        public string TRANSACTIONID { get; set; }

        /// <summary>
        /// Set by resultControl before success reads it; true means the local APITRANSACTION row
        /// for TRANSACTIONID is removed. It starts true, keeps its last value between calls on the
        /// same instance, and is left unchanged when T has no RESULT property.
        /// </summary>
        private bool isDeleteTransaction = true;

        /// <summary>
        /// Matched against typeof(T).Name in excludeApi, so entries must equal the response class
        /// name exactly. A match makes the response count as normal whatever CODE holds.
        /// </summary>
        private List<string> excludeApiList = new List<string>()
        {
            "PayBuyingAPIResponse",
            "PayCompleteAPIResponse",
            "PayPrepareAPIResponse",
        };

        /// <summary>
        /// This runs before any subclass constructor body, so the progress watchdog is attached
        /// first on every controller; the subclass then adds its own success and error handlers.
        /// </summary>
        public ApiController()
        {
            //　進捗状況を通知するデリゲートです
            OnReportProgressEvent+= reportProgress; 
        }

        /// <summary>
        /// 進捗状況を通知するデリゲートです
        /// </summary>
        /// <param name="message">Progresss unit.</param>
        protected virtual void reportProgress(float message)
        {          
            // 最初の進捗報告なら基準時間をセット
            if (startTime == -1)
            {
                // This runs only on the first report of a cycle, because startTime stays -1 until
                // the next line sets it. Later reports skip this block until a result, error or
                // cancel resets startTime.
                setDialog("Title", CommonText.Get("Message_ConnectionError"), CommonText.Get("Yes"), CommonText.Get("No"));
                startTime = Time.realtimeSinceStartup;
            }

            // Elapsed real time since the first report, which Unity's timeScale does not affect.
            // Example: with WaitProgressSec 10 and a first report at 100.0 s, a report at 110.5 s
            // gives 10.5 > 10 and arms the cancel handler, while one at 109.0 s does nothing.
            if ((Time.realtimeSinceStartup - startTime) > WaitProgressSec)
            {
                // キャンセルの通知デリゲートを登録します
                OnThrowIfCancelRequestedEvent -= throwIfCancelRequested;
                OnThrowIfCancelRequestedEvent += throwIfCancelRequested;
                // Each later report past the deadline replaces the handler, so it is
                // attached at most once before it fires.
                return;
            }            
        }

        /// <summary>
        /// キャンセルの通知デリゲートです
        /// </summary>
        protected void throwIfCancelRequested()
        {
            // Clearing startTime lets the next progress report open a new timing window, and the
            // added 5 s lengthens that window: 10 → 15 → 20 over successive cancels on one
            // instance.
            startTime = -1;
            WaitProgressSec += 5;
            Log4u.Log("throwIfCancelRequested", LogErrorLevel.DEBUG);
            // 通知デリゲートを解除
            OnThrowIfCancelRequestedEvent -= throwIfCancelRequested;
            setDialog("Title", CommonText.Get("Message_ConnectionUnstableError"), CommonText.Get("Reconnect"), CommonText.Get("Cancel"));
            // The exception leaves through WebResponse.ThrowIfCancelRequested to whoever raised
            // the event. The handler has already detached itself, so it runs again only if a later
            // report re-arms it.
            throw new CancelException("接続タイムアウト");
        }

        /// <summary>
        /// ダイアログのセットをします。
        /// </summary>
        /// <param name="targetScene">メッセージ中に表示させるConnectionError</param>
        /// <param name="dialogMessage">Dialog message.</param>
        /// <param name="button">ボタン。</param>
        protected void setDialog(string targetScene, string dialogMessage, params object[] button)
        {
        }

        /// <summary>
        /// サーバのバージョンを格納する
        /// </summary>
        /// <param name="serverAppVersion">Server app version.</param>
        protected void setServerAppVersion(string serverAppVersion)
        {
            // Null and empty values are both ignored, so a response without APPVERSION keeps the
            // previously stored server version.
            if(serverAppVersion != string.Empty && serverAppVersion != null)
            {
                Log4u.Log("setServerAppVersion(string serverAppVersion: " + serverAppVersion +")", LogErrorLevel.DEBUG);
                SingletonMonoBehaviour<WebApiController>.Instance.ServerAppVersion = serverAppVersion;

            }
        }

        /// <summary>
        /// Removes the row written by the subclass constructor, matched on this controller's
        /// TRANSACTIONID. It runs only from success when isDeleteTransaction is true, so rows for
        /// codes that clear the flag stay in local storage.
        /// </summary>
        private void deleteTransaction()
        {
            SqlCondition sql = new SqlCondition();
            sql.Where("TRANSACTIONID", TRANSACTIONID);
            LocalDataController.DeleteData<BrireFen.WebApi.APITRANSACTION>(sql);
        }

        /// <summary>
        /// 成功時の呼び出しになります。結果のチェック等を行います。
        /// </summary>
        /// <param name="message">Message.</param>
        protected virtual void success(T message)
        {
            // resultControl must run first. It decides isDeleteTransaction for the check below and
            // IsAllowRequest for any RequestMethod callbacks, which were subscribed after this
            // handler and so run later.
            resultControl(message);

            if(isDeleteTransaction)
            {
                deleteTransaction();
            }

        }

        /// <summary>
        /// エラー時の呼び出しになります。
        /// </summary>
        protected virtual void error(string errorType, string message, string targetScene)
        {
            string key = string.Empty;
            // Builds a single debug line from the current scene, error type, message, USERID and
            // UUID, e.g. "SecneName:Home errorType:TIMEOUT message:... USERID:12 UUID:...", before
            // branching.
            key += "SecneName:"+getLoadLevelName();
            key += " errorType:"+errorType;
            key += " message:"+message;
            key += " USERID:"+SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID;
            key += " UUID:"+SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID;
            Log4u.Log(key,false,LogErrorLevel.DEBUG);


            errorControl(errorType);



        }
        /// <summary>
        /// エラー時の分岐処理
        /// </summary>
        /// <param name="errorType">Error type.</param>
        private void errorControl(string errorType)
        {
            Log4u.Log("ApiResultType---errorType---"+errorType, LogErrorLevel.DEBUG);
            // Only RELOAD, RESTART, TIMEOUT and CONNECT_ERROR act here. RELOAD asks
            // WebApiController to retry, RESTART and TIMEOUT show its error dialog, and
            // CONNECT_ERROR shows a dialog whose button loads the Title scene. The other listed
            // types and any unknown string do nothing, and startTime is reset in every case.
            switch (errorType)
            {
                case "MAINTENANCE":
                    break;
                case "RELOAD":
                    SingletonMonoBehaviour<WebApiController>.Instance.CallRetryApi();
                    break;
                case "RESTART":
                    SingletonMonoBehaviour<WebApiController>.Instance.SetErrorDialog("Title", CommonText.Get("Message_ConnectionError"), CommonText.Get("Yes"), CommonText.Get("No"));
                    break;
                case "RETENTION":
                    break;
                case "SESSION_TIMEOUT":
                    break;
                case "TIMEOUT":
                    SingletonMonoBehaviour<WebApiController>.Instance.SetErrorDialog("Title", CommonText.Get("Message_ConnectionError"), CommonText.Get("Yes"), CommonText.Get("No"));
                    break;
                case "TRANSITION":
                    break;
                case "UPDATE":
                    break;
                case "CONNECT_ERROR":
                    CommonDialogs.CreateOneButtonDialogMedium (
                        CommonText.Get("Error"),
                        CommonText.Get("Message_ConnectionError"),
                        CommonText.Get("Yes"),
                        delegate 
                        {
                        Application.LoadLevel("Title");
                    });
                    break;
            }
                // 進捗確認 タイムアウト時間をリセット
                startTime = -1;

        }


        /// <summary>
        /// 成功時の分岐処理
        /// </summary>
        /// <param name="message">Message.</param>
        private void resultControl(T message)
        {
            // リクエストメソッドの中から成功時に取得したオブジェクトを読み取る
            foreach (System.Reflection.PropertyInfo param in typeof(T).GetProperties())
            {
                // オブジェクトのプロパティ名にRESULTというプロパティがあるか調べる
                if (param.PropertyType == typeof(BrireFen.WebApi.RESULT))
                {
                    // RESULT型プロパティに値がある場合プロパティを抽出する
                    BrireFen.WebApi.RESULT res = (BrireFen.WebApi.RESULT)param.GetValue(message,null);

                    //親アプリのサーババージョンを格納する
                    setServerAppVersion(res.APPVERSION);

                    //Excludeの型の場合はここでリターン
                    if (excludeApi<T>())
                    {
                        // Excluded pay responses are treated as normal regardless of CODE. The
                        // break leaves the loop before the startTime reset at the end of the loop
                        // body, so the progress timer keeps its value.
                        IsAllowRequest = true;
                        isDeleteTransaction = true;
                        break;
                    }

                    string errorTitle = string.Empty;
                    string errorMessage = string.Empty;
                    // Both flags start false for every code, so any case that does not set them,
                    // including default, blocks chained requests and keeps the local transaction
                    // row. Only NORMAL sets both to true; the four error codes that follow set
                    // only isDeleteTransaction.
                    IsAllowRequest = false;
                    isDeleteTransaction = false;

                    // 親アプリからの返却されたコード
                    switch (res.CODE)
                    {
                        case (int)ApiResultType.NORMAL:
                            IsAllowRequest = true;
                            isDeleteTransaction = true;
                            Log4u.Log("ApiResultType------"+ApiResultType.NORMAL, LogErrorLevel.DEBUG);
                            break;
                        case (int)ApiResultType.LOGICERROR:
                            isDeleteTransaction = true;
                            Log4u.Log("■■■■■■■■■■■■■■■■■■ロジックエラーLOGICERROR------"+ApiResultType.LOGICERROR, LogErrorLevel.DEBUG);
                            errorTitle = CommonText.Get("LogicError");
                            // The message is the localized label, a newline, then the ErrorCode
                            // label and the numeric code, e.g. "... : 3" for CODE 3.
                            errorMessage = (CommonText.Get("LogicError"))+"\n" + CommonText.Get("ErrorCode")+ " : "+res.CODE;
                            CommonDialogs.CreateOneButtonDialogMedium (
                                    errorTitle,
                                    errorMessage,
                                    CommonText.Get("OK"),
                                    delegate 
                                    {
                                        Application.LoadLevel("Title");
                                    });
                            break;
                        case (int)ApiResultType.PARAMETERERROR:
                            isDeleteTransaction = true;
                            errorTitle = CommonText.Get("PrameterError");
                            errorMessage = (CommonText.Get("PrameterError"))+"\n" + CommonText.Get("ErrorCode")+ " : "+res.CODE;
                            CommonDialogs.CreateOneButtonDialogMedium (
                                    errorTitle,
                                    errorMessage,
                                    CommonText.Get("OK"),
                                    delegate 
                                    {
                                        Application.LoadLevel("Title");
                                    });
                            break;
                        case (int)ApiResultType.AUTHENTICATIONERROR:
                            isDeleteTransaction = true;
                            Log4u.Log("■■■■■■■■■■■■■■■■■■認証エラーAUTHENTICATIONERROR------"+ApiResultType.AUTHENTICATIONERROR, LogErrorLevel.DEBUG);
                            // This loads the AuthenticationError scene at once, with no dialog,
                            // unlike the neighbouring error codes.
                            Application.LoadLevel ("AuthenticationError");
                            break;
                        case (int)ApiResultType.SERVERERROR:
                            isDeleteTransaction = true;
                            Log4u.Log("■■■■■■■■■■■■■■■■■■サーバエラーSERVERERROR------"+ApiResultType.SERVERERROR, LogErrorLevel.DEBUG);
                            errorTitle = CommonText.Get("ServerError");
                            errorMessage = (CommonText.Get("ServerError"))+"\n" + CommonText.Get("ErrorCode")+ " : "+res.CODE;
                            CommonDialogs.CreateOneButtonDialogMedium (
                                    errorTitle,
                                    errorMessage,
                                    CommonText.Get("OK"),
                                    delegate 
                                    {
                                        Application.LoadLevel("Title");
                                    });
                            break;
                        case (int)ApiResultType.MAINTENANCE:
                        case (int)ApiResultType.EMERGENCY_MAINTENANCE:
                            // Both maintenance codes share the dialog logic below; only
                            // MAINTENANCE reads a period from MESSAGE.
                            if(res.CODE == (int)ApiResultType.MAINTENANCE)
                            {
                                Log4u.Log("■■■■■■■■■■■■■■■■■■メンテナンス------"+ApiResultType.MAINTENANCE, LogErrorLevel.DEBUG);
                                if(res != null && res.MESSAGE != null)
                                {
                                    // MESSAGE is read as two comma-separated parts, so "A , B"
                                    // stores StartDate "A" and EndDate "B" after trimming. Any
                                    // other part count, such as no comma or three parts, stores
                                    // nothing and leaves earlier PlayerPrefs values in place.
                                    string[] dateList = res.MESSAGE.Split(',');

                                    if(dateList.Length == 2)
                                    {
                                        PlayerPrefs.SetString("StartDate", dateList[0].Trim());
                                        PlayerPrefs.SetString("EndDate", dateList[1].Trim());
                                        PlayerPrefs.Save();
                                    }
                                }
                            }else
                            {
                                Log4u.Log("■■■■■■■■■■■■■■■■■■緊急メンテナンス------"+ApiResultType.EMERGENCY_MAINTENANCE, LogErrorLevel.DEBUG);
                            }


                            // On the Maintenance scene the dialog only informs and its button does
                            // nothing; elsewhere the button moves to Maintenance. errorTitle is
                            // not set in this case, so the title is empty.
                            if(getLoadLevelName() == "Maintenance")
                            {
                                errorMessage = CommonText.Get("Maintenance_Continue_DialogMessage");
                                CommonDialogs.CreateOneButtonDialogMedium (
                                    string.Empty,
                                    errorMessage,
                                    CommonText.Get("OK"),
                                    delegate 
                                    {
                                    });
                            }
                            else
                            {
                                errorMessage = CommonText.Get("Maintenance_Start_DialogMessage");
                                CommonDialogs.CreateOneButtonDialogMedium (
                                    errorTitle,
                                    errorMessage,
                                    CommonText.Get("OK"),
                                    delegate 
                                    {
                                        Application.LoadLevel ("Maintenance");
                                    });
                            }
                            break;
                        case (int)ApiResultType.APP_VERSION_UP:
                            Log4u.Log("■■■■■■■■■■■■■■■■■■アプリバージョンアップ要請------"+ApiResultType.APP_VERSION_UP, LogErrorLevel.DEBUG);
                            SingletonMonoBehaviour<WebApiController>.Instance.ShowVersionUpRequestDialog();
                            break;
                        case (int)ApiResultType.CHEAT_ERROR:
                            // CHEAT_ERROR shows the server's own MESSAGE text rather than a
                            // localized one, then returns to Title.
                            CommonDialogs.CreateOneButtonDialogMedium (
                                    string.Empty,
                                    res.MESSAGE,
                                    CommonText.Get("OK"),
                                    delegate 
                                    {  
                                        Application.LoadLevel("Title");
                                    });
                            break;
                        default:
                            Log4u.Log("■■■■■■■■■■■■■■■■■■おそらくデフォルトは------"+ApiResultType.MAINTENANCE, LogErrorLevel.DEBUG);
                            // Any code not listed loads Title directly, without a dialog.
                            Application.LoadLevel ("Title");
                            break;
                    }
                    // 進捗確認 タイムアウト時間をリセット
                    startTime = -1;
                    // Only the first property of type RESULT is handled. If T has none, neither
                    // flag nor startTime changes.
                    break;
                }
            }
        }

        /// <summary>
        /// 結果のチェックをスキップするAPIを確認するメソッド
        /// </summary>
        /// <returns><c>true</c>, if api was excluded, <c>false</c> otherwise.</returns>
        private bool excludeApi<T0>()
        {
            // This is called as excludeApi<T>(), so T0 is the response type, and the comparison
            // uses the short class name without namespace.
            if(excludeApiList.Contains(typeof(T0).Name))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// シーンの名前をよんるメソッド
        /// </summary>
        /// <returns>The name of the load level.</returns>
        private string getLoadLevelName()
        {
            return Application.loadedLevelName;
        }

        protected string CreateTransactionID(int uid,string uuid){
            System.DateTime now = DateTime.Now;
            // Appends local time as yyyyMMddHHmmss followed by the millisecond without zero
            // padding, so 7 ms adds "7" and 123 ms adds "123".
            return uuid + now.ToString("yyyyMMddHHmmss") + now.Millisecond;
        }
        protected string CreateDate(){
            // デバイスシステムの現在年月日を返す(yyyy/MM/dd HH:mm:ss)
            return DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
        }


        /// <summary>
        /// ダイアログが閉じてからの継続処理.
        /// </summary>
        System.Collections.IEnumerator waitDialogClose(bool isOK)
        {

            if (!isOK)
            {
                yield return null;
            }
        }
    }



    /// <summary>
    /// 処理キャンセル用
    /// </summary>
    public class CancelException : Exception
    {
        /// <summary>
        /// Carries the timeout text thrown by throwIfCancelRequested; the second overload keeps an
        /// inner exception as the cause.
        /// </summary>
        public CancelException(string message)
            : base(message)
        {
        }

        public CancelException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
