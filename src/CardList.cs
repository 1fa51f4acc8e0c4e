/*
 * Runs the card list page: it skins its navigation bar from the "uiparts" asset bundle, drives its
 * show and hide phases each frame, and handles the back button. The back button reads the list
 * type from the MC_CardList component on the same object to choose where to return. Deck-edit
 * types bring back the deck edit page they came from. Strengthen, limit-break and power types step
 * through a base, Select and Confirm state. A footer tap destroys the page, and a flag set in
 * OnDestroy keeps later taps from acting on it again.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/** 
 * @file
 * @brief カードリストクラス　
 */

/**
 * @brief カードリストクラス
 */
public class CardList : PageBase {

	//! ホームのインスタンス
	private Home cHome;

	//! フッダのインスタンス
	private Footer cFooter;

	//! 一度にDestroyを行えないので回避のフラグ
	private bool isDestroy;

	//! 初期に作成しておくリストの個数
	int InitCreateCardCount = 100;

	//! Use this for initialization
	void Start () {
		// Cleared here and set only in OnDestroy, so it is true once Unity has destroyed this
		// page.
		isDestroy = false;
		// ホームのスクリプトのインスタンスを取得
		cHome = GetComponentInParent<Home>();

		// フッダの選択状態にリスナを設定
		cFooter = GameObject.Find("Footer").GetComponent<Footer>();
		// Plain assignment replaces any callback the footer held before, so only the newest page
		// hears footer taps.
		cFooter.onEndTap = (Footer.OnEndTapCallback)OnEndTap;

		// ヘッダを画像をリソースから更新
		GameObject HeaderObj = gameObject.transform.Find("NavigationBar").gameObject;

		AssetBundle assetBundle = AssetBundleMng.getInstance.getAssetBundle("uiparts");

		//背景
		Sprite sprite = assetBundle.LoadAsset<Sprite>( "_UI_Title_Background" + ".png" );
		// Each sprite is swapped only when it loads, so a missing asset leaves the image set in
		// the prefab.
		if( sprite != null ){
			HeaderObj.GetComponent<Image>().sprite = sprite;
		}

		//戻るボタン
		GameObject BackButton = HeaderObj.transform.Find("BackButton").gameObject;
		sprite = assetBundle.LoadAsset<Sprite>( "_UI_Title_Button_Back" + ".png" );
		if( sprite != null ){
			BackButton.GetComponent<Image>().sprite = sprite;
		}

		//設定ボタン(未使用)
		GameObject OptionButton = HeaderObj.transform.Find("OptionButton").gameObject;
		sprite = assetBundle.LoadAsset<Sprite>( "_UI_Title_Button" + ".png" );
		if( sprite != null ){
			OptionButton.GetComponent<Image>().sprite = sprite;
		}

		// 表示フェーズへ
		ePhase = PageBase.E_PHASE.ACT_IN;
	}

	//! Update is called once per frame
	void Update () {
		// DRAW and NONE do nothing, so the page sits idle until the back button or the footer
		// changes the phase or destroys it.
		switch (ePhase){
			case PageBase.E_PHASE.ACT_IN :updateActIn();		break;
			case PageBase.E_PHASE.DRAW : break;
			case PageBase.E_PHASE.ACT_OUT : updateActOut();	break;
			case PageBase.E_PHASE.HIDE :
				// HIDE ends in NONE only after the parts animation reports it is complete.
				if (isPartsAnimComplete()) {
					ePhase = PageBase.E_PHASE.NONE;
				}
				break;
		}
	}

	private void OnDestroy()
	{
		// The footer can still call OnEndTap after destruction, and this flag makes those calls
		// return at once.
		isDestroy = true;
	}

	//! 有効か無効かを指定
	public void SetActive(bool isActive){
		// This slides the object rather than changing its active state, so its scripts keep
		// running while it is off screen at x=2000.
		if ( isActive ) {
			iTween.MoveTo (gameObject, new Vector3 (0, 0, 0), 0.2f);
		} else {
			iTween.MoveTo (gameObject, new Vector3 (2000, 0, 0), 0.2f);
		}
			
	}

	//! フッダの選択時に呼ばれる関数
	private void OnEndTap(String menuname){
		if( isDestroy ) return;
		if( gameObject != null ){
			UnityEngine.Object.Destroy( gameObject );
		}
		// This forces a collection on every footer tap that reaches here, including when
		// gameObject was already null.
		GC.Collect();
	}

	//! 戻るボタン
	public void onClickBackButton(){
		// This local copy hides the cHome field for the rest of the method.
		Home cHome = GetComponentInParent<Home>();
		cHome.GetComponent<Home>().playSe_Button( true );

		// The tab is reset to 0 first, and only the strengthen and limit-break Select branches
		// change it again, to 1.
		GetComponent<MC_CardList>().nTabId = 0;
		// Each deck-edit branch finds its page by object name, shows it again, re-arms its footer
		// callback and destroys this list.
		if(GetComponent<MC_CardList>().eCardListType == MC_CardList.CardListType.EditDeck)
		{
			GameObject.Find("DeckEdit").GetComponent<DeckEdit>().SetActive(true);
			GameObject.Find("DeckEdit").GetComponent<DeckEdit>().SetEndTap();
			UnityEngine.Object.Destroy(gameObject);
		}
		else if(GetComponent<MC_CardList>().eCardListType == MC_CardList.CardListType.EditDeckMulti)
		{
			GameObject.Find("DeckEdit").GetComponent<DeckEdit>().SetActive(true);
			GameObject.Find("DeckEdit").GetComponent<DeckEdit>().SetEndTap();
			UnityEngine.Object.Destroy(gameObject);
		}
		else if(GetComponent<MC_CardList>().eCardListType == MC_CardList.CardListType.PvPEditDeck)
		{
			// The PvP branches also turn the home header off before showing the PvP deck edit
			// page.
			cHome.GetComponent<Home>().setHeaderUI(false);
			GameObject.Find("PvPDeckEdit").GetComponent<PvPDeckEdit>().SetActive(true);
			GameObject.Find("PvPDeckEdit").GetComponent<PvPDeckEdit>().SetEndTap();
			UnityEngine.Object.Destroy(gameObject);
		}
		else if(GetComponent<MC_CardList>().eCardListType == MC_CardList.CardListType.PvPEditDeckMulti)
		{
			cHome.GetComponent<Home>().setHeaderUI(false);
			GameObject.Find("PvPDeckEdit").GetComponent<PvPDeckEdit>().SetActive(true);
			GameObject.Find("PvPDeckEdit").GetComponent<PvPDeckEdit>().SetEndTap();
			UnityEngine.Object.Destroy(gameObject);
		}
		else if(GetComponent<MC_CardList>().eCardListType == MC_CardList.CardListType.RaidEditDeck)
		{
			GameObject.Find("RaidDeckEdit").GetComponent<RaidDeckEdit>().SetActive(true);
			GameObject.Find("RaidDeckEdit").GetComponent<RaidDeckEdit>().SetEndTap();
			UnityEngine.Object.Destroy(gameObject);
		}
		else if(GetComponent<MC_CardList>().eCardListType == MC_CardList.CardListType.RaidEditDeckMulti)
		{
			GameObject.Find("RaidDeckEdit").GetComponent<RaidDeckEdit>().SetActive(true);
			GameObject.Find("RaidDeckEdit").GetComponent<RaidDeckEdit>().SetEndTap();
			UnityEngine.Object.Destroy(gameObject);
		}
		else if(GetComponent<MC_CardList>().eCardListType == MC_CardList.CardListType.CardStrengthen)
		{ 
			// The base types return to the card menu and destroy both this list and the named work
			// screen.
			cHome.changePage( Home.E_PAGE.CARD_MENU );
			ePhase = PageBase.E_PHASE.ACT_OUT;
			UnityEngine.Object.Destroy(gameObject);
			UnityEngine.Object.Destroy(GameObject.Find("CardMix"));
		}
		else if(GetComponent<MC_CardList>().eCardListType == MC_CardList.CardListType.CardStrengthenSelect)
		{
			// A Select step does not destroy the list. It becomes Confirm, slides away, and shows
			// the work screen again with bIsBack set and Init called.
			GetComponent<MC_CardList>().eCardListType = MC_CardList.CardListType.CardStrengthenConfirm;
			GetComponent<MC_CardList>().nTabId = 1;
			SetActive(false);
			GameObject.Find("CardMix").GetComponent<CardMix>().SetActive(true);
			GameObject.Find("CardMix").GetComponent<CardMix>().bIsBack = true;
			GameObject.Find("CardMix").GetComponent<CardMix>().Init();
		}
		else if(GetComponent<MC_CardList>().eCardListType == MC_CardList.CardListType.CardStrengthenConfirm)
		{ 
			// A Confirm step resets the type to its base value and leaves for the card menu, as
			// the base branch does.
			GetComponent<MC_CardList>().eCardListType = MC_CardList.CardListType.CardStrengthen;
			cHome.changePage( Home.E_PAGE.CARD_MENU );
			ePhase = PageBase.E_PHASE.ACT_OUT;
			UnityEngine.Object.Destroy(gameObject);
			UnityEngine.Object.Destroy(GameObject.Find("CardMix"));
		}
		else if(GetComponent<MC_CardList>().eCardListType == MC_CardList.CardListType.CardLimitBreak)
		{ 
			cHome.changePage( Home.E_PAGE.CARD_MENU );
			ePhase = PageBase.E_PHASE.ACT_OUT;
			UnityEngine.Object.Destroy(gameObject);
			UnityEngine.Object.Destroy(GameObject.Find("CardLimitBreak"));
		}
		else if(GetComponent<MC_CardList>().eCardListType == MC_CardList.CardListType.CardLimitBreakSelect)
		{
			GetComponent<MC_CardList>().eCardListType = MC_CardList.CardListType.CardLimitBreakConfirm;
			GetComponent<MC_CardList>().nTabId = 1;
			SetActive(false);
			GameObject.Find("CardLimitBreak").GetComponent<CardLimitBreak>().SetActive(true);
			GameObject.Find("CardLimitBreak").GetComponent<CardLimitBreak>().bIsBack = true;
			GameObject.Find("CardLimitBreak").GetComponent<CardLimitBreak>().Init();
		}
		else if(GetComponent<MC_CardList>().eCardListType == MC_CardList.CardListType.CardLimitBreakConfirm)
		{ 
			GetComponent<MC_CardList>().eCardListType = MC_CardList.CardListType.CardLimitBreak;
			cHome.changePage( Home.E_PAGE.CARD_MENU );
			ePhase = PageBase.E_PHASE.ACT_OUT;
			UnityEngine.Object.Destroy(gameObject);
			UnityEngine.Object.Destroy(GameObject.Find("CardLimitBreak"));
		}
		else if(GetComponent<MC_CardList>().eCardListType == MC_CardList.CardListType.CardPower)
		{ 
			cHome.changePage( Home.E_PAGE.CARD_MENU );
			ePhase = PageBase.E_PHASE.ACT_OUT;
			UnityEngine.Object.Destroy(gameObject);
			UnityEngine.Object.Destroy(GameObject.Find("CardPower"));
		}
		else if(GetComponent<MC_CardList>().eCardListType == MC_CardList.CardListType.CardPowerSelect)
		{
			// Unlike the strengthen and limit-break Select branches, this one leaves nTabId at 0.
			GetComponent<MC_CardList>().eCardListType = MC_CardList.CardListType.CardPowerConfirm;
			SetActive(false);
			GameObject.Find("CardPower").GetComponent<CardPower>().SetActive(true);
			GameObject.Find("CardPower").GetComponent<CardPower>().bIsBack = true;
			GameObject.Find("CardPower").GetComponent<CardPower>().Init();
		}
		else if(GetComponent<MC_CardList>().eCardListType == MC_CardList.CardListType.CardPowerConfirm)
		{ 
			GetComponent<MC_CardList>().eCardListType = MC_CardList.CardListType.CardPower;
			cHome.changePage( Home.E_PAGE.CARD_MENU );
			ePhase = PageBase.E_PHASE.ACT_OUT;
			UnityEngine.Object.Destroy(gameObject);
			UnityEngine.Object.Destroy(GameObject.Find("CardPower"));
		}
		else
		{
			// Any other type, including plain card viewing, goes back to the card menu.
			cHome.changePage( Home.E_PAGE.CARD_MENU );
			ePhase = PageBase.E_PHASE.ACT_OUT;
			UnityEngine.Object.Destroy(gameObject);
		}
	}

}
