/*
 * Lets the player choose how many times to repeat a selected item exchange. setParam reads the
 * selected exchange and its item list from MC_GameMaster, fills the paid and received item panels,
 * and computes nEnableCount, the most exchanges allowed. The plus/minus buttons and the slider
 * then move nExchangeCount within 1 and that limit and rescale both quantity labels. The exchange
 * button closes the window and passes the exchange id and the chosen count to the
 * ExchangeItemComponent held by MC_GameMaster for confirmation.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MC_WinExchangeMenu : MC_WinBase
{
    public enum E_MENU_TYPE
    {
        FRIEND,      //!<フレンド
        BGM_SETTING,   //!<BGM設定
        SETTING,      //!<設定
        PERFORMANCE_SETTING,      //!<設定
        PROFILE,	//!<プロフィール
        TRANSFER,	//!<引継ぎ登録
        HELP,		//!<ヘルプ
        CAMPAIGN,	//!<キャンペーン
        PURCHASE_HISTORY, //!<購入履歴
        POLICY,   //!<プライバシーポリシー
        INQUIRY,  //!<お問合せ
        CREDIT,	//!<クレジット
		TITLE	//!<ﾀｲﾄﾙ

    };
    private UnityEngine.GameObject goTitle;		//!< タイトル
	private L_EXCHANGE lExchange;
	private L_EXCHANGE_ITEM[] lExchangeItem;
	/// <summary>
	/// Items received per exchange, multiplied by nExchangeCount for the label.
	/// </summary>
	private int nGetCount;
	/// <summary>
	/// Items paid per exchange; also the divisor for nEnableCount.
	/// </summary>
	private int nNecessaryCount;
	
	private GameObject goNecessaryItem;
	private GameObject goExchangeItem;
	
	private Slider Slider;
	
	/// <summary>
	/// Upper bound for nExchangeCount, computed in setParam.
	/// </summary>
	private int nEnableCount=1;
	/// <summary>
	/// Chosen number of exchanges; it starts at 1 and is sent with the exchange request.
	/// </summary>
	private int nExchangeCount=1;

	private const string UIAssetPath = "uiparts";
	private string sGetUnit=string.Empty;
	private string sNecessaryUnit=string.Empty;

    void Awake()
	{
		goTitle = this.gameObject.transform.Find("MenuDialog/Title/Text").gameObject;		// ﾀｲﾄﾙ
	}
    
    public override void setParam( Dictionary<string,string> dicParam )
    {
        // A null dictionary skips all setup and leaves lExchange null, so the exchange button then
        // does nothing.
        if( null != dicParam )
		{
			// タイトル
			if( true == dicParam.ContainsKey(MC_WindowMng.KEY_TITLE) )
			{
				goTitle.GetComponent<Text>().text = dicParam[MC_WindowMng.KEY_TITLE];
			}
			
			// 左ボタン
			if( true == dicParam.ContainsKey(MC_WindowMng.KEY_L_BTN) )
			{
				if( gameObject.transform.Find ("Button/LeftButton/Text") ) {
					gameObject.transform.Find ("Button/LeftButton/Text").GetComponent<Text> ().text = dicParam [MC_WindowMng.KEY_L_BTN];
				}
			}
			// 右ボタン
			if( true == dicParam.ContainsKey(MC_WindowMng.KEY_R_BTN) )
			{
				if( gameObject.transform.Find ("Button/RightButton/Text") ) {
					gameObject.transform.Find ("Button/RightButton/Text").GetComponent<Text> ().text = dicParam [MC_WindowMng.KEY_R_BTN];
				}
			}
			// 中央ボタン
			if( true == dicParam.ContainsKey(MC_WindowMng.KEY_C_BTN) )
			{
				if( gameObject.transform.Find ("Button/CenterButton/Text") ) {
					gameObject.transform.Find ("Button/CenterButton/Text").GetComponent<Text> ().text = dicParam [MC_WindowMng.KEY_C_BTN];
				}
			}


			// SE
			if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_L_CLICK) == true) {
				sSeLeftClick = dicParam [MC_WindowMng.KEY_SE_L_CLICK];
			}
			if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_R_CLICK) == true) {
				sSeRightClick = dicParam [MC_WindowMng.KEY_SE_R_CLICK];
			}
			if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_C_CLICK) == true) {
				sSeCenterClick = dicParam [MC_WindowMng.KEY_SE_C_CLICK];
			}
			if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_CLOSE) == true) {
				sSeCloseClick = dicParam [MC_WindowMng.KEY_SE_CLOSE];
			}

			// The selection must be stored on MC_GameMaster before this window opens, because it
			// is read from there and not from dicParam.
			lExchange = MC_GameMaster.getInstance.cL_ExchangeSelected;
			lExchangeItem =  MC_GameMaster.getInstance.cL_ExchangeItemSelected;
			this.gameObject.transform.Find("MenuDialog/ExchangeItemNode").gameObject.GetComponent<ExchangeItemComponent>().Init(lExchange, lExchangeItem);

			goNecessaryItem = this.gameObject.transform.Find("MenuDialog/NecessaryItem").gameObject;
			goExchangeItem = this.gameObject.transform.Find("MenuDialog/ExchangeItem").gameObject;
			
			L_EXCHANGE l_Exchange = lExchange;
			L_EXCHANGE_ITEM[] l_ExchangeItems = lExchangeItem;

			int ownCount = 0;
			nNecessaryCount = 0;
			// Items are sorted by EXCHANGE_ITEM_TYPE: Give fills the received panel and Pay fills
			// the paid panel and the owned count. Other types are ignored, and a later item of the
			// same type overwrites an earlier one.
			for(int i=0; i<l_ExchangeItems.Length ; i++){
				switch((ExchangeItemType)l_ExchangeItems[i].EXCHANGE_ITEM_TYPE){
					case ExchangeItemType.Give:
						goExchangeItem.transform.Find("ItemName/Text").GetComponent<Text>().text = l_ExchangeItems[i].ITEM_NAME;
						// "{0:#,0}" adds group separators, so 12000 shows as 12,000 followed by
						// the unit.
						goExchangeItem.transform.Find("Quantity/Text").GetComponent<Text>().text = string.Format("{0:#,0}", l_ExchangeItems[i].ITEM_COUNT)+l_ExchangeItems[i].ITEM_UNIT;

						nGetCount = l_ExchangeItems[i].ITEM_COUNT;
						sGetUnit = l_ExchangeItems[i].ITEM_UNIT;
						break;
					case ExchangeItemType.Pay:
						goNecessaryItem.transform.Find("ItemName/Text").GetComponent<Text>().text = l_ExchangeItems[i].ITEM_NAME;
						goNecessaryItem.transform.Find("Quantity/Text").GetComponent<Text>().text = string.Format("{0:#,0}", l_ExchangeItems[i].ITEM_COUNT) +l_ExchangeItems[i].ITEM_UNIT;

						ownCount = l_ExchangeItems[i].ITEM_OWN_COUNT;					
						nNecessaryCount = l_ExchangeItems[i].ITEM_COUNT;

						sNecessaryUnit = l_ExchangeItems[i].ITEM_UNIT;
						break;
				}
			}
			goNecessaryItem.transform.Find("Text").gameObject.GetComponent<Text>().text = MC_CommonText.getInstance.Get ("BatchExchange_NecessaryItemText");
			goExchangeItem.transform.Find("Text").gameObject.GetComponent<Text>().text = MC_CommonText.getInstance.Get ("BatchExchange_ExchangeItemText");



			// Integer division already truncates, so owning 25 with 10 needed per exchange gives
			// 2.
			nEnableCount = (int)Mathf.Floor(ownCount/nNecessaryCount);

			//ここで受け取れる最大値を調整する
			//端末の最大値所持数を超えないように。
			if(nEnableCount > int.Parse(MC_CommonSetting.getInstance.Get("EXCHANGE_BATCH_RECEIVE_MAX"))){
				nEnableCount = int.Parse(MC_CommonSetting.getInstance.Get("EXCHANGE_BATCH_RECEIVE_MAX")); 
			}
			
			//提供可能回数を超えないように。
			int exhcangeCount = l_Exchange.EXCHANGE_COUNT;
			// An EXCHANGE_COUNT of 0 or less applies no cap; a positive value limits the result,
			// so 5 affordable exchanges with EXCHANGE_COUNT 3 gives 3.
			if(exhcangeCount > 0 && nEnableCount > exhcangeCount){
				nEnableCount = exhcangeCount; 
			}
			
			Slider = this.gameObject.transform.Find("MenuDialog/SliderArea/Slider").gameObject.GetComponent<Slider>();
			Slider.minValue=1;
			Slider.maxValue=nEnableCount;
			nExchangeCount = 1;
			Slider.value= nExchangeCount;
			
			// When at most one exchange is possible, the slider shows 1 on a 0–1 range, both step
			// buttons are disabled and the slider handle is removed.
			if(nEnableCount <= 1){
				Slider.minValue=0;
				Slider.maxValue=1;
				Slider.value= 1;
				this.gameObject.transform.Find("MenuDialog/SliderArea/MinusBtn").gameObject.GetComponent<Button>().interactable = false;
				this.gameObject.transform.Find("MenuDialog/SliderArea/PlusBtn").gameObject.GetComponent<Button>().interactable = false;

				this.gameObject.transform.Find("MenuDialog/SliderArea/Slider").gameObject.GetComponent<Slider>().handleRect = null;

			}
			
			this.gameObject.transform.Find("MenuDialog/SliderArea/MinusBtn").gameObject.GetComponent<Image>().sprite= GX_Sprite.getInstance.getSprite("MC_SP_Mission", "button_minus.png");
			this.gameObject.transform.Find("MenuDialog/SliderArea/PlusBtn").gameObject.GetComponent<Image>().sprite= GX_Sprite.getInstance.getSprite("MC_SP_Mission", "button_plus.png");
			this.gameObject.transform.Find("MenuDialog/arrow").gameObject.GetComponent<Image>().sprite= GX_Sprite.getInstance.getSprite("MC_SP_Mission", "arrow.png");
			
			if (dicParam.ContainsKey(MC_WindowMng.KEY_ENABLE_ESCAPE) == true)
			{
				// Only "1" enables escape; other values disable it, and a missing key keeps the
				// current flag.
				if(dicParam[MC_WindowMng.KEY_ENABLE_ESCAPE] == "1")
				{
					bEnableEscape = true;
				}else
				{
					bEnableEscape = false;
				}
			}
		}
    }

	/// <summary>
	/// エスケープ押下
	/// </summary>
	public override void onClickEscape()
	{
		if(false == bEnableEscape)
			return;
		// Escape is accepted in the PLAY state or while the draw style's act type is SHOW.
		if(GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY && MC_DrawStyle.E_ACT_TYPE.SHOW != GetComponent<MC_DrawStyle>().getActType())
			return;
		MC_WindowMng.getInstance.closeWindow(nPrevId);
	}

    /// <summary>
    /// Plays ClickSound_OK and closes window id 0 whatever the draw state is.
    /// </summary>
    public void onCloseButtonClick(){
		MC_Sound.getInstance.loadPlaySE ("ClickSound_OK");
    	MC_WindowMng.getInstance.closeWindow (0);
    }
	
	public void OnExchangeButtonClick(){
		if(lExchange != null){
			MC_Sound.getInstance.loadPlaySE ("ClickSound_OK");
			// The window is closed before confirmation is requested, and the count sent is
			// whatever nExchangeCount holds at that moment.
			MC_WindowMng.getInstance.closeWindow(0);
			
			MC_GameMaster.getInstance.goExchangeItem.GetComponent<ExchangeItemComponent>().confirmExchangeDialog(lExchange.EXCHANGE_ID, nExchangeCount);
		}
	}
	
	/// <summary>
	/// Only the sign of nChangeNum matters: any negative value steps by -1, any positive value by
	/// +1, and 0 does nothing.
	/// </summary>
	public void OnChangeExchangeCountButtonClick(int nChangeNum){
		if(nChangeNum == 0){
			return;
		}
		
		if(nChangeNum <= -1){
			nChangeNum= -1;
		}else if(nChangeNum >= 1){
			nChangeNum = 1;	
		}
		
		nExchangeCount += nChangeNum;
			
		// The count is clamped to nEnableCount above and to 1 below; with 3 received and 10 paid
		// per exchange and a count of 4, the labels show 12 and 40.
		if(nExchangeCount > nEnableCount){
			nExchangeCount= nEnableCount;
		}else if(nExchangeCount < 1){
			nExchangeCount = 1;	
		}
		
		Slider.value = nExchangeCount;
		
		goExchangeItem.transform.Find("Quantity/Text").GetComponent<Text>().text = string.Format("{0:#,0}", (nGetCount*nExchangeCount))+sGetUnit;
		goNecessaryItem.transform.Find("Quantity/Text").GetComponent<Text>().text = string.Format("{0:#,0}", (nNecessaryCount * nExchangeCount))+sNecessaryUnit;
	}
	
	public void OnChangeExchangeCountSlider(){
		// The float slider value is truncated toward zero and then clamped the same way as in the
		// button path.
		nExchangeCount = (int)Slider.value;
		
		if(nExchangeCount > nEnableCount){
			nExchangeCount= nEnableCount;
		}else if(nExchangeCount < 1){
			nExchangeCount = 1;	
		}
		
		Slider.value = nExchangeCount;
		
		goExchangeItem.transform.Find("Quantity/Text").GetComponent<Text>().text = string.Format("{0:#,0}", (nGetCount*nExchangeCount))+sGetUnit;
		goNecessaryItem.transform.Find("Quantity/Text").GetComponent<Text>().text = string.Format("{0:#,0}", (nNecessaryCount * nExchangeCount))+sNecessaryUnit;
	}
}
