/*
 * Runs the costume box list scene on top of CostumeItemListController. InitializeScene subscribes
 * to the drag-end gesture event, builds the center item table and starts InitLoad only once that
 * table is built. FinalizeScene ends any open details, tears the list down and unsubscribes.
 * OnDisable calls FinalizeScene if it has not already run. The back button is guarded against
 * re-entry.
 */
using BrireFen.WebApi;
using System.Collections;
using UnityEngine;

public class CostumeBoxSceneController : CostumeItemListController
{
	public CostumeBoxView costumeBoxView;

	private bool isBackButton;

	public override IEnumerator SetUiSprite(GameObject Obj, BrireFen.WebApi.L_USER_AVATAR_ITEM vAvatarItem, Sprite image, bool isCostSort)
	{
		// Waits for the view's coroutine to finish, so callers that yield on this also wait for
		// the sprite.
		yield return StartCoroutine(costumeBoxView.SetUiSprite(Obj, vAvatarItem, image, isCostSort));
	}

	public override void InitializeScene()
	{
		CostumeLog("@@@@__================ CostumeBoxSceneController::InitializeScene ================");
		PAGE_MAX = 15;
		// The handler is attached to an event on the Gesture type itself, so it must be removed in
		// FinalizeScene or it outlives the scene.
		Gesture.onDraggingEndE += OnSwipeWindowPaging;
		StartCoroutine(base.CreateItemTables(ITEMLIST_POSITION_CENTER, delegate
		{
			StartCoroutine(InitLoad());
		}));
		isBackButton = false;
		SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();
	}

	public override void FinalizeScene()
	{
		CostumeLog("@@@@__================ CostumeBoxSceneController::FinalizeScene ================");
		SetEndDetails(isFinalizeEnd: true);
		ItemListFinalize();
		Log4u.CheckRapTime("CostumeBoxSceneController#FinalizeScene()");
		Gesture.onDraggingEndE -= OnSwipeWindowPaging;
	}

	private void OnDisable()
	{
		// Makes sure the gesture handler is removed even when the scene is disabled without being
		// finalized.
		if (!isFinalize)
		{
			FinalizeScene();
		}
	}

	public override void OnBackButtonClick()
	{
		// isBackButton is cleared on every path except a successful change to CostumeMenu. That
		// case leaves it set until InitializeScene resets it.
		if (isBackButton)
		{
			return;
		}
		isBackButton = true;
		if (isTapStatus)
		{
			isBackButton = false;
		}
		else if (!SetEndDetails(isFinalizeEnd: false))
		{
			if (!SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("CostumeMenu"))
			{
				isBackButton = false;
			}
		}
		else
		{
			isBackButton = false;
		}
	}

	public void ViewOptionButton()
	{
		string optionButtomLabel = getOptionButtomLabel();
		SingletonMonoBehaviour<CommonRootController>.Instance.TurnOnOptionButton();
		SingletonMonoBehaviour<CommonRootController>.Instance.SetLavelOnOpitonButton(optionButtomLabel);
	}
}
