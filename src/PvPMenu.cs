/*
 * Builds and drives the PvP top page: it fetches top data, then stacks a title, a BP gauge, the
 * player's deck status and one row per listed opponent inside a scroll view. Update moves through
 * ePhase (CONNECTING, WAIT, ACT_IN, DRAW, ACT_OUT, HIDE), and eSubPhaseLog runs a second state
 * machine during DRAW. Tapping an opponent opens a confirm window, then PreparePvpAPI runs. That
 * either starts battle-log generation or offers BP recovery through RecoveryUserBpAPI. A finished
 * log is saved and reported with StartPvpAPI, whose callback switches to the battle scene. Each
 * API callback checks IS_HOLDING first and routes to the out-of-period window when it is 0.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using static MC_PvPDef;

public class PvPMenu : PageBase
{
	/// <summary>
	/// Sub-phases used only while ePhase is DRAW. The default value WAIT leaves the page idle for
	/// taps, and onClick accepts input only in that state. END has no Update case, so the machine
	/// stops there once StartPvpAPI has been sent.
	/// </summary>
	private enum E_SUB_PHASE_LOG
	{
		WAIT = 0,
		NOT_HOLDING,
		NOT_HOLDING_WAIT,
		LOG_SETUP,
		TURN,
		FINISH,
		END
	}

	Footer cFooter;
	/// <summary>
	/// Copied into IS_EDIT when the battle starts. onClick_long sets it to true and onClick sets it
	/// to false, so it records which tap opened the opponent window.
	/// </summary>
	bool bEdit;
	MC_PvpLog cPvpLog;
	E_SUB_PHASE_LOG eSubPhaseLog;
	/// <summary>
	/// USER_ID of the last opponent whose window was opened, kept as a string and parsed back to
	/// int when the confirm button is handled.
	/// </summary>
	string sSelectOppenent;

	/// <summary>
	/// Stays null until top data arrives; _updateBpCount checks it so that Update can call it every
	/// frame from the start.
	/// </summary>
	GameObject goBpCount;
	int nBpMax;
	long nBpHealSeconds;
	/// <summary>
	/// Tick-zero reference; both the heal time and the server time are turned into spans from it,
	/// so their difference is plain elapsed time.
	/// </summary>
	DateTime date0;
	/// <summary>
	/// BP_HEAL_TIME expressed as a span from date0; the per-frame BP math measures elapsed healing
	/// from this point.
	/// </summary>
	TimeSpan tsHeal;

	/// <summary>
	/// Hides every child that carries MC_DrawStyle and registers it through addParts before the
	/// first Update, so the page starts blank and its parts can be animated in later.
	/// </summary>
	void Start()
	{
		age = GetComponentInParent<Home>();

		cPvpLog = new MC_PvpLog();

		bEdit = false;

		if (GameObject.Find("Footer"))
		{
			cFooter = GameObject.Find("Footer").GetComponent<Footer>();
		}
		MC_Master.actAllGameObject(gameObject, (GameObject go) => 
		{
			if (!go.GetComponent<MC_DrawStyle>())
			{
				return;
			}
			addParts(go);
			go.SetActive(false);
		}, true);
		// Setting CONNECTING here makes the first Update send the top-data request.
		ePhase = E_PHASE.CONNECTING;
	}

	void OnDestroy()
	{
	}
	
	void Update()
	{
		switch (ePhase)
		{
			case E_PHASE.CONNECTING:
				// Runs for one frame only. A null result sends the request directly. An empty list
				// means no deck has been set up yet, so a default deck is created first. Any other
				// list also sends the request.
				List<U_PVP_DECK_STATUS> listDeck = Singleton<MC_LocalData>.getInstance.loadData<U_PVP_DECK_STATUS>(null, MC_LocalData.E_CONDITION.AND);
				if (listDeck != null)
				{
					if (0 < listDeck.Count)
					{
						GetPvPTopDataAPI apiGet = new GetPvPTopDataAPI(_onGetPvPTopDataAPI);
						Singleton<MC_ApiMng>.getInstance.createApi("GetPvPTopDataAPI", apiGet);
						Singleton<MC_ApiMng>.getInstance.request("GetPvPTopDataAPI");
					}
					else
					{
						_setdefaultPvPDeck();
					}
				}
				else
				{
					GetPvPTopDataAPI api = new GetPvPTopDataAPI(_onGetPvPTopDataAPI);
					Singleton<MC_ApiMng>.getInstance.createApi("GetPvPTopDataAPI", api);
					Singleton<MC_ApiMng>.getInstance.request("GetPvPTopDataAPI");
				}
				// Parks the page until _onGetPvPTopDataAPI moves it on. A failed connection
				// returns early and leaves it here.
				ePhase = E_PHASE.WAIT;
				break;

			case E_PHASE.WAIT:
				break;

			case E_PHASE.ACT_IN:
				updateActIn();
				break;

			case E_PHASE.DRAW:
				// Only reached once ePhase is DRAW; the sub-phase decides whether to show the
				// out-of-period window or advance the battle log.
				switch(eSubPhaseLog)
				{
					case E_SUB_PHASE_LOG.WAIT:
						break;

					// Shows the window once and moves to a waiting state, so it is not added again
					// on later frames; onWindowClick handles the button.
					case E_SUB_PHASE_LOG.NOT_HOLDING:
						_drawNotHoldingWindow();
						eSubPhaseLog = E_SUB_PHASE_LOG.NOT_HOLDING_WAIT;
						break;

					case E_SUB_PHASE_LOG.NOT_HOLDING_WAIT:
						break;

					// Set by _onPreparePvpAPI. The log is built from the temporary deck and user
					// lists held in MC_GameData.
					case E_SUB_PHASE_LOG.LOG_SETUP:
						cPvpLog.setup(Singleton<MC_GameData>.getInstance.listL_TempPvpDeck, Singleton<MC_GameData>.getInstance.listL_TempPvpUser);
						eSubPhaseLog = E_SUB_PHASE_LOG.TURN;
						break;

					// TURN and FINISH alternate, so one turn is computed every two frames. For
					// example, a log that needs three turns takes six frames before FINISH saves
					// it.
					case E_SUB_PHASE_LOG.TURN:
						cPvpLog.updateTurn();
						eSubPhaseLog = E_SUB_PHASE_LOG.FINISH;
						break;

					case E_SUB_PHASE_LOG.FINISH:
						// The global log list is cleared before the copy, so entries from an
						// earlier battle do not remain. It is then saved locally before the server
						// is told the match has started.
						if (cPvpLog.isFinish())
						{
							//保存
							Singleton<MC_GameData>.getInstance.listL_TempPvpLog.Clear();
							Singleton<MC_GameData>.getInstance.listL_TempPvpLog.AddRange(cPvpLog.listLog);
							Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_PVP_LOG>(Singleton<MC_GameData>.getInstance.listL_TempPvpLog);

							//PvPスタート通知
							StartPvpAPI api = new StartPvpAPI(1, _onStartPvpAPI);
							// The callback _onStartPvpAPI performs the scene change. Moving to END
							// right after the request keeps this block from running again.
							Singleton<MC_ApiMng>.getInstance.createApi("StartPvpAPI", api);
							Singleton<MC_ApiMng>.getInstance.request("StartPvpAPI");

							eSubPhaseLog = E_SUB_PHASE_LOG.END;
						}
						else
						{
							eSubPhaseLog = E_SUB_PHASE_LOG.TURN;
						}
						break;
				}
				break;

			case E_PHASE.ACT_OUT:
				updateActOut();
				break;

			// NONE is set only after every registered part has finished its animation.
			case E_PHASE.HIDE:
				if (isPartsAnimComplete())
				{
					ePhase = E_PHASE.NONE;
				}
				break;
		}

		// Called every frame in every phase, so the countdown text and icons follow the server
		// clock.
		_updateBpCount();
	}

	/// <summary>
	/// Appends goParts below everything already in goScroll and grows the content height to match.
	/// Parts are anchored and pivoted top-centre, and their y position is minus the current content
	/// height. For example, with content 100 high, a 90-high part and a margin of 8, the part sits
	/// at y = -100 and the content becomes 198 high. The part's sizeDelta must be set before this
	/// call.
	/// </summary>
	void _addScrollArea(GameObject goScroll, GameObject goParts, float fMarginY)
	{
		goParts.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 1.0f);
		goParts.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 1.0f);
		goParts.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 1.0f);
		goParts.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
		goParts.GetComponent<RectTransform>().localPosition = new Vector3(0.0f, -goScroll.GetComponent<RectTransform>().sizeDelta.y, 0.0f);

		Vector2 newSize = goScroll.GetComponent<RectTransform>().sizeDelta;
		newSize.y += (goParts.GetComponent<RectTransform>().sizeDelta.y) + fMarginY;
		goScroll.GetComponent<RectTransform>().sizeDelta = newSize;
	}

	/// <summary>
	/// Creates one "off" image per BP_MAX slot, named "0" to "BP_MAX-1" under Count; _updateBpCount
	/// looks slots up by those names. The MC_SP_PvpTopUI sprites must already be registered, which
	/// _onGetPvPTopDataAPI does first.
	/// </summary>
	void _setBpCount()
	{
		goBpCount.transform.Find("Count/Image").GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_PvpTopUI", "bp_icon.png");
		// BP_MAX is parsed again on every loop check; the same setting fills nBpMax below.
		for (int i = 0; i < int.Parse(Singleton<MC_CommonSetting>.getInstance.Get("BP_MAX")); ++i)
		{
			GX_ugUtility.createImage(i.ToString(), goBpCount.transform.Find("Count").gameObject, Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_PvpTopUI", "bp_off.png"));
		}

		// The cached fields must be set before the first _updateBpCount. Until goBpCount exists,
		// Update skips the refresh.
		date0 = new DateTime(0);
		tsHeal = DateTime.Parse(Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.BP_HEAL_TIME) - date0;
		nBpMax = int.Parse(Singleton<MC_CommonSetting>.getInstance.Get("BP_MAX"));
		nBpHealSeconds = long.Parse(Singleton<MC_CommonSetting>.getInstance.Get("BP_HEAL_MINUTE")) * 60;
		_updateBpCount();
	}

	/// <summary>
	/// Current BP is the stored count plus one for each full heal period since BP_HEAL_TIME, capped
	/// at BP_MAX. For example, with BP_COUNT 2, a 30-minute period (1800 s), 4000 s elapsed and a
	/// maximum of 5, the result is 2 + 2 = 4.
	/// </summary>
	void _updateBpCount()
	{
		if (!goBpCount)
		{
			return;
		}

		TimeSpan tsNow = MC_Clock.getServerTime() - date0;
		TimeSpan tsDiff = tsNow - tsHeal;
		// The cast truncates, so partly finished periods add nothing.
		int nBpNum = Mathf.Min(Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.BP_COUNT + (int)(tsDiff.TotalSeconds / nBpHealSeconds), nBpMax);
		int i;
		for (i = 0; i < nBpNum; ++i)
		{
			goBpCount.transform.Find("Count/" + i).GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_PvpTopUI", "bp_on.png");
		}
		// Continues from where the lit icons stopped, so every slot up to nBpMax is reset each
		// frame.
		for (; i < nBpMax; ++i)
		{
			goBpCount.transform.Find("Count/" + i).GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_PvpTopUI", "bp_off.png");
		}

		// At full BP the countdown is hidden; otherwise it shows the time left in the current
		// period.
		if (nBpMax <= nBpNum)
		{
			goBpCount.transform.Find("Time").gameObject.SetActive(false);
		}
		else
		{
			goBpCount.transform.Find("Time").gameObject.SetActive(true);
			// Seconds left in the current period. In the example above, 4000 % 1800 = 400, so 1800
			// - 400 = 1400 seconds, shown as 23:20.
			int nServerDiff = (int)nBpHealSeconds - (int)(tsDiff.TotalSeconds % nBpHealSeconds);
			goBpCount.transform.Find("Time").GetComponent<Text>().text = string.Format("(残り {0:00}:{1:00})", nServerDiff / 60, nServerDiff % 60);
		}
	}

	/// <summary>
	/// Fills the status panel for the last selected PvP deck: its card image and attribute,
	/// combined stats, the win and loss record, and the two button handlers.
	/// </summary>
	void _setPvpStatus(GameObject obj)
	{
		obj.transform.Find("Bg").GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_PvpTopUI", "main_bg.png");
		obj.transform.Find("DeckEdit").GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_PvpTopUI", "btn_1.png");
		obj.transform.Find("HowToPlay").GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_PvpTopUI", "btn_2.png");

		L_CARD cCard = null;
		// Selects the DECK_ORDER 1 row of the selected deck; that row's card is the one displayed.
		Dictionary<string, object> whereMax = new Dictionary<string, object>();
		whereMax.Add("DECK_ID", Singleton<MC_GameMaster>.getInstance.LastSelectedPvPDeckId);
		whereMax.Add("DECK_ORDER", 1);
		List<U_PVP_DECK> listDeck = Singleton<MC_LocalData>.getInstance.loadData<U_PVP_DECK>(whereMax, MC_LocalData.E_CONDITION.AND);
		string sPath;
		string sAssetName;
		if (listDeck == null || listDeck.Count == 0)
		{
			sPath = sAssetName = string.Empty;
		}
		else
		{
			// The loop does not stop at a match, so if several cards share the ID, the last one is
			// used.
			for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_Card.Count; ++i)
			{
				if (listDeck[0].ID_CARD_ID != Singleton<MC_GameData>.getInstance.listL_Card[i].ID)
				{
					continue;
				}
				cCard = Singleton<MC_GameData>.getInstance.listL_Card[i];
			}

			if (cCard == null)
			{
				sPath = sAssetName = string.Empty;
			}
			else
			{
				sAssetName = cCard.ASSET_NAME;
				// The "_S" suffix selects the small asset variant, and the path is lowercased when
				// passed to the loader. With no row or no matching card, empty strings are passed
				// instead.
				sPath = cCard.ASSET_PATH + "_S";
			}
		}
		obj.transform.Find("Card").GetComponent<MC_ImageLoader>().setup_assetBundle(
			0,
			sPath.ToLower(),
			sAssetName
		);
		// The attribute icon comes from the deck row itself, so it is drawn even when no card was
		// matched.
		if (listDeck != null && 0 < listDeck.Count)
		{
			MC_Master.createAttributeIcon(listDeck[0].ATTRIBUTE_TYPE, "s", 
				obj.transform.Find("Card").gameObject, SpriteAlignment.TopLeft, 0.0f, 0.0f, 26.0f
			);
		}


		// Total strength adds the attack, defence and HP totals of every status row with the
		// selected DECK_ID.
		int nTotal = 0;
		for (int i = 0; i < Singleton<MC_GameData>.getInstance.listU_PvPDeckStatus.Count; ++i)
		{
			if (Singleton<MC_GameMaster>.getInstance.LastSelectedPvPDeckId != Singleton<MC_GameData>.getInstance.listU_PvPDeckStatus[i].DECK_ID)
			{
				continue;
			}
			nTotal += Singleton<MC_GameData>.getInstance.listU_PvPDeckStatus[i].ATT_TOTAL;
			nTotal += Singleton<MC_GameData>.getInstance.listU_PvPDeckStatus[i].DEF_TOTAL;
			nTotal += Singleton<MC_GameData>.getInstance.listU_PvPDeckStatus[i].HP_TOTAL;
		}

		obj.transform.Find("Total/Label").GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_PvpTopUI", "st_total.png");
		obj.transform.Find("Win/Label").GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_PvpTopUI", "st_win.png");
		obj.transform.Find("Lose/Label").GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_PvpTopUI", "st_lose.png");
		obj.transform.Find("WinningStreak/Label").GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_PvpTopUI", "st_winning.png");
		obj.transform.Find("WinningStreakMax/Label").GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_PvpTopUI", "st_win_maximum.png");
		obj.transform.Find("Total/Text").GetComponent<Text>().text = string.Format("{0:D}", nTotal);
		obj.transform.Find("Win/Text").GetComponent<Text>().text = string.Format("{0:D}勝", Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.WIN_COUNT);
		obj.transform.Find("Lose/Text").GetComponent<Text>().text = string.Format("{0:D}敗", Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.LOSE_COUNT);
		obj.transform.Find("WinningStreak/Text").GetComponent<Text>().text = string.Format("{0:D}連勝(最大{1:D})",
			Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.WINNING_STREAK,
			Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.WINNING_STREAK_MAX
		);

		// The listeners pass the buttons themselves, whose names match the "DeckEdit" and
		// "HowToPlay" cases in onClick.
		obj.transform.Find("DeckEdit").GetComponent<Button>().onClick.AddListener(()=>
		{
			onClick(obj.transform.Find("DeckEdit").gameObject);
		});
		obj.transform.Find("HowToPlay").GetComponent<Button>().onClick.AddListener(()=>
		{
			onClick(obj.transform.Find("HowToPlay").gameObject);
		});
	}

	/// <summary>
	/// Fills one opponent row. The tap target is the Background child, so onClick and onClick_long
	/// receive Background, and its parent's name is the row's index into listL_TempPvpOppenent.
	/// </summary>
	void _setOppenentData(GameObject obj, L_TEMP_PVP_OPPENENT oppenent)
	{
		AssetBundle uiparts = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");

		Sprite spBg = null;
		spBg = uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_WhitePanel_Tall"));
		obj.transform.Find("Background").GetComponent<Image>().sprite = spBg;
		// onShortTap routes to onClick, where the default case handles opponent rows.
		obj.transform.Find("Background").GetComponent<MC_MouseEvent>().onShortTap = this.onClick;
		// Long-tap handling, which opens the debug variant of the opponent window, is attached
		// only when this version check passes.
		if (MC_Master.isVarsion(MC_Master.E_VERSION.V_0_0_60))
		{
			obj.transform.Find("Background").GetComponent<MC_MouseEvent>().onLongTap = this.onClick_long;
		}

		// TYPE values 1 to 6 select an avatar icon; any other value leaves the background panel
		// sprite as the avatar.
		Sprite spChara = spBg;
		switch (oppenent.TYPE)
		{
			case 1:
				spChara = uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Miku"));
				break;
			case 2:
				spChara = uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Rin"));
				break;
			case 3:
				spChara = uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Len"));
				break;
			case 4:
				spChara = uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Luka"));
				break;
			case 5:
				spChara = uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Kaito"));
				break;
			case 6:
				spChara = uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Meiko"));
				break;
		}
		obj.transform.Find("AvatarSprite").GetComponent<Image>().sprite = spChara;

		GameObject goCard = obj.transform.Find("CardSprite").gameObject;
		goCard.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_S, oppenent.LEADER_CARD_ID);
		MC_Master.createAttributeIcon(oppenent.CARD_ATTRIBUTE_TYPE, "s",
			goCard, SpriteAlignment.TopLeft, 0.0f, 0.0f, 26.0f
		);

		Sprite spStrength = null;
		// Only the three listed strengths have an icon. For any other value spStrength stays null
		// and the prefab's own sprite is kept.
		switch ((E_STRENGTH)oppenent.STRENGTH)
		{
			case E_STRENGTH.WEAK:
				spStrength = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_PvpTopUI", "easy_icon.png");
				break;

			case E_STRENGTH.EQUAL:
				spStrength = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_PvpTopUI", "normal_icon.png");
				break;

			case E_STRENGTH.STRONG:
				spStrength = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_PvpTopUI", "hard_icon.png");
				break;
		}
		if (spStrength != null)
		{
			obj.transform.Find("Strength").GetComponent<Image>().sprite = spStrength;
		}
		obj.transform.Find("Name").GetComponent<Text>().text = oppenent.FRIEND_NAME;
		obj.transform.Find("Total").GetComponent<Text>().text = string.Format("総合力:{0:D}", oppenent.HP + oppenent.ATT + oppenent.DEF);

		obj.transform.Find("Reward/Label").GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_PvpTopUI", "remuneration_icon.png");
		obj.transform.Find("Reward/ItemSprite").GetComponent<MC_ImageLoader>().setup_assetBundle(
			0,
			oppenent.WIN_ITEM_ASSET_PATH,
			oppenent.WIN_ITEM_ASSET_NAME
		);
		obj.transform.Find("Reward/Text").GetComponent<Text>().text = oppenent.WIN_ITEM_NUM;

		// A reward attribute of -1 or lower means no attribute icon is drawn on the reward.
		if (-1 < oppenent.WIN_CARD_ATTRIBUTE_TYPE)
		{
			MC_Master.createAttributeIcon(oppenent.WIN_CARD_ATTRIBUTE_TYPE, "s",
				obj.transform.Find("Reward/ItemSprite").gameObject, SpriteAlignment.TopLeft, 0.0f, 0.0f, 26.0f
			);
		}
	}

	/// <summary>
	/// Single-button window; onWindowClick is passed in the slot that handles that one button, and
	/// its "Win_Pvp_NotHolding" case clears local PvP data and returns to My Page.
	/// </summary>
	void _drawNotHoldingWindow()
	{
		Dictionary<string, string> whereWindow = new Dictionary<string, string>();
		whereWindow.Add(MC_WindowMng.KEY_TITLE, string.Empty);
		whereWindow.Add(MC_WindowMng.KEY_MESSAGE, "開催期間外です");
		whereWindow.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("OK"));

		Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE,
			"Win_Pvp_NotHolding", whereWindow,
			MC_WindowMng.E_BTN_TYPE.ONE, 0.0f,
			null, null,
			this.onWindowClick, null
		);
	}

	/// <summary>
	/// Builds the deck-edit prefab and confirms it right away, so a default deck is stored without
	/// the popup being used.
	/// </summary>
	void _setdefaultPvPDeck()
	{
		GameObject goPopup = (GameObject)Instantiate(Resources.Load("Graphics/Home/Prefab/PvPDeckEdit"));
		if (goPopup.GetComponent<MC_PvPDeckSort>() != null)
		{
			//ポップアップ表示なし
			//初期表示処理→画面更新
			goPopup.GetComponent<MC_PvPDeckSort>().OnOkButtonClick();
		}
	}

	/// <summary>
	/// Sends the same top-data request that CONNECTING sends.
	/// </summary>
	public void _onSetUserPvPDeckMultiAPIEnd()
	{
		GetPvPTopDataAPI api = new GetPvPTopDataAPI(_onGetPvPTopDataAPI);
		Singleton<MC_ApiMng>.getInstance.createApi("GetPvPTopDataAPI", api);
		Singleton<MC_ApiMng>.getInstance.request("GetPvPTopDataAPI");
	}

	/// <summary>
	/// Callback for the top-data request. It registers the UI sprites, then builds the scroll
	/// content in display order.
	/// </summary>
	void _onGetPvPTopDataAPI(bool bConnect)
	{
		if (!bConnect)
		{
			return;
		}

		// Outside the event period, nothing is built. ACT_IN still runs, and the NOT_HOLDING
		// sub-phase shows the notice once DRAW is reached.
		if (Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.IS_HOLDING == 0)
		{
			ePhase = E_PHASE.ACT_IN;
			eSubPhaseLog = E_SUB_PHASE_LOG.NOT_HOLDING;
			return;
		}

		// The sprites are registered under the GAME load type before any part asks GX_Sprite for
		// them.
		AssetBundle uiparts = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
		Singleton<GX_Sprite>.getInstance.add(
			"_UI_WhitePanel_Tall", uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_WhitePanel_Tall")), GX_Sprite.E_LOAD_TYPE.GAME
		);
		Singleton<GX_Sprite>.getInstance.add(
			"Costume_Detail_Icon_Miku", uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Miku")), GX_Sprite.E_LOAD_TYPE.GAME
		);
		Singleton<GX_Sprite>.getInstance.add(
			"Costume_Detail_Icon_Kaito", uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Kaito")), GX_Sprite.E_LOAD_TYPE.GAME
		);
		Singleton<GX_Sprite>.getInstance.add(
			"Costume_Detail_Icon_Len", uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Len")), GX_Sprite.E_LOAD_TYPE.GAME
		);
		Singleton<GX_Sprite>.getInstance.add(
			"Costume_Detail_Icon_Luka", uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Luka")), GX_Sprite.E_LOAD_TYPE.GAME
		);
		Singleton<GX_Sprite>.getInstance.add(
			"Costume_Detail_Icon_Meiko", uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Meiko")), GX_Sprite.E_LOAD_TYPE.GAME
		);
		Singleton<GX_Sprite>.getInstance.add(
			"Costume_Detail_Icon_Rin", uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Rin")), GX_Sprite.E_LOAD_TYPE.GAME
		);

		// Loaded with sub-assets, so individual sprites such as "bp_on.png" can later be fetched
		// by name from this sheet.
		Singleton<GX_Sprite>.getInstance.add("MC_SP_PvpTopUI", uiparts.LoadAssetWithSubAssets<Sprite>(string.Format("{0}.png", "MC_SP_PvpTopUI")), GX_Sprite.E_LOAD_TYPE.GAME);

#region PvP-------------------------
		
		GameObject goParts ;	// 作成パーツ.

		Vector2	vecMarginContent = new Vector2( 0.0f, 10.0f );	// マージン（ゴミ）.

		// Each part below is passed to _addScrollArea in turn, so creation order is the
		// top-to-bottom layout order.
		GameObject goContent = gameObject.transform.Find("Scroll View/Content").gameObject;

		// 「PvP」タイトル.
		goParts = GX_ugUtility.createImage( "Title", goContent, Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_PvpTopUI", "title_img.png") );
		_addScrollArea(goContent, goParts, 0.0f);

		// BPカウント.
		goBpCount = (GameObject)Instantiate(Resources.Load("Graphics/Pvp/Prefab/PvpBpCount"));
		// Its height is set to 90 before _addScrollArea, which reads that height to grow the
		// content.
		goBpCount.name = "PvpBpCount";
		goBpCount.transform.SetParent(goContent.transform);
		goBpCount.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 90);
		goBpCount.GetComponent<RectTransform>().localScale = Vector3.one;
		// _setBpCount runs while goBpCount is still at its initial position; _addScrollArea then
		// moves it into place.
		_setBpCount();
		_addScrollArea(goContent, goBpCount, 0.0f);


		// ステータスエリア.
		goParts = (GameObject)Instantiate(Resources.Load("Graphics/Pvp/Prefab/PvpStatus"));
		// 640 by 180 with an 8-unit gap below; the opponent rows that follow have no gap.
		goParts.name = "PvpStatus";
		goParts.transform.SetParent( goContent.transform );
		goParts.GetComponent<RectTransform>().sizeDelta = new Vector2( 640, 180 );
		goParts.GetComponent<RectTransform>().localScale = Vector3.one;

		// プレビューの表示データの取得
		_setPvpStatus(goParts);

		// スクロールエリアへの登録.
		_addScrollArea( goContent, goParts, 8.0f );


		// 対戦カード
		GameObject goTemp = null;
		// Each row is named by its list index, and onClick and onClick_long parse that name to
		// find the opponent again.
		for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_TempPvpOppenent.Count; ++i)
		{
			goTemp = (GameObject)Instantiate( Resources.Load("Graphics/Pvp/Prefab/PvpListObj") );
			goTemp.name = i.ToString();
			goTemp.transform.SetParent( goContent.transform );
			goTemp.GetComponent<RectTransform>().sizeDelta = new Vector2( 586, 184 );
			goTemp.GetComponent<RectTransform>().localScale = Vector3.one;

			// プレビューの表示データの取得
			_setOppenentData(goTemp, Singleton<MC_GameData>.getInstance.listL_TempPvpOppenent[i]);

			// スクロールエリアへの登録.
			_addScrollArea(goContent, goTemp, 0.0f);
		}
#endregion

		// The page is only animated in after every part has been built.
		ePhase = E_PHASE.ACT_IN;
	}

	/// <summary>
	/// Result of PreparePvpAPI. An nPvpStatus of 0 starts log generation; any other value shows the
	/// BP-shortage prompt instead.
	/// </summary>
	void _onPreparePvpAPI(bool bConnect)
	{
		if (!bConnect)
		{
			return;
		}

		if (Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.IS_HOLDING == 0)
		{
			eSubPhaseLog = E_SUB_PHASE_LOG.NOT_HOLDING;
			return;
		}

		// In the two-button prompt, both buttons call onWindowClick, whose "Win_PvP_Error" case
		// sends RecoveryUserBpAPI when E_BTN_TYPE.ONE is reported.
		if (Singleton<MC_GameMaster>.getInstance.nPvpStatus == 0)
		{
			eSubPhaseLog = E_SUB_PHASE_LOG.LOG_SETUP;
		}
		else
		{
			Dictionary<string, string> whereWindow = new Dictionary<string, string>();
			whereWindow.Add(MC_WindowMng.KEY_TITLE, string.Empty);
			whereWindow.Add(MC_WindowMng.KEY_MESSAGE, "BPがたりません\nミクコインでBPを回復しますか？");
			whereWindow.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("OK"));

			Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE,
				"Win_PvP_Error", whereWindow,
				MC_WindowMng.E_BTN_TYPE.TWO, 0.0f,
				this.onWindowClick, this.onWindowClick,
				null, null
			);
		}
	}

	/// <summary>
	/// Marks the match as started in the local PvP status, records the deck and edit flag, saves
	/// it, and then switches to the battle scene.
	/// </summary>
	void _onStartPvpAPI(bool bConnect)
	{
		if (!bConnect)
		{
			return;
		}

		if (Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.IS_HOLDING == 0)
		{
			eSubPhaseLog = E_SUB_PHASE_LOG.NOT_HOLDING;
			return;
		}

		Singleton<MC_Sound>.getInstance.loadPlayCharaSE("vo_pvp_start");
		// The deck used is the one currently selected, the same one shown in the status panel.
		Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.DECK_ID = Singleton<MC_GameMaster>.getInstance.LastSelectedPvPDeckId;
		Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.IS_PLAYING = 1;
		// 1 when the window was opened by long tap, 0 when it was opened by a normal tap.
		Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.IS_EDIT = (bEdit) ? 1 : 0;
		Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_PVP_STATUS>(Singleton<MC_GameData>.getInstance.cL_TempPvpStatus);
		age.setNextScene(MC_GameMain.E_SCENE.PVP_CARD_BATTLE);
	}

	/// <summary>
	/// Shows a window that depends on RECOVERY_ERROR. Code 0 reports success, 103 asks whether to
	/// buy more coins, and 101 or 106 show the code and lead back to the title.
	/// </summary>
	void _onRecoveryUserBpAPI(bool bConnect)
	{
		if (!bConnect)
		{
			return;
		}

		if (Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.IS_HOLDING == 0)
		{
			eSubPhaseLog = E_SUB_PHASE_LOG.NOT_HOLDING;
			return;
		}

		string sWindowKey = string.Empty;
		MC_WindowMng.E_BTN_TYPE eBtnType = MC_WindowMng.E_BTN_TYPE.ONE;
		Dictionary<string, string> whereWindow = new Dictionary<string, string>();
		// For any other code the window key stays empty and no title or message is added; only the
		// button labels below are passed.
		switch(Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.RECOVERY_ERROR)
		{
			case 0:
				// 購入完了
				sWindowKey = "Win_Recovery_Success";
				eBtnType = MC_WindowMng.E_BTN_TYPE.ONE;
				whereWindow.Add(MC_WindowMng.KEY_TITLE, string.Empty);
				whereWindow.Add(MC_WindowMng.KEY_MESSAGE, "BPを回復しました");
				break;

			case 103:			// ミクコイン不足
				sWindowKey = "Win_Recovery_Miss";
				eBtnType = MC_WindowMng.E_BTN_TYPE.TWO;
				whereWindow.Add(MC_WindowMng.KEY_TITLE, string.Empty);
				whereWindow.Add(MC_WindowMng.KEY_MESSAGE, "ミクコインが足りません\n購入しますか？");
				break;

			case 101:
			case 106:
				sWindowKey = "Win_Recovery_Error";
				eBtnType = MC_WindowMng.E_BTN_TYPE.ONE;
				whereWindow.Add(MC_WindowMng.KEY_TITLE, string.Empty);
				whereWindow.Add(MC_WindowMng.KEY_MESSAGE, string.Format("エラーが発生したため、\nタイトルに戻ります\n({0})", Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.RECOVERY_ERROR));
				break;
		}
		// All three button labels are added in every case; the chosen button type decides which
		// ones the window uses.
		whereWindow.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("OK"));
		whereWindow.Add(MC_WindowMng.KEY_L_BTN, Singleton<MC_CommonText>.getInstance.Get("No"));
		whereWindow.Add(MC_WindowMng.KEY_R_BTN, Singleton<MC_CommonText>.getInstance.Get("Yes"));

		Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE,
			sWindowKey, whereWindow,
			eBtnType, 0.0f,
			this.onWindowClick, this.onWindowClick,
			this.onWindowClick, null
		);
	}


	/// <summary>
	/// Changes the page to My Page and starts the exit animation.
	/// </summary>
	public void onBackButtonClick()
	{
		age.GetComponent<Home>().playSe_Button(true);
		age.changePage(Home.E_PAGE.MY_PAGE);
		ePhase = E_PHASE.ACT_OUT;
	}

	/// <summary>
	/// Opens the same opponent window as a normal tap, with "(Debug)" added to the name and without
	/// the attribute entries. It also has no phase check, and it sets bEdit to true.
	/// </summary>
	public void onClick_long(GameObject go)
	{
		L_TEMP_PVP_OPPENENT data = Singleton<MC_GameData>.getInstance.listL_TempPvpOppenent[int.Parse(go.transform.parent.name)];

		Dictionary<string, string> whereWindow = new Dictionary<string, string>();
		whereWindow.Add(MC_WindowMng.KEY_L_BTN, Singleton<MC_CommonText>.getInstance.Get("No"));
		whereWindow.Add(MC_WindowMng.KEY_R_BTN, Singleton<MC_CommonText>.getInstance.Get("Yes"));
		whereWindow.Add("Name", "(Debug)\n" + data.FRIEND_NAME);
		whereWindow.Add("Chara", "Costume_Detail_Icon_" + MC_Def.CHARA_NAME[data.TYPE] + ".png");
		whereWindow.Add("CardId", data.LEADER_CARD_ID.ToString());
		whereWindow.Add("RewardPath", data.WIN_ITEM_ASSET_PATH);
		whereWindow.Add("RewardName", data.WIN_ITEM_ASSET_NAME);
		whereWindow.Add("RewardNum", data.WIN_ITEM_NUM);
		whereWindow.Add("Total", (data.HP + data.ATT + data.DEF).ToString());

		Singleton<MC_WindowMng>.getInstance.addLoadPrefab(MC_WindowMng.E_ADD_MODE.CHANGE,
			"Win_PvpOppenent", "Graphics/PvP/Prefab/", whereWindow,
			this.onWindowClick, this.onWindowClick,
			null, null
		);

		// The ID is kept so that the "Win_PvpOppenent" confirm handler can prepare a match against
		// this opponent.
		sSelectOppenent = data.USER_ID.ToString();
		bEdit = true;
	}

//  ------------------- Actions -------------------
	public void onClick(GameObject go)
	{
		// Taps are ignored until the page is drawn and idle, which also blocks them while a battle
		// log is being built.
		if (ePhase != E_PHASE.DRAW || eSubPhaseLog != E_SUB_PHASE_LOG.WAIT)
		{
			return;
		}
		if (age.GetComponent<PageBase>() && !age.isPageDrawComplete())
		{
			return;
		}

		Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);

		switch(go.name)
		{
			case "DeckEdit":
				age.changePage(Home.E_PAGE.PVP_DECK_EDIT);
				break;

			case "HowToPlay":
			{
				if (Singleton<MC_WindowMng>.getInstance.isDrawWindow())
				{
					return;
				}

				// The PvpHowtoURL setting is used as a format string, with the configured web URL
				// as {0}.
				string sUrl = string.Format(Singleton<MC_CommonSetting>.getInstance.Get("PvpHowtoURL"), Singleton<MC_Config>.getInstance.sWebUrl);
				Dictionary<string, string> whereWindow = new Dictionary<string, string>();
				whereWindow.Add("WebViewURL", sUrl);
				Singleton<MC_WindowMng>.getInstance.addLoadPrefab(MC_WindowMng.E_ADD_MODE.CHANGE,
					"Win_WebView", "Graphics/Common/Prefab/", whereWindow,
					null, null, null, null
				);
				break;
			}

			default:
			{
				// The default case is reached from the Background child of an opponent row, and
				// its parent's name is the list index.
				L_TEMP_PVP_OPPENENT data = Singleton<MC_GameData>.getInstance.listL_TempPvpOppenent[int.Parse(go.transform.parent.name)];

				Dictionary<string, string> whereWindow = new Dictionary<string, string>();
				whereWindow.Add(MC_WindowMng.KEY_L_BTN, Singleton<MC_CommonText>.getInstance.Get("No"));
				whereWindow.Add(MC_WindowMng.KEY_R_BTN, Singleton<MC_CommonText>.getInstance.Get("Yes"));
				whereWindow.Add("Name", data.FRIEND_NAME);
				whereWindow.Add("Chara", "Costume_Detail_Icon_" + MC_Def.CHARA_NAME[data.TYPE] + ".png");
				whereWindow.Add("CardId", data.LEADER_CARD_ID.ToString());
				whereWindow.Add("CardAttribute", data.CARD_ATTRIBUTE_TYPE.ToString());
				whereWindow.Add("RewardPath", data.WIN_ITEM_ASSET_PATH);
				whereWindow.Add("RewardName", data.WIN_ITEM_ASSET_NAME);
				whereWindow.Add("RewardNum", data.WIN_ITEM_NUM);
				whereWindow.Add("RewardCardAttribute", data.WIN_CARD_ATTRIBUTE_TYPE.ToString());
				whereWindow.Add("Total", (data.HP + data.ATT + data.DEF).ToString());

				Singleton<MC_WindowMng>.getInstance.addLoadPrefab(MC_WindowMng.E_ADD_MODE.CHANGE,
					"Win_PvpOppenent", "Graphics/PvP/Prefab/", whereWindow,
					this.onWindowClick, this.onWindowClick,
					null, null
				);

				sSelectOppenent = data.USER_ID.ToString();
				bEdit = false;
				break;
			}
		}
	}

	/// <summary>
	/// go.name is the window key given when the window was added, so each case handles one window.
	/// E_BTN_TYPE.ONE is the button that goes ahead with the action.
	/// </summary>
	public void onWindowClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType)
	{
		switch(go.name)
		{
			case "Win_Recovery_Success":
				Singleton<MC_WindowMng>.getInstance.closeWindow(0);
				break;

			case "Win_Recovery_Miss":
				Singleton<MC_WindowMng>.getInstance.closeWindow(0);
				if (eBtnType == MC_WindowMng.E_BTN_TYPE.ONE)
				{
					age.changePage(Home.E_PAGE.MIKUCOIN_SHOP);
				}
				break;

			case "Win_Recovery_Error":
				Singleton<MC_WindowMng>.getInstance.closeWindow(0);
				age.setNextScene(MC_GameMain.E_SCENE.TITLE);
				break;

			case "Win_PvP_Error":
				// The window is not closed here on ONE; the recovery result window replaces it
				// when _onRecoveryUserBpAPI adds it in CHANGE mode.
				if (eBtnType == MC_WindowMng.E_BTN_TYPE.ONE)
				{
					RecoveryUserBpAPI api = new RecoveryUserBpAPI(1, _onRecoveryUserBpAPI);
					Singleton<MC_ApiMng>.getInstance.createApi("RecoveryUserBpAPI", api);
					Singleton<MC_ApiMng>.getInstance.request("RecoveryUserBpAPI");
				}
				else
				{
					Singleton<MC_WindowMng>.getInstance.closeWindow(0);
				}
				break;

			case "Win_PvpOppenent":
				Singleton<MC_WindowMng>.getInstance.closeWindow(0);
				if (eBtnType == MC_WindowMng.E_BTN_TYPE.ONE)
				{
					// The chosen opponent and deck are saved locally before PreparePvpAPI is sent
					// with them.
					Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.PLAYER_ID = int.Parse(sSelectOppenent);
					Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.DECK_ID = Singleton<MC_GameMaster>.getInstance.LastSelectedPvPDeckId;
					Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_PVP_STATUS>(Singleton<MC_GameData>.getInstance.cL_TempPvpStatus);

					PreparePvpAPI api = new PreparePvpAPI(
						Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.DECK_ID, int.Parse(sSelectOppenent),
						0,
						_onPreparePvpAPI
					);
					Singleton<MC_ApiMng>.getInstance.createApi("PreparePvpAPI", api);
					Singleton<MC_ApiMng>.getInstance.request("PreparePvpAPI");
				}
				break;

			case "Win_Pvp_NotHolding":
				//期間外通知ポップアップ→フォルダ除去→トップ
				MC_PvpMaster.removePvpLocalData();
				// The notice closes only after the local PvP data has been removed, and the page
				// then returns to My Page.
				Singleton<MC_WindowMng>.getInstance.closeWindow(0);
				age.changePage(Home.E_PAGE.MY_PAGE);
				break;
		}
	}
}
