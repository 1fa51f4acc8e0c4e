

/*
 * Drives the login bonus dialog. Awake binds the LoginBonusDialogView on the same object and
 * shrinks the object. InitDialog then covers the screen and starts two coroutines on that view.
 * The first loads and fills the content, then activates it. The second waits for the dialog to
 * finish opening before it pushes today's stamp. Pressing OK closes the dialog first and then runs
 * the caller's event.
 */
namespace BrireFen.Dialog
{
    public class LoginBonusDialogController : BaseDialog
    {
        public LoginBonusDialogView loginBonusDialogView;


        void Awake()
        {
            var loginBonusView = gameObject.GetComponent<LoginBonusDialogView>();
            loginBonusDialogView = loginBonusView;
            // Starts at a tenth of full size in x and y; z stays 1.
            gameObject.transform.localScale = new UnityEngine.Vector3(0.1f, 0.1f, 1);
        }

		public void InitDialog()
		{
			var collider = gameObject.GetComponent<UnityEngine.BoxCollider>();

			// With a MainSceneController the full-display cover is used; otherwise the object's
			// BoxCollider, if it has one, is enabled instead.
			if (MainSceneController.Instance != null)
			{
				MainSceneController.Instance.TurnOnCover(MainSceneController.ContentRangeType.fullDisplay, useMask);
			}
			else if (collider != null) {
				collider.enabled = true;
			}

            StartCoroutine(loginBonusDialogView.InitView(
				delegate
				{
					loginBonusDialogView.LoginBonusDialog.SetActive(true);

					// BaseDialog's Awake is deferred to this callback, so it runs only after
					// InitView has loaded sprites, filled the sheet and set the labels.
					base.Awake();
				}
			));

            StartCoroutine(loginBonusDialogView.PlayAnimations(this));
		}

		/// <summary>
		/// タイトルのラベルの設定
		/// </summary>
		/// <param name="titleLabel">Title label.</param>
		public void SetTitleLabel(string titleLabel)
		{
			loginBonusDialogView.SetTitleLabel(titleLabel);
		}

        // ------------------------------------------------
        // --- CenterButton
        // ------------------------------------------------

        public void SetOkButtonLabel(string okButtonLabel)
        {
            loginBonusDialogView.SetOkButtonLabel(okButtonLabel);
        }

		public void SetOkButtonEvent(EventDelegate.Callback okEvent)
		{
            SetButtonEvent(loginBonusDialogView.OKButton, delegate
            {
                OnClickCenterButton();
                okEvent(); // ボタンのイベント
            });
		}

		/// <summary>
		/// OKボタンが押されたときの反応
		/// </summary>
		public void OnClickCenterButton()
		{
			CloseDialog();
		}

		public override void CloseDialog()
		{
			DisableButton(loginBonusDialogView.OKButton);
			closeDialog();
		}
    }
}
