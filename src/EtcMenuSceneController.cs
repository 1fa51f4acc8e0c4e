/*
 * Drives the other-menu screen. Awake writes localized captions onto ten named buttons, and each
 * button's click handler logs the press and switches to its scene. Back returns to MyRoom and is
 * guarded by isBackButton, so only one change is requested until ChangeScene fails. Every handler
 * except the settings button passes false as the second ChangeScene argument.
 */
using UnityEngine;
using BrireFen;


/// <summary>
/// その他メニューのシーンコントローラです。
/// </summary>
public class EtcMenuSceneController : SceneController
{
	private bool isBackButton;

	/// <summary>
	/// メンタスタートのシーンの初期化処理です
	/// </summary>
	void Awake ()
	{
		// Child names carry a number prefix. setLabelText skips any name or label it cannot find,
		// so a renamed button keeps its prefab text.
		setLabelText ("1_SettingButton", CommonText.Get ("Setting"));
		setLabelText ("2_ProfileButton", CommonText.Get ("Profile"));
		setLabelText ("3_WalkThroughButton", CommonText.Get ("WalkThrough"));
		setLabelText ("4_SpecialButton", CommonText.Get ("Special"));
		setLabelText ("5_HelpButton", CommonText.Get ("Help"));
		setLabelText ("6_InviteButton", CommonText.Get ("Invite"));
		setLabelText ("7_PurchaseHistoryButton", CommonText.Get ("PurchaseHistory"));
		setLabelText ("8_RuleButton", CommonText.Get ("Rule"));
		setLabelText ("9_CreditButton", CommonText.Get ("Credit"));
		setLabelText ("10_TransferMenuButton", CommonText.Get ("Transfer"));
	}
	#region implemented abstract members of SceneController

	public override void InitializeScene ()
	{
		isBackButton = false;
		CommonRootView.Instance.TurnOnNavigationBackButton ();
	}

	/// <summary>
	/// 戻るボタン押下したときの処理を記述して下さい
	/// </summary>
	public override void OnBackButtonClick ()
	{
		// Once pressed, back is ignored until ChangeScene returns false, which clears the flag
		// again.
		if (isBackButton == false) {
			isBackButton = true;
			// 前にいたシーンに戻る
			if (MainSceneController.Instance.ChangeScene ("MyRoom") == false) {
				isBackButton = false;
			}
		}
	}
	#endregion

	/// <summary>
	/// 設定ボタンが押下された時の処理.
	/// </summary>
	public void OnSettingButtonClick ()
	{
		Log4u.CheckRapTime ("設定ボタンが押下されました.", true);
		// Unlike the other buttons, this one is called with only the scene name.
		MainSceneController.Instance.ChangeScene ("SettingMenu");
	}
	/// <summary>
	/// プロフィールボタンが押下された時の処理.
	/// </summary>
	public void OnProfileButtonClick ()
	{
		Log4u.CheckRapTime ("プロフィールボタンが押下されました.", true);
		MainSceneController.Instance.ChangeScene ("ProfileDetail", false);
	}
	/// <summary>
	/// 攻略ボタンが押下された時の処理.
	/// </summary>
	public void OnWalkThroughButtonClick ()
	{
		Log4u.CheckRapTime ("攻略ボタンが押下されました.", true);
		MainSceneController.Instance.ChangeScene ("WalkThrough", false);
	}

	/// <summary>
	/// 特典ボタンが押下された時の処理.
	/// </summary>
	public void OnSpecialButtonClick ()
	{
		Log4u.CheckRapTime ("特典ボタンが押下されました.", true);
		MainSceneController.Instance.ChangeScene ("Special", false);
	}

	/// <summary>
	/// ヘルプボタンが押下された時の処理.
	/// </summary>
	public void OnHelpButtonClick ()
	{
		Log4u.CheckRapTime ("ヘルプボタンが押下されました.", true);
		MainSceneController.Instance.ChangeScene ("Help", false);
	}

	/// <summary>
	/// 招待ボタンが押下された時の処理.
	/// </summary>
	public void OnInviteButtonClick ()
	{
		Log4u.CheckRapTime ("招待ボタンが押下されました.", true);
		MainSceneController.Instance.ChangeScene ("Invite", false);
	}

	/// <summary>
	/// 購入履歴ボタンが押下された時の処理.
	/// </summary>
	public void OnPurchaseHistoryButtonClick ()
	{
		Log4u.CheckRapTime ("購入履歴ボタンが押下されました.", true);
		MainSceneController.Instance.ChangeScene ("PurchaseHistory", false);
	}

	/// <summary>
	/// 利用規約ボタンが押下された時の処理.
	/// </summary>
	public void OnRuleButtonClick ()
	{
		Log4u.CheckRapTime ("利用規約ボタンが押下されました.", true);
		MainSceneController.Instance.ChangeScene ("Rule", false);
	}

	/// <summary>
	/// クレジットボタンが押下された時の処理.
	/// </summary>
	public void OnCreditButtonClick ()
	{
		Log4u.CheckRapTime ("クレジットボタンが押下されました.", true);
		MainSceneController.Instance.ChangeScene ("Credit", false);
	}

	/// <summary>
	/// 移行ボタンが押下された時の処理.
	/// </summary>
	public void OnTransferMenuButtonClick ()
	{
		Log4u.CheckRapTime ("データ引継ぎボタンが押下されました.", true);
		MainSceneController.Instance.ChangeScene ("TransferMenu", false);
	}
	/// <summary>
	/// ラベル名、テキストを設定する.
	/// </summary>
	/// <param name="name">ラベル名</param>
	/// <param name="text">テキスト</param>
	private void setLabelText (string name, string text)
	{
		// SearchChild looks up the named object under this controller. The first UILabel in that
		// object or its children receives the text.
		GameObject tempObj = gameObject.SearchChild (name);
		if (tempObj != null) {
			UILabel tempLabel = tempObj.GetComponentInChildren<UILabel> ();
			if (tempLabel != null) {
				tempLabel.text = text;
			}
		}
	}
}
