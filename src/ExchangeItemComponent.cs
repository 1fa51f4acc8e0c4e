/*
 * Drives one row of the exchange list. Awake loads the row's background sprites asynchronously and
 * blanks its labels. Init then fills the row from one exchange record and its item records. Init
 * also stores the exchange, builds payItemMessage and giveItemMessage, and keeps the give item's
 * sprite. The confirmation dialogs read those messages, and the result dialog reads the sprite, so
 * Init must run before a button press does anything. After the exchange request returns,
 * afterExecExchange shows a result dialog whose close reloads the scene.
 */
using System;
using UnityEngine;
using BrireFen.WebApi;
using BrireFen.AssetBundleSystem;
using BrireFen.Dialog;

/// <summary>
/// 交換アイテムコンポーネント
/// </summary>
public class ExchangeItemComponent : ArcMonoBehaviour
{
	/// <summary>
	/// Built by Init with one line per pay item. A newline follows each of the first two lines. It
	/// is passed to both confirmation dialogs as the first message argument.
	/// </summary>
	private string payItemMessage = string.Empty;
	/// <summary>
	/// Set only by a successful Init. OnExchangeButtonClick ignores clicks while it is null.
	/// </summary>
	private BrireFen.WebApi.L_EXCHANGE lExchange;
	/// <summary>
	/// Set only when a give item's sprite finishes loading in Init. The success dialog in
	/// afterExecExchange shows it, so it is null if no give sprite was loaded.
	/// </summary>
	private Sprite giveItemSprite;
	private string giveItemMessage;
	/// <summary>
	/// Created anew for each confirmed exchange. afterExecExchange reads its error code, error
	/// message and present flag.
	/// </summary>
	private ExecExchangeAPIController execExchangeAPIController;

	public GameObject DialogContentPrefab;
	/// <summary>
	/// Format for the give item count label. With ITEMCOUNT 5 it yields "×5".
	/// </summary>
	public string Quantity = "×{0}";

	private const string UiAssetPath = "UIParts";

	/// <summary>
	/// リソース名
	/// </summary>
	private struct ResourceName
	{
		public const string ExchangeItemBackground = "Card_Detail_Background";
		public const string PayItemBackground = "QuestClear_TextBackground_3";
		public const string ExchangeButton = "Sort_Button_OK";
		public const string LabelArea = "_Blank_Blue";
		public const string MaterialArea = "_Blank_White";
	}

	/// <summary>
	/// setup
	/// </summary>
	private void Awake()
	{
		// 交換アイテム
		UI2DSprite backgroundSprite
			= gameObject.GetComponent<UI2DSprite>();
		// Each sprite load runs as a coroutine and assigns the sprite when it arrives, so
		// backgrounds may appear after Awake has returned.
		StartCoroutine(AssetBundleResources.Instance
			.LoadSprite(
				UiAssetPath,
				ResourceName.ExchangeItemBackground,
				(Sprite r) => backgroundSprite.sprite2D = r));

		// 交換商品
		gameObject
			.SearchChild("LabelArea")
			.GetComponentInChildren<UILabel>()
			.text = string.Empty;
		UI2DSprite labelAreaSprite
			= gameObject
			.SearchChild("LabelArea")
			.GetComponent<UI2DSprite>();
		StartCoroutine(AssetBundleResources.Instance
			.LoadSprite(
				UiAssetPath,
				ResourceName.LabelArea,
				(Sprite r) => labelAreaSprite.sprite2D = r));

		// 支払アイテム
		GameObject payItemObj
			= gameObject.SearchChild("PayItem");
		UI2DSprite payItemBackgroundSprite
			= payItemObj.GetComponent<UI2DSprite>();
		StartCoroutine(AssetBundleResources.Instance
			.LoadSprite(
				UiAssetPath,
				ResourceName.PayItemBackground,
				(Sprite r) => payItemBackgroundSprite.sprite2D = r));
		UILabel payItemLabel
			= payItemObj.GetComponentInChildren<UILabel>();
		payItemLabel.text
			= CommonText.Get("ExchangeMaterialText");

		// 交換ボタン
		GameObject exchangeButtonObj
			= gameObject.SearchChild("ExchangeButton");
		UI2DSprite exchangeButtonSprite
			= exchangeButtonObj.GetComponent<UI2DSprite>();
		StartCoroutine(AssetBundleResources.Instance
			.LoadSprite(
				UiAssetPath,
				ResourceName.ExchangeButton,
				(Sprite r) => exchangeButtonSprite.sprite2D = r));
		UILabel exchangeButtonLabel
			= exchangeButtonObj.GetComponentInChildren<UILabel>();
		exchangeButtonLabel.text
			= CommonText.Get("ExchangeButtonText");

		// 必要素材１
		gameObject
			.SearchChild("MaterialArea1")
			.GetComponentInChildren<UILabel>()
			.text = string.Empty;
		UI2DSprite materialAreaSprite1
			= gameObject
				.SearchChild("MaterialArea1")
				.GetComponent<UI2DSprite>();
		StartCoroutine(AssetBundleResources.Instance
			.LoadSprite(
				UiAssetPath,
				ResourceName.MaterialArea,
				(Sprite r) => materialAreaSprite1.sprite2D = r));

		// 必要素材２
		gameObject
			.SearchChild("MaterialArea2")
			.GetComponentInChildren<UILabel>()
			.text = string.Empty;
		UI2DSprite materialAreaSprite2
			= gameObject
				.SearchChild("MaterialArea2")
				.GetComponent<UI2DSprite>();
		StartCoroutine(AssetBundleResources.Instance
			.LoadSprite(
				UiAssetPath,
				ResourceName.MaterialArea,
				(Sprite r) => materialAreaSprite2.sprite2D = r));

		// 必要素材３
		gameObject
			.SearchChild("MaterialArea3")
			.GetComponentInChildren<UILabel>()
			.text = string.Empty;
		UI2DSprite materialAreaSprite3
			= gameObject
				.SearchChild("MaterialArea3")
				.GetComponent<UI2DSprite>();
		StartCoroutine(AssetBundleResources.Instance
			.LoadSprite(
				UiAssetPath,
				ResourceName.MaterialArea,
				(Sprite r) => materialAreaSprite3.sprite2D = r));

		// 残数テキストラベル
		gameObject
			.SearchChild("RemainText")
			.SearchChild("RemainCountLabel")
			.GetComponent<UILabel>()
			.text = string.Empty;

		// 有効期限テキストラベル
		gameObject
			.SearchChild("RemainText")
			.SearchChild("RemainTimeLabel")
			.GetComponent<UILabel>()
			.text = string.Empty;
	}

	/// <summary>
	/// 交換アイテムパラメータをセットアイテム
	/// </summary>
	/// <param name="exchange">交換データ</param>
	/// <param name="exchangeItem">交換アイテムデータ</param>
	public void Init(BrireFen.WebApi.L_EXCHANGE exchange, BrireFen.WebApi.L_EXCHANGE_ITEM[] exchangeItem)
	{
		// When either argument is null, nothing changes. lExchange and both messages keep whatever
		// an earlier Init left.
		if (exchange != null && exchangeItem != null)
		{
			lExchange = exchange;

			UI2DSprite giveItemSprite
				= gameObject.SearchChild("GiveItem").GetComponent<UI2DSprite>();
			UILabel labelAreaLabel
				= gameObject.SearchChild("LabelArea").GetComponentInChildren<UILabel>();
			UILabel remainCountLabel
				= gameObject.SearchChild("RemainText").SearchChild("RemainCountLabel").GetComponent<UILabel>();
			UILabel remainTimeLabel
				= gameObject.SearchChild("RemainText").SearchChild("RemainTimeLabel").GetComponent<UILabel>();
			UILabel quantityLabel
				= gameObject.SearchChild("Quantity").GetComponentInChildren<UILabel>();
			// Both messages and all three material labels are cleared first, so a row reused for
			// another exchange does not keep old text.
			giveItemMessage = string.Empty;
			payItemMessage = string.Empty;
			for (int matIdx = 1; matIdx <= 3; matIdx++)
			{
				gameObject
					.SearchChild("MaterialArea" + matIdx)
					.GetComponentInChildren<UILabel>()
					.text = string.Empty;
			}

			// 表示
			int payIndex = 0;
			// Items are handled in array order. Give items set the main label, count and sprite.
			// Pay items fill MaterialArea1, 2 and 3 in turn. Other types are skipped.
			for (int itemIdx = 0; itemIdx < exchangeItem.Length; itemIdx++)
			{
				switch ((ExchangeItemType)exchangeItem[itemIdx].EXCHANGEITEMTYPE)
				{
					// 配布
					case ExchangeItemType.Give:
						if (!string.IsNullOrEmpty(exchangeItem[itemIdx].ASSETPATH) &&
								!string.IsNullOrEmpty(exchangeItem[itemIdx].ASSETNAME))
						{
							// The lambda sets both the on-screen sprite and the giveItemSprite
							// field. The local of the same name is the UI2DSprite component, while
							// the field holds the Sprite.
							StartCoroutine(AssetBundleResources.Instance
								.LoadSprite(
									exchangeItem[itemIdx].ASSETPATH,
									exchangeItem[itemIdx].ASSETNAME,
									(Sprite r) => giveItemSprite.sprite2D
										= this.giveItemSprite = r));
							quantityLabel.text
								= string.Format(
									Quantity,
									exchangeItem[itemIdx].ITEMCOUNT);

							labelAreaLabel.text = exchangeItem[itemIdx].ITEMNAME;
						}

						// Items after the first are joined with a comma. Gem with count 10 and
						// unit pcs, then Coin with count 3 and unit g, give "Gem 10pcs,Coin 3g".
						giveItemMessage += !string.IsNullOrEmpty(giveItemMessage) ? "," : string.Empty;
						giveItemMessage
							+= string.Format(
								"{0} {1}{2}",
								exchangeItem[itemIdx].ITEMNAME,
								exchangeItem[itemIdx].ITEMCOUNT,
								exchangeItem[itemIdx].ITEMUNIT);
						break;

					// 支払い
					case ExchangeItemType.Pay:
						// payIndex counts pay items from 1 and picks the MaterialArea child by
						// name, activating that area.
						payIndex++;
						this.gameObject
							.SearchChild("MaterialArea" + payIndex)
							.SetActive(true);
						var label
							= this.gameObject
							.SearchChild("MaterialArea" + payIndex)
							.GetComponentInChildren<UILabel>();
						label.text
							= exchangeItem[itemIdx].ITEMNAME + " "
							+ exchangeItem[itemIdx].ITEMCOUNT + exchangeItem[itemIdx].ITEMUNIT;
						// The first two pay texts get a trailing newline and the third does not.
						// With exactly two pay items, the message ends in a newline.
						if (payIndex < 3)
						{
							payItemMessage += label.text + "\n";
						}
						else
						{
							payItemMessage += label.text;
						}

						break;

					default:
						break;
				}
			}

			// 交換料有効期限
			string remainTimeText = null;
			string endDateTimeText = string.Empty;
			// The end moment comes from ENDDATE and ENDTIME. Both together give "date time".
			// ENDDATE alone parses as that date at midnight. ENDTIME alone is placed on today's
			// local date. With neither, the text stays empty and no remaining time is shown.
			if (!string.IsNullOrEmpty(exchange.ENDDATE))
			{
				endDateTimeText = exchange.ENDDATE;
			}

			if (!string.IsNullOrEmpty(exchange.ENDTIME))
			{
				if (string.IsNullOrEmpty(endDateTimeText))
				{
					endDateTimeText = System.DateTime.Now.ToString("yyyy-MM-dd");
				}
				endDateTimeText = endDateTimeText + " " + exchange.ENDTIME;
			}
			DateTime endDateTime;
			if (!string.IsNullOrEmpty(endDateTimeText)
				&& DateTime.TryParse(endDateTimeText, out endDateTime))
			{
				var timeSpan = endDateTime - DateTime.Now;
				// Only the largest non-zero unit is shown. A span of 2 days 5 hours gives LeftDay
				// with 2, 3 hours 10 minutes gives LeftHour with 3, and 45 minutes gives
				// LeftMinute with 45. A span under one minute, or one already past, falls through
				// to EndExchange.
				if (timeSpan.Days > 0)
				{
					remainTimeText = CommonText.Get("LeftDay", new string[] {timeSpan.Days.ToString()});
				}
				else if (0 < timeSpan.Hours && timeSpan.Hours < 24)
				{
					remainTimeText = CommonText.Get("LeftHour", new string[] {timeSpan.Hours.ToString()});
				}
				else if (0 < timeSpan.Minutes && timeSpan.Minutes <= 59)
				{
					remainTimeText = CommonText.Get("LeftMinute", new string[] {timeSpan.Minutes.ToString()});
				}
				else
				{
					remainTimeText = CommonText.Get("EndExchange");
				}
			}

			// 残数
			string remainCount = null;
			// A count of zero or below becomes null, which setRemainText turns into an empty
			// label.
			if (exchange.EXCHANGECOUNT > 0)
			{
				remainCount = exchange.EXCHANGECOUNT.ToString();
			}
			else
			{
				remainCount = null;
			}

			setRemainText(remainTimeText, remainCount);
		}
	}

	/// <summary>
	/// 残数設定
	/// </summary>
	/// <param name="remainTimeText">期限</param>
	/// <param name="remainCount">購入回数</param>
	private void setRemainText(string remainTimeText, string remainCount)
	{
		// If RemainText is missing, both labels keep their current text.
		GameObject obj = gameObject.SearchChild("RemainText");
		if (obj != null)
		{
			// 期限
			UILabel label = obj.SearchChild("RemainTimeLabel").GetComponent<UILabel>();
			// A null or empty value clears the label. Otherwise the value is wrapped in its own
			// common-text template.
			if (string.IsNullOrEmpty(remainTimeText))
			{
				label.text = string.Empty;
			}
			else
			{
				label.text = CommonText.Get("ExchangeRemainTimeText", new string[] {remainTimeText});
			}

			// 購入回数
			label = obj.SearchChild("RemainCountLabel").GetComponent<UILabel>();
			if (string.IsNullOrEmpty(remainCount))
			{
				label.text = string.Empty;
			}
			else
			{
				label.text = CommonText.Get("LeftCount", new string[] {remainCount});
			}
		}
	}

	private void afterExecExchange()
	{
		// 実行後メッセージ表示を閉じてゲーム画面に戻る
		EventDelegate.Callback closeEvent = () =>
		{
			// Used for the dialog button and the back key alike. It reloads the scene through
			// MainSceneController.
			SingletonMonoBehaviour<MainSceneController>.Instance.ReloadScene();
		};

		// A non-zero ERRCODE shows the server's ERRMSG in a one-button dialog. Zero shows the
		// larger dialog built from the give item's sprite and a result message.
		if (execExchangeAPIController.ERRCODE != 0)
		{
			CommonDialogs.CreateOneButtonDialogMedium(
				CommonText.Get("ExchangeResult_DialogTitle"),
				execExchangeAPIController.ERRMSG,
				CommonText.Get("OK"),
				closeEvent);
		}
		else
		{
			string message = string.Empty;
			// ISGIVEPRESENT equal to 1 selects the LimitOver text instead of the normal result
			// text.
			if (execExchangeAPIController.ISGIVEPRESENT == 1)
			{
				message = CommonText.Get("Message_ExchangeResult_LimitOver");
			}
			else
			{
				message = CommonText.Get("Message_ExchangeResult");
			}
			var dialogContent = createDialogContent(giveItemSprite, message);
			CommonDialogs.CreateAdvanceDialogLarge(
				dialogContent,
				CommonText.Get("ConfirmExchange_DialogTitle"),
				CommonText.Get("OK"),
				closeEvent);
		}

		// backkeyで終了ダイアローグを出さない
		AndroidBackKeyComponent.BackKeyAction = () =>
		{
			// The back key now runs the same close callback as the dialog's OK button.
			closeEvent();
		};

	}

	/// <summary>
	/// 交換ボタンが押下されたら
	/// </summary>
	public void OnExchangeButtonClick()
	{
		// Without a successful Init there is no exchange id, so the click is ignored.
		if (lExchange != null)
		{
			// The two-button confirm shows the message only (the advance dialog has one button).
			var dialogContent =
				CommonText.Get("Message_ConfirmExchange", new string[] {payItemMessage, giveItemMessage});
			CommonDialogs.CreateDoubleButtonDialogMedium(
				CommonText.Get("ConfirmExchange_DialogTitle"),
				dialogContent,
				CommonText.Get("ConfirmExchange_NoButtonText"),
				CommonText.Get("ConfirmExchange_YesButtonText"),
				null,
				() =>
				{
					// A fresh controller is built for this row's EXCHANGEID, its completion is
					// routed to afterExecExchange, the request is started and the screen cover is
					// turned on.
					execExchangeAPIController = new ExecExchangeAPIController(lExchange.EXCHANGEID);
					// RequestMethod is assigned before StartApi, so the callback is in place when
					// the response arrives.
					execExchangeAPIController.RequestMethod = afterExecExchange;
					SingletonMonoBehaviour<WebApiController>
						.Instance
						.StartApi(execExchangeAPIController);
					SingletonMonoBehaviour<MainSceneController>
						.Instance
						.TurnOnCover();
				});
		}
	}

	private GameObject createDialogContent(Sprite itemSprite, string message)
	{
		// Each call instantiates a new copy of DialogContentPrefab, so the prefab must be assigned
		// before a successful exchange. The active copy is returned for the dialog to show.
		GameObject trs = GameObject.Instantiate(this.DialogContentPrefab);

		UI2DSprite itemImage = trs.SearchChild("Item").GetComponent<UI2DSprite>();
		itemImage.sprite2D = itemSprite;

		UILabel msg = trs.SearchChild("Message").GetComponent<UILabel>();
		msg.text = message;

		trs.SetActive(true);
		return trs;
	}

	/// <summary>
	/// バージョンBの交換画面から: その表 (L_EXCHANGE, L_EXCHANGE_ITEM) を同じように表示する
	/// </summary>
	public void Init(L_EXCHANGE exchange, L_EXCHANGE_ITEM[] exchangeItem)
	{
		// Copies each field of the other exchange and item types into the BrireFen.WebApi types,
		// then calls the main Init. A null argument stays null, so the main Init then changes
		// nothing.
		Init(
			exchange == null ? null : new BrireFen.WebApi.L_EXCHANGE(exchange.EXCHANGE_ID, exchange.EVENT_TYPE, exchange.START_DATE, exchange.START_TIME, exchange.END_DATE, exchange.END_TIME, exchange.EXCHANGE_COUNT),
			exchangeItem == null ? null : Array.ConvertAll(exchangeItem, item => new BrireFen.WebApi.L_EXCHANGE_ITEM(item.EXCHANGE_ID, item.EXCHANGE_ITEM_TYPE, item.ITEM_NAME, item.ITEM_COUNT, item.ITEM_UNIT, item.ASSET_PATH, item.ASSET_NAME)));
	}

	/// <summary>
	/// バージョンBの交換: nCount 回の交換を確かめてから行い、交換画面を読み直す
	/// </summary>
	public void confirmExchangeDialog(int nExchangeId, int nCount)
	{
		// The message reuses payItemMessage and giveItemMessage from the last Init. nCount goes
		// only to the API call and is not shown.
		var dicParam = new System.Collections.Generic.Dictionary<string, string>();
		dicParam.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get("ConfirmExchange_DialogTitle"));
		dicParam.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("Message_ConfirmExchange", payItemMessage, giveItemMessage));
		dicParam.Add(MC_WindowMng.KEY_L_BTN, Singleton<MC_CommonText>.getInstance.Get("ConfirmExchange_NoButtonText"));
		dicParam.Add(MC_WindowMng.KEY_R_BTN, Singleton<MC_CommonText>.getInstance.Get("ConfirmExchange_YesButtonText"));
		// Opens Win_ExchangeConfirm in CHANGE mode with two buttons. The first callback closes the
		// window and sends the exchange, and the second only closes it.
		Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_ExchangeConfirm", dicParam, MC_WindowMng.E_BTN_TYPE.TWO, 0,
			(go, eBtnType) =>
			{
				Singleton<MC_WindowMng>.getInstance.closeWindow();
				// The API is registered under the name ExecExchangeAPI and then requested by that
				// same name, so both strings must match.
				Singleton<MC_ApiMng>.getInstance.createApi("ExecExchangeAPI", new ExecExchangeAPI(nExchangeId, nCount, bConnect =>
				{
					if (bConnect)
					{
						// On a successful connection, the object named Exchange is found and its
						// Exchange component reloads. When bConnect is false, nothing is
						// refreshed.
						GameObject.Find("Exchange").GetComponent<Exchange>().reload();
					}
				}));
				Singleton<MC_ApiMng>.getInstance.request("ExecExchangeAPI");
			},
			(go, eBtnType) => Singleton<MC_WindowMng>.getInstance.closeWindow());
	}
}
