/*
 * Runs the exchange scene. InitializeScene requests either the normal or the event exchange list,
 * chosen by a static mode flag. The API callback fills a scroll view table with one
 * ExchangeItemComponent row per exchange record, or shows a no-item dialog when either list is
 * empty. The option button flips the static mode and reloads the scene, so the next initialization
 * fetches the other list. Table children are reused, and new ones are added only when there are
 * fewer than records. isWaitInitEnd is false from the start of initialization until the rows are
 * laid out.
 */
using UnityEngine;
using System.Collections.Generic;
using BrireFen.WebApi;
using BrireFen.AssetBundleSystem;

/// <summary>
/// 交換シーン
/// </summary>
public class ExchangeSceneController : SceneController
{

	/// <summary>
	/// 交換アイテムプレハブのパス
	/// </summary>
	private const string ExchangeItemPrefabPath = "Exchange/Prefabs/ExchangeItem";
	/// <summary>
	/// 交換ダイアログコンテンツプレハブのパス
	/// </summary>
	private const string ExchangeDialogContent = "Exchange/Prefabs/ExchangeDialogContent";
	/// <summary>
	/// 交換アセットパス
	/// </summary>
	private const string UiAssetPath = "UIParts";
	/// <summary>
	/// 交換アイテムが０件の場合に使われる背景スプライト
	/// </summary>
	private const string NoItemDialogBackgroundSprite = "_UI_Dialog_S_Background";

	/// <summary>
	/// 交換アイテム一覧スクロールビュー
	/// </summary>
	private UIScrollView exchangeItemScrollView;

	/// <summary>
	/// 交換アイテム表エレメント
	/// </summary>
	private UITable exchangeItemTable;

	/// <summary>
	/// 交換リスト取得API
	/// </summary>
	private GetExchangeListAPIController getExchangeListAPIController;

	/// <summary>
	/// イベント交換リスト取得API
	/// </summary>
	private GetEventExchangeListAPIController getEventExchangeListAPIController;

	/// <summary>
	/// 交換アイテムプレハブ
	/// </summary>
	private GameObject exchangeItemPrefab;

	/// <summary>
	/// 交換ダイアログコンテンツプレハブ
	/// </summary>
	private GameObject exchangeDialogContentPrefab;

	/// <summary>
	/// 交換アイテムが無いダイアログオブジェクト
	/// </summary>
	private GameObject noItemDialoObj;

	/// <summary>
	/// 戻るボタンが押下されたかのフラグ
	/// </summary>
	private bool isBackButton;

	/// <summary>
	/// Static so the mode chosen by the option button is still set when InitializeScene runs after
	/// ReloadScene. It starts as Normal.
	/// </summary>
	private static ExchangeEventType eventType = ExchangeEventType.Normal;


	private void Awake()
	{
		// Looks up the scroll view, its table, both prefabs from Resources and the no-item dialog
		// once. Later methods use these without checking them again.
		exchangeItemScrollView = gameObject.SearchChild("ScrollView").GetComponent<UIScrollView>();
		exchangeItemTable = exchangeItemScrollView.gameObject.SearchChild("Table").GetComponent<UITable>();
		exchangeItemPrefab = (GameObject)Resources.Load(ExchangeItemPrefabPath);
		exchangeDialogContentPrefab = (GameObject)Resources.Load(ExchangeDialogContent);
		noItemDialoObj = gameObject.SearchChild("NoItemDialog");
	}


	/// <summary>
	/// 戻るボタンが押下された
	/// </summary>
	public override void OnBackButtonClick()
	{
		// isBackButton blocks repeated presses while a change to MyRoom is requested. It is
		// cleared only when ChangeScene returns false, so a refused change allows another try.
		if (!isBackButton)
		{
			isBackButton = true;
			if (!SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("MyRoom"))
			{
				isBackButton = false;
			}
		}
	}


	/// <summary>
	/// オプションボタンが押下された。(イベント交換ボタン or 通常交換ボタン)
	/// </summary>
	public override void OnOptionButtonClick()
	{
		// Toggles the mode, so Normal becomes Event and Event becomes Normal, then reloads so
		// InitializeScene requests the other list.
		int newEventType = 0;
		if (eventType == ExchangeEventType.Normal)
		{
			newEventType = (int)ExchangeEventType.Event;
		}
		else
		{
			newEventType = (int)ExchangeEventType.Normal;
		}
		eventType = (ExchangeEventType)newEventType;
		SingletonMonoBehaviour<MainSceneController>.Instance.ReloadScene();
	}



	/// <summary>
	/// sceneを初期化する
	/// </summary>
	public override void InitializeScene()
	{
		isWaitInitEnd = false;
		setOptionButtonLabel();
		SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();
		SingletonMonoBehaviour<CommonRootController>.Instance.TurnOnOptionButton();

		// 交換リストAPIをリクエスト
		switch (eventType)
		{
			// Only one API controller is created per initialization, and each callback reads lists
			// from its own controller.
			case ExchangeEventType.Normal:
				getExchangeListAPIController = new GetExchangeListAPIController();
				getExchangeListAPIController.RequestMethod = afterGetExchangeListApi;
				SingletonMonoBehaviour<WebApiController>
					.Instance
					.StartApi(getExchangeListAPIController);
				break;
			case ExchangeEventType.Event:
				getEventExchangeListAPIController = new GetEventExchangeListAPIController();
				getEventExchangeListAPIController.RequestMethod = afterGetEventExchangeListApi;
				SingletonMonoBehaviour<WebApiController>
					.Instance
					.StartApi(getEventExchangeListAPIController);
				break;
		}
	}

	/// <summary>
	/// sceneを終了する前に行う
	/// </summary>
	public override void FinalizeScene()
	{
	}

	/// <summary>
	/// 交換リストAPI取得後
	/// </summary>
	private void afterGetExchangeListApi()
	{
		createExchangeItems(getExchangeListAPIController.LEXCHANGE, getExchangeListAPIController.LEXCHANGEITEM);
	}


	/// <summary>
	/// イベント交換リストAPI取得後
	/// </summary>
	private void afterGetEventExchangeListApi()
	{
		createExchangeItems(getEventExchangeListAPIController.LEXCHANGE, getEventExchangeListAPIController.LEXCHANGEITEM);
	}

	/// <summary>
	/// 交換アイテムオブジェクトのインスタンス生成
	/// </summary>
	private void createExchangeItems(List<BrireFen.WebApi.L_EXCHANGE> exchangeList, List<BrireFen.WebApi.L_EXCHANGE_ITEM> exchangeItemList)
	{
		// If either list is null or empty, the table is hidden and the no-item dialog shown.
		// Otherwise rows are built for the exchange records.
		if ((exchangeList == null || exchangeList.Count == 0)
			 || (exchangeItemList == null	|| exchangeItemList.Count == 0))
		{
			exchangeItemTable.gameObject.SetActive(false);
			showNoItemDialog();
		}
		else
		{
			exchangeItemTable.gameObject.SetActive(true);
			hideNoItemDialog();
			// Grows the table to at least one child per exchange, reusing existing children.
			createExchangeItemObject(exchangeList.Count);

			GameObject exchangeItemObj = null;
			ExchangeItemComponent exchangeItemComponent = null;
			List<BrireFen.WebApi.L_EXCHANGE_ITEM> lExchangeItem = null;

			// Walks every table child, including children left from a longer earlier list. Any
			// child past exchangeList.Count, or whose record is null, is deactivated.
			for (int exchangeCount = 0; exchangeCount < exchangeItemTable.children.Count; exchangeCount++)
			{
				exchangeItemObj = exchangeItemTable.children[exchangeCount].gameObject;
				if (exchangeCount < exchangeList.Count && exchangeList[exchangeCount] != null)
				{
					// 交換IDから交換アイテムリストを抽出
					lExchangeItem
						= exchangeItemList.FindAll(
							data => data.EXCHANGEID == exchangeList[exchangeCount].EXCHANGEID);

					// FindAll matches items by EXCHANGEID. With exchanges 1 and 2 and items for
					// ids 1, 1 and 2, the first row gets two items and the second gets one.
					if (lExchangeItem != null)
					{
						exchangeItemObj.SetActive(true);

						exchangeItemComponent = exchangeItemObj.GetComponent<ExchangeItemComponent>();
						if (exchangeItemComponent != null)
						{
							// The prefab is handed over with each Init so the row can build its
							// result dialog content after an exchange.
							exchangeItemComponent.DialogContentPrefab = this.exchangeDialogContentPrefab;
							exchangeItemComponent.Init(exchangeList[exchangeCount], lExchangeItem.ToArray());
						}
					}
					else
					{
						exchangeItemObj.SetActive(false);
					}
				}
				else
				{
					exchangeItemObj.SetActive(false);
				}
			}
			exchangeItemTable.Reposition();
		}

		// Runs on both branches, resetting the scroll position before isWaitInitEnd becomes true.
		exchangeItemScrollView.ResetPosition();
		isWaitInitEnd = true;
	}


	/// <summary>
	/// ボタンのラベルをセットする
	/// </summary>
	private void setOptionButtonLabel()
	{
		// The label names the mode the button switches to, not the current one.
		switch (eventType)
		{
			case ExchangeEventType.Event:
				SingletonMonoBehaviour<CommonRootController>.Instance.SetLavelOnOpitonButton(CommonText.Get("Exchange_ListTypeBtn_Normal"));
				break;
			case ExchangeEventType.Normal:
				SingletonMonoBehaviour<CommonRootController>.Instance.SetLavelOnOpitonButton(CommonText.Get("Exchange_ListTypeBtn_Event"));
				break;
		}
	}


	/// <summary>
	/// 必要な数の交換アイテムオブジェクトを作成する
	/// </summary>
	/// <param name="num">交換数</param>
	private void createExchangeItemObject(int num)
	{
		// Children are added from the current count up to num and named ExchangeItem plus their
		// index. A table with enough children gets none.
		if (exchangeItemTable.children.Count < num)
		{
			GameObject tableObj = exchangeItemTable.gameObject;
			GameObject newObj = null;
			for (int childIndex = exchangeItemTable.children.Count; childIndex < num; childIndex++)
			{
				newObj = Instantiate(exchangeItemPrefab, tableObj);
				newObj.name = "ExchangeItem" + childIndex;
			}
			exchangeItemTable.Reposition();
		}
	}

	/// <summary>
	/// 交換アイテムがないダイアログを表示する
	/// </summary>
	private void showNoItemDialog()
	{
		setupNoItemDialog();
		noItemDialoObj.SetActive(true);
	}


	/// <summary>
	/// 交換アイテムがないダイアログを非表示にする
	/// </summary>
	private void hideNoItemDialog()
	{
		noItemDialoObj.SetActive(false);
	}


	/// <summary>
	/// 交換アイテムがないダイアログのセットアップ
	/// </summary>
	private void setupNoItemDialog()
	{
		// The text and background are set only when the dialog object and each component exist.
		// The background sprite arrives asynchronously.
		if (noItemDialoObj != null)
		{
			// テキストラベルに文言をセット
			var label = noItemDialoObj.SearchChild("Label").GetComponent<UILabel>();
			if (label != null)
			{
				label.text = CommonText.Get("Message_NoExchangeItem");
			}

			// 背景画像をセット
			var sprite = noItemDialoObj.GetComponent<UI2DSprite>();
			if (sprite != null)
			{
				StartCoroutine(AssetBundleResources.Instance
					.LoadSprite(
						UiAssetPath,
						NoItemDialogBackgroundSprite,
					(Sprite r) => sprite.sprite2D = r));
			}
		}
	}
}
