/*
 * Builds each shared dialog from a prefab under Resources. Every factory instantiates the prefab,
 * renames the copy, activates it or gives it a chosen visibility, looks up the controller
 * component and hands it labels and callbacks. The short overloads forward to the longest one with
 * defaults such as null callbacks, empty labels and visible or masked set to true. Registration
 * with the DialogManager and the opening animation are not done here. They come from the dialog's
 * own Awake during instantiation, where the controller derives from BaseDialog as
 * AdvanceDialogController does.
 */
namespace BrireFen.Dialog {
    using UnityEngine;
    using System.Collections.Generic;
    using BrireFen.WebApi;
    using System;

    public static class CommonDialogs {
        //-------------------- 共通ダイアログのパス -----------------------
        const string Path_WebViewDialogPrefab = "BrireFen/Common/Dialogs/WebViewDialog";

        const string Path_RewardDialogLargePrefab = "BrireFen/Common/Dialogs/RewardDialog_L";
        const string Path_RewardDialogMediumPrefab = "BrireFen/Common/Dialogs/RewardDialog_M";

        const string Path_GachaDialogPrefab = "BrireFen/Common/Dialogs/GachaDialog_L";
        const string Path_AdvanceDialogPrefab = "BrireFen/Common/Dialogs/AdvanceDialog_L";
        const string Path_BasicDialogPrefab = "BrireFen/Common/Dialogs/BasicDialog_M";

        const string Path_ConnectionDialogPrefab = "BrireFen/Common/Dialogs/ConnectionDialog";

        const string Path_LoginBonusDialogPrefab = "BrireFen/Common/Dialogs/LoginBonusDialog_L";
        const string Path_RookieBonusDialogPrefab = "BrireFen/Common/Dialogs/RookieBonusDialog_L";

        //-------------------WebViewDialog-------------------
        public static void CreateWebViewDialog(string webViewUrl) {
            // Forwards with no button callback.
            CreateWebViewDialog(webViewUrl, null);
        }
        /// <summary>
        /// Webビューを表示するダイアログを生成します.
        /// </summary>
        public static void CreateWebViewDialog(string webViewUrl, EventDelegate.Callback buttonEvent) {
            /* 生成処理 */
            var loadDialogObj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(Path_WebViewDialogPrefab));
            // The copy is renamed so it does not keep Unity's "(Clone)" suffix.
            loadDialogObj.name = "WebViewDialog";

            /* DialogManagerに入れる処理 */
            var dialogManagerObj = GameObject.Find("DialogManager");
            // GameObject.Find matches the name DialogManager.Awake assigns. If no active manager
            // exists yet, the anchoring below is skipped and the widget keeps the anchors from its
            // prefab.
            if(dialogManagerObj != null) {
                // The widget's left edge is anchored to the manager's left edge (relative 0) and
                // its right edge to the manager's right edge (relative 1), both with zero pixel
                // offset. This stretches the dialog to the manager's full width and leaves the
                // vertical anchors untouched.
                var sprite = loadDialogObj.GetComponent<UIWidget>();
                sprite.leftAnchor.target = dialogManagerObj.transform;
                sprite.leftAnchor.relative = 0;
                sprite.leftAnchor.absolute = 0;
                sprite.rightAnchor.target = dialogManagerObj.transform;
                sprite.rightAnchor.relative = 1;
                sprite.rightAnchor.absolute = 0;
                // Resetting and then updating the anchors makes the new targets take effect
                // straight away.
                sprite.ResetAnchors();
                sprite.UpdateAnchors();
            }

            loadDialogObj.SetActive(true);
            var webViewDialogController = loadDialogObj.GetComponent<WebViewDialogController>();
            // The URL and callback are passed on as given; the one-argument overload passes a null
            // callback.
            webViewDialogController.InitWebViewDialog(webViewUrl, buttonEvent);
        }

        //--------------------リワードダイアログ-------------------
        public static RewardDialogController CreateRewardDialogMedium(List<L_REWARD> lRewardList) {
            var loadDialogObj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(Path_RewardDialogMediumPrefab));
            loadDialogObj.name = "RewardDialog_M";
            loadDialogObj.SetActive(true);
            var rewardDialogController = loadDialogObj.GetComponent<RewardDialogController>();
            // Both reward sizes use the same RewardDialogController setup and differ only in the
            // prefab loaded and the object name.
            rewardDialogController.InitScrollViewDialog(lRewardList);
            return rewardDialogController;
        }

        public static RewardDialogController CreateRewardDialogLarge(List<L_REWARD> lRewardList) {
            var loadDialogObj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(Path_RewardDialogLargePrefab));
            loadDialogObj.name = "RewardDialog_L";
            loadDialogObj.SetActive(true);
            var rewardDialogController = loadDialogObj.GetComponent<RewardDialogController>();
            rewardDialogController.InitScrollViewDialog(lRewardList);
            return rewardDialogController;
        }

        //--------------------アドバンスダイアログ(LARGE)-------------------

        [Obsolete("このダイアログは未完成です.")]
        public static AdvanceDialogController CreateAdvanceDialogLarge(GameObject replaceContentObj) {
            // Defaults are visible, an empty title, an empty button label and no center button
            // event.
            return CreateAdvanceDialogLarge(replaceContentObj, true, string.Empty, string.Empty, null);
        }

        [Obsolete("このダイアログは未完成です.")]
        public static AdvanceDialogController CreateAdvanceDialogLarge(GameObject replaceContentObj, bool defaultVisible) {
            return CreateAdvanceDialogLarge(replaceContentObj, defaultVisible, string.Empty, string.Empty, null);
        }

        [Obsolete("このダイアログは未完成です.")]
        public static AdvanceDialogController CreateAdvanceDialogLarge(GameObject replaceContentObj, string titlelabel, string centerButtonLabel, EventDelegate.Callback centerButtonEvent) {
            return CreateAdvanceDialogLarge(replaceContentObj, true, titlelabel, centerButtonLabel, centerButtonEvent);
        }

        [Obsolete("このダイアログは未完成です.")]
        public static AdvanceDialogController CreateAdvanceDialogLarge(GameObject replaceContentObj, bool defaultVisible, string titlelabel, string buttonLabel, EventDelegate.Callback centerButtonEvent) {
            var loadDialogObj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(Path_AdvanceDialogPrefab));
            string dialogName = @"AdvanceDialog";
            loadDialogObj.name = dialogName;
            loadDialogObj.SetActive(defaultVisible);
            var advanceDialogController = loadDialogObj.GetComponent<AdvanceDialogController>();
            // Content replacement starts first as a coroutine. The title and label are set right
            // after it, before that coroutine has necessarily finished.
            advanceDialogController.InitAdvanceDialog( replaceContentObj );
            advanceDialogController.SetTitleLabel( titlelabel );
            advanceDialogController.SetCenterButtonLabel( buttonLabel );
            // Without a callback this method attaches no click handler to the center button.
            if (centerButtonEvent != null) {
                advanceDialogController.SetCenterButtonEvent( centerButtonEvent );
            }
            return advanceDialogController;
        }

        //--------------------メッセージダイアログ-------------------
        public static BasicDialogController CreateMessageDialogMedium(string titleLabel, string messageLabel) {
            // turnOnMask defaults to true.
            return CreateMessageDialogMedium(titleLabel, messageLabel, true);
        }

        public static BasicDialogController CreateMessageDialogMedium(string titleLabel, string messageLabel, bool turnOnMask) {
            var loadDialogObj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(Path_BasicDialogPrefab));
            loadDialogObj.name = "BasicDialog(Message)";
            loadDialogObj.SetActive(true);
            var messageDialogController = loadDialogObj.GetComponent<BasicDialogController>();
            // turnOnMask is forwarded unchanged, and BasicDialogController decides what it
            // controls.
            messageDialogController.InitMessageDialog(titleLabel, messageLabel, turnOnMask);
            return messageDialogController;
        }

        //-------------------- BasicDialog(One) -------------------
        public static BasicDialogController CreateOneButtonDialogMedium(string titleLabel, string messageLabel, string centerButtonLabel) {
            return CreateOneButtonDialogMedium(titleLabel, messageLabel, centerButtonLabel, null);
        }

        public static BasicDialogController CreateOneButtonDialogMedium(string titleLabel, string messageLabel, string centerButtonLabel, EventDelegate.Callback centerButtonEvent) {
            // The message, one, two and three button variants all load the same BasicDialog_M
            // prefab. They differ only in the object name and in which Init method configures the
            // controller.
            var loadDialogObj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(Path_BasicDialogPrefab));
            loadDialogObj.name = "BasicDialog(OneButton)";
            loadDialogObj.SetActive(true);
            var messageDialogController = loadDialogObj.GetComponent<BasicDialogController>();
            messageDialogController.InitOneButtonDialog(titleLabel, messageLabel, centerButtonLabel, centerButtonEvent);
            return messageDialogController;
        }
        //-------------------- BasicDialog(Two) -------------------
        public static BasicDialogController CreateDoubleButtonDialogMedium(string titleLabel, string messageLabel, string leftButtonLabel, string rightButtonLabel) {
            // Both button callbacks default to null.
            return CreateDoubleButtonDialogMedium(titleLabel, messageLabel, leftButtonLabel, rightButtonLabel, null, null);
        }

        public static BasicDialogController CreateDoubleButtonDialogMedium(string titleLabel, string messageLabel, string leftButtonLabel, string rightButtonLabel, EventDelegate.Callback leftButtonEvent, EventDelegate.Callback rightButtonEvent) {
            var loadDialogObj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(Path_BasicDialogPrefab));
            loadDialogObj.name = "BasicDialog(DoubleButton)";
            loadDialogObj.SetActive(true);
            var messageDialogController = loadDialogObj.GetComponent<BasicDialogController>();
            // Labels and callbacks are forwarded in left-then-right order.
            messageDialogController.InitDoubleButtonDialog(titleLabel, messageLabel, leftButtonLabel, rightButtonLabel, leftButtonEvent, rightButtonEvent);

            return messageDialogController;
        }

        //-------------------- BasicDialog(Three) -------------------
        [Obsolete("このダイアログを使う場所がない為,仮作成の状態です.必ず動作確認をしてから利用して下さい.")]
        public static void CreateTripleButtonDialogMedium(string titleLabel, string messageLabel, string centerButtonLabel, string leftButtonLabel, string rightButtonLabel) {
            // All three button callbacks default to null.
            CreateTripleButtonDialogMedium(titleLabel, messageLabel, centerButtonLabel, leftButtonLabel, rightButtonLabel, null, null, null);
        }

        [Obsolete("このダイアログを使う場所がない為,仮作成の状態です.必ず動作確認をしてから利用して下さい.")]
        public static void CreateTripleButtonDialogMedium(string titleLabel, string messageLabel, string centerButtonLabel, string leftButtonLabel, string rightButtonLabel, EventDelegate.Callback centerButtonEvent, EventDelegate.Callback leftButtonEvent, EventDelegate.Callback rightButtonEvent) {
            var loadDialogObj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(Path_BasicDialogPrefab));
            loadDialogObj.name = "BasicDialog(TripleButton)";
            loadDialogObj.SetActive(true);
            var messageDialogController = loadDialogObj.GetComponent<BasicDialogController>();
            // Unlike the other basic variants, this one returns no controller, so the caller
            // cannot adjust the dialog afterwards.
            messageDialogController.InitTripleButtonDialog(titleLabel, messageLabel, centerButtonLabel, leftButtonLabel, rightButtonLabel, centerButtonEvent, leftButtonEvent, rightButtonEvent);
        }

        //--------------------ガチャダイアログ-------------------
        public static GachaDialogController CreateGachaDialogLarge() {
            var loadDialogObj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(Path_GachaDialogPrefab));
            loadDialogObj.name = "GachaDialog";
            loadDialogObj.SetActive(true);
            var gachaDialogController = loadDialogObj.GetComponent<GachaDialogController>();
            // The gacha dialog takes no parameters and is configured entirely by its controller's
            // InitGachaDialog.
            gachaDialogController.InitGachaDialog();

            return gachaDialogController;
        }

        //--------------------ログインボーナスダイアログ-------------------
        /// <summary>
        /// LoginModel.CheckLoginBonusAPI の結果を表示します (表示後にAPIデータはクリアされます).
        /// </summary>
        public static LoginBonusDialogController CreateLoginBonusDialog(EventDelegate.Callback okButtonEvent) {
            return createBonusDialog<LoginBonusDialogController>(Path_LoginBonusDialogPrefab, "LoginBonusDialog", okButtonEvent);
        }

        /// <summary>
        /// LoginModel.CheckRookieBonusAPI の結果を表示します.
        /// </summary>
        public static LoginBonusDialogController CreateRookieBonusDialog(EventDelegate.Callback okButtonEvent) {
            // The helper is instantiated with RookieBonusDialogController but returned as
            // LoginBonusDialogController, which the generic constraint requires it to derive from.
            return createBonusDialog<RookieBonusDialogController>(Path_RookieBonusDialogPrefab, "RookieBonusDialog", okButtonEvent);
        }

        /// <summary>
        /// Shared by both bonus dialogs. T selects which controller component is fetched from the
        /// prefab copy, InitDialog runs before the OK callback is attached, and the controller is
        /// returned typed as T.
        /// </summary>
        static T createBonusDialog<T>(string path, string dialogName, EventDelegate.Callback okButtonEvent) where T : LoginBonusDialogController {
            var loadDialogObj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(path));
            loadDialogObj.name = dialogName;
            loadDialogObj.SetActive(true);
            var bonusDialogController = loadDialogObj.GetComponent<T>();
            bonusDialogController.InitDialog();
            bonusDialogController.SetOkButtonEvent(okButtonEvent);
            return bonusDialogController;
        }

        //-------------------- COnncetionDialog -------------------
        public static GameObject CreateConnectionDialog() {
            // Defaults to a connection dialog that starts active.
            return CreateConnectionDialog(true);
        }

        /// <summary>
        /// ConnectionDialogを生成
        /// </summary>
        /// <param name="turnOnMask">
        /// Trueの時は表示状態、Falseの時は非表示状態で生成されます.
        /// </param>
        public static GameObject CreateConnectionDialog(bool turnOnMask) {
            var loadConnectObj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(Path_ConnectionDialogPrefab));
            loadConnectObj.name = "ConnectionDialog";
            // turnOnMask only decides whether the new object starts active. No controller is
            // initialised, and the caller gets the raw GameObject to show, hide or destroy.
            loadConnectObj.SetActive(turnOnMask);
            return loadConnectObj;
        }
    }
}
