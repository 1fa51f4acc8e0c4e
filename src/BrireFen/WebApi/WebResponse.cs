/*
 * Generic base that holds which API call to make, through ApiMethod and ApiParamaters. It exposes
 * four events (success, error, cancel and progress), which the request code raises through
 * Success, Error, ThrowIfCancelRequested and ReportProgress. Each raiser invokes its event only
 * when it has subscribers, running handlers in subscription order. IsAllowRequest, set by the
 * derived result check, decides whether callbacks attached through RequestMethod run after a
 * success.
 */
using System;
using System.Collections;
using System.Collections.Generic;


namespace BrireFen.WebApi
{
    /// <summary>
    /// Web response.
    /// 基底クラス
    /// </summary>
    public class WebResponse<T> : MikuAPI 
    {
        /// <summary>
        /// //呼びたいwebapiのメソッドを格納する箱
        /// </summary>
        public ApiDelegate ApiMethod;

        /// <summary>
        /// //その引数を格納する箱
        /// </summary>
        public object[] ApiParamaters;

        /// <summary>
        /// //APItransaction
        /// </summary>
        public string ApiParamater;

        public System.Action RequestStartMethod;

        /// <summary>
        /// Defaults to true. ApiController.resultControl sets it for each response, and it is read
        /// when the RequestMethod wrappers run on success.
        /// </summary>
        public bool IsAllowRequest = true;

        /// <summary>
        /// Reads WebApiController's ApiUrl at construction, so the URL in effect at that moment is
        /// passed to the base class.
        /// </summary>
        public WebResponse() : base(SingletonMonoBehaviour<WebApiController>.Instance.ApiUrl)
        {
        }


        /// <summary>
        /// Also takes the base URL from WebApiController; handlers are attached through the public
        /// events.
        /// </summary>
        public WebResponse(SuccessDele success
            , RpcoderErrorHandler error
            , ThrowIfCancelRequestedDele throwIfCancelRequested
            , ReportProgressDele reportProgress) : base(SingletonMonoBehaviour<WebApiController>.Instance.ApiUrl)
        {
        }

        // メソッドが受け取る引数の形式をRpcoderMethodExtensionクラスのパラメータ化した型に自動的にキャストする
        public delegate IEnumerator ApiDelegate(System.Action<T> success
            , RpcoderErrorHandler error
            , System.Action throwIfCancelRequested
            , System.Action<float> reportProgress,params object[] paramaters);

        /// <summary>
        /// API成功時のデリゲート
        /// </summary>
        public delegate void SuccessDele(T message);
        /// <summary>
        /// APIからのエラーで呼び出されるデリゲート
        /// </summary>
        public delegate void ErrorDele(string errorType, string message, string targetScene);
        /// <summary>
        /// 進捗が見られない場合に呼び出されるデリゲート
        /// </summary>
        public delegate void ThrowIfCancelRequestedDele();
        /// <summary>
        /// 進捗があるたびに呼び出されるデリゲート
        /// </summary>
        public delegate void ReportProgressDele(float message);

        /// <summary>
        /// SuccessDeleのイベント,Apiから成功した時に呼ばれる
        /// </summary>
        public event SuccessDele OnSuccess;

        /// <summary>
        /// ErrorDeleのイベント,Apiからエラーが来た時に呼ばれる
        /// </summary>
        public event ErrorDele OnErrorEvent;

        /// <summary>
        /// ThrowIfCancelRequestedDeleのイベント,進捗が見られない場合に呼ばれる
        /// </summary>
        public event ThrowIfCancelRequestedDele OnThrowIfCancelRequestedEvent;

        /// <summary>
        /// ReportProgressDeleのイベント,進捗があるたびに呼ばれる
        /// </summary>
        public event ReportProgressDele OnReportProgressEvent;


        /// <summary>
        /// プロダクトを購入する際に
        /// 結果が帰ってくる通信終了時に呼び出されるデリゲート
        /// </summary>
        public System.Action RequestMethod
        {
            // 連続通信が発生した時にそれを許可するかどうか
            set { OnSuccess += (message) => { if (IsAllowRequest) value.Invoke(); }; }
        }

        /// <summary>
        /// api成功時
        /// APIControllerからの流れでSuccessデリゲートがinvoke関数で呼び出されます。ここには共通の処理を記載
        /// </summary>
        /// <param name="message">Message.</param>
        public void Success(T message)
        {
            // A derived controller's success handler, added in its constructor, runs before any
            // RequestMethod callback. Each RequestMethod assignment adds another wrapper that
            // fires only if IsAllowRequest is true at that moment.
            if (OnSuccess != null)
            {
                OnSuccess(message);
            }
        }

        /// <summary>
        /// api失敗時
        /// APIControllerからの流れでErrorデリゲートがinvoke関数で呼び出されます。ここには共通の処理を記載
        /// </summary>
        /// <param name="errorType">Error type.</param>
        /// <param name="message">Message.</param>
        /// <param name="targetScene">Target scene.</param>
        public void Error(string errorType, string message, string targetScene)
        {
            if(OnErrorEvent != null)
            {
                // A derived controller's error handler logs the error and branches on errorType.
                OnErrorEvent(errorType, message, targetScene);
            }
        }

        /// <summary>
        /// 進捗が起こらない場合、呼び出される
        /// </summary>
        public void ThrowIfCancelRequested()
        {
            if (OnThrowIfCancelRequestedEvent != null)
            {
                // A handler may throw, as ApiController.throwIfCancelRequested does with
                // CancelException; the exception leaves through this method to its caller.
                OnThrowIfCancelRequestedEvent();
            }
        }

        /// <summary>
        /// 進捗が起こった場合呼びされる
        /// </summary>
        /// <param name="message">Message.</param>
        public void ReportProgress(float message)
        {
            if (OnReportProgressEvent != null)
            {
                // ApiController.reportProgress subscribes here and uses each call to time the
                // request, not the reported value.
                OnReportProgressEvent(message);
            }
        }




    }
}
