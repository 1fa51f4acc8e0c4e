/*
 * Prepares the profile-edit screen in two separate steps. Start runs InitLoad as a coroutine,
 * which sets the submit label and then loads three UIParts sprites in turn for the submit button,
 * the profile box and the comment edit box. Init is called from outside and fills the comment
 * input with the current comment; Comment and userInfo have to be assigned before it runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BrireFen.WebApi;
using BrireFen;
using BrireFen.AssetBundleSystem;

/// <summary>
/// プロフィール編集画面のView
/// </summary>
public class ProfileEditView : ArcMonoBehaviour {

    //---------------------------------------
    // Inspector Fields
    //---------------------------------------
	public GameObject Comment { get; set; }

	public List<BrireFen.WebApi.U_STATUS> userInfo { get; set; }

	//---------------------------------------
    // MonoBehaviour
    //---------------------------------------
    void Start()
    {
		StartCoroutine(InitLoad());
    }


    //---------------------------------------
    // Instance Methods
    //---------------------------------------
	private IEnumerator InitLoad()
	{
		GameObject submitButtonLabelObj = gameObject.SearchChild("SubmitButtonLabel");
		submitButtonLabelObj.GetComponent<UILabel>().text = CommonText.Get("OK");

		Sprite tempst = null;
		//決定ボタン
		StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "_UI_Dialog_Button_Yes", (Sprite r) => { tempst = r; }));
		// Polls each frame until the load callback stores a sprite; tempst is cleared between
		// loads so each loop waits for its own sprite.
		while (tempst == null) {
			yield return null;
		}

		GameObject submitButtonObj = gameObject.SearchChild("SubmitButton");
		UI2DSprite submitButtonUi2DSprite = submitButtonObj.GetComponent<UI2DSprite>();
		submitButtonUi2DSprite.sprite2D = tempst;

		tempst = null;
		//ボックスの背景
		StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Card_Detail_Background", (Sprite r) => { tempst = r; }));
		while (tempst == null) {
			yield return null;
		}
		GameObject profileBoxObj = gameObject.SearchChild("ProfileBox");
		UI2DSprite profileBoxUi2DSprite = profileBoxObj.GetComponent<UI2DSprite>();
		profileBoxUi2DSprite.sprite2D = tempst;
		tempst = null;

		//コメント入力ボックスの背景
		StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Player_Detail_CommentEdit_Background", (Sprite r) => { tempst = r; }));
		while (tempst == null) {
			yield return null;
		}
		GameObject commentEditBox = gameObject.SearchChild("CommentEditBox");
		UI2DSprite commentEditBoxUi2DSprite = commentEditBox.GetComponent<UI2DSprite>();
		commentEditBoxUi2DSprite.sprite2D = tempst;
	}

	/// <summary>
	/// 初期化処理
	/// </summary>
	public void Init()
	{
		// Only the first entry of userInfo is read, so the list needs at least one element; its
		// COMMENT becomes the UIInput's starting value.
		Comment.GetComponent<UIInput>().value = userInfo[0].COMMENT;
	}
}
