/*
 * Shows the special gacha stamp card. InitDialog loads the dialog sprites, creates one item per
 * list entry under ItemGrid and marks each item by its GETSTATUS. It then starts playAnimation.
 * Status 1 items show a stamp at once, and one status 2 item is kept for a GET animation. If every
 * entry counted as got, a longer complete sequence also stamps that item and adds a full-screen
 * effect. While the sequence runs, isAllowClose is false, so CloseDialog does nothing and OK stays
 * hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BrireFen.Sound;
using BrireFen.AssetBundleSystem;
using BrireFen.WebApi;


namespace BrireFen.Dialog
{
    public class SpecialGachaDialogController : BaseDialog
    {
        private const string ButtonAssetPath = "UIParts";
        private const string SpecialGachaAssetPath = "UIParts02";
        private const string SpecialGachaItemPrefab = "BrireFen/Common/Dialogs/SpecialGachaItem";


        /// <summary>
        /// The complete effect is parented under a camera outside this dialog, so it is kept here
        /// and destroyed on close.
        /// </summary>
        private GameObject completeObj = null;
        /// <summary>
        /// Gates CloseDialog. It is false while the animation sequence runs, and true when the
        /// sequence ends or when InitDialog returns early.
        /// </summary>
        private bool isAllowClose = false;


        public UIGrid ItemGrid;


        /// <summary>
        /// The sprite and prefab names are loaded from UIParts02, except OkButton, which comes from
        /// UIParts. The last three names are sound effects played through SoundPlayer.
        /// </summary>
        private struct ResourceName
        {
            public const string SingleGachaDialogBackground = "SpecialGacha_Single_Background";               // ダイアログ背景
            public const string MultiGachaDialogBackground  = "SpecialGacha_Multi_Background";               // ダイアログ背景
            public const string MessageBackground           = "LoginBonus_Bubble";                  // メッセージラベル背景
            public const string Jaxy                        = "LoginBonus_Jaxy";                    // Jaxy
            public const string GetMark                     = "SpecialGacha_Get";                   // ゲット
            public const string Stamp                       = "LoginBonus_Stamp";                   // スタンプ
            public const string Complete                    = "SpecialGachaComplete";               // コンプリート
            public const string OkButton                    = "Gacha_Button_Rare";                 // OKボタン
            public const string GetSound                    = "SpecialGacha_Get";
            public const string StampSound                  = "SpecialGacha_Stamp";
            public const string CompleteSound               = "SpecialGacha_Complete";
        }


        /// <summary>
        /// ダイアログの表示
        /// </summary>
        public void InitDialog(GachaTimesType type, List<WebApi.L_SPECIAL_GACHA>specialGachaList, string message)
        {
            // Without a grid or a list nothing is built, but closing is allowed, so CloseDialog
            // still works.
            if (ItemGrid == null)
            {
				Log4u.Log("Gridが指定されていません。", LogErrorLevel.ERROR);
                isAllowClose = true;
                return;
            }

            if (specialGachaList == null)
            {
                isAllowClose = true;
                return;
            }

            // From here on, closing waits until playAnimation sets this back to true.
            isAllowClose = false;


            var dialogBackgroundSprite = gameObject.SearchChild("DialogBackground").GetComponent<UI2DSprite>();
            if (dialogBackgroundSprite != null)
            {
                string spriteName = null;

                // An unknown type is logged and leaves spriteName null, so the background load
                // below is skipped.
                switch (type)
                {
                    case GachaTimesType.Multi:
                        spriteName = ResourceName.MultiGachaDialogBackground;
                        break;
                    case GachaTimesType.Single:
                        spriteName = ResourceName.SingleGachaDialogBackground;
                        break;
                    default:
				        Log4u.Log("不明なガチャタイプ。 type=" + type, LogErrorLevel.ERROR);
                        break;
                }

                if (!string.IsNullOrEmpty(spriteName))
                {
                    StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(SpecialGachaAssetPath, spriteName, (r) => { dialogBackgroundSprite.sprite2D = r; }));
                }
            }


            // メッセージラベル背景
            var messageBackgroundSprite = gameObject.SearchChild("MessageBackground").GetComponent<UI2DSprite>();

            if (messageBackgroundSprite != null)
            {
                StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(SpecialGachaAssetPath, ResourceName.MessageBackground, (r) => { messageBackgroundSprite.sprite2D = r; }));
            }

            // Jaxy
            var jaxySprite = gameObject.SearchChild("Jaxy").GetComponent<UI2DSprite>();

            if (jaxySprite != null)
            {
                StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(SpecialGachaAssetPath, ResourceName.Jaxy, (r) => { jaxySprite.sprite2D = r; }));
            }


            // OKボタン
            var okButtonObj = gameObject.SearchChild("OKButton");

            if (okButtonObj != null)
            {
                var okButtonSprite = okButtonObj.GetComponent<UI2DSprite>();

                if (okButtonSprite != null)
                {
                    StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(ButtonAssetPath, ResourceName.OkButton, (r) => { okButtonSprite.sprite2D = r; }));
                }
            }

            setMessage(message);
            // The item prefab comes from Resources, not an asset bundle. If it is missing, no
            // items are made and playAnimation is never started.
            var itemPrefab = (GameObject)Resources.Load(SpecialGachaItemPrefab);

            if (itemPrefab != null)
            {
                GameObject specialGachaGetObj = null;
                int specialGachaCount = 0;

                for (int iter = 0; iter < specialGachaList.Count; iter++)
                {
                    var specialGachaObj = Instantiate(itemPrefab, ItemGrid.gameObject);

                    // An entry without an icon path or name still gets an item, but that item
                    // keeps its prefab state and is not counted toward completion.
                    if (!string.IsNullOrEmpty(specialGachaList[iter].REWARDICONPATH) && !string.IsNullOrEmpty(specialGachaList[iter].REWARDICONNAME) && specialGachaObj != null)
                    {
                        var iconSprite = specialGachaObj.SearchChild("Icon").GetComponent<UI2DSprite>();

                        if (iconSprite != null)
                        {
                            StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(specialGachaList[iter].REWARDICONPATH, specialGachaList[iter].REWARDICONNAME, (r) => { iconSprite.sprite2D = r; }));
                        }

                        switch (specialGachaList[iter].GETSTATUS)
                        {
                            // Not yet got: both the GET mark and the stamp are hidden.
                            case 0:
                                setGetAnimationActive(specialGachaObj, false);
                                setStamp(specialGachaObj, false);
                                break;

                            // Got earlier: counted and stamped immediately, with no animation.
                            case 1:
                                // スタンプ押す
                                specialGachaCount++;
                                setGetAnimationActive(specialGachaObj, false);
                                setStamp(specialGachaObj, true);
                                break;
                            // Counted as got. This item's stamp stays hidden so an animation can
                            // reveal it, and its GET mark keeps the prefab state until
                            // playGetAnimation hides it.
                            case 2:
                                // GET表示＆直後にスタンプ
                                specialGachaCount++;
                                // Only the last status-2 entry is animated; earlier ones get their stamp directly.
                                if (specialGachaGetObj != null) setStamp(specialGachaGetObj, true);
                                specialGachaGetObj = specialGachaObj;
                                setStamp(specialGachaObj, false);
                                break;

                            // Any other value is logged; the item stays as instantiated and is not
                            // counted.
                            default:
					            Log4u.Log("SpecialGachaDialogController: GETSTATUSが想定外の値です。 value=" + specialGachaList[iter].GETSTATUS, LogErrorLevel.ERROR);
                                break;
                        }
                    }
                }

                // Complete means every entry was counted. For example, statuses 1, 1, 1, 1, 2 give
                // 5 == 5 and the complete path, while 1, 0, 2 give 2 != 3 and only the GET
                // animation. An empty list gives 0 == 0, but with no status 2 item nothing
                // animates and closing is simply re-enabled.
                StartCoroutine(playAnimation(specialGachaGetObj, okButtonObj, specialGachaCount == specialGachaList.Count));
            }
        }

        /// <summary>
        /// Hides OK while the chosen sequence runs, then shows it again with closing allowed. With
        /// no status 2 item, both of these happen at once.
        /// </summary>
        private IEnumerator playAnimation(GameObject getObj, GameObject okButtonObj, bool isComp)
        {
            okButtonObj.SetActive(false);

            // The complete path passes getObj straight on, so it runs only when there is a status-2
            // entry.
            if (isComp && getObj != null)
            {
                // Only the complete path ends by stamping getObj; the plain GET path leaves that
                // item's stamp hidden.
                yield return StartCoroutine(playCompleteAnimation(getObj));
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
        /// Shows or hides the item's Stamp child; when showing it, the stamp sprite is also loaded
        /// into it. Returns the child, or null if there is none, so playStampAnimation can reach
        /// its Animator.
        /// </summary>
        private GameObject setStamp(GameObject obj, bool isEnable)
        {
            var stampObj = obj.SearchChild("Stamp");

            if (stampObj != null)
            {
                stampObj.SetActive(isEnable);

                if (isEnable)
                {
                    var stampSprite = stampObj.GetComponent<UI2DSprite>();

                    if (stampSprite != null)
                    {
                        StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(SpecialGachaAssetPath, ResourceName.Stamp, (r) => { stampSprite.sprite2D = r; }));
                    }
                }
            }

            return stampObj;
        }

        /// <summary>
        /// Sets the Animator parameter LoginAchieved to 0 before enabling the Animator, plays the
        /// stamp sound, then waits frame by frame while layer 0 is in the LoginStamp_Push state.
        /// </summary>
        private IEnumerator playStampAnimation(GameObject obj)
        {
            var stampObj = setStamp(obj, true);

            if (stampObj != null)
            {
                var anim = stampObj.GetComponent<Animator>();
                anim.SetInteger("LoginAchieved", 0);
                anim.enabled = true;
                SingletonMonoBehaviour<SoundPlayer>.Instance.SePlay(ResourceName.StampSound);
                while (anim.GetCurrentAnimatorStateInfo(0).IsName("LoginStamp_Push"))
                {
                    yield return null;
                }
            }
        }

        /// <summary>
        /// Shows or hides the item's Get child; showing it also loads the GET mark sprite. Called
        /// with false for not-yet-got items and after the complete sequence's pause.
        /// </summary>
        private void setGetAnimationActive(GameObject obj, bool isEnable)
        {
            var getObj = obj.SearchChild("Get");

            if (getObj != null)
            {
                getObj.SetActive(isEnable);

                if (isEnable)
                {
                    var getSprite = getObj.GetComponent<UI2DSprite>();

                    if (getSprite != null)
                    {
                        StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(SpecialGachaAssetPath, ResourceName.GetMark, (r) => { getSprite.sprite2D = r; }));
                    }
                }
            }
        }

        private void setMessage(string message)
        {
            var messageLabel = gameObject.SearchChild("MessageLabel").GetComponent<UILabel>();

            if (messageLabel != null)
            {
                messageLabel.text = message;
            }
        }

        /// <summary>
        /// Needs a scene object named TouchParticleCamera; without it, neither the effect nor its
        /// sound appears. The effect prefab load is awaited, then the instance is placed under that
        /// camera at local z 100 and kept in completeObj. The sound plays even if the prefab failed
        /// to load.
        /// </summary>
        private IEnumerator setCompleteAnimation()
        {
            var cameraObj = GameObject.Find("TouchParticleCamera"); // マジックストリング
            if (cameraObj != null)
            {
                GameObject completePrefab = null;  

                yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleSystem.AssetBundleResources>.Instance.LoadPrefab(
                    SpecialGachaAssetPath, ResourceName.Complete, (prefab) => { completePrefab = prefab; }));

                if (completePrefab != null)
                {
                    completeObj = Instantiate(completePrefab);
                    completeObj.transform.parent = cameraObj.transform;
                    completeObj.transform.localPosition = new UnityEngine.Vector3(0f, 0f, 100f);
                }

                SingletonMonoBehaviour<SoundPlayer>.Instance.SePlay(ResourceName.CompleteSound);
            }
        }
        /// <summary>
        /// Hides the GET mark, waits for its sprite load and one more second, shows it, fades it
        /// in, and only then plays the GET sound. With no Get child, or no UI2DSprite on it, the
        /// coroutine ends at once.
        /// </summary>
        private IEnumerator playGetAnimation(GameObject obj)
        {
            var getObj = obj.SearchChild("Get");

            if (getObj != null)
            {
                getObj.SetActive(false);

                var getSprite = getObj.GetComponent<UI2DSprite>();

                if (getSprite != null)
                {
                    yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(SpecialGachaAssetPath, ResourceName.GetMark, (r) => { getSprite.sprite2D = r; }));

                    yield return new WaitForSeconds(1);

                    getObj.SetActive(true);
                    yield return StartCoroutine(animateAlpha(getSprite));
                    SingletonMonoBehaviour<SoundPlayer>.Instance.SePlay(ResourceName.GetSound);
                }
            }
        }
        /// <summary>
        /// Adds 0.2 per frame from 0, so the fade takes about five frames (0.2, 0.4, 0.6, 0.8, 1.0)
        /// whatever the frame rate.
        /// </summary>
        private IEnumerator animateAlpha(UI2DSprite ui2dSprite)
        {
            ui2dSprite.alpha = 0f;
            while (ui2dSprite.alpha < 1f)
            {
                ui2dSprite.alpha += 0.2f;
                yield return null;
            }
        }

        /// <summary>
        /// Timing of the complete path: GET animation, 3 s pause, GET mark hidden, stamp pushed, 1
        /// s, complete effect, then 2 s more before playAnimation shows OK.
        /// </summary>
        private IEnumerator playCompleteAnimation(GameObject obj)
        {
            yield return StartCoroutine(playGetAnimation(obj));
            yield return new WaitForSeconds(3);
            setGetAnimationActive(obj, false);
            yield return StartCoroutine(playStampAnimation(obj));
            yield return new WaitForSeconds(1);
            yield return StartCoroutine(setCompleteAnimation());
            yield return new WaitForSeconds(2);
        }

        public void OnClickCenterButton()
        {
            CloseDialog();
        }

        public override void CloseDialog()
        {
            if (!isAllowClose)
            {
                return;
            }

            closeDialog();

            if (completeObj != null)
            {
                Destroy(completeObj);
                completeObj = null;
            }
        }
    }
}
