/*
 * Runs the card limit-break page: the player picks a target card, adds material cards or item
 * quantities, and sends the result to the server. onSelectCardTap stores the target in the static
 * limitBreakCardData, slides this page in and calls Init. Init wires the slot taps, fills the stat
 * labels and footer, and rebuilds the material slots from mCardList, which every step reads and
 * writes. Tapping a slot opens the shared card list in selection mode, and its OK button returns
 * through onCardSelectFooterOkButtonClick, which runs Init again. The footer OK button checks the
 * selection and the gold, asks for confirmation, and onWindowClick sends the API request; its
 * callback shows the result and replaces the stored target.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class CardLimitBreak : PageBase
{
	/// <summary>
	/// Sprite names that Init and SetMaterialCard load from the "uiparts" asset bundle, always with
	/// ".png" appended, as in "Card_Enhance_Card_Cost_Frame.png".
	/// </summary>
	public struct ResourceName
	{
		//Prefabリソース請求時の名称
		public const string CardEnhanceCardIconCoin = "Card_Enhance_Card_Icon_Coin";
		public const string UIDialogSButtonYes = "_UI_Dialog_S_Button_Yes";
		public const string CardEnhanceCardCostFrame = "Card_Enhance_Card_Cost_Frame";
		public const string CardEnhanceCardIconEXP = "Card_Enhance_Card_Icon_EXP";
		public const string FooterBackground = "_UI_Dialog_S_Background";
		public const string UIHeaderGaugeExp = "Card_Enhance_Gauge_EXP";
		public const string UIHeaderGaugeExpBackground = "Card_Enhance_Gauge_EXP_Background";
		public const string UIHeaderGaugeExpForeground = "Card_Enhance_Gauge_EXP_Foreground";
		public const string CardEnhanceCardCostDetailBackground = "Card_Enhance_Card_CostDetail_Background";
		public const string CardEnhanceCardSelectCardBackground = "Card_Enhance_Card_SelectCard_Background";
		// カード選択合成カードの表示
		public const string CardNoSelectBackgroundS = "Card_NoSelect_Background_S";
	}

	/// <summary>
	/// Set in Start, but most handlers below fetch Home again into a local variable of the same
	/// name.
	/// </summary>
	private Home cHome;								//!< ホーム
	private Footer cFooter;							//!< フッター
	/// <summary>
	/// Only Init reads this flag: when true, Init restores the selection from mCardList's temporary
	/// buffers instead of clearing and refilling the slots. Start, onCardSelectFooterOkButtonClick
	/// and OnHeaderBackButtonClick set it to false.
	/// </summary>
	public bool bIsBack = false;							// 削除処理がある為PUBLICに変更

	/// <summary>
	/// Shared card list component; it holds the selected cards, the selected material quantities
	/// and the temporary copies of both, which this page reads and rewrites at every transition.
	/// </summary>
	private MC_CardList mCardList;					//!< カードリスト
	private GameObject CardListObj;					//!< カードリスト親

	/// <summary>
	/// Created on the first long tap in onLimitBreakCardLongTap and reused after that.
	/// </summary>
	private GameObject CardDetailObj = null;		//!< カード詳細

	/// <summary>
	/// Instantiated on the first result and reused by later results.
	/// </summary>
	private GameObject CardLimitBreakResultObj = null;		//!< カード強化結果
	/// <summary>
	/// Looked up by name in Init and stored here; TurnOnCardLimitBreakFooter and
	/// TurnOffCardLimitBreakFooter need Init to have run first.
	/// </summary>
	public GameObject CardLimitBreakFooter;

	//! ExpゲージやUI等
	private Text cardLimitBreakUntilLevelUpValueLabel;
	private Text cardLimitBreakExpenseValueLabel;
	private Text cardLimitBreakGetExpValueLabel;
	private Text cardLimitBreakLvOnExpBarValueLabel;
	private Text cardLimitBreakExpOnExpBarBaseValueLabel;
	private Slider cardLimitBreakExpSlider;

	public GameObject LimitBreakCard; // カード(限界突破対象)格納用
	/// <summary>
	/// Found by name in Start; its child "Cards" holds the material slots CardSprite1, CardSprite2
	/// and onward, which Init wires and SetMaterialCard fills by child index.
	/// </summary>
	public GameObject MaterialCards;  // カード(マテリアル)格納用（選択数は限界突破回数によって変化する）

	/// <summary>
	/// CardSprite under "CardGraphicSprite", set in Init; SetLimitBreakCard draws the target card
	/// only while this is set.
	/// </summary>
	private CardSprite limitBreakCardSpriteComponent;

	// ステータス
	private Text levelValueLabel;
	private Text attackValueLabel;
	private Text defenseValueLabel;
	private Text hpValueLabel;
	private Text expValueLabel;
	private Text costValueLabel;
	private Text skillValueLabel;

	private GameObject limitBreakCardAnime;

	/// <summary>
	/// Also the base of the slot count: the code uses 4 - LimitBreakCount when it opens the
	/// material list, so a card with 1 limit break can take 3 materials.
	/// </summary>
	private const int selectCardMax = 4;	// カード最大選択数

	// プレハブ
	private const string UiAssetPath = "uiparts";
	private const string prefabCardDetail = "Graphics/Card/Prefab/CardDetail";//!< カード詳細リソースパス
	private const string prefabCardLimitBreakResult = "Graphics/Card/Prefab/CardLimitBreakResult";

	/// <summary>
	/// Set on the first call to OnBackButtonClick and not cleared anywhere in this class, so later
	/// back presses do nothing.
	/// </summary>
	private bool isBackButton;						// 戻るボタンが押されたか
	private int canSelectCardMax = selectCardMax;	// 選択可能数
	/// <summary>
	/// Set by OnDestroy and read by OnEndTap, so the footer callback does not destroy objects again
	/// after this page is gone.
	/// </summary>
	private bool isDestroy;							// Destroy処理が行われたか

	// カード支払い素材
	private Dictionary<int, int> dicItemCount = new Dictionary<int, int>();

	// 限界突破対象カード
	private static UserCard limitBreakCardData = null;

	/// <summary>
	/// Finds Footer, CardList, MaterialCards and NavigationBar by name, so all of them must be in
	/// the scene. Init depends on mCardList, CardListObj and MaterialCards being assigned here.
	/// </summary>
	void Start()
	{
		isDestroy = false;
		bIsBack = false;		// カード一覧から戻るフラグの設定

		cHome = GetComponentInParent<Home>();
		cFooter = GameObject.Find("Footer").GetComponent<Footer>();
		// The footer calls OnEndTap when its tap ends, and OnEndTap tears this page down.
		cFooter.onEndTap = OnEndTap;
		CardListObj = GameObject.Find("CardList");

		MaterialCards = GameObject.Find("MaterialCards");

		mCardList = CardListObj.GetComponent<MC_CardList>();
		// フッタメッセージ変更
		mCardList.SetCardInfoFooterMessage( Singleton<MC_CommonText>.getInstance.Get( "Message_Card_FooterInfo" , new string[] { "限界突破" } ));

		GameObject HeaderTextObj = GameObject.Find("NavigationBar").transform.Find("Text").gameObject;
		HeaderTextObj.GetComponent<Text>().text = "限界突破";
	}

	/// <summary>
	/// Per-frame phase machine on ePhase, which is declared outside this class. DRAW moves to
	/// CONNECTING, CONNECTING moves to WAIT on the next frame, and WAIT does nothing, so the
	/// machine stays there until something else changes the phase.
	/// </summary>
	void Update()
	{
		switch (ePhase) {
		case E_PHASE.CONNECTING:
			_updateConnecting();
			break;

		case E_PHASE.WAIT:
			_updateWait();
			break;

		case E_PHASE.ACT_IN:
			updateActIn();

			break;

		case E_PHASE.DRAW:
			ePhase = E_PHASE.CONNECTING;
			break;

		case E_PHASE.ACT_OUT:
			updateActOut();
			break;

		case E_PHASE.HIDE:
			// HIDE waits until the parts animation reports that it is complete, then drops to
			// NONE.
			if( isPartsAnimComplete() )
			{
				ePhase = E_PHASE.NONE;
			}
			break;
		}
	}

	void OnDestroy()
	{
		isDestroy = true;
	}

	/// <summary>
	/// Builds the page each time it is shown; onSelectCardTap and onCardSelectFooterOkButtonClick
	/// both call it. It rewires the taps, reskins the header, restores or rebuilds the material
	/// slots, captures the stat and footer labels, and ends by drawing the target card and running
	/// setFooterLabel. The label fields it captures are used later by SetLimitBreakCard and
	/// setFooterLabel.
	/// </summary>
	public void Init() {
		GameObject go;
		Transform cardchild;
		Text text;

		AssetBundle asset = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UiAssetPath);

		// カード情報用のボタン設定（アタッチ）
		GameObject MaterialCardsParent = MaterialCards.transform.Find("Cards").gameObject;
		if (MaterialCardsParent != null) {
			// Walks CardSprite1, CardSprite2 and so on until a name is missing, so the slot names
			// must run without gaps from 1. Each slot gets a short tap, which opens material
			// selection, and a long tap, which shows the card detail.
			int j = 1;
			while ((cardchild = MaterialCardsParent.transform.Find("CardSprite" + j)) != null) {
				go = cardchild.gameObject;
				onShortTap(go);
				onLongTap(go);
				j++;
			}
		}
		// The target card graphic gets only the long tap, which opens its detail view.
		go = GameObject.Find ("CardGraphicSprite");
		onLongTap(go);

		// フッタ共通設定
		// 以下、変数定義のないUIはprefabで組んでいるものであり、Init内でbackground設定は不要なものになります。
		// 必要なら、変数を上に定義して、背景の設定を行う。


		// ヘッダ部
		GameObject NavigationBar = base.gameObject.transform.Find("NavigationBar").gameObject;
		AssetBundle asset_headerFooter = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UiAssetPath);
		Sprite spriteAsset	= (Sprite)asset_headerFooter.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Background"));
		if (spriteAsset != null) {
			NavigationBar.GetComponent<Image>().sprite = spriteAsset;
		}

		// 戻るボタン
		GameObject BackButton = NavigationBar.transform.Find("BackButton").gameObject;
		spriteAsset	= (Sprite)asset_headerFooter.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_Back"));
		if (spriteAsset != null) {
			BackButton.GetComponent<Image>().sprite = spriteAsset;
		}

		// 「素材を選ぶ」ボタンの設定（4つ分共通）
		mCardList.OnCardSelectOkButtonClickAction = onCardSelectFooterOkButtonClick;

		if (bIsBack)
		{
			// Configで持っていたselectしていたものを選択しているものに表示する。
			mCardList.SelectedUserCardList.Clear();

			if(mCardList.tmpSelectedUserCardList.Count > 0 )
			{
				// For each id in the buffer, adds the first ShowCardList card with that Id that is
				// not selected yet. Ids with no match in ShowCardList are dropped.
				for( int j = 0 ; j < mCardList.tmpSelectedUserCardList.Count ; j++ )
				{
					for( int k = 0 ; k < mCardList.ShowCardList.Count ; k++ )
					{
						if( mCardList.SelectedUserCardList.Contains( mCardList.ShowCardList[k] ) == false &&
						   	mCardList.tmpSelectedUserCardList[j] == mCardList.ShowCardList[k].Id )
						{
							mCardList.SelectedUserCardList.Add( mCardList.ShowCardList[k] );
							break;
						}
					}
				}
			}

			//--- マテリアル ---
			mCardList.SelectedUserMaterialList.Clear();
			if( mCardList.tmpSelectedUserMaterialList.Count > 0 )
			{
				foreach (var kvp in mCardList.tmpSelectedUserMaterialList)
				{
					mCardList.SelectedUserMaterialList.Add(kvp.Key, kvp.Value);
				}
			}
		}
		else
		{
			// Empties every slot first; the loop below then adds one card per special material and
			// the slots are refilled in list order.
			ClearMaterialCards( );// カードのボタン自体を削除するように変更

			if( mCardList.SelectedUserMaterialList.Count > 0 )
			{
				// 特定のカードを格納
				foreach( var mate in mCardList.SelectedUserMaterialList)
				{
					M_CARD mCard = new M_CARD();
					int mID = 0;
					// Maps material keys 830 to 833 onto card ids 1000010 to 1000013. Any other
					// key leaves mID at 0, so the master lookup below uses "0".
					switch( mate.Key ) {
					case 830: 
						mID = 1000010; // IDはハードコーディングでしか行えない
						break;
					case 831:
						mID = 1000011; // IDはハードコーディングでしか行えない
						break;
					case 832:
						mID = 1000012; // IDはハードコーディングでしか行えない
						break;
					case 833:
						mID = 1000013; // IDはハードコーディングでしか行えない
						break;
					}

					// dicM_Card is keyed by the id as a string.
					mCard = (M_CARD)Singleton<MC_GameData>.getInstance.dicM_Card[mID.ToString()];

					// A quantity of zero adds no card and no count.
					if ( mate.Value != 0)
					{
						bool isAlreadyCreated = false;
						
						// Init runs again every time the page is shown, so this check stops a
						// second card being added for a material whose card is already in the
						// list.
						for( int i = 0 ; i < mCardList.SelectedUserCardList.Count ; i++ )
						{
							if( mCardList.SelectedUserCardList[i].CardId == mID )
							{
								isAlreadyCreated = true;
								break;
							}
						}

						if( isAlreadyCreated == false )
						{
							mCardList.SelectedUserCardList.Add( new UserCard( mCard ) );
						}						

						// The count is overwritten, not added to: key 831 with value 3 and then 5
						// leaves dicItemCount[1000011] at 5.
						if( dicItemCount.ContainsKey(mID) == true )
						{
							dicItemCount[ mID ] = mate.Value;
						}
						else
						{
							dicItemCount.Add( mID , mate.Value );
						}
					}
				}
			}

			// カードImageの属性・入手日時設定
			if( mCardList.SelectedUserCardList != null)
			{
				// Slot i shows the i-th selected card. Each call also reruns setFooterLabel, so
				// with 3 selected cards the footer is recomputed 3 times.
				for (int i = 0; i < mCardList.SelectedUserCardList.Count; i++) {
					SetMaterialCard(i, mCardList.SelectedUserCardList[i]);
				}
			}
		}

		// Each stat row has a "Text" child for its caption and a "Value" child that is stored in a
		// field. The stat setters write to those fields, so each row must exist before
		// SetLimitBreakCard runs.
		GameObject CardDataTexts = GameObject.Find("CardDataTexts");
		if (CardDataTexts != null) {

			//
			// Leveling 
			//

			go = CardDataTexts.transform.Find("Level").gameObject;
			if (go != null) {

				// ラベル設定
				text = go.transform.Find("Text").GetComponent<Text>();
				if (text != null) {
					text.text = Singleton<MC_CommonText>.getInstance.Get("LevelHead");
				}

				// （現在のレベル表示の座標を取得しておき、EXPゲージ貫通時にシェイクさせる）
				levelValueLabel = go.transform.Find("Value").GetComponent<Text>();

				// 背景
				Image image = go.GetComponent<Image>();
				if(image != null) {
					Sprite sprite = asset.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CardEnhanceCardCostDetailBackground));
					image.sprite = sprite;
				}
			}
			
			//
			// Attack
			//

			go = CardDataTexts.transform.Find("Attack").gameObject;
			if (go != null) {

				// ラベル設定
				text = go.transform.Find("Text").GetComponent<Text>();
				if (text != null) {
					text.text = Singleton<MC_CommonText>.getInstance.Get("Attack");
				}

				// 攻撃力
				attackValueLabel = go.transform.Find("Value").GetComponent<Text>();

				// 背景
				Image image = go.GetComponent<Image>();
				if(image != null) {
					Sprite sprite = asset.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CardEnhanceCardCostDetailBackground));
					image.sprite = sprite;
				}
	
			}
			
			//
			// Defense
			//

			go = CardDataTexts.transform.Find("Defense").gameObject;
			if (go != null) {

				// ラベル設定
				text = go.transform.Find("Text").GetComponent<Text>();
				if (text != null) {
					text.text = Singleton<MC_CommonText>.getInstance.Get("Defense");
				}

				// 防御力
				defenseValueLabel = go.transform.Find("Value").GetComponent<Text>();

				// 背景
				Image image = go.GetComponent<Image>();
				if(image != null) {
					Sprite sprite = asset.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CardEnhanceCardCostDetailBackground));
					image.sprite = sprite;
				}
			}
			
			//
			// HP
			//

			go = CardDataTexts.transform.Find("HP").gameObject;
			if (go != null) {

				// ラベル設定
				text = go.transform.Find("Text").GetComponent<Text>();
				if (text != null) {
					text.text = Singleton<MC_CommonText>.getInstance.Get("HP");
				}

				// HP
				hpValueLabel = go.transform.Find("Value").GetComponent<Text>();
				
				// 背景
				Image image = go.GetComponent<Image>();
				if(image != null) {
					Sprite sprite = asset.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CardEnhanceCardCostDetailBackground));
					image.sprite = sprite;
				}
			}

			//
			// Exp
			//
			
			go = CardDataTexts.transform.Find("Exp").gameObject;
			if (go != null) {
				
				// ラベル設定
				text = go.transform.Find("Text").GetComponent<Text>();
					if (text != null) {
					text.text = Singleton<MC_CommonText>.getInstance.Get("Exp");
				}
				
				// Exp
				expValueLabel = go.transform.Find("Value").GetComponent<Text>();
				
				// 背景
				Image image = go.GetComponent<Image>();
				if(image != null) {
					Sprite sprite = asset.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CardEnhanceCardCostDetailBackground));
					image.sprite = sprite;
				}
			}

			//
			// Cost
			//
			
			go = CardDataTexts.transform.Find("Cost").gameObject;
			if (go != null) {
				
				// ラベル設定
				text = go.transform.Find("Text").GetComponent<Text>();
				if (text != null) {
					text.text = Singleton<MC_CommonText>.getInstance.Get("CostJP");
				}
				
				// Cost
				costValueLabel = go.transform.Find("Value").GetComponent<Text>();
				
				// 背景
				Image image = go.GetComponent<Image>();
				if(image != null) {
					Sprite sprite = asset.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CardEnhanceCardCostDetailBackground));
					image.sprite = sprite;
				}
			}

			//
			// Skill
			//
			
			go = CardDataTexts.transform.Find("Skill").gameObject;
			if (go != null) {
				
				// ラベル設定
				text = go.transform.Find("Text").GetComponent<Text>();
				if (text != null) {
					text.text = Singleton<MC_CommonText>.getInstance.Get("SkillLevel");
				}
				
				// Skill
				skillValueLabel = go.transform.Find("Value").GetComponent<Text>();
				
				// 背景
				Image image = go.GetComponent<Image>();
				if(image != null) {
					Sprite sprite = asset.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CardEnhanceCardCostDetailBackground));
					image.sprite = sprite;
				}
			}

		}

		// カード強化時の画像ロードで使いたいのでAssign

		GameObject cardGraphicObj = GameObject.Find("CardData").transform.Find("CardGraphicSprite").gameObject;
		if(cardGraphicObj != null)
		{
			limitBreakCardSpriteComponent = cardGraphicObj.GetComponentInChildren<CardSprite>();
		}

		// 素材カード

		if( MaterialCards != null )
		{
			GameObject obj = MaterialCards.transform.Find("Background").gameObject;
			if (obj != null)
			{
				Image image = obj.GetComponent<Image>();
				if(image != null) {
					Sprite sprite = asset.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CardEnhanceCardSelectCardBackground));
					image.sprite = sprite;
				}
			}
		}

		// カード強化フッタ

		CardLimitBreakFooter = GameObject.Find("CardLimitBreakFooter");
		if( CardLimitBreakFooter != null)
		{
			GameObject footerObj = CardLimitBreakFooter.transform.Find("Background").gameObject;
			if (footerObj != null )
			{
				Image image = footerObj.GetComponent<Image>();
				if(image != null) {
					Sprite sprite = asset.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.FooterBackground));
					image.sprite = sprite;
				}
			}
			
			// カード強化ボタン
			GameObject cardLimitBreakButtonObj = CardLimitBreakFooter.transform.Find("LimitBreakCardButton").gameObject;
			if (cardLimitBreakButtonObj != null)
			{
				Image image = cardLimitBreakButtonObj.GetComponent<Image>();
				if(image != null) {
					Sprite sprite = asset.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.UIDialogSButtonYes));
					image.sprite = sprite;
				}
				
				// ラベル（デフォルトで登録されているため、色設定はしない）
				GameObject labelObj = cardLimitBreakButtonObj.transform.Find("Text").gameObject;
				if( labelObj != null )
				{
					Text label = labelObj.GetComponentInChildren<Text>();
					if( label != null )
					{
						label.text = Singleton<MC_CommonText>.getInstance.Get("CardLimitBreak");
					}
				}
			}
			
			// 消費コイン
			Transform expenseTransform = CardLimitBreakFooter.transform.Find("Expense");
			if ( expenseTransform != null)
			{
				GameObject backObj = expenseTransform.transform.Find("Background").gameObject;
				if (backObj != null)
				{
					Image image = backObj.GetComponent<Image>();
					if(image != null) {
						Sprite sprite = asset.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CardEnhanceCardCostFrame));
						image.sprite = sprite;
					}
				}
				
				// コインアイコン
				GameObject iconCoinObj = expenseTransform.transform.Find("Coin").gameObject;
				if (iconCoinObj != null)
				{
					Image image = iconCoinObj.GetComponent<Image>();
					if(image != null) {
						Sprite sprite = asset.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CardEnhanceCardIconCoin));
						image.sprite = sprite;
					}
					
					// ExpenseValue
					GameObject expenseObj = expenseTransform.transform.Find("Value").gameObject;
					if (expenseObj != null) {
						cardLimitBreakExpenseValueLabel = expenseObj.GetComponent<Text>();
					}
				}
				
			}
			
			// 獲得EXP
			GameObject getExpObj = CardLimitBreakFooter.transform.Find("GetExp").gameObject;
			if (getExpObj != null)
			{
				
				// EXPボード
				GameObject boardExpObj = getExpObj.transform.Find("Background").gameObject;
				if (boardExpObj != null)
				{
					Image image = boardExpObj.GetComponent<Image>();
					if(image != null) {
						Sprite sprite = asset.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CardEnhanceCardCostFrame));
						image.sprite = sprite;
					}
				}
				
				// EXPアイコン
				GameObject iconExpObj = getExpObj.transform.Find("Exp").gameObject;
				if (iconExpObj != null)
				{
					Image image = iconExpObj.GetComponent<Image>();
					if(image != null) {
						Sprite sprite = asset.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CardEnhanceCardIconEXP));
						image.sprite = sprite;
					}
				}
				
				// EXP量
				GameObject getExpValueObj = getExpObj.transform.Find("Value").gameObject;
				if (getExpValueObj != null) {
					cardLimitBreakGetExpValueLabel = getExpValueObj.GetComponent<Text>();
				}
			}
			
			// 次のレベルまで
			GameObject untilLevelUpObj = CardLimitBreakFooter.transform.Find("UntilLevelUp").gameObject;
			if (untilLevelUpObj != null)
			{
				// Number
				GameObject numObj = untilLevelUpObj.transform.Find("Value").gameObject;
				if (numObj != null) {
					cardLimitBreakUntilLevelUpValueLabel = numObj.GetComponent<Text>();
				}
			}
			
			// Lv / EXP Bar
			Transform lvOnExpBarTransform = CardLimitBreakFooter.transform.Find("LvOnExpBar");
			if ( lvOnExpBarTransform != null)
			{
				
				// ラベル設定
				GameObject txtObj = lvOnExpBarTransform.transform.Find("Text").gameObject;
				if( txtObj != null )
				{
					Text txt = txtObj.GetComponentInChildren<Text>();
					if( txt != null )
					{
						txt.text = Singleton<MC_CommonText>.getInstance.Get("LevelHead");
					}
				}
				
				// Lv
				GameObject levelOnExpBarObj = lvOnExpBarTransform.transform.Find("Value").gameObject;
				if (levelOnExpBarObj != null) {
					cardLimitBreakLvOnExpBarValueLabel = levelOnExpBarObj.GetComponent<Text>();
				}
			}
			
			GameObject expOnExpBarObj = CardLimitBreakFooter.gameObject.transform.Find("ExpOnExpBar").gameObject;
			if (expOnExpBarObj != null) {
				// ExpOnExpBar
				GameObject labelObj = expOnExpBarObj.transform.Find("Value").gameObject;
				if( labelObj != null )
				{
					cardLimitBreakExpOnExpBarBaseValueLabel = labelObj.GetComponent<Text>();
				}
				labelObj = null;
			}
			
			// ExpBar
			GameObject expBarObj = CardLimitBreakFooter.gameObject.transform.Find("ExpBar").gameObject;
			if (expBarObj != null)
			{
				// （UIProgressBarコンポーネントをアタッチしておけば、EXPの取得量を増やした際に、ゲージ遷移するかも）
				cardLimitBreakExpSlider = expBarObj.GetComponent<Slider>();
				
				// 前景
				Image image  = expBarObj.transform.Find("Fill Area").transform.Find("Foreground").GetComponent<Image>();
				if(image != null) {
					Sprite sprite = asset.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.UIHeaderGaugeExpForeground));
					image.sprite = sprite;
				}
				
				// ※EXP BG追加：ゲージ一番奥に表示
				GameObject expBackGroundObj = expBarObj.transform.Find("MainBackground").gameObject;
				if (expBackGroundObj != null)
				{
					image = expBackGroundObj.GetComponent<Image>();
					if(image != null) {
						Sprite sprite = asset.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.UIHeaderGaugeExp));
						image.sprite = sprite;
					}
				}
			}
		}
		
		// フッタに存在する情報を移行

		// フッタラベル初期化
		GameObject cardLimitBreakFooterObj = GameObject.Find ("CardLimitBreakFooter");
		// Both footer values start at "0". GetExp keeps "0" when setFooterLabel computes no
		// positive experience, because it writes the value only when the total is above 0.
		if (cardLimitBreakFooterObj != null)
		{
			go = cardLimitBreakFooterObj.transform.Find ("Expense").gameObject;
			if (go != null)
			{
				go = go.transform.Find("Value").gameObject;
				if (go != null)
				{
					Text footerText = go.GetComponent<Text>();
					if (footerText != null)
					{
						footerText.text = "0";
					}
				}
			}
			
			go = cardLimitBreakFooterObj.transform.Find ("GetExp").gameObject;
			if (go != null)
			{
				go = go.transform.Find("Value").gameObject;
				if (go != null)
				{
					Text footerText = go.GetComponent<Text>();
					if (footerText != null)
					{
						footerText.text = "0";
					}
				}
			}
			
			// Stats are drawn only when a target is stored. setFooterLabel below reads
			// limitBreakCardData without this check.
			if (limitBreakCardData != null) {
				SetLimitBreakCard(limitBreakCardData);
			}
			


			//フッターの「EXPバー」のみ更新
			setFooterLabel();
		}
	}
	/**
	 * Enable
	 * @param isActive 可視設定
	 */
	public void SetActive(bool isActive) {
		// Slides the page to x = 0 to show it or x = 2000 to hide it, over 0.2 seconds; other
		// methods in this class hide it at x = 1000.
		if (isActive) {
			iTween.MoveTo(base.gameObject, new Vector3(0.0f, 0.0f, 0.0f), 0.2f);
		} else {
			iTween.MoveTo(base.gameObject, new Vector3(2000.0f, 0.0f, 0.0f), 0.2f);
		}
	}
	
	/**
	 * カード設定
	 * @param cardData カード情報
	 */
	public void SetLimitBreakCard(UserCard cardData) {

		// A null card leaves the display unchanged, and without a card sprite component nothing is
		// drawn either.
		if( cardData != null)
		{
			if( limitBreakCardSpriteComponent != null )
			{
				limitBreakCardSpriteComponent.CardSize = MC_Def.CardSpriteSize.Medium;
				limitBreakCardSpriteComponent.SetCardData(cardData);
				// AssetName must parse as an int, because int.Parse throws otherwise.
				limitBreakCardSpriteComponent.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_M, int.Parse(cardData.AssetName));
				MC_Master.createAttributeIcon((int)cardData.Attribute, "m", limitBreakCardSpriteComponent.gameObject, SpriteAlignment.TopLeft, 0, 0, 46);

				int additionalAtk = 0, additionalDef = 0, additionalHp = 0;
				// Bonus stats come from dicL_CardPower keyed by the user card Id as a string; a
				// missing entry leaves all three bonuses at 0, and the setters then print the
				// plain value.
				if( Singleton<MC_GameData>.getInstance.dicL_CardPower.ContainsKey( cardData.Id.ToString()) == true )
				{
					L_CARD_POWER poweData = Singleton<MC_GameData>.getInstance.dicL_CardPower[ cardData.Id.ToString() ];
					additionalAtk = poweData.ATT_ADD;
					additionalDef = poweData.DEF_ADD;
					additionalHp = poweData.HP_ADD;
				}

				setlimitBreakCardLevelValue( cardData.Level );
				// With Attack 120 and ATT_ADD 15, the label becomes "120<color='red'>(+
				// 15)</color>", a rich-text bonus after the base value.
				setlimitBreakCardAttackValue( cardData.Attack , additionalAtk );
				setlimitBreakCardDefenseValue( cardData.Defense, additionalDef);
				setlimitBreakCardHpValue( cardData.Hp , additionalHp );
				setlimitBreakCardExpValue( cardData.Exp );
				setlimitBreakCardCostValue( cardData.Cost );
				setlimitBreakCardSkillValue( cardData.SkillLevel );
			}
		}
	}

	/**
	 * 素材カード設定
	 * @param index 場所
	 * @param cardData カード情報
	 */
	public void SetMaterialCard(int index, UserCard cardData) {
		// Fills material slot index with cardData and recomputes the footer. The empty-slot sprite
		// is loaded first in case the slot has no CardSprite.
		AssetBundle asset = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UiAssetPath);		

		// 空カードのImageを作っておく
		Sprite spriteAsset = (Sprite)asset.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.CardNoSelectBackgroundS));

		if (MaterialCards != null)
		{
			// index must be less than the child count of "Cards", because GetChild throws for an
			// out-of-range index.
			Transform cardchild = MaterialCards.transform.Find("Cards").transform.GetChild(index);
			if (cardchild != null) {
				// Searches the slot and its children, whereas ClearMaterialCards looks only on the
				// slot itself.
				CardSprite cardSpriteComponent	= (CardSprite)cardchild.GetComponentInChildren<CardSprite>();
				if( cardSpriteComponent != null )
				{
					cardSpriteComponent.SetCardData(cardData);
					cardSpriteComponent.gameObject.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_S, int.Parse(cardData.AssetName));
					MC_Master.createAttributeIcon((int)cardData.Attribute, "s", cardSpriteComponent.gameObject, SpriteAlignment.TopLeft, 0, 0, 26);

					// カード枚数の変更
					if (cardSpriteComponent.transform.Find("Num") != null)
					{
						// Only the special material cards have counts, so they show a quantity
						// badge; ordinary cards hide it.
						if( dicItemCount.ContainsKey(cardData.CardId) == true)
						{
							cardSpriteComponent.transform.Find("Num").gameObject.SetActive(true);
							cardSpriteComponent.transform.Find("Num").GetComponent<Text>().text = dicItemCount[ cardData.CardId ].ToString();
						}
						else
						{
							cardSpriteComponent.transform.Find("Num").gameObject.SetActive(false);
						}
					}
				} else {
					// 空カードのImageを作っておく
					Image cardchildImage = cardchild.GetComponent<Image>();
					cardchildImage.sprite = spriteAsset;
					cardchildImage.enabled = true;
					if (cardchild.Find("Loading") != null)
					{
						GameObject.Destroy(cardchild.Find("Loading").gameObject);
					}
					if (cardchild.transform.Find("Num") != null)
					{
						cardchild.transform.Find("Num").gameObject.SetActive(false);
					}

				}
			}
		}

		// Runs on every call, so the coin and EXP totals match the selection after each slot is
		// filled.
		setFooterLabel();
	}

	/**
	 * 素材カード一括削除
	 */
	public void ClearMaterialCards() {
		// Resets every child of "Cards" to the empty look. It does not touch mCardList's
		// selections or dicItemCount.
		if(MaterialCards == null) {
			return;
		}
		int materialCardNum = MaterialCards.transform.Find("Cards").transform.childCount;

		for (int i = 0; i < materialCardNum; i++) {
			Transform cardchild = MaterialCards.transform.Find("Cards").transform.GetChild(i);
			if (cardchild != null) {

				// Each child must carry an MC_Card, because the result of GetComponent is used
				// without a null check.
				cardchild.GetComponent<MC_Card>().SetAttributeIcon(cardchild.gameObject, 0, MC_Def.CardSpriteSize.Small, false);
				CardSprite cardSpriteComponent	= (CardSprite)cardchild.GetComponent<CardSprite>();
				// カードをNull化
				if( cardSpriteComponent != null ) {
					// Clears the card data before the background change, then re-enables the
					// image, removes any loading indicator and hides the count badge.
					cardSpriteComponent.SetCardData(null);
					// 空カードのImageを作っておく
					cardSpriteComponent.SetNoSelectCardbackground();
					Image img = cardSpriteComponent.GetComponent<Image>();
					img.enabled = true;
					if (cardSpriteComponent.transform.Find("Loading") != null)
					{
						GameObject.Destroy(cardSpriteComponent.transform.Find("Loading").gameObject);
					}
					if (cardSpriteComponent.transform.Find("Num") != null)
					{
						cardSpriteComponent.transform.Find("Num").gameObject.SetActive(false);
					}
				}
			}
		}
	}

	/*
	 * コネクション確立
	 */
	private void _updateConnecting() {
		// Moves straight to WAIT; _updateWait is empty, so no server step runs from this phase
		// machine.
		ePhase = E_PHASE.WAIT;
	}
	/*
	 * サーバとの通信
	 */
	private void _updateWait() {

	}

	/**
	* EndTap
	*/
	private void OnEndTap(string menuname) {
		// The footer's end-tap callback, registered in Start. It destroys this page and the
		// CardList object, and it does nothing once OnDestroy has run. menuname is not used.
		if (isDestroy) return;
		if (base.gameObject != null) Destroy(base.gameObject);
		if (GameObject.Find("CardList") != null) Destroy(GameObject.Find("CardList"));
	}

	/*
	 * 所持カード（CardDetail）に表示
	 * しているCardDataをCardDetailへ渡す。
	 * (List<UserCard> と index が必要だが、PvP等のReCardCalc対応のため）
	 */
	public void onSelectCardTap(GameObject cardSpriteObj) {
		// Handles a tap on a card in the list while choosing the target. The card becomes the
		// static target before Init runs, because Init draws the card and computes the footer from
		// limitBreakCardData. Cards whose AllowSelect is false are ignored, but the button sound
		// still plays.
		Home cHome = GetComponentInParent<Home>();
		cHome.GetComponent<Home>().playSe_Button();
		CardSprite cardSpriteComponent	= cardSpriteObj.GetComponent<CardSprite>();
		UserCard cardData	= cardSpriteComponent.CardData;
		
		if (mCardList == null || cardSpriteComponent.AllowSelect == false) {
			return;
		}
		
		mCardList.eCardListType = MC_CardList.CardListType.CardLimitBreakConfirm;
		// Saves the list scroll position so that RecoveryScrollBarValue can restore it when the
		// user comes back.
		mCardList.SaveScrollBarValue();
		SetCardData(cardData);

		// カードリストの非表示
		CardListObj.GetComponent<CardList>().SetActive(false);

		// CardLimitBreakの表示
		iTween.MoveTo(base.gameObject, new Vector3(0.0f, 0.0f, 0.0f), 0.2f);

		Init();
	}
	
	/*
	 * カード選択時
	 */
	public void onCardTap(GameObject cardSpriteObj) {
		
		// Handles a tap in the list during material selection. It passes the sprite to
		// SelectCardTapEvent and updates the list footer with the target's MixGold, so a target
		// must already be stored.
		CardSprite cardSpriteComponent	= cardSpriteObj.GetComponent<CardSprite>();

		if (mCardList == null || cardSpriteComponent.AllowSelect == false) {
			return;
		}
		// ＳＥ追加
		Home cHome = GetComponentInParent<Home>();
		cHome.GetComponent<Home>().playSe_Button();
		
		mCardList.SelectCardTapEvent( cardSpriteObj.GetComponent<CardSprite>( ) );
		mCardList.SetCardSelectFooterLabel( limitBreakCardData.MixGold );// CardListにも機能が必要

	}
	
	/*
	* CardListに戻るボタンを押した時
	*/
	public void onCardListBackButtonClick() {
		// Reloads the limit-break page through Home instead of switching views inside this page.
		Home cHome = GetComponentInParent<Home>();
		cHome.changePage(Home.E_PAGE.CARD_LIMIT);
	}
	
	/*
	 * も強化フッタの表示
	 */
	public void TurnOnCardLimitBreakFooter() {
		CardLimitBreakFooter.SetActive(true);
	}
	
	/*
	 * も強化フッタの非表示
	 */
	public void TurnOffCardLimitBreakFooter() {
		CardLimitBreakFooter.SetActive(false);
	}

	/*
	 * 次のレベルまでEXPの設定
	 */
	public void SetCardLimitBreakUntilLevelUpValue(UserCard cardData) {
		// Num
		if (cardLimitBreakUntilLevelUpValueLabel != null) {
			// Shows the experience still needed for the next level; with LevelEndExp 300 and Exp
			// 150 the label reads "150" followed by the unit text.
			cardLimitBreakUntilLevelUpValueLabel.text = (cardData.LevelEndExp - cardData.Exp).ToString() + Singleton<MC_CommonText>.getInstance.Get("Unit_Exp");
		}
		
		// EXPバー
		if (cardLimitBreakExpSlider != null) {
			// Slider position within the current level, for example 0.25 for Exp 150 in a level
			// that runs from 100 to 300.
			cardLimitBreakExpSlider.value = CalcUiSliderValue(cardData.Exp, cardData.LevelBeginExp, cardData.LevelEndExp);
		}
		
		// Lv（EXPバー上のLv表記）
		if (cardLimitBreakLvOnExpBarValueLabel != null) {
			cardLimitBreakLvOnExpBarValueLabel.text = cardData.Level.ToString();
		}
		
		// EXPNum（EXP/next exp表記）
		if (cardLimitBreakExpOnExpBarBaseValueLabel != null) {
			cardLimitBreakExpOnExpBarBaseValueLabel.text = GetExpText(cardData);
		}
	}

	/*
	 * UIで使用する数値を計算
	 */
	public float CalcUiSliderValue(float nowValue, float startValue, float endValue) {
		// Maps a value to the fraction of its range: now 150, start 100, end 300 gives 50 / 200 =
		// 0.25. When now is not above start, the difference (0 or negative) is returned without
		// dividing.
		float calcValue = nowValue - startValue;
		if (calcValue > 0) {
			calcValue = calcValue / (endValue - startValue);
		}
		return calcValue;
	}

	/*
	 * EXP/EXP text
	 */
	public string GetExpText(UserCard cardData) {
		// Returns an empty string for a null card, the "ExpMax" text at max level, and otherwise a
		// current/next pair such as "150/300".
		string expText = string.Empty;
		
		if (cardData != null) {
			if (cardData.Level == cardData.MaxLevel) {
				expText = Singleton<MC_CommonText>.getInstance.Get("ExpMax");
			} else {
				expText = cardData.Exp.ToString() + "/" + cardData.LevelEndExp.ToString();
			}
		}
		return expText;
	}
	
	/*
	 * 強化費用の表示
	 */
	public void SetCardLimitBreakExpenseValue(int val) {
		// Both footer setters skip silently if Init did not find their label.
		if (cardLimitBreakExpenseValueLabel != null) {
			cardLimitBreakExpenseValueLabel.text = val.ToString();
		}
	}
	
	/*
	 * EXP上昇値
	 */
	public void SetCardLimitBreakGetExpValue(int val) {
		if (cardLimitBreakGetExpValueLabel != null) {
			cardLimitBreakGetExpValueLabel.text = val.ToString();
		}
	}

	private void loadResource() {
	}

	//*** カードの編成のデータの変更
	public static void SetCardData(UserCard cardData)
	{
		// Static, so the target can be set before or without an instance of this page;
		// onSelectCardTap sets it before calling Init.
		limitBreakCardData = cardData;
	}

	//*** カードの編成のデータの取得
	public static UserCard GetCardData()
	{
		return limitBreakCardData;
	}
	
	/*
	 * 戻るボタン
	 */
	public void OnBackButtonClick() {
		// Runs once: clears the list's selected cards and restores its scroll position through a
		// coroutine.
		if (isBackButton == false) {
			isBackButton = true;
			mCardList.ClearSelectedCards();
			StartCoroutine(mCardList.RecoveryScrollBarValue());
		}
	}

	/**
	 * 編成ヘッダーの戻るボタン押下処理
	 */
	public void OnHeaderBackButtonClick() {

		// Leaves this page in one of two ways. From the confirmation view it reconfigures the list
		// to pick a single target again; otherwise it reopens material selection with the current
		// slot limit. Both paths restore the list's scroll position.
		bIsBack = false;	// 呼出元に戻る事を指示するフラグをオフにする

		// 左側一覧がカードリストだった場合は、編成画面に戻る
		if(CardListObj.GetComponent<MC_CardList>().eCardListType == MC_CardList.CardListType.CardLimitBreakConfirm) {
			CardListObj.GetComponent<CardList>().SetActive(true);
			iTween.MoveTo(base.gameObject, new Vector3(1000.0f, 0.0f, 0.0f), 0.2f);

			mCardList.Initialize();
			mCardList.eSceneId = MC_CardList.E_CARD_SCENE.LIMITBREAK;
			mCardList.eCardListType = MC_CardList.CardListType.CardLimitBreak;
			// Target selection allows exactly one card; favourite and deck cards become selectable
			// again.
			mCardList.SelectedCardMaxCount = 1;
			mCardList.IsShowStockCardNumHeader = true;
			mCardList.IsShowCardInfoFooter = true;
			mCardList.IsShowUsedDeckMark = true;
			
			mCardList.IsShowUsedPvPDeckMark = true;
			mCardList.IsShowSelectedPvPDeckMark = true;
			mCardList.IsShowCardDetailFavoriteButton = true;	// 詳細に編集マークを再表示
			mCardList.DenySelectFavoriteCards = false;
			mCardList.DenySelectUsedDeckCards = false;
			mCardList.DenySelectUsedPvPDeckCards = false;
			mCardList.IsSelectCardLimit = false;
			mCardList.IsClearSelectCards = false;

			// カードリスト設定時に早期にカードリストのフッタが表示されてしまうので復帰時は非表示に変更
			mCardList.SetCardSelectFooterLabel(0);
			mCardList.SetCardInfoFooterMessage( Singleton<MC_CommonText>.getInstance.Get("Message_Card_FooterInfo" , new string[] { "限界突破" } ));
			
			mCardList.SelectedCardInStrengthen = null;

			mCardList.ActiveUserCard = mCardList.GetUserCardList ();
			
			// The sort condition name is set before Init; the sort itself runs in the setupSort
			// coroutine after the transition.
			CardListObj.GetComponent<MC_CardSort>().CardSortConditionName = "CardLimitBreak";
			
			mCardList.Init ();

			// カードの並び替えが画面遷移後に実行できなかったので対応
			StartCoroutine(mCardList.setupSort());

		}
		else
		{
			// 選んでいる素材をセットして
			// 素材選択画面に戻る
			
			CardListObj.GetComponent<CardList>().SetActive(true);
			mCardList.eCardListType = MC_CardList.CardListType.CardLimitBreak;
			// 枠を元に戻す
			mCardList.SelectedCardMaxCount = 4 - limitBreakCardData.LimitBreakCount;	// イベント加算は無し
			mCardList.Init();
			
			iTween.MoveTo(base.gameObject, new Vector3(1000.0f, 0.0f, 0.0f), 0.2f);
		}


		StartCoroutine(mCardList.RecoveryScrollBarValue());

		
	}

	private void onCardDetailBackButtonClick() {
		Home cHome = GetComponentInParent<Home>();
		cHome.changePage(Home.E_PAGE.CARD_LIMIT);
	}
	
	/*
	 * 強化結果表示
	 */
	private void resultCardLimitBreak() {
		// Called from the API callback after a successful request. It builds the new card state
		// from cL_Card, clears the selections, buffers, slots and item counts, and opens the
		// result view. ShowCardStrengthenResult receives the previous target before the static
		// field is overwritten with the new state, so that order must be kept.
		Home cHome = GetComponentInParent<Home>();
		
		// CardLimitBreak後のステータスをセットする
		L_CARD cLCard = Singleton<MC_GameData>.getInstance.cL_Card;
		UserCard tempData = new UserCard(cLCard);
		
		// 選択情報の削除
		// カード強化画面に戻るとカード強化画面の余剰カードをクリアする。
		mCardList.ClearSelectedCards();
		// カードリストから材料選択画面に移った時、前回選択して出た選択カードを表示させないため、その情報もクリアしておく。
		mCardList.tmpSelectedUserMaterialList.Clear();
		
		// カードリストをカードの状態から表示するように強制的に設定
		mCardList.nTabId = 1;
		
		// 素材カードをクリアしておく
		ClearMaterialCards( );

		// LimitBreakResult
		// MaterialCard
		// が重複して呼ばれているのでそれを回避
		dicItemCount = new Dictionary<int, int>();


		if (CardLimitBreakResultObj  == null) {
			CardLimitBreakResultObj = (GameObject)(Instantiate(Resources.Load(prefabCardLimitBreakResult)));
			// Parented under UI_Canvas, with unit scale and a zero size delta, which makes it
			// match its anchors.
			CardLimitBreakResultObj.transform.parent = GameObject.Find("UI_Canvas").transform;
			CardLimitBreakResultObj.transform.localScale = Vector3.one;
			CardLimitBreakResultObj.GetComponent<RectTransform>().sizeDelta = new Vector3( 0.0f, 0.0f, 0.0f );
		}
		
		// CardLimitBreakの非表示
		iTween.MoveTo(base.gameObject, new Vector3(1000.0f, 0.0f, 0.0f), 0.2f);

		// nUserCardSuccess is cast to CardEnhanceResultType to choose the result presentation.
		CardLimitBreakResultObj.GetComponent<CardLimitBreakResult>().ShowCardStrengthenResult( limitBreakCardData, tempData, (CardEnhanceResultType)Singleton<MC_GameMaster>.getInstance.nUserCardSuccess, CardStrengthenResultMode.LimitBreak ) ;

		limitBreakCardData = tempData;
	}
	
	/*
	 * 強化のAPIコール
	 */
	private void cardLimitBreak(List<int> val, List<string> itemList) {
		// Sends the target's Id, the user card ids of the ordinary materials and the item strings
		// in "key,value" form, then registers the request under "LimitBreakUserCardAPI" and starts
		// it. _onLimitBreakUserCardAPI receives the outcome.
		LimitBreakUserCardAPI limitBreakCardAPI = new LimitBreakUserCardAPI(limitBreakCardData.Id, val, itemList, _onLimitBreakUserCardAPI);
		Singleton<MC_ApiMng>.getInstance.createApi("LimitBreakUserCardAPI", limitBreakCardAPI);
		Singleton<MC_ApiMng>.getInstance.request("LimitBreakUserCardAPI");
	}
	
	/*
	 * フッターのOK
	 */
	public void OnCardLimitBreakFooterOkButtonClick() {

		// Checks the selection in three steps: something must be selected, the gold must cover the
		// cost, and any card of Rare or higher triggers a rarity warning. Each branch opens a
		// dialog, and only the confirmation dialogs lead on to the API call in onWindowClick.
		mCardList.eCardListType = MC_CardList.CardListType.CardLimitBreakConfirm;

		Dictionary<string , string> tmpWindowButtonDic = new Dictionary<string, string>();

		if (mCardList.SelectedUserCardList.Count < 1 && mCardList.SelectedUserMaterialList.Count < 1 )
		{
			tmpWindowButtonDic.Add( MC_WindowMng.KEY_C_BTN , Singleton<MC_CommonText>.getInstance.Get("Close") );

			_createErrorDialog("Message_NoSelectCard", 0,
			                   Singleton<MC_CommonText>.getInstance.Get("Message_CommonConfirm"),
			                   Singleton<MC_CommonText>.getInstance.Get("Message_NoSelectCard"),
			                   MC_WindowMng.E_BTN_TYPE.ONE, tmpWindowButtonDic);
			return;
		}
		
		
		// 支払いコインの計算
		int pay = limitBreakCardData.MixGold * mCardList.SelectedUserCardList.Count;

		// 所持コインの確認
		List<U_STATUS> u_statusList = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>();

		// マテリアルにあるコインのコストも計算
		if (mCardList.SelectedUserMaterialList.Count > 0) {
			int amount = 0;


			foreach (var kvp in mCardList.SelectedUserMaterialList)
			{
				amount += kvp.Value;
			}
			pay += limitBreakCardData.MixGold * amount;
		}

		// 所持コインと比較
		if (pay > u_statusList[0].GOLD) {

			tmpWindowButtonDic.Add( MC_WindowMng.KEY_C_BTN , Singleton<MC_CommonText>.getInstance.Get("Close") );
			
			// warningウィンドウ
			_createErrorDialog("Message_OverBudget", 0,
			                   "",
			                   Singleton<MC_CommonText>.getInstance.Get("Message_OverBudget"),
			                   MC_WindowMng.E_BTN_TYPE.ONE, tmpWindowButtonDic );

			return;
		}

		// 以下カードIDの選別
		List<int> cards = new List<int>();

		bool isAlert = false;

		for (int i = 0; i < mCardList.SelectedUserCardList.Count; i++) {

			// ★ＳＲのカードの限界突破には警告を入れて欲しい
			cards.Add(mCardList.SelectedUserCardList[i].Id);

			// One card of Rare rarity or higher is enough to switch to the rarity warning dialog.
			if( (MC_Def.CardRarity)mCardList.SelectedUserCardList[i].Rarity >= MC_Def.CardRarity.Rare )
			{
					isAlert = true;
			}
		}

		// 通常はこちらです。
		if( isAlert == true )
		{
			tmpWindowButtonDic.Add( MC_WindowMng.KEY_L_BTN , Singleton<MC_CommonText>.getInstance.Get("No") );
			tmpWindowButtonDic.Add( MC_WindowMng.KEY_R_BTN , Singleton<MC_CommonText>.getInstance.Get("Yes") );
			// ここにそのままカード情報を配置する
			_createErrorDialog("Message_CommonConfirmRarity", 0,
			                   Singleton<MC_CommonText>.getInstance.Get("Message_CommonConfirm"),
			                   Singleton<MC_CommonText>.getInstance.Get("Message_ConfirmChechkRarity"),
			                   MC_WindowMng.E_BTN_TYPE.TWO, tmpWindowButtonDic);
		}
		else
		{
			// 長い文章を表示している。
			tmpWindowButtonDic.Add( MC_WindowMng.KEY_L_BTN , Singleton<MC_CommonText>.getInstance.Get("No") );
			tmpWindowButtonDic.Add( MC_WindowMng.KEY_R_BTN , Singleton<MC_CommonText>.getInstance.Get("Yes") );
			// コレを表示する
			_createErrorDialog("Message_CommonConfirm", 0,
			                   Singleton<MC_CommonText>.getInstance.Get("Message_CommonConfirm"),
			                   Singleton<MC_CommonText>.getInstance.Get("Message_ConfirmCardLimitBreak"),
			                   MC_WindowMng.E_BTN_TYPE.TWO, tmpWindowButtonDic);
		}

	}

	/// <summary>
	/// 素材選択画面から限界突破メインに戻る処理
	/// </summary>
	private void onCardSelectFooterOkButtonClick() {
		// 戻るボタン等で戻らず素材選択をして戻るときは、ClearSelectedCardsを通らないので
		// ここで一時バッファにクリアしておく。
		bIsBack = false;	// 前に戻ることを伝えるフラグを下げる

		// Copies the selection into the temporary buffers so that a later Init with bIsBack set
		// can restore it. bIsBack is false here, so the Init at the end takes the rebuild branch.
		mCardList.tmpSelectedUserCardList.Clear();
		for (int i = 0; i < mCardList.SelectedUserCardList.Count; i++) {
			
			mCardList.tmpSelectedUserCardList.Add(mCardList.SelectedUserCardList[i].Id);		// 選んでいたものを選んであるように表示する
		}

		// マテリアルの情報一時バッファ追加
		mCardList.tmpSelectedUserMaterialList.Clear();
		foreach (var kvp in mCardList.SelectedUserMaterialList)
		{
			mCardList.tmpSelectedUserMaterialList.Add(kvp.Key, kvp.Value);
		}
		
		// Switching back to the confirmation list type is what OnHeaderBackButtonClick checks
		// later to decide where back leads.
		mCardList.eCardListType = MC_CardList.CardListType.CardLimitBreakConfirm;
		// カードリストの非表示
		CardListObj.GetComponent<CardList>().SetActive(false);
		
		// CardLimitBreakの表示
		iTween.MoveTo(base.gameObject, new Vector3(0.0f, 0.0f, 0.0f), 0.2f);
		
		Init();
	}
	
	/// <summary>
	/// Button タップ時の処理（右側カードクリアボタン）
	/// </summary>
	private void onCardSelectFooterClearButtonClick() {
		mCardList.ClearSelectedCards();
	}

	/// <summary>
	/// 素材選択画面に遷移する処理
	/// </summary>
	private void setEnableCardList() {
		// カードリストの表示
		iTween.MoveTo(base.gameObject, new Vector3(1000.0f, 0.0f, 0.0f), 0.2f);
		CardListObj.GetComponent<CardList>().SetActive(true);
		// カード位置情報をリフレッシュして一番上に戻す
		mCardList.ResetScrollBarValue();
		
		// カードリストの編成前後までの共通設定（CardDetailの表示変更設定はInit内で実行）
		mCardList.SelectedPvPDeckId = -1;
		mCardList.IsShowStockCardNumHeader = true;
		mCardList.IsShowCardInfoFooter = false;			// カード選択中はカード情報表示なしに変更
		mCardList.IsShowCardSelectFooter = true;		// 編成フッタ
		mCardList.IsShowUsedDeckMark = true;			// 編成されているマーク
		mCardList.IsShowUsedPvPDeckMark = true;			// PVP編成されているマーク
		mCardList.IsShowSelectedPvPDeckMark = true;		// PvP編成対象マーク
		// Favourite cards and cards used in decks or PvP decks cannot be picked as material, and
		// cards beyond the slot limit are greyed out.
		mCardList.DenySelectFavoriteCards = true;		// お気に入り
		mCardList.DenySelectUsedDeckCards = true;		// 編成されているマーク
		mCardList.DenySelectUsedPvPDeckCards = true;	// PvP編成されているマーク
		mCardList.IsClearSelectCards = false;
		mCardList.IsGrayOutCardToSelectLimit = true;	// タイトル通り限界枚数を越える選択を阻止（下をグレー＆操作できないように）
		
		// カードリストの編成と編成時で違うところ
		mCardList.eSceneId = MC_CardList.E_CARD_SCENE.LIMITBREAK_SELECT;		// カードリストを編成から合成に切り替え
		
		mCardList.eCardListType = MC_CardList.CardListType.CardLimitBreakSelect;		// ほぼ個人設定で使っている
		// The list receives the target card and a slot limit of 4 minus its LimitBreakCount.
		mCardList.SelectedCardInStrengthen = limitBreakCardData;

		mCardList.SelectedCardMaxCount = 4 - limitBreakCardData.LimitBreakCount;	// イベント加算は無し



		// CardID取得：by Id, CardId, CardId + Rarity, CardId + Lv（CardId, CardId + RarityのRarity違いのみ）
		mCardList.ActiveUserCard = mCardList.GetUserLimitBreakTargetCardList(limitBreakCardData.Id, limitBreakCardData.CardId, (MC_CardList.CardRarity)limitBreakCardData.Rarity );

		mCardList.Init();
	}

	/// <summary>
	/// フッターのラベルの設定（スクロール可能な範囲の設定は行っていない）
	/// </summary>
	private void setFooterLabel() {

		// 特殊カードの限界突破アセットの場合にはカウントしないとなる。
		// 限界突破時は特別カードの判定が入ります。
		int[] dCardIds = { 1000010, 1000011, 1000012, 1000013 };
		
		//　コイン計算
		int pay = 0;

		// 判定に使う値を初期化して素材選択カードの計算を行う
		int nTotalExp	= mCardList.CalcMixExp( limitBreakCardData, mCardList.SelectedUserCardList );
		if (nTotalExp >0)
		{
		}
		else
		{
			// A non-positive experience total from the selected cards is reset to 0 before the
			// material experience is added.
			nTotalExp = 0;
		}

		int nTotalPayCardCount	= 0;
		int ItemCardCount = 0;
		

		for (int i = 0; i < mCardList.SelectedUserCardList.Count; i++) {
			// 支払いカード判定
			if (System.Array.IndexOf(dCardIds, mCardList.SelectedUserCardList[i].CardId) == -1) {
				nTotalPayCardCount++;
			}
		}

		if (mCardList.SelectedUserMaterialList.Count > 0) {
			foreach(var kvp in mCardList.SelectedUserMaterialList) {
				ItemCardCount += kvp.Value;	// 進化カードもカウントするので必要数だけ加算する
			}
		}

		// 消費コイン
		pay = limitBreakCardData.MixGold * ( nTotalPayCardCount + ItemCardCount);

		SetCardLimitBreakExpenseValue(pay);

		// 素材カードの合成値を合わせる
		// この時点で素材数を確定させて計算する

		nTotalExp += mCardList.CalcMixExp (limitBreakCardData, mCardList.SelectedUserMaterialList);

		if (nTotalExp >0)
		{
			// UI表示、獲得EXP
			SetCardLimitBreakGetExpValue(nTotalExp);
		}

		if (mCardList.SelectedUserCardList.Count > 0 || mCardList.SelectedUserMaterialList.Count > 0) {
			// GetLevel returns the projected level, the level start experience, the level end
			// experience and the experience itself, from the current Exp plus the gain; a
			// temporary card carries them to the footer.
			int[] ExpArray = mCardList.GetLevel(limitBreakCardData, nTotalExp + limitBreakCardData.Exp);
			UserCard tmpUserCard = new UserCard();
			tmpUserCard.Level = ExpArray[0];
			tmpUserCard.LevelBeginExp = ExpArray[1];
			tmpUserCard.LevelEndExp = ExpArray[2];
			tmpUserCard.Exp = ExpArray[3];
			// EXPフッター２種表示処理（EXPバー、次のレベルまで）
			SetCardLimitBreakUntilLevelUpValue(tmpUserCard);
			// レベルアップ時にはレベルの表記を強調
			SetLevelShake(true);
		} else {
			// EXPフッター２種表示処理（EXPバー、次のレベルまで）
			SetCardLimitBreakUntilLevelUpValue(limitBreakCardData);
			// レベルアップしない場合は背景表示
			SetLevelShake(false);
		}

		// Mirrors the cost and experience into the card list's selection footer.
		mCardList.SetCardSelectExpenseValue( pay );
		mCardList.SetCardSelectGetExpValue( nTotalExp );
	}
	
	/// <summary>
	/// Myカード（限界突破候補）の長押しタップ時の処理
	/// </summary>
	/// <param name="obj">オブジェクト.</param>
	private void onLimitBreakCardLongTap(GameObject obj) {

		// NoImageの時は生成出来ておらず、Prefabのままのはずなのでその場合は処理しない。
		if( obj.GetComponent<CardSprite>().CardData != null ) 
		{
			// Opens the detail view for the target graphic or a filled material slot. Slots with
			// no card data are ignored. The page slides out, and the detail object is created once
			// under Home's layout and reused.
			Home cHome = GetComponentInParent<Home>();
			cHome.GetComponent<Home>().playSe_Button();
			
			SetActive(false);
			
			if (CardDetailObj == null) {
				CardDetailObj = (GameObject)(Instantiate(Resources.Load(prefabCardDetail)));
				CardDetailObj.transform.parent = cHome.goLayout.transform;  // ウインドウが重なっているので全体Layoutに持たせた
				CardDetailObj.transform.localScale = Vector3.one;
				CardDetailObj.GetComponent<RectTransform>().sizeDelta = new Vector2( 0.0f , 0.0f) ;
			}
			
			CardDetailObj.SetActive(true);
			CardDetail mCardDetail	= CardDetailObj.GetComponent<CardDetail>();
			mCardDetail.eCardListType = mCardList.eCardListType;
			// The second argument shows the detail view's back button, per the comment on this
			// line.
			mCardDetail.ShowCardDetail(obj.GetComponent<CardSprite>().CardData, true);		// 「戻る」ボタンを表示する
			mCardDetail.IsShowFavoriteButton = true;	// カード強化ではお気に入り表示を行う
		}
		
	}

	private void onShortTap( GameObject obj )
	{
		// Listeners are cleared first because Init runs on every return to this page and would
		// otherwise stack duplicate handlers.
		CardSprite sprite = obj.GetComponent<CardSprite>( );
		sprite.onClick.RemoveAllListeners();
		sprite.onClick.AddListener(( ) => {
			onMaterialCardTap(obj);
		});
		
	}

	//------------------------------------------------------------
	// 詳細【タップした時、ロングタップした時】
	//------------------------------------------------------------
	/// <summary>
	/// LongTap 設定イベント
	/// </summary>
	/// <param name="obj"></param>
	private void onLongTap(GameObject obj) {
		// The object must carry a LongPress component; listeners are reset for the same reason as
		// in onShortTap.
		obj.GetComponent<LongPress>().onLongPress.RemoveAllListeners();
		obj.GetComponent<LongPress>().onLongPress.AddListener(( ) => {
			onLimitBreakCardLongTap(obj);
		});
	}

	/// <summary>
	/// Myカード選択カードのタップ時の処理
	/// </summary>
	/// <param name="obj">オブジェクト.</param>
	private void onMaterialCardTap(GameObject obj) {
		// Any material slot opens the same selection list; which slot was tapped is not used.
		Home cHome = GetComponentInParent<Home>();
		cHome.GetComponent<Home>().playSe_Button();
		// CardSelectorSetの中のカードのどれかがタップされた
		
		mCardList.eCardListType = MC_CardList.CardListType.CardLimitBreakSelect;
		
		setEnableCardList();
	}

	/// <summary>
	/// Myカード・Myカード（選択済み）の長押しタップ時の処理
	/// </summary>
	/// <param name="obj">オブジェクト.</param>
	private void onMaterialCardLongTap(GameObject obj) {
		// NoImageの時は生成出来ておらず、Prefabのままのはずなのでその場合は処理しない。
		if( obj.GetComponent<CardSprite>().CardData != null ) 
		{
			// Assumes CardDetailObj was already created by onLimitBreakCardLongTap, because it is
			// used without a null check.
			CardDetailObj.GetComponent<CardDetail>().eCardListType = mCardList.eCardListType;
			CardDetailObj.GetComponent<CardDetail>().ShowCardDetail(obj.GetComponent<CardSprite>().CardData, true);
		}
		
	}

	/// <summary>
	/// レベルアップが発生した時の判定を作る処理
	/// </summary>
	/// <param name="isActive">Is active.</param>
	private void SetLevelShake(bool isActive) {
		// Both variables refer to the same label, so each tween and colour change is applied to
		// that one label. Active loops a scale to 1.1 over 0.4 seconds and sets a red colour;
		// inactive pauses the scale and sets yellow, re-enabling the MC_UguiColorEffect.
		if (cardLimitBreakLvOnExpBarValueLabel == null) return;

		GameObject partsObj = cardLimitBreakLvOnExpBarValueLabel.gameObject;
		GameObject panelObj = cardLimitBreakLvOnExpBarValueLabel.gameObject;

		if (isActive) {
			iTween.ScaleTo(partsObj, iTween.Hash(
				"x", 1.1f, "y", 1.1f,
				"time", 0.4f, "loopType", iTween.LoopType.loop));
			iTween.ScaleTo(panelObj, iTween.Hash(
				"x", 1.1f, "y", 1.1f,
				"time", 0.4f, "loopType", iTween.LoopType.loop));
			iTween.Resume(partsObj, "scale");
			iTween.Resume(panelObj, "scale");
			
			panelObj.GetComponent<MC_UguiColorEffect>().enabled = false;
			panelObj.GetComponent<Text>().color = new Color(255,0,0);	// Divisionsで設定していた色分けを変更
		} else {
			iTween.Pause(partsObj, "scale");
			iTween.Pause(panelObj, "scale");
			
			panelObj.GetComponent<MC_UguiColorEffect>().enabled = true;
			panelObj.GetComponent<Text>().color = new Color(255,255,0);	// Divisionsで設定していた色分けを変更
		}
	}

	////////////////////////////////////////////////////////

	/*
	* レベル設定
	*/
	private void setlimitBreakCardLevelValue(int val) {
		// The stat setters write to labels captured in Init, so Init must have found the matching
		// rows first.
		levelValueLabel.text = val.ToString();
	}
	
	/*
	* 攻撃力設定
	*/
	private void setlimitBreakCardAttackValue(int val ,int plus ) {
		// A bonus of 0 shows the plain value; any other bonus is appended as red rich text.
		if( plus == 0 )
		{
			attackValueLabel.text = val.ToString();
		}
		else
		{
			attackValueLabel.text = val + "<color='red'>" + "(+ " + plus + ")" + "</color>";
		}
	}
	/*
	* 防御力設定
	*/
	private void setlimitBreakCardDefenseValue(int val ,int plus ) {
		if( plus == 0 )
		{
			defenseValueLabel.text = val.ToString();
		}
		else
		{
			defenseValueLabel.text = val + "<color='red'>" + "(+ " + plus + ")" + "</color>";
		}
	}
	/*
	* HP設定
	*/
	private void setlimitBreakCardHpValue(int val ,int plus ) {
		if( plus == 0 )
		{
			hpValueLabel.text = val.ToString();
		}
		else
		{
			hpValueLabel.text = val + "<color='red'>" + "(+ " + plus + ")" + "</color>";
		}
	}
	
	/*
	* EXP設定
	*/
	private void setlimitBreakCardExpValue(int val) {
		expValueLabel.text = val.ToString();
	}
	
	/*
	* コスト設定
	*/
	private void setlimitBreakCardCostValue(int val) {
		costValueLabel.text = val.ToString();
	}
	/*
	* スキル設定
	*/
	private void setlimitBreakCardSkillValue(int val) {
		skillValueLabel.text = val.ToString();
	}

	////////////////////////////////////////////////////////
	// ウインドウ呼出系
	/// <summary>
	/// 各ダイアログが開いた時に処理
	/// </summary>
	/// <param name="name">ダイアログ名</param>
	/// <param name="eErrorDetail"></param>
	/// <param name="title">ダイアログに表示されたタイトル</param>
	/// <param name="message">ダイアログに表示されたメッセージ</param>
	/// <param name="type">ボタン数の種類</param>
	/// <param name="_buttondic">ボタンのキーと表示文字列</param>
	private void _createErrorDialog(string name, int eErrorDetail, string title, string message, MC_WindowMng.E_BTN_TYPE type , Dictionary<string,string> _buttondic ) {
		
		// Combines the title and message with the caller's button labels into one dictionary.
		// Dictionary.Add throws on a duplicate key, so the button keys must differ from the title
		// and message keys.
		Dictionary<string, string> DIC_BUTTON	= new Dictionary<string, string>();
		DIC_BUTTON.Add(MC_WindowMng.KEY_TITLE, title);
		DIC_BUTTON.Add(MC_WindowMng.KEY_MESSAGE, message);


		// ここで、_buttondicを基準にDIC_BUTTONを作っておく。

		if( _buttondic != null )
		{
			foreach( string _cal in _buttondic.Keys )
			{
				DIC_BUTTON.Add( _cal , _buttondic[ _cal ] );
			}
		}

		// 同じダイアログを同じ画面でコールした時に不必要に伸びないようにCHANGEで対応
		Singleton<MC_WindowMng>.getInstance.addCommonPrefab(
			MC_WindowMng.E_ADD_MODE.CHANGE,
			name, DIC_BUTTON, type, 0.0f,
			this.onWindowClick , this.onWindowClick , this.onWindowClick , this.onWindowClick
			);
	}
	
	// ウィンドウボタンイベント
	public void onWindowClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType) {

		// Each case first closes window 0. Both confirmation cases go ahead only when eBtnType is
		// ONE; they then gather the ordinary card ids and the material strings and send the
		// request.
		List<int> cards	= new List<int>();

		switch (go.name) {
		case "Win_Error":
					
					
			Singleton<MC_WindowMng>.getInstance.closeWindow(0);
			
			break;

		case "Message_NoSelectCard":
			Singleton<MC_WindowMng>.getInstance.closeWindow(0);
			break;
		case "Message_OverBudget":
			Singleton<MC_WindowMng>.getInstance.closeWindow(0);
			break;

		case "Message_CommonConfirm":
			Singleton<MC_WindowMng>.getInstance.closeWindow(0);
			
			if (eBtnType == MC_WindowMng.E_BTN_TYPE.ONE) {
				foreach(UserCard data in mCardList.SelectedUserCardList) {
					// The four special ids are left out of the card list, because the server gets
					// their quantities as items: key 830 with value 3 becomes "830,3".
					if (System.Array.IndexOf(new int[] { 1000010, 1000011, 1000012, 1000013 }, data.CardId) == -1) {
						cards.Add(data.Id);
					}
				}
				List<string> itemList = new List<string>();

				if (mCardList.SelectedUserMaterialList.Count > 0) {
					foreach(var kvp in mCardList.SelectedUserMaterialList) {
						itemList.Add(kvp.Key + "," + kvp.Value);
					}
				}
				
				cardLimitBreak(cards, itemList);
			}
			break;
				
			// レアリティの高い素材を使おうとしたウィンドウ
		case "Message_CommonConfirmRarity":
			Singleton<MC_WindowMng>.getInstance.closeWindow(0);
			
			if (eBtnType == MC_WindowMng.E_BTN_TYPE.ONE) {
				foreach(UserCard data in mCardList.SelectedUserCardList) {
					if (System.Array.IndexOf(new int[] { 1000010, 1000011, 1000012, 1000013 }, data.CardId) == -1) {
						cards.Add(data.Id);
					}
				}
				List<string> itemList = new List<string>();

				if (mCardList.SelectedUserMaterialList.Count > 0) {
					foreach(var kvp in mCardList.SelectedUserMaterialList) {
						itemList.Add(kvp.Key + "," + kvp.Value);
					}
				}
				
				cardLimitBreak(cards, itemList);
			}
			break;
		}
	}
	
	/*
	 * 強化のAPI呼出
	 */
	private void _onLimitBreakUserCardAPI(bool bConnect) {

		// When the connection fails the page stays as it is and the selection is kept.
		if (!bConnect) {
			return;
		}

		// NavigationBar更新
		Home cHome = GetComponentInParent<Home>();
		// Refreshes the user status on Home before the result is shown.
		cHome.UpdateUserStatus();
		
		// 結果表示
		resultCardLimitBreak();
	}
}
