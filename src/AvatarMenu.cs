/*
 * Runs the costume menu page inside Home. Start hooks the shared footer's end-tap callback,
 * reskins the navigation bar from the "uiparts" asset bundle, registers and hides each descendant
 * of the keyName object that has an MC_DrawStyle, then fills in the button labels. Update moves
 * ePhase along: ACT_IN and ACT_OUT run their per-frame updates, and HIDE drops to NONE once part
 * animations finish. Each menu button accepts a tap only while isClick is false and ePhase is
 * DRAW. It then plays the button sound, sets isClick, and either changes Home's page or places a
 * list prefab under Home's layout and calls hideNatural.
 */
using UnityEngine;
using UnityEngine.UI;

public class AvatarMenu : PageBase {
	/// <summary>
	/// Found in the parent hierarchy in Start; used for button sounds, page changes and as the
	/// parent layout for the list prefabs the handlers create.
	/// </summary>
	Home cHome;
	Footer cFooter;

	/// <summary>
	/// Latch set by the first accepted button tap so later taps are ignored; only Start clears it,
	/// so each page instance accepts one menu action.
	/// </summary>
	bool isClick;

	void Start ()
	{
		isClick = false;

		// Home is looked up before the footer hookup so the footer callback and buttons have it
		// ready.
		cHome = GetComponentInParent<Home>();

		//フッター関係を設定
		cFooter = GameObject.Find("Footer").GetComponent<Footer>();

		//タッチ抜けた後に呼ばれる部分を push
		//メニューの再初期化をします。
		cFooter.onEndTap = OnEndTap;

		// ナビゲーションバーの画像を変更
		GameObject goNavigationBar = transform.Find ( "NavigationBar" ).gameObject;
		// Every sprite swap below is skipped when LoadAsset returns null, so the prefab's own
		// image stays in place.
		AssetBundle ab             = Singleton<AssetBundleMng>.getInstance.getAssetBundle ( "uiparts" );
		Sprite tmp;

		tmp = ab.LoadAsset<Sprite> ( string.Format ( "{0}.png", "_UI_Title_Background" ));
		if ( tmp != null ) {
			goNavigationBar.GetComponent<Image>().sprite = tmp;
		}

		GameObject goBackButton = goNavigationBar.transform.Find ( "BackButton" ).gameObject;
		tmp = ab.LoadAsset<Sprite> ( string.Format ( "{0}.png", "_UI_Title_Button_Back" ));
		if ( tmp != null ) {
			goBackButton.GetComponent<Image>().sprite = tmp;
		}

		GameObject goOptionButton = goNavigationBar.transform.Find ( "OptionButton" ).gameObject;
		tmp = ab.LoadAsset<Sprite> ( string.Format ( "{0}.png", "_UI_Title_Button" ));
		if ( tmp != null ) {
			goOptionButton.GetComponent<Image>().sprite = tmp;
		}

		GameObject goTitleText = goNavigationBar.transform.Find ( "Text" ).gameObject;
		Text txtTitle = goTitleText.GetComponent<Text> ();
		// The title string comes from the shared common-text table by key, not from the prefab.
		txtTitle.text = Singleton<MC_CommonText>.getInstance.Get ( "Title_CostumeMenu" );

		// パーティクルを非活性化
		MC_Master.actAllGameObject ( GameObject.Find ( keyName ), ( go ) => {
			// Objects without an MC_DrawStyle are skipped; the rest are registered with addParts
			// and then deactivated, so they start hidden until the page animates them in.
			if ( go.GetComponent<MC_DrawStyle>() == null ) {
				return;
			}

			// パーティクル初期設定
			// 客を非アクティブ状態にしておく
			addParts ( go );
			go.SetActive( false );
		});

		// メニュー内容設定
		SetMenu();
	}
	
	void OnDestroy () {}
	
	void Update () {
		// DRAW does nothing per frame; it is the only phase in which the menu buttons respond.
		switch( ePhase ) {
			case E_PHASE.ACT_IN :
				updateActIn();
				break;
			case E_PHASE.DRAW :
				break;
			case E_PHASE.ACT_OUT :
				updateActOut();
				break;
			case E_PHASE.HIDE :
				// HIDE waits for every registered part animation to end before going to NONE,
				// after which Update does no work.
				if ( isPartsAnimComplete() ) {
					ePhase = E_PHASE.NONE;
				}
				break;
		}
	}
	
	/// <summary>
	/// 画面外ロケーションからタッチした時の動作
	/// </summary>
	void OnEndTap ( string menuname ) {
		//戻る
		ePhase = E_PHASE.ACT_OUT;
	}

		/// <summary>
	/// 戻る
	/// </summary>
	public void OnBackButtonClick () {
		// Back checks neither isClick nor ePhase, so it responds in any phase and can be tapped
		// more than once.
		cHome.GetComponent<Home>().playSe_Button ( true );
		cHome.changePage( Home.E_PAGE.MY_PAGE, null );
		ePhase = E_PHASE.ACT_OUT;
	}

	// MenuItemの初期化
	private void SetMenu () {
		// Labels are found by global name lookup, so each button name must be unique in the scene;
		// setLabelText silently skips missing ones.
		setLabelText ( "Change_Button", Singleton<MC_CommonText>.getInstance.Get ("Costume_Change") );
		setLabelText ( "Chara_Button", Singleton<MC_CommonText>.getInstance.Get ( "Costume_CharacterChange" ) );
		setLabelText ( "Rank_Button", Singleton<MC_CommonText>.getInstance.Get ( "Costume_Enhance" ) );
		setLabelText ( "Book_Button", Singleton<MC_CommonText>.getInstance.Get ( "Costume_Book" ) );
		setLabelText ( "Recycle_Button", Singleton<MC_CommonText>.getInstance.Get ("Costume_Recycle") );
		setLabelText ( "Box_Button", Singleton<MC_CommonText>.getInstance.Get ("Costume_Box" ) );
		setLabelText ( "Material_Button", Singleton<MC_CommonText>.getInstance.Get ( "Costume_MaterialBox" ) );
		setLabelText ( "ExpandOne_Button", Singleton<MC_CommonText>.getInstance.Get ( "Title_CostumeBoxExpand" ) );
		setLabelText ( "ExpandTen_Button", "衣装BOX50枚拡張" );
	}

	// LabelにテキストをセットするMethod
	private void setLabelText ( string name, string text ) {
		// GameObject.Find returns only active objects, so a label under an inactive parent is not
		// updated.
		GameObject go = GameObject.Find ( name );
		if ( go != null ) {
			Text cTemp = go.GetComponent < Text > ();
			if ( cTemp != null ) {
				cTemp.text = text;
			}
		}
	}

	// 衣装着せ替えボタン
	public void OnAvatarChangeButtonClick () {

		//ボタンチェック
		if ( isClick ) { return; }
		
		//ボタンチェック
		if ( ePhase != E_PHASE.DRAW ) { return; }
	
		// The sound plays and isClick is set before the page change, so a second tap in the same
		// frame is already blocked.
		cHome.GetComponent<Home>().playSe_Button ( true );
		isClick = true;
		cHome.changePage ( Home.E_PAGE.AVATAR_CHANGE, null );
		ePhase = E_PHASE.ACT_OUT;
	}

	// キャラクター着せ替えボタン
	public void	OnCharacterChangeButtonClick () {
		
		//ボタンチェック
		if ( isClick ) { return; }
		
		//ボタンチェック
		if ( ePhase != E_PHASE.DRAW ) { return; }
		
		cHome.GetComponent<Home>().playSe_Button ( true );
		isClick = true;
		
		cHome.changePage ( Home.E_PAGE.AVATAR_CHARACTER_CHANGE, null );
		ePhase = E_PHASE.ACT_OUT;
	}

	// 衣装強化ボタン
	public void OnRankUpButtonClick () {

		//ボタンチェック
		if ( isClick ) { return; }

		//ボタンチェック
		if ( ePhase != E_PHASE.DRAW ) { return; }
		
		cHome.GetComponent<Home>().playSe_Button ( true );
		isClick = true;

		// The three list buttons load this same prefab and differ only in the MC_AvatarList
		// settings written afterwards.
		GameObject obj = (GameObject)Instantiate ( Resources.Load ( "Graphics/Avatar/Prefab/AvatarList" ) );

		// Parent first, then scale one and zero position and sizeDelta, so the list fills its
		// anchors in the layout instead of keeping its prefab size.
		obj.transform.SetParent ( cHome.goLayout.transform );
		obj.transform.localScale = Vector3.one;
		obj.GetComponent<RectTransform> ().localPosition = new Vector2 ( 0.0f, 0.0f );
		obj.GetComponent<RectTransform> ().sizeDelta = new Vector2 ( 0.0f, 0.0f );

		obj.GetComponent<MC_AvatarList>().eAvatarListType = MC_AvatarList.AvatarListType.AvatarRankup;
		obj.GetComponent<MC_AvatarList>().IsShowStockAvatarNumHeader = true;
		obj.GetComponent<MC_AvatarList>().cSceneName = SceneNames.AvatarRankup;
		obj.GetComponent<MC_AvatarList>().sSceneName = "AvatarRankup";
		obj.name = "AvatarRankup";

		// Unlike the page-change buttons, these handlers keep the page in place: they call
		// hideNatural instead of setting ACT_OUT.
		hideNatural();

		//ナビゲーションを描画
		Singleton<MC_Navigation>.getInstance.drawNavigation ( "CostumeEnhance", string.Empty, false );
	}

	// 衣装図鑑ボタン
	public void OnBookButtonClick () {

		//ボタンチェック
		if ( isClick ) { return; }

		//ボタンチェック
		if ( ePhase != E_PHASE.DRAW ) { return; }

		cHome.GetComponent<Home>().playSe_Button ( true );
		isClick = true;

		GameObject obj = ( GameObject ) Instantiate ( Resources.Load ( "Graphics/Avatar/Prefab/AvatarList" ) );

		obj.transform.SetParent ( cHome.goLayout.transform );
		obj.transform.localScale = Vector3.one;
		obj.GetComponent<RectTransform> ().localPosition = new Vector2 ( 0.0f, 0.0f );
		obj.GetComponent<RectTransform> ().sizeDelta = new Vector2 ( 0.0f, 0.0f );

		obj.GetComponent<MC_AvatarList>().eAvatarListType = MC_AvatarList.AvatarListType.AvatarBook;
		obj.GetComponent<MC_AvatarList>().IsShowAvatarBookHeader = true;
		obj.GetComponent<MC_AvatarList>().cSceneName = SceneNames.AvatarBook;
		obj.GetComponent<MC_AvatarList>().sSceneName = "AvatarBook";
		obj.name = "AvatarBook";

		hideNatural();
	}
	
	// 衣装リサイクルボタン
	public void OnRecycleButtonClick () {
		
		//ボタンチェック
		if ( isClick ) { return; }

		//ボタンチェック
		if ( ePhase != E_PHASE.DRAW ) { return; }

		cHome.GetComponent<Home>().playSe_Button ( true );
		isClick = true;

		GameObject obj = (GameObject)Instantiate ( Resources.Load ( "Graphics/Avatar/Prefab/AvatarList" ) );

		obj.transform.SetParent ( cHome.goLayout.transform );
		obj.transform.localScale = Vector3.one;
		obj.GetComponent<RectTransform> ().localPosition = new Vector2 ( 0.0f, 0.0f );
		obj.GetComponent<RectTransform> ().sizeDelta = new Vector2 ( 0.0f, 0.0f );

		// Recycle adds selection rules on top of the list type: a 20-item cap, kept selections, a
		// sell footer, greying at the cap, and favourites that cannot be selected.
		obj.GetComponent<MC_AvatarList>().eAvatarListType = MC_AvatarList.AvatarListType.AvatarRecycle;
		obj.GetComponent<MC_AvatarList>().IsShowStockAvatarNumHeader = true;
		obj.GetComponent<MC_AvatarList>().cSceneName = SceneNames.AvatarRecycle;
		obj.GetComponent<MC_AvatarList>().sSceneName = "AvatarRecycle";
		obj.GetComponent<MC_AvatarList>().SelectedAvatarMaxCount = 20;			//最大20枚まで
		obj.GetComponent<MC_AvatarList>().IsClearSelectAvatars = false;			//選択中アイテムを解除しない
		obj.GetComponent<MC_AvatarList>().IsShowStockAvatarNumHeader = true;	//所持衣装数を表示する
		obj.GetComponent<MC_AvatarList>().IsShowAvatarSellFooter = true;		//衣装の売却フッターを表示する
		obj.GetComponent<MC_AvatarList>().IsGrayOutAvatarToSelectLimit = true;	//選択数がリミットの時は選択できない衣装を灰色にする
		obj.GetComponent<MC_AvatarList>().DenySelectFavoriteAvatars = true;		//お気に入り衣装は選択できないようにする
		obj.name = "AvatarRecycle";

		hideNatural();

		//ナビゲーションを描画
		Singleton<MC_Navigation>.getInstance.drawNavigation ( "CostumeRecycle", string.Empty, false );
	}
	
	// 衣装BOXボタン
	public void OnBoxButtonClick () {
		
		//ボタンチェック
		if ( isClick ) { return; }

		//ボタンチェック
		if ( ePhase != E_PHASE.DRAW ) { return; }

		cHome.GetComponent<Home>().playSe_Button ( true );
		isClick = true;

		GameObject obj = ( GameObject ) Instantiate ( Resources.Load ( "Graphics/Avatar/Prefab/AvatarList" ) );

		obj.transform.SetParent ( cHome.goLayout.transform );
		obj.transform.localScale = Vector3.one;
		obj.GetComponent<RectTransform> ().localPosition = new Vector2 ( 0.0f, 0.0f );
		obj.GetComponent<RectTransform> ().sizeDelta = new Vector2 ( 0.0f, 0.0f );

		obj.GetComponent<MC_AvatarList>().eAvatarListType = MC_AvatarList.AvatarListType.AvatarBox;
		obj.GetComponent<MC_AvatarList>().IsShowStockAvatarNumHeader = true;
		obj.GetComponent<MC_AvatarList>().cSceneName = SceneNames.AvatarBox;
		obj.GetComponent<MC_AvatarList>().sSceneName = "AvatarBox";
		obj.name = "AvatarBox";
		
		hideNatural();
	}
	
	// 素材BOXボタン
	public void OnMaterialButtonClick () {
		
		//ボタンチェック
		if ( isClick ) { return; }

		//ボタンチェック
		if ( ePhase != E_PHASE.DRAW ) { return; }

		cHome.GetComponent<Home>().playSe_Button ( true );
		isClick = true;

		// The material box uses its own prefab and gets no MC_AvatarList setup.
		GameObject obj = ( GameObject ) Instantiate ( Resources.Load ( "Graphics/Avatar/Prefab/AvatarMaterialBox" ) );

		obj.transform.SetParent ( cHome.goLayout.transform );
		obj.transform.localScale = Vector3.one;
		obj.GetComponent<RectTransform> ().localPosition = new Vector2 ( 0.0f, 0.0f );
		obj.GetComponent<RectTransform> ().sizeDelta = new Vector2 ( 0.0f, 0.0f );
		obj.name = "AvatarMaterialBox";

		hideNatural();
	}

	// 衣装BOX最大数1枠拡張ボタン
	public void OnAvatarBoxExpandOneButtonClick () {

		//ボタンチェック
		if ( isClick ) { return; }

		//ボタンチェック
		if ( ePhase != E_PHASE.DRAW ) { return; }

		cHome.GetComponent<Home>().playSe_Button ( true );
		isClick = true;

		//確認画面へ
		cHome.changePage( Home.E_PAGE.AVATAR_BOX_EXPAND_CONFIRM, null );
		hideNatural();
	}
	
	// 衣装BOX最大数10枠拡張ボタン
	public void OnAvatarBoxExpandTenButtonClick () {
		
		//ボタンチェック
		if ( ePhase != E_PHASE.DRAW ) { return; }

	}

	/// <summary>
	/// Raises the click event.
	/// </summary>
	public void onClick(GameObject go){
		
		//ボタンチェック
		if ( ePhase != E_PHASE.DRAW ) { return; }


	}

	#region API受信
	/// <summary>
	/// 衣装マスター取得API受信
	/// </summary>
	/// <param name="bConnect">If set to <c>true</c> b connect.</param>
	private void _onGetMasterAvatarItemAPI ( bool bConnect ) {
		if ( ! bConnect ) { return; }
	}
	#endregion	// API受信



}
