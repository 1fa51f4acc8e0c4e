/*
 * Drives the deck selection screen that sits between choosing a friend and entering a quest.
 * InitializeScene copies the chosen area, stage, quest and friend IDs out of the static
 * UserSelectQuestInfo, looks up the quest's stamina cost in local master data, and wires up the
 * deck controller and view. Pressing the quest button starts a chain. OnClickQuestStart runs local
 * checks and then calls the prepare API. resultCheckPrepareQuest then either calls the start API,
 * offers stamina recovery (which loops back into prepareQuest), or returns to area select. The
 * static LastSelectedDeckId keeps the chosen deck across scene reloads, such as coming back from
 * card detail.
 */
using System.Collections;
using System.Collections.Generic;
using BrireFen.AssetBundleSystem;
using BrireFen.Dialog;
using BrireFen.Sound;
using BrireFen.WebApi;
using UnityEngine;

/// <summary>
/// 編成シーンのコントローラクラス
/// </summary>
/// <seealso cref="SceneController" />
public class DeckSelectSceneController : SceneController
{
    #region Constants

    /// <summary>
    /// 閉じるボタンラベル名
    /// </summary>
    private const string CloseButtonLabel = "Close";

    /// <summary>
    /// 確定編成のリーダーカードが存在しないエラーメッセージファイル名
    /// </summary>
    private const string NotExistDeckLeaderCardMessage = "Message_Deck_NotExistLeaderCard";

    /// <summary>
    /// UI アセットのパス名
    /// </summary>
    private const string UiAssetPath = "UIParts";

    /// <summary>
    /// クエストボタンアセット名
    /// </summary>
    private const string GotoQuestButton = "Costume_ChangeOfClothes_Button";

    /// <summary>
    /// クエストボタン音声アセット名
    /// </summary>
    private const string GotoQuestSoundName = "miku_voice_006";

    /// <summary>
    /// スタミナなしエラーメッセージリソース名
    /// </summary>
    private const string MessageNonStamina = "Message_NonStamina";

    /// <summary>
    /// スタミナオーバーエラーメッセージリソース名
    /// </summary>
    private const string MessageUserStaminaError = "Message_User_StaminaError";

    /// <summary>
    /// ミクコインエラーメッセージリソース名
    /// </summary>
    private const string MessageQuestMikuCoin = "Message_QuestMikuCoin";

    #endregion

    #region Fields

    /// <summary>
    /// ユーザー選択エリアID
    /// </summary>
    private int userArea;

    /// <summary>
    /// ユーザー選択ステージID
    /// </summary>
    private int userStage;

    /// <summary>
    /// ユーザー選択クエストサブID
    /// </summary>
    private int userQuest;

    /// <summary>
    /// 選択イベントID
    /// </summary>
    private int eventID;

    /// <summary>
    /// 選択ミッションID
    /// </summary>
    private int eventMissonID;

    /// <summary>
    /// 選択デッキID
    /// </summary>
    private int deckId;

    /// <summary>
    /// 選択フレンドID
    /// </summary>
    private int friendId;

    /// <summary>
    /// クエストに必要なスタミナ
    /// </summary>
    private int stamina;

    /// <summary>
    /// クエスト準備API制御
    /// </summary>
    private PrepareQuestAPIController prepareQuestAPIController;

    /// <summary>
    /// クエストイベント準備API制御
    /// </summary>
    private PrepareEventQuestAPIController prepareEventQuestAPIController;

    /// <summary>
    /// クエスト開始API制御
    /// </summary>
    private StartQuestAPIController startQuestAPIController;

    /// <summary>
    /// ユーザースタミナ回復API制御
    /// </summary>
    private RecoveryUserStaminaAPIController recoveryUserStaminaAPIController;

    /// <summary>
    /// 編成選択コントローラ
    /// </summary>
    public DeckController DeckControllerInstance;

    /// <summary>
    /// 編成選択ビュー
    /// </summary>
    public DeckView DeckViewInstance;

    /// <summary>
    /// 編成シーンの戻るボタンを押したフラグ
    /// </summary>
    private bool isBackButton;

    /// <summary>
    /// メモリ解放が終わったか
    /// </summary>
    private bool isReleaseDone;

    #endregion

    /// <summary>
    /// 前回選択したデッキID
    /// </summary>
    public static int LastSelectedDeckId = -1;

    /// <summary>
    /// シーンを初期化します
    /// </summary>
    public override void InitializeScene()
    {
        base.InitializeScene();
        settingObjects();
        // The BGM restarts only when the area clip's name differs from the track already playing,
        // so re-entering this scene leaves a matching track running.
        if (UserSelectQuestInfo.AreaMusicClip != null && SingletonMonoBehaviour<SoundPlayer>.Instance.GetBgmPlayName() != UserSelectQuestInfo.AreaMusicClip.name)
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.BgmPlay(UserSelectQuestInfo.AreaMusicClip, 1.0f);
        }

        // 衣装変更ボタンの有効化
        SingletonMonoBehaviour<CommonRootController>.Instance.SetLavelOnOpitonButton(CommonText.Get("Costume"));
        // The shared option button from the common root is relabelled and bound to
        // OnClickCostumeChange while this scene is shown.
        SingletonMonoBehaviour<CommonRootController>.Instance.SetOnOptionButtonClick(OnClickCostumeChange);
        SingletonMonoBehaviour<CommonRootController>.Instance.TurnOnOptionButton();
        SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();


        CardDetailSceneController.IsShowFavoriteButton = false;

        // These IDs are copied into fields once, and prepareQuest uses the copies. startApi reads
        // UserSelectQuestInfo directly, so both must still agree when the start request is sent.
        userArea = UserSelectQuestInfo.SelectAreaId;
        userStage = UserSelectQuestInfo.SelectStageId;
        userQuest = UserSelectQuestInfo.SelectQuestId;
        // friendId is only passed on to the prepare APIs. The friend card itself comes from
        // SelectFriendCardData further down.
        friendId = UserSelectQuestInfo.SelectFriendId;

        // 必要スタミナの取得
        SqlCondition condition = new SqlCondition();
        // For event quests the same three IDs are read another way: the area ID is the event ID,
        // the stage ID is the event quest ID and the quest ID is the sub ID.
        if (UserSelectQuestInfo.QuestType == QuestTypes.EventQuest)
        {
            condition.Where("EVENT_ID", userArea);
            condition.Where("EVENT_QUEST_ID", userStage);
            condition.Where("EVENT_QUEST_SUB_ID", userQuest);
            List<BrireFen.WebApi.M_EVENT_QUEST> eventList = LocalDataController.GetData<BrireFen.WebApi.M_EVENT_QUEST>(condition);
            // Exactly one matching row is required. With zero or several matches, stamina keeps
            // its previous value (0 on a fresh component), and the max-stamina check in
            // OnClickQuestStart then passes.
            if (eventList != null && eventList.Count == 1)
            {
                stamina = eventList[0].STMUSE;
            }
        }
        else
        {
            condition.Where("AREA_ID", userArea);
            condition.Where("STAGE_ID", userStage);
            condition.Where("QUEST_ID", userQuest);
            List<BrireFen.WebApi.M_QUEST> quests = LocalDataController.GetData<BrireFen.WebApi.M_QUEST>(condition);
            if (quests != null && quests.Count == 1)
            {
                stamina = quests[0].STMUSE;
            }
        }
        // The condition is only needed for the lookup above.
        condition = null;

        // カードスプライトをロングタップしたときに呼び出されるイベントを設定する
        DeckViewInstance.OnCardSpriteLongTapEvent = onCardSpriteLongTap;

        // カードの詳細画面から戻ってきたときに呼ばれるメソッドの設定
        CardDetailSceneController.OnBackBottunAction = onCardDetailBackButtonClick;


        // LastSelectedDeckId is -1 until a deck has been used to start a quest or opened in card
        // detail. After that it restores the deck the user last had on screen.
        DeckControllerInstance.Init(LastSelectedDeckId);
        // The area's character types are passed in so the deck status shown includes the quest's
        // skill correction.
        DeckControllerInstance.DeckModelInstance.GetUserDeckStatusWithQuestCorrection(UserSelectQuestInfo.AreaCharacterTypes);

        // デッキの情報を変更できないことは変更ボタン無効
        DeckViewInstance.TurnOffChangeMainDeckButton();

        // フレンド選択を設定
        DeckControllerInstance.SetFriendCard(UserSelectQuestInfo.SelectFriendCardData, UserSelectQuestInfo.AreaCharacterTypes);

        // Clears the re-entry guard used by OnBackButtonClick each time the scene initializes.
        isBackButton = false;
    }

    /// <summary>
    /// シーンを後始末します
    /// </summary>
    public override void FinalizeScene()
    {
        // Turns off the loading indicator that recoveryStamina turns on, in case the scene closes
        // while that request is still running.
        SingletonMonoBehaviour<MainSceneController>.Instance.MainViewInstance.SetLoadIng(false);
        base.FinalizeScene();
        DeckControllerInstance.Dispose();
    }

    /// <summary>
    /// 各オブジェクトの設定
    /// </summary>
    private void settingObjects()
    {
        // クエストボタン
        GameObject questButton = GameObjectExtensions.SearchChild(gameObject, "GotoQuestButton");

        // Each lookup is null-checked, so a missing child or component just skips that decoration.
        if (questButton != null)
        {
            // 背景
            UI2DSprite backGround = questButton.GetComponent<UI2DSprite>();
            if (backGround != null)
            {
                // The sprite loads in a coroutine, and the lambda assigns it only when loading
                // finishes. Until then the button keeps whatever sprite it already had.
                StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UiAssetPath, GotoQuestButton, r => backGround.sprite2D = r));
            }

            // ラベル
            GameObject goLabel = questButton.SearchChild("Label");
            if (goLabel != null)
            {
                UILabel questLabel = goLabel.GetComponent<UILabel>();
                if (questLabel != null)
                {
                    questLabel.text = CommonText.Get("GoToQuest");
                }
            }
        }
    }

    /// <summary>
    /// Tipを表示する
    /// </summary>
    private void showTip() { }

    /// <summary>
    /// クエストの準備
    /// </summary>
    private void prepareQuest()
    {
        if (UserSelectQuestInfo.QuestType == QuestTypes.EventQuest)
        {
            prepareEventQuestAPIController = new PrepareEventQuestAPIController(userArea, userStage, userQuest, deckId, friendId, 0);
            // The result callback is set before StartApi, so it is in place whenever the response
            // arrives.
            prepareEventQuestAPIController.RequestMethod = resultCheckPrepareQuest;
            SingletonMonoBehaviour<WebApiController>.Instance.StartApi<PrepareEventQuestAPIResponse>(prepareEventQuestAPIController);
        }
        else
        {
            prepareQuestAPIController = new PrepareQuestAPIController(userArea, userStage, userQuest, deckId, friendId, 0);
            prepareQuestAPIController.RequestMethod = resultCheckPrepareQuest;
            SingletonMonoBehaviour<WebApiController>.Instance.StartApi<PrepareQuestAPIResponse>(prepareQuestAPIController);
        }
    }

    /// <summary>
    /// クエスト準備の結果確認してアクションする
    /// </summary>
    private void resultCheckPrepareQuest()
    {
        // The status is read from whichever controller prepareQuest created for the current quest
        // type, so QuestType must not change while the request is in flight.
        int status;
        if (UserSelectQuestInfo.QuestType == QuestTypes.EventQuest)
        {
            status = prepareEventQuestAPIController.STATUS;
            // The quest icon is refreshed from the response's event data before the status is
            // checked, so this happens for every status.
            SingletonMonoBehaviour<GeneralUIRootController>.Instance.RefreshDisplayQuestIcon(prepareEventQuestAPIController.MEVENT);
        }
        else
        {
            status = prepareQuestAPIController.STATUS;
            SingletonMonoBehaviour<GeneralUIRootController>.Instance.RefreshDisplayQuestIcon(prepareQuestAPIController.MEVENT);
        }
        // Per the case comments, 0 means success, 1 means not enough stamina and 2 means the event
        // has ended.
        switch (status)
        {
            case 0:
                // 正常
                startApi();
                break;
            case 1:
                // スタミナ不足
                UserModel userModel = new UserModel();
                // The message is formatted with the current stone count, for example "3" when the
                // user holds 3 stones.
                var coinMessage = CommonText.Get(MessageQuestMikuCoin, userModel.GetUserStone().ToString());
                // With any stones held (e.g. 3), the right button recovers stamina. With 0 it
                // opens StoneShop instead. In both dialogs, Cancel re-enables the Go button that
                // OnClickQuestStart disabled.
                if (userModel.GetUserStone() > 0)
                {
                    CommonDialogs.CreateDoubleButtonDialogMedium(CommonText.Get(MessageNonStamina), coinMessage, CommonText.Get("Cancel"), CommonText.Get("Recovery"), () => DeckViewInstance.EnableGoButton(), () => recoveryStamina());
                }
                else
                {
                    CommonDialogs.CreateDoubleButtonDialogMedium(CommonText.Get(MessageNonStamina), coinMessage, CommonText.Get("Cancel"), CommonText.Get("ItemBuy"), () => DeckViewInstance.EnableGoButton(), () => SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("StoneShop"));
                }
                userModel = null;
                break;
            case 2:
                // イベント期間終了
                CommonDialogs.CreateOneButtonDialogMedium(CommonText.Get("EndEvent"), CommonText.Get("OverTimeEvent"), CommonText.Get("OK"), () => SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("QuestAreaSelect"));
                break;
        }
    }

    /// <summary>
    /// クエストAPIが成功した時の共通処理
    /// </summary>
    public void apiResultEventQuest()
    {
        // シーン切り替えが完了したらクエスト選択時の情報をクリアする
        int clearValue = -1;
        // Every ID goes back to -1, matching UserSelectQuestInfo's initial values. QuestType and
        // AreaCharacterTypes are left as they are.
        UserSelectQuestInfo.SelectDeckId = clearValue;
        UserSelectQuestInfo.SelectFriendId = clearValue;
        UserSelectQuestInfo.SelectQuestId = clearValue;
        UserSelectQuestInfo.SelectStageId = clearValue;
        UserSelectQuestInfo.SelectAreaId = clearValue;
        UserSelectQuestInfo.SelectFriendCardData = null;
        UserSelectQuestInfo.AreaMusicClip = null;

        // 次のシーンへ移動
        SingletonMonoBehaviour<FadeSceneLoad>.Instance.LoadLevel("Quest", 0.5f);
    }

    /// <summary>
    /// クエストAPIが成功した時の共通処理
    /// </summary>
    public void apiResultQuest()
    {
        // Saved before the shared selection is cleared, so the next visit to this scene opens on
        // the deck just used.
        LastSelectedDeckId = deckId;
        // シーン切り替えが完了したらクエスト選択時の情報をクリアする
        int clearValue = -1;
        UserSelectQuestInfo.SelectDeckId = clearValue;
        UserSelectQuestInfo.SelectFriendId = clearValue;
        UserSelectQuestInfo.SelectQuestId = clearValue;
        UserSelectQuestInfo.SelectStageId = clearValue;
        UserSelectQuestInfo.SelectAreaId = clearValue;
        UserSelectQuestInfo.SelectFriendCardData = null;
        UserSelectQuestInfo.AreaMusicClip = null;

        // The scene change is delayed through moveToQuestScene so the start sound can play first.
        StartCoroutine(moveToQuestScene());
    }

    /// <summary>
    /// クエストに出るボタンが押された
    /// </summary>
    public void OnClickQuestStart()
    {
        // Disabled first so repeated taps cannot send a second request. Each early return
        // re-enables it through its dialog's close callback.
        DeckViewInstance.DisableGoButton();
        // 選択デッキID取得
        deckId = DeckControllerInstance.SelectDeckId;

        // A deck without a leader card cannot start a quest, so this is checked locally before any
        // request is sent.
        if (!DeckControllerInstance.DeckModelInstance.CheckExistDeckLeaderCard(deckId))
        {
            // リーダーカードがいない
            CommonDialogs.CreateOneButtonDialogMedium(string.Empty, CommonText.Get(NotExistDeckLeaderCardMessage), CommonText.Get(CloseButtonLabel), () => DeckViewInstance.EnableGoButton());
            return;
        }

        UserModel model = new UserModel();
        // The quest's cost is compared with the user's maximum stamina, not current stamina. A
        // quest costing 30 with a cap of 25 can never be afforded and is rejected here. A
        // shortfall in current stamina is reported later by the server as status 1.
        if (model != null && stamina > model.GetUserStaminaMax())
        {
            CommonDialogs.CreateOneButtonDialogMedium(CommonText.Get(MessageNonStamina), CommonText.Get(MessageUserStaminaError), CommonText.Get(CloseButtonLabel), () => DeckViewInstance.EnableGoButton());
            return;
        }

        // 進行情報一時テーブルを初期化
        QuestModel questModel = new QuestModel();
        // The temporary progress table is dropped before the prepare request, so a new quest does
        // not start with rows left over from an earlier run.
        questModel.DropTempTable();

        // deckId must be set before this call, because the prepare controllers take it as an
        // argument.
        prepareQuest();
    }

    /// <summary>
    /// クエストAPIを開始
    /// </summary>
    private void startApi()
    {
        // The cover blocks input while the start request runs. Nothing in this class turns it off,
        // because success leads to a scene change.
        SingletonMonoBehaviour<MainSceneController>.Instance.TurnOnCover();

        if (UserSelectQuestInfo.QuestType == QuestTypes.EventQuest)
        {
            // The IDs here come from UserSelectQuestInfo rather than from the copied fields.
            var startEventQuestAPIController = new StartEventQuestAPIController(UserSelectQuestInfo.SelectAreaId, UserSelectQuestInfo.SelectStageId, UserSelectQuestInfo.SelectQuestId, 0);
            // Both branches send success to apiResultQuest, which records the deck and plays the
            // start sound.
            startEventQuestAPIController.RequestMethod = apiResultQuest;
            SingletonMonoBehaviour<WebApiController>.Instance.StartApi<StartEventQuestAPIResponse>(startEventQuestAPIController);
        }
        else
        {
            startQuestAPIController = new StartQuestAPIController(UserSelectQuestInfo.SelectAreaId, UserSelectQuestInfo.SelectStageId, UserSelectQuestInfo.SelectQuestId, 0);
            startQuestAPIController.RequestMethod = apiResultQuest;
            SingletonMonoBehaviour<WebApiController>.Instance.StartApi<StartQuestAPIResponse>(startQuestAPIController);
        }
    }

    /// <summary>
    /// 回復ボタンが押されたときのスタミナ回復APIを呼び出す
    /// </summary>
    private void recoveryStamina()
    {
        // Shows the loading indicator while the recovery request runs. FinalizeScene turns it off
        // if the scene is left.
        SingletonMonoBehaviour<MainSceneController>.Instance.MainViewInstance.SetLoadIng(true);
        recoveryUserStaminaAPIController = new RecoveryUserStaminaAPIController(1);
        recoveryUserStaminaAPIController.RequestMethod = recoveryStaminaResult;
        SingletonMonoBehaviour<WebApiController>.Instance.StartApi<RecoveryUserStaminaAPIResponse>(recoveryUserStaminaAPIController);
    }

    /// <summary>
    /// 回復ボタンのAPIの結果処理
    /// </summary>
    private void recoveryStaminaResult()
    {
        // The local user status is updated only when the response carries one. Either way
        // prepareQuest is retried, so the server decides again whether the quest can start.
        if (recoveryUserStaminaAPIController.USTATUS != null)
        {
            UserModel userModel = new UserModel();
            userModel.SetLocalUserStatus(recoveryUserStaminaAPIController.USTATUS);
        }
        // After recovery, the flow re-enters at the prepare step, so resultCheckPrepareQuest can
        // show the stamina dialog again if stamina is still short.
        prepareQuest();
    }

    /// <summary>
    /// メモリ解放
    /// </summary>
    private IEnumerator releaseMemory()
    {
        // The flag is cleared first, so code polling isReleaseDone waits until both release steps
        // have run.
        isReleaseDone = false;
        // Each yield puts the next release step one frame later.
        yield return null;
        SingletonMonoBehaviour<MainSceneController>.Instance.Release();
        yield return null;
        Common.ReleaseMemory();
        isReleaseDone = true;
    }

    /// <summary>
    /// Moves to quest scene.
    /// </summary>
    /// <returns></returns>
    private IEnumerator moveToQuestScene()
    {
        // The BGM is stopped so the start sound plays alone. The 1.5 second wait lets it play
        // before the 0.5 second fade begins.
        SingletonMonoBehaviour<SoundPlayer>.Instance.BgmStop();
        SingletonMonoBehaviour<SoundPlayer>.Instance.SePlay(GotoQuestSoundName);
        yield return new WaitForSeconds(1.5f);
        SingletonMonoBehaviour<FadeSceneLoad>.Instance.LoadLevel("Quest", 0.5f);
    }

    /// <summary>
    /// デッキスワイプの変更
    /// </summary>
    private void deckSwipeEvent(DragInfo draginfo)
    {
        // A drag counts as a deck swipe when |delta.x| is at least 50 and |delta.y| is at most
        // 100. For example, dx = -60 with dy = 20 qualifies and moves to SelectDeckId + 1, while
        // dx = 60 moves to SelectDeckId - 1.
        const float MinMaxX = 50.0f;
        const float MinMaxY = 100.0f;
        if (draginfo.delta.x <= -MinMaxX || MinMaxX <= draginfo.delta.x)
        {
            if (-MinMaxY <= draginfo.delta.y && draginfo.delta.y <= MinMaxY)
            {
                // カメラからオブジェクトを見て
                Vector3 back = UnityEngine.Camera.main.ScreenToWorldPoint(draginfo.pos);
                // 指差したコライダーを探して
                var collider2d = UnityEngine.Physics2D.OverlapPoint(back);
                if (collider2d != null)
                {
                    // Only a swipe that starts over the collider named DeckFlickCollider changes
                    // the deck. Swipes elsewhere are ignored.
                    if (collider2d.gameObject.name == "DeckFlickCollider")
                    {
                        // デッキの変更
                        DeckViewInstance.ChangeDeck(draginfo.delta.x > 0 ? DeckControllerInstance.SelectDeckId - 1 : DeckControllerInstance.SelectDeckId + 1);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 衣装変更ボタンが押された
    /// </summary>
    public void OnClickCostumeChange()
    {
        // Leaves through the main scene controller. Nothing is saved here, so LastSelectedDeckId
        // keeps whatever value it already had.
        SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("CostumeChange");
    }

    /// <summary>
    /// 戻るボタンが押された時の処理
    /// </summary>
    public override void OnBackButtonClick()
    {
        // The guard blocks a second scene change while one is under way. It is cleared again when
        // ChangeScene returns false, so the button still works after a refused change.
        if (!isBackButton)
        {
            isBackButton = true;
            if (!SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("FriendList"))
            {
                isBackButton = false;
            }
        }
    }

    #region Deck Change

    /// <summary>
    /// デッキ切替ボタンのクリック時
    /// </summary>
    public void OnChangeDeckClick()
    {
        // 切り替えボタンによって対象のデッキを決める
        var buttonName = UIButton.current.name;
        // The button named ChangeLeft moves to the previous deck. Any other button name moves to
        // the next one. What happens past the first or last deck is left to ChangeDeck.
        DeckViewInstance.ChangeDeck(buttonName == "ChangeLeft" ? DeckControllerInstance.SelectDeckId - 1 : DeckControllerInstance.SelectDeckId + 1);
    }

    #endregion

    /// <summary>
    /// カードをロングタップしたとき
    /// </summary>
    /// <param name="cardSpriteComponent">カードスプライトコンポーネント</param>
    private void onCardSpriteLongTap(CardSpriteComponent cardSpriteComponent)
    {
        // Placeholder sprites with no card data are ignored.
        if (cardSpriteComponent != null && cardSpriteComponent.CardData != null)
        {
            // The current deck is saved before leaving, so onCardDetailBackButtonClick reloads
            // this scene on the same deck.
            LastSelectedDeckId = DeckControllerInstance.SelectDeckId;
            // The second argument is true only for cards the user owns.
            CardDetailSceneController.ShowCardDetail(cardSpriteComponent.CardData, cardSpriteComponent.CardData.OwnType == CardOwnType.Owning);
        }
    }

    /// <summary>
    /// カードの詳細画面から戻ってきたときに呼ばれるメソッド
    /// </summary>
    private void onCardDetailBackButtonClick()
    {
        // Reloads the whole scene, so InitializeScene runs again and restores the deck from
        // LastSelectedDeckId.
        SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("DeckSelect");
    }
}

/// <summary>
/// ユーザーが選択したクエストの情報
/// </summary>
public static class UserSelectQuestInfo
{
    /// <summary>
    /// 選択したエリアID
    /// </summary>
    public static int SelectAreaId = -1;

    /// <summary>
    /// 選択したステージID
    /// </summary>
    public static int SelectStageId = -1;

    /// <summary>
    /// 選択したクエストID
    /// </summary>
    public static int SelectQuestId = -1;

    /// <summary>
    /// 選択したフレンドID
    /// </summary>
    public static int SelectFriendId = -1;

    /// <summary>
    /// 選択したデッキ
    /// </summary>
    public static int SelectDeckId = -1;

    /// <summary>
    /// クエストの状態
    /// </summary>
    public static QuestTypes QuestType;

    /// <summary>
    /// 選択したフレンドカードのデータ
    /// </summary>
    public static UserCard SelectFriendCardData;

    /// <summary>
    /// クエスト用のエリアの楽曲アセット
    /// </summary>
    public static AudioClip AreaMusicClip;

    /// <summary>
    /// エリアのスキル補正の対象キャラ配列
    /// </summary>
    public static CharacterType[] AreaCharacterTypes;

    // version B's quest screens also keep these
    public static int SelectQuestSubId;
    public static int SelectQuestMapId;
    public static int TIMEZONE;
    public static int FirstUserId;
    public static int UserRaidBossId;
    public static string sStartVoice;
    public static string SelectMusicAssetPath;
    public static string SelectMusicAssetFileName;
    public static string SelectSeAssetPath;
    public static string SelectSeAssetFileName;
}
