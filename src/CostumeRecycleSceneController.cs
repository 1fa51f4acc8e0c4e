/*
 * Lets the user pick up to 10 owned costume items, confirm them in a dialog, and send them to the
 * recycle API. The rewards returned by the server are then listed in a result dialog. The class
 * extends the shared costume item list, reusing its item table, paging, detail view and tap state.
 * RecycleItems holds the current selection keyed by item id, and OnRecycleViewButton copies those
 * ids into RecycleItemIds. OnRecycleButton sends that list, and ResultRecycle either builds the
 * rows through Success or rolls back through OnRecycleCancelButton. Reload clears the selection
 * and every result row, then reloads the list for the next round.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BrireFen.Dialog;
using BrireFen.WebApi;
using System.Linq;

public class CostumeRecycleSceneController : CostumeItemListController
{
	/// <summary>
	/// The maximum number of items that can be selected at once; it is also shown as the
	/// denominator in the "n/10" counter.
	/// </summary>
	private const int RECYCLE_LIMIT_NUM = 10;

	//assetLibAPI用 格納リスト配列番号-----------------------------

	/// <summary>
	/// 格納リスト配列番号 - Stone
	/// </summary>
	private const int INT_LIST_STONE = 0;
	/// <summary>
	/// 格納リスト配列番号 - GoldPaint
	/// </summary>
	private const int INT_LIST_GOLD = 1;
	/// <summary>
	/// 格納リスト配列番号 - YellPaint
	/// </summary>
	private const int INT_LIST_YELL_POINT = 2;
	/// <summary>
	/// 格納リスト配列番号 - CARD
	/// </summary>
	private const int INT_LIST_CARD = 3;
	/// <summary>
	/// 格納リスト配列番号 - AvatarItem
	/// </summary>
	private const int INT_LIST_AVATAR_ITEM = 4;
	/// <summary>
	/// 格納リスト配列番号 - AvatarMaterial
	/// </summary>
	private const int INT_LIST_AVATAR_MATERIAL = 5;
	//assetLibAPI用 格納リスト配列番号-----------------------------

	/// <summary>
	/// The costume recycle view.
	/// </summary>
	public CostumeRecycleView costumeRecycleView;

	/// <summary>
	/// リサイクルに使用するアイテムリスト.
	/// </summary>
	public Dictionary<int, GameObject> RecycleItems = new Dictionary<int, GameObject>();

	/// <summary>
	/// リサイクルAPIController
	/// </summary>
	public RecycleAvatarItemAPIController recycleAvatarItemApiController;

	/// <summary>
	/// Item ids sent to the API. They are filled from RecycleItems when the confirm dialog opens
	/// and cleared by cancel and reset.
	/// </summary>
	private List<int> RecycleItemIds = new List<int>();
	/// <summary>
	/// Names of the result rows cloned by InstantiateResultObject. Reload uses them to find and
	/// destroy those rows.
	/// </summary>
	private List<string> ResultItemNames = new List<string>();

	/// <summary>
	/// Backbutton用
	/// </summary>
	private bool isBackButton = false;

	/// <summary>
	/// Recycle画面の1ページ目の表示数.
	/// </summary>
	private int RECYCLE_PAGE_ITEM_CNT = 15;

	/// <summary>
	/// Hands icon drawing to the recycle view and finishes only when the view's coroutine
	/// completes.
	/// </summary>
	public override IEnumerator SetUiSprite(GameObject Obj, BrireFen.WebApi.L_USER_AVATAR_ITEM vAvatarItem, Sprite image, bool isCostSort) {
		yield return StartCoroutine (costumeRecycleView.SetUiSprite(Obj, vAvatarItem, image, isCostSort));
	}

	/// <summary>
	/// 初期化
	/// </summary>
	public override void InitializeScene()
	{
		CostumeLog ("@@@@__================ CostumeRecycleSceneController::InitializeScene ================");
		// Overrides the inherited page size so that the recycle list shows 15 items per page.
		PAGE_MAX = RECYCLE_PAGE_ITEM_CNT;
		// The swipe handler is added here and removed in FinalizeScene, so each visit subscribes
		// exactly once.
		Gesture.onDraggingEndE += OnSwipeWindowPaging;

		//costumeViewライブラリアイテムズリストの生成と表示所持品取得
		StartCoroutine(CreateItemTables(ITEMLIST_POSITION_CENTER, () => {
			// Runs only after the item table has been built: the counter starts at "0/10", and
			// InitLoad begins only after that view is ready.
			StartCoroutine(costumeRecycleView.SetSelectItemsView(0, "0/" + RECYCLE_LIMIT_NUM,
			() => {
				StartCoroutine(InitLoad());
			}
			));
		}));

		isBackButton = false;

		// 戻るボタンを出す
		CommonRootView.Instance.TurnOnNavigationBackButton();

		GameObject ScrollView = GameObjectExtensions.SearchChild (this.gameObject, "ScrollView");
		// Asks the scroll view to reset its position right away, so a new visit starts at the top
		// of the list.
		ScrollView.GetComponent<UIScrollView>().resetPositionNow = true;

		// リサイクル確認ダイアログの生成＆レイアウトを適用
		GameObject RecycleConfirmDialogCluster = GameObjectExtensions.SearchChild(this.gameObject, "RecycleConfirmDialogCluster");
		StartCoroutine(costumeRecycleView.InitLoad(RecycleConfirmDialogCluster));
	}

	/// <summary>
	/// 終了処理
	/// </summary>
	public override void FinalizeScene()
	{
		CostumeLog ("@@@@__================ CostumeRecycleSceneController::FinalizeScene ================");

		// リサイクル結果ダイアログを消しておく
		GameObject outputResultDialogCluster = GameObjectExtensions.SearchChild(this.gameObject, "RecycleResultDialogCluster");
		outputResultDialogCluster.SetActive(false);

		// リサイクル選択ダイアログを消しておく
		GameObject outputInitialDialogCluster = GameObjectExtensions.SearchChild(this.gameObject, "RecycleConfirmDialogCluster");
		outputInitialDialogCluster.SetActive(false);

		RecycleItems.Clear();
		// The return value is not used; passing true is how the detail view is ended here during
		// teardown.
		bool IsListRelease = SetEndDetails(true);
		ItemListFinalize ();

		Gesture.onDraggingEndE -= OnSwipeWindowPaging;

		Log4u.CheckRapTime ("CostumeEnhanceSceneController#FinalizeScene()");
	}


	/// <summary>
	/// 戻るボタンが押された SceneControllerから特化
	/// </summary>
	public override void OnBackButtonClick() {
		// isBackButton keeps a double press from starting two scene changes.
		if (!isBackButton) {
			isBackButton = true;

			//tap取得処理中は、更にStart以降の流れをスキップする
			if (isTapStatus) {
				isBackButton = false;
				return;
			}

			//Detailをすでに見ていたら、閉じて抜ける
			bool IsClosedDetail = SetEndDetails(false);
			// When a detail view was open, the first press only closes it, and a later press
			// leaves the scene.
			if (IsClosedDetail) {
				isBackButton = false;
				return;
			}

			//history判定
			string HistScreenType = MainSceneController.Instance.getHistory();

			isBackButton = false;
			// Returns to the quest area selection when that is the previous screen in history;
			// otherwise the costume menu is opened.
			if (HistScreenType == SceneNames.QuestAreaSelect) {
			    MainSceneController.Instance.ChangeScene(HistScreenType);
			} else {
				if (!MainSceneController.Instance.ChangeScene(SceneNames.CostumeMenu)) {
					isBackButton = false;
				}
			}
		}
	}


	/// <summary>
	/// リサイクルアイテムを選択時の処理
	/// </summary>
	/// <param name='item'>
	/// Item.
	/// </param>
	public void RecycleSelect(GameObject item)
	{
		CostumeLog ("@@@@__================ CostumeRecycleSceneController::RecycleSelect ================");
		// The selection is keyed by the item id stored on the tapped cell, so tapping the same
		// cell twice deselects it.
		int id = item.GetComponent<CostumeBoxItemController> ().ItemId;

		//選択肢表示に伴ってリサイクルListの画面を変える。
		shrinkTheScrollView ();

		//同じアイテムを複数回選択した場合、消す 一旦リストから削除すると関係が崩れるので、作りなおす
		if (!RecycleItems.ContainsKey(id)) {
			//上限値を超えた場合ここで終了処理
			if (RecycleItems.Count == RECYCLE_LIMIT_NUM) {
				// When 10 items are already chosen, a new item is ignored and the label is left
				// unchanged.
				return;
			}
			RecycleItems.Add(id, item);
			// The badge number is the new count; for example, a third pick shows 3.
			StartCoroutine ( costumeRecycleView.SetSelecNoSprite(id, item, RecycleItems.Count ));

		} else {
			// On deselection the remaining items are copied into a new dictionary, and their
			// badges are renumbered 1..n in that dictionary's enumeration order.
			RecycleItems.Remove (id);
			item.SearchChild("SelectorNo").SetActive(false);

			//リサイクルリストを作り直してフィールドリストにセットする
			Dictionary<int, GameObject> NewRecycleItems = new Dictionary<int, GameObject>();
			foreach (int key in RecycleItems.Keys) {
				GameObject uObject;
				RecycleItems.TryGetValue(key, out uObject);

				NewRecycleItems.Add(key, uObject);
			}
			RecycleItems.Clear();
			RecycleItems = NewRecycleItems;


		    int i = 0;
			foreach(int key in RecycleItems.Keys) {
				i++;
				GameObject uObject;
				if (RecycleItems.TryGetValue(key, out uObject)) {
					StartCoroutine(costumeRecycleView.SetSelecNoSprite(key, uObject, i));
				}
			}

		}

        // isListOut is true only when nothing is selected, and the view receives it together with
        // a label such as "3/10".
        bool isListOut = false;
		if (RecycleItems.Count <= 0) {
            isListOut = true;
        }
        //ラベルの値も変更する
		costumeRecycleView.CountSelectItems (RecycleItems.Count + "/" + RECYCLE_LIMIT_NUM, isListOut);

	}

	/// <summary>
	/// 「確認」ボタンクリック時の処理
	/// </summary>
	public void OnRecycleViewButton()
	{
		// Turns on the screen cover; Reload turns it off, and so does OnRecycleCancelButton, which
		// also runs on failed API results.
		MainSceneController.Instance.TurnOnCover();

		CostumeLog ("@@@@__ OnRecycleViewButton");

		//確認ダイアログの表示
		GameObject RecycleConfirmDialogCluster = GameObjectExtensions.SearchChild(this.gameObject, "RecycleConfirmDialogCluster");
		RecycleConfirmDialogCluster.SetActive(true);

		// The dialog's position is saved and put back once the view has filled it, after the
		// center item list has been hidden.
		Vector3 pos = RecycleConfirmDialogCluster.transform.localPosition;
		// isTapStatus is set here and cleared on cancel; while it is set, back presses are
		// ignored.
		isTapStatus = true;

		// Appends every selected id to RecycleItemIds. The list is not cleared here, so clearing
		// depends on cancel and reset.
		foreach (int key in RecycleItems.Keys) {
			RecycleItemIds.Add (key);
		}

		var model = new AvatarItemModel();
		// Fetches the full item records for the selected ids, so the dialog can show them.
		List<BrireFen.WebApi.L_USER_AVATAR_ITEM> LUASList = model.GetAvatarItemsData(userId, RecycleItemIds.ToArray(), false);

		StartCoroutine (costumeRecycleView.SetSelectItems (RecycleConfirmDialogCluster, LUASList, () => {
			GameObject temp;
			ItemListTable.TryGetValue(ITEMLIST_POSITION_CENTER, out temp);
			temp.SetActive (false);
			RecycleConfirmDialogCluster.transform.localPosition = pos;
		}));
	}

	/// <summary>
	/// レンキンボタンクリック時の処理
	/// </summary>
	public void OnRecycleButton()
	{
		CostumeLog("@@@@__ OnRecycleButton");

		//Apiへ
		RankUpAvatarItemApi (RecycleItemIds);

		//確認ダイアログを閉じる
		GameObject RecycleConfirmDialogCluster = GameObjectExtensions.SearchChild(this.gameObject, "RecycleConfirmDialogCluster");
		RecycleConfirmDialogCluster.SetActive(false);
	}

	/// <summary>
	/// リサイクル選択ダイアログのキャンセルボタン処理
	/// </summary>
	public void OnRecycleCancelButton()
	{
		CostumeLog("@@@@__ OnRecycleCancelButton");
		GameObject RecycleConfirmDialogCluster = GameObjectExtensions.SearchChild(this.gameObject, "RecycleConfirmDialogCluster");
		// Puts the confirm dialog back in its starting state, shows the item list again, and drops
		// the pending ids.
		costumeRecycleView.InitRecycleConfirmDialogCluster (RecycleConfirmDialogCluster);

		GameObject Obj;
		ItemListTable.TryGetValue(ITEMLIST_POSITION_CENTER, out Obj);
		Obj.SetActive (true);

		isTapStatus = false;

		RecycleItemIds.Clear ();

		//Scroll Viewの再設定のために、再度renewGUI⇒ReCreateAdd_EventDelegateの一連の処理を呼び出す
		RestartCreateTables();

		MainSceneController.Instance.TurnOffCover();
	}

	public void OnRecycleResetButton()
	{
		CostumeLog ("@@@@__ OnRecycleResetButton");

		// Clears every selection badge before both the selection and the id lists are emptied; the
		// label then shows "0/10".
		foreach (GameObject item in RecycleItems.Values) {
			costumeRecycleView.ResetSelectItems (item);
		}

		RecycleItemIds.Clear ();
		RecycleItems.Clear ();

		//ラベルの値も変更する
		costumeRecycleView.CountSelectItems (RecycleItems.Count + "/" + RECYCLE_LIMIT_NUM, true);
	}

	/// <summary>
	/// ランクアップAPI
	/// </summary>
	public void RankUpAvatarItemApi(List<int> itemIds)
	{
		recycleAvatarItemApiController = new RecycleAvatarItemAPIController(itemIds);
		// When the request finishes, the API controller calls ResultRecycle, which reads the reply
		// from recycleAvatarItemApiController.
		recycleAvatarItemApiController.RequestMethod = ResultRecycle;
		SingletonMonoBehaviour<WebApiController>.Instance.StartApi(recycleAvatarItemApiController);
	}

	public void ResultRecycle()
	{
		string retMessage = string.Empty;
		string title = CommonText.Get ("Costume_Recycle") + CommonText.Get ("Error");
		bool result = false;
		bool showWarning = false;

		// Codes 0 and 100 count as success, and 100 also shows a warning dialog first. Codes 608,
		// 609 and any other code show their own error message and then run the cancel path.
		switch (recycleAvatarItemApiController.ERRCODE) {
		case 0:
			result = true;
			break;
		case 100:
			result = true;
			showWarning = true;
			retMessage = CommonText.Get ("Message_QuestClear_SystemLimitOver");
			break;
		case 608:
			retMessage = CommonText.Get ("CostumeErrCodeRecycleIsSetOn");
			break;
		case 609:
			retMessage = CommonText.Get ("CostumeErrCodeRecycleIsLock");
			break;
		default:
			retMessage = CommonText.Get ("CostumeErrCodeRecycleNG") +
				" ErrorCode : " + recycleAvatarItemApiController.ERRCODE;
			break;
		}

		if (result) {
			if (showWarning) {
				CommonDialogs.CreateOneButtonDialogMedium (
					title,
					retMessage,
					CommonText.Get ("OK"),
					() => {
						// With a warning, the result rows are built only after the user presses
						// OK.
						StartCoroutine (
							Success (
								recycleAvatarItemApiController.LUSERAVATARITEM,
								recycleAvatarItemApiController.LUSERAVATARMATERIAL,
								recycleAvatarItemApiController.INTLIST,
								recycleAvatarItemApiController.CNTLIST
							)
						);
					}
				);
			} else {
				StartCoroutine (
					Success (
						recycleAvatarItemApiController.LUSERAVATARITEM,
						recycleAvatarItemApiController.LUSERAVATARMATERIAL,
						recycleAvatarItemApiController.INTLIST,
						recycleAvatarItemApiController.CNTLIST
					)
				);
			}
		} else {
			CommonDialogs.CreateOneButtonDialogMedium (
				title,
				retMessage,
				CommonText.Get ("OK"));
			OnRecycleCancelButton ();
		}
	}

	private IEnumerator Success (List<BrireFen.WebApi.L_USER_AVATAR_ITEM> uAvatarItem, List<BrireFen.WebApi.L_USER_AVATAR_MATERIAL> uAvatarMaterial, List<BrireFen.WebApi.INT_LIST> intList, List<BrireFen.WebApi.CNT_LIST> cntList)
	{
		CostumeLog ("@@@@__ Success");

		// The result cluster is shown at once. The dialog is moved to (10, 10, 0) while its rows
		// are built, and is put back when they are done.
		GameObject ResultObj = GameObjectExtensions.SearchChild (this.gameObject, "RecycleResultDialogCluster");

		GameObject RetObj = GameObjectExtensions.SearchChild (this.gameObject, "RecycleResultDialog");
		GameObject Obj = GameObjectExtensions.SearchChild (this.gameObject, "GridForStoreTheResult");
		ResultObj.SetActive(true);

		Vector3 pos = RetObj.transform.localPosition;
		RetObj.transform.localPosition = new Vector3(10f, 10f, 0f);


		//レンキン結果ダイアログを開いて表示
		int TotalCnt = -1;
		// TotalCnt counts the rows that have been created, starting at 1 for the first row. EndCnt
		// counts the rows whose view coroutine has reported completion.
		int EndCnt = 0;
		StartCoroutine(costumeRecycleView.SetResultView(ResultObj, () => {
			string assetPath = string.Empty;
			string assetName = string.Empty;
			string Name = string.Empty;
			int itemCnt = 0;


			//strage
			if (intList.Count > 0 && intList [0].KEY > 0) {
				if (TotalCnt < 0) {
					TotalCnt = 1;
				} else {
					TotalCnt++;
				}
				GameObject ResultDlgObj = InstantiateResultObject ("RecycleInsentiveCluster", Obj, TotalCnt);
				assetPath = "UIParts";
				assetName = "_UI_Item_MikuCoin_L";
				Name = CommonText.Get ("Stone");
				itemCnt = intList [0].KEY;
				StartCoroutine(costumeRecycleView.SetResultViewDetail (ResultDlgObj, assetPath, assetName, Name, itemCnt, true, string.Empty, () => {
					EndCnt++;
				}));
			}
			//AvatarItem
			if (uAvatarItem.Count > 0 && uAvatarItem.Count > 0) {
				foreach (BrireFen.WebApi.L_USER_AVATAR_ITEM uItem in uAvatarItem) {
					//error
					if (uItem.ENABLE != 1) {
						continue;
					}

					//strage
					if (TotalCnt < 0) {
						TotalCnt = 1;
					} else {
						TotalCnt++;
					}
					GameObject ResultDlgObj = InstantiateResultObject ("RecycleInsentiveCluster", Obj, TotalCnt);
					assetPath = uItem.ICONASSETPATH;
					// Items at their maximum rank use the "_Max_Icon" asset; for example, an item
					// with id 1203 below max rank uses "1203_Icon".
					if (uItem.RANK == uItem.MAXRANK) {
						assetName = uItem.AVATARITEMID.ToString () + "_Max_Icon";
					} else {
						assetName = uItem.AVATARITEMID.ToString () + "_Icon";
					}
					Name = uItem.ITEMNAME;
					itemCnt = 1;
					StartCoroutine(costumeRecycleView.SetResultViewDetail (ResultDlgObj, assetPath, assetName, Name, itemCnt, false, string.Empty, () => {
						EndCnt++;
					}));
				}
			}

			//AvatarMaterial
			if (uAvatarMaterial.Count > 0) {
				// Material rows are created only when at least one material entry has ENABLE equal
				// to 1.
				List<int> materialIdList = new List<int> ();
				foreach (BrireFen.WebApi.L_USER_AVATAR_MATERIAL material in uAvatarMaterial) {
					//error
					if (material.ENABLE != 1) {
						continue;
					}
					materialIdList.Add (material.MATERIALID);
				}

				if (materialIdList.Count > 0) {
					foreach (BrireFen.WebApi.L_USER_AVATAR_MATERIAL material in uAvatarMaterial) {
						if (TotalCnt < 0) {
							TotalCnt = 1;
						} else {
							TotalCnt++;
						}
						GameObject ResultDlgObj = InstantiateResultObject ("RecycleInsentiveCluster", Obj, TotalCnt);
						assetPath = material.ASSETPATH;
						assetName = material.ASSETNAME;
						Name = material.MATERIALNAME;

						// The count comes from the cntList entry whose ID equals the material's
						// ID, and the last match wins. If no entry matches, itemCnt keeps the
						// value from the previous row.
						foreach (BrireFen.WebApi.CNT_LIST cnt in cntList) {
							if (cnt.ID == material.ID) {
								itemCnt = cnt.CNT;
							}
						}

						StartCoroutine(costumeRecycleView.SetResultViewDetail (ResultDlgObj, assetPath, assetName, Name, itemCnt, false, string.Empty, () => {
							EndCnt++;
						}));
					}
					
				}
			}

			//YellPaint
			if (intList.Count > 0 && intList [2].KEY > 0) {
				if (TotalCnt < 0) {
					TotalCnt = 1;
				} else {
					TotalCnt++;
				}
				GameObject ResultDlgObj = InstantiateResultObject ("RecycleInsentiveCluster", Obj, TotalCnt);
				assetPath = "UIParts";
				assetName = "_UI_Item_YellP_L";
				Name = CommonText.Get ("YellP");
				itemCnt = intList [2].KEY;
				StartCoroutine(costumeRecycleView.SetResultViewDetail(ResultDlgObj, assetPath, assetName, Name, itemCnt, true, string.Empty, () => {
					EndCnt++;
				}));
			}
			//GoldPaint
			if (intList.Count > 0 && intList [1].KEY > 0) {
				if (TotalCnt < 0) {
					TotalCnt = 1;
				} else {
					TotalCnt++;
				}
				GameObject ResultDlgObj = InstantiateResultObject ("RecycleInsentiveCluster", Obj, TotalCnt);
				assetPath = "UIParts";
				assetName = "_UI_Item_GP_L";
				Name = CommonText.Get ("Gold");
				itemCnt = intList [1].KEY;
				StartCoroutine(costumeRecycleView.SetResultViewDetail (ResultDlgObj, assetPath, assetName, Name, itemCnt, true, "GP" , () => {
					EndCnt++;
				}));
			}
		}));

		// Waits 0.2 seconds so that the result view's callback has time to create the rows before
		// completion is counted.
		yield return new WaitForSeconds (0.2f);


		if (intList.Count > 0 || cntList.Count > 0) {
			while (true) {
				// Waits one frame at a time until every row that was created has reported
				// completion through its callback.
				if (TotalCnt == EndCnt) {
					break;
				}
				yield return 0;
			}
			//確認ダイアログを閉じる
			GameObject RecycleConfirmDialogCluster = this.gameObject.SearchChild("RecycleConfirmDialogCluster");
			RecycleConfirmDialogCluster.SetActive(false);

			// The grid is repositioned and pivoted to the top, and the scroll bar and scroll view
			// are reset, so the result list opens at its first row.
			this.gameObject.SearchChild("GridForStoreTheResult").GetComponent<UIGrid>().Reposition();
			this.gameObject.SearchChild("GridForStoreTheResult").GetComponent<UIWidget>().pivot = UIWidget.Pivot.Top;
			this.gameObject.SearchChild("RecycleResultDialog").SearchChild("ScrollBar_Vertical").GetComponent<UIScrollBar>().value = 0f;
			this.gameObject.SearchChild("RecycleResultDialog").SearchChild("ScrollView").GetComponent<UIScrollView>().ResetPosition();

			RetObj.transform.localPosition = pos;
		}
	}

	/// <summary>
	/// Clones a named template child of this object, optionally under a parent. The clone is named
	/// with a three-digit counter, so a count of 7 gives "RecycleInsentiveCluster007". The name is
	/// recorded for Reload to destroy.
	/// </summary>
	private GameObject InstantiateResultObject(string PrefabName, GameObject parent, int ResultCnt) {
		GameObject resultObject = null;
		if (parent == null) {
			resultObject = Instantiate (GameObjectExtensions.SearchChild(this.gameObject, PrefabName));
		} else {
			resultObject = Instantiate (GameObjectExtensions.SearchChild(this.gameObject, PrefabName), parent);
		}
		resultObject.name = PrefabName + ResultCnt.ToString("D3");
		resultObject.SetActive (true);
		ResultItemNames.Add (resultObject.name);
		if (parent != null) {
			// When a parent is given, the parent is aligned with "Contents(Scrollable)", and the
			// new row is placed at the parent's position.
			parent.transform.localPosition = GameObjectExtensions.SearchChild(this.gameObject, "Contents(Scrollable)").transform.position;
			resultObject.transform.localPosition = parent.transform.position;
		}
		return resultObject;
	}

	private IEnumerator SetSuccessItemVIew(string assetPath, string assetName, string Name, int itemCnt)
	{
		CostumeLog ("@@@@__ SetSuccessItemVIew");

		yield return null;
	}

	/// <summary>
	/// Clears the selection and the item list, marks the next load as a reload, and waits until the
	/// inherited isInitEnd flag reports that the load has finished.
	/// </summary>
	public IEnumerator InitReload()
	{
		OnRecycleResetButton ();
		ItemListFinalize ();

		isReloadInit = true;

		StartCoroutine (InitLoad());
		while (true) {
			if (isInitEnd) {
				break;
			}
			yield return 0;
		}
	}

	public void Reload() {
		// Returns to page 1 before reloading.
		nowPage = 1;

		StartCoroutine (this.InitReload ());

		// Destroys every result row created by InstantiateResultObject, so the next recycle starts
		// with an empty result grid.
		foreach (string resultItemName in ResultItemNames) {
			GameObject resultDlgReal = GameObjectExtensions.SearchChild(GameObjectExtensions.SearchChild (this.gameObject, "RecycleResultDialogCluster"), resultItemName);
			GameObject.Destroy (resultDlgReal);
		}
		ResultItemNames.Clear ();

		//リサイクル結果ダイアログを消しておく
		GameObject RecycleResultDialogCluster = GameObjectExtensions.SearchChild(this.gameObject, "RecycleResultDialogCluster");
		RecycleResultDialogCluster.SetActive(false);

		//リサイクル選択ダイアログを消しておく
		GameObject RecycleConfirmDialogCluster = GameObjectExtensions.SearchChild(this.gameObject, "RecycleConfirmDialogCluster");
		RecycleConfirmDialogCluster.SetActive(false);

		GameObject Obj;
		ItemListTable.TryGetValue(ITEMLIST_POSITION_CENTER, out Obj);
		Obj.SetActive (true);

		//遷移準備タイミングで開いて、アイテム表示が完了したらCLoseする)
		MainSceneController.Instance.TurnOffCover();
	}

	/// <summary>
	/// do shrink scroll view when activate dialog
	/// </summary>
	private void shrinkTheScrollView()
	{
		GameObject ResultObj = this.gameObject.SearchChild("RecycleResultDialogCluster");
		GameObject ScrollView = this.gameObject.SearchChild ("ScrollView");
		//画面（表示）サイズを調整
		GameObject AnchorContentsScrollable = ResultObj.SearchChild ("Contents(Scrollable)");
		// Anchors each edge of the list panel to the center of "Contents(Scrollable)" in the
		// result cluster, 254 and 253 units to the left and right and 196 and 192 units down and
		// up.
		ScrollView.GetComponent<UIPanel>().SetLeftAnchor(AnchorContentsScrollable, 0.5f, -254);
		ScrollView.GetComponent<UIPanel>().SetRightAnchor(AnchorContentsScrollable, 0.5f, 253);
		ScrollView.GetComponent<UIPanel>().SetBottomAnchor(AnchorContentsScrollable, 0.5f, -196);
		ScrollView.GetComponent<UIPanel>().SetTopAnchor(AnchorContentsScrollable, 0.5f, 192);
	}

//ボタン処理
	/// <summary>
	/// ボタン系----------------------------------------------------------------------------------------
	/// </summary>
	public void ViewOptionButton() {
        string label = getOptionButtomLabel();

        CommonRootController.Instance.TurnOnOptionButton();
		CommonRootController.Instance.SetLavelOnOpitonButton(label);
	}

	/// <summary>
	/// dictionary( recycle items )の要素をリサイクル結果(New & Max)で更新する
	/// </summary>
	public void ResetTecycleItems(int itemId, GameObject Obj) {
		// Replaces the GameObject stored for itemId and redraws its badge. The number shown is the
		// item's position plus one in the key snapshot taken before the loop.
		if (RecycleItems != null && RecycleItems.Count > 0) {
			int[] intkeys = new int[RecycleItems.Count];
			RecycleItems.Keys.CopyTo(intkeys, 0);
			//dictionary<> の構造上、要素のkeyを直接呼用いることができないので、intkeyを使う。
			for (int i = 0; i < RecycleItems.Count; i++) {
				if (intkeys[i] == itemId) {
					RecycleItems.Remove (intkeys[i]);
					RecycleItems.Add (intkeys[i], Obj);
					StartCoroutine (costumeRecycleView.SetSelecNoSprite (itemId, Obj, (i + 1)));
				}
			}
		}
	}

	/// <summary>
	/// The body is empty, so every CostumeLog call in this class produces no output.
	/// </summary>
	public void CostumeLog (string message)
	{
	}
}
