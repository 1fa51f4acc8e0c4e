/*
 * Runs the sell confirmation dialog. The Init coroutine registers the footer sell-button handler,
 * loads the dialog and button sprites one after another, sets the localized texts and then hides
 * the dialog. A footer tap adds up the sell prices of the selected cards and may first ask for an
 * extra confirmation. It then shows the dialog with the total and up to ten thumbnails. SellCard
 * sends the selected card IDs to the sell API. resultSellCard hides the dialog, clears the
 * selection, reports the outcome and reloads "CardSell" when the message is closed. sellPrice
 * carries the total from the tap to the success message.
 */
using System.Collections;
using BrireFen.AssetBundleSystem;
using BrireFen.Dialog;
using BrireFen.WebApi;
using UnityEngine;
using System.Collections.Generic;

public class CardSellDialogController : ArcMonoBehaviour
{
	/// <summary>
	/// Names of the sprites loaded from the "UIParts" asset path in Init.
	/// </summary>
	private struct ResourceName
	{
		public const string UIDialogLBackground = "_UI_Dialog_L_Background";
		public const string ButtonYes = "_UI_Dialog_Button_Yes";
		public const string ButtonNo = "_UI_Dialog_Button_No";
		public const string UICardShadowS = "_UI_CardShadow_S";
	}

	/// <summary>
	/// Sell API status values that resultSellCard tells apart. 0 gives the success message, 100
	/// gives the limit-over message, and any other value gives the error message.
	/// </summary>
	private const int CardSellSuccessApiResponse = 0;
	private const int GPOverErrorApiResponse = 100;
	/// <summary>
	/// Number of thumbnail slots filled in showCardDialog, named Thumbnail01 to Thumbnail10.
	/// </summary>
	private const int CARD_SELL_LIMIT_NUM = 10;
	private const string UIAssetPath = "UIParts";
	private const string MessageCommonConfirm = "Message_CommonConfirm";
	private const string MessageConfirmSellCard = "Message_ConfirmSellCard";
	private const string Cancel = "Cancel";
	private const string OK = "OK";

	/// <summary>
	/// Total set on each footer tap with at least one card selected. It is read again in the
	/// success message after the API replies.
	/// </summary>
	private int sellPrice = 0;
	/// <summary>
	/// Kept as a field so resultSellCard can read STATUS from the request that SellCard started.
	/// </summary>
	private SellCardAPIController sellCardAPIController;

	public IEnumerator Init()
	{
		sellPrice = 0;

		// A static action, so the dialog that ran Init last receives the footer's sell taps.
		CardListFooterController.OnCardSellButtonClickAction = onCardSellFooterButtonClick;

		GameObject Obj = gameObject;
		GameObject tmpObj = Obj.SearchChild("ConfirmDialog");

		// 背景画像
		if (tmpObj != null)
		{
			UI2DSprite dialogbg = tmpObj.GetComponent<UI2DSprite>();
			if (dialogbg != null)
			{
				// Each yield return StartCoroutine waits for its sprite load to finish. The loads
				// therefore run in sequence, and HideCardDialog runs only after all three have
				// completed.
				yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.UIDialogLBackground, r => { dialogbg.sprite2D = r; }));
			}
		}

		// タイトル
		tmpObj = Obj.SearchChild("DialogTitle");
		if (tmpObj != null)
		{
			UILabel bginfoLbl = tmpObj.GetComponent<UILabel>();
			if (bginfoLbl != null)
			{
				bginfoLbl.text = CommonText.Get(MessageCommonConfirm);
			}
		}

		// 本文
		tmpObj = Obj.SearchChild("DialogMessage");
		if (tmpObj != null)
		{
			UILabel bginfoLbl = tmpObj.GetComponent<UILabel>();
			if (bginfoLbl != null)
			{
				bginfoLbl.text = CommonText.Get(MessageConfirmSellCard);
			}
		}

		// Btn01
		tmpObj = Obj.SearchChild("Button01Cancel");
		if (tmpObj != null)
		{
			UI2DSprite btnBG = tmpObj.GetComponent<UI2DSprite>();
			if (btnBG != null)
			{
				yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.ButtonNo, r => { btnBG.sprite2D = r; }));
			}
			UILabel btnLbl = tmpObj.SearchChild("Label").GetComponent<UILabel>();
			if (btnLbl != null)
			{
				btnLbl.text = CommonText.Get(Cancel);
			}
		}

		// Btn02
		tmpObj = Obj.SearchChild("Button02OK");
		if (tmpObj != null)
		{
			UI2DSprite btnBG = tmpObj.GetComponent<UI2DSprite>();
			if (btnBG != null)
			{
				yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.ButtonYes, r => { btnBG.sprite2D = r; }));
			}
			UILabel btnLbl = tmpObj.SearchChild("Label").GetComponent<UILabel>();
			if (btnLbl != null)
			{
				btnLbl.text = CommonText.Get(OK);
			}
		}

		// Ends Init with the dialog hidden and the cover turned off.
		HideCardDialog();
	}

	private void onCardSellFooterButtonClick()
	{
		// カードが一枚も選択されていない場合警告を出す
		if (CardListSceneController.SelectedCardSpriteComponentList.Count < 1)
		{
			// With no card selected, a one-button warning is shown and the method returns without
			// changing sellPrice or opening the dialog.
			CommonDialogs.CreateOneButtonDialogMedium(string.Empty, CommonText.Get("Message_NoSelectCard", new string[] { string.Empty }), CommonText.Get("Close"));
			return;
		}

		// Adds up SellPrice over the selection. For example, three cards worth 100, 200 and 50
		// give sellPrice 350, which is shown as "350".
		int s = 0;
		foreach (CardSpriteComponent card in CardListSceneController.SelectedCardSpriteComponentList)
		{
			s += card.CardData.SellPrice;
		}
		sellPrice = s;

		// Set when the Rarity of any selected card, cast to int, is at least 3. The loop does not
		// stop early, but the result is the same.
		bool isCheckRarityTen = false;
		foreach(CardSpriteComponent card in CardListSceneController.SelectedCardSpriteComponentList)
		{
			if((int)card.CardData.Rarity >= 3)
			{
				isCheckRarityTen = true;
			}
		}

		if(isCheckRarityTen)
		{
			// Only the callback passed last opens the sell dialog; the callback argument before it
			// is null. With the flag unset, the dialog opens right away at the else branch.
			CommonDialogs.CreateDoubleButtonDialogMedium(CommonText.Get(MessageCommonConfirm), CommonText.Get("Message_ConfirmChechkRarity") ,CommonText.Get("No"), CommonText.Get("Yes"), null,
				() =>
				{
					showCardDialog(sellPrice.ToString());
				}
			);
		}
		else
		{
			showCardDialog(sellPrice.ToString());
		}
	}

	private void resultSellCard()
	{
		// The dialog is hidden before the selection is cleared, so its thumbnails are not
		// refreshed against an empty list.
		HideCardDialog();

		// カード選択リストを初期化
		CardListSceneController.ClearSelectedCards();

		string message = string.Empty;
		// STATUS is read from the request sent by the latest SellCard call.
		switch(sellCardAPIController.STATUS)
		{
			case CardSellSuccessApiResponse:
				message = CommonText.Get("Message_SellCard", new string[] { sellPrice.ToString()});
				break;

			case GPOverErrorApiResponse:
				// Fills the limit-over message with the localized "Gold" text.
				message = CommonText.Get("Message_LimitOver_GiveToPresentBox", new string[] { CommonText.Get("Gold")});
				break;

			default:
				// The error message includes the numeric status, for example 5 gives "5".
				message = CommonText.Get("Message_Card_SellCardError", new string[] { sellCardAPIController.STATUS.ToString() });
				break;
		}

		CommonDialogs.CreateOneButtonDialogMedium(string.Empty, message, 
			CommonText.Get("Close"), ()=>
			{
				// Closing the message reloads "CardSell". Its InitializeScene clears the selection
				// and resets the footer counters.
				SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("CardSell");
			});
	}
	
	public void SellCard()
	{
		// IDs are taken from the selection as it stands when SellCard is called.
		List<int>  cardIdList = new List<int>();

		foreach(CardSpriteComponent card in CardListSceneController.SelectedCardSpriteComponentList)
		{
			cardIdList.Add(card.CardData.Id);
		}

		sellCardAPIController = new SellCardAPIController(cardIdList);
		// The callback is attached before StartApi, so it is already in place when the request
		// starts.
		sellCardAPIController.RequestMethod = resultSellCard;
		SingletonMonoBehaviour<WebApiController>.Instance.StartApi(sellCardAPIController);
	}

	public void HideCardDialog()
	{
		// 非表示
		SingletonMonoBehaviour<MainSceneController>.Instance.TurnOffCover();
		// The cover is turned off before the dialog object is deactivated, the reverse of the
		// order in showCardDialog.
		this.gameObject.SetActive(false);
	}

	private void showCardDialog(string gold)
	{
		// The cover is turned on before the dialog is activated.
		SingletonMonoBehaviour<MainSceneController>.Instance.TurnOnCover();
		this.gameObject.SetActive(true);

		GameObject obj = this.gameObject;
		GameObject messageObj = obj.SearchChild("DialogMessage");
		if(messageObj != null)
		{
			UILabel messageLabel = messageObj.GetComponent<UILabel>();
			if(messageLabel != null)
			{
				// Inserts the total price string into the confirmation message.
				messageLabel.text = CommonText.Get(MessageConfirmSellCard, gold);
			}
		}

		GameObject gridForThumbnailsObj = obj.SearchChild("GridforThumbnails");
		// For i from 0 to 9, the slot name is formatted with D2, so i = 0 gives "Thumbnail01" and
		// i = 9 gives "Thumbnail10". Slots past the number of selected cards get a null sprite, so
		// thumbnails from an earlier showing do not remain.
		for (int i = 0; i < CARD_SELL_LIMIT_NUM; i++)
		{
			string thumbnailName = string.Format("Thumbnail{0:D2}", i + 1);
			GameObject thumbnailObj = gridForThumbnailsObj.SearchChild(thumbnailName);
			if(thumbnailObj != null)
			{
				UI2DSprite thumbnailUI2DSprite = thumbnailObj.GetComponent<UI2DSprite>();
				if(thumbnailUI2DSprite != null)
				{
					List<CardSpriteComponent> selectCardSpriteComponentList = CardListSceneController.SelectedCardSpriteComponentList;
					if(selectCardSpriteComponentList.Count > i && selectCardSpriteComponentList[i] != null)
					{
						UserCard selectCard = selectCardSpriteComponentList[i].CardData;
						CardSpriteComponent cardSpriteComponent = thumbnailObj.GetComponent<CardSpriteComponent>();
						// Shows the card's small sprite by CardId through the slot's own
						// CardSpriteComponent.
						cardSpriteComponent.SetCardSprite(selectCard.CardId, CardSpriteSize.Small);
					}
					else
					{
						thumbnailUI2DSprite.sprite2D = null;
					}
				}
			}
		}
	}
}
