/*
 * Runs the quest result screen as a frame-driven state machine. Update dispatches on ePhase, which
 * moves from bundle loading to UI building, a fade-in and the result sequence, then a fade-out to
 * the home scene. Inside the result sequence, eSubResultPhase steps through the experience gauge
 * with its level-ups, the drop item reveals, the character release navigations, the area and
 * special dialogs, and a return scroll to the top. The OK button then opens either the name-entry
 * tutorial or the friend request panel. From that panel, eSubFriendPhase gates the retry path
 * through the prepare and start APIs and a coroutine that loads the quest scene. Most inputs are
 * fields of the MC_GameMaster singleton that are filled before this scene opens.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// クエスト結果
/// </summary>
public class QuestResult : SceneBase
{
	/// <summary>
	/// Top-level phases, one handler per value in Update. FADE_TUTORIAL and TUTORIAL are entered
	/// either from Start when the tutorial skip flag is 1, or from the OK button when the tutorial
	/// is not done.
	/// </summary>
	private enum E_PHASE
	{
		LOAD,			//ロード待ち
		SETUP,			//初期データ作成
		FRAME_WAIT,		//１フレーム待ち
		FADE_IN,		//フェードイン待ち
		RESULT,			//リザルト
		FADE_OUT,		//フェードアウト待ち
		FADE_TUTORIAL,	//チュートリアル(フェードイン待ち)
		TUTORIAL,		//チュートリアル
		MAX
	}
	private E_PHASE ePhase;

	/// <summary>
	/// The order of these members matters: _checkReleaseChara returns early for any value declared
	/// after RELEASE_CHARA, so reordering them changes which states may show a character
	/// navigation.
	/// </summary>
	private enum E_SUB_RESULT_PHASE
	{
		SETUP,
		LV_UP,
		GET_CARD,
		GET_CARD_WAIT,
		RELEASE_CHARA,
		RELEASE_AREA,
		SP_WINDOW,
		GET_CARD_MOVE,
		RESULT_WAIT,
		FRIEND_REQUEST,
	}
	/// <summary>
	/// Holds its default first member, SETUP, until _updateFadeIn sets it explicitly.
	/// </summary>
	private E_SUB_RESULT_PHASE eSubResultPhase;

	/// <summary>
	/// Guards the friend and retry flow against re-entry. It holds the default LV_UP until the OK
	/// button in RESULT_WAIT sets FRIEND_REQUEST, and callbacks drop it to WAIT while API calls are
	/// pending.
	/// </summary>
	private enum E_SUB_FRIEND_PHASE
	{
		LV_UP,
		GET_CARD,
		RESULT_WAIT,
		FRIEND_REQUEST,
		FRIEND_SELECT,
		FRIEND_INFO,
		RETRY_PREPARE,
		RETRY_START,
		RETRY,
		WAIT
	}
	private E_SUB_FRIEND_PHASE eSubFriendPhase;

	/// <summary>
	/// Each step advances at most once per frame, and only while no navigation is loading and no
	/// tip or window is drawn.
	/// </summary>
	private enum E_SUB_TUTORIAL_PHASE
	{
		START_TALK,
		INPUT_NAME,
		END_TALK,
	}
	private E_SUB_TUTORIAL_PHASE eSubTutorialPhase;
	
	private GameObject goQuestResult;
	private GameObject goFriendRequest;
	
	private GameObject goTutorialFilter;
	
	/// <summary>
	/// One entry per result item, in the order the server list gives them. They are revealed front
	/// to back, and nOpenGetItemCount is both the number already opened and the index of the next
	/// one.
	/// </summary>
	private List<GetItem> listGetItem;
	
	/// <summary>
	/// These hold the Text children created by createText, not the buttons themselves; the button
	/// objects are reached through transform.parent.
	/// </summary>
	private GameObject goOkButton;
	private GameObject goQuestButton;
	
	private GameObject goLvUPTelop;
	
	/// <summary>
	/// Status from before the quest. Its LV is incremented here as the gauge wraps, so it always
	/// shows the level currently displayed rather than the stored one.
	/// </summary>
	private U_STATUS cUStatus;
	private U_QUEST cUQuest;
	
	/// <summary>
	/// Number of gauge wraps animated so far and the total needed, which is the after-quest level
	/// minus the before-quest level.
	/// </summary>
	private int nLvUpCount;
	private int nLvUpCountMax;
	/// <summary>
	/// Experience after the quest, with the bounds of its level, kept as floats for the gauge
	/// fraction.
	/// </summary>
	private float fAfterBeginExp;
	private float fAfterExp;
	private float fAfterEndExp;
	/// <summary>
	/// Time.time at the start of the current timed step. The gauge segment, each item reveal and
	/// the return scroll all share it, so each step resets it before the next begins.
	/// </summary>
	private float fMoveStartTime;
	
	/// <summary>
	/// Gauge fill fractions from 0 to 1 for the segment being lerped.
	/// </summary>
	private float fExpStart;
	private float fExpEnd;
	/// <summary>
	/// Seconds for one gauge segment.
	/// </summary>
	private const float MOVE_TIME = 1f;

	/// <summary>
	/// Distinct CHARACTER_ID values from listU_Avatar, consumed from the front with one navigation
	/// each.
	/// </summary>
	private List<int> listReleaseCharaId;
	
	private int nOpenGetItemCount;
	/// <summary>
	/// Seconds between two item reveals; this also sets the duration of each scroll step.
	/// </summary>
	private const float GET_ITEM_OPEN_TIME = 0.3f;

	/// <summary>
	/// ScrollRect vertical normalized positions, where 1 is the top and 0 the bottom.
	/// </summary>
	private float fGetItemNormalizedPosYStart;
	private float fGetItemNormalizedPosYEnd;

	private GameObject goFriendList;
	private GameObject goFriendSelect;
	private GameObject goFriendInfo;
	private GameObject goBgCanvas;
	private GameObject go3dCanvas;
	/// <summary>
	/// The OK button reads SKIP while the gauge or item reveal can still be cut short, and OK
	/// afterwards.
	/// </summary>
	private const string BUTTON_TEXT_OK = "OK";
	private const string BUTTON_TEXT_SKIP = "SKIP";
	
	/// <summary>
	/// Name entered in the tutorial and the last name error text. _onNameError shows them again.
	/// </summary>
	private string sUserName;
	private string sErrorMess;
	/// <summary>
	/// First L_TEMP_PREPARE row. _drawOnemoreButton fills it, and the retry dialogs and the prepare
	/// and start APIs read it.
	/// </summary>
	public L_TEMP_PREPARE cL_TempPrepare;
	/// <summary>
	/// Voice played when a retry starts. It is resolved and preloaded during setup so the coroutine
	/// can play it at once.
	/// </summary>
	private string sStartVoice;

	/// <summary>
	/// Registers the scene number and starts in LOAD, so the first Update issues the bundle
	/// requests unless Start overrides the phase.
	/// </summary>
	void Awake()
	{
		this.setup();
		MC_Master.setSceneNum(MC_Master.E_SCENE_NUM.QUEST_RESULT);
		this.ePhase = E_PHASE.LOAD;
	}

	/// <summary>
	/// Places the background canvas on Back_Camera at plane distance 12 and the 3D canvas on
	/// UI_Camera at 11, both at sorting order 0. The UI canvas gets order 1.
	/// </summary>
	void Start()
	{
		this.goBgCanvas = this.gameObject.transform.Find("BG_Canvas").gameObject;
		this.go3dCanvas = this.gameObject.transform.Find("3D_Canvas").gameObject;
		this.goBgCanvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
		this.goBgCanvas.GetComponent<Canvas>().worldCamera = GameObject.Find("Back_Camera").GetComponent<Camera>();
		this.goBgCanvas.GetComponent<Canvas>().planeDistance = 12f;
		this.goBgCanvas.GetComponent<Canvas>().sortingOrder = 0;
		this.go3dCanvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
		this.go3dCanvas.GetComponent<Canvas>().worldCamera = GameObject.Find("UI_Camera").GetComponent<Camera>();
		this.go3dCanvas.GetComponent<Canvas>().planeDistance = 11f;
		this.go3dCanvas.GetComponent<Canvas>().sortingOrder = 0;

		this.goCanvasUI.GetComponent<Canvas>().sortingOrder = 1;

		// With the tutorial skip flag at 1, the phase is replaced by FADE_TUTORIAL before the
		// first Update, so LOAD and SETUP never run and the scene goes straight to name entry.
		if (Singleton<MC_GameMaster>.getInstance.nTutorialSkip == 1)
		{
			// The filter is hidden, put on the FG sorting layer and deactivated, then startActIn
			// begins its show animation. _updateFadeTutorial waits for that animation through
			// isDrawAnim.
			this.goTutorialFilter = this.goCanvasUI.transform.Find( "Tutorial/Filter" ).gameObject;
			this.goTutorialFilter.GetComponent<MC_DrawStyle>().hide();
			this.goTutorialFilter.GetComponent<Canvas>().sortingLayerName = "FG";
			this.goTutorialFilter.SetActive( false );
			
			this.goTutorialFilter.GetComponent<MC_DrawStyle>().startActIn();
			this.ePhase = E_PHASE.FADE_TUTORIAL;
		}
	}

	void OnDestroy()
	{

	}
	
	/// <summary>
	/// Runs exactly one phase handler per frame. A handler that changes ePhase takes effect on the
	/// next frame.
	/// </summary>
	void Update()
	{
		switch( this.ePhase )
		{
		case E_PHASE.LOAD :
			this._updateLoad();
			break;
		case E_PHASE.SETUP :
			this._updateSetup();
			break;
		case E_PHASE.FRAME_WAIT :
			this._updateFrameWait();
			break;
		case E_PHASE.FADE_IN :
			this._updateFadeIn();
			break;
		case E_PHASE.RESULT :
			this._updateResult();
			break;
		case E_PHASE.FADE_OUT :
			this._updateFadeOut();
			break;
		case E_PHASE.FADE_TUTORIAL :
			this._updateFadeTutorial();
			break;
		case E_PHASE.TUTORIAL :
			this._updateTutorial();
			break;
		}
	}

	//--------------------------------------------------------------------

	void _updateLoad()
	{
		M_ASSET_BUNDLE_LIST_2 cM_ASSET_BUNDLE_LIST_2;

		// Keys are lowercased before the lookup into the bundle list. The uiparts, uiparts02,
		// quest and common bundles are always requested.
		string sKey = "uiparts";
		cM_ASSET_BUNDLE_LIST_2 = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[sKey.ToLower()];
		GetAssetBundleAPI cGetAssetBundleAPI_uiparts = new GetAssetBundleAPI( cM_ASSET_BUNDLE_LIST_2, this._onGetAssetBundleAPI );
		// Each API is registered under "GetAssetBundleAPI_" plus the bundle name, then requested
		// by the same key.
		Singleton<MC_ApiAssetMng>.getInstance.createApi( "GetAssetBundleAPI_"+cM_ASSET_BUNDLE_LIST_2.ASSET_BUNDLE_NAME, cGetAssetBundleAPI_uiparts );
		Singleton<MC_ApiAssetMng>.getInstance.request( "GetAssetBundleAPI_"+cM_ASSET_BUNDLE_LIST_2.ASSET_BUNDLE_NAME );


		sKey = "uiparts02";
		cM_ASSET_BUNDLE_LIST_2 = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[sKey.ToLower()];
		GetAssetBundleAPI cGetAssetBundleAPI_uiparts02 = new GetAssetBundleAPI( cM_ASSET_BUNDLE_LIST_2, this._onGetAssetBundleAPI );
		Singleton<MC_ApiAssetMng>.getInstance.createApi( "GetAssetBundleAPI_"+cM_ASSET_BUNDLE_LIST_2.ASSET_BUNDLE_NAME, cGetAssetBundleAPI_uiparts02 );
		Singleton<MC_ApiAssetMng>.getInstance.request( "GetAssetBundleAPI_"+cM_ASSET_BUNDLE_LIST_2.ASSET_BUNDLE_NAME );


		sKey = "quest";
		cM_ASSET_BUNDLE_LIST_2 = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[sKey.ToLower()];
		GetAssetBundleAPI cGetAssetBundleAPI_quest = new GetAssetBundleAPI( cM_ASSET_BUNDLE_LIST_2, this._onGetAssetBundleAPI );
		Singleton<MC_ApiAssetMng>.getInstance.createApi( "GetAssetBundleAPI_"+cM_ASSET_BUNDLE_LIST_2.ASSET_BUNDLE_NAME, cGetAssetBundleAPI_quest );
		Singleton<MC_ApiAssetMng>.getInstance.request( "GetAssetBundleAPI_"+cM_ASSET_BUNDLE_LIST_2.ASSET_BUNDLE_NAME );


		cM_ASSET_BUNDLE_LIST_2 = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2["common"];
		GetAssetBundleAPI cGetAssetBundleAPI_common = new GetAssetBundleAPI( cM_ASSET_BUNDLE_LIST_2, this._onGetAssetBundleAPI );
		Singleton<MC_ApiAssetMng>.getInstance.createApi( "GetAssetBundleAPI_"+cM_ASSET_BUNDLE_LIST_2.ASSET_BUNDLE_NAME, cGetAssetBundleAPI_common );
		Singleton<MC_ApiAssetMng>.getInstance.request( "GetAssetBundleAPI_"+cM_ASSET_BUNDLE_LIST_2.ASSET_BUNDLE_NAME );


		// The material bundle and the per-item bundles are needed only when the quest returned
		// items.
		if( Singleton<MC_GameMaster>.getInstance.cUserEventQuestResultItem != null &&
		    0 < Singleton<MC_GameMaster>.getInstance.cUserEventQuestResultItem.Count )
		{
			sKey = "material";
			cM_ASSET_BUNDLE_LIST_2 = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[sKey.ToLower()];
			GetAssetBundleAPI cGetAssetBundleAPI_material = new GetAssetBundleAPI( cM_ASSET_BUNDLE_LIST_2, this._onGetAssetBundleAPI );
			Singleton<MC_ApiAssetMng>.getInstance.createApi( "GetAssetBundleAPI_"+cM_ASSET_BUNDLE_LIST_2.ASSET_BUNDLE_NAME, cGetAssetBundleAPI_material );
			Singleton<MC_ApiAssetMng>.getInstance.request( "GetAssetBundleAPI_"+cM_ASSET_BUNDLE_LIST_2.ASSET_BUNDLE_NAME );

			for (int i = 0; i < Singleton<MC_GameMaster>.getInstance.cUserEventQuestResultItem.Count; i++)
			{
				// Items with ITEM_TYPE 201 get "_s" appended to ITEM_ASSET_PATH in the shared list
				// itself. _updateSetup later reads the suffixed path, and because LOAD runs once
				// per scene the suffix is added once.
				if (Singleton<MC_GameMaster>.getInstance.cUserEventQuestResultItem[i].ITEM_TYPE == 201)
				{
					Singleton<MC_GameMaster>.getInstance.cUserEventQuestResultItem[i].ITEM_ASSET_PATH += "_s";
				}
				sKey = Singleton<MC_GameMaster>.getInstance.cUserEventQuestResultItem[i].ITEM_ASSET_PATH;
				// Paths with no entry in the bundle list are skipped without a request.
				if( Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2.ContainsKey( sKey.ToLower() ) == false )
				{
					continue;
				}
				cM_ASSET_BUNDLE_LIST_2 = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[ sKey.ToLower() ];

				// If an API is already registered under this path, the item is only logged and no
				// second request is made.
				if( Singleton<MC_ApiAssetMng>.getInstance.isContainsKey( "GetAssetBundleAPI_"+sKey ) == true )
				{
					Debug.Log( "Connected AssetList_____"+sKey );
					continue;
				}
				cGetAssetBundleAPI_material = new GetAssetBundleAPI( cM_ASSET_BUNDLE_LIST_2, this._onGetAssetBundleAPI );
				Singleton<MC_ApiAssetMng>.getInstance.createApi( "GetAssetBundleAPI_"+cM_ASSET_BUNDLE_LIST_2.ASSET_BUNDLE_NAME, cGetAssetBundleAPI_material );
				Singleton<MC_ApiAssetMng>.getInstance.request( "GetAssetBundleAPI_"+cM_ASSET_BUNDLE_LIST_2.ASSET_BUNDLE_NAME );
			}
		}
		
		// Loads the result BGM here; _updateSetup plays it once everything is built.
		Singleton<AudioMng>.getInstance.loadAudioClip( "BGM_ROOTERS", "Sound/", AudioMng.E_LOAD_TYPE.GAME );
		
		this.ePhase = E_PHASE.SETUP;
	}

	//--------------------------------------------------------------------

	void _updateSetup()
	{
		// Returns every frame while any asset API is still connecting. After that, the whole
		// screen is built in this single frame.
		if( Singleton<MC_ApiAssetMng>.getInstance.isConnect() == true )
		{
			return;
		}
		
		Font kFont;
		kFont = SingletonMono<ResourceMng>.getInstance.load<Font>( "Font", "Font/FOT-UDMarugo_LargePro-B" ) as Font;

		// The before-quest status sets the starting level and gauge. The after-quest status in
		// cUserEventQuestUStatus gives the end values.
		this.cUStatus = Singleton<MC_GameMaster>.getInstance.cBeforeUStatus;

		this.goQuestResult = this.goLayout.transform.Find( "QuestResult" ).gameObject;

		this.goBgCanvas.transform.Find("Stand").gameObject.SetActive(false);

		// Takes the first U_QUEST row, so at least one row must exist. Its AREA_ID is later
		// compared with the after-quest area to detect a newly opened area.
		this.cUQuest = Singleton<MC_LocalData>.getInstance.loadData<U_QUEST>( null, MC_LocalData.E_CONDITION.AND )[0];
		
		this.goQuestResult.transform.Find( "QuestInfo/Title/QuestTitle" ).GetComponent<UnityEngine.UI.Text>().text = Singleton<MC_GameMaster>.getInstance.sUserEventQuestStageName;
		this.goQuestResult.transform.Find( "QuestInfo/Info/Note" ).gameObject.SetActive( false );

		this.goQuestResult.transform.Find( "QuestInfo/Info/Acquisition/GP/Value" ).GetComponent<UnityEngine.UI.Text>().text = Singleton<MC_GameMaster>.getInstance.nUserEventQuestGetGp.ToString();
		// A multiplier label is shown only when the multiplier is above 1. For example, 2 shows
		// the label with 2 and 1 hides it.
		this.goQuestResult.transform.Find( "QuestInfo/Info/Acquisition/GP/Label_nDouble" ).GetComponent<UnityEngine.UI.Text>().text = "" + Singleton<MC_GameMaster>.getInstance.nUserEventGpDouble + "倍！";
		this.goQuestResult.transform.Find( "QuestInfo/Info/Acquisition/GP/Label_nDouble" ).gameObject.SetActive(1 < Singleton<MC_GameMaster>.getInstance.nUserEventGpDouble);

		this.goQuestResult.transform.Find( "QuestInfo/Info/Acquisition/EXP/Value" ).GetComponent<UnityEngine.UI.Text>().text = Singleton<MC_GameMaster>.getInstance.nUserEventQuestGetExp.ToString();
		this.goQuestResult.transform.Find( "QuestInfo/Info/Acquisition/EXP/Label_nDouble" ).GetComponent<UnityEngine.UI.Text>().text = "" + Singleton<MC_GameMaster>.getInstance.nUserEventExpDouble + "倍！";
		this.goQuestResult.transform.Find( "QuestInfo/Info/Acquisition/EXP/Label_nDouble" ).gameObject.SetActive(1 < Singleton<MC_GameMaster>.getInstance.nUserEventExpDouble);
		
		this.goQuestResult.transform.Find( "QuestInfo/Info/PlayerStatus/EXP_Bar/Lv/Value" ).GetComponent<UnityEngine.UI.Text>().text = this.cUStatus.LV.ToString();
		
		// Fraction of the level already filled. For example, with BEGIN_EXP 100, END_EXP 200 and
		// EXP 150 the gauge starts at 0.5; a zero or negative span gives 0.
		if( 0 < (this.cUStatus.END_EXP-this.cUStatus.BEGIN_EXP) )
		{
			this.fExpStart = (this.cUStatus.EXP-this.cUStatus.BEGIN_EXP) / (float)(this.cUStatus.END_EXP-this.cUStatus.BEGIN_EXP);
		}
		else
		{
			this.fExpStart = 0f;
		}
		this.goQuestResult.transform.Find( "QuestInfo/Info/PlayerStatus/EXP_Bar/Bar/GaugeBack/Gauge" ).GetComponent<RectTransform>().localScale = new Vector3( this.fExpStart, 1f, 1f );
		
		// Experience still needed for the next level after the quest. It stays hidden until
		// _drawStatusValue reveals it.
		this.goQuestResult.transform.Find( "QuestInfo/Info/NextLv/Value" ).GetComponent<UnityEngine.UI.Text>().text = (Singleton<MC_GameMaster>.getInstance.cUserEventQuestUStatus.END_EXP-Singleton<MC_GameMaster>.getInstance.cUserEventQuestUStatus.EXP).ToString();
		this.goQuestResult.transform.Find( "QuestInfo/Info/NextLv/Value" ).gameObject.SetActive( false );
		
		// The level-up telop comes from the quest bundle, so it must be instantiated before that
		// bundle is unloaded below. Its scale is reset to one after reparenting under Telop.
		this.goLvUPTelop = (GameObject)Instantiate(Singleton<AssetBundleMng>.getInstance.getAssetBundle("quest").LoadAsset("Levelup"));
		this.goLvUPTelop.transform.SetParent( this.goQuestResult.transform.Find( "Telop" ) );
		this.goLvUPTelop.transform.localScale = Vector3.one;
		this.goLvUPTelop.SetActive( false );

		// Moves every particle renderer and sprite renderer in the telop hierarchy to the TELOP
		// sorting layer; the callback returns true for every object.
		MC_Master.setMaterial_Shader( this.goLvUPTelop, (int)MC_Def.Layer.UI, (GameObject go ) =>
		                             {
			if( null != go.GetComponent<ParticleSystem>() )
			{
				go.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = "TELOP";
			}
			if( null != go.GetComponent<SpriteRenderer>() )
			{
				go.GetComponent<SpriteRenderer>().sortingLayerName = "TELOP";
			}
			return true;
		} );

		this.goQuestResult.transform.Find( "DropItem/Title/Label_nDouble" ).GetComponent<UnityEngine.UI.Text>().text = "" + Singleton<MC_GameMaster>.getInstance.nUserEventDropDouble + "倍！";
		this.goQuestResult.transform.Find( "DropItem/Title/Label_nDouble" ).gameObject.SetActive(1 < Singleton<MC_GameMaster>.getInstance.nUserEventDropDouble);
		//ドロップアイテム
		this.listGetItem = new List<GetItem>();
		if( Singleton<MC_GameMaster>.getInstance.cUserEventQuestResultItem != null &&
		    0 < Singleton<MC_GameMaster>.getInstance.cUserEventQuestResultItem.Count )
		{

			// Registers the two sprite sheets that the GP, treasure and material cases below look
			// up by name.
			Singleton<GX_Sprite>.getInstance.add( "MC_SP_Quest", 
			                                     Singleton<AssetBundleMng>.getInstance.getAssetBundle("quest").LoadAssetWithSubAssets<Sprite>("MC_SP_Quest"),
			                                     GX_Sprite.E_LOAD_TYPE.GAME );

			Singleton<GX_Sprite>.getInstance.add( "Material",
			                                     Singleton<AssetBundleMng>.getInstance.getAssetBundle("material").LoadAssetWithSubAssets<Sprite>("MC_SP_Materallcon"),
			                                     GX_Sprite.E_LOAD_TYPE.GAME );
			for( int i=0; i<Singleton<MC_GameMaster>.getInstance.cUserEventQuestResultItem.Count; i++ )
			{
				string sIconAssetName = Singleton<MC_GameMaster>.getInstance.cUserEventQuestResultItem[i].ICON_ASSET_NAME;
				string sIconAssetPath = Singleton<MC_GameMaster>.getInstance.cUserEventQuestResultItem[i].ICON_ASSET_PATH;
				string sItemAssetName = Singleton<MC_GameMaster>.getInstance.cUserEventQuestResultItem[i].ITEM_ASSET_NAME;
				string sItemAssetPath = Singleton<MC_GameMaster>.getInstance.cUserEventQuestResultItem[i].ITEM_ASSET_PATH;
				
				GetItem cGetItem = new GetItem();
				// Each item gets its own root with a RectTransform so the grid can lay it out. The
				// flash effect and the item panel sit under it.
				cGetItem.goItem = GX_ugUtility.createGo( "item_"+i, null );
				cGetItem.goItem.AddComponent<RectTransform>();
				
				cGetItem.goBubbleFlash = (GameObject)Instantiate(SingletonMono<ResourceMng>.getInstance.load( "BubbleFlash", "Graphics/Result/Prefab/Effect_ItemGet" ));
				cGetItem.goBubbleFlash.transform.SetParent( cGetItem.goItem.transform );
				// The sparkle particle stays enabled only for items whose ITEM_RANK is 3.
				if( Singleton<MC_GameMaster>.getInstance.cUserEventQuestResultItem[i].ITEM_RANK != 3 )
				{
					cGetItem.goBubbleFlash.transform.Find( "Particle_Bubble/Particle_kira" ).gameObject.SetActive( false );
				}
				
				cGetItem.goGetItem = (GameObject)Instantiate(SingletonMono<ResourceMng>.getInstance.load( "ItemGet", "Graphics/Result/Prefab/ItemGet" ));
				cGetItem.goGetItem.transform.SetParent( cGetItem.goItem.transform );
				
				cGetItem.goItem.transform.SetParent( this.goQuestResult.transform.Find( "DropItem/Item/Grid" ) );
				cGetItem.goItem.transform.localScale = Vector3.one;
				
				// The Icon image is what shows before the reveal. The Item image set below
				// replaces it once GetItem finishes opening.
				cGetItem.goGetItem.transform.Find( "Icon" ).GetComponent<UnityEngine.UI.Image>().sprite = Singleton<AssetBundleMng>.getInstance.getAssetBundle(sIconAssetPath.ToLower()).LoadAsset<Sprite>( sIconAssetName );
				cGetItem.goGetItem.transform.Find( "Icon" ).GetComponent<UnityEngine.UI.Image>().SetNativeSize();
				
				Sprite kSprite = null;
				// GP and treasure sprites come from the quest sheet and material sprites from the
				// material sheet by asset name. Card, avatar and any other type load a png from
				// the item's own bundle, and cards also get an attribute icon placed on the Item
				// image.
				switch( (MC_QuestDef.E_ITEM)Singleton<MC_GameMaster>.getInstance.cUserEventQuestResultItem[i].ITEM_TYPE )
				{
				case MC_QuestDef.E_ITEM.GP :
					kSprite = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Quest", "QuestIcon_Gp.png");//クエストアイテム
					break;
				case MC_QuestDef.E_ITEM.TREASURE :
					kSprite = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Quest", "QuestItem_MikuCoin.png");//クエストアイテム
					break;
				case MC_QuestDef.E_ITEM.CARD :
					kSprite = Singleton<AssetBundleMng>.getInstance.getAssetBundle(sItemAssetPath.ToLower()).LoadAsset<Sprite>( string.Format( "{0}.png", sItemAssetName ) );
					MC_Master.createAttributeIcon( Singleton<MC_GameMaster>.getInstance.cUserEventQuestResultItem[i].ATTRIBUTE_TYPE, "s", cGetItem.goGetItem.transform.Find("Item").gameObject, SpriteAlignment.TopLeft, 0f, 0f, 26f );
					break;
				case MC_QuestDef.E_ITEM.AVATAR :
					kSprite = Singleton<AssetBundleMng>.getInstance.getAssetBundle(sItemAssetPath.ToLower()).LoadAsset<Sprite>( string.Format( "{0}.png", sItemAssetName ) );
					break;
				
				case MC_QuestDef.E_ITEM.MATERIAL:
					kSprite = Singleton<GX_Sprite>.getInstance.getSprite( "Material", 
					                                                     Singleton<MC_GameMaster>.getInstance.cUserEventQuestResultItem[i].ITEM_ASSET_NAME + ".png" );
					break;
				
				default :
					kSprite = Singleton<AssetBundleMng>.getInstance.getAssetBundle(sItemAssetPath.ToLower()).LoadAsset<Sprite>( string.Format( "{0}.png", sItemAssetName ) );
					break;
				}
				
				cGetItem.goGetItem.transform.Find( "Item" ).GetComponent<UnityEngine.UI.Image>().sprite = kSprite;
				
				// A count of 3 shows "x3"; a count of 1 or less hides the number.
				if( 1 < Singleton<MC_GameMaster>.getInstance.cUserEventQuestResultItem[i].VALUE )
				{
					cGetItem.goGetItem.transform.Find( "Item/Num" ).GetComponent<UnityEngine.UI.Text>().text = string.Format( "x{0}", Singleton<MC_GameMaster>.getInstance.cUserEventQuestResultItem[i].VALUE );
				}
				else
				{
					cGetItem.goGetItem.transform.Find( "Item/Num" ).gameObject.SetActive( false );
				}
				// Avatar and card images keep the prefab's size; every other item type is resized
				// to its sprite.
				if( Singleton<MC_GameMaster>.getInstance.cUserEventQuestResultItem[i].ITEM_TYPE != (int)MC_QuestDef.E_ITEM.AVATAR &&
				    Singleton<MC_GameMaster>.getInstance.cUserEventQuestResultItem[i].ITEM_TYPE != (int)MC_QuestDef.E_ITEM.CARD )
				{
					cGetItem.goGetItem.transform.Find( "Item" ).GetComponent<UnityEngine.UI.Image>().SetNativeSize();
				}
				
				// Puts the item in state 0 with the icon visible and the flash inactive.
				cGetItem.setup();
				this.listGetItem.Add( cGetItem );
			}
		}
		// The ScrollRect stays disabled while the reveal drives the scroll position; GET_CARD_MOVE
		// re-enables it for longer lists. Turning the grid off and on makes it lay out the
		// children added above.
		this.goQuestResult.transform.Find( "DropItem/Item" ).GetComponent<UnityEngine.UI.ScrollRect>().enabled = false;
		this.goQuestResult.transform.Find( "DropItem/Item/Grid" ).GetComponent<GridLayoutGroup>().enabled = false;
		this.goQuestResult.transform.Find( "DropItem/Item/Grid" ).GetComponent<GridLayoutGroup>().enabled = true;
		
		//解放キャラクター
		this.listReleaseCharaId = new List<int>();
		for( int i=0; i<Singleton<MC_GameMaster>.getInstance.listU_Avatar.Count; i++ )
		{
			if( this.listReleaseCharaId.Contains( Singleton<MC_GameMaster>.getInstance.listU_Avatar[i].CHARACTER_ID ) == false )
			{
				this.listReleaseCharaId.Add( Singleton<MC_GameMaster>.getInstance.listU_Avatar[i].CHARACTER_ID );
			}
		}
		
		// The friend request panel is prepared now but stays hidden until OK is pressed in
		// RESULT_WAIT.
		this.goFriendRequest = this.goLayout.transform.Find( "FriendRequest" ).gameObject;
		
		Singleton<MC_GameMaster>.getInstance.TargetMode = FriendMode.QuestClear;
		
		this.goFriendList = (GameObject)Instantiate(SingletonMono<ResourceMng>.getInstance.load( "FriendList", "Graphics/Result/Prefab/FriendList" ));
		this.goFriendList.transform.SetParent( this.goFriendRequest.transform );
		this.goFriendList.transform.localScale = Vector3.one;
		this.goFriendList.GetComponent<FriendList>().listFriend = goFriendList.GetComponent<MC_Friend>().GetQuestClearFriend( 4 );

		// The message variant depends on whether the friend list came back non-empty. Both
		// variants format in the quest yell point.
		if( 0 < this.goFriendList.GetComponent<FriendList>().listFriend.Count )
		{
			this.goFriendRequest.transform.Find( "Info/Text" ).GetComponent<UnityEngine.UI.Text>().text = string.Format( Singleton<MC_CommonText>.getInstance.Get("Message_QuestResult_YellPoint_WithFriend" ), Singleton<MC_GameMaster>.getInstance.nUserEventQuestYellPoint );
		}
		else
		{
			this.goFriendRequest.transform.Find( "Info/Text" ).GetComponent<UnityEngine.UI.Text>().text = string.Format( Singleton<MC_CommonText>.getInstance.Get("Message_QuestResult_YellPoint" ), Singleton<MC_GameMaster>.getInstance.nUserEventQuestYellPoint );
		}
		this.goFriendRequest.transform.Find( "ExResult/Text" ).GetComponent<UnityEngine.UI.Text>().text = Singleton<MC_GameMaster>.getInstance.sClearUserExResult;
		// The extra result block is shown only when its text is non-empty.
		this.goFriendRequest.transform.Find( "ExResult" ).gameObject.SetActive( string.IsNullOrEmpty( Singleton<MC_GameMaster>.getInstance.sClearUserExResult ) == false );


		// Repeats the filter preparation from Start, because Start does it only in the
		// tutorial-skip branch and the tutorial path from RESULT_WAIT needs the filter ready.
		this.goTutorialFilter = this.goCanvasUI.transform.Find( "Tutorial/Filter" ).gameObject;
		this.goTutorialFilter.GetComponent<MC_DrawStyle>().hide();
		this.goTutorialFilter.GetComponent<Canvas>().sortingLayerName = "FG";
		this.goTutorialFilter.SetActive( false );


		// The OK button sits at x 0 and the retry button at x 200, both at y -440. The retry
		// button stays hidden until _drawOnemoreButton decides whether a retry is possible.
		GameObject objOkButton = GX_ugUtility.createButton_none(
			"OkButton",
			this.goLayout,
			Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Common", "_UI_Dialog_S_Button_No.png" ),
			this._onClick
			);
		objOkButton.transform.localPosition = new Vector3( 0f, -440f, 0f );
		objOkButton.GetComponent<Button>().transition = Selectable.Transition.Animation;
		objOkButton.AddComponent<Animator>();
		objOkButton.GetComponent<Animator>().runtimeAnimatorController = (RuntimeAnimatorController)Instantiate(SingletonMono<ResourceMng>.getInstance.getResource( "Button_Animation" ));
		
		//ボタンテキスト
		this.goOkButton = GX_ugUtility.createText( "Text", objOkButton,
		                                              kFont,
		                                              BUTTON_TEXT_SKIP,
		                                              32,
		                                              new Color( 1f,0.584313f,0f ),
		                                              FontStyle.Normal,
		                                              0.5f,
		                                              TextAnchor.MiddleCenter,
		                                              null, true );
		this.goOkButton.AddComponent<UnityEngine.UI.Outline>();
		this.goOkButton.GetComponent<UnityEngine.UI.Outline>().effectColor = new Color( 0f,0.196078f,0.392156f );
		this.goOkButton.GetComponent<UnityEngine.UI.Outline>().effectDistance   = new Vector2( 1f,1f );
		
		GX_ugUtility.addContentSizeFitter( this.goOkButton, UnityEngine.UI.ContentSizeFitter.FitMode.PreferredSize, UnityEngine.UI.ContentSizeFitter.FitMode.PreferredSize );
		

		
		GameObject objQuestButton = GX_ugUtility.createButton_none(
			"QuestButton",
			this.goLayout,
			Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Common", "_UI_Dialog_S_Button_No.png" ),
			this._onQuestClick
			);
		objQuestButton.transform.localPosition = new Vector3( 200f, -440f, 0f );
		objQuestButton.GetComponent<Button>().transition = Selectable.Transition.Animation;
		objQuestButton.AddComponent<Animator>();
		objQuestButton.GetComponent<Animator>().runtimeAnimatorController = (RuntimeAnimatorController)Instantiate(SingletonMono<ResourceMng>.getInstance.getResource( "Button_Animation" ));
		
		//ボタンテキスト
		this.goQuestButton = GX_ugUtility.createText( "Text", objQuestButton,
		                                                 kFont,
		                                                 "もう１回",
		                                                 32,
		                                                 new Color( 1f,0.584313f,0f ),
		                                                 FontStyle.Normal,
		                                                 0.5f,
		                                                 TextAnchor.MiddleCenter,
		                                                 null, true );
		this.goQuestButton.AddComponent<UnityEngine.UI.Outline>();
		this.goQuestButton.GetComponent<UnityEngine.UI.Outline>().effectColor = new Color( 0f,0.196078f,0.392156f );
		this.goQuestButton.GetComponent<UnityEngine.UI.Outline>().effectDistance   = new Vector2( 1f,1f );
		
		GX_ugUtility.addContentSizeFitter( this.goQuestButton, UnityEngine.UI.ContentSizeFitter.FitMode.PreferredSize, UnityEngine.UI.ContentSizeFitter.FitMode.PreferredSize );

		objQuestButton.SetActive(false);

		// Releases the FriendList resource key now that the instance exists; _createFriendSelect
		// loads a different prefab under the same key.
		SingletonMono<ResourceMng>.getInstance.unload( "FriendList" );	

		// The quest and material bundles are unloaded only after every sprite and the telop have
		// been taken from them.
		Singleton<AssetBundleMng>.getInstance.unload( "quest", false, false );
		Singleton<AssetBundleMng>.getInstance.unload( "material", false, false );
		
		Singleton<MC_Sound>.getInstance.loadPlayBGM( "BGM_ROOTERS", string.Empty, MC_Def.DEFAULT_FADE_TIME );
		// If the victory sound name contains a {0} placeholder, it is filled with the lowercased
		// name of the current character.
		string battleSEName = MC_QuestDef.SE_BATTLE_NAME[(int)MC_QuestDef.E_BATTLE_SE.V_BATTLE_WIN];
		if( 0 <= battleSEName.IndexOf( "{0}" ) )
		{
			battleSEName = string.Format( battleSEName, MC_Def.CHARA_NAME[MC_User.GetCharaId()].ToLower() );
		}
		Singleton<MC_Sound>.getInstance.loadAudioClip_notUnload( battleSEName );

		// A stored start voice takes priority. When none is stored, the departure voice template
		// is formatted with the current character name.
		this.sStartVoice = (string)Singleton<MC_PlayerPrefs>.getInstance.getData( MC_PlayerPrefs.E_KEY.QUEST_START_VOICE );
		if( string.IsNullOrEmpty( this.sStartVoice ) )
		{
			this.sStartVoice =   Singleton<MC_GameData>.getInstance.dicM_CharaSound["vo_departure"].SE_NAME;
			this.sStartVoice = string.Format( this.sStartVoice, MC_Def.CHARA_NAME[MC_User.GetCharaId()].ToLower() );
		}

		Singleton<MC_Sound>.getInstance.loadAudioClip_notUnload( this.sStartVoice );


		this.ePhase = E_PHASE.FRAME_WAIT;
	}

	//--------------------------------------------------------------------

	void _updateFrameWait()
	{
		this.goQuestResult.SetActive( true );
		this.goFriendRequest.SetActive( false );

		Singleton<MC_Loading>.getInstance.startFadeIn();
		this.ePhase = E_PHASE.FADE_IN;
	}

	//--------------------------------------------------------------------

	void _updateFadeIn()
	{
		// Waits for the fade-in before the result sequence starts, so its timers do not run behind
		// the fade.
		if( Singleton<MC_Loading>.getInstance.isFade() == true )
		{
			return;
		}
		
		this.ePhase = E_PHASE.RESULT;
		this.eSubResultPhase = E_SUB_RESULT_PHASE.SETUP;
	}

	//--------------------------------------------------------------------

	void _updateResult()
	{
		// While a tip, window or icon connection is drawn, the whole result step pauses. This
		// includes the GetItem updates at the end of the method.
		if( Singleton<MC_TipsMng>.getInstance.isDraw() == true ||
		    Singleton<MC_WindowMng>.getInstance.isDrawWindow() == true ||
		    Singleton<MC_IconConnect>.getInstance.isDraw() == true )
		{
			return;
		}

		// Hides the level-up telop again once its Font animation stops playing.
		if( this.goLvUPTelop.activeInHierarchy == true )
		{
			if( false == this.goLvUPTelop.transform.Find( "Font" ).GetComponent<Animation>().isPlaying )
			{
				this.goLvUPTelop.SetActive( false );
			}
		}
		
		switch( this.eSubResultPhase )
		{
		case E_SUB_RESULT_PHASE.SETUP :
			// Resets the reveal counter and scroll targets and computes the gauge run. For
			// example, going from level 5 with EXP 150 in 100–200 to level 7 with EXP 330 in
			// 300–400 gives nLvUpCountMax 2. The gauge then runs 0.5→1, wraps to level 6 for 0→1,
			// and ends on level 7 at 0→0.3.
			this.nOpenGetItemCount = 0;
			this.fGetItemNormalizedPosYStart = this.fGetItemNormalizedPosYEnd = 1f;
			
			this.nLvUpCountMax = Singleton<MC_GameMaster>.getInstance.cUserEventQuestUStatus.LV - this.cUStatus.LV;
			this.fAfterExp = Singleton<MC_GameMaster>.getInstance.cUserEventQuestUStatus.EXP;
			this.fAfterBeginExp = Singleton<MC_GameMaster>.getInstance.cUserEventQuestUStatus.BEGIN_EXP;
			this.fAfterEndExp = Singleton<MC_GameMaster>.getInstance.cUserEventQuestUStatus.END_EXP;
			this.nLvUpCount = 0;
			this.fMoveStartTime = Time.time;
			
			// When both bounds of the before status are zero, the gauge stays empty for the whole
			// animation.
			if( this.cUStatus.END_EXP == 0 && this.cUStatus.BEGIN_EXP == 0 )
			{
				this.fExpStart = this.fExpEnd = 0f;
			}
			else
			{
				if( 0 < (this.cUStatus.END_EXP-this.cUStatus.BEGIN_EXP) )
				{
					this.fExpStart = (this.cUStatus.EXP-this.cUStatus.BEGIN_EXP) / (float)(this.cUStatus.END_EXP-this.cUStatus.BEGIN_EXP);
				}
				else
				{
					this.fExpStart = 0f;
				}

				if( this.nLvUpCountMax == 0 )
				{
					if( 0f < (this.fAfterEndExp-this.fAfterBeginExp) )
					{
						this.fExpEnd = (this.fAfterExp-this.fAfterBeginExp) / (float)(this.fAfterEndExp-this.fAfterBeginExp);
					}
					else
					{
						this.fExpEnd = 0f;
					}
				}
				else
				{
					// With at least one level-up, the first segment always fills to the end of the
					// bar.
					this.fExpEnd = 1f;
				}
			}


			this.eSubResultPhase = E_SUB_RESULT_PHASE.LV_UP;
			break;

		case E_SUB_RESULT_PHASE.LV_UP :
			// fRate keeps growing past 1, but Mathf.Lerp clamps its third argument, so the gauge
			// holds at fExpEnd until the step changes.
			float fRate = (Time.time-this.fMoveStartTime) / MOVE_TIME;
			this.goQuestResult.transform.Find( "QuestInfo/Info/PlayerStatus/EXP_Bar/Bar/GaugeBack/Gauge" ).GetComponent<RectTransform>().localScale = new Vector3( Mathf.Lerp(this.fExpStart,this.fExpEnd,fRate),1f,1f );
			if( MOVE_TIME <= fRate )
			{
				// Once all wraps are shown, the final level is drawn. The sequence goes to the
				// item reveal, or straight to the release checks when there are no items.
				if( this.nLvUpCountMax <= this.nLvUpCount )
				{
					this._drawStatusValue();
					if( this.listGetItem == null || this.listGetItem.Count == 0 )
					{
						this.eSubResultPhase = E_SUB_RESULT_PHASE.RELEASE_CHARA;
						this.goOkButton.GetComponent<UnityEngine.UI.Text>().text = BUTTON_TEXT_OK;
					}
					else
					{
						this.eSubResultPhase = E_SUB_RESULT_PHASE.GET_CARD;
					}
				}
				else
				{
					// Starts the next wrap: the gauge restarts from empty, and the end fraction is
					// the final one only when this is the last wrap.
					this.nLvUpCount++;
					this.fExpStart = 0f;
					if( this.nLvUpCountMax <= this.nLvUpCount )
					{
						if( 0f < (this.fAfterEndExp-this.fAfterBeginExp) )
						{
							this.fExpEnd = (this.fAfterExp-this.fAfterBeginExp) / (float)(this.fAfterEndExp-this.fAfterBeginExp);
						}
						else
						{
							this.fExpEnd = 0f;
						}
					}
					else
					{
						this.fExpEnd = 1f;
					}
					
					MC_BattleMaster.playM_BattleSound( MC_QuestDef.E_BATTLE_SE.V_LV_UP, 0 );
					this.goLvUPTelop.SetActive( true );
					
					this.fMoveStartTime = Time.time;
					// Increments the displayed level. _drawStatusValue later compares it with the
					// after-quest level.
					this.cUStatus.LV++;
					this.goQuestResult.transform.Find( "QuestInfo/Info/PlayerStatus/EXP_Bar/Lv/Value" ).GetComponent<UnityEngine.UI.Text>().text = this.cUStatus.LV.ToString();
				}
			}
			break;
			
		case E_SUB_RESULT_PHASE.GET_CARD :
			// fMoveStartTime still comes from the gauge, which took at least a second, so the
			// first item opens on the first frame here. Later items open GET_ITEM_OPEN_TIME apart.
			float fRate2 = (Time.time-this.fMoveStartTime) / GET_ITEM_OPEN_TIME;
			this.goQuestResult.transform.Find( "DropItem/Item" ).GetComponent<UnityEngine.UI.ScrollRect>().verticalNormalizedPosition = MC_Math.getBezPoint( this.fGetItemNormalizedPosYStart, this.fGetItemNormalizedPosYEnd, this.fGetItemNormalizedPosYEnd, fRate2 );
			if( 1f < fRate2 )
			{
				// After the last item is opened, the step waits for that item's animation instead
				// of opening more.
				if( this.listGetItem.Count <= this.nOpenGetItemCount )
				{
					this.eSubResultPhase = E_SUB_RESULT_PHASE.GET_CARD_WAIT;
					break;
				}
				
				this.fGetItemNormalizedPosYStart = this.fGetItemNormalizedPosYEnd;
				// From index 10 on, every fifth index moves the scroll target down by one over the
				// row count minus 2. For example, 23 items give ceil(4.6) = 5, so the target steps
				// 1→0.667 at index 10, →0.333 at 15 and →0 at 20.
				if( 10 <= this.nOpenGetItemCount && this.nOpenGetItemCount%5 == 0 )
				{
					this.fGetItemNormalizedPosYStart = this.goQuestResult.transform.Find( "DropItem/Item" ).GetComponent<UnityEngine.UI.ScrollRect>().verticalNormalizedPosition;
					this.fGetItemNormalizedPosYEnd -= 1f / ((Mathf.Ceil(this.listGetItem.Count / 5f) - 2));
					Debug.Log( this.listGetItem.Count + " : " + this.nOpenGetItemCount + " : " + this.fGetItemNormalizedPosYStart + " : " + this.fGetItemNormalizedPosYEnd );
				}
				
				this.fMoveStartTime = Time.time;
				this.listGetItem[this.nOpenGetItemCount].open();
				this.nOpenGetItemCount++;
			}
			break;
			
		case E_SUB_RESULT_PHASE.GET_CARD_WAIT :
			// Waits until the last opened item reaches state 4, meaning all of its particles have
			// stopped.
			if( this.listGetItem[this.nOpenGetItemCount-1].eState < 4 )
			{
				break;
			}
			
			this._checkReleaseChara();
			break;

		// Each call shows the next character navigation. Once the list is empty, it moves on to
		// the area check.
		case E_SUB_RESULT_PHASE.RELEASE_CHARA :
			this._checkReleaseChara();
			break;
			
		// Both states wait for the current window to close, then show the next special dialog or
		// start the scroll back to the top.
		case E_SUB_RESULT_PHASE.RELEASE_AREA :
			if( Singleton<MC_WindowMng>.getInstance.isDrawWindow() == true )
			{
				return;
			}
			this._checkSpWindow();
			break;
			
		case E_SUB_RESULT_PHASE.SP_WINDOW :
			if( Singleton<MC_WindowMng>.getInstance.isDrawWindow() == true )
			{
				return;
			}
			this._checkSpWindow();
			break;
			
		case E_SUB_RESULT_PHASE.GET_CARD_MOVE :
			// Scrolls back to the top over GET_ITEM_OPEN_TIME. With more than 10 items, the
			// ScrollRect is then enabled and placed at the top so the player can scroll.
			fRate2 = (Time.time-this.fMoveStartTime) / GET_ITEM_OPEN_TIME;
			this.goQuestResult.transform.Find( "DropItem/Item" ).GetComponent<UnityEngine.UI.ScrollRect>().verticalNormalizedPosition = MC_Math.getBezPoint( this.fGetItemNormalizedPosYStart, this.fGetItemNormalizedPosYEnd, this.fGetItemNormalizedPosYEnd, fRate2 );
			if( 1f < fRate2 )
			{
				if( 10 < this.listGetItem.Count )
				{
					this.goQuestResult.transform.Find( "DropItem/Item" ).GetComponent<UnityEngine.UI.ScrollRect>().enabled = true;
					this.goQuestResult.transform.Find( "DropItem/Item" ).GetComponent<UnityEngine.UI.ScrollRect>().verticalNormalizedPosition = 1f;
				}
				this.eSubResultPhase = E_SUB_RESULT_PHASE.RESULT_WAIT;
			}
			break;

		// These states do nothing per frame; _onClick moves them on.
		case E_SUB_RESULT_PHASE.RESULT_WAIT :
			break;

		case E_SUB_RESULT_PHASE.FRIEND_REQUEST :
			break;
		}
		

		// Every item advances its own state every frame, including items that are not yet opened,
		// which stay in state 0.
		for( int i=0; i<this.listGetItem.Count; i++ )
		{
			this.listGetItem[i].update();
		}
	}

	//--------------------------------------------------------------------

	void _updateFadeTutorial()
	{
		// Waits for the filter's show animation, then starts the tutorial navigation and the
		// name-entry steps.
		if( this.goTutorialFilter.GetComponent<MC_DrawStyle>().isDrawAnim() == true )
		{
			return;
		}
		Singleton<MC_Navigation>.getInstance.drawNavigation( "TutorialSecond01", string.Empty, false );
		
		this.eSubTutorialPhase = E_SUB_TUTORIAL_PHASE.START_TALK;
		this.ePhase = E_PHASE.TUTORIAL;
	}

	//--------------------------------------------------------------------

	void _updateTutorial()
	{
		// Each tutorial step waits for navigation loading, tips and windows to finish. That is how
		// the name-input window and its result windows hold the flow at INPUT_NAME.
		if( Singleton<MC_Navigation>.getInstance.isLoading() == true || Singleton<MC_TipsMng>.getInstance.isDraw() == true || Singleton<MC_WindowMng>.getInstance.isDrawWindow() == true )
		{
			return;
		}


		switch( this.eSubTutorialPhase )
		{
		case E_SUB_TUTORIAL_PHASE.START_TALK :
			// Opens the name input window with _onNameEntry as its handler.
			Singleton<AnalyticsMng>.getInstance.SendAnalytics(AnalyticsMng.eEventName.SetUserName);
			Singleton<MC_WindowMng>.getInstance.addLoadPrefab( MC_WindowMng.E_ADD_MODE.CHANGE, "Win_NameInput", "Graphics/Common/Prefab/", null, null, null, this._onNameEntry, null );
			this.eSubTutorialPhase = E_SUB_TUTORIAL_PHASE.INPUT_NAME;
			break;
			
		case E_SUB_TUTORIAL_PHASE.INPUT_NAME :
			// Runs only after the window manager reports no open window, meaning the name flow is
			// over.
			Singleton<AnalyticsMng>.getInstance.SendAnalytics(AnalyticsMng.eEventName.SetUserNameEnd);
			Singleton<MC_Navigation>.getInstance.drawNavigation( "TutorialSecondEnd", string.Empty, false );
			this.eSubTutorialPhase = E_SUB_TUTORIAL_PHASE.END_TALK;
			break;

		case E_SUB_TUTORIAL_PHASE.END_TALK :
			// The fade-out leads to _updateFadeOut and the home scene.
			Singleton<MC_Loading>.getInstance.startFadeOut();
			this.ePhase = E_PHASE.FADE_OUT;
			break;
		}
	}
	
	//--------------------------------------------------------------------

	void _updateFadeOut()
	{
		// After the fade, the extra result text is cleared so a later result screen does not show
		// it again.
		if( Singleton<MC_Loading>.getInstance.isFade() == true )
		{
			return;
		}
		Singleton<MC_GameMaster>.getInstance.sClearUserExResult = string.Empty;
		Singleton<MC_GameMain>.getInstance.changeScene( MC_GameMain.E_SCENE.HOME );
	}

	//--------------------------------------------------------------------

	void _drawStatusValue()
	{
		if( Singleton<MC_GameMaster>.getInstance.cUserEventQuestUStatus.LV != this.cUStatus.LV ) {
			MC_BattleMaster.playM_BattleSound( MC_QuestDef.E_BATTLE_SE.V_LV_UP, 0 );
			this.goLvUPTelop.SetActive( true );
		}

		this.cUStatus.LV = Singleton<MC_GameMaster>.getInstance.cUserEventQuestUStatus.LV;
		this.goQuestResult.transform.Find( "QuestInfo/Info/PlayerStatus/EXP_Bar/Lv/Value" ).GetComponent<UnityEngine.UI.Text>().text = this.cUStatus.LV.ToString();
		this.goQuestResult.transform.Find( "QuestInfo/Info/NextLv/Value" ).gameObject.SetActive( true );
	}
	
	//--------------------------------------------------------------------
	
	void _checkReleaseChara()
	{
		// Returns for every sub phase declared after RELEASE_CHARA, following the enum order.
		if( E_SUB_RESULT_PHASE.RELEASE_CHARA < this.eSubResultPhase )
		{
			return;
		}
		this.goOkButton.GetComponent<UnityEngine.UI.Text>().text = BUTTON_TEXT_OK;
		// Shows one navigation per call and removes that id. The state stays RELEASE_CHARA, so the
		// next frame shows the next one.
		if( 0 < this.listReleaseCharaId.Count )
		{
			Singleton<MC_Navigation>.getInstance.drawNavigation(
				"QuestResult",
				this.listReleaseCharaId[0].ToString(),
				false
				);
			this.listReleaseCharaId.RemoveAt( 0 );
			this.eSubResultPhase = E_SUB_RESULT_PHASE.RELEASE_CHARA;
		}
		else
		{
			this._checkReleaseArea();
		}
	}
	
	//--------------------------------------------------------------------
	
	void _checkReleaseArea()
	{
		// The phase is set before the check, so RELEASE_AREA handles the next frame whether or not
		// a window opens.
		this.eSubResultPhase = E_SUB_RESULT_PHASE.RELEASE_AREA;

		// The new-area window appears only when the after-quest quest exists and its AREA_ID is
		// greater than the stored quest's AREA_ID.
		if( Singleton<MC_GameMaster>.getInstance.cUserEventQuestUQuest != null &&
			this.cUQuest.AREA_ID < Singleton<MC_GameMaster>.getInstance.cUserEventQuestUQuest.AREA_ID )
		{
			Dictionary<string, string> kDictionary = new Dictionary<string, string>();
			kDictionary.Add( MC_WindowMng.KEY_TITLE, string.Empty );
			kDictionary.Add( MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get( "Message_New_QuestArea" ) );
			kDictionary.Add( MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get( "Close" ) );
			Singleton<MC_WindowMng>.getInstance.addCommonPrefab( MC_WindowMng.E_ADD_MODE.CHANGE, "Win_ReBattleRetire", kDictionary, MC_WindowMng.E_BTN_TYPE.ONE, 0.0f, null, null, this._onWindowClick, null );
		}
	}
	
	//--------------------------------------------------------------------
	
	void _checkSpWindow()
	{
		this.goOkButton.GetComponent<UnityEngine.UI.Text>().text = BUTTON_TEXT_OK;
		// Shows and removes one special dialog per call. SP_WINDOW calls back here after each
		// window closes until the list is empty.
		if( Singleton<MC_GameMaster>.getInstance.cClearUserLDialog != null &&
			0 < Singleton<MC_GameMaster>.getInstance.cClearUserLDialog.Count )
		{
			Dictionary<string, string> kDictionary = new Dictionary<string, string>();
			kDictionary.Add( MC_WindowMng.KEY_TITLE, Singleton<MC_GameMaster>.getInstance.cClearUserLDialog[0].TITLE );
			kDictionary.Add( MC_WindowMng.KEY_MESSAGE, Singleton<MC_GameMaster>.getInstance.cClearUserLDialog[0].DESCRIPTION );
			kDictionary.Add( MC_WindowMng.KEY_C_BTN, "ＯＫ" );
			kDictionary.Add( MC_WindowMng.KEY_SE_C_CLICK, "ClickSound_OK" );
			Singleton<MC_WindowMng>.getInstance.addCommonPrefab( MC_WindowMng.E_ADD_MODE.CHANGE, "Win_SpDialog", kDictionary, MC_WindowMng.E_BTN_TYPE.ONE, 0.0f, this._onWindowClick, this._onWindowClick, this._onWindowClick, null );
			Singleton<MC_GameMaster>.getInstance.cClearUserLDialog.RemoveAt( 0 );
			this.eSubResultPhase = E_SUB_RESULT_PHASE.SP_WINDOW;
		}
		else
		{
			// With no dialogs left, the scroll goes from its current position back to the top.
			this.fGetItemNormalizedPosYStart = this.goQuestResult.transform.Find( "DropItem/Item" ).GetComponent<UnityEngine.UI.ScrollRect>().verticalNormalizedPosition;
			this.fGetItemNormalizedPosYEnd = 1f;
			this.fMoveStartTime = Time.time;
			this.eSubResultPhase = E_SUB_RESULT_PHASE.GET_CARD_MOVE;
		}
	}
	
	//--------------------------------------------------------------------
	
	void _createRetryDialog()
	{
		int nUseStamina = this.cL_TempPrepare.USE_STAMINA;
		int nNowStamina = MC_User.GetUserStamina();
		// For a non-event quest, a user at or below the configured level limit pays no stamina.
		// The setting must parse as an integer when it is present.
		if( this.cL_TempPrepare.IS_EVENT == 0 )
		{
			//非イベントの場合
			string sLimitLv = Singleton<MC_CommonSetting>.getInstance.Get( "NO_STM_USER_LV_LIMIT" );
			if( string.IsNullOrEmpty( sLimitLv ) == false )
			{
				int nLimitLv = int.Parse( sLimitLv );
				if( MC_User.GetUserLevel() <= nLimitLv )
				{
					//0にして消費しない
					nUseStamina = 0;
				}
			}
		}
		
		Dictionary<string, string> kDictionary = new Dictionary<string, string>();
		kDictionary.Add( MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get( "QuestResultRetry_DialogTitle" ) );
		// For example, 30 current stamina and a cost of 10 shows "30 ⇒ 20".
		kDictionary.Add( MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get( "QuestResultRetry_DialogMessage" ) + "\n消費スタミナ\n" + nNowStamina + " ⇒ " + (nNowStamina - nUseStamina).ToString() + "\n" );
		kDictionary.Add( MC_WindowMng.KEY_L_BTN, Singleton<MC_CommonText>.getInstance.Get( "No" ) );
		kDictionary.Add( MC_WindowMng.KEY_R_BTN, Singleton<MC_CommonText>.getInstance.Get( "Yes" ) );
		
		// Both handlers are _onWindowClick, which identifies this window by the name
		// "Win_Retry_Quest".
		Singleton<MC_WindowMng>.getInstance.addCommonPrefab( MC_WindowMng.E_ADD_MODE.CHANGE, "Win_Retry_Quest", kDictionary, MC_WindowMng.E_BTN_TYPE.TWO, 0.0f, this._onWindowClick, this._onWindowClick, null, null );
	}

	//--------------------------------------------------------------------
	
	void _createRecoveryDialog()
	{
		Dictionary<string, string> kDictionary = new Dictionary<string, string>();
		
		kDictionary.Add( MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get( "Message_NonStamina" ) );
		kDictionary.Add( MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get( "QuestResultRetry_DialogMessage" ) + "\n" + Singleton<MC_CommonText>.getInstance.Get("Message_QuestMikuCoin", MC_User.GetUserStone().ToString()));
		kDictionary.Add( MC_WindowMng.KEY_L_BTN, Singleton<MC_CommonText>.getInstance.Get( "Cancel" ) );
		kDictionary.Add( MC_WindowMng.KEY_R_BTN, Singleton<MC_CommonText>.getInstance.Get( "Recovery" ) );
		
		Singleton<MC_WindowMng>.getInstance.addCommonPrefab( MC_WindowMng.E_ADD_MODE.CHANGE, "Win_Stm_Lack_Recovery", kDictionary, MC_WindowMng.E_BTN_TYPE.TWO, 0.0f, this._onWindowClick, this._onWindowClick, null, null );
	}
	
	//--------------------------------------------------------------------
	
	void _createFriendSelect()
	{
		// Returns if the friend select is already showing, so a second confirmation cannot rebuild
		// it.
		if( this.eSubFriendPhase == E_SUB_FRIEND_PHASE.FRIEND_SELECT )
		{
			return;
		}
		this.eSubFriendPhase = E_SUB_FRIEND_PHASE.FRIEND_SELECT;
		GameObject objRequest = this.goLayout.transform.Find( "FriendRequest" ).gameObject;
		objRequest.SetActive( false );
		// Hides the request panel and both buttons through their parent objects while the friend
		// list is showing.
		this.goOkButton.transform.parent.gameObject.SetActive( false );
		this.goQuestButton.transform.parent.gameObject.SetActive( false );
		
		Singleton<MC_GameMaster>.getInstance.TargetMode = FriendMode.StageSelect;
		// Reuses an existing instance. A destroyed one compares equal to null in Unity, so after
		// OnBackButtonClick destroys it a new one is instantiated.
		if( this.goFriendSelect == null )
		{
			this.goFriendSelect = (GameObject)Instantiate(SingletonMono<ResourceMng>.getInstance.load( "FriendList", "Graphics/Result/Prefab/FriendList2" ));
			this.goFriendSelect.transform.SetParent( this.goLayout.transform );
			this.goFriendSelect.transform.localScale = Vector3.one;
			this.goFriendSelect.name = "FriendSelect";
		}
		else
		{
			this.goFriendSelect.SetActive( true );
		}
		
		// Releases the resource key; the instance stays alive.
		SingletonMono<ResourceMng>.getInstance.unload( "FriendList" );
	}
	
	//--------------------------------------------------------------------
	
	public void _createFriendInfo()
	{
		// Acts only from the friend select or the friend request panel, and hides whichever of the
		// two is showing.
		if(eSubFriendPhase != E_SUB_FRIEND_PHASE.FRIEND_SELECT && eSubFriendPhase != E_SUB_FRIEND_PHASE.FRIEND_REQUEST)
		{
			return;
		}
		this.eSubFriendPhase = E_SUB_FRIEND_PHASE.FRIEND_INFO;
		GameObject objRequest = this.goLayout.transform.Find( "FriendRequest" ).gameObject;
		if( this.goFriendSelect != null )
		{
			this.goFriendSelect.SetActive( false );
		}
		else
		{
			objRequest.SetActive( false );
			this.goOkButton.transform.parent.gameObject.SetActive( false );
			this.goQuestButton.transform.parent.gameObject.SetActive( false );
		}

		// Shows the background Stand object while friend info is open; OnBackButtonClick hides it
		// again.
		this.goBgCanvas.transform.Find("Stand").gameObject.SetActive(true);
		
		// Reuses or recreates the info panel, stretched to fill its parent through a zero
		// sizeDelta.
		if( this.goFriendInfo == null )
		{
			this.goFriendInfo = (GameObject)Instantiate(SingletonMono<ResourceMng>.getInstance.load( "FriendInfo", "Graphics/Home/Prefab/FriendInfo" ));
			this.goFriendInfo.transform.SetParent( this.goLayout.transform );
			this.goFriendInfo.transform.localScale = Vector3.one;
			this.goFriendInfo.GetComponent<RectTransform>().sizeDelta = new Vector2( 0, 0 );
			this.goFriendInfo.name = "FriendInfo";

			SingletonMono<ResourceMng>.getInstance.unload( "FriendInfo" );
		}
		else
		{
			this.goFriendInfo.SetActive( true );
		}
	}

	public void _drawOnemoreButton()
	{
		// Does nothing when no prepare row exists, leaving cL_TempPrepare and the button
		// unchanged.
		List<L_TEMP_PREPARE> kL_tempPrepareList = Singleton<MC_LocalData>.getInstance.loadData<L_TEMP_PREPARE>(null,MC_LocalData.E_CONDITION.AND);
		if (kL_tempPrepareList != null && kL_tempPrepareList.Count > 0)
		{
			this.cL_TempPrepare = kL_tempPrepareList[0];
			// The retry button is hidden when stamina is short and no stones remain, or when the
			// card or costume count exceeds the current maximum. Otherwise it is shown.
			if (MC_User.GetUserStamina() < this.cL_TempPrepare.USE_STAMINA && MC_User.GetUserStone() <=  0)
			{
				//スタミナが足りず石も持っていない場合
				this.goQuestButton.transform.parent.gameObject.SetActive(false);
			}
			else if (MC_User.GetUserCardMax() < this.cL_TempPrepare.USER_CARD_CNT)
			{
				//ユーザーカード最大枚数より多いとき(カードの進化があったときなど)
				this.goQuestButton.transform.parent.gameObject.SetActive(false);
			}
			else if (MC_User.GetUserCostumeMax() < this.cL_TempPrepare.USER_COSTUME_CNT)
			{
				//ユーザーコスチューム最大枚数より多いとき(コスチュームの進化があったときなど)
				this.goQuestButton.transform.parent.gameObject.SetActive(false);
			}
			else
			{
				this.goQuestButton.transform.parent.gameObject.SetActive(true);
			}

			
			Dictionary<string, object> condition = new Dictionary<string, object>();
			// The event lookup uses the prepare row's AREA_ID as the EVENT_ID condition.
			condition.Add("EVENT_ID", kL_tempPrepareList[0].AREA_ID);
			List<M_EVENT> kEventData = Singleton<MC_LocalData>.getInstance.loadData<M_EVENT>(condition, MC_LocalData.E_CONDITION.AND);
			
			// Hides the button when a positive remaining count minus one is below 1. For example,
			// 1 hides it, while 2 leaves it alone.
			if(kEventData != null && 0 < kEventData.Count && 0 < kEventData[0].REMAINING_COUNT && kEventData[0].REMAINING_COUNT-1 < 1)
			{
				//残回数が0の時
				this.goQuestButton.transform.parent.gameObject.SetActive(false);
			}
		}
	}

	public void _prepareQuest()
	{
		// Accepted only while the friend select is showing. RETRY_PREPARE then blocks further
		// calls until the callback runs.
		if( eSubFriendPhase != E_SUB_FRIEND_PHASE.FRIEND_SELECT )
		{
			return;
		}
		
		eSubFriendPhase = E_SUB_FRIEND_PHASE.RETRY_PREPARE;
		
		// Clears the local quest data before a new prepare request.
		MC_BattleMaster.removeQuestLocalData();
		// Event quests send the first user and raid boss ids; other quests send the sub id and
		// TIMEZONE instead.
		if( this.cL_TempPrepare.IS_EVENT == 1 )
		{
			PrepareEventQuestAPI cPrepareEventQuestAPI = new PrepareEventQuestAPI( this.cL_TempPrepare.AREA_ID,
			                                                                     this.cL_TempPrepare.STAGE_ID,
			                                                                     this.cL_TempPrepare.QUEST_ID,
			                                                                     this.cL_TempPrepare.DECK_ID,
			                                                                     this.cL_TempPrepare.FRIEND_ID,
			                                                                     this.cL_TempPrepare.FIRST_USER_ID,
			                                                                     this.cL_TempPrepare.USER_RAID_BOSS_ID,
			                                                                     0,
			                                                                     this._onPrepareEventQuestAPI );
			Singleton<MC_ApiMng>.getInstance.createApi( "PrepareEventQuestAPI", cPrepareEventQuestAPI );
			Singleton<MC_ApiMng>.getInstance.request( "PrepareEventQuestAPI" );
		}
		else
		{
			PrepareQuestAPI cPrepareQuestAPI = new PrepareQuestAPI( this.cL_TempPrepare.AREA_ID,
			                                                       this.cL_TempPrepare.STAGE_ID,
			                                                       this.cL_TempPrepare.QUEST_ID,
			                                                       this.cL_TempPrepare.QUEST_SUB_ID,
			                                                       this.cL_TempPrepare.DECK_ID,
			                                                       this.cL_TempPrepare.FRIEND_ID,
			                                                       UserSelectQuestInfo.TIMEZONE,
			                                                       0,
			                                                       this._onPrepareQuestAPI );
			Singleton<MC_ApiMng>.getInstance.createApi( "PrepareQuestAPI", cPrepareQuestAPI );
			Singleton<MC_ApiMng>.getInstance.request( "PrepareQuestAPI" );
		}
	}
	
	private void _resultCheckPrepareQuest()
	{
		// The limit flag is read only for event quests. For other quests it stays 0, so neither
		// limit case applies.
		int nStatus;
		int nLimitError = 0;
		
		if (this.cL_TempPrepare.IS_EVENT == 1)
		{
			nStatus = Singleton<MC_GameMaster>.getInstance.nEventQuestStatus;
			nLimitError = Singleton<MC_GameMaster>.getInstance.nQuestLimitFlag;
		}
		else
		{
			nStatus = Singleton<MC_GameMaster>.getInstance.nQuestStatus;
		}

		UnityEngine.Events.UnityAction kAction = null;

		switch (nLimitError)
		{
		case 1:
			//制限にひっかっかていない
			break;

		case 2:
			//クエスト所持制限にひっかかった
			kAction = () =>
			{
				Singleton<MC_GameMain>.getInstance.changeScene(MC_GameMain.E_SCENE.TITLE);
			};

			this._createErrorDialog( 0, Singleton<MC_CommonText>.getInstance.Get( "MessageQuestLimitTitle" ), Singleton<MC_CommonText>.getInstance.Get( "MessageQuestLimitError" ),1,kAction,null, "MessageQuestLimitTitle" );

			break;
		}

		// Limit value 2 shows its dialog and stops; the status code is not checked.
		if (nLimitError == 2)
		{
			return;
		}

		// Status 0 starts the quest and 1 opens the recovery dialog. Statuses 2, 5 and 6 open
		// error windows whose names route the close to _onWindowClick, and any other value does
		// nothing.
		switch (nStatus)
		{
		case 0:
			this._startApi();
			break;
		case 1:
			this._createRecoveryDialog();
			break;
		case 2:
			this._createErrorDialog( 0, Singleton<MC_CommonText>.getInstance.Get( "EndEvent" ), Singleton<MC_CommonText>.getInstance.Get( "OverTimeEvent" ), 1 ,kAction, null, "Win_EndEvent"  );
			break;
		case 5:
			this._createErrorDialog( 0, Singleton<MC_CommonText>.getInstance.Get( "MessageQuestLimitTitle" ), Singleton<MC_CommonText>.getInstance.Get( "MessageQuestLimitError" ), 1 ,kAction, null, "Message_QuestLimitNg" );
			break;
		case 6:
			//１日のクエスト上限回数に達した場合
			this._createErrorDialog( 0, Singleton<MC_CommonText>.getInstance.Get( "MessageQuestOneDayLimitTitle" ), Singleton<MC_CommonText>.getInstance.Get( "MessageQuestOneDayLimitError" ), 1 ,kAction, null, "Message_QuestOneDayLimitNg" );
			break;
		}
	}
	
	private void _startApi()
	{
		// Guards against starting twice; the start callbacks then move the phase to WAIT or RETRY.
		if( eSubFriendPhase == E_SUB_FRIEND_PHASE.RETRY_START )
		{
			return;
		}		
		eSubFriendPhase = E_SUB_FRIEND_PHASE.RETRY_START;
		
		if (this.cL_TempPrepare.IS_EVENT == 1)
		{
			StartEventQuestAPI cStartEventQuestAPI = new StartEventQuestAPI( this.cL_TempPrepare.AREA_ID,
			                                                                this.cL_TempPrepare.STAGE_ID,
			                                                                this.cL_TempPrepare.QUEST_ID,
			                                                                this.cL_TempPrepare.FIRST_USER_ID,
			                                                                this.cL_TempPrepare.USER_RAID_BOSS_ID,
			                                                                0,
			                                                                this._onStartEventQuestAPI );
			Singleton<MC_ApiMng>.getInstance.createApi( "StartEventQuestAPI", cStartEventQuestAPI );
			Singleton<MC_ApiMng>.getInstance.request( "StartEventQuestAPI" );
		}
		else
		{
			StartQuestAPI cStartQuestAPI = new StartQuestAPI( this.cL_TempPrepare.AREA_ID,
			                                                 this.cL_TempPrepare.STAGE_ID,
			                                                 this.cL_TempPrepare.QUEST_ID,
			                                                 this.cL_TempPrepare.QUEST_SUB_ID,
			                                                 0,
			                                                 this._onStartQuestAPI );
			Singleton<MC_ApiMng>.getInstance.createApi( "StartQuestAPI", cStartQuestAPI );
			Singleton<MC_ApiMng>.getInstance.request( "StartQuestAPI" );
		}
	}
	
	//--------------------------------------------------------------------
	
	void _createErrorDialog( int eErrorDetail, string title, string message,int button,UnityEngine.Events.UnityAction action,UnityEngine.Events.UnityAction action2, string sDialogType = "" )
	{
		Dictionary<string, string> kDictionary = new Dictionary<string, string>();
		kDictionary.Add( MC_WindowMng.KEY_TITLE, title );
		kDictionary.Add( MC_WindowMng.KEY_MESSAGE, message );
		kDictionary.Add( MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get( "Close" ) );
		
		Singleton<MC_WindowMng>.getInstance.addCommonPrefab( MC_WindowMng.E_ADD_MODE.CHANGE, sDialogType, kDictionary, MC_WindowMng.E_BTN_TYPE.ONE, 0f, null, null, this._onWindowClick, null );
	}
	
	//--------------------------------------------------------------------
	
	void _RecoveryUserStaminaAPI() {
		// Requests a stamina recovery with the argument 1. _onRecoveryUserStaminaAPI continues to
		// the friend select on success.
		RecoveryUserStaminaAPI cRecoveryUserStaminaAPI = new RecoveryUserStaminaAPI( 1,
		                                                                            this._onRecoveryUserStaminaAPI );
		Singleton<MC_ApiMng>.getInstance.createApi( "RecoveryUserStaminaAPI", cRecoveryUserStaminaAPI );
		Singleton<MC_ApiMng>.getInstance.request( "RecoveryUserStaminaAPI" );
	}
	
	//--------------------------------------------------------------------
	
	IEnumerator _moveToQuestScene() {
		
		(this.goQuestButton.transform.parent.gameObject.GetComponent<UnityEngine.UI.Button>()).enabled = false;
		
		List<L_TEMP_STATUS> _listL_TempStatus = Singleton<MC_LocalData>.getInstance.loadData<L_TEMP_STATUS>( null, MC_LocalData.E_CONDITION.AND );
		if (_listL_TempStatus == null || _listL_TempStatus.Count == 0)
		{
		}
		else
		{
			_listL_TempStatus[0].QUEST_START_FLAG = 1;
			Singleton<MC_GameData>.getInstance.cL_TempStatus = _listL_TempStatus[0];
			Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_STATUS>(Singleton<MC_GameData>.getInstance.cL_TempStatus);
		}
		
		Singleton<AudioMng>.getInstance.stopBGM( 0f );
		Singleton<MC_Sound>.getInstance.loadPlaySE( this.sStartVoice );
		while( Singleton<AudioMng>.getInstance.isPlaySe() == true || Singleton<MC_ApiAssetMng>.getInstance.isConnect() == true )
		{
			yield return null;
		}
		
		Singleton<MC_Loading>.getInstance.startFadeOut();
		while( Singleton<MC_Loading>.getInstance.isFade() == true )
		{
			yield return null;
		}
		
		Singleton<MC_GameMain>.getInstance.changeScene( MC_GameMain.E_SCENE.QUEST );
	}
	
	//--------------------------------------------------------------------
	
	class GetItem
	{
		public GameObject goItem;
		public GameObject goBubbleFlash;
		public GameObject goGetItem;
		public int eState;
		public float fStartTime;
		/// <summary>
		/// Seconds the icon stays up after opening before the item image replaces it.
		/// </summary>
		public float ANIM_TIME = 0.7f;
		
		public void setup()
		{
			this.goGetItem.transform.Find( "Icon" ).gameObject.SetActive( true );
			this.goGetItem.transform.Find( "Item" ).gameObject.SetActive( false );
			this.goBubbleFlash.SetActive( false );
			this.eState = 0;
		}
		
		/// <summary>
		/// Shows the flash and plays every particle system in it, then moves to state 1 so the next
		/// update records the start time.
		/// </summary>
		public void open()
		{
			this.goGetItem.transform.Find( "Icon" ).gameObject.SetActive( true );
			this.goGetItem.transform.Find( "Item" ).gameObject.SetActive( false );
			this.goBubbleFlash.SetActive( true );
			
			MC_Master.actAllGameObject( this.goBubbleFlash, (GameObject go ) =>
			                           {
				// The component is compared through Unity's object-to-bool conversion, which is
				// true when it exists.
				if( go.GetComponent<ParticleSystem>() == true )
				{
					go.GetComponent<ParticleSystem>().Play();
				}
			}
			, true );
			this.eState = 1;
		}
		
		/// <summary>
		/// Called every frame from _updateResult while the RESULT step is not paused.
		/// </summary>
		public void update()
		{
			switch( this.eState )
			{
			case 1 :
				// The start time is taken on the frame after open, so ANIM_TIME counts from then.
				this.fStartTime = Time.time;
				this.eState = 2;
				break;
				
			case 2 :
				float fVal = (Time.time-this.fStartTime) / ANIM_TIME;
				if( 1f < fVal )
				{
					this.eState = 3;
					this.goGetItem.transform.Find( "Icon" ).gameObject.SetActive( false );
					this.goGetItem.transform.Find( "Item" ).gameObject.SetActive( true );
				}
				break;
				
			case 3 :
				// Stays in state 3 while any active child particle system is still playing.
				ParticleSystem[] pList = this.goBubbleFlash.GetComponentsInChildren<ParticleSystem>();
				for( int i=0; i<pList.Length; i++ )
				{
					if( pList[i].isPlaying == true )
					{
						return;
					}
				}
				this.eState = 4;
				break;
			}
		}
		
		/// <summary>
		/// Swaps the icon for the item image at once without changing eState.
		/// </summary>
		public void skip()
		{
			this.goGetItem.transform.Find( "Icon" ).gameObject.SetActive( false );
			this.goGetItem.transform.Find( "Item" ).gameObject.SetActive( true );
		}
	}
	
	//--------------------------------------------------------------------

	private void _onClick( GameObject go )
	{
		// Clicks outside the RESULT phase are ignored; the button is identified by its object
		// name.
		if( this.ePhase != E_PHASE.RESULT )
		{
			return;
		}

		switch( go.name )
		{
		case "OkButton" :
			if( this.eSubResultPhase == E_SUB_RESULT_PHASE.LV_UP )
			{
				// Skips the gauge: the count jumps to the maximum and the bar is drawn at the
				// final fraction. The reset fMoveStartTime means the first item then opens
				// GET_ITEM_OPEN_TIME later.
				this.nLvUpCount = this.nLvUpCountMax;
				if( 0f < (this.fAfterEndExp-this.fAfterBeginExp) )
				{
					this.fExpEnd = (this.fAfterExp-this.fAfterBeginExp) / (float)(this.fAfterEndExp-this.fAfterBeginExp);
				}
				else
				{
					this.fExpEnd = 0f;
				}
				this.goQuestResult.transform.Find( "QuestInfo/Info/PlayerStatus/EXP_Bar/Bar/GaugeBack/Gauge" ).GetComponent<RectTransform>().localScale = new Vector3( this.fExpEnd, 1f, 1f );
				this.fMoveStartTime = Time.time;
				
				this._drawStatusValue();
				if( this.listGetItem == null || this.listGetItem.Count == 0 )
				{
					this.eSubResultPhase = E_SUB_RESULT_PHASE.RELEASE_CHARA;
				}
				else
				{
					this.eSubResultPhase = E_SUB_RESULT_PHASE.GET_CARD;
				}
			}
			else if( this.eSubResultPhase == E_SUB_RESULT_PHASE.GET_CARD )
			{
				// Skips the reveal: every item shows its image and the sequence goes to the
				// release checks. Items not yet opened stay in state 0.
				this.goOkButton.GetComponent<UnityEngine.UI.Text>().text = BUTTON_TEXT_OK;
				this.eSubResultPhase = E_SUB_RESULT_PHASE.RELEASE_CHARA;
				for( int i=0; i<this.listGetItem.Count; i++ )
				{
					this.listGetItem[i].skip();
				}
			}
			else if( this.eSubResultPhase == E_SUB_RESULT_PHASE.RESULT_WAIT )
			{
				// A user who has not finished the tutorial goes to the filter and name entry.
				// Everyone else sees the friend request panel with the retry button rules applied.
				if( Singleton<MC_GameData>.getInstance.cU_Status.IS_TUTORIAL_DONE == 0 )
				{
					Singleton<AnalyticsMng>.getInstance.SendAnalytics(AnalyticsMng.eEventName.TutorialResult);
					this.goTutorialFilter.GetComponent<MC_DrawStyle>().startActIn();
					this.ePhase = E_PHASE.FADE_TUTORIAL;
					
				}
				else
				{
					eSubResultPhase = E_SUB_RESULT_PHASE.FRIEND_REQUEST;
					eSubFriendPhase = E_SUB_FRIEND_PHASE.FRIEND_REQUEST;
					
					goQuestResult.SetActive( false );
					goFriendRequest.SetActive( true );

					this._drawOnemoreButton();
				}
			}
			else if( this.eSubResultPhase == E_SUB_RESULT_PHASE.FRIEND_REQUEST )
			{
				// On the friend request panel, OK fades out to the home scene through
				// _updateFadeOut.
				Singleton<MC_Loading>.getInstance.startFadeOut();
				this.ePhase = E_PHASE.FADE_OUT;
			}
			break;
		}
	}

	private void _onQuestClick( GameObject go )
	{
		// Enough stamina opens the retry confirmation; otherwise the recovery dialog opens.
		int nUseStamina = this.cL_TempPrepare.USE_STAMINA;
		int nNowStamina = MC_User.GetUserStamina();

		if( nUseStamina <= nNowStamina )
		{
			this._createRetryDialog();
		}
		else
		{
			this._createRecoveryDialog();
		}
	}

	public void OnBackButtonClick()
	{
		// From friend info, the info panel is destroyed and the view returns to the friend select
		// if one exists, or else to the request panel. The friend target id is reset to 0.
		if ( this.eSubFriendPhase == E_SUB_FRIEND_PHASE.FRIEND_INFO )
		{
			if( this.eSubFriendPhase != E_SUB_FRIEND_PHASE.WAIT )
			{
				this.eSubFriendPhase = E_SUB_FRIEND_PHASE.WAIT;
			}

			Singleton<MC_GameMaster>.getInstance.TargetFriendId = 0;
			this.goBgCanvas.transform.Find("Stand").gameObject.SetActive(false);
			Destroy( this.goFriendInfo.gameObject );
			if( this.goFriendSelect != null )
			{
				Singleton<MC_GameMaster>.getInstance.TargetMode = FriendMode.StageSelect;
				this.goFriendSelect.SetActive( true );

				this.eSubFriendPhase = E_SUB_FRIEND_PHASE.FRIEND_SELECT;
			}
			else{
				GameObject objRequest = this.goLayout.transform.Find( "FriendRequest" ).gameObject;
				objRequest.SetActive( true );
				this.goOkButton.transform.parent.gameObject.SetActive( true );

				this._drawOnemoreButton();
				Singleton<MC_GameMaster>.getInstance.TargetMode = FriendMode.QuestClear;

				this.eSubFriendPhase = E_SUB_FRIEND_PHASE.FRIEND_REQUEST;
			}
		}
		else
		{
			// From any other friend phase, the request panel and OK button are shown again, the
			// retry rules are reapplied and the friend select is destroyed.
			if( this.eSubFriendPhase != E_SUB_FRIEND_PHASE.WAIT )
			{
				this.eSubFriendPhase = E_SUB_FRIEND_PHASE.WAIT;
			}
			GameObject objRequest = this.goLayout.transform.Find( "FriendRequest" ).gameObject;
			objRequest.SetActive( true );
			this.goOkButton.transform.parent.gameObject.SetActive( true );

			this._drawOnemoreButton();
			Singleton<MC_GameMaster>.getInstance.TargetMode = FriendMode.QuestClear;
			Destroy( this.goFriendSelect.gameObject);
			this.eSubFriendPhase = E_SUB_FRIEND_PHASE.FRIEND_REQUEST;
		}
	}
	
	//--------------------------------------------------------------------
	
	private void _onWindowClick( GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType )
	{
		// Picks the branch by the window object's name. Windows not listed here, including the
		// success, error and area windows, are simply closed.
		switch( go.name )
		{
		case "Win_Retry_Quest" :
			// The button type ONE closes the window and opens the friend select; any other button
			// only closes it.
			if( eBtnType == MC_WindowMng.E_BTN_TYPE.ONE )
			{
				Singleton<MC_WindowMng>.getInstance.closeWindow(0);
				this._createFriendSelect();
			}
			else
			{
				Singleton<MC_WindowMng>.getInstance.closeWindow(0);
			}
			break;

		case "Win_Stm_Lack_Recovery" :
			// ONE starts the stamina recovery, and the window stays open until the success
			// callback closes it. Any other button closes it and clears the local quest data.
			if( eBtnType == MC_WindowMng.E_BTN_TYPE.ONE )
			{
				this._RecoveryUserStaminaAPI();
			}
			else
			{
				Singleton<MC_WindowMng>.getInstance.closeWindow(0);
				MC_BattleMaster.removeQuestLocalData();
			}
			break;
		
		//限定クエストの結果
		case "Message_QuestOneDayLimitNg":
			// After the daily limit error, the retry button is hidden.
			Singleton<MC_WindowMng>.getInstance.closeWindow(0);
			if(this.goQuestButton != null)
			{

				this.goQuestButton.transform.parent.gameObject.SetActive(false);
			}
			break;

		default :
			Singleton<MC_WindowMng>.getInstance.closeWindow(0);
			break;
		}
	}
	
	//--------------------------------------------------------------------
	
	private void _onNameEntry( GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType )
	{
		// An empty name is ignored and no request is sent.
		this.sUserName = go.GetComponent<MC_WinNameInput>().sInputName;
		if( string.IsNullOrEmpty( this.sUserName ) == true )
		{
			return;
		}
		
		SetUserNameAPI cSetUserNameAPI = new SetUserNameAPI( this.sUserName, this._onSetUserNameAPI );
		Singleton<MC_ApiMng>.getInstance.createApi( "SetUserNameAPI", cSetUserNameAPI );
		Singleton<MC_ApiMng>.getInstance.request( "SetUserNameAPI" );
	}
	
	//--------------------------------------------------------------------
	
	private void _onNameError( GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType )
	{
		// Reopens the name input with the error text in Caution and the last name. In the NG word
		// case that name was cleared to empty.
		Dictionary<string, string> kDictionary = new Dictionary<string, string>();
		kDictionary.Add( "Caution", string.Format( "{0} : {1}", Singleton<MC_CommonText>.getInstance.Get( "UserNameChange_Error" ), this.sErrorMess ) );
		kDictionary.Add( "Name", this.sUserName );
		kDictionary.Add( MC_WindowMng.KEY_MESSAGE, string.Format( "{0}\n{1} : {2}", Singleton<MC_CommonText>.getInstance.Get( "UserNameChange_SuccessMessage" ), Singleton<MC_CommonText>.getInstance.Get( "UserNameChange_UserName" ), this.sUserName ) );
		kDictionary.Add( MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get( "OK" ) );
		Singleton<MC_WindowMng>.getInstance.addLoadPrefab( MC_WindowMng.E_ADD_MODE.CHANGE, "Win_NameInput", "Graphics/Common/Prefab/", kDictionary, null, null, this._onNameEntry, null );
	}
	
	//--------------------------------------------------------------------
	
	private void _onGetAssetBundleAPI( string sKey, AssetBundle assetBundle )
	{
		// A missing bundle is only logged; _updateSetup proceeds once no connection remains.
		if( null == assetBundle )
		{
			Debug.Log( sKey + " : _onGetAssetBundleAPI Error" );
			return;
		}
	}
	
	//--------------------------------------------------------------------
	
	private void _onSetUserNameAPI( bool bSuccess )
	{
		string sTitle = string.Empty;
		string sMessage = string.Empty;
		string sLeftBtnTxt = string.Empty;
		
		Dictionary<string, string> kDictionary = new Dictionary<string, string>();
		// The branch depends on the error code stored in MC_GameMaster, not on bSuccess.
		switch( Singleton<MC_GameMaster>.getInstance.nUserNameErrCode )
		{
		case 0:
			// On success, the tutoEnd preference is saved and a success window opens. Its close
			// goes to the default branch of _onWindowClick.
			PlayerPrefs.SetInt("tutoEnd", 1);
			PlayerPrefs.Save();
			kDictionary.Add( MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get( "UserNameChange_UserName" ) );
			kDictionary.Add( MC_WindowMng.KEY_MESSAGE, string.Format( "{0}\n{1} : {2}", Singleton<MC_CommonText>.getInstance.Get( "UserNameChange_SuccessMessage" ), Singleton<MC_CommonText>.getInstance.Get( "UserNameChange_UserName" ), this.sUserName ) );
			kDictionary.Add( MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get( "OK" ) );
			Singleton<MC_WindowMng>.getInstance.addCommonPrefab( MC_WindowMng.E_ADD_MODE.CHANGE, "Win_SuccessEdit", kDictionary, MC_WindowMng.E_BTN_TYPE.ONE, 0f, null, null, this._onWindowClick, null );
			return;
			
		// Codes 2 and 3 open error windows whose close goes to _onNameError, which reopens the
		// input. Code 2 also clears the entered name.
		case 2:
			sMessage = "Win_NGWord";
			sTitle = Singleton<MC_CommonText>.getInstance.Get( "UserNameChange_UserName" ) + Singleton<MC_CommonText>.getInstance.Get( "UserNameChange_Error" );
			sLeftBtnTxt = Singleton<MC_CommonText>.getInstance.Get( "UserNameChange_NGWord" );
			this.sUserName = string.Empty;
			this.sErrorMess = Singleton<MC_CommonText>.getInstance.Get( "UserNameChange_NGWord" );
			break;
			
		case 3:
			sMessage = "Win_LengthOver";
			sTitle = Singleton<MC_CommonText>.getInstance.Get( "UserNameChange_UserName" ) + Singleton<MC_CommonText>.getInstance.Get( "UserNameChange_Error" );
			sLeftBtnTxt = Singleton<MC_CommonText>.getInstance.Get( "UserNameChange_LengthOver" );
			this.sErrorMess = Singleton<MC_CommonText>.getInstance.Get( "UserNameChange_LengthOver" );
			break;
			
		default:
			break;
		}
		
		kDictionary.Add( MC_WindowMng.KEY_TITLE, sTitle );
		kDictionary.Add( MC_WindowMng.KEY_MESSAGE, sLeftBtnTxt );
		kDictionary.Add( MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get( "OK" ) );
		Singleton<MC_WindowMng>.getInstance.addCommonPrefab( MC_WindowMng.E_ADD_MODE.CHANGE, sMessage, kDictionary, MC_WindowMng.E_BTN_TYPE.ONE, 0f, null, null, this._onNameError, null );
	}
	
	//--------------------------------------------------------------------
	
	private void _onPrepareEventQuestAPI( bool bConnect )
	{
		// The phase drops to WAIT whether or not the connection succeeded. Only a successful
		// connection goes on to the status checks.
		this.eSubFriendPhase = E_SUB_FRIEND_PHASE.WAIT;
		if( bConnect == false )
		{
			return;
		}
		
		this._resultCheckPrepareQuest();
	}
	
	//--------------------------------------------------------------------
	
	private void _onPrepareQuestAPI( bool bConnect )
	{
		this.eSubFriendPhase = E_SUB_FRIEND_PHASE.WAIT;
		if( bConnect == false )
		{
			return;
		}
		
		this._resultCheckPrepareQuest();
	}
	
	//--------------------------------------------------------------------
	
	private void _onStartEventQuestAPI( bool bConnect )
	{
		// On success, the phase becomes RETRY and the coroutine moves to the quest scene.
		this.eSubFriendPhase = E_SUB_FRIEND_PHASE.WAIT;
		if( bConnect == false )
		{
			return;
		}
		this.eSubFriendPhase = E_SUB_FRIEND_PHASE.RETRY;
		
		StartCoroutine( this._moveToQuestScene() );
	}
	//--------------------------------------------------------------------
	
	private void _onStartQuestAPI( bool bConnect )
	{
		this.eSubFriendPhase = E_SUB_FRIEND_PHASE.WAIT;
		if( bConnect == false )
		{
			return;
		}
		this.eSubFriendPhase = E_SUB_FRIEND_PHASE.RETRY;
		StartCoroutine( this._moveToQuestScene() );
	}
	
	//--------------------------------------------------------------------
	
	private void _onRecoveryUserStaminaAPI( bool bConnect )
	{
		// Only a successful recovery closes the recovery window and opens the friend select.
		if( bConnect == false )
		{
			return;
		}
		
		Singleton<MC_WindowMng>.getInstance.closeWindow(0);
		this._createFriendSelect();
	}
	
	//--------------------------------------------------------------------
	
	public void TutorialSkip()
	{
		// Jumps the result sequence to its waiting state, so the next OK press goes through the
		// RESULT_WAIT branch.
		this.eSubResultPhase = E_SUB_RESULT_PHASE.RESULT_WAIT;
	}
}
