/*
 * Shows a confirmation dialog for expanding the card box. Start reads the expansion cost from
 * MC_GameMaster, hooks the footer tap callback, and registers and hides each child that carries
 * MC_DrawStyle. It then calls initLoad, which sets sprites, texts and button states from the
 * player's stone total. The two expand handlers write 1 or 10 into the shared
 * MC_GameMaster.howMuchCostToExpand before switching Home to CARD_BOX_EXPAND, so that page can
 * read the chosen amount. Update steps through ePhase, the handlers act only in DRAW, and leaving
 * the dialog is done by setting ACT_OUT.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CardBoxExpandConfirm : PageBase
{
	private Home	cHome;
	private Footer  cFooter;
	
	private List<U_STATUS> _u_status = null;
	private int quantityOfStoneYouHave;

	const int success	= 1;
	const int failed	= 0;
	const int gotLimit	= 2;
	const int plzDoRetry = 3;
	const int unknownErr = 9;

	public bool	isButtonPressed = false;

	/// <summary>
	/// Defaults to 1 and is overwritten in Start with the value held in MC_GameMaster.
	/// </summary>
	private int howMuchCostToExpand = 1;

// 戻るボタン
	private bool isBackButton;

// シーン破棄
	private bool	isDestroy = false;

	private void Start()
	{
		//　カードボックス拡張ダイアログ
		this.howMuchCostToExpand = Singleton<MC_GameMaster>.getInstance.howMuchCostToExpand;
		this.isDestroy = false;

		this.cHome = GetComponentInParent<Home>();

		// フッター
		this.cFooter = GameObject.Find("Footer").GetComponent<Footer>();
		// The footer keeps this delegate, so OnEndTap checks isDestroy before touching the page.
		this.cFooter.onEndTap = this.OnEndTap;

		//　パーツ配置
		MC_Master.actAllGameObject(GameObject.Find(this.keyName),
								   (GameObject go) =>
									{
										// Children without MC_DrawStyle are neither registered as
										// parts nor hidden.
										if(go.GetComponent<MC_DrawStyle>() == null)
										{
											return;
										}
										this.addParts(go);
										go.SetActive(false);
									}
								  ,true);

				
		this.initLoad();
	}

	private void OnDestroy()
	{
		// Set here so that later footer callbacks are ignored once the page is gone.
		this.isDestroy = true;
	}

	private void initLoad()
	{
		// A null filter loads every status row, but only row 0 is read below, so at least one row
		// must exist.
		this._u_status = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>(null, MC_LocalData.E_CONDITION.AND);

		bool cardOneButtonEnable = false;
		bool cardTenButtonEnable = false;
		
		// Example: 3 purchased plus 4 free gives 7, so Button5 stays usable (7 is not below 1) and
		// Button50 is greyed out (7 is below 10).
		this.quantityOfStoneYouHave = 
			this._u_status[0].PURCHASE_STONE + 
			this._u_status[0].FREE_STONE;

		// Each flag is set when the total is below its threshold, and a set flag greys out and
		// disables its button.
		if(1 > this.quantityOfStoneYouHave)
			cardOneButtonEnable = true;
		if(10 > this.quantityOfStoneYouHave)
			cardTenButtonEnable = true;

		AssetBundle	asset = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
		Sprite	sprite = null;

		sprite = asset.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_StripePanel_LL_Background"));			
		transform.Find("MessageWindow").GetComponent<Image>().sprite = sprite;

		sprite = asset.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_Button_Yes"));			
		transform.Find("MessageWindow").transform.Find("Button5").GetComponent<Image>().sprite = sprite;	

		if(cardOneButtonEnable)
		{
			transform.Find("MessageWindow").transform.Find("Button5").GetComponent<Image>().color = new Color(200,200,200,128);
			transform.Find("MessageWindow").transform.Find("Button5").GetComponent<Button>().interactable = false;
		}
		else{
			transform.Find("MessageWindow").transform.Find("Button5").GetComponent<Image>().color = new Color(255,255,255,255);
			transform.Find("MessageWindow").transform.Find("Button5").GetComponent<Button>().interactable = true;
		}

		sprite = asset.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_Button_Yes"));	
		transform.Find("MessageWindow").transform.Find("Button50").GetComponent<Image>().sprite = sprite;
		
		if(cardTenButtonEnable)
		{
			transform.Find("MessageWindow").transform.Find("Button50").GetComponent<Image>().color = new Color(200,200,200,128);
			transform.Find("MessageWindow").transform.Find("Button50").GetComponent<Button>().interactable = false;
		}
		else{
			transform.Find("MessageWindow").transform.Find("Button50").GetComponent<Image>().color = new Color(255,255,255,255);
			transform.Find("MessageWindow").transform.Find("Button50").GetComponent<Button>().interactable = true;
		}

		// The confirm message takes the current CARD_MAX as its only format argument.
		string kakunin = Singleton<MC_CommonText>.getInstance.Get("CardBoxExpand_messageConfirm",new string[]{this._u_status[0].CARD_MAX.ToString()});
		transform.Find("MessageWindow").transform.Find("DescriptionText").GetComponent<Text>().text = kakunin;
		transform.Find("MessageWindow").transform.Find("Button5").transform.Find("ButtonText").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("CardBoxExpand_OK");
		transform.Find("MessageWindow").transform.Find("Button50").transform.Find("ButtonText").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("CardBoxExpand_Cancel");


		// 戻るボタン
		this.isBackButton = false;

		GameObject navigation	= this.transform.Find("NavigationBar").gameObject;
		sprite	= asset.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Background"));
		// The null checks keep the prefab's own image when a sprite is missing from the bundle.
		if(sprite != null)
			navigation.GetComponent<Image>().sprite	= sprite;

		GameObject	backButtonObj = navigation.transform.Find("BackButton").gameObject;
		sprite	= asset.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_Back"));
		if(sprite != null)
			backButtonObj.GetComponent<Image>().sprite	= sprite;

		GameObject	optionButtonObj = navigation.transform.Find("OptionButton").gameObject;
		sprite	= asset.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button"));
		if(sprite != null)
			optionButtonObj.GetComponent<Image>().sprite	= sprite;


		navigation.transform.Find("Text").GetComponent<Text>().text	= Singleton<MC_CommonText>.getInstance.Get("CardBoxExpand_dialogTitle");
		this.isButtonPressed = false;
	}

	private void OnEndTap(string transit)
	{
		if(this.isDestroy)
		{
			return;
		}

		if(this.gameObject != null)
		{
			// ACT_OUT makes Update run updateActOut on the next frames.
			this.ePhase = E_PHASE.ACT_OUT;
		}
	}

    public void OnBackButtonClick()
    {
		//二重起動防止
		if(!this.isBackButton)
		{
			// Set before changing page, so a second tap does nothing; only initLoad clears it
			// again.
			this.isBackButton = true;
			
			this.cHome.changePage(Home.E_PAGE.CARD_MENU);
			this.ePhase = E_PHASE.ACT_OUT;
		}
	}


	public M_SYSTEM_LIMIT getCardOwnLimit()
	{
		M_SYSTEM_LIMIT	res = new M_SYSTEM_LIMIT();
		Dictionary<string,object>	setWhere = new Dictionary<string, object>();
		// Only the limit row with ID 101 is looked up.
		setWhere.Add("LIMIT_ID",101);
		// When no row matches, the new empty M_SYSTEM_LIMIT is returned rather than null.
		List<M_SYSTEM_LIMIT>	registedList = 
			Singleton<MC_LocalData>.getInstance.loadData<M_SYSTEM_LIMIT>(setWhere, MC_LocalData.E_CONDITION.AND);
		//if 101 OwnCards Register exist, return it , or return empty class
		if(0<registedList.Count) res = registedList[0];
		return res;
	}


	public void OnCardBoxExpandOneButtonClick()
	{
		// Taps outside DRAW are ignored, both during the slide-in and after a first tap has moved
		// the phase to ACT_OUT, which stops a double page change.
		if(this.ePhase != E_PHASE.DRAW)
		{
			return;
		}
		
		// The next page reads this shared value to learn how much expansion was chosen.
		Singleton<MC_GameMaster>.getInstance.howMuchCostToExpand = 1;

		this.cHome.GetComponent<Home>().playSe_Button(true);

		this.cHome.changePage(Home.E_PAGE.CARD_BOX_EXPAND);
		this.ePhase = E_PHASE.ACT_OUT;
	}


	public void OnCardBoxExpandTenButtonClick()
	{
		if(this.ePhase != E_PHASE.DRAW)
		{
			return;
		}
		
		// Same flow as the one-step handler, but with 10 stored as the expansion amount.
		Singleton<MC_GameMaster>.getInstance.howMuchCostToExpand = 10;

		this.cHome.GetComponent<Home>().playSe_Button(true);

		this.cHome.changePage(Home.E_PAGE.CARD_BOX_EXPAND);
		this.ePhase = E_PHASE.ACT_OUT;
	}

	//---------------------------------------------
	/*
	 * フレーム更新.
	 */
	private void Update()
	{
		switch(this.ePhase)
		{

		case E_PHASE.ACT_IN:
			this.updateActIn();
			break;

		case E_PHASE.DRAW:
			break;

		case E_PHASE.ACT_OUT:
			this.updateActOut();
			break;
				
		case E_PHASE.HIDE:
			// HIDE waits until every part animation has finished before setting the phase to NONE.
			if( this.isPartsAnimComplete() )
			{
				this.ePhase = E_PHASE.NONE;
			}
			break;
		}
   
	}
}
