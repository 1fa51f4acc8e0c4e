/*
 * Wraps a RewardDialogView on the same object: it forwards label text, starts building the reward
 * list, and wires the OK button so that a click disables it, closes the dialog and then runs the
 * caller's callback.
 */
using System.Collections.Generic;
using BrireFen.WebApi;

namespace BrireFen.Dialog
{
	//ダイアログ
	public class RewardDialogController : BaseDialog
	{
		public RewardDialogView rewardDialogViewInstance;	//ビューインスタンス

		public RewardDialogController()
		{
		}


		private void Awake ()
		{
			base.Awake ();

			//デリゲートしているビューを検索
			rewardDialogViewInstance = gameObject.GetComponent<RewardDialogView> ();
		}


		//報酬リストダイアログ表示
		public void InitScrollViewDialog (List<WebApi.L_REWARD> lRewardList)
		{
			// InitView yields while icons load, so this returns before the rows are filled; for a
			// non-empty list the title reset happens before the first yield, so a title set after
			// this call survives.
			StartCoroutine (rewardDialogViewInstance.InitView(lRewardList));
		}


		//--- ラベル表示

		//タイトルラベル表示
		public void SetTitleLabel (string titleLabel)
		{
			rewardDialogViewInstance.SetTitleLabel (titleLabel);
		}
		//OKボタンラベル表示
		public void SetOkButtonLabel (string okButtonLabel)
		{
			rewardDialogViewInstance.SetOkButtonLabel (okButtonLabel);
		}


		//--- OKボタン処理セット
		public void SetOkButtonEvent (EventDelegate.Callback okEvent)
		{
			SetButtonEvent(rewardDialogViewInstance.okButtonObj, () => {
				OnClickCenterButton();
				okEvent.Invoke();
			});
		}


		//ボタン処理
		public void OnClickCenterButton ()
		{
			DisableButton(rewardDialogViewInstance.okButtonObj);
			closeDialog();
		}

	}
}
