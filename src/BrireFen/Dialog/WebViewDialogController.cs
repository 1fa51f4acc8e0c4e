/*
 * Shows a web page inside a dialog. Awake caches the view and the WebViewObject on a child named
 * WebViewArea. InitWebViewDialog starts the view setup, plus a coroutine that waits for the dialog
 * to finish opening and then creates the web view for the given URL. The close button hides and
 * destroys that web view, then closes the dialog, and afterwards runs the caller's callback when
 * one is given.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BrireFen.Web;

namespace BrireFen.Dialog
{
	//ダイアログ
	public class WebViewDialogController : BaseDialog
	{
		private WebViewObject webViewObjInstance;				//WebViewインスタンス
		private WebViewDialogView webViewDialogViewInstance;	//ビューインスタンス

		public WebViewDialogController()
		{
		}


		private void Awake ()
		{
			base.Awake ();

			//デリゲートしているビューを検索
			webViewDialogViewInstance = gameObject.GetComponent<WebViewDialogView> ();
			webViewObjInstance = gameObject.SearchChild ("WebViewArea").GetComponent<WebViewObject>();
		}


		public void InitWebViewDialog (string webViewUrl, EventDelegate.Callback buttonEvent)
		{
			StartCoroutine (webViewDialogViewInstance.InitView ());
			StartCoroutine (initWebViewInstance(webViewUrl));

			// With no callback the close button only closes the dialog.
			if(buttonEvent != null) {
				SetCloseButtonEvent(buttonEvent);
			} else {
				SetButtonEvent(webViewDialogViewInstance.closeButtonObj, OnClickCloseButton);
			}
		}
		private IEnumerator initWebViewInstance(string webViewUrl)
		{
			//開き終わるまで待機
			while( !isOpenCompleted ) {
				yield return null;
			}

			WebView webView = new WebView();
			if( webViewObjInstance != null ) {

				Log4u.Log ("WebView表示可能端末です。", LogErrorLevel.INFO);

				// The component cached in Awake is replaced by the one createWebView returns, and
				// that one is what the close button destroys.
				webViewObjInstance = webView.createWebView(webViewUrl);
			} else {
				Debug.LogError("WebViewObjectコンポーネントが存在しません!");
			}
		}


		//--- ラベル表示

		//タイトルラベル表示
		void SetTitleLabel(string titleLabel)
		{
			webViewDialogViewInstance.SetTitleLabel (titleLabel);
		}


		//--- クローズボタン処理セット
		void SetCloseButtonEvent (EventDelegate.Callback closeEvent)
		{
			SetButtonEvent(webViewDialogViewInstance.closeButtonObj, () => {
				OnClickCloseButton();
				closeEvent.Invoke();
			});
		}


		//クローズボタン処理
		void OnClickCloseButton ()
		{
			DisableButton(webViewDialogViewInstance.closeButtonObj);

			//WevViewインスタンスを削除
			if(webViewObjInstance != null) {
				webViewObjInstance.SetVisibility (false);
				// Object here is UnityEngine.Object; clearing the field afterwards makes a second
				// call skip this teardown.
				Object.Destroy(webViewObjInstance);
				webViewObjInstance = null;
			}

			closeDialog();
		}
	}
}
