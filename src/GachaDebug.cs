/*
 * Debug panel that draws gacha through the web API. OnEnable enables the controls only when a
 * local user exists and the M_GACHA_LIST table has rows; it fills the popup with "name(id)"
 * entries in table order and refreshes the point labels from the server. The exec button maps the
 * popup position back to the same mGachaList index and sends the count together with the locally
 * stored points and stones. The labels are refreshed when the response arrives.
 */
using BrireFen.WebApi;
using UnityEngine;

public class GachaDebug : MonoBehaviour
{
	public UILabel YellPointValueLabel;
	public UILabel MikuCoinValueLabel;
	public UIPopupList GachaTypePopupList;
	public UIInput GachaCountInput;
	public UIButton ExecButton;

	/// <summary>
	/// Reloaded on every enable and read by index in OnExecButtonClick, so its order must match the
	/// popup items.
	/// </summary>
	private System.Collections.Generic.List<BrireFen.WebApi.M_GACHA_LIST> mGachaList;
	private ExecGachaAPIController execGachaAPIController;
	private GetUserInfoAPIController userInfoAPIController;
	private UserModel userModel = new UserModel();

	private void OnEnable()
	{
		bool isProfileCreated = checkCreatedUser();
		bool existMGachaList = checkMGachaList();

		if (GachaTypePopupList != null) {
			// Both the collider and the component are switched, so the popup neither receives
			// clicks nor reacts.
			GachaTypePopupList.collider.enabled = GachaTypePopupList.enabled= (isProfileCreated && existMGachaList);
		}

		if (GachaCountInput != null) {
			GachaCountInput.collider.enabled = GachaCountInput.enabled = (isProfileCreated && existMGachaList);
		}

		if (ExecButton != null) {
			ExecButton.isEnabled = (isProfileCreated && existMGachaList);
		}

		if (isProfileCreated && existMGachaList) {
			reloadUserInfo();

			if (mGachaList != null) {
				GachaTypePopupList.items.Clear();
				for (int i = 0; i < mGachaList.Count; i++) {
					GachaTypePopupList.items.Add(mGachaList[i].GACHANAME + "(" + mGachaList[i].GACHAID + ")");
				}
				// checkMGachaList has already guaranteed at least one row, so items[0] exists
				// here.
				GachaTypePopupList.value = GachaTypePopupList.items[0];
			}
		} else {
			if (!existMGachaList && GachaTypePopupList != null) {
				GachaTypePopupList.value = "M_GACHA_LISTが存在しません";
			}
			if (!isProfileCreated && GachaCountInput != null) {
				GachaCountInput.label.text = "ユーザーを作成してください";
			}
		}
	}

	public void OnExecButtonClick()
	{
		int targetGachaId = -1;
		int popupListIndex = getPopupListIndex();

		// FindIndex gives -1 when the popup text is not one of the items, so no gacha id is
		// chosen.
		if (popupListIndex != -1 && popupListIndex < mGachaList.Count) {
			targetGachaId = mGachaList[popupListIndex].GACHAID;
		}

		if (targetGachaId != -1) {
			// ガチャ引いた回数
			int targetGachaCount = -1;

			if (!string.IsNullOrEmpty(GachaCountInput.value)) {
				// An empty input keeps -1 and nothing is sent; TryParse writes 0 when parsing
				// fails, so text such as "abc" becomes a count of 0.
				int.TryParse(GachaCountInput.value, out targetGachaCount);
			}
			if (targetGachaCount != -1) {
				BrireFen.WebApi.U_STATUS profile = userModel.GetLocalUserStatus();

				// The stone total is free plus purchased, so 30 free and 20 purchased stones are
				// sent as 50.
				execGachaAPIController = new ExecGachaAPIController(targetGachaId, targetGachaCount, profile.YELLPOINT, (profile.FREESTONE + profile.PURCHASESTONE));
				execGachaAPIController.RequestMethod = () => {
					reloadUserInfo();
					// ERRCODE 0 is treated as success; every other code shows the failure dialog.
					if (execGachaAPIController.ERRCODE == 0) {
						BrireFen.Dialog.CommonDialogs.CreateOneButtonDialogMedium("ガチャ", "ガチャを引きました", "閉じる");
					}else {
						BrireFen.Dialog.CommonDialogs.CreateOneButtonDialogMedium("ガチャ", "ガチャを引くのに失敗しました", "閉じる");
					}
				};
				SingletonMonoBehaviour<WebApiController>.Instance.StartApi(execGachaAPIController);
			}
		}
	}

	private bool checkCreatedUser()
	{
		// A user id of -1 means no local user has been created.
		return (userModel.GetUserId() != -1);
	}

	private bool checkMGachaList()
	{
		mGachaList = new GachaTypeSelectionModel().getGachaList();

		return (mGachaList != null && mGachaList.Count > 0);
	}

	private int getPopupListIndex()
	{
		if (GachaTypePopupList != null) {
			return GachaTypePopupList.items.FindIndex(obj => obj.Equals(GachaTypePopupList.value));
		}

		return -1;
	}

	private void reloadUserInfo()
	{
		userInfoAPIController = new GetUserInfoAPIController();
		userInfoAPIController.RequestMethod = () => {
			// The fetched status is stored locally first, so the next exec reads the refreshed
			// points and stones.
			userModel.SetLocalUserStatus(userInfoAPIController.USTATUS);

			if (YellPointValueLabel != null) {
				YellPointValueLabel.text = userInfoAPIController.USTATUS.YELLPOINT.ToString();
			}
			if (MikuCoinValueLabel != null) {
				MikuCoinValueLabel.text = (userInfoAPIController.USTATUS.FREESTONE + userInfoAPIController.USTATUS.PURCHASESTONE).ToString();
			}
		};
		SingletonMonoBehaviour<WebApiController>.Instance.StartApi(userInfoAPIController);
	}
}
