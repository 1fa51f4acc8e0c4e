/*
 * Drives the home room scene: Start reads the user id and runs a coroutine that waits for the
 * rookie and login bonus checks, then shows their dialogs one after the other. InitializeScene
 * loads user, deck and notice data into MyRoomView, builds the event banner carousel and waits for
 * the avatar object, and FinalizeScene hides the avatar and tears the banners down. The carousel
 * shares state across coroutines and frames: three lists hold one entry per banner at the same
 * index, showingBannerIndex tracks the centered banner, and LateUpdate detects when scrolling has
 * settled to sync the dots and restart the timed startRotate coroutine. Banner taps branch on the
 * banner's move type to open a browser, a web view, another scene or the community handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrireFen.Dialog;
using BrireFen.WebApi;
using UnityEngine;

public class MyRoomSceneController : SceneController
{
	/// <summary>
	/// ログインボーナス確認APIが完了したか (LoginModelがセットする)
	/// </summary>
	public static bool IsCheckLoginBonusEnd;
	/// <summary>
	/// Replaced in InitializeScene by the locally stored user status before its notice counts are
	/// shown.
	/// </summary>
	private BrireFen.WebApi.U_STATUS uSatatus = new BrireFen.WebApi.U_STATUS();
	/// <summary>
	/// Hierarchy path that avatarInitializeScene polls with GameObject.Find until the avatar object
	/// exists.
	/// </summary>
	private const string AVATAR_CONTROLLER = "CommonRoot/CommonGameObject/InstantiateObjects/AvatarController";
	private const string SRC_AVATAR_CONTROLLER = "AvatarController";
	private const string Path_MyRoom_Prefabs_Hierarchy = "MyRoom/Prefabs/Hierarchy/";
	private const string Const_Base_EventBannerObj = "Base_BannerObj";
	private const string Const_Base_DotObj = "Base_DotObj";
	private const string Const_Banners = "Banners";
	private const string Const_DotsArea = "DotsArea";
	private const string Const_EventBanner = "EventBanner";
	private const string Const_Dot = "Dot";
	/// <summary>
	/// Every start and stop of the rotation coroutine goes through this name, because Unity's
	/// string overload of StopCoroutine only stops coroutines that were started by name.
	/// </summary>
	private const string Method_startRotate = "startRotate";
	private int userId;

	private GameObject userAvatar;
	private AvatarController avatarController;
	public MyRoomView mRoomView;
	private readonly UserModel userModel = new UserModel();
	private readonly CommunityBridge communityBridge = new CommunityBridge();

	//バナー周りの変数
	private GameObject commonDialogGameObj;
	private GameObject bannersObj;
	private GameObject dotsAreaObj;
	private UICenterOnChild centerOnChild;
	private UIWrapContent wrapContent;
	private UIScrollBar bannerScrollBar;
	/// <summary>
	/// This list and the two below get one entry per banner in the same loop, so index i refers to
	/// the same banner in all of them.
	/// </summary>
	private List<GameObject> bannerObjList = new List<GameObject>();
	private List<UIButton> bannerButtonList = new List<UIButton>();
	private List<GameObject> dotObjList = new List<GameObject>();
	private UIScrollView scrollView;
	public bool isInitEnd;
	private BGMSettingModel bgmSetting = new BGMSettingModel();
	/// <summary>
	/// Set in LateUpdate from the numeric suffix of the centered banner's name, and used as the
	/// starting point for moveBanner and startRotate.
	/// </summary>
	private int showingBannerIndex;
	/// <summary>
	/// Scroll bar value and bar size from an earlier frame; LateUpdate treats an unchanged pair as
	/// a settled scroll.
	/// </summary>
	private float beforeScrollBarValue;
	private float beforeScrollBarSize;
	private bool isScrolling;
	/// <summary>
	/// Set at the end of initBanner and consumed once by Update, which then starts createAvatar.
	/// </summary>
	private bool avatarOn;
	private GameObject AvatarGameObject;

	// Use this for initialization
	void Start()
	{
		// Stays false until the deck card callback set up in InitializeScene runs.
		isInitEnd = false;
		userId = userModel.GetUserId();
		// ルーキーボーナスとログインボーナスの確認 (Mainの起動ごとに一度、ロードの後)
		StartCoroutine(checkLoginBonus());
		Log4u.CheckRapTime("----------------MyRoomSceneController#Start() , [scene.name]:");
	}

	/// <summary>
	/// ルーキーボーナス、ログインボーナスの順に確認し、今日の分がある (GET_STATUS 2) ときダイアログを出す
	/// </summary>
	IEnumerator checkLoginBonus()
	{
		var loginModel = LoginModel.GetInstance();
		// The previous result is cleared first so the wait below cannot end on data from an
		// earlier check; the loop ends once LROOKIEBONUS is filled or the API object is null.
		loginModel.ClearCheckRookieBonusAPI();
		loginModel.CheckRookieBonus();
		while (loginModel.CheckRookieBonusAPI != null && loginModel.CheckRookieBonusAPI.LROOKIEBONUS == null)
		{
			yield return null;
		}
		// Reset before the request because LoginModel sets it to true when the check ends, and a
		// true value left from an earlier run would skip the wait.
		IsCheckLoginBonusEnd = false;
		loginModel.CheckLoginBonus();
		while (!IsCheckLoginBonusEnd)
		{
			yield return null;
		}

		bool isDialogClose = true;
		// Per the method summary, GETSTATUS 2 marks a bonus available today.
		if (loginModel.CheckRookieBonusAPI != null && loginModel.CheckRookieBonusAPI.LROOKIEBONUS.Exists(bonus => bonus.GETSTATUS == 2))
		{
			isDialogClose = false;
			CommonDialogs.CreateRookieBonusDialog(() => isDialogClose = true);
		}
		// Holds the login bonus dialog back until the rookie dialog's close callback runs, so the
		// two dialogs never show together; with no rookie dialog the flag is already true.
		while (!isDialogClose)
		{
			yield return null;
		}
		if (loginModel.CheckLoginBonusAPI.LLOGINBONUS.Exists(bonus => bonus.GETSTATUS == 2))
		{
			CommonDialogs.CreateLoginBonusDialog(() => { });
		}
		else
		{
			// When no login bonus is due, the stored check result is cleared.
			loginModel.ClearCheckLoginBonusAPI();
		}
	}

	//シーン全体の初期化用メソッド
	public override void InitializeScene()
	{
		Log4u.Log("@@@@__================ START MyRoomScene ================");

		//ユーザー情報の読み込み
		BrireFen.WebApi.U_STATUS data = userModel.GetUserInfo(userId);

		//バナー情報の読み込み
		StartCoroutine(initBanner());

		//現在のメインデッキ(デッキステータス)を取得して表示
		SqlCondition condition = new SqlCondition();
		// The same condition, keyed on the user's main deck id, filters both the deck status and
		// the deck card queries.
		condition.Where("DECK_ID", data.MAINDECKID);
		List<BrireFen.WebApi.U_DECK_STATUS> deckStatus = LocalDataController.GetData<BrireFen.WebApi.U_DECK_STATUS>(condition);
		// Only the first matching status row is shown.
		if (deckStatus != null && deckStatus.Count > 0)
		{
			mRoomView.SetDeckStatus(deckStatus[0]);
		}

		//現在のメインデッキのカードを表示
		List<BrireFen.WebApi.U_DECK> deckCardInfo = LocalDataController.GetData<BrireFen.WebApi.U_DECK>(condition);
		// The completion callback sets isInitEnd to true, so this flag is set by the deck load
		// finishing.
		StartCoroutine(mRoomView.SetDeckCard(deckCardInfo, () => isInitEnd = true));

		StartCoroutine(avatarInitializeScene());
		gameObject.GetComponent<MyRoomView>().MoveIntoTheRoom();

		//リストシーンで消したMenubarを戻す
		SingletonMonoBehaviour<CommonRootController>.Instance.TurnOffNavigationBar();

		//Noticesのカウント情報を反映
		uSatatus = userModel.GetLocalUserStatus();
		gameObject.GetComponent<MyRoomView>().RefreshSubMenuCount(uSatatus);
		
		// 現在再生中のBGM情報を表示
		showNowPlaying();

		if (WebApiController.Instance != null)
		{
			// When this check reports that the latest assets are in use, the master data version
			// check is forced.
			bool useLatestAssetTsv = WebApiController.Instance.CheckLatestAppVersion();
			//アセットの最新化が行われた場合はマスタを強制的に再取得する
			if (useLatestAssetTsv)
			{
				var masterModel = new MasterModel();
				masterModel.CheckMasterVersionUp();
			}
		}
		Log4u.CheckRapTime("----------------MyRoomSceneController#InitializeScene() , [scene.name]:");
	}

	/// <summary>
	/// バナーの初期化処理
	/// </summary>
	IEnumerator initBanner()
	{
		//バナーを初期化.
		centerOnChild = GameObjectExtensions.SearchChild(gameObject, Const_Banners).GetComponent<UICenterOnChild>();
		// All four carousel components come from the same Banners child.
		wrapContent = GameObjectExtensions.SearchChild(gameObject, Const_Banners).GetComponent<UIWrapContent>();
		bannerScrollBar = GameObjectExtensions.SearchChild(gameObject, Const_Banners).GetComponent<UIScrollBar>();
		scrollView = GameObjectExtensions.SearchChild(gameObject, Const_Banners).GetComponent<UIScrollView>();
		showingBannerIndex = 0;
		dotsAreaObj = gameObject.SearchChild(Const_DotsArea);
		// Each early exit in this coroutine also skips the final avatarOn assignment, so Update
		// never starts createAvatar.
		if (dotsAreaObj == null)
		{
			Debug.LogError("dotsAreaObjがnullです.");
			yield break;
		}
		bannersObj = gameObject.SearchChild(Const_Banners);
		if (bannersObj == null)
		{
			Debug.LogError("bannersObjがnullです.");
			yield break;
		}

		//ドット情報を初期化.
		var baseDotPrefab = (GameObject)Resources.Load(Path_MyRoom_Prefabs_Hierarchy + Const_Base_DotObj);
		if (baseDotPrefab == null)
		{
			Debug.LogError("baseDotPrefabがnullです.");
			yield break;
		}
		// The dot template is placed under DotsArea and set up by InitDotView before any
		// per-banner dots are cloned from it.
		var baseDotObj = Instantiate(baseDotPrefab, dotsAreaObj);
		yield return StartCoroutine(mRoomView.InitDotView(baseDotObj));
		//イベントバナーを初期化.
		var baseEventBannerPrefab = (GameObject)Resources.Load(Path_MyRoom_Prefabs_Hierarchy + Const_Base_EventBannerObj);
		if (baseEventBannerPrefab == null)
		{
			Debug.LogError("baseBannerPrefabがnullです.");
			yield break;
		}
		var baseBannerObj = Instantiate(baseEventBannerPrefab, bannersObj);
		// The click handler is set on the banner template before the per-banner copies are cloned
		// from it.
		Common.setButtonClickEvent(baseBannerObj, OnEventBannerClick);

		//バナーデータがあるもののみ初期化.
		IList<BrireFen.WebApi.M_HOME_BANNER> data = LocalDataController.GetData<BrireFen.WebApi.M_HOME_BANNER>();
		// Local time, compared with the parsed start and end dates below.
		var now = DateTime.Now;
		var bannerList = new List<BrireFen.WebApi.M_HOME_BANNER>();

		//バナーの開催日時で該当するもののみ追加.
		foreach (var bannerInfo in data)
		{
			DateTime startDate;
			// An unparsable start date counts as already begun and an unparsable end date as never
			// ending, so a banner with a bad ENDDATE but a past STARTDATE stays shown.
			if (!DateTime.TryParse(bannerInfo.STARTDATE, out startDate))
			{
				startDate = DateTime.MinValue;
			}
			DateTime endDate;
			if (!DateTime.TryParse(bannerInfo.ENDDATE, out endDate))
			{
				endDate = DateTime.MaxValue;
			}
			if (startDate <= now && now <= endDate)
			{
				bannerList.Add(bannerInfo);
			}
		}

		if (bannerList != null && bannerList.Count > 0)
		{
			//バナー情報をORDERNUM順にソート.
			bannerList.Sort((a, b) =>
			{
				if (a.ORDERNUM < b.ORDERNUM)
				{
					return -1;
				}
				if (a.ORDERNUM == b.ORDERNUM)
				{
					if (a.BANNERID > b.BANNERID)
					{
						return -1;
					}
					return 1;
				}
				return 1;
			});

			//バナーの数だけドットを追加.
			for (int i = 0; i < bannerList.Count; i++)
			{
				//ドットを作成する.
				var targetDotObj = Instantiate(baseDotObj, dotsAreaObj);
				//名前を設定しておく.
				targetDotObj.name = Const_Dot + "_" + i.ToString("D4");
				this.dotObjList.Add(targetDotObj);

				var bannerInfo = bannerList[i];
				var bannerObj = Instantiate(baseBannerObj, bannersObj);
				// For example "EventBanner_0002"; LateUpdate splits on '_' and parses "0002" into
				// index 2.
				bannerObj.name = Const_EventBanner + "_" + i.ToString("D4");
				this.bannerObjList.Add(bannerObj);
				this.bannerButtonList.Add(bannerObj.GetComponent<UIButton>());

				//ボタンの情報を設定しておく用のコンポーネントにパラメータを設定.
				BannerParameterComponent paramComponent = bannerObj.GetComponent<BannerParameterComponent>();
				if (paramComponent == null)
				{
					Debug.LogError("BannerParameterComponentがnullです.");
					yield break;
				}
				//バナー情報を設定.
				paramComponent.bannerId = bannerInfo.BANNERID;
				paramComponent.moveType = bannerInfo.MOVETYPE;
				paramComponent.moveValue = bannerInfo.MOVEVALUE;
				paramComponent.displaySeconds = bannerInfo.DISPLAYSECONDS;
				paramComponent.orderNum = bannerInfo.ORDERNUM;
				paramComponent.assetPath = bannerInfo.ASSETPATH;
				paramComponent.assetName = bannerInfo.ASSETNAME;
				paramComponent.startDate = bannerInfo.STARTDATE;
				paramComponent.endDate = bannerInfo.ENDDATE;

				//初期化処理.
				StartCoroutine(mRoomView.InitBannerView(bannerObj, bannerInfo));
			}
			//ひな形は削除する.
			Destroy(baseDotObj);
			Destroy(baseBannerObj);

			//データが追加される度に、位置の再計算してあげる必要性がある.
			StartCoroutine(repositionBanner());
		}

		// 1つしかないのであれば、自動スクロールも不要
		if (this.bannerObjList != null && this.bannerObjList.Count > 1)
		{
			StartCoroutine(Method_startRotate);
		}
		Log4u.CheckRapTime("----------------MyRoomSceneController#initBanner() , [scene.name]:");
		avatarOn = true;
	}

	/// <summary>
	/// grid以下のオブジェクトに変更があった場合のリポジションを行う
	/// </summary>
	IEnumerator repositionBanner()
	{
		// Waiting until the end of the frame lets this frame's Instantiate and Destroy calls take
		// effect before the grids lay out their children.
		yield return new WaitForEndOfFrame();
		bannersObj.GetComponent<UIGrid>().Reposition();
		dotsAreaObj.GetComponent<UIGrid>().Reposition();
		wrapContent.SortBasedOnScrollMovement();
		centerOnChild.Recenter();
	}

	/// <summary>
	/// アバタ初期化の完了待機
	/// ・本処理はプレイヤホームシーンに戻ってきた際のみ実施が必要となる為、
	///　　InitializeSceneらに記載せず完了待機を作成
	/// </summary>
	IEnumerator avatarInitializeScene()
	{
		//アバタがonになるまで待機
		var isAvatar = false;
		// Polls once per second until the avatar object exists, then shows it and stops.
		while (!isAvatar)
		{
			userAvatar = GameObject.Find(AVATAR_CONTROLLER);
			//オブジェクトの存在確認
			if (userAvatar != null)
			{
				avatarController = userAvatar.GetComponent<AvatarController>();
				avatarController.avatarView(true,true,true);
				isAvatar = true;
			}
			yield return new WaitForSeconds(1);
		}
	}

	void Update()
	{
		if (avatarOn)
		{
			avatarOn = false;
			StartCoroutine(createAvatar());
		}
		
	}
	
	IEnumerator createAvatar() {
		// Waits one frame before loading.
		yield return 0;
		GameObject InstantiateObjects = GameObject.Find("CommonRoot/CommonGameObject/InstantiateObjects");
		// Loads the prefab asynchronously; yielding the request resumes the coroutine when loading
		// completes.
		ResourceRequest request = Resources.LoadAsync("Common/Avatar/Prefabs/AvatarController");
		yield return request;
		// The avatar is parented under the shared InstantiateObjects node.
		AvatarGameObject = Instantiate(request.asset as GameObject, InstantiateObjects);
		InstantiateObjects = null;
	}
	
	//シーン全体の後片付け用
	public override void FinalizeScene()
	{
		//AvatarControllerObj非表示
		if (avatarController != null)
		{
			avatarController.avatarView(false);	
		}
		//バナー情報の破棄.
		StartCoroutine(finalBanner());
		
		gameObject.GetComponent<MyRoomView>().GetOutOfTheRoom();
		Log4u.CheckRapTime("----------------MyRoomSceneController#FinalizeScene() , [scene.name]:");
	}

	/// <summary>
	/// バナーの終了処理
	/// </summary>
	IEnumerator finalBanner()
	{
		//スクロールをストップさせる.
		this.isScrolling = false;

		//スクロール処理を止めておく.
		StopCoroutine(Method_startRotate);

		//データが保持している古い情報のクリア.
		Common.DeleteChildObject(this.dotsAreaObj);
		Common.DeleteChildObject(this.bannersObj);
		yield return StartCoroutine(this.repositionBanner());

		this.bannersObj = null;
		this.dotsAreaObj = null;
		this.centerOnChild = null;
		this.wrapContent = null;
		this.bannerScrollBar = null;
		// Emptied so a later initBanner fills the lists from index 0, in step with the new name
		// suffixes.
		this.bannerObjList.Clear();
		this.bannerButtonList.Clear();
		this.dotObjList.Clear();
	}
	
	
	/// 戻るボタンが押された時に呼ばれます
	public override void OnBackButtonClick()
	{
	}

	// プレゼントボタンが押された時に呼ばれる処理
	public void OnPresentButtonClick()
	{
		SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("PresentList");
	}

	// 任務ボタンが押された時に呼ばれる処理
	public void OnMissionButtonClick()
	{
		SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("MissionList");
	}

	// お知らせボタンが押された時に呼ばれる処理
	public void OnNewsButtonClick()
	{
		showAnnounceWebView();
	}
	
	//その他メニューボタンが押された時に呼ばれる処理
	public void OnAnotherMenuButtonClick()
	{
		SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("EtcMenu");
	}

	/// <summary>
	/// Values compared with BannerParameterComponent.moveType when a banner is tapped.
	/// </summary>
	public enum HomeBannerMoveType
	{
		browser = 1,
		browserWithParam = 2,
		webView = 3,
		webViewWithParam = 4,
		inAppScene = 5,
		inAppEventQuest = 6,
		lobi = 7,
	}

	//バナー自動回転処理
	private IEnumerator startRotate()
	{
		// Handles one switch only: it waits, then calls moveBanner(1); the next run is started by
		// LateUpdate once the scroll settles.
		var nowBannerIndex = this.showingBannerIndex;
		if (bannerObjList.Count <= nowBannerIndex)
		{
			Debug.LogError("this.bannerObjList.Countの範囲外です. nowBannerIndex:" + nowBannerIndex);
			yield break;
		}
		var nowBannerObj = this.bannerObjList[nowBannerIndex];
		if (nowBannerObj == null)
		{
			Debug.LogError("nowBannerObjがnullです");
			yield break;
		}
		var nowBannerParam = nowBannerObj.GetComponent<BannerParameterComponent>();
		if (nowBannerParam != null)
		{
			// Three seconds when displaySeconds is 0; displaySeconds 5 waits five seconds.
			var waitTime = 3;
			if (nowBannerParam.displaySeconds != 0)
			{
				waitTime = nowBannerParam.displaySeconds;
			}
			yield return new WaitForSeconds(waitTime);
			// Skipping here leaves the banner in place while the user drags.
			if (this.scrollView.isDragging)
			{
				Log4u.Log("バナーをドラッグ中の為,バナー切り替え処理をスキップします.");
				yield break;
			}

			// A held banner button also cancels this switch.
			var isPressedBanner = false;
			foreach (var bannerButton in bannerButtonList)
			{
				if (bannerButton.state == UIButtonColor.State.Pressed)
				{
					isPressedBanner = true;
					break;
				}
			}
			
			if (isPressedBanner)
			{
				Log4u.Log("バナーをタップ中の為,バナー切り替え処理をスキップします.");
				yield break;
			}

			//指定秒後にフォーカスするバナーのindexを決定して、フォーカスしていく.
			moveBanner(1);
		}
	}

	public void OnEventBannerClick()
	{
		// UIButton.current is the NGUI button whose click is being handled, so the tapped banner's
		// parameters are read.
		var bannerParam = UIButton.current.GetComponent<BannerParameterComponent>();
		if (bannerParam == null)
		{
			Debug.LogError("bannerParamがnullです");
			return;
		}
		//共通URLで利用するquery情報を作成しておく.
		var dispId = userModel.ConvertDispUserID(WebApiController.Instance.uSTATUS.USERID);
		var uuId = WebApiController.Instance.uSTATUS.UUID;

		//moveの種類によって挙動を変更する.
		switch (bannerParam.moveType)
		{
			case (int)HomeBannerMoveType.browser:
			{
				//ブラウザ移行.
				Application.OpenURL(bannerParam.moveValue);
				break;
			}
			case (int)HomeBannerMoveType.browserWithParam:
			{
				//パラメータ付きでブラウザ移行.
				var makeUrl = string.Format(bannerParam.moveValue, dispId, uuId);
				Application.OpenURL(makeUrl);
				break;
			}
			case (int)HomeBannerMoveType.webView:
			{
				//WebView画面へ移行.
				CommonDialogs.CreateWebViewDialog(bannerParam.moveValue);
				break;
			}
			case (int)HomeBannerMoveType.webViewWithParam:
			{
				//WebView画面へ移行
				var makeUrl = string.Format(bannerParam.moveValue, dispId, uuId);
				CommonDialogs.CreateWebViewDialog(makeUrl);
				break;
			}
			case (int)HomeBannerMoveType.inAppScene:
			{
				//ノーマルクエスト入口へ移動.
				UserSelectQuestInfo.QuestType = QuestTypes.NormalQuest;
				SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene(bannerParam.moveValue);
				break;
			}
			case (int)HomeBannerMoveType.inAppEventQuest:
			{
				//イベントクエスト入口へ移動.
				UserSelectQuestInfo.QuestType = QuestTypes.EventQuest;
				SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene(bannerParam.moveValue);
				break;
			}
			case (int)HomeBannerMoveType.lobi:
			{
				//ロビィ掲示板に遷移
				communityBridge.officialCommunityHandler();
				// For the lobi type, moveValue is not used.
				break;
			}
			default:
			{
				Debug.LogWarning("想定されていないMoveTypeです. : " + bannerParam.moveType);
				break;
			}
		}
	}

	/// <summary>
	/// バナースクロールバーの値に変更があった際の処理
	/// </summary>
	public void OnChangeBannerScrollBar()
	{
		// The flag is cleared again by LateUpdate once the scroll bar stops changing.
		if (!this.isScrolling)
		{
			this.isScrolling = true;
		}
	}

	public void OnRightArrowClick()
	{
		moveBanner(1);
	}

	public void OnLeftArrowClick()
	{
		moveBanner(-1);
	}
	/// <summary>
	/// Wraps around the banner count: with 3 banners, index 2 plus 1 becomes 0, and index 0 minus 1
	/// becomes 2.
	/// </summary>
	private void moveBanner(int offset)
	{
		//オートスクロール処理は停止させる.
		StopCoroutine(Method_startRotate);

		var targetIndex = this.showingBannerIndex + offset;
		// The wrap range comes from the Banners child count, while the bounds check below uses the
		// banner list.
		var bannersObjChildCount = GameObjectExtensions.SearchChild(gameObject, Const_Banners).transform.childCount;
		//index値が0より小さい場合は、末尾のindexを設定する.
		if (targetIndex < 0)
		{
			targetIndex = bannersObjChildCount - 1;
		}

		//index値が子オブジェクトの数より大きい場合は、対象外なので、先頭のindexを設定する.
		if (targetIndex > bannersObjChildCount - 1)
		{
			targetIndex = 0;
		}

		//フォーカスするバナーを取得.
		if (this.bannerObjList.Count <= targetIndex)
		{
			Log4u.Log("targetBannerNameがnullです.");
			return;
		}
		var response = this.bannerObjList[targetIndex];
		if (response != null)
		{
			// CenterOn starts the scroll; showingBannerIndex and the dots are updated by
			// LateUpdate once the scroll bar stops changing.
			this.centerOnChild.CenterOn(response.transform);
			return;
		}
		Debug.LogError("targetBannerObjがnullです.");
	}

	private void LateUpdate()
	{
		if (bannerScrollBar == null)
		{
			return;
		}
		// This branch runs on each frame whose scroll bar value and size equal the recorded pair;
		// otherwise the new pair is recorded at the end so the next unchanged frame counts as
		// settled.
		if (this.beforeScrollBarValue == this.bannerScrollBar.value && this.beforeScrollBarSize == this.bannerScrollBar.barSize)
		{
			this.isScrolling = false;
			if (this.centerOnChild.centeredObject == null)
			{
				Log4u.Log("this.centerOnChild.centeredObjectがnullです.");
				return;
			}
			// Reads the index from the centered banner's name, for example "EventBanner_0004"
			// gives 4.
			var bannerSplit = this.centerOnChild.centeredObject.name.Split('_');
			if (bannerSplit.Length <= 1)
			{
				Debug.LogError("bannerSplitが取得できませんでした.");
				return;
			}
			var numberStr = bannerSplit[1];
			int parseResult;
			if (!int.TryParse(numberStr, out parseResult))
			{
				Debug.LogError("numberStrのParseに失敗しました.");
				return;
			}

			this.showingBannerIndex = parseResult;
			//センターに表示されているドットに変更があるかもしれないので、再設定する.
			mRoomView.SetDotView(dotObjList, showingBannerIndex);

			// Starting the rotation here resumes auto scrolling after any manual or automatic
			// move.
			StartCoroutine(Method_startRotate);
			return;
		}
		this.beforeScrollBarValue = bannerScrollBar.value;
		this.beforeScrollBarSize = bannerScrollBar.barSize;
	}

	//デッキ画像タップ
	public void OnPlayerDeckClick()
	{
		// 選択中デッキを初期化
		EditDeckSceneController.LastSelectedDeckId = -1;
		SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("EditDeck");
	}

	//Webビュー「お知らせ」
	private void showAnnounceWebView()
	{
		// The AnnounceURL setting is a format string whose {0} receives the web API base URL.
		var webCaption = string.Format(CommonSetting.Get("AnnounceURL"),
			SingletonMonoBehaviour<WebApiController>.Instance.WebUrl);
		CommonDialogs.CreateWebViewDialog(webCaption);
	}
	
	/// <summary>
	/// 再生中のBGMの表示
	/// </summary>
	private void showNowPlaying()
	{
		bgmSetting.GetTempBGMSetting();
		// Shows a note sign, the temporary BGM title and its level, separated by spaces.
		mRoomView.SetNowPlaying("♪ " + bgmSetting.TempBGMTitle_Pub + " " + bgmSetting.TempBGMLv);
	}
}
