/*
 * Controls the terms-of-use page in the first tutorial. Start hides the agree check mark, disables
 * the accept button and starts the default BGM. CheckAgreePolicyButton toggles checkAgree and
 * switches the mark and the button together, so accept is usable only while agreed. Accept moves
 * the tutorial to its first page and destroys this page, and the policy button opens the policy
 * page under the web URL.
 */
using UnityEngine;
using LitJson;
using BrireFen.Dialog;
using BrireFen.WebApi;

public class UserPolicyController : ArcMonoBehaviour {
	public UserPolicyView userPolicyView;
	public string webViewUrl = string.Empty;

	/// <summary>
	/// Mirrors the visibility of the check mark; false matches the state that Start sets up.
	/// </summary>
	private bool checkAgree = false;

	// Use this for initialization
	void Start () {
		GameObject userPolicyDialog = GameObjectExtensions.SearchChild(this.gameObject, "FirstDialog");
		( GameObjectExtensions.SearchChild (userPolicyDialog, "CheckAgree")).SetActive (false);
		GameObjectExtensions.SearchChild(userPolicyDialog ,"AcceptButton").GetComponent<BoxCollider> ().enabled = false;
		// The collider and the sprite colour change together, so the button looks the way it
		// behaves.
		GameObjectExtensions.SearchChild(userPolicyDialog ,"AcceptButton").GetComponent<UI2DSprite> ().color = GameObjectExtensions.SearchChild(userPolicyDialog ,"AcceptButton").GetComponent<UIButton>().disabledColor;
		//非プレイ状態
		SingletonMonoBehaviour<TutorialSceneController>.Instance.DefaultBGM();
	}
	
	// Update is called once per frame
	void Update () {
	}

	//各規定画面へ移動
	public void OnAcceptButton  () {
		TutorialLog ("@@@@__ MoveTo : Tutorial");
		// NextPage is called while this page still exists; the page is destroyed right after the
		// request.
		SingletonMonoBehaviour<TutorialSceneController>.Instance.NextPage("Tutorial00");
		Destroy(this.gameObject);
	}
	//UserPolicy確認画面へ移動
	public void OnGoToPolicyButton  () {
		TutorialLog ("@@@@__ MoveTo : Tutorial");
		// WebUrl is joined directly to the path, so it has to end with a slash.
		Application.OpenURL (SingletonMonoBehaviour<WebApiController>.Instance.WebUrl + "policy/index.php");
	}
	//利用規約、プライバシーポリシーへの動意を確認
	public void CheckAgreePolicyButton () {
		TutorialLog ("@@@@__ MoveTo : Tutorial");
		GameObject userPolicyDialog = GameObjectExtensions.SearchChild(this.gameObject, "FirstDialog");
		// Each press flips the state, and both branches set the mark, the collider and the colour
		// so that they never disagree.
		if(checkAgree ){
			checkAgree = false;
			( GameObjectExtensions.SearchChild (userPolicyDialog, "CheckAgree")).SetActive (false);
			GameObjectExtensions.SearchChild(userPolicyDialog ,"AcceptButton").GetComponent<BoxCollider> ().enabled = false;
			GameObjectExtensions.SearchChild(userPolicyDialog ,"AcceptButton").GetComponent<UI2DSprite> ().color = GameObjectExtensions.SearchChild(userPolicyDialog ,"AcceptButton").GetComponent<UIButton>().disabledColor;
		} else {
			checkAgree = true;
			( GameObjectExtensions.SearchChild (userPolicyDialog, "CheckAgree")).SetActive (true);
			GameObjectExtensions.SearchChild(userPolicyDialog ,"AcceptButton").GetComponent<BoxCollider> ().enabled = true;
			GameObjectExtensions.SearchChild(userPolicyDialog ,"AcceptButton").GetComponent<UI2DSprite> ().color = GameObjectExtensions.SearchChild(userPolicyDialog ,"AcceptButton").GetComponent<UIButton>().defaultColor;
		}
	}

	/// <summary>
	/// Empty body, so the log calls in this class have no effect.
	/// </summary>
	public void TutorialLog(string message){
	}
}
