/*
 * Builds the mission list screen. InitializeScene starts a coroutine that prepares a hidden
 * template row and initializes the view. It then asks the model for missions; when the API handler
 * runs, it reads the stored missions and rewards and clones rows in batches of ten. The
 * isWaitInitEnd flag stays true until the first batch or the empty message is shown. Receive and
 * Try handlers are attached to the template before cloning, and their result dialogs reload the
 * scene, while the Back and OK buttons change to MyRoom.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BrireFen;
using BrireFen.Dialog;
using BrireFen.WebApi;


public class MissionListSceneController : SceneController {


	//モデル
	private MissionModel missionModel;

	//ミッションリストのデータ
	private List<BrireFen.WebApi.L_MISSION> missionList;

	//表示view
	public MissionListView MissionListViewInstance;

	//１度に表示するものの個数
	private int displayCountPerPage = 10;

	//ミッションリスト
	private List<BrireFen.WebApi.L_MISSION> lMissionList;

	// ミッション報酬リスト
	private List<BrireFen.WebApi.L_REWARD> lMissionRewardList;

	//ミッションスクロールビューオブジェクト
	private GameObject missionListScrollViewObj;

	//ミッションリストオブジェクト
	private GameObject missionListTableObj;

	//報酬アイテム枠表示オブジェクト
	private GameObject receiveItemBaseObj;

	// バックボタン押下後フラグ
	private bool isBackButton;

	private void Awake()
	{
		missionModel = new MissionModel();
	}

	public override void InitializeScene()
	{
		// Marks initialization as pending; createMissionObjectList clears it when the first batch
		// or the empty-list message is shown.
		isWaitInitEnd = true;
		// ナビゲーションバック有効
		SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();
		StartCoroutine(showMissionListScene());
		isBackButton = false;
	}

	public override void FinalizeScene()
	{
		//生成したゲームオブジェクトを削除
		Common.DeleteChildObject( missionListTableObj );
		SingletonMonoBehaviour<CommonRootController>.Instance.TurnOffOptionButton();
		this.isWaitInitEnd = false;
	}

	public override void OnBackButtonClick()
	{
		// Blocks repeated back presses while a scene change is in progress; the flag is cleared
		// only when ChangeScene returns false, so a refused change can be retried.
		if (!isBackButton)
		{
			isBackButton = true;
			if (!SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("MyRoom"))
			{
				isBackButton = false;
			}
		}
	}

	//ミッションリスト画面のコントロール
	private IEnumerator showMissionListScene()
	{
		Log4u.Log("MissionListSceneController#showMissionListScene:ミッションリスト画面が表示されました.");

		//オブジェクト初期化
		InitObject();

		//VIEWの初期化処理(非同期処理)
		yield return StartCoroutine(MissionListViewInstance.InitView());

		// Runs after the mission list API finishes; it reads both lists through the model's local
		// getters rather than from a response and hands them to the row builder.
		System.Action apiResultHandler = () =>
		{
			lMissionList = missionModel.GetLocalMissionList();
			lMissionRewardList = missionModel.GetLocalMissionRewardList();
			StartCoroutine(createMissionObjectList(lMissionList, lMissionRewardList));
		};

		// ミッションリストを取得する
		missionModel.GetMissionListApi(apiResultHandler);

	}

	//オブジェクト初期処理
	private void InitObject(){
		//オプションボタンを非表示
		SingletonMonoBehaviour<CommonRootController>.Instance.TurnOffOptionButton();

		// The template row is cloned under the table and hidden, so it only serves as a source for
		// later clones; the scroll view stays hidden until a batch is ready.
		missionListScrollViewObj = this.gameObject.SearchChild("ScrollView");
		missionListTableObj = missionListScrollViewObj.SearchChild("MissionListTable");
		var receiveItemBaseObject = Resources.Load("Mission/Prefabs/Hierarchy/0_ReceiveMissionItemBaseObj") as GameObject;
		receiveItemBaseObj = Instantiate(receiveItemBaseObject, missionListTableObj) as GameObject;
		receiveItemBaseObj.SetActive(false);
		missionListScrollViewObj.SetActive(false);

		//[受け取りボタン]押下時イベント
		var receiveButtonObj = receiveItemBaseObj.SearchChild("ReceiveButton");
		// Handlers go on the template before any row is cloned from it.
		Common.setButtonClickEvent( receiveButtonObj, OnClickReceiveButton );
		// [試すボタン]押下時イベント
		var tryButtonObj = receiveItemBaseObj.SearchChild("TryButton");
		Common.setButtonClickEvent( tryButtonObj, OnClickTryButton );
	}

	//ミッションレコード
	private IEnumerator createMissionObjectList(List<BrireFen.WebApi.L_MISSION> lMissionList, List<BrireFen.WebApi.L_REWARD> lMissionRewardlist){

		Log4u.Log("lMission Count = " + (lMissionList != null ? lMissionList.Count : 0));

		if(lMissionList != null && lMissionList.Count > 0)
		{
			bool isFirstShow = true;
			int addCnt = 0;
			// Slots for one batch: index addCnt - 1 holds the row for the addCnt-th mission in the
			// batch, and stays null when that mission had no reward.
			GameObject[] addObjList = new GameObject[displayCountPerPage];

			// i is one-based so it can be compared to the count to find the last element and used
			// in row names.
			for (int i = 1; i <= lMissionList.Count; i++)
			{
				addCnt++;

				BrireFen.WebApi.L_MISSION lMission = lMissionList[i - 1];
				BrireFen.WebApi.L_REWARD lMissionReward = missionModel.GetRewardInfo(lMission.REWARDID, lMissionRewardlist);
				// A mission with no reward is skipped unless it completes a batch or is the last
				// one; in those cases execution falls through so the batch is still flushed.
				// Example: with 3 missions where the third has no reward, the third pass reaches
				// the flush with addCnt 3 and an empty slot.
				if (lMissionReward == null && addCnt < displayCountPerPage && i < lMissionList.Count)
				{
					continue;
				}

				if (lMissionReward != null)
				{
					// ミッション項目オブジェクトを生成
					addObjList[addCnt - 1] = Instantiate(receiveItemBaseObj, missionListTableObj) as GameObject;
					// Names use the one-based index padded to four digits, for example
					// 0007_receiveItemObj for the seventh mission.
					addObjList[addCnt - 1].name = i.ToString("D4") + "_receiveItemObj";

					yield return StartCoroutine(MissionListViewInstance.InitReceiveItemObject(addObjList[addCnt - 1], lMission, lMissionReward));
				}

				// A batch is flushed after ten missions have been counted, whether or not they had
				// rewards, or at the last mission. Example: 25 missions flush after 10, 20 and 25.
				if (addCnt >= displayCountPerPage || i == lMissionList.Count)
				{
					if (isFirstShow)
					{
						// Only the first batch pins the content to the top and calls
						// ResetPosition; later batches call UpdatePosition instead.
						missionListScrollViewObj.GetComponent<UIScrollView>().contentPivot = UIWidget.Pivot.Top;
						StartCoroutine(WaitResetPosition(true));
						isFirstShow = false;
					}
					else{
						StartCoroutine(WaitResetPosition(false));
					}
					missionListScrollViewObj.SetActive(true);
					for (int cntAdd = 0; cntAdd < addObjList.Length; cntAdd++)
					{
						if (addObjList[cntAdd] != null)
						{
							addObjList[cntAdd].SetActive(true);
						}
					}
					// Cleared on every flush; the first flush is the one that ends the pending
					// state.
					isWaitInitEnd = false;
					addCnt = 0;
					// A new array keeps the next flush from activating the rows of earlier batches
					// again.
					addObjList = new GameObject[displayCountPerPage];
				}
			}

			// The template is destroyed only after every clone has been made from it.
			Destroy(receiveItemBaseObj);
			StartCoroutine(WaitResetPosition(false));
		}
		else
		{
			// ミッションが一件もない場合

			var nothingMissionItemBaseObj = Resources.Load("Mission/Prefabs/Hierarchy/NothingMissionItemMessageObj") as GameObject;
			// With no missions, a single message row with an OK button takes the place of the
			// list, and its OK goes to MyRoom.
			var nothingMessageObj = Instantiate(nothingMissionItemBaseObj, missionListTableObj) as GameObject;
			nothingMessageObj.SetActive(true);

			//[戻るボタン]押下時イベント
			var nothingOkButtonObj = nothingMessageObj.SearchChild("OKButton");
			Common.setButtonClickEvent(nothingOkButtonObj, OnClickOkButton);

			//Viewの初期化処理
			yield return StartCoroutine(MissionListViewInstance.InitNothingMessageObj(nothingMessageObj));

			// オプションボタン非表示
			SingletonMonoBehaviour<CommonRootController>.Instance.TurnOffOptionButton();

			// 項目が１個なので中央に配置する
			missionListScrollViewObj.GetComponent<UIScrollView>().contentPivot = UIWidget.Pivot.Center;

			// The hidden template is removed in this branch as well.
			Destroy(receiveItemBaseObj);
			StartCoroutine(WaitResetPosition(true));
			missionListScrollViewObj.SetActive(true);
			isWaitInitEnd = false;
		}
	}

	// UITableの配置反映を待ってからResetする
	private IEnumerator WaitResetPosition(bool isReset)
	{
		// Reposition runs only after the frame ends; isReset then chooses between ResetPosition
		// and UpdatePosition.
		yield return new WaitForEndOfFrame();
		missionListTableObj.GetComponent<UITable>().Reposition();
		if (isReset)
		{
			missionListScrollViewObj.GetComponent<UIScrollView>().ResetPosition();
		}
		else
		{
			missionListScrollViewObj.GetComponent<UIScrollView>().UpdatePosition();
		}
	}

	//受け取りボタン押下時イベント
	private void OnClickReceiveButton()
	{
		//押下したボタンオブジェクトから、プレゼントIDを取得
		int presentId = UIButton.current.GetComponent<ReceiveItemInfoComponent>().presentId;
		// ミッション受け取り
		missionModel.ReceiveMissionRewardApi(presentId, showCompleteReceiveDialogAction, showNotReceiveDialogAction);
	}

	// [試す]ボタン押下時イベント
	private void OnClickTryButton()
	{
		// 押下したボタンオブジェクトからミッションID,タイプを取得
		int missionId = UIButton.current.GetComponent<MissionTryItemInfoComponent>().missionId;
		// Both ids come from the component on the pressed button, so each Try button must carry a
		// MissionTryItemInfoComponent.
		int missionTypeId = UIButton.current.GetComponent<MissionTryItemInfoComponent>().missionTypeId;
		// ミッションをクリアする
		missionModel.ClearMissionApi(missionId, missionTypeId, reloadScene, showErrorClearDialogAction);
	}

	/// <summary>
	/// Success callback for the clear API: it reloads the scene directly, with no dialog, unlike
	/// the failure path.
	/// </summary>
	private void reloadScene()
	{
		// シーン再読み込み
		SingletonMonoBehaviour<MainSceneController>.Instance.ReloadScene();
	}

	// 受け取り完了後表示処理
	private void showCompleteReceiveDialogAction()
	{
		string commonTextKey = "Mission_Receive_Complete";
		// A status of 100 from the model selects the limit-over message instead of the plain
		// completion text.
		if (missionModel.receiveRewardStatus == 100)
		{
			commonTextKey = "Mission_Receive_Complete_LimitOver";
		}

		CommonDialogs.CreateOneButtonDialogMedium(
			string.Empty,
			CommonText.Get(commonTextKey),
			CommonText.Get("OK"),
			() =>
			{
				SingletonMonoBehaviour<MainSceneController>.Instance.ReloadScene();
			});
	}

	// 受け取り失敗後表示処理
	private void showNotReceiveDialogAction()
	{
		CommonDialogs.CreateOneButtonDialogMedium(
			string.Empty,
			CommonText.Get("Mission_Receive_Fail"),
			CommonText.Get("OK"),
			() =>
			{
				SingletonMonoBehaviour<MainSceneController>.Instance.ReloadScene();
			});
	}

	// エラーミッションクリア後表示処理
	private void showErrorClearDialogAction()
	{
		// Every result dialog on this screen reloads the scene when closed, whether the request
		// succeeded or failed.
		EventDelegate.Callback bndlgm = () =>
		{
			SingletonMonoBehaviour<MainSceneController>.Instance.ReloadScene();
		};
		CommonDialogs.CreateOneButtonDialogMedium(
			string.Empty,
			CommonText.Get("Mission_Clear_Fail"),
			CommonText.Get("OK"),
			bndlgm);
	}

	//OKボタン押下時イベント
	public void OnClickOkButton()
	{
		// The return value is ignored here, unlike the back-button path, which checks it so a
		// refused change can be retried.
		SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("MyRoom");
	}

}
