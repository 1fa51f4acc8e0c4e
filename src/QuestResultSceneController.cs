/*
 * Drives the quest-clear result screen. Start reads the temporary quest records from local storage
 * and totals the rewards by item type. It then sends them to either the quest-clear or the
 * event-quest-clear web API; the event path is chosen when EVENTFLAG is 1 and RESOURCESPATH does
 * not begin with "Area". While that request runs, loadResources fetches the sprites into
 * resourceDic and settingUI binds them and the totals onto named child objects. A coroutine chain
 * then waits for isApiDone, fills the item slots, animates the EXP gauge, shows release dialogs
 * and reveals items one by one, while the single OK button moves through skip, confirm and
 * friend-list modes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BrireFen.AssetBundleSystem;
using BrireFen.WebApi;
using System;
using System.Linq;
using BrireFen.Sound;
using BrireFen.Dialog;

/// <summary>
/// クエスト結果画面のユーザ操作を担当するコントローラクラス.
/// </summary>
public class QuestResultSceneController : ArcMonoBehaviour
{
	/// <summary>
	/// Asset names used both as keys of resourceDic and as names passed to the asset bundle loader;
	/// Bgm and GetItemEffect are instead paths given to Resources.Load.
	/// </summary>
	private struct ResourceName
	{
		public const string LogoComet = "Logo_Comet";
		public const string QuestClearBackground = "QuestClear_Background";
		public const string QuestClearTextBackground1 = "QuestClear_TextBackground_1";
		public const string QuestClearTextBackground2 = "QuestClear_TextBackground_2";
		public const string QuestClearTextBackground3 = "QuestClear_TextBackground_3";
		public const string QuestIconCoin = "Quest_Icon_Coin";
		public const string QuestSelectNoteEnable = "QuestSelect_Note_Enable";
		public const string QuestSelectNoteDisable = "QuestSelect_Note_Disable";
		public const string UIHeaderGaugeEXPForeground = "Card_Detail_Gauge_EXP_Foreground";
		public const string UIHeaderGaugeEXP = "Card_Detail_Gauge_EXP";
		public const string UIHeaderGaugeBackground = "Card_Detail_Gauge_EXP_Background";
		public const string CardCardBoxSecret= "Card_Card_Box_Secret";
		public const string UICardShadowM = "_UI_CardShadow_M";
		public const string ButtonOK = "_UI_Dialog_Button_OK";
		public const string FriendListBackground = "_UI_WhitePanel_Tall";
		public const string Bgm = "Common/Sounds/BGM_ROOTERS";
		public const string GetItemEffect = "Quest/Prefabs/Effect_ItemGet";
		public const string CardItemIcon = "QuestIcon_Card";
		public const string MaterialItemIcon = "QuestIcon_Item";
		public const string AvatarItemIcon = "QuestIcon_Costume";
		public const string TreasureItemIcon = "Treasure_Texture";
		public const string MikuCoinItem = "QuestItem_MikuCoin";
		public const string LevelUpEffect = "Levelup";
		public const string ExpandGetItemSound = "se_quest_slip_yuki_1";
	}

	/// <summary>
	/// Text key looked up through CommonText for the close button of every one-button dialog shown
	/// here.
	/// </summary>
	private const string CloseButtonLabel = "Close";
	
	private enum ResultItemType
	{
		Treasure = 0,
		Card = 1,
		AvatarItem = 2,
		AvatarMaterial = 3
	}

	/// <summary>
	/// Values that itemStatus can hold after the clear API returns; SystemLimitOver makes the last
	/// item animation open a notice dialog before OK is enabled.
	/// </summary>
	public struct ItemStatusCode
	{
		public const int SystemLimitOver = 101;
	}

	private const string ItemStatusSystemLimitOverMessage = "Message_QuestClear_SystemLimitOver";

	/// <summary>
	/// Values that extraOpenStatus can hold after the event clear API returns; only Open leads to a
	/// dialog in releaseAreaDialog, while None and Extend show nothing.
	/// </summary>
	public struct ExtraEventOpenCode
	{
		public const int None = 0;
		public const int Open = 1;
		public const int Extend = 2;
	}

	private const string LoadImageAssetPath = "UI/Load/";
	private const float BackgroundBaseX = 200f;
	private const string CardListObjectName = "Card";
	private GameObject resultRoot;
	private GameObject friendRoot;
	private GameObject friendTitle;

	/// <summary>
	/// Asset bundle path from which every sprite in loadResources is loaded.
	/// </summary>
	private const string UiAssetPath = "UIParts";

	public const string SepalatorChar = "_";
	/// <summary>
	/// InitialAreaAsset is both the RESOURCESPATH prefix that marks a non-event quest and the child
	/// name of the area label; InitialQuestAsset is the bundle path for the treasure icon and the
	/// level-up effect.
	/// </summary>
	public const string InitialAreaAsset = "Area";
	public const string InitialQuestAsset = "Quest";
	public const string InitialEventAsset = "Event";

	/// <summary>
	/// Reward totals summed from the L_TEMP_GET_ITEM rows in Start and sent to the clear API;
	/// noteLv ends up as the stage's note level plus the notes gained in this run.
	/// </summary>
	private int exp;
	private int gp;
	private int noteLv;
	private int noteCnt;
	private int treasureCnt;
	private int mikuCoinCnt;
	/// <summary>
	/// yellPoint is filled from the API response; tmpYellPoint is the locally configured value
	/// shown instead when the response gives 0.
	/// </summary>
	private int yellPoint;
	private int tmpYellPoint;
	/// <summary>
	/// Both are written only by the API callbacks, so they are read only after isApiDone is true.
	/// </summary>
	private int itemStatus;
	private int extraOpenStatus;
	private BrireFen.WebApi.U_STATUS userStatus;
	private BrireFen.WebApi.L_TEMP_STAGE stageData;
	private BrireFen.WebApi.L_TEMP_FRIEND friendData;
	private List<BrireFen.WebApi.L_TEMP_GET_ITEM> getItemData;
	private List<BrireFen.WebApi.L_FRIEND> friendList;
	/// <summary>
	/// Item ids collected per type in Start and passed to the clear API; each matching row adds one
	/// entry, so repeated ids stay repeated.
	/// </summary>
	private List<int> cardIdList = new List<int>();
	private List<int> avatarIdList = new List<int>();
	private List<int> materialIdList = new List<int>();
	/// <summary>
	/// Distinct CHARACTERID values from the response's avatar list; releaseCharacterDialog
	/// navigates once for each.
	/// </summary>
	private List<int> releaseCharacterIds = new List<int>();
	/// <summary>
	/// The quest record before the clear (from local data) and after it (from the response); an
	/// AREAID increase between them triggers the new-area dialog.
	/// </summary>
	private BrireFen.WebApi.U_QUEST beforeUserQuest;
	private BrireFen.WebApi.U_QUEST afterUserQuest;
    /// <summary>
    /// Only one of these is created, depending on isEventQuest, and later methods branch on the
    /// same flag to read the matching response.
    /// </summary>
    private ClearUserQuestAPIController clearUserQuest;
    private ClearUserEventQuestAPIController clearUserEventQuest;
    public QuestResultView QuestResultViewInstance;
	/// <summary>
	/// Keys are ResourceName constants inserted up front with null values; loader callbacks replace
	/// them. Because every key already exists, the ContainsKey checks in settingUI always pass, and
	/// a sprite whose callback never ran is assigned as null.
	/// </summary>
	private Dictionary<string, UnityEngine.Object> resourceDic;
	/// <summary>
	/// One entry per result item whose get-item effect was instantiated; filled by registEffectItem
	/// and consumed in order by startResultAnimation.
	/// </summary>
	private List<EffectItem> effectItemList;
	private GameObject touchParticleCameraObj;
	private GameObject itemsResultObj;
	private UILabel expValueLabel;
	private UILabel expEndValueLabel;
	private UILabel nextLevelExpLabel;
	private UIButton resultOkButton;
	private UILabel resultOkButtonLabel;
	private UILabel itemGetLabel;
	private UILabel yellPointLabel;
	private string areaAssetPath;
	/// <summary>
	/// Set last in either API callback; setupFriendListTitleLabel polls it each frame before
	/// touching any response data.
	/// </summary>
	private bool isApiDone = false;
	private bool isEventQuest = false;
	/// <summary>
	/// Set by pressing OK in EffectSkip mode and never cleared; the item animations check it to cut
	/// their waits short.
	/// </summary>
	private bool isSkip = false;

	private ResultOkButtonMode resultOkButtonMode;

	/// <summary>
	/// The OK button moves through these in order: EffectSkip while items animate, ResultOk once
	/// they are shown, FriendOk while the friend list is visible.
	/// </summary>
	private enum ResultOkButtonMode
	{
		EffectSkip = 0,
		ResultOk,
		FriendOk
	}

	/// <summary>
	/// Everything needed to reveal one result item: the particle effect, the placeholder icon to
	/// hide, the item object to show and the sprite to put on it.
	/// </summary>
	private struct EffectItem
	{
		public GameObject EffectObject;
		public GameObject ItemIconObject;
		public GameObject ItemObject;
		public Sprite ItemSprite;
	}

	/// <summary>
	/// 初回起動処理.
	/// </summary>
	private void Awake()
	{
        // Caps rendering at 30 frames per second for this scene.
        Application.targetFrameRate = 30;

        if (QuestResultViewInstance == null)
        {
        }
	}

	/// <summary>
	/// Use this for initialization.
	/// </summary>
	IEnumerator Start()
	{
		// BGM starts only when the SoundPlayer singleton exists; the clip comes from Resources
		// rather than an asset bundle.
		if (SingletonMonoBehaviour<SoundPlayer>.Instance != null)
		{
			SingletonMonoBehaviour<SoundPlayer>.Instance.BgmPlay((AudioClip)Resources.Load(ResourceName.Bgm), 1);
		}

		// 各情報取得
		resultRoot = this.gameObject.SearchChild("Result");
		// These roots are toggled in OnClickResultOkButton when switching from the result view to
		// the friend list.
		friendRoot = this.gameObject.SearchChild("FriendList");
		friendTitle = this.gameObject.SearchChild("FriendListTitle");
		// The particle camera is the parent of the get-item and level-up effects; its absence is
		// only caught later where it is used.
		touchParticleCameraObj = GameObject.Find("TouchParticleCamera");

		// Snapshot of the user status before the clear; it supplies the starting gauge and level,
		// and the level subtracted in animateExpGauge.
		userStatus = LocalDataController.GetData<BrireFen.WebApi.U_STATUS>()[0];

		List<BrireFen.WebApi.U_QUEST> tempUserQuest = LocalDataController.GetData<BrireFen.WebApi.U_QUEST>();

		// Only the first quest record is kept as the before value for the area comparison.
		if(tempUserQuest != null){
			this.beforeUserQuest = tempUserQuest[0];
		}

		// フレンド情報取得
		FriendModel fModel = new FriendModel();
		// The resulting list is handed to FriendListView on OK and also decides which yell-point
		// message is shown.
		friendList = fModel.GetQuestClearFriend(3);

		BrireFen.WebApi.L_TEMP_STATUS tempStatus = LocalDataController.GetData<BrireFen.WebApi.L_TEMP_STATUS>()[0];
		// The continue count is sent only with the event quest request.
		int ContinueCount = tempStatus.CONTINUECOUNT;

		stageData = LocalDataController.GetData<BrireFen.WebApi.L_TEMP_STAGE>()[0];
		noteLv = stageData.NOTELV;
		// For example, EVENTFLAG 1 with a RESOURCESPATH starting with "Area" still counts as a
		// normal quest; only a flag of 1 together with another prefix selects the event path.
		isEventQuest = ((stageData.EVENTFLAG == 1) && !stageData.RESOURCESPATH.StartsWith(InitialAreaAsset));

		List<BrireFen.WebApi.L_TEMP_TREASURE> treasureDataList = LocalDataController.GetData<BrireFen.WebApi.L_TEMP_TREASURE>();
		// Only the first treasure row is checked: treasureCnt becomes 1 when its ISGET is 1 and
		// stays 0 otherwise, including when the list is empty.
		if (treasureDataList != null && treasureDataList.Count > 0)
		{
			if (treasureDataList[0].ISGET == 1)
			{
				treasureCnt = 1;
			}
		}

		// The supporting friend of this run is the L_TEMP_FRIEND row with ID 0; without it
		// friendData stays null.
		SqlCondition condition = new SqlCondition();
		condition.Where("ID", 0);
		List<BrireFen.WebApi.L_TEMP_FRIEND> friendDataList = LocalDataController.GetData<BrireFen.WebApi.L_TEMP_FRIEND>(condition);
		if (friendDataList != null && friendDataList.Count > 0)
		{
			friendData = friendDataList[0];
			
			// FRIEND_POINT_NORMAL is the default fallback; it is replaced by FRIEND_POINT_FRIEND
			// only when the supporter is a friend whose L_FRIEND row has STATEID 1 and no
			// LASTCHEERDATE. int.Parse throws on a non-numeric setting.
			string friendPoinNormal = CommonSetting.Get("FRIEND_POINT_NORMAL");
			if (friendPoinNormal != null)
			{
				tmpYellPoint = int.Parse(friendPoinNormal);
			}
			
			if (friendData.ISFRIEND == 1)
			{
				condition = new SqlCondition();
				condition.Where("USER_ID", friendData.FRIENDID);

				List<BrireFen.WebApi.L_FRIEND> lFriend = LocalDataController.GetData<BrireFen.WebApi.L_FRIEND>(condition);
				if (lFriend != null && lFriend.Count > 0)
				{
					if (lFriend[0].STATEID == 1 && string.IsNullOrEmpty(lFriend[0].LASTCHEERDATE))
					{
						string friendPoinFriend = CommonSetting.Get("FRIEND_POINT_FRIEND");
						if (friendPoinFriend != null)
						{
							tmpYellPoint = int.Parse(friendPoinFriend);
						}
					}
				}
			}
		}

		getItemData = LocalDataController.GetData<BrireFen.WebApi.L_TEMP_GET_ITEM>();

		if (getItemData != null)
		{
			// Amount types are summed and list types record ITEMID per row, ignoring COUNT. For
			// example, rows (EXP,50), (EXP,30), (CARD,id 7) give exp 80 and cardIdList [7];
			// unknown types are skipped.
			for (int i = 0; i < getItemData.Count; i++)
			{
				switch (getItemData[i].TYPE)
				{
				case ConstValue.ITEM_TYPE_EXP:
					exp += getItemData[i].COUNT;
					break;
				case ConstValue.ITEM_TYPE_MIKU_COIN:
					mikuCoinCnt += getItemData[i].COUNT;
					break;
				case ConstValue.ITEM_TYPE_GP:
					gp += getItemData[i].COUNT;
					break;
				case ConstValue.ITEM_TYPE_CARD:
					cardIdList.Add(getItemData[i].ITEMID);
					break;
				case ConstValue.ITEM_TYPE_AVATER:
					avatarIdList.Add(getItemData[i].ITEMID);
					break;
				case ConstValue.ITEM_TYPE_MATERIAL:
					materialIdList.Add(getItemData[i].ITEMID);
					break;
				case ConstValue.ITEM_TYPE_NOTE:
					noteCnt += getItemData[i].COUNT;
					break;
				default:
					break;
				}
			}
		}
		// For example, NOTELV 2 with one note gained gives noteLv 3, so settingUI lights three of
		// the four note icons.
		noteLv += noteCnt;
		// Without the cached user status, Start stops before any API call or screen setup, so
		// nothing after this runs.
		if (WebApiController.Instance.uSTATUS == null)
		{
			Debug.LogError("WebApiController.Instance.uSTATUSがnullです.");
			yield break;
		}

		List<BrireFen.WebApi.U_TUTORIAL> uTutorial = SingletonMonoBehaviour<NavigationController>.Instance.GetUTutorialData();

        // クリアAPIコール
        if (isEventQuest)
        {
			// Area id is padded to two digits, for example AREAID 3 gives "Event_03" and 12 gives
			// "Event_12".
			this.areaAssetPath = "Event_" + stageData.AREAID.ToString().PadLeft(2, '0');

            // The event request sends the cumulative noteLv together with ContinueCount, while the
            // normal request sends the notes gained in this run.
            clearUserEventQuest = new ClearUserEventQuestAPIController(
                stageData.AREAID,
                stageData.STAGEID,
                stageData.QUESTID,
                exp,
                gp,
                noteLv,
                treasureCnt,
                mikuCoinCnt,
                friendData.FRIENDID,
                cardIdList,
                avatarIdList,
                materialIdList,
                ContinueCount,
			    treasureDataList,
			    uTutorial);
			// The callback runs when the API finishes and is what sets isApiDone for the waiting
			// coroutine.
			clearUserEventQuest.RequestMethod = resultEventApi;
			WebApiController.Instance.StartApi<ClearUserEventQuestAPIResponse>(clearUserEventQuest);
        }
        else
        {
			this.areaAssetPath = "Area_" + stageData.AREAID.ToString().PadLeft(2, '0');

            // During the tutorial no notes are reported as gained, although noteLv was already
            // raised for display.
            if (userStatus.ISTUTORIALDONE == ConstValue.TUTORIAL_INCOMPLETE)
            {
				noteCnt = 0;
			}
			clearUserQuest = new ClearUserQuestAPIController(
				stageData.AREAID,
				stageData.STAGEID,
				stageData.QUESTID,
				exp,
				gp,
				noteCnt,
				treasureCnt,
				mikuCoinCnt,
				friendData.FRIENDID,
				cardIdList,
				avatarIdList,
				materialIdList,
				treasureDataList,
				uTutorial);
			clearUserQuest.RequestMethod = resultApi;
			WebApiController.Instance.StartApi<ClearUserQuestAPIResponse>(clearUserQuest);
        }
		// The view is initialized before resources load so settingUI can call SetExpBarValue and
		// SetLevelValue on it.
		QuestResultViewInstance.Init();

		// loadResources starts settingUI without waiting for it, so Start finishes once the
		// sprites are loaded.
		yield return StartCoroutine(loadResources());

		yield break;
	}

    /// <summary>
    /// Normal-quest callback: clears the tutorial navigation data, copies the response values and
    /// raises isApiDone last so readers see the values already set.
    /// </summary>
    private void resultApi()
    {
		//チュートリアル動作フラグのクリア
		SingletonMonoBehaviour<NavigationController>.Instance.ClearUTutorialData();

        yellPoint        = clearUserQuest.YELLPOINT;
		itemStatus       = clearUserQuest.ITEMSTATUS;
		isApiDone        = true;
    }

    /// <summary>
    /// Event-quest callback; same as resultApi but also stores EXTRASTATUS for releaseAreaDialog.
    /// </summary>
    private void resultEventApi()
    {
    	//チュートリアル動作フラグのクリア
    	SingletonMonoBehaviour<NavigationController>.Instance.ClearUTutorialData();

        yellPoint        = clearUserEventQuest.YELLPOINT;
		itemStatus       = clearUserEventQuest.ITEMSTATUS;
		extraOpenStatus  = clearUserEventQuest.EXTRASTATUS;
		isApiDone        = true;
    }

	/// <summary>
	/// 毎フレーム毎の処理.
	/// </summary>
	private void Update()
	{
	
	}

	/// <summary>
	/// 終了時の処理.
	/// </summary>
	private void OnDestroy()
	{
	}

	/// <summary>
	/// リソース読み込み.
	/// </summary>
	private IEnumerator loadResources()
	{
		// Pre-filling every key lets each loader callback simply assign by key.
		resourceDic = new Dictionary<string, UnityEngine.Object>();

		resourceDic.Add(ResourceName.LogoComet, null);
		resourceDic.Add(ResourceName.QuestClearBackground, null);
		resourceDic.Add(ResourceName.QuestClearTextBackground1, null);
		resourceDic.Add(ResourceName.QuestClearTextBackground2, null);
		resourceDic.Add(ResourceName.QuestClearTextBackground3, null);
		resourceDic.Add(ResourceName.UIHeaderGaugeEXPForeground, null);
		resourceDic.Add(ResourceName.UIHeaderGaugeEXP, null);
		resourceDic.Add(ResourceName.UIHeaderGaugeBackground, null);
		resourceDic.Add(ResourceName.QuestIconCoin, null);
		resourceDic.Add(ResourceName.QuestSelectNoteEnable, null);
		resourceDic.Add(ResourceName.QuestSelectNoteDisable, null);
		resourceDic.Add(ResourceName.CardCardBoxSecret, null);
		resourceDic.Add(ResourceName.UICardShadowM, null);
		resourceDic.Add(ResourceName.ButtonOK, null);
		resourceDic.Add(ResourceName.FriendListBackground, null);
		resourceDic.Add(ResourceName.GetItemEffect, null);

		// Each load waits for the previous one, so the sprites arrive one after another before
		// settingUI starts.
		yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath, ResourceName.LogoComet, (obj) =>
		{
			resourceDic[ResourceName.LogoComet] = obj;
		}));
		yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath, ResourceName.QuestClearBackground, (obj) =>
		{
			resourceDic[ResourceName.QuestClearBackground] = obj;
		}));
		yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath, ResourceName.QuestClearTextBackground1, (obj) =>
		{
			resourceDic[ResourceName.QuestClearTextBackground1] = obj;
		}));
		yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath, ResourceName.QuestClearTextBackground2, (obj) =>
		{
			resourceDic[ResourceName.QuestClearTextBackground2] = obj;
		}));
		yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath, ResourceName.QuestClearTextBackground3, (obj) =>
		{
			resourceDic[ResourceName.QuestClearTextBackground3] = obj;
		}));
		yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath, ResourceName.UIHeaderGaugeEXPForeground, (obj) =>
		{
			resourceDic[ResourceName.UIHeaderGaugeEXPForeground] = obj;
		}));
		yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath, ResourceName.UIHeaderGaugeEXP, (obj) =>
		{
			resourceDic[ResourceName.UIHeaderGaugeEXP] = obj;
		}));
		yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath, ResourceName.UIHeaderGaugeBackground, (obj) =>
		{
			resourceDic[ResourceName.UIHeaderGaugeBackground] = obj;
		}));
		yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath, ResourceName.QuestIconCoin, (obj) =>
		{
			resourceDic[ResourceName.QuestIconCoin] = obj;
		}));
		yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath, ResourceName.QuestSelectNoteEnable, (obj) =>
		{
			resourceDic[ResourceName.QuestSelectNoteEnable] = obj;
		}));
		yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath, ResourceName.QuestSelectNoteDisable, (obj) =>
		{
			resourceDic[ResourceName.QuestSelectNoteDisable] = obj;
		}));
		yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath, ResourceName.CardCardBoxSecret, (obj) =>
		{
			resourceDic[ResourceName.CardCardBoxSecret] = obj;
		}));
		yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath, ResourceName.UICardShadowM, (obj) =>
		{
			resourceDic[ResourceName.UICardShadowM] = obj;
		}));
		yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath, ResourceName.ButtonOK, (obj) =>
		{
			resourceDic[ResourceName.ButtonOK] = obj;
		}));
		yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath, ResourceName.FriendListBackground, (obj) =>
		{
			resourceDic[ResourceName.FriendListBackground] = obj;
		}));

		// The get-item effect comes from Resources, not a bundle; registEffectItem skips every
		// item if this stays null.
		resourceDic[ResourceName.GetItemEffect] = Resources.Load(ResourceName.GetItemEffect);
		// Started without waiting, so the rest of the chain runs after loadResources has returned.
		StartCoroutine(settingUI());
		yield break;
	}
	
	/// <summary>
	/// リソース開放.
	/// </summary>
	private void unloadResources()
	{
		// After this resourceDic is null, so settingUI and registEffectItem must not run again
		// until loadResources rebuilds it.
		if (resourceDic != null)
		{
			resourceDic.Clear();
			resourceDic = null;
		}
	}

	/// <summary>
	/// UI設定.
	/// </summary>
	private IEnumerator settingUI()
	{
		UILabel label = null;
		UI2DSprite ui2dSprite = null;
		GameObject obj = null;

		// Every object is found by child name; a missing one is logged and only its section is
		// skipped, so the rest of the screen still binds.
		GameObject scrollViewObject = this.gameObject.SearchChild("Contents(Scrollable)");
		if (scrollViewObject == null)
		{
			Log4u.Log("ScrollViewオブジェクトが取得できませんでした。", LogErrorLevel.ERROR);
		}
		else
		{
			GameObject okButtonObj = scrollViewObject.SearchChild("OKButton");
			if (okButtonObj == null)
			{
				Log4u.Log("OKボタンオブジェクトが取得できませんでした。", LogErrorLevel.ERROR);
			}
			else
			{
				// Kept so setResultOkButtonEnable can toggle it throughout the animation chain.
				resultOkButton = okButtonObj.GetComponent<UIButton>();

				obj = okButtonObj.SearchChild("Background");
				if (obj == null)
				{
					Log4u.Log("OKボタンBackgroundオブジェクトが取得できませんでした。", LogErrorLevel.ERROR);
				}
				else
				{
					ui2dSprite = obj.GetComponent<UI2DSprite>();
					if (ui2dSprite != null)
					{
						if (resourceDic.ContainsKey(ResourceName.ButtonOK))
						{
							ui2dSprite.sprite2D = (Sprite)resourceDic[ResourceName.ButtonOK];
						}
						else
						{
							Log4u.Log("OKボタンBackground(UI)のリソースが取得できていません。", LogErrorLevel.ERROR);
						}
					}
				}

				obj = okButtonObj.SearchChild("Label");
				if (obj != null)
				{
					resultOkButtonLabel = obj.GetComponent<UILabel>();
					if (resultOkButtonLabel != null)
					{
						resultOkButtonLabel.text = CommonText.Get("OkButtonText");
					}
				}

				// The button starts in skip mode, so the first press during the animations sets
				// isSkip rather than leaving.
				SetResultOkButtonMode(ResultOkButtonMode.EffectSkip);
			}

			GameObject resultObj = scrollViewObject.SearchChild("Result");
			if (resultObj != null)
			{
				// タイトル
				GameObject resultTitleObj = resultObj.SearchChild("Title");
				if (resultTitleObj == null)
				{
					Log4u.Log("Titleオブジェクトが取得できませんでした。", LogErrorLevel.ERROR);
				}
				else
				{
					// タイトルのBackground
					obj = resultTitleObj.SearchChild("Background");
					if (obj == null)
					{
						Log4u.Log("TitleのBackgroundオブジェクトが取得できませんでした。", LogErrorLevel.ERROR);
					}
					else
					{
						ui2dSprite = obj.GetComponent<UI2DSprite>();
						if (ui2dSprite != null)
						{
							if (resourceDic.ContainsKey(ResourceName.LogoComet))
							{
								ui2dSprite.sprite2D = (Sprite)resourceDic[ResourceName.LogoComet];
							}
							else
							{
								Log4u.Log("TitleのBackground(UI)のリソースが取得できていません。", LogErrorLevel.ERROR);
							}
						}
					}
				}

				// エリア名表示枠
				obj = resultObj.SearchChild(InitialAreaAsset);
				if (obj == null)
				{
					Log4u.Log("Areaオブジェクトが取得できませんでした。", LogErrorLevel.ERROR);
				}
				else
				{
					ui2dSprite = obj.GetComponent<UI2DSprite>();
					if (ui2dSprite != null)
					{
						if (resourceDic.ContainsKey(ResourceName.QuestClearTextBackground1))
						{
							ui2dSprite.sprite2D = (Sprite)resourceDic[ResourceName.QuestClearTextBackground1];
						}
					}

					obj = obj.SearchChild("Label");
					if (obj != null)
					{
						label = obj.GetComponent<UILabel>();
						if (label != null)
						{
							// Shows the stage name taken from the temporary stage record.
							label.text = stageData.NAME;
						}
					}
				}

				// リザルトステータス
				GameObject resultStatusObj = scrollViewObject.SearchChild("ResultStatus");
				if (resultStatusObj == null)
				{
					Log4u.Log("ResultStatusオブジェクトが取得できませんでした。", LogErrorLevel.ERROR);
				}
				else
				{
					ui2dSprite = resultStatusObj.GetComponent<UI2DSprite>();
					if (ui2dSprite != null)
					{
						if (resourceDic.ContainsKey(ResourceName.QuestClearTextBackground3))
						{
							ui2dSprite.sprite2D = (Sprite)resourceDic[ResourceName.QuestClearTextBackground3];
						}
						else
						{
							Log4u.Log("ResultStatusの背景のリソースが取得できていません。", LogErrorLevel.ERROR);
						}
					}

					obj = resultStatusObj.SearchChild("Bar");
					if (obj == null)
					{
						Log4u.Log("ResultのBarオブジェクトが取得できませんでした。", LogErrorLevel.ERROR);
					}
					else
					{
						ui2dSprite = obj.GetComponent<UI2DSprite>();
						if (ui2dSprite != null)
						{
							if (resourceDic.ContainsKey(ResourceName.QuestClearTextBackground2))
							{
								ui2dSprite.sprite2D = (Sprite)resourceDic[ResourceName.QuestClearTextBackground2];
							}
							else
							{
								Log4u.Log("ResultのBar(UI)のリソースが取得できていません。", LogErrorLevel.ERROR);
							}
						}
					}

					// マジカルノート
					GameObject noteObj = resultStatusObj.SearchChild("Note");
					if (noteObj != null)
					{
						// Event quests hide the note row entirely, so their noteLv is never
						// displayed.
						if (isEventQuest)
						{
							// イベントクエストの場合は非表示にする
							noteObj.SetActive(false);
						}
						else
						{
							noteObj.SetActive(true);
							obj = noteObj.SearchChild("MagicalNote");
							if (obj != null)
							{
								label = obj.GetComponent<UILabel>();
								if (label != null)
								{
									label.text = CommonText.Get("MagicalNote");
								}
							}

							// Icons Note1 to Note4 are lit when noteLv reaches their index: noteLv
							// 3 lights Note1–Note3 and dims Note4; 0 dims all four and anything
							// above 4 lights all of them.
							for (int i = 1; i <= 4; i++)
							{
								obj = noteObj.SearchChild("Note" + i.ToString());
								if (obj == null)
								{
									Log4u.Log("Note" + i.ToString() + "オブジェクトが取得できませんでした。", LogErrorLevel.ERROR);
								}
								else
								{
									ui2dSprite = obj.GetComponent<UI2DSprite>();
									if (ui2dSprite != null)
									{
										if (noteLv >= i)
										{
											if (resourceDic.ContainsKey(ResourceName.QuestSelectNoteEnable))
											{
												ui2dSprite.sprite2D = (Sprite)resourceDic[ResourceName.QuestSelectNoteEnable];
											}
											else
											{
												Log4u.Log("Noteのリソースが取得できていません。", LogErrorLevel.ERROR);
											}
										}
										else
										{
											if (resourceDic.ContainsKey(ResourceName.QuestSelectNoteDisable))
											{
												ui2dSprite.sprite2D = (Sprite)resourceDic[ResourceName.QuestSelectNoteDisable];
											}
											else
											{
												Log4u.Log("Noteのリソースが取得できていません。", LogErrorLevel.ERROR);
											}
										}
									}
								}
							}
						}
					}

					// GetCoin(矩形)
					GameObject coinObj = resultStatusObj.SearchChild("Coin");
					if (coinObj == null)
					{
						Log4u.Log("ResultのCoinオブジェクトが取得できませんでした。", LogErrorLevel.ERROR);
					}
					else
					{
						// The GPCoin child is read without a null check, unlike the other lookups.
						ui2dSprite = coinObj.SearchChild("GPCoin").GetComponent<UI2DSprite>();
						if (ui2dSprite != null)
						{
							if (resourceDic.ContainsKey(ResourceName.QuestIconCoin))
							{
								ui2dSprite.sprite2D = (Sprite)resourceDic[ResourceName.QuestIconCoin];
							}
							else
							{
								Log4u.Log("ResultのCoin(UI)のリソースが取得できていません。", LogErrorLevel.ERROR);
							}
						}

						obj = coinObj.SearchChild("Label");
						if (obj != null)
						{
							label = obj.GetComponent<UILabel>();
							if (label != null)
							{
								label.text = CommonText.Get("GetGP");
							}
						}

						obj = coinObj.SearchChild("Value");
						if (obj != null)
						{
							label = obj.GetComponent<UILabel>();
							if (label != null)
							{
								// These values are the local totals from Start, not the figures
								// returned by the API.
								label.text = gp.ToString();
							}
						}
					}

					// GetExp(矩形)
					GameObject getExpObj = resultStatusObj.SearchChild("GetExp");
					if (getExpObj == null)
					{
						Log4u.Log("ResultのGetExpオブジェクトが取得できませんでした。", LogErrorLevel.ERROR);
					}
					else
					{
						obj = getExpObj.SearchChild("Label");
						if (obj != null)
						{
							label = obj.GetComponent<UILabel>();
							if (label != null)
							{
								label.text = CommonText.Get("GetExp");
							}
						}

						obj = getExpObj.SearchChild("Value");
						if (obj != null)
						{
							label = obj.GetComponent<UILabel>();
							if (label != null)
							{
								label.text = exp.ToString();
							}
						}
					}

					// NextLv(矩形)
					GameObject nextLevelObj = resultStatusObj.SearchChild("NextLv");
					if (nextLevelObj == null)
					{
						Log4u.Log("ResultのCoinオブジェクトが取得できませんでした。", LogErrorLevel.ERROR);
					}
					else
					{
						obj = nextLevelObj.SearchChild("Label");
						if (obj != null)
						{
							label = obj.GetComponent<UILabel>();
							if (label != null)
							{
								label.text = CommonText.Get("NextLevelExp");
							}
						}

						obj = nextLevelObj.SearchChild("Value");
						if (obj != null)
						{
							// The next-level value stays hidden until animateExpGauge knows the
							// post-clear figures.
							nextLevelExpLabel = obj.GetComponent<UILabel>();
							obj.SetActive(false);
						}
					}

					// Exp進行バー
					GameObject expBarObj = resultStatusObj.SearchChild("ExpBar");
					if (expBarObj == null)
					{
						Log4u.Log("Exp進行バーが取得でませんでした。", LogErrorLevel.ERROR);
					}
					else
					{
						obj = expBarObj.SearchChild("Background");
						if (obj != null)
						{
							ui2dSprite = obj.GetComponent<UI2DSprite>();
							if (ui2dSprite != null)
							{
								if (resourceDic.ContainsKey(ResourceName.UIHeaderGaugeBackground))
								{
									ui2dSprite.sprite2D = (Sprite)resourceDic[ResourceName.UIHeaderGaugeBackground];
								}
								else
								{
									Log4u.Log("ResultのExpBar_Backgroundのリソースが取得できていません。", LogErrorLevel.ERROR);
								}
							}
						}

						obj = expBarObj.SearchChild("Foreground");
						if (obj != null)
						{
							ui2dSprite = obj.GetComponent<UI2DSprite>();
							if (ui2dSprite != null)
							{
								if (resourceDic.ContainsKey(ResourceName.UIHeaderGaugeEXPForeground))
								{
									ui2dSprite.sprite2D = (Sprite)resourceDic[ResourceName.UIHeaderGaugeEXPForeground];
								}
								else
								{
									Log4u.Log("ResultのExpBar_Foregroundのリソースが取得できていません。", LogErrorLevel.ERROR);
								}
							}
						}

						obj = expBarObj.SearchChild("MainBackground");
						if (obj != null)
						{
							ui2dSprite = obj.GetComponent<UI2DSprite>();
							if (ui2dSprite != null)
							{
								if (resourceDic.ContainsKey(ResourceName.UIHeaderGaugeEXP))
								{
									ui2dSprite.sprite2D = (Sprite)resourceDic[ResourceName.UIHeaderGaugeEXP];
								}
								else
								{
									Log4u.Log("ResultのExpBar_MainBackgroundのリソースが取得できていません。", LogErrorLevel.ERROR);
								}
							}
						}

						// The gauge begins at the pre-clear status, so animateExpGauge can move it
						// to the values returned by the API.
						QuestResultViewInstance.SetExpBarValue(userStatus.EXP, userStatus.BEGINEXP, userStatus.ENDEXP);
					}

					// ExpOnExpBar(文字列)
					GameObject expOnExpBarObj = resultStatusObj.SearchChild("ExpOnExpBar");
					if (expOnExpBarObj == null)
					{
						Log4u.Log("ExpOnExpBarが取得でませんでした。", LogErrorLevel.ERROR);
					}
					else
					{
						obj = expOnExpBarObj.SearchChild("Label");
						if (obj != null)
						{
							// The EXP text labels are kept hidden until the gauge animation has
							// finished.
							expValueLabel = obj.GetComponent<UILabel>();
							obj.SetActive(false);
						}

						obj = expOnExpBarObj.SearchChild("Value");
						if (obj != null)
						{
							expEndValueLabel = obj.GetComponent<UILabel>();
							obj.SetActive(false);
						}
					}

					// LvOnExpBar(文字列)
					GameObject levelOnExpBarObj = resultStatusObj.SearchChild("LvOnExpBar");
					if (levelOnExpBarObj == null)
					{
						Log4u.Log("LvOnExpBarが取得でませんでした。", LogErrorLevel.ERROR);
					}
					else
					{
						obj = levelOnExpBarObj.SearchChild("Label");
						if (obj != null)
						{
							label = obj.GetComponent<UILabel>();
							if (label != null)
							{
								label.text = CommonText.Get("LevelHead");
							}
						}

						// Level shown here is the pre-clear level; the view updates it during the
						// gauge animation.
						QuestResultViewInstance.SetLevelValue(userStatus.LV);
					}
				}
			}

			// 入手アイテム
			effectItemList = new List<EffectItem>();

			itemsResultObj = scrollViewObject.SearchChild("ItemsResult");
			if (itemsResultObj == null)
			{
				Log4u.Log("ItemsResultオブジェクトが取得できませんでした。", LogErrorLevel.ERROR);
			}
			else
			{
				// ItemsResultのBarオブジェクト
				obj = itemsResultObj.SearchChild("Bar");
				if (obj == null)
				{
					Log4u.Log("ItemsResultのBarオブジェクトが取得できませんでした。", LogErrorLevel.ERROR);
				}
				else
				{
					ui2dSprite = obj.GetComponent<UI2DSprite>();
					if (ui2dSprite != null)
					{
						if (resourceDic.ContainsKey(ResourceName.QuestClearTextBackground2))
						{
							ui2dSprite.sprite2D = (Sprite)resourceDic[ResourceName.QuestClearTextBackground2];
						}
						else
						{
							Log4u.Log("ResultのBar(UI)のリソースが取得できていません。", LogErrorLevel.ERROR);
						}
					}
				}
			}

			// ItemsResultのItemsオブジェクト
			GameObject itemsObj = scrollViewObject.SearchChild("Items");
			if (itemsObj == null)
			{
				Log4u.Log("Itemsオブジェクトが取得できませんでした。", LogErrorLevel.ERROR);
			}
			else
			{
				ui2dSprite = itemsObj.GetComponent<UI2DSprite>();
				if (ui2dSprite != null)
				{
					if (resourceDic.ContainsKey(ResourceName.QuestClearTextBackground1))
					{
						ui2dSprite.sprite2D = (Sprite)resourceDic[ResourceName.QuestClearTextBackground1];
					}
					else
					{
						Log4u.Log("Items(UI)のリソースが取得できていません。", LogErrorLevel.ERROR);
					}
				}

				obj = itemsObj.SearchChild("Label");
				if (obj != null)
				{
					// The "ItemGet" heading stays hidden until setupResultItems knows at least one
					// non-null result item was processed.
					obj.SetActive(false);

					itemGetLabel = obj.GetComponent<UILabel>();
					if (itemGetLabel != null)
					{
						itemGetLabel.text = CommonText.Get("ItemGet");
					}
				}
			}

			// ItemsResultのフレンドリストタイトル
			GameObject friendListTitleObj = scrollViewObject.SearchChild("FriendListTitle");
			if (friendListTitleObj == null)
			{
				Log4u.Log("フレンドリストタイトルオブジェクトが取得できませんでした。", LogErrorLevel.ERROR);
			}
			else
			{
				obj = friendListTitleObj.SearchChild("Background");
				if (obj == null)
				{
					Log4u.Log("フレンドリストタイトルのBackgroundオブジェクトが取得できませんでした。", LogErrorLevel.ERROR);
				}
				else
				{
					ui2dSprite = obj.GetComponent<UI2DSprite>();
					if (ui2dSprite != null)
					{
						if (resourceDic.ContainsKey(ResourceName.QuestClearTextBackground1))
						{
							ui2dSprite.sprite2D = (Sprite)resourceDic[ResourceName.QuestClearTextBackground1];
						}
						else
						{
							Log4u.Log("フレンドリストタイトルのBackground(UI)のリソースが取得できていません。", LogErrorLevel.ERROR);
						}
					}
				}

				obj = friendListTitleObj.SearchChild("Label");
				if (obj != null)
				{
					// Its text is filled only after the API returns, in setupFriendListTitleLabel.
					yellPointLabel = obj.GetComponent<UILabel>();
				}
			}

			// Yields one frame after binding before the chain continues.
			yield return null;
		}

		// Runs even when the scroll view was not found, so the API wait and the dialogs still
		// happen.
		StartCoroutine(setupFriendListTitleLabel());
	}
	
	/// <summary>
	/// ポイント取得後のフレンドリスト表示.
	/// </summary>
	private IEnumerator setupFriendListTitleLabel()
	{
		// Waits frame by frame for either API callback; it never times out.
		while(!isApiDone)
		{
			yield return null;
		}
		
		if (yellPointLabel != null)
		{
			// For example, a response value of 0 with FRIEND_POINT_NORMAL set to 10 shows 10.
			if (yellPoint == 0)
			{
				yellPoint = tmpYellPoint;
			}

			// The message key depends on whether any quest-clear friend was found in Start.
			if (friendList == null || friendList.Count == 0)
			{
				yellPointLabel.text = CommonText.Get("Message_QuestResult_YellPoint", yellPoint.ToString());
			}
			else
			{
				yellPointLabel.text = CommonText.Get("Message_QuestResult_YellPoint_WithFriend", yellPoint.ToString());
			}
		}

		// キャラクター解放アバターチェック
		List<BrireFen.WebApi.L_USER_AVATAR> lUserAvatarList = null;
		if (isEventQuest)
		{
			lUserAvatarList = clearUserEventQuest.LUSERAVATAR;
		}
		else
		{
			lUserAvatarList = clearUserQuest.LUSERAVATAR;
		}
		
		if (lUserAvatarList != null)
		{
			for (int i = 0; i < lUserAvatarList.Count; i++)
			{
				if (lUserAvatarList[i] != null)
				{
					// まだ一回も解放しているキャラクターの一員でない場合は、追加します.
					if (releaseCharacterIds.Contains(lUserAvatarList[i].CHARACTERID)== false)
					{
						releaseCharacterIds.Add(lUserAvatarList[i].CHARACTERID);
					}
				}
				else
				{
					Log4u.Log("取得アバターのデータが取得できていません。", LogErrorLevel.ERROR);
				}
			}
		}

		StartCoroutine(setupResultItems());
	}
	
	private IEnumerator setupResultItems()
	{
		// Slots are named from Item01, so numbering starts at 1 and grows by one per non-null
		// result item.
		int itemIndex = 1;
		
		List<BrireFen.WebApi.L_TEMP_RESULT_ITEM> resultItemList = null;
		if (isEventQuest)
		{
			resultItemList = clearUserEventQuest.LTEMPRESULTITEM;
		}
		else
		{
			resultItemList = clearUserQuest.LTEMPRESULTITEM;
		}

		if (resultItemList != null)
		{
			for (int i = 0; i < resultItemList.Count; i++)
			{
				if (resultItemList[i] != null)
				{
					// Items are set up one at a time; a missing slot logs and registers no effect,
					// but the index still advances.
					yield return StartCoroutine(setResultItem(itemIndex++, resultItemList[i]));
				}
			}
		}

		// アイテム獲得様タイトルの設定
		itemGetLabel.gameObject.SetActive(itemIndex > 1);

		// The sequence is fixed: a one-second pause, the EXP gauge, the character release
		// navigations, the area or event dialog, and only then the item reveal.
		yield return new WaitForSeconds(1);

		yield return StartCoroutine(animateExpGauge());
		yield return StartCoroutine(releaseCharacterDialog());
		yield return StartCoroutine(releaseAreaDialog());

		StartCoroutine(startResultAnimation());
	}

	private IEnumerator setResultItem(int index, BrireFen.WebApi.L_TEMP_RESULT_ITEM resultItem)
	{
		// The index is zero-padded to two digits, so index 3 looks for "Item03".
		GameObject itemParentObj = itemsResultObj.SearchChild("Item" + string.Format("{0:D2}", index));
		if (itemParentObj == null)
		{
			Log4u.Log("ItemsResultのItemオブジェクトが取得できませんでした。", LogErrorLevel.ERROR);
			yield break;
		}
		
		GameObject itemIconObj = itemParentObj.SearchChild("Icon");
		if (itemIconObj != null)
		{
			UI2DSprite ui2dSprite = itemIconObj.GetComponent<UI2DSprite>();
			if (ui2dSprite != null)
			{
				// ITEMTYPE 1 uses the shared treasure texture from the Quest bundle; other types
				// use the icon path and name sent by the server.
				if (resultItem.ITEMTYPE == 1)
				{
					yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(InitialQuestAsset, ResourceName.TreasureItemIcon, (r) =>
					{
						ui2dSprite.sprite2D = r;
					}));
				}
				else
				{
					yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(resultItem.ICONASSETPATH, resultItem.ICONASSETNAME, (r) =>
					{
						ui2dSprite.sprite2D = r;
					}));
				}
			}
		}

		GameObject itemObj = itemParentObj.SearchChild("Item");
		if (itemObj != null)
		{
			// The item stays hidden until animateItem swaps it in for the icon.
			itemObj.SetActive(false);

			GameObject shadowObj = itemObj.SearchChild("Shadow");
			if (shadowObj != null)
			{
				// 宝箱の場合は影を消す
				if(resultItem.ITEMTYPE != 1)
				{
					UI2DSprite shadowUi2dSprite = shadowObj.GetComponent<UI2DSprite>();
					if (shadowUi2dSprite != null)
					{
						if (resourceDic.ContainsKey(ResourceName.UICardShadowM))
						{
							shadowUi2dSprite.sprite2D = (Sprite)resourceDic[ResourceName.UICardShadowM];
						}
						else
						{
							Log4u.Log("ItemsResultのItemのShadowリソースが取得できていません。", LogErrorLevel.ERROR);
						}
					}
				}
			}
		}

		string assetPath = resultItem.ITEMASSETPATH;
		// Cards load from the small-image variant, whose bundle path is the card's asset path with
		// "_S" appended.
		if (resultItem.ITEMTYPE == ConstValue.ITEM_TYPE_CARD)
		{
			assetPath = assetPath + "_S";
		}

		Sprite itemSprite = null;
		yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(assetPath, resultItem.ITEMASSETNAME, (r) =>
		{
			itemSprite = r;
		}));

		// Registration happens even if the sprite load gave nothing, in which case the revealed
		// item has no sprite.
		registEffectItem(itemIconObj, itemObj, itemSprite);
	}

	private void registEffectItem(GameObject itemIconObj, GameObject itemObj, Sprite itemSprite)
	{
		// Registers an effect only when the effect prefab exists; otherwise the item object hidden
		// by setResultItem stays hidden and the item is left out of the animation.
		if (resourceDic.ContainsKey(ResourceName.GetItemEffect) &&
		    resourceDic[ResourceName.GetItemEffect] != null)
		{
			Camera touchCamera = touchParticleCameraObj.GetComponent<Camera>();
			if (touchCamera == null ||
			    UICamera.mainCamera == null)
			{
				Log4u.Log("メインカメラ or TouchParticleCameraが取得できませんでした。", LogErrorLevel.ERROR);
				return;
			}

			// The item's world position is turned into screen space through the UI camera and back
			// into world space through the particle camera, so the effect appears over the item.
			Vector3 pos = UICamera.mainCamera.camera.WorldToScreenPoint(itemObj.transform.position);
			Vector3 effectScreenPos = touchCamera.ScreenToWorldPoint(pos);
			
			GameObject effectObj =  Instantiate((GameObject)resourceDic[ResourceName.GetItemEffect], touchParticleCameraObj) as GameObject;
			effectObj.transform.localScale = Vector3.one;
			// Depth is fixed at 100 in front of the particle camera; only x and y follow the item.
			effectObj.transform.position = new Vector3(effectScreenPos.x, effectScreenPos.y, 100f);
			effectObj.SetActive(false);

			itemIconObj.SetActive(true);
			itemObj.SetActive(false);
			// The struct is copied into the list, which keeps references to the same GameObjects.
			effectItemList.Add(new EffectItem{EffectObject = effectObj, ItemIconObject = itemIconObj, ItemObject = itemObj, ItemSprite = itemSprite});
		}
	}

	private IEnumerator startResultAnimation()
	{
		// With no registered items the button switches straight to ResultOk and is enabled.
		if (effectItemList != null && effectItemList.Count > 0)
		{
			yield return new WaitForSeconds(0.5f);
	
			for (int i = 0; i < effectItemList.Count; i++)
			{
				// Items start half a second apart without waiting for each other; with three items
				// they start at 0.5, 1.0 and 1.5 seconds. After a skip, the remaining items start
				// in the same frame.
				StartCoroutine(animateItem(effectItemList[i], i == (effectItemList.Count - 1)));
				
				if (!isSkip)
				{
					yield return new WaitForSeconds(0.5f);
				}
			}
		}
		else
		{
			SetResultOkButtonMode(ResultOkButtonMode.ResultOk);
			setResultOkButtonEnable(true);
		}
	}

	private IEnumerator animateItem(EffectItem effectItem, bool isEnd)
	{
		// Without skip it plays the sound, shows the effect and waits up to one real-time second,
		// ending early if isSkip turns true meanwhile.
		if (!isSkip)
		{
			SingletonMonoBehaviour<SoundPlayer>.Instance.SePlay(ResourceName.ExpandGetItemSound);

			effectItem.EffectObject.SetActive(true);

			float startTime = Time.realtimeSinceStartup;
			while (!isSkip && Time.realtimeSinceStartup - startTime < 1.0f)
			{
				yield return null;
			}
		}

		UI2DSprite ui2dSprite = effectItem.ItemObject.GetComponent<UI2DSprite>();
		if (ui2dSprite != null)
		{
			ui2dSprite.sprite2D = effectItem.ItemSprite;
		}
		// The icon-to-item swap always happens, skipped or not.
		effectItem.ItemIconObject.SetActive(false);
		effectItem.ItemObject.SetActive(true);

		if (!isSkip)
		{
			yield return new WaitForSeconds(0.2f);
		}

		GameObject.Destroy(effectItem.EffectObject);

		// Only the coroutine of the last item handles the end: the limit-over notice when
		// itemStatus is 101, then the ResultOk mode and the enabled button.
		if (isEnd)
		{
			if (itemStatus == (int)ItemStatusCode.SystemLimitOver)
			{
				// The dialog does not block; the button is enabled right after it is opened.
				CommonDialogs.CreateOneButtonDialogMedium(string.Empty, CommonText.Get(ItemStatusSystemLimitOverMessage), CommonText.Get(CloseButtonLabel),
				                                          delegate(){});
			}
			
			SetResultOkButtonMode(ResultOkButtonMode.ResultOk);
			setResultOkButtonEnable(true);
		}
	}

	private IEnumerator animateExpGauge()
	{
		int levelUpCount = -1;
		float afterExp = -1;
		float afterBeginExp = -1;
		float afterEndExp = -1;

		if (isEventQuest)
		{
			// Level gain is the response level minus the snapshot level, for example 12 before and
			// 14 after gives 2; 0 means no level-up effect is loaded.
			levelUpCount = clearUserEventQuest.USTATUS.LV - userStatus.LV;
			afterExp = clearUserEventQuest.USTATUS.EXP;
			afterBeginExp = clearUserEventQuest.USTATUS.BEGINEXP;
			afterEndExp = clearUserEventQuest.USTATUS.ENDEXP;
		}
		else
		{
			levelUpCount = clearUserQuest.USTATUS.LV - userStatus.LV;
			afterExp = clearUserQuest.USTATUS.EXP;
			afterBeginExp = clearUserQuest.USTATUS.BEGINEXP;
			afterEndExp = clearUserQuest.USTATUS.ENDEXP;
		}

		GameObject levelUpEffectObj = null;
		// The effect is loaded only for a level-up with a particle camera present; otherwise a
		// null effect object is passed to the view.
		if (levelUpCount > 0 && touchParticleCameraObj != null)
		{
			GameObject levelUpEffectPrefab = null;
			yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadPrefab(InitialQuestAsset, ResourceName.LevelUpEffect, (r) =>
			{
				levelUpEffectPrefab = r;
			}));
			if (levelUpEffectPrefab != null)
			{
				levelUpEffectObj = Instantiate(levelUpEffectPrefab, touchParticleCameraObj) as GameObject;
				// Placed relative to the particle camera and kept inactive; the view decides when
				// to show it.
				levelUpEffectObj.transform.localPosition = new Vector3(0f, 50f, 100f);
				levelUpEffectObj.SetActive(false);
			}
		}

		// The view moves the gauge from the values set in settingUI to the post-clear figures.
		yield return StartCoroutine(QuestResultViewInstance.AnimateExpGauge(levelUpCount, levelUpEffectObj, afterExp, afterBeginExp, afterEndExp));

		if (expValueLabel != null && expEndValueLabel != null)
		{
			// For example, afterExp 350 and afterEndExp 500 show "350" and "/500", and the
			// next-level value shows 150.
			expValueLabel.text = ((int)afterExp).ToString();
			expEndValueLabel.text = "/" + ((int)afterEndExp).ToString();
			expValueLabel.gameObject.SetActive(true);
			expEndValueLabel.gameObject.SetActive(true);
		}

		if (nextLevelExpLabel != null)
		{
			nextLevelExpLabel.text = ((int)afterEndExp - (int)afterExp).ToString();
			nextLevelExpLabel.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// OKボタンの表示モード設定.
	/// </summary>
	/// <param name="mode">モード</param>
	private void SetResultOkButtonMode(ResultOkButtonMode mode)
	{
		// The mode is stored even when the label is missing, so OnClickResultOkButton still
		// behaves correctly.
		resultOkButtonMode = mode;

		if (resultOkButtonLabel != null)
		{
			switch (resultOkButtonMode)
			{
			case ResultOkButtonMode.EffectSkip:
				resultOkButtonLabel.text = CommonText.Get("Skip");
				break;
			case ResultOkButtonMode.ResultOk:
			case ResultOkButtonMode.FriendOk:
				resultOkButtonLabel.text = CommonText.Get("OkButtonText");
				break;
			}
		}
	}

	/// <summary>
	/// OKボタンの有効/無効設定.
	/// </summary>
	/// <param name="enable">true 有効 false 無効</param>
	private void setResultOkButtonEnable(bool enable)
	{
		// Does nothing if the OK button was never found in settingUI.
		if (resultOkButton != null)
		{
			resultOkButton.isEnabled = enable;
		}
	}

	/// <summary>
	/// クエストのテンポラリデータ削除.
	/// </summary>
	private void deleteQuestTempData()
	{
		//DBの掃除
		QuestModel model = new QuestModel();
		// Drops the temporary quest tables that Start reads, so it may only run after those reads
		// are done.
		model.DropTempTable();
		model = null;
	}

	/// <summary>
	/// OKボタンクリック時の処理.
	/// </summary>
	public void OnClickResultOkButton()
	{
		// One button, three meanings decided by the current mode.
		switch (resultOkButtonMode)
		{
		case ResultOkButtonMode.EffectSkip:
			// Skipping disables the button; the animation that reaches its end re-enables it in
			// ResultOk mode.
			isSkip = true;
			QuestResultViewInstance.SetShowResultSkipFlag(isSkip);
			setResultOkButtonEnable(false);
			break;
		case ResultOkButtonMode.ResultOk:
			// チュートリアル済フラグ未設定の場合
			if(userStatus.ISTUTORIALDONE == ConstValue.TUTORIAL_INCOMPLETE){
				SingletonMonoBehaviour<FadeSceneLoad>.Instance.LoadLevel("TutorialSecond", 0.5f);
			}else{
				// フレンドリストシーンを見ない場合のシーン遷移先
				FriendListView friendListView = friendRoot.GetComponent<FriendListView>();
				// Without a FriendListView the result screen leaves for Main directly.
				if (friendListView == null)
				{
					Application.LoadLevel("Main");
				}
				else
				{
					FriendListView.TargetMode = FriendMode.QuestClear;
					friendListView.FriendList = friendList;
					resultRoot.SetActive(false);
					friendTitle.SetActive(true);
					friendRoot.SetActive(true);
					// Changing the mode makes the next press leave for Main.
					SetResultOkButtonMode(ResultOkButtonMode.FriendOk);
				}
			}
			break;
		case ResultOkButtonMode.FriendOk:
			Application.LoadLevel("Main");
			break;
		}
	}

	/// <summary>
	/// アバター解放状態
	/// </summary>
	private IEnumerator releaseCharacterDialog()
	{
		// All navigations start at once and each callback raises cnt; the coroutine waits one
		// frame at a time until every callback has run, so it returns at once when the list is
		// empty.
		int cnt = 0;

		if(releaseCharacterIds.Count > 0)
		{
			foreach (int charaId in releaseCharacterIds)
			{
				SingletonMonoBehaviour<NavigationController>.Instance.NavigateSceneForFirst("QuestResult", charaId.ToString(), () =>
				{
					cnt++;
				});
			}
		}
		while(cnt < releaseCharacterIds.Count)
		{
			yield return 0;
		}
	}

	/// <summary>
	/// エリア解放ダイアログ.
	/// </summary>
	private IEnumerator releaseAreaDialog()
	{
		if (isEventQuest)
		{
			// Only ExtraEventOpenCode.Open shows the dialog, and the chain waits until it is
			// closed.
			if (extraOpenStatus == (int)ExtraEventOpenCode.Open)
			{
				bool isEventDialogClose = false;
				CommonDialogs.CreateOneButtonDialogMedium(
					string.Empty,
					CommonText.Get("Message_OpenExtraEvent"),
					CommonText.Get(CloseButtonLabel),
					delegate()
					{
						isEventDialogClose = true;
					});
				while (!isEventDialogClose)
				{
					yield return 0;
				}
			}
			else
			{
				// 現時点では何もしない
			}
		}
		else
		{
				// エリア解放ダイアログ
				if (clearUserQuest != null)
				{
					// For example, AREAID 2 before and 3 after opens the new-area dialog; when
					// either record is missing, no dialog appears.
					afterUserQuest = clearUserQuest.UQUEST;
				}

				// Starts true so the wait loop is skipped when no dialog is opened.
				bool isDialogClose = true;

				if (beforeUserQuest != null && afterUserQuest != null && beforeUserQuest.AREAID < afterUserQuest.AREAID)
				{
					isDialogClose = false;
					CommonDialogs.CreateOneButtonDialogMedium(
						string.Empty,
						CommonText.Get("Message_New_QuestArea"),
						CommonText.Get(CloseButtonLabel),
						delegate()
						{
							isDialogClose = true;
						});
				}

				while (!isDialogClose)
				{
					yield return 0;
				}
		}
	}
}
