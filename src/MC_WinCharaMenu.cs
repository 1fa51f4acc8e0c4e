/*
 * Drives a settings window that shows the player's avatars as buttons and the currently chosen
 * background. setParam first loads per-avatar name, enable and active values from the parameter
 * dictionary into dicAvatar. It then walks the children of "Setting/Chara": it sets each button
 * sprite, greys out avatars that are unknown or disabled, frames and labels the one named by
 * "AVATAR_SELECT", and badges the others that have a positive IS_ACTIVE. The background row is
 * filled from the master background entry for "BG_ID". setBatchNum and setBgIcon later update the
 * badges and the background row in place. The click handlers check the draw-style state, play a
 * sound and forward to the handler delegates.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MC_WinCharaMenu : MC_WinBase
{
    private GameObject goTitle;
    private GameObject goSetting;
    /// <summary>
    /// Set by _setSettingView; it stays an empty string from Awake until that runs.
    /// </summary>
    public string sSelectAvatar;            // 選択中のアバター名
    private string sInitAvatar;             // メニュー時のアバター名
    /// <summary>
    /// Keyed by ASSET_NAME and filled in setParam with Add, so a repeated avatar name, or a second
    /// setParam call with the same names, throws ArgumentException.
    /// </summary>
    private Dictionary<string, L_USER_AVATAR> dicAvatar;

    // 定数定義
    private Color COL_FONT_MAIN = new Color(1f, 1f, 0f, 1f);
    private Color COL_FONT_SUB = new Color(1f, 1f, 1f, 1f);
    private Color COL_FONT_OUTLINE = new Color(00f / 255f, 100f / 255f, 175f / 255f, 1f);
    /// <summary>
    /// Colour of the enlarged copy of the button that frames the main avatar.
    /// </summary>
    private Color COL_ICON_OUTLINE = new Color(1f, 200f / 255f, 37f / 255f, 1f);
    /// <summary>
    /// A 1.05 scale makes that copy reach 5% beyond the button it sits behind, so only a rim shows.
    /// </summary>
    private Vector3 SIZE_ICON_OUTLINE = new Vector3(1.05f, 1.05f, 1f);
    /// <summary>
    /// Passed to addOutline together with COL_FONT_OUTLINE for every main and badge label.
    /// </summary>
    private Vector2 SIZE_FONT_OUTLINE = new Vector2(1f, -1f);
    /// <summary>
    /// Declared as Vector2 but built from a Vector3, so the z is dropped; it is later assigned to
    /// localPosition, which places each label at y = -58 in the avatar node's space.
    /// </summary>
    private Vector2 POS_BATCH = new Vector3(0, -58, 0);

    /// <summary>
    /// Label shown under the avatar named by "AVATAR_SELECT".
    /// </summary>
    private string TEXT_CHARA_MEIN = "メイン選択中";
    /// <summary>
    /// The {0} is filled with IS_ACTIVE, so an IS_ACTIVE of 2 gives "2番目".
    /// </summary>
    private string TEXT_CHARA_SUB = "{0}番目";
    private string BG_ICON_NAME = "Home_Bg_Icon";

    /// <summary>
    ///
    /// コンストラクタ
    ///
    /// </summary>
    public MC_WinCharaMenu()
    {

    }

    /// <summary>
    /// Both paths must exist under this object, or reading .gameObject from the null Find result
    /// throws NullReferenceException.
    /// </summary>
    private void Awake()
    {
        // タイトル文字
        goTitle = base.gameObject.transform.Find("Title/Text").gameObject;
        goSetting = base.gameObject.transform.Find("Setting").gameObject;
        sSelectAvatar = string.Empty;
        dicAvatar = new Dictionary<string,L_USER_AVATAR>();
    }

    /// <summary>
    /// 表示更新
    /// </summary>
    /// <param name="sName"></param>
    private void _setSettingView(string sName)
    {
        // The selection is stored before the checks, so an unknown or disabled name still becomes
        // sSelectAvatar while the panel is hidden.
        sSelectAvatar = sName;

        // 無効状態ならキャンセル
        if (dicAvatar.ContainsKey(sName) == false || dicAvatar[sName].ENABLE == 0)
        {
            // This hides the whole "Setting" node, including the avatar buttons and the background
            // row.
            goSetting.SetActive(false);
            return;
        }

        goSetting.SetActive(true);

        // The toggle is on when IS_ACTIVE holds an order number above 0; 0 or below
        // turns it off.
        if (0 < dicAvatar[sName].IS_ACTIVE)
        {
            goSetting.transform.Find("Enable/AvatarToggle").GetComponent<Toggle>().isOn = true;
        }
        else
        {
            goSetting.transform.Find("Enable/AvatarToggle").GetComponent<Toggle>().isOn = false;
        }
    }

    /// <summary>
    /// 文言設定
    ///
    /// </summary>
    /// <param name="dicParam"></param>
    public override void setParam(Dictionary<string, string> dicParam)
    {
        // A null dictionary leaves the window unchanged.
        if (dicParam != null)
        {
            // タイトル文字
            if (dicParam.ContainsKey(MC_WindowMng.KEY_TITLE) == true)
            {
                goTitle.GetComponent<Text>().text = dicParam[MC_WindowMng.KEY_TITLE];
            }

            // 左ボタンSE
            if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_L_CLICK) == true)
            {
                sSeLeftClick = dicParam[MC_WindowMng.KEY_SE_L_CLICK];
            }

            // 右ボタンSE
            if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_R_CLICK) == true)
            {
                sSeRightClick = dicParam[MC_WindowMng.KEY_SE_R_CLICK];
            }

            // 中央ボタンSE
            if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_C_CLICK) == true)
            {
                sSeCenterClick = dicParam[MC_WindowMng.KEY_SE_C_CLICK];
            }

            // コロボタンSE
            if (dicParam.ContainsKey(MC_WindowMng.KEY_SE_CLOSE) == true)
            {
                sSeCloseClick = dicParam[MC_WindowMng.KEY_SE_CLOSE];
            }

            // キャラ設定
            for (int i = 0; i < int.Parse(dicParam["AVATAR_COUNT"]); ++i)
            {
                // The loop reads keys AVATAR_NAME_i, AVATAR_ENABLE_i and AVATAR_ACTIVE_i for i
                // from 0 to AVATAR_COUNT-1, so a count of 2 reads the suffixes 0 and 1. A missing
                // key throws KeyNotFoundException and a non-integer value throws FormatException.
                L_USER_AVATAR buf = new L_USER_AVATAR();
                buf.ASSET_NAME = dicParam["AVATAR_NAME_" + i];
                buf.ENABLE = int.Parse(dicParam["AVATAR_ENABLE_" + i]);
                buf.IS_ACTIVE = int.Parse(dicParam["AVATAR_ACTIVE_" + i]);
                dicAvatar.Add(buf.ASSET_NAME, buf);
            }
            // Button sprites are loaded from this bundle by the name "Costume_CharaChange_" plus
            // the child's name plus ".png".
            AssetBundle lAbBuf = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");

              // 表示更新
            Transform itemTrf = base.transform.Find("Setting/Chara").GetComponentInChildren<Transform>();
            // GetComponentInChildren<Transform> returns the "Chara" node itself, so the loop
            // visits its direct children, and each child's name is used as the dicAvatar key.
            foreach (Transform chara in itemTrf)
            {
                // テクスチャ更新
                base.transform.Find(string.Format("Setting/Chara/{0}/AvatarButton", chara.name)).GetComponent<Image>().sprite = lAbBuf.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_CharaChange_" + chara.name));

                // 解放されていなかったらボタン無効→グレーアウト
                if (dicAvatar.ContainsKey(chara.name) == false || dicAvatar[chara.name].ENABLE == 0)
                {
                    // A child with no dicAvatar entry, or with ENABLE 0, keeps its sprite but is
                    // greyed out and gets its Button disabled, so it cannot be clicked.
                    base.transform.Find(string.Format("Setting/Chara/{0}/AvatarButton", chara.name)).GetComponent<Image>().color = Color.grey;
                    base.transform.Find(string.Format("Setting/Chara/{0}/AvatarButton", chara.name)).GetComponent<Button>().enabled = false;
                }
                else
                {
                    // お気に入りの場合
                    if (chara.name == dicParam["AVATAR_SELECT"])
                    {
                        // The main avatar's button is disabled but not greyed. Because it is
                        // disabled before the copy below is made, the copy's Button is disabled
                        // too.
                        base.transform.Find(string.Format("Setting/Chara/{0}/AvatarButton", chara.name)).GetComponent<Button>().enabled = false;

                        // メイン化バター時の装飾
                        GameObject goBuf = GameObject.Instantiate(base.transform.Find(string.Format("Setting/Chara/{0}/AvatarButton", chara.name)).gameObject) as GameObject;
                        goBuf.transform.SetParent(chara);
                        goBuf.transform.SetSiblingIndex(0);
                        goBuf.transform.localScale = SIZE_ICON_OUTLINE;
                        goBuf.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
                        goBuf.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
                        goBuf.GetComponent<Image>().sprite = null;
                        goBuf.GetComponent<Image>().color = COL_ICON_OUTLINE;
                        // The main label is created under the avatar node, sized to its text,
                        // outlined, and placed at POS_BATCH.
                        goBuf = GX_ugUtility.createText("Main", base.transform.Find(string.Format("Setting/Chara/{0}", chara.name)).gameObject, SingletonMono<ResourceMng>.getInstance.getResource("Font") as Font, TEXT_CHARA_MEIN, 20, COL_FONT_MAIN, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter, null, true);
                        GX_ugUtility.addContentSizeFitter(goBuf, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.PreferredSize);
                        GX_ugUtility.addOutline(goBuf, COL_FONT_OUTLINE, SIZE_FONT_OUTLINE);
                        // Labels never take pointer events, so they do not block clicks on the
                        // buttons underneath.
                        goBuf.GetComponent<Text>().raycastTarget = false;
                        goBuf.transform.localPosition = POS_BATCH;

                    }
                    // その他の場合
                    else
                    {
                        // Only an IS_ACTIVE above 0 gets a badge here, as in
                        // setBatchNum.
                        if (0 < dicAvatar[chara.name].IS_ACTIVE)
                        {
                            // The badge is named "Batch" so setBatchNum can find it by path. The
                            // main avatar gets no badge here even when its IS_ACTIVE is positive.
                            GameObject goBuf = GX_ugUtility.createText("Batch", base.transform.Find(string.Format("Setting/Chara/{0}", chara.name)).gameObject, SingletonMono<ResourceMng>.getInstance.getResource("Font") as Font, string.Format(TEXT_CHARA_SUB, dicAvatar[chara.name].IS_ACTIVE.ToString()), 20, COL_FONT_SUB, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter, null, true);
                            GX_ugUtility.addContentSizeFitter(goBuf, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.PreferredSize);
                            GX_ugUtility.addOutline(goBuf, COL_FONT_OUTLINE, SIZE_FONT_OUTLINE);
                            goBuf.GetComponent<Text>().raycastTarget = false;
                            goBuf.transform.localPosition = POS_BATCH;
                        }
                    }
                }
            }

            // 背景変更イベント状態更新
            string path = Singleton<MC_GameData>.getInstance.dicM_Background[dicParam["BG_ID"]].ICON_ASSET_PATH;
            // "BG_ID" is looked up in the master background data, as in setBgIcon; a key missing
            // from either dictionary throws KeyNotFoundException before the background row
            // changes.
            string spriteName = BG_ICON_NAME;
            string text = Singleton<MC_GameData>.getInstance.dicM_Background[dicParam["BG_ID"]].BG_NAME;
            MC_ImageLoader uiLoader = base.transform.Find("Setting/BackGround/BgIcon").GetComponent<MC_ImageLoader>();
            uiLoader.setup_assetBundle(0, path, spriteName);
            base.transform.Find("Setting/BackGround/BgName").GetComponent<Text>().text = text;

            // エスケープ
            if (dicParam.ContainsKey(MC_WindowMng.KEY_ENABLE_ESCAPE) == true)
            {
                // Only the exact string "1" enables escape; any other value disables it, and a
                // missing key leaves the flag unchanged.
                if (dicParam[MC_WindowMng.KEY_ENABLE_ESCAPE] == "1")
                {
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
    /// エスケープ起動
    /// </summary>
    public override void onClickEscape()
    {
        // Escape is checked before the draw state, and then closes the window directly with
        // nPrevId without playing the close sound or calling onCloseClick.
        if (!bEnableEscape)
        {
            return;
        }

        // アニメーション中かボタンの状態種別じゃないとき
        if (GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY && GetComponent<MC_DrawStyle>().getActType() != MC_DrawStyle.E_ACT_TYPE.OPEN)
        {
            return;
        }

        // ウィンドウを閉じる
        Singleton<MC_WindowMng>.getInstance.closeWindow(nPrevId);
    }

    /// <summary>
    /// An unknown key is ignored. Otherwise IS_ACTIVE is stored first and the badge follows it:
    /// setBatchNum("x", 3) shows "3番目", a later 0 hides the badge but keeps it, and a later 2 shows
    /// it again with "2番目".
    /// </summary>
    public void setBatchNum(string sKey, int nNum)
    {
        if (dicAvatar.ContainsKey(sKey) == false)
        {
            return;
        }
        dicAvatar[sKey].IS_ACTIVE = nNum;

        if (0 < nNum)
        {
            // バッチが生成されていない場合生成
            if (base.transform.Find(string.Format("Setting/Chara/{0}/Batch", sKey)) == null)
            {
                // A badge is created only when none exists, so repeated positive calls update a
                // single badge instead of stacking new ones.
                GameObject goBuf = GX_ugUtility.createText("Batch", base.transform.Find(string.Format("Setting/Chara/{0}", sKey)).gameObject, SingletonMono<ResourceMng>.getInstance.getResource("Font") as Font, string.Format(TEXT_CHARA_SUB, dicAvatar[sKey].IS_ACTIVE.ToString()), 20, COL_FONT_SUB, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter, null, true);
                GX_ugUtility.addContentSizeFitter(goBuf, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.PreferredSize);
                GX_ugUtility.addOutline(goBuf, COL_FONT_OUTLINE, SIZE_FONT_OUTLINE);
                goBuf.GetComponent<Text>().raycastTarget = false;
                goBuf.transform.localPosition = POS_BATCH;
            }
            // バッチが生成されている場合はテキスト更新
            else
            {
                base.transform.Find(string.Format("Setting/Chara/{0}/Batch", sKey)).GetComponent<Text>().text = string.Format(TEXT_CHARA_SUB, dicAvatar[sKey].IS_ACTIVE.ToString());
                // The badge is reactivated because an earlier call with a value of 0 or below may
                // have hidden it.
                base.transform.Find(string.Format("Setting/Chara/{0}/Batch", sKey)).gameObject.SetActive(true);
            }
        }
        else
        {
            // バッチが生成されている場合のみ非活性化
            if (base.transform.Find(string.Format("Setting/Chara/{0}/Batch", sKey)) != null)
            {
                // With a value of 0 or below and no existing badge, nothing changes on screen.
                base.transform.Find(string.Format("Setting/Chara/{0}/Batch", sKey)).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Performs the same background-row update as the end of setParam, but for an integer ID; an ID
    /// missing from dicM_Background throws KeyNotFoundException.
    /// </summary>
    public void setBgIcon(int nBgId)
    {
        // 表示更新
        string path = Singleton<MC_GameData>.getInstance.dicM_Background[nBgId.ToString()].ICON_ASSET_PATH;
        string spriteName = BG_ICON_NAME;
        string text = Singleton<MC_GameData>.getInstance.dicM_Background[nBgId.ToString()].BG_NAME;
        MC_ImageLoader uiLoader = base.transform.Find("Setting/BackGround/BgIcon").GetComponent<MC_ImageLoader>();
        uiLoader.setup_assetBundle(0, path, spriteName);
        base.transform.Find("Setting/BackGround/BgName").GetComponent<Text>().text = text;
    }

    /// <summary>
    /// The click is dropped only when the state is not PLAY and the act type is not OPEN. Otherwise
    /// the right sound plays if one is set, and the window object is forwarded as button ONE.
    /// </summary>
    public void onRightButtonClick()
    {
        // アニメーション中かボタンの状態種別じゃないとき
        if (GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY && GetComponent<MC_DrawStyle>().getActType() != MC_DrawStyle.E_ACT_TYPE.OPEN)
        {
            return;
        }

        // SE
        if (string.IsNullOrEmpty(sSeRightClick) != true)
        {
            Singleton<MC_Sound>.getInstance.loadPlaySE(sSeRightClick);
        }

        // 右ボタンクリックハンドラ
        if (onRightClick != null)
        {
            onRightClick(this.gameObject, MC_WindowMng.E_BTN_TYPE.ONE);
        }
    }

    /// <summary>
    /// Uses the same gate as the right button; passes the window object as button TWO after the
    /// left sound.
    /// </summary>
    public void onLeftButtonClick()
    {
        // アニメーション中かボタンの状態種別じゃないとき
        if (GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY && GetComponent<MC_DrawStyle>().getActType() != MC_DrawStyle.E_ACT_TYPE.OPEN)
        {
            return;
        }

        // SE
        if (string.IsNullOrEmpty(sSeLeftClick) != true)
        {
            Singleton<MC_Sound>.getInstance.loadPlaySE(sSeLeftClick);
        }

        // Lボタンクリックハンドラ
        if (onLeftClick != null)
        {
            onLeftClick(this.gameObject, MC_WindowMng.E_BTN_TYPE.TWO);
        }
    }

    /// <summary>
    /// Dispatches on the clicked object's name, and all three cases forward it as button THREE. A
    /// name other than these three does nothing and plays no sound.
    /// </summary>
    public void onCenterButtonClick(GameObject go)
    {
        // アニメーション中かボタンの状態種別じゃないとき
        if (GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY && GetComponent<MC_DrawStyle>().getActType() != MC_DrawStyle.E_ACT_TYPE.OPEN)
        {
            return;
        }

        switch (go.name)
        {
            // アバター変更ボタン
            case "AvatarButton":

                // SE
                if (string.IsNullOrEmpty(sSeCenterClick) != true)
                {
                    Singleton<MC_Sound>.getInstance.loadPlaySE(sSeCenterClick);
                }

                // 中央ボタンクリックハンドラ
                if (onCenterClick != null)
                {
                    onCenterClick(go, MC_WindowMng.E_BTN_TYPE.THREE);
                }

                break;

            // 背景変更ボタン
            case "BgChangeButton":

                // SE
                if (string.IsNullOrEmpty(sSeCenterClick) != true)
                {
                    Singleton<MC_Sound>.getInstance.loadPlaySE(sSeCenterClick);
                }

                // 中央ボタンクリックハンドラ
                if (onCenterClick != null)
                {
                    onCenterClick(go, MC_WindowMng.E_BTN_TYPE.THREE);
                }

                break;

            // 閉じるボタン
            case "CloceButton":

                // SE
                if (string.IsNullOrEmpty(sSeCloseClick) != true)
                {
                    Singleton<MC_Sound>.getInstance.loadPlaySE(sSeCloseClick);
                }

                // 中央ボタンクリックハンドラ
                if (onCenterClick != null)
                {
                    onCenterClick(go, MC_WindowMng.E_BTN_TYPE.THREE);
                }

                break;
        }
    }

    /// <summary>
    /// Unlike the background menu's close handler, this one checks the draw state but not whether
    /// this window is the current one. It falls back to closing with nPrevId when no close handler
    /// is set.
    /// </summary>
    public void onCloseButtonClick()
    {
        // アニメーション中かボタンの状態種別じゃないとき
        if (GetComponent<MC_DrawStyle>().getState() != MC_DrawStyle.E_ACT_STATE.PLAY && GetComponent<MC_DrawStyle>().getActType() != MC_DrawStyle.E_ACT_TYPE.OPEN)
        {
            return;
        }

        // SE
        if (string.IsNullOrEmpty(sSeCloseClick) != true)
        {
            Singleton<MC_Sound>.getInstance.loadPlaySE(sSeCloseClick);
        }

        // 閉じるボタンクリックハンドラ
        if (onCloseClick != null)
        {
            onCloseClick(this.gameObject, MC_WindowMng.E_BTN_TYPE.ZERO);
        }
        // 前回のイベントIDを取得してウィンドウを閉じる処理
        else
        {
            Singleton<MC_WindowMng>.getInstance.closeWindow(nPrevId);
        }
    }
}
