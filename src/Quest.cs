/*
 * Runs one quest scene as a per-frame phase machine: Update dispatches on ePhase, which goes from
 * loading the saved quest tables and asset bundles, through building the map, characters, enemies,
 * items and deck, to the map walk, battles, goal and a fade-out to the next scene. During the
 * walk, eQuestState cycles from input to move to tile events, with _walk starting each step and
 * _arrive resolving the tile that was landed on. Map gimmicks and the battle call back into public
 * methods here to move the player, open doors, heal or damage the party and end a battle. Progress
 * is kept in the L_TEMP tables held as fields and written back through saveLocalData, and setup
 * reads the saved position and unfinished battle back on the next start. A clear sends the
 * gathered items to the server before the result scene, while game over and retire delete the
 * quest data and return home.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// クエスト. The map walk from the start tile to the goal, a battle with each enemy group met on
/// the way, and the clear, game over or retire at the end. The map, the characters, the enemies,
/// the deck and the effects find this component through the GameObject "Quest".
/// </summary>
public class Quest : SceneBase
{
	/// <summary>
	/// Flow: LOAD, SETUP, FADE_IN and START run once in order; QUEST alternates with BATTLE_IN,
	/// BATTLE_DECK, BATTLE and BATTLE_OUT; the quest then ends through GOAL and CLEAR, through
	/// GAMEOVER, or by retiring, and each of these ends in FADE_OUT.
	/// </summary>
	private enum E_PHASE
	{
		LOAD,			// アセットバンドル要求
		SETUP,			// 構築
		FADE_IN,		// フェードイン待ち
		START,			// 開始演出
		QUEST,			// マップ移動
		BATTLE_IN,		// バトル開始演出
		BATTLE_DECK,	// デッキ演出 (DeckEffectComplete で BATTLE へ)
		BATTLE,			// バトル
		BATTLE_OUT,		// バトル終了演出
		GOAL,			// ゴール演出
		CLEAR,			// クリア通信待ち
		GAMEOVER,		// ゲームオーバー演出
		FADE_OUT,		// フェードアウト待ち
	}

	/// <summary>
	/// Walk cycle inside the QUEST phase: INPUT turns into MOVE when a step starts, _arrive sets
	/// EVENT when the step ends, and EVENT returns to INPUT once every gimmick, telop and character
	/// has settled.
	/// </summary>
	private enum E_QUEST_STATE
	{
		INPUT,			// 移動入力待ち
		MOVE,			// 移動中
		EVENT,			// マスの演出待ち
	}

	// 各処理
	public MC_Map				cMap;
	/// <summary>
	/// Each of these parts is created in _updateSetup; most Update paths call into them, so nothing
	/// may run before SETUP has finished.
	/// </summary>
	public MC_Character			cChara;
	public MC_QuestEnemy		cEnemy;
	public MC_QuestDeck			cQuestDeck;
	public Battle				cBattle;
	public MC_BattleEffect		cBattleEffect;
	public MC_BattleCircle		cCircle;
	public MC_BattleCountDown	cBattleCountDown;
	public MC_BattleItem		cBattleItem;
	public MC_Telop				cTelop;
	public MC_QuestFryMess		cFryMess;
	public MC_QuestUI			cQuestUI;
	public MC_QuestRanking		cRankPoint;
	/// <summary>
	/// Holds the map pickups whose ids are kept in listItemId.
	/// </summary>
	private MC_QuestItem		cItem;

	// クエスト情報 (ローカルデータのテーブル)
	public L_TEMP_STAGE					cLTempStage;
	/// <summary>
	/// The same object is placed in MC_GameData by _loadTables, so changes made here, such as HP or
	/// the saved position, are seen there too.
	/// </summary>
	public L_TEMP_STATUS				cL_TempStatus;
	public List<L_TEMP_SWITCH>			cLTempSwitch;
	public List<L_TEMP_DOOR>			cLTempDoor;
	public List<L_TEMP_NPC>				cLTempNpc;
	public List<L_TEMP_GOAL>			cLTempGoal;
	public List<L_TEMP_WARP>			cLTempWarp;
	public List<L_TEMP_BREAK_TILE>		cLTempBreakTile;
	public List<L_TEMP_EFFECT_TILE>		cLTempEffectTile;
	public List<L_TEMP_DAMAGE_EFFECT>	cLTempDamageEffect;
	public List<L_TEMP_RECOVERY>		cLTempRecovery;
	public List<L_TEMP_SKILL_FLOOR>		cLTempSkillFloor;
	public List<L_TEMP_CAST_STATUS>		cLTempCastStatus;
	public List<L_TEMP_AVATAR_SKILL>	cLTempAvatarSkill;
	public List<L_TEMP_BATTLE_DAMAGED>	cLTempBattleDamaged;
	/// <summary>
	/// Rows of these private tables are found by the db index stored with each map object, so their
	/// order must not change after setup.
	/// </summary>
	private List<L_TEMP_FRIEND>			listFriend;
	private List<L_TEMP_DECK>			listDeck;
	private List<L_TEMP_SKILL>			listSkill;
	private List<L_TEMP_BATTLE_SKILL>	listBattleSkill;
	private List<L_TEMP_ENEMY>			listEnemy;
	private List<L_TEMP_ENEMY_DETAIL>	listEnemyDetail;
	private List<L_TEMP_ENEMY_DROP>		listEnemyDrop;
	private List<L_TEMP_GP>				listGp;
	private List<L_TEMP_TREASURE>		listTreasure;
	private List<L_TEMP_NOTE>			listNote;
	private List<L_TEMP_EVENT_POINT>	listEventPoint;
	private List<L_TEMP_UNLOCK_KEY>		listUnlockKey;
	private List<L_TEMP_SIGNBOARD>		listSignBoard;
	private List<L_TEMP_BONUS_SYMBOL>	listBonusSymbol;
	private List<L_TEMP_BONUS_VOLUME>	listBonusVolume;
	private List<L_TEMP_GET_ITEM>		listGetItem;
	private List<L_TEMP_TALK>			listTalk;

	/// <summary>
	/// Taken from the stage row in _updateLoad and used to build the name of the stage background
	/// bundle.
	/// </summary>
	public int						nStageId;
	/// <summary>
	/// Character id of the player avatar returned by cChara.addChara; every move, position check
	/// and goal animation refers to it.
	/// </summary>
	public int						nPlayerId;
	/// <summary>
	/// Character ids of the friends placed on F tiles; the first one is checked in
	/// isUseFriendSkill.
	/// </summary>
	public List<int>				listFriendId;
	/// <summary>
	/// Read from the BATTLE_MAX_DAMAGE common setting; it stays 0 when the setting is missing or
	/// not a number.
	/// </summary>
	public int						nMaxDamage;
	public int						nMaxScore;
	/// <summary>
	/// Scale factor below 1 for screens taller than MC_Def.SCREEN_SIZE_ASPECT, and 1 otherwise;
	/// worked out in _updateSetup.
	/// </summary>
	public float					fGraohucScaleGap;
	/// <summary>
	/// デバッグ: [0] 敵HP減らない, [1] 毒で味方HP減らない, [2] スキルボーナス加算, [3] スキルポイント加算なし,
	/// [4] 敵HP・毒無効, [5] 魔法スキル回数減らない.
	/// </summary>
	public bool[]					bDebugMode;
	/// <summary>
	/// Auto walk: while it is set and bStopFeet is clear, _updateQuest takes a step on each INPUT
	/// frame.
	/// </summary>
	public bool						bAuto;
	/// <summary>
	/// Set at a dead end and when a signboard opens, so auto walking halts until the next step
	/// clears it.
	/// </summary>
	public bool						bStopFeet;
	/// <summary>
	/// Swaps which half of the screen maps to R_UP in _onMapTap.
	/// </summary>
	public bool						bReversal;
	/// <summary>
	/// Set when MC_GameMaster.nTutorialSkip is 1; the retire window is not shown while it holds.
	/// </summary>
	public bool						bTutorialNavi;
	/// <summary>TARGET_SET_ID から TARGET_ID の一覧 (M_TARGET_SET)</summary>
	public Dictionary<int, List<int>> dicTargetSetid;

	/// <summary>
	/// Current phase; Update has no case for SETUP's successor CLEAR, so nothing is updated while
	/// the clear request is pending.
	/// </summary>
	private E_PHASE					ePhase;
	private E_QUEST_STATE			eQuestState;
	private MC_GameMain.E_SCENE		eNextScene;
	private GameObject				goWorld;
	private GameObject				goMap;
	private GameObject				goBattleEnemy;
	/// <summary>
	/// Screen parts that register through addDrawParts_quest; they are hidden at setup, shown after
	/// the fade and swapped with the battle parts at battle start and end.
	/// </summary>
	private List<GameObject>		listDrawPartsQuest;
	private List<GameObject>		listDrawPartsBattle;
	/// <summary>
	/// Names of running map gimmicks; the EVENT state waits until this list is empty.
	/// </summary>
	private List<string>			listPlayGimmick;
	/// <summary>
	/// Ids of map enemy groups still alive; an id is removed in endBattlePhase when its group is
	/// defeated.
	/// </summary>
	private List<int>				listEnemyId;
	/// <summary>
	/// Ids of pickups placed on the map; _getItem scans all of them on each arrival.
	/// </summary>
	private List<int>				listItemId;
	private int						nBattleEnemyId;
	/// <summary>
	/// Either SPEED_NORMAL or SPEED_UP; auto mode keeps SPEED_UP.
	/// </summary>
	private float					fQuestSpeed;
	/// <summary>
	/// Set when a battle retire is confirmed, so endBattlePhase leaves the quest instead of
	/// counting a win.
	/// </summary>
	private bool					bRetire;
	private int						nGoalId;
	/// <summary>
	/// Unlock keys picked up in this scene; it is sent with the event clear request.
	/// </summary>
	private int						nUnlockCount;

	/// <summary>
	/// Name given to the full-screen touch image; onClick uses it to route map taps.
	/// </summary>
	private const string			MAP_TOUCH_NAME = "MapTouch";

	/// <summary>
	/// Sets the starting state only; all tables and parts are loaded later by the LOAD and SETUP
	/// phases.
	/// </summary>
	void Awake()
	{
		// setup names this object "Quest", which every part searches for.
		setup();
		ePhase = E_PHASE.LOAD;
		eNextScene = MC_GameMain.E_SCENE.HOME;
		fQuestSpeed = MC_QuestDef.SPEED_NORMAL;
		listDrawPartsQuest = new List<GameObject>();
		listDrawPartsBattle = new List<GameObject>();
		listPlayGimmick = new List<string>();
		listFriendId = new List<int>();
		listEnemyId = new List<int>();
		listItemId = new List<int>();
		// Six flags, matching the indexes listed on the field.
		bDebugMode = new bool[6];
	}

	void Update()
	{
		// All four battle phases share _updateBattle, which switches on ePhase again.
		switch (ePhase)
		{
		case E_PHASE.LOAD:
			_updateLoad();
			break;
		case E_PHASE.SETUP:
			_updateSetup();
			break;
		case E_PHASE.FADE_IN:
			_updateFadeIn();
			break;
		case E_PHASE.START:
			_updateStart();
			break;
		case E_PHASE.QUEST:
			_updateQuest();
			break;
		case E_PHASE.BATTLE_IN:
		case E_PHASE.BATTLE_DECK:
		case E_PHASE.BATTLE:
		case E_PHASE.BATTLE_OUT:
			_updateBattle();
			break;
		case E_PHASE.GOAL:
			_updateGoal();
			break;
		case E_PHASE.GAMEOVER:
			_updateGameOver();
			break;
		case E_PHASE.FADE_OUT:
			_updateFadeOut();
			break;
		}
	}

	//--------------------------------------------------------------------
	// 読み込み

	private List<T> _load<T>() where T : new()
	{
		// A table with no saved rows gives an empty list, so later loops and finds need no null
		// checks.
		return Singleton<MC_LocalData>.getInstance.loadData<T>(null) ?? new List<T>();
	}

	private void _loadTables()
	{
		List<L_TEMP_STAGE> listStage = _load<L_TEMP_STAGE>();
		List<L_TEMP_STATUS> listStatus = _load<L_TEMP_STATUS>();
		// Uses the first saved row when there is one, otherwise the row already held by
		// MC_GameData.
		cLTempStage = 0 < listStage.Count ? listStage[0] : Singleton<MC_GameData>.getInstance.cL_TempStage;
		cL_TempStatus = 0 < listStatus.Count ? listStatus[0] : Singleton<MC_GameData>.getInstance.cL_TempStatus;
		// Writes the chosen rows back so MC_GameData and this scene share the same objects.
		Singleton<MC_GameData>.getInstance.cL_TempStage = cLTempStage;
		Singleton<MC_GameData>.getInstance.cL_TempStatus = cL_TempStatus;

		cLTempSwitch = _load<L_TEMP_SWITCH>();
		cLTempDoor = _load<L_TEMP_DOOR>();
		cLTempNpc = _load<L_TEMP_NPC>();
		cLTempGoal = _load<L_TEMP_GOAL>();
		cLTempWarp = _load<L_TEMP_WARP>();
		cLTempBreakTile = _load<L_TEMP_BREAK_TILE>();
		cLTempEffectTile = _load<L_TEMP_EFFECT_TILE>();
		cLTempDamageEffect = _load<L_TEMP_DAMAGE_EFFECT>();
		cLTempRecovery = _load<L_TEMP_RECOVERY>();
		cLTempSkillFloor = _load<L_TEMP_SKILL_FLOOR>();
		cLTempCastStatus = _load<L_TEMP_CAST_STATUS>();
		cLTempAvatarSkill = _load<L_TEMP_AVATAR_SKILL>();
		cLTempBattleDamaged = _load<L_TEMP_BATTLE_DAMAGED>();
		listFriend = _load<L_TEMP_FRIEND>();
		listDeck = _load<L_TEMP_DECK>();
		listSkill = _load<L_TEMP_SKILL>();
		listBattleSkill = _load<L_TEMP_BATTLE_SKILL>();
		listEnemy = _load<L_TEMP_ENEMY>();
		listEnemyDetail = _load<L_TEMP_ENEMY_DETAIL>();
		listEnemyDrop = _load<L_TEMP_ENEMY_DROP>();
		listGp = _load<L_TEMP_GP>();
		listTreasure = _load<L_TEMP_TREASURE>();
		listNote = _load<L_TEMP_NOTE>();
		listEventPoint = _load<L_TEMP_EVENT_POINT>();
		listUnlockKey = _load<L_TEMP_UNLOCK_KEY>();
		listSignBoard = _load<L_TEMP_SIGNBOARD>();
		listBonusSymbol = _load<L_TEMP_BONUS_SYMBOL>();
		listBonusVolume = _load<L_TEMP_BONUS_VOLUME>();
		listGetItem = _load<L_TEMP_GET_ITEM>();
		listTalk = _load<L_TEMP_TALK>();
	}

	/// <summary>
	/// 一度だけ要求する. リストに無いバンドルは要求しない.
	/// </summary>
	private void _requestAssetBundle(string sKey)
	{
		// Empty keys and keys not in the bundle list are skipped; the lookup uses the lower-case
		// key.
		if (string.IsNullOrEmpty(sKey) || !Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2.ContainsKey(sKey.ToLower()))
		{
			return;
		}
		M_ASSET_BUNDLE_LIST_2 cAsset = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[sKey.ToLower()];
		// The request is registered under the bundle name, so a bundle named by several rows is
		// requested only once.
		if (Singleton<MC_ApiAssetMng>.getInstance.isContainsKey("GetAssetBundleAPI_" + cAsset.ASSET_BUNDLE_NAME))
		{
			return;
		}
		GetAssetBundleAPI api = new GetAssetBundleAPI(cAsset, _onGetAssetBundleAPI);
		Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_" + cAsset.ASSET_BUNDLE_NAME, api);
		Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_" + cAsset.ASSET_BUNDLE_NAME);
	}

	/// <summary>
	/// Each argument is a list of asset paths, and every path goes through _requestAssetBundle,
	/// including empty ones that it skips.
	/// </summary>
	private void _requestAssetBundles(params List<string>[] listPaths)
	{
		foreach (List<string> listPath in listPaths)
		{
			listPath.ForEach(_requestAssetBundle);
		}
	}

	/// <summary>
	/// Only logs a failed load; SETUP does not wait on this callback but on the request manager no
	/// longer connecting.
	/// </summary>
	private void _onGetAssetBundleAPI(string sKey, AssetBundle assetBundle)
	{
		if (null == assetBundle)
		{
			Debug.Log(sKey + " : _onGetAssetBundleAPI Error");
		}
	}

	private void _updateLoad()
	{
		// Runs on one frame only: the tables are read, every bundle is requested and the phase
		// moves to SETUP at once.
		_loadTables();
		nStageId = cLTempStage.STAGE_ID;

		// Common quest and battle bundles, the stage resources, the stage background and the asset
		// path of every enemy, event point and map gimmick row.
		_requestAssetBundles(new List<string> { MC_QuestDef.ASSETBUNDLE_PATH_QUEST, MC_QuestDef.ASSETBUNDLE_PATH_BATTLE_PREFABS, MC_QuestDef.ASSETBUNDLE_PATH_BATTLE_EFFECT,
			MC_QuestDef.ASSETBUNDLE_PATH_UIPARTS_02, "common", cLTempStage.RESOURCES_PATH, "mc_quest_bg_" + nStageId },
			listEnemy.ConvertAll(x => x.ASSET_PATH), listEnemyDetail.ConvertAll(x => x.ASSET_PATH), listEventPoint.ConvertAll(x => x.ASSET_PATH),
			cLTempSwitch.ConvertAll(x => x.ASSET_PATH), cLTempDoor.ConvertAll(x => x.ASSET_PATH), cLTempNpc.ConvertAll(x => x.ASSET_PATH), cLTempGoal.ConvertAll(x => x.GOAL_ASSET_PATH),
			cLTempWarp.ConvertAll(x => x.IN_ASSET_PATH), cLTempWarp.ConvertAll(x => x.OUT_ASSET_PATH), cLTempBreakTile.ConvertAll(x => x.ASSET_PATH),
			cLTempEffectTile.ConvertAll(x => x.EFFECT_ASSET_PATH), cLTempDamageEffect.ConvertAll(x => x.EFFECT_ASSET_PATH), cLTempSkillFloor.ConvertAll(x => x.SKILL_ASSET_PATH));
		// スキルを持つカードのカットイン
		foreach (L_TEMP_DECK cCard in listDeck)
		{
			// Only cards with a skill and a known master row get a cut-in bundle, named after the
			// card asset path with "_cutin" added.
			if (0 < cCard.SKILL_ID && Singleton<MC_GameData>.getInstance.dicM_Card.ContainsKey(cCard.CARD_ID.ToString()))
			{
				_requestAssetBundle(Singleton<MC_GameData>.getInstance.dicM_Card[cCard.CARD_ID.ToString()].ASSET_PATH + "_cutin");
			}
		}

		// SETUP polls the request manager until every bundle request above has finished.
		ePhase = E_PHASE.SETUP;
	}

	//--------------------------------------------------------------------
	// 構築

	private void _updateSetup()
	{
		// Every part below loads from the bundles requested in _updateLoad.
		if (Singleton<MC_ApiAssetMng>.getInstance.isConnect())
		{
			return;
		}

		// Both bundles must already be loaded here; the sprites below are registered with the GAME
		// load type.
		AssetBundle cQuestBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(MC_QuestDef.ASSETBUNDLE_PATH_QUEST);
		AssetBundle cBattleBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(MC_QuestDef.ASSETBUNDLE_PATH_BATTLE_PREFABS);
		Singleton<GX_Sprite>.getInstance.add("MC_SP_Quest", cQuestBundle.LoadAssetWithSubAssets<Sprite>("MC_SP_Quest.png"), GX_Sprite.E_LOAD_TYPE.GAME);
		Singleton<GX_Sprite>.getInstance.add("MC_SP_QuestUI", cQuestBundle.LoadAssetWithSubAssets<Sprite>("MC_SP_QuestUI.png"), GX_Sprite.E_LOAD_TYPE.GAME);
		Singleton<GX_Sprite>.getInstance.add("Cutin_FirstAttack", cBattleBundle.LoadAsset<Sprite>("Cutin_FirstAttack.png"), GX_Sprite.E_LOAD_TYPE.GAME);
		Singleton<GX_Sprite>.getInstance.add("Cutin_SkillCombo", cBattleBundle.LoadAsset<Sprite>("Cutin_SkillCombo.png"), GX_Sprite.E_LOAD_TYPE.GAME);
		// One chest sprite per item rank, from BRONZE up to the last rank in the loop, named
		// Chest_m_ plus the rank number.
		for (int i = (int)MC_QuestDef.E_ITEM_RANK.BRONZE; i <= (int)MC_QuestDef.E_ITEM_RANK.MIKUCOIN; i++)
		{
			Singleton<GX_Sprite>.getInstance.add("Chest_m_" + i, cQuestBundle.LoadAsset<Sprite>("Chest_m_" + i + ".png"), GX_Sprite.E_LOAD_TYPE.GAME);
		}

		// On a missing or bad setting TryParse leaves the field at 0.
		int.TryParse(Singleton<MC_CommonSetting>.getInstance.Get("BATTLE_MAX_DAMAGE"), out nMaxDamage);
		int.TryParse(Singleton<MC_CommonSetting>.getInstance.Get("QUEST_MAX_SCORE"), out nMaxScore);
		float fAspect = (float)Screen.height / (float)Screen.width;
		// Reference aspect divided by the screen aspect when the screen is taller than the
		// reference, so parts can be scaled down to fit.
		fGraohucScaleGap = (MC_Def.SCREEN_SIZE_ASPECT < fAspect) ? MC_Def.SCREEN_SIZE_ASPECT / fAspect : 1f;
		bTutorialNavi = (1 == Singleton<MC_GameMaster>.getInstance.nTutorialSkip);
		dicTargetSetid = new Dictionary<int, List<int>>();
		// Groups target ids by set id; rows (5,10), (5,11) and (7,10) give 5 → [10, 11] and 7 →
		// [10].
		foreach (M_TARGET_SET cSet in _load<M_TARGET_SET>())
		{
			if (!dicTargetSetid.ContainsKey(cSet.TARGET_SET_ID))
			{
				dicTargetSetid.Add(cSet.TARGET_SET_ID, new List<int>());
			}
			dicTargetSetid[cSet.TARGET_SET_ID].Add(cSet.TARGET_ID);
		}
		Singleton<MC_GameMaster>.getInstance.setAttributeEffective(_load<M_ATTRIBUTE_EFFECTIVE>());

		// 3D のマップ
		goWorld = GameObject.Find(MC_QuestDef.HIERARCHY_3D_WORLD);
		// Map objects are placed under a new "Map" object below the 3D world root.
		goMap = GX_ugUtility.createGo("Map", goWorld);
		// The shake component is added to the world root with its starting position, so
		// shakeCamera can move and restore it.
		goWorld.AddComponent<MC_ShakeObject>().setPos_origin(goWorld.transform.localPosition);
		if (null == transform.Find("Buf"))
		{
			GX_ugUtility.createGo("Buf", gameObject);
		}

		// マップのタップ (上半分で右上, 下半分で右下). UI の下に敷く.
		GameObject goTouch = GX_ugUtility.createImage(MAP_TOUCH_NAME, goLayout, Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Common", "_Blank_Black"));
		// Anchors from 0 to 1 with zero size delta stretch the image over the whole layout.
		goTouch.GetComponent<RectTransform>().anchorMin = Vector2.zero;
		goTouch.GetComponent<RectTransform>().anchorMax = Vector2.one;
		goTouch.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
		// A clear color keeps the image invisible while it still takes the tap.
		goTouch.GetComponent<UnityEngine.UI.Image>().color = Color.clear;
		GX_ugUtility.addButton_None(goTouch, onClick);

		cQuestUI = new MC_QuestUI();
		cQuestUI.init();
		cQuestUI.setupQuestUI();
		cQuestUI.setupBattleUI();
		// Battle enemies are later placed under this Enemy node of the battle UI.
		goBattleEnemy = goLayout.transform.Find(MC_QuestDef.HIERARCHY_BATTLE_UI + "/Enemy").gameObject;

		cTelop = new MC_Telop();
		cTelop.init();
		cTelop.setup(goLayout);
		// Every telop kind from QUEST_START up to MAX is loaded in advance.
		for (MC_Telop.E_TELOP eTelop = MC_Telop.E_TELOP.QUEST_START; eTelop < MC_Telop.E_TELOP.MAX; eTelop++)
		{
			cTelop.load(eTelop);
		}
		cTelop.setParent(goLayout);

		cFryMess = new MC_QuestFryMess();
		cFryMess.setup();
		cBattleEffect = new MC_BattleEffect();
		cBattleItem = new MC_BattleItem();
		cBattleItem.init();
		cBattleItem.setup();
		cCircle = new MC_BattleCircle();
		cCircle.init();
		cCircle.setup(_load<L_TEMP_BATTLE_SYMBOL>());
		cBattleCountDown = new MC_BattleCountDown();
		cBattleCountDown.setup();
		cRankPoint = new MC_QuestRanking();
		cRankPoint.init();
		// Score stages start the ranking display with the damage already recorded in earlier
		// battles.
		if (_isScoreRanking())
		{
			int nScore = 0;
			foreach (L_TEMP_BATTLE_DAMAGED cDamaged in cLTempBattleDamaged) nScore += cDamaged.DAMAGE;
			// The starting score is capped at QUEST_MAX_SCORE; with three rows of 400 damage and a
			// cap of 1000 it starts at 1000.
			cRankPoint.setup(Mathf.Min(nScore, nMaxScore), cLTempStage.HIGH_SCORE);
		}

		cMap = new MC_Map();
		// The map needs the stage layout and tile prefab before the characters, enemies and items
		// can ask it for tile positions.
		cMap.setup(this, cLTempStage.MAP_DATA, _loadTiles(), goMap);

		// The player, friends, enemies and items are placed from the map tiles, so this must
		// follow cMap.setup.
		_setupChara();
		_setupEnemy();
		_setupItem();

		cQuestDeck = new MC_QuestDeck();
		cQuestDeck.init();
		cQuestDeck.setup(listDeck, listSkill);
		cBattle = new Battle();
		cBattle.init(this);

		// Gives every part the chosen walk speed before anything moves.
		switchQuestSpeed(false);
		cQuestUI.setSpeedBtn(fQuestSpeed, bAuto);
		// HP bar as a ratio of the party HP, so a resumed quest shows the saved HP.
		cQuestUI.updateHpBar((float)cL_TempStatus.HP / (float)cL_TempStatus.HP_TOTAL);
		foreach (L_TEMP_GET_ITEM cGetItem in listGetItem)
		{
			cQuestUI.updateGetItem(cGetItem);
		}

		// クエスト画面から始める
		foreach (GameObject go in listDrawPartsQuest) go.GetComponent<MC_DrawStyle>().hide();
		// Both screen sets start hidden; _updateFadeIn brings in the quest set.
		foreach (GameObject go in listDrawPartsBattle) go.GetComponent<MC_DrawStyle>().hide();

		MC_BattleMaster.playBgm(cLTempStage.NOTE_LV, cLTempStage.RESOURCES_BGM_FILE_NAME);
		// FADE_IN waits on this fade before any quest parts appear.
		Singleton<MC_Loading>.getInstance.startFadeIn();
		ePhase = E_PHASE.FADE_IN;
	}

	/// <summary>
	/// 背景に合わせた床 (Tiles_BG_ID) があればそれ, 無ければ共通の床.
	/// </summary>
	private Object _loadTiles()
	{
		// Loads from the stage resource bundle, looked up by its lower-case path.
		AssetBundle cBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(cLTempStage.RESOURCES_PATH.ToLower());
		Object goTiles = cBundle.LoadAsset("Tiles_" + cLTempStage.BG_ID);
		// A missing asset tests false, so the common "Tiles" prefab is used instead.
		return goTiles ? goTiles : cBundle.LoadAsset("Tiles");
	}

	private void _setupChara()
	{
		cChara = new MC_Character();
		// Start tile 0 of the map, or the origin when the map has none.
		Vector3 vecStart = cMap.getStartTilePos(0) ?? Vector3.zero;
		// 再開時は保存した位置から
		if (0 == cL_TempStatus.QUEST_START_FLAG && (0 < cL_TempStatus.POINT_X || 0 < cL_TempStatus.POINT_Y))
		{
			vecStart = new Vector3(cL_TempStatus.POINT_X, cL_TempStatus.POINT_Y);
		}
		L_USER_AVATAR cAvatar = Singleton<MC_GameMaster>.getInstance.GetUserActiveAvatar(int.Parse(Singleton<MC_Config>.getInstance.sUserId));
		// The player uses the active avatar of the logged-in user.
		nPlayerId = cChara.addChara(vecStart, goMap, MC_QuestDef.E_TARGET_TYPE.CHARA_PLAYER, cAvatar, 0, listSkill, listBattleSkill);

		// フレンドは F マスの番号が ID
		foreach (MC_TileBase cTile in cMap.getItemTilePos(MC_Map.E_TYPE.FRIEND))
		{
			// A friend row is placed only when its ID equals the tile number; tiles without a row
			// stay empty.
			int nIdx = listFriend.FindIndex(x => x.ID == cTile.nTileIdx);
			if (0 <= nIdx)
			{
				listFriendId.Add(cChara.addChara(cTile.vecPos, goMap, MC_QuestDef.E_TARGET_TYPE.CHARA_FRIEND, listFriend[nIdx], nIdx, listSkill, null));
			}
		}
	}

	private void _setupEnemy()
	{
		cEnemy = new MC_QuestEnemy();
		cEnemy.init();

		// 敵グループは E マスの番号が ENEMY_GROUP_ID
		List<MC_TileBase> listTile = cMap.getItemTilePos(MC_Map.E_TYPE.ENEMY);
		// The loop index i is passed as the db index, so it must match the row order of listEnemy.
		for (int i = 0; i < listEnemy.Count; i++)
		{
			MC_TileBase cTile = listTile.Find(x => x.nTileIdx == listEnemy[i].ENEMY_GROUP_ID);
			// Groups without a matching E tile and groups already defeated are not placed.
			if (null == cTile || 1 == listEnemy[i].IS_DEFEAT)
			{
				continue;
			}
			int nId = cEnemy.addEnemy(cTile.vecPos, goMap, listEnemy[i], i);
			List<L_TEMP_ENEMY_DETAIL> listGroup = listEnemyDetail.FindAll(x => x.ENEMY_GROUP_ID == listEnemy[i].ENEMY_GROUP_ID);
			// Battle members are added in APPEAR_POSITION order.
			listGroup.Sort((a, b) => a.APPEAR_POSITION.CompareTo(b.APPEAR_POSITION));
			foreach (L_TEMP_ENEMY_DETAIL cDetail in listGroup)
			{
				// Each member keeps its index in the full detail table, which save and restore
				// rely on.
				cEnemy.addEnemy_battle(nId, cDetail, listEnemyDrop, listEnemyDetail.IndexOf(cDetail), listSkill);
			}
			// Children are added in a second pass so every parent in the group already exists.
			foreach (L_TEMP_ENEMY_DETAIL cDetail in listGroup)
			{
				if (0 < cDetail.PARENT_ID)
				{
					cEnemy.addChildren(nId, cDetail);
				}
			}
			listEnemyId.Add(nId);
		}
		// Moves the battle enemy objects under the battle UI Enemy node.
		cEnemy.setParent(goBattleEnemy);
	}

	private void _setupItem()
	{
		cItem = new MC_QuestItem();
		foreach (MC_TileBase cTile in cMap.getItemTilePos(MC_Map.E_TYPE.COIN))
		{
			// Matched by tile number as a string, and only while IS_GET is 0, so pickups taken
			// before a resume are not placed again.
			int nIdx = listGp.FindIndex(x => x.ID == cTile.nTileIdx.ToString() && 0 == x.IS_GET);
			if (0 <= nIdx) listItemId.Add(cItem.addItem_gp(cTile.vecPos, goMap, cTile.eTile, nIdx, listGp[nIdx].TYPE));
		}
		foreach (MC_TileBase cTile in cMap.getItemTilePos(MC_Map.E_TYPE.TREASURE))
		{
			int nIdx = listTreasure.FindIndex(x => x.ID == cTile.nTileIdx.ToString() && 0 == x.IS_GET);
			if (0 <= nIdx) listItemId.Add(cItem.addItem_treasure(cTile.vecPos, goMap, cTile.eTile, nIdx, listTreasure[nIdx].ITEM_RANK));
		}
		foreach (MC_TileBase cTile in cMap.getItemTilePos(MC_Map.E_TYPE.NOTE))
		{
			// Note IDs are compared as numbers, unlike the other pickup tables.
			int nIdx = listNote.FindIndex(x => x.ID == cTile.nTileIdx && 0 == x.IS_GET);
			if (0 <= nIdx) listItemId.Add(cItem.addItem(cTile.vecPos, goMap, cTile.eTile, nIdx));
		}
		foreach (MC_TileBase cTile in cMap.getItemTilePos(MC_Map.E_TYPE.EVENT_POINT))
		{
			int nIdx = listEventPoint.FindIndex(x => x.EVENT_POINT_ID == cTile.nTileIdx.ToString() && 0 == x.IS_GET);
			if (0 <= nIdx) listItemId.Add(cItem.addItem_ep(listEventPoint[nIdx].ASSET_PATH.ToLower(), listEventPoint[nIdx].ASSET_NAME, cTile.vecPos, goMap, cTile.eTile, nIdx));
		}
		foreach (MC_TileBase cTile in cMap.getItemTilePos(MC_Map.E_TYPE.UNLOCK_KEY))
		{
			int nIdx = listUnlockKey.FindIndex(x => x.KEY_ID == cTile.nTileIdx.ToString() && 0 == x.IS_GET);
			if (0 <= nIdx) listItemId.Add(cItem.addItem_unlockKey(cTile.vecPos, goMap, cTile.eTile, listUnlockKey[nIdx].KEY_STATUS, nIdx));
		}
	}

	private bool _isScoreRanking()
	{
		// IS_SCORE_RANKING values 1 to 3 count as score stages; 0 or any other value does not.
		return 1 <= cLTempStage.IS_SCORE_RANKING && cLTempStage.IS_SCORE_RANKING <= 3;
	}

	//--------------------------------------------------------------------
	// 開始

	private void _updateFadeIn()
	{
		// Waits for the fade-in started at the end of SETUP.
		if (Singleton<MC_Loading>.getInstance.isFade())
		{
			return;
		}
		foreach (GameObject go in listDrawPartsQuest) go.GetComponent<MC_DrawStyle>().startActIn();
		// Pickups stay hidden until the fade ends.
		foreach (int nId in listItemId) cItem.setActive(nId, true);
		ePhase = E_PHASE.START;
	}

	private void _updateStart()
	{
		// Waits until every quest part has finished its entry animation.
		if (_isDrawAnim(listDrawPartsQuest))
		{
			return;
		}

		// Starting in EVENT lets start gimmicks and telops finish before input is read.
		eQuestState = E_QUEST_STATE.EVENT;
		ePhase = E_PHASE.QUEST;

		// 始めから: スタート演出と開始会話
		if (1 == cL_TempStatus.QUEST_START_FLAG)
		{
			// Cleared at once, so a saved quest resumed later takes the resume path below.
			cL_TempStatus.QUEST_START_FLAG = 0;
			cL_TempStatus.IS_PLAYING = 1;
			Vector3 vecPos = cChara.getTilePos(nPlayerId);
			cMap.playGimmickAction((int)vecPos.x, (int)vecPos.y);
			playBattleSE(MC_QuestDef.E_BATTLE_SE.J_QUEST_START);
			if (0 < cLTempStage.START_TALK_ID)
			{
				Singleton<MC_UtageMng>.getInstance.drawUtage(cLTempStage.START_TALK_ID, _onStartTalk, false);
			}
			saveLocalData();
			return;
		}

		// 戦闘中に中断していた
		int nIdx = listEnemy.FindIndex(x => 1 == x.IS_BATTLE && 0 == x.IS_DEFEAT);
		// A group marked as in battle and not defeated means the quest was left during that
		// battle.
		if (0 <= nIdx)
		{
			// Finds the map id of that group; Find gives 0 when none matches, so the check below
			// skips the battle.
			int nId = listEnemyId.Find(x => cEnemy.getQuestEnemyDBIdx(x) == nIdx);
			if (0 < nId)
			{
				// bNewBattle false keeps the saved TURN instead of resetting it to 1.
				_startBattle(nId, false);
			}
		}
	}

	private void _onStartTalk(bool bError)
	{
		recordTalk(cLTempStage.START_TALK_ID);
	}

	/// <summary>
	/// True while any part in the list still plays its entry or exit animation.
	/// </summary>
	private bool _isDrawAnim(List<GameObject> listParts)
	{
		foreach (GameObject go in listParts)
		{
			if (go.GetComponent<MC_DrawStyle>().isDrawAnim()) return true;
		}
		return false;
	}

	/// <summary>
	/// Parts updated on map phases; the battle path updates a smaller set.
	/// </summary>
	private void _updateParts()
	{
		cChara.update();
		cEnemy.update();
		cItem.update();
		cQuestUI.update();
		cTelop.update();
		cFryMess.update();
	}

	//--------------------------------------------------------------------
	// マップ移動

	private void _updateQuest()
	{
		// Parts are updated first, so damage from a gimmick is seen on the same frame.
		_updateParts();

		// ダメージ床などでHPが尽きた
		if (!isAlivePlayer())
		{
			_gameOver();
			return;
		}
		// No input or step handling while a window or a talk is shown.
		if (Singleton<MC_WindowMng>.getInstance.isDrawWindow() || Singleton<MC_UtageMng>.getInstance.isDraw())
		{
			return;
		}

		switch (eQuestState)
		{
		case E_QUEST_STATE.INPUT:
			// オートは止められるまで歩き続ける
			if (bAuto && !bStopFeet)
			{
				_walk(_getAutoDir());
			}
			break;
		case E_QUEST_STATE.MOVE:
			// Enemies step with the same duration from the same frame, so they stop with the player.
			if (!cChara.isWait(nPlayerId))
			{
				break;
			}
			_arrive();
			break;
		case E_QUEST_STATE.EVENT:
			// Stays in EVENT until no gimmick is running, the telop has finished and the player
			// and every friend stand still.
			if (0 < listPlayGimmick.Count || !cTelop.isAnimComplete() || !cChara.isWait(nPlayerId) || !listFriendId.TrueForAll(x => cChara.isWait(x)))
			{
				break;
			}
			eQuestState = E_QUEST_STATE.INPUT;
			break;
		}
	}

	/// <summary>
	/// 分かれ道ではゴールの方へ
	/// </summary>
	private MC_QuestDef.E_MOVE_DIR _getAutoDir()
	{
		// Compares the player with goal tile 0; with no goal the positions are equal and the
		// result is R_DOWN.
		Vector3 vecPos = cChara.getTilePos(nPlayerId);
		Vector3 vecGoal = cMap.getGoalTilePos(0) ?? vecPos;
		return (vecGoal.y < vecPos.y) ? MC_QuestDef.E_MOVE_DIR.R_UP : MC_QuestDef.E_MOVE_DIR.R_DOWN;
	}

	private void _onMapTap()
	{
		if (E_PHASE.QUEST != ePhase || E_QUEST_STATE.INPUT != eQuestState)
		{
			return;
		}
		// Mouse y counts from the bottom of the screen, so the upper half is y at or above half
		// the height.
		bool bUpper = (Screen.height * 0.5f <= Input.mousePosition.y);
		// リバース中は上下が逆
		if (bReversal)
		{
			bUpper = !bUpper;
		}
		_walk(bUpper ? MC_QuestDef.E_MOVE_DIR.R_UP : MC_QuestDef.E_MOVE_DIR.R_DOWN);
	}

	/// <summary>
	/// 1マス進む. 道が一本ならその方向へ, 分かれ道なら eDir へ. 敵も1歩動く.
	/// </summary>
	private void _walk(MC_QuestDef.E_MOVE_DIR eDir)
	{
		Vector3 vecPos = cChara.getTilePos(nPlayerId);
		int x = (int)vecPos.x;
		int y = (int)vecPos.y;
		// The map gives DEAD_END, R_FREE for a fork, or the single direction the road allows.
		MC_QuestDef.E_MOVE_DIR eMovable = cMap.searchPlayerMoveDir(x, y);
		if (MC_QuestDef.E_MOVE_DIR.DEAD_END == eMovable)
		{
			bStopFeet = true;
			return;
		}
		// On a single road the tapped direction is ignored and the road's direction is used.
		if (MC_QuestDef.E_MOVE_DIR.R_FREE != eMovable)
		{
			eDir = eMovable;
		}

		// 離れるマス (崩れる床)
		cMap.playGimmickAction_before(x, y);
		// The target is the next tile one step along the chosen direction.
		cChara.walkChara(nPlayerId, eDir, MC_Map.getNextTilePos(x, y, eDir, 1));
		playStageSE(MC_QuestDef.SE_S_JUMP);
		// Every living map enemy takes one step in the direction the map gives for its own tile.
		foreach (int nId in listEnemyId)
		{
			Vector3 vecEnemy = cEnemy.getTilePos(nId);
			cEnemy.movePattern(nId, cMap.searchEnemyMoveDir((int)vecEnemy.x, (int)vecEnemy.y), 1);
		}
		// Cleared on every step, so auto walking resumes after a dead end or signboard once a step
		// is taken again.
		bStopFeet = false;
		eQuestState = E_QUEST_STATE.MOVE;
	}

	/// <summary>
	/// 止まったマス: 敵がいれば戦闘, いなければアイテム, フレンド, ゴール, マスの仕掛け.
	/// </summary>
	private void _arrive()
	{
		Vector3 vecPos = cChara.getTilePos(nPlayerId);
		int x = (int)vecPos.x;
		int y = (int)vecPos.y;
		// The landing tile is saved as the resume position.
		cL_TempStatus.POINT_X = x;
		cL_TempStatus.POINT_Y = y;
		eQuestState = E_QUEST_STATE.EVENT;

		// Find gives 0 when no enemy is on the tile, so map ids are treated as positive.
		int nEnemyId = listEnemyId.Find(nId => cEnemy.getTilePos(nId) == vecPos);
		if (0 < nEnemyId)
		{
			_startBattle(nEnemyId, true);
			return;
		}

		// Items and friends are handled only when no battle starts; after the battle BATTLE_OUT
		// calls _arrive again for the same tile.
		_getItem(vecPos);
		_meetFriend(vecPos);

		MC_Map.E_TYPE eTile = cMap.getTileType(x, y);
		if (MC_Map.E_TYPE.GOAL == eTile)
		{
			_goal(x, y);
			return;
		}
		// ワープ先の仕掛けはワープ中に動いている
		if (MC_Map.E_TYPE.WARP_O != eTile)
		{
			// A jump, slide or warp tile starts the next move here, which sets MOVE again.
			cMap.playGimmickAction(x, y);
		}
		// Saves after items, friends and gimmicks have changed the tables.
		saveLocalData();
	}

	private void _getItem(Vector3 vecPos)
	{
		foreach (int nId in listItemId)
		{
			// Skips pickups already taken or on other tiles; several pickups on one tile are all
			// taken.
			if (!cItem.isActive(nId) || cItem.getTilePos(nId) != vecPos)
			{
				continue;
			}
			int nIdx = cItem.getDbIdx(nId);
			// Floating text appears 3.2 units above the pickup.
			Vector3 vecText = cItem.getWorldPos(nId) + new Vector3(0f, 3.2f, 0f);
			switch (cItem.getQuestItemType(nId))
			{
			case MC_QuestItem.E_QUESTITEM.COIN:
				listGp[nIdx].IS_GET = 1;
				addGetItem(0, (int)MC_QuestDef.E_ITEM.GP, listGp[nIdx].GP, 0, 0);
				playBattleSE(MC_QuestDef.E_BATTLE_SE.S_GET_COIN);
				cFryMess.create3D(MC_QuestDef.FEY_MESS_GP + listGp[nIdx].GP, vecText, MC_QuestFryMess.E_DRAW_PATTERN.UP_MOVE, 0.8f, MC_QuestDef.FONT_SIZE_FRY_MESSAGE, 0.4f, MC_QuestFryMess.E_FONT_COLOR.NORMAL);
				break;
			case MC_QuestItem.E_QUESTITEM.TREASURE:
				L_TEMP_TREASURE cTreasure = listTreasure[nIdx];
				int nTreasureId;
				// A non-numeric treasure ID is sent as 0.
				int.TryParse(cTreasure.ID, out nTreasureId);
				cTreasure.IS_GET = 1;
				addGetItem(nTreasureId, cTreasure.ITEM_TYPE, cTreasure.VALUE, cTreasure.ITEM_ID, cTreasure.ITEM_RANK);
				playBattleSE(MC_QuestDef.E_BATTLE_SE.S_GET_COIN);
				break;
			case MC_QuestItem.E_QUESTITEM.NOTE:
				// 音符でステージの曲が1段上がる
				listNote[nIdx].IS_GET = 1;
				addGetItem(listNote[nIdx].ID, (int)MC_QuestDef.E_ITEM.NOTE, 1, 0, (int)MC_QuestDef.E_ITEM_RANK.NOTE);
				// Each note raises NOTE_LV by one and the BGM is restarted at the new level.
				cLTempStage.NOTE_LV++;
				playTelop(MC_Telop.E_TELOP.QUEST_MUSIC_LV_UP, string.Empty);
				playBattleSE(MC_QuestDef.E_BATTLE_SE.J_GET_NOTE);
				MC_BattleMaster.playBgm(cLTempStage.NOTE_LV, cLTempStage.RESOURCES_BGM_FILE_NAME);
				break;
			case MC_QuestItem.E_QUESTITEM.EVENT_POINT:
				L_TEMP_EVENT_POINT cPoint = listEventPoint[nIdx];
				cPoint.IS_GET = 1;
				Singleton<MC_Sound>.getInstance.loadPlaySE(cPoint.SOUND_NAME);
				cFryMess.create3D(string.Format(MC_QuestDef.FRY_MESS_STAR, cPoint.EVENT_POINT_VALUE), vecText, MC_QuestFryMess.E_DRAW_PATTERN.UP_MOVE, 0.8f, MC_QuestDef.FONT_SIZE_FRY_MESSAGE, 0.4f, MC_QuestFryMess.E_FONT_COLOR.STAR);
				break;
			case MC_QuestItem.E_QUESTITEM.UNLOCK_KEY:
				listUnlockKey[nIdx].IS_GET = 1;
				// Counts keys for the event clear request.
				nUnlockCount++;
				playTelop(MC_Telop.E_TELOP.QUEST_UNLOCK_KEY, string.Empty);
				playBattleSE(MC_QuestDef.E_BATTLE_SE.J_GET_UNLOCKKEY);
				break;
			}
			// Plays the pickup animation for every kind taken.
			cItem.playGetAnim(nId);
		}
	}

	private void _meetFriend(Vector3 vecPos)
	{
		foreach (int nId in listFriendId)
		{
			// Friends are stored by the db index given at setup, which is their row in listFriend.
			L_TEMP_FRIEND cFriend = listFriend[cChara.getDbIdx(nId)];
			if (0 != cFriend.IS_MEET || cChara.getTilePos(nId) != vecPos)
			{
				continue;
			}
			cChara.playAnim_FriendEncounter(nId);
			cFriend.IS_MEET = 1;
			playTelop(MC_Telop.E_TELOP.QUEST_FRIEND_ENCOUNTER, string.Empty);
			playBattleSE(MC_QuestDef.E_BATTLE_SE.J_FRIEND_ENCOUNTER);
		}
	}

	/// <summary>
	/// Called by tile gimmicks to push the player nDis tiles; setting MOVE makes _arrive run again
	/// on the landing tile.
	/// </summary>
	public void movePlayer(MC_QuestDef.E_MOVE_DIR eDir, int nDis)
	{
		Vector3 vecPos = cChara.getTilePos(nPlayerId);
		cChara.walkChara(nPlayerId, eDir, MC_Map.getNextTilePos((int)vecPos.x, (int)vecPos.y, eDir, nDis));
		eQuestState = E_QUEST_STATE.MOVE;
	}

	/// <summary>
	/// Same as movePlayer but slides the player, landing nDis tiles away.
	/// </summary>
	public void skatePlayer(MC_QuestDef.E_MOVE_DIR eDir, int nDis)
	{
		Vector3 vecPos = cChara.getTilePos(nPlayerId);
		cChara.skateChara(nPlayerId, eDir, MC_Map.getNextTilePos((int)vecPos.x, (int)vecPos.y, eDir, nDis));
		eQuestState = E_QUEST_STATE.MOVE;
	}

	/// <summary>
	/// 同じ番号のワープ先 (WO) へ
	/// </summary>
	public void warpPlayer(int nIdx)
	{
		// The warp exit is the WARP_O tile whose number equals the warp entry number.
		MC_TileBase cOut = cMap.getItemTilePos(MC_Map.E_TYPE.WARP_O).Find(x => x.nTileIdx == nIdx);
		if (null == cOut)
		{
			Debug.Log("ワープ先がありません : " + nIdx);
			return;
		}
		cChara.warpChara(nPlayerId, cOut.vecPos);
		eQuestState = E_QUEST_STATE.MOVE;
	}

	/// <summary>
	/// スイッチにつながる扉を開け閉めする
	/// </summary>
	public void pressSwitch(int nDbIdx, bool bFlag)
	{
		// Every door sharing the switch LINK_ID is opened or closed, and the state is saved.
		foreach (L_TEMP_DOOR cDoor in cLTempDoor)
		{
			if (cDoor.LINK_ID == cLTempSwitch[nDbIdx].LINK_ID)
			{
				cMap.actDoor(cDoor.X, cDoor.Y, bFlag);
			}
		}
		saveLocalData();
	}

	/// <summary>
	/// 同じ LINK_ID のスイッチを押されたスイッチと同じ状態にする
	/// </summary>
	public void syncSwitch(int nDbIdx)
	{
		// Other switches with the same LINK_ID take the COUNT of the pressed switch.
		for (int i = 0; i < cLTempSwitch.Count; i++)
		{
			if (i != nDbIdx && cLTempSwitch[i].LINK_ID == cLTempSwitch[nDbIdx].LINK_ID)
			{
				cMap.actSwitch(cLTempSwitch[i].X, cLTempSwitch[i].Y, cLTempSwitch[nDbIdx].COUNT);
			}
		}
	}

	public void addPlayGimmick(string sName)
	{
		// Duplicates are kept; each add needs its own delete before EVENT can end.
		listPlayGimmick.Add(sName);
	}

	public void deletePlayGimmick(string sName)
	{
		// Removes only the first matching name.
		listPlayGimmick.Remove(sName);
	}

	public void drawSignBoard(int nIdx)
	{
		// A missing sign ID only logs; no window is shown.
		L_TEMP_SIGNBOARD cSign = listSignBoard.Find(x => x.ID == nIdx);
		if (null == cSign)
		{
			Debug.Log("看板の情報がありません : " + nIdx);
			return;
		}
		// Stops auto walking while the sign is read.
		bStopFeet = true;
		Dictionary<string, string> dicParam = new Dictionary<string, string>();
		dicParam.Add(MC_WindowMng.KEY_TITLE, cSign.TITLE);
		dicParam.Add(MC_WindowMng.KEY_MESSAGE, cSign.MESSAGE);
		dicParam.Add(MC_WindowMng.KEY_C_BTN, "閉じる");
		Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_SignBoard", dicParam, MC_WindowMng.E_BTN_TYPE.ONE, 0f, null, null, onWindowClick);
	}

	public void recordTalk(int nTalkId)
	{
		// IDs of 0 or below and talks already recorded are ignored.
		if (0 < nTalkId && !listTalk.Exists(x => x.TALK_ID == nTalkId))
		{
			L_TEMP_TALK cTalk = new L_TEMP_TALK();
			cTalk.TALK_ID = nTalkId;
			listTalk.Add(cTalk);
			// The talk table is saved here on its own; saveLocalData does not write it.
			Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_TALK>(listTalk);
		}
	}

	public void addGetItem(int nId, int nType, int nValue, int nItemId, int nItemRank)
	{
		// Every pickup is stored as a row of this table and shown on the UI at once.
		L_TEMP_GET_ITEM cGetItem = new L_TEMP_GET_ITEM(nId, nType, nValue, nItemId, nItemRank);
		listGetItem.Add(cGetItem);
		cQuestUI.updateGetItem(cGetItem);
	}

	private int _getItemTotal(MC_QuestDef.E_ITEM eItem)
	{
		int nTotal = 0;
		// Sums VALUE over rows of one kind; GP rows of 100 and 50 give 150.
		foreach (L_TEMP_GET_ITEM cGetItem in listGetItem)
		{
			if ((int)eItem == cGetItem.TYPE) nTotal += cGetItem.VALUE;
		}
		return nTotal;
	}

	//--------------------------------------------------------------------
	// マスの効果

	public void hitRecoveryTile(L_TEMP_RECOVERY cLRecovery)
	{
		// The shown number is the HP actually gained, so a heal capped at full HP shows less than
		// the tile value.
		int nHp = cL_TempStatus.HP;
		hitRecoveryTile(cLRecovery.RECOVERY_VALUE, cLRecovery.RECOVERY_VALUE_TYPE);
		cFryMess.create3D(string.Format(MC_QuestDef.FRY_MESS_HEART, cL_TempStatus.HP - nHp), cChara.getWorldPos(nPlayerId) + new Vector3(0f, 3.2f, 0f), MC_QuestFryMess.E_DRAW_PATTERN.UP_MOVE, 0.8f, MC_QuestDef.FONT_SIZE_FRY_MESSAGE, 0.4f, MC_QuestFryMess.E_FONT_COLOR.HEAL);
	}

	/// <summary>
	/// パーティのHPを回復する. nType 1: fValue そのまま, 2: 最大HPの fValue パーセント.
	/// </summary>
	public void hitRecoveryTile(float fValue, int nType)
	{
		// With type 2, HP_TOTAL 1200 and value 25, the heal is 300; HP 1000 then becomes min(1300,
		// 1200) = 1200.
		int nHeal = (2 == nType) ? (int)(cL_TempStatus.HP_TOTAL * fValue / 100f) : (int)fValue;
		cL_TempStatus.HP = Mathf.Min(cL_TempStatus.HP + nHeal, cL_TempStatus.HP_TOTAL);
		cQuestUI.updateHpBar((float)cL_TempStatus.HP / (float)cL_TempStatus.HP_TOTAL);
	}

	/// <summary>
	/// ダメージ床: 最大HPに対する割合 (小と大)
	/// </summary>
	public void hitDamageTile(MC_Map.E_TYPE eTile)
	{
		int nHp = cL_TempStatus.HP;
		// DAMAGE_S uses the small rate; any other tile uses the big rate.
		float fRate = (MC_Map.E_TYPE.DAMAGE_S == eTile) ? cLTempStage.SMALL_DAMAGE_RATE : cLTempStage.BIG_DAMAGE_RATE;
		// Target 0 hits the whole party and the GIMMICK type makes damagePlayer show no number, so
		// the number is drawn below.
		damagePlayer_rate(0, 0, fRate, false, true);
		// Shows HP actually lost; with HP_TOTAL 1000 and rate 0.1 the loss is 100 unless HP was
		// lower.
		cFryMess.create3D((nHp - cL_TempStatus.HP).ToString(), cChara.getWorldPos(nPlayerId) + new Vector3(0f, 3.2f, 0f), MC_QuestFryMess.E_DRAW_PATTERN.RANDOM_MOVE, 0.5f, MC_QuestDef.FONT_SIZE_FRY_MESSAGE, 0.5f, MC_QuestFryMess.E_FONT_COLOR.DAMAGE);
	}

	public void shakeCamera(float fTime, float fPower)
	{
		// Uses the shake component added to the world root in _updateSetup.
		MC_ShakeObject cShake = goWorld.GetComponent<MC_ShakeObject>();
		cShake.setup(fTime, fPower, MC_ShakeObject.E_SHAKE_TYPE.ALL);
		cShake.shake();
	}

	public void addDrawParts_quest(GameObject go)
	{
		// Parts register here while being built; the list decides what is shown on the quest
		// screen.
		listDrawPartsQuest.Add(go);
	}

	public void addDrawParts_battle(GameObject go)
	{
		// Battle screen parts, swapped in at battle start and out at battle end.
		listDrawPartsBattle.Add(go);
	}

	public void playTelop(MC_Telop.E_TELOP eTelop, string sSkillName)
	{
		cTelop.play(eTelop, sSkillName);
	}

	public void playTelop(MC_Telop.E_TELOP eTelop, string sSpPath, Sprite sp, string sSkillName)
	{
		cTelop.play(eTelop, sSpPath, sp, sSkillName);
	}

	public void playStageSE(string sSe)
	{
		Singleton<MC_Sound>.getInstance.loadPlaySE(sSe);
	}

	public void playBattleSE(MC_QuestDef.E_BATTLE_SE eSe)
	{
		// The sound depends on the battle type of cBattle, so cBattle must exist before any SE is
		// played.
		MC_BattleMaster.playM_BattleSound(eSe, cBattle.nBattleType);
	}

	public void playEffectGuard(Vector3 vecPos, string sMess)
	{
		cFryMess.create(sMess + MC_QuestDef.FEY_MESS_GUARD, vecPos, MC_QuestFryMess.E_DRAW_PATTERN.UP_MOVE, 0.5f, MC_QuestDef.FONT_SIZE_FRY_MESSAGE_S, 0.5f, MC_QuestFryMess.E_FONT_COLOR.NORMAL);
	}

	//--------------------------------------------------------------------
	// 速度

	/// <summary>
	/// 選ばれた速度に戻す. bSkip は演出の早送り (BATTLE_RATIO_TIME_SKIP).
	/// </summary>
	public void switchQuestSpeed(bool bSkip)
	{
		// Speed is the chosen walk speed divided by the ratio time, so a larger ratio slows every
		// part.
		cBattle.fRatioTime = bSkip ? MC_QuestDef.BATTLE_RATIO_TIME_SKIP : MC_QuestDef.BATTLE_RATIO_TIME_NORMAL;
		float fSpeed = fQuestSpeed / cBattle.fRatioTime;
		cChara.switchSpeed(fSpeed);
		cChara.switchBattleSpeed(fSpeed);
		cEnemy.switchSpeed(fSpeed);
		cEnemy.switchBattleSpeed(fSpeed);
		cQuestDeck.switchBattleSpeed(fSpeed);
		cBattleEffect.switchBattleSpeed(fSpeed);
		cBattleItem.switchBattleSpeed(fSpeed);
		cTelop.switchBattleSpeed(fSpeed);
	}

	/// <summary>
	/// 速度ボタン: 通常 → 速い → オート → 通常
	/// </summary>
	private void _changeSpeed()
	{
		// Normal goes to SPEED_UP, SPEED_UP goes to auto while keeping SPEED_UP, and auto goes
		// back to normal.
		if (bAuto)
		{
			bAuto = false;
			fQuestSpeed = MC_QuestDef.SPEED_NORMAL;
		}
		else if (MC_QuestDef.SPEED_NORMAL == fQuestSpeed)
		{
			fQuestSpeed = MC_QuestDef.SPEED_UP;
		}
		else
		{
			bAuto = true;
		}
		switchQuestSpeed(false);
		cQuestUI.setSpeedBtn(fQuestSpeed, bAuto);
	}

	//--------------------------------------------------------------------
	// バトル

	public bool isBattlePhase()
	{
		// BATTLE_OUT is not counted, so target and alive-count queries return empty results during
		// the exit animation.
		return E_PHASE.BATTLE_IN == ePhase || E_PHASE.BATTLE_DECK == ePhase || E_PHASE.BATTLE == ePhase;
	}

	private void _startBattle(int nEnemyId, bool bNewBattle)
	{
		// Marks the group as in battle before saving, so a resume restarts this battle.
		nBattleEnemyId = nEnemyId;
		L_TEMP_ENEMY cEnemyData = listEnemy[cEnemy.getQuestEnemyDBIdx(nEnemyId)];
		cEnemyData.IS_BATTLE = 1;
		if (bNewBattle)
		{
			// A resumed battle keeps its saved turn.
			cL_TempStatus.TURN = 1;
		}
		cBattle.nBattleType = cEnemyData.BATTLE_TYPE;
		bRetire = false;
		playTelop((1 == cEnemyData.BATTLE_TYPE) ? MC_Telop.E_TELOP.BATTLE_START_BOSS : MC_Telop.E_TELOP.BATTLE_START, string.Empty);
		// _updateBattle takes over from the next frame.
		ePhase = E_PHASE.BATTLE_IN;
		saveLocalData();
	}

	/// <summary>
	/// デッキ演出のアニメーションイベントから. カードと敵を出して戦闘を始める.
	/// </summary>
	public void drawstartBattle()
	{
		// Ignored outside BATTLE_DECK, so a repeated animation event cannot set the battle up
		// twice.
		if (E_PHASE.BATTLE_DECK != ePhase)
		{
			return;
		}
		cQuestDeck.changeDrawParent(MC_QuestDeck.E_PARENT.BATTLE);
		cEnemy.drawBattleEnemy(nBattleEnemyId);
		cBattle.setup(cQuestDeck, cEnemy, cBattleEffect, nBattleEnemyId);
		ePhase = E_PHASE.BATTLE;
	}

	private void _updateBattle()
	{
		// Enemies and pickups are not updated during battle phases.
		cQuestUI.update();
		cTelop.update();
		cFryMess.update();
		cChara.update();

		switch (ePhase)
		{
		case E_PHASE.BATTLE_IN:
			// The battle start telop must finish first.
			if (!cTelop.isAnimComplete())
			{
				break;
			}
			// When nothing is animating and a battle part is still waiting, the quest set starts
			// its exit and the battle set its entry.
			if (!_isDrawAnim(listDrawPartsQuest) && !_isDrawAnim(listDrawPartsBattle) && listDrawPartsBattle.Exists(x => MC_DrawStyle.E_ACT_STATE.WAIT == x.GetComponent<MC_DrawStyle>().getState()))
			{
				foreach (GameObject go in listDrawPartsQuest) go.GetComponent<MC_DrawStyle>().startActOut();
				foreach (GameObject go in listDrawPartsBattle) go.GetComponent<MC_DrawStyle>().startActIn();
				break;
			}
			// Waits for both sets to finish before the deck telop.
			if (_isDrawAnim(listDrawPartsQuest) || _isDrawAnim(listDrawPartsBattle))
			{
				break;
			}
			playTelop(MC_Telop.E_TELOP.BATTLE_DECK_LIGHT, string.Empty);
			ePhase = E_PHASE.BATTLE_DECK;
			break;
		case E_PHASE.BATTLE:
			cCircle.update();
			// The circle and battle logic run only in BATTLE.
			cBattle.update();
			break;
		case E_PHASE.BATTLE_OUT:
			if (_isDrawAnim(listDrawPartsQuest) || _isDrawAnim(listDrawPartsBattle) || !cTelop.isAnimComplete())
			{
				break;
			}
			// The phase is set before _arrive so its tile handling and save run as on the map.
			ePhase = E_PHASE.QUEST;
			// 敵のいたマスで止まった扱い
			_arrive();
			break;
		}
	}

	/// <summary>
	/// バトル終了 (勝ち, コンティニューしない負け, リタイア)
	/// </summary>
	public void endBattlePhase()
	{
		// Only a running battle can end; later calls do nothing.
		if (E_PHASE.BATTLE != ePhase)
		{
			return;
		}
		cBattleCountDown.hide();
		cCircle.hideBattleCircle();
		cBattleItem.deleteDropItem_all();
		foreach (GameObject go in listDrawPartsBattle) go.GetComponent<MC_DrawStyle>().startActOut();
		foreach (GameObject go in listDrawPartsQuest) go.GetComponent<MC_DrawStyle>().startActIn();
		switchQuestSpeed(false);

		// Retire and game over leave before the enemy is marked defeated.
		if (bRetire)
		{
			_leaveQuest();
			return;
		}
		if (!isAlivePlayer())
		{
			_gameOver();
			return;
		}

		// A win marks the group defeated and removes it from the map and from listEnemyId.
		L_TEMP_ENEMY cEnemyData = listEnemy[cEnemy.getQuestEnemyDBIdx(nBattleEnemyId)];
		cEnemyData.IS_BATTLE = 0;
		cEnemyData.IS_DEFEAT = 1;
		cEnemy.deleteEnemy(nBattleEnemyId);
		listEnemyId.Remove(nBattleEnemyId);
		// TURN 0 outside battle; _startBattle sets it to 1 for a new battle.
		cL_TempStatus.TURN = 0;
		ePhase = E_PHASE.BATTLE_OUT;
		saveLocalData();
	}

	public bool isUseFriendSkill()
	{
		// False when no friend was placed on the map.
		return 0 < listFriendId.Count && cChara.isUseSkill_friend(listFriendId[0]);
	}

	private void _onContinueBattleAPI(bool bSuccess)
	{
		if (!bSuccess)
		{
			return;
		}
		// A non-zero error code after a good reply shows the not-enough window instead of
		// continuing.
		if (0 != Singleton<MC_GameMaster>.getInstance.nErrorCode)
		{
			MC_BattleMaster.drawWindow(MC_QuestDef.WIN_BATTLE_NOT_MIKUCOIN, onWindowClick);
			return;
		}
		Singleton<MC_WindowMng>.getInstance.closeWindow(0);

		// A continue refills the party HP and counts one more continue, which the clear request
		// sends.
		cL_TempStatus.HP = cL_TempStatus.HP_TOTAL;
		cL_TempStatus.CONTINUE_COUNT++;
		cQuestDeck.continuePlayer();
		cEnemy.continueEnemy(nBattleEnemyId);
		cChara.continueChara(nPlayerId);
		foreach (int nId in listFriendId) cChara.continueFriend(nId);
		cQuestUI.updateHpBar(1f);
		cBattle.continueGame();
	}

	//--------------------------------------------------------------------
	// 戦闘の対象とダメージ

	public int getEnemyAliveCount()
	{
		// Returns 0 outside battle phases.
		return isBattlePhase() ? cEnemy.getEnemyAliveCount(cBattle.nEncounterEnemyId) : 0;
	}

	public bool isAlivePlayer()
	{
		return 0 < cL_TempStatus.HP;
	}

	/// <summary>
	/// 戦闘中の敵から. RANDOM は重複なし, WEIGHT は同じ敵を何度でも選ぶ.
	/// </summary>
	public List<int> getTargetEnemy(MC_QuestDef.E_TARGET_TYPE eTarget, MC_QuestDef.E_TARGET_RANGE eRange, MC_QuestDef.E_TARGET_SEARCH_TYPE eSearch)
	{
		if (!isBattlePhase())
		{
			return new List<int>();
		}
		// Random and all-target searches are left to the enemy part.
		if (MC_QuestDef.E_TARGET_SEARCH_TYPE.RANDOM == eSearch || MC_QuestDef.E_TARGET_RANGE.ALL == eRange)
		{
			return cEnemy.getTargetEenmyIdx(cBattle.nEncounterEnemyId, eTarget, eRange);
		}
		List<int> listAlive = cEnemy.getTargetEenmyIdx(cBattle.nEncounterEnemyId, eTarget, MC_QuestDef.E_TARGET_RANGE.ALL);
		List<int> listTarget = new List<int>();
		// Picks (int)eRange times from the living enemies; with no living enemy the list stays
		// empty.
		for (int i = 0; i < (int)eRange && 0 < listAlive.Count; i++)
		{
			listTarget.Add(listAlive[MC_BattleMaster.getRandom(0, listAlive.Count)]);
		}
		return listTarget;
	}

	/// <summary>
	/// デッキのカード (0から)
	/// </summary>
	public List<int> getTargetPlayer(MC_QuestDef.E_TARGET_TYPE eTarget, MC_QuestDef.E_TARGET_RANGE eRange)
	{
		return cQuestDeck.getTargetCardIdx(eTarget, eRange);
	}

	public bool isTargetSetId(int nTargetSetId, int nTargetId)
	{
		// False for an unknown set id.
		return dicTargetSetid.ContainsKey(nTargetSetId) && dicTargetSetid[nTargetSetId].Contains(nTargetId);
	}

	public float getAttribute_Ratio(int nAttrFormer, int nAttrAhead)
	{
		return Singleton<MC_GameMaster>.getInstance.getAttribute_Ratio(nAttrFormer, nAttrAhead);
	}

	public int getEnemyDefValue(int nTargetIdx)
	{
		return cEnemy.getEnemyDefValue(cBattle.nEncounterEnemyId, nTargetIdx);
	}

	public int getEnemyAttributeType(int nTargetIdx)
	{
		return cEnemy.getEnemyAttributeType(cBattle.nEncounterEnemyId, nTargetIdx);
	}

	public GameObject getTarget_BattleEnemyObj(int nTargetIdx)
	{
		return cEnemy.getBattleEnemyObj(cBattle.nEncounterEnemyId, nTargetIdx);
	}

	// 味方の対象は1から (カードは番号-1), 0 はパーティ全体

	public int getPlayerDefValue(int nTargetIdx)
	{
		// Target 0 uses the total defense of the deck.
		return (0 < nTargetIdx) ? cQuestDeck.getCardDefValue(nTargetIdx - 1) : cQuestDeck.getTotalDef();
	}

	public int getPlayerAttributeType(int nTargetIdx)
	{
		return (0 < nTargetIdx) ? cQuestDeck.getCardAttrybuteType(nTargetIdx - 1) : (int)MC_QuestDef.E_ATTRIBUTE.NOT;
	}

	public Vector3 getEnemyAttackPoint(int nTargetIdx)
	{
		// Target 0 points at the player point object, looked up by hierarchy name on each call.
		return (0 < nTargetIdx) ? cQuestDeck.getBattleCardWorldPos(nTargetIdx - 1) : GameObject.Find(MC_QuestDef.HIERARCHY_BATTLE_PLAYER_POINT).transform.position;
	}

	public GameObject getEnemyAttack_toPlayerObj(int nTargetIdx)
	{
		return (0 < nTargetIdx) ? cQuestDeck.getBattleCardObj(nTargetIdx - 1) : GameObject.Find(MC_QuestDef.HIERARCHY_BATTLE_PLAYER_POINT);
	}

	/// <summary>
	/// 味方へのダメージはパーティのHPから引く. カードが対象なら無効化とカウンターをカードで判定する.
	/// </summary>
	public void damagePlayer(int nAtkIdx, int nTargetIdx, int nDamage, MC_QuestDef.E_ATK_TYPE eAtkType, float fAttribute, bool bCounter, bool bScore)
	{
		if (0 < nTargetIdx)
		{
			// A card target checks its own cast status for normal and skill attack immunity.
			List<L_TEMP_CAST_STATUS> listCast = cQuestDeck.getCardCastStatus(nTargetIdx - 1);
			if ((MC_QuestDef.E_ATK_TYPE.NORMAL == eAtkType && MC_BattleMaster.isCastStatus(MC_QuestDef.E_CAST_STATUS.NOMAL_ATK_INVALID, listCast))
				|| (MC_QuestDef.E_ATK_TYPE.SKILL == eAtkType && MC_BattleMaster.isCastStatus(MC_QuestDef.E_CAST_STATUS.SKILL_ATK_INVALID, listCast)))
			{
				playEffectGuard(getEnemyAttackPoint(nTargetIdx), (MC_QuestDef.E_ATK_TYPE.NORMAL == eAtkType) ? "攻撃\n" : "攻撃スキル\n");
				// A blocked hit still reaches the card with 0 damage and returns before the party
				// HP changes.
				cQuestDeck.damageCard(nTargetIdx - 1, nAtkIdx, 0, eAtkType, fAttribute, bCounter);
				return;
			}
			cQuestDeck.damageCard(nTargetIdx - 1, nAtkIdx, nDamage, eAtkType, fAttribute, bCounter);
		}

		// Gimmick damage shows no number here; callers such as hitDamageTile draw their own.
		if (MC_QuestDef.E_ATK_TYPE.GIMMICK != eAtkType)
		{
			string sAttr = string.Empty;
			MC_QuestFryMess.E_FONT_COLOR eColor = MC_QuestFryMess.E_FONT_COLOR.DAMAGE;
			// An attribute ratio above 1 marks a weak hit, below 1 a resisted one, and exactly 1 a
			// plain hit.
			if (1f < fAttribute)
			{
				sAttr = MC_QuestDef.FONT_DAMAGE_WEAK + "\n";
				eColor = MC_QuestFryMess.E_FONT_COLOR.DAMAGE_WEAK;
			}
			else if (fAttribute < 1f)
			{
				sAttr = MC_QuestDef.FONT_DAMAGE_RESIST + "\n";
				eColor = MC_QuestFryMess.E_FONT_COLOR.DAMAGE_RESIST;
			}
			cFryMess.create(sAttr + nDamage, getEnemyAttackPoint(nTargetIdx), MC_QuestFryMess.E_DRAW_PATTERN.RANDOM_MOVE, 0.5f, MC_QuestDef.FONT_SIZE_FRY_MESSAGE, 0.5f, eColor);
		}

		// In a debug-enabled build, flag 1 keeps the party HP unchanged.
		if (!(MC_Master.isVarsion_enableDebug() && bDebugMode[1]))
		{
			cL_TempStatus.HP = Mathf.Max(cL_TempStatus.HP - nDamage, 0);
		}
		cQuestUI.updateHpBar((float)cL_TempStatus.HP / (float)cL_TempStatus.HP_TOTAL);
	}

	/// <summary>
	/// 最大HPに対する割合のダメージ
	/// </summary>
	public void damagePlayer_rate(int nAtkIdx, int nTargetIdx, float fRate, bool bCounter, bool bScore)
	{
		// Rounds the damage down; HP_TOTAL 1000 with rate 0.15 gives 150.
		damagePlayer(nAtkIdx, nTargetIdx, (int)(cL_TempStatus.HP_TOTAL * fRate), MC_QuestDef.E_ATK_TYPE.GIMMICK, 1f, bCounter, bScore);
	}

	public void damageEnemy(int nAtkIdx, int nTargetIdx, int nDamage, MC_QuestDef.E_ATK_TYPE eAtkType, float fAttribute, bool bCounter, bool bScore)
	{
		cEnemy.damageEnemy(cBattle.nEncounterEnemyId, nTargetIdx, nAtkIdx, nDamage, eAtkType, fAttribute, bCounter, bScore);
	}

	public L_TEMP_SKILL getTempSkill(string sSkillGrowthId, int nSkillLv)
	{
		// Gives null when no row matches the growth id and level.
		return listSkill.Find(x => x.SKILL_GROWTH_ID == sSkillGrowthId && (int)x.SKILL_LV == nSkillLv);
	}

	/// <summary>
	/// スキルの段階の一覧. 無ければ null.
	/// </summary>
	public List<L_TEMP_SKILL> getTempSkill(int nSkillId, int nSkillLv)
	{
		// Gives null rather than an empty list when nothing matches.
		List<L_TEMP_SKILL> listFound = listSkill.FindAll(x => (int)x.SKILL_ID == nSkillId && (int)x.SKILL_LV == nSkillLv);
		return (0 < listFound.Count) ? listFound : null;
	}

	/// <summary>
	/// サークルのシンボル. L_TEMP_BONUS_SYMBOL の WEIGHT で抽選する.
	/// </summary>
	public int getBonusSymbol()
	{
		// An empty weight table gives a plain random symbol from 0 up to MAX.
		if (0 == listBonusSymbol.Count)
		{
			return MC_BattleMaster.getRandom(0, (int)MC_QuestDef.E_ATTACKER_SYMBOL.MAX);
		}
		// The index chosen from the WEIGHT values picks the row whose symbol is returned.
		return listBonusSymbol[MC_BattleMaster.winningProbability(listBonusSymbol.ConvertAll(x => (float)x.WEIGHT).ToArray())].BONUS_SYMBOL;
	}

	/// <summary>
	/// サークルのシンボルの大きさ. L_TEMP_BONUS_VOLUME の WEIGHT で抽選する.
	/// </summary>
	public int getBonusVolume()
	{
		if (0 == listBonusVolume.Count)
		{
			return MC_BattleMaster.getRandom(0, (int)MC_QuestDef.E_ATTACKER_VOLUME.MAX);
		}
		return listBonusVolume[MC_BattleMaster.winningProbability(listBonusVolume.ConvertAll(x => (float)x.WEIGHT).ToArray())].BONUS_VOLUME;
	}

	//--------------------------------------------------------------------
	// 保存

	public void saveLocalData()
	{
		// Writes the map and progress tables; deck, cast status and battle skill tables are
		// written only by saveLocalData_battle.
		MC_LocalData cLocal = Singleton<MC_LocalData>.getInstance;
		cLocal.saveData<L_TEMP_STATUS>(cL_TempStatus);
		cLocal.saveData<L_TEMP_STAGE>(cLTempStage);
		cLocal.saveData<L_TEMP_ENEMY>(listEnemy);
		cLocal.saveData<L_TEMP_ENEMY_DETAIL>(listEnemyDetail);
		cLocal.saveData<L_TEMP_FRIEND>(listFriend);
		cLocal.saveData<L_TEMP_GP>(listGp);
		cLocal.saveData<L_TEMP_TREASURE>(listTreasure);
		cLocal.saveData<L_TEMP_NOTE>(listNote);
		cLocal.saveData<L_TEMP_EVENT_POINT>(listEventPoint);
		cLocal.saveData<L_TEMP_UNLOCK_KEY>(listUnlockKey);
		cLocal.saveData<L_TEMP_SWITCH>(cLTempSwitch);
		cLocal.saveData<L_TEMP_DOOR>(cLTempDoor);
		cLocal.saveData<L_TEMP_NPC>(cLTempNpc);
		cLocal.saveData<L_TEMP_GOAL>(cLTempGoal);
		cLocal.saveData<L_TEMP_BREAK_TILE>(cLTempBreakTile);
		cLocal.saveData<L_TEMP_GET_ITEM>(listGetItem);
		cLocal.saveData<L_TEMP_BATTLE_DAMAGED>(cLTempBattleDamaged);
	}

	/// <summary>
	/// 戦闘の途中: カードと敵の状態 (クールタイム, スキル, 状態異常) も保存する
	/// </summary>
	public void saveLocalData_battle()
	{
		// Cleared first so saved statuses are not repeated on each save.
		cLTempCastStatus.Clear();
		for (int i = 0; i < MC_QuestDef.DECK_CARD_NUM_MAX; i++)
		{
			if (null != cQuestDeck.getCardData(i))
			{
				cLTempCastStatus.AddRange(cQuestDeck.getCardCastStatus(i));
			}
		}
		// Statuses of every filled deck slot and of the current encounter are stored together.
		cLTempCastStatus.AddRange(cEnemy.getAllCastStatus(cBattle.nEncounterEnemyId));

		MC_LocalData cLocal = Singleton<MC_LocalData>.getInstance;
		cLocal.saveData<L_TEMP_CAST_STATUS>(cLTempCastStatus);
		cLocal.saveData<L_TEMP_DECK>(listDeck);
		cLocal.saveData<L_TEMP_BATTLE_SKILL>(listBattleSkill);
		saveLocalData();
	}

	//--------------------------------------------------------------------
	// ゴールと終了

	private void _goal(int x, int y)
	{
		// The goal id is sent with the clear request.
		nGoalId = cMap.getTileTypeId(x, y);
		cL_TempStatus.IS_CLEAR = 1;
		cMap.playGimmickAction(x, y);
		cChara.playAction_forTile(nPlayerId, MC_Map.E_TYPE.GOAL);
		playTelop(MC_Telop.E_TELOP.QUEST_CREAR, string.Empty);
		playBattleSE(MC_QuestDef.E_BATTLE_SE.J_QUEST_GOAL);
		playBattleSE(MC_QuestDef.E_BATTLE_SE.V_STG_CLEAR);
		// IS_CLEAR is saved before the goal animations run.
		saveLocalData();
		ePhase = E_PHASE.GOAL;
	}

	private void _updateGoal()
	{
		_updateParts();
		// Waits for any talk, the clear telop and the player goal animation.
		if (Singleton<MC_UtageMng>.getInstance.isDraw() || !cTelop.isAnimComplete() || !cChara.isGoalAnimComplete(nPlayerId))
		{
			return;
		}
		// Set before the request, so the request is sent once; CLEAR has no Update case.
		ePhase = E_PHASE.CLEAR;

		List<U_TUTORIAL> listTutorial = new List<U_TUTORIAL>(Singleton<MC_GameData>.getInstance.dicU_Tutorial.Values);
		List<L_TEMP_PREPARE> listPrepare = _load<L_TEMP_PREPARE>();
		// The prepared friend comes from the first prepare row, or 0 when there is none.
		int nFriendId = (0 < listPrepare.Count) ? listPrepare[0].FRIEND_ID : 0;
		// The first map friend met is sent, or 0 when none was met.
		L_TEMP_FRIEND cMapFriend = listFriend.Find(x => 1 == x.IS_MEET);
		int nMapFriendId = (null != cMapFriend) ? cMapFriend.FRIEND_ID : 0;
		int nExp = _getItemTotal(MC_QuestDef.E_ITEM.EXP);
		int nGp = _getItemTotal(MC_QuestDef.E_ITEM.GP);
		int nYell = _getItemTotal(MC_QuestDef.E_ITEM.YELL);

		// EVENT_FLAG 0 uses the normal clear request; any other value uses the event one.
		if (0 == cLTempStage.EVENT_FLAG)
		{
			ClearUserQuestAPI api = new ClearUserQuestAPI(cLTempStage.AREA_ID, cLTempStage.STAGE_ID, cLTempStage.QUEST_ID, cLTempStage.QUEST_SUB_ID, cLTempStage.QUEST_MAP_ID,
				nExp, nGp, nYell, nFriendId, nMapFriendId, listGetItem, cL_TempStatus.CONTINUE_COUNT, nGoalId, cLTempStage.TIMEZONE, cLTempStage.NOTE_LV,
				listTreasure, listEnemyDetail, listGp, listNote, cLTempDoor, cLTempSwitch, cLTempNpc, listTalk, listTutorial, _onClearQuestAPI);
			Singleton<MC_ApiMng>.getInstance.createApi("ClearUserQuestAPI", api);
			Singleton<MC_ApiMng>.getInstance.request("ClearUserQuestAPI");
		}
		else
		{
			// The event score is the sum of all recorded battle damage.
			int nScore = 0;
			foreach (L_TEMP_BATTLE_DAMAGED cDamaged in cLTempBattleDamaged) nScore += cDamaged.DAMAGE;
			// Values of the collected event points, as strings.
			List<string> listTotalEp = listEventPoint.FindAll(x => 1 == x.IS_GET).ConvertAll(x => x.EVENT_POINT_VALUE.ToString());
			ClearUserEventQuestAPI api = new ClearUserEventQuestAPI(cLTempStage.AREA_ID, cLTempStage.STAGE_ID, cLTempStage.QUEST_ID,
				nExp, nGp, nYell, nScore, listUnlockKey, nUnlockCount, nFriendId, nMapFriendId, listGetItem, cL_TempStatus.CONTINUE_COUNT, nGoalId, cLTempStage.TIMEZONE,
				listTreasure, listEnemyDetail, listGp, listEventPoint, listTotalEp, cLTempDoor, cLTempSwitch, cLTempNpc, listTalk, listTutorial, listDeck, _onClearQuestAPI);
			Singleton<MC_ApiMng>.getInstance.createApi("ClearUserEventQuestAPI", api);
			Singleton<MC_ApiMng>.getInstance.request("ClearUserEventQuestAPI");
		}
	}

	/// <summary>
	/// クリアの通信後: 結果画面が読む獲得量を渡してリザルトへ
	/// </summary>
	private void _onClearQuestAPI(bool bSuccess)
	{
		if (!bSuccess)
		{
			// On failure the phase stays CLEAR and nothing else runs.
			return;
		}
		MC_GameMaster cMaster = Singleton<MC_GameMaster>.getInstance;
		cMaster.sUserEventQuestStageName = cLTempStage.NAME;
		cMaster.nUserEventQuestGetExp = _getItemTotal(MC_QuestDef.E_ITEM.EXP);
		cMaster.nUserEventQuestGetGp = _getItemTotal(MC_QuestDef.E_ITEM.GP);
		cMaster.nUserEventQuestGetYell = _getItemTotal(MC_QuestDef.E_ITEM.YELL);
		cMaster.nUserEventQuestGetNoteLv = cLTempStage.NOTE_LV;
		// The quest data is deleted only after a successful clear, then the result scene opens.
		MC_BattleMaster.removeQuestLocalData();
		_fadeOut(MC_GameMain.E_SCENE.QUEST_RESULT);
	}

	private void _gameOver()
	{
		playTelop(MC_Telop.E_TELOP.QUEST_GAMEOVER, string.Empty);
		ePhase = E_PHASE.GAMEOVER;
	}

	private void _updateGameOver()
	{
		// Parts keep running while the game over telop plays.
		_updateParts();
		if (!cTelop.isAnimComplete())
		{
			return;
		}
		_leaveQuest();
	}

	/// <summary>
	/// 途中で終える (リタイア, ゲームオーバー): クエストのデータを消してホームへ
	/// </summary>
	private void _leaveQuest()
	{
		// Used by game over and both retire paths, so no clear request is sent.
		MC_BattleMaster.removeQuestLocalData();
		_fadeOut(MC_GameMain.E_SCENE.HOME);
	}

	private void _fadeOut(MC_GameMain.E_SCENE eScene)
	{
		eNextScene = eScene;
		// The BGM fades over one second along with the screen.
		Singleton<AudioMng>.getInstance.stopBGM(1f);
		Singleton<MC_Loading>.getInstance.startFadeOut();
		ePhase = E_PHASE.FADE_OUT;
	}

	private void _updateFadeOut()
	{
		if (Singleton<MC_Loading>.getInstance.isFade())
		{
			return;
		}
		// The scene changes only after the fade-out has finished.
		Singleton<MC_GameMain>.getInstance.changeScene(eNextScene);
	}

	//--------------------------------------------------------------------
	// 入力

	public void onClick(GameObject go)
	{
		// Buttons are told apart by object name.
		switch (go.name)
		{
		case MAP_TOUCH_NAME:
			_onMapTap();
			break;
		case "SpeedUp_Btn":
			_changeSpeed();
			break;
		case "Auto_Btn":
			// Toggles automatic card placement; the button sprite follows eBattleMode being above
			// 0.
			cBattle.autoCardSet();
			// The sprite shows on when eBattleMode is above 0.
			cQuestUI.goBattleAutoBtn.GetComponent<UnityEngine.UI.Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_QuestUI", (0 < cBattle.eBattleMode) ? "autobtn_on.png" : "autobtn_off.png");
			break;
		case "Skip_Btn":
			// カード選択中は残りを飛ばし, それ以外は演出を早送り
			if (cBattle.isCardSetPhase())
			{
				cBattle.skipCardSet(false);
			}
			else
			{
				switchQuestSpeed(true);
			}
			break;
		case "Skill_Button":
			// The countdown is paused while the skill window is open.
			cBattleCountDown.pause();
			cChara.openWindow_MagicalSkill(nPlayerId);
			break;
		case "Pause_Btn":
			_drawRetireWindow();
			break;
		}
	}

	/// <summary>
	/// デバッグ版のみ: デバッグ設定をまとめて切り替える
	/// </summary>
	public void onLongTap(GameObject go)
	{
		// Every flag is set to the opposite of flag 0, so mixed settings become all on or all off.
		bool bOn = !bDebugMode[0];
		for (int i = 0; i < bDebugMode.Length; i++)
		{
			bDebugMode[i] = bOn;
		}
		Debug.Log("Quest debug mode : " + bOn);
	}

	public override void onClickEscape()
	{
		// Escape does nothing while a window is shown.
		if (!Singleton<MC_WindowMng>.getInstance.isDrawWindow())
		{
			_drawRetireWindow();
		}
	}

	private void _drawRetireWindow()
	{
		// Retire is offered only on the map or during a battle, and not during tutorial
		// navigation.
		if (E_PHASE.QUEST == ePhase && !bTutorialNavi)
		{
			MC_BattleMaster.drawWindow(MC_QuestDef.WIN_QUEST_RETIRE, onWindowClick);
		}
		else if (E_PHASE.BATTLE == ePhase && !bTutorialNavi)
		{
			cBattleCountDown.pause();
			MC_BattleMaster.drawWindow(MC_QuestDef.WIN_BATTLE_RETIRE, onWindowClick);
		}
	}

	/// <summary>
	/// クエストのウィンドウ. ONE: はい, TWO: いいえ, THREE: OK.
	/// </summary>
	public void onWindowClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType)
	{
		// Only the first button counts as yes.
		bool bYes = (MC_WindowMng.E_BTN_TYPE.ONE == eBtnType);
		switch (go.name)
		{
		case MC_QuestDef.WIN_QUEST_RETIRE:
		case MC_QuestDef.WIN_BATTLE_RETIRE:
			if (bYes)
			{
				// A yes asks again with the matching confirm window.
				MC_BattleMaster.drawWindow(MC_QuestDef.WIN_QUEST_RETIRE == go.name ? MC_QuestDef.WIN_QUEST_RE_RETIRE : MC_QuestDef.WIN_BATTLE_RE_RETIRE, onWindowClick);
				return;
			}
			break;
		case MC_QuestDef.WIN_QUEST_RE_RETIRE:
			if (bYes)
			{
				Singleton<MC_WindowMng>.getInstance.closeWindow(0);
				_leaveQuest();
				return;
			}
			break;
		case MC_QuestDef.WIN_BATTLE_RE_RETIRE:
			if (bYes)
			{
				Singleton<MC_WindowMng>.getInstance.closeWindow(0);
				// Set before retireGame so endBattlePhase leaves the quest when it is reached.
				bRetire = true;
				cBattle.retireGame();
				return;
			}
			break;
		case MC_QuestDef.WIN_BATTLE_CONTINUE:
			// Yes goes to the coin window when the user has at least one stone, and to the
			// not-enough window otherwise; no asks for confirmation before losing.
			MC_BattleMaster.drawWindow(bYes ? (1 <= MC_User.GetUserStone() ? MC_QuestDef.WIN_BATTLE_USE_MIKUCOIN : MC_QuestDef.WIN_BATTLE_NOT_MIKUCOIN) : MC_QuestDef.WIN_BATTLE_RE_CONTINUE, onWindowClick);
			return;
		case MC_QuestDef.WIN_BATTLE_USE_MIKUCOIN:
			if (bYes)
			{
				// The result arrives in _onContinueBattleAPI.
				ContinueBattleAPI api = new ContinueBattleAPI(1, _onContinueBattleAPI);
				Singleton<MC_ApiMng>.getInstance.createApi("ContinueBattleAPI", api);
				Singleton<MC_ApiMng>.getInstance.request("ContinueBattleAPI");
				return;
			}
			MC_BattleMaster.drawWindow(MC_QuestDef.WIN_BATTLE_CONTINUE, onWindowClick);
			return;
		case MC_QuestDef.WIN_BATTLE_NOT_MIKUCOIN:
			MC_BattleMaster.drawWindow(MC_QuestDef.WIN_BATTLE_CONTINUE, onWindowClick);
			return;
		case MC_QuestDef.WIN_BATTLE_RE_CONTINUE:
			if (bYes)
			{
				// コンティニューしない: 負け
				Singleton<MC_WindowMng>.getInstance.closeWindow(0);
				// Giving up counts as a loss; endBattlePhase sees HP 0 and starts game over.
				playBattleSE(MC_QuestDef.E_BATTLE_SE.V_BATTLE_LOSE);
				endBattlePhase();
				return;
			}
			MC_BattleMaster.drawWindow(MC_QuestDef.WIN_BATTLE_CONTINUE, onWindowClick);
			return;
		}
		// いいえ, 閉じる: 元に戻る
		Singleton<MC_WindowMng>.getInstance.closeWindow(0);
		// The countdown resumes only during card selection, where opening the window had paused
		// it.
		if (E_PHASE.BATTLE == ePhase && cBattle.isCardSetPhase())
		{
			cBattleCountDown.play();
		}
	}
}
