/*
 * Builds an option menu window. On Awake it reads the Home page that is currently active and swaps
 * each menu button to its highlighted sprite when that page belongs to the button's group. It also
 * shows a count badge on the friend button from local friend records. setParam then adjusts button
 * labels, sound effect names and Escape handling. The click handlers gate input on the
 * MC_DrawStyle state, play the configured sound, and forward to the base class callbacks or close
 * the window.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// MC鯖管理用ウィンドウオプションメニュー
/// </summary>
public class MC_WinOptionMenu : MC_WinBase
{
    /// <summary>メニュー種別</summary>
    public enum E_MENU_TYPE
    {
        /// <summary>
        /// Members take implicit values from 0 in declaration order (FRIEND is 0, TITLE is 12,
        /// GAMECENTER is 13), so inserting a member in the middle renumbers every member after it.
        /// </summary>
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
        GAMECENTER,
    }

    // Awake
    private void Awake()
    {
        // 現在のページ取得
        Home home_obj = GameObject.Find("Home").GetComponent<Home>();
        // Awake needs a scene object named "Home" with a Home component; the page it returns
        // decides every highlighted button below, and this class sets the highlights only here,
        // once per Awake.
        Home.E_PAGE page = home_obj.getActivePage();

        // ウィンドウ背景をセット
        GameObject win_obj = transform.Find("MenuDialog").gameObject;
        // Every sprite comes from the "MC_SP_Home" set; each button below gets either its "_on" or
        // its plain sprite, so both names must exist for every button.
        win_obj.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "background.png");
        // ヘッダー
        win_obj.transform.Find("Header").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "menu_title.png");

        // ボタンを種別を元に状態設定
        // フレンド
        if (page == Home.E_PAGE.FRIEND_MENU ||
            page == Home.E_PAGE.FRIEND_LIST ||
            page == Home.E_PAGE.FRIEND_INFO ||
            page == Home.E_PAGE.FRIEND_SEARCH)
        {
            win_obj.transform.Find("FriendBtn").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "btn_friend_on.png");
        }
        else
        {
            win_obj.transform.Find("FriendBtn").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "btn_friend.png");
        }

        // BGM設定
        if (page == Home.E_PAGE.BGM_SETTING)
        {
            win_obj.transform.Find("BGMSettingBtn").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "btn_bgm_on.png");
        }
        else
        {
            win_obj.transform.Find("BGMSettingBtn").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "btn_bgm.png");
        }

        // 設定
        if (page == Home.E_PAGE.SETTING)
        {
            win_obj.transform.Find("SettingBtn").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "btn_configuration_on.png");
        }
        else
        {
            win_obj.transform.Find("SettingBtn").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "btn_configuration.png");
        }

        // パフォーマンス設定
        if (page == Home.E_PAGE.PERFORMANCE_SETTING)
        {
            win_obj.transform.Find("PerformanceSettingBtn").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "btn_performance_on.png");
        }
        else
        {
            win_obj.transform.Find("PerformanceSettingBtn").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "btn_performance.png");
        }

        // プロフィール
        if (page == Home.E_PAGE.PROFILE ||
            page == Home.E_PAGE.PROFILE_EDIT_NAME ||
            page == Home.E_PAGE.PROFILE_EDIT_MESSAGE)
        {
            win_obj.transform.Find("ProfileBtn").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "btn_profile_on.png");
        }
        else
        {
            win_obj.transform.Find("ProfileBtn").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "btn_profile.png");
        }

        // 引き継ぎ
        if (page == Home.E_PAGE.TRANSFER_MENU ||
            page == Home.E_PAGE.TRANSFER_PUBLISH_ID ||
            page == Home.E_PAGE.TRANSFER_PUBLISH_ID_CONFIRM ||
            page == Home.E_PAGE.TRANSFER_INPUT_ID ||
            page == Home.E_PAGE.TRANSFER_CONFIRM)
        {
            win_obj.transform.Find("TransferBtn").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "btn_inheriting_on.png");
        }
        else
        {
            win_obj.transform.Find("TransferBtn").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "btn_inheriting.png");
        }

        // ヘルプ
        if (page == Home.E_PAGE.HELP)
        {
            win_obj.transform.Find("HelpBtn").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "btn_help_on.png");
        }
        else
        {
            win_obj.transform.Find("HelpBtn").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "btn_help.png");
        }

        // キャンペーン
        if (page == Home.E_PAGE.CAMPAIGN)
        {
            win_obj.transform.Find("CampaignBtn").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "btn_campaign_on.png");
        }
        else
        {
            win_obj.transform.Find("CampaignBtn").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "btn_campaign.png");
        }

        // 購入履歴
        if (page == Home.E_PAGE.PURCHASE_HISTORY)
        {
            win_obj.transform.Find("PurchaseHistoryBtn").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "btn_history_on.png");
        }
        else
        {
            win_obj.transform.Find("PurchaseHistoryBtn").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "btn_history.png");
        }

        // 利用規約・プライバシーポリシー
        if (page == Home.E_PAGE.POLICY)
        {
            win_obj.transform.Find("PolicyBtn").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "btn_service_on.png");
        }
        else
        {
            win_obj.transform.Find("PolicyBtn").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "btn_service.png");
        }

        // お問い合わせ
        if (page == Home.E_PAGE.INQUIRY)
        {
            win_obj.transform.Find("InquiryBtn").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "btn_inquiry_on.png");
        }
        else
        {
            win_obj.transform.Find("InquiryBtn").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "btn_inquiry.png");
        }

        // クレジット
        if (page == Home.E_PAGE.CREDIT)
        {
            win_obj.transform.Find("CreditBtn").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "btn_credit_on.png");
        }
        else
        {
            win_obj.transform.Find("CreditBtn").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "btn_credit.png");
        }

        // タイトル
        win_obj.transform.Find("TitleBtn").gameObject.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Home", "btn_title.png");

        // フレンド未読数表示設定
        List<L_FRIEND> friends = new List<L_FRIEND>();

        // The condition set maps a field name to a value; with a single key and E_CONDITION.AND it
        // selects the L_FRIEND records whose STATE_ID equals 7.
        Dictionary<string, object> dicSelect_RequestTable = new Dictionary<string, object>();
        dicSelect_RequestTable.Add("STATE_ID", 7);

        // The badge count is the number of records returned here, read fresh each time the window
        // wakes.
        friends = Singleton<MC_LocalData>.getInstance.loadData<L_FRIEND>(dicSelect_RequestTable, MC_LocalData.E_CONDITION.AND);

        // The badge is a child of the friend button named "CountIcon" with a "Text" child; both
        // must exist, since Find returns null and the chained .gameObject access would then throw.
        GameObject badge_obj = win_obj.transform.Find("FriendBtn").gameObject.transform.Find("CountIcon").gameObject;

        // 数があれば個数を出してアイコンをつける、なければ表示しない
        if (friends.Count > 0)
        {
            // 99以上の表示
            if (friends.Count > 99)
            {
                // Counts above 99 collapse to "99+" at font size 20 so the longer label fits; for
                // example 150 records show "99+", while 42 records show "42" at size 24.
                badge_obj.transform.Find("Text").gameObject.GetComponent<Text>().text = "99+";
                badge_obj.transform.Find("Text").gameObject.GetComponent<Text>().fontSize = 20;
            }
            else
            {
                badge_obj.transform.Find("Text").gameObject.GetComponent<Text>().text = friends.Count.ToString();
                badge_obj.transform.Find("Text").gameObject.GetComponent<Text>().fontSize = 24;
            }

            // The badge is activated only for at least one record, and hidden with
            // SetActive(false) when the count is 0.
            badge_obj.SetActive(true);

            // アセットバンドル読み込み
            AssetBundle uiParts_Atlas = null;
            Sprite uiParts_Sprite = null;

            // アトラス読み込み
            string uiParts_AssetPath = "uiparts";
            // The badge background comes from the "uiparts" bundle, which AssetBundleMng must
            // already hold; the sprite name is built as "_UI_Icon_Number.png".
            uiParts_Atlas = Singleton<AssetBundleMng>.getInstance.getAssetBundle(uiParts_AssetPath);
            uiParts_Sprite = uiParts_Atlas.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Icon_Number"));

            // スプライトを差し替える
            badge_obj.GetComponent<Image>().sprite = uiParts_Sprite;
        }
        else
        {
            badge_obj.SetActive(false);
        }
    }

    /// <summary>
    /// パラメータをセットする（オーバーライド）
    /// </summary>
    /// <param name="dicParam">パラメータ辞書</param>
    public override void setParam(Dictionary<string, string> dicParam)
    {
        // A null dictionary leaves labels, sounds and the Escape flag untouched.
        if (dicParam != null)
        {
            // Each label changes only if its key is present and the matching Button/.../Text child
            // exists; the child check uses Unity's implicit bool conversion of the Transform, so a
            // window without that button skips it.
            if (dicParam.ContainsKey(MC_WindowMng.KEY_L_BTN))
            {
                // 左ボタンメッセージ変更
                if (transform.Find("Button/LeftButton/Text"))
                {
                    transform.Find("Button/LeftButton/Text").GetComponent<Text>().text = dicParam[MC_WindowMng.KEY_L_BTN];
                }
            }
            if (dicParam.ContainsKey(MC_WindowMng.KEY_R_BTN))
            {
                // 右ボタンメッセージ変更
                if (transform.Find("Button/RightButton/Text"))
                {
                    transform.Find("Button/RightButton/Text").GetComponent<Text>().text = dicParam[MC_WindowMng.KEY_R_BTN];
                }
            }
            if (dicParam.ContainsKey(MC_WindowMng.KEY_C_BTN))
            {
                // 中央ボタンメッセージ変更
                if (transform.Find("Button/CenterButton/Text"))
                {
                    transform.Find("Button/CenterButton/Text").GetComponent<Text>().text = dicParam[MC_WindowMng.KEY_C_BTN];
                }
            }

            // SE設定（左ボタン押下）
            if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_L_CLICK))
            {
                // The sound names are only stored here; onMenuButtonClick plays sSeCenterClick and
                // onCloseButtonClick plays sSeCloseClick, and a null or empty name plays nothing.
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
                    // Only the exact string "1" enables Escape; any other value, such as "0" or
                    // "true", disables it, and leaving the key out keeps the current value.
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
            // Escape does nothing when setParam turned it off.
            return;
        }

        // 開閉中はイベントを無効にする
        if (GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY &&
            GetComponent<MC_DrawStyle>().getActType() != MC_DrawStyle.E_ACT_TYPE.OPEN)
        {
            // The test lets the event through when the draw state is PLAY or the action type is
            // OPEN, and drops it only when both differ; the two click handlers below use the same
            // test.
            return;
        }

        // Escape closes directly through the window manager and, unlike the close button, plays no
        // sound and skips onCloseClick.
        Singleton<MC_WindowMng>.getInstance.closeWindow(nPrevId);       // ウィンドウ閉じる
    }

    /// <summary>
    /// メニューいずれかのボタンをクリックした時の処理
    /// </summary>
    /// <param name="go">メニューボタンへのゲームオブジェクト</param>
    public void onMenuButtonClick(GameObject go)
    {
        // 開閉中はイベントを無効にする
        if (GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY &&
            GetComponent<MC_DrawStyle>().getActType() != MC_DrawStyle.E_ACT_TYPE.OPEN)
        {
            return;
        }

        // SE再生
        if (!string.IsNullOrEmpty(sSeCenterClick))
        {
            // Every menu button shares the center button's sound.
            Singleton<MC_Sound>.getInstance.loadPlaySE(sSeCenterClick);
        }

        if (onCenterClick != null)
        {
            // The clicked menu button's own GameObject is passed, not the window's, so the center
            // handler can tell from it which item was chosen; the button type is THREE for every
            // item.
            onCenterClick(go, MC_WindowMng.E_BTN_TYPE.THREE);
        }
    }

    /// <summary>
    /// 閉じるボタンをクリックした時の処理
    /// </summary>
    public void onCloseButtonClick()
    {
        // 開閉中はイベントを無効にする
        if (GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY &&
            GetComponent<MC_DrawStyle>().getActType() != MC_DrawStyle.E_ACT_TYPE.OPEN)
        {
            return;
        }
        // SE再生
        if (!string.IsNullOrEmpty(sSeCloseClick))
        {
            // The sound plays before the handler runs, so it is heard even if the handler closes
            // this window.
            Singleton<MC_Sound>.getInstance.loadPlaySE(sSeCloseClick);
        }

        if (onCloseClick != null)
        {
            onCloseClick(this.gameObject, MC_WindowMng.E_BTN_TYPE.ZERO);
        }
        else
        {
            // With no close handler the window closes itself, returning to nPrevId.
            Singleton<MC_WindowMng>.getInstance.closeWindow(nPrevId);
        }
    }
}
