/*
 * Runs a home-screen room view. Awake caches the sub-menu badge objects and labels, hides the
 * badges, and picks up the optional deck status widgets. Start then launches InitLoad, which loads
 * sprites one after another from the "UIParts" bundle, assigns them, writes localized captions on
 * the deck status rows, and sets up an auto-scrolling status panel. After that, callers push data
 * in through SetDeckCard, SetDeckStatus, RefreshSubMenuCount, SetNowPlaying and the banner and dot
 * methods, and tween the backgrounds in or out. Start clears isInitEnd, and only SetDeckCard sets
 * it back to true; IsDeckStatusShow, set from outside, gates the status panel's cycling.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BrireFen.WebApi;

using WebApi = BrireFen.WebApi;
using BrireFen.AssetBundleSystem;

public class MyRoomView : ArcMonoBehaviour
{

	#region Variables
	//================================//
	// Variables
	//================================//
	/// <summary>
	/// The background front.
	/// </summary>
	GameObject background_front = null;
	/// <summary>
	/// The background backward.
	/// </summary>
	GameObject background_backward = null;
	/// <summary>
	/// The is init end.
	/// </summary>
	public bool isInitEnd;
	/// <summary>
	/// The sub menu present count object.
	/// </summary>
	GameObject subMenuPresentCountObj;
	/// <summary>
	/// The sub menu mission count object.
	/// </summary>
	GameObject subMenuMissionCountObj;
	/// <summary>
	/// The sub menu mission is new object.
	/// </summary>
	GameObject subMenuMissionIsNewObj;
	/// <summary>
	/// The sub menu news count object.
	/// </summary>
	GameObject subMenuNewsCountObj;
	/// <summary>
	/// The sub menu another count object.
	/// </summary>
	GameObject subMenuAnotherCountObj;
	/// <summary>
	/// The sub menu present count label.
	/// </summary>
	UILabel subMenuPresentCountLabel;
	/// <summary>
	/// The sub menu mission count label.
	/// </summary>
	UILabel subMenuMissionCountLabel;
	/// <summary>
	/// The sub menu mission is new label.
	/// </summary>
	UILabel subMenuMissionIsNewLabel;
	/// <summary>
	/// The sub menu news count label.
	/// </summary>
	UILabel subMenuNewsCountLabel;
	/// <summary>
	/// The sub menu another count label.
	/// </summary>
	UILabel subMenuAnotherCountLabel;

	private UI2DSprite[] bannerDotSprites;
	/// <summary>
	/// Names of the two children that every page-dot object must have. InitDotView and SetDotView
	/// both look these up, so renaming a child in the prefab breaks both.
	/// </summary>
	const string Const_EnableDot = "EnableDot";
	const string Const_DisableDot = "DisableDot";
	#endregion

	#region Deck Status Variables
	//================================//
	// Deck Status Variables
	//================================//
	private UITable deckStatusTable = null;
	private UIScrollView deckStatusScrollView = null;
	private UICenterOnChild deckStatusCenterOnChild = null;

	private GameObject deckTotalPowerLabelObj = null;
	private GameObject deckAttackLabelObj = null;
	private GameObject deckDefenseLabelObj = null;
	private GameObject deckHpLabelObj = null;

	/// <summary>
	/// Set from outside. switchDeckStatus polls it every frame before it starts cycling, and stops
	/// cycling once it reads false, which it checks only after each 4-second wait.
	/// </summary>
	public bool IsDeckStatusShow = false;
	#endregion
	#region DuelNow Variables
	//================================//
	// DuelNow Variables
	//================================//
	private GameObject nowPlayingLabel = null;
	#endregion

	#region MonoBehaviour methods
	//================================//
	// MonoBehaviour methods
	//================================//
	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake()
	{
		// Each sub-menu button must have these children. The chained SearchChild and GetComponent
		// calls are not null-checked, so the hierarchy names here and in InitLoad have to match
		// the prefab.
		subMenuPresentCountObj = this.gameObject.SearchChild("01_Present").SearchChild("CountIcon");
		subMenuMissionCountObj = this.gameObject.SearchChild("02_Mission").SearchChild("CountIcon");
		subMenuMissionIsNewObj = this.gameObject.SearchChild("02_Mission").SearchChild("IsNewIcon");
		subMenuNewsCountObj = this.gameObject.SearchChild("03_News").SearchChild("CountIcon");
		subMenuAnotherCountObj = this.gameObject.SearchChild("04_Another").SearchChild("CountIcon");

		subMenuPresentCountLabel = subMenuPresentCountObj.SearchChild("CountIconLabel").GetComponent<UILabel>();
		subMenuMissionCountLabel = subMenuMissionCountObj.SearchChild("CountIconLabel").GetComponent<UILabel>();
		subMenuMissionIsNewLabel = subMenuMissionIsNewObj.SearchChild("CountIconLabel").GetComponent<UILabel>();
		subMenuNewsCountLabel = subMenuNewsCountObj.SearchChild("CountIconLabel").GetComponent<UILabel>();
		subMenuAnotherCountLabel = subMenuAnotherCountObj.SearchChild("CountIconLabel").GetComponent<UILabel>();

		// All badges start hidden; RefreshSubMenuCount decides later which ones to show.
		subMenuPresentCountObj.SetActive(false);
		subMenuMissionCountObj.SetActive(false);
		subMenuMissionIsNewObj.SetActive(false);
		subMenuNewsCountObj.SetActive(false);
		subMenuAnotherCountObj.SetActive(false);

		// The deck status container is optional. Without it, every deck status field stays null,
		// and InitLoad and SetDeckStatus skip that whole section.
		GameObject deckStatusContainer = gameObject.SearchChild("DeckStatusContainer");
		if (deckStatusContainer != null)
		{
			deckStatusTable = deckStatusContainer.GetComponent<UITable>();
			deckStatusScrollView = deckStatusContainer.GetComponent<UIScrollView>();
			deckStatusCenterOnChild = deckStatusContainer.GetComponent<UICenterOnChild>();

			deckTotalPowerLabelObj = deckStatusContainer.SearchChild("DeckTotal");
			deckAttackLabelObj = deckStatusContainer.SearchChild("DeckAtt");
			deckDefenseLabelObj = deckStatusContainer.SearchChild("DeckDef");
			deckHpLabelObj = deckStatusContainer.SearchChild("DeckHp");
		}

		nowPlayingLabel = gameObject.SearchChild("NowPlaying");
	}

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start()
	{
		isInitEnd = false;
		background_front = gameObject.SearchChild("Background_Front");
		background_backward = gameObject.SearchChild("Background_Backward");

		// Loading runs in a coroutine so that each asset bundle load can span frames without
		// blocking Start.
		StartCoroutine(InitLoad());
	}
	#endregion

	#region Initialize

	/// <summary>
	/// Inits the load.
	/// </summary>
	/// <returns>The load.</returns>
	IEnumerator InitLoad()
	{
		// Waits one frame before the first load.
		yield return 0;
		// Shared receiver for every load callback. It is reset to null before each load, so a load
		// whose callback never runs leaves the target sprite null instead of reusing the previous
		// image.
		Sprite tempst = null;
		//TEMP HomeBG Front
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Home_Background_01", delegate(Sprite r)
			{
				tempst = r;
			}));
		// Each load is awaited with yield return StartCoroutine, so the callback has already
		// filled tempst when this assignment runs. The loads therefore run strictly in sequence,
		// one after another.
		background_front.GetComponent<SpriteRenderer>().sprite = tempst;

		//TEMP HomeBG Backward
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Home_Background_02", delegate(Sprite r)
			{
				tempst = r;
			}));
		background_backward.GetComponent<SpriteRenderer>().sprite = tempst;

		// Deck背景
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Home_Deck_Background", delegate(Sprite r)
			{
				tempst = r;
			}));
		gameObject.SearchChild("PlayerDeck").GetComponent<UI2DSprite>().sprite2D = tempst;

		// SubMenu01
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Home_SubMenu_01Present", delegate(Sprite r)
			{
				tempst = r;
			}));
		gameObject.SearchChild("01_Present").GetComponent<UI2DSprite>().sprite2D = tempst;

		tempst = null;
		// The same number-icon sprite is loaded again for each badge: the four CountIcons and the
		// mission IsNewIcon.
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "_UI_Icon_Number", delegate(Sprite r)
			{
				tempst = r;
			}));
		gameObject.SearchChild("01_Present").SearchChild("CountIcon").GetComponent<UI2DSprite>().sprite2D = tempst;

		// SubMenu02
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Home_SubMenu_02Mission", delegate(Sprite r)
			{
				tempst = r;
			}));
		gameObject.SearchChild("02_Mission").GetComponent<UI2DSprite>().sprite2D = tempst;

		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "_UI_Icon_Number", delegate(Sprite r)
			{
				tempst = r;
			}));
		gameObject.SearchChild("02_Mission").SearchChild("CountIcon").GetComponent<UI2DSprite>().sprite2D = tempst;

		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "_UI_Icon_Number", delegate(Sprite r)
			{
				tempst = r;
			}));
		gameObject.SearchChild("02_Mission").SearchChild("IsNewIcon").GetComponent<UI2DSprite>().sprite2D = tempst;

		// SubMenu03
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Home_SubMenu_03News", delegate(Sprite r)
			{
				tempst = r;
			}));
		gameObject.SearchChild("03_News").GetComponent<UI2DSprite>().sprite2D = tempst;

		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "_UI_Icon_Number", delegate(Sprite r)
			{
				tempst = r;
			}));
		gameObject.SearchChild("03_News").SearchChild("CountIcon").GetComponent<UI2DSprite>().sprite2D = tempst;

		// SubMenu04
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Home_SubMenu_04Another", delegate(Sprite r)
			{
				tempst = r;
			}));
		gameObject.SearchChild("04_Another").GetComponent<UI2DSprite>().sprite2D = tempst;

		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "_UI_Icon_Number", delegate(Sprite r)
			{
				tempst = r;
			}));
		gameObject.SearchChild("04_Another").SearchChild("CountIcon").GetComponent<UI2DSprite>().sprite2D = tempst;

		//Deck Status
		tempst = null;

		// Each status row gets a localized caption from CommonText. Every level is null-checked,
		// so a row without a "Label" child or a UILabel is simply skipped.
		GameObject textObj = null;
		UILabel textLabel = null;

		if (deckTotalPowerLabelObj != null)
		{
			textObj = deckTotalPowerLabelObj.SearchChild("Label");
			if (textObj != null)
			{
				textLabel = textObj.GetComponent<UILabel>();
				if (textLabel != null)
				{
					textLabel.text = CommonText.Get("TotalPower");
				}
			}
		}
		if (deckAttackLabelObj != null)
		{
			textObj = deckAttackLabelObj.SearchChild("Label");
			if (textObj != null)
			{
				textLabel = textObj.GetComponent<UILabel>();
				if (textLabel != null)
				{
					textLabel.text = CommonText.Get("Attack");
				}
			}
		}
		if (deckDefenseLabelObj != null)
		{
			textObj = deckDefenseLabelObj.SearchChild("Label");
			if (textObj != null)
			{
				textLabel = textObj.GetComponent<UILabel>();
				if (textLabel != null)
				{
					textLabel.text = CommonText.Get("Defense");
				}
			}
		}
		if (deckHpLabelObj != null)
		{
			textObj = deckHpLabelObj.SearchChild("Label");
			if (textObj != null)
			{
				textLabel = textObj.GetComponent<UILabel>();
				if (textLabel != null)
				{
					textLabel.text = CommonText.Get("HP");
				}
			}
		}

		// The carousel needs all three components. Reposition lays out the rows, ResetPosition
		// re-anchors the scroll view, and CenterOn focuses the first row, which needs at least one
		// child. Hooking onFinished makes deckStatusOnFinished run after each centering.
		// switchDeckStatus then drives later centerings.
		if (deckStatusTable != null
			&& deckStatusScrollView != null
			&& deckStatusCenterOnChild != null
		)
		{
			deckStatusTable.Reposition();
			deckStatusScrollView.ResetPosition();
			deckStatusCenterOnChild.CenterOn(deckStatusTable.transform.GetChild(0));
			deckStatusCenterOnChild.onFinished = deckStatusOnFinished;
			StartCoroutine(switchDeckStatus());
		}

	}
	#endregion
	/// <summary>
	/// Moves the into the room.
	/// </summary>
	public void MoveIntoTheRoom()
	{
		// Both tweens start together, but moveBackwardBG waits 0.5 s first, so the front layer
		// always moves before the backward one.
		StartCoroutine(moveFrontBG(true));
		StartCoroutine(moveBackwardBG(true));
	}

	/// <summary>
	/// Gets the out of the room.
	/// </summary>
	public void GetOutOfTheRoom()
	{
		StartCoroutine(moveFrontBG(false));
		StartCoroutine(moveBackwardBG(false));
	}

	/// <summary>
	/// Moves the front.
	/// </summary>
	/// <returns>The background.</returns>
	/// <param name="isMoveUpside">Is move upside.</param>
	IEnumerator moveFrontBG(bool isMoveUpside)
	{
		yield return null;

		Vector3 homePos = Vector3.zero;
		// The target for leaving is the world point at viewport (0, -1): the left edge, one full
		// viewport height below the bottom of the main camera view. Entering moves to the world
		// origin.
		Vector3 ungraPos = Camera.main.ViewportToWorldPoint(new Vector3(0.00f, -1.0f));
		Vector3 moveTo = new Vector3();

		if (isMoveUpside)
		{
			moveTo = homePos;
		}
		else
		{
			moveTo = ungraPos;
		}

		// Only x and y are passed, so z is left unchanged. The move is in world space, lasts 0.15
		// s and uses bounce easing. The call returns at once, and iTween runs the motion.
		iTween.MoveTo(background_front, iTween.Hash(
			"x", moveTo.x,
			"y", moveTo.y,
			"time", 0.15f,
			"islocal", false,
			"easetype", iTween.EaseType.easeOutBounce)
		);
	}

	/// <summary>
	/// Moves the backward.
	/// </summary>
	/// <returns>The background.</returns>
	/// <param name="isMoveUpside">Is move upside.</param>
	IEnumerator moveBackwardBG(bool isMoveUpside)
	{
		// This delay is what staggers the backward layer behind the front one.
		yield return new WaitForSeconds(0.5f);

		Vector3 homePos = Vector3.zero;

		Vector3 ungraPos = Camera.main.ViewportToWorldPoint(new Vector3(0.00f, -1.0f));
		Vector3 moveTo = new Vector3();

		if (isMoveUpside)
		{
			moveTo = homePos;
		}
		else
		{
			moveTo = ungraPos;
		}

		iTween.MoveTo(background_backward, iTween.Hash(
			"x", moveTo.x,
			"y", moveTo.y,
			"time", 0.15f,
			"islocal", false,
			"easetype", iTween.EaseType.easeOutBounce)
		);

	}

	/// <summary>
	/// Sets the deck cards.
	/// </summary>
	public IEnumerator SetDeckCard(List<BrireFen.WebApi.U_DECK> uDecks, System.Action callbak)
	{
		// Slots Card1 to Card9 are found by name. Each slot that exists is first reset to the
		// unknown thumbnail, so a slot with no matching deck entry still shows that placeholder.
		GameObject tempObj = null;
		Dictionary<int, CardSpriteComponent> cardSpriteCompDic = new Dictionary<int, CardSpriteComponent>();
		for (var i = 1; i <= 9; i++)
		{
			tempObj = this.gameObject.SearchChild("Card" + i);

			if (tempObj != null)
			{
				CardSpriteComponent cardSpriteComp = tempObj.GetComponent<CardSpriteComponent>();
				// The key is the slot number 1–9, which lines up directly with U_DECK.DECKORDER.
				cardSpriteCompDic.Add(i, cardSpriteComp);
				if (cardSpriteComp != null)
				{
					cardSpriteComp.SetUnknownCardThumbnail();
				}
			}
		}

		// If the local card list is null or empty, no lookups are made and every slot keeps the
		// unknown thumbnail.
		List<BrireFen.WebApi.L_CARD> userCardList = LocalDataController.GetData<BrireFen.WebApi.L_CARD>();
		if (userCardList != null && userCardList.Count > 0)
		{
			BrireFen.WebApi.L_CARD cardData = null;
			for (var i = 0; i < uDecks.Count; i++)
			{
				// Entries with DECKORDER below 1 are skipped. Orders above 9, or orders whose slot
				// object was not found, have no key and are dropped by the ContainsKey check
				// below.
				if (uDecks[i].DECKORDER < 1)
				{
					continue;
				}

				// Linear search matching the deck entry's IDCARDID against L_CARD.ID. For example,
				// an entry with DECKORDER 3 and IDCARDID 57 finds the card whose ID is 57, and
				// slot Card3 then shows that card's CARDID sprite. An unmatched ID leaves the slot
				// unknown.
				cardData = userCardList.Find(delegate (BrireFen.WebApi.L_CARD data) {

					return data.ID == uDecks[i].IDCARDID;
				});

				if (cardData != null && cardSpriteCompDic.ContainsKey(uDecks[i].DECKORDER))
				{
					cardSpriteCompDic[uDecks[i].DECKORDER].SetCardSprite(cardData.CARDID);
				}
			}
		}

		cardSpriteCompDic.Clear();
		cardSpriteCompDic = null;

		// Waits one frame, then marks the view as initialized and calls the callback. The callback
		// is invoked without a null check, so callers must pass one.
		yield return null;
		isInitEnd = true;
		callbak();
	}

	/// <summary>
	/// Does nothing on null input. Otherwise it fills the Value and CorrectionValue labels of each
	/// status row that exists; missing rows or children are skipped.
	/// </summary>
	public void SetDeckStatus(BrireFen.WebApi.U_DECK_STATUS uDeckStatus)
	{
		if (uDeckStatus != null)
		{
			GameObject textObj = null;
			UILabel textLabel = null;

			if (deckTotalPowerLabelObj != null)
			{
				textObj = deckTotalPowerLabelObj.SearchChild("Value");
				if (textObj != null)
				{
					textLabel = textObj.GetComponent<UILabel>();
					if (textLabel != null)
					{
						// Total power is the sum of the three totals; for example, 1200 + 800 +
						// 3000 shows "5000".
						textLabel.text = (uDeckStatus.ATTTOTAL + uDeckStatus.DEFTOTAL + uDeckStatus.HPTOTAL).ToString();
					}
				}

				textObj = deckTotalPowerLabelObj.SearchChild("CorrectionValue");
				if (textObj != null)
				{
					textLabel = textObj.GetComponent<UILabel>();
					if (textLabel != null)
					{
						int total = uDeckStatus.ATTBONUS + uDeckStatus.DEFBONUS + uDeckStatus.HPBONUS;
						// The bonus is shown in parentheses with an explicit sign. Zero and
						// positive values get "+", and negative ones carry their own minus. For
						// example, bonuses 5, -3 and 0 sum to 2 and show "(+2)", while a sum of -4
						// shows "(-4)". The three rows below use the same format for their single
						// bonus.
						textLabel.text = "(" + (total >= 0 ? "+" : string.Empty) + total + ")";
					}
				}
			}

			if (deckAttackLabelObj != null)
			{
				textObj = deckAttackLabelObj.SearchChild("Value");
				if (textObj != null)
				{
					textLabel = textObj.GetComponent<UILabel>();
					if (textLabel != null)
					{
						textLabel.text = uDeckStatus.ATTTOTAL.ToString();
					}
				}

				textObj = deckAttackLabelObj.SearchChild("CorrectionValue");
				if (textObj != null)
				{
					textLabel = textObj.GetComponent<UILabel>();
					if (textLabel != null)
					{
						textLabel.text = "(" + (uDeckStatus.ATTBONUS >= 0 ? "+" : string.Empty) + uDeckStatus.ATTBONUS + ")";
					}
				}
			}

			if (deckDefenseLabelObj != null)
			{
				textObj = deckDefenseLabelObj.SearchChild("Value");
				if (textObj != null)
				{
					textLabel = textObj.GetComponent<UILabel>();
					if (textLabel != null)
					{
						textLabel.text = uDeckStatus.DEFTOTAL.ToString();
					}
				}

				textObj = deckDefenseLabelObj.SearchChild("CorrectionValue");
				if (textObj != null)
				{
					textLabel = textObj.GetComponent<UILabel>();
					if (textLabel != null)
					{
						textLabel.text = "(" + (uDeckStatus.DEFBONUS >= 0 ? "+" : string.Empty) + uDeckStatus.DEFBONUS + ")";
					}
				}
			}

			if (deckHpLabelObj != null)
			{
				textObj = deckHpLabelObj.SearchChild("Value");
				if (textObj != null)
				{
					textLabel = textObj.GetComponent<UILabel>();
					if (textLabel != null)
					{
						textLabel.text = uDeckStatus.HPTOTAL.ToString();
					}
				}

				textObj = deckHpLabelObj.SearchChild("CorrectionValue");
				if (textObj != null)
				{
					textLabel = textObj.GetComponent<UILabel>();
					if (textLabel != null)
					{
						textLabel.text = "(" + (uDeckStatus.HPBONUS >= 0 ? "+" : string.Empty) + uDeckStatus.HPBONUS + ")";
					}
				}
			}
		}
	}

	/// <summary>
	/// On null input, it returns with every badge left as it was.
	/// </summary>
	public void RefreshSubMenuCount(BrireFen.WebApi.U_STATUS uStatus)
	{
		if (uStatus == null)
		{
			return;
		}

		// Present
		if (uStatus.PRESENTCOUNT > 0)
		{
			// Counts above 99 are capped at "99+" in font size 14; smaller counts use size 16. For
			// example, 150 shows "99+" and 42 shows "42". A count of 0 or less hides the badge.
			if(uStatus.PRESENTCOUNT > 99)
			{
				subMenuPresentCountLabel.text = "99+";
				subMenuPresentCountLabel.fontSize = 14;
			}
			else
			{
				subMenuPresentCountLabel.text = uStatus.PRESENTCOUNT.ToString();
				subMenuPresentCountLabel.fontSize = 16;
			}

			subMenuPresentCountObj.SetActive(true);
		}
		else
		{
			subMenuPresentCountLabel.text = "0";
			subMenuPresentCountObj.SetActive(false);
		}

		// Mission
		subMenuMissionIsNewLabel.text = string.Empty;
		// The mission "new" badge is cleared and hidden on every refresh, whatever uStatus holds.
		subMenuMissionIsNewObj.SetActive(false);
		if (uStatus.MISSIONREWARDCOUNT > 0)
		{
			if (uStatus.MISSIONREWARDCOUNT > 99)
			{
				subMenuMissionCountLabel.text = "99+";
				subMenuMissionCountLabel.fontSize = 14;
			}
			else
			{
				subMenuMissionCountLabel.text = uStatus.MISSIONREWARDCOUNT.ToString();
				subMenuMissionCountLabel.fontSize = 16;
			}

			subMenuMissionCountObj.SetActive(true);
		}
		else
		{
			subMenuMissionCountLabel.text = string.Empty;
			subMenuMissionCountObj.SetActive(false);
		}

		// News
		subMenuNewsCountLabel.text = "0";
		// The News and Another badges are hidden on every refresh, whatever uStatus holds.
		subMenuNewsCountObj.SetActive(false);

		// Another
		subMenuAnotherCountLabel.text = "0";
		subMenuAnotherCountObj.SetActive(false);
	}

	public void SetNowPlaying(string strValue)
	{
		// Uses Unity's GameObject truth test, which is false for a null or destroyed object. The
		// UILabel itself is not checked.
		if (nowPlayingLabel)
		{
			nowPlayingLabel.GetComponent<UILabel>().text = strValue;
		}
	}

	public IEnumerator InitBannerView(GameObject cloneBannerObj, BrireFen.WebApi.M_HOME_BANNER mHomeBanner)
	{
		// The image is cleared first, so the old picture doesn't linger while the load runs. The
		// load is started but not awaited, so this coroutine ends at once and the sprite appears
		// whenever the callback fires. If either path part is null, the banner keeps its current
		// sprite.
		if (mHomeBanner.ASSETPATH != null && mHomeBanner.ASSETNAME != null)
		{
			cloneBannerObj.GetComponent<UI2DSprite>().sprite2D = null;
			StartCoroutine(AssetBundleResources.Instance.LoadSprite(mHomeBanner.ASSETPATH, mHomeBanner.ASSETNAME, delegate (Sprite r) {
				cloneBannerObj.GetComponent<UI2DSprite>().sprite2D = r;
			}));
		}
		yield break;
	}

	public IEnumerator InitDotView(GameObject dotObj)
	{
		if (dotObj == null) yield break;

		UI2DSprite enableSprite = dotObj.SearchChild(Const_EnableDot).GetComponent<UI2DSprite>();
		UI2DSprite disableSprite = dotObj.SearchChild(Const_DisableDot).GetComponent<UI2DSprite>();

		// Both loads are fired without waiting for them. Both sprites are disabled right away, so
		// the dot stays invisible until SetDotView turns one sprite on.
		StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "_UI_PageDot_Disable", delegate(Sprite r) {
			disableSprite.sprite2D = r;
		}));

		StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "_UI_PageDot_Enable", delegate(Sprite r) {
			enableSprite.sprite2D = r;
		}));

		disableSprite.enabled = false;
		enableSprite.enabled = false;
	}

	/// <summary>
	/// The first pass puts every dot in the disabled look. A null entry logs an error and returns,
	/// leaving the dots before it already switched. The second step lights the dot at enableIndex.
	/// For example, with 4 dots and index 2, the third dot shows the enabled sprite; with index 4,
	/// an error is logged and every dot stays in the disabled look.
	/// </summary>
	public void SetDotView(List<GameObject> dotObjList, int enableIndex)
	{
		UI2DSprite enableSprite = null;
		UI2DSprite disableSprite = null;

		foreach (GameObject dotObj in dotObjList)
		{
			if (dotObj == null)
			{
				Debug.LogError("dotObjがnullです");
				return;
			}
			enableSprite = dotObj.SearchChild(Const_EnableDot).GetComponent<UI2DSprite>();
			disableSprite = dotObj.SearchChild(Const_DisableDot).GetComponent<UI2DSprite>();

			enableSprite.enabled = false;
			disableSprite.enabled = true;
		}

		if (dotObjList.Count <= enableIndex)
		{
			Debug.LogError("enableIndexがdotObjListの範囲外です.  enableIndex:" + enableIndex);
			return;
		}

		enableSprite = dotObjList[enableIndex].SearchChild(Const_EnableDot).GetComponent<UI2DSprite>();
		disableSprite = dotObjList[enableIndex].SearchChild(Const_DisableDot).GetComponent<UI2DSprite>();
		enableSprite.enabled = true;
		disableSprite.enabled = false;
	}

	/// <summary>
	/// Polls each frame until IsDeckStatusShow becomes true, waits 0.5 s, and resets the scroll
	/// position. It then centers on the second row every 4 seconds for as long as the flag stays
	/// true. The loop needs at least two rows under the table.
	/// </summary>
	private IEnumerator switchDeckStatus()
	{
		while (!IsDeckStatusShow)
		{
			yield return null;
		}

		yield return new WaitForSeconds(0.5f);
		deckStatusScrollView.ResetPosition();

		while (IsDeckStatusShow)
		{
			yield return new WaitForSeconds(4);
			deckStatusCenterOnChild.CenterOn(deckStatusTable.transform.GetChild(1));
		}
	}

	/// <summary>
	/// Runs when each centering finishes, through the onFinished hook set in InitLoad. It reassigns
	/// the first row's parent to the table, then lays the table out again and resets the scroll
	/// view.
	/// </summary>
	private void deckStatusOnFinished()
	{
		deckStatusTable.transform.GetChild(0).parent = deckStatusTable.transform;
		deckStatusTable.Reposition();
		deckStatusScrollView.ResetPosition();
	}
}
