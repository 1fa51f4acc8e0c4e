/*
 * Runs the bonus screen where a serial code is entered and exchanged for a reward. InitializeScene
 * asks UserModel whether the invitation has succeeded and passes that to the view's loading
 * coroutine. OnSubmitButton reads the code label, rejects input that is blank or only spaces, then
 * starts the reward API; its completion callback hands the reward, success flag and message to the
 * view's dialog.
 */
using System;
using UnityEngine;

using BrireFen.WebApi;

/// <summary>
/// 特典画面のSceneController
/// </summary>
[RequireComponent(typeof(SpecialView))]
public class SpecialSceneController : SceneController
{
	/// <summary>
	/// シリアルコード入力欄
	/// </summary>
	private const string Path_SerialCodeInput = "SerialCodeInput";

	/// <summary>
	/// 特典画面のView
	/// </summary>
	public SpecialView specialViewInstance;

	/// <summary>
	/// 戻るボタンが押されたか否か
	/// </summary>
	bool isBackButton = false;

	/// <summary>
	/// シーン初期化処理
	/// </summary>
	public override void InitializeScene()
	{
		// インビテーションが成功しているかを確認する
		var	userModel		= new UserModel();
		// Read before the view loads so SpecialView can set up its input for this state.
		bool isInputRequest	= userModel.GetIsInvited();

		// 初期化
		StartCoroutine( this.specialViewInstance.InitLoad( isInputRequest ) );

		// 戻るボタンの初期化処理
		this.isBackButton = false;
		SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();

		//カスタムボタンを削除する
		SingletonMonoBehaviour<CommonRootView>.Instance.TurnOffOpitonButton();
	}

	/// <summary>
	/// 戻るボタンイベント
	/// </summary>
	public override void OnBackButtonClick()
	{
		// 戻る処理
		if ( this.isBackButton == false ) {
			this.isBackButton = true;
			if (SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("EtcMenu") == false) {
				// Clearing the flag when ChangeScene refuses lets the back button be tried again.
				this.isBackButton = false;
			}
		}
	}

	/// <summary>
	/// 招待画面に遷移する処理
	/// </summary>
	public void OnClickToInvitePage()
	{
		// Unlike the back button, no flag guards this transition and the ChangeScene result is
		// ignored.
		SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("Invite");
	}

	#region Submit

	/// <summary>
	/// 決定ボタンによって呼び出されるメソッド
	/// </summary>
	public void OnSubmitButton()
	{
		// 文字列取得
		string serialCode = this.gameObject.SearchChild( Path_SerialCodeInput ).GetComponent<UILabel>().text;

		// 文字列チェック
		bool CheckResult = this.checkSerialCode( serialCode );

		// チェック結果がOKならWebAPI実行
		if ( CheckResult ) {
			// The code is sent as typed; the check only strips spaces to test emptiness.
			this.receiveCampaignRewardAPI( serialCode );
		}
	}

	/// <summary>
	/// シリアルコードのチェック
	/// </summary>
	/// <returns><c>true</c> エラーなし, <c>false</c> エラーあり.</returns>
	/// <param name="code">シリアルコード.</param>
	private bool checkSerialCode(string code)
	{
		// 1つでも空欄があるとワーニング表示
		if ( string.IsNullOrEmpty(code.Replace(" ", string.Empty).Replace("　", string.Empty)) ) {
			this.specialViewInstance.ShowEmptyCodeErrorDialog();
			return false;
		}

		return true;
	}

	#endregion Submit

	#region WebAPI

	/// <summary>
	/// WebAPIの実行
	/// </summary>
	/// 
	/// <param name="serialCode">シリアルコード.</param>
	private void receiveCampaignRewardAPI(string serialCode)
	{
		var receiveCampaignRewardApi = new ReceiveCampaignRewardAPIController( serialCode );
		// The callback captures the same controller object, so its result fields are read from the
		// request that was sent.
		receiveCampaignRewardApi.RequestMethod = () => {
			this.resultReceiveCampaignReward( receiveCampaignRewardApi );
		};
		SingletonMonoBehaviour<WebApiController>.Instance.StartApi<ReceiveCampaignRewardAPIResponse>( receiveCampaignRewardApi );
	}

	/// <summary>
	///	WebAPIのレスポンス
	/// </summary>
	/// <param name="apiController">レスポンスの内容.</param>
	private void resultReceiveCampaignReward(ReceiveCampaignRewardAPIController apiController)
	{
		bool isSuccess;
		// With no controller, an error is logged and no dialog is shown.
		if ( apiController != null ) {
			isSuccess = apiController.ISSUCCESS;
		} else {
			Debug.LogError("レスポンスがnullです.");
			return;
		}
		this.specialViewInstance.ShowPresentDialog(apiController.LREWARD, isSuccess , apiController.MESSAGE);
	}

	#endregion WebAPI
}
