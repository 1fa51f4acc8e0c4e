/*
 * Controls the general message dialog through the BasicDialogView on the same object: it chooses a
 * layout, fills in its text and wires the button clicks. Each Init method first runs the view's
 * layout initializer, which clears the labels, and then writes the caller's text, so the order of
 * those calls matters. A button given a callback closes the dialog and then invokes the callback,
 * and a button without one only closes it. Closing disables the buttons of all three layouts,
 * calls the base close and asks Unity to unload assets nothing references any more. On Awake the
 * controller also destroys any active object named ConnectionDialog, unless it is that dialog
 * itself.
 */
using UnityEngine;
using BrireFen.WebApi;

namespace BrireFen.Dialog
{
	//ダイアログ
	public class BasicDialogController : BaseDialog
	{
		private BasicDialogView basicDialogViewInstance;		//ビューインスタンス

		public BasicDialogController()
		{
		}


		private void Awake ()
		{
			base.Awake ();

			//デリゲートしているビューを検索
			basicDialogViewInstance = gameObject.GetComponent<BasicDialogView> ();

			ConnectionDialogClose();
		}


		//--- 文言・構成別ダイアログ表示

		//メッセージダイアログ表示
		public void InitMessageDialog (string titleLabel, string messageLabel, bool turnOnMask)
		{
			// Only this layout takes the mask choice; it is stored in the base class's useMask
			// before the view is built.
			useMask = turnOnMask;

			// The view initializer ends without yielding, so it completes inside StartCoroutine
			// and the labels set next are not blanked by it.
			StartCoroutine (basicDialogViewInstance.InitMessageDialogView());
			basicDialogViewInstance.SetTitleLabel (titleLabel);
			basicDialogViewInstance.SetMessageLabelAll (messageLabel);
		}

		//ワンボタンダイアログ表示
		public void InitOneButtonDialog (string titleLabel, string messageLabel, string centerButtonLabel, EventDelegate.Callback centerButtonEvent)
		{
			StartCoroutine (basicDialogViewInstance.InitOneButtonDialogView());
			basicDialogViewInstance.SetTitleLabel (titleLabel);
			basicDialogViewInstance.SetMessageLabelHarf (messageLabel);
			basicDialogViewInstance.SetCenterButtonLabel (centerButtonLabel);

			// A null callback still gets a handler, and that handler only closes the dialog.
			if(centerButtonEvent != null) {
				SetCenterButtonEvent(centerButtonEvent);
			} else {
				SetButtonEvent(basicDialogViewInstance.centerButtonObj, () => {
					CloseDialog();
				});
			}
		}

		//ツーボタンダイアログ表示
		public void InitDoubleButtonDialog (string titleLabel, string messageLabel, string leftButtonLabel, string rightButtonLabel, EventDelegate.Callback leftButtonEvent, EventDelegate.Callback rightButtonEvent)
		{
			StartCoroutine (basicDialogViewInstance.InitDoubleButtonDialogView ());
			basicDialogViewInstance.SetTitleLabel (titleLabel);
			basicDialogViewInstance.SetMessageLabelHarf (messageLabel);
			basicDialogViewInstance.SetLeftButtonLabel (leftButtonLabel);
			basicDialogViewInstance.SetRightButtonLabel (rightButtonLabel);

			if(leftButtonEvent != null) {
				SetLeftButtonEvent(leftButtonEvent);
			} else {
				SetButtonEvent(basicDialogViewInstance.leftButtonObj, () => {
					CloseDialog();
				});
			}

			if(rightButtonEvent != null) {
				SetRightButtonEvent(rightButtonEvent);
			} else {
				SetButtonEvent(basicDialogViewInstance.rightButtonObj, () => {
					CloseDialog();
				});
			}
		}

		//トリプルボタンダイアログ表示
		public void InitTripleButtonDialog (string titleLabel, string messageLabel, string centerButtonLabel, string leftButtonLabel, string rightButtonLabel, EventDelegate.Callback centerButtonEvent, EventDelegate.Callback leftButtonEvent, EventDelegate.Callback rightButtonEvent)
		{
			StartCoroutine (basicDialogViewInstance.InitTripleButtonDialogView());
			basicDialogViewInstance.SetTitleLabel(titleLabel);
			basicDialogViewInstance.SetMessageLabelHarf(messageLabel);
			basicDialogViewInstance.SetTripleCenterButtonLabel (centerButtonLabel);
			basicDialogViewInstance.SetTripleLeftButtonLabel (leftButtonLabel);
			basicDialogViewInstance.SetTripleRightButtonLabel (rightButtonLabel);

			if(centerButtonEvent != null) {
				SetTripleCenterButtonEvent(centerButtonEvent);
			} else {
				SetButtonEvent(basicDialogViewInstance.tripleCenterButtonObj, () => {
					CloseDialog();
				});
			}

			if(leftButtonEvent != null) {
				SetTripeLeftButtonEvent(leftButtonEvent);
			} else {
				SetButtonEvent(basicDialogViewInstance.tripleLeftButtonObj, () => {
					CloseDialog();
				});
			}

			if(rightButtonEvent != null) {
				SetTripleRightButtonEvent(rightButtonEvent);
			} else {
				SetButtonEvent(basicDialogViewInstance.tripleRightButtonObj, () => {
					CloseDialog();
				});
			}
		}


		//--- ラベル表示

		//タイトルラベル表示
		public void SetTitleLabel (string titleLabel)
		{
			basicDialogViewInstance.SetTitleLabel (titleLabel);
		}


		//メッセージラベル表示
		public void SetMessageLabelHarf (string messageLabel)
		{
			basicDialogViewInstance.SetMessageLabelHarf (messageLabel);
		}

		//メッセージラベル表示
		public void SetMessageLabelAll (string messageLabel)
		{
			basicDialogViewInstance.SetMessageLabelAll (messageLabel);
		}


		//--- 各ボタン処理設定

		//ワンボタン処理
		private void SetCenterButtonEvent (EventDelegate.Callback centerButtonEvent)
		{
			// CloseDialog runs before the callback, so the buttons are already disabled when the
			// callback executes.
			SetButtonEvent(basicDialogViewInstance.centerButtonObj, () => {
				CloseDialog();
				centerButtonEvent.Invoke();
			});
		}

		//ダブルボタン処理
		private void SetLeftButtonEvent (EventDelegate.Callback leftButtonEvent)
		{
			SetButtonEvent(basicDialogViewInstance.leftButtonObj, () => {
				CloseDialog();
				leftButtonEvent.Invoke();
			});
		}
		private void SetRightButtonEvent (EventDelegate.Callback rightButtonEvent)
		{
			SetButtonEvent(basicDialogViewInstance.rightButtonObj, () => {
				CloseDialog();
				rightButtonEvent.Invoke();
			});
		}

		//トリプルボタン処理
		private void SetTripleCenterButtonEvent(EventDelegate.Callback buttonEvent)
		{
			SetButtonEvent (basicDialogViewInstance.tripleCenterButtonObj, () => {
				CloseDialog();
				buttonEvent.Invoke();
			});
		}
		private void SetTripeLeftButtonEvent (EventDelegate.Callback buttonEvent)
		{
			SetButtonEvent (basicDialogViewInstance.tripleLeftButtonObj, () => {
				CloseDialog();
				buttonEvent.Invoke();
			});
		}
		private void SetTripleRightButtonEvent (EventDelegate.Callback buttonEvent)
		{
			SetButtonEvent (basicDialogViewInstance.tripleRightButtonObj, () => {
				CloseDialog();
				buttonEvent.Invoke();
			});
		}


		//ダイアログのクローズ
		public void CloseDialog ()
		{
			// All six buttons are disabled, not only the current layout's, since this controller
			// does not record which layout is showing.
			disableAllButton();

			closeDialog();

			//不要アセット開放
			Resources.UnloadUnusedAssets();
		}
		//全ボタン無効
		private void disableAllButton()
		{
			DisableButton(basicDialogViewInstance.centerButtonObj);
			DisableButton(basicDialogViewInstance.leftButtonObj);
			DisableButton(basicDialogViewInstance.rightButtonObj);
			DisableButton(basicDialogViewInstance.tripleLeftButtonObj);
			DisableButton(basicDialogViewInstance.tripleCenterButtonObj);
			DisableButton(basicDialogViewInstance.tripleRightButtonObj);
		}


		/**
		 * 通信中ダイアログをクローズする。(通信終了アクションを取りながら、通信中ダイアログを掴んでいないコントローラを用いた場合の対応)
		 */
		private void ConnectionDialogClose(){
			// A controller sitting on the connection dialog itself leaves it alone; otherwise this
			// dialog would destroy itself while waking.
			if (gameObject.name == "ConnectionDialog") {
				return;
			}
			// GameObject.Find returns only an active object with exactly this name, so an inactive
			// connection dialog is left in place.
			GameObject connection = GameObject.Find ("ConnectionDialog");
			if (connection != null) {
				GameObject.Destroy (connection);

				// WebViewObjectを使用した際にアプリが戻ってきたときに操作が効かなくなる問題の対応
				if (MainSceneController.Instance != null) {
					MainSceneController.Instance.TurnOff ();
				}
			}
		} 
	}
}
