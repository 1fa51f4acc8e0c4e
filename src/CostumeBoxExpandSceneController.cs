/*
 * Drives the costume box expansion screen. On start it loads three dialog sprites one after
 * another, reads the cached user status, and fills in the description and button labels. Pressing
 * OK adds purchased and free stones. If they cover the fixed cost, it sends an expansion request
 * whose callback rereads the status and turns the server error code into a result code for the
 * view's confirm dialog; otherwise the view gets the failure code directly. Cancel and the
 * navigation back button both return to the costume menu.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BrireFen.WebApi;
using BrireFen.AssetBundleSystem;


public class CostumeBoxExpandSceneController : SceneController {

	public CostumeBoxExpandView costumeBoxExpandViewInstance;
	public CostumeBoxExpandModel costumeBoxExpandModelInstance = new CostumeBoxExpandModel ();
	private ExpandCostumeBoxAPIController expandCostumeBoxAPIController;
	private List<BrireFen.WebApi.U_STATUS> _u_status;

	/// <summary>
	/// Stones spent per expansion, compared against purchased plus free stones. A user holding
	/// exactly 1 stone can therefore still expand.
	/// </summary>
	private const int howMuchCostToExpand = 1;

	/// <summary>
	/// Result codes passed to DisplayConfirmDialog. failed is used only when stones run short; the
	/// other four are chosen from ERRCODE in expandCostumeBoxAPICallBack.
	/// </summary>
	private const int success = 1;
	private const int failed  = 0;
	private const int gotLimit = 2;
	private const int plzDoRetry = 3;
	private const int unknownErr = 9;

	/// <summary>
	/// 所持している石の数
	/// </summary>
	private int quantityOfStoneYouHave;

	public bool isButtonPressed = false;

	private bool isBackButton;

	void Start () {
		StartCoroutine(initLoad());
	}

	/// <summary>
	/// Each sprite load is awaited before the next, so the shared image variable holds that load's
	/// sprite when it is assigned. Resetting image to null between loads means a load that never
	/// calls back leaves a null sprite rather than the previous one.
	/// </summary>
	IEnumerator initLoad(){
		Sprite image = null;
		yield return StartCoroutine (AssetBundleResources.Instance.LoadSprite ("UIParts", "_UI_StripePanel_LL_Background", 
		                                                                       (r) => {
			image = r;
		}));
		gameObject.SearchChild ("MessageWindow").GetComponent<UI2DSprite> ().sprite2D = image;

		image = null;
		yield return StartCoroutine (AssetBundleResources.Instance.LoadSprite ("UIParts", "_UI_Dialog_Button_Yes", 
		                                                                       (r) => {
			image = r;
		}));
		gameObject.SearchChild ("ButtonOK").GetComponent<UI2DSprite> ().sprite2D = image;

		image = null;
		yield return StartCoroutine (AssetBundleResources.Instance.LoadSprite ("UIParts", "_UI_Dialog_Button_No", 
		                                                                       (r) => {
			image = r;
		}));
		gameObject.SearchChild ("ButtonCancel").GetComponent<UI2DSprite> ().sprite2D = image;


		// Only element 0 of the status list is read, here and in OKButtonPressed. COSTUMEMAX fills
		// the before-expansion message.
		_u_status = LocalDataController.GetData<BrireFen.WebApi.U_STATUS> ();

		gameObject.SearchChild("DescriptionLabel").GetComponent<UILabel>().text = CommonText.Get("CostumeBoxExpand_messageBefore", _u_status[0].COSTUMEMAX.ToString());
		gameObject.SearchChild("ButtonOK").SearchChild("ButtonLabel").GetComponent<UILabel>().text = CommonText.Get("OK");
		gameObject.SearchChild("ButtonCancel").SearchChild("ButtonLabel").GetComponent<UILabel>().text = CommonText.Get("Cancel");

		isBackButton = false;
		SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();

		isButtonPressed = false;
	}

	public void CancelButtonPressed() {
		SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("CostumeMenu");
	}

	public void OKButtonPressed() {

		if (!isButtonPressed) {
			isButtonPressed = true;

			// Example: 3 purchased and 0 free gives 3, enough for the cost of 1, so a request is
			// sent. 0 and 0 gives 0, so the view gets the failed code and no request is made.
			// isButtonPressed stays set in both branches.
			quantityOfStoneYouHave = _u_status[0].PURCHASESTONE + _u_status[0].FREESTONE;
			if (howMuchCostToExpand <= quantityOfStoneYouHave) {
				ExpandCostumeBoxAPI (howMuchCostToExpand, _u_status [0].COSTUMEMAX, quantityOfStoneYouHave);
			}
			else {
				costumeBoxExpandViewInstance.DisplayConfirmDialog (failed, _u_status);
			}
		}
	}

	/// <summary>
	/// Updates the CostumeBox via Expand CostumeBoxAPI.
	/// </summary>
	/// <param name="howMuchCostToExpand">How much cost to expand. (Stone)</param>
	/// <param name="originalMAXCostumeBox">_u_status[0].COSTUMEMAX.</param>
	/// <param name="quantityOfStoneYouHave">Quantity of stone you have.</param>
	private void ExpandCostumeBoxAPI(int howMuchCostToExpand, int originalMAXCostumeBox, int quantityOfStoneYouHave) {	
		// A new request object per press carries the cost, current box maximum and stone total.
		// The callback reads ERRCODE from this same field.
		this.expandCostumeBoxAPIController = new ExpandCostumeBoxAPIController(howMuchCostToExpand, originalMAXCostumeBox, quantityOfStoneYouHave);
		// Setting (not adding) keeps the callback registered exactly once on this controller.
		expandCostumeBoxAPIController.RequestMethod = expandCostumeBoxAPICallBack;
		SingletonMonoBehaviour<WebApiController>.Instance.StartApi<ExpandCostumeBoxAPIResponse>(expandCostumeBoxAPIController);
		SingletonMonoBehaviour<WebApiController>.Instance.DoApi(); // apiを実行して
	}

	private void expandCostumeBoxAPICallBack() {

		// Status is reloaded from local data before the dialog is shown, so the view receives what
		// is stored after the request rather than the list read at load.
		_u_status = LocalDataController.GetData<BrireFen.WebApi.U_STATUS> ();

		// 0 maps to success (1), 104 to gotLimit (2), 110 to plzDoRetry (3), and any other code to
		// unknownErr (9).
		switch(expandCostumeBoxAPIController.ERRCODE)
		{		
		case 0:
			costumeBoxExpandViewInstance.DisplayConfirmDialog (success, _u_status);
			break;
				
		case 104:
			costumeBoxExpandViewInstance.DisplayConfirmDialog (gotLimit, _u_status);
			break;

		case 110:
			costumeBoxExpandViewInstance.DisplayConfirmDialog (plzDoRetry, _u_status);
			break;

		default:
			costumeBoxExpandViewInstance.DisplayConfirmDialog (unknownErr, _u_status);
			break;
		}
	}

	/// <summary>
	/// If ChangeScene returns false the guard is cleared so the back button can be tried again. On
	/// true it stays set and further taps are ignored.
	/// </summary>
	public override void OnBackButtonClick ()
	{
		if(!isBackButton) {
			isBackButton = true;
			if(! SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("CostumeMenu")) {
				isBackButton = false;
			}
		}
	}
}
