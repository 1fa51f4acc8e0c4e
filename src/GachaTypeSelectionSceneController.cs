/*
 * Builds the gacha selection screen each time the scene initializes. It fetches the available
 * gacha events from the model and compares them with the list shown last time, first by count and
 * then by GACHAID at each position. Only when they differ does it destroy the old banner objects
 * and ask the view to create new ones. It also resets the button controller's press flags and
 * marks the table for repositioning. isInitEnd is false while this runs and true afterwards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BrireFen;
using BrireFen.WebApi;

public class GachaTypeSelectionSceneController : SceneController
{

	private List<BrireFen.WebApi.M_GACHA_LIST> gachaEventList = new List<BrireFen.WebApi.M_GACHA_LIST>();
	/// <summary>
	/// The events whose banners are currently built. It starts empty, so the first initialization
	/// with at least one event counts as a change.
	/// </summary>
	private List<BrireFen.WebApi.M_GACHA_LIST> lastGachaEventList = new List<BrireFen.WebApi.M_GACHA_LIST>();
	private GachaTypeSelectionModel _gachaTypeSelectionModel = new GachaTypeSelectionModel();
	public GachaTypeSelectionView gachaTypeSelectionViewInstance;
	public GachaTypeSelectionButtonController gachaTypeSelectionButtonControllerInstans;
	private string viewTime;
	private int currentGachaEventCount;
	private int lastGachaEventCount;
	private bool gachaEventsHasChanged;
	public bool isInitEnd;

	// Use this for initialization
	void Start () {
	
	}

	void OnEnable()
	{
	}

	void OnDisable()
	{
	}
	
	public override void InitializeScene ()
	{
		isInitEnd = false;
		SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();
		gachaTypeSelectionButtonControllerInstans.GachaDetailWindowButtonPressed = false;
		gachaTypeSelectionButtonControllerInstans.GachaBannerButtonPressed = false;
		gachaEventsHasChanged = false;
		List<BrireFen.WebApi.M_GACHA_LIST> currentGachaEventList = _gachaTypeSelectionModel.getAvailableGachaEvents();

		if(lastGachaEventList == null){
			gachaEventsHasChanged = true;
		}else if (lastGachaEventList.Count != currentGachaEventList.Count){
			gachaEventsHasChanged = true;
		}else{
			// The counts match here, so positions can be compared pairwise; the same IDs in a
			// different order count as a change.
			for (int lastGachaEventListCount = 0 ; lastGachaEventListCount < lastGachaEventList.Count; lastGachaEventListCount++ ) {
				if(lastGachaEventList[lastGachaEventListCount].GACHAID != currentGachaEventList[lastGachaEventListCount].GACHAID){
					gachaEventsHasChanged = true;
				}
			}
		}

		if(gachaEventsHasChanged){
			// reset objects if they are still alive
			foreach (var CloneBannerAndButtons in lastGachaEventList) {
				string _iname = CloneBannerAndButtons.GACHAID.ToString();
				// Banner objects are named by their GACHAID, and that name is how they are found
				// again for removal.
				GameObject _gameObject = gameObject.SearchChild(_iname);
				Destroy(_gameObject);
				_gameObject = null;
			}

	        // Show Gacha_events which player gonna see.
	        foreach (var _currentGachaEventList in currentGachaEventList) {
	                    gachaTypeSelectionViewInstance.ShowGachaBannerAndButtons(_currentGachaEventList);
	        }
	    	lastGachaEventList = currentGachaEventList;
		}

        GameObject tableObj = gameObject.SearchChild("Table");
        // repositionNow makes the UITable lay out its children again, including any banners just
        // added.
        tableObj.GetComponent<UITable> ().repositionNow = true;
        isInitEnd = true;
	}
	
	public override void FinalizeScene ()
	{
	}


	// Update is called once per frame
	void Update () {
	
	}



	public override void OnBackButtonClick()
	{
		//戻るボタンでマイルームに変更
		SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("MyRoom");
	}


}
