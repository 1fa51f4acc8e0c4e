/*
 * Shows a one-button notice for a reserved present. Awake caches the title, item image, message
 * and OK button text objects. setParam fills them from a parameter dictionary, optionally loading
 * the item image from an asset bundle, and stores sound and Escape settings. Closing plays a fixed
 * OK sound, tells the Home object through _onClosePresentReserved, then closes the window.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class MC_WinPresentReserved : MC_WinBase
{
    /// <summary>メニュー種別</summary>
    public enum E_MENU_TYPE
    {
        FRIEND,                     // フレンド
        BGM_SETTING,                // BGM設定
        SETTING,                    // 設定
        PERFORMANCE_SETTING,        // パフォーマンス設定
        PROFILE,                    // プロフィール
        TRANSFER,                   // 引き継ぎ
        HELP,                       // ヘルプ
        CAMPAIGN,                   // キャンペーン
        PURCHASE_HISTORY,           // 購入履歴
        POLICY,                     // 利用規約・プライバシーポリシー
        INQUIRY,                    // お問い合わせ
        CREDIT,                     // クレジット
        TITLE,                      // タイトルに戻る
    }

    // ダイアログ用ゲームオブジェクト
    private GameObject goDialogTitle;
    private GameObject goItemImg;
    private GameObject goPresentMessage;
    private GameObject goDialogText;
    private GameObject goOkBtn;

    // UI パーツアセットバンドル
    private const string UIAssetPath = "uiparts";

    // Awake
    private void Awake()
    {
        // ゲームオブジェクト配置
        goDialogTitle = this.gameObject.transform.Find("MenuDialog/Title/Text").gameObject;
        // Each path must exist under this window, because Transform.Find returns null and the
        // .gameObject access would then throw; setParam uses these cached objects, so Awake has to
        // run first.
        goItemImg = this.gameObject.transform.Find("MenuDialog/ItemImg").gameObject;
        goPresentMessage = this.gameObject.transform.Find("MenuDialog/PresentMessage/Text").gameObject;
        goDialogText = this.gameObject.transform.Find("MenuDialog/DialogMessage/Text").gameObject;
        goOkBtn = this.gameObject.transform.Find("MenuDialog/OKBtn/Text").gameObject;
    }
    /// <summary>
    /// パラメータをセットする（オーバーライド）
    /// </summary>
    /// <param name="dicParam">パラメータ辞書</param>
    public override void setParam(Dictionary<string, string> dicParam)
    {
        if (dicParam != null)
        {
            // Title and body text are set only when their keys are present; otherwise the prefab's
            // text stays.
            if (dicParam.ContainsKey("DialogTitle"))
            {
                goDialogTitle.GetComponent<Text>().text = dicParam["DialogTitle"];
            }
            if (dicParam.ContainsKey("DialogText"))
            {
                goDialogText.GetComponent<Text>().text = dicParam["DialogText"];
            }
            // アセットバンドル読み込み
            AssetBundle nowLoadAssetBundle = null;
            Sprite nowLoadAssetSprite = null;

            // The image is replaced only when both AssetPath and AssetName are given; both are
            // lowercased and the name gets ".png", so AssetPath "Items" with AssetName "Gem01"
            // loads "gem01.png" from the "items" bundle.
            if (dicParam.ContainsKey("AssetPath") && dicParam.ContainsKey("AssetName"))
            {
                // Both values are written to the Unity console before loading.
                Debug.Log(((string)dicParam["AssetPath"]).ToString());
                Debug.Log(((string)dicParam["AssetName"]).ToString());

                // アトラス読み込み
                nowLoadAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(((string)dicParam["AssetPath"]).ToString().ToLower());
                goItemImg.GetComponent<Image>().sprite = nowLoadAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ((string)dicParam["AssetName"]).ToString().ToLower()));
            }
            // OKボタンメッセージ
            goOkBtn.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("PresentReserved_OkButtonText");


            // SE設定（左ボタン押下）
            if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_L_CLICK))
            {
                // Sound names are stored for the base class; onCloseButtonClick below plays
                // "ClickSound_OK" whatever sSeCloseClick holds.
                sSeLeftClick = dicParam[MC_WindowMng.KEY_SE_L_CLICK];
            }

            // SE設定（右ボタン押下）
            if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_R_CLICK))
            {
                sSeRightClick = dicParam[MC_WindowMng.KEY_SE_R_CLICK];
            }

            // SE設定（中央ボタン押下）
            if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_C_CLICK))
            {
                sSeCenterClick = dicParam[MC_WindowMng.KEY_SE_C_CLICK];
            }

            // SE設定（閉じるボタン押下）
            if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_CLOSE))
            {
                sSeCloseClick = dicParam[MC_WindowMng.KEY_SE_CLOSE];
            }
            // ESC反応可否設定
            if (dicParam.ContainsKey(MC_WindowMng.KEY_ENABLE_ESCAPE))
            {
                // 1だったら、ESC反応OK(初期値)
                if ("1" == dicParam[MC_WindowMng.KEY_ENABLE_ESCAPE])
                {
                    // Only "1" enables Escape; any other value disables it, and a missing key
                    // keeps the current setting.
                    bEnableEscape = true;
                }
                else
                {
                    bEnableEscape = false;
                }
            }
        }
    }

    /// <summary>
    /// ESCが反応
    /// </summary>
    public override void onClickEscape()
    {
        // ESC反応可能なときのみ
        if (!bEnableEscape)
        {
            return;
        }

        // 開閉中はイベントを無効にする
        if (GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY &&
            GetComponent<MC_DrawStyle>().getActType() != MC_DrawStyle.E_ACT_TYPE.OPEN)
        {
            // The event passes when the draw state is PLAY or the action type is OPEN, and is
            // dropped only when both differ.
            return;
        }

        Singleton<MC_WindowMng>.getInstance.closeWindow(nPrevId);       // ウィンドウ閉じる
    }

    /// <summary>
    /// 閉じるボタンをクリックした時の処理
    /// </summary>
    public void onCloseButtonClick()
    {
        // SE再生
        Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");

        // Home is notified before the window closes, while this dialog still exists; a scene
        // object named "Home" with a Home component is required.
        Home home_obj = GameObject.Find("Home").GetComponent<Home>();
        home_obj._onClosePresentReserved();

        // Closes with 0 rather than nPrevId.
        Singleton<MC_WindowMng>.getInstance.closeWindow(0);
    }
}
