using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// MC_User の続き: 所持数・コストの上限確認と, その案内から各画面へ移る処理
/// </summary>
public partial class MC_User
{
	/**
	 * デバイス本体のデータを確認し、有効なデータかどうかを確認する
	 */
	public static bool CheckLimitOver()
	{
		bool result = false;

		//表示用メッセージ
		string title = string.Empty;
		string message = string.Empty;

		//所持カード数の確認
		result = isCardCountcheck();
		if (!result)
		{
			message = Singleton<MC_CommonText>.getInstance.Get("Card") + Singleton<MC_CommonText>.getInstance.Get("MessageOver") + "\n" +
					  Singleton<MC_CommonText>.getInstance.Get("YouMayExpandBoxOrDecreaseCard");
			title = Singleton<MC_CommonText>.getInstance.Get("Card") + Singleton<MC_CommonText>.getInstance.Get("Over");

			Dictionary<string, string> pKeys = new Dictionary<string, string>();
			pKeys.Add(MC_WindowMng.KEY_TITLE, title);
			pKeys.Add(MC_WindowMng.KEY_MESSAGE, message);
			pKeys.Add(MC_WindowMng.KEY_L_BTN, Singleton<MC_CommonText>.getInstance.Get("Cancel"));
			pKeys.Add(MC_WindowMng.KEY_R_BTN, Singleton<MC_CommonText>.getInstance.Get("Title_CardMenu"));
			// The card and costume count dialogs have two buttons, and both buttons are handled by
			// onWindowClick.
			Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_ErrorCardCount", pKeys, MC_WindowMng.E_BTN_TYPE.TWO, 0f,
				onWindowClick, onWindowClick, null, null);
			return false;

		}

		//所持相棒アイテム数の確認
		result = isAvatarItemCountcheck();
		if (!result)
		{
			message = Singleton<MC_CommonText>.getInstance.Get("Costume_ItemCount") + Singleton<MC_CommonText>.getInstance.Get("MessageOver") + "\n" +
					  Singleton<MC_CommonText>.getInstance.Get("YouMayExpandBoxOrDecreaseCostume");
			title = Singleton<MC_CommonText>.getInstance.Get("Costume_ItemCount") + Singleton<MC_CommonText>.getInstance.Get("Over");

			Dictionary<string, string> pKeys = new Dictionary<string, string>();
			pKeys.Add(MC_WindowMng.KEY_TITLE, title);
			pKeys.Add(MC_WindowMng.KEY_MESSAGE, message);
			pKeys.Add(MC_WindowMng.KEY_L_BTN, Singleton<MC_CommonText>.getInstance.Get("Cancel"));
			pKeys.Add(MC_WindowMng.KEY_R_BTN, Singleton<MC_CommonText>.getInstance.Get("Title_CostumeMenu"));
			Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_ErrorAvatarItemCount", pKeys, MC_WindowMng.E_BTN_TYPE.TWO, 0f,
				onWindowClick, onWindowClick, null, null);
			return false;

		}

		//カードのC数の確認
		result = isCardDeckCostcheck();
		if (!result)
		{
			message = Singleton<MC_CommonText>.getInstance.Get("CardCount") + Singleton<MC_CommonText>.getInstance.Get("MessageOver") + "\n" ;
			title = Singleton<MC_CommonText>.getInstance.Get("CardCount") + Singleton<MC_CommonText>.getInstance.Get("Over");

			Dictionary<string, string> pKeys = new Dictionary<string, string>();
			pKeys.Add(MC_WindowMng.KEY_TITLE, title);
			pKeys.Add(MC_WindowMng.KEY_MESSAGE, message);
			pKeys.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("DeckEdit"));
			// The cost dialogs have one centre button, wired to the centre callback slot.
			Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_ErrorCardDeckCost", pKeys, MC_WindowMng.E_BTN_TYPE.ONE, 0f, 
				null, null, onWindowClick, null);
			return false;
		}

		//相棒Cの確認
		result = isAvatarCostcheck();
		if (!result)
		{
			message = Singleton<MC_CommonText>.getInstance.Get("Costume_CostLabel") + Singleton<MC_CommonText>.getInstance.Get("MessageOver") + "\n";
			title = Singleton<MC_CommonText>.getInstance.Get("Costume_CostLabel") + Singleton<MC_CommonText>.getInstance.Get("Over");

			Dictionary<string, string> pKeys = new Dictionary<string, string>();
			pKeys.Add(MC_WindowMng.KEY_TITLE, title);
			pKeys.Add(MC_WindowMng.KEY_MESSAGE, message);
			pKeys.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Costume_Change"));
			Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_ErrorAvatarCost", pKeys, MC_WindowMng.E_BTN_TYPE.ONE, 0f, 
				null, null, onWindowClick, null);
			return false;
		}

		return true;

	}

	//カードの所持数の確認
	private static bool isCardCountcheck()
	{
		List<L_CARD> lListCard = Singleton<MC_LocalData>.getInstance.loadData<L_CARD>(null, MC_LocalData.E_CONDITION.AND);
		// Counts every stored card row. Failing means strictly above CARD_MAX, so a count equal to
		// CARD_MAX passes.
		if (lListCard.Count > MC_User.cU_Status.CARD_MAX)
		{
			return false;
		}

		return true;
	}

	//デッキのコストが所持数を超えていないかの確認
	private static bool isCardDeckCostcheck()
	{
		List<U_DECK_STATUS> lListU_DeckStatus = new List<U_DECK_STATUS>();
		foreach (U_DECK_STATUS uDeckStatus in Singleton<MC_GameData>.getInstance.listU_DeckStatus)
		{
			// Only the main deck is checked. If no deck matches MAIN_DECK_ID, the check passes.
			if (uDeckStatus.DECK_ID == MC_User.cU_Status.MAIN_DECK_ID)
			{
				lListU_DeckStatus.Add(uDeckStatus);
				break;
			}
		}
		if (lListU_DeckStatus.Count > 0 && lListU_DeckStatus[0].COST_TOTAL > MC_User.cU_Status.CARD_COST_MAX)
		{
			return false;
		}

		return true;
	}

	//相棒アイテムの所持数の確認
	private static bool isAvatarItemCountcheck()
	{
		List<L_USER_AVATAR_ITEM> lListUserAvatarItem = new List<L_USER_AVATAR_ITEM>();

		List<L_USER_AVATAR_ITEM> lListUserAvaterItem = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(null, MC_LocalData.E_CONDITION.AND);
		foreach (L_USER_AVATAR_ITEM Item in lListUserAvaterItem)
		{
			// Only items in the NORMAL or EQUIP state that belong to the configured user count
			// toward COSTUME_MAX.
			if (Item.STATUS == (int)MC_Const.ITEM_OWN_ENUM.NORMAL || Item.STATUS == (int)MC_Const.ITEM_OWN_ENUM.EQUIP)
			{
				// sUserId must be numeric, or int.Parse throws.
				if (Item.USER_ID == int.Parse(Singleton<MC_Config>.getInstance.sUserId))
				{
					lListUserAvatarItem.Add(Item);
				}
			}
		}
		if (lListUserAvatarItem.Count > MC_User.cU_Status.COSTUME_MAX)
		{
			return false;
		}

		return true;
	}

	//相棒のコスト+セットアイテムのコストが所持数を超えていないかの確認 （レベルアップにより、必要なC数が増えた方の処理）
	private static bool isAvatarCostcheck()
	{
		List<L_USER_AVATAR> lListUserAvatar = new List<L_USER_AVATAR>();
		foreach (L_USER_AVATAR userAvatar in Singleton<MC_GameData>.getInstance.listL_UserAvatar)
		{
			if (userAvatar.IS_ACTIVE == (int)MC_Const.DATA_STATUS.DATA_OK && // 使用中の相棒を検索する
				userAvatar.USER_ID == int.Parse(Singleton<MC_Config>.getInstance.sUserId))
			{
				lListUserAvatar.Add(userAvatar);
				break;
			}
		}
		// Having no active avatar for this user counts as a failure, so CheckLimitOver shows the
		// avatar cost dialog.
		if (lListUserAvatar.Count == 0)
		{
			return false;
		}

		if ( lListUserAvatar[0].AVATAR_COSTS > MC_User.cU_Status.AVATAR_COST_MAX)
		{
			return false;
		}

		return true;
	}

	//共通ボタンイベント
	public static void onWindowClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType)
	{
		Home home = GameObject.Find("Home").GetComponent<Home>();

		// The case is chosen by the window's object name, so these names must match the prefab
		// names passed to addCommonPrefab.
		switch (go.name)
		{
			case "Win_ErrorCardCount":
				Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
				Singleton<MC_WindowMng>.getInstance.closeWindow(0);

				// Button type ONE leads to the card menu. Any other button leads to My Page.
				if (eBtnType == MC_WindowMng.E_BTN_TYPE.ONE)
				{
					//クエスト画面を非表示にする
					GameObject goQuestAreaSelect = GameObject.Find("QuestAreaSelect");
					if (goQuestAreaSelect != null)
					{
						goQuestAreaSelect.GetComponent<QuestAreaSelect>().SetActOut();
					}
					GameObject goQuestStageSelect = GameObject.Find("QuestStageSelect");
					if (goQuestStageSelect != null)
					{
						goQuestStageSelect.GetComponent<QuestStageSelect>().SetActOut();
					}

					home.changePage(Home.E_PAGE.CARD_MENU, null);
					GameObject.Find("Home").GetComponent<Home>().setActivePage(Home.E_PAGE.CARD_MENU);
					GameObject.Find("Footer").GetComponent<Footer>().SetFocus(Home.E_PAGE.CARD_MENU);
				}
				else
				{
					//クエスト画面を非表示にする
					GameObject goQuestStageSelect = GameObject.Find("QuestStageSelect");
					if (goQuestStageSelect != null)
					{
						goQuestStageSelect.GetComponent<QuestStageSelect>().SetActOut();
					}

					home.changePage(Home.E_PAGE.MY_PAGE, null);
					GameObject.Find("Home").GetComponent<Home>().setActivePage(Home.E_PAGE.MY_PAGE);
					GameObject.Find("Footer").GetComponent<Footer>().SetFocus(Home.E_PAGE.MY_PAGE);
				}
				break;
			case "Win_ErrorAvatarItemCount":
				Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
				Singleton<MC_WindowMng>.getInstance.closeWindow(0);

				if (eBtnType == MC_WindowMng.E_BTN_TYPE.ONE)
				{
					//クエスト画面を非表示にする
					GameObject goQuestAreaSelect = GameObject.Find("QuestAreaSelect");
					if (goQuestAreaSelect != null)
					{
						goQuestAreaSelect.GetComponent<QuestAreaSelect>().SetActOut();
					}
					GameObject goQuestStageSelect = GameObject.Find("QuestStageSelect");
					if (goQuestStageSelect != null)
					{
						goQuestStageSelect.GetComponent<QuestStageSelect>().SetActOut();
					}

					home.changePage(Home.E_PAGE.AVATAR_MENU, null);
					GameObject.Find("Home").GetComponent<Home>().setActivePage(Home.E_PAGE.AVATAR_MENU);
					GameObject.Find("Footer").GetComponent<Footer>().SetFocus(Home.E_PAGE.AVATAR_MENU);
				}
				else
				{
					//クエスト画面を非表示にする
					GameObject goQuestStageSelect = GameObject.Find("QuestStageSelect");
					if (goQuestStageSelect != null)
					{
						goQuestStageSelect.GetComponent<QuestStageSelect>().SetActOut();
					}

					home.changePage(Home.E_PAGE.MY_PAGE, null);
					GameObject.Find("Home").GetComponent<Home>().setActivePage(Home.E_PAGE.MY_PAGE);
					GameObject.Find("Footer").GetComponent<Footer>().SetFocus(Home.E_PAGE.MY_PAGE);
				}
				break;

			case "Win_ErrorCardDeckCost":
				Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
				Singleton<MC_WindowMng>.getInstance.closeWindow(0);

				//クエスト画面を非表示にする
				GameObject goQuestAreaSelje = GameObject.Find("QuestAreaSelect");
				if (goQuestAreaSelje != null)
				{
					goQuestAreaSelje.GetComponent<QuestAreaSelect>().SetActOut();
				}

				Home homeDeckEdit = GameObject.Find("Home").GetComponent<Home>();
				homeDeckEdit.changePage(Home.E_PAGE.DECK_EDIT, null);
				// Deck edit belongs to the card menu, so the footer and active page are set to
				// CARD_MENU rather than DECK_EDIT.
				Singleton<MC_Navigation>.getInstance.drawNavigation("EditDeck", string.Empty, false);

				GameObject.Find("Home").GetComponent<Home>().setActivePage(Home.E_PAGE.CARD_MENU);
				GameObject.Find("Footer").GetComponent<Footer>().SetFocus(Home.E_PAGE.CARD_MENU);
				break;

			case "Win_ErrorAvatarCost":
				Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
				Singleton<MC_WindowMng>.getInstance.closeWindow(0);

				//クエスト画面を非表示にする
				GameObject goQuestAreaSelje2 = GameObject.Find("QuestAreaSelect");
				if (goQuestAreaSelje2 != null)
				{
					goQuestAreaSelje2.GetComponent<QuestAreaSelect>().SetActOut();
				}

				// The avatar change screen is created directly under the Home layout instead of
				// through changePage. The zero size delta makes it fill its parent's anchors.
				GameObject goAvatarChange = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Graphics/Avatar/Prefab/AvatarChange"));
				goAvatarChange.transform.SetParent(home.goLayout.transform);
				goAvatarChange.transform.localScale = Vector3.one;
				goAvatarChange.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
				goAvatarChange.name = "AvatarChange";

				GameObject.Find("Home").GetComponent<Home>().setActivePage(Home.E_PAGE.AVATAR_MENU);
				GameObject.Find("Footer").GetComponent<Footer>().SetFocus(Home.E_PAGE.AVATAR_MENU);
				break;
				

			// The generic error dialog always goes back to the title scene.
			case "Win_Error":
				Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
				Singleton<MC_WindowMng>.getInstance.closeWindow(0);

				Singleton<MC_GameMain>.getInstance.changeScene(MC_GameMain.E_SCENE.TITLE);
				break;
		}
	}
}
