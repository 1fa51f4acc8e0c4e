/*
 * Runs the visual and audio presentation of a battle scene through coroutines. InitLoad must run
 * first: it loads the UI sprites and cut-in prefabs from asset bundles, creates each cut-in
 * hidden, fills the two sprite dictionaries and fits the backgrounds to the main camera. Battle
 * flow code then calls the public coroutines, such as StartBattle, the Play...Cutin methods and
 * the Show...Effect methods. These activate the prepared objects, tween them with iTween, and hide
 * or destroy them on timers. Attack effects share waitEffectCount, isEffectHit, tempCast and
 * lastExplosionSE across coroutines that run at the same time. Sound clips are looked up by asset
 * name in local sound data, loaded on first use and cached in playSEDic.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using BrireFen.AssetBundleSystem;
using BrireFen.Sound;
using BrireFen.WebApi;
using System;

public class BattleView : ArcMonoBehaviour {
	/// <summary>
	/// Longest time in seconds that showMeteor and showAttacking wait for a hit signal before
	/// treating the effect as landed, so a trail that never calls back cannot stall the attack
	/// sequence.
	/// </summary>
	private const float WaitEffectLimit = 0.5f;

	public GaugeComponent[] Gauges = new GaugeComponent[3];		// ゲージ
	public GameObject MyRoot;								// ルートオブジェクト
	public GameObject DeckArea;								// 自分達のエリア
	public GameObject EnemyArea;							// 相手のエリア
	public GameObject EnemyDeck;							// 相手のデッキ
	public GameObject CastInfoArea;							// キャスト情報、ダメージエリア
	public Camera MainCamera;								// メインカメラ
	public Camera CutinCamera;								// カットイン用カメラ
	public Camera BattleCamera;								// 戦闘中UI用カメラ
	public Camera FrontUICamera;							// UICamera
	public Camera BackgroundUICamera;						// UICamera
	public GameObject DeckLight;							// デッキライト
	public GameObject DeckUIContainer;						// デッキUIコンテナ
	// カットインシーン
	private GameObject battleStart;						// バトルスタート
	private GameObject bossBattleStart;					// バトルスタート
	private GameObject battleWin;							// バトル勝利
	private GameObject battleLose;						// バトル失敗
	private GameObject startAttack;						// 攻撃開始
	private GameObject setCards;						// カードセット
	private GameObject skillCutin;						// スキルカットイン
	private GameObject battleSkillCutin;					// アイテムスキルカットイン
	private GameObject friendSkillCutin;					// 助っ人スキルカットイン
	private GameObject touchMessage;						// タッチメッセージ
	private GameObject countdownCutin;					// カウントダウン
	private GameObject perfectCutin;						// パーフェクトカットイン
	// コンポーネント背景
	public GameObject BaseBackground;						// バトル背景
	public GameObject DeckBackground;						// カード背景
	public GameObject TopBackground;						// 天井背景
	public GameObject BattleSkillDialog;					// BattleSkillコンテナ
	public GameObject DialogBackground;					// ダイアログ用背景
	public GameObject MenuButton;							// メニューボタン
	private GameObject enemyTarget;						// 選択中ターゲット

	public GameObject EventMessage;						// 上部に大きく表示されるテキスト（使ってないかも）
	public GameObject SkillMessage;						// 特技発動メッセージ

	/// <summary>
	/// Guards HPWatcher so blinkHPBar is started at most once and is stopped only while it is
	/// running.
	/// </summary>
	private bool blinking;									// HPバー点滅中
	/// <summary>
	/// Set only by AdjustPosition. ShowSkillEffect launches combo effects from this point, so it
	/// holds the zero vector until AdjustPosition has been called.
	/// </summary>
	private Vector3 currentCameraCenter;					// キャム位置の変更対応
	/// <summary>
	/// Nothing in the class assigns this field, so it keeps the float default of 0.
	/// ToggleCountdownSpeed applies it to the countdown animators, which freezes them.
	/// </summary>
	private float stopCountdownSpeed;						// 一時停止スピード

	/// <summary>
	/// Clip cache keyed by asset name and shared by SE, jingle and BGM playback.
	/// loadAudioFileFromAssetBundle writes through the indexer, so a name that is loaded twice
	/// simply overwrites its entry.
	/// </summary>
	private Dictionary<string, AudioClip> playSEDic = new Dictionary<string, AudioClip>();		// 再生用SE

	/// <summary>
	/// Number of showAttackEffect coroutines still running. ShowAttackEffect and ShowSkillEffect
	/// poll it until it reaches zero.
	/// </summary>
	private int waitEffectCount;							// エフェクト再生待ち
	/// <summary>
	/// Cleared at the start of each hit and set by hitHitFlag, which runs either from an iTween
	/// completion callback or when WaitEffectLimit times out. A single field serves every running
	/// effect coroutine.
	/// </summary>
	private bool isEffectHit = true;						// エフェクトがヒットしたか
	/// <summary>
	/// Target of the most recent showMeteor. A quick second hit on the same target gets an extra
	/// 0.2 s pause.
	/// </summary>
	private CastComponent tempCast;							// 直前に攻撃したキャスト
	/// <summary>
	/// Explosion SE of the last landing. An explosion plays its SE only when it differs from this
	/// value. The field is reset at the start of each Show... call and whenever a trail or lunge
	/// starts.
	/// </summary>
	private string lastExplosionSE = string.Empty;			// エフェクト着弾SE

	// ダメージ表示
	public GameObject damagePref;							// ダメージプレハブ
	private float damageMoveRate = 1.0f;					// damage移動量増加率
	private float damageMovePMY = 1.0f;						// damage移動方向（+/-）
	/// <summary>
	/// Each read multiplies the rate by 1.2 and resets it to 1.0 once it passes 1.75. Starting from
	/// 1.0, successive reads return 1.2, 1.44, 1.728, 1.0, 1.2 and so on.
	/// </summary>
	private float DamageMoveRate {							// damageMoveRateアクセサ
		get{
			damageMoveRate *= 1.2f;
			if(damageMoveRate > 1.75f){
				damageMoveRate = 1.0f;
			}
			return damageMoveRate;
		}
	}
	/// <summary>
	/// Each read flips the sign and returns it: -1 on the first read, then 1, then -1. Successive
	/// damage numbers therefore drift in opposite vertical directions.
	/// </summary>
	private float DamageMovePMY {							// damageMovePMYアクセサ
		get{
			return damageMovePMY *= -1.0f;
		}
	}
	// 回復表示
	public GameObject healPref;								// 回復プレハブ
	// 攻撃力UP表示
	public GameObject addStrPref;							// 攻撃力UPプレハブ
	// スキル発動ポイント表示
	public GameObject addPointPref;							// スキル発動ポイントプレハブ

	/// <summary>
	/// Filled by InitLoad with sprites for the player's cast cards. Entries are added even when a
	/// load returned null.
	/// </summary>
	public Dictionary<string, Sprite> PlayerCastSpriteDic = new Dictionary<string, Sprite>();	// 「自分で使う」スプライト格納用

	/// <summary>
	/// Filled by InitLoad with the enemy HP gauge parts and status icons. As with the player
	/// dictionary, a failed load is stored as null.
	/// </summary>
	public Dictionary<string, Sprite> CastInfoSpriteDic = new Dictionary<string, Sprite>();		// 「上の方に出すやつ」格納用

	/// <summary>
	/// Reference width:height of 9:16. snapEdgeY uses it to scale DeckBackground's parent to the
	/// visible area.
	/// </summary>
	private Vector2 baseAspectRatio = new Vector2(9.0f, 16.0f);					// DeckBackground調節用
	/// <summary>
	/// Local start point of EnemyDeck before its drop-in. playEnemyEncount and OnDisable both
	/// restore it.
	/// </summary>
	private Vector3 enemyDeeckBasePos = new Vector3(0.0f, 5.0f);					// 相手のデッキの初期場所

	/// <summary>
	/// Ten slots laid out by SortDeckArea, which sets the field to null afterwards.
	/// </summary>
	public PlayerCastComponent[] PlayerObjArray	= new PlayerCastComponent[10];	// 表示に使うプレイヤーオブジェクト格納用

	/// <summary>
	/// Attacker scale saved by oggCasts and restored by hitAndAway.
	/// </summary>
	private Vector3 preAttackSize = Vector3.one;											// 攻撃前のサイズ保存

	/// <summary>
	/// Animator speed restored when the countdown resumes.
	/// </summary>
	private float startCountdownSpeed = 1.0f;												// 進行中スピード

	private void OnEnable(){
	}

	/// <summary>
	/// Returns the deck-area objects to their pre-battle state when the view is disabled. The next
	/// battle then starts with these parts hidden and EnemyDeck back at its start point. SatrtMist
	/// also resets the background color.
	/// </summary>
	private void OnDisable(){
		// 元の位置に戻しておく
		EnemyDeck.transform.localPosition = enemyDeeckBasePos;
		DeckBackground.SetActive(false);
		DeckArea.SetActive(false);
		DeckUIContainer.SetActive(false);
		CastInfoArea.SetActive( false );

		SatrtMist();
	}

	/// <summary>
	/// Loads every sprite and cut-in prefab in a fixed sequence, awaiting each load before the
	/// next. Sprites are applied only when a load returned one, but dictionary entries are added
	/// regardless. Dictionary.Add throws on an existing key, so this must run only once per
	/// instance. It ends by centering the view on the main camera and fitting the backgrounds.
	/// </summary>
	public IEnumerator InitLoad() {
		Sprite tempst = null;

		// Waits one frame before the first load starts.
		yield return null;

		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_UI_Background", (Sprite r) => { tempst = r; }));
		if(tempst != null) DeckBackground.GetComponent<SpriteRenderer>().sprite = tempst;
		// tempst is cleared before each load, so a failed load leaves null instead of the previous
		// sprite.
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_BackgroundBlack_Top", (Sprite r) => { tempst = r; }));
		if(tempst != null) TopBackground.GetComponent<SpriteRenderer>().sprite = tempst;
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_BackgroundBlack", (Sprite r) => { tempst = r; }));
		if(tempst != null) ((GameObject)gameObject.SearchChild("BaseBackground")).GetComponent<SpriteRenderer>().sprite = tempst;
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Quest", "Quest_MenuButton", (Sprite r) => { tempst = r; }));
		if(tempst != null) MenuButton.GetComponent<UI2DSprite>().sprite2D = tempst;

		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_SkillButton", (Sprite r) => { tempst = r; }));
		if(tempst != null) ((GameObject)(DeckUIContainer.SearchChild("BattleSkillButton"))).GetComponent<UI2DSprite>().sprite2D = tempst;

		// ボックス下地
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_SkillMenu_Background", (Sprite r) => { tempst = r; }));
		if(tempst != null) ((GameObject)gameObject.SearchChild("BattleSkill_Base")).GetComponent<UI2DSprite>().sprite2D = tempst;

		// ヘッダーのやつ
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_SkillMenu_BackBlack", (Sprite r) => { tempst = r; }));
		if(tempst != null) DialogBackground.GetComponent<UI2DSprite>().sprite2D = tempst;

		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_SkillMenu_Header", (Sprite r) => { tempst = r; }));
		if(tempst != null) ((GameObject)gameObject.SearchChild("BattleSkill_MenuHeader")).GetComponent<UI2DSprite>().sprite2D = tempst;

		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_SkillMenu_Button", (Sprite r) => { tempst = r; }));
		// The same button sprite goes to all four skill slots, BattleSkill_0 to BattleSkill_3.
		// These are the four slots that ShowBattleSkillDialog fills.
		if(tempst != null) ((GameObject)(((GameObject)gameObject.SearchChild("BattleSkill_0")).SearchChild("UseButton"))).GetComponent<UI2DSprite>().sprite2D = tempst;
		if(tempst != null) ((GameObject)(((GameObject)gameObject.SearchChild("BattleSkill_1")).SearchChild("UseButton"))).GetComponent<UI2DSprite>().sprite2D = tempst;
		if(tempst != null) ((GameObject)(((GameObject)gameObject.SearchChild("BattleSkill_2")).SearchChild("UseButton"))).GetComponent<UI2DSprite>().sprite2D = tempst;
		if(tempst != null) ((GameObject)(((GameObject)gameObject.SearchChild("BattleSkill_3")).SearchChild("UseButton"))).GetComponent<UI2DSprite>().sprite2D = tempst;


		tempst = null;
		// ---カード下ゲージ---
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_HPGauge_Background", (Sprite r) => { tempst = r; }));
		if(tempst != null) ((GameObject)DeckUIContainer.SearchChild("HPBar")).GetComponent<UI2DSprite>().sprite2D = tempst;
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_HPGauge_02Back", (Sprite r) => { tempst = r; }));
		if(tempst != null) ((GameObject)DeckUIContainer.SearchChild("Background")).GetComponent<UI2DSprite>().sprite2D = tempst;
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_HPGauge_01Front", (Sprite r) => { tempst = r; }));
		if(tempst != null) ((GameObject)DeckUIContainer.SearchChild("Foreground")).GetComponent<UI2DSprite>().sprite2D = tempst;
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_HPGauge_Heart", (Sprite r) => { tempst = r; }));
		if(tempst != null) ((GameObject)DeckUIContainer.SearchChild("Thumb")).GetComponent<UI2DSprite>().sprite2D = tempst;

		// デッキライト
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Deck_Light_Texture", (Sprite r) => { tempst = r; }));
		if(tempst != null) ((GameObject)DeckLight.SearchChild("Deck_Light_Texture")).GetComponent<SpriteRenderer>().sprite = tempst;

		// プレイヤーキャスト用

		// 選択カードの影
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_CardShadow_M", (Sprite r) => { tempst = r; }));
		// Added even when tempst is null; readers of the dictionary then get null for that key.
		PlayerCastSpriteDic.Add("Battle_CardShadow_M", tempst);

		// 選択カードのレインボー
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_FlashBorder_Rainbow", (Sprite r) => { tempst = r; }));
		PlayerCastSpriteDic.Add("Battle_FlashBorder_Rainbow", tempst);

		// リーダーの星
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_DeckIcon_Leader", (Sprite r) => { tempst = r; }));
		PlayerCastSpriteDic.Add("Battle_DeckIcon_Leader", tempst);

		// フレンドの星
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_DeckIcon_Friend", (Sprite r) => { tempst = r; }));
		PlayerCastSpriteDic.Add("Battle_DeckIcon_Friend", tempst);

		// EXPカットイン用SSランク星
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_CircleSymbol_Root_Star_SS", (Sprite r) => { tempst = r; }));
		PlayerCastSpriteDic.Add("Battle_CircleSymbol_Root_Star_SS", tempst);

		// 特技最大記号
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "SkillMax_Symbol_2", (Sprite r) => { tempst = r; }));
		PlayerCastSpriteDic.Add("SkillMax_Symbol_2", tempst);

		// 特技最大テクスチャ
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_SkillMax_Texture", (Sprite r) => { tempst = r; }));
		PlayerCastSpriteDic.Add("Battle_SkillMax_Texture", tempst);

		// 特技記号
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_Skill_1_Texture", (Sprite r) => { tempst = r; }));
		PlayerCastSpriteDic.Add("Battle_Skill_1_Texture", tempst);

		// 特技記号2
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_Skill_2_Texture", (Sprite r) => { tempst = r; }));
		PlayerCastSpriteDic.Add("Battle_Skill_2_Texture", tempst);

		// --- プレイヤーキャスト用

		// エネミータゲージ関係
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_EnemyHP_Background", (Sprite r) => { tempst = r; }));
		CastInfoSpriteDic.Add("Battle_EnemyHP_Background", tempst);

		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_EnemyHP_02Back", (Sprite r) => { tempst = r; }));
		CastInfoSpriteDic.Add("Battle_EnemyHP_02Back", tempst);

		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_EnemyHP_01Front", (Sprite r) => { tempst = r; }));
		CastInfoSpriteDic.Add("Battle_EnemyHP_01Front", tempst);

		// ステータス関係
		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_StatusIcon_AttackUp", (Sprite r) => { tempst = r; }));
		CastInfoSpriteDic.Add("Battle_StatusIcon_AttackUp", tempst);

		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_StatusIcon_DefenseUp", (Sprite r) => { tempst = r; }));
		CastInfoSpriteDic.Add("Battle_StatusIcon_DefenseUp", tempst);

		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_StatusIcon_AttackDown", (Sprite r) => { tempst = r; }));
		CastInfoSpriteDic.Add("Battle_StatusIcon_AttackDown", tempst);

		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_StatusIcon_DefenseDown", (Sprite r) => { tempst = r; }));
		CastInfoSpriteDic.Add("Battle_StatusIcon_DefenseDown", tempst);

		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_StatusIcon_Poison", (Sprite r) => { tempst = r; }));
		CastInfoSpriteDic.Add("Battle_StatusIcon_Poison", tempst);

		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_StatusIcon_DeadlyPoison", (Sprite r) => { tempst = r; }));
		CastInfoSpriteDic.Add("Battle_StatusIcon_DeadlyPoison", tempst);

		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_StatusIcon_Darkness", (Sprite r) => { tempst = r; }));
		CastInfoSpriteDic.Add("Battle_StatusIcon_Darkness", tempst);

		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_StatusIcon_Freeze", (Sprite r) => { tempst = r; }));
		CastInfoSpriteDic.Add("Battle_StatusIcon_Freeze", tempst);

		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "Battle_StatusIcon_Counter", (Sprite r) => { tempst = r; }));
		CastInfoSpriteDic.Add("Battle_StatusIcon_Counter", tempst);

		tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Battle_UIParts", "angry", (Sprite r) => { tempst = r; }));
		CastInfoSpriteDic.Add("angry", tempst);

		// ターゲット
		GameObject tempPref = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadPrefab("Battle_Prefabs", "TargetIcon", (GameObject r) => { tempPref = r; }));
		if(tempPref != null) {
			// The target marker is placed under EnemyArea and starts hidden. ShowTargetSite moves
			// it and shows it.
			enemyTarget = Instantiate(tempPref, EnemyArea);
			enemyTarget.transform.localPosition = Vector3.zero;
			enemyTarget.SetActive(false);
		}

		// カットイン---
		yield return StartCoroutine(AssetBundleResources.Instance.LoadPrefab("Battle_Prefabs", "Cutin_BattleStart", (GameObject r) => { tempPref = r; }));
		if(tempPref != null) {
			// Cut-ins are parented to CutinCamera's object and start inactive. The Play... methods
			// activate them.
			battleStart = Instantiate(tempPref, CutinCamera.gameObject);
			battleStart.transform.localPosition = Vector3.zero;
			battleStart.SetActive(false);
		}

		yield return StartCoroutine(AssetBundleResources.Instance.LoadPrefab("Battle_Prefabs", "Cutin_BossBattleStart", (GameObject r) => { tempPref = r; }));
		if(tempPref != null) {
			bossBattleStart = Instantiate(tempPref, CutinCamera.gameObject);
			bossBattleStart.transform.localPosition = Vector3.zero;
			bossBattleStart.SetActive(false);
		}

		tempPref = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadPrefab("Battle_Prefabs", "Cutin_WinLose_Win", (GameObject r) => { tempPref = r; }));
		if(tempPref != null) {
			battleWin = Instantiate(tempPref, CutinCamera.gameObject);
			// The win cut-in sits 2.5 units up and gets a CutinController on its inner child.
			// PlayBattleWinCutin waits until that child goes inactive.
			battleWin.transform.localPosition = new Vector3(0.0f, 2.5f);
			((GameObject)battleWin.SearchChild("CutinWinLose_Win")).AddComponent<CutinController>();
			battleWin.SetActive(false);
		}
		tempPref = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadPrefab("Battle_Prefabs", "Cutin_WinLose_Lose", (GameObject r) => { tempPref = r; }));
		if(tempPref != null) {
			battleLose = Instantiate(tempPref, CutinCamera.gameObject);
			battleLose.transform.localPosition = new Vector3(0.0f, 0.75f);
			((GameObject)battleLose.SearchChild("CutinWinLose_Lose")).AddComponent<CutinController>();
			battleLose.SetActive(false);
		}

		tempPref = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadPrefab("Battle_Prefabs", "CutinStartAttack", (GameObject r) => { tempPref = r; }));
		if(tempPref != null) {
			startAttack = Instantiate(tempPref, CutinCamera.gameObject);
			startAttack.transform.localPosition = Vector3.zero;
			startAttack.SetActive(false);
		}

		tempPref = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadPrefab("Battle_Prefabs", "Cutin_CardDeck", (GameObject r) => { tempPref = r; }));
		if(tempPref != null) {
			setCards = Instantiate(tempPref, CutinCamera.gameObject);
			setCards.transform.localPosition = Vector3.zero;
			setCards.SetActive(false);
		}
		tempPref = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadPrefab("Battle_Prefabs", "Cutin_MagicalSkill", (GameObject r) => { tempPref = r; }));
		if(tempPref != null) {
			battleSkillCutin = Instantiate(tempPref, CutinCamera.gameObject);
			battleSkillCutin.transform.localPosition = Vector3.zero;
			battleSkillCutin.SetActive(false);
		}
		tempPref = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadPrefab("Battle_Prefabs", "Cutin_FriendSkill", (GameObject r) => { tempPref = r; }));
		if(tempPref != null) {
			// Like the other cut-ins this one is made inactive after it is created.
			friendSkillCutin = Instantiate(tempPref, CutinCamera.gameObject);
			friendSkillCutin.transform.localPosition = Vector3.zero;
			friendSkillCutin.SetActive(false);
		}
		tempPref = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadPrefab("Battle_Prefabs", "SkillCutin", (GameObject r) => { tempPref = r; }));
		if(tempPref != null) {
			skillCutin = Instantiate(tempPref, CutinCamera.gameObject);
			skillCutin.transform.localPosition = Vector3.zero;
			skillCutin.SetActive(false);
		}
		tempPref = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadPrefab("Battle_Prefabs", "Countdown_Animation", (GameObject r) => { tempPref = r; }));
		if(tempPref != null) {
			// Unlike the other cut-ins, the countdown is parented to this view rather than to the
			// cut-in camera. It is also moved to layer 15 across its whole hierarchy.
			countdownCutin = Instantiate(tempPref, gameObject);
			countdownCutin.transform.localPosition = Vector3.zero;
			changeLayer(countdownCutin, 15);
			countdownCutin.SetActive(false);
		}
		tempPref = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadPrefab("Battle_Prefabs", "TouchMessage", (GameObject r) => { tempPref = r; }));
		if(tempPref != null) {
			touchMessage = Instantiate(tempPref, CutinCamera.gameObject);
			touchMessage.transform.localPosition = Vector3.zero;
			touchMessage.SetActive(false);
			// The touch message is handed to both result cut-ins. This works only because their
			// prefabs are loaded earlier in the sequence.
			if(battleWin != null) {
				((GameObject)battleWin.SearchChild("CutinWinLose_Win")).GetComponent<CutinController>().TouchMessageObject = touchMessage;
			}
			if(battleLose != null) {
				((GameObject)battleLose.SearchChild("CutinWinLose_Lose")).GetComponent<CutinController>().TouchMessageObject = touchMessage;
			}
		}
		tempPref = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadPrefab("Battle_Prefabs", "PERFECT", (GameObject r) => { tempPref = r; }));
		if(tempPref != null) {
			perfectCutin = Instantiate(tempPref, CutinCamera.gameObject);
			perfectCutin.transform.localPosition = Vector3.zero;
			perfectCutin.SetActive(false);
		}
		// ---カットイン

		// ダメージプレハブ
		damagePref = (GameObject)Resources.Load("Battle/Prefabs/AddValue");
		// 回復
		healPref = (GameObject)Resources.Load("Battle/Prefabs/AddValue_Heal");
		// 攻撃力UP
		addStrPref = (GameObject)Resources.Load("Battle/Prefabs/AddValue_STR");
		// スキル発動ポイントUP
		addPointPref = (GameObject)Resources.Load("Battle/Prefabs/AddValue_SP");

		// 画面の中央に設定
		adjustPosition(gameObject);
		// 画面上下でスケール調整
		scaleAdjustment();
	}

	// キャスト、技関連を全部プリロードする
	public IEnumerator PreloadPrefs(Dictionary<string, string> prefNameDic) {
		// Keys are copied into a list first, then each prefab is requested in turn. Keys are asset
		// names and values are bundle paths. The empty callback discards each loaded prefab.
		List<string> keyNames = new List<string>();
		foreach(var keyName in prefNameDic.Keys) keyNames.Add(keyName);
		yield return null;
		foreach(var keyName in keyNames) {
			yield return StartCoroutine(AssetBundleResources.Instance.LoadPrefab(prefNameDic[keyName], keyName, 
				(GameObject r) => {}
			));
		}
	}

	public IEnumerator PreloadSound(List<string> soundNameDic) {
		yield return null;
		// キャスト、技関連を全部プリロードする
		foreach (var soundName in soundNameDic) {
			// Loads are started without being awaited, so this coroutine finishes after one frame
			// while clips may still be loading. A later play of a clip that is not yet cached
			// starts its own load.
			StartCoroutine(LoadAudioClip(soundName));
		}
	}

	// カメラに合わせて初期位置を調整
	public void AdjustPosition() {
		// Recenters the view and records the resulting position for combo effects.
		adjustPosition(gameObject);
		currentCameraCenter = gameObject.transform.position;
	}

	private void adjustPosition(GameObject obj){
		// obj takes the x and y of the point obtained by converting the camera's position to
		// viewport coordinates and back. It keeps its own z.
		Vector3 startPos = MainCamera.WorldToViewportPoint(MainCamera.transform.position);
		Vector3 clampPos = MainCamera.ViewportToWorldPoint(startPos);

		obj.transform.position = new Vector3(clampPos.x, clampPos.y, obj.transform.position.z);
	}

	private void scaleAdjustment(){
		// Only DeckBackground is rescaled; both objects are then snapped vertically into view.
		snapEdgeY(DeckBackground, true);
		snapEdgeY(TopBackground, false);
	}

	private void snapEdgeY(GameObject obj, bool adjustSize){
		Vector3 startPos = MainCamera.ViewportToWorldPoint(Vector3.zero);
		Vector3 endPos = MainCamera.ViewportToWorldPoint(Vector3.one);

		if(adjustSize){
			// Ratio of the camera's visible width:height to 9:16. For example, a view 10 wide and
			// 16 tall gives (10*16)/(16*9) ≈ 1.11, so the parent grows about 11% on x and y. An
			// exact 9:16 view gives 1 and no change.
			float adjustRatio = ((endPos.x - startPos.x) * baseAspectRatio.y)/ ((endPos.y - startPos.y) * baseAspectRatio.x);
			Vector3 currentScale = obj.transform.parent.localScale;
			obj.transform.parent.localScale = new Vector3(currentScale.x * adjustRatio, currentScale.y * adjustRatio, currentScale.z);
		}

		float halfAreaHeight = obj.renderer.bounds.size.y/2f;
		Vector3 tempPos = obj.transform.position;
		Vector3 tempAreaPos = obj.transform.parent.position;

		float addValue = 0.0f;
		// The parent is moved by the overflow so the whole area shifts with obj. Example: the top
		// edge is at 5 and obj's center is at 4.5 with half height 1, so obj reaches 5.5 and
		// addValue is -0.5. Only one side is corrected; if obj is taller than the view, the top
		// edge wins.
		if(tempPos.y + halfAreaHeight > endPos.y){
			// 上が超えた場合は上の端から－分足す
			addValue = endPos.y - (tempPos.y + halfAreaHeight);
		} else if(tempPos.y - halfAreaHeight < startPos.y){
			// 下が超えた場合は下の端から＋分足す
			addValue = startPos.y - (tempPos.y - halfAreaHeight);
		}
		obj.transform.parent.position = new Vector3(tempAreaPos.x, tempAreaPos.y + addValue, tempAreaPos.z);
	}

	// 各カメラをオフ
	public void TurnOffCamera(){
		CutinCamera.enabled = false;
		BattleCamera.enabled = false;
		FrontUICamera.enabled = false;
		BackgroundUICamera.enabled = false;
	}

	// 各カメラをオン
	public void TurnOnCamera(){
		CutinCamera.enabled = true;
		BattleCamera.enabled = true;
		FrontUICamera.enabled = true;
		BackgroundUICamera.enabled = true;
	}

	// バトル開始前にステータスの準備
	public void PrepareParts(bool isTutorialEnd){
		// カメラオン
		TurnOnCamera();
		// リザルトで非表示にしておくので改めて表示
		awakeObject(BaseBackground);
		awakeObject(TopBackground);

		// The menu button is shown only after the tutorial has ended.
		MenuButton.SetActive(isTutorialEnd);
	}

	// デッキ中央用のオブジェクトを表示
	public void ShowDeck(){
		awakeObject(DeckBackground);
		awakeObject(DeckArea);
		awakeObject(DeckUIContainer);
		awakeObject(CastInfoArea);
	}

	/// <summary>
	/// Disabling the collider blocks taps, and SetState with true changes the button's look at
	/// once. The button therefore both looks and acts disabled.
	/// </summary>
	public void ToggleSkillButtonActive(bool isActive){
		((GameObject)gameObject.SearchChild("BattleSkillButton")).GetComponent<BoxCollider>().enabled = isActive;
		((GameObject)gameObject.SearchChild("BattleSkillButton")).GetComponent<UIButton>().SetState(isActive ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled, true);
	}

	// 全部の戦闘開始時演出
	public IEnumerator StartBattle(int battleType){
		// デッキが出るアニメーション
		yield return StartCoroutine(playDeckShown());
		// エネミーが出るアニメーション
		yield return StartCoroutine(playEnemyEncount());
		// バトルスタートカットイン
		yield return StartCoroutine(playBattleStartCutin(battleType));
	}

	/// <summary>
	/// Only switches the deck light on, then returns after one frame.
	/// </summary>
	private IEnumerator playDeckShown(){
		// デッキライトを表示
		DeckLight.SetActive(true);
		yield return null;
	}

	private IEnumerator playEnemyEncount(){
		// デッキが引くアニメーションスタート（飛んできて着地）
		// とりあえずこっちだけ初期位置を設定する
		EnemyDeck.transform.localPosition = enemyDeeckBasePos;
		// The tween runs for 1 s, matched by the wait below, so the bounce landing finishes before
		// the start cut-in appears.
		iTween.MoveTo(EnemyDeck, iTween.Hash("y", 0.0f, "x", 0.0f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
		yield return new WaitForSeconds(1.0f);
	}

	private IEnumerator playBattleStartCutin(int battleType){
		// バトルスタートの文字が出てくるアニメーション
		GameObject startCutin = null;
		// battleType 1 selects the boss start cut-in; any other value uses the normal one.
		switch(battleType) {
			case 1 :
				startCutin = bossBattleStart;
				break;
			default :
				startCutin = battleStart;
				break;
		}
		awakeObject(startCutin);
		// The caller resumes after 1.5 s. deleteCutin is started without waiting and hides the
		// cut-in one frame plus 1.75 s later.
		yield return new WaitForSeconds(1.5f);
		// そのまま消える
		StartCoroutine(deleteCutin(startCutin));
	}

	#region 背面霧処理
	// モヤモヤを消す
	public void SatrtMist() {
		// Sets the material color of the inner BaseBackground child to white, which undoes the
		// alpha fade that StopMist applies. Both methods do nothing when the lookup yields no
		// object.
		if(((GameObject)(BaseBackground.SearchChild("BaseBackground")))) {
			((GameObject)(BaseBackground.SearchChild("BaseBackground"))).GetComponent<SpriteRenderer>().material.SetColor("_Color", Color.white);
		}
	}

	// モヤモヤを出す
	public void StopMist() {
		if(((GameObject)(BaseBackground.SearchChild("BaseBackground")))) {
			// Fades that child's alpha to 0 over 1 s.
			iTween.FadeTo(((GameObject)(BaseBackground.SearchChild("BaseBackground"))), iTween.Hash("a", 0, "time", 1.0f));
		}
	}
	#endregion 背面霧処理

	#region カットイン処理

	public IEnumerator PlayBattleWinCutin() {
		awakeObject(battleWin);
		awakeObject((GameObject)battleWin.SearchChild("CutinWinLose_Win"));
		// Polls every frame until the inner child is inactive. Nothing in this loop deactivates
		// it, so something outside must end the wait. The outer battleWin object stays active
		// afterwards.
		while(((GameObject)battleWin.SearchChild("CutinWinLose_Win")).activeSelf) {
			yield return null;
		}
		sleepObject((GameObject)battleWin.SearchChild("CutinWinLose_Win"));
	}

	public IEnumerator PlayBattleLoseCutin() {
		awakeObject(battleLose);
		awakeObject((GameObject)battleLose.SearchChild("CutinWinLose_Lose"));
		while(((GameObject)battleLose.SearchChild("CutinWinLose_Lose")).activeSelf) {
			yield return null;
		}
		sleepObject((GameObject)battleLose.SearchChild("CutinWinLose_Lose"));
	}

	// 手札準備
	public IEnumerator PlayStartAttack() {
		awakeObject(startAttack);
		// Stays on screen 0.85 s before the coroutine returns. The object then hides one frame
		// plus 1.75 s later.
		yield return new WaitForSeconds(0.85f);
		// そのまま消える
		StartCoroutine(deleteCutin(startAttack));
	}

	// カード全部セットされたら
	public IEnumerator PlaySetCardCutin() {
		awakeObject(setCards);
		yield return new WaitForSeconds(0.85f);
		// そのまま消える
		StartCoroutine(deleteCutin(setCards));
	}

	public IEnumerator PlayPerfectCutin() {
		awakeObject(perfectCutin);
		// Held 1.05 s, a little longer than the start-attack and card-set cut-ins.
		yield return new WaitForSeconds(1.05f);
		// そのまま消える
		StartCoroutine(deleteCutin(perfectCutin));
	}

	// countdownアニメ(スローモーション）をスタート
	public void StartCountdownCutin() {
		// Does nothing when the countdown prefab failed to load or is already showing, so repeated
		// calls do not restart it.
		if(countdownCutin && !countdownCutin.activeSelf) {
			countdownCutin.SetActive(true);
		}
	}

	// countdownアニメ(スローモーション）を一時停止、再生
	public void ToggleCountdownSpeed(bool isTimerMoving) {
		if(countdownCutin && countdownCutin.activeSelf) {
			// The three animators are looked up on every call. Pausing sets their speed to
			// stopCountdownSpeed; resuming sets it to startCountdownSpeed, which is 1.0.
			List<Animator> animatorList = new List<Animator>();
			animatorList.Add(((GameObject)(countdownCutin.SearchChild("Position_Size"))).GetComponent<Animator>());
			animatorList.Add(((GameObject)(countdownCutin.SearchChild("Melopie"))).GetComponent<Animator>());
			animatorList.Add(((GameObject)(countdownCutin.SearchChild("Bubble"))).GetComponent<Animator>());

			foreach(Animator anim in animatorList) {
				if(isTimerMoving) {
					anim.speed = startCountdownSpeed;
				} else {
					anim.speed = stopCountdownSpeed;
				}
			}
		}
	}


	public void StopCountdownCutin() {
		StartCoroutine(stopcountodwon());
	}

	IEnumerator stopcountodwon(){
		// The active check happens once, before the 2.5 s wait. After the wait the object is
		// hidden regardless of what happened in between.
		if(countdownCutin && countdownCutin.activeSelf) {
			yield return new WaitForSeconds(2.5f);
			countdownCutin.SetActive(false);
		}
	}

	// カードがセットされたとき
	public void MoveCountdownCutin(int setCounter, bool canSetupNextCard) {
		if(countdownCutin) {
			// The countdown is reactivated only when another card can still be set.
			if(canSetupNextCard && !countdownCutin.activeSelf){
				countdownCutin.SetActive(true);
			}
			if(countdownCutin.SearchChild("Position_Size").GetComponent<Animator>()) {
				Animator cAnim = ((GameObject)(countdownCutin.SearchChild("Position_Size"))).GetComponent<Animator>();

				// After the second card, setCounter 1 sets CardSet02 if more cards can follow;
				// otherwise it sets CardSetEnd and CardSetHalfway. setCounter 2 or more sets
				// CardSet03 and CardSetEnd. These flags are only ever set to true here, never
				// cleared.
				switch(setCounter) {
				case 0 :	// 最初
					break;
				case 1 :	// 二枚目まで終わっている
					if(canSetupNextCard) {
						cAnim.SetBool("CardSet02", true);
					} else {
						cAnim.SetBool("CardSetEnd", true);
						cAnim.SetBool("CardSetHalfway", true);
					}
					break;
				case 2 :	// 三枚目まで終わっている
				default :
					cAnim.SetBool("CardSet03", true);
					cAnim.SetBool("CardSetEnd", true);
					break;
				}
			}
		}
	}


	public IEnumerator PlayComboCution() {
		// Uses the fixed Cutin_SkillCombo sprite from the Battle_Prefabs bundle as the card image.
		yield return StartCoroutine(playCutin(skillCutin, "Battle_Prefabs", "Cutin_SkillCombo"));
	}

	// 共鳴技発動（通常技も）
	public IEnumerator PlaySkillCution(string assetPath, string assetName) {
		yield return StartCoroutine(playCutin(skillCutin, assetPath, assetName));
	}

	public IEnumerator PlayBattleSkillCutin() {
		// A null path and name skip the card sprite load, so the item and friend cut-ins show as
		// authored.
		yield return StartCoroutine(playCutin(battleSkillCutin, null, null));
	}

	public IEnumerator PlayFriendSkillCutin() {
		yield return StartCoroutine(playCutin(friendSkillCutin, null, null));
	}

	// 別呼びセレクタ
	private IEnumerator playCutin(GameObject cutinObj, string assetPath, string assetName) {
		// Waits a frame, then hides the cut-in if it is still showing from an earlier call.
		// Activating it again therefore starts from an inactive state.
		yield return null;
		if(cutinObj.activeSelf) sleepObject(cutinObj);
		// 技カードを描く用
		if(assetPath != null && assetName != null) {
			// The card image is loaded and awaited while the cut-in is still inactive, so it is
			// already in place when the cut-in appears.
			yield return StartCoroutine(loadCutinSprite((GameObject)(cutinObj.SearchChild("Card")), assetPath, assetName));
		}
		awakeObject(cutinObj);
		// Callers that yield on this coroutine wait about 1.5 s, plus the sprite load and a few
		// frames, until the hide.
		yield return new WaitForSeconds(1.5f);
		sleepObject(cutinObj);
		yield return null;
	}


	// カットイン要素を削除
	private IEnumerator deleteCutin(GameObject obj){
		// Defers one frame, then hands off to the timed overload without waiting for it. The
		// caller of this coroutine therefore does not wait for the hide either.
		yield return null;
		// 1.75秒後に消す
		StartCoroutine(deleteCutin(obj, 1.75f));
	}

	// カットイン要素を削除（delay付き）
	private IEnumerator deleteCutin(GameObject obj, float waitTime) {
		yield return new WaitForSeconds(waitTime);
		sleepObject(obj);
	}


	#endregion カットイン処理

	#region SE処理

	public void PlaySE(string seName) {
		if(!string.IsNullOrEmpty(seName)) {
			// Null or empty names are ignored. Otherwise the clip is loaded if needed and played
			// once it has arrived.
			StartCoroutine(playSE(seName));
		}
	}

	private IEnumerator playSE(string seName) {
		yield return StartCoroutine(LoadAudioClip(seName));
		// A name that has no clip after loading, such as one absent from the sound table, plays
		// nothing.
		if(playSEDic.ContainsKey(seName)) SoundPlayer.Instance.SePlay(playSEDic[seName]);
	}

	public void PlayJingle(string jingleName) {
		if(!string.IsNullOrEmpty(jingleName)) {
			StartCoroutine(playJingle(jingleName));
		}
	}

	private IEnumerator playJingle(string jingleName) {
		yield return StartCoroutine(LoadAudioClip(jingleName));
		if(playSEDic.ContainsKey(jingleName)) SoundPlayer.Instance.JinglePlay(playSEDic[jingleName]);
	}

	public void StopJingle() {
		SoundPlayer.Instance.JingleStop();
	}
	#endregion SE処理

	#region BGM処理

	public void PlayBGM(string bgmName, float delay) {
		if(!string.IsNullOrEmpty(bgmName)) {
			StartCoroutine(playBGM(bgmName, delay));
		}
	}

	private IEnumerator playBGM(string bgmName, float delay) {
		yield return StartCoroutine(LoadAudioClip(bgmName));
		// The delay is passed to BgmPlay unchanged.
		if(playSEDic.ContainsKey(bgmName)) SoundPlayer.Instance.BgmPlay(playSEDic[bgmName], delay);
	}

	public void StopBGM() {
		SoundPlayer.Instance.BgmStop();
	}
	#endregion BGM処理

	// バトルスキルダイアログに情報格納
	public GameObject ShowBattleSkillDialog(List<BattleModel.BattleSkillData> battleskills){
		int tempLoop = 0;
		int MaxLoop = 4;
		// The dialog starts at scale zero so OpenDialog can grow it.
		BattleSkillDialog.transform.localScale = Vector3.zero;
		foreach(var skill in battleskills){
			// オブジェクトを取り出して入れる
			var tempObj = (GameObject)(BattleSkillDialog.SearchChild("BattleSkill_" + tempLoop.ToString()));
			tempObj.SetActive(true);
			((GameObject)(tempObj.SearchChild("SkillName"))).GetComponent<UILabel>().text = skill.Skill.SkillName;
			((GameObject)(tempObj.SearchChild("SkillID"))).GetComponent<UILabel>().text = skill.LowID.ToString();
			((GameObject)(tempObj.SearchChild("ConfLabel"))).GetComponent<UILabel>().text = skill.UsableCount.ToString() + "/" + skill.TotalCount.ToString();
			((GameObject)(tempObj.SearchChild("UseButton"))).GetComponent<BoxCollider>().enabled = skill.IsUsable;

			tempLoop++;
		}

		for(;tempLoop < MaxLoop; tempLoop++) {
			var tempObj = (GameObject)(BattleSkillDialog.SearchChild("BattleSkill_" + tempLoop.ToString()));
			tempObj.SetActive(false);
		}

		return BattleSkillDialog;
	}

	public void OpenDialog(GameObject dialog, bool controlBG){
		if(dialog != null){
			if(!dialog.activeSelf) {
				dialog.SetActive(true);
			}
			// Grows the dialog to local scale 1 over 0.35 s with an overshooting ease. When
			// controlBG is set, the background appears at once.
			iTween.ScaleTo(dialog, iTween.Hash("x", 1.0f, "y", 1.0f, "islocal", true, "time", 0.35f, "easetype", iTween.EaseType.easeInOutBack));
		}
			
		if(controlBG) {
			DialogBackground.SetActive(true);
		}
	}

	public void CloseDialog(GameObject dialog, bool controlBG){
		if(dialog != null){
				// Shrinks the dialog to zero over 0.25 s, after which iTween calls sleepObject on
				// this view with the dialog as argument, deactivating it. A controlled background
				// hides immediately, not after the shrink.
				iTween.ScaleTo(dialog, iTween.Hash("x", 0.0f, "y", 0.0f, "time", 0.25f, "oncomplete", "sleepObject", "oncompleteparams", dialog, "oncompletetarget", gameObject));
		}

		if(controlBG) {
			DialogBackground.SetActive(false);
		}
	}

	#region 表示オブジェクト調整
	// 物を一列に並べて中心から端まで均等にする
	// エリアを中心に出すために事前にcalcArea()をしているactiveをTrueにしておく必要があります
	public void SortEnemyArea(List<EnemyCastComponent> enemyList) {
		float setx = 3.8f;	// 固定値にしていたが、将来敵キャストが変更可能とも限らないので変数にした

		float objectCount = enemyList.Count;
		// Centers the row on x = 0 with fixed spacing. Example: three enemies with setx 3.8 start
		// at -3.8, giving -3.8, 0 and 3.8. The parent of each cast object is moved, not the object
		// itself.
		float xPos = -((objectCount - 1) * setx * 0.5f);

		foreach(var tempcomp in enemyList) {
			tempcomp.gameObject.transform.parent.localPosition = new Vector3(xPos, 0.0f, 0.0f);
			xPos += setx;
		}
	}

	// プレイヤー達を一定数で折返して表示する
	// 5枚配置とする
	public void SortDeckArea() {
		// x, yともに同じ値でゴリ押しスプリットしている。異なる場合がある場合は再設定を
		float setPos = 2.2f;
		int maxLineCount = 5;
		// CeilToInt of the integer 5 is 5. The integer division deckLineCount / 2 gives 2, so a
		// row starts at x = -4.4 and steps by 2.2: -4.4, -2.2, 0, 2.2, 4.4.
		int deckLineCount = Mathf.CeilToInt(maxLineCount);
		float xPos = -((deckLineCount / 2) * setPos);
		float yPos = 0;

		int count = 0;
		foreach(var comp in PlayerObjArray) {
			if(comp != null) {
				// After its parent is placed, each cast's info object is moved to the cast's world
				// position.
				comp.gameObject.transform.parent.localPosition = new Vector3(xPos, yPos, 0.0f);
				((GameObject)(comp.MyInfo.gameObject)).transform.position = comp.transform.position;

			}
			// count and xPos advance for empty slots too, so a null entry leaves a gap in the row.
			count++;

			xPos += setPos;
			// count is never reset, so the wrap happens only once, after the fifth slot. The
			// second row starts back at -4.4 and 2.84 lower (2.2 + 0.44 + 0.2), and the ten slots
			// make exactly two rows.
			if(count == deckLineCount) {
				xPos = -((deckLineCount / 2) * setPos);
				yPos -= (setPos + setPos / 5 + 0.2f);
			}
		}
		// A foreach over a null array throws, so PlayerObjArray must be assigned again before
		// another call.
		PlayerObjArray = null;
	}

	#endregion 表示オブジェクト調整

	#region ターゲット表示
	public void ShowTargetSite(CastModel targetCast) {
		// A null or dead target hides the marker. Otherwise the marker is moved to the cast
		// component's world position.
		if(targetCast == null) {
			enemyTarget.SetActive(false);
		} else {
			if(!targetCast.Alive) {
				enemyTarget.SetActive(false);
			} else {
				var cast = targetCast.ReturnComponent();
				enemyTarget.transform.position = cast.transform.position;
				// 表示させるだけ
				enemyTarget.SetActive(true);
			}
		}
	}
	#endregion ターゲット表示

	#region 残りHP調整
	public void HPWatcher(int tempHP, int maxHP) {
		// Uses float division, so 240 of 1000 gives 0.24 and starts the blinking. A maxHP of 0
		// gives infinity or NaN, and since neither is below 0.25 the blinking stops.
		if((float)tempHP / (float)maxHP < 0.25f) {
			if(!blinking) {
				// 点滅開始
				blinking = true;
				
				// Started by name so that StopCoroutine with the same name can end it.
				StartCoroutine("blinkHPBar");
			}
		} else {
			if(blinking) {
				// 点滅停止
				blinking = false;
				// Stopping can leave the bar in its orange phase, so the color is reset to white.
				StopCoroutine("blinkHPBar");
				((GameObject)gameObject.SearchChild("Foreground")).GetComponent<UI2DSprite>().color = Color.white;
			}
		}
	}
	#endregion 残りHP調整

	#region エフェクト演出
	public void ShakeField(){
		// Uses Camera.main rather than MainCamera, and requires a QuestCameraController on that
		// camera.
		Camera.main.GetComponent<QuestCameraController>().ShakeCamera();
	}
	
	#region 攻撃演出
	public IEnumerator ShowAttackEffect(CastComponent attacker, AttackInfo attackInfo) {
		// Keys are copied before any coroutine starts. Each target gets its own concurrent
		// showAttackEffect, launched from the attacker's position.
		List<CastComponent> keyBuffer = new List<CastComponent>(attackInfo.Datas.Keys);

		lastExplosionSE = string.Empty;
		foreach(var keyCast in keyBuffer) {
			StartCoroutine(showAttackEffect(attacker.gameObject.transform.position, keyCast, attackInfo));
		}
		// showAttackEffect increments waitEffectCount before its first yield, and StartCoroutine
		// runs it up to that yield immediately. The counter therefore includes every target when
		// this loop first checks it. An empty Datas lets the loop exit at once.
		while(waitEffectCount > 0) {
			yield return null;
		}
		// The attacker's status refreshes only after all targets have finished.
		attacker.UpdateMyStatus();
	}

	// コンボ
	public IEnumerator ShowSkillEffect(AttackInfo attackInfo) {
		List<CastComponent> keyBuffer = new List<CastComponent>(attackInfo.Datas.Keys);

		lastExplosionSE = string.Empty;
		foreach(var keyCast in keyBuffer) {
			// Combo effects start from the recorded view center instead of from an attacker.
			StartCoroutine(showAttackEffect(currentCameraCenter, keyCast, attackInfo));
		}
		while(waitEffectCount > 0) {
			yield return null;
		}
	}
	#endregion	//攻撃演出

	#region 敵攻撃演出
	public IEnumerator ShowEnemyAttackEffect(CastComponent attacker, AttackInfo attackInfo) {
		List<CastComponent> keyBuffer = new List<CastComponent>(attackInfo.Datas.Keys);

		lastExplosionSE = string.Empty;
		foreach(var keyCast in keyBuffer) {
			// Unlike the player path, targets and effects here run one after another. The attacker
			// itself lunges at each target through showAttacking.
			foreach(var effect in attackInfo.Datas[keyCast]) {
				// A flash plays with its SE when IsNotPlayBefore returns true for the current
				// effect name and this flash. Otherwise a 0.2 s pause keeps the rhythm.
				if(attackInfo.IsNotPlayBefore(attackInfo.TempEffectName, effect.Flash)){
					PlaySE(effect.FlashSE);
					yield return StartCoroutine(showEffectFlash(attacker.gameObject.transform.position, effect.FlashPath, effect.Flash));
				} else {
					yield return new WaitForSeconds(0.2f);
				}
				yield return StartCoroutine(showAttacking(attacker, keyCast, effect));
			}
			// Each target is updated right after its effects finish; the attacker is updated last.
			keyCast.UpdateMyStatus();
		}
		attacker.UpdateMyStatus();
	}
	#endregion	//敵攻撃演出

	#region 攻撃隕石演出
	private IEnumerator showAttackEffect(Vector3 startPos, CastComponent keyCast, AttackInfo attackInfo) {
		// Counted before the first yield so the waiting caller sees it at once. It is decremented
		// only after every effect and the target's status update.
		waitEffectCount++;
		yield return null;
		foreach(var effect in attackInfo.Datas[keyCast]) {
			if(attackInfo.IsNotPlayBefore(attackInfo.TempEffectName, effect.Flash)){
				PlaySE(effect.FlashSE);
				yield return StartCoroutine(showEffectFlash(startPos, effect.FlashPath, effect.Flash));
			} else {
				yield return new WaitForSeconds(0.25f);
			}
			// For each effect: an optional flash, then a trail to the target, the damage display
			// and the explosion, each awaited in order.
			yield return StartCoroutine(showMeteor(startPos, keyCast, effect));
		}
		keyCast.UpdateMyStatus();
		waitEffectCount--;
	}

	// flash
	private IEnumerator showEffectFlash(Vector3 attackerPos, string effectPath, string effectName) {
		if(effectName == null) yield break;
		GameObject tempprefab = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadPrefab(effectPath, effectName,
			(GameObject r) => {
				tempprefab = r;
			}
		));
		if(tempprefab == null) yield break;
		GameObject flashEffect = Instantiate(tempprefab, new Vector3(attackerPos.x, attackerPos.y, attackerPos.z - 1.0f), Quaternion.identity, MyRoot);
		StartCoroutine(delayedDestroy(flashEffect.gameObject, 1.0f));
	}

	// 攻撃
	private IEnumerator showMeteor(Vector3 attackerPos, CastComponent tgtCast, AttackInfo.EffectSet effect) {
		// Cleared before the trail so the wait below blocks until hitHitFlag runs or the timeout
		// fires.
		isEffectHit = false;
		PlaySE(effect.TrailSE);
		yield return StartCoroutine(showEffectTrail(attackerPos, tgtCast.gameObject.transform.position, effect.TrailPath, effect.Trail));
		// ターゲットに衝突するまで待機
		float tmpTime = 0.0f;
		while(!isEffectHit) {
			tmpTime += Time.deltaTime;
			// After WaitEffectLimit (0.5 s) the hit is assumed; at 60 fps that is about 30 frames.
			if(tmpTime >= WaitEffectLimit){
				isEffectHit = true;
			}
			yield return null;
		}
		// 同じキャストに連撃中
		if(tmpTime < 0.1f && tempCast == tgtCast) {
			yield return new WaitForSeconds(0.2f);
		}
		// 演出が終わってからダメージを見せる
		CastModel.AddValue tempAddValue = getTempAddValue(tgtCast);
		if(tempAddValue != null) {
			showDamages(tempAddValue, tgtCast.gameObject.transform.position);
			// キャストのSE
			PlaySE(tgtCast.MyCast.GetMySE(tempAddValue));
			tgtCast.OnAttacked(tempAddValue);
			tgtCast.ShowTempStatus(tempAddValue);
		}
		// 着弾
		if(lastExplosionSE != effect.ExplosionSE) {
			PlaySE(effect.ExplosionSE);
			lastExplosionSE = effect.ExplosionSE;
		}
		yield return StartCoroutine(showEffectExplosion(tgtCast.gameObject.transform.position, effect.ExplosionPath, effect.Explosion));
		// 直前のキャストを格納
		tempCast = tgtCast;
	}

	/// <summary>
	/// Enemy counterpart of showMeteor. The attacker's own object moves instead of a trail, and
	/// there is no same-target pause.
	/// </summary>
	private IEnumerator showAttacking(CastComponent attacKer, CastComponent tgtCast, AttackInfo.EffectSet effect) {
		Vector3 attackerPos = attacKer.gameObject.transform.position;
		isEffectHit = false;
		PlaySE(effect.TrailSE);
		yield return StartCoroutine(oggCasts(attackerPos, tgtCast.gameObject.transform.position, attacKer.gameObject));
		// ターゲットに衝突するまで待機
		float tmpTime = 0.0f;
		while(!isEffectHit) {
			tmpTime += Time.deltaTime;
			if(tmpTime >= WaitEffectLimit){
				isEffectHit = true;
			}
			yield return null;
		}
		// 演出が終わってからダメージを見せる
		CastModel.AddValue tempAddValue = getTempAddValue(tgtCast);
		if(tempAddValue != null) {
			showDamages(tempAddValue, tgtCast.gameObject.transform.position);
			// キャストのSE
			PlaySE(tgtCast.MyCast.GetMySE(tempAddValue));
			tgtCast.OnAttacked(tempAddValue);
			tgtCast.ShowTempStatus(tempAddValue);
		}
		// 着弾
		if(lastExplosionSE != effect.ExplosionSE) {
			PlaySE(effect.ExplosionSE);
			lastExplosionSE = effect.ExplosionSE;
		}
		yield return StartCoroutine(showEffectExplosion(tgtCast.gameObject.transform.position, effect.ExplosionPath, effect.Explosion));
	}

	private IEnumerator showEffectTrail(Vector3 startPos, Vector3 endPos, string effectPath, string effectName) {
		// When there is no trail effect or the load fails, the hit is flagged at once so the
		// caller does not wait for the timeout.
		if(effectName == null) {
			hitHitFlag();
			yield break;
		}
		GameObject tempprefab = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadPrefab(effectPath, effectName,
			(GameObject r) => {
				tempprefab = r;
			}
		));
		if(tempprefab == null) {
			hitHitFlag();
			yield break;
		}
		lastExplosionSE = string.Empty;
		// Spawned under MyRoot, one unit nearer on z than the start point.
		GameObject trailEffect = Instantiate(tempprefab, new Vector3(startPos.x, startPos.y, startPos.z - 1.0f), Quaternion.identity, MyRoot);
		// The path bends through a midpoint offset by the vertical distance. Example: start (0,-2)
		// and end (0,3) give sabun 5 and a midpoint of (0.25, 0.5).
		float sabun = endPos.y - startPos.y;
		Vector3[] moveToPath = new Vector3[3];
		moveToPath[0].Set(startPos.x, startPos.y, startPos.z);
		moveToPath[1].Set(startPos.x + (sabun * 0.05f), startPos.y + (sabun * 0.5f), startPos.z);
		moveToPath[2].Set(endPos.x, endPos.y, endPos.z);
		// 主に攻撃エフェクト
		iTween.MoveTo(trailEffect, iTween.Hash("time", 0.35f, "path", moveToPath, "oncomplete", "hitHitFlag", "oncompletetarget", base.gameObject, "easetype", iTween.EaseType.easeInCubic));
		StartCoroutine(delayedDestroy(trailEffect.gameObject, 0.4f));
	}

	private IEnumerator oggCasts(Vector3 startPos, Vector3 endPos, GameObject obj) {
		if(obj == null) {
			hitHitFlag();
			yield break;
		}
		lastExplosionSE = string.Empty;
		// 攻撃前サイズを取得しておく
		preAttackSize = obj.transform.localScale;
		Vector3[] moveToPath = new Vector3[2];
		moveToPath[0].Set(startPos.x, startPos.y, startPos.z);
		// The attacker moves to 0.5 in front of the target over 0.15 s while growing to 1.25 times
		// its size. On arrival, hitAndAway flags the hit and sends it back.
		moveToPath[1].Set(endPos.x, endPos.y, endPos.z - 0.5f);
		// 主にオノマトペエフェクト
		iTween.MoveTo(obj, iTween.Hash("time", 0.15f, "path", moveToPath, "oncomplete", "hitAndAway", "oncompleteparams", obj, "oncompletetarget", base.gameObject, "easetype", iTween.EaseType.easeOutCubic));
		iTween.ScaleTo(obj, iTween.Hash("x", preAttackSize.x * 1.25f, "y", preAttackSize.y * 1.25f, "time", 0.15f));
	}
	
	private IEnumerator showEffectExplosion(Vector3 startPos, string effectPath, string effectName) {
		if(effectName == null) yield break;
		GameObject tempprefab = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadPrefab(effectPath, effectName,
			(GameObject r) => {
				tempprefab = r;
			}
		));
		if(tempprefab == null) yield break;
		GameObject expEffect = Instantiate(tempprefab, new Vector3(startPos.x, startPos.y, startPos.z - 1.0f), Quaternion.identity, MyRoot);
		StartCoroutine(delayedDestroy(expEffect.gameObject, 1.0f));

	}

	private void hitAndAway(GameObject obj) {
		hitHitFlag();
		// 攻撃前の位置に戻す
		iTween.MoveTo(obj, iTween.Hash("x", 0.0f, "y", 0.0f, "z", 0.0f, "islocal", true, "time", 0.15f));
		iTween.ScaleTo(obj, iTween.Hash("x", preAttackSize.x, "y", preAttackSize.y, "time", 0.15f));

	}

	private void hitHitFlag() {
		isEffectHit = true;
	}

	#endregion	//攻撃隕石演出

	private CastModel.AddValue getTempAddValue(CastComponent cast) {
		CastModel.AddValue retAddValue = null;
		// Returns null for an empty queue instead of calling Dequeue.
		if(cast.MyCast.TempAddValueQueue.Count > 0) {
			retAddValue = cast.MyCast.TempAddValueQueue.Dequeue();
		}
		return retAddValue;
	}
	
	// 移動先を指定してダメージ表示を動かす
	private void showDamages(CastModel.AddValue tempValue, Vector3 targetPos) {
		if(tempValue != null) {
			GameObject valueObj = null;
			Color topColor = Color.white;
			Color botColor = Color.white;
			// Each value type picks a prefab, a prefix and colors. Heal, buff and skill point use
			// their own prefabs with a symbol prefix. Miss, cool time and damage share damagePref
			// with BattleConfig gradients, and a miss replaces the number with Miss!. For example,
			// a heal of 30 shows its symbol followed by 30.
			string showValue = tempValue.Value.ToString();
			switch(tempValue.ValueType) {
				case CastModel.AddValueType.Heal :
					valueObj = Instantiate(healPref, targetPos, Quaternion.identity, CastInfoArea);
					showValue = "♡ " + showValue;
					break;
				case CastModel.AddValueType.Buff :
					valueObj = Instantiate(addStrPref, targetPos, Quaternion.identity, CastInfoArea);
					showValue = "♪ " + showValue;
					break;
				case CastModel.AddValueType.SkillPoint :
					valueObj = Instantiate(addPointPref, targetPos, Quaternion.identity, CastInfoArea);
					showValue = "★ " + showValue;
					break;
				case CastModel.AddValueType.Miss :
					topColor = BattleConfig.Color_Miss_Top;
					botColor = BattleConfig.Color_Miss_Bottom;
					valueObj = Instantiate(damagePref, targetPos, Quaternion.identity, CastInfoArea);
					showValue = "Miss!";
					break;
				case CastModel.AddValueType.CoolTime :
					topColor = BattleConfig.Color_Cooltime_Top;
					botColor = BattleConfig.Color_Cooltime_Bottom;
					valueObj = Instantiate(damagePref, targetPos, Quaternion.identity, CastInfoArea);
					break;
				case CastModel.AddValueType.Damage :
				default :
					topColor = BattleConfig.Color_Damage_Top;
					botColor = BattleConfig.Color_Damage_Bottom;
					valueObj = Instantiate(damagePref, targetPos, Quaternion.identity, CastInfoArea);
					break;
			}
			float rootSize = 1.0f;
			// Small ranges keep 1.0; Middle uses 1.6 and Large uses 2.3.
			if(tempValue.DamageRange == CastModel.RangeType.Middle) {
				rootSize = 1.6f;
			} else if(tempValue.DamageRange == CastModel.RangeType.Large) {
				rootSize = 2.3f;
			}
			// Gradients are written only when a case set a color, so the heal, buff and skill
			// point prefabs keep their own colors.
			if(topColor != Color.white || botColor != Color.white){
				valueObj.GetComponentInChildren<UILabel>().gradientTop = topColor;
				valueObj.GetComponentInChildren<UILabel>().gradientBottom = botColor;
			}
			valueObj.GetComponentInChildren<UILabel>().text = showValue;
			valueObj.transform.localScale = new Vector3(rootSize, rootSize);
			StartCoroutine(moveValue(valueObj));

		}
	}

	/// <summary>
	/// Waits one physics step, then drifts the number away from where it spawned.
	/// </summary>
	public virtual IEnumerator moveValue(GameObject obj) {
		yield return new WaitForFixedUpdate();
		Vector3 tmpPoint = obj.transform.position;
		// Vertical drift is scale.y × a random 0.05–0.45 × DamageMoveRate × DamageMovePMY, reading
		// each accessor once. Example: scale 1.6, random 0.25, rate 1.2 and sign -1 move the
		// number 0.48 down, and the next number goes up. Horizontal drift is scale.x × a random
		// ±0.25.
		Vector3 objSize = obj.transform.localScale;
		// ランダム
		iTween.MoveTo(obj, iTween.Hash("y", tmpPoint.y + ((objSize.y) * (UnityEngine.Random.Range(0.05f, 0.45f) * DamageMoveRate) * DamageMovePMY), "x", tmpPoint.x + ((objSize.x) * UnityEngine.Random.Range(-0.25f, 0.25f)), 
		               "time", 0.35f, "islocal", false, "easetype", iTween.EaseType.easeOutCubic));
		// The number stays visible 1 s, fades over 0.25 s and is destroyed 0.3 s after the fade
		// starts.
		yield return new WaitForSeconds(1.0f);
		iTween.FadeTo(obj, 0.0f, 0.25f);
		StartCoroutine(delayedDestroy(obj, 0.3f));
	}

	/// <summary>
	/// Timed destruction used for flashes, trails, explosions and damage numbers.
	/// </summary>
	private IEnumerator delayedDestroy(GameObject obj, float waitTime) {
		yield return new WaitForSeconds(waitTime);
		Destroy(obj);
	}

	private IEnumerator loadCutinSprite(GameObject target, string assetPath, string assetName) {
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(assetPath, assetName,
					(Sprite r) => {
						target.GetComponent<SpriteRenderer>().sprite = r;
					}
		));
	}

	// HP低下時に点滅させる
	private IEnumerator blinkHPBar() {
		// Runs until stopped by name, alternating orange (1, 0.76, 0) for 0.75 s and white for
		// 0.75 s, a 1.5 s cycle.
		while(true) {
			((GameObject)gameObject.SearchChild("Foreground")).GetComponent<UI2DSprite>().color = new Color(1.0f, 0.76f, 0.0f);
			yield return new WaitForSeconds(0.75f);
			((GameObject)gameObject.SearchChild("Foreground")).GetComponent<UI2DSprite>().color = Color.white;

			yield return new WaitForSeconds(0.75f);
		}
	}
	#endregion エフェクト演出

	#region アニメーション処理

	/// <summary>
	/// Null-safe wrappers. CloseDialog and outObject pass sleepObject to iTween by name as its
	/// completion callback, so that name must stay.
	/// </summary>
	private void awakeObject(GameObject obj){
		if(obj != null){
			obj.SetActive(true);
		}
	}

	private void sleepObject(GameObject obj) {
		if(obj != null) {
			obj.SetActive(false);
		}
	}

	private void inObject(GameObject obj, float fadeTime){
		if(obj != null){
			awakeObject(obj);
			// FadeFrom starts the object at alpha 0 and animates back to its current alpha.
			iTween.FadeFrom(obj, iTween.Hash("alpha", 0.0f, "time", fadeTime));
		}
	}

	private void outObject(GameObject obj, float fadeTime){
		if(obj != null){
			// Fades to alpha 0, then deactivates the object through sleepObject.
			iTween.FadeTo(obj, iTween.Hash("alpha", 0.0f, "time", fadeTime, "oncomplete", "sleepObject", "oncompleteparams", obj, "oncompletetarget", gameObject));
		}
	}

	private IEnumerator LoadAudioClip(string audioClipName) {
		if(!string.IsNullOrEmpty(audioClipName)) {
			// A cached name costs one frame; an empty name completes without yielding.
			if(playSEDic.ContainsKey(audioClipName)) {
				yield return null;
			} else {
				yield return StartCoroutine(loadAudioFileFromAssetBundle(audioClipName));
			}
		}
	}

	private IEnumerator loadAudioFileFromAssetBundle(string audioClipName) {
		SqlCondition reqData = new SqlCondition();
		// Looks up the sound table row by asset name and uses the first row's bundle path. If
		// there is no row, nothing is cached and later plays stay silent.
		reqData.Where("ASSET_NAME", audioClipName);
		var soundPath = LocalDataController.GetData<BrireFen.WebApi.M_SOUND>(reqData);
		if(soundPath.Count > 0) {
			AudioClip retClip = null;
			string pathName = soundPath[0].ASSETPATH;
			yield return StartCoroutine(AssetBundleResources.Instance.LoadAudioClip(pathName, audioClipName, r => retClip = r));
			if(retClip != null) {
				// Only a non-null clip is cached, so a failed load is tried again on the next
				// request.
				playSEDic[audioClipName] = retClip;
			}
		}
	}

	#endregion アニメーション処理

	#region ユーティリティ
	private void changeLayer(GameObject obj, int layer) {
		if(obj != null) {
			obj.layer = layer;
			// Recursion applies the layer through the whole hierarchy.
			foreach(Transform child in obj.transform) {
				child.gameObject.layer = layer;
				changeLayer(child.gameObject, layer);
			}
		}
	}
	#endregion ユーティリティ
	
	public void ShowEventMessage(string showMessage){
		// EventMessage must carry a UILabel.
		EventMessage.GetComponent<UILabel>().text = showMessage;
		awakeObject(EventMessage);
	}
	
	public void HideEventMessage(){
		sleepObject(EventMessage);
	}
	
	public IEnumerator ShowSkillMessage(string showSkillName){
		SkillMessage.GetComponent<UILabel>().text = showSkillName;
		// Fades in over 0.75 s and holds until 1 s, then fades out over 0.75 s and deactivates.
		// The coroutine returns before the fade-out ends.
		inObject(SkillMessage, 0.75f);
		yield return new WaitForSeconds(1.0f);
		outObject(SkillMessage, 0.75f);
	}
}
