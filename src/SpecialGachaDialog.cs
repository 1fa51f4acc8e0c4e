/*
 * Shows the result sheet for a special gacha. InitDialog skins the background, message bubble,
 * mascot image and OK button from asset bundles, writes the message, and builds one cell per
 * reward from a Resources prefab. Each cell gets a stamp or a pending "get" mark according to its
 * GET_STATUS. A coroutine then hides the OK button and plays either the single get animation or
 * the full completion sequence. That sequence ends with an effect parented to UI_Canvas. The
 * isAllowClose flag blocks CloseDialog until that coroutine finishes, and CloseDialog also removes
 * the completion effect, which does not live under the dialog.
 */
#pragma warning disable 1591
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SpecialGachaDialog : MonoBehaviour
{
    /// <summary>
    /// Asset names without extension. The three background constants hold the same name, so every
    /// type and count draws the same background image.
    /// </summary>
    private struct ResourceName
    {
        public const string SingleGachaDialogBackground = "SpecialGacha_Single_Background";
        public const string Single9GachaDialogBackground = "SpecialGacha_Single_Background";
        public const string MultiGachaDialogBackground = "SpecialGacha_Single_Background";
        public const string MessageBackground = "LoginBonus_Bubble";
        public const string Jaxy = "LoginBonus_Jaxy";
        public const string GetMark = "SpecialGacha_Get";
        public const string Stamp = "GachaSheet_Get";
        public const string Complete = "SpecialGachaComplete";
        public const string CompleteFinished = "StarFesGacha_Complete";
        public const string OkButton = "Gacha_Button_Rare";
        public const string GachaSheetEmpty = "GachaSheet_Empty";
        public const string GetSound = "SpecialGacha_Get";
        public const string StampSound = "SpecialGacha_Stamp";
        public const string CompleteSound = "SpecialGacha_Complete";
    }

    /// <summary>
    /// "uiparts" supplies the button, stamp, get mark and empty-sheet sprites. "uiparts02" supplies
    /// the background, bubble, mascot and completion prefab.
    /// </summary>
    private const string ButtonAssetPath = "uiparts";
    private const string SpecialGachaAssetPath = "uiparts02";
    private const string SpecialGachaItemPrefab = "Graphics/Gacha/Prefab/specialGachaItem";

    /// <summary>
    /// Parent for every sheet cell. When it is null, InitDialog draws nothing and only permits
    /// closing.
    /// </summary>
    public GameObject ItemGrid;
    /// <summary>
    /// The completion effect instance. It is parented to UI_Canvas rather than this dialog, so
    /// CloseDialog destroys it explicitly.
    /// </summary>
    private GameObject completeObj;

    /// <summary>
    /// Gates CloseDialog. It stays false from the start of drawing until playAnimation finishes, so
    /// OK clicks during the animation are ignored.
    /// </summary>
    private bool isAllowClose;

    public void InitDialog(GachaDetail.GachaTimesType type, List<L_SPECIAL_GACHA> specialGachaList, string message,
        int sheetCount = 0, int sheetMax = 0, int sheetFlag = 0)
    {
        var buttonAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(ButtonAssetPath);

        Sprite sprite = null;

        if (ItemGrid == null)
        {
            isAllowClose = true;
            return;
        }

        //シート枚数達成済みの設定
        var sheetFinishFlag = false;
        //シート達成済みに設定
        if (sheetMax >= 2 && sheetCount > sheetMax && sheetFlag >= 2)
        {
            // All-collected state known before any cell is drawn. For example, sheetMax 3,
            // sheetCount 4 and sheetFlag 2 set it, while sheetCount 3 does not because the
            // comparison is strict.
            sheetFinishFlag = true;
        }

        // A null list draws nothing and allows closing at once. An empty list still draws the
        // dialog and continues.
        if (specialGachaList == null)
        {
            isAllowClose = true;
        }
        else
        {
            isAllowClose = false;

            #region 背景

            var bgImage = gameObject.transform.Find("DialogBackground").GetComponent<Image>();
            if (bgImage != null)
            {
                string backgroundName = null;
                // Only Multi and Single pick a background. Any other type leaves the name null and
                // the current sprite untouched.
                switch (type)
                {
                    case GachaDetail.GachaTimesType.Multi:
                        backgroundName = ResourceName.MultiGachaDialogBackground;
                        break;
                    case GachaDetail.GachaTimesType.Single:
                        if (specialGachaList.Count <= 3)
                        {
                            backgroundName = ResourceName.SingleGachaDialogBackground;
                        }
                        else
                        {
                            backgroundName = ResourceName.Single9GachaDialogBackground;
                        }

                        break;
                }

                if (!string.IsNullOrEmpty(backgroundName))
                {
                    buttonAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(SpecialGachaAssetPath);

                    sprite = buttonAssetBundle.LoadAsset<Sprite>(backgroundName + ".png");

                    bgImage.sprite = sprite;
                }
            }

            #endregion

            #region メッセージ描画背吹き出し

            buttonAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(SpecialGachaAssetPath);

            // GameObject.Find searches every active object in the scene by name, so these lookups
            // are not limited to this dialog and throw if the object is absent or inactive.
            var messageBackground = GameObject.Find("MessageBackground").GetComponent<Image>();
            if (messageBackground != null)
            {
                sprite =
                    buttonAssetBundle.LoadAsset<Sprite>(
                        ResourceName.MessageBackground + ".png");

                messageBackground.sprite = sprite;
            }

            #endregion

            #region メッセージ描画逃走者

            var jaxy =
                GameObject.Find("MessageContainer").transform.Find("Jaxy")
                    .GetComponent<Image>();
            if (jaxy != null)
            {
                sprite = buttonAssetBundle.LoadAsset<Sprite>(
                    ResourceName.Jaxy + ".png");

                jaxy.sprite = sprite;
            }

            #endregion

            #region Ok button

            // The OK button found here is also the one playAnimation hides and re-shows.
            var okButtonObj = GameObject.Find("ButtonContainer").transform.Find("OKButton").gameObject;
            if (okButtonObj != null)
            {
                var okButtonImage = okButtonObj.GetComponent<Image>();

                if (okButtonImage != null)
                {
                    buttonAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(ButtonAssetPath);

                    sprite = buttonAssetBundle.LoadAsset<Sprite>(ResourceName.OkButton + ".png");

                    okButtonImage.sprite = sprite;
                }
            }

            #endregion

            //シートを全部取ったら「もういいから帰りなさい」
            if (sheetFinishFlag)
            {
                // When the sheet is already finished, the caller's message is replaced by this
                // fixed text.
                message = "ガチャ特典は全て入手済みだよ！";
            }

            //指定したメッセージを描画
            setMessage(message);


            //リスト描画
            var itemObj = (GameObject) Resources.Load(SpecialGachaItemPrefab);

            // If the prefab fails to load, no cells and no coroutine are created, so isAllowClose
            // keeps its false value.
            if (itemObj != null)
            {
                // The last cell whose status is 2 in list order. Only that one cell receives the
                // get or completion animation.
                GameObject lastGetObj = null;

                var getCount = 0;

                // A three-reward sheet is padded with three empty-sheet cells before and after the
                // rewards, giving nine cells in all. Every other count draws the rewards alone.
                if (specialGachaList.Count == 3)
                {
                    #region 3種の特典

                    for (var i = 0; i < 3; i++)
                    {
                        var showcaseItem = Instantiate(itemObj);
                        showcaseItem.transform.parent = ItemGrid.transform;
                        showcaseItem.transform.localScale = Vector3.one;

                        var showcaseIcon = showcaseItem.transform.Find("Icon").GetComponent<Image>();
                        if (showcaseIcon != null)
                        {
                            buttonAssetBundle =
                                Singleton<AssetBundleMng>.getInstance.getAssetBundle(ButtonAssetPath);
                            sprite = buttonAssetBundle.LoadAsset<Sprite>(
                                ResourceName.GachaSheetEmpty + ".png");

                            showcaseIcon.sprite = sprite;
                        }

                        //StampとGetを非表示
                        showcaseItem.transform.Find("Stamp").gameObject.SetActive(false);
                        showcaseItem.transform.Find("Get").gameObject.SetActive(false);
                    }

                    for (var i = 0; i < specialGachaList.Count; i++)
                    {
                        var showcaseItem = Instantiate(itemObj);
                        showcaseItem.transform.parent = ItemGrid.transform;
                        showcaseItem.transform.localScale = Vector3.one;

                        // A reward with an empty icon path or name still gets a cell, but it
                        // receives no icon or state and is not counted in getCount. That keeps the
                        // all-collected comparison false.
                        if (!string.IsNullOrEmpty(specialGachaList[i].REWARD_ICON_PATH) &&
                            !string.IsNullOrEmpty(specialGachaList[i].REWARD_ICON_NAME) && showcaseItem != null)
                        {
                            var showcaseIcon = showcaseItem.transform.Find("Icon").GetComponent<Image>();
                            if (showcaseIcon != null)
                            {
                                buttonAssetBundle =
                                    Singleton<AssetBundleMng>.getInstance.getAssetBundle(
                                        specialGachaList[i].REWARD_ICON_PATH.ToLower());
                                sprite = buttonAssetBundle.LoadAsset<Sprite>(
                                    specialGachaList[i].REWARD_ICON_NAME + ".png");

                                showcaseIcon.sprite = sprite;
                            }

                            // Status 0 is not collected and is stamped only when the sheet is
                            // finished. Status 1 was collected earlier and is stamped immediately.
                            // Status 2 was just collected, so its stamp waits for the animation
                            // and its Get child keeps the prefab's state.
                            switch (specialGachaList[i].GET_STATUS)
                            {
                                case 0:
                                    setGetAnimationActive(showcaseItem, false);
                                    if (sheetFinishFlag)
                                    {
                                        setStamp(showcaseItem, true);
                                    }
                                    else
                                    {
                                        setStamp(showcaseItem, false);
                                    }

                                    break;
                                case 1:
                                    getCount++;
                                    setGetAnimationActive(showcaseItem, false);
                                    setStamp(showcaseItem, true);
                                    break;
                                case 2:
                                    getCount++;
                                    lastGetObj = showcaseItem;
                                    setStamp(showcaseItem, false);
                                    break;
                            }
                        }
                    }

                    for (var i = 0; i < 3; i++)
                    {
                        var showcaseItem = Instantiate(itemObj);
                        showcaseItem.transform.parent = ItemGrid.transform;
                        showcaseItem.transform.localScale = Vector3.one;

                        var showcaseIcon = showcaseItem.transform.Find("Icon").GetComponent<Image>();
                        if (showcaseIcon != null)
                        {
                            buttonAssetBundle =
                                Singleton<AssetBundleMng>.getInstance.getAssetBundle(ButtonAssetPath);
                            sprite = buttonAssetBundle.LoadAsset<Sprite>(
                                ResourceName.GachaSheetEmpty + ".png");

                            showcaseIcon.sprite = sprite;
                        }

                        //StampとGetを非表示
                        showcaseItem.transform.Find("Stamp").gameObject.SetActive(false);
                        showcaseItem.transform.Find("Get").gameObject.SetActive(false);
                    }

                    #endregion
                }
                else
                {
                    #region 4種以降の特典

                    for (var i = 0; i < specialGachaList.Count; i++)
                    {
                        var showcaseItem = Instantiate(itemObj);
                        showcaseItem.transform.parent = ItemGrid.transform;
                        showcaseItem.transform.localScale = Vector3.one;

                        if (!string.IsNullOrEmpty(specialGachaList[i].REWARD_ICON_PATH) &&
                            !string.IsNullOrEmpty(specialGachaList[i].REWARD_ICON_NAME) && showcaseItem != null)
                        {
                            var showcaseIcon = showcaseItem.transform.Find("Icon").GetComponent<Image>();
                            if (showcaseIcon != null)
                            {
                                buttonAssetBundle =
                                    Singleton<AssetBundleMng>.getInstance.getAssetBundle(
                                        specialGachaList[i].REWARD_ICON_PATH.ToLower());
                                sprite = buttonAssetBundle.LoadAsset<Sprite>(
                                    specialGachaList[i].REWARD_ICON_NAME + ".png");

                                showcaseIcon.sprite = sprite;
                            }

                            switch (specialGachaList[i].GET_STATUS)
                            {
                                case 0:
                                    setGetAnimationActive(showcaseItem, false);
                                    if (sheetFinishFlag)
                                    {
                                        setStamp(showcaseItem, true);
                                    }
                                    else
                                    {
                                        setStamp(showcaseItem, false);
                                    }

                                    break;
                                case 1:
                                    getCount++;
                                    setGetAnimationActive(showcaseItem, false);
                                    setStamp(showcaseItem, true);
                                    break;
                                case 2:
                                    getCount++;
                                    lastGetObj = showcaseItem;
                                    setStamp(showcaseItem, false);
                                    break;
                            }
                        }
                    }

                    #endregion
                }

                // Second, looser finish check, made once the collected count is known. For
                // example, sheetMax 3, sheetCount 3, sheetFlag 2 and three of three rewards
                // collected set the flag even though sheetCount is not above sheetMax.
                if (sheetMax >= 2 && sheetCount >= sheetMax && getCount == specialGachaList.Count && sheetFlag >= 2)
                {
                    sheetFinishFlag = true;
                }

                // isComp is true when every listed reward has status 1 or 2. For example, 3
                // collected out of 3 gives true, and 2 out of 3 gives false.
                StartCoroutine(playAnimation(lastGetObj, okButtonObj, getCount == specialGachaList.Count,
                    sheetFinishFlag));
            }
        }
    }

    /// <summary>
    /// Runs the chosen animation with the OK button hidden, then allows closing and shows the
    /// button again. Both happen only after the nested coroutine completes.
    /// </summary>
    private IEnumerator playAnimation(GameObject getObj, GameObject okButtonObj, bool isComp, bool sheetFinishFlag)
    {
        okButtonObj.SetActive(false);

        // Completion runs even when no cell has status 2. In that case only the completion effect
        // and its wait play.
        if (isComp || sheetFinishFlag)
        {
            yield return StartCoroutine(playCompleteAnimation(getObj, sheetFinishFlag));
        }
        else
        {
            if (getObj != null)
            {
                yield return StartCoroutine(playGetAnimation(getObj));
            }
        }

        isAllowClose = true;

        okButtonObj.SetActive(true);
    }

    /// <summary>
    ///     指定したオブジェクトのStampをアクティブ（非アクティブ）にする
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="isEnable"></param>
    private GameObject setStamp(GameObject obj, bool isEnable)
    {
        // The stamp sprite is set only when enabling. The Stamp object is returned so
        // playStampAnimation can drive its Animator.
        var stampObj = obj.transform.Find("Stamp").gameObject;
        if (stampObj != null)
        {
            stampObj.SetActive(isEnable);

            if (isEnable)
            {
                var stampImage = stampObj.GetComponent<Image>();
                if (stampImage != null)
                {
                    var buttonAssetBundle =
                        Singleton<AssetBundleMng>.getInstance.getAssetBundle(ButtonAssetPath);
                    var sprite = buttonAssetBundle.LoadAsset<Sprite>(
                        ResourceName.Stamp + ".png");

                    stampImage.sprite = sprite;
                }
            }
        }

        return stampObj;
    }

    /// <summary>
    ///     指定したオブジェクトのStampを押すアニメーションを実行する
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private IEnumerator playStampAnimation(GameObject obj)
    {
        var stampObj = setStamp(obj, true);

        if (stampObj != null)
        {
            var anim = stampObj.GetComponent<Animator>();

            // The integer parameter is set before the Animator is enabled, so its first evaluated
            // frame already sees the transition value.
            anim.SetInteger("LoginAchieved", 0); // アニメーション遷移
            anim.enabled = true;

            Singleton<MC_Sound>.getInstance.loadPlaySE(ResourceName.StampSound);

            // The loop yields while the layer-0 state is named "LoginStamp_Push" and ends as soon
            // as another state is current.
            while (anim.GetCurrentAnimatorStateInfo(0).IsName("LoginStamp_Push"))
            {
                yield return null;
            }
        }

        yield break;
    }

    /// <summary>
    ///     指定したオブジェクトのGetの表示、非表示を設定する
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="isEnable"></param>
    private void setGetAnimationActive(GameObject obj, bool isEnable)
    {
        // Shows or hides the cell's Get child. The get-mark sprite is assigned only when showing.
        var getObj = obj.transform.Find("Get").gameObject;
        if (getObj != null)
        {
            getObj.SetActive(isEnable);

            if (isEnable)
            {
                var getImage = getObj.GetComponent<Image>();
                if (getImage != null)
                {
                    var buttonAssetBundle =
                        Singleton<AssetBundleMng>.getInstance.getAssetBundle(ButtonAssetPath);
                    var sprite = buttonAssetBundle.LoadAsset<Sprite>(
                        ResourceName.GetMark + ".png");

                    getImage.sprite = sprite;
                }
            }
        }
    }

    /// <summary>
    ///     メッセージを描画する
    /// </summary>
    /// <param name="message"></param>
    private void setMessage(string message)
    {
        // The text is written to the scene's MessageLayout/MessageText, found globally like the
        // other scene lookups.
        var textLabel = GameObject.Find("MessageLayout").transform.Find("MessageText").GetComponent<Text>();
        if (textLabel != null)
        {
            textLabel.text = message;
        }
    }

    /// <summary>
    ///     シートコンプリートのアニメーションを描画する
    /// </summary>
    private void setCompleteAnimation(bool sheetFinishFlag)
    {
        // Without a UI_Canvas in the scene, neither the effect nor the sound happens. With a
        // canvas, the sound plays even if the prefab fails to load.
        var uiCanvas = GameObject.Find("UI_Canvas");
        if (uiCanvas != null)
        {
            GameObject completeAnimation = null;
            Sprite completeSprite;

            //シートの完成表示はこちら
            var assetbundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(SpecialGachaAssetPath);
            completeAnimation = assetbundle.LoadAsset<GameObject>(ResourceName.Complete + ".prefab");

            if (completeAnimation != null)
            {
                // The instance is kept in completeObj so CloseDialog can remove it later.
                completeObj = Instantiate(completeAnimation);
                MC_Master.setMaterial_Shader(completeObj, AppConst.E_Shader.PARTICLE);

                completeObj.transform.SetParent(uiCanvas.transform);

                completeObj.transform.localScale = Vector3.one;
                // The effect is centred on the canvas and pushed 100 units along local z.
                completeObj.transform.localPosition = new Vector3(0, 0, 100);

                // The prefab's CompleteAnimation/Complete renderer is given the finished-sheet
                // sprite.
                var completeText = completeObj.gameObject.transform.Find("CompleteAnimation/Complete")
                    .GetComponent<SpriteRenderer>();
                completeSprite = assetbundle.LoadAsset<Sprite>(
                    ResourceName.CompleteFinished + ".png");

                completeText.sprite = completeSprite;
            }

            Singleton<MC_Sound>.getInstance.loadPlaySE(ResourceName.CompleteSound);
        }
    }

    /// <summary>
    ///     取得アニメーションを描画する
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private IEnumerator playGetAnimation(GameObject obj)
    {
        // Hides the Get mark, assigns its sprite, waits one second, shows it and fades it in. The
        // get sound plays only after the fade ends.
        var getObj = obj.transform.Find("Get").gameObject;
        if (getObj != null)
        {
            getObj.SetActive(false);

            var getSprite = getObj.GetComponent<Image>();
            if (getSprite != null)
            {
                var buttonAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(ButtonAssetPath);
                var sprite = buttonAssetBundle.LoadAsset<Sprite>(
                    ResourceName.GetMark + ".png");

                getSprite.sprite = sprite;

                yield return new WaitForSeconds(1.0f);

                getObj.SetActive(true);

                yield return StartCoroutine(animateAlpha(getSprite));

                Singleton<MC_Sound>.getInstance.loadPlaySE(ResourceName.GetSound);
            }
        }

        yield break;
    }

    /// <summary>
    ///     アニメーション付きコンプを描画する
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="sheetFinishFlag"></param>
    /// <returns></returns>
    private IEnumerator playCompleteAnimation(GameObject obj, bool sheetFinishFlag)
    {
        // With a just-collected cell, the sequence runs the get animation, waits 3 s, hides the
        // mark, plays the stamp and waits 1 s. The completion effect and a final 2 s wait always
        // follow, so it takes at least 7 s plus the fade and stamp time.
        if (obj != null)
        {
            yield return StartCoroutine(playGetAnimation(obj));
            yield return new WaitForSeconds(3.0f);
            setGetAnimationActive(obj, false);
            yield return StartCoroutine(playStampAnimation(obj));
            yield return new WaitForSeconds(1.0f);
        }

        setCompleteAnimation(sheetFinishFlag);

        yield return new WaitForSeconds(2.0f);
    }

    /// <summary>
    ///     透過をアニメーションさせる
    /// </summary>
    /// <param name="image"></param>
    /// <returns></returns>
    private IEnumerator animateAlpha(Image image)
    {
        // The fade starts from whatever alpha the image already has, because this line writes the
        // same colour back.
        image.color = new Color(image.color.r, image.color.g, image.color.b,
            image.color.a);

        // Alpha rises 0.2 per frame until it reaches at least 1. Starting from 0, that takes about
        // five frames, and starting at 1 or above, the loop never runs.
        while (image.color.a < 1)
        {
            image.color = new Color(image.color.r, image.color.g,
                image.color.b, image.color.a + 0.2f);
            yield return null;
        }
    }

    /// <summary>
    ///     Okボタンを押したら消す
    /// </summary>
    public void OnClickCenterButton()
    {
        CloseDialog();
    }

    /// <summary>
    ///     この世からガチャ結果表示ダイアログを消去する
    /// </summary>
    public void CloseDialog()
    {
        // Does nothing while the animation coroutine is still running.
        if (isAllowClose)
        {
            var gachaResult = GameObject.Find("GachaResult");
            if (gachaResult != null)
            {
                // The scene's GachaResult, if present, is told the dialog is closing before
                // anything is destroyed.
                gachaResult.GetComponent<GachaResult>().SpecialGachaDialogClose();
            }

            //コンプリートオブジェクトが生成されていれば消す
            if (completeObj != null)
            {
                // The completion effect lives under UI_Canvas, so destroying the dialog would not
                // remove it.
                Destroy(completeObj);
                completeObj = null;
            }

            if (gameObject != null)
            {
                Destroy(gameObject);
            }
        }
    }
}
