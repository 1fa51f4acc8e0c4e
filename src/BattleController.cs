/*
 * Runs a card battle in a Unity scene, from loading its assets through the win or loss screens.
 * Init loads prefabs and model data, and setupParts builds the gauges, the dummy cast and the
 * player cards, then deactivates the object. CallNewBattle reactivates it and starts BattleStart,
 * which runs setup, the opening sequence and a tutorial wait before BattleMain. BattleMain starts
 * one coroutine per BattleModel.MainProcessPhase, and most of these coroutines end in phaseShift,
 * which advances the model's phase and calls BattleMain again until the EndCheck phase. The shared
 * flags isPlayerControllable, isTimerMoving and isOpenDialog gate gesture input, countdowns and
 * colliders. A loss opens continue dialogs that lead either to BattleContinue or to ProcessRetire,
 * and BattleEnd moves enemy objects into StockEnemyList for reuse.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrireFen.Dialog;
using BrireFen.WebApi;
using BrireFen.Package;
using UnityEngine;
/// <summary>
/// バトル場を管理するクラス。
/// </summary>
/// <remarks>
/// <pre>
/// [使用シーン] ex_BattleField_02
/// 最低限のPrefabの管理、出現位置の指定、バトルの実行種別の切り替えを行う。
/// </pre>
/// </remarks>
public class BattleController : ArcMonoBehaviour {
    // バトルデータ
    public BattleModel MyBattleModel = new BattleModel();
    // スキル計算クラス
    public CastSkillCalc MyCastSkillCalc = new CastSkillCalc();
    // バトルスキル計算クラス
    public BattleSkillCalc MyBattleSkillCalc = new BattleSkillCalc();
    // ゲージ管理クラス
    public GaugeManager MyGauges = new GaugeManager();
    // アバタースキル管理クラス
    public AvatarSkillCalc AvatarSkills = new AvatarSkillCalc();
    
	// ビュウ
	public BattleView MyView;
    // ディーラーの情報コンポーネント
    public CastInfoComponent MyInfo;
    // チュートリアル管理
    private bool isTutorial = true;
    /// <summary>
    /// Each tutorial flag makes its tutorialBlock_ coroutine wait until the navigation callback
    /// clears it. The gauge flag starts true. The friend-skill, battle-skill and cast-skill flags
    /// start false and are raised by startFriendSkill, SetupBattle and cleanupPhase.
    /// </summary>
    private bool isTutorial_gauges = true;
    private bool isTutorial_friendskill = false;
    private bool isTutorial_battleskill = false;
    private bool isTutorial_castskill = false;

    // UI用に一時的に利用しているHP
    private int tempActHP;
	//ダミーの10番プレイヤーUI
	public DummyCastComponent DummyCastObj;
	//ディーラーのリスト
	public List<EnemyCastComponent> EnemyObjList = new List<EnemyCastComponent>();
	//プレイヤーのリスト
	public List<PlayerCastComponent> PlayerObjList = new List<PlayerCastComponent>();

    /// <summary>
    /// These prefab fields are filled only by Init, so the setup coroutines that instantiate or
    /// pass them must run after Init.
    /// </summary>
    UnityEngine.GameObject playerCastPref;
    UnityEngine.GameObject enemyCastPref;
    UnityEngine.GameObject playerInfoPref;
    UnityEngine.GameObject enemyInfoPref;
    /// <summary>
    /// Set by OpenDialog and cleared by CloseDialog. Long taps open no detail dialog while it is
    /// true, and killCollider disables colliders only while it is true.
    /// </summary>
    private bool isOpenDialog;
    // プレイヤー入力を受け付ける？
    private bool isPlayerControllable;
    // クエストのゲージの移動フラグ
    private bool isTimerMoving;
    // バトルスキル実行中フラグ
    private bool skillRunningFlg;
    
    // プレイヤーデッキの並び順
    int[] deckQueue = { 0, 0, 1, 2, 3, 4, 6, 7, 8, 9, 5 };

    /// <summary>
    /// Holds enemy cast objects that cleanupTempBattle keeps after a battle. setupMyEnemyCasts
    /// takes them from the front before it instantiates any new object.
    /// </summary>
    public List<GameObject> StockEnemyList = new List<GameObject>();
    

    /// <summary>
    /// クエストが勝利で終了したかを返すプロパティ
    /// </summary>
    /// <value>true:勝利 false:それ以外</value>
    public bool IsWin { get { return MyBattleModel.IsWin; } }
    /// <summary>
    /// クエストが終了したかを返すプロパティ
    /// </summary>
    /// <value>true:終了 false:それ以外</value>
    public bool IsBattleEnd { get { return MyBattleModel.IsBattleEnd; } }
    /// <summary>
    /// バトルシーンのセットアップが完了したかを返すプロパティ
    /// </summary>
    /// <value>true:完了 false:それ以外</value>
    public bool IsEndSetup { get; set; }

	/// <summary>
	/// エネミーの遭遇グループIDを返す
	/// </summary>
    public int EnemyGroupID {
        get {
            return MyBattleModel.EnemyGroupID;
        }
        set {
            MyBattleModel.EnemyGroupID = value;
        }
    }
    /// <summary>
    /// バトルのタイプを取得/設定するプロパティ
    /// </summary>
    /// <value>0:通常戦闘 1:強制全滅戦闘</value>
    public int BattleType {
        get {
            // The model stores the type shifted by one. Setting 0 (normal) stores 1 and setting 1
            // stores 2, and the getter subtracts 1 again.
            return MyBattleModel.BattleType -1;
        }
        set {
            MyBattleModel.BattleType = value +1;
        }
    }
    /// <summary>
    /// バトルでの背景ミュージックコントローラー
    /// </summary>
    public QuestSoundController SoundController { get; set; }

    /// <summary>
    /// 現在のプレイヤーのHPを返すプロパティ
    /// </summary>
    public int PlayerHP {
        get {
            return MyBattleModel.PlayerHP;
        }
        set {
            MyBattleModel.PlayerHP = value;
        }
    }
    /// <summary>
    /// 現在のGPを返すプロパティ
    /// </summary>
    public int GetGP {
        get {
            return MyBattleModel.GetGP;
        }
    }
    /// <summary>
    /// 現在の経験値を返すプロパティ
    /// </summary>
    public int GetEXP {
        get {
            return MyBattleModel.GetEXP;
        }
    }
    /// <summary>
    /// バトルでのアイテム取得情報を返すプロパティ
    /// </summary>
    public List<BrireFen.WebApi.L_TEMP_GET_ITEM> GetItems {
        get {
            return MyBattleModel.GetItems;
        }
    }


    /// <summary>
    /// 一時的な結果HPの取得/設定するプロパティ
    /// </summary>
    /// <value>数値は上限をこえない</value>
    public int TempActHP {
        get {
            return tempActHP;
        }
        set {
            // The value is clamped into 0..MaxPlayerHP. With a maximum of 500, 620 is stored as
            // 500, -30 as 0 and 320 as 320.
            if (value > MyBattleModel.MaxPlayerHP) {
                tempActHP = MyBattleModel.MaxPlayerHP;
            } else if (value < 0) {
                tempActHP = 0;
            } else {
                tempActHP = value;
            }
        }
    }

    #region 初期化系メソッド
    void OnEnable() {
        // The gesture handlers are attached only while the object is active. Because setupParts
        // deactivates the object and CallNewBattle reactivates it, taps reach this controller only
        // during a battle.
        Gesture.onShortTapE += onShortTap;
        Gesture.onLongTapE += onLongTap;
        Gesture.onChargeStartE += onChargeStart;
        Gesture.onChargeEndE += onChargeEnd;
    }
    void OnDisable() {
        Gesture.onShortTapE -= onShortTap;
        Gesture.onLongTapE -= onLongTap;
        Gesture.onChargeStartE -= onChargeStart;
        Gesture.onChargeEndE -= onChargeEnd;
    }
    /// <summary>
    /// 最初の初期化(まだ実行はしない)
    /// </summary>
    public void Init() {
        // Stays false until the last step of setupParts.
        IsEndSetup = false;

        // The four prefabs are cached here and later instantiated or passed on by
        // setupMyPlayerCasts, setupMyEnemyCasts and StartBattle.
        playerCastPref = (GameObject)Resources.Load("Battle/Prefabs/PlayerCast");
        enemyCastPref = (GameObject)Resources.Load("Battle/Prefabs/EnemyCast");
        playerInfoPref = (GameObject)Resources.Load("Battle/Prefabs/PlayerCastInfo");
        enemyInfoPref = (GameObject)Resources.Load("Battle/Prefabs/EnemyCastInfo");

        MyView.TurnOffCamera();

        // Both skill calculators are given this controller's model before any data is loaded, so
        // they work on the same battle state that the view later reads.
        MyBattleSkillCalc.MyBattleModel = MyBattleModel;
        MyCastSkillCalc.MyBattleModel = MyBattleModel;
        MyBattleModel.GetBattleSetting();
        MyBattleModel.SetupAttackDatas();
        MyBattleModel.GetAreaData();
        MyBattleModel.GetMasterCardData();
        MyBattleModel.GetPlayerDeckData();

        // The view's gauges are registered with the manager before SetupGauges and before
        // InitSprites in setupParts.
        MyGauges.AddGauges(MyView.Gauges);
        MyGauges.SetupGauges();

        // The rest of the setup runs over several frames. Callers can tell when it has finished by
        // reading IsEndSetup.
        StartCoroutine(setupParts());
    }
    private IEnumerator setupParts()
    {
        // シーンに表示される押し出し演出のロード
        StartCoroutine(MyView.PreloadPrefs(MyBattleModel.PreLoadEffect));
        // シーンで再生される効果音のロード
        StartCoroutine(MyView.PreloadSound(MyBattleModel.PreLoadSound));
        
        // 事前に表示等に必要なデータのロードを開始しておく
        yield return StartCoroutine(MyView.InitLoad());
        // ゲージのセットアップ
        yield return StartCoroutine(MyGauges.InitSprites());
        // ダミーキャストのセットアップ
        yield return StartCoroutine(setupDummyPlayer());
        // マイキャストのセットアップ
        yield return StartCoroutine(setupMyPlayerCasts());
        // カードを手前に
        MyView.SortDeckArea();
        // テンポラリの解放
        MyView.PlayerCastSpriteDic.Clear();
        // 一時HPの初期化
        TempActHP = MyBattleModel.PlayerHP;
        // Setup is flagged complete before the object is hidden. Hiding it also detaches the
        // gesture handlers through OnDisable until CallNewBattle.
        IsEndSetup = true;

        gameObject.SetActive(false);
    }
    #endregion

    #region 戦闘開始メソッド群
    /// <summary>
    /// 戦闘を開始する要求の一つ
    /// </summary>
    /// <param name="enemyGroupID">遭遇ID</param>
    public void CallNewBattle(int enemyGroupID) {
        // Goes through the BattleType property, so the model receives 1 for a normal battle.
        EnemyGroupID = enemyGroupID;
        BattleType = 0;
        CallNewBattle();
    }
    /// <summary>
    /// 戦闘を開始する要求の一つ
    /// </summary>
    /// <param name="enemyGroupID">遭遇ID</param>
    /// <param name="battleType">0:通常戦闘 1:強制全滅戦闘</param>
    public void CallNewBattle(int enemyGroupID, int battleType) {
        EnemyGroupID = enemyGroupID;
        BattleType = battleType;
        CallNewBattle();
    }

    /// <summary>
    /// 戦闘を開始する要求
    /// </summary>
    public void CallNewBattle()
    {
        // The object must be active before StartCoroutine is called below, because Unity cannot
        // start a coroutine on an inactive GameObject.
        gameObject.SetActive(true);
        MyBattleModel.BattleInit();
        MyView.AdjustPosition();
        List<BrireFen.WebApi.U_STATUS> status = LocalDataController.GetData<BrireFen.WebApi.U_STATUS>();
        // Only the first U_STATUS record is read. An ISTUTORIALDONE value above 0 passes true to
        // the view.
        MyView.PrepareParts(status[0].ISTUTORIALDONE > 0 ? true : false);
        status = null;
        
        StartCoroutine(BattleStart());
    }
    #endregion

    #region バトルコントロールメソッド群(コルーチン)
    /// <summary>
    /// バトル開始処理を行う
    /// </summary>
    /// <returns>コルーチン構造体</returns>
    public IEnumerator BattleStart()
    {
        // Setup, the opening sequence and the first tutorial wait each finish before BattleMain
        // starts the phase loop. BattleMain returns as soon as it has started one phase coroutine.
        yield return StartCoroutine(SetupBattle());
        yield return StartCoroutine(StartBattle());
        yield return StartCoroutine(tutorialBlock_Battle());
        BattleMain();
    }
    /// <summary>
    /// バトル継続処理を行う
    /// </summary>
    /// <returns>コルーチン構造体</returns>
    public IEnumerator BattleContinue()
    {
        // Refreshes the player and saves local data before music and phases restart. ReStartBattle
        // then forces the loop back to PreCheck.
        MyBattleModel.RefreshPlayer();
        MyBattleModel.SaveLocalDatas();
        SoundController.PlayQuestMusic();
        yield return StartCoroutine(ReStartBattle());
        BattleMain();
    }
    /// <summary>
    /// バトル終了処理を行う
    /// </summary>
    /// <returns>コルーチン構造体</returns>
    public IEnumerator BattleEnd()
    {
        yield return new WaitForSeconds(0.5f);
        // IsBattleEnd is raised before the temporary battle data is cleared and the object is
        // hidden.
        MyBattleModel.IsBattleEnd = true;

        // バトル中に入れた一時データをクリーンアップ
        cleanupTempBattle();

        gameObject.SetActive(false);
        yield return null;
    }
    #endregion

    #region ダイアログヘルパー系メソッド群
    /// <summary>
    /// スキルダイアログを開く
    /// </summary>
    public void OpenSkillDialog() {
        // The skill dialog opens only while input is allowed and the scene phase is MainProcess.
        // Input is allowed only while waitingAttack waits for a card.
        if (isPlayerControllable && MyBattleModel.TempScenePhase == BattleModel.ScenePhase.MainProcess) {
            OpenDialog(MyView.ShowBattleSkillDialog(MyBattleModel.BattleSkills), true);
        }
    }
    /// <summary>
    /// ダイアログを閉じて背景も閉じる
    /// </summary>
    public void CloseDialogAndBG(GameObject obj) {
        CloseDialog(obj, true);
    }
    /// <summary>
    /// ダイアログを閉じる
    /// </summary>
    /// <param name="obj">実際に表示したオブジェクト</param>
    /// <param name="controlBG">画面全体のカバーを消すか？</param>
    public void CloseDialog(GameObject obj, bool controlBG) {
        CloseDialog(obj, controlBG, true);
    }
    /// <summary>
    /// ダイアログを閉じる
    /// </summary>
    /// <param name="obj">実際に表示したオブジェクト</param>
    /// <param name="controlBG">画面全体のカバーを消すか？</param>
    /// <param name="isMoveTimer">残り時間の移動状態を切り替え</param>
    public void CloseDialog(GameObject obj, bool controlBG, bool isMoveTimer)
    {
        // The timer state after closing is whatever the caller passes. The two-argument overload
        // passes true, so the countdown resumes. Colliders come back after repopCollider's 0.25 s
        // delay.
        isOpenDialog = false;
        isTimerMoving = isMoveTimer;
        MyView.CloseDialog(obj, controlBG);
        StartCoroutine(repopCollider());
    }
    /// <summary>
    /// ダイアログを開く
    /// </summary>
    /// <param name="obj">実際に表示するオブジェクト(※事前にインスタンス化されている必要がある)</param>
    /// <param name="controlBG">画面全体のカバーを表示するか？</param>
    public void OpenDialog(GameObject obj, bool controlBG) {
        // By default a dialog opens with isTimerMoving false, which freezes countdowner-driven
        // timers while it is shown.
        OpenDialog(obj, controlBG, false);
    }
    /// <summary>
    /// ダイアログを開く
    /// </summary>
    /// <param name="obj">実際に表示するオブジェクト(※事前にインスタンス化されている必要がある)</param>
    /// <param name="controlBG">画面全体のカバーを表示するか？</param>
    /// <param name="isMoveTimer">残り時間の移動状態を切り替え</param>
    public void OpenDialog(GameObject obj, bool controlBG, bool isMoveTimer)
    {
        isTimerMoving = isMoveTimer;
        // isOpenDialog must be set before killCollider starts, because killCollider checks it
        // before disabling anything.
        isOpenDialog = true;
        MyView.OpenDialog(obj, controlBG);
        StartCoroutine(killCollider());
    }
    #endregion
    #region バトルメソッド群(コルーチン)

    /// <summary>
    /// バトルの初期化を行う
    /// </summary>
    public IEnumerator SetupBattle() {
        // Input stays off for the whole setup. waitingAttack turns it on again later.
        isPlayerControllable = false;
        MyBattleModel.GetSoundData();
        // The frame yields spread model loading across frames.
        yield return null;
        MyBattleModel.GetPlayerData();
        MyBattleModel.GetEnemyCastData();
        
        yield return StartCoroutine(setupMyEnemyCasts());
        // カードを手前に
        MyView.SortEnemyArea(EnemyObjList);
        // Battle skills are fetched only while the list is empty. cleanupTempBattle does not clear
        // BattleSkills, so later battles reuse the first fetch and its correction values.
        if (MyBattleModel.BattleSkills.Count <= 0) {
            // バトル中スキルの取得
            if (MyBattleModel.GetBattleSkills()) {
                foreach (BattleModel.BattleSkillData battleskill in MyBattleModel.BattleSkills) {
                    // スキル強化補正の取得
                    battleskill.Skill.SkillDetail.ForEach(detail => {
                        // Every detail of every battle skill gets a SkillUpper from the avatar
                        // skills, called with 2 as the first argument. Player cast skills use
                        // GetSkillUpper with 1 instead.
                        detail.SkillUpper = AvatarSkills.GetBattleSkillUpper(2, detail.SkillType, detail.TargetParamater, detail.TargetAmount);
                    });                    
                }

                isTutorial_battleskill = true;
            }
            // The skill button starts disabled. waitingPhase enables it according to
            // HaveBattleSkill.
            MyView.ToggleSkillButtonActive(false);
        }
        yield return null;
        // カードにサウンドを登録する
        MyBattleModel.SetSoundToCast();
        yield return null;
        MyBattleModel.GetFriendSkills();
        yield return null;
        MyGauges.Gauges.ForEach(gauge => {
            // Each gauge speed is 0.7 times a random factor in 0.65..1.35, so between 0.455 and
            // 0.945. A factor of 1.0 gives 0.7. Each gauge is then stopped until waitingPhase
            // starts it.
            gauge.Speed = 0.7f * UnityEngine.Random.Range(0.65f, 1.35f);
            gauge.StopGauge();
        });
        yield return null;
        // Advances the scene phase once after setup. StartBattle advances it again at its end.
        MyBattleModel.ShiftScenePhase();
    }
    /// <summary>
    /// バトルの開始処理を行う
    /// </summary>
    public IEnumerator StartBattle() {
        SetupMyInfo();
        MyView.PlaySE(MyBattleModel.GetSEName("se_start"));
        // Passes the public battle type (0 or 1) to the view's opening sequence.
        yield return StartCoroutine(MyView.StartBattle(BattleType));
        // The deck is shown only if its background is not already active.
        if (!MyView.DeckBackground.activeSelf) {
            MyView.ShowDeck();
        }
        // Enemy info panels are built one enemy at a time, and each waits for the previous one.
        foreach (CastComponent cast in EnemyObjList) {
            yield return StartCoroutine(cast.SetupInfo(enemyInfoPref, MyView.CastInfoSpriteDic, MyView.CastInfoArea));
        }

        MyView.PlaySE("miku_voice_009");
        // Friend skills run before their tutorial block because startFriendSkill is what raises
        // isTutorial_friendskill.
        yield return StartCoroutine(startFriendSkill());
        yield return StartCoroutine(tutorialBlock_Friendskill());
        MyBattleModel.ShiftScenePhase();
    }
    /// <summary>
    /// バトルを継続をする
    /// </summary>
    public IEnumerator ReStartBattle()
    {
        yield return null;
        UpdateMyInfo();
        // Forces the main phase to PreCheck and the scene phase to Start, then shifts once. The
        // next BattleMain therefore starts with checkPhase.
        MyBattleModel.TempMainProcessPhase = BattleModel.MainProcessPhase.PreCheck;
        MyBattleModel.TempScenePhase = BattleModel.ScenePhase.Start;
        MyBattleModel.ShiftScenePhase();
    }
    /// <summary>
    /// 自分情報の初期化
    /// </summary>
    public void SetupMyInfo() {
        MyInfo.SetHPN(MyBattleModel.PlayerHP, MyBattleModel.MaxPlayerHP);
    }
    /// <summary>
    /// 自分情報の計算後情報
    /// </summary>
    public void UpdateMyInfo()
    {
        MyInfo.SetHP(MyBattleModel.PlayerHP, MyBattleModel.MaxPlayerHP);
        // Realigns the preview HP with the model HP, dropping any gains added through
        // UpdateTempHP.
        TempActHP = MyBattleModel.PlayerHP;
    }
    /// <summary>
    /// 自分情報の一時更新情報
    /// <para>HP回復など</para>
    /// </summary>
    public void UpdateTempHP(int tempHP) {
        // The += goes through the clamping setter, so the slider gets the clamped value. With
        // TempActHP 450, a maximum of 500 and tempHP 80, the slider shows 500.
        MyInfo.SetHPSlider((TempActHP += tempHP), MyBattleModel.MaxPlayerHP);
    }

	/// <summary>
	/// バトルスキルを呼び出す
	/// </summary>
	public void CallBattleSkill(GameObject skillIDLabel) {
        // The skill's LowID is read from the label's text. int.Parse throws if the text is not an
        // integer.
        int skillLowID = int.Parse(skillIDLabel.GetComponent<UILabel>().text);
        StartCoroutine(startBattleSkill(skillLowID));
	}
    private IEnumerator startBattleSkill(int skillLowID)
    {
        // skillRunningFlg drops any second request while a skill is still running.
        if (!skillRunningFlg) {
            skillRunningFlg = true;
            // The previous input state is saved so that it can be restored if the battle does not
            // end.
            bool tempControllable = isPlayerControllable;
            isPlayerControllable = false;
            isTimerMoving = false;
            yield return null;
            // Closes the skill dialog but keeps the timer paused while the cut-in and effects
            // play.
            CloseDialog(MyView.BattleSkillDialog, true, false);

            BattleModel.BattleSkillData battleSkill = MyBattleModel.BattleSkills.Find(skill => skill.LowID == skillLowID);
            if (battleSkill.IsUsable) {
                MyView.PlaySE(MyBattleModel.GetSEName("se_cutin_skill"));
                // The skill name message runs alongside the cut-in and is not awaited.
                StartCoroutine(MyView.ShowSkillMessage(battleSkill.Skill.SkillName));
                yield return StartCoroutine(MyView.PlayBattleSkillCutin());
                yield return StartCoroutine(callBattleSkill(battleSkill));
            }
            skillRunningFlg = false;
            // If the skill ended the battle, mainSceneWatch has already shifted the scene phase
            // and phaseShift moves the main loop on. Otherwise the timer restarts and the saved
            // input state comes back.
            if (mainSceneWatch()) {
                phaseShift();
            } else {
                isTimerMoving = true;
                isPlayerControllable = tempControllable;
            }
        }
    }

    private IEnumerator startFriendSkill()
    {
        // Usable friend skills run in list order, and each one's cut-in and effects finish before
        // the next. Any usable friend skill raises the friend-skill tutorial flag.
        if (MyBattleModel.FriendSkills.Count > 0) {
            foreach (BattleModel.BattleSkillData skill in MyBattleModel.FriendSkills) {
                if (skill.IsUsable) {
                    StartCoroutine(MyView.ShowSkillMessage(skill.Skill.SkillName));
                    yield return StartCoroutine(MyView.PlayFriendSkillCutin());
                    yield return StartCoroutine(callBattleSkill(skill));
                    isTutorial_friendskill = true;
                }
            }
        }
        yield return null;
    }
    /// <summary>
    /// バトルのメインルーチンプロセスを実行する
    /// </summary>
    public void BattleMain() {
        // EnemyCheck, PlayerCheck and PreCheck all share checkPhase. For any other phase value
        // nothing starts, so the loop stops there.
        switch(MyBattleModel.TempMainProcessPhase) {
            case BattleModel.MainProcessPhase.Setup:
                StartCoroutine(setupPhase());
                break;
            case BattleModel.MainProcessPhase.Waiting:
                StartCoroutine(waitingPhase());
                break;
            case BattleModel.MainProcessPhase.PlayerAttack:
                StartCoroutine(playerAttackPhase());
                break;
            case BattleModel.MainProcessPhase.EnemyCheck:
                StartCoroutine(checkPhase());
                break;
            case BattleModel.MainProcessPhase.EnemyAttack:
                StartCoroutine(enemyAttackPhase());
                break;
            case BattleModel.MainProcessPhase.PlayerCheck:
                StartCoroutine(checkPhase());
                break;
            case BattleModel.MainProcessPhase.Cleanup:
                StartCoroutine(cleanupPhase());
                break;
            case BattleModel.MainProcessPhase.EndCheck:
                StartCoroutine(endcheckPhase());
                break;
            case BattleModel.MainProcessPhase.PreCheck:
                StartCoroutine(checkPhase());
                break;
            default:
                break;
        }
    }
    #endregion
    #region ジェスチャーイベントメソッド群

    /// <summary>
    /// 一時タップジェスチャーへ反応
    /// </summary>
    /// <param name="pos">タップ位置</param>
    private void onShortTap(Vector2 pos) {
        // The tap is matched by object name, and setup gives the cast objects these names. A
        // player card becomes an attacker and an enemy becomes the chosen target.
        if (isPlayerControllable) {
            GameObject hitObject = getHitObject(pos);
            if (hitObject != null) {
                if (hitObject.name == "PlayerCast") {
                    setAttacker(hitObject.GetComponent<PlayerCastComponent>());
                }
                else if (hitObject.name == "EnemyCast") {
                    setUserTarget(hitObject.GetComponent<EnemyCastComponent>());
                }
            }
        }
    }

    /// <summary>
    /// 長押しタップへ反応
    /// </summary>
    /// <param name="tap">取得した情報</param>
    private void onLongTap(Tap tap) {
        if (isPlayerControllable) {
            GameObject hitObject = getHitObject(tap.pos);
            if (hitObject != null) {
                if (hitObject.name == "PlayerCast") {
                    // Releases the press begun by onChargeStart before any detail dialog opens.
                    hitObject.GetComponent<CastComponent>().TapUp();
                    if (!isOpenDialog)
                        openCardDetailDialog(hitObject.GetComponent<CastComponent>().MyCast);
                }
                else if (hitObject.name == "EnemyCast") {
                    hitObject.GetComponent<CastComponent>().TapUp();
                    if (!isOpenDialog) {
                        // The enemy detail dialog opens only when the first two dot-separated
                        // parts of the package version name are both "0".
                        if (ArcPackageInfo.GetVersionName().Split('.')[0] == "0" && ArcPackageInfo.GetVersionName().Split('.')[1] == "0")
                            openEnemyDetailDialog(hitObject.GetComponent<CastComponent>().MyCast);
                    }
                }
            }
        }
    }
    /// <summary>
    /// ゲージゾーン上でフリックを開始した場合への反応
    /// </summary>
    /// <param name="chargeinfo">取得した情報</param>
    private void onChargeStart(ChargedInfo chargeinfo)
    {
        // Only player cards react to charge gestures. The start calls TapDown and onChargeEnd
        // calls TapUp.
        if (isPlayerControllable) {
            GameObject hitObject = getHitObject(chargeinfo.pos);
            if (hitObject != null) {
                if (hitObject.name == "PlayerCast")
                    hitObject.GetComponent<CastComponent>().TapDown();
            }
        }
    }
    /// <summary>
    /// ゲージゾーン上でフリックを終了した場合への反応
    /// </summary>
    /// <param name="chargeinfo">取得した情報</param>
    private void onChargeEnd(ChargedInfo chargeinfo)
    {
        if (isPlayerControllable) {
            GameObject hitObject = getHitObject(chargeinfo.pos);
            if (hitObject != null) {
                if (hitObject.name == "PlayerCast")
                    hitObject.GetComponent<CastComponent>().TapUp();
            }
        }
    }
    #endregion
    #region 内部処理メソッド群

    /// <summary>
    /// PlayerCastをアタッカーにせっとする
    /// </summary>
    /// <param name="tempPC">選ばれたもの</param>
    private void setAttacker(PlayerCastComponent tempPC) {
        // Both the card check and the model's SetupAttacker must succeed. IsWaiting then becomes
        // true, which lets waitingAttack move on to bonusCountDown.
        if (tempPC.CanSetup()) {
            if (MyBattleModel.SetupAttacker(tempPC.MyCast)) {
                MyGauges.IsWaiting = true;
                // The countdown cut-in is told whether the model can still take another attacker.
                MyView.MoveCountdownCutin(MyGauges.SetCounter, MyBattleModel.CanSetupAttacker());
                MyGauges.SetCast(tempPC.MyCast);
                // The sound name is built from the gauge's bonus level, so level 2 looks up
                // "se_gauge_level_2" through GetSEName.
                MyView.PlaySE(MyBattleModel.GetSEName("se_gauge_level_" + MyGauges.TempGauge.BonusLevel));
                // The card moves toward the world position of the gauge it was just assigned.
                tempPC.SetAttacker(MyGauges.TempGauge.MyGauge.transform.position);
            }
        }
    }

    /// <summary>
    /// 攻撃対象をセットする
    /// </summary>
    /// <param name="tempEnemy">攻撃対象となるCast</param>
    private void setUserTarget(EnemyCastComponent tempEnemy) {
        MyBattleModel.SetUserTarget(tempEnemy.MyCast);
        MyView.ShowTargetSite(MyBattleModel.UserTarget);
    }    

    /// <summary>
    /// プレイヤーの詳細詳細ダイアログを開かせる
    /// </summary>
    /// <param name="tgtCast">表示を対象とするCastModelの派生</param>
    private void openCardDetailDialog(CastModel tgtCast) {
        // OpenDialog is called with null to set the flags, background and colliders. The common
        // dialog draws its own content, and its OK button closes with null too.
        OpenDialog(null, true);
        // A boost is shown only when the current value differs from the default, as "+" plus the
        // difference. ATK 120 over a default of 100 gives "+20".
        string atkUp = tgtCast.ATK == tgtCast.DefaultATK ? string.Empty : "+" + (tgtCast.ATK - tgtCast.DefaultATK).ToString();
        string defUp = tgtCast.DEF == tgtCast.DefaultDEF ? string.Empty : "+" + (tgtCast.DEF - tgtCast.DefaultDEF).ToString();
        string detail = CommonText.Get("Battle_CardDetail", tgtCast.DefaultATK.ToString(), atkUp, tgtCast.DefaultDEF.ToString(), defUp,
            tgtCast.HP.ToString(), tgtCast.BaseCoolTime.ToString(), tgtCast.SkillPoint.ToString(), tgtCast.TriggerSkillPoint.ToString(), tgtCast.Skill.SkillName, tgtCast.Skill.SkillExplain);
        CommonDialogs.CreateOneButtonDialogMedium(tgtCast.CardName, detail, CommonText.Get("OK"), () => {
            CloseDialog(null, true);
        });
    }
    /// <summary>
    /// エネミーの詳細ダイアログを開かせる
    /// </summary>
    /// <param name="tgtCast">表示を対象とするCastModelの派生</param>
    private void openEnemyDetailDialog(CastModel tgtCast) {
        OpenDialog(null, true);
        string atkUp = tgtCast.ATK == tgtCast.DefaultATK ? string.Empty : "+" + (tgtCast.ATK - tgtCast.DefaultATK).ToString();
        string defUp = tgtCast.DEF == tgtCast.DefaultDEF ? string.Empty : "+" + (tgtCast.DEF - tgtCast.DefaultDEF).ToString();
        // The cast is valid here because onLongTap calls this only for objects named "EnemyCast".
        EnemyCastModel enemy = (EnemyCastModel)tgtCast;
        // Each value follows its label after a full-width space, and the lines are separated by
        // newlines.
        string showStr = string.Format("エネミーID\u3000{0}\n歌唱力\u3000{1}{2}\n防御力\u3000{3}{4}\nHP\u3000{5}/{6}\n再使用可能までのターン\u3000{7}\n\n",
            enemy.CardID, enemy.DefaultATK.ToString(), atkUp, enemy.DefaultDEF.ToString(), defUp, 
            enemy.HP.ToString(), enemy.DefaultHP.ToString(), enemy.BaseCoolTime.ToString());
        showStr += string.Format("Exp : {0} / GP : {1}", enemy.EXP, enemy.GP);
        showStr += "\nDrop\n";
        // Each drop adds one line with its type, ID and count.
        enemy.DropList.ForEach(drop => 
        {
            showStr += string.Format("Type : {0} / ID : {1} / NUM : {2} \n", drop.ITEMTYPE, drop.ITEMID, drop.ITEMNUM);
        });
        CommonDialogs.CreateOneButtonDialogMedium(tgtCast.CardName, showStr, CommonText.Get("OK"), () => {
            CloseDialog(null, true);
        });
    }

    /// <summary>
    /// 敵ディーラーの準備を行う
    /// </summary>
    private IEnumerator setupMyEnemyCasts()
    {
        foreach (CastModel cast in MyBattleModel.EnemyCastList) {
            EnemyCastModel enemy = (EnemyCastModel)cast;
            GameObject tempGameObj;
            // Stocked objects from an earlier battle are used first. A new object is instantiated
            // only when the stock is empty.
            if (StockEnemyList.Count == 0) {
                // A cast bears the name the taps look for, in a wrapper of that name in its area,
                // which the area sorting moves and CastComponent.OnDestroy removes with it.
                tempGameObj = Instantiate(enemyCastPref, new GameObject("EnemyCast").transform) as GameObject;
                tempGameObj.name = "EnemyCast";
                tempGameObj.transform.parent.parent = MyView.EnemyArea.transform;
            } else {
                tempGameObj = StockEnemyList[0];
                StockEnemyList.RemoveAt(0);
            }
            EnemyCastComponent tempCast = tempGameObj.GetComponent<EnemyCastComponent>();
            // Dead enemies are listed too, so loops over EnemyObjList and cleanupTempBattle's
            // recycling include them. They are hidden, though, and skip the delegate wiring and
            // SetupMe.
            EnemyObjList.Add(tempCast);

            // 無効の場合は非表示する
            if (!enemy.Alive) {
                tempCast.gameObject.SetActive(false);
                continue;
            }
            
            // When hit, a card shakes the field. A background attack plays a fixed skill sound.
            tempCast.AttackedDelegate = MyView.ShakeField;

            tempCast.AttackBGDelegate = () => {
                MyView.PlaySE("se_skill_sc_04_1");
            };

            // カードのセットアップ
            yield return StartCoroutine(tempCast.SetupMe(enemy));
        }
        yield return null;
    }
    /// <summary>
    /// 自分データの準備を行う
    /// </summary>
    private IEnumerator setupMyPlayerCasts()
    {
        foreach (CastModel cast in MyBattleModel.PlayerCastList) {
            PlayerCastModel player = (PlayerCastModel)cast;

            // Player cards are always new instances. They are built once per controller in
            // setupParts and never stocked.
            GameObject tempGameObj = Instantiate(playerCastPref, new GameObject("PlayerCast").transform) as GameObject;
            tempGameObj.name = "PlayerCast";
            tempGameObj.transform.parent.parent = MyView.DeckArea.transform;
            PlayerCastComponent tempCast = tempGameObj.GetComponent<PlayerCastComponent>();
            PlayerObjList.Add(tempCast);
            // deckQueue maps DeckOrder to a view slot. Orders 0 and 1 both map to slot 0, 5 maps
            // to 4, 6 to 6 and 10 to 5. Only orders 0 to 10 have an entry.
            MyView.PlayerObjArray[deckQueue[player.DeckOrder]] = tempCast;

            tempCast.AttackedDelegate = MyView.ShakeField;

            tempCast.AttackBGDelegate = () => {
                MyView.PlaySE("se_skill_sc_04_1");
            };
            // Like the dummy's, a card's HP shows the shared player HP.
            player.UpdateHPInfo = UpdateMyInfo;
            player.UpdateTempHP = UpdateTempHP;

            player.Skill.SkillDetail.ForEach(detail => {
                    // Each detail of the card's skill gets a SkillUpper from the avatar skills,
                    // based on the card's character and the argument 1.
                    detail.SkillUpper = AvatarSkills.GetSkillUpper(player.Character, 1, detail.SkillType, detail.TargetParamater, detail.TargetAmount);
            });

            // カードのセットアップ
            yield return StartCoroutine(tempCast.SetupMe(player));
            // The info panel is built only after the card itself is set up.
            yield return StartCoroutine(tempCast.SetupInfo(playerInfoPref, MyView.CastInfoSpriteDic, MyView.CastInfoArea));
        }
        yield return null;
    }

    /// <summary>
    /// ダミープレイヤーの準備を行う
    /// </summary>
    private IEnumerator setupDummyPlayer() {
        yield return null;
        // The dummy deck row uses -1 for its order, card ID, type, rarity and HP, and zero for the
        // remaining stats. It is not in PlayerCastList, so no card object is made for it.
        BrireFen.WebApi.L_TEMP_DECK dummyDeck = new BrireFen.WebApi.L_TEMP_DECK() { DECKORDER = -1, CARDID = -1, TYPE = -1, RARE = -1, HP = -1, ATT = 0, DEF = 0, 
            COOLTIME = 0, TEMPCOOLTIME = 0, SKILLID = 0, SKILLLV = 0, SKILLTRIGGER = 0, ISLEADER = 0, ISFRIEND = 0 };

        PlayerCastModel tempDummyCast = new PlayerCastModel(dummyDeck, null);
        tempDummyCast.UpdateHPInfo = UpdateMyInfo;
        tempDummyCast.UpdateTempHP = UpdateTempHP;
        // Besides the HP display callbacks, the dummy's HP gains go to the model's AddHP. The
        // model keeps the dummy as DummyCast.
        tempDummyCast.AddHPEx = MyBattleModel.AddHP;
        MyBattleModel.DummyCast = tempDummyCast;

        DummyCastObj.AttackedDelegate = MyView.ShakeField;
        // The dummy's setup is started without waiting, so setupParts continues at once.
        StartCoroutine(DummyCastObj.SetupMe(tempDummyCast));
    }
    /// <summary>
    /// 戦闘終了の確認：UIを最新に更新して終了フェーズに移行する
    /// </summary>
    private bool mainSceneWatch() {
        // The UI is refreshed whether or not the battle ended. The scene phase moves only when
        // EndCheck reports the end.
        bool tempflg = MyBattleModel.EndCheck();
        if (tempflg)
            MyBattleModel.ShiftScenePhase();
        MyView.ShowTargetSite(MyBattleModel.UserTarget);
        MyView.HPWatcher(MyBattleModel.PlayerHP, MyBattleModel.MaxPlayerHP);
        return tempflg;
    }
    /// <summary>
    /// 戦闘のフェーズを進める
    /// </summary>
    private void phaseShift() {
        // EndCheck is the last phase. Once it is reached, phaseShift neither shifts nor restarts
        // BattleMain, and endcheckPhase runs the result.
        if (MyBattleModel.TempMainProcessPhase != BattleModel.MainProcessPhase.EndCheck) {
            MyBattleModel.ShiftMainProcessPhase();
            BattleMain();
        }
    }
    /// <summary>
    /// 戦闘の実行プロセス：setup
    /// </summary>
    private IEnumerator setupPhase() {
        isPlayerControllable = false;
        // Each pass through setup counts one more round and refreshes the gauges for it.
        MyBattleModel.TempRoundCount++;
        MyGauges.SetNewGauges();
        yield return null;
        phaseShift();
    }
    /// <summary>
    /// 戦闘の実行プロセス：waiting
    /// </summary>
    private IEnumerator waitingPhase() {
        // The gauges run, and the skill button is enabled only if the player has a battle skill,
        // during the tutorial waits and the card placement.
        MyGauges.StartGauges();
        MyView.ToggleSkillButtonActive(MyBattleModel.HaveBattleSkill);
        // Each tutorial block waits only if its flag is raised, and only one block runs at a time.
        yield return StartCoroutine(tutorialBlock_Gauge());
        yield return StartCoroutine(tutorialBlock_Battleskill());
        yield return StartCoroutine(tutorialBlock_Castskill());
        yield return StartCoroutine(waitingAttack());
        MyView.ToggleSkillButtonActive(false);
        MyGauges.StopAllGauges();
        // Pauses 0.15 s after the gauges stop before checking for a perfect result.
        yield return new WaitForSeconds(0.15f);
        if (MyGauges.IsPerfect) {
            MyView.PlaySE(MyBattleModel.GetSEName("se_gauge_perfect"));
            yield return StartCoroutine(MyView.PlayPerfectCutin());
        }
        // Skill points and bonuses are added first, then addBonusEffect shows them.
        MyGauges.AddSkillPoint();
        MyGauges.AddBonus();
        yield return StartCoroutine(addBonusEffect());
        phaseShift();
    }
    private IEnumerator tutorialBlock_Battle() {
        if (isTutorial) {
            // The wait below ends only when the navigation callback clears the flag. The flag is
            // polled once per frame.
            NavigationController.Instance.NavigateSceneForFirst("BattleStage", "BattleStart", () => {
                isTutorial = false;
            });
        }
        while(isTutorial) {
            yield return null;
        }
    }
    private IEnumerator tutorialBlock_Gauge() {
        if (isTutorial_gauges) {
            // The gauge tutorial is chosen by the area ID as a string.
            NavigationController.Instance.NavigateSceneForFirst("BattleStage", MyBattleModel.AreaID.ToString(), () => {
                isTutorial_gauges = false;
            });
        }
        while (isTutorial_gauges) {
            yield return null;
        }
    }
    private IEnumerator tutorialBlock_Battleskill() {
        if (isTutorial_battleskill) {
            NavigationController.Instance.NavigateSceneForFirst("BattleStage", "MagicalSkill", () => {
                isTutorial_battleskill = false;
            });
        }
        while (isTutorial_battleskill) {
            yield return null;
        }
    }
    private IEnumerator tutorialBlock_Castskill() {
        if (isTutorial_castskill) {
            NavigationController.Instance.NavigateSceneForFirst("BattleStage", "Skill", () => {
                isTutorial_castskill = false;
            });
        }
        while (isTutorial_castskill) {
            yield return null;
        }
    }
    private IEnumerator tutorialBlock_Friendskill() {
        if (isTutorial_friendskill) {
            NavigationController.Instance.NavigateSceneForFirst("BattleStage", "FriendSkill", () => {
                isTutorial_friendskill = false;
            });
        }
        while (isTutorial_friendskill) {
            yield return null;
        }
    }
    /// <summary>
    /// 戦闘の実行プロセス：PlayerAttackprocess
    /// </summary>
    private IEnumerator playerAttackPhase() {
        isPlayerControllable = false;
        yield return StartCoroutine(playerAttack());
        phaseShift();
    }
    /// <summary>
    /// 戦闘の実行プロセス：EnemyAttackprocess
    /// </summary>
    private IEnumerator enemyAttackPhase() {
        isPlayerControllable = false;
        yield return StartCoroutine(enemyAttack());
        phaseShift();
    }
    /// <summary>
    /// 戦闘の実行プロセス：CheckPhase
    /// </summary>
    private IEnumerator checkPhase() {
        isPlayerControllable = false;
        // The return value is not needed here. mainSceneWatch shifts the scene phase itself when
        // the battle is over.
        mainSceneWatch();
        yield return StartCoroutine(waitFaceUpdate());
        phaseShift();
    }
    /// <summary>
    /// 戦闘の実行プロセス：cleanupphase
    /// </summary>
    private IEnumerator cleanupPhase() {
        isPlayerControllable = false;
        // Attackinfo is cleared so that only this round's GoRound and bad-status effects are
        // shown.
        MyBattleModel.Attackinfo.Clear();
        MyBattleModel.GoRound();
        MyBattleModel.CheckBadStatus();
        yield return StartCoroutine(MyView.ShowSkillEffect(MyBattleModel.Attackinfo));
        MyBattleModel.EndAttacking();
        // Charged skill points raise the cast-skill tutorial flag, which takes effect in the next
        // waitingPhase.
        if (MyBattleModel.IsChargedSkillPoint) {
            isTutorial_castskill = true;
        }
        // Cards return home with a 0.25 s wait, and only if there are any cards.
        if (PlayerObjList.Count > 0) {
            PlayerObjList.ForEach(cast => {
                cast.BackHome();
            });
            yield return new WaitForSeconds(0.25f);
        }
        yield return StartCoroutine(initiativeProcess());        
        phaseShift();
    }
    /// <summary>
    /// 戦闘の実行プロセス：endcheckphase
    /// </summary>
    private IEnumerator endcheckPhase() {
        isPlayerControllable = false;
        // The model's IsWin decides the branch. A loss leads to the continue dialog instead of
        // BattleEnd.
        if (IsWin) {
            MyView.StopMist();
            yield return StartCoroutine(winProcess());
        } else {
            yield return StartCoroutine(loseProcess());
        }
    }
    /// <summary>
    /// 自分の計算を行う
    /// </summary>
    private IEnumerator playerAttack() {
        MyBattleModel.SetTempAttackers(true);
        // With no player attackers, the dummy cast is made the attacker and the attack sequence is
        // skipped.
        if (MyBattleModel.TempAttackersList.Count == 0) {
            DummyCastObj.MyCast.SetAttacker();
            yield break;
        }
        yield return StartCoroutine(MyView.PlayStartAttack());
        // comBoCount starts at 3 and drops by one for each cast skill that triggers. A combo
        // follows only at exactly 0 with enemies alive. Three triggered skills give 0 and a combo,
        // while four give -1 and none.
        int comBoCount = 3;
        while (MyBattleModel.SetNextAttacker()) {
            MyBattleModel.Attackinfo.Clear();
            MyBattleModel.CounterAttackinfo.Clear();
            // Attackers for which Attack returns false are skipped. CounterAttack is passed as the
            // counter callback.
            if (!MyBattleModel.Attack(CounterAttack)) {
                continue;
            }
            if (MyCastSkillCalc.ExecuteSkill()) {
                MyView.PlaySE(MyBattleModel.TempAttacker.SkillSEName);
                StartCoroutine(MyView.ShowSkillMessage(MyBattleModel.TempAttacker.Skill.SkillName));
                yield return StartCoroutine(MyView.PlaySkillCution(MyBattleModel.TempAttacker.ReturnComponent().CutinAssetPath, MyBattleModel.TempAttacker.ReturnComponent().AssetName));
                comBoCount--;
            }
            yield return StartCoroutine(MyView.ShowAttackEffect(MyBattleModel.TempAttacker.ReturnComponent(), MyBattleModel.Attackinfo));
            // Counter effects are shown only when the counter info holds data.
            if (MyBattleModel.CounterAttackinfo.Datas.Count > 0) {
                yield return StartCoroutine(MyView.ShowEnemyAttackEffect(MyBattleModel.CounterAttackinfo.CounterCast.ReturnComponent(), MyBattleModel.CounterAttackinfo));
            }
            // The target is cleared after each attacker, so the next attacker's Attack starts
            // without one.
            MyBattleModel.TempTarget = null;
        }
        if (MyBattleModel.AliveEnemyCount() > 0 && comBoCount == 0) {
            MyView.PlaySE(MyBattleModel.GetSEName("se_skill_combo"));
            yield return StartCoroutine(MyView.PlayComboCution());
            // Walks the attackers again through SetNextAttacker and runs ExecuteCombo and its
            // effect for each.
            while (MyBattleModel.SetNextAttacker()) {
                MyBattleModel.Attackinfo.Clear();
                MyBattleModel.CounterAttackinfo.Clear();
                MyCastSkillCalc.ExecuteCombo();
                yield return StartCoroutine(MyView.ShowAttackEffect(MyBattleModel.TempAttacker.ReturnComponent(), MyBattleModel.Attackinfo));
                MyBattleModel.TempTarget = null;
            }
        }
        // Holds 0.75 s after all attacks before the phase shifts.
        yield return new WaitForSeconds(0.75f);
    }
    /// <summary>
    /// 相手の計算を行う
    /// </summary>
    private IEnumerator enemyAttack() {
        MyBattleModel.SetTempAttackers(false);
        if (MyBattleModel.TempAttackersList.Count == 0) {
            yield break;
        }
        // Mirrors playerAttack for enemies, with no cast skills or combo. Player counters are
        // shown with ShowAttackEffect.
        while (MyBattleModel.SetNextAttacker()) {
            MyBattleModel.Attackinfo.Clear();
            MyBattleModel.CounterAttackinfo.Clear();
            if (!MyBattleModel.Attack(CounterAttack)) {
                continue;
            }
            MyBattleModel.TempAttacker.SetAttacker();
            yield return StartCoroutine(MyView.ShowEnemyAttackEffect(MyBattleModel.TempAttacker.ReturnComponent(), MyBattleModel.Attackinfo));
            if (MyBattleModel.CounterAttackinfo.Datas.Count > 0) {
                yield return StartCoroutine(MyView.ShowAttackEffect(MyBattleModel.CounterAttackinfo.CounterCast.ReturnComponent(), MyBattleModel.CounterAttackinfo));
            }
            // Pauses 0.15 s between enemy attackers.
            yield return new WaitForSeconds(0.15f);
            MyBattleModel.TempTarget = null;
        }
        yield return new WaitForSeconds(0.75f);
    }
    /// <summary>
    /// チャージ中
    /// </summary>
    private IEnumerator waitingAttack() {
        // AttackerがSetupできる時のみ実行
        if (MyBattleModel.CanSetupAttacker()) {
            // Input and the timer are turned on only here, when attackers can be set. The wait
            // message is started by name so that StopCoroutine with the same string can stop it.
            StartCoroutine(MyView.PlaySetCardCutin());
            isTimerMoving = true;
            isPlayerControllable = true;
            StartCoroutine("showWaitMessage");
            // Waits with no time limit until setAttacker sets IsWaiting.
            while (!MyGauges.IsWaiting) {
                yield return null;
            }
            StopCoroutine("showWaitMessage");
            MyView.HideEventMessage();
            yield return StartCoroutine(bonusCountDown());
            // IsWaiting is reset only after the bonus countdown, ready for the next round.
            MyGauges.IsWaiting = false;
        }
    }
    /// <summary>
    /// ボーナスタイム開始
    /// </summary>
    private IEnumerator bonusCountDown() {
        // The countdown starts at 5 s. It ends early once no more attackers can be set. Below
        // BattleConfig.QuickBonus it lowers the gauge bonus on every frame. It advances only while
        // isTimerMoving is true, so an open dialog pauses it.
        MyGauges.BonusCountDown = 5f;
        MyView.PlayJingle(MyBattleModel.GetSEName("se_countdown"));
        while (MyGauges.BonusCountDown > 0) {
            if (!MyBattleModel.CanSetupAttacker()) {
                break;
            }
            if (MyGauges.BonusCountDown < BattleConfig.QuickBonus) {
                MyGauges.DownGaugeBonus();
            }
            MyView.ToggleCountdownSpeed(isTimerMoving);
            MyGauges.BonusCountDown = countdowner(MyGauges.BonusCountDown);
            yield return null;
        }
        isTimerMoving = false;
        isPlayerControllable = false;
        // The bonus is discarded only when the countdown ran out, not when it stopped early.
        if (MyGauges.BonusCountDown <= 0)
            MyGauges.DiscardGaugeBonus();
        MyView.StopCountdownCutin();
        MyView.StopJingle();
        yield return null;
    }
    /// <summary>
    /// 一定間隔で待機メッセージを出す
    /// </summary>
    private IEnumerator showWaitMessage() {
        // The message appears after 5 s of running timer. Any time with the timer paused does not
        // count.
        float startTime = 5f;
        while (startTime > 0) {
            startTime = countdowner(startTime);
            yield return null;
        }
        MyView.ShowEventMessage(CommonText.Get("Message_Battle_PutCard"));
    }
    /// <summary>
    /// カウントを減らす
    /// </summary>
    private float countdowner(float timer) {
        // Only frames in which isTimerMoving is true use up time.
        if (isTimerMoving) {
            timer -= Time.deltaTime;
        }
        return timer;
    }
    /// <summary>
    /// ボーナスの進捗に合わせてボーナスを追加する
    /// </summary>
    private IEnumerator addBonusEffect() {
        yield return null;
        MyBattleModel.Attackinfo.Clear();
        // The keys are copied before iterating. If there are no bonus entries, nothing is added or
        // shown.
        List<CastModel> keyBuffer = new List<CastModel>(MyGauges.BonusEffects.Keys);
        if (keyBuffer.Count == 0) {
            yield break;
        }
        foreach (CastModel keyCast in keyBuffer) {
            // Every bonus cast gets the point bonus. Heal and ATK bonus types also add their
            // matching effect.
            MyBattleModel.Attackinfo.AddData(keyCast, MyBattleModel.AddPointBonus);
            if (MyGauges.BonusEffects[keyCast] == BonusType.Heal) {
                MyBattleModel.Attackinfo.AddData(keyCast, MyBattleModel.AddHealBonus);
            } else if (MyGauges.BonusEffects[keyCast] == BonusType.ATK) {
                MyBattleModel.Attackinfo.AddData(keyCast, MyBattleModel.AddATKBonus);
            }
        }
        yield return StartCoroutine(MyView.ShowSkillEffect(MyBattleModel.Attackinfo));
    }
    /// <summary>
    /// 主導権プロセス 
    /// </summary>
    private IEnumerator initiativeProcess() {
        // A new round starts, and the phase waits until every card has finished updating its face.
        MyBattleModel.StartNewRound();
        yield return StartCoroutine(waitFaceUpdate());
    }
    /// <summary>
    /// 勝利時のプロセス
    /// </summary>
    private IEnumerator winProcess() {
        MyView.PlaySE("miku_voice_016");
        // Rewards and defeated enemies are saved before the win cut-in.
        yield return StartCoroutine(saveLocalDatas());
        yield return new WaitForSeconds(0.5f);
        MyView.PlaySE(MyBattleModel.GetSEName("se_end_win"));
        yield return StartCoroutine(MyView.PlayBattleWinCutin());
        // BattleEnd is started and not awaited. Its 0.5 s wait comes first.
        StartCoroutine(BattleEnd());
    }
    /// <summary>
    /// LocalDataへ保存する
    /// </summary>
    private IEnumerator saveLocalDatas() {
        MyBattleModel.SaveGetReward();
        MyBattleModel.SaveEnemyDefeat();
        MyBattleModel.SaveLocalDatas();
        yield return null;
    }
    /// <summary>
    /// 敗北時のプロセス
    /// </summary>
    private IEnumerator loseProcess() {
        isPlayerControllable = false;
        // Quest music pauses on a loss. BattleContinue restarts it.
        SoundController.PauseQuestMusic();
        MyView.PlaySE("miku_voice_017");
        MyView.PlaySE(MyBattleModel.GetSEName("se_end_lose"));
        yield return StartCoroutine(MyView.PlayBattleLoseCutin());
        openContinueDialog();
    }

    /// <summary>
    /// 継続ダイアログを表示する
    /// </summary>
    private void openContinueDialog() {
        // UserModel supplies the stone count shown in the message, next to the continue count of
        // 1.
        UserModel userP = new UserModel();
        OpenDialog(null, true);
        // "No" asks to confirm giving up, which leads to ProcessRetire. "Yes" asks to confirm
        // continuing, which leads to continueProcessWrapper.
        CommonDialogs.CreateDoubleButtonDialogMedium(CommonText.Get("Message_Battle_Continue_Title"), 
            CommonText.Get("Message_Battle_Continue_Msg", 1.ToString()) + "\n" + CommonText.Get("Message_Battle_Continue_Mikucoin", userP.GetUserStone().ToString()), CommonText.Get("No"), CommonText.Get("Yes"), () => {
                openConfirmDialog(CommonText.Get("Message_Battle_Confirm_Giveup"), () => ProcessRetire()); 
            }, () => {
                openConfirmDialog(CommonText.Get("Message_Battle_Confirm_Continue"), () => continueProcessWrapper()); 
            });
        userP = null;
    }
    /// <summary>
    /// ミクコインを持ってない場合のダイアログを表示する
    /// </summary>
    private void openNoCoinDialog(string msg, Action posAction) {
        CommonDialogs.CreateOneButtonDialogMedium(CommonText.Get("Message_Battle_Continue_Title"), msg, CommonText.Get("OK"), () => {
            posAction();
        });
    }
    /// <summary>
    /// 確認ダイアログを表示する
    /// </summary>
    private void openConfirmDialog(string msg, Action posAction) {
        // Answering "No" to any confirmation returns to the continue dialog.
        CommonDialogs.CreateDoubleButtonDialogMedium(CommonText.Get("Message_Battle_Continue_Title"), msg, CommonText.Get("No"), CommonText.Get("Yes"), () => {
            openContinueDialog();
        }, () => {
            posAction();
        });
    }

    /// <summary>
    /// 継続処理のラッパー
    /// </summary>
    private void continueProcessWrapper() {
        // The model reports one of three outcomes. On success the battle resumes. If coins are
        // lacking, a notice is shown and then the player retires. On an error, a confirmation
        // offers another try.
        MyBattleModel.ProcessContinue(() => ProcessContinue(), () => 
            { 
                openNoCoinDialog(CommonText.Get("Message_Battle_Continue_NoCoin"),()=>ProcessRetire()); 
            }, () => 
            { 
                openConfirmDialog(CommonText.Get("Message_Battle_Continue_Error"), () => continueProcessWrapper()); 
            });
    }
    
    /// <summary>
    /// 継続処理
    /// </summary>
    public void ProcessContinue()
    {
        // The dialog closes with the timer still paused, and BattleContinue restarts the phases
        // from PreCheck.
        CloseDialog(null, true, false);
        StartCoroutine(BattleContinue());
    }
    /// <summary>
    /// リタイア処理
    /// </summary>
    public void ProcessRetire()
    {
        MyView.PlaySE("miku_voice_012");
        // A retire ends the battle through BattleEnd without a win.
        StartCoroutine(BattleEnd());
    }

    /// <summary>
    /// バトル途中で降りることを確認するダイアログを表示する
    /// </summary>
    public void OpenRetireDialog()
    {
        // Input is turned off while the retire dialogs are shown. Answering "No" at either step
        // closes them and turns it back on.
        if (isPlayerControllable) {
            isPlayerControllable = false;
            OpenDialog(null, true);
            CommonDialogs.CreateDoubleButtonDialogMedium(CommonText.Get("Quest_Retire"), CommonText.Get("Message_Quest_ConfirmRetire"), CommonText.Get("No"), CommonText.Get("Yes"), () => {
                CloseDialog(null, true);
                isPlayerControllable = true;
            }, () => confirmRetire());
        }
    }
    /// <summary>
    /// 本当に降りるか再確認するダイアログ
    /// </summary>
    private void confirmRetire() {
        CommonDialogs.CreateDoubleButtonDialogMedium(CommonText.Get("Quest_Retire"), CommonText.Get("Message_Quest_ConfirmRetire2"), CommonText.Get("No"), CommonText.Get("Yes"), () => {
            CloseDialog(null, true);
            isPlayerControllable = true;
        }, () => {
            // HP is set to 0 before the battle ends as a retire.
            PlayerHP = 0;
            ProcessRetire();
        });
    }

    /// <summary>
    /// スキル効果によるカウンター攻撃
    /// </summary>
    public void CounterAttack(SkillDetail SkillDetail, int tempDamage) {
        // Passed to BattleModel.Attack as the callback for counterattacks and forwarded to the
        // cast skill calculator.
        MyCastSkillCalc.ExecCounterAttack(SkillDetail, tempDamage);
    }
    private IEnumerator callBattleSkill(BattleModel.BattleSkillData battleskill)
    {
        // Waits 0.75 s, clears Attackinfo so that only this skill's effects are shown, runs the
        // skill and shows the result.
        yield return new WaitForSeconds(0.75f);
        MyBattleModel.Attackinfo.Clear();
        MyBattleSkillCalc.ExecuteBattleSkill(battleskill);
        yield return StartCoroutine(MyView.ShowSkillEffect(MyBattleModel.Attackinfo));
        MyBattleModel.TempTarget = null;
    }
    /// <summary>
    /// 顔更新を待つ
    /// </summary>
    private IEnumerator waitFaceUpdate() {
        // Enemies are updated before players, and each card's update must report IsActEnd before
        // the next one starts.
        foreach (EnemyCastComponent cast in EnemyObjList) {
            cast.UpdateMyStatus();
            while(!cast.IsActEnd) {
                yield return null;
            }
        }
        foreach (PlayerCastComponent cast in PlayerObjList) {
            cast.UpdateMyStatus();
            while (!cast.IsActEnd) {
                yield return null;
            }
        }
    }

    /// <summary>
    /// バトルで一時的に使用したデータのクリーンアップ
    /// </summary>
    private void cleanupTempBattle() {
        // Each enemy object is released and moved to the stock, then the per-battle model lists
        // are cleared. Player cards and BattleSkills remain.
        foreach (EnemyCastComponent compo in EnemyObjList) {
            compo.ReleaseCast();
            StockEnemyList.Add(compo.gameObject);
        }
        EnemyObjList.Clear();
        MyBattleModel.EnemyCastList.Clear();
        MyBattleModel.FriendSkills.Clear();
        MyBattleModel.SoundDic.Clear();
    }
    #endregion
    #region ユーティリティメソッド群
    /// <summary>
    /// タッチの位置にあるゲームオブジェクトを取得する
    /// </summary>
    private GameObject getHitObject(Vector2 pos) {
        // Casts a ray from the main camera through the screen point and returns the first object
        // hit, or null if nothing is hit.
        Ray ray = Camera.main.ScreenPointToRay(pos);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, Mathf.Infinity)) {
            return hit.transform.gameObject;
        }
        return null;
    }
    /// <summary>
    /// 誤タッチを防ぐためのコライダー削除
    /// </summary>
    private IEnumerator killCollider() {
        // Only when a dialog is open, the first BoxCollider under each player and enemy card is
        // disabled so that taps cannot reach them.
        if (isOpenDialog) {
            PlayerObjList.ForEach(cast => {
                cast.transform.GetComponentInChildren<BoxCollider>().enabled = false;
            });
            EnemyObjList.ForEach(cast => {
                cast.transform.GetComponentInChildren<BoxCollider>().enabled = false;
            });
        }
        yield return null;
    }
    /// <summary>
    /// ColliderKillから復活まで暖気する
    /// </summary>
    private IEnumerator repopCollider() {
        // Re-enables all card colliders after 0.25 s, players first and enemies one frame later.
        yield return new WaitForSeconds(0.25f);
        PlayerObjList.ForEach(cast => {
            cast.transform.GetComponentInChildren<BoxCollider>().enabled = true;
        });
        yield return null;
        EnemyObjList.ForEach(cast => {
            cast.transform.GetComponentInChildren<BoxCollider>().enabled = true;
        });
        yield return null;
    }
    #endregion
}
