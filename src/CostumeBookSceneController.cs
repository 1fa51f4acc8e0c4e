using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BrireFen;
using BrireFen.WebApi;

public class CostumeBookSceneController : SceneController
{
	#region 定数定義
	// ITEM リストポジション指定
	private const string ITEMLIST_POSITION_CENTER = "Center";
	private const string ITEMLIST_POSITION_LEFT = "Left";
	private const string ITEMLIST_POSITION_RIGHT = "Right";
	// ITEM リスト表示数
	private const int ITEMLIST_PAGE_ITEM_CNT = 15;
	#endregion

	#region シリアライズフィールド
	public GameObject SortBoxPrefab;
	public GameObject ListItemPrefab;
	public CostumeBookView costumeBookView;
	public Vector3 LeftPosition = new Vector3(-1136, 200, 0);
	public Vector3 RightPosition = new Vector3(650, 200, 0);
	public Vector3 CenterPosition = new Vector3(-240, 200, 0);
	public Vector3 NextTweenPos = new Vector3(-2f, 0f, 0f);
	public Vector3 PrevTweenPos = new Vector3(2f, 0f, 0f);
	public Vector3 CurrentTweenPos = new Vector3(-0.425f, 0f, 0f);

	private Dictionary<string, GameObject> Table02Objects = new Dictionary<string, GameObject>();
	private Dictionary<string, GameObject> Table03Objects = new Dictionary<string, GameObject>();
	private Dictionary<string, GameObject> Table01Objects = new Dictionary<string, GameObject>();
	#endregion
	public CostumeBoxSort costumeBoxSort;
	public CostumeBoxSort costumeBoxSortSaveData;
	public bool isReloadInit;
	private bool isFinalize = false;
	private bool isTap = false;
	private bool isTapStatus = false;
	private List<BrireFen.WebApi.M_AVATAR_ITEM> mAvatarItems = new List<BrireFen.WebApi.M_AVATAR_ITEM>();
	List<BrireFen.WebApi.M_AVATAR_ITEM> mSortItems = new List<BrireFen.WebApi.M_AVATAR_ITEM>();
	private Dictionary<int, BrireFen.WebApi.L_USER_AVATAR_BOOK> lAvatarItemBooks = new Dictionary<int, BrireFen.WebApi.L_USER_AVATAR_BOOK>();
	private int userId = 0;
	private int CostumeMax = 0;
	private int getItemCnt;
	int ItemStep = 1;
	string OptionButtomLabel = string.Empty;

	// Option Menu
	private GameObject CostumeBoxSortMenu;
	public List<int> ItemIds = new List<int>();
	public bool isInitEnd = false;

	// 詳細画面表示用アイテム保持
	private GameObject hitItem;

	UserModel uModel = new UserModel();

	Dictionary<string, GameObject> ItemListTable = new Dictionary<string, GameObject>();

	int nowPage = 1;
	int TotalPage = 0;
	bool isBackButton = false;
	bool isCenterEnd = true;
	bool isRightEnd = true;
	bool isLeftEnd = true;
	bool isSwipeEvent = true;

	// インスタンス自体が生成完了したかどうか
	public bool isCreateCenterTableEnd = true;
	public bool isCreateRightTableEnd = true;
	public bool isCreateLeftTableEnd = true;

	private void Awake()
	{
		// sort情報を退避しているセーブデータを取得
		// 親シーン(この画面)が開かれたらそのセーブデータを初期情報登録して使用
		// このシーンが開かれたらそのセーブデータを初期情報登録する
		costumeBoxSort = new CostumeBoxSort();
		costumeBoxSortSaveData = SingletonMonoBehaviour<AvatarController>.Instance.GetCostumeBookSort();
		this.CopyCostumeBoxSort(this.costumeBoxSort, this.costumeBoxSortSaveData);
	}

	private void Start()
	{
		this.costumeBoxSort.SortSetting = 0;
		this.isInitEnd = false;
	}

	public override void InitializeScene()
	{
		BrireFen.WebApi.U_STATUS UserStatus = uModel.GetLocalUserStatus();
		this.userId = UserStatus.USERID;

		CostumeLog("@@@@__================ CostumeBookSceneController::InitializeScene ================");
		isInitEnd = false;

		// 初期化
		isSwipeEvent = true;
#if !UNITY_EDITOR && !UNITY_STANDALONE_WIN
		Gesture.onDraggingEndE += OnSwipeWindowPaging;
#else
		Gesture.onSwipeDragE += OnSwipeWindowPaging;
#endif

		// GameObject生成
		StartCoroutine(CreateItemTables(ITEMLIST_POSITION_CENTER, () => {
			// AvatarItem Master取得処理
			StartCoroutine(this.GetAvatarItemMaster(() =>
			{
				// AVATAR BOOK LOCAL 情報取得
				GetAvatarItemBook();

				StartCoroutine(this.InitLoad());

				bool _ret = SetEndDetails(false);

				isBackButton = false;
				SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();
			}));
		}));
	}

	private IEnumerator CreateItemTables(string Place, System.Action callback)
	{
		Log4u.CheckRapTime("@@@@__ CreateItemTables 開始");
		string ParentName = string.Empty;
		Vector3 pos;

		if (Place == ITEMLIST_POSITION_CENTER)
		{
			this.isCreateCenterTableEnd = false;
			ParentName = "ItemListTable02";
			pos = CenterPosition;
		}
		else if (Place == ITEMLIST_POSITION_RIGHT)
		{
			this.isCreateRightTableEnd = false;
			ParentName = "ItemListTable03";
			pos = RightPosition;
		}
		else if (Place == ITEMLIST_POSITION_LEFT)
		{
			this.isCreateLeftTableEnd = false;
			ParentName = "ItemListTable01";
			pos = LeftPosition;
		}
		else
		{
			ParentName = "ItemListTable02";
			pos = CenterPosition;
		}

		GameObject ParentObj = null;
		this.ItemListTable.TryGetValue(Place, out ParentObj);

		if (ParentObj == null)
		{
			ParentObj = this.gameObject.SearchChild(ParentName);

			// リストを作成
			for (int c = 0; c < ITEMLIST_PAGE_ITEM_CNT; c++)
			{
				int Cnt = c + 1;
				string CloneName = "ItemIcon" + Cnt.ToString("D3");

				if (Place == ITEMLIST_POSITION_CENTER)
				{
					if (!this.Table02Objects.ContainsKey(CloneName))
					{
						GameObject Clone = Instantiate(this.ListItemPrefab, ParentObj);
						Clone.SetActive(true);
						Clone.name = CloneName;
						this.Table02Objects.Add(CloneName, Clone);
					}
				}
				else if (Place == ITEMLIST_POSITION_RIGHT)
				{
					if (!this.Table03Objects.ContainsKey(CloneName))
					{
						GameObject Clone = Instantiate(this.ListItemPrefab, ParentObj);
						Clone.SetActive(true);
						Clone.name = CloneName;
						this.Table03Objects.Add(CloneName, Clone);
					}
				}
				else if (Place == ITEMLIST_POSITION_LEFT)
				{
					if (!this.Table01Objects.ContainsKey(CloneName))
					{
						GameObject Clone = Instantiate(this.ListItemPrefab, ParentObj);
						Clone.SetActive(true);
						Clone.name = CloneName;
						this.Table01Objects.Add(CloneName, Clone);
					}
				}
				while (CloneName == null)
				{
					yield return 0;
				}

				ParentObj.GetComponent<UIGrid>().Reposition();
				ParentObj.transform.localPosition = pos;
			}

			ItemListTable.Add(Place, ParentObj);
		}

		if (Place == ITEMLIST_POSITION_CENTER)
		{
			this.isCreateCenterTableEnd = true;
		}
		else if (Place == ITEMLIST_POSITION_RIGHT)
		{
			this.isCreateRightTableEnd = true;
		}
		else if (Place == ITEMLIST_POSITION_LEFT)
		{
			this.isCreateLeftTableEnd = true;
		}

		Log4u.CheckRapTime("@@@@__ CreateCenterItemTables 終了");
		callback();
	}

	public override void OnBackButtonClick()
	{
		if (isBackButton)
		{
			return;
		}
		isBackButton = true;

		// BOOK画面を強制的にタップしていると詳細画面や強化画面を開かないように修正
		if(this.isTapStatus)
		{
			isBackButton = false;
			return ;
		}

		// 詳細画面または強化画面が開かれていれば閉じる
		bool _ret = SetEndDetails(false);
		if(_ret)
		{
			// 詳細画面または強化画面が開かれていて閉じる処理の場合は中断
			isBackButton = false;
			return ;
		}

		if(!MainSceneController.Instance.ChangeScene("CostumeMenu"))
		{
			// 編集シーン(CostumeMenu)に戻れなかった場合
			isBackButton = false;
		}
	}

	public override void FinalizeScene()
	{
		isFinalize = true;
		CostumeLog("@@@@__================ CostumeBookSceneController::FinalizeScene ================");

		isSwipeEvent = false;
#if !UNITY_EDITOR && !UNITY_STANDALONE_WIN
		Gesture.onDraggingEndE -= OnSwipeWindowPaging;
#else
		Gesture.onSwipeDragE -= OnSwipeWindowPaging;
#endif
	}

	private void OnDisable()
	{
		bool _ret = SetEndDetails(true);
		if(_ret)
		{
			// 詳細画面または強化画面を閉じた場合
			return ;
		}
		else
		{
			if (!isFinalize)
			{
				FinalizeScene();
			}
		}
	}

	public void isSwipEventOFF()
	{
		if (isSwipeEvent)
		{
			isSwipeEvent = false;
#if !UNITY_EDITOR && !UNITY_STANDALONE_WIN
			Gesture.onDraggingEndE -= OnSwipeWindowPaging;
#else
			Gesture.onSwipeDragE -= OnSwipeWindowPaging;
#endif
		}
	}

	public void ItemListFinalize()
	{
		if (hitItem != null)
		{
			hitItem.GetComponent<CostumeBoxItemController>().EndDetails(true);
		}
	}

	// 設定取得
	public List<BrireFen.WebApi.M_AVATAR_ITEM> SetSort()
	{
		List<BrireFen.WebApi.M_AVATAR_ITEM> mAvatars = new List<BrireFen.WebApi.M_AVATAR_ITEM>();
		SqlCondition sqlCon = new SqlCondition();

		// 戻ってきた時に詳細情報が入っていないため 退避していた情報を取得してこの場で再設定する
		this.CopyCostumeBoxSort(this.costumeBoxSort, this.costumeBoxSortSaveData);

		// Ch
		List<int> Chlist = new List<int>();
		if (costumeBoxSort.SortCharacter[0] == 1) { Chlist.Add(1); }
		if (costumeBoxSort.SortCharacter[1] == 1) { Chlist.Add(2); }
		if (costumeBoxSort.SortCharacter[2] == 1) { Chlist.Add(3); }
		if (costumeBoxSort.SortCharacter[3] == 1) { Chlist.Add(4); }
		if (costumeBoxSort.SortCharacter[4] == 1) { Chlist.Add(5); }
		if (costumeBoxSort.SortCharacter[5] == 1) { Chlist.Add(6); }
		if (costumeBoxSort.SortCharacter[6] == 1) { Chlist.Add(20); }
		int[] Charalist = AvatarItemModel.GetCharactarIdToTargetSetIds(Chlist);
		sqlCon.Where("TARGET_SET_ID", Charalist);

		// Item
		List<int> Itemlist = new List<int>();
		if (costumeBoxSort.SortItme[0] == 1) { Itemlist.Add(1); }
		if (costumeBoxSort.SortItme[1] == 1) { Itemlist.Add(2); }
		if (costumeBoxSort.SortItme[2] == 1) { Itemlist.Add(3); Itemlist.Add(4); }
		sqlCon.Where("AVATAR_ITEM_TYPE", Itemlist.ToArray());

		// AvatarBookMasterを検索
		mAvatars = LocalDataController.GetData<BrireFen.WebApi.M_AVATAR_ITEM>(sqlCon);
		List<BrireFen.WebApi.L_USER_AVATAR_BOOK> lAvatars = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR_BOOK>(sqlCon);

		// 取得した数
		getItemCnt = lAvatars.Count;

		// Sort
		Order _order;
		if (costumeBoxSort.SortSetting == 0)
		{
			_order = Order.Asc;
		}
		else
		{
			_order = Order.Desc;
		}
		string OptionButton1 = CommonText.Get("Sort") + "\n";
		string OptionButton2 = string.Empty;
		switch (costumeBoxSort.SortColumn)
		{
			case (int)CostumeBoxSortMenuController.SortColumnNumber.ID:
				OptionButton2 = CommonText.Get("SortMenu_CostumeID");
				if (_order == Order.Asc)
                {
					mAvatars.Sort((mca1, mca2) => mca1.BOOKID - mca2.BOOKID);
                }
                else
                {
					mAvatars.Sort((mca1, mca2) => mca2.BOOKID - mca1.BOOKID);
				}
				break;
			default:
				break;
		}

		OptionButtomLabel = OptionButton1 + OptionButton2;
		return mAvatars;
	}

	private int SetPageInfo(int dataCnt)
	{
		int page = dataCnt / CostumeBookSceneController.ITEMLIST_PAGE_ITEM_CNT;
		int amari = dataCnt % CostumeBookSceneController.ITEMLIST_PAGE_ITEM_CNT;
		if (amari > 0)
		{
			page += 1;
		}
		if (page == 0)
		{
			page = 1;
		}
		return page;
	}

	public IEnumerator InitLoad()
	{
		GameObject uiRoot = this.gameObject.SearchChild("UIRoot");
		// ソートが切り替わった場合
		if (isReloadInit)
		{
			Vector3 orgPos = Vector3.zero;
			orgPos = uiRoot.transform.localPosition;

			GameObject lObj = null;
			this.ItemListTable.TryGetValue(CostumeBookSceneController.ITEMLIST_POSITION_LEFT, out lObj);
			if (lObj != null) { lObj.SetActive(false); };

			uiRoot.transform.localPosition = new Vector3(10000, 0, 0);
		}

		mSortItems = SetSort();
		int dataMax = mSortItems.Count;
		this.TotalPage = this.SetPageInfo(dataMax);

		// ページ送りボタン表示設定
		SetButtonAction(true);

		// Set ItemList
		GameObject ParentObj = this.gameObject.SearchChild("Contents");
		ItemStep = 1;

		StartCoroutine(this.SetCenterItemList(this.mSortItems));
		while (!isCenterEnd)
		{
			yield return 0;
		}

		// 所持数
		this.gameObject.SearchChild("Costume_Number_Background").SearchChild("Label").GetComponent<UILabel>().text = CommonText.Get("Costume_BookColects") + " " + getItemCnt + "/" + dataMax;

		// ページ情報
		this.chengePageInfo();

		// ソートが切り替わった場合
		if (isReloadInit)
		{
			yield return 0;
			iTween.Init(uiRoot);
			iTween.MoveTo(uiRoot, iTween.Hash("x", 0f, "easeType", iTween.EaseType.easeOutExpo, "time", 0.2));

			isReloadInit = false;
			GameObject lObj = null;
			this.ItemListTable.TryGetValue(CostumeBookSceneController.ITEMLIST_POSITION_LEFT, out lObj);
			if (lObj != null) { lObj.SetActive(true); };
		}

		isInitEnd = true;

		yield return new WaitForSeconds(0.5f);
		// 画面右上のオプションボタン
		SingletonMonoBehaviour<CommonRootController>.Instance.TurnOnOptionButton();
		SingletonMonoBehaviour<CommonRootController>.Instance.SetLavelOnOpitonButton(OptionButtomLabel);

		isTapStatus = false;

		// 左右に配置するテーブルを生成
		StartCoroutine(CreateItemTables(ITEMLIST_POSITION_RIGHT, () => {
			StartCoroutine(SetRightItemList(mSortItems));
		}));
		StartCoroutine(CreateItemTables(ITEMLIST_POSITION_LEFT, () => {
			StartCoroutine(SetLeftItemList(mSortItems));
		}));
	}

	/// <summary>
	/// Set Center ItemList
	/// </summary>
	/// <param name="mAvatarItemDatas"></param>
	private IEnumerator SetCenterItemList(List<BrireFen.WebApi.M_AVATAR_ITEM> mAvatarItemDatas)
	{
		isCenterEnd = false;

		int dataCnt = ITEMLIST_PAGE_ITEM_CNT * (nowPage - 1);
		int dataMax = mAvatarItemDatas.Count - ITEMLIST_PAGE_ITEM_CNT * (nowPage - 1);

		GameObject ParentObj = null;
		this.ItemListTable.TryGetValue(ITEMLIST_POSITION_CENTER, out ParentObj);

		for (int c = 0; c < ITEMLIST_PAGE_ITEM_CNT; c++)
		{
			int Cnt = c + 1;
			string ObjName = "ItemIcon" + Cnt.ToString("D3");
			GameObject ItemObj = null;
			if(ParentObj.name == "ItemListTable02")
			{
				this.Table02Objects.TryGetValue(ObjName, out ItemObj);
			}
			else if (ParentObj.name == "ItemListTable03")
			{
				this.Table03Objects.TryGetValue(ObjName, out ItemObj);
			}
			else
			{
				this.Table01Objects.TryGetValue(ObjName, out ItemObj);
			}

			if (c >= dataMax)
			{
				if (ItemObj != null) { ItemObj.SetActive(false); };

			}
			else
			{
				ItemObj.SetActive(true);

				if (ItemObj == null)
				{
					ItemObj = Instantiate(ListItemPrefab, ParentObj);	// プレハブからクローンを生成
					ItemObj.name = ObjName;	//クローンにタグを設定
					ItemObj.SetActive(true);	//クローンを有効化
					if (ParentObj.name == "ItemListTable02")
					{
						this.Table02Objects.Add(ObjName, ItemObj);
					}
					else if (ParentObj.name == "ItemListTable03")
					{
						this.Table03Objects.Add(ObjName, ItemObj);
					}
					else
					{
						this.Table01Objects.Add(ObjName, ItemObj);
					}
					ParentObj.GetComponent<UIGrid>().Reposition();
				}

				ItemObj.GetComponent<CostumeBoxItemController>().ItemId = mAvatarItemDatas[dataCnt].AVATARITEMID;
				ItemObj.GetComponent<CostumeBoxItemController>().ParentSceneName = this.gameObject.name;
				ItemObj.GetComponent<CostumeBoxItemController>().costumeParentScene = this.gameObject;

				// AvatarBookReleaseの情報を取得
				BrireFen.WebApi.L_USER_AVATAR_BOOK uBook = new BrireFen.WebApi.L_USER_AVATAR_BOOK();
				lAvatarItemBooks.TryGetValue(mAvatarItemDatas[dataCnt].AVATARITEMID, out uBook);

				StartCoroutine(this.SetUiSprite(ItemObj, mAvatarItemDatas[dataCnt], uBook));
				while (costumeBookView.isLoad)
				{
					yield return 0;
				}
				dataCnt++;
			}
		}
		isCenterEnd = true;
	}

	private IEnumerator SetRightItemList(List<BrireFen.WebApi.M_AVATAR_ITEM> mAvatarItemDatas)
	{
		if (this.nowPage == this.TotalPage)
		{
			// 最大ページまで達した場合は設定しない
			isRightEnd = true;
			yield break;
		}

		isRightEnd = false;

		int dataCnt = ITEMLIST_PAGE_ITEM_CNT * (nowPage);
		int dataMax = mAvatarItemDatas.Count - ITEMLIST_PAGE_ITEM_CNT * (nowPage);

		// 右に表示する要素の位置を変更
		GameObject ParentObj = null;
		this.ItemListTable.TryGetValue(ITEMLIST_POSITION_RIGHT, out ParentObj);
		ParentObj.transform.localPosition = RightPosition;

		for (int c = 0; c < ITEMLIST_PAGE_ITEM_CNT; c++)
		{
			int Cnt = c + 1;
			string ObjName = "ItemIcon" + Cnt.ToString("D3");
			GameObject ItemObj = null;
			if (ParentObj.name == "ItemListTable02")
			{
				this.Table02Objects.TryGetValue(ObjName, out ItemObj);
			}
			else if (ParentObj.name == "ItemListTable03")
			{
				this.Table03Objects.TryGetValue(ObjName, out ItemObj);
			}
			else
			{
				this.Table01Objects.TryGetValue(ObjName, out ItemObj);
			}

			if (c >= dataMax)
			{
				if (ItemObj != null) { ItemObj.SetActive(false); };

			}
			else
			{
				ItemObj.SetActive(true);

				if (ItemObj == null)
				{
					ItemObj = Instantiate(ListItemPrefab, ParentObj);   // プレハブからクローンを生成
					ItemObj.name = ObjName; //クローンにタグを設定
					ItemObj.SetActive(true);    //クローンを有効化
					if (ParentObj.name == "ItemListTable02")
					{
						this.Table02Objects.Add(ObjName, ItemObj);
					}
					else if (ParentObj.name == "ItemListTable03")
					{
						this.Table03Objects.Add(ObjName, ItemObj);
					}
					else
					{
						this.Table01Objects.Add(ObjName, ItemObj);
					}
					ParentObj.GetComponent<UIGrid>().Reposition();
				}

				ItemObj.GetComponent<CostumeBoxItemController>().ItemId = mAvatarItemDatas[dataCnt].AVATARITEMID;
				ItemObj.GetComponent<CostumeBoxItemController>().ParentSceneName = this.gameObject.name;
				ItemObj.GetComponent<CostumeBoxItemController>().costumeParentScene = this.gameObject;

				// AvatarBookReleaseの情報を取得
				BrireFen.WebApi.L_USER_AVATAR_BOOK uBook = new BrireFen.WebApi.L_USER_AVATAR_BOOK();
				lAvatarItemBooks.TryGetValue(mAvatarItemDatas[dataCnt].AVATARITEMID, out uBook);

				StartCoroutine(this.SetUiSprite(ItemObj, mAvatarItemDatas[dataCnt], uBook));
				while (costumeBookView.isLoad)
				{
					yield return 0;
				}
				dataCnt++;
			}
		}

		isRightEnd = true;
	}

	private IEnumerator SetLeftItemList(List<BrireFen.WebApi.M_AVATAR_ITEM> mAvatarItemDatas)
	{
		if (this.nowPage == 1)
		{
			// 最初のページの場合は設定しない
			isLeftEnd = true;
			yield break;
		}

		isLeftEnd = false;

		int dataCnt = ITEMLIST_PAGE_ITEM_CNT * (nowPage - 2);
		int dataMax = mAvatarItemDatas.Count - ITEMLIST_PAGE_ITEM_CNT * (nowPage - 2);

		// 左に表示する要素の位置を変更
		GameObject ParentObj = null;
		this.ItemListTable.TryGetValue(ITEMLIST_POSITION_LEFT, out ParentObj);
		ParentObj.transform.localPosition = LeftPosition;

		for (int c = 0; c < ITEMLIST_PAGE_ITEM_CNT; c++)
		{
			int Cnt = c + 1;
			string ObjName = "ItemIcon" + Cnt.ToString("D3");
			GameObject ItemObj = null;
			if (ParentObj.name == "ItemListTable02")
			{
				this.Table02Objects.TryGetValue(ObjName, out ItemObj);
			}
			else if (ParentObj.name == "ItemListTable03")
			{
				this.Table03Objects.TryGetValue(ObjName, out ItemObj);
			}
			else
			{
				this.Table01Objects.TryGetValue(ObjName, out ItemObj);
			}

			if (c >= dataMax)
			{
				if (ItemObj != null) { ItemObj.SetActive(false); };

			}
			else
			{
				ItemObj.SetActive(true);

				if (ItemObj == null)
				{
					ItemObj = Instantiate(ListItemPrefab, ParentObj);   // プレハブからクローンを生成
					ItemObj.name = ObjName; //クローンにタグを設定
					ItemObj.SetActive(true);    //クローンを有効化
					if (ParentObj.name == "ItemListTable02")
					{
						this.Table02Objects.Add(ObjName, ItemObj);
					}
					else if (ParentObj.name == "ItemListTable03")
					{
						this.Table03Objects.Add(ObjName, ItemObj);
					}
					else
					{
						this.Table01Objects.Add(ObjName, ItemObj);
					}
					ParentObj.GetComponent<UIGrid>().Reposition();
				}

				ItemObj.GetComponent<CostumeBoxItemController>().ItemId = mAvatarItemDatas[dataCnt].AVATARITEMID;
				ItemObj.GetComponent<CostumeBoxItemController>().ParentSceneName = this.gameObject.name;
				ItemObj.GetComponent<CostumeBoxItemController>().costumeParentScene = this.gameObject;

				// AvatarBookReleaseの情報を取得
				BrireFen.WebApi.L_USER_AVATAR_BOOK uBook = new BrireFen.WebApi.L_USER_AVATAR_BOOK();
				lAvatarItemBooks.TryGetValue(mAvatarItemDatas[dataCnt].AVATARITEMID, out uBook);

				StartCoroutine(this.SetUiSprite(ItemObj, mAvatarItemDatas[dataCnt], uBook));
				while (costumeBookView.isLoad)
				{
					yield return 0;
				}
				dataCnt++;
			}
		}

		isLeftEnd = true;
	}

	public IEnumerator SetUiSprite(GameObject Obj, BrireFen.WebApi.M_AVATAR_ITEM mItem, BrireFen.WebApi.L_USER_AVATAR_BOOK uBook)
	{
		// BOOKなのでcostumeBookViewを実行
		yield return StartCoroutine(costumeBookView.SetUiSprite(Obj, mItem, uBook));
	}

	// OptionButton
	public override void OnOptionButtonClick()
	{
		if (isTapStatus)
		{
			return;
		}

		SingletonMonoBehaviour<MainSceneController>.Instance.TurnOnCover();
		isTapStatus = true;

		GameObject DialogMgr = GameObject.Find("DialogManager");
		if (DialogMgr == null)
		{
			DialogMgr = GameObject.Find("DialogGadgets");
		}
		CostumeBoxSortMenu = Instantiate(this.SortBoxPrefab, DialogMgr);	// プレハブからクローンを生成
		CostumeBoxSortMenu.GetComponent<CostumeBoxSortMenuController>().pageParent = this.gameObject.name;
		CostumeBoxSortMenu.name = "CostumeBoxSortMenu";	// クローンにタグを設定
		CostumeBoxSortMenu.SetActive(true);	// クローンを有効化
		CostumeBoxSortMenu.transform.localPosition = CostumeBoxSortMenu.transform.localPosition - new Vector3(0, 45, 0);
	}

	// メニューを消す処理
	public void SetSortMenuClose(bool isSort)
	{
		if(isSort)
		{
			// 元々のデータを上書きで登録
			this.CopyCostumeBoxSort(this.costumeBoxSortSaveData, this.costumeBoxSort);
			// 編集後のものをセーブ
			SingletonMonoBehaviour<AvatarController>.Instance.SetCostumeBookSort(this.costumeBoxSortSaveData);

			isReloadInit = true;
			nowPage = 1;
			StartCoroutine(this.InitLoad());
		}
		else
		{
			isTapStatus = false;
		}

		// ソートの退避情報を初期化（どのソートのLocalStorageはどれも同じ値にするようにする必要がある）
		this.CopyCostumeBoxSort(this.costumeBoxSort, this.costumeBoxSortSaveData);

		Destroy(CostumeBoxSortMenu);

		SingletonMonoBehaviour<MainSceneController>.Instance.TurnOffCover();
	}

	/// <summary>
	/// 番号を2桁にしたオブジェクト名を返す
	/// </summary>
	/// <param name="name"></param>
	/// <param name="num"></param>
	/// <returns></returns>
	private string GetNumName(string name, int num)
	{
		if (num >= 10)
		{
			name = name + num;
		}
		else
		{
			name = name + "0" + num;
		}

		return name;
	}

	/// <summary>
	/// 詳細画面または強化画面が開かれていて閉じる処理を行う関数
	/// </summary>
	/// <returns></returns>
	public bool SetEndDetails(bool isFinalizeEnd)
	{
		bool _ret = false;

		GameObject DetailsGameobject = GameObject.Find("CostumeDetail");
		if(DetailsGameobject != null)
		{
			DetailsGameobject = GameObject.Find("CostumeDetail");
			DetailsGameobject.GetComponent<CostumeDetailSceneController>().SetEnd(isFinalizeEnd);
			_ret = true;
		}

		// 強化画面
		DetailsGameobject = GameObject.Find("CostumeEnhanceDetail");
		if (DetailsGameobject != null)
		{
			DetailsGameobject.GetComponent<CostumeEnhanceDetailSceneController>().SetEnd(false);
			_ret = true;
		}

		return _ret;
	}

	/// <summary>
	/// CostumeBoxSort型 oldData の値をnewDataにコピー
	/// </summary>
	/// <param name="newData"></param>
	/// <param name="oldData"></param>
	private void CopyCostumeBoxSort(CostumeBoxSort newData, CostumeBoxSort oldData)
	{
		for (int i = 0; i < oldData.SortCharacter.Length; i++)
		{
			newData.SortCharacter[i] = oldData.SortCharacter[i];
		}
		newData.SortSetting = oldData.SortSetting;
		for (int i = 0; i < oldData.SortItme.Length; i++)
		{
			newData.SortItme[i] = oldData.SortItme[i];
		}
		newData.SortColumn = oldData.SortColumn;
	}

	/// <summary>
	/// 衣装マスターからデータを取得
	/// </summary>
	private IEnumerator GetAvatarItemMaster(System.Action callback)
	{
		yield return 0;

		mAvatarItems = CommonDataManager.GetData<BrireFen.WebApi.M_AVATAR_ITEM>();

		if ((mAvatarItems == null)
			|| (mAvatarItems.Count <= 0))
		{
			GetMasterAvatarItemAPIController mAvatarItemApi = new GetMasterAvatarItemAPIController();
			mAvatarItemApi.RequestMethod = () =>
			{
				mAvatarItems = mAvatarItemApi.MAVATARITEM;
			};
			SingletonMonoBehaviour<WebApiController>.Instance.StartApi<GetMasterAvatarItemAPIResponse>(mAvatarItemApi);
		}

		while (mAvatarItems == null
			|| mAvatarItems.Count <= 0)
		{
			yield return 0;
		}
		this.CostumeMax = mAvatarItems.Count;

		callback();
	}

	private void GetAvatarItemBook()
	{
		// AvatarBookReleaseの情報を取得
		List<BrireFen.WebApi.L_USER_AVATAR_BOOK> lAvaterBooks = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR_BOOK>();
		if ((lAvaterBooks != null)
			&& (lAvaterBooks.Count > 0))
		{
			foreach (BrireFen.WebApi.L_USER_AVATAR_BOOK lAvaterBook in lAvaterBooks)
			{
				if (!lAvatarItemBooks.ContainsKey(lAvaterBook.AVATARITEMID))
				{
					lAvatarItemBooks.Add(lAvaterBook.AVATARITEMID, lAvaterBook);
				}
			}
		}
	}

	// メニュー等を開かなかった場合の再表示
	public void ViewOptionButton()
	{
		SingletonMonoBehaviour<CommonRootController>.Instance.TurnOnOptionButton();
		SingletonMonoBehaviour<CommonRootController>.Instance.SetLavelOnOpitonButton(this.OptionButtomLabel);
	}

	public void SetIsTap(bool tapFlg)
	{
		this.isTap = tapFlg;
	}

	public bool GetIsTap()
	{
		return this.isTap;
	}

	/// <summary>
	/// 左右スワイプでパネルを切り替える処理
	/// </summary>
	private void OnSwipeWindowPaging(DragInfo info)
	{
		if (isTapStatus)
		{
			return;
		}

		if (info.isFlick)
		{
			if(UICamera.currentCamera == null)
            {
				if (isTapStatus)
				{
					return;
				}
				GameObject DetailsGameobject = GameObject.Find("CostumeDetail");
				if (DetailsGameobject != null)
				{
					// 詳細のシーンが開かれていたら早期リターン
					return;
				}
				
				// 長押し判定を解除
				StopCoroutine("onLongTapDuration");

				// ページ送り
				isTapStatus = true;
				StartCoroutine(SwipeViewAction(info));
			}
			else
			{
				// 左右のリストをタップしたらパネルを切り替え
				Ray ray = UICamera.currentCamera.ScreenPointToRay(info.pos);
				RaycastHit hit;
				if (Physics.Raycast(ray, out hit))
				{
					string name = hit.collider.name;
					if (name == "ItemListTable01" || name == "ItemListTable02" || name == "ItemListTable03")
					{
						if (isTapStatus)
						{
							return;
						}
						GameObject DetailsGameobject = GameObject.Find("CostumeDetail");
						if (DetailsGameobject != null)
						{
							// 詳細のシーンが開かれていたら早期リターン
							return;
						}

						// 長押し判定を解除
						StopCoroutine("onLongTapDuration");

						// ページ送り
						isTapStatus = true;
						StartCoroutine(SwipeViewAction(info));
					}
				}
			}
		}
	}

	private IEnumerator SwipeViewAction(DragInfo info)
	{
		// オブジェクトを退避
		GameObject Obj = null;
		this.ItemListTable.TryGetValue(CostumeBookSceneController.ITEMLIST_POSITION_CENTER, out Obj);
		if (Obj == null)
		{
			yield break;
		}

		if (this.TotalPage > 1)
		{
			if (info.delta.x < 0)
			{
				// 左移動
				if (this.nowPage == this.TotalPage)
				{
					isTapStatus = false;
					yield break;
				}

				if (nowPage > this.TotalPage)
				{
					nowPage = this.TotalPage;
				}

				SetButtonAction(false);
				StartCoroutine(SlideNextPage());
			}
			else if (info.delta.x > 0)
			{
				// 右移動
				if (this.nowPage == 1)
				{
					isTapStatus = false;
					yield break;
				}

				if (nowPage < 1)
				{
					nowPage = 1;
				}

				SetButtonAction(false);
				StartCoroutine(SlidePrevPage());
			}
			else
			{
				isTapStatus = false;
			}
		}
		else
		{
			isTapStatus = false;
		}
	}

	// 次ページへボタンの処理
	public void SlideNext()
	{
		if (isTapStatus)
		{
			return;
		}
		GameObject DetailsGameobject = GameObject.Find("CostumeDetail");
		if (DetailsGameobject != null)
		{
			// 詳細のシーンが開かれていたら早期リターン
			return;
		}

		// 長押し判定を解除
		StopCoroutine("onLongTapDuration");

		isTapStatus = true;
		SlidePageOff();
		StartCoroutine(SlideNextPage());
	}

	// 次ページに遷移処理
	private IEnumerator SlideNextPage()
	{
		Log4u.CheckRapTime("@@@@__ SlideNextPage");
		nowPage++;

		// オブジェクトを退避
		GameObject cObj = null;
		this.ItemListTable.TryGetValue(ITEMLIST_POSITION_CENTER, out cObj);
		GameObject rObj = null;
		this.ItemListTable.TryGetValue(ITEMLIST_POSITION_RIGHT, out rObj);
		Log4u.CheckRapTime("@@@@__ CenterObject : " + cObj.name);
		Log4u.CheckRapTime("@@@@__ RightObject : " + rObj.name);

		// 位置を移動
		iTween.MoveTo(cObj, iTween.Hash("x", NextTweenPos.x, "easeType", iTween.EaseType.easeOutExpo, "time", 0.2));

		// 右側要素の表示が終わるまで待機
		while (!isRightEnd)
		{
			yield return 0;
		}

		iTween.MoveTo(rObj, iTween.Hash("x", CurrentTweenPos.x, "easeType", iTween.EaseType.easeOutExpo, "time", 0.2));

		// ここでアニメーション待機
		yield return new WaitForSeconds(0.3f);

		// 配列を修正
		this.ItemListTable.Remove(ITEMLIST_POSITION_CENTER);
		this.ItemListTable.Remove(ITEMLIST_POSITION_RIGHT);
		GameObject lObj = null;
		this.ItemListTable.TryGetValue(ITEMLIST_POSITION_LEFT, out lObj);
		this.ItemListTable.Remove(ITEMLIST_POSITION_LEFT);

		// 位置を更新
		lObj.transform.localPosition = RightPosition;

		// 配列に挿入
		this.ItemListTable.Add(ITEMLIST_POSITION_CENTER, rObj);
		this.ItemListTable.Add(ITEMLIST_POSITION_LEFT, cObj);
		this.ItemListTable.Add(ITEMLIST_POSITION_RIGHT, lObj);

		// ページ情報を更新
		this.chengePageInfo();

		// ボタンの活性非活性化のコントロール
		this.SetButtonAction(true);

		isTapStatus = false;

		// 終了時に右のリストを作成
		StartCoroutine(CreateItemTables(ITEMLIST_POSITION_RIGHT, () => {
			StartCoroutine(SetRightItemList(mSortItems));
		}));
	}

	// 前ページへボタンの処理
	public void SlidePrev()
	{
		if (isTapStatus)
		{
			return;
		}
		GameObject DetailsGameobject = GameObject.Find("CostumeDetail");
		if (DetailsGameobject != null)
		{
			// 詳細のシーンが開かれていたら早期リターン
			return;
		}

		// 長押し判定を解除
		StopCoroutine("onLongTapDuration");

		isTapStatus = true;
		SlidePageOff();
		StartCoroutine(SlidePrevPage());
	}

	// 前ページに遷移処理
	private IEnumerator SlidePrevPage()
	{
		Log4u.CheckRapTime("@@@@__ SlidePrevPage");
		nowPage--;

		// オブジェクトを退避
		GameObject cObj = null;
		this.ItemListTable.TryGetValue(ITEMLIST_POSITION_CENTER, out cObj);
		GameObject lObj = null;
		this.ItemListTable.TryGetValue(ITEMLIST_POSITION_LEFT, out lObj);
		Log4u.CheckRapTime("@@@@__ CenterObject : " + cObj.name);
		Log4u.CheckRapTime("@@@@__ LeftObject : " + lObj.name);

		// 位置を移動
		iTween.MoveTo(cObj, iTween.Hash("x", PrevTweenPos.x, "easeType", iTween.EaseType.easeOutExpo, "time", 0.2));

		// 左側要素の表示が終わるまで待機
		while (!isLeftEnd)
		{
			yield return 0;
		}

		iTween.MoveTo(lObj, iTween.Hash("x", CurrentTweenPos.x, "easeType", iTween.EaseType.easeOutExpo, "time", 0.2));

		// ここでアニメーション待機
		yield return new WaitForSeconds(0.3f);

		// 配列を修正
		this.ItemListTable.Remove(ITEMLIST_POSITION_CENTER);
		this.ItemListTable.Remove(ITEMLIST_POSITION_LEFT);
		GameObject rObj = null;
		this.ItemListTable.TryGetValue(ITEMLIST_POSITION_RIGHT, out rObj);
		this.ItemListTable.Remove(ITEMLIST_POSITION_RIGHT);

		// 位置を更新
		rObj.transform.localPosition = LeftPosition;

		// 配列に挿入
		this.ItemListTable.Add(ITEMLIST_POSITION_CENTER, lObj);
		this.ItemListTable.Add(ITEMLIST_POSITION_RIGHT, cObj);
		this.ItemListTable.Add(ITEMLIST_POSITION_LEFT, rObj);

		// ページ情報を更新
		this.chengePageInfo();

		// ボタンの活性非活性化のコントロール
		this.SetButtonAction(true);

		isTapStatus = false;

		// 終了時に左のリストを作成
		StartCoroutine(CreateItemTables(ITEMLIST_POSITION_LEFT, () => {
			StartCoroutine(SetLeftItemList(mSortItems));
		}));
	}

	// ページ切替時はボタンを押せないようにしておく
	private void SlidePageOff()
	{
		this.gameObject.SearchChild("NextButton").SetActive(false);
		this.gameObject.SearchChild("PrevButton").SetActive(false);
	}

	// ページ番号を修正する処理
	private void chengePageInfo()
	{
		this.gameObject.SearchChild("CostumeListPageInfo").SearchChild("Label").GetComponent<UILabel>().text = this.nowPage + "/" + this.TotalPage;
	}

	// ページ送りボタンの表示非表示のコントロールを行う関数
	private void SetButtonAction(bool isView)
	{
		if (SingletonMonoBehaviour<FooterController>.Instance != null)
		{
			SingletonMonoBehaviour<FooterController>.Instance.SwitchFooterMenu(isView);
		}

		if (isView)
		{
			if (this.nowPage == 1 && this.nowPage == this.TotalPage)
			{
				this.gameObject.SearchChild("PrevButton").SetActive(false);
				this.gameObject.SearchChild("NextButton").SetActive(false);
			}
			else if (this.nowPage == 1)
			{
				this.gameObject.SearchChild("PrevButton").SetActive(false);
				this.gameObject.SearchChild("NextButton").SetActive(true);
			}
			else if (this.nowPage == this.TotalPage)
			{
				this.gameObject.SearchChild("PrevButton").SetActive(true);
				this.gameObject.SearchChild("NextButton").SetActive(false);
			}
			else
			{
				this.gameObject.SearchChild("PrevButton").SetActive(true);
				this.gameObject.SearchChild("NextButton").SetActive(true);
			}
		}
		else
		{
			this.gameObject.SearchChild("PrevButton").SetActive(false);
			this.gameObject.SearchChild("NextButton").SetActive(false);
		}
	}

	public void RestartCreateTables()
	{
		if (!isCreateCenterTableEnd)
		{
			StartCoroutine(CreateItemTables(ITEMLIST_POSITION_CENTER, () => {
				StartCoroutine(SetCenterItemList(mSortItems));
			}));
		}
		else if (!isCreateRightTableEnd)
		{
			StartCoroutine(CreateItemTables(ITEMLIST_POSITION_RIGHT, () => {
				StartCoroutine(SetRightItemList(mSortItems));
			}));
		}
		else if (!isCreateLeftTableEnd)
		{
			StartCoroutine(CreateItemTables(ITEMLIST_POSITION_LEFT, () => {
				StartCoroutine(SetLeftItemList(mSortItems));
			}));
		}
		else if (!isCenterEnd)
		{
			StartCoroutine(SetCenterItemList(mSortItems));
		}
		else if (!isRightEnd)
		{
			StartCoroutine(SetRightItemList(mSortItems));
		}
		else if (!isLeftEnd)
		{
			StartCoroutine(SetLeftItemList(mSortItems));
		}
	}

	public void UpdateBookIsNewOff(int itemId)
	{
		BrireFen.WebApi.L_USER_AVATAR_BOOK lAvatarBook;
		lAvatarItemBooks.TryGetValue(itemId, out lAvatarBook);
		if (lAvatarBook != null)
		{
			lAvatarItemBooks.Remove(itemId);
			lAvatarBook.ISNEW = 0;
			lAvatarItemBooks.Add(itemId, lAvatarBook);
		}
	}

	public void CostumeLog(string message)
	{
	}

}
