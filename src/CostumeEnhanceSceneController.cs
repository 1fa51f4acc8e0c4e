/*
 * Lists owned costume items for enhancement and is the scene the enhance detail view returns to.
 * InitializeScene hooks swipe paging and builds the item tables unless isRestart is set.
 * ViewItemList slides the view back and shows the left table. A back press either closes open
 * details or leaves the scene, and FinalizeScene detaches the swipe handler.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BrireFen;
using BrireFen.WebApi;

public class CostumeEnhanceSceneController : CostumeItemListController
{
	public CostumeEnhanceView costumeEnhanceView;
	
	private bool isBackButton = false;
	public bool isRestart = false;

	public bool reRankUp = false;


    public override IEnumerator SetUiSprite(
		GameObject Obj, 
		BrireFen.WebApi.L_USER_AVATAR_ITEM vAvatarItem, 
		Sprite image,
		bool isCostSort
	) {
		// Hands the sprite work to the view and waits until it finishes.
		yield return StartCoroutine(costumeEnhanceView.SetUiSprite(
			Obj, 
            vAvatarItem,
			image, 
			isCostSort
		));
	}

	/// <summary>
	/// isRestart skips the rebuild entirely. The swipe handler is removed before being added, so
	/// it is not added twice after a rank-up.
	/// </summary>
	public override void InitializeScene() {
		CostumeLog("@@@@__================ CostumeEnhanceSceneController::InitializeScene ================");
		// Fifteen items per page, set again in ViewItemList.
		PAGE_MAX = 15;
		if (!isRestart) {
			Gesture.onDraggingEndE -= this.OnSwipeWindowPaging;
			Gesture.onDraggingEndE += this.OnSwipeWindowPaging;
			// Clears the rank-up flag once the handler is in place.
			this.reRankUp = false;
		}
		if (!isRestart) {
			// InitLoad starts only once the tables have been built.
			StartCoroutine(CreateItemTables(ITEMLIST_POSITION_CENTER, () => {
				StartCoroutine(InitLoad());
			}));
			this.isBackButton = false;
			SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();
		}
	}
	
	public void ViewItemList() {
		PAGE_MAX = 15;
		GameObject Obj = GameObjectExtensions.SearchChild(gameObject, "UIRoot");
		iTween.Init(Obj);
		iTween.MoveTo(Obj, iTween.Hash(
			"x", 0f,
			"easeType", iTween.EaseType.easeOutExpo,
			"time", 0.2));
		
		isReloadInit = false;
		GameObject Table;
		// The left table is shown again only if it exists.
		ItemListTable.TryGetValue (ITEMLIST_POSITION_LEFT, out Table);
		if (Table != null) {
			Table.SetActive (true);
		}
	}

	public override void FinalizeScene() {
		CostumeLog("@@@@__================ CostumeEnhanceSceneController::FinalizeScene ================");
		// The swipe handler is removed so paging stops once the scene has ended.
		this.isRestart = false;
		bool isBack = SetEndDetails(true);
		ItemListFinalize ();
		Log4u.CheckRapTime("CostumeEnhanceSceneController#FinalizeScene()");
		Gesture.onDraggingEndE -= this.OnSwipeWindowPaging;
	}

	public override void OnBackButtonClick()
	{
		if (!this.isBackButton) {
			this.isBackButton = true;
			// While isTapStatus is set the press is dropped and the guard is released.
			if(isTapStatus == true){
				this.isBackButton = false;
				return;
			}
			bool isBack = SetEndDetails(false);
			// True means only the open details were closed; otherwise the scene returns to
			// QuestAreaSelect if that is in the history, or else to CostumeMenu.
			if(isBack == true){
				this.isBackButton = false;
				ViewOptionButton();
			}else{
				string backViewString = SingletonMonoBehaviour<MainSceneController>.Instance.getHistory();
				this.isBackButton = false;
				if(backViewString == "QuestAreaSelect") {
					SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene(backViewString);
				}
				else if(SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("CostumeMenu") == false) {
	                this.isBackButton = false;
				}
			}
		}
	}
	
	public void ViewOptionButton()
	{
		string label = this.getOptionButtomLabel();
		SingletonMonoBehaviour<CommonRootController>.Instance.TurnOnOptionButton();
		SingletonMonoBehaviour<CommonRootController>.Instance.SetLavelOnOpitonButton(label);
	}

	/// <summary>
	/// Lets other code set isReloadInit, which ViewItemList clears.
	/// </summary>
	public void SetIsReloadInit(bool isView) {
		isReloadInit = isView;
	}

}
