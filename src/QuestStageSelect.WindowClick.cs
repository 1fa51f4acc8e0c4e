/*
 * Routes every button press from this page's child dialogs to one handler that picks its case by
 * the dialog GameObject's name; it also holds the quest-start error codes and the sprite names the
 * page uses. Each case closes the top window through closeWindow(0). It then either moves on or
 * returns to the stage list by restarting the SetAvatarActive coroutine. Moving on can mean the
 * title scene, another Home page, a stamina recovery call or the quest start. Cases that switch
 * Home pages call changePage on the parent Home and set ePhase to ACT_OUT so this page plays its
 * exit animation. Most cases end by re-enabling the footer buttons when a Footer exists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// クエスト選択画面用、バトル開始ページ
/// [Quest/QuestStageSelect.prefab]にアタッチされているスクリプト
/// </summary>
public partial class QuestStageSelect : PageBase
{
    //クエスト開始エラーコード
    private enum E_QUEST_STAGE_SELECT_ERROR_CODE {
        /// <summary>
        /// Negative codes naming which master lookup failed during a quest start. The master-data
        /// failures use -10 to -13, while the area lookup failure uses -40000.
        /// </summary>
        GetEventMissionError          = -10       //イベントミッションマスタ取得エラー
        ,GetMasterEventQuestError     = -11       //イベントクエストマスタ取得エラー
        ,GetMasterQuestError          = -12       //シナリオクエストマスタ取得エラー
        ,GetMasterQuestFindError      = -13       //シナリオクエストマスタがみつからないエラー
        ,GetQuestDetailFromAreaIdError = -40000    //クエスト帯マスタの取得に失敗
    };

    /// <summary>
    /// すべての子ウィンドウのボタンメッセージの送り先。
    /// 下記に定義されていないGameObject名の場合は自ウィンドウを閉じる
    /// </summary>
    /// <param name="go">イベント発生ゲームオブジェクト</param>
    /// <param name="eBtnType">
    /// ・ユーザーが押したボタンのタイプを指定してください
    /// ・OKだけのウィンドウの場合、E_BTN_TYPE.ONEを指定してください
    /// ・Yes / No のウィンドウの場合、Yesにあたるボタンが押されたらE_BTN_TYPE.ONEを
    /// 　Noなら E_BTN_TYPE.TWOを渡してください
    /// </param>
    private void onWindowClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType){
        // The footer is looked up by its scene name on every click. Each later use checks it for
        // null before calling setButtonEnable(true).
        Footer ftr =  GameObject.Find("Footer").GetComponent<Footer>() as Footer;
        switch (go.name){
            case "Win_Error":
                // This is the fatal-error path: the window closes and the title scene is loaded.
                // Unlike most cases, the footer is not re-enabled here.
                Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");

                //ウィンドウを消す
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);

                //タイトル画面へ遷移
                Singleton<MC_GameMain>.getInstance.changeScene(MC_GameMain.E_SCENE.TITLE);
                break;
            case "Win_Quest_Error":
                // The flag is cleared before anything else, so it no longer reads true once this
                // dialog is dismissed. The page then leaves for area select instead of returning
                // to the stage list.
                isQuestErrorDialog = false;
                Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");

                //ウィンドウを閉じる
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                // Page switching belongs to the parent Home. changePage picks area select, and
                // then ePhase = ACT_OUT starts this page's exit.
                Home owner = base.GetComponentInParent<Home>();
                owner.changePage(Home.E_PAGE.QUEST_AREA_SELECT, null);

                //退場アニメを開始
                ePhase = E_PHASE.ACT_OUT;
                if (ftr != null) {
                    ftr.setButtonEnable(true);
                }
                break;
            case "Win_QuestConfirm":
                //ウィンドウを消す
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);

                //YESボタンが押されたら
                if(eBtnType == MC_WindowMng.E_BTN_TYPE.ONE){
                    // Stamina is checked again at confirm time against the first U_STATUS record.
                    // For example, STM 8 against staminause 10 opens the stamina-lack window. STM
                    // 10 against 10 passes the check and starts the quest through
                    // OnClickQuestImage.
                    List<U_STATUS> uStatus = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>() as List<U_STATUS>;
                    if (uStatus[0].STM < staminause) {
                        StartCoroutine(OpenStaminaLackWindow(true));
                        
                    } else {
                        StartCoroutine(OnClickQuestImage());
                    }
                //NOボタンが押されたら
                }else{
                    // On No, isTap is reset to false and SetAvatarActive is restarted, which
                    // returns control to the stage list. The footer is not touched in either
                    // branch of this case.
                    isTap = false;
                    StartCoroutine(SetAvatarActive());
                }
                break;
            case "Win_Stm_Lack_Recovery":
                // On Yes, this window is not closed here; control passes straight to
                // RecoveryUserStaminaAPI. Only the No branch calls closeWindow(0). The footer is
                // re-enabled after either branch.
                if(eBtnType == MC_WindowMng.E_BTN_TYPE.ONE){
                    this.RecoveryUserStaminaAPI();

                //NOボタンが押されたら
                }else{
                    //ウィンドウを消す
                    Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                    // Declining recovery discards the locally stored quest data for the pending
                    // start before the list is restored.
                    MC_BattleMaster.removeQuestLocalData();
                    StartCoroutine(SetAvatarActive());
                }

                if (ftr != null) {
                    ftr.setButtonEnable(true);
                }
                break;
			case "Win_Stm_Lack_RecoveryFriend":
				// Same shape as the plain recovery case, except Yes calls
				// RecoveryUserStaminaAPIFriend. Its No branch also resets isTap, which the plain
				// recovery No branch does not.
				if(eBtnType == MC_WindowMng.E_BTN_TYPE.ONE){
					//Yesボタン
					RecoveryUserStaminaAPIFriend();
				}
				else{
					//NOボタン
					isTap = false;
					//ウィンドウを消す
					Singleton<MC_WindowMng>.getInstance.closeWindow(0);

					// Local quest data is dropped here too, so declining this path leaves no
					// pending quest behind.
					MC_BattleMaster.removeQuestLocalData();

					StartCoroutine(SetAvatarActive());
				}

				if (ftr != null) {
					ftr.setButtonEnable(true);
				}
				break;
			case "Win_Stm_Lack_Shop":
				//Yesボタンが押されたら
				if(eBtnType == MC_WindowMng.E_BTN_TYPE.ONE){
					//ウィンドウを消す
					Singleton<MC_WindowMng>.getInstance.closeWindow(0);

					// On Yes, the shop page is opened through the parent Home and the exit
					// animation begins. On No, isTap is reset, local quest data is removed and the
					// list comes back. The footer is re-enabled either way.
					Home ownerSpark = base.GetComponentInParent<Home>();
					ownerSpark.changePage(Home.E_PAGE.MIKUCOIN_SHOP, null);

					//退場アニメを開始
					ePhase = E_PHASE.ACT_OUT;
				}
				//NOボタンが押されたら
				else{
					isTap = false;
					//ウィンドウを消す
					Singleton<MC_WindowMng>.getInstance.closeWindow(0);

					MC_BattleMaster.removeQuestLocalData();

					StartCoroutine(SetAvatarActive());
				}

				if (ftr != null) {
					ftr.setButtonEnable(true);
				}
				break;
            case "Win_Difference_Chara":
                //ウィンドウを消す
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);

                //YESボタンが押されたら
                if(eBtnType == MC_WindowMng.E_BTN_TYPE.ONE){
                    // On Yes, the quest start continues through prepareQuest with the current
                    // character. On No, the character change page opens with an exit animation.
                    // Only the No branch re-enables the footer.
                    prepareQuest();

                //NOボタンが押されたら
                }else{
                    Home ownerCharacter = base.GetComponentInParent<Home>();
                    ownerCharacter.changePage(Home.E_PAGE.AVATAR_CHARACTER_CHANGE, null);

                    //退場アニメを開始
                    ePhase = E_PHASE.ACT_OUT;

                    if (ftr != null) {
                        ftr.setButtonEnable(true);
                    }
                }
                break;
            // A failed quest start closes its window, gives back the footer and restores the list.
            // Unlike the stamina-lack No branches, no local quest data is removed here.
            case "Win_ErrorQuestStart":
                //ウィンドウを消す
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                
                if (ftr != null) {
                    ftr.setButtonEnable(true);
                }

                StartCoroutine(SetAvatarActive());
                break;
            // This case matches the MessageQuestLimitTitle constant rather than a literal name.
            // Yes leaves for area select with the exit animation. No only closes the dialog and
            // restores the list.
            case MessageQuestLimitTitle:
                //Yesボタンが押されたら
                if(eBtnType == MC_WindowMng.E_BTN_TYPE.ONE){
                    //ウィンドウを消す
                    Singleton<MC_WindowMng>.getInstance.closeWindow(0);

                    Home ownerQuest01 = base.GetComponentInParent<Home>();
                    ownerQuest01.changePage(Home.E_PAGE.QUEST_AREA_SELECT, null);

                    //退場アニメを開始
                    ePhase = E_PHASE.ACT_OUT;

                //NOボタンが押されたら
                }else{
                    //ウィンドウを消す
                    Singleton<MC_WindowMng>.getInstance.closeWindow(0);

                    StartCoroutine(SetAvatarActive());
                }

                if (ftr != null) {
                    ftr.setButtonEnable(true);
                }
                break;
            // Handled exactly like the quest-limit case: Yes goes to area select and No returns to
            // the list, with the footer re-enabled after both.
            case "Win_EndEvent":
                //Yesボタンが押されたら
                if(eBtnType == MC_WindowMng.E_BTN_TYPE.ONE){
                    //ウィンドウを消す
                    Singleton<MC_WindowMng>.getInstance.closeWindow(0);

                    Home ownerQuest02 = base.GetComponentInParent<Home>();
                    ownerQuest02.changePage(Home.E_PAGE.QUEST_AREA_SELECT, null);

                    //退場アニメを開始
                    ePhase = E_PHASE.ACT_OUT;

                //NOボタンが押されたら
                }else{
                    //ウィンドウを消す
                    Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                    StartCoroutine(SetAvatarActive());
                }
                if (ftr != null) {
                    ftr.setButtonEnable(true);
                }
                break;
            // Same Yes/No handling as the other limit dialogs: area select on Yes, back to the
            // stage list on No.
            case "Message_QuestLimitNg":
                //Yesボタンが押されたら
                if(eBtnType == MC_WindowMng.E_BTN_TYPE.ONE){
                    //ウィンドウを消す
                    Singleton<MC_WindowMng>.getInstance.closeWindow(0);

                    Home ownerQuest03 = base.GetComponentInParent<Home>();
                    ownerQuest03.changePage(Home.E_PAGE.QUEST_AREA_SELECT, null);

                    //退場アニメを開始
                    ePhase = E_PHASE.ACT_OUT;

                //NOボタンが押されたら
                }else{
                    //ウィンドウを消す
                    Singleton<MC_WindowMng>.getInstance.closeWindow(0);

                    StartCoroutine(SetAvatarActive());
                }

                if (ftr != null) {
                    ftr.setButtonEnable(true);
                }
                break;
            // This daily-limit dialog follows the same pattern. Yes goes to area select with
            // ACT_OUT, and No restores the list.
            case "Message_QuestOneDayLimitNg":
                //Yesボタンが押されたら
                if(eBtnType == MC_WindowMng.E_BTN_TYPE.ONE){
                    //ウィンドウを消す
                    Singleton<MC_WindowMng>.getInstance.closeWindow(0);

                    Home ownerQuest04 = base.GetComponentInParent<Home>();
                    ownerQuest04.changePage(Home.E_PAGE.QUEST_AREA_SELECT, null);

                    //退場アニメを開始
                    ePhase = E_PHASE.ACT_OUT;

                //NOボタンが押されたら
                }else{
                    //ウィンドウを消す
                    Singleton<MC_WindowMng>.getInstance.closeWindow(0);

                    StartCoroutine(SetAvatarActive());
                }

                if (ftr != null) {
                    ftr.setButtonEnable(true);
                }
                break;
            // Only closes the dialog, restores the list and re-enables the footer. No isTap or
            // local quest data is touched.
            case "Win_ErrorStamina":
                //ウィンドウを消す
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                StartCoroutine(SetAvatarActive());

                if (ftr != null) {
                    ftr.setButtonEnable(true);
                }
                break;
            // Any dialog name not listed above gets the same close, SetAvatarActive and footer
            // re-enable sequence as the plain error cases.
            default:
                //ウィンドウを消す
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                StartCoroutine(SetAvatarActive());
                
                if (ftr != null) {
                    ftr.setButtonEnable(true);
                }
                break;
        }
    }

    /// <summary>
    /// QuestDetailで使用する、「Sprite名」
    /// </summary>
    private struct ResourceName
    {
        /// \brief QuestSelect用ステージ番号ウィンドウの背景
        public const string StageBackground = "QuestSelect_StageNumber_Background";
        /// \brief EventQuestSelect用ステージ番号ウィンドウの背景
        public const string EventBackground = "EventQuestSelect_StageNumber_Background";
        /// \brief 未クリア
        public const string QuestSelectUnlockMark = "QuestSelect_lock";
        /// \brief new
        public const string QuestSelectNewMark = "QuestSelect_Text_New";
        /// \brief clear
        public const string QuestSelectClearMark = "QuestSelect_Text_Clear";
        /// \brief ExtraStage
        public const string QuestSelectSpecialMark = "QuestSelect_Text_ExtraStage";
        /// \brief ステージ番号(番号以外の文字列)
        public const string QuestSelectStageNumber = "QuestSelect_StageNumber_";
        /// \brief リザルトページ用ドロップ画像の背景
        public const string QuestAcquireBackground = "Quest_Acquire_Background";
        /// \brief Itemドロップあり
        public const string QuestAcquireTreasureOn = "Quest_AcquireItem_On";
        /// \brief Itemドロップなし
        public const string QuestAcquireTreasureOff = "Quest_AcquireItem_Off";
        /// \brief 楽譜ドロップあり
        public const string QuestAcquireNoteOn = "Quest_AcquireNote_On";
        /// \brief 楽譜ドロップなし
        public const string QuestAcquireNoteOff = "Quest_AcquireNote_Off";
        /// \brief 決定済み
        public const string CheckIcon = "Sort_Checker";
        /// \brief 詳細ページ用カード背景
        public const string CardDetailBackground = "_UI_WhitePanel_Tall";
        /// \brief 覚醒ロック
        public const string CostumeRecycleIconLock = "Costume_Recycle_Icon_Lock";
        /// \brief 覚醒+覚醒解放
        public const string CostumeDetailUnlock = "Costume_Detail_Unlock";
        /// \brief ポップアップ共通: 確認ポップアップ yesボタン
        public const string UIDialogSButtonYes = "_UI_Title_Button";
        /// \brief ポップアップ共通: 確認ポップアップ noボタン
        public const string UIDialogSButton_No = "_UI_Title_Button_2";
        /// \brief カードの売却画面 画像:数値の入っている枠
        public const string CostumeRecycleBackground = "_UI_Number_Background";
        /// \brief デッキ編集 準備編成 デッキを図にした時の底になる板上の画像(プレイスフォルダー)
        public const string CardDeckFormationDeckStatus = "Card_Detail_Background_Cost";
        /// \brief Dialog系:checkItem:UI系dialog背景 「_UI_Dialog_S_Background」
        public const string UIDialogSBackground = "_UI_Dialog_S_Background";
        /// \brief BlankWhite
        public const string BlankWhite = "_Blank_White";
        /// \brief カードの影
        public const string CardShadowResourceFileName = "_UI_CardShadow";
        /// \brief 初心者ガイド画面 ミクアイコン
        public const string MikuIcon = "icon_miku.png";
        /// \brief 初心者ガイド画面 カイトアイコン
        public const string KaitoIcon = "icon_kaito.png";
        /// \brief 初心者ガイド画面 レンアイコン
        public const string LenIcon = "icon_len.png";
        /// \brief 初心者ガイド画面 ルカアイコン
        public const string LukaIcon = "icon_luka.png";
        /// \brief 初心者ガイド画面 メイコアイコン
        public const string MeikoIcon = "icon_meiko.png";
        /// \brief 初心者ガイド画面 リンアイコン
        public const string RinIcon = "icon_rin.png";
        /// \brief キャラ確認ダイアログ ミクアイコン
        public const string MikuConfirmIcon = "quest_chara_icon_miku";
        /// \brief キャラ確認ダイアログ カイトアイコン
        public const string KaitoConfirmIcon = "quest_chara_icon_kaito";
        /// \brief キャラ確認ダイアログ レンアイコン
        public const string LenConfirmIcon = "quest_chara_icon_len";
        /// \brief キャラ確認ダイアログ ルカアイコン
        public const string LukaConfirmIcon = "quest_chara_icon_luka";
        /// \brief キャラ確認ダイアログ メイコアイコン
        public const string MeikoConfirmIcon = "quest_chara_icon_meiko";
        /// \brief キャラ確認ダイアログ リンアイコン
        public const string RinConfirmIcon = "quest_chara_icon_rin";
        /// \brief ゲストアイコン
        public const string FriendIcon = "Card_SelectDeck_Friend";
        /// \brief 一言コメントの背景
        public const string BubbleUserComment = "Bubble_UserComment";
        /// \brief メロディストーリー用背景
        public const string MelopyBackground = "mero_text_bg";
    }
}
