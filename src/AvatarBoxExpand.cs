/*
 * Lets the player pay stones to enlarge the costume box and reports the result in a popup. Start
 * reads the chosen cost from MC_GameMaster, hooks the footer, registers the page parts and fills
 * the window in initLoad. OKButtonPressed checks the stone total, then either shows the not-enough
 * dialog or sends ExpandCostumeBoxAPI, whose callback maps the server error code to a dialog kind.
 * Closing that dialog refreshes user status and the message and unlocks the OK button again. The
 * cost must be stored in MC_GameMaster before this page starts.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class AvatarBoxExpand : PageBase {

	private Home cHome = null;
	private Footer cFooter = null;
	/// <summary>
	/// Local user status rows. Every reader uses only element 0, so the load must return at least
	/// one row.
	/// </summary>
	private List<U_STATUS> _u_status = null;
	/// <summary>
	/// Purchased plus free stones. It is recomputed on each OK press and passed to the API.
	/// </summary>
	private int quantityOfStoneYouHave = 0;
	/// <summary>
	/// Starts at 1 but is replaced in Start by the value held in MC_GameMaster.
	/// </summary>
	private int howMuchCostToExpand = 1;

	/// <summary>
	/// Dialog kinds passed to DisplayConfirmDialog. expandAvatarBoxAPICallBack also matches the
	/// server error code 0 against failed, and that case shows the success dialog.
	/// </summary>
	const int success = 1;
	const int failed = 0;
	const int gotLimit = 2;
	const int plzDoRetry = 3;
	const int unknownErr = 9;

	/// <summary>
	/// Blocks repeated OK presses while a request or dialog is pending. It is cleared by initLoad
	/// and ReloadStatus.
	/// </summary>
	public bool isButtonPressed = false;
	private bool isBackButton = false;
	private bool isDestroy = false;

	private void Start()
	{
		howMuchCostToExpand = Singleton<MC_GameMaster>.getInstance.howMuchCostToExpand;

		isDestroy = false;

		cHome = GetComponentInParent<Home>();

		cFooter = GameObject.Find("Footer").GetComponent<Footer>();

		// Replaces whatever handler the footer held, so a footer tap now moves this page to
		// ACT_OUT.
		cFooter.onEndTap = OnEndTap;

		// Each object under the page root that has an MC_DrawStyle is registered as a part and
		// deactivated.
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
		AssetBundle ab  = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");

		Sprite sprite;

		sprite = ab.LoadAsset<Sprite>  ( string.Format( "{0}.png", "_UI_StripePanel_LL_Background" ) );
		gameObject.transform.Find("MessageWindow").GetComponent<Image>().sprite = sprite;

		sprite = ab.LoadAsset<Sprite>  ( string.Format( "{0}.png", "_UI_Dialog_Button_Yes" ) );
		gameObject.transform.Find("MessageWindow").transform.Find("ButtonOK").GetComponent<Image>().sprite = sprite;

		sprite = ab.LoadAsset<Sprite>  ( string.Format( "{0}.png", "_UI_Dialog_Button_No" ) );
		gameObject.transform.Find("MessageWindow").transform.Find("ButtonCancel").GetComponent<Image>().sprite = sprite;

		_u_status = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>( null , MC_LocalData.E_CONDITION.AND );

		string strMessage = Singleton<MC_CommonText>.getInstance.Get("CostumeBoxExpand_messageBefore", _u_status[0].COSTUME_MAX.ToString() );
		// The counts in the text template are replaced by the actual cost. The count before 枚
		// becomes the cost and the count before 個 becomes five times it, so a cost of 10 gives 10
		// and 50.
		strMessage = strMessage.Replace("を1枚", "を"+howMuchCostToExpand.ToString()+"枚");
		strMessage = strMessage.Replace("を5個", "を"+(howMuchCostToExpand * 5).ToString()+"個");

		gameObject.transform.Find("MessageWindow").transform.Find("DescriptionText").GetComponent<Text>().text = strMessage;
		gameObject.transform.Find("MessageWindow").transform.Find("ButtonOK").transform.Find("ButtonText").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("OK");
		gameObject.transform.Find("MessageWindow").transform.Find("ButtonCancel").transform.Find("ButtonText").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Cancel");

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

		isButtonPressed =false;
	}

	void OnEndTap( string menuname ){
		// The footer keeps this delegate after the page is gone unless another page replaces it.
		// This flag makes a tap after OnDestroy do nothing.
		if( isDestroy ){ return; }
		if( this.gameObject != null ){
			this.ePhase = PageBase.E_PHASE.ACT_OUT;
		}
	}

	private void ExpandAvatarBoxAPI(){
		// Sends the cost, the current box size and the stone total. The response arrives in
		// _onExpandAvatarBoxAPI.
		MC_ApiBase api = new ExpandCostumeBoxAPI(howMuchCostToExpand,_u_status[0].COSTUME_MAX, quantityOfStoneYouHave, _onExpandAvatarBoxAPI);
		Singleton<MC_ApiMng>.getInstance.createApi( "ExpandCostumeBoxAPI",api );
		Singleton<MC_ApiMng>.getInstance.request( "ExpandCostumeBoxAPI" );
       	}

	private void _onExpandAvatarBoxAPI( bool bConnect ){
		// On a failed connection nothing further runs here, so no dialog appears and
		// isButtonPressed stays set.
		if( !bConnect ){ return; }
		cHome.UpdateUserStatus();
		expandAvatarBoxAPICallBack();
	}

	private void expandAvatarBoxAPICallBack(){
		// Reloads the status so the dialog shows the box size after the server result.
		_u_status = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>( null , MC_LocalData.E_CONDITION.AND );

		// Error code 0 gives the success dialog, 104 the limit dialog and 110 the retry dialog.
		// Any other value gives the system error dialog.
		switch (Singleton<MC_GameMaster>.getInstance.nCostumeBoxErrCode) {
			case failed:
				DisplayConfirmDialog(success,_u_status);
				break;
			case 104:
					DisplayConfirmDialog(gotLimit,_u_status);
				break;
			case 110:
					DisplayConfirmDialog(plzDoRetry,_u_status);
				break;

			default:
					DisplayConfirmDialog(unknownErr,_u_status);
				break;
		}
	}
		

	private void ReloadStatus()
	{
		// Rebuilds the description from freshly loaded status after a dialog closes, using the
		// same count replacement as initLoad, and then re-enables OK.
		List<U_STATUS> _u_status = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>( null , MC_LocalData.E_CONDITION.AND );

		string strMessage = Singleton<MC_CommonText>.getInstance.Get("CostumeBoxExpand_messageBefore", _u_status[0].COSTUME_MAX.ToString() );
		strMessage = strMessage.Replace("を1枚", "を"+howMuchCostToExpand.ToString()+"枚");
		strMessage = strMessage.Replace("を5個", "を"+(howMuchCostToExpand * 5).ToString()+"個");

		gameObject.transform.Find("MessageWindow").transform.Find("DescriptionText").GetComponent<Text>().text = strMessage;
		isButtonPressed = false;

	}

	public void CancelButtonPressed()
	{
		// Returns to the confirm page, where the amount can be chosen again.
		cHome.changePage( Home.E_PAGE.AVATAR_BOX_EXPAND_CONFIRM , null );

		this.ePhase = PageBase.E_PHASE.ACT_OUT;
	}
	public void OKButtonPressed()
	{
		if(!isButtonPressed){
			isButtonPressed = true;

			// For example, 3 purchased and 5 free stones give 8, which covers a cost of 1 but not
			// 10.
			quantityOfStoneYouHave = _u_status[0].PURCHASE_STONE + _u_status[0].FREE_STONE;

			// With too few stones the failed dialog is shown and no request is sent.
			// isButtonPressed is cleared only when that dialog closes.
			if(howMuchCostToExpand > quantityOfStoneYouHave){
				DisplayConfirmDialog(failed,_u_status);
			}else{

				ExpandAvatarBoxAPI();

			}
		}
	}

	public void OnBackButtonClick()
	{

		// isBackButton is reset only by initLoad, so only the first press after each load changes
		// page.
		if(!isBackButton){
			isBackButton = true;

			cHome.changePage( Home.E_PAGE.AVATAR_BOX_EXPAND_CONFIRM , null );
			this.ePhase = PageBase.E_PHASE.ACT_OUT;
		}
	}

	// ダイアログの表示
	public void DisplayConfirmDialog( int SuccessOrFailure , List<U_STATUS> _u_status){

		string strMessage = null;

		// A value outside the five kinds leaves strMessage null.
		switch(SuccessOrFailure){

			case success:
				strMessage = Singleton<MC_CommonText>.getInstance.Get("CostumeBoxExpand_messageSuccess", _u_status[0].COSTUME_MAX.ToString());
				// In the success text only the count before 個 is replaced, by five times the cost.
				strMessage = strMessage.Replace("が5個", "が"+(howMuchCostToExpand * 5).ToString()+"個");

				break;

			case failed:
				strMessage = Singleton<MC_CommonText>.getInstance.Get("CostumeBoxExpand_messageFailed");
				break;

			case gotLimit:
				strMessage = Singleton<MC_CommonText>.getInstance.Get("CostumeBoxExpand_messageLimitFull", _u_status[0].COSTUME_MAX.ToString());
				strMessage = strMessage.Replace("を1枚", "を"+howMuchCostToExpand.ToString()+"枚");
				strMessage = strMessage.Replace("を5個", "を"+(howMuchCostToExpand * 5).ToString()+"個");
				break;

			case plzDoRetry:
				strMessage = Singleton<MC_CommonText>.getInstance.Get("Message_PlzDoRetry");
				break;

			case unknownErr:
				strMessage = Singleton<MC_CommonText>.getInstance.Get("Gacha_SystemErr");
				break;

		}
			
		Dictionary<string,string> param = new Dictionary<string, string>();
		param.Add( MC_WindowMng.KEY_TITLE , Singleton<MC_CommonText>.getInstance.Get("CostumeBoxExpand_dialogTitle") );
		param.Add( MC_WindowMng.KEY_MESSAGE , strMessage  );
		param.Add( MC_WindowMng.KEY_C_BTN , Singleton<MC_CommonText>.getInstance.Get("OK")  );


		// Opens a one-button window whose four click callbacks all go to onWindowClick, which
		// closes it.
		Singleton<MC_WindowMng>.getInstance.addCommonPrefab(
			MC_WindowMng.E_ADD_MODE.CHANGE,
			"Win_Avatar_Box_Expand",
			param,
			MC_WindowMng.E_BTN_TYPE.ONE,
			0f,
			onWindowClick,
			onWindowClick,
			onWindowClick,
			onWindowClick
		);

	}

	/// <summary>
	/// Reads the system limit row with LIMIT_ID 201. When no row matches, a new empty
	/// M_SYSTEM_LIMIT is returned instead of null.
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

	void Update()
	{
		// Drives the page phase each frame. ACT_IN and ACT_OUT run the base transitions, DRAW
		// waits for input, and HIDE moves to NONE once the part animations finish.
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
		// Only the window created by DisplayConfirmDialog is handled; other names are ignored.
		switch(go.name){
		case	"Win_Avatar_Box_Expand":	Singleton<MC_WindowMng>.getInstance.closeWindow(0);

			cHome.UpdateUserStatus();

			ReloadStatus();
			break;
		}
	}

}
