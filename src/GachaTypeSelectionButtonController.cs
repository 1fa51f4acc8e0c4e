/*
 * Handles taps on the gacha selection screen, runs the draw and steps through the result display.
 * A banner tap chooses a dialog type from the gacha's type, the pressed button's name and the
 * model's balance and card-count checks, then opens the detail window. A button in that window
 * calls the draw API, moves to another scene or closes the window. A successful draw starts
 * startGachaAnimation, which creates the animation prefab, swaps cameras and polls
 * GachaAnimationController's flags. At the first flag it starts startToShowtheResults, and at the
 * second it sets StrartToShowresult, which lets that coroutine reveal the cards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BrireFen;
using BrireFen.WebApi;
using BrireFen.Sound;

public class GachaTypeSelectionButtonController : ArcMonoBehaviour {
	
	const int gachaTypeNormal = 0;
	/// <summary>
	/// Set when a detail-window button is handled and reset by the scene controller's
	/// InitializeScene, so each visit to the scene runs one window action.
	/// </summary>
	public bool GachaDetailWindowButtonPressed;
	/// <summary>
	/// Read and written on the GachaTypeSelection object's instance rather than this one, so every
	/// banner button shares it; it is cleared 0.5 seconds after a banner tap.
	/// </summary>
	public bool GachaBannerButtonPressed;
	const int eggThumbnail = 0;
	const int cardThumbnail = 1;
	private bool cardThumbnailIsPressed;
	private bool cardDetailImageIsPressed;
	public GameObject GachaTypeSelectionObj;
	public GachaAnimationController _gachaAnimationControllerInstance;
	public GachaTypeSelectionView _gachaTypeSelectionViewInstance;
	GachaTypeSelectionView.DialogType dialogType;
	ExecGachaAPIController execGachaAPIController;
	private GachaTypeSelectionModel _gachaTypeSelectionModel = new GachaTypeSelectionModel();
	private BrireFen.WebApi.M_GACHA_LIST mGachaEvent = new BrireFen.WebApi.M_GACHA_LIST();
	int gachaEventID;
	/// <summary>
	/// Set by startGachaAnimation when the animation finishes; startToShowtheResults waits on it
	/// before revealing cards.
	/// </summary>
	bool StrartToShowresult;
	public bool gachaResultContinueTrigga;
	public int GachaId;
	public int GachaTimes;
	private GetUserInfoAPIController userInfo;
	/// <summary>
	/// Cards from the latest successful draw. The field is cleared when a window button is pressed
	/// and filled in the API callback.
	/// </summary>
	List<BrireFen.WebApi.L_CARD> lCardDataStrage;
	private static Dictionary<string, int> bla;

	// Use this for initialization
	void Start () {

	}


	public void OnBannerButttonClick()
	{
		GachaTypeSelectionObj = gameObject.gameObject.transform.root.gameObject.SearchChild("GachaTypeSelection");
		if(!GachaTypeSelectionObj.GetComponent<GachaTypeSelectionButtonController>().GachaBannerButtonPressed)
		{
			GachaTypeSelectionObj.GetComponent<GachaTypeSelectionButtonController>().GachaBannerButtonPressed = true;
			// check is it Enough for the draw a card count or not.
			gachaEventID = int.Parse(UIButton.current.transform.parent.name);
			string targetGachaButtonName = UIButton.current.name;
			mGachaEvent = _gachaTypeSelectionModel.getGachaEvent(gachaEventID);
			// For normal gachas, a failed card-count check shows the card-limit dialog whatever
			// the balance. For other types, the ten-draw button picks the ten-time variant.
			if(_gachaTypeSelectionModel.isItEnoughForGacha(mGachaEvent,targetGachaButtonName))
			{
				if(mGachaEvent.GACHATYPE == gachaTypeNormal)
				{
					if(_gachaTypeSelectionModel.isCardCountcheck())
					{
						dialogType = GachaTypeSelectionView.DialogType.NormalGachaEnough;
					}else{
						dialogType = GachaTypeSelectionView.DialogType.YourCardsLimitIsOver;
					}

				}
				else
				{
					if(targetGachaButtonName == "10TimeRareGachaButton")
					{
						dialogType = GachaTypeSelectionView.DialogType.TenTimeRareGachaEnough;
					}
					else{
						dialogType = GachaTypeSelectionView.DialogType.RareGachaEnough;
					}
				}
			}
			else
			{
				
				if(mGachaEvent.GACHATYPE == gachaTypeNormal)
				{
					if(_gachaTypeSelectionModel.isCardCountcheck())
					{
						dialogType = GachaTypeSelectionView.DialogType.NormalGachaPointShort;
					}
					else
					{
						dialogType = GachaTypeSelectionView.DialogType.YourCardsLimitIsOver;
					}
				}
				else
				{
					if(targetGachaButtonName == "10TimeRareGachaButton")
					{
						dialogType = GachaTypeSelectionView.DialogType.TenTimeRareGachaCoinShort;
					}else{
						dialogType = GachaTypeSelectionView.DialogType.RareGachaCoinShort;
					}	
				}
			}
			// The detail button overrides every choice made above and shows the probability
			// dialog.
			if ( targetGachaButtonName == "GachaDetailButton")
			{
				dialogType = GachaTypeSelectionView.DialogType.ShowProbability;
			}
			
			// showGachaWindow and it's contents.
			BrireFen.WebApi.U_STATUS uStatus = _gachaTypeSelectionModel.getYourUserStatus();
			_gachaTypeSelectionViewInstance.ShowGachaDetailWindow(dialogType,mGachaEvent,uStatus);
			// Releases the shared flag after half a second, so further banner taps within that
			// time are ignored.
			StartCoroutine(releaseGachaBannerButtonPressedFlg(GachaTypeSelectionObj,0.5f));
		}
		
	}
	public void OnGachaDetailWindowButtonClick(){
		// Outside the selection scene, this button only closes the window.
		if(SingletonMonoBehaviour<MainSceneController>.Instance.CurrentSceneName == "GachaTypeSelection")
		{
			
			lCardDataStrage = null;
			
			if(!GachaDetailWindowButtonPressed){
				
				GachaDetailWindowButtonPressed = true;
				_gachaTypeSelectionViewInstance.InvisibleDialog();
				// The cover goes on before the action and comes off when the result OK button is
				// pressed.
				SingletonMonoBehaviour<MainSceneController>.Instance.TurnOnCover();
				string targetGachaButtonName = UIButton.current.name;
				switch (targetGachaButtonName){
					case "NormalGachaSingle":
                        ExecGachaAPI(GachaId,1);
						break;
					case "NormalGachaTimesARow":
						ExecGachaAPI(GachaId,GachaTimes);
						break;
					case "RareGachaSingle":
						ExecGachaAPI(GachaId,1);
						break;
					// This rare button always draws 11, while the normal multi-draw uses
					// GachaTimes.
					case "RareGachaElevenTimes":
						ExecGachaAPI(GachaId,11);
						break;
					case "wannaBuySomeStones":
						goToStoneShop();
						break;
					case "Cansel":
						_gachaTypeSelectionViewInstance.CloseWindow();
						break;
					case "CardStrengthen":
						_gachaTypeSelectionViewInstance.CloseWindow();
						SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("CardStrengthen");
						SingletonMonoBehaviour<FooterController>.Instance.MarkingFooterButton("CardMenu");
						break;
					case "CardSell":
						_gachaTypeSelectionViewInstance.CloseWindow();
						SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("CardSell");
						SingletonMonoBehaviour<FooterController>.Instance.MarkingFooterButton("CardMenu");
						break;
					case "ExpandCardBox":
						_gachaTypeSelectionViewInstance.CloseWindow();
						SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("CardBoxExpand");
						SingletonMonoBehaviour<FooterController>.Instance.MarkingFooterButton("CardMenu");
						break;
				}
			}
		}
		else
		{
			_gachaTypeSelectionViewInstance.CloseWindow();
		}
	}

	void goToStoneShop()
	{
		_gachaTypeSelectionViewInstance.CloseWindow();
		SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("StoneShop");
	}

	
	void ExecGachaAPI(int gachaId, int gachaTimes)
	{
		BrireFen.WebApi.U_STATUS uStatus = _gachaTypeSelectionModel.getYourUserStatus();
		// Free and purchased stones are summed and sent together with the yell points; for
		// example, 30 free plus 20 purchased sends 50.
		int wkStone = uStatus.FREESTONE + uStatus.PURCHASESTONE;
		execGachaAPIController = new ExecGachaAPIController(gachaId,gachaTimes,uStatus.YELLPOINT,wkStone);
		
		// レスポンス成功時の結果処理を登録
		execGachaAPIController.RequestMethod = execGachaAPICallBack;
		
		// API通信開始
		SingletonMonoBehaviour<WebApiController>.Instance.StartApi(execGachaAPIController);
	}
	
	
	void execGachaAPICallBack()
	{
		GameObject centerObj = gameObject.transform.parent.transform.parent.gameObject;
		// Only a zero error code with cards present starts the animation; any other response
		// opens the error dialog.
		if(execGachaAPIController.LCARD.Count > 0 && execGachaAPIController.ERRCODE == 0)
		{
			if (execGachaAPIController.ERRCODE == 0)
			{
				// The card list is kept in the field that startGachaAnimation passes to the
				// animation and to the result coroutine.
				lCardDataStrage = execGachaAPIController.LCARD;
				SingletonMonoBehaviour<MainSceneController>.Instance.StartCoroutine(startGachaAnimation());
			}
		}
		else
		{
			_gachaTypeSelectionViewInstance.CloseWindow();
			_gachaTypeSelectionViewInstance.Dialog(execGachaAPIController.ERRCODE);
		}
	}
	

    IEnumerator startToShowtheResults(List<BrireFen.WebApi.L_CARD> lCardStrage){
    	GameObject[] NoteObjs = null;
    	bool isNoteEggAllGenerated = false;
        // Each step is yielded, so thumbnails are built one at a time in list order before any egg
        // is shown.
        yield return SingletonMonoBehaviour<MainSceneController>.Instance.StartCoroutine(_gachaTypeSelectionViewInstance.CreateGachaResultBckGround());

        int cardOrEggCount = 0;
        foreach (var _lCARD in lCardStrage)
        {

            yield return SingletonMonoBehaviour<MainSceneController>.Instance.StartCoroutine(_gachaTypeSelectionViewInstance.CreatecardThumbnail(_lCARD,cardOrEggCount));
            cardOrEggCount ++;
        }

        cardOrEggCount = 0;
        foreach (var _lCARD in lCardStrage)
        {

            yield return SingletonMonoBehaviour<MainSceneController>.Instance.StartCoroutine(_gachaTypeSelectionViewInstance.ShowTheCardThumbnailEgg(_lCARD,cardOrEggCount,execGachaAPIController.IDLIST,eggThumbnail));
            cardOrEggCount ++;
        }

        // Polls every frame until the number of objects tagged Clef equals the card count.
        while (isNoteEggAllGenerated == false) {
	    	NoteObjs = GameObject.FindGameObjectsWithTag ("Clef");
	    	if (lCardStrage.Count == NoteObjs.Length) {
	    		isNoteEggAllGenerated = true;
	    	}
	    	yield return 0;
	    
		}

        // Waits until startGachaAnimation reports that the animation has finished.
        while (StrartToShowresult == false) {

                yield return 0;
                
        }

        cardOrEggCount = 0;
        // show the gotten card illust from egg thumbnail
        foreach (var _lCARD in lCardStrage) {
            yield return SingletonMonoBehaviour<MainSceneController>.Instance.StartCoroutine(_gachaTypeSelectionViewInstance.ShowTheCardThumbnailEgg(_lCARD,cardOrEggCount,execGachaAPIController.IDLIST,cardThumbnail));
         	// For a card whose ID appears in IDLIST, waits one second and then until the view
         	// clears isYouGotTheNewCard, before revealing the next card.
         	if(execGachaAPIController.IDLIST != null && execGachaAPIController.IDLIST.Count > 0)
	    	{
	    		foreach (var _idList in execGachaAPIController.IDLIST) {
		            if (_lCARD.ID == _idList.ID)
		            {
		            	yield return new WaitForSeconds(1.0f);
		                while (_gachaTypeSelectionViewInstance.isYouGotTheNewCard) {
		                       
		                        yield return 0;
		                }
		            }
		        }
	        }
            cardOrEggCount ++;
        }

        // OK button should be Active at this point
        yield return new WaitForSeconds(1.0f);
        SingletonMonoBehaviour<MainSceneController>.Instance.StartCoroutine(_gachaTypeSelectionViewInstance.ShowTheOkayButton(true));
        // The result background is the parent of the first Clef object found by the poll above.
        GameObject GachaResultBackGroundObj = NoteObjs[0].transform.parent.gameObject;
        // Re-enables the card colliders other than the detail cluster and wires each one to
        // showCardDetail.
        turnCardCollider(true,true,GachaResultBackGroundObj,"CardDetailCluster");
        cardThumbnailIsPressed = false;
		
    }

    public void CloseGachaResultOkButtonClick(){
    	SingletonMonoBehaviour<SoundPlayer>.Instance.BgmDefaultVoume();
    	// Every child of the OK button's parent is destroyed before the scene reloads.
    	GameObject cardClusters = UIButton.current.transform.parent.gameObject;
    	int childCount = cardClusters.transform.childCount;
	    for (int i = childCount -1; i >= 0; i--)
	    {
	        GameObject go = cardClusters.transform.GetChild(i).gameObject;
	        Destroy(go);
	    }
		
    	SingletonMonoBehaviour<MainSceneController>.Instance.TurnOffCover();
    	_gachaTypeSelectionViewInstance.CloseGachaResult();


		SingletonMonoBehaviour<MainSceneController>.Instance.ReloadScene("GachaTypeSelection");
	}

    IEnumerator startGachaAnimation(){
    	float CutDown50PercentBgmVol = 0.5f;
    	// Music drops to half volume during the draw; CloseGachaResultOkButtonClick restores the
    	// default.
    	SingletonMonoBehaviour<SoundPlayer>.Instance.BgmSilent(CutDown50PercentBgmVol);
    	GameObject gachaAnimation = (GameObject)Instantiate(Resources.Load("GachaTypeSelection/Prefabs/Hierarchy/Gacha"));

    	GameObject gachaAnimationSceneObj = gachaAnimation.SearchChild("Scene");
    	GameObject animationCamera = gachaAnimation.SearchChild("_Main Camera");

        GameObject mainCamera = GameObject.FindWithTag("MainCamera").gameObject;
        GameObject uiCamera = mainCamera.transform.parent.gameObject.SearchChild("UICamera");

        // The prefab is placed far from the main scene, and only its own camera stays active while
        // the animation plays.
        gachaAnimation.transform.localPosition = new Vector3(9999,9999,0);
        gachaAnimationSceneObj.GetComponent<GachaAnimationController>().ManupilateAnimation(lCardDataStrage);
        mainCamera.SetActive(false);
        uiCamera.SetActive(false);
        animationCamera.SetActive(true);

        // First flag: start building the results while the animation keeps playing.
        while(gachaAnimationSceneObj.GetComponent<GachaAnimationController>().ShowResultSceneTrigger == false){
			yield return 0;
		}


    	// start result preparation
		SingletonMonoBehaviour<MainSceneController>.Instance.StartCoroutine(startToShowtheResults(lCardDataStrage));


		// wait for finishig animation timing.
		while(gachaAnimationSceneObj.GetComponent<GachaAnimationController>().AnimationIsDone == false){
			yield return 0;
		}

		StrartToShowresult = true;
		
		animationCamera.SetActive(false);
		mainCamera.SetActive(true);
		uiCamera.SetActive(true);
		Destroy(gachaAnimation);
    	

    }

    public void touchTheNewCardThumbnail(){
    	gachaResultContinueTrigga = true;
    }

    /// <summary>
    /// Clears the flag on the given object, which is the shared GachaTypeSelection instance.
    /// </summary>
    IEnumerator releaseGachaBannerButtonPressedFlg(GameObject targetObj , float waitTime){

        yield return new WaitForSeconds(waitTime);
		targetObj.GetComponent<GachaTypeSelectionButtonController>().GachaBannerButtonPressed = false;

    }

    public void showCardDetail(){
    	// Only one detail view can be open at a time; closeCardDetail clears this flag.
    	if(!cardThumbnailIsPressed){
			cardThumbnailIsPressed = true;
			cardDetailImageIsPressed = false;
			SingletonMonoBehaviour<SoundPlayer>.Instance.SePlay((AudioClip)Resources.Load("Common/Sounds/ClickSound_OK"));
	    	GameObject _resultContentParent = UIButton.current.gameObject.transform.parent.gameObject;
			GameObject _cardDetailImage = _resultContentParent.SearchChild("CardDetail_image");
	    	// The tapped thumbnail's sprite name must be an integer; it is the key passed to
	    	// getLCard.
	    	int targetCardShadow = int.Parse(UIButton.current.gameObject.GetComponent<UI2DSprite>().sprite2D.name);
	    	// Disables the other card colliders while the detail view is open.
	    	turnCardCollider(false,false,_resultContentParent,"CardDetailCluster");

	    	BrireFen.WebApi.L_CARD targetLcardData = _gachaTypeSelectionModel.getLCard(targetCardShadow);
	    	SingletonMonoBehaviour<MainSceneController>.Instance.StartCoroutine(_gachaTypeSelectionViewInstance.setCardInfoToCardDetailCluster(targetLcardData,_cardDetailImage));
			
			EventDelegate.Add(_cardDetailImage.GetComponent<UIButton>().onClick, closeCardDetail);


    	}
    }

    public void closeCardDetail(){
    	if(!cardDetailImageIsPressed){
			cardDetailImageIsPressed = true;
			cardThumbnailIsPressed = false;
    		// The close button sits two levels below the result content, hence the double parent.
    		GameObject _resultContentParent = UIButton.current.gameObject.transform.parent.transform.parent.gameObject;

    		SingletonMonoBehaviour<MainSceneController>.Instance.StartCoroutine(_gachaTypeSelectionViewInstance.setVisibleCardDetails(false));
			turnCardCollider(true,false,_resultContentParent,"CardDetailCluster");
		}
    }

    /// <summary>
    /// Colliders on the excluded object and on parentObj itself are never touched, and inactive
    /// objects are skipped. When enabling with isAddingEvent, each button's onClick is cleared and
    /// set to showCardDetail alone.
    /// </summary>
    void turnCardCollider(bool isTurningOn,bool isAddingEvent,GameObject parentObj , string exclusivObjsName){

    	BoxCollider[] childObjCols = parentObj.GetComponentsInChildren<BoxCollider>();

    	if(isTurningOn){
    		foreach (var col in childObjCols)
	    	{
	    		if (col.gameObject.activeInHierarchy && col.gameObject.name != exclusivObjsName && col.gameObject.name != parentObj.name)
	    		{
		    		col.GetComponent<BoxCollider>().enabled = true;
		    		if(isAddingEvent){
		    			col.gameObject.GetComponent<UIButton>().onClick.Clear();
		    			EventDelegate.Add(col.gameObject.GetComponent<UIButton>().onClick, showCardDetail);
		    		}
		    	}
	    	}
    	}else{
    		foreach (var col in childObjCols)
	    	{
	    		if (col.gameObject.activeInHierarchy && col.gameObject.name != exclusivObjsName && col.gameObject.name != parentObj.name)
	    		{
	    			col.GetComponent<BoxCollider>().enabled = false;
	    		}
	    	}
    	}

    }



	public void OnGateToStoneShopButtonClick()
	{
		GachaTypeSelectionObj = gameObject.gameObject.transform.root.gameObject.SearchChild("GachaTypeSelection");
		// Uses the same flag as the banner taps, so a banner tap less than 0.5 seconds earlier
		// also blocks this one.
		if(!GachaTypeSelectionObj.GetComponent<GachaTypeSelectionButtonController>().GachaBannerButtonPressed)
		{
			GachaTypeSelectionObj.GetComponent<GachaTypeSelectionButtonController>().GachaBannerButtonPressed = true;
			SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("StoneShop");
		}
		
	}

}
