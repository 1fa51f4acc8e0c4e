using UnityEngine;


namespace BrireFen.Dialog
{
    public class QuestSignBoardDialogController : BaseDialog
    {
        private const string DialogAssetPath = "UIParts";
        private EventDelegate.Callback callBack;


        /// <summary>
        /// ダイアログの表示
        /// </summary>
        public void InitDialog(string title, string message, string assetPath, string assetName, EventDelegate.Callback callBack)
        {
            // ダイアログの背景
            var dialogBackgroundSprite = gameObject.SearchChild("Background").GetComponent<UI2DSprite>();

            if (dialogBackgroundSprite != null)
            {
                // Fills a quest sign board dialog. InitDialog asks the asset bundle loader for the
                // background, bottom layer and OK button sprites from the UIParts bundle. It sets
                // the OK text, title and message at once, loads an optional picture, and stores a
                // callback. Sprites are assigned in load callbacks and no load is awaited, so they
                // may appear after the labels. Closing, from the OK button or directly, runs the
                // stored callback first and then the shared close routine.
                StartCoroutine(SingletonMonoBehaviour<AssetBundleSystem.AssetBundleResources>.Instance.LoadSprite(
                    DialogAssetPath, ResourceName.DialogBackground, (r) => { dialogBackgroundSprite.sprite2D = r; }));
            }


            // 下層のパネル
            var bottomLayerSprite = gameObject.SearchChild("Bottom_Layer").GetComponent<UI2DSprite>();
            if (bottomLayerSprite != null)
            {
                StartCoroutine(SingletonMonoBehaviour<AssetBundleSystem.AssetBundleResources>.Instance.LoadSprite(
                    DialogAssetPath, ResourceName.BottomLayer, (r) => { bottomLayerSprite.sprite2D = r; }));
            }

            // OKボタン
            var okButtonObj = gameObject.SearchChild("OKButton");

            if (okButtonObj != null)
            {
                var okButtonSprite = okButtonObj.GetComponent<UI2DSprite>();

                if (okButtonSprite != null)
                {
					StartCoroutine(SingletonMonoBehaviour<AssetBundleSystem.AssetBundleResources>.Instance.LoadSprite(DialogAssetPath, ResourceName.OkButton, (r) => { okButtonSprite.sprite2D = r; }));
				}

                var okLabel = okButtonObj.GetComponentInChildren<UILabel>();

                if (okLabel != null)
                {
                    // Button text comes from the shared text table under the key OK.
                    okLabel.text = CommonText.Get("OK");
                }
            }


            setTitle(title);
            setMessage(message);
            setPicture(assetPath, assetName);
            // Stored last and read by CloseDialog, so the callback only fires if InitDialog ran
            // before the dialog is closed.
            this.callBack = callBack;
        }

        private void setTitle(string title)
        {
            var titleLabel = gameObject.SearchChild("Title").GetComponent<UILabel>();

            if (titleLabel != null)
            {
                titleLabel.text = title;
            }
        }
        private void setMessage(string message)
        {
            var messageLabel = gameObject.SearchChild("Message").GetComponent<UILabel>();

            if (messageLabel != null)
            {
                messageLabel.text = message;
            }

        }
        private void setPicture(string assetPath, string assetName)
        {
            var pictureSprite = gameObject.SearchChild("Picture").GetComponent<UI2DSprite>();

            // The picture loads only when both path and name are non-empty; otherwise the Picture
            // sprite keeps whatever it already had.
            if (pictureSprite != null && (!string.IsNullOrEmpty(assetPath) && !string.IsNullOrEmpty(assetName)))
            {
                StartCoroutine(SingletonMonoBehaviour<AssetBundleSystem.AssetBundleResources>.Instance.LoadSprite(assetPath, assetName, (r) => { pictureSprite.sprite2D = r; }));
            }
        }

        /// <summary>
        /// OKボタンが押されたときの挙動
        /// </summary>
        public void OnClickOkButton()
        {
            CloseDialog();
        }

		public override void CloseDialog()
        {
            // A null callback is skipped; a set callback runs on every CloseDialog call, before
            // the dialog itself closes.
            if (callBack != null)
            {
                callBack();
            }

            closeDialog();
        }

		#region Nested Types
		/// <summary>
		/// Asset names inside the UIParts bundle for the fixed parts of this dialog.
		/// </summary>
		private struct ResourceName
		{
			public const string DialogBackground = "_UI_Dialog_LL_Background";                 // ダイアログ背景
			public const string OkButton = "_UI_Dialog_S_Button_No";
            public const string BottomLayer = "_Blank_Black";
		}
		#endregion
	}
}
