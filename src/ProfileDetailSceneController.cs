/*
 * Shows the player's profile. InitializeScene reads the local user status and deck data through
 * UserModel and DeckModel, hands them to ProfileDetailView and calls InitLoad. Meanwhile a
 * coroutine finds the shared avatar by its full hierarchy path and shows it. FinalizeScene hides
 * the avatar again, which needs the avatarController that the coroutine sets. Back goes to EtcMenu
 * and the edit button goes to ProfileEdit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BrireFen;
using BrireFen.WebApi;


/// <summary>
/// プロフィールメニューのシーンコントローラです。
/// </summary>
public class ProfileDetailSceneController : SceneController
{
	public DeckStatus deckStatus;
	public DeckData deckData;
	public ProfileDetailView profileDetailView;
	public CardSpriteComponent cardSpriteComponent;

	private const string AVATAR_CONTROLLER = "CommonRoot/CommonGameObject/InstantiateObjects/AvatarController";

	/// <summary>
	/// AvatarControllerのGameObject.
	/// </summary>
	private GameObject userAvatar;
	/// <summary>
	/// AvatarControllerクラス.
	/// </summary>
	private AvatarController avatarController;
	/// <summary>
	/// UserModelクラス.
	/// </summary>
	private UserModel userModel;
	/// <summary>
	/// DeckModelクラス.
	/// </summary>
	private DeckModel deckModel;
	/// <summary>
	/// 戻るボタン処理に使うフラグ
	/// </summary>
	private bool isBackButton;

	#region implemented abstract members of SceneController

	public override void InitializeScene ()
	{
		base.InitializeScene ();
		isBackButton = false;
		CommonRootView.Instance.TurnOnNavigationBackButton ();

		//アバター初期化
		StartCoroutine (avatarInitializeScene ());

		// モデルを取得
		UserModel uModel = new UserModel ();
		// Deck status is looked up by the MainDeckId taken from GetUserDeckData.
		DeckModel dModel = new DeckModel ();

		// ステータス情報を取得
		BrireFen.WebApi.U_STATUS tmpStatus = uModel.GetLocalUserStatus ();
		// デッキ情報を取得
		DeckData tmpDeckData = dModel.GetUserDeckData ();
		DeckCardData[] tmpDeckCardDatas = dModel.GetUserDeckCardData ();
		DeckStatus tmpDeckStatus = dModel.GetUserDeckStatus (tmpDeckData.MainDeckId);

		profileDetailView.uStatus = tmpStatus;
		profileDetailView.userDeckCardDatas = tmpDeckCardDatas;
		profileDetailView.deckStatus = tmpDeckStatus;
		profileDetailView.InitLoad ();

	}

	public override void FinalizeScene ()
	{
		// avatarController is set only in avatarInitializeScene, so this needs that coroutine to
		// have found the avatar first.
		avatarController.avatarView (false);
		avatarController.StandView (false);
	}

	/// <summary>
	/// 戻るボタン押下したときの処理を記述して下さい
	/// </summary>
	public override void OnBackButtonClick ()
	{
		if (isBackButton == false) {
			isBackButton = true;
			// 前にいたシーンに戻る
			if (MainSceneController.Instance.ChangeScene ("EtcMenu") == false) {
				isBackButton = false;
			}
		}
	}
	#endregion

	/// <summary>
	/// アバター初期化のコルーチン
	/// </summary>
	/// <returns>The initialize scene.</returns>
	private IEnumerator avatarInitializeScene ()
	{

		bool isAvatar = false;

		// Looks for the avatar once per second until it exists. The one-second wait also runs
		// after the avatar is found, so the coroutine ends a second later.
		while (!isAvatar) {
			userAvatar = GameObject.Find (AVATAR_CONTROLLER);
			if (userAvatar != null) {
				avatarController = userAvatar.GetComponent<AvatarController> ();
				avatarController.avatarView (true, new Vector3 (0f, 0.21f, 0f), true);
				avatarController.StandView (true);
				isAvatar = true;
			}
			yield return new WaitForSeconds(1f);
		}


	}

	public void ShowCardDetail ()
	{
		// This handler only writes a log entry.
		Log4u.Log ("Click ShowCardDetail()");
	}

	/// <summary>
	/// プロフィール編集ボタンが押下された時の処理.
	/// </summary>
	public void OnProfileEditButtonClick ()
	{
		Log4u.CheckRapTime ("コメント編集ボタンが押下されました.", true);
		MainSceneController.Instance.ChangeScene ("ProfileEdit");
	}
}
