/*
 * Presents the outcome of a gacha draw and lets the player inspect the drawn cards. Start reads
 * the drawn list from MC_GameMaster.lCard2 and launches startToShowtheResults. That coroutine
 * creates hidden card thumbnails, lays out one rarity-coloured egg per card, then reveals the
 * cards one at a time over their eggs. It pauses on each newly obtained card until a tap runs
 * shrinkTheCard and clears isYouGotTheNewCard, then shows any special-gacha and bonus-reward
 * dialogs, the OK and one-more buttons, and enables the thumbnails through turnCardCollider.
 * GachaAnimationSkip stops that sequence and places the cards at once, and onClick routes taps
 * only in the ACT_IN phase.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class GachaResult : PageBase
{

	/// <summary>
	/// Owning Home page, found in Start; its goCanvasUI is the parent for both dialogs, and it
	/// performs the page change back to the gacha detail on close.
	/// </summary>
	private Home cHome;
	/// <summary>
	/// Footer component found by name in Start; its buttons are re-enabled when the result screen
	/// closes.
	/// </summary>
	private Footer cFooter;

	/// <summary>
	/// Grid position of the newly obtained card, saved in atThefirstTimeWeMet before the card moves
	/// to the centre, so shrinkTheCard can tween it back there.
	/// </summary>
	private Vector3 tempPosition;

	private GameObject GachaResultObj;
	private GameObject GachaResultBackGround;
	private GameObject CardDetailClusterObj;//detail information obj is there.
	/// <summary>
	/// Its localPosition is the base that the chained layout offsets the current item from; it is
	/// re-fetched by name on each placement.
	/// </summary>
	private GameObject lastInstantiated;//Just to remember last instantiated Obj.
	/// <summary>
	/// Thumbnail in the enlarged new-card presentation; while isYouGotTheNewCard is set, onClick
	/// shrinks this object rather than the one tapped.
	/// </summary>
	private GameObject NewCardObj;
	private GameObject OkButton;
	private GameObject OneMoreGachaButton;
	/// <summary>
	/// Plus mark created when the item at index 10 is placed; setVisibleCardDetails hides it while
	/// the detail view is open and shows it again on close.
	/// </summary>
	private GameObject PlusMarkObj;
	/// <summary>
	/// Hidden during each new-card presentation and at the end of the sequence; shrinkTheCard shows
	/// it again.
	/// </summary>
	private GameObject SkipButton;

	/// <summary>
	/// Index of the last item placed by either layout coroutine; the next call builds EggThumbnail
	/// or CardThumbnail plus this index to find its predecessor.
	/// </summary>
	private int lastCardThumbnailnum;
	private string lastTimeInstantiatedObjName;
	/// <summary>
	/// Set by ShowTheCardThumbnailEgg when the revealed card's ID is in listIdList and cleared only
	/// in shrinkTheCard; while true the reveal loop waits and thumbnail taps go to newCardPressed.
	/// </summary>
	private bool isYouGotTheNewCard;
	/// <summary>
	/// Set by the first GachaAnimationSkip call so repeats are ignored and pending
	/// ShowTheCardThumbnailEgg calls exit; reset once the buttons are restored.
	/// </summary>
	private bool isSkiped;
	/// <summary>
	/// Gate for showCardDetail: true from Start until the sequence ends and while a detail view is
	/// open, so no second detail can be opened.
	/// </summary>
	private bool cardThumbnailIsPressed;
	/// <summary>
	/// Gate for closeCardDetail: cleared when a detail opens and set by the first close, so
	/// repeated taps during the fade close it once.
	/// </summary>
	private bool cardDetailImageIsPressed;

	/// <summary>
	/// The reveal pass in startToShowtheResults waits while this is false; it starts true, so that
	/// wait passes at once.
	/// </summary>
	private bool StrartToShowresult = true;

	/// <summary>
	/// The drawn cards; both the animated sequence and GachaAnimationSkip walk it, and list order
	/// fixes each card's index, object name and grid slot.
	/// </summary>
	private List<L_CARD> lCardDataStrage;
	private UserCard uUserCard;
	/// <summary>
	/// Card currently in the detail view; it must be assigned before setCardInfoToCardDetailCluster
	/// runs, and closeCardDetail reads its attribute when resetting the icon.
	/// </summary>
	private L_CARD lLCard;

	private const int thisIsMyFirstTime = 0;
	/// <summary>
	/// Mode values passed as whichYouGonnaShow: eggThumbnail creates and places an egg,
	/// cardThumbnail reveals the card over its egg.
	/// </summary>
	private const int eggThumbnail = 0;
	private const int cardThumbnail = 1;
	/// <summary>
	/// Resources paths that are loaded with Resources.Load and instantiated on demand.
	/// </summary>
	private const string prefabCardThumbnail = "Graphics/Gacha/Prefab/CardThumbnail";
	private const string prefabEggThumbnail = "Graphics/Gacha/Prefab/EggThumbnail";
	private const string prefabPlusMark = "Graphics/Gacha/Prefab/PlusMark";
	private const string prefabEffectItemGet = "Graphics/Gacha/Prefab/Effect_ItemGet";
	private const string Path_SpecialGachaDialogPrefab = "Graphics/Gacha/Prefab/SpecialGachaDialog";
	private const string Path_RewardDialogLargePrefab = "Graphics/Gacha/Prefab/RewardDialog_L";

	private void Start()
	{
		isSkiped = false;
		SkipButton = GameObject.Find("AnimationSkipButton");
		// Keeps showCardDetail blocked until the end of the result sequence clears it.
		cardThumbnailIsPressed		= true;
		lCardDataStrage				= Singleton<MC_GameMaster>.getInstance.lCard2;
		// Must come before the lookups below: StartCoroutine runs the body up to its first yield,
		// and in that stretch GachaResultBackGround is assigned and every CardThumbnail is
		// created.
		StartCoroutine( startToShowtheResults(lCardDataStrage ) );//From here results are going to show up.
		CardDetailClusterObj		= GameObject.Find("CardDetailCluster");
		if (CardDetailClusterObj != null)
		{
			// The detail panel stays hidden until a thumbnail is tapped.
			CardDetailClusterObj.SetActive(false);
		}

		// GachaResultBackGround was set by the coroutine started above; the OK and one-more
		// buttons stay hidden until the reveal finishes.
		OkButton					= GachaResultBackGround.transform.Find("OkButton").gameObject;
		OkButton.SetActive(false);
		OneMoreGachaButton			= GachaResultBackGround.transform.Find("OneMoreGachaButton").gameObject;
		OneMoreGachaButton.SetActive(false);

		cHome					= GetComponentInParent<Home>();
		cFooter					= GameObject.Find("Footer").GetComponent<Footer>();
	}

	private void OnDestroy()
	{
	}

	/// <summary>
	/// Drives the page phases inherited from PageBase: ACT_IN and ACT_OUT run their update
	/// routines, DRAW does nothing, and HIDE moves to NONE once isPartsAnimComplete reports true.
	/// </summary>
	private void Update()
	{
		switch (ePhase)
		{
		case E_PHASE.ACT_IN:
			updateActIn();
			break;
		case E_PHASE.DRAW:
			break;
		case E_PHASE.ACT_OUT:
			updateActOut();
			break;
		case E_PHASE.HIDE:
			if (isPartsAnimComplete())
			{
				ePhase = E_PHASE.NONE;
			}
			break;
		}
	}

	//this coroutine will instantiet egg object and so on.
	#region StartToShowTheResults
	IEnumerator startToShowtheResults (List<L_CARD> lCardStrage)
	{
		// Filled by the wait loop below with the Clef-tagged objects; the first one's parent later
		// names the object excluded when card buttons are re-enabled.
		GameObject[] NoteObjs = null;
		bool isNoteEggAllGenerated = false;

		GachaResultObj = GameObject.Find("GachaResult");
		// Assigned before the first yield, so Start can find the buttons under it right after
		// starting this coroutine.
		GachaResultBackGround = GachaResultObj.transform.Find("GachaResultBackGround").gameObject;
		if (GachaResultObj != null)
		{
			setSpritesToCardDetailCluster(GachaResultBackGround);
		}

		// Pass one gives every card a thumbnail named CardThumbnail plus its index, parked
		// off-screen; the later passes find the thumbnails by that name.
		int cardOrEggCount = 0;
		foreach (L_CARD _lCARD in lCardStrage)
		{
			CreatecardThumbnail(_lCARD, cardOrEggCount);
			cardOrEggCount++;
		}

		cardOrEggCount = 0;
		// Pass two places one egg per card and waits for each, so indices are placed in order and
		// each egg can be offset from the one before.
		foreach (L_CARD _lCARD in lCardStrage)
		{
			yield return StartCoroutine(ShowTheCardThumbnailEgg(_lCARD, cardOrEggCount, Singleton<MC_GameData>.getInstance.listIdList, eggThumbnail));
			cardOrEggCount++;
		}

		// Polls once per frame until the number of Clef-tagged objects equals the number of drawn
		// cards; for example, three cards wait for three tagged objects.
		while (!isNoteEggAllGenerated)
		{
			NoteObjs = GameObject.FindGameObjectsWithTag("Clef");
			if (lCardStrage.Count == NoteObjs.Length)
			{
				isNoteEggAllGenerated = true;
			}
			yield return 0;
		}
		while (!StrartToShowresult)
		{
			yield return 0;
		}
		// IconConnect非表示
		Singleton<MC_IconConnect>.getInstance.hide(false);

		cardOrEggCount = 0;
		// Pass three reveals each card over its egg in list order; a new card holds the loop until
		// the player dismisses it.
		foreach (L_CARD _lCARD in lCardStrage)
		{
			yield return StartCoroutine(ShowTheCardThumbnailEgg(_lCARD, cardOrEggCount, Singleton<MC_GameData>.getInstance.listIdList, cardThumbnail));

			//If a player got a new card of the card inside(yes it is).Then we do show up new Card animation.
			if ( Singleton<MC_GameData>.getInstance.listIdList != null && Singleton<MC_GameData>.getInstance.listIdList.Count != 0 )
			{
				// For a card whose ID is in listIdList, the loop waits briefly, then waits until
				// the tap that runs shrinkTheCard clears isYouGotTheNewCard; other cards move on
				// at once.
				foreach (ID_LIST _idList in Singleton<MC_GameData>.getInstance.listIdList)
				{
					if (_lCARD.ID == _idList.ID )
					{
						yield return new WaitForSeconds(0.01f);
						while (isYouGotTheNewCard)
						{
							yield return 0;
						}
					}
				}
			}
			cardOrEggCount++;
		}


		yield return new WaitForSeconds(0.01f);
		//ダイアログ表示
		if (Singleton<MC_GameData>.getInstance.listL_SpecialGacha != null
			&& Singleton<MC_GameData>.getInstance.listL_SpecialGacha.Count > 0)
		{
			// IconConnect非表示
			Singleton<MC_IconConnect>.getInstance.hide(false);

			// Shown only when listL_SpecialGacha has entries; gachaTimesType comes from the
			// GachaDetail object found by name.
			GameObject dialog = CreateSpecialGachaDialog(GameObject.Find("GachaDetail").GetComponent<GachaDetail>().gachaTimesType,
			Singleton<MC_GameData>.getInstance.listL_SpecialGacha,
			Singleton<MC_Config>.getInstance.SPECIAL_GACHA_RESULT_MESSAGE);

			// Unity compares a destroyed object equal to null, so this waits until the special
			// gacha dialog has been destroyed.
			while (null != dialog)
			{
				yield return null;
			}
		}

		//ボーナスカード表示
		if (Singleton<MC_GameData>.getInstance.listL_BonusReward != null
		    && Singleton<MC_GameData>.getInstance.listL_BonusReward.Count > 0)
		{
			// Copies the listed fields of each bonus entry into a new L_REWARD for the large
			// reward dialog, keeping list order.
			List<L_REWARD> resultRewardList = new List<L_REWARD>();
			for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_BonusReward.Count; i++)
			{
				resultRewardList.Add(new L_REWARD
				                     {
					ITEM_TYPE_ID           = Singleton<MC_GameData>.getInstance.listL_BonusReward[i].ITEM_TYPE_ID
					, ITEM_ID              = Singleton<MC_GameData>.getInstance.listL_BonusReward[i].ITEM_ID
					, ITEM_COUNT           = Singleton<MC_GameData>.getInstance.listL_BonusReward[i].ITEM_COUNT
					, CARD_ATTRIBUTE_TYPE = Singleton<MC_GameData>.getInstance.listL_BonusReward[i].CARD_ATTRIBUTE_TYPE
					, ITEM_NAME           = Singleton<MC_GameData>.getInstance.listL_BonusReward[i].ITEM_NAME
					, ITEM_UNIT           = Singleton<MC_GameData>.getInstance.listL_BonusReward[i].ITEM_UNIT
					, ASSET_NAME          = Singleton<MC_GameData>.getInstance.listL_BonusReward[i].ASSET_NAME
					, ASSET_PATH          = Singleton<MC_GameData>.getInstance.listL_BonusReward[i].ASSET_PATH
				});
			}

			// Unlike the special dialog, this one is not waited on; the buttons below appear while
			// it is open.
			var dialog = CreateRewardDialogLarge(resultRewardList);
			dialog.SetTitleLabel(Singleton<MC_CommonText>.getInstance.Get("Message_GetGachaBonus_DialogTitle"));
		}

		SkipButton.SetActive(false);
		ShowTheOkayButton(true);

		// The one-more button appears only when gachaRetry is 1; CloseGachaResult resets it to 0.
		if ( Singleton<MC_GameMaster>.getInstance.gachaRetry == 1 )
		{
			ShowTheOneMoreButton(true);
		}
		else
		{
			ShowTheOneMoreButton(false);

		}
		// IconConnect非表示
		Singleton<MC_IconConnect>.getInstance.hide(false);

		// Card buttons are re-enabled a frame later, skipping objects named CardDetailCluster or
		// named like the first Clef object's parent; clearing cardThumbnailIsPressed then lets
		// thumbnails open the detail view.
		GameObject GachaResultBackGroundObj = (GameObject)NoteObjs[0].transform.parent.gameObject;
		StartCoroutine(turnCardCollider(true, true, GachaResultBackGroundObj, "CardDetailCluster"));
		cardThumbnailIsPressed = false;
	}

	/// <summary>
	/// Instantiates the special gacha dialog under the Home canvas and initialises it with the
	/// list, the message and the sheet values (0 unless passed). It returns the GameObject so the
	/// caller can wait for its destruction.
	/// </summary>
	public GameObject CreateSpecialGachaDialog(GachaDetail.GachaTimesType type, List<L_SPECIAL_GACHA> specialGachaList, string message, int sheetCount=0, int sheetMax=0, int sheetFlag=0)
	{
		// OK stays hidden while the dialog is open; SpecialGachaDialogClose or the end of the
		// sequence shows it again.
		OkButton.SetActive(false);
		var dialog = (GameObject)Instantiate(Resources.Load(Path_SpecialGachaDialogPrefab));
		dialog.name = "SpecialGachaDialog";
		dialog.transform.SetParent(cHome.goCanvasUI.transform);
		// SetParent keeps the world transform, which can change the local scale, so the scale is
		// reset to one after parenting.
		dialog.transform.localScale = Vector3.one;
		dialog.SetActive(true);

		SpecialGachaDialog param = dialog.GetComponent<SpecialGachaDialog>();
		param.InitDialog(type, specialGachaList, message, sheetCount, sheetMax, sheetFlag);
		return dialog;
	}

	/// <summary>
	/// Same setup as the special dialog but for the large reward prefab; returns the RewardDialog
	/// component so the caller can set its title.
	/// </summary>
	public RewardDialog CreateRewardDialogLarge(List<L_REWARD> lRewardList)
	{
		var dialog = (GameObject)Instantiate(Resources.Load(Path_RewardDialogLargePrefab));
		dialog.name = "RewardDialog_L";
		dialog.transform.SetParent(cHome.goCanvasUI.transform);
		dialog.transform.localScale = Vector3.one;
		dialog.SetActive(true);
		
		var param = dialog.GetComponent<RewardDialog>();
		param.InitScrollViewDialog(lRewardList);
		return param;
	}

	public void ShowTheOkayButton(bool isAvailable)
	{
		OkButton.SetActive(isAvailable);
	}

	public void ShowTheOneMoreButton(bool isAvailable)
	{
		OneMoreGachaButton.SetActive(isAvailable);
	}

	/// <summary>
	/// Dresses the detail panel under the given background with sprites from the uiparts bundle,
	/// each loaded by name plus .png, and fills the fixed stat, author and skill captions from
	/// MC_CommonText. setCardInfoToCardDetailCluster later fills the per-card values.
	/// </summary>
	public void setSpritesToCardDetailCluster (GameObject _cardDetailImageObj)
	{
		GameObject CardDetailCluster				= _cardDetailImageObj.transform.Find("CardDetailCluster").gameObject;
		GameObject CardDetail_image					= CardDetailCluster.transform.Find("CardDetail_image").gameObject;
		GameObject CardDetail_cardNameArea			= CardDetail_image.transform.Find("CardDetail_cardNameArea").gameObject;
		GameObject CardDetail_descriptionArea		= CardDetail_image.transform.Find("CardDetail_descriptionArea").gameObject;
		GameObject CardDetail_descriptionGrid		= CardDetail_descriptionArea.transform.Find("CardDetail_descriptionGrid").gameObject;
		GameObject CardDetail_Author				= CardDetail_descriptionArea.transform.Find("CardDetail_Author").gameObject;
		GameObject CardDetail_SkillContainer		= CardDetail_descriptionArea.transform.Find("CardDetail_SkillContainer").gameObject;
		AssetBundle _asset							= Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");

		Sprite _tempSprite							= null;
		_tempSprite									= _asset.LoadAsset<Sprite>(string.Format("{0}.png",
		                                                                             "Gacha_Result_Background_4x3"));
		// The background object passed in receives its own sprite first.
		_cardDetailImageObj.GetComponent<Image>().sprite = _tempSprite;
		_tempSprite									= _asset.LoadAsset<Sprite>(string.Format("{0}.png","Card_Detail_Background"));
		CardDetail_descriptionArea.GetComponent<Image>().sprite = _tempSprite;
		// The ATK, DEF, HP and Cost cells all share this one sprite.
		_tempSprite									= _asset.LoadAsset<Sprite>(string.Format("{0}.png","Card_Deck_Formation_Deckstatus"));
		CardDetail_descriptionGrid.transform.Find("CardDetail_ATK").GetComponent<Image>().sprite = _tempSprite;
		CardDetail_descriptionGrid.transform.Find("CardDetail_DEF").GetComponent<Image>().sprite = _tempSprite;
		CardDetail_descriptionGrid.transform.Find("CardDetail_HP").GetComponent<Image>().sprite  = _tempSprite;
		CardDetail_descriptionGrid.transform.Find("CardDetail_Cost").GetComponent<Image>().sprite= _tempSprite;	

		_tempSprite									= _asset.LoadAsset<Sprite>(string.Format("{0}.png",
		                                                                             "Card_Detail_Background_Illustrator"));
		CardDetail_Author.GetComponent<Image>().sprite  = _tempSprite;
		_tempSprite									= _asset.LoadAsset<Sprite>(string.Format("{0}.png",
		                                                                             "Player_Detail_Comment_Background"));
		CardDetail_SkillContainer.GetComponent<Image>().sprite = _tempSprite;
		_tempSprite									= _asset.LoadAsset<Sprite>(string.Format("{0}.png",
		                                                                             "Card_Detail_Text_Skill"));
		CardDetail_SkillContainer.transform.Find("CardDetail_Skill").GetComponent<Image>().sprite = _tempSprite;
		_tempSprite									= _asset.LoadAsset<Sprite>(string.Format("{0}.png","_Ui_Title_Background"));
		CardDetail_cardNameArea.GetComponent<Image>().sprite = _tempSprite;

		CardDetail_descriptionGrid.transform.Find("CardDetail_ATK").transform
		.Find("CardDetail_ATK_text").GetComponent<Text>().text		= Singleton<MC_CommonText>.getInstance.Get("SongPower");
		CardDetail_descriptionGrid.transform.Find("CardDetail_DEF").transform
		.Find("CardDetail_DEF_text").GetComponent<Text>().text		= Singleton<MC_CommonText>.getInstance.Get("Def");
		CardDetail_descriptionGrid.transform.Find("CardDetail_HP").transform
		.Find("CardDetail_HP_text").GetComponent<Text>().text		= Singleton<MC_CommonText>.getInstance.Get("HP");
		CardDetail_descriptionGrid.transform.Find("CardDetail_Cost").transform
		.Find("CardDetail_Cost_text").GetComponent<Text>().text	= Singleton<MC_CommonText>.getInstance.Get("CostJP");
		//イラストレーター
		CardDetail_Author.transform
		.Find("CardDetail_Author_text").GetComponent<Text>().text		= Singleton<MC_CommonText>.getInstance.Get("Illustrator");
		_tempSprite													= null;

	}

	/// <summary>
	/// Builds the hidden thumbnail for one card. It stores a UserCard built from the L_CARD in its
	/// CardSprite, sets the image and attribute icon, names it by index and routes its click to
	/// onClick.
	/// </summary>
	public void CreatecardThumbnail(L_CARD _lCard, int cardCnt)
	{
		GameObject CardThumbnailObj									= (GameObject)Instantiate( Resources.Load( prefabCardThumbnail ) );
		//Set the object as a child of 4 * 3 BackGround 
		CardThumbnailObj.transform.SetParent(GachaResultBackGround.transform);
		CardThumbnailObj.transform.localScale							= Vector3.one;
		// Parked far off-screen until a reveal pass moves it to its grid slot.
		CardThumbnailObj.transform.localPosition						= new Vector3(-9999f, -9999f, 0);

		CardThumbnailObj.GetComponent<Button>().interactable			= true;
		CardThumbnailObj.GetComponent<CardSprite>().SetCardData(new UserCard(_lCard));

		AssetBundle _asset = null;
		// The bundle name is ASSET_PATH plus _m, lower-cased; for example Cards/A12 gives
		// cards/a12_m, and the sprite ASSET_NAME.png is loaded from it.
		string path = _lCard.ASSET_PATH + "_m";
		_asset = Singleton<AssetBundleMng>.getInstance.getAssetBundle(path.ToLower());
		Sprite _sp = null;

		if (_asset != null)
		{
			_sp = _asset.LoadAsset<Sprite>(string.Format("{0}.png", _lCard.ASSET_NAME));
			CardThumbnailObj.GetComponent<Image>().sprite = _sp;
			CardThumbnailObj.GetComponent<Image>().enabled = true;
		}
		else
		{
			MC_Card mc_card = CardThumbnailObj.GetComponent<MC_Card>();	
			// Without the bundle, MC_Card builds the image from ASSET_NAME read as an integer, so
			// a non-numeric ASSET_NAME makes int.Parse throw FormatException.
			mc_card.setup(MC_Def.E_CARD_TYPE.CARD_M, int.Parse(_lCard.ASSET_NAME));
		}

		MC_Master.createAttributeIcon(_lCard.ATTRIBUTE_TYPE, "s", CardThumbnailObj, SpriteAlignment.TopLeft, 0.0f, 0.0f,26.0f);

		// The name must stay CardThumbnail plus the index: layout lookups use it, and onClick
		// folds every name containing CardThumbnail into one case.
		CardThumbnailObj.name =											"CardThumbnail" + cardCnt.ToString();
		// Listeners are cleared before adding, so the thumbnail keeps a single onClick route.
		CardThumbnailObj.GetComponent<Button>().onClick.RemoveAllListeners();
		CardThumbnailObj.GetComponent<Button>().onClick.AddListener( () =>
		                                                            { onClick(CardThumbnailObj); } );
	}
	#endregion
	/// <summary>
	/// Skips the reveal animation. It stops the coroutines on this component, removes eggs and
	/// flash effects, places the thumbnails at once and shows any dialogs. Unless a special gacha
	/// dialog appeared, it also restores the buttons itself.
	/// </summary>
	public void GachaAnimationSkip()
	{
		// isSkiped stays true until the buttons are restored, so extra presses in between do
		// nothing.
		if(isSkiped) return;
		isSkiped = true;

		SkipButton.SetActive(false);
		int cardCnt = 0;
		bool isShowPopup = false;

		// Stopping the coroutines also ends pending pops and delayed destroys started here, which
		// is why leftover eggs and Effect_ItemGet flashes are removed by name below.
		StopAllCoroutines();
		Singleton<MC_Sound>.getInstance.stopSE();

		foreach ( Image _sp in (GameObject.Find("GachaResultBackGround").GetComponentsInChildren<Image>()) )
		{
			if (_sp.name.StartsWith("EggThumbnail"))
			{
				Destroy(_sp.gameObject);
			}
		}
		var arr = GameObject.Find("GachaResultBackGround").GetComponentsInChildren<RectTransform>();
		foreach (var target in arr)
		{
			if (target.name.StartsWith("Effect_ItemGet"))
			{
				Destroy(target.gameObject);
			}
		}
		// Each placement coroutine waits one frame and then reads the lastCardThumbnailnum left by
		// the one before it, so they are started in list order.
		foreach (L_CARD _lCARD in lCardDataStrage)
		{
			StartCoroutine(ShowTheCardThumbnailEggSkip(_lCARD, cardCnt, Singleton<MC_GameData>.getInstance.listIdList ) );
			cardCnt++;
		}

		// When a special gacha dialog opens, isShowPopup leaves restoring the buttons and
		// colliders to SpecialGachaDialogClose.
		if ( Singleton<MC_GameData>.getInstance.listL_SpecialGacha != null
		     && Singleton<MC_GameData>.getInstance.listL_SpecialGacha.Count > 0)
		{
			// IconConnect非表示
			Singleton<MC_IconConnect>.getInstance.hide(false);

			var dialog = CreateSpecialGachaDialog(GameObject.Find("GachaDetail").GetComponent<GachaDetail>().gachaTimesType,
			Singleton<MC_GameData>.getInstance.listL_SpecialGacha,
			Singleton<MC_Config>.getInstance.SPECIAL_GACHA_RESULT_MESSAGE);
			isShowPopup = true;

		}
		//ボーナスカード表示
		if (Singleton<MC_GameData>.getInstance.listL_BonusReward != null
		    && Singleton<MC_GameData>.getInstance.listL_BonusReward.Count > 0)
		{
			List<L_REWARD> resultRewardList = new List<L_REWARD>();
			for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_BonusReward.Count; i++)
			{
				resultRewardList.Add(new L_REWARD
				                     {
					ITEM_TYPE_ID           = Singleton<MC_GameData>.getInstance.listL_BonusReward[i].ITEM_TYPE_ID
					, ITEM_ID              = Singleton<MC_GameData>.getInstance.listL_BonusReward[i].ITEM_ID
					, ITEM_COUNT           = Singleton<MC_GameData>.getInstance.listL_BonusReward[i].ITEM_COUNT
					, CARD_ATTRIBUTE_TYPE = Singleton<MC_GameData>.getInstance.listL_BonusReward[i].CARD_ATTRIBUTE_TYPE
					, ITEM_NAME           = Singleton<MC_GameData>.getInstance.listL_BonusReward[i].ITEM_NAME
					, ITEM_UNIT           = Singleton<MC_GameData>.getInstance.listL_BonusReward[i].ITEM_UNIT
					, ASSET_NAME          = Singleton<MC_GameData>.getInstance.listL_BonusReward[i].ASSET_NAME
					, ASSET_PATH          = Singleton<MC_GameData>.getInstance.listL_BonusReward[i].ASSET_PATH
				});
			}
			// The bonus dialog does not set isShowPopup, so the buttons are restored at once
			// beneath it.
			var dialog = CreateRewardDialogLarge(resultRewardList);
			dialog.SetTitleLabel(Singleton<MC_CommonText>.getInstance.Get("Message_GetGachaBonus_DialogTitle"));
		}
		if (!isShowPopup) {
			ShowTheOkayButton(true);
			if ( Singleton<MC_GameMaster>.getInstance.gachaRetry == 1 )
			{
				ShowTheOneMoreButton(true);
			}
			else
			{
				ShowTheOneMoreButton(false);
				
			}

			// IconConnect非表示
			Singleton<MC_IconConnect>.getInstance.hide(false);
			
			if(GachaResultBackGround != null)
			{
				StartCoroutine(turnCardCollider(true, true, GachaResultBackGround, "CardDetailCluster"));
			}
			cardThumbnailIsPressed		= false;
			// Reset only here or in SpecialGachaDialogClose, so a skip that shows a special dialog
			// stays locked until that dialog is confirmed.
			isSkiped = false;
		}
	}

	// 特別ガチャ演出のお知らせにて確認ボタンを押された
	public void SpecialGachaDialogClose()
	{
		// Does the end-of-sequence restoration that GachaAnimationSkip defers when the special
		// dialog shows: OK, one-more according to gachaRetry, the card buttons, the detail gate
		// and isSkiped.
		ShowTheOkayButton(true);
		if ( Singleton<MC_GameMaster>.getInstance.gachaRetry == 1 )
		{
			ShowTheOneMoreButton(true);
		}
		else
		{
			ShowTheOneMoreButton(false);
		}
		
		// IconConnect非表示
		Singleton<MC_IconConnect>.getInstance.hide(false);
		
		if(GachaResultBackGround != null)
		{
			StartCoroutine(turnCardCollider(true, true, GachaResultBackGround, "CardDetailCluster"));
		}
		cardThumbnailIsPressed		= false;
		isSkiped = false;
	}

	/// <summary>
	/// Places thumbnail cardCnt in its grid slot with no egg, flash or new-card handling, using the
	/// same slot rule as ShowTheCardThumbnailEgg.
	/// </summary>
	public IEnumerator ShowTheCardThumbnailEggSkip(L_CARD _lCard, int cardCnt, List<ID_LIST> IDLIST)
	{
		// The one-frame wait means placement happens after the Destroy calls in
		// GachaAnimationSkip, which take effect at the end of that frame.
		yield return null;
		GameObject instantiatedCardThumbnail	= null;

		if (cardCnt != 0)
		{
			lastTimeInstantiatedObjName			= "CardThumbnail" + lastCardThumbnailnum.ToString();
			lastInstantiated					= GachaResultBackGround.transform.Find(lastTimeInstantiatedObjName).gameObject;
		}

		instantiatedCardThumbnail				= GachaResultBackGround.transform.Find("CardThumbnail" + cardCnt).gameObject;

		//top left is the origin.
		if (cardCnt == 0){
			// Slot rule: indices 0, 5 and 10 get fixed positions, and every other index sits 123
			// right and 30 up from the previous one. For example, 0 is at (-246,108), 1 at
			// (-123,138), 4 at (246,228), 5 at (-246,-121) and 9 at (246,-1).
			instantiatedCardThumbnail.transform.localPosition			= new Vector3(-246f, 108f, 1f);
		}else if (cardCnt == 5){
			instantiatedCardThumbnail.transform.localPosition			= new Vector3(-246f,-121f, 1f);
		}else if (cardCnt == 10){
			// Index 10 also adds the PlusMark at (143,-220) and gives it a 1.05 pop.
			instantiatedCardThumbnail.transform.localPosition			= new Vector3(246f, -228f, 1f);
			GameObject instantiatedPlusMark								= (GameObject)Instantiate(Resources.Load( prefabPlusMark ) );
			instantiatedPlusMark.name									= "PlusMark";
			instantiatedPlusMark.transform.SetParent(GachaResultBackGround.transform);
			instantiatedPlusMark.transform.localScale					= Vector3.one;
			instantiatedPlusMark.transform.localPosition				= new Vector3(143f, -220f, 1f);
			StartCoroutine(objPopUpEffect(instantiatedPlusMark, 1.05f, 0.2f) );
			PlusMarkObj													= instantiatedPlusMark;
		}else{
			instantiatedCardThumbnail.transform.localPosition			= new Vector3(lastInstantiated.transform.localPosition.x + 123f,
			                                                                                 lastInstantiated.transform.localPosition.y + 30f, 1f);
		}
		
		// Remembered so the next index can find this object by name.
		lastCardThumbnailnum											= cardCnt;
	}

	/// <summary>
	/// Shows the card thumbnail egg.
	/// </summary>
	/// <param name="_lCard">_l card.</param>
	/// <param name="cardCnt">Card cnt.</param>
	/// <param name="IDLIST">IDs of newly obtained cards.</param>
	public IEnumerator ShowTheCardThumbnailEgg(L_CARD _lCard, int cardCnt, List<ID_LIST> IDLIST, int whichYouGonnaShow)
	{
		// Waits a frame, then stops if a skip has begun, because GachaAnimationSkip places the
		// cards itself.
		yield return null;
		if (isSkiped) { yield break; }
		
		GameObject instantiatedCardThumbnail	= null;
		GameObject instantiatedEggThumbnail		= null;
		GameObject instantiatedCardAppearFlash	= null;
		
		// In card mode, a match in IDLIST marks this card as new; the flag is not cleared here,
		// only in shrinkTheCard.
		if (whichYouGonnaShow == cardThumbnail && IDLIST != null)
		{
			foreach (ID_LIST _idList in IDLIST)
			{
				if (_lCard.ID == _idList.ID )
				{
					
					isYouGotTheNewCard = true;
				}
			}
		}
		if (whichYouGonnaShow == eggThumbnail)
		{
			string _tempAssetName								= string.Empty;
			instantiatedEggThumbnail							= (GameObject)Instantiate( Resources.Load( prefabEggThumbnail ) );
			instantiatedEggThumbnail.transform.SetParent(GachaResultBackGround.transform);
			instantiatedEggThumbnail.transform.localScale		= Vector3.one;
			
			// Egg sprite by rarity: 1–2 Blue, 3–4 Silver, 5–6 Gold, 7–8 Rainbow, and any other
			// value Blue.
			switch (_lCard.RARE)
			{
			case 1:
				_tempAssetName									= "Gacha_Result_Note_Blue";
				break;
			case 2:
				_tempAssetName									= "Gacha_Result_Note_Blue";
				break;
			case 3:
				_tempAssetName									= "Gacha_Result_Note_Silver";
				break;
			case 4:
				_tempAssetName									= "Gacha_Result_Note_Silver";
				break;
			case 5:
				_tempAssetName									= "Gacha_Result_Note_Gold";
				break;
			case 6:
				_tempAssetName									= "Gacha_Result_Note_Gold";
				break;
			case 7:
				_tempAssetName									= "Gacha_Result_Note_Rainbow";
				break;
			case 8:
				_tempAssetName									= "Gacha_Result_Note_Rainbow";
				break;
			default:
				_tempAssetName									= "Gacha_Result_Note_Blue";
				break;
			}
			AssetBundle _asset					= null;						

			// If the uiparts bundle is not loaded, the egg gets a null sprite.
			if (Singleton<AssetBundleMng>.getInstance.isAssetBundle("uiparts"))
			{
				_asset							= Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
			}
			Sprite _sp							= null;

			if (_asset != null)
			{
				_sp								= _asset.LoadAsset<Sprite>(string.Format("{0}.png", _tempAssetName));
			}

			instantiatedEggThumbnail.GetComponent<Image>().sprite = _sp;
			// Eggs take no raycasts, so taps pass through to what lies beneath.
			instantiatedEggThumbnail.GetComponent<Image>().raycastTarget = false;
		}
		else
		{
			// Card mode places a flash on this index's egg, which is found by the name given in
			// the egg pass, so the egg must already exist.
			instantiatedCardAppearFlash				= (GameObject)Instantiate( Resources.Load( prefabEffectItemGet ) );
			instantiatedCardAppearFlash.transform.SetParent(GachaResultBackGround.transform);
			instantiatedCardAppearFlash.name 		= "Effect_ItemGet";
			GameObject targetGameObject				= GachaResultBackGround.transform.Find("EggThumbnail" + cardCnt).gameObject;
			instantiatedCardAppearFlash.transform.localScale			= new Vector3(1.0f, 1.0f, 1.0f);
			instantiatedCardAppearFlash.transform.localPosition			= targetGameObject.transform.localPosition;
			// Timeline: 0.4 s of flash, the sound, another 0.4 s, then the egg shrinks to 0.01
			// scale (kept, not destroyed), and the flash is destroyed 0.5 s later.
			yield return new WaitForSeconds(0.4f);
			Singleton<MC_Sound>.getInstance.loadPlaySE("se_quest_slip_yuki_1");
			yield return new WaitForSeconds(0.4f);
			if (GachaResultBackGround.transform.Find("EggThumbnail" + cardCnt) != null)
			{
				GachaResultBackGround.transform.Find("EggThumbnail" + cardCnt).transform.localScale			= new Vector3(0.01f, 0.01f, 0.01f);
			}
			
			StartCoroutine(destroyTargetObj(instantiatedCardAppearFlash, 0.5f));
		}

		// For every index but 0, the previous item is fetched by name to offset from: an egg in
		// egg mode, a card in card mode.
		if (cardCnt != 0)
		{
			if (whichYouGonnaShow == eggThumbnail)
			{
				// The previous egg already has its indexed name, because each egg pass call is
				// waited on and renames its egg before the next call starts.
				lastTimeInstantiatedObjName			= "EggThumbnail" + lastCardThumbnailnum.ToString();
			}
			else
			{
				lastTimeInstantiatedObjName			= "CardThumbnail" + lastCardThumbnailnum.ToString();
			}
			lastInstantiated						= GachaResultBackGround.transform.Find(lastTimeInstantiatedObjName).gameObject;
		}
		
		// Looked up in both modes, although only card mode moves it.
		instantiatedCardThumbnail					= GachaResultBackGround.transform.Find("CardThumbnail" + cardCnt).gameObject;
		
		//top left is the origin.
		if (cardCnt == 0){
			// Applies the slot rule to the egg or the card depending on mode; index 10's PlusMark
			// is added only in card mode.
			if (whichYouGonnaShow == eggThumbnail)
			{
				instantiatedEggThumbnail.transform.localPosition		= new Vector3(-246f, 108f, 1f);
			}
			else
			{
				instantiatedCardThumbnail.transform.localPosition		= new Vector3(-246f, 108f, 1f);
			}
		}else if (cardCnt == 5){
			if (whichYouGonnaShow == eggThumbnail)
			{
				instantiatedEggThumbnail.transform.localPosition		= new Vector3(-246f,-121f, 1f);
			}
			else
			{
				instantiatedCardThumbnail.transform.localPosition		= new Vector3(-246f,-121f, 1f);
			}
		}else if (cardCnt == 10){
			if (whichYouGonnaShow == eggThumbnail)
			{
				instantiatedEggThumbnail.transform.localPosition		= new Vector3(246f, -228f, 1f);
			}
			else
			{
				instantiatedCardThumbnail.transform.localPosition		= new Vector3(246f, -228f, 1f);
				GameObject instantiatedPlusMark							= (GameObject)Instantiate(Resources.Load( prefabPlusMark ) );
				instantiatedPlusMark.name								= "PlusMark";
				instantiatedPlusMark.transform.SetParent(GachaResultBackGround.transform);
				instantiatedPlusMark.transform.localScale				= Vector3.one;
				instantiatedPlusMark.transform.localPosition			= new Vector3(143f, -220f, 1f);
				StartCoroutine(objPopUpEffect(instantiatedPlusMark, 1.05f, 0.2f) );
				PlusMarkObj												= instantiatedPlusMark;
			}
		}else{
			if (whichYouGonnaShow == eggThumbnail)
			{
				instantiatedEggThumbnail.transform.localPosition		= new Vector3(lastInstantiated.transform.localPosition.x + 123f,
				                                                                      lastInstantiated.transform.localPosition.y + 30f, 1f);
			}
			else
			{
				instantiatedCardThumbnail.transform.localPosition		= new Vector3(lastInstantiated.transform.localPosition.x + 123f,
				                                                                      lastInstantiated.transform.localPosition.y + 30f, 1f);
			}
		}
		
		lastCardThumbnailnum											= cardCnt;
		
		//Copact with CardThumbnail or EggThumbnail
		if (whichYouGonnaShow == cardThumbnail)
		{
			//If You Get A New Card. The thumbnail is going to bigger and turn on collider.
			if (isYouGotTheNewCard)
			{
				// For a new card, this hides skip, dims everything except this thumbnail, plays
				// the rarity sound and starts the enlarged presentation; OK stays hidden until the
				// sequence ends.
				SkipButton.SetActive(false);
				changeColorOfBackground(true, instantiatedCardThumbnail);
				StartCoroutine(playAppearanceSound(_lCard.RARE));
				NewCardObj										= instantiatedCardThumbnail;
				StartCoroutine(atThefirstTimeWeMet(instantiatedCardThumbnail, _lCard));
				OkButton.SetActive(false);
			}
			else
			{
				// An ordinary card gets a small pop to 1.03 and back, 0.2 s each way.
				StartCoroutine(objPopUpEffect(instantiatedCardThumbnail, 1.03f, 0.2f) );
			}
		}
		else
		{
			// The egg keeps its instantiated name until here, so card mode and the next egg can
			// find it only after this call ends.
			instantiatedEggThumbnail.name						= "EggThumbnail" + cardCnt.ToString();
		}
	}

	//レアリティ確定のときのサウンド処理
	private IEnumerator playAppearanceSound(int rarelity)
	{
		// Picks a sound clip by rarity: 1–2, 3–4, 5–6 and 7–8 each share one clip, and any other
		// value keeps the initial clip. The clip plays at once, and the coroutine then yields a
		// single time.
		string eachRarelity = "SE-G03A-0929_4416";
		switch (rarelity) {
		case 1:
			eachRarelity = "SE-G03A-0929_4416";
			break;
		case 2:
			eachRarelity = "SE-G03A-0929_4416";
			break;
		case 3:
			eachRarelity = "SE-G03-0928_4416";
			break;
		case 4:
			eachRarelity = "SE-G03-0928_4416";
			break;
		case 5:
			eachRarelity = "SE-G05-0928_4416";
			break;
		case 6:
			eachRarelity = "SE-G05-0928_4416";
			break;
		case 7:
			eachRarelity = "SE-G06-0928_4416";
			break;
		case 8:
			eachRarelity = "SE-G06-0928_4416";
			break;
		default:
			break;
		}
		Singleton<MC_Sound>.getInstance.loadPlaySE(eachRarelity);
		yield return 0;
	}
		
	/// <summary>
	/// Dims or restores the result background and the images under it, excluding by GameObject name
	/// the given object and the background itself. Dimming sets the background to 0.4 grey and the
	/// other images to alpha 0.004; restoring sets the other images to opaque white and the
	/// background to white.
	/// </summary>
	public void changeColorOfBackground(bool isBlack, GameObject exclusiveObj)
	{
		Image[] allImages	= GachaResultBackGround.GetComponentsInChildren<Image>();

		//You are not going to see any cards details at this moment, so it becomes black as much as possible.
		if (isBlack)
		{
			for (float black = 1.0f; black > 0.4f; black -= 0.03f)
			{
				GachaResultBackGround.GetComponent<Image>().color = new Color(black, black, black, 1.0f);
			}
			GachaResultBackGround.GetComponent<Image>().color = new Color(0.4f, 0.4f, 0.4f, 1f);
			
			foreach (Image target in allImages)
			{
				//If the target is the new card you are going to change color to be invisible.
				if (target != null &&
				    target.gameObject.activeInHierarchy &&
				    (target.gameObject).name != exclusiveObj.name&&
				    (target.gameObject).name != "GachaResultBackGround")
				{

					// Exclusion compares names only, so children of exclusiveObj that have their
					// own names are faded as well, and any image sharing its name is left alone.
					target.GetComponent<Image>().color		= new Color (1, 1, 1, 0.004f);
				}
			}
		}
		else
		{
			foreach (Image target in allImages)
			{
				//If the target is the new card you are going to turn colors back.
				if (target.gameObject.activeInHierarchy &&
				    (target.gameObject).name != exclusiveObj.name &&
				    (target.gameObject).name != "GachaResultBackGround")
				{

					// Inactive images are skipped in both directions; restoring replaces any
					// earlier tint with opaque white.
					target.GetComponent<Image>().color = new Color(1, 1, 1, 1);
				}
			}
			for (float setColors = 0.4f; setColors < 1.0f; setColors += 0.03f)
			{
				GachaResultBackGround.GetComponent<Image>().color = new Color(setColors, setColors, setColors, 1.0f);
			}
			GachaResultBackGround.GetComponent<Image>().color		= new Color(1, 1, 1, 1);
		}
	}

	//キャラ画像選択処理
	public void showCardDetail(GameObject go)
	{
		//glaf control
		if (!cardThumbnailIsPressed)
		{
			//find id by image name(Maybe image name is like this CardThumbnail8450.)
			string id = go.GetComponent<Image>().sprite.name;
			// Matches the tapped thumbnail's sprite name against CARD_ID in every locally stored
			// L_CARD. Null entries and CARD_ID -1 are skipped, a later duplicate ID overwrites an
			// earlier one, and an unknown name returns with no effect.
			List<L_CARD> cards = Singleton<MC_LocalData>.getInstance.loadData<L_CARD>(null);
			Dictionary<string, L_CARD> isCheck = new Dictionary<string, L_CARD>();
			foreach(L_CARD card in cards){
				if(card != null && card.CARD_ID != -1){
					isCheck[card.CARD_ID.ToString()] = card;
				}
			}
			if(!isCheck.ContainsKey(id)){
				return;
			}
			// From here the detail opens; a frame later the other Cards-tagged objects are hidden
			// and made non-interactive, except ones named CardDetailCluster.
			cardThumbnailIsPressed							= true;
			StartCoroutine(turnCardCollider(false, false, CardDetailClusterObj, "CardDetailCluster"));
			Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");
			CardDetailClusterObj.SetActive(true);
			CardDetailClusterObj.transform.SetParent(GachaResultBackGround.transform);
			GameObject CardDetailImageObj					= CardDetailClusterObj.transform.Find("CardDetail_image").gameObject;

			L_CARD _lCard = isCheck[id];
			// Must be set before the info coroutine starts, because that coroutine reads lLCard's
			// attribute type.
			lLCard = _lCard;
			StartCoroutine(setCardInfoToCardDetailCluster(_lCard, CardDetailImageObj));
			// The fade-in also runs again at the end of setCardInfoToCardDetailCluster.
			StartCoroutine(setVisibleCardDetails(true));
			CardDetailImageObj.GetComponent<Button>().onClick.RemoveAllListeners();
			// A tap on the detail image reaches onClick as CardDetail_image and closes the view.
			CardDetailImageObj.GetComponent<Button>().onClick.AddListener(() => { onClick(CardDetailImageObj); });
			cardDetailImageIsPressed = false;
		}
	}
	//詳細画面消去処理
	public void closeCardDetail()
	{
		// Closes the detail once per opening. It fades the panel out, resets the attribute icon to
		// the small size for lLCard, re-enables the other cards a frame later and reopens the
		// thumbnail gate.
		if (!cardDetailImageIsPressed)
		{
			cardDetailImageIsPressed = true;
			StartCoroutine(setVisibleCardDetails(false));
			GameObject CardDetailImageObj = CardDetailClusterObj.transform.Find("CardDetail_image").gameObject;
			MC_Card mc_card = CardDetailImageObj.GetComponent<MC_Card>();
			mc_card.SetAttributeIcon(CardDetailImageObj, lLCard.ATTRIBUTE_TYPE, MC_Def.CardSpriteSize.Small);

			StartCoroutine(turnCardCollider(true, true, CardDetailClusterObj, "CardDetailCluster"));
			cardThumbnailIsPressed			= false;
		}
	}

	/// <summary>
	/// Shows or hides the detail panel a frame after being started. Showing ends at full opacity
	/// with the button interactive and the PlusMark hidden; hiding ends at alpha 0.1 with the
	/// sprite cleared, the cluster inactive, the button off and the PlusMark shown.
	/// </summary>
	public IEnumerator setVisibleCardDetails(bool isSetVisible)
	{
		yield return null;
		GameObject CardDetailImageObj = CardDetailClusterObj.transform.Find("CardDetail_image").gameObject;
		
		if (isSetVisible == true)
		{
			CardDetailImageObj.GetComponent<Image>().color = new Color(1, 1, 1, 0.1f);
			CardDetailClusterObj.SetActive(true);
			if (PlusMarkObj != null)
			{
				PlusMarkObj.SetActive(false);
			}
			for (float visible = 0.1f; visible < 1.0f; visible += 0.15f)
			{
				CardDetailImageObj.GetComponent<Image>().color = new Color(1, 1, 1, visible);
			}

			CardDetailImageObj.GetComponent<Image>().color = new Color(1, 1, 1, 1);
			CardDetailImageObj.GetComponent<Button>().interactable = true;
		}
		else
		{
			for (float invisible = 1.0f; invisible > 0.1f; invisible -= 0.15f)
			{
				CardDetailImageObj.GetComponent<Image>().color = new Color(1, 1, 1, invisible);
			}
			
			CardDetailImageObj.GetComponent<Image>().color = new Color(1, 1, 1, 0.1f);
			CardDetailImageObj.GetComponent<Image>().sprite = null;
			CardDetailClusterObj.SetActive(false);
			CardDetailImageObj.GetComponent<Button>().interactable = false;
			if (PlusMarkObj != null)
			{
				PlusMarkObj.SetActive(true);
			}
		}
	}
	

	//Shrink the new Card Image to bring back to the position where you was.
	IEnumerator shrinkTheCard(GameObject targetObj)
	{
		// Ends the new-card presentation. It removes the dummy card and rarity effect if present,
		// tweens the card back to scale 1 at tempPosition over 0.2 s, then restores the colours.
		if (GachaResultBackGround.transform.Find("PopedDummyCard") != null)
		{
			GameObject PopedDummyCardObj	= GachaResultBackGround.transform.Find("PopedDummyCard").gameObject;
			if (PopedDummyCardObj != null)
			{
				Destroy(PopedDummyCardObj);
			}
		}
		if (GachaResultBackGround.transform.Find("rarelityEffect") != null)
		{
			GameObject rarelityEffect		= GachaResultBackGround.transform.Find("rarelityEffect").gameObject;
			if (rarelityEffect != null)
			{
				Destroy(rarelityEffect);
			}
		}
		if (targetObj != null)
		{
			iTween.ScaleTo(targetObj, iTween.Hash(
				"x", 1,
				"y", 1,
				"time",0.2f,
				"easetype",iTween.EaseType.easeOutQuart
				));
			
			iTween.MoveTo(targetObj, iTween.Hash(
				"islocal", true,
				"position", tempPosition,
				"time", 0.2f,
				"easetype", iTween.EaseType.easeInOutCubic
				));
			
			// After the 0.2 s tween time, the scale is snapped to exactly one.
			yield return new WaitForSeconds(0.2f);
			targetObj.transform.localScale						= Vector3.one;
			changeColorOfBackground(false, targetObj);
		}
		// Runs even when targetObj is null, so the waiting reveal loop is released either way.
		isYouGotTheNewCard										= false;
		SkipButton.SetActive(true);
	}

	/// <summary>
	/// Fills the detail panel for one card: the image via MC_Card.setup with CARD_ID, the attribute
	/// icon from lLCard, then the name, ATK, DEF, HP, COST, illustrator and skill texts. It
	/// finishes by waiting for the fade-in.
	/// </summary>
	public IEnumerator setCardInfoToCardDetailCluster(L_CARD _lCard, GameObject _cardDetailImageObj)
	{
		_cardDetailImageObj.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_M, _lCard.CARD_ID);
		MC_Master.createAttributeIcon(lLCard.ATTRIBUTE_TYPE, "m", _cardDetailImageObj, SpriteAlignment.TopLeft, 0.0f, 0.0f, 64.0f);

		GameObject CardDetail_image					= CardDetailClusterObj.transform.Find("CardDetail_image").gameObject;
		GameObject CardDetail_cardNameArea			= CardDetail_image.transform.Find("CardDetail_cardNameArea").gameObject;
		GameObject CardDetail_descriptionArea		= CardDetail_image.transform.Find("CardDetail_descriptionArea").gameObject;
		GameObject CardDetail_descriptionGrid		= CardDetail_descriptionArea.transform.Find("CardDetail_descriptionGrid").gameObject;
		GameObject CardDetail_Author				= CardDetail_descriptionArea.transform.Find("CardDetail_Author").gameObject;
		GameObject CardDetail_SkillContainer		= CardDetail_descriptionArea.transform.Find("CardDetail_SkillContainer").gameObject;

		CardDetail_cardNameArea.transform.Find("CardName").GetComponent<Text>().text									= _lCard.CARD_NAME;
		CardDetail_descriptionGrid.transform.Find("CardDetail_ATK").transform
		.Find("CardDetail_ATK_Label").GetComponent<Text>().text				= _lCard.ATT.ToString();
		CardDetail_descriptionGrid.transform.Find("CardDetail_DEF").transform
		.Find("CardDetail_DEF_Label").GetComponent<Text>().text				= _lCard.DEF.ToString();
		CardDetail_descriptionGrid.transform.Find("CardDetail_HP").transform
		.Find("CardDetail_HP_Label").GetComponent<Text>().text				= _lCard.HP.ToString();
		CardDetail_descriptionGrid.transform.Find("CardDetail_Cost").transform
		.Find("CardDetail_Cost_Label").GetComponent<Text>().text			= _lCard.COST.ToString();
		CardDetail_Author.transform
		.Find("CardDetail_Author_Label").GetComponent<Text>().text							= _lCard.ILLUSTRATOR;
		CardDetail_SkillContainer.transform
		.Find("CardDetail_Skill").Find("CardDetail_SkillName_Label").GetComponent<Text>().text		= _lCard.SKILL_NAME;
		CardDetail_SkillContainer.transform
		.Find("CardDetail_Skill").Find("CardDetail_SkillDesc_Label").GetComponent<Text>().text		= _lCard.SKILL_EXPLAIN;
		yield return StartCoroutine(setVisibleCardDetails( true));
	}
	
	/// <summary>
	/// New-card presentation: after 0.2 s it moves the thumbnail to the centre, spins it once about
	/// y and grows it to 4.2, then settles it at 4. It lays a PopedDummyCard and, for rarities 3 to
	/// 8, a rarity effect over the card. It then enables the tap that dismisses it.
	/// </summary>
	IEnumerator atThefirstTimeWeMet(GameObject targetObj, L_CARD _lCard)
	{
		// The button is off during the animation, so a tap cannot start shrinkTheCard before the
		// presentation is built.
		targetObj.GetComponent<Button>().enabled			= false;
		yield return new WaitForSeconds(0.2f);

		// Saved before the move; shrinkTheCard returns the card to this position.
		tempPosition										= Vector3.zero;
		tempPosition										= targetObj.transform.localPosition;
		
		iTween.MoveTo(targetObj, iTween.Hash(
			"x", 0f,
			"y", 0f,
			"time", 0.5f,
			"easetype", iTween.EaseType.easeInOutCubic
			));
		iTween.ScaleTo(targetObj, iTween.Hash(
			"x", 4.2f,
			"y", 4.2f,
			"time",0.4f,
			"easetype",iTween.EaseType.easeInExpo
			));
		// iTween RotateBy amounts are in full turns, so y 1 is one 360-degree spin.
		iTween.RotateBy(targetObj, iTween.Hash(
			"y", 1f,
			"time", 0.5f,
			"easetype", iTween.EaseType.easeOutQuart
			));
		
		yield return new WaitForSeconds(0.4f);
		iTween.ScaleTo(targetObj, iTween.Hash(
			"x", 4f,
			"y", 4f,
			"time",0.2f,
			"easetype",iTween.EaseType.easeInOutQuad
			));
		yield return new WaitForSeconds(0.2f);

		targetObj.transform.localScale						= new Vector3(4, 4, 4);

		//Create Popped Dummy Card
		GameObject PopedDummyCardObj						= (GameObject)Instantiate(Resources.Load("Graphics/Gacha/Prefab/PopedDummyCard"));
		AssetBundle _asset = null;
		if (Singleton<AssetBundleMng>.getInstance.isAssetBundle((_lCard.ASSET_PATH + "_m").ToLower().ToLower()))
		{
			_asset = Singleton<AssetBundleMng>.getInstance.getAssetBundle((_lCard.ASSET_PATH + "_m").ToLower().ToLower());
		}
		Sprite _sp = null;

		if (_asset != null)
		{
			_sp									= _asset.LoadAsset<Sprite>(string.Format("{0}.png", _lCard.ASSET_NAME));
			PopedDummyCardObj.GetComponent<SpriteRenderer>().sprite = _sp;

			// The attribute icon is Attribute<type>_m.png from MC_SP_Attribute, drawn on sorting
			// layer FG at order 2 as a child of the dummy card.
			GameObject go = new GameObject();
			go.name = "AttributeGacha";
			go.AddComponent<SpriteRenderer>();
			string imageName = string.Format("Attribute{0}_m.png", _lCard.ATTRIBUTE_TYPE);
			Sprite image = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Attribute", imageName);
			go.GetComponent<SpriteRenderer>().sprite = image;
			go.GetComponent<SpriteRenderer>().sortingLayerName = "FG";
			go.GetComponent<SpriteRenderer>().sortingOrder = 2;
			go.transform.SetParent(PopedDummyCardObj.transform);
			go.layer = 10;
			go.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			go.transform.localPosition = new Vector3(-1.574f, 2.221f, 0);
		}
		PopedDummyCardObj.transform.SetParent(GachaResultBackGround.transform);
		PopedDummyCardObj.transform.localPosition			= new Vector3(0f, 0f, 1f);
		// shrinkTheCard finds and destroys the dummy card by this name.
		PopedDummyCardObj.name								= "PopedDummyCard";

		//Create Rareliry Effect on back of the card.
		
		// R,R+の時エフェクト表示しない（仕様による）
		if (_lCard.RARE != 1 && _lCard.RARE != 2)
		{
			// Each rarity from 3 to 8 selects its own Cardget prefab path.
			var path = string.Empty;
			switch (_lCard.RARE)
			{
			case 3:
				path							= "Graphics/Gacha/Prefab/Cardget/Cardget_R";
				break;
			case 4:
				path							= "Graphics/Gacha/Prefab/Cardget/Cardget_R+";
				break;
			case 5:
				path							= "Graphics/Gacha/Prefab/Cardget/Cardget_SR";
				break;
			case 6:
				path							= "Graphics/Gacha/Prefab/Cardget/Cardget_SR+";
				break;
			case 7:
				path							= "Graphics/Gacha/Prefab/Cardget/Cardget_SSR";
				break;
			case 8:
				path							= "Graphics/Gacha/Prefab/Cardget/Cardget_SSR+";
				break;
			}

			GameObject instantiatedEffectObj		= (GameObject)Instantiate(Resources.Load(path));
			instantiatedEffectObj.transform.SetParent(GachaResultBackGround.transform);
			instantiatedEffectObj.transform.localPosition	= new Vector3(0f, 0f, 2f);
			instantiatedEffectObj.transform.localScale		= Vector3.one;
			// shrinkTheCard finds and destroys the effect by this name.
			instantiatedEffectObj.name						= "rarelityEffect";
		}
		// Re-enabled with a fresh listener; while isYouGotTheNewCard is still set, onClick sends
		// the tap to newCardPressed.
		targetObj.GetComponent<Button>().enabled			= true;
		targetObj.GetComponent<Button>().onClick.RemoveAllListeners();
		targetObj.GetComponent<Button>().onClick.AddListener( () =>
		                                                     { onClick(targetObj); } );
		targetObj.GetComponent<Button>().interactable = true;
	}
	
	/// <summary>
	/// Pulses gameObj to howBig over effectiveTime and back to 1 over the same time; for example,
	/// 1.03 with 0.2 s takes 0.4 s in all.
	/// </summary>
	IEnumerator objPopUpEffect(GameObject gameObj, float howBig, float effectiveTime)
	{
		iTween.ScaleTo(gameObj, iTween.Hash(
			"x", howBig,
			"y", howBig,
			"time",effectiveTime,
			"easetype",iTween.EaseType.easeInOutQuad
			));
		
		yield return new WaitForSeconds(effectiveTime);
		
		iTween.ScaleTo(gameObj, iTween.Hash(
			"x", 1.0f,
			"y", 1.0f,
			"time",effectiveTime,
			"easetype",iTween.EaseType.easeInOutQuad
			));

	}

	/// <summary>
	/// A frame after starting, walks the Cards-tagged objects that are active and not named
	/// exclusivObjsName or parentObj's name. Turning on with isAddingEvent enables the button,
	/// image, raycasts and AttributeIcon and routes clicks to onClick; turning on without it
	/// changes nothing. Turning off hides the object at alpha 0 and disables it and its icon. Each
	/// object handled needs an AttributeIcon child.
	/// </summary>
	IEnumerator turnCardCollider(bool isTurningOn, bool isAddingEvent, GameObject parentObj, string exclusivObjsName)
	{
		yield return null;
		GameObject[] cards										= GameObject.FindGameObjectsWithTag("Cards");
		
		if (isTurningOn)
		{
			foreach(var target in cards) {
				if (target.gameObject.activeInHierarchy &&
				    (target.gameObject).name != exclusivObjsName &&
				    (target.gameObject).name != parentObj.name && isAddingEvent)
				{
					target.GetComponent<Button>().enabled = true;
					target.GetComponent<Button>().interactable = true;
					target.GetComponent<Image>().enabled = true;
					target.GetComponent<Image>().raycastTarget = true;
					target.GetComponent<Image>().color					= new Color(255, 255, 255, 255);
					target.GetComponent<Button>().onClick.RemoveAllListeners();
					target.GetComponent<Button>().onClick.AddListener( () =>
					                                                  { onClick(target); } );
					target.transform.Find("AttributeIcon").GetComponent<Image>().enabled = true;
				}
			}
		}
		else
		{
			foreach(GameObject target in cards) {
				if (target.gameObject.activeInHierarchy &&
				    (target.gameObject).name != exclusivObjsName &&
				    (target.gameObject).name != parentObj.name)
				{
					target.GetComponent<Button>().interactable			= false;
					target.GetComponent<Image>().raycastTarget			= false;
					target.GetComponent<Image>().color					= new Color(255, 255, 255, 0);
					target.transform.Find("AttributeIcon").GetComponent<Image>().enabled = false;
				}
			}
		}
	}
	
	
	/// <summary>
	/// Destroys targetObj after delayTime seconds; the reveal flash is removed this way.
	/// </summary>
	IEnumerator destroyTargetObj(GameObject targetObj, float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		Destroy(targetObj);
	}
	
	/// <summary>
	/// Deactivates targetObj after delayTime seconds if it is still active.
	/// </summary>
	IEnumerator disableTargetObj(GameObject targetObj, float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		if (targetObj.activeInHierarchy)
		{
			targetObj.SetActive(false);
		}
	}
	
	
	/*-------------------------------------------------------------------------
	 * delegate control
	 *-------------------------------------------------------------------------*/
	//Press the cardThumbnail and see the new Cards detail.
	private void newCardPressed(GameObject targetObj)
	{
		// Disabling the button stops more taps from starting a second shrink; the shrink clears
		// the flag that holds the reveal loop.
		targetObj.GetComponent<Button>().enabled				= false;
		StartCoroutine(shrinkTheCard(targetObj));
	}

	private void goToStoneShop()
	{
		CloseWindow();
	}

	//close window;
	private void CloseWindow(){
		return;
	}

	/// <summary>
	/// Gachas the result ok button click.
	/// </summary>
	public void CloseGachaResultOkButtonClick()
	{

		// Restores the BGM volume from the saved config value, then destroys every child of
		// GachaResultObj from the last index down, keeping GachaResultObj itself.
		Singleton<AudioMng>.getInstance.setVolumeBgm(
			(float)(Singleton<MC_PlayerPrefs>.getInstance.getData(MC_PlayerPrefs.E_KEY.CONFIG_BGM_VOLUME)));

		int count = GachaResultObj.transform.childCount;
		for (int i = count - 1; i >= 0; i--)
		{
			GameObject objDetele				= GachaResultObj.transform.GetChild(i).gameObject;
			Destroy(objDetele);
		}

		// Re-enables the footer and refreshes user status before returning to the gacha detail
		// page.
		cFooter.setButtonEnable(true);
		cHome.UpdateUserStatus();

		//前へ戻る
		cHome.changePage(Home.E_PAGE.GACHA_DETAIL,null);
	}

	//Close Button is Pressed
	public void CloseGachaResult()
	{

		// Unlike the OK path, this destroys GachaResultObj itself and leaves the BGM volume alone.
		cHome.UpdateUserStatus();


		//前へ戻る
		cHome.changePage(Home.E_PAGE.GACHA_DETAIL,null);

		cFooter.setButtonEnable(true);
		Destroy(GachaResultObj);

		// After this reset, a later result screen shows the one-more button only if gachaRetry is
		// set to 1 again.
		Singleton<MC_GameMaster>.getInstance.gachaRetry = 0;
	}
	/// <summary>
	/// Hides its button and reopens the gacha detail window with the stored dialog type, event,
	/// user status and event points. This happens only when a GachaDetail object exists and gachaId
	/// and gachaTimes are both non-zero; otherwise it just hides the button and refreshes status.
	/// </summary>
	public void OneMoreGacha()
	{
		OneMoreGachaButton.SetActive(false);
		cHome.UpdateUserStatus();

		GameObject cGachaDetailObj = GameObject.Find("GachaDetail");
		if(
			(null != cGachaDetailObj)
			&&(0 != Singleton<MC_GameMaster>.getInstance.gachaId)
			&&(0 != Singleton<MC_GameMaster>.getInstance.gachaTimes)
		)
		{
			U_STATUS uStatus										= cGachaDetailObj.GetComponent<GachaDetail>().getYourUserStatus();
			U_EVENT_POINT eventPoint								= cGachaDetailObj.GetComponent<GachaDetail>().getYourEventPoint(
				Singleton<MC_GameMaster>.getInstance.listGachaEvent.USE_EVENT_POINT_ID
			);
			
			cGachaDetailObj.GetComponent<GachaDetail>().ShowGachaDetailWindow(
				Singleton<MC_GameMaster>.getInstance.dialogType,
				Singleton<MC_GameMaster>.getInstance.listGachaEvent,
				uStatus,
				eventPoint
			);
		}
	}
	
	
	
	/*
	 * アクションを登録
	 */
	public void onClick(GameObject go)
	{
		//アクション中は入力を受けない
		if(ePhase != E_PHASE.ACT_IN)	return;
		
		// Routes taps by object name. While a new card is pending, any thumbnail tap goes to
		// newCardPressed on NewCardObj; otherwise it goes to showCardDetail. CardDetail_image
		// closes the detail, and OkButton and unmatched names do nothing.
		var name = go.name;
		// カードのサムネイルは全部同じなので
		if (go.name.IndexOf("CardThumbnail") >= 0) name = "CardThumbnail";
		switch(name)
		{
		case "CardDetail_image":
			closeCardDetail();
			break;
		case "CardThumbnail":
			if(isYouGotTheNewCard)
			{
				newCardPressed(NewCardObj);
			}
			else
			{
				showCardDetail(go);
			}
			break;
		case "OkButton":
			break;
		}
	}
}
