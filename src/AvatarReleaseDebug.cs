/*
 * Debug panel that adds or removes an avatar for the local user through web API calls. The name
 * chosen in the popup list is mapped to a character id. Insert sends that id to the create API.
 * Delete looks up the avatar id in the local L_USER_AVATAR table, copies the matching rows into
 * U_AVATAR records with ENABLE set to 0 and sends them to the change API. Each API controller is
 * kept in a field so that its callback can read the result and write a message to the CommentLabel
 * child.
 */
using UnityEngine;
using System.Collections.Generic;
using BrireFen.WebApi;

public class AvatarReleaseDebug : MonoBehaviour
{
	private CreateUserAvatarAPIController createUserAvatarAPIController;
	private ChangeUserAvatarAPIController changeUserAvatarController;

	void Awake () {
		List<BrireFen.WebApi.U_STATUS> profile = LocalDataController.GetData<BrireFen.WebApi.U_STATUS>();
		
		// Only a message is shown when no local U_STATUS row exists; the insert and delete
		// handlers are not blocked by this check.
		if (profile.Count == 0) {
			// アカウント作成がまだ
			GameObjectExtensions.SearchChild(this.gameObject, "CommentLabel").GetComponent<UILabel>().text = "ユーザーを作成してください";
			return;
		}
	}
	
	public void DoAvatarInsert()
	{
		int characterId = getCharacterIdThatSetOnPopUpList ();
		// 0 is the value getCharacterIdThatSetOnPopUpList returns when the selected text matches
		// none of its cases.
		if (characterId == 0) {
			GameObjectExtensions.SearchChild (this.gameObject, "CommentLabel").GetComponent<UILabel> ().text = "リストからアバターを選んでください。";
			return;
		}
		// API呼んで登録
		CreateUserAvatarAPI (characterId);
	}
	
	public void DoAvatarDelete()
	{
		int characterId = getCharacterIdThatSetOnPopUpList ();
		if (characterId == 0) {
			GameObjectExtensions.SearchChild (this.gameObject, "CommentLabel").GetComponent<UILabel> ().text = "リストからアバターを選んでください。";
			return;
		}
		// If no local row has this character id, avatarId is 0 and the lookup below runs with that
		// value.
		int avatarId = getAvatarIdByCharaId (characterId);
	
		ChangeAvatarApi (getUserAvatarByAvatarId (avatarId));
	}

	/// <summary>
	/// リストで選択しているキャラIDを返す
	/// </summary>
	/// <returns>The character identifier that set on pop up list.</returns>
	private int getCharacterIdThatSetOnPopUpList ()
	{
		int characterId = 0;
		string name = GameObjectExtensions.SearchChild(this.gameObject, "AvatarReleasePopupList").GetComponent<UIPopupList>().value;
		
		// Matching is exact, including the trailing carriage return on three of the cases, so the
		// popup values must carry exactly the same characters.
		switch (name) {
		case "リン":
			characterId = (int)GetAvatarAPIResponse.MenuTarget.LIN;
			break;
		case "レン\r":
			characterId = (int)GetAvatarAPIResponse.MenuTarget.REN;
			break;
		case "ルカ\r":
			characterId = (int)GetAvatarAPIResponse.MenuTarget.LUKA;
			break;			
		case "カイト\r":
			characterId = (int)GetAvatarAPIResponse.MenuTarget.KAITO;
			break;
		case "メイコ":
			characterId = (int)GetAvatarAPIResponse.MenuTarget.MEIKO;
			break;
		default:
			break;
		}
		return characterId;
	}

	/// <summary>
	/// Avatarのidでユーザーのアバターリストを取得
	/// </summary>
	/// <returns>The user avatarby avatar identifier.</returns>
	/// <param name="avatarId">Avatar identifier.</param>
	private List<BrireFen.WebApi.U_AVATAR> getUserAvatarByAvatarId (int avatarId)
	{
		// Filters on AVATAR_ID, so every local row for that avatar becomes one element of the
		// change request.
		SqlCondition condition = new SqlCondition();
		condition.Where("AVATAR_ID", avatarId);

		List<BrireFen.WebApi.L_USER_AVATAR> lUserAvatarList = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR>(condition);
		List<BrireFen.WebApi.U_AVATAR> uAvatarList = new List<BrireFen.WebApi.U_AVATAR>();

		if (lUserAvatarList != null && lUserAvatarList.Count > 0) {

			// Every field is copied unchanged except ENABLE, which is forced to 0 so that the
			// change request carries the delete state.
			foreach (BrireFen.WebApi.L_USER_AVATAR lVal in lUserAvatarList) {
				BrireFen.WebApi.U_AVATAR uAvatar = new BrireFen.WebApi.U_AVATAR ();
				uAvatar.ID = lVal.ID;
				uAvatar.USERID = lVal.USERID;
				uAvatar.AVATARID = lVal.AVATARID;
				uAvatar.ISACTIVE = lVal.ISACTIVE;
				uAvatar.AVATARCOSTS = lVal.AVATARCOSTS;
				uAvatar.HAIRID = lVal.HAIRID;
				uAvatar.CLOTHEID = lVal.CLOTHEID;
				uAvatar.LEFTID = lVal.LEFTID;
				uAvatar.RIGHTID = lVal.RIGHTID;
				uAvatar.ENABLE = 0; // DeleteフラグON
				uAvatar.INSDATE = lVal.INSDATE;
				uAvatar.UPDDATE = lVal.UPDDATE;
								
				uAvatarList.Add (uAvatar);
				Log4u.Log ("@@@@__AFTER AVATAR : " + uAvatar.ToString ());
			}
		}
		return uAvatarList;
	}

	/// <summary>
	/// キャラクターIdからAvatarIdを取得
	/// </summary>
	/// <returns>The avatar identifier by chara identifier.</returns>
	/// <param name="characterId">Character identifier.</param>
	private int getAvatarIdByCharaId (int characterId)
	{
		int avatarId = 0;
		SqlCondition condition = new SqlCondition();
		condition.Where("CHARACTER_ID", characterId);

		List<BrireFen.WebApi.L_USER_AVATAR> lUserAvatar = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR>(condition);
		
		// When several rows share the character id, only the first row's AVATARID is used; a null
		// or empty result leaves 0.
		if (lUserAvatar != null && lUserAvatar.Count > 0) {
			avatarId = lUserAvatar [0].AVATARID;
		}
		return avatarId;
	}
	
	private void CreateUserAvatarAPI (int characterId)
	{
		// Kept in a field because createAvatarAPICallBack reads ERRCODE from this same instance
		// after the response arrives.
		createUserAvatarAPIController = new CreateUserAvatarAPIController (characterId);
		// APIを呼び出した後どのメソッドにつなげるか指示を記載する
		createUserAvatarAPIController.RequestMethod = createAvatarAPICallBack;
		//APIを呼び出す処理
		SingletonMonoBehaviour<WebApiController>.Instance.StartApi (createUserAvatarAPIController);
		//ここからAPIをよぶ
		SingletonMonoBehaviour<WebApiController>.Instance.DoApi ();
	}
	
	/// <summary>
	/// INSERTのレスポンス
	/// </summary>
	private void createAvatarAPICallBack ()
	{
		int errorCode = createUserAvatarAPIController.ERRCODE;
		// The popup value is read when the response arrives, so the message names whatever is
		// selected at that moment.
		string name = GameObjectExtensions.SearchChild(this.gameObject, "AvatarReleasePopupList").GetComponent<UIPopupList>().value;
		
		switch (errorCode) {
		case (int)CreateUserAvatarAPIController.STATUS_CODE.SUCCESS:
			GameObjectExtensions.SearchChild (this.gameObject, "CommentLabel").GetComponent<UILabel> ().text = name + "を追加しました。";
			break;
		// A database error from the create API is reported to the user as the avatar already being
		// registered.
		case (int)CreateUserAvatarAPIController.STATUS_CODE.DATABASEERROR:
			GameObjectExtensions.SearchChild (this.gameObject, "CommentLabel").GetComponent<UILabel> ().text = name + "は既に登録されています。";
			break;
		default:
			GameObjectExtensions.SearchChild (this.gameObject, "CommentLabel").GetComponent<UILabel> ().text = "不明なエラーです。";
			break;
		}
	}

	/// <summary>
	/// 変更APIを呼んで削除するようにする
	/// </summary>
	/// <param name="avatarList">Avatar list.</param>
	private void ChangeAvatarApi (List<BrireFen.WebApi.U_AVATAR> avatarList)
	{
		// Kept in a field so that the controller stays referenced while the request is running.
		changeUserAvatarController = new ChangeUserAvatarAPIController (avatarList);
		// APIを呼び出した後どのメソッドにつなげるか指示を記載する
		changeUserAvatarController.RequestMethod = changeUserAvatarControllerCallBack;
		//APIを呼び出す処理
		SingletonMonoBehaviour<WebApiController>.Instance.StartApi (changeUserAvatarController);
		//ここからAPIをよぶ
		SingletonMonoBehaviour<WebApiController>.Instance.DoApi ();
	}
	
	/// <summary>
	/// 削除（変更するので名前は同じ）
	/// </summary>
	private void changeUserAvatarControllerCallBack ()
	{
		// The deletion message is written without reading any result code from the controller.
		string name = GameObjectExtensions.SearchChild(this.gameObject, "AvatarReleasePopupList").GetComponent<UIPopupList>().value;
		GameObjectExtensions.SearchChild (this.gameObject, "CommentLabel").GetComponent<UILabel> ().text = name + "を削除しました。";
	}
}
