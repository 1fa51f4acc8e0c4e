/*
 * Keeps a queue of tip windows under the Common_Canvas/Tips root and moves them through a small
 * state machine driven by update(). The add methods instantiate a prefab, lay it out and append it
 * to listTips. They show the new window at once when it is the only entry, or start hiding the
 * front entry, since only listTips[0] is on screen. update() polls the front window's
 * MC_DrawStyle: after the in-action it reveals the message and enters DRAW, and after the
 * out-action it runs the close callback, destroys the window, opens the next queued one and hides
 * the root when the queue empties. init() must run first, because the add methods use the list,
 * root and arrow it creates; clicks on the filter reach cbWindowClick.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

//-----------------------------------------------------------------
// リストウインドウの更新処理
//-----------------------------------------------------------------
public class MC_TipsMng : Singleton<MC_TipsMng> {

	/// <summary>
	/// ウインドウ状態
	/// </summary>
	private enum E_STATE {
		/// <summary>
		/// update() drives these states: ACT_IN waits for the front window's in-action to reach
		/// PLAY, and ACT_OUT waits for its out-action to finish before removing it.
		/// </summary>
		WAIT		= 0,		//!< 閉じてる
		DRAW,					//!< 処理きてる
		ACT_IN,				//!< アクションイン
		ACT_OUT,				//!< アクションアウト	
	}

	/// <summary>
	/// CHANGE makes addLoadPrefab and addLoadNavigationPrefab start the front window's out-action
	/// when another window is already queued; NEXT only appends the new window behind it.
	/// </summary>
	public enum E_ADD_TYPE {
		CHANGE	= 0,		//!< 差し替え
		NEXT,					//!< アニメーション差し替え		
	}

	/// <summary>
	/// SHAKE is set only for navigation windows with effect id 1 to 3, and makes update() start the
	/// shake once the in-action reaches PLAY.
	/// </summary>
	public enum E_EFFECT_TYPE {
		NONE		= 0,		//!< エフェクト無し
		SHAKE,					//!< 揺れ
	}

	/// <summary>
	/// Run by update() after a window's out-action finishes and before the window is destroyed;
	/// update() passes no argument, so go is null there.
	/// </summary>
	public delegate void OnCloseTips( GameObject go = null );

	/// <summary>
	/// Step of the front window; update() switches on it every call.
	/// </summary>
	E_STATE eState;
	GameObject goTipsRoot;
	GameObject goFilter;
	/// <summary>
	/// One arrow instance shared by all windows; _drawArrow and _drawNavi reparent it onto
	/// whichever window should show it.
	/// </summary>
	GameObject goMessArrow;

	/// <summary>
	/// Index 0 is the window on screen; later entries wait until it has closed.
	/// </summary>
	List<Tips> listTips;
	/// <summary>
	/// Shared by every window: when false, cbWindowClick ignores clicks. addLoadTipsWindow clears
	/// it and addLoadNavigationPrefab sets it from bNext, which also changes how the window already
	/// on screen reacts.
	/// </summary>
	bool bNextTips;

	/// <summary>
	/// Per-window record. goMessage is the object whose MC_TextEffect is watched, and it is the
	/// window itself for addLoadPrefab. rectNavi is the highlight rectangle later passed to
	/// _drawNavi.
	/// </summary>
	private class Tips{
		public GameObject goTips;
		public GameObject goMessage;
		public OnCloseTips onClose;
		public string sSeName;
		public int nEffectId;
		public E_EFFECT_TYPE eEffectType;
		/// <summary>
		/// When true, closeTips hides the window at once instead of playing its out-action, and
		/// update() draws the next window without an in-action, using the closing window's flag.
		/// </summary>
		public bool bHideMoment;
		public int nNaviType;
		public Rect rectNavi;
	}

	string PARENT_PATH = "Common_Canvas/Tips";
	string KEY_MESSAGE_ARROW = "MessageArrow";

	//-----------------------------------------------------------------
	// メッセージ送りの矢印を描画
	//-----------------------------------------------------------------
	private void _drawArrow( GameObject goTips )
	{
		// 矢印が登録されていなければ飛ばす
		if ( !goMessArrow ) {
			return;
		}

		// 指定リストある場合と無い場合で挙動が違う
		if ( null != goTips ) {
			// With a window, the arrow becomes its child 120 units below its centre and is shown.
			// With null, it is parked hidden under the root, which is how update() keeps it from
			// being destroyed with a window's hierarchy.
			goMessArrow.transform.SetParent( goTips.transform );
			goMessArrow.transform.localPosition = new Vector3(0.0f, -120.0f, 0.0f);
			goMessArrow.transform.localScale = Vector3.one;
			goMessArrow.SetActive(true);

		} else {
			goMessArrow.transform.SetParent( goTipsRoot.transform );
			goMessArrow.transform.localPosition = new Vector3(0.0f, -120.0f, 0.0f);
			goMessArrow.transform.localScale = Vector3.one;
			goMessArrow.SetActive(false);
		}
	}

	//-----------------------------------------------------------------
	// チュートリアルのフィルター描画
	//-----------------------------------------------------------------
	private void _drawNavi( int nNaviType, Rect rect )
	{
		// Only navigation types 4 and 5 carve a highlight hole; other types return before touching
		// either filter.
		if (nNaviType != 4 && nNaviType != 5) {
			return;
		}

		RectTransform trans = GameObject.Find("Common_Canvas").GetComponent<RectTransform>();
		RectTransform transIN = GameObject.Find("UI_Canvas/Layout").GetComponent<RectTransform>();

		Vector2 vecCanvasSizeL = trans.sizeDelta;
		// The plain tips filter stays only for click-advance navigation, while the tutorial
		// filter's four panels are always switched on here.
		goTipsRoot.transform.Find("TipsFilter").gameObject.SetActive( bNextTips );
		goTipsRoot.transform.Find("TutorialFilter").gameObject.SetActive(true);

		if (nNaviType != 4) {
			float fAspect = vecCanvasSizeL.y / vecCanvasSizeL.x;
			if (fAspect >= MC_Def.SCREEN_SIZE_ASPECT_MIN)
			{
				// For type 5 on a canvas taller than the reference aspect, the rectangle moves
				// away from the centre by half the extra height. For example, a canvas 200 units
				// taller than the reference height moves y 300 to 400 and y -300 to -400.
				if (MC_Def.SCREEN_SIZE_ASPECT < fAspect){
					rect.y += (rect.y<0 ? -(vecCanvasSizeL.y-MC_Def.SCREEN_SIZE_HEIGHT)/2 : (vecCanvasSizeL.y-MC_Def.SCREEN_SIZE_HEIGHT)/2);
				}
			}
		}

		Transform goRoot = goTipsRoot.transform.Find("TutorialFilter");
		// Converts the rectangle (centre x, y from the canvas centre, plus width and height) to
		// 0..1 anchor space. For example, canvas width 640, x 0 and width 160 give Xw 0.25 and Xp
		// (0+320)/640 - 0.125 = 0.375, so the hole spans 0.375 to 0.625.
		float Xw = rect.width/vecCanvasSizeL.x;
		float Yh = rect.height/vecCanvasSizeL.y;
		float Xp = (rect.x + vecCanvasSizeL.x/2.0f) /vecCanvasSizeL.x - Xw /2.0f;
		float Yp;
		if (nNaviType == 4) {
			Yp = ((rect.y + (vecCanvasSizeL.y/2.0f) ) / vecCanvasSizeL.y) - Yh /2.0f;
		} else {
			// Type 5 also moves y away from the centre by half the UI_Canvas/Layout height,
			// matching the arrow offset further down.
			Yp = ((rect.y + (vecCanvasSizeL.y/2.0f + (rect.y<0 ? -transIN.sizeDelta.y/2 : transIN.sizeDelta.y/2)) ) / vecCanvasSizeL.y) - Yh /2.0f;
		}

		// Anchors are truncated to five decimal places; Xpx and Ypx are the hole's right and top
		// edges.
		Xp = Mathf.Floor(Xp*100000)/100000;
		Yp = Mathf.Floor(Yp*100000)/100000;
		float Xpx = Mathf.Floor((Xp+Xw)*100000)/100000;
		float Ypx = Mathf.Floor((Yp+Yh)*100000)/100000;
		
		//!<	左上
		goRoot.Find("ur").GetComponent<RectTransform>().anchorMin = new Vector2(0,Yp);
		// The four panels tile everything around the hole like a pinwheel. ur covers the left
		// strip from the hole's bottom up, and ul the top from the hole's left edge. dr covers the
		// bottom up to the hole's right edge, and dl the right side below the hole's top, so only
		// Xp..Xpx by Yp..Ypx stays uncovered.
		goRoot.Find("ur").GetComponent<RectTransform>().anchorMax = new Vector2(Xp, 1);
		goRoot.Find("ur").GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
		goRoot.Find("ul").GetComponent<RectTransform>().anchorMin = new Vector2(Xp,Ypx);
		goRoot.Find("ul").GetComponent<RectTransform>().anchorMax = new Vector2(1, 1);
		goRoot.Find("ul").GetComponent<RectTransform>().anchoredPosition = Vector2.zero;

		goRoot.Find("dr").GetComponent<RectTransform>().anchorMin = new Vector2(0, 0);
		goRoot.Find("dr").GetComponent<RectTransform>().anchorMax = new Vector2(Xpx, Yp);
		goRoot.Find("dr").GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
		goRoot.Find("dl").GetComponent<RectTransform>().anchorMin = new Vector2(Xpx, 0);
		goRoot.Find("dl").GetComponent<RectTransform>().anchorMax = new Vector2(1, Ypx);
		goRoot.Find("dl").GetComponent<RectTransform>().anchoredPosition = Vector2.zero;

		goMessArrow.SetActive(true);

		// With click-advance, the arrow sits under listTips[0]. Otherwise it points at the
		// rectangle's top edge (y + height/2), with the same type-5 layout offset as above.
		if ( bNextTips ) {
			goMessArrow.transform.SetParent( listTips[0].goTips.transform );
			goMessArrow.transform.localPosition = new Vector3(0.0f, -120.0f, 0.0f);
			goMessArrow.transform.localScale = Vector3.one;

		} else {
			goMessArrow.transform.SetParent( goTipsRoot.transform );
			goMessArrow.transform.localScale = Vector3.one;
			if (nNaviType == 4) {
				goMessArrow.transform.localPosition = new Vector3(rect.x, rect.y + rect.height/2.0f, 0.0f);
			} else {
				goMessArrow.transform.localPosition = new Vector3(rect.x, rect.y + rect.height/2.0f + (rect.y<0 ? -transIN.sizeDelta.y/2 : transIN.sizeDelta.y/2), 0.0f);
			}
		}
	}

	//-----------------------------------------------------------------
	// 初期化
	//-----------------------------------------------------------------
	public void init()
	{
		// Without the Tips root nothing is set and listTips stays null; closeTips is the only
		// member that checks listTips for null.
		if( !GameObject.Find( PARENT_PATH ) )	return;

		listTips = new List<Tips>();
		goTipsRoot = GameObject.Find( PARENT_PATH );
		goFilter = GameObject.Find( PARENT_PATH + "/TipsFilter" );
		goMessArrow = null;
		bNextTips = true;

		{
			// A new ButtonClickedEvent replaces the filter's listeners rather than adding to them,
			// so repeated init calls leave a single cbWindowClick.
			var onClick = new Button.ButtonClickedEvent();
			onClick.AddListener( cbWindowClick );
			goFilter.GetComponent<Button>().onClick = onClick;
		}

		// リソース登録
		goMessArrow = (GameObject)GameObject.Instantiate(SingletonMono<ResourceMng>.getInstance.load(KEY_MESSAGE_ARROW, "Graphics/Common/Prefab/Tutorial_Message_Arrow"));
		// The new arrow is parked hidden under the root before the root itself is hidden.
		_drawArrow( null );
		goTipsRoot.SetActive( false );
	}

	//-----------------------------------------------------------------
	// 削除
	//-----------------------------------------------------------------
	public void remove()
	{
	}

	//-----------------------------------------------------------------
	// 更新
	//-----------------------------------------------------------------
	public void update()
	{
		switch( eState )
		{
		//!<	閉じてる
		case E_STATE.WAIT:
			break;

		//!<	使用中
		case E_STATE.DRAW:
			// While the front window's text effect is still running, its Text is marked dirty each
			// call so the graphic is rebuilt.
			var listCtrl = listTips[0];
			if(listTips[0].goMessage.GetComponent<MC_TextEffect>() 
				&& listTips[0].goMessage.GetComponent<MC_TextEffect>() != null 
				&& !listCtrl.goMessage.GetComponent<MC_TextEffect>().isEnd() ){
				listCtrl.goMessage.GetComponent<Text>().SetAllDirty( );
			}
			break;
		//!<	アクションイン
		case E_STATE.ACT_IN:
			listCtrl = listTips[0];
			// The in-action counts as done once MC_DrawStyle reports an IN action in PLAY; only
			// then is the message shown and, for SHAKE windows, the shake started.
			if( listCtrl.goTips.GetComponent<MC_DrawStyle>().getState() == MC_DrawStyle.E_ACT_STATE.PLAY
				&& listCtrl.goTips.GetComponent<MC_DrawStyle>().getActType() == MC_DrawStyle.E_ACT_TYPE.IN ){
				listCtrl.goMessage.SetActive(true);
				if (listCtrl.eEffectType == E_EFFECT_TYPE.SHAKE){
					listCtrl.goTips.GetComponent<MC_ShakeObject>().shake();
				}
				eState = E_STATE.DRAW;
			}
			break;

		//!<	アクションアウト
		case E_STATE.ACT_OUT:	
			listCtrl = listTips[0];

			// Waits until the OUT action is back in WAIT. Then the callback runs, the arrow is
			// parked so Destroy does not take it along, and the window is destroyed.
			if( MC_DrawStyle.E_ACT_STATE.WAIT == listCtrl.goTips.GetComponent<MC_DrawStyle>().getState()
			    && MC_DrawStyle.E_ACT_TYPE.OUT == listCtrl.goTips.GetComponent<MC_DrawStyle>().getActType() ){

				if (listCtrl.onClose != null){
					listCtrl.onClose();
				}
				_drawArrow( null );
				MonoBehaviour.Destroy( listCtrl.goTips );
				eState = E_STATE.WAIT;

				// 次のが何かあったら開く
				if (1 < listTips.Count){
					GameObject goTips = listTips[1].goTips;
					_drawArrow( goTips );
					_drawNavi( listTips[1].nNaviType, listTips[1].rectNavi );
					if ( bNextTips ) {
						_drawArrow( goTips );
					}
					
					Singleton<MC_Sound>.getInstance.loadPlaySE("SE-C01-0929_4416", string.Empty);
					
					if (listCtrl.bHideMoment){
						goTips.GetComponent<MC_DrawStyle>().draw();
					} else {
						goTips.GetComponent<MC_DrawStyle>().startActIn();
					}
					listCtrl.goMessage.SetActive(false);
					eState = E_STATE.ACT_IN;
				}

				// The closed record is removed only after listTips[1] has been read, so the queued
				// window shifts to index 0.
				listTips.Remove( listCtrl );

				// リストウインドウがなくなったらクローズ
				if( listTips.Count == 0 ) {
					goTipsRoot.SetActive( false );
				}
			}
			break;
		}
	}

	//-----------------------------------------------------------------
	// ローカルPrefabを読み込んで使用する
	//-----------------------------------------------------------------
	public void addLoadPrefab( string sName, string sPath, E_ADD_TYPE eAdd )
	{
		Tips ctrlParam = new Tips();
		// The path is sPath + sName with no separator added; the window is then sized to the full
		// Common_Canvas rect.
		ctrlParam.goTips = UnityEngine.GameObject.Instantiate(Resources.Load(sPath+sName)) as GameObject;
		ctrlParam.goTips.GetComponent<RectTransform>().SetParent(goTipsRoot.transform);

		ctrlParam.goTips.transform.localPosition = Vector3.zero;
		ctrlParam.goTips.transform.localScale = Vector3.one;
		ctrlParam.goTips.GetComponent<RectTransform>().sizeDelta = new Vector2( GameObject.Find("Common_Canvas").GetComponent<RectTransform>().rect.width, GameObject.Find("Common_Canvas").GetComponent<RectTransform>().rect.height );
		// The window doubles as its own message object, so update() and cbWindowClick look for
		// MC_TextEffect on the window itself.
		ctrlParam.goMessage = ctrlParam.goTips;

		_drawArrow( ctrlParam.goTips );
		listTips.Add( ctrlParam );

		// CHANGE over an existing window starts the front window's out-action, and update() opens
		// the next one later. A first window gets its in-action and the fixed sound. NEXT with
		// others queued only appends.
		if( eAdd == E_ADD_TYPE.CHANGE && 1 < listTips.Count ) {
			ctrlParam = listTips[0];
			ctrlParam.goTips.GetComponent<MC_DrawStyle>().startActOut();
		} else if( listTips.Count == 1 ) {
			ctrlParam = listTips[0];
			ctrlParam.goTips.GetComponent<MC_DrawStyle>().startActIn();
			
			Singleton<MC_Sound>.getInstance.loadPlaySE("SE-C01-0929_4416", string.Empty);
		}
		goTipsRoot.SetActive( true );
		// ACT_OUT only in the CHANGE case above; every other add leaves update() waiting for the
		// front window's in-action.
		eState = ( eAdd == E_ADD_TYPE.CHANGE && 1 < listTips.Count ) ? E_STATE.ACT_OUT : E_STATE.ACT_IN;
	}

	//-----------------------------------------------------------------
	// ウインドウを作る
	//-----------------------------------------------------------------
	public void addLoadTipsWindow( 
		M_TIPS_LIST cTips, 
		OnCloseTips actClose = null
	) {
		Tips ctrlParam = new Tips();

		ctrlParam.goTips = UnityEngine.GameObject.Instantiate(Resources.Load("Graphics/Common/Prefab/Tips_Window")) as GameObject;
		ctrlParam.goTips.GetComponent<RectTransform>().SetParent(goTipsRoot.transform);
		ctrlParam.goTips.GetComponent<MC_DrawStyle>().setBasePos(new Vector3(0.0f, 80.0f, 0.0f));
		ctrlParam.goTips.transform.localScale = Vector3.one;

		//!<	座標計算用	
		Vector2 vecSize = ctrlParam.goTips.GetComponent<RectTransform>().sizeDelta;

		//!<	アイコン
		if( Singleton<AssetBundleMng>.getInstance.isAssetBundle( cTips.ASSET_PATH ) ) {
			ctrlParam.goTips.transform.Find( "Icon" ).GetComponent<Image>().sprite = Singleton<AssetBundleMng>.getInstance.getAssetBundle(cTips.ASSET_PATH).LoadAsset<Sprite>(cTips.ICON_NAME);
			ctrlParam.goTips.transform.Find( "Icon" ).GetComponent<Image>().SetNativeSize();
			ctrlParam.goTips.transform.Find( "Icon" ).gameObject.SetActive( true );
		} else {
			ctrlParam.goTips.transform.Find( "Icon" ).gameObject.SetActive( false );
		}

		//!<	座標ずらし
		vecSize.y = 10.0f;

		//!<	名前
		if( !String.IsNullOrEmpty( cTips.TITLE ) ) {
			// vecSize.y is a top-down cursor starting at 10: each shown element is placed 25 below
			// it and then adds its own height. For example, a 30-high title sits at -35 and leaves
			// the cursor at 65.
			ctrlParam.goTips.transform.Find( "Name" ).GetComponent<Text>().text = cTips.TITLE;
			vecSize.y += 25.0f;
			ctrlParam.goTips.transform.Find( "Name" ).GetComponent<RectTransform>().anchoredPosition = new Vector2( 0.0f, -vecSize.y );
			vecSize.y += ctrlParam.goTips.transform.Find( "Name" ).GetComponent<Text>().preferredHeight;
		}
		//!<	画像
		if( Singleton<AssetBundleMng>.getInstance.isAssetBundle( cTips.ASSET_PATH ) ) {
			ctrlParam.goTips.transform.Find( "Image" ).GetComponent<Image>().sprite = Singleton<AssetBundleMng>.getInstance.getAssetBundle(cTips.ASSET_PATH).LoadAsset<Sprite>(cTips.IMAGE_NAME);
			ctrlParam.goTips.transform.Find( "Image" ).GetComponent<Image>().SetNativeSize();
			float fScale = 1.0f;
			if( null != ctrlParam.goTips.transform.Find( "Image" ).GetComponent<Image>().sprite ) {
				// Sprites wider than 450 are scaled to 450 wide with their aspect kept. For
				// example, a 600-wide, 400-high sprite gets scale 0.75 and adds 300 to the cursor.
				if( 450.0f < ctrlParam.goTips.transform.Find( "Image" ).GetComponent<Image>().sprite.rect.width ) {
					fScale = 450.0f / ctrlParam.goTips.transform.Find( "Image" ).GetComponent<Image>().sprite.rect.width;
				}
			}
			ctrlParam.goTips.transform.Find( "Image" ).localScale = new Vector3( fScale, fScale, 1.0f );
			ctrlParam.goTips.transform.Find( "Image" ).gameObject.SetActive( true );
			vecSize.y += 25.0f;
			ctrlParam.goTips.transform.Find( "Image" ).GetComponent<RectTransform>().anchoredPosition = new Vector2( 0.0f, -vecSize.y );
			vecSize.y += ctrlParam.goTips.transform.Find( "Image" ).GetComponent<RectTransform>().sizeDelta.y * fScale;
		} else {
			ctrlParam.goTips.transform.Find( "Image" ).gameObject.SetActive( false );
		}
		//!<	説明文
		ctrlParam.goMessage = ctrlParam.goTips.transform.Find( "Message" ).gameObject;
		if( !String.IsNullOrEmpty( cTips.TEXT ) ) {
			ctrlParam.goMessage.GetComponent<Text>().text = cTips.TEXT;
			ctrlParam.goMessage.SetActive( true );
			vecSize.y += 25.0f;
			ctrlParam.goMessage.GetComponent<RectTransform>().anchoredPosition = new Vector2( 0.0f, -vecSize.y );
			vecSize.y += ctrlParam.goMessage.GetComponent<Text>().preferredHeight;
		} else {
			ctrlParam.goMessage.SetActive( false );
		}

		vecSize.y += 35.0f;	//!<	下の余白

		//!<	背景
		if( Singleton<AssetBundleMng>.getInstance.isAssetBundle( cTips.ASSET_PATH ) ) {
			ctrlParam.goTips.GetComponent<Image>().sprite = Singleton<AssetBundleMng>.getInstance.getAssetBundle(cTips.ASSET_PATH).LoadAsset<Sprite>(cTips.FRAME_NAME);
		}
		
		// Height comes from the cursor plus the 35 margin; width keeps the prefab's own
		// sizeDelta.x.
		ctrlParam.goTips.GetComponent<RectTransform>().sizeDelta = vecSize;
		// Tips windows always close at once, without an out-action.
		ctrlParam.bHideMoment = true;
		ctrlParam.onClose = actClose;

		listTips.Add( ctrlParam );
		
		// With this cleared, cbWindowClick ignores clicks, so a click does not close the window.
		bNextTips = false;

		goMessArrow.SetActive( false );

		// With others queued, the front is hidden at once and update() opens the next; a lone
		// window is drawn immediately and the tutorial filter is turned off.
		if( 1 < listTips.Count ) {
			ctrlParam = listTips[0];
			ctrlParam.goTips.GetComponent<MC_DrawStyle>().hide();
			eState = E_STATE.ACT_OUT;
		} else if( listTips.Count == 1 ) {
			ctrlParam = listTips[0];
			ctrlParam.goTips.GetComponent<MC_DrawStyle>().draw();
			eState = E_STATE.ACT_IN;
		}
		goTipsRoot.transform.Find("TutorialFilter").gameObject.SetActive(false);

		goTipsRoot.SetActive( true );
	}

	//-----------------------------------------------------------------
	// チュートリアルナビの作成
	//-----------------------------------------------------------------
	public void addLoadNavigationPrefab( 
		string sName, 
		M_TUTORIAL_NAVI_LIST cMTuto, 
		E_ADD_TYPE eAdd, 
		bool bMoment, 
		bool bNext, 
		OnCloseTips actClose = null
	) {
		// Only unpacks the master record into the full overload below.
		addLoadNavigationPrefab( 
			sName, 
			cMTuto.ASSET_NAME, 
			cMTuto.ASSET_PATH, 
			cMTuto.NAVI_NAME_PLATE, 
			cMTuto.NAVI_MESSAGE, 
			cMTuto.VIEW_POSITION, 
			cMTuto.EFFECT_ID, 
			cMTuto.SE_NAME, 
			cMTuto.NAVI_TYPE, 
			cMTuto.NAVI_POS_X, 
			cMTuto.NAVI_POS_Y, 
			cMTuto.NAVI_SIZE_W, 
			cMTuto.NAVI_SIZE_H, 
			eAdd, 
			bMoment, 
			bNext, 
			actClose
		);
	}

	//-----------------------------------------------------------------
	// チュートリアルナビの作成
	//-----------------------------------------------------------------
	public void addLoadNavigationPrefab( 
		string sName,
		string sIconName,
		string sIconPath,
		string sNamePlate,
		string sMess,
		int nViewPos,
		int nEffectId,
		string sSeName,
		int nNaviType,
		float fNaviPosX,
		float fNaviPosY,
		float fNaviSizeW,
		float fNaviSizeH,
		E_ADD_TYPE eAdd, 
		bool bMoment, 
		bool bNext,
		OnCloseTips actClose = null
	) {
		Tips ctrlParam = new Tips();
		// bNextTips is shared, so this value also governs clicks on the window currently on
		// screen.
		bNextTips = bNext;
		ctrlParam.onClose = actClose;
		ctrlParam.bHideMoment = bMoment;
		ctrlParam.sSeName = sSeName;
		ctrlParam.nEffectId = nEffectId;
		ctrlParam.nNaviType = nNaviType;
		// Centre position and size in canvas units, read later by _drawNavi.
		ctrlParam.rectNavi = new Rect(fNaviPosX, fNaviPosY, fNaviSizeW, fNaviSizeH);

		ctrlParam.goTips = UnityEngine.GameObject.Instantiate(Resources.Load("Graphics/Common/Prefab/Tips_Navigation")) as GameObject;
		ctrlParam.goTips.GetComponent<RectTransform>().SetParent(goTipsRoot.transform);
		ctrlParam.goTips.GetComponent<RectTransform>().sizeDelta = new Vector2(0.0f, 0.0f);

		ctrlParam.goTips.transform.localPosition = Vector3.zero;
		ctrlParam.goTips.transform.localScale = Vector3.one;

		//!<	画像
		Sprite spr = Singleton<AssetBundleMng>.getInstance.getAssetBundle(sIconPath.ToLower()).LoadAsset<Sprite>(sIconName);
		ctrlParam.goTips.transform.Find( "Layout/Image/Icon" ).GetComponent<Image>().sprite = spr;
		//!<	名前
		ctrlParam.goTips.transform.Find( "Layout/Image/Name" ).GetComponent<Text>().text = sNamePlate;
		//!<	説明文
		ctrlParam.goMessage = ctrlParam.goTips.transform.Find( "Layout/Message" ).gameObject;
		// Type 1 drops the text effect so the message appears whole; other types restart it.
		// update() and cbWindowClick check for the component before using it.
		if(nNaviType==1){
			GameObject.Destroy(ctrlParam.goMessage.GetComponent<MC_TextEffect>());
		} else {
			ctrlParam.goMessage.GetComponent<MC_TextEffect>().init();
			ctrlParam.goMessage.GetComponent<MC_TextEffect>().reset();
		}
		ctrlParam.goMessage.GetComponent<Text>().text = sMess;

		//!<	位置合わせ
		switch(( nViewPos - 1 ) / 3 ) {
		//!<	上
		case 0:
			// nViewPos is a 3x3 grid read row by row: (n-1)/3 picks the row and (n-1)%3 the
			// column. For example, 8 gives row 2 (y -300) and column 1 (portrait hidden, message
			// centred).
			ctrlParam.goTips.transform.localPosition = new Vector3(0.0f, 300.0f, 0.0f);
			break;
		//!<	中
		case 1:
			break;
		//!<	下
		case 2:
			ctrlParam.goTips.transform.localPosition = new Vector3(0.0f, -300.0f, 0.0f);
			break;
		}
		// Set after the row is chosen, so MC_DrawStyle receives the final vertical position as its
		// base.
		ctrlParam.goTips.GetComponent<MC_DrawStyle>().setBasePos(ctrlParam.goTips.transform.localPosition);
		//!<	位置合わせ
		switch(( nViewPos - 1 ) % 3 ) {
		//!<	左
		case 0:
			// Left and right mirror each other: the portrait sits 238 to one side and the message
			// shifts 73 to the other, with the same -178 width offset in every column.
			ctrlParam.goTips.transform.Find("Layout/Image").GetComponent<RectTransform>().anchoredPosition = new Vector2(-238.0f, 0.0f);
			ctrlParam.goMessage.GetComponent<RectTransform>().anchoredPosition = new Vector2(73.0f, 0.0f);
			ctrlParam.goMessage.GetComponent<RectTransform>().sizeDelta = new Vector2(-178.0f, 0.0f);
			break;
		//!<	中
		case 1:
			ctrlParam.goTips.transform.Find("Layout/Image").gameObject.SetActive( false );
			ctrlParam.goMessage.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.0f, 0.0f);
			ctrlParam.goMessage.GetComponent<RectTransform>().sizeDelta = new Vector2(-178.0f, 0.0f);
			break;
		//!<	右
		case 2:
			ctrlParam.goTips.transform.Find("Layout/Image").GetComponent<RectTransform>().anchoredPosition = new Vector2(238.0f, 0.0f);
			ctrlParam.goMessage.GetComponent<RectTransform>().anchoredPosition = new Vector2(-73.0f, 0.0f);
			ctrlParam.goMessage.GetComponent<RectTransform>().sizeDelta = new Vector2(-178.0f, 0.0f);
			break;
		}

		//!<	エフェクト
		switch( ctrlParam.nEffectId ) {
		// 上下左右にシェイクする	
		case 1:
		case 2:
		case 3:
			// Effect ids 1, 2 and 3 map to shake types 2, 1 and 0 through 3 - id, with setup
			// values 0.3 and 30; the shake origin is the final window position.
			ctrlParam.goTips.AddComponent<MC_ShakeObject>();
			ctrlParam.goTips.GetComponent<MC_ShakeObject>().setPos_origin( ctrlParam.goTips.transform.localPosition );
			int type = 3 - ctrlParam.nEffectId;
			ctrlParam.goTips.GetComponent<MC_ShakeObject>().setup(0.3f, 30.0f, (MC_ShakeObject.E_SHAKE_TYPE)type );
			ctrlParam.eEffectType = E_EFFECT_TYPE.SHAKE;
			break;
		}

		ctrlParam.goTips.name = sName;
		ctrlParam.goTips.SetActive(false);

		// The arrow follows the new window only when clicks advance it; otherwise it is parked and
		// hidden.
		_drawArrow( bNextTips ? ctrlParam.goTips : null );
		listTips.Add( ctrlParam );

		//!<	チュートリアル時にフィルターの色を変える	=>	変更アクション
		goTipsRoot.transform.Find("TipsFilter").gameObject.SetActive( true );
		goTipsRoot.transform.Find("TutorialFilter").gameObject.SetActive(false);


		// CHANGE over a shown window starts its out-action, and update() later opens this one and
		// calls _drawNavi. A lone window animates in with the sound when click-advance is on, or
		// is drawn at once otherwise.
		if( eAdd == E_ADD_TYPE.CHANGE && 1 < listTips.Count ) {
			ctrlParam = listTips[0];
			ctrlParam.goTips.GetComponent<MC_DrawStyle>().startActOut();
			eState = E_STATE.ACT_OUT;
		} else if( listTips.Count == 1 ) {
			ctrlParam = listTips[0];
				
			if (bNextTips){
				ctrlParam.goTips.GetComponent<MC_DrawStyle>().startActIn();
				Singleton<MC_Sound>.getInstance.loadPlaySE("SE-C01-0929_4416", string.Empty);
				
				// The message stays hidden until update() sees the in-action reach PLAY.
				ctrlParam.goMessage.gameObject.SetActive(false);
			} else {
				ctrlParam.goTips.GetComponent<MC_DrawStyle>().draw();
			}

			_drawNavi(ctrlParam.nNaviType, ctrlParam.rectNavi);
			eState = E_STATE.ACT_IN;
		}

		goTipsRoot.SetActive( true );
	}

	//-----------------------------------------------------------------
	// リストウインドウを閉じる
	//-----------------------------------------------------------------
	public void closeTips()
	{
		// Does nothing before init or when no window is queued.
		if( null == listTips
			|| listTips.Count == 0 )	return;

		if( listTips[0].bHideMoment ) {			//	即時キル
			listTips[0].goTips.GetComponent<MC_DrawStyle>().hide();
		} else {								//	アクション
			listTips[0].goTips.GetComponent<MC_DrawStyle>().startActOut();
		}
		// update() finishes the close once MC_DrawStyle reports the out-action back in WAIT.
		eState = E_STATE.ACT_OUT;
	}

	//-----------------------------------------------------------------
	// 描画アクションタイプ取得
	//-----------------------------------------------------------------
	public MC_DrawStyle.E_ACT_TYPE getActType()
	{
		// Both getters read listTips[0], so at least one window must be queued.
		return listTips[0].goTips.GetComponent<MC_DrawStyle>().getActType();
	}

	//-----------------------------------------------------------------
	// ステータスを取得
	//-----------------------------------------------------------------
	public MC_DrawStyle.E_ACT_STATE getState()
	{
		return listTips[0].goTips.GetComponent<MC_DrawStyle>().getState();
	}

	//-----------------------------------------------------------------
	// 表示中かどうか
	//-----------------------------------------------------------------
	public bool isDraw()
	{
		// Stays true while a window is closing, because update() removes it from the list only
		// after its out-action ends.
		return 0 < listTips.Count;
	}

	//-----------------------------------------------------------------
	// ウインドウクリック
	//-----------------------------------------------------------------
	public void cbWindowClick()
	{
		// Clicks count only when click-advance is on and the front window has finished its
		// in-action.
		if( listTips.Count == 0 
			|| false == bNextTips 
			|| E_STATE.DRAW != eState )	return;

		// スキップ
		if(listTips[0].goMessage.GetComponent<MC_TextEffect>() 
			&& listTips[0].goMessage.GetComponent<MC_TextEffect>() != null 
			&& !listTips[0].goMessage.GetComponent<MC_TextEffect>().isEnd() )
		{
			// The first click completes a running text effect; a later click closes the window if
			// its action is in PLAY.
			listTips[0].goMessage.GetComponent<MC_TextEffect>().skip();
			return;
		}

		// クローズ
		if( listTips[0].goTips.GetComponent<MC_DrawStyle>().getState() == MC_DrawStyle.E_ACT_STATE.PLAY ) {
			closeTips();
		}
	}
}
