/*
 * Provides the avatar list screen's own navigation and back handling. Start registers a footer tap
 * handler and skins the navigation bar, the back button and the option button from the "uiparts"
 * bundle. SetActive slides the screen in or out with iTween. The back button plays a sound,
 * returns Home to the avatar menu and destroys this object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// アバターリスト内容表示
/// </summary>
public class AvatarList : MonoBehaviour {

#region 定数

	/// <summary>フッターオブジェクト.</summary>
	private Footer cFooter;

	/// <summary>
	/// OnDestroy sets this flag so that OnEndTap, which the footer still holds, returns at once
	/// after this object is gone.
	/// </summary>
	private bool isDestroy;
#endregion

#region メンバ変数
	
	public List<UserAvatar> ActiveUserAvatar
	{
		get;
		set;
	}
#endregion
	
#region システム
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	private void Start () {

		isDestroy = false;
	
		//フッターのメニュー登録
		cFooter = GameObject.Find("Footer").GetComponent<Footer>();
		// The footer keeps this delegate, and isDestroy guards any call that arrives after
		// destruction.
		cFooter.onEndTap = OnEndTap;

		GameObject navigation = this.gameObject.transform.Find("NavigationBar").gameObject;
		
		AssetBundle myAssetBundle_uiparts = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");

		Sprite titleSprite = myAssetBundle_uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Background"));
		if(titleSprite != null) {
			navigation.GetComponent<Image>().sprite = titleSprite;
		}
	
		GameObject titleUIState_Sub = navigation.transform.Find("BackButton").gameObject;
		Sprite titleUISprite_Sub = myAssetBundle_uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_Back"));
		if(titleUISprite_Sub != null) {
			titleUIState_Sub.GetComponent<Image>().sprite = titleUISprite_Sub;
		}
		
		GameObject optionState = navigation.transform.Find("OptionButton").gameObject;
		Sprite optionSprite = myAssetBundle_uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button"));
		if(optionSprite != null) {
			optionState.GetComponent<Image>().sprite = optionSprite;
		}

	}
	
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	private void Update () {
		
	}
	
	private void OnDestroy() {
		isDestroy = true;
	}
	
#endregion
	
#region アニメーション・シーン制御

	/// <summary>
	/// Actives the setitng.
	/// true 表示用
	/// false 非表示用
	/// </summary>
	/// <param name="isActive">If set to <c>true</c> is active.</param>
	public void SetActive(bool isActive) {
		// Both moves take 0.2 seconds: true moves the object to x 0 and false moves it to x 2000.
		if (isActive) {
			// 左からスライド
			iTween.MoveTo(gameObject, new Vector3(0f, 0f, 0f), 0.2f);
		} else {
			// 左に戻す
			iTween.MoveTo(gameObject, new Vector3(2000f, 0f, 0f), 0.2f);
		}

	}



#endregion

	
#region コールバック

	/// <summary>
	/// Raises the footer callback.
	/// </summary>
	/// <param name="menuname">Menuname.</param>
	private void OnEndTap( string menuname ) {
		// Apart from this check the handler does nothing with menuname.
		if ( isDestroy ) {
			return;
		}
	}
#endregion

	/// <summary>
	/// 戻りボタンクリック処理.
	/// </summary>
	public void onClickBackButton() {
		// playSe_Button is reached through GetComponent on the same Home object.
		Home home = GetComponentInParent<Home>();
		home.GetComponent<Home>().playSe_Button(true);
		// Every list type, including the default case, changes Home to the avatar menu and then
		// destroys this screen.
		switch(gameObject.GetComponent<MC_AvatarList>().eAvatarListType) {
			case MC_AvatarList.AvatarListType.List:
				home.changePage(Home.E_PAGE.AVATAR_MENU);
				Destroy(gameObject);
				break;
			case MC_AvatarList.AvatarListType.AvatarBox:
				home.changePage(Home.E_PAGE.AVATAR_MENU);
				Destroy(gameObject);
				break;
			case MC_AvatarList.AvatarListType.AvatarRankup:
				home.changePage(Home.E_PAGE.AVATAR_MENU);
				Destroy(gameObject);
				break;
			case MC_AvatarList.AvatarListType.AvatarRecycle:
				home.changePage(Home.E_PAGE.AVATAR_MENU);
				Destroy(gameObject);
				break;
			default:
				home.changePage(Home.E_PAGE.AVATAR_MENU);
				Destroy(gameObject);
				break;
		}
	}
}
