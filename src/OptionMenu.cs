/*
 * Shows the options dialog and delays most navigation until its exit animation finishes. Start
 * registers and hides the draw-style parts, skins each button from the MC_SP_Home sprite set and
 * sets ACT_IN. onClick stores the tapped name and then either opens an external URL at once or
 * switches to ACT_OUT. Update runs the animations, and when the phase reaches HIDE with parts
 * complete, it changes page or scene from the stored name.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Optionメニュー
/// </summary>
public class OptionMenu : PageBase
{
	/// <summary>
	/// Holds the name of the most recent tap. Update reads it only in HIDE, so a later tap before
	/// then replaces the destination.
	/// </summary>
	private string clickBtnName;

	private void Awake()
	{
	}

	private void Start()
	{
		// Unlike the home page, inactive objects are not skipped here; every MC_DrawStyle object
		// is registered and hidden.
		MC_Master.actAllGameObject( GameObject.Find( keyName ), ( go ) =>
		{
			if( go.GetComponent<MC_DrawStyle>() == null )
			{
				return;
			}

			// リストに登録
			addParts( go );

			// 全ウィジェットを消す
			go.SetActive( false );
		}, true );

		// Guarantees listUiParts is non-null once Start has run.
		if( listUiParts == null )
		{
			listUiParts = new List<GameObject>();
		}

		string name = "uiparts";
		// The set must be registered before the getSprite calls below resolve "MC_SP_Home".
		Singleton<GX_Sprite>.getInstance.add( "MC_SP_Home", Singleton<AssetBundleMng>.getInstance.getAssetBundle( name ).LoadAssetWithSubAssets<UnityEngine.Sprite>( "MC_SP_Home" ), GX_Sprite.E_LOAD_TYPE.GAME );

		GameObject goDialog = gameObject.transform.Find( "MenuDialog" ).gameObject;
		goDialog.GetComponent<UnityEngine.UI.Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Home", "background.png" );

		goDialog.transform.Find( "Header" ).gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Home", "menu_title.png" );
		goDialog.transform.Find( "FriendBtn" ).gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Home", "btn_friend.png" );
		goDialog.transform.Find( "BGMSettingBtn" ).gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Home", "btn_bgm.png" );
		goDialog.transform.Find( "SettingBtn" ).gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Home", "btn_configuration.png" );
		goDialog.transform.Find( "PerformanceSettingBtn" ).gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Home", "btn_performance.png" );
		goDialog.transform.Find( "ProfileBtn" ).gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Home", "btn_profile.png" );
		goDialog.transform.Find( "TransferBtn" ).gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Home", "btn_inheriting.png" );
		goDialog.transform.Find( "HelpBtn" ).gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Home", "btn_help.png" );
		goDialog.transform.Find( "CampaignBtn" ).gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Home", "btn_campaign.png" );
		goDialog.transform.Find( "PurchaseHistoryBtn" ).gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Home", "btn_history.png" );
		goDialog.transform.Find( "PolicyBtn" ).gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Home", "btn_service.png" );
		goDialog.transform.Find( "InquiryBtn" ).gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Home", "btn_inquiry.png" );
		goDialog.transform.Find( "CreditBtn" ).gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Home", "btn_credit.png" );
		goDialog.transform.Find( "TitleBtn" ).gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Home", "btn_title.png" );
		// Set last, so the entry animation starts only after every button has its sprite.
		ePhase = E_PHASE.ACT_IN;
	}

	private void OnDestroy()
	{
	}

	private void Update()
	{

		switch( ePhase )
		{
			case E_PHASE.ACT_IN:
				updateActIn();
				break;

			// Nothing happens per frame while drawn; input arrives through onClick.
			case E_PHASE.DRAW:
				break;

			case E_PHASE.ACT_OUT:
				updateActOut();
				break;

			case E_PHASE.HIDE:
				// パーツアニメーションが完了したらこの画面を破棄
				if( isPartsAnimComplete() == true )
				{
					// Leaving HIDE first means the switch below runs once per exit.
					ePhase = E_PHASE.NONE;

					//被っていたボタンたちを押したとき別ボタンが反応しないように
					switch( clickBtnName )
					{
						case "FriendBtn":
							age.changePage( Home.E_PAGE.FRIEND_MENU );
							break;
						case "BGMSettingBtn":
							age.changePage( Home.E_PAGE.BGM_SETTING );
							break;
						case "SettingBtn":
							age.changePage( Home.E_PAGE.SETTING );
							break;
						case "PerformanceSettingBtn":
							age.changePage( Home.E_PAGE.PERFORMANCE_SETTING );
							break;

						case "ProfileBtn":
							age.changePage( Home.E_PAGE.PROFILE );
							break;

						case "TransferBtn":
							age.changePage( Home.E_PAGE.TRANSFER_MENU );
							break;

						// The help, policy, inquiry and credit cases do nothing here, because
						// those buttons act directly in onClick.
						case "HelpBtn":
							break;

						case "CampaignBtn":
							age.changePage( Home.E_PAGE.CAMPAIGN );
							break;

						case "PurchaseHistoryBtn":
							age.changePage( Home.E_PAGE.PURCHASE_HISTORY );
							break;

						case "PolicyBtn":
							break;

						case "InquiryBtn":
							break;

						case "CreditBtn":
							break;

						case "TitleBtn":
							// This is the only case that changes the whole scene instead of a Home
							// page.
							Singleton<MC_GameMain>.getInstance.changeScene( MC_GameMain.E_SCENE.TITLE );
							break;

						case "CloseBtn":
							age.changePage( Home.E_PAGE.MY_PAGE );
							break;
					}
				}
				break;
		}
	}

	/// <summary>
	/// There is no phase guard, so every tap plays the sound and overwrites clickBtnName, even
	/// during an animation.
	/// </summary>
	public void onClick( GameObject go )
	{
		Singleton<MC_Sound>.getInstance.loadPlaySE( "ClickSound_OK" );
		// 決定音再生

		clickBtnName = go.name;

		switch( go.name )
		{
			case "FriendBtn":
				// Navigation buttons only start the exit animation; the destination page is chosen
				// later in Update's HIDE case.
				ePhase = PageBase.E_PHASE.ACT_OUT;

				break;

			case "BGMSettingBtn":
				ePhase = PageBase.E_PHASE.ACT_OUT;

				break;
			case "SettingBtn":
				ePhase = PageBase.E_PHASE.ACT_OUT;

				break;
			case "PerformanceSettingBtn":
				ePhase = PageBase.E_PHASE.ACT_OUT;

				break;
			case "ProfileBtn":
				ePhase = PageBase.E_PHASE.ACT_OUT;

				break;

			case "TransferBtn":
				ePhase = PageBase.E_PHASE.ACT_OUT;

				break;

			case "HelpBtn":
				// とりあえず直接外部ブラウザを開く
				Application.OpenURL( Singleton<MC_Config>.getInstance.sWebUrl + "/help/index.php" );
				break;

			case "CampaignBtn":
				ePhase = PageBase.E_PHASE.ACT_OUT;

				break;

			case "PurchaseHistoryBtn":
				ePhase = PageBase.E_PHASE.ACT_OUT;

				break;

			case "PolicyBtn":
				// とりあえず直接外部ブラウザを開く
				Application.OpenURL( Singleton<MC_Config>.getInstance.sWebUrl + "/policy/index.php" );
				break;

			case "InquiryBtn":
				// とりあえず直接外部ブラウザを開く
				Application.OpenURL( MC_Master.getInquiryUrl() );
				break;

			case "CreditBtn":
				// とりあえず直接外部ブラウザを開く
				Application.OpenURL( Singleton<MC_Config>.getInstance.sWebUrl + "/credit/index.php" );
				break;

			case "TitleBtn":
				ePhase = PageBase.E_PHASE.ACT_OUT;

				break;

			case "CloseBtn":
				// Close also waits for the exit animation and then returns to the MY_PAGE page.
				ePhase = PageBase.E_PHASE.ACT_OUT;

				break;
		}
	}
}
