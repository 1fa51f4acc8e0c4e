/*
 * Lets the player choose how much to expand the costume box before the payment page opens.
 * initLoad sums purchased and free stones and greys out and disables each amount button the player
 * cannot pay for, then fills the texts and navigation bar sprites. The one and ten handlers store
 * a cost of 1 or 10 in MC_GameMaster and switch Home to AVATAR_BOX_EXPAND, which reads that value
 * in its Start. The back button returns to AVATAR_MENU instead.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



public class AvatarBoxExpandConfirm : PageBase
{

	private Home cHome = null;
	private Footer cFooter = null;
	private List<U_STATUS> _u_status = null;
	private int quantityOfStoneYouHave = 0;
	private int howMuchCostToExpand = 1;

	public bool isButtonPressed = false;
	private bool isBackButton = false;
	private bool isDestroy = false;

	const int success = 1;
	const int failed = 0;
	const int gotLimit = 2;
	const int plzDoRetry = 3;
	const int unknownErr = 9;

	void Start()
	{
		howMuchCostToExpand = Singleton<MC_GameMaster>.getInstance.howMuchCostToExpand;

		isDestroy = false;

		cHome = GetComponentInParent<Home>();

		cFooter = GameObject.Find("Footer").GetComponent<Footer>();

		cFooter.onEndTap = OnEndTap;

		MC_Master.actAllGameObject(GameObject.Find(keyName) , (go) => {
			if( go.GetComponent<MC_DrawStyle>() == null ){ return; }
			addParts(go);
			go.SetActive(false);
		} , true );

		initLoad();
	}

	void OnDestroy()
	{
		isDestroy = true;
	}

	private void initLoad()
	{
		_u_status = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>( null , MC_LocalData.E_CONDITION.AND );

		bool disableFive = false;
		bool disableTen = false;

		// Totals the stones from the first status row. For example, 4 purchased and 3 free give 7,
		// which enables Button5 but disables Button50.
		quantityOfStoneYouHave = _u_status[0].PURCHASE_STONE + _u_status[0].FREE_STONE;

		// Button5 needs at least 1 stone and Button50 at least 10, matching the costs of 1 and 10
		// stored by the two click handlers.
		if(1 > quantityOfStoneYouHave){
			disableFive = true;
		}

		if(10 > quantityOfStoneYouHave){
			disableTen = true;
		}

		AssetBundle ab  = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");

		Sprite sprite;
		sprite = ab.LoadAsset<Sprite>  ( string.Format( "{0}.png", "_UI_StripePanel_LL_Background" ) );
		gameObject.transform.Find("MessageWindow").GetComponent<Image>().sprite = sprite;

		sprite = ab.LoadAsset<Sprite>  ( string.Format( "{0}.png", "_UI_Dialog_Button_Yes" ) );
		gameObject.transform.Find("MessageWindow").transform.Find("Button5").GetComponent<Image>().sprite = sprite;

		if(disableFive){
			// A disabled button is tinted light grey at about half opacity and made
			// non-interactable. The else branch restores full white, so the state matches the
			// current stone count on each load.
			gameObject.transform.Find("MessageWindow").transform.Find("Button5").GetComponent<Image>().color = new Color(200f/255, 200f/255, 200f/255, 128f/255);
			gameObject.transform.Find("MessageWindow").transform.Find("Button5").GetComponent<Button>().interactable = false;
		}else{
			gameObject.transform.Find("MessageWindow").transform.Find("Button5").GetComponent<Image>().color = new Color(255f/255, 255f/255, 255f/255, 255f/255);
			gameObject.transform.Find("MessageWindow").transform.Find("Button5").GetComponent<Button>().interactable = true;
		}

		sprite = ab.LoadAsset<Sprite>  ( string.Format( "{0}.png", "_UI_Dialog_Button_Yes" ) );
		gameObject.transform.Find("MessageWindow").transform.Find("Button50").GetComponent<Image>().sprite = sprite;

		if(disableTen){
			gameObject.transform.Find("MessageWindow").transform.Find("Button50").GetComponent<Image>().color = new Color(200f/255, 200f/255, 200f/255, 128f/255);
			gameObject.transform.Find("MessageWindow").transform.Find("Button50").GetComponent<Button>().interactable = false;
		}else{
			gameObject.transform.Find("MessageWindow").transform.Find("Button50").GetComponent<Image>().color = new Color(255f/255, 255f/255, 255f/255, 255f/255);
			gameObject.transform.Find("MessageWindow").transform.Find("Button50").GetComponent<Button>().interactable = true;
		}

		string strMessage = Singleton<MC_CommonText>.getInstance.Get("CostumeBoxExpand_messageConfirm", _u_status[0].COSTUME_MAX.ToString() );

		gameObject.transform.Find("MessageWindow").transform.Find("DescriptionText").GetComponent<Text>().text = strMessage;

		// Button5 takes the CostumeBoxExpand_OK text and Button50 takes the
		// CostumeBoxExpand_Cancel text.
		gameObject.transform.Find("MessageWindow").transform.Find("Button5").transform.Find("ButtonText").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("CostumeBoxExpand_OK");
		gameObject.transform.Find("MessageWindow").transform.Find("Button50").transform.Find("ButtonText").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("CostumeBoxExpand_Cancel");

		isBackButton=false;

		GameObject goNavigationBack = gameObject.transform.Find("NavigationBar").gameObject;
		sprite = ab.LoadAsset<Sprite>  ( string.Format( "{0}.png", "_UI_Title_Background" ) );
		if(sprite != null){
			goNavigationBack.GetComponent<Image>().sprite = sprite;
		}
		GameObject goBackButton = goNavigationBack.transform.Find("BackButton").gameObject;
		sprite = ab.LoadAsset<Sprite>  ( string.Format( "{0}.png", "_UI_Title_Button_Back" ) );
		if(sprite != null){
			goBackButton.GetComponent<Image>().sprite = sprite;
		}
		GameObject goOptionButton = goNavigationBack.transform.Find("OptionButton").gameObject;
		sprite = ab.LoadAsset<Sprite>  ( string.Format( "{0}.png", "_UI_Title_Button" ) );
		if(sprite != null){
			goOptionButton.GetComponent<Image>().sprite = sprite;
		}

		goNavigationBack.transform.Find("Text").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("CostumeBoxExpand_dialogTitle");

		isButtonPressed = false;
	}

	/// <summary>
	/// This is the same guard as on the payment page. The footer delegate set in Start can still
	/// fire after OnDestroy, and then nothing happens.
	/// </summary>
	void OnEndTap( string menuname ){
		if( isDestroy ){ return; }
		if( this.gameObject != null ){
			this.ePhase = PageBase.E_PHASE.ACT_OUT;
		}
	}

	public void OnBackButtonClick()
	{
		// isBackButton is reset only in initLoad, so only the first back press after each load
		// changes page.
		if(!isBackButton){
			isBackButton = true;

			cHome.changePage( Home.E_PAGE.AVATAR_MENU , null );
			this.ePhase = PageBase.E_PHASE.ACT_OUT;
		}
	}

	/// <summary>
	/// Looks up LIMIT_ID 201 and falls back to a new empty M_SYSTEM_LIMIT when no row matches.
	/// </summary>
	public M_SYSTEM_LIMIT getCostumeOwnLimit(){

		var pM_SYSTEM_LIMIT = new M_SYSTEM_LIMIT();

		Dictionary<string,object> condition = new Dictionary<string,object>();
		condition.Add( "LIMIT_ID", 201 );

		List<M_SYSTEM_LIMIT> List_M_SYSTEM_LIMIT = Singleton<MC_LocalData>.getInstance.loadData<M_SYSTEM_LIMIT>
		( condition , MC_LocalData.E_CONDITION.AND );

		if( List_M_SYSTEM_LIMIT.Count > 0 ){
			pM_SYSTEM_LIMIT = List_M_SYSTEM_LIMIT[0];
		}


		return pM_SYSTEM_LIMIT;
	}

	public void OnAvatarBoxExpandOneButtonClick()
	{
		// Taps outside DRAW are ignored, so a tap during the in or out animation starts no page
		// change.
		if( this.ePhase != E_PHASE.DRAW ){ return; }

		// The payment page reads this value in its Start, so it must be set before changePage.
		Singleton<MC_GameMaster>.getInstance.howMuchCostToExpand = 1;

		cHome.GetComponent<Home>().playSe_Button( true );

		cHome.changePage( Home.E_PAGE.AVATAR_BOX_EXPAND , null );
		this.ePhase = PageBase.E_PHASE.ACT_OUT;
	}

	public void OnAvatarBoxExpandTenButtonClick()
	{
		if( this.ePhase != E_PHASE.DRAW ){ return; }

		// With a cost of 10, the payment page shows 10 and 50 (10 × 5) in its texts.
		Singleton<MC_GameMaster>.getInstance.howMuchCostToExpand = 10;

		cHome.GetComponent<Home>().playSe_Button( true );

		cHome.changePage( Home.E_PAGE.AVATAR_BOX_EXPAND , null );
		this.ePhase = PageBase.E_PHASE.ACT_OUT;
	}

	void Update()
	{
		// Uses the same phase loop as the payment page. ACT_IN and ACT_OUT run the base
		// transitions, and HIDE becomes NONE once the part animations end.
		switch( ePhase ){
		case E_PHASE.ACT_IN:	updateActIn();	break;
		case E_PHASE.DRAW:	break;
		case E_PHASE.ACT_OUT:	updateActOut();	break;
		case E_PHASE.HIDE:
			if( isPartsAnimComplete() ){
				ePhase = E_PHASE.NONE;
			}
			break;
		}
	}

	public void onWindowClick( GameObject go , MC_WindowMng.E_BTN_TYPE eBtnType ){
		switch(go.name){
		// Closes the window named Win_Avatar_Box_Expand and refreshes the user status in Home.
		case	"Win_Avatar_Box_Expand":	Singleton<MC_WindowMng>.getInstance.closeWindow(0);
			cHome.UpdateUserStatus();
			break;
		}
	}

}
