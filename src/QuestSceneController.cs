/*
 * Runs one quest scene from loading to result. Start checks the quest data, then loadQuest builds
 * the map, the player and friend avatars, the asset-bundle resources, the status UI, the effects
 * and the sound behind a progress bar. startQuest then plays the opening and hands control to
 * Update. Update is a per-frame state machine: it commits a pending move chosen by flick, tap or a
 * forced tile, moves the active enemies, and handles the stop. A stop starts a battle, triggers a
 * board gimmick or a clear, or checks the next move. The steps coordinate only through shared
 * flags (static IsUpdate and IsAllowInput, plus isMoveEnd, isCheckMove, isAllowPause, isSaveEnd),
 * the pending target PlayerMoveToBoard and battlingEnemy, so changing when a flag is set changes
 * which branch runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BrireFen.WebApi;
using BrireFen.Sound;
using BrireFen.Dialog;
using BrireFen.AssetBundleSystem;

/// <summary>クエストシーンコントローラー</summary>
public class QuestSceneController : ArcMonoBehaviour
{
    //リソースのアセットパス
    private const string LoadImageAssetPath = "UI/Load/";   //ロード画像
    /// <summary>
    /// World X given to the instantiated Backgrounds prefab in loadQuest; its Y and Z are kept from
    /// the prefab.
    /// </summary>
    private const float BackgroundBaseX = 200.0f;           //背景表示位置

    /// <summary>
    /// Prefix for per-slot card objects under Status/CardList. settingStatusUI appends the deck
    /// index, so slot 2 is looked up as "Card2".
    /// </summary>
    private const string CardListObjectName = "Card";   //ステータス上のカード一覧オブジェクト名
    /// <summary>
    /// Bundle path used only for the coin icon sprite; the other UI sprites come from the Quest
    /// bundle.
    /// </summary>
    private const string UiAssetPath = "UIParts";       //ＵＩリソースパス

    /// <summary>
    /// Added to a friend tile's world Y when the friend avatar is placed. A tile at (10, 2, 0) puts
    /// the avatar at (10, 2.5, -0.7) together with AddFriendAvatarZ.
    /// </summary>
    private const float AddFriendAvatarY = 0.5f;                //フレンドアバターの配置Y座標加算値
    /// <summary>
    /// Added to the friend tile's world Z, which places the friend avatar -0.7 from the tile along
    /// Z.
    /// </summary>
    private const float AddFriendAvatarZ = -0.7f;               //フレンドアバターの配置Ｚ座標加算値
    /// <summary>
    /// Player avatar scale, set in PutPlayerAvatar. Friend avatars reuse these values with X
    /// negated, which gives (-4, 4, 1) and mirrors them horizontally.
    /// </summary>
    private const float PlayerAvatarLocalScaleX = 4.0f;         //プレイヤーアバターローカル拡大率Ｘ
    private const float PlayerAvatarLocalScaleY = 4.0f;         //プレイヤーアバターローカル拡大率Ｙ
    private const float PlayerAvatarLocalScaleZ = 1.0f;         //プレイヤーアバターローカル拡大率Ｚ
    /// <summary>
    /// Local position of the direction arrow relative to the player object, so the arrow follows
    /// the avatar as it moves.
    /// </summary>
    private const float PlayerAllowLocalPositionX = 0.0f;       //アバター移動許可座標Ｘ
    private const float PlayerAllowLocalPositionY = -0.25f;     //アバター移動許可座標Ｙ
    private const float PlayerAllowLocalPositionZ = 0.0f;       //アバター移動許可座標Ｚ
    /// <summary>
    /// Local scale of the direction arrow under the player object. Applied after parenting, so it
    /// is relative to the player's 4x scale.
    /// </summary>
    private const float PlayerAllowLocalScaleX = 0.6f;          //アバター移動許可拡大率X
    private const float PlayerAllowLocalScaleY = 0.6f;          //アバター移動許可拡大率Y
    private const float PlayerAllowLocalScaleZ = 1.0f;          //アバター移動許可拡大率Z

    /// <summary>
    /// Names of the two tap targets searched inside the arrow prefab. They are handed to
    /// QuestTapController.Init with OnTapTopRect and OnTapBottomRect.
    /// </summary>
    private const string TapUpperDirectionObjectName = "Player_Arrow_Upper";    //上部ダイレクションオブジェクト名
    private const string TapLowerDirectionObjectName = "Player_Arrow_Lower";    //下部ダイレクションオブジェクト名
    /// <summary>
    /// Joins a bundle prefix to an asset name. For example, "Quest" + "_" + "Player_Arrow" gives
    /// "Quest_Player_Arrow".
    /// </summary>
    public const string SepalatorChar = "_";                            //アセット名セパレータ
    /// <summary>
    /// Serves as the area-bundle prefix name.
    /// </summary>
    public const string InitialAreaAsset = "Area";          //初期エリアアセット
    /// <summary>
    /// Used as the bundle name for quest resources, as the prefix of the arrow asset name, and as a
    /// scene name passed to NavigateSceneForFirst.
    /// </summary>
    public const string InitialQuestAsset = "Quest";        //初期クエストアセット
    /// <summary>
    /// Prefix name for event assets.
    /// </summary>
    public const string InitialEventAsset = "Event";        //初期イベントアセット
    /// <summary>
    /// Suffix appended to RESOURCESPATH when EVENTFLAG is 1, which builds the second path given to
    /// QuestSoundController.Init.
    /// </summary>
    public const string InitialEventMusicAssetPath = "_Music";  //初期イベントミュージックアセットパス

    /// <summary>エラーコード</summary>
    public struct QuestErrorCode
    {
        /// <summary>
        /// Negative codes passed to showQuestErrorDialog and inserted into the error message text:
        /// -1 and -2 come from Start, -3 and -4 from loadQuest, and -5 from
        /// checkPlayerAvatarAllowMove.
        /// </summary>
        public const int GetQuestStatusError = -1;          //クエストステータス取得失敗    
        public const int GetQuestStageInfoError = -2;       //クエストステージ情報取得失敗
        public const int StartTileError = -3;               //スタートタイル取得失敗
        public const int GoalTileError = -4;                //ゴールタイル取得失敗
        public const int PlayerDestinationError = -5;       //プレイヤー移動先取得失敗
    }

    /// <summary>リソース名</summary>
    private struct ResourceName
    {
        /// <summary>
        /// Asset names that double as keys of resourceDic, or as child object names searched in the
        /// scene.
        /// </summary>
        public const string InCameraObject = "InCameraObject";  //カメラオブジェクト
        public const string Backgrounds = "Backgrounds";        //背景
        public const string Background = "Background";          //背景
        public const string NearBackground = "BackgroundRearNear";  //背景近
        public const string FarBackground = "BackgroundRearFar";    //背景遠

        /// <summary>
        /// Child object name constant.
        /// </summary>
        public const string Foreground = "Foreground";          //フォアグラウンド
        public const string PlayerArrow = "Player_Arrow";       //プレイヤー方向指示器

        /// <summary>
        /// Coin icon sprite, loaded from UiAssetPath into resourceDic.
        /// </summary>
        public const string UiCoinIcon = "Quest_Icon_Coin";     //UIコインアイコン
        public const string UiParts = "Quest_Gui_Parts";        //UIパーツ

        /// <summary>
        /// The three progress-bar sprites and the two HP-gauge sprites are not loaded one by one.
        /// loadResources picks them by exact name out of the Quest_Gui_Parts array.
        /// </summary>
        public const string QuestProgressBarThumb = "Quest_Icon_Navi";          //クエスト進行バーサム
        public const string QuestProgressBarBackground = "Quest_ProgressBar_Background";        //クエスト進行バー背面
        public const string QuestProgressBarForeground = "Quest_ProgressBar";   //クエスト進行バー前面

        public const string TotalHpGaugeBarBackground = "Quest_HPGauge_Background";     //総合HPゲージバー背面
        public const string TotalHpGaugeBarForeground = "Quest_HPGauge";        //総合HPゲージバー前面

        /// <summary>
        /// Sprite for the retire (menu) button, assigned in settingStatusUI.
        /// </summary>
        public const string QuestRetireButton = "Quest_MenuButton";     //クエストメニューボタン

        /// <summary>
        /// Backgrounds of the left and right halves of the Status panel.
        /// </summary>
        public const string StatusLeftBackground = "Quest_Deck_Background";     //ステータス左背景
        public const string StatusRightBackground = "Quest_GetItem_Background";     //ステータス右背景

        /// <summary>
        /// Effect prefabs, instantiated in settingEffects. The start, clear and game-over effects
        /// are kept in fields of this class; the music level-up and friend effects are handed to
        /// BoardController.
        /// </summary>
        public const string StartEffectName = "START";			//クエスト開始演出名
        public const string ClearEffectName = "CLEAR";			//クエストクリア演出名
        public const string GameOverEffectName = "GAMEOVER";	//ゲームオーバー演出名

        public const string MusicLevelUpEffectName = "MUSIC_LEVELUP";   //ミュージックレベルアップ演出名
        public const string MeetFriendEffectName = "FRIEND";			//フレンドゲット演出名

        /// <summary>
        /// Prefab shown for one second by battleStartEffect when a battle begins.
        /// </summary>
        public const string BattleStartEffectName = "Mist_Quest";       //戦闘開始演出名
    }

    //モデル
    private QuestModel questModel;      //クエストモデル
    /// <summary>
    /// Used only after a won battle, to record the enemy's defeat.
    /// </summary>
    private EnemyModel enemyModel;      //敵モデル

    /// <summary>クエスト画面ビューインスタンス</summary>
    public QuestView QuestViewInstance;
    /// <summary>ロード画面ビューインスタンス</summary>
    public LoadView LoadViewInstance;
    /// <summary>マップコントローラーインスタンス</summary>
    public MapController MapControllerInstance;
    /// <summary>ボードコントローラーインスタンス</summary>
    public BoardController BoardControllerInstance;
    /// <summary>カメラコントローラーインスタンス</summary>
    public QuestCameraController QuestCameraControllerInstance;
    /// <summary>デッキコントローラーインスタンス</summary>
    public QuestDeckController QuestDeckControllerInstance;
    /// <summary>サウンドコントローラーインスタンス</summary>
    public QuestSoundController QuestSoundControllerInstance;
    /// <summary>敵コントローラーインスタンス</summary>
    public EnemyController EnemyControllerInstance;
    /// <summary>バトルコントローラーインスタンス</summary>
    public BattleController BattleControllerInstance;
    /// <summary>ＵＩカメラ</summary>
    public Camera UiCamera;

    /// <summary>
    /// Taken in Awake from the child named "AvatarController". It stays null if that child is
    /// missing, and most of the scene logic dereferences it without a check.
    /// </summary>
    private PlayerController playerController;      //プレイヤーコントローラー
    /// <summary>
    /// Created in loadQuest as a child of the player. It is visible only when
    /// checkPlayerAvatarAllowMove finds both an up and a down destination, and Update hides it
    /// while a move runs.
    /// </summary>
    private GameObject playerArrow;                 //プレイヤー方向指示矢印
    /// <summary>
    /// Set after a stop without a battle. The third Update branch consumes it once to decide the
    /// next destination.
    /// </summary>
    private bool isCheckMove;                       //移動チェック許可フラグ
    /// <summary>
    /// Checked before Update commits a pending move; while it is true, the pending move waits.
    /// </summary>
    private bool isEnemyMove;                       //敵移動許可フラグ
    /// <summary>
    /// True after a move is dispatched, and after startQuest's final callback. It lets Update run
    /// the stop handling once the avatar and the enemies are still, and that handling resets it
    /// when no battle starts.
    /// </summary>
    private bool isMoveEnd;                         //移動終了済みフラグ
    /// <summary>
    /// clearQuest sets it false and saveQuestDatas sets it true at its end, so clearQuest can wait
    /// for the save to finish.
    /// </summary>
    private bool isSaveEnd;                         //保存終了済みフラグ
    /// <summary>
    /// Outer gate for all of Update's logic and for the retire button. It is cleared during
    /// battles, the clear, game over and the retire dialogs.
    /// </summary>
    private bool isAllowPause;                      //ポーズ許可フラグ

    /// <summary>
    /// Pending destination. Input, a forced MoveToTile or a single-direction auto move sets it;
    /// Update commits it and resets it to null, so each value moves the player once.
    /// </summary>
    private BoardComponent PlayerMoveToBoard;   //プレイヤーが移動するボード

    /// <summary>入力許可フラグ</summary>
    public static bool IsAllowInput = false;

    /// <summary>更新許可フラグ</summary>
    public static bool IsUpdate;

    /// <summary>リソース</summary>
    private Dictionary<string, UnityEngine.Object> resourceDic;

    /// <summary>
    /// Enemy on the player's tile once a stop is handled. While it is non-null, Update skips the
    /// stop branch. It is reset only after a won battle.
    /// </summary>
    private EnemyComponent battlingEnemy;           //バトル中の敵オブジェクト

    #region 演出オブジェクト
    /// <summary>
    /// These stay null when settingEffects did not create them (missing resource or missing effect
    /// camera). Each use below null-checks first.
    /// </summary>
    private GameObject questStartEffectObj;		//クエスト開始演出オブジェクト
    private GameObject questClearEffectObj;		//クエストクリア演出オブジェクト
    private GameObject questGameOverEffectObj;	//ゲームオーバー演出オブジェクト
    private GameObject battleStartEffectObj;    //戦闘開始エフェクト
    #endregion

    /// <summary>
    /// Copied from MapControllerInstance.ResourcePath in loadResources and passed to QuestView at
    /// the end of settingStatusUI.
    /// </summary>
    private string areaAssetPath;                                   //エリアアセットパス

    private StartQuestAPIController startQuestAPIController;        //クエスト進行情報登録ＡＰＩオブジェクト
    private StartEventQuestAPIController startEventQuestAPIController;      //イベントクエスト進行情報登録ＡＰＩオブジェクト

    /// <summary>
    /// 初期化
    /// </summary>
    private void Awake()
    {
        // Map play runs at 30 fps. BattleEnemy raises this to 60 for the battle and restores 30
        // afterwards.
        Application.targetFrameRate = 30;

        Log4u.Log("■■■■ ■■ ■ Awake---スタート", false, LogErrorLevel.TIME);

        Common.ReleaseMemory();

        //エディタチェック
        if (QuestViewInstance == null)
        {
            // A missing inspector reference is only logged; Awake continues. Later steps then fail
            // where they first use it.
            Log4u.Log("QuestViewがnullっす", LogErrorLevel.ERROR);
        }
        if (LoadViewInstance == null)
        {
            Log4u.Log("LoadViewがnullっす", LogErrorLevel.ERROR);
        }
        if (MapControllerInstance == null)
        {
            Log4u.Log("MapControllerがnullっす", LogErrorLevel.ERROR);
        }
        if (BoardControllerInstance == null)
        {
            Log4u.Log("BoardControllerがnullっす", LogErrorLevel.ERROR);
        }
        if (QuestCameraControllerInstance == null)
        {
            Log4u.Log("QuestCameraControllerがnullっす", LogErrorLevel.ERROR);
        }
        if (QuestDeckControllerInstance == null)
        {
            Log4u.Log("DeckControllerがnullっす", LogErrorLevel.ERROR);
        }
        if (QuestSoundControllerInstance == null)
        {
            Log4u.Log("QuestSoundControllerがnullっす", LogErrorLevel.ERROR);
        }
        if (EnemyControllerInstance == null)
        {
            Log4u.Log("EnemyControllerがnullっす", LogErrorLevel.ERROR);
        }
        if (BattleControllerInstance == null)
        {
            Log4u.Log("BattleControllerがnullっす", LogErrorLevel.ERROR);
        }
        else
        {
            // Activated in Awake, ahead of BattleControllerInstance.Init in loadQuest and the wait
            // there on IsEndSetup.
            BattleControllerInstance.gameObject.SetActive(true);
        }
        if (UiCamera == null)
        {
            Log4u.Log("UiCameraがnullっす", LogErrorLevel.ERROR);
        }

        //AvatarControllerオブジェクトを取得
        GameObject avatarObj = gameObject.SearchChild("AvatarController");
        if (avatarObj == null)
        {
            Log4u.Log("AvatarControllerがnullっす", LogErrorLevel.ERROR);
        }
        else
        {
            this.playerController = avatarObj.GetComponent<PlayerController>();
        }

        // IsUpdate is static, so its value survives scene loads. It is reset here so Update stays
        // idle until startQuest's final navigation callback sets it to true.
        QuestSceneController.IsUpdate = false;

        Log4u.Log("■■■■ ■■ ■ Awake---ゴール", false, LogErrorLevel.TIME);
    }

	/// <summary>
	/// 開始
	/// </summary>
    private IEnumerator Start()
    {
        // The start of the scene's load timing.
        Log4u.CheckRapTime("クエスト： Start", true);
        // The loading bar runs from 0 to 100. loadQuest raises it in stages and stepLoadProgress
        // creeps it between stages.
        LoadViewInstance.LoadProgressValue = 0;
        LoadViewInstance.LoadMaxProgressValue = 100;
        // The quest camera stays off while the loading view is shown; it is turned back on once
        // loading is complete.
        QuestCameraControllerInstance.camera.enabled = false;
        LoadViewInstance.gameObject.gameObject.SetActive(true);
        yield return null;

        // Shows the tips overlay during loading, with an empty callback; HideTips removes it after
        // the camera is set up.
        SingletonMonoBehaviour<NavigationController>.Instance.ShowTips("Tips", () => { return; });
        yield return null;

        //クエストモデルのインスタンス化（初期化）
        Log4u.CheckRapTime("クエスト： クエストモデルのインスタンス化開始");
        // QuestModel's constructor fills QuestStatus and QuestStageInfo. If either is null, an
        // error dialog is shown and Start stops, with the loading screen still up.
        questModel = new QuestModel();
        if (questModel.QuestStatus == null)
        {
            //クエストステータス取得失敗
            showQuestErrorDialog(QuestErrorCode.GetQuestStatusError);
            yield break;
        }
        if (questModel.QuestStageInfo == null)
        {
            //クエストステージ情報取得失敗
            showQuestErrorDialog(QuestErrorCode.GetQuestStageInfoError);
            yield break;
        }
        Log4u.CheckRapTime("クエスト： クエストモデルのインスタンス化終了");

        //敵モデルのインスタンス化（初期化）
        Log4u.CheckRapTime("クエスト： 敵モデルのインスタンス化終了");
        enemyModel = new EnemyModel();
        Log4u.CheckRapTime("クエスト： 敵モデルのインスタンス化終了");

        // An already cleared quest skips loading entirely and goes to the result scene.
        if (questModel.QuestStatus.ISCLEAR == 1)
        {
            //クリア済み
            Log4u.Log("このクエストはクリア済みです。", LogErrorLevel.DEBUG);
            //クエストリザルトシーンへ
            Application.LoadLevel("QuestResult");
            yield break;
        }

        //クエストのロード開始
        Log4u.CheckRapTime("クエスト： ロード開始");
        // Waits for the whole load, including map creation, resources, UI, sound, avatars and
        // battle setup.
        yield return StartCoroutine(loadQuest());
        Log4u.CheckRapTime("クエスト： ロード終了");

        // Flick handlers are hooked up only after loading, so no input reaches the controller
        // during the load.
        setGestureEvent();

        // Snaps the bar to 100 whatever stage the creeping progress reached.
        LoadViewInstance.LoadProgressValue = LoadViewInstance.LoadMaxProgressValue;
        yield return null;

        QuestCameraControllerInstance.camera.enabled = true;
        // The camera gets the player and the near and far background layers, searched by name
        // under this object after loading has built the scene.
        QuestCameraControllerInstance.Init(playerController,
            gameObject.SearchChild(ResourceName.NearBackground),
            gameObject.SearchChild(ResourceName.FarBackground));
        SingletonMonoBehaviour<NavigationController>.Instance.HideTips();

        // The loading view is destroyed, then unused assets are unloaded and a collection runs;
        // resourceDic was already released in loadQuest, so the loaded prefabs are no longer
        // referenced from here.
        Destroy(LoadViewInstance.gameObject);
        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        yield return null;

        //クエスト開始演出を再生
        StartCoroutine(startQuest());
    }

    /// <summary>
    /// 更新
    /// </summary>
    private void Update()
    {
        // Three gates, all required: IsUpdate and isAllowPause stop all logic during battles,
        // dialogs and the clear, and nothing runs while the avatar is moving. Below them, three
        // branches run in priority order, one per frame: commit a pending move, handle the stop,
        // then check the next move.
        if (IsUpdate)
        {
            if (isAllowPause)
            {
                if (!playerController.IsMove)
                {
                    // Branch 1: a destination is pending and no enemy move holds it back.
                    if (PlayerMoveToBoard != null && !isEnemyMove && !playerController.IsMove)
                    {
                        //コントローラー操作禁止
                        IsAllowInput = false;

                        //移動したときに敵を移動させる
                        if (EnemyControllerInstance.ActiveEnemies != null)
                        {
                            StartCoroutine(enemyMove());
                        }

                        //プレイヤー方向指示器を非表示
                        playerArrow.SetActive(false);

                        //クエスト進行情報を更新
                        questModel.QuestStatus.POINTX = PlayerMoveToBoard.PositionX;
                        questModel.QuestStatus.POINTY = PlayerMoveToBoard.PositionY;

                        //動かす
                        Log4u.Log(PlayerMoveToBoard.name + " へ移動", LogErrorLevel.INFO);
                        playerController.Move(PlayerMoveToBoard);
                        QuestSoundControllerInstance.PlaySound(playerController.AvatarMoveSound);
                        // Cleared right away so the same destination is not committed twice.
                        PlayerMoveToBoard = null;

                        //移動済みフラグを立てる
                        isMoveEnd = true;
                    }

                    //止まったときの処理
                    else if (isMoveEnd && !playerController.IsMove &&
                        battlingEnemy == null && !EnemyControllerInstance.CheckIsMoveActiveEnemies())
                    {
                        //クエストの進行度（バー）を更新
                        StartCoroutine(setQuestProgress(playerController.StayBoard.PositionX));

                        //敵がいるか
                        battlingEnemy = EnemyControllerInstance.CheckBoardOnEnemy(playerController.StayBoard);
                        if (battlingEnemy != null)
                        {
                            //敵とのバトル処理

                            //各操作を禁止
                            IsAllowInput = IsUpdate = isAllowPause = false;
                            battlingEnemy.IsBattle = true;

                            //戦闘ＳＥを停止してバトルアニメーションへ
                            SingletonMonoBehaviour<NavigationController>.Instance.NavigateSceneForFirst(
                                InitialQuestAsset,
                                (battlingEnemy.BattleType == 1 ? "Boss" : "E"),
                                () =>
                                {
                                    StartCoroutine(BattleEnemy(battlingEnemy));
                                }
                            );
                        }
                        else
                        {
                            //何もなしだったら移動終了
                            isMoveEnd = false;

                            //ギミックボードを取得して効果を発動
                            BoardControllerInstance.CheckGimmick(playerController);

                            if (questModel.QuestStatus.ISCLEAR == 1)
                            {
                                //クリア演出再生
                                IsUpdate = isAllowPause = false;
                                StartCoroutine(clearQuest());
                            }

                            // The next frame, the third branch decides where the player can go
                            // from here.
                            isCheckMove = true;
                        }
                    }

                    //移動先チェック
                    else if (isCheckMove && !playerController.IsMove)
                    {
                        //移動先チェック無効
                        isCheckMove = false;

                        //移動先化専用分岐
                        if (playerController.StayBoard.MoveToTile != null)
                        {
                            //移動を強制的に変更
                            PlayerMoveToBoard = playerController.StayBoard.MoveToTile;
                        }
                        else
                        {
                            //入力を許可してプレイヤーが移動できるかのチェック
                            IsAllowInput = checkPlayerAvatarAllowMove();
                        }

                        //マップのビューチェック
                        StartCoroutine(updateQuestMap());
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// 解放時
    /// </summary>
    private void OnDestroy()
    {
        // Releases the asset bundles held by the shared AssetBundleResources when the scene object
        // is destroyed, then runs a collection.
        SingletonMonoBehaviour<AssetBundleResources>.Instance.Release();
        System.GC.Collect();
    }

    /// <summary>
    /// リソースのロード
    /// </summary>
    private IEnumerator loadResources()
    {
        // Every key is registered with null first, so the indexer reads below and in
        // settingStatusUI never throw for these names. A failed load simply leaves the value null.
        resourceDic = new Dictionary<string, UnityEngine.Object>();
        resourceDic.Add(ResourceName.InCameraObject, null);
        resourceDic.Add(ResourceName.Backgrounds, null);
        resourceDic.Add(ResourceName.PlayerArrow, null);
        resourceDic.Add(ResourceName.UiCoinIcon, null);
        resourceDic.Add(ResourceName.TotalHpGaugeBarBackground, null);
        resourceDic.Add(ResourceName.TotalHpGaugeBarForeground, null);
        resourceDic.Add(ResourceName.QuestProgressBarThumb, null);
        resourceDic.Add(ResourceName.QuestProgressBarForeground, null);
        resourceDic.Add(ResourceName.QuestProgressBarBackground, null);
        resourceDic.Add(ResourceName.QuestRetireButton, null);
        resourceDic.Add(ResourceName.StatusLeftBackground, null);
        resourceDic.Add(ResourceName.StatusRightBackground, null);
        resourceDic.Add(ResourceName.StartEffectName, null);
        resourceDic.Add(ResourceName.ClearEffectName, null);
        resourceDic.Add(ResourceName.GameOverEffectName, null);
        resourceDic.Add(ResourceName.MusicLevelUpEffectName, null);
        resourceDic.Add(ResourceName.MeetFriendEffectName, null);
        resourceDic.Add(ResourceName.BattleStartEffectName, null);

        // Read after MapControllerInstance.Init has run in loadQuest; this path is the bundle for
        // the area-specific camera object and backgrounds.
        areaAssetPath = MapControllerInstance.ResourcePath;
        // The Quest bundle prefixes some asset names with "Quest_".
        string questAssetPath = InitialQuestAsset + SepalatorChar;
        // Each load is awaited in turn, and the callback writes the result into its slot. A
        // failure is only logged, and loading continues with null.
        yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance
            .LoadPrefab(areaAssetPath, ResourceName.InCameraObject,
            (obj) =>
            {
                resourceDic[ResourceName.InCameraObject] = obj;
            }));
        if (resourceDic[ResourceName.InCameraObject] == null)
        {
            Log4u.Log("InCameraObjectの読み込みに失敗しました。", LogErrorLevel.ERROR);
        }

        yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance
            .LoadPrefab(areaAssetPath, ResourceName.Backgrounds,
            (obj) =>
            {
                resourceDic[ResourceName.Backgrounds] = obj;
            }));
        if (resourceDic[ResourceName.Backgrounds] == null)
        {
            Log4u.Log("Backgroundsの読み込みに失敗しました。", LogErrorLevel.ERROR);
        }

        // Loads "Quest_Player_Arrow" from the Quest bundle, stored under the plain "Player_Arrow"
        // key.
        yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance
            .LoadPrefab(InitialQuestAsset, questAssetPath + ResourceName.PlayerArrow,
            (obj) =>
            {
                resourceDic[ResourceName.PlayerArrow] = obj;
            }));
        if (resourceDic[ResourceName.PlayerArrow] == null)
        {
            Log4u.Log("Player_Arrowの読み込みに失敗しました。", LogErrorLevel.ERROR);
        }

        yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance
            .LoadSprite(UiAssetPath, ResourceName.UiCoinIcon,
            (sprite) =>
            {
                resourceDic[ResourceName.UiCoinIcon] = sprite;
            }));
        if (resourceDic[ResourceName.UiCoinIcon] == null)
        {
            Log4u.Log("Quest_Icon_Coinの読み込みに失敗しました。", LogErrorLevel.ERROR);
        }

        // Quest_Gui_Parts is loaded whole as an object array; the result stays null if the
        // callback never provides one.
        UnityEngine.Object[] uiParts = null;
        yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance
            .LoadAll(InitialQuestAsset, "Quest_Gui_Parts",
            (obj) =>
            {
                uiParts = (UnityEngine.Object[])obj;
            }));
        if (null == uiParts)
        {
            Log4u.Log("Quest_Gui_Partsの読み込みに失敗しました。", LogErrorLevel.ERROR);
        }

        yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance
            .LoadSprite(InitialQuestAsset, ResourceName.StatusLeftBackground,
            (obj) =>
            {
                resourceDic[ResourceName.StatusLeftBackground] = obj;
            }));
        if (null == resourceDic[ResourceName.StatusLeftBackground])
        {
            Log4u.Log("Quest_Deck_Backgroundの読み込みに失敗しました。", LogErrorLevel.ERROR);
        }

        yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance
            .LoadSprite(InitialQuestAsset, ResourceName.StatusRightBackground,
            (obj) =>
            {
                resourceDic[ResourceName.StatusRightBackground] = obj;
            }));
        if (null == resourceDic[ResourceName.StatusRightBackground])
        {
            Log4u.Log("Quest_GetItem_Backgroundの読み込みに失敗しました。", LogErrorLevel.ERROR);
        }

        // Keeps only elements whose exact runtime type is Sprite and whose name matches one of the
        // five bar or gauge names. Any other object in the array is ignored.
        if (uiParts != null)
        {
            for (int i = 0; i < uiParts.Length; i++)
            {
                if (typeof(Sprite) == uiParts[i].GetType())
                {
                    switch (uiParts[i].name)
                    {
                        case ResourceName.QuestProgressBarBackground:
                        case ResourceName.QuestProgressBarForeground:
                        case ResourceName.QuestProgressBarThumb:
                        case ResourceName.TotalHpGaugeBarBackground:
                        case ResourceName.TotalHpGaugeBarForeground:
                            resourceDic[uiParts[i].name] = (Sprite)uiParts[i];
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        // Each bar or gauge sprite missing from the array is logged separately.
        if (resourceDic[ResourceName.QuestProgressBarBackground] == null)
        {
            Log4u.Log("Quest_ProgressBar_Backgroundの読み込みに失敗しました。", LogErrorLevel.ERROR);
        }
        if (resourceDic[ResourceName.QuestProgressBarForeground] == null)
        {
            Log4u.Log("Quest_ProgressBarの読み込みに失敗しました。", LogErrorLevel.ERROR);
        }
        if (resourceDic[ResourceName.QuestProgressBarThumb] == null)
        {
            Log4u.Log("Quest_Icon_Naviの読み込みに失敗しました。", LogErrorLevel.ERROR);
        }
        if (resourceDic[ResourceName.TotalHpGaugeBarBackground] == null)
        {
            Log4u.Log("Quest_HPGauge_Backgroundの読み込みに失敗しました。", LogErrorLevel.ERROR);
        }
        if (resourceDic[ResourceName.TotalHpGaugeBarForeground] == null)
        {
            Log4u.Log("Quest_HPGaugeの読み込みに失敗しました。", LogErrorLevel.ERROR);
        }

        // The remaining loads follow the same pattern: retire button sprite, then the effect
        // prefabs.
        yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance
            .LoadSprite(InitialQuestAsset, ResourceName.QuestRetireButton,
            (sprite) =>
            {
                resourceDic[ResourceName.QuestRetireButton] = sprite;
            }));
        if (resourceDic[ResourceName.QuestRetireButton] == null)
        {
            Log4u.Log("Quest_MenuButtonの読み込みに失敗しました。", LogErrorLevel.ERROR);
        }

        yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance
            .LoadPrefab(InitialQuestAsset, ResourceName.StartEffectName,
            (obj) =>
            {
                resourceDic[ResourceName.StartEffectName] = obj;
            }));
        if (resourceDic[ResourceName.StartEffectName] == null)
        {
            Log4u.Log("STARTの読み込みに失敗しました。", LogErrorLevel.ERROR);
        }

        yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance
            .LoadPrefab(InitialQuestAsset, ResourceName.ClearEffectName,
            (obj) =>
            {
                resourceDic[ResourceName.ClearEffectName] = obj;
            }));
        if (resourceDic[ResourceName.ClearEffectName] == null)
        {
            Log4u.Log("CLEARの読み込みに失敗しました。", LogErrorLevel.ERROR);
        }

        yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance
            .LoadPrefab(InitialQuestAsset, ResourceName.GameOverEffectName,
            (obj) =>
            {
                resourceDic[ResourceName.GameOverEffectName] = obj;
            }));
        if (resourceDic[ResourceName.GameOverEffectName] == null)
        {
            Log4u.Log("GAMEOVERの読み込みに失敗しました。", LogErrorLevel.ERROR);
        }

        yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance
            .LoadPrefab(InitialQuestAsset, ResourceName.MusicLevelUpEffectName,
            (obj) =>
            {
                resourceDic[ResourceName.MusicLevelUpEffectName] = obj;
            }));
        if (resourceDic[ResourceName.MusicLevelUpEffectName] == null)
        {
            Log4u.Log("MUSIC_LEVELUPの読み込みに失敗しました。", LogErrorLevel.ERROR);
        }

        yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance
            .LoadPrefab(InitialQuestAsset, ResourceName.MeetFriendEffectName,
            (obj) =>
            {
                resourceDic[ResourceName.MeetFriendEffectName] = obj;
            }));
        if (resourceDic[ResourceName.MeetFriendEffectName] == null)
        {
            Log4u.Log("FRIENDの読み込みに失敗しました。", LogErrorLevel.ERROR);
        }
        yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance
            .LoadPrefab(InitialQuestAsset, ResourceName.BattleStartEffectName,
            (obj) =>
            {
                resourceDic[ResourceName.BattleStartEffectName] = obj;
            }));
        if (resourceDic[ResourceName.BattleStartEffectName] == null)
        {
            Log4u.Log("Mist_Questの読み込みに失敗しました。", LogErrorLevel.ERROR);
        }
    }

    /// <summary>
    /// 読み込んだリソースの破棄
    /// </summary>
    private void unloadResources()
    {
        // Drops only the references held in the dictionary; objects already instantiated from
        // these prefabs remain. It must run after settingStatusUI and settingEffects, which both
        // read resourceDic.
        if (resourceDic != null)
        {
            resourceDic.Clear();
            resourceDic = null;
        }
    }

	/// <summary>
	/// ジェスチャーイベントの設定
	/// </summary>
    private void setGestureEvent()
    {
        //UIパネル直下のオブジェクトを取得
        var uiObject = gameObject.SearchChild("UI");
        // Only flick handlers are attached here, and both rectangles share OnFlick. Taps arrive
        // through the QuestTapController created on the arrow in loadQuest.
        if (uiObject != null)
        {
            //タップボタン用オブジェクトを取得
            GameObject obj = null;
            UITapButton btn = null;

            //上部タップ
            obj = uiObject.SearchChild("TapTopRect");
            if (obj != null)
            {
                btn = obj.GetComponent<UITapButton>();
                if (btn != null)
                {
                    btn
                    .SetFlickEvent(OnFlick);        //フリック
                }
            }

            //下部タップ
            obj = uiObject.SearchChild("TapBottomRect");
            if (obj != null)
            {
                btn = obj.GetComponent<UITapButton>();
                if (btn != null)
                {
                    btn
                    .SetFlickEvent(OnFlick);        //フリック
                }
            }
        }
    }

    /// <summary>
    /// フリックイベントコールバック
    /// </summary>
    /// <param name="flickDirection"></param>
    public void OnFlick(FlickDirection flickDirection)
    {
        // Only up and down flicks count; other directions are ignored.
        if (IsAllowInput)
        {
            if (flickDirection == FlickDirection.Up || flickDirection == FlickDirection.Down)
            {
                if (!playerController.IsMove)
                {
                    Log4u.Log((flickDirection == FlickDirection.Up ? "上" :
                        flickDirection == FlickDirection.Down ? "下" : string.Empty) + "フリック", LogErrorLevel.INFO);

                    //リバース判定
                    if (playerController.IsReverse)
                    {
                        //リバース中は移動パターンの逆
                        PlayerMoveToBoard = flickDirection == FlickDirection.Up ? playerController.MoveDownBoard : playerController.MoveUpBoard;
                    }
                    else
                    {
                        //通常
                        PlayerMoveToBoard = flickDirection == FlickDirection.Up ? playerController.MoveUpBoard : playerController.MoveDownBoard;
                    }

                    //移動パターンを通常移動に
                    playerController.AvatarMovePattern = PlayerController.MovePattern.Normal;

                    //入力禁止
                    IsAllowInput = false;
                }
            }
        }
    }

    /// <summary>
    /// 上部タップイベントコールバック
    /// </summary>
    public void OnTapTopRect()
    {
        // Called by QuestTapController when the arrow's upper part is tapped.
        onTap(true);
    }

    /// <summary>
    /// 下部タップイベントコールバック
    /// </summary>
    public void OnTapBottomRect()
    {
        // Called by QuestTapController when the arrow's lower part is tapped.
        onTap(false);
    }

    /// <summary>
    /// タップ処理
    /// </summary>
    /// <param name="isTapTopRect"></param>
    private void onTap(bool isTapTopRect)
    {
        //操作が禁止されていなか
        if (IsAllowInput && !playerController.IsMove)
        {
            // Same choice as OnFlick, with the top half standing for up. Reverse swaps the boards,
            // the pattern resets to normal, and input is switched off.
            Log4u.Log((isTapTopRect ? "上" : "下") + "半分タップ", LogErrorLevel.INFO);

            //リバース判定
            if (playerController.IsReverse)
            {
                Log4u.Log("リバース判定", LogErrorLevel.INFO);
                //リバース中は移動パターンの逆
                PlayerMoveToBoard = isTapTopRect ? playerController.MoveDownBoard : playerController.MoveUpBoard;
            }
            else
            {
                //通常
                PlayerMoveToBoard = isTapTopRect ? playerController.MoveUpBoard : playerController.MoveDownBoard;
            }

            //移動パターンを通常移動に
            playerController.AvatarMovePattern = PlayerController.MovePattern.Normal;

            //入力禁止
            IsAllowInput = false;
        }
    }

    /// <summary>
    /// クエストリタイアボタン押下イベント
    /// </summary>
    public void OnRetireButtonClick()
    {
        // Ignored while pause is disallowed (loading, battle, clear, another dialog open). The
        // current IsAllowInput is saved so a cancel can restore it.
        if (isAllowPause)
        {
            bool allowInput = IsAllowInput;

            // Freezes Update and input while the dialog is open.
            IsAllowInput = IsUpdate = isAllowPause = false;

            // The buttons are given as No then Yes, and the two callbacks follow in the same
            // order. No restores the previous state; Yes opens a second confirmation through
            // confirmQuestRetire.
            CommonDialogs.CreateDoubleButtonDialogMedium(
                CommonText.Get("Quest_Retire"),
                CommonText.Get("Message_Quest_ConfirmRetire"),
                CommonText.Get("No"),
                CommonText.Get("Yes"),
                () =>
                {
                    //キャンセル
                    StartCoroutine(hideConfirmDialog(allowInput));
                },
                () =>
                {
                    confirmQuestRetire(allowInput);
                }
            );
        }
    }

    /// <summary>
    /// ロードの進行度を１パーセントずつ増やす
    /// </summary>
    /// <param name="max"></param>
    /// <returns></returns>
    private IEnumerator stepLoadProgress(float max)
    {
        // Raises the value by 1 every 0.5 s until it reaches max. For example, from 5 with max 15
        // it reaches 15 after 5 s. When loadQuest snaps the value to the stage target, the loop
        // ends, and the next stage starts a new call with a higher max.
        while (LoadViewInstance.LoadProgressValue < max)
        {
            yield return new WaitForSeconds(0.5f);

            //0.5秒ごとに1パーセント進行度を上げる
            if (LoadViewInstance.LoadProgressValue < max)
                LoadViewInstance.LoadProgressValue++;
        }
    }

    /// <summary>
    /// クエストのデータをロードする
    /// </summary>
    /// <returns></returns>
    private IEnumerator loadQuest()
    {
        // Start has already checked both; here the whole load is skipped if either is missing.
        if (questModel.QuestStageInfo != null && questModel.QuestStatus != null)
        {
            //ロード画面
            float loadProgress = 0.0f;
            float loadStepProgress = loadProgress;

            List<GameObject> loadFriendList = null;

            yield return null;

            //アバターのインスタンスを生成
            Log4u.CheckRapTime("クエスト： アバター生成開始");
            // The player avatar is set up before the map, because friend avatars are created
            // through it later.
            playerController.Initialize();
            Log4u.CheckRapTime("クエスト： アバター生成終了");

            //バトルのインスタンス化（初期化）
            Log4u.CheckRapTime("クエスト： バトルの初期化開始");
            // The battle controller receives the sound controller before Init.
            BattleControllerInstance.SoundController = QuestSoundControllerInstance;
            BattleControllerInstance.Init();
            Log4u.CheckRapTime("クエスト： バトルの初期化終了");

            //ロード進行度
            loadProgress = loadStepProgress = 5;
            StartCoroutine(stepLoadProgress(loadStepProgress));

            //デッキのインスタンス化（初期化）
            Log4u.CheckRapTime("クエスト： デッキコントローラーを初期化開始");
            QuestDeckControllerInstance.Init();
            Log4u.CheckRapTime("クエスト： デッキコントローラーを初期化終了");

            //ボードのインスタンス化（初期化）
            Log4u.CheckRapTime("クエスト： ボードコントローラー初期化開始");
            // The board controller keeps the sound, camera and view controllers and the quest
            // model; Update relies on it for gimmicks and clear.
            BoardControllerInstance.Init(
                QuestSoundControllerInstance,
                QuestCameraControllerInstance,
                QuestViewInstance,
                questModel);
            Log4u.CheckRapTime("クエスト： ボードコントローラー初期化終了");

            //マップデータの取得
            Log4u.CheckRapTime("クエスト： マップデータ取得開始");
            // MAPDATA becomes a jagged string array that CreateMap builds the tiles from.
            string[][] mapData = MapControllerInstance.ConvertMapData(questModel.QuestStageInfo.MAPDATA);
            Log4u.CheckRapTime("クエスト： マップデータ取得終了");

            //マップのインスタンス化（初期化）
            Log4u.CheckRapTime("クエスト： マップコントローラーを初期化開始");
            MapControllerInstance.Init(
                questModel.QuestStageInfo.AREAID,
                questModel.QuestStageInfo.STAGEID,
                questModel.QuestStageInfo.QUESTID,
                questModel.StageAttributes,
                questModel.QuestStageInfo.RESOURCESPATH,
                questModel.QuestStageInfo.RESOURCESBGMFILENAME,
                EnemyControllerInstance,
                BoardControllerInstance);
            Log4u.CheckRapTime("クエスト： マップコントローラーを初期化終了");

            //ロード進行度
            LoadViewInstance.LoadProgressValue = loadStepProgress;
            yield return null;
            loadProgress = loadStepProgress = 15;
            StartCoroutine(stepLoadProgress(loadStepProgress));

            //マップの生成
            Log4u.CheckRapTime("クエスト： マップ生成開始");
            // Waits for the map; BoardComponents is indexed [y][x] from here on.
            yield return StartCoroutine(MapControllerInstance.CreateMap(mapData, 0));
            Log4u.CheckRapTime("クエスト： マップ生成終了");

            //ロード進行度
            LoadViewInstance.LoadProgressValue = loadStepProgress;
            yield return null;
            loadProgress = loadStepProgress = 20;
            StartCoroutine(stepLoadProgress(loadStepProgress));

            //フレンドのアバターを設置
            Log4u.CheckRapTime("クエスト： フレンドアバターの生成開始");
            loadFriendList = new List<GameObject>();
            FriendComponent friendComponent = null;
            GameObject friendAvatarObject = null;
            // Scans every tile for Friend tiles. Empty (null) cells are skipped.
            for (int y = 0; y < MapControllerInstance.BoardComponents.Length; y++)
            {
                for (int x = 0; x < MapControllerInstance.BoardComponents[y].Length; x++)
                {
                    if (MapControllerInstance.BoardComponents[y][x] != null &&
                        MapControllerInstance.BoardComponents[y][x].Type == BoardType.Friend)
                    {
                        friendComponent = MapControllerInstance.BoardComponents[y][x].GetComponentInChildren<FriendComponent>();
                        if (friendComponent != null)
                        {
                            // A part id of -1 on any slot is logged, and that friend is not
                            // placed.
                            if (friendComponent.FriendAvatarParts.HairId == -1 ||
                                friendComponent.FriendAvatarParts.ClotheId == -1 ||
                                friendComponent.FriendAvatarParts.LeftId == -1 ||
                                friendComponent.FriendAvatarParts.RightId == -1)
                            {
                                Log4u.Log("ID:" + friendComponent.Id + "のフレンドアバターの衣装IDに初期値が指定されています。" +
                                    "\nHairId=" + friendComponent.FriendAvatarParts.HairId +
                                    "\nClotheId=" + friendComponent.FriendAvatarParts.ClotheId +
                                    "\nLeftId=" + friendComponent.FriendAvatarParts.LeftId +
                                    "\nRightId=" + friendComponent.FriendAvatarParts.RightId, LogErrorLevel.ERROR);
                            }
                            else
                            {
                                //フレンドアバターの位置決定Yに+0.5する
                                //特訓中に画角が上方向に変更された為、フレンド本人の画角基準のみ変更の為追加調整
                                friendComponent.transform.position = new Vector3(
                                MapControllerInstance.BoardComponents[y][x].transform.position.x,
                                MapControllerInstance.BoardComponents[y][x].transform.position.y + AddFriendAvatarY,
                                MapControllerInstance.BoardComponents[y][x].transform.position.z + AddFriendAvatarZ);

                                //スケール調整
                                friendComponent.transform.localScale = new Vector3(
                                    -PlayerAvatarLocalScaleX,
                                    PlayerAvatarLocalScaleY,
                                    PlayerAvatarLocalScaleZ);
                                // The avatar is created under the friend object and its local
                                // scale reset to one, so it takes the parent's 4x scale.
                                friendAvatarObject = playerController
                                    .CreateFriendAvatar(friendComponent.FriendAvatarParts.LFRIEND, friendComponent.gameObject);
                                if (friendAvatarObject != null)
                                {
                                    friendAvatarObject.transform.localScale = Vector3.one;
                                    playerController.friendAvatarView(friendAvatarObject, true);
                                    // Kept so the final stage can wait on each friend avatar's
                                    // loading.
                                    loadFriendList.Add(friendAvatarObject);
                                }
                            }
                        }
                    }
                }
            }
            Log4u.CheckRapTime("クエスト： マップ生成終了");

            // Start and goal tiles are checked only after map creation. A missing one shows an
            // error dialog and ends the load; Start then continues with the rest of its steps.
            if (MapControllerInstance.StartBoard == null)
            {
                //スタートタイル取得失敗
                Log4u.Log("スタートタイルが取得できませんでした。", LogErrorLevel.ERROR);
                showQuestErrorDialog(QuestErrorCode.StartTileError);
                yield break;
            }
            if (MapControllerInstance.GoalBoard == null)
            {
                //ゴールタイル取得失敗
                Log4u.Log("ゴールタイルが取得できませんでした。", LogErrorLevel.ERROR);
                showQuestErrorDialog(QuestErrorCode.GoalTileError);
                yield break;
            }

            //プレイ中ではないなら開始位置に
            if (questModel.QuestStatus.ISPLAYING == 0)
            {
                PutPlayerAvatar(MapControllerInstance.StartBoard);
            }
            else
            {
                //プレイ中なら復帰
                PutPlayerAvatar(MapControllerInstance.BoardComponents[
                    questModel.QuestStatus.POINTY][questModel.QuestStatus.POINTX]);
            }

            //アクティブキャラクターを登録
            Log4u.CheckRapTime("クエスト： アクティブな敵を登録開始");
            // The active enemy window spans columns X-2 to X+8 around the player; at X = 5 it
            // covers 3 to 13. updateQuestMap later replaces it with the map's view range.
            EnemyControllerInstance
                .UpdateActiveEnemies(
                playerController.StayBoard.PositionX - 2,
                playerController.StayBoard.PositionX + 8);
            Log4u.CheckRapTime("クエスト： アクティブな敵を登録終了");

            //クエスト進行バーの初期化
            QuestViewInstance
                .InitQuestProgressBar(
                MapControllerInstance.GoalBoard.PositionX - MapControllerInstance.StartBoard.PositionX);     //ゴール位置-スタート位置

            //ロード進行度
            LoadViewInstance.LoadProgressValue = loadStepProgress;
            yield return null;
            loadProgress = loadStepProgress = 30;
            StartCoroutine(stepLoadProgress(loadStepProgress));

            //リソースのロード
            Log4u.CheckRapTime("クエスト： リソース読み込み開始");
            // Asset-bundle resources are loaded only after the map and avatars exist.
            yield return StartCoroutine(loadResources());
            Log4u.CheckRapTime("クエスト： リソース読み込み終了");

            //ロード進行度
            LoadViewInstance.LoadProgressValue = loadStepProgress;
            yield return null;
            loadProgress = loadStepProgress = 40;
            StartCoroutine(stepLoadProgress(loadStepProgress));

            //各画像データの取得 
            Log4u.CheckRapTime("クエスト： UIの設定開始");
            // settingStatusUI passes the bars and labels to QuestView.Init, so the HP gauge and
            // item icons must come after it.
            yield return StartCoroutine(settingStatusUI());
            Log4u.CheckRapTime("クエスト： UIの設定終了");

            //エフェクトの設定
            Log4u.CheckRapTime("クエスト： エフェクトの設定開始");
            settingEffects();
            Log4u.CheckRapTime("クエスト： エフェクトの設定終了");

            //HPゲージ初期化
            QuestViewInstance.InitHpGauge(questModel.QuestStatus.HPTOTAL);
            QuestViewInstance.SetHpGaugeValue(questModel.QuestStatus.HP);

            //ゲット済みアイテムデータを取得
            BoardModel boardModel = new BoardModel();
            boardModel.LoadGetItemData();

            //ゲット済みアイテムの表示をＳｔａｔｕｓに設定 
            Log4u.CheckRapTime("クエスト： 取得アイテムの設定開始");
            int getCoinCount = 0;
            if (boardModel.GetItemDataList != null)
            {
                for (int i = 0; i < boardModel.GetItemDataList.Count; i++)
                {
                    if (boardModel.GetItemDataList[i] != null)
                    {
                        // Card, Avatar and AvatarMaterial entries each add one icon, GP entries
                        // add their COUNT to the coin total, and the treasure and note types add
                        // their own icons. Two GP entries with COUNT 100 and 50 show 150.
                        switch ((QuestItemType)boardModel.GetItemDataList[i].TYPE)
                        {
                            case QuestItemType.Card:
                                //通常カード
                                QuestViewInstance.AddItemIcon(boardModel.GetItemDataList[i]);
                                break;

                            case QuestItemType.GP:
                                //コイン
                                getCoinCount += boardModel.GetItemDataList[i].COUNT;
                                break;

                            case QuestItemType.MikuCoin:
                                //財宝
                                QuestViewInstance.AddTreasureIcon();
                                break;

                            case QuestItemType.Avatar:
                                //装飾品
                                QuestViewInstance.AddItemIcon(boardModel.GetItemDataList[i]);
                                break;

                            case QuestItemType.AvatarMaterial:
                                //素材
                                QuestViewInstance.AddItemIcon(boardModel.GetItemDataList[i]);
                                break;

                            case QuestItemType.Note:
                                //楽曲
                                QuestViewInstance.AddNoteIcon();
                                break;

                            default:
                                break;
                        }
                    }
                }
            }
            Log4u.CheckRapTime("クエスト： 取得アイテムの設定終了");
            QuestViewInstance.SetCoinValueLabel(getCoinCount);
            boardModel = null;

            //ロード進行度
            LoadViewInstance.LoadProgressValue = loadStepProgress;
            yield return null;
            loadProgress = loadStepProgress = 50;
            StartCoroutine(stepLoadProgress(loadStepProgress));

            //先に作る
            Log4u.CheckRapTime("クエスト： カメラオブジェクトの設定開始");
            // The camera object is instantiated first, against the camera controller's object.
            Instantiate((GameObject)resourceDic[ResourceName.InCameraObject],
                QuestCameraControllerInstance.gameObject);
            Log4u.CheckRapTime("クエスト： カメラオブジェクトの設定終了");

            GameObject obj = null;
            Log4u.CheckRapTime("クエスト： 背景の設定開始");
            // The backgrounds are instantiated under this scene object, then moved to
            // BackgroundBaseX on X.
            obj = Instantiate((GameObject)resourceDic[ResourceName.Backgrounds], gameObject);
            obj.transform.position = new Vector3(
                BackgroundBaseX,
                obj.transform.position.y,
                obj.transform.position.z);
            Log4u.CheckRapTime("クエスト： 背景の設定終了");

            //プレイヤーの矢印
            Log4u.CheckRapTime("クエスト： プレイヤーの方向指示器を設定開始");
            // The arrow is instantiated against the player object, then placed and scaled in local
            // space.
            playerArrow = Instantiate((GameObject)resourceDic[ResourceName.PlayerArrow], playerController.gameObject);
            playerArrow.transform.localPosition = new Vector3(
                PlayerAllowLocalPositionX,
                PlayerAllowLocalPositionY,
                PlayerAllowLocalPositionZ);
            playerArrow.transform.localScale = new Vector3(
                PlayerAllowLocalScaleX,
                PlayerAllowLocalScaleY,
                PlayerAllowLocalScaleZ);

            // The tap controller links the arrow's upper and lower children to the tap callbacks,
            // so a tap on the arrow becomes a move.
            QuestTapController questTapController = playerArrow.AddComponent<QuestTapController>();
            if (questTapController != null)
            {
                questTapController.Init(playerArrow.SearchChild(TapUpperDirectionObjectName),
                    OnTapTopRect,
                    playerArrow.SearchChild(TapLowerDirectionObjectName),
                    OnTapBottomRect);
            }
            // Hidden until checkPlayerAvatarAllowMove finds two destinations.
            playerArrow.SetActive(false);
            Log4u.CheckRapTime("クエスト： プレイヤーの方向指示器を設定終了");

            //ロード進行度
            LoadViewInstance.LoadProgressValue = loadStepProgress;
            yield return null;
            loadProgress = loadStepProgress = 60;
            StartCoroutine(stepLoadProgress(loadStepProgress));

            //questSoundControllerの作成
            //サウンド用オブジェクトの作成
            //各サウンドの設定
            Log4u.CheckRapTime("クエスト： サウンドの設定開始");
            // Missing music data is only logged; sound setup still runs.
            if (string.IsNullOrEmpty(questModel.QuestStageInfo.RESOURCESPATH))
            {
                Log4u.Log("クエストの曲のパスが取得できませんでした。", LogErrorLevel.ERROR);
            }
            if (string.IsNullOrEmpty(questModel.QuestStageInfo.RESOURCESBGMFILENAME))
            {
                Log4u.Log("クエストの曲のファイル名が取得できませんでした。", LogErrorLevel.ERROR);
            }
            if (questModel.QuestStageInfo.NOTELV < 0)
            {
                Log4u.Log("クエストの曲レベルが不正な値です。", LogErrorLevel.ERROR);
            }
            // Music levels range from NOTELV up by the board's uncollected note count. NOTELV 2
            // with 3 uncollected notes gives 2 to 5.
            int minLevel = questModel.QuestStageInfo.NOTELV;
            int maxLevel = minLevel + BoardControllerInstance.NonAcquisitionNoteCount;
            yield return StartCoroutine(QuestSoundControllerInstance.Init(
                questModel.QuestStageInfo.RESOURCESPATH,
                questModel.QuestStageInfo.RESOURCESPATH + (questModel.QuestStageInfo.EVENTFLAG == 1 ? InitialEventMusicAssetPath : string.Empty),
                questModel.QuestStageInfo.RESOURCESBGMFILENAME,
                minLevel,
                maxLevel));
            Log4u.CheckRapTime("クエスト： サウンドの設定終了");

            //ロード進行度
            LoadViewInstance.LoadProgressValue = loadStepProgress;
            yield return null;
            loadProgress = loadStepProgress = 65;
            StartCoroutine(stepLoadProgress(loadStepProgress));

            //インスタンス化したので不要になった分を破棄
            Log4u.CheckRapTime("クエスト： リソースの破棄開始");
            // Everything needed has been instantiated, so the resource references are dropped
            // here; Start unloads the assets later.
            unloadResources();
            Log4u.CheckRapTime("クエスト： リソースの破棄終了");

            //ロード進行度
            LoadViewInstance.LoadProgressValue = loadStepProgress;
            yield return null;
            loadProgress = loadStepProgress = 70;
            StartCoroutine(stepLoadProgress(loadStepProgress));

            //アバター読み込み待機
            Log4u.CheckRapTime("クエスト： アバターの準備完了待機開始");
            // Waits for the user avatar, then sets the displayed model's scale to one and turns
            // off its collider.
            yield return StartCoroutine(playerController.WaitAvatarReady());
            Log4u.CheckRapTime("クエスト： アバターの準備完了待機終了");

            playerController.setUserAvatarScale(Vector3.one);  //アバター表示モデルのスケール変更
            if (playerController.userAvatar.collider != null)
            {
                //アバター表示モデルのColliderを無効にする
                playerController.userAvatar.collider.enabled = false;
            }

            //ロード進行度
            LoadViewInstance.LoadProgressValue = loadStepProgress;
            yield return null;
            loadProgress = loadStepProgress = 80;
            StartCoroutine(stepLoadProgress(loadStepProgress));

            //バトルコントローラーディレイ
            Log4u.CheckRapTime("クエスト： バトルの初期化待機開始");
            // Polls every frame until the battle controller reports setup done; there is no
            // timeout.
            while (!BattleControllerInstance.IsEndSetup)
            {
                yield return null;
            }
            Log4u.CheckRapTime("クエスト： バトルの初期化待機終了");

            //ロード進行度
            LoadViewInstance.LoadProgressValue = loadStepProgress;
            yield return null;
            loadProgress = loadStepProgress = 99;
            StartCoroutine(stepLoadProgress(loadStepProgress));

            Log4u.CheckRapTime("クエスト： フレンドのロード待機開始");
            // Waits on each friend avatar in turn, yielding the result of checkFriendChange for
            // each.
            if (loadFriendList != null && loadFriendList.Count > 0)
            {
                for (int i = 0; i < loadFriendList.Count; i++)
                {
                    yield return playerController.checkFriendChange(loadFriendList[i], Vector3.zero, false);
                }
            }
            Log4u.CheckRapTime("クエスト： フレンドのロード待機終了");

            //ロード進行度
            LoadViewInstance.LoadProgressValue = loadStepProgress;
            yield return null;
        }
    }

	/// <summary>
	/// アバター設置
	/// </summary>
    public void PutPlayerAvatar(BoardComponent boardComponent)
    {
        // Does nothing if either is null. Only the scale is set here; the board is applied through
        // SetBoard.
        if (playerController != null && boardComponent != null)
        {
            playerController.SetBoard(boardComponent);

            //スケールのみ設定
            playerController.transform.localScale = new Vector3(
                PlayerAvatarLocalScaleX,
                PlayerAvatarLocalScaleY,
                PlayerAvatarLocalScaleZ);
        }
    }

    /// <summary>
    /// UI変数設定
    /// </summary>
    /// <returns></returns>
    private IEnumerator settingStatusUI()
    {
        // Collects the views QuestView needs and hands them over in one Init call at the end.
        UIProgressBar totalHpGaugeProgressBar = null;       //総合HPゲージ
        UILabel totalHpGaugeValueLabel = null;              //総合HPゲージバラベル
        UILabel totalHpGaugeMaxValueLabel = null;           //総合HPゲージ最大値ラベル
        UILabel coinValueLabel = null;                      //コイン数

        //クエスト後ステータスレイアウト
        GameObject obj = null;
        UILabel label = null;
        UI2DSprite ui2dSprite = null;

        //クエストメニュー画面を開くボタン
        GameObject retireButtonObject = gameObject.SearchChild("RetireButton");
        if (retireButtonObject != null)
        {
            ui2dSprite = retireButtonObject.GetComponent<UI2DSprite>();
            if (ui2dSprite != null)
            {
                ui2dSprite.sprite2D = (Sprite)resourceDic[ResourceName.QuestRetireButton];
            }

            obj = retireButtonObject.SearchChild("Label");
            if (obj != null)
            {
                label = obj.GetComponent<UILabel>();
                if (label != null)
                {
                    label.text = CommonText.Get("Retire");
                }
            }
        }

        //ユーザーステータス
        BrireFen.WebApi.U_STATUS userStatus = LocalDataController.GetData<BrireFen.WebApi.U_STATUS>()[0];

        //チュートリアル終了前ならボタンを消す
        if (userStatus.ISTUTORIALDONE == 0)
        {
            retireButtonObject.SetActive(false);
        }

        userStatus = null;
        retireButtonObject = null;

        //ステータス表示オブジェクト
        GameObject statusObject = gameObject.SearchChild("Status");
        if (statusObject == null)
        {
            Log4u.Log("Statusオブジェクトが取得できませんでした。", LogErrorLevel.ERROR);
        }
        else
        {
            // Left and right backgrounds of the Status panel get their sprites from resourceDic.
            GameObject leftStatusObj = statusObject.SearchChild("Left");
            GameObject leftStatusBackgroundObj = leftStatusObj.SearchChild("Background");
            if (leftStatusBackgroundObj == null)
            {
                Log4u.Log("Status LeftのBackgroundオブジェクトが取得できませんでした。", LogErrorLevel.ERROR);
            }
            else
            {
                ui2dSprite = leftStatusBackgroundObj.GetComponent<UI2DSprite>();
                if (ui2dSprite != null)
                {
                    if (resourceDic.ContainsKey(ResourceName.StatusLeftBackground))
                    {
                        ui2dSprite.sprite2D = (Sprite)resourceDic[ResourceName.StatusLeftBackground];
                    }
                    else
                    {
                        Log4u.Log("Status.LeftのBackgroundリソースが取得できていません。", LogErrorLevel.ERROR);
                    }
                }
            }
            leftStatusObj = null;
            leftStatusBackgroundObj = null;

            //右側
            GameObject rightStatusObj = statusObject.SearchChild("Right");
            GameObject rightStatusBackgroundObj = rightStatusObj.SearchChild("Background");
            if (rightStatusBackgroundObj == null)
            {
                Log4u.Log("Status RightのBackgroundオブジェクトが取得できませんでした。", LogErrorLevel.ERROR);
            }
            else
            {
                ui2dSprite = rightStatusBackgroundObj.GetComponent<UI2DSprite>();
                if (ui2dSprite != null)
                {
                    if (resourceDic.ContainsKey(ResourceName.StatusRightBackground))
                    {
                        ui2dSprite.sprite2D = (Sprite)resourceDic[ResourceName.StatusRightBackground];
                    }
                    else
                    {
                        Log4u.Log("Status LightのBackgroundリソースが取得できていません。", LogErrorLevel.ERROR);
                    }
                }
            }
            rightStatusObj = null;
            rightStatusBackgroundObj = null;

            //総合ＨＰゲージ
            GameObject totalHpGaugeObject = statusObject.SearchChild("TotalHPGauge");
            if (totalHpGaugeObject == null)
            {
                Log4u.Log("StatusのTotalHPGaugeオブジェクトが取得できませんでした。", LogErrorLevel.ERROR);
            }
            else
            {
                // These components are gathered for QuestView.Init; any of them can stay null.
                totalHpGaugeProgressBar = totalHpGaugeObject.GetComponent<UIProgressBar>();

                obj = totalHpGaugeObject.SearchChild("GaugeValueLabel");
                if (obj == null)
                {
                    Log4u.Log("HpGaugeのGaugeValueLabelオブジェクトが取得できませんでした。", LogErrorLevel.ERROR);
                }
                else
                {
                    totalHpGaugeValueLabel = obj.GetComponent<UILabel>();
                }

                obj = totalHpGaugeObject.SearchChild("GaugeSeparateLabel");
                if (obj == null)
                {
                    Log4u.Log("HpGaugeのGaugeSeparateLabelオブジェクトが取得できませんでした。", LogErrorLevel.ERROR);
                }
                else
                {
                    label = obj.GetComponent<UILabel>();
                    if (label != null)
                    {
                        // Fixed "/" between the current and maximum HP labels.
                        label.text = "/";
                    }
                }

                obj = totalHpGaugeObject.SearchChild("GaugeMaxValueLabel");
                if (obj == null)
                {
                    Log4u.Log("HpGaugeのGaugeMaxValueLabelオブジェクトが取得できませんでした。", LogErrorLevel.ERROR);
                }
                else
                {
                    totalHpGaugeMaxValueLabel = obj.GetComponent<UILabel>();
                }

                //ゲージ
                obj = totalHpGaugeObject.SearchChild("Background");
                if (obj != null)
                {
                    ui2dSprite = obj.GetComponent<UI2DSprite>();
                    if (ui2dSprite != null)
                    {
                        if (resourceDic.ContainsKey(ResourceName.TotalHpGaugeBarBackground))
                        {
                            ui2dSprite.sprite2D = (Sprite)resourceDic[ResourceName.TotalHpGaugeBarBackground];
                        }
                        else
                        {
                            Log4u.Log("HPゲージバー背面(UI)のリソースが取得できていません。", LogErrorLevel.ERROR);
                        }
                    }
                }
                obj = totalHpGaugeObject.SearchChild("Foreground");
                if (obj != null)
                {
                    ui2dSprite = obj.GetComponent<UI2DSprite>();
                    if (ui2dSprite != null)
                    {
                        if (resourceDic.ContainsKey(ResourceName.TotalHpGaugeBarForeground))
                        {
                            ui2dSprite.sprite2D = (Sprite)resourceDic[ResourceName.TotalHpGaugeBarForeground];
                        }
                        else
                        {
                            Log4u.Log("HPゲージバー前面(UI)のリソースが取得できていません。", LogErrorLevel.ERROR);
                        }
                    }
                }
            }
            totalHpGaugeObject = null;

            //カードリスト
            GameObject statusCardListObject = statusObject.SearchChild("CardList");
            if (statusCardListObject == null)
            {
                Log4u.Log("StatusのCardListオブジェクトが取得できませんでした。", LogErrorLevel.ERROR);
            }
            else
            {
                Dictionary<string, Sprite> uiResourceDic = new Dictionary<string, Sprite>();

                //マスタデータ(カード情報)
                List<BrireFen.WebApi.M_CARD> mCardList = LocalDataController.GetData<BrireFen.WebApi.M_CARD>();
                if (mCardList != null && mCardList.Count > 0)
                {
                    BrireFen.WebApi.M_CARD cardData = null;                     //カード情報
                    GameObject cardObj = null;                  //カードレイアウトオブジェクト
                    CardSpriteComponent cardSpriteComponent = null; //スプライト用コンポーネント

                    // Each non-null deck slot i fills the sprite of "Card{i}/CardSprite", adding a
                    // CardSpriteComponent if none is there.
                    for (int i = 0; i < QuestDeckControllerInstance.UserCards.Length; i++)
                    {
                        if (QuestDeckControllerInstance.UserCards[i] != null)
                        {
                            cardObj = statusCardListObject.SearchChild(CardListObjectName + i.ToString());
                            if (cardObj != null)
                            {
                                obj = cardObj.SearchChild("CardSprite");
                                if (obj != null)
                                {
                                    cardSpriteComponent = obj.GetComponent<CardSpriteComponent>();
                                    if (cardSpriteComponent == null)
                                    {
                                        cardSpriteComponent = obj.AddComponent<CardSpriteComponent>();
                                    }
                                }

                                if (cardSpriteComponent != null)
                                {
                                    //カードIDに該当するマスタを検索
                                    cardData = mCardList.Find(data => data.CARDID == QuestDeckControllerInstance.UserCards[i].CardId);
                                    if (cardData != null)
                                    {
                                        cardSpriteComponent.SetCardSprite(
                                            cardData.ASSETPATH,
                                            cardData.ASSETNAME,
                                            CardSpriteSize.Small);
                                    }
                                }
                            }
                        }
                    }
                }
                uiResourceDic.Clear();
                uiResourceDic = null;
            }
            statusCardListObject = null;

            //コインラベル
            GameObject coinLabelObject = statusObject.SearchChild("CoinLabel");
            if (coinLabelObject == null)
            {
                Log4u.Log("StatusのCoinLabelオブジェクトが取得できませんでした。", LogErrorLevel.ERROR);
            }
            else
            {
                obj = coinLabelObject.SearchChild("Value");
                if (obj != null)
                {
                    coinValueLabel = obj.GetComponent<UILabel>();
                }
            }

            //クエスト進行バー
            UIProgressBar questProgressBar = null;
            GameObject questProgressObject = gameObject.SearchChild("QuestProgress");
            if (questProgressObject == null)
            {
                Log4u.Log("クエスト進行バーが取得でませんでした。", LogErrorLevel.ERROR);
            }
            else
            {
                obj = questProgressObject.SearchChild("ProgressBar");
                if (obj != null)
                {
                    questProgressBar = obj.GetComponent<UIProgressBar>();
                }
                obj = questProgressObject.SearchChild("Background");
                if (obj != null)
                {
                    ui2dSprite = obj.GetComponent<UI2DSprite>();
                    if (ui2dSprite != null)
                    {
                        if (resourceDic.ContainsKey(ResourceName.QuestProgressBarBackground))
                        {
                            ui2dSprite.sprite2D = (Sprite)resourceDic[ResourceName.QuestProgressBarBackground];
                        }
                        else
                        {
                            Log4u.Log("クエスト進行バー背面(UI)のリソースが取得できていません。", LogErrorLevel.ERROR);
                        }
                    }
                }
                obj = questProgressObject.SearchChild("Foreground");
                if (obj != null)
                {
                    ui2dSprite = obj.GetComponent<UI2DSprite>();
                    if (ui2dSprite != null)
                    {
                        if (resourceDic.ContainsKey(ResourceName.QuestProgressBarForeground))
                        {
                            ui2dSprite.sprite2D = (Sprite)resourceDic[ResourceName.QuestProgressBarForeground];
                        }
                        else
                        {
                            Log4u.Log("クエスト進行バー前面(UI)のリソースが取得できていません。", LogErrorLevel.ERROR);
                        }
                    }
                }
                obj = questProgressObject.SearchChild("Thumb");
                if (obj != null)
                {
                    ui2dSprite = obj.GetComponent<UI2DSprite>();
                    if (ui2dSprite != null)
                    {
                        if (resourceDic.ContainsKey(ResourceName.QuestProgressBarThumb))
                        {
                            ui2dSprite.sprite2D = (Sprite)resourceDic[ResourceName.QuestProgressBarThumb];
                        }
                        else
                        {
                            Log4u.Log("クエスト進行バーThumb(UI)のリソースが取得できていません。", LogErrorLevel.ERROR);
                        }
                    }
                }
            }
            questProgressObject = null;

            //総合ＨＰ初期化
            QuestViewInstance.Init(
                questProgressBar,
                totalHpGaugeProgressBar,
                totalHpGaugeValueLabel,
                totalHpGaugeMaxValueLabel,
                coinValueLabel);
            // QuestView receives the area bundle path recorded in loadResources.
            QuestViewInstance.AreaAssetPath = areaAssetPath;
        }
        statusObject = null;

        yield return null;
    }

    /// <summary>
    /// 各演出を設定します
    /// </summary>
    private void settingEffects()
    {
        // Effects are created only if TouchParticleCamera exists. Otherwise every effect reference
        // stays null and each effect step is skipped.
        GameObject effectCamera = GameObject.Find("TouchParticleCamera");
        if (effectCamera != null)
        {//エフェクトカメラ配下に設定する
            if (resourceDic[QuestSceneController.ResourceName.StartEffectName] != null)
            {//リソースが取得出来ている
                // Each effect is instantiated against the camera, placed at world Z 100 and kept
                // inactive until it is played.
                questStartEffectObj = Instantiate((GameObject)resourceDic[QuestSceneController.ResourceName.StartEffectName], effectCamera) as GameObject;
                questStartEffectObj.transform.position = new Vector3(0, 0, 100);
                questStartEffectObj.SetActive(false);
            }
            if (resourceDic[QuestSceneController.ResourceName.ClearEffectName] != null)
            {//リソースが取得出来ている
                questClearEffectObj = Instantiate((GameObject)resourceDic[QuestSceneController.ResourceName.ClearEffectName], effectCamera) as GameObject;
                questClearEffectObj.transform.position = new Vector3(0, 0, 100);
                questClearEffectObj.SetActive(false);
            }
            if (resourceDic[QuestSceneController.ResourceName.GameOverEffectName] != null)
            {//リソースが取得出来ている
                questGameOverEffectObj = Instantiate((GameObject)resourceDic[QuestSceneController.ResourceName.GameOverEffectName], effectCamera) as GameObject;
                questGameOverEffectObj.transform.position = new Vector3(0, 0, 100);
                questGameOverEffectObj.SetActive(false);
            }
            if (resourceDic[QuestSceneController.ResourceName.MusicLevelUpEffectName] != null)
            {//リソースが取得出来ている
                // The music level-up and friend effects are owned by the board controller, which
                // plays them.
                BoardControllerInstance.QuestMusicLevelUpEffectObj = Instantiate((GameObject)resourceDic[QuestSceneController.ResourceName.MusicLevelUpEffectName], effectCamera) as GameObject;
                BoardControllerInstance.QuestMusicLevelUpEffectObj.transform.position = new Vector3(0, 0, 100);
                BoardControllerInstance.QuestMusicLevelUpEffectObj.SetActive(false);
            }
            if (resourceDic[QuestSceneController.ResourceName.MeetFriendEffectName] != null)
            {//リソースが取得出来ている
                BoardControllerInstance.QuestMeetFriendEffectObj = Instantiate((GameObject)resourceDic[QuestSceneController.ResourceName.MeetFriendEffectName], effectCamera) as GameObject;
                BoardControllerInstance.QuestMeetFriendEffectObj.transform.position = new Vector3(0, 0, 100);
                BoardControllerInstance.QuestMeetFriendEffectObj.SetActive(false);
            }
            if (this.resourceDic[QuestSceneController.ResourceName.BattleStartEffectName] != null)
            {//リソースが取得出来ている
                this.battleStartEffectObj = Instantiate((GameObject)this.resourceDic[QuestSceneController.ResourceName.BattleStartEffectName], effectCamera) as GameObject;
                this.battleStartEffectObj.transform.position = new Vector3(0, 0, 100);
                this.battleStartEffectObj.SetActive(false);
            }
        }
    }

    /// <summary>クエストを開始させます</summary>
    private IEnumerator startQuest()
    {
        //ミュージック再生開始
        QuestSoundControllerInstance.PlayQuestMusic();

        // Only a new quest plays the start sequence; a resumed quest goes straight to navigation.
        if (questModel.QuestStatus.ISPLAYING == 0)
        {
            //サウンド再生
            QuestSoundControllerInstance.PlaySound(QuestSoundController.SoundResource.QuestStartSound);

            //演出再生
            if (questStartEffectObj != null)
            {
                questStartEffectObj.SetActive(true);
            }

            //アニメーションを再生
            playerController.PlayAnimation("QuestStart");

            //プレイ中状態にする
            questModel.QuestStatus.ISPLAYING = 1;
            questModel.QuestStatus.POINTX = playerController.StayBoard.PositionX;
            questModel.QuestStatus.POINTY = playerController.StayBoard.PositionY;

            // The status is saved as playing before the waits. Reopening the quest then takes the
            // resume path at the saved start tile.
            questModel.SaveQuestStatusData();

            if (questStartEffectObj != null)
            {
                // With an effect present, waits 1.5 s, then until the start animation ends.
                yield return new WaitForSeconds(1.5f);
            }

            //演出終了待ち
            while (playerController.IsAnimation)
            {
                yield return null;
            }

            //演出終了破棄する
            Destroy(questStartEffectObj);
        }
        //シーン遷移アニメーション再生
        SingletonMonoBehaviour<NavigationController>.Instance
                .NavigateSceneForFirst("Quest", "QuestStart", () =>
        {
            string section = string.Empty;
            string scene = string.Empty;
            if (questModel.QuestStageInfo.EVENTFLAG == 1)
            {
                section = "E";
                scene = "EventQuest";
            }
            else
            {
                section = "N";
                scene = InitialQuestAsset;
            }

            section += (questModel.QuestStageInfo.AREAID + "-" + questModel.QuestStageInfo.STAGEID + "-" + questModel.QuestStageInfo.QUESTID);

            SingletonMonoBehaviour<NavigationController>.Instance.NavigateSceneForFirst(scene, section, () =>
            {
                // Enables Update with isMoveEnd set, so the first frame runs the stop handling on
                // the current tile: progress, enemy, gimmick, then the move check.
                isMoveEnd = true;
                isAllowPause = IsUpdate = true;
            });
        });
    }

    /// <summary>クエストを中断させます</summary>
    private void retireQuest()
    {
        // Drops the quest's temporary data, then runs the game-over sequence.
        questModel.DropTempTable();
        StartCoroutine(gameOver());
    }

    /// <summary>ゲームオーバー</summary>
    private IEnumerator gameOver()
    {
        //クエストミュージック停止
        QuestSoundControllerInstance.StopQuestMusic();


        //クエストプレイ中のモデルとのつながりを破棄する
        questModel.DropTempTable();

        if (questGameOverEffectObj != null)
        {
            questGameOverEffectObj.SetActive(true);

            yield return new WaitForSeconds(1.5f);
        }

        //マイルーム画面へ
        Application.LoadLevel("Main");
    }

    /// <summary>クエストをクリアさせます</summary>
    private IEnumerator clearQuest()
    {
        // Reset before the save starts, so the final wait below cannot pass until this save has
        // finished.
        isSaveEnd = false;

        // ISCLEAR is set before saving, so the saved status records the clear; on the next load
        // Start sends the scene straight to the result.
        questModel.QuestStatus.ISCLEAR = 1;
        // The save runs in parallel with the goal effect and animation.
        StartCoroutine(saveQuestDatas());

        //演出再生中はクィック出来ないように
        while (playerController.IsAnimation)
        {
            yield return null;
        }

        //クエストミュージック停止
        QuestSoundControllerInstance.StopQuestMusic();
        QuestSoundControllerInstance.PlaySound(QuestSoundController.SoundResource.QuestGoalSound);

        //ミク音声再生
        SingletonMonoBehaviour<SoundPlayer>.Instance.SePlay("miku_voice_007");

        //演出再生
        if (questClearEffectObj != null)
        {
            questClearEffectObj.SetActive(true);
        }

        //ゴールアニメーションを再生
        playerController.PlayAnimation("QuestGoal");


        if (questClearEffectObj != null)
        {
            yield return new WaitForSeconds(1.5f);
        }

        //演出再生中はクィック出来ないように
        while (playerController.IsAnimation || !isSaveEnd || QuestSoundControllerInstance.IsPlayingSound)
        {
            yield return null;
        }

        //リザルト画面へ
        Application.LoadLevel("QuestResult");
    }

    /// <summary>移動フラグ取得</summary>
    /// <returns></returns>
    private bool checkPlayerAvatarAllowMove()
    {
        // Looks up the UpRight and DownRight tiles from the player's tile and stores them on the
        // player. Both found: input on and arrow shown. Exactly one: PlayerMoveToBoard is set to
        // it and input stays off. Neither: an error dialog is shown.
        bool result = false;
        if (playerController != null)
        {
            playerController.SetMoveUpBoard(MapControllerInstance
                .GetAppointDirectionBoard(playerController.StayBoard, QuestMoveDirection.UpRight));
            playerController.SetMoveDownBoard(MapControllerInstance
                .GetAppointDirectionBoard(playerController.StayBoard, QuestMoveDirection.DownRight));
            if (playerController.MoveUpBoard != null && playerController.MoveDownBoard == null)
            {
                PlayerMoveToBoard = playerController.MoveUpBoard;
                result = false;
            }
            else if (playerController.MoveUpBoard == null && playerController.MoveDownBoard != null)
            {
                PlayerMoveToBoard = playerController.MoveDownBoard;
                result = false;
            }
            else if (playerController.MoveUpBoard != null && playerController.MoveDownBoard != null)
            {
                result = true;
            }
            else
            {
                Log4u.Log("プレイヤーアバターの移動先がありません。", LogErrorLevel.ERROR);
                result = false;

                //エラー
                showQuestErrorDialog(QuestErrorCode.PlayerDestinationError);
            }
        }

        // The arrow is shown only when the player must choose between two destinations.
        playerArrow.SetActive(result);
        return result;
    }

    /// <summary>敵移動情報取得</summary>
    /// <returns></returns>
    private BoardComponent checkEnemyMove(EnemyComponent enemyComponent)
    {
        // Enemies step through their MovePattern in a cycle. With 3 entries the index goes 0, 1,
        // 2, 0. The index advances even when the direction gives no tile, and the method returns
        // null then, or when the enemy has no pattern.
        if (enemyComponent != null && enemyComponent.MovePattern != null)
        {
            BoardComponent result = MapControllerInstance
                .GetAppointDirectionBoard(enemyComponent.StayBoard,
                                enemyComponent.MovePattern[enemyComponent.MovePatternIndex]);
            enemyComponent.MovePatternIndex++;
            if (enemyComponent.MovePatternIndex >= enemyComponent.MovePattern.Length)
            {
                enemyComponent.MovePatternIndex = 0;
            }

            return result;
        }

        return null;
    }

    /// <summary>クエストマップ更新</summary>
    private IEnumerator updateQuestMap()
    {
        // Waits one frame, then moves the view window to the player's column and re-registers the
        // enemies within that range.
        yield return null;

        MapControllerInstance.UpdateViewTiles(playerController.StayBoard.PositionX);
        EnemyControllerInstance.UpdateActiveEnemies(
            MapControllerInstance.ViewMinRange,
            MapControllerInstance.ViewMaxRange);
    }

    /// <summary>敵が移動するときの処理</summary>
    private IEnumerator enemyMove()
    {
        BoardComponent enemyMoveToBoard = null;
        // Moves one active enemy per frame. Enemies without a destination stay put but still take
        // a frame.
        for (int i = 0; i < EnemyControllerInstance.ActiveEnemies.Length; i++)
        {
            enemyMoveToBoard = checkEnemyMove(EnemyControllerInstance.ActiveEnemies[i]);
            if (enemyMoveToBoard != null)
            {
                EnemyControllerInstance.ActiveEnemies[i].Move(enemyMoveToBoard);
            }
            yield return null;
        }
    }

    /// <summary>クエストの進行状態バーの値を設定</summary>
    private IEnumerator setQuestProgress(int x)
    {
        // Waits one frame before setting the bar.
        yield return null;

        QuestViewInstance.SetQuestProgressBarValue(x);
    }

    /// <summary>敵とのバトル</summary>
    public IEnumerator BattleEnemy(EnemyComponent enemy)
    {
        //戦闘中はデータを保存しておく（データ消滅対策）
        yield return StartCoroutine(saveQuestDatas());

        //戦闘演出再生
        StartCoroutine(battleStartEffect());
        MapControllerInstance.MoveOutBoards();
        while (MapControllerInstance.IsBoardMove)
        {
            yield return null;
        }

        Log4u.Log("ID:" + enemy.EnemyGroupId + "の敵とバトル。", LogErrorLevel.DEBUG);
        if (UiCamera != null)
        {
            // The UI camera is hidden during the battle and shown again after the boards return.
            UiCamera.gameObject.SetActive(false);
        }

        Application.targetFrameRate = 60;
        //バトルコントローラーを呼び出して戦闘
        BattleControllerInstance.CallNewBattle(enemy.EnemyGroupId, enemy.BattleType);
        // Polls until the battle ends; the frame rate is 60 only for this stretch.
        while (!BattleControllerInstance.IsBattleEnd)
        {
            yield return null;
        }
        Application.targetFrameRate = 30;

        //戦闘後にクエストのステータスを最新に更新
        questModel.UpdateQuestStatus();

        //ＨＰゲージの値を設定
        QuestViewInstance.SetHpGaugeValue(questModel.QuestStatus.HP);

        //コインの増加
        QuestViewInstance.AddCoinValueLabel(BattleControllerInstance.GetGP);

        //戦闘から取得アイテムを増やす
        if (BattleControllerInstance.GetItems != null)
        {
            // Each battle item adds COUNT icons for card, avatar and material types, so COUNT 3
            // adds three icons. Coins come from GetGP instead.
            for (int i = 0; i < BattleControllerInstance.GetItems.Count; i++)
            {
                if (BattleControllerInstance.GetItems[i] != null)
                {
                    QuestItemType itemType = (QuestItemType)BattleControllerInstance.GetItems[i].TYPE;
                    for (int j = 0; j < BattleControllerInstance.GetItems[i].COUNT; j++)
                    {
                        switch (itemType)
                        {
                            case QuestItemType.Card:        //通常カード
                            case QuestItemType.Avatar:      //装飾品
                            case QuestItemType.AvatarMaterial:      //素材
                                QuestViewInstance.AddItemIcon(BattleControllerInstance.GetItems[i]);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }

        MapControllerInstance.MoveInBoards();
        while (MapControllerInstance.IsBoardMove)
        {
            yield return null;
        }
        if (UiCamera != null)
        {
            UiCamera.gameObject.SetActive(true);
        }

        // A win records the defeat, destroys the enemy, clears battlingEnemy and saves the status.
        // isMoveEnd is still true, so the next Update runs the stop handling again on the same
        // tile.
        if (BattleControllerInstance.IsWin)
        {
            //勝っていたら
            enemyModel.SaveEnemyDefeat(enemy);
            Destroy(enemy.gameObject);
            battlingEnemy = null;
            questModel.SaveQuestStatusData();
            isAllowPause = IsUpdate = true;
            yield break;
        }
        else
        {
            //各操作を禁止
            IsUpdate = IsAllowInput = isAllowPause = false;
            StartCoroutine(gameOver());
            yield break;
        }
    }

    /// <summary>戦闘開始演出</summary>
    private IEnumerator battleStartEffect()
    {
        // Shows the effect for 1 s if it was created.
        if (battleStartEffectObj != null)
        {
            battleStartEffectObj.SetActive(true);
            yield return new WaitForSeconds(1.0f);
            battleStartEffectObj.SetActive(false);
        }
    }

    /// <summary>クエスト進行中に残存データから消滅したデータを保護するために現在のモデルの情報を保存する</summary>
    private IEnumerator saveQuestDatas()
    {
        //クエスト進行情報を保存
        questModel.SaveQuestStatusData();

        //マップの敵データを保存
        EnemyControllerInstance.SaveEnemyDatas();
        yield return null;

        //アイテムデータを保存
        BoardControllerInstance.SaveItemDatas();
        yield return null;

        //フレンドデータを保存
        BoardControllerInstance.SaveFriendDatas();

        //保存終了
        isSaveEnd = true;
    }

    #region エラー時の処理
    /// <summary>クエストエラーダイアログ表示</summary>
    private void showQuestErrorDialog(int errorCode)
    {
        // The error code appears in the message. OK goes to Main if the tutorial is done,
        // otherwise to Title.
        CommonDialogs.CreateOneButtonDialogMedium(
            CommonText.Get("Error"),
            CommonText.Get("Messsage_Quest_Error", errorCode.ToString())
            , CommonText.Get("OK"), () =>
            {
                //チュートリアルがまだならタイトルへ戻す
                Application.LoadLevel(questModel.IsTutorialDone ? "Main" : "Title");
            });
    }

    /// <summary>確認ダイアログ非表示</summary>
    private IEnumerator hideConfirmDialog(bool allowInput)
    {
        // After a 0.1 s wait, restores the input state saved when the dialog opened and turns
        // Update and pause back on.
        yield return new WaitForSeconds(0.1f);

        IsAllowInput = allowInput;
        IsUpdate = isAllowPause = true;
    }

    /// <summary>クエスト中断確認</summary>
    private void confirmQuestRetire(bool allowInput)
    {
        // Second confirmation. No restores the previous state, and Yes abandons the quest through
        // retireQuest.
        CommonDialogs.CreateDoubleButtonDialogMedium(
            CommonText.Get("Quest_Retire"),
            CommonText.Get("Message_Quest_ConfirmRetire2"),
            CommonText.Get("No"),
            CommonText.Get("Yes"),
            () =>
            {
                //キャンセル
                StartCoroutine(hideConfirmDialog(allowInput));
            },
            () =>
            {
                //クエスト中断
                retireQuest();
            }
        );
    }
    #endregion
}
