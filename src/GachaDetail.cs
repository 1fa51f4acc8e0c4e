/*
 * Fills one gacha banner on the detail page from a gacha list record: it finds the banner object
 * already placed under objContent by the gacha id, loads sprites from asset bundles, and wires the
 * banner's buttons. The record first decides a gacha type, which is stored in the shared field
 * nGachaType. showGachaTypeButton is then called, and a per-type block fills the matching button
 * group: YellButton, EventButton, RareButton, StepButton, RankButton or VoltageButton. Player
 * state such as tickets, fever flags, special type and voltage points is read from the
 * MC_GameMaster singleton. Wired buttons send the clicked object to _onClick, and each gets a
 * child named after the gacha id.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ガチャ詳細ページ
/// </summary>
public partial class GachaDetail : PageBase
{

    /// <summary>
    /// Gachaボタン画像読込み
    /// </summary>
    private void BannerSpriteLoad(L_GACHA_LIST mGachaEvent)
    {
        // GACHA_ID as text serves two purposes. It is the child name searched under objContent,
        // and it is the name the click handlers later pass to GameObject.Find. Each banner object
        // must therefore be named after its gacha id.
        string gachaEventName = mGachaEvent.GACHA_ID.ToString();
        // Both locals are reused by every load below. Each load overwrites mSprite, so a sprite is
        // only meant for the assignment that directly follows it.
        AssetBundle mAssetBundle = null;
        Sprite mSprite = null;

        // Transform.Find returns null when no child has that name, and reading .gameObject from
        // null throws, so the banner must already be instantiated under objContent. The result
        // goes into the currentGachaEventObj field rather than a local, so it stays set after this
        // method returns.
        currentGachaEventObj = objContent.transform.Find(gachaEventName).gameObject;


        // The Background child is optional. Banners without it skip this load entirely.
        if (currentGachaEventObj.transform.Find("Background") != null)
        {
            // ButtonAssetPath names the bundle holding the common button art. Background is a
            // sprite name, and ".png" is appended because sprites are looked up by file name
            // inside the bundle.
            mAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(ButtonAssetPath);
            mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", Background));

            currentGachaEventObj.transform.Find("Background").GetComponent<Image>().sprite = mSprite;
        }

        // The order of the checks below sets the priority. An explicit GACHA_TYPE of Yell, Single,
        // EventPoint, Chance or VoltagePoint wins. After that STEP_UP_FLAG beats RANK_MAX_TYPE. Anything else
        // falls back to Single, so an unknown GACHA_TYPE still gets the ordinary single/ten
        // buttons.
        nGachaType = 0;
        if (mGachaEvent.GACHA_TYPE == (int)E_EventGachaType.Yell)
        {
            nGachaType = (int)E_EventGachaType.Yell;
        }
        else if (mGachaEvent.GACHA_TYPE == (int)E_EventGachaType.Single)
        {
            nGachaType = (int)E_EventGachaType.Single;
        }
        else if (mGachaEvent.GACHA_TYPE == (int)E_EventGachaType.EventPoint)
        {
            nGachaType = (int)E_EventGachaType.EventPoint;
        }
        else if (mGachaEvent.GACHA_TYPE == (int)E_EventGachaType.Chance)
        {
            nGachaType = (int)E_EventGachaType.Chance;
        }
        else if (mGachaEvent.GACHA_TYPE == (int)E_EventGachaType.VoltagePoint)
        {
            nGachaType = (int)E_EventGachaType.VoltagePoint;
        }
        else if (mGachaEvent.STEP_UP_FLAG != 0)
        {
            // STEP_UP_FLAG is only consulted when GACHA_TYPE matched none of the five explicit
            // types. For example, an unlisted GACHA_TYPE with STEP_UP_FLAG 1 and RANK_MAX_TYPE 1
            // yields StepUp, and RankMax is never reached.
            nGachaType = (int)E_EventGachaType.StepUp;
        }
        else if (mGachaEvent.RANK_MAX_TYPE != 0)
        {
            nGachaType = (int)E_EventGachaType.RankMax;
        }
        else
        {
            nGachaType = (int)E_EventGachaType.Single;
        }

        // SPECIAL_GACHA_ID is a string, and "0" means none. Any other value goes through
        // int.Parse, which throws FormatException for text such as "" or "abc". When the id is "0"
        // the field is not assigned here, so nGachaSpecial keeps the value it already held.
        if (mGachaEvent.SPECIAL_GACHA_ID != "0")
        {
            nGachaSpecial = int.Parse(mGachaEvent.SPECIAL_GACHA_ID);
        }


        // Runs after nGachaType and nGachaSpecial are assigned above, so any use it makes of those
        // fields sees this banner's values.
        showGachaTypeButton(currentGachaEventObj);

        // ASSET_NAME holds either one sprite name or a comma-separated list. With two or more
        // names, such as "a,b,c", the count 3 is passed to setGachaBannerSlide. The banner image
        // is enabled but given alpha 0, which leaves what it shows to the coroutine.
        if (mGachaEvent.ASSET_NAME.Split(',').Length > 1)
        {
            currentGachaEventObj.transform.Find("GachaBannerImage").gameObject.GetComponent<Image>().enabled = true;
            currentGachaEventObj.transform.Find("GachaBannerImage").gameObject.GetComponent<Image>().color = new Color(255, 255, 255, 0);
            // StartCoroutine returns at once. The slide keeps running on this MonoBehaviour after
            // the method ends, and Unity stops it if the object is deactivated or destroyed.
            StartCoroutine(setGachaBannerSlide(mGachaEvent, currentGachaEventObj, mGachaEvent.ASSET_NAME.Split(',').Length));
        }
        else
        {
            // A single name is loaded straight into the banner image from the gacha_banner bundle,
            // and no slide is started.
            mAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("gacha_banner");
            mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", mGachaEvent.ASSET_NAME));

            currentGachaEventObj.transform.Find("GachaBannerImage").gameObject.GetComponent<Image>().sprite = mSprite;
        }


        // Reloads the common button bundle into mAssetBundle. Every load from here down to the
        // per-type block reads from it.
        mAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(ButtonAssetPath);
        mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Gacha_Headline_Background"));


        // setGachaTime turns END_DATE into display text. Null or empty text picks the gacha_waku5
        // frame, and any other text picks gacha_waku4. The same call is repeated below to fill the
        // GachaTime label, so the frame and the label follow the same END_DATE result.
        if (string.IsNullOrEmpty(setGachaTime(mGachaEvent.END_DATE)))
        {
            mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "gacha_waku5"));
        }
        else
        {
            mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "gacha_waku4"));
        }

        currentGachaEventObj.transform.Find("GachaFrame").gameObject.GetComponent<Image>().sprite = mSprite;
        // Writes the same text that chose the frame above. An empty result leaves the label blank.
        currentGachaEventObj.transform.Find("GachaTime").gameObject.GetComponent<Text>().text = setGachaTime(mGachaEvent.END_DATE);

        mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", GachaDetailButton));
        currentGachaEventObj.transform.Find("GachaDetail").gameObject.GetComponent<Image>().sprite = mSprite;
        // AddListener adds a listener rather than replacing one, so running this method twice on
        // the same banner object makes one click call _onClick twice. The handler finds the banner
        // by name at click time with GameObject.Find, which only returns active objects. The
        // banner must therefore be active, and its name unique in the scene, when the click
        // happens.
        currentGachaEventObj.transform.Find("GachaDetail").gameObject.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            _onClick(UnityEngine.GameObject.Find(gachaEventName).transform.Find("GachaDetail").gameObject);
        });


        mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", GachaInfoButton));
        currentGachaEventObj.transform.Find("GachaInfo").gameObject.GetComponent<Image>().sprite = mSprite;
        // BannerParameterComponent is optional on the info button. When present it receives
        // MOVE_TYPE and MOVE_VALUE from the record. When absent, the info button keeps only its
        // sprite.
        BannerParameterComponent bannerParameter = currentGachaEventObj.transform.Find("GachaInfo").GetComponent<BannerParameterComponent>();
        if (bannerParameter != null)
        {
            bannerParameter.moveType = mGachaEvent.MOVE_TYPE;
            bannerParameter.moveValue = mGachaEvent.MOVE_VALUE;
        }

        // An nMaxVoltagePoint of 0 hides the whole voltage bar. Any other value becomes the slider
        // maximum.
        if (Singleton<MC_GameMaster>.getInstance.nMaxVoltagePoint == 0)
        {
            currentGachaEventObj.transform.Find("VoltagePoint").gameObject.SetActive(false);
        }
        else
        {
            // Three sprites skin the slider: the bar back, the frame, and the Fill image under
            // Fill Area. All three come from the common bundle.
            mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", GachaBarBg));
            currentGachaEventObj.transform.Find("VoltagePoint").gameObject.transform.Find("BarBack").gameObject.GetComponent<Image>().sprite = mSprite;

            mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", GachaWaku));
            currentGachaEventObj.transform.Find("VoltagePoint").gameObject.transform.Find("Background").gameObject.GetComponent<Image>().sprite = mSprite;

            mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", GachaBar));
            currentGachaEventObj.transform.Find("VoltagePoint").gameObject.transform.Find("Fill Area").gameObject.transform.Find("Fill").gameObject.GetComponent<Image>().sprite = mSprite;

            // maxValue is set before value because Slider clamps value into its range. If value
            // were set first against an older, smaller maximum, it would be cut down and stay cut
            // down. Example: max 100 and now 60 gives a bar that is 60% full.
            currentGachaEventObj.transform.Find("VoltagePoint").gameObject.GetComponent<Slider>().maxValue = Singleton<MC_GameMaster>.getInstance.nMaxVoltagePoint;
            currentGachaEventObj.transform.Find("VoltagePoint").gameObject.GetComponent<Slider>().value = Singleton<MC_GameMaster>.getInstance.nNowVoltagePoint;

            // A non-zero nAfterVoltagePoint takes the animated path. The label first shows the
            // before value, for example "40/100", and SetVoltagePoint then runs as a coroutine on
            // the VoltagePoint object. With 0, the label shows the current value, for example
            // "60/100", and nothing animates.
            if (Singleton<MC_GameMaster>.getInstance.nAfterVoltagePoint != 0)
            {
                currentGachaEventObj.transform.Find("VoltagePoint").Find("Text").GetComponent<Text>().text = Singleton<MC_GameMaster>.getInstance.nBeforeVoltagePoint + "/" + Singleton<MC_GameMaster>.getInstance.nMaxVoltagePoint;

                StartCoroutine(SetVoltagePoint(currentGachaEventObj.transform.Find("VoltagePoint").gameObject));
            }
            else
            {
                currentGachaEventObj.transform.Find("VoltagePoint").Find("Text").GetComponent<Text>().text = Singleton<MC_GameMaster>.getInstance.nNowVoltagePoint + "/" + Singleton<MC_GameMaster>.getInstance.nMaxVoltagePoint;
            }
        }

        if (nGachaType == (int)E_EventGachaType.Yell)
        {
            // Yell gachas read the player's YELL_POINT through getYourUserStatus and fill the
            // YellButton group.
            U_STATUS mUserStatus = getYourUserStatus();

            // yellPointYouHave and howmanyYouCanGacha are fields, so the values computed here
            // remain available to other members after this call.
            yellPointYouHave = mUserStatus.YELL_POINT;

            // The draw count is the points divided by SINGLE_PAY_VALUE. A quotient above 10, or
            // exactly 0, becomes 10. For example, 400 points at 30 each gives 13, which is stored
            // as 10.
            howmanyYouCanGacha = yellPointYouHave / mGachaEvent.SINGLE_PAY_VALUE;
            if (howmanyYouCanGacha > 10 || howmanyYouCanGacha == 0)
            {
                howmanyYouCanGacha = 10;
            }

            mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", GachaTime));
            currentGachaEventObj.transform.Find("YellButton").transform.Find("YellPoint").gameObject.GetComponent<Image>().sprite = mSprite;
            currentGachaEventObj.transform.Find("YellButton").transform.Find("YellPoint").gameObject.GetComponent<Image>().type = Image.Type.Sliced;
            // The label joins three parts: the GachaYellPointTitle text, the raw YELL_POINT, and
            // the Unit_Expense unit, all text coming from MC_CommonText.
            currentGachaEventObj.transform.Find("YellButton").transform.Find("YellPoint").transform.Find("Text").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("GachaYellPointTitle") + mUserStatus.YELL_POINT + Singleton<MC_CommonText>.getInstance.Get("Unit_Expense");

            // Bundle names from the record are lower-cased before lookup. A null bundle gives the
            // single button a null sprite instead of throwing.
            mAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(mGachaEvent.BUTTON_ASSET_PATH.ToLower());
            if (mAssetBundle != null)
            {
                mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", mGachaEvent.BUTTON_ASSET_NAME));
            }
            else
            {
                mSprite = null;
            }
            currentGachaEventObj.transform.Find("YellButton").transform.Find("01TimeYellGachaButton").GetComponent<Image>().sprite = mSprite;

            // The ten-draw button follows the same rule, using the TEN_ variants of the path and
            // the name.
            mAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(mGachaEvent.TEN_BUTTON_ASSET_PATH.ToLower());
            if (mAssetBundle != null)
            {
                mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", mGachaEvent.TEN_BUTTON_ASSET_NAME));
            }
            else
            {
                mSprite = null;
            }
            currentGachaEventObj.transform.Find("YellButton").transform.Find("10TimeYellGachaButton").GetComponent<Image>().sprite = mSprite;


            currentGachaEventObj.transform.Find("YellButton").transform.Find("01TimeYellGachaButton").GetComponent<Button>().onClick.AddListener(delegate ()
            {
                // Each handler repeats the lookup path of its own button. Renaming a child in the
                // prefab therefore needs the same change in both the wiring line and the handler's
                // path.
                _onClick(UnityEngine.GameObject.Find(gachaEventName).transform.Find("YellButton").transform.Find("01TimeYellGachaButton").gameObject);
            });

            currentGachaEventObj.transform.Find("YellButton").transform.Find("10TimeYellGachaButton").GetComponent<Button>().onClick.AddListener(delegate ()
            {
                _onClick(UnityEngine.GameObject.Find(gachaEventName).transform.Find("YellButton").transform.Find("10TimeYellGachaButton").gameObject);
            });


            // Each wired button gets an empty child, named after GACHA_ID, under its GachaId node,
            // so the gacha id can be read from the button's hierarchy. new GameObject() creates
            // the child at the scene root. SetParent then moves it under the node, keeping its
            // world position.
            GameObject gachaObj = new GameObject();
            gachaObj.name = mGachaEvent.GACHA_ID.ToString();
            gachaObj.transform.SetParent(currentGachaEventObj.transform.Find("YellButton").transform.Find("01TimeYellGachaButton").Find("GachaId"));

            gachaObj = new GameObject();
            gachaObj.name = mGachaEvent.GACHA_ID.ToString();
            gachaObj.transform.SetParent(currentGachaEventObj.transform.Find("YellButton").transform.Find("10TimeYellGachaButton").Find("GachaId"));
        }
        else if (nGachaType == (int)E_EventGachaType.EventPoint)
        {
            // Event point gachas reuse the common bundle, which is still held in mAssetBundle, for
            // the frame of the count label. They fill the EventButton group.
            mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", GachaTime));
            currentGachaEventObj.transform.Find("EventButton").transform.Find("EventPoint").gameObject.GetComponent<Image>().sprite = mSprite;
            currentGachaEventObj.transform.Find("EventButton").transform.Find("EventPoint").gameObject.GetComponent<Image>().type = Image.Type.Sliced;

            // USE_EVENT_POINT_ID selects which of the player's event points is shown. A null
            // result hides the EventPoint label instead of showing a count. Otherwise the label is
            // built from a fixed prefix, the point's name, its TOTAL, and the Unit_EventGacha
            // unit.
            U_EVENT_POINT mEventPoint = getYourEventPoint(mGachaEvent.USE_EVENT_POINT_ID);
            if (mEventPoint != null)
            {
                string eventPointName = mEventPoint.EVENT_POINT_NAME;
                currentGachaEventObj.transform.Find("EventButton").transform.Find("EventPoint").transform.Find("Text").gameObject.GetComponent<Text>().text = "所持:" + eventPointName + mEventPoint.TOTAL + Singleton<MC_CommonText>.getInstance.Get("Unit_EventGacha");
            }
            else
            {
                currentGachaEventObj.transform.Find("EventButton").transform.Find("EventPoint").gameObject.SetActive(false);
            }

            mAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(mGachaEvent.BUTTON_ASSET_PATH.ToLower());
            if (mAssetBundle != null)
            {
                mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", mGachaEvent.BUTTON_ASSET_NAME));
            }
            currentGachaEventObj.transform.Find("EventButton").transform.Find("01TimeEventGachaButton").GetComponent<Image>().sprite = mSprite;

            mAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(mGachaEvent.TEN_BUTTON_ASSET_PATH.ToLower());
            if (mAssetBundle != null)
            {
                mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", mGachaEvent.TEN_BUTTON_ASSET_NAME));
            }
            currentGachaEventObj.transform.Find("EventButton").transform.Find("10TimeEventGachaButton").GetComponent<Image>().sprite = mSprite;

            currentGachaEventObj.transform.Find("EventButton").transform.Find("01TimeEventGachaButton").GetComponent<Button>().onClick.AddListener(delegate ()
            {
                _onClick(UnityEngine.GameObject.Find(gachaEventName).transform.Find("EventButton").transform.Find("01TimeEventGachaButton").gameObject);
            });

            currentGachaEventObj.transform.Find("EventButton").transform.Find("10TimeEventGachaButton").GetComponent<Button>().onClick.AddListener(delegate ()
            {
                _onClick(UnityEngine.GameObject.Find(gachaEventName).transform.Find("EventButton").transform.Find("10TimeEventGachaButton").gameObject);
            });


            GameObject gachaObj = new GameObject();
            gachaObj.name = mGachaEvent.GACHA_ID.ToString();
            gachaObj.transform.SetParent(currentGachaEventObj.transform.Find("EventButton").transform.Find("01TimeEventGachaButton").Find("GachaId"));

            gachaObj = new GameObject();
            gachaObj.name = mGachaEvent.GACHA_ID.ToString();
            gachaObj.transform.SetParent(currentGachaEventObj.transform.Find("EventButton").transform.Find("10TimeEventGachaButton").Find("GachaId"));
        }

        else if (nGachaType == (int)E_EventGachaType.Single)
        {
            // The ticket path needs all four of these: ticket flag 1 in MC_GameMaster, a non-zero
            // SINGLE_PAY_VALUE, nPurchaseFlag 0, and PURCHASE_TYPE None. Failing any one sends the
            // single button to the gacha's own button art in the else branch below.
            if (Singleton<MC_GameMaster>.getInstance.nGachaTicketFlag == 1 && mGachaEvent.SINGLE_PAY_VALUE != 0 && nPurchaseFlag == 0 && mGachaEvent.PURCHASE_TYPE == (int)E_PurchaseType.None)
            {
                // Inside the ticket path, only specialType 0 or 1 uses the common ticket art. Any
                // other specialType falls back to the gacha's own art and hides the ticket count.
                if (Singleton<MC_GameMaster>.getInstance.specialType == 0 || Singleton<MC_GameMaster>.getInstance.specialType == 1)
                {
                    mAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(ButtonAssetPath);

                    // LIMIT_TYPE 1 or 3 shows the GachaTicket label with nGachaTicketCount, framed
                    // by the sliced GachaTime sprite. Other values hide the label.
                    if (mGachaEvent.LIMIT_TYPE == 1 || mGachaEvent.LIMIT_TYPE == 3)
                    {
                        mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", GachaTime));
                        currentGachaEventObj.transform.Find("RareButton").transform.Find("GachaTicket").GetComponent<Image>().sprite = mSprite;
                        currentGachaEventObj.transform.Find("RareButton").transform.Find("GachaTicket").GetComponent<Image>().type = Image.Type.Sliced;
                        currentGachaEventObj.transform.Find("RareButton").transform.Find("GachaTicket").transform.Find("Text").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("possession")
                            + Singleton<MC_CommonText>.getInstance.Get("GachaTicketTitle") + Singleton<MC_GameMaster>.getInstance.nGachaTicketCount + Singleton<MC_CommonText>.getInstance.Get("Unit_Per");
                    }
                    else
                    {
                        currentGachaEventObj.transform.Find("RareButton").transform.Find("GachaTicket").gameObject.SetActive(false);
                    }

                    // The single-button sprite is chosen in priority order. LIMIT_TYPE 1 or
                    // specialType 1 takes big_btn_1_gachaticket. Failing that, single fever takes
                    // btn_1_ticket_f. Otherwise GachaTicketButton is used. Example: specialType 1
                    // with fever on still gets big_btn_1_gachaticket.
                    if (mGachaEvent.LIMIT_TYPE == 1 || Singleton<MC_GameMaster>.getInstance.specialType == 1)
                    {
                        mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "big_btn_1_gachaticket"));
                    }
                    else if (Singleton<MC_GameMaster>.getInstance.nIsFeverSingle == 1)
                    {
                        mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "btn_1_ticket_f"));
                    }
                    else
                    {
                        mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", GachaTicketButton));
                    }
                }
                else
                {
                    mAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(mGachaEvent.BUTTON_ASSET_PATH.ToLower());
                    if (mAssetBundle != null)
                    {
                        // With single fever on, GachaFever is appended to BUTTON_ASSET_NAME before
                        // ".png". The gacha's bundle therefore needs a second sprite carrying that
                        // suffix.
                        if (Singleton<MC_GameMaster>.getInstance.nIsFeverSingle == 1)
                        {
                            mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", mGachaEvent.BUTTON_ASSET_NAME + GachaFever));
                        }
                        else
                        {
                            mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", mGachaEvent.BUTTON_ASSET_NAME));
                        }
                    }
                    else
                    {
                        mSprite = null;
                    }

                    currentGachaEventObj.transform.Find("RareButton").transform.Find("GachaTicket").gameObject.SetActive(false);
                }
            }
            else
            {
                // The non-ticket path applies the same fever-suffix rule and always hides the
                // ticket label.
                mAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(mGachaEvent.BUTTON_ASSET_PATH.ToLower());
                if (mAssetBundle != null)
                {
                    if (Singleton<MC_GameMaster>.getInstance.nIsFeverSingle == 1)
                    {
                        mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", mGachaEvent.BUTTON_ASSET_NAME + GachaFever));
                    }
                    else
                    {
                        mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", mGachaEvent.BUTTON_ASSET_NAME));
                    }
                }
                else
                {
                    mSprite = null;
                }

                currentGachaEventObj.transform.Find("RareButton").transform.Find("GachaTicket").gameObject.SetActive(false);
            }


            // mSprite now holds whichever single-button sprite the branches above chose. It is
            // null when a per-gacha bundle was missing.
            currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").GetComponent<Image>().sprite = mSprite;

            // The FeverTime badges of both buttons are stored in fields, so they remain reachable
            // after this call. Both badges get the GachaFeverBg sprite from the common bundle.
            objFeverTimeSingle = currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").Find("FeverTime").gameObject;
            objFeverTimeNTimes = currentGachaEventObj.transform.Find("RareButton").transform.Find("10TimeRareGachaButton").Find("FeverTime").gameObject;

            mAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(ButtonAssetPath);
            mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", GachaFeverBg));

            objFeverTimeSingle.GetComponent<Image>().sprite = mSprite;
            objFeverTimeNTimes.GetComponent<Image>().sprite = mSprite;

            // When single fever is on, the badge text comes from GachaFeverTimeText with one
            // argument. When it is off, the badge is hidden instead.
            if (Singleton<MC_GameMaster>.getInstance.nIsFeverSingle == 1)
            {
                currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").Find("FeverTime").Find("Text").GetComponent<Text>().text
                    = Singleton<MC_CommonText>.getInstance.Get("GachaFeverTimeText", new string[]{"15:00"});
            }
            else
            {
                currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").Find("FeverTime").gameObject.SetActive(false);
            }




            // The ten-draw button uses nIsFeverNTimes, a flag separate from the single fever flag,
            // for both its sprite suffix and its badge.
            mAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(mGachaEvent.TEN_BUTTON_ASSET_PATH.ToLower());
            if (mAssetBundle != null)
            {
                if (Singleton<MC_GameMaster>.getInstance.nIsFeverNTimes == 1)
                {
                    mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", mGachaEvent.TEN_BUTTON_ASSET_NAME + GachaFever));
                }
                else
                {
                    mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", mGachaEvent.TEN_BUTTON_ASSET_NAME));
                }
            }
            else
            {
                mSprite = null;
            }
            currentGachaEventObj.transform.Find("RareButton").transform.Find("10TimeRareGachaButton").GetComponent<Image>().sprite = mSprite;
            if (Singleton<MC_GameMaster>.getInstance.nIsFeverNTimes == 1)
            {
                currentGachaEventObj.transform.Find("RareButton").transform.Find("10TimeRareGachaButton").Find("FeverTime").Find("Text").GetComponent<Text>().text
                    = Singleton<MC_CommonText>.getInstance.Get("GachaFeverTimeText", new string[]{"15:00"});
            }
            else
            {
                currentGachaEventObj.transform.Find("RareButton").transform.Find("10TimeRareGachaButton").Find("FeverTime").gameObject.SetActive(false);
            }


            // Sets the art of the purchase button TimeRareGachaButton and its TollResetTime child.
            // The layout branches below then decide whether the button is shown.
            mAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(ButtonAssetPath);
            mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", GachaPurchaseButton));
            currentGachaEventObj.transform.Find("RareButton").transform.Find("TimeRareGachaButton").GetComponent<Image>().sprite = mSprite;

            mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", GachaTollResetTime));
            currentGachaEventObj.transform.Find("RareButton").transform.Find("TimeRareGachaButton").Find("TollResetTime").GetComponent<Image>().sprite = mSprite;

            // The layout is chosen in this order: specialType 1, then specialType 2, then GROUP_ID
            // 0 split by LIMIT_TYPE, then grouped gachas split by LIMIT_TYPE.
            if (Singleton<MC_GameMaster>.getInstance.specialType == 1)
            {
                // specialType 1 shows only the single button. The purchase and ten-draw buttons
                // are hidden, and the single button is drawn at its sprite's native size.
                currentGachaEventObj.transform.Find("RareButton").transform.Find("TimeRareGachaButton").gameObject.SetActive(false);
                currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").GetComponent<Image>().type = Image.Type.Simple;
                currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").GetComponent<Image>().SetNativeSize();
                currentGachaEventObj.transform.Find("RareButton").transform.Find("10TimeRareGachaButton").gameObject.SetActive(false);

                currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    _onClick(UnityEngine.GameObject.Find(gachaEventName).transform.Find("RareButton").transform.Find("01TimeRareGachaButton").gameObject);
                });

                // Moves the button to x = 0 in its parent while keeping its y. Assigning a Vector2
                // to localPosition also sets z to 0.
                currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").localPosition = new Vector2(0, currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").localPosition.y);

                GameObject gachaObj = new GameObject();
                gachaObj.name = mGachaEvent.GACHA_ID.ToString();
                gachaObj.transform.SetParent(currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").Find("GachaId"));

                // int.Parse runs on SPECIAL_GACHA_ID again here, so "0" passes 0 and non-numeric
                // text throws. Both GachaTimesType arguments are Single.
                showSpecialGachaSheet(mGachaEvent.GACHA_ID, int.Parse(mGachaEvent.SPECIAL_GACHA_ID), GachaTimesType.Single, GachaTimesType.Single);

                if (Singleton<MC_GameMaster>.getInstance.specialType != 1)
                {
                    currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").Find("Text").GetComponent<Text>().text = Singleton<MC_GameMaster>.getInstance.nGachaTicketCount + Singleton<MC_CommonText>.getInstance.Get("Unit_Per");
                    if (Singleton<MC_GameMaster>.getInstance.nGachaTicketFlag == 1 && mGachaEvent.SINGLE_PAY_VALUE != 0 && nPurchaseFlag == 0 && mGachaEvent.PURCHASE_TYPE == (int)E_PurchaseType.None)
                    {
                        if (Singleton<MC_GameMaster>.getInstance.specialType == 0 || Singleton<MC_GameMaster>.getInstance.specialType == 1)
                        {
                            currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").Find("Text").GetComponent<Text>().text = Singleton<MC_GameMaster>.getInstance.nGachaTicketCount + Singleton<MC_CommonText>.getInstance.Get("Unit_Per");
                        }
                    }
                }
            }
            else if (Singleton<MC_GameMaster>.getInstance.specialType == 2)
            {
                // specialType 2 mirrors specialType 1 using only the ten-draw button, which is
                // native-sized and centred. It passes Multi twice to showSpecialGachaSheet.
                currentGachaEventObj.transform.Find("RareButton").transform.Find("TimeRareGachaButton").gameObject.SetActive(false);
                currentGachaEventObj.transform.Find("RareButton").transform.Find("10TimeRareGachaButton").GetComponent<Image>().type = Image.Type.Simple;
                currentGachaEventObj.transform.Find("RareButton").transform.Find("10TimeRareGachaButton").GetComponent<Image>().SetNativeSize();
                currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").gameObject.SetActive(false);

                currentGachaEventObj.transform.Find("RareButton").transform.Find("10TimeRareGachaButton").GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    _onClick(UnityEngine.GameObject.Find(gachaEventName).transform.Find("RareButton").transform.Find("10TimeRareGachaButton").gameObject);
                });

                currentGachaEventObj.transform.Find("RareButton").transform.Find("10TimeRareGachaButton").localPosition = new Vector2(0, currentGachaEventObj.transform.Find("RareButton").transform.Find("10TimeRareGachaButton").localPosition.y);

                GameObject gachaObj = new GameObject();
                gachaObj.name = mGachaEvent.GACHA_ID.ToString();
                gachaObj.transform.SetParent(currentGachaEventObj.transform.Find("RareButton").transform.Find("10TimeRareGachaButton").Find("GachaId"));

                showSpecialGachaSheet(mGachaEvent.GACHA_ID, int.Parse(mGachaEvent.SPECIAL_GACHA_ID), GachaTimesType.Multi, GachaTimesType.Multi);
            }
            else if (mGachaEvent.GROUP_ID == 0)
            {
                if (mGachaEvent.LIMIT_TYPE == 1)
                {
                    currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").GetComponent<Image>().type = Image.Type.Simple;
                    currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").GetComponent<Image>().SetNativeSize();
                    currentGachaEventObj.transform.Find("RareButton").transform.Find("10TimeRareGachaButton").gameObject.SetActive(false);

                    currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").GetComponent<Button>().onClick.AddListener(delegate ()
                    {
                        _onClick(UnityEngine.GameObject.Find(gachaEventName).transform.Find("RareButton").transform.Find("01TimeRareGachaButton").gameObject);
                    });

                    currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").localPosition = new Vector2(0, currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").localPosition.y);

                    GameObject gachaObj = new GameObject();
                    gachaObj.name = mGachaEvent.GACHA_ID.ToString();
                    gachaObj.transform.SetParent(currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").Find("GachaId"));

                    // Hides the purchase button in the single-only layout.
                    Transform tfPurchase = currentGachaEventObj.transform.Find("RareButton").transform.Find("TimeRareGachaButton");
                    if (tfPurchase != null)
                    {
                        tfPurchase.gameObject.SetActive(false);
                    }

                    // With specialType 1, the single button's label shows the ticket count
                    // followed by the Unit_Per unit.
                    if (Singleton<MC_GameMaster>.getInstance.specialType == 1)
                    {
                        currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").Find("Text").GetComponent<Text>().text = Singleton<MC_GameMaster>.getInstance.nGachaTicketCount + Singleton<MC_CommonText>.getInstance.Get("Unit_Per");
                    }
                    else
                    {
                        if (mGachaEvent.LIMIT_TYPE != 1)
                        {
                            if (Singleton<MC_GameMaster>.getInstance.nGachaTicketFlag == 1 && mGachaEvent.SINGLE_PAY_VALUE != 0 && nPurchaseFlag == 0 && mGachaEvent.PURCHASE_TYPE == (int)E_PurchaseType.None)
                            {
                                if (Singleton<MC_GameMaster>.getInstance.specialType == 0 || Singleton<MC_GameMaster>.getInstance.specialType == 1)
                                {
                                    currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").Find("Text").GetComponent<Text>().text = Singleton<MC_GameMaster>.getInstance.nGachaTicketCount + Singleton<MC_CommonText>.getInstance.Get("Unit_Per");
                                }
                            }
                        }
                    }
                    
                }
                else if (mGachaEvent.LIMIT_TYPE == 2)
                {
                    // LIMIT_TYPE 2 keeps only the ten-draw button, sized and centred the same way
                    // as above, and also hides the purchase button.
                    currentGachaEventObj.transform.Find("RareButton").transform.Find("10TimeRareGachaButton").GetComponent<Image>().type = Image.Type.Simple;
                    currentGachaEventObj.transform.Find("RareButton").transform.Find("10TimeRareGachaButton").GetComponent<Image>().SetNativeSize();
                    currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").gameObject.SetActive(false);

                    currentGachaEventObj.transform.Find("RareButton").transform.Find("10TimeRareGachaButton").GetComponent<Button>().onClick.AddListener(delegate ()
                    {
                        _onClick(UnityEngine.GameObject.Find(gachaEventName).transform.Find("RareButton").transform.Find("10TimeRareGachaButton").gameObject);
                    });

                    currentGachaEventObj.transform.Find("RareButton").transform.Find("10TimeRareGachaButton").localPosition = new Vector2(0, currentGachaEventObj.transform.Find("RareButton").transform.Find("10TimeRareGachaButton").localPosition.y);

                    GameObject gachaObj = new GameObject();
                    gachaObj.name = mGachaEvent.GACHA_ID.ToString();
                    gachaObj.transform.SetParent(currentGachaEventObj.transform.Find("RareButton").transform.Find("10TimeRareGachaButton").Find("GachaId"));

                    Transform tfPurchase = currentGachaEventObj.transform.Find("RareButton").transform.Find("TimeRareGachaButton");
                    if (tfPurchase != null)
                    {
                        tfPurchase.gameObject.SetActive(false);
                    }
                }
                else
                {
                    // Any other LIMIT_TYPE keeps all three buttons: purchase, single and ten-draw.
                    // Each gets its own listener and GachaId child.
                    currentGachaEventObj.transform.Find("RareButton").transform.Find("TimeRareGachaButton").GetComponent<Button>().onClick.AddListener(delegate ()
                    {
                        _onClick(UnityEngine.GameObject.Find(gachaEventName).transform.Find("RareButton").transform.Find("TimeRareGachaButton").gameObject);
                    });

                    GameObject gachaObj = new GameObject();
                    gachaObj.name = mGachaEvent.GACHA_ID.ToString();
                    gachaObj.transform.SetParent(currentGachaEventObj.transform.Find("RareButton").transform.Find("TimeRareGachaButton").Find("GachaId"));

                    // The purchase label shows PURCHASE_SINGLE_PAY_VALUE followed by the Unit_Per
                    // unit.
                    currentGachaEventObj.transform.Find("RareButton").transform.Find("TimeRareGachaButton").Find("Text").GetComponent<Text>().text = mGachaEvent.PURCHASE_SINGLE_PAY_VALUE + Singleton<MC_CommonText>.getInstance.Get("Unit_Per");

                    // nIsPurchaseGacha 0 greys the purchase button, with the image at half
                    // brightness and the text at half alpha, and makes it non-interactable. Any
                    // other value restores full colour and clicks. Both states are written
                    // explicitly, so neither depends on what the prefab held before.
                    if (Singleton<MC_GameMaster>.getInstance.nIsPurchaseGacha == 0)
                    {
                        currentGachaEventObj.transform.Find("RareButton").transform.Find("TimeRareGachaButton").GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
                        currentGachaEventObj.transform.Find("RareButton").transform.Find("TimeRareGachaButton").Find("Text").GetComponent<Text>().color = new Color(1, 1, 1, 0.5f);
                        currentGachaEventObj.transform.Find("RareButton").transform.Find("TimeRareGachaButton").GetComponent<Button>().interactable = false;
                    }
                    else
                    {
                        currentGachaEventObj.transform.Find("RareButton").transform.Find("TimeRareGachaButton").GetComponent<Image>().color = new Color(1, 1, 1, 1);
                        currentGachaEventObj.transform.Find("RareButton").transform.Find("TimeRareGachaButton").Find("Text").GetComponent<Text>().color = new Color(1, 1, 1, 1);
                        currentGachaEventObj.transform.Find("RareButton").transform.Find("TimeRareGachaButton").GetComponent<Button>().interactable = true;
                    }

                    currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").GetComponent<Button>().onClick.AddListener(delegate ()
                    {
                        _onClick(UnityEngine.GameObject.Find(gachaEventName).transform.Find("RareButton").transform.Find("01TimeRareGachaButton").gameObject);
                    });

                    gachaObj = new GameObject();
                    gachaObj.name = mGachaEvent.GACHA_ID.ToString();
                    gachaObj.transform.SetParent(currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").Find("GachaId"));

                    // The single price label shows nGachaTicketCount when the four ticket
                    // conditions hold and specialType is 0 or 1. Otherwise it shows
                    // SINGLE_PAY_VALUE. Example: flag 1, price 300, nPurchaseFlag 0, specialType 0
                    // and ticket count 2 give 2 followed by Unit_Per.
                    if (Singleton<MC_GameMaster>.getInstance.nGachaTicketFlag == 1 && mGachaEvent.SINGLE_PAY_VALUE != 0 && nPurchaseFlag == 0 && mGachaEvent.PURCHASE_TYPE == (int)E_PurchaseType.None)
                    {
                        if (Singleton<MC_GameMaster>.getInstance.specialType == 0 || Singleton<MC_GameMaster>.getInstance.specialType == 1)
                        {
                            currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").Find("Text").GetComponent<Text>().text = Singleton<MC_GameMaster>.getInstance.nGachaTicketCount + Singleton<MC_CommonText>.getInstance.Get("Unit_Per");
                        }
                        else
                        {
                            currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").Find("Text").GetComponent<Text>().text = mGachaEvent.SINGLE_PAY_VALUE + Singleton<MC_CommonText>.getInstance.Get("Unit_Per");
                        }

                    }
                    else
                    {
                        currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").Find("Text").GetComponent<Text>().text = mGachaEvent.SINGLE_PAY_VALUE + Singleton<MC_CommonText>.getInstance.Get("Unit_Per");
                    }

                    currentGachaEventObj.transform.Find("RareButton").transform.Find("10TimeRareGachaButton").GetComponent<Button>().onClick.AddListener(delegate ()
                    {
                        _onClick(UnityEngine.GameObject.Find(gachaEventName).transform.Find("RareButton").transform.Find("10TimeRareGachaButton").gameObject);
                    });

                    gachaObj = new GameObject();
                    gachaObj.name = mGachaEvent.GACHA_ID.ToString();
                    gachaObj.transform.SetParent(currentGachaEventObj.transform.Find("RareButton").transform.Find("10TimeRareGachaButton").Find("GachaId"));

                    // The ten-draw label always shows N_TIMES_PAY_VALUE, because no ticket case
                    // applies to it.
                    currentGachaEventObj.transform.Find("RareButton").transform.Find("10TimeRareGachaButton").Find("Text").GetComponent<Text>().text = mGachaEvent.N_TIMES_PAY_VALUE + Singleton<MC_CommonText>.getInstance.Get("Unit_Per");
                }
            }
            else
            {
                // Grouped gachas, those with a non-zero GROUP_ID, only get listeners and GachaId
                // children chosen by LIMIT_TYPE. Their sizes, positions, labels and purchase
                // button are left as the prefab has them.
                if (mGachaEvent.LIMIT_TYPE == 1)
                {
                    currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").GetComponent<Button>().onClick.AddListener(delegate ()
                    {
                        _onClick(UnityEngine.GameObject.Find(gachaEventName).transform.Find("RareButton").transform.Find("01TimeRareGachaButton").gameObject);
                    });

                    GameObject gachaObj = new GameObject();
                    gachaObj.name = mGachaEvent.GACHA_ID.ToString();
                    gachaObj.transform.SetParent(currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").Find("GachaId"));
                }
                else if (mGachaEvent.LIMIT_TYPE == 2)
                {
                    currentGachaEventObj.transform.Find("RareButton").transform.Find("10TimeRareGachaButton").GetComponent<Button>().onClick.AddListener(delegate ()
                    {
                        _onClick(UnityEngine.GameObject.Find(gachaEventName).transform.Find("RareButton").transform.Find("10TimeRareGachaButton").gameObject);
                    });

                    GameObject gachaObj = new GameObject();
                    gachaObj.name = mGachaEvent.GACHA_ID.ToString();
                    gachaObj.transform.SetParent(currentGachaEventObj.transform.Find("RareButton").transform.Find("10TimeRareGachaButton").Find("GachaId"));
                }
                else
                {
                    currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").GetComponent<Button>().onClick.AddListener(delegate ()
                    {
                        _onClick(UnityEngine.GameObject.Find(gachaEventName).transform.Find("RareButton").transform.Find("01TimeRareGachaButton").gameObject);
                    });

                    GameObject gachaObj = new GameObject();
                    gachaObj.name = mGachaEvent.GACHA_ID.ToString();
                    gachaObj.transform.SetParent(currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").Find("GachaId"));

                    currentGachaEventObj.transform.Find("RareButton").transform.Find("10TimeRareGachaButton").GetComponent<Button>().onClick.AddListener(delegate ()
                    {
                        _onClick(UnityEngine.GameObject.Find(gachaEventName).transform.Find("RareButton").transform.Find("10TimeRareGachaButton").gameObject);
                    });

                    gachaObj = new GameObject();
                    gachaObj.name = mGachaEvent.GACHA_ID.ToString();
                    gachaObj.transform.SetParent(currentGachaEventObj.transform.Find("RareButton").transform.Find("10TimeRareGachaButton").Find("GachaId"));
                }
            }
        }
        else if (nGachaType == (int)E_EventGachaType.StepUp)
        {

            // Step-up gachas draw a step image from the common bundle. They then load the gacha's
            // own single and ten-draw art into the StepButton group.
            mAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(ButtonAssetPath);


            // STEP_NO is shifted by one to pick the sprite. STEP_NO 0 loads step_5_1.png, and
            // STEP_NO 2 loads step_5_3.png.
            int nStepNo = mGachaEvent.STEP_NO + 1;
            mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "step_5_" + nStepNo));
            currentGachaEventObj.transform.Find("StepButton").transform.Find("StepImage").GetComponent<Image>().sprite = mSprite;



            mAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(mGachaEvent.BUTTON_ASSET_PATH.ToLower());
            if (mAssetBundle != null)
            {
                mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", mGachaEvent.BUTTON_ASSET_NAME));
            }
            else
            {
                mSprite = null;
            }

            currentGachaEventObj.transform.Find("StepButton").transform.Find("01TimeRareGachaButton").GetComponent<Image>().sprite = mSprite;

            mAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(mGachaEvent.TEN_BUTTON_ASSET_PATH.ToLower());
            if (mAssetBundle != null)
            {
                mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", mGachaEvent.TEN_BUTTON_ASSET_NAME));
            }
            else
            {
                mSprite = null;
            }
            currentGachaEventObj.transform.Find("StepButton").transform.Find("10TimeRareGachaButton").GetComponent<Image>().sprite = mSprite;


            // SingleOnly wires only the single button and hides the ten-draw button. NTimesOnly
            // does the reverse. Any other value wires both buttons.
            if (mGachaEvent.LIMIT_TYPE == (int)E_LimitType.SingleOnly)
            {
                currentGachaEventObj.transform.Find("StepButton").transform.Find("01TimeRareGachaButton").GetComponent<Button>().onClick.AddListener(delegate ()
                    {
                        _onClick(UnityEngine.GameObject.Find(gachaEventName).transform.Find("StepButton").transform.Find("01TimeRareGachaButton").gameObject);
                    });

                GameObject gachaObj = new GameObject();
                gachaObj.name = mGachaEvent.GACHA_ID.ToString();
                gachaObj.transform.SetParent(currentGachaEventObj.transform.Find("StepButton").transform.Find("01TimeRareGachaButton").Find("GachaId"));

                currentGachaEventObj.transform.Find("StepButton").transform.Find("10TimeRareGachaButton").gameObject.SetActive(false);
            }
            else if (mGachaEvent.LIMIT_TYPE == (int)E_LimitType.NTimesOnly)
            {
                currentGachaEventObj.transform.Find("StepButton").transform.Find("10TimeRareGachaButton").GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    _onClick(UnityEngine.GameObject.Find(gachaEventName).transform.Find("StepButton").transform.Find("10TimeRareGachaButton").gameObject);
                });

                GameObject gachaObj = new GameObject();
                gachaObj.name = mGachaEvent.GACHA_ID.ToString();
                gachaObj.transform.SetParent(currentGachaEventObj.transform.Find("StepButton").transform.Find("10TimeRareGachaButton").Find("GachaId"));

                currentGachaEventObj.transform.Find("StepButton").transform.Find("01TimeRareGachaButton").gameObject.SetActive(false);
            }
            else
            {
                currentGachaEventObj.transform.Find("StepButton").transform.Find("01TimeRareGachaButton").GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    _onClick(UnityEngine.GameObject.Find(gachaEventName).transform.Find("StepButton").transform.Find("01TimeRareGachaButton").gameObject);
                });

                GameObject gachaObj = new GameObject();
                gachaObj.name = mGachaEvent.GACHA_ID.ToString();
                gachaObj.transform.SetParent(currentGachaEventObj.transform.Find("StepButton").transform.Find("01TimeRareGachaButton").Find("GachaId"));

                currentGachaEventObj.transform.Find("StepButton").transform.Find("10TimeRareGachaButton").GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    _onClick(UnityEngine.GameObject.Find(gachaEventName).transform.Find("StepButton").transform.Find("10TimeRareGachaButton").gameObject);
                });

                gachaObj = new GameObject();
                gachaObj.name = mGachaEvent.GACHA_ID.ToString();
                gachaObj.transform.SetParent(currentGachaEventObj.transform.Find("StepButton").transform.Find("10TimeRareGachaButton").Find("GachaId"));
            }
        }
        else if (nGachaType == (int)E_EventGachaType.RankMax)
        {
            // Rank max gachas fill the RankButton group with the gacha's own art. A missing bundle
            // leaves a null sprite.
            mAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(mGachaEvent.BUTTON_ASSET_PATH.ToLower());
            if (mAssetBundle != null)
            {
                mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", mGachaEvent.BUTTON_ASSET_NAME));
            }
            else
            {
                mSprite = null;
            }

            currentGachaEventObj.transform.Find("RankButton").transform.Find("01TimeRareGachaButton").GetComponent<Image>().sprite = mSprite;

            mAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(mGachaEvent.TEN_BUTTON_ASSET_PATH.ToLower());
            if (mAssetBundle != null)
            {
                mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", mGachaEvent.TEN_BUTTON_ASSET_NAME));
            }
            else
            {
                mSprite = null;
            }

            currentGachaEventObj.transform.Find("RankButton").transform.Find("10TimeRareGachaButton").GetComponent<Image>().sprite = mSprite;

            // For GROUP_ID 0, the button that remains is set to native size and centred, following
            // the same LIMIT_TYPE split as the step-up block.
            if (mGachaEvent.GROUP_ID == 0)
            {
                if (mGachaEvent.LIMIT_TYPE == (int)E_LimitType.SingleOnly)
                {
                    currentGachaEventObj.transform.Find("RankButton").transform.Find("01TimeRareGachaButton").GetComponent<Image>().type = Image.Type.Simple;
                    currentGachaEventObj.transform.Find("RankButton").transform.Find("01TimeRareGachaButton").GetComponent<Image>().SetNativeSize();
                    currentGachaEventObj.transform.Find("RankButton").transform.Find("10TimeRareGachaButton").gameObject.SetActive(false);

                    currentGachaEventObj.transform.Find("RankButton").transform.Find("01TimeRareGachaButton").GetComponent<Button>().onClick.AddListener(delegate ()
                    {
                        _onClick(UnityEngine.GameObject.Find(gachaEventName).transform.Find("RankButton").transform.Find("01TimeRareGachaButton").gameObject);
                    });

                    currentGachaEventObj.transform.Find("RankButton").transform.Find("01TimeRareGachaButton").localPosition = new Vector2(0, currentGachaEventObj.transform.Find("RankButton").transform.Find("01TimeRareGachaButton").localPosition.y);

                    GameObject gachaObj = new GameObject();
                    gachaObj.name = mGachaEvent.GACHA_ID.ToString();
                    gachaObj.transform.SetParent(currentGachaEventObj.transform.Find("RankButton").transform.Find("01TimeRareGachaButton").Find("GachaId"));

                    if(Singleton<MC_GameMaster>.getInstance.nGachaTicketFlag == 1 && mGachaEvent.SINGLE_PAY_VALUE != 0 && nPurchaseFlag == 0 && mGachaEvent.PURCHASE_TYPE == (int)E_PurchaseType.None)
                    {
                        if (Singleton<MC_GameMaster>.getInstance.specialType == 0 || Singleton<MC_GameMaster>.getInstance.specialType == 1)
                        {
                            currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").Find("Text").GetComponent<Text>().text = Singleton<MC_GameMaster>.getInstance.nGachaTicketCount + Singleton<MC_CommonText>.getInstance.Get("Unit_Per");
                        }
                    }
                }
                else if (mGachaEvent.LIMIT_TYPE == (int)E_LimitType.NTimesOnly)
                {
                    currentGachaEventObj.transform.Find("RankButton").transform.Find("10TimeRareGachaButton").GetComponent<Image>().type = Image.Type.Simple;
                    currentGachaEventObj.transform.Find("RankButton").transform.Find("10TimeRareGachaButton").GetComponent<Image>().SetNativeSize();
                    currentGachaEventObj.transform.Find("RankButton").transform.Find("01TimeRareGachaButton").gameObject.SetActive(false);

                    currentGachaEventObj.transform.Find("RankButton").transform.Find("10TimeRareGachaButton").GetComponent<Button>().onClick.AddListener(delegate ()
                    {
                        _onClick(UnityEngine.GameObject.Find(gachaEventName).transform.Find("RankButton").transform.Find("10TimeRareGachaButton").gameObject);
                    });

                    currentGachaEventObj.transform.Find("RankButton").transform.Find("10TimeRareGachaButton").localPosition = new Vector2(0, currentGachaEventObj.transform.Find("RankButton").transform.Find("10TimeRareGachaButton").localPosition.y);

                    GameObject gachaObj = new GameObject();
                    gachaObj.name = mGachaEvent.GACHA_ID.ToString();
                    gachaObj.transform.SetParent(currentGachaEventObj.transform.Find("RankButton").transform.Find("10TimeRareGachaButton").Find("GachaId"));
                }
                else
                {
                    currentGachaEventObj.transform.Find("RankButton").transform.Find("01TimeRareGachaButton").GetComponent<Button>().onClick.AddListener(delegate ()
                    {
                        _onClick(UnityEngine.GameObject.Find(gachaEventName).transform.Find("RankButton").transform.Find("01TimeRareGachaButton").gameObject);
                    });

                    GameObject gachaObj = new GameObject();
                    gachaObj.name = mGachaEvent.GACHA_ID.ToString();
                    gachaObj.transform.SetParent(currentGachaEventObj.transform.Find("RankButton").transform.Find("01TimeRareGachaButton").Find("GachaId"));

                    currentGachaEventObj.transform.Find("RankButton").transform.Find("10TimeRareGachaButton").GetComponent<Button>().onClick.AddListener(delegate ()
                    {
                        _onClick(UnityEngine.GameObject.Find(gachaEventName).transform.Find("RankButton").transform.Find("10TimeRareGachaButton").gameObject);
                    });

                    gachaObj = new GameObject();
                    gachaObj.name = mGachaEvent.GACHA_ID.ToString();
                    gachaObj.transform.SetParent(currentGachaEventObj.transform.Find("RankButton").transform.Find("10TimeRareGachaButton").Find("GachaId"));
                }
            }
            else
            {
                // Grouped rank gachas only get listeners and GachaId children chosen by
                // LIMIT_TYPE. Size and position stay as in the prefab.
                if (mGachaEvent.LIMIT_TYPE == (int)E_LimitType.SingleOnly)
                {
                    currentGachaEventObj.transform.Find("RankButton").transform.Find("01TimeRareGachaButton").GetComponent<Button>().onClick.AddListener(delegate ()
                    {
                        _onClick(UnityEngine.GameObject.Find(gachaEventName).transform.Find("RankButton").transform.Find("01TimeRareGachaButton").gameObject);
                    });

                    GameObject gachaObj = new GameObject();
                    gachaObj.name = mGachaEvent.GACHA_ID.ToString();
                    gachaObj.transform.SetParent(currentGachaEventObj.transform.Find("RankButton").transform.Find("01TimeRareGachaButton").Find("GachaId"));
                }
                else if (mGachaEvent.LIMIT_TYPE == (int)E_LimitType.NTimesOnly)
                {
                    currentGachaEventObj.transform.Find("RankButton").transform.Find("10TimeRareGachaButton").GetComponent<Button>().onClick.AddListener(delegate ()
                    {
                        _onClick(UnityEngine.GameObject.Find(gachaEventName).transform.Find("RankButton").transform.Find("10TimeRareGachaButton").gameObject);
                    });

                    GameObject gachaObj = new GameObject();
                    gachaObj.name = mGachaEvent.GACHA_ID.ToString();
                    gachaObj.transform.SetParent(currentGachaEventObj.transform.Find("RankButton").transform.Find("10TimeRareGachaButton").Find("GachaId"));
                }
                else
                {
                    currentGachaEventObj.transform.Find("RankButton").transform.Find("01TimeRareGachaButton").GetComponent<Button>().onClick.AddListener(delegate ()
                    {
                        _onClick(UnityEngine.GameObject.Find(gachaEventName).transform.Find("RankButton").transform.Find("01TimeRareGachaButton").gameObject);
                    });

                    GameObject gachaObj = new GameObject();
                    gachaObj.name = mGachaEvent.GACHA_ID.ToString();
                    gachaObj.transform.SetParent(currentGachaEventObj.transform.Find("RankButton").transform.Find("01TimeRareGachaButton").Find("GachaId"));

                    currentGachaEventObj.transform.Find("RankButton").transform.Find("10TimeRareGachaButton").GetComponent<Button>().onClick.AddListener(delegate ()
                    {
                        _onClick(UnityEngine.GameObject.Find(gachaEventName).transform.Find("RankButton").transform.Find("10TimeRareGachaButton").gameObject);
                    });

                    gachaObj = new GameObject();
                    gachaObj.name = mGachaEvent.GACHA_ID.ToString();
                    gachaObj.transform.SetParent(currentGachaEventObj.transform.Find("RankButton").transform.Find("10TimeRareGachaButton").Find("GachaId"));
                }
            }
        }
        else if (nGachaType == (int)E_EventGachaType.Chance)
        {
            // Chance gachas load everything from the common bundle, including BUTTON_ASSET_NAME,
            // instead of the record's BUTTON_ASSET_PATH.
            mAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(ButtonAssetPath);


            mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", GachaTime));
            currentGachaEventObj.transform.Find("RareButton").transform.Find("GachaTicket").GetComponent<Image>().sprite = mSprite;

            currentGachaEventObj.transform.Find("RareButton").transform.Find("GachaTicket").GetComponent<Image>().type = Image.Type.Sliced;
            // The count shown here is nGachaTicketRankCount, not the nGachaTicketCount used by the
            // ordinary ticket label.
            currentGachaEventObj.transform.Find("RareButton").transform.Find("GachaTicket").transform.Find("Text").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("possession")
                + Singleton<MC_CommonText>.getInstance.Get("GachaTicketTitle") + Singleton<MC_GameMaster>.getInstance.nGachaTicketRankCount + Singleton<MC_CommonText>.getInstance.Get("Unit_Per");

            mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", mGachaEvent.BUTTON_ASSET_NAME));
            currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").GetComponent<Image>().sprite = mSprite;
            currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").GetComponent<Image>().type = Image.Type.Simple;
            currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").GetComponent<Image>().SetNativeSize();
            // Only the single button remains, native-sized and centred. The ten-draw button, the
            // fever badge and the purchase button are hidden.
            currentGachaEventObj.transform.Find("RareButton").transform.Find("10TimeRareGachaButton").gameObject.SetActive(false);

            currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").GetComponent<Button>().onClick.AddListener(delegate ()
            {
                _onClick(UnityEngine.GameObject.Find(gachaEventName).transform.Find("RareButton").transform.Find("01TimeRareGachaButton").gameObject);
            });

            currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").localPosition = new Vector2(0, currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").localPosition.y);

            GameObject gachaObj = new GameObject();
            gachaObj.name = mGachaEvent.GACHA_ID.ToString();
            gachaObj.transform.SetParent(currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").Find("GachaId"));

            currentGachaEventObj.transform.Find("RareButton").transform.Find("01TimeRareGachaButton").Find("FeverTime").gameObject.SetActive(false);

            currentGachaEventObj.transform.Find("RareButton").transform.Find("TimeRareGachaButton").gameObject.SetActive(false);
        }

        else if (nGachaType == (int)E_EventGachaType.VoltagePoint)
        {
            // Voltage point gachas show the current nNowVoltagePoint as the amount held. Like
            // Chance gachas, they load the button sprite by name from the common bundle.
            mAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(ButtonAssetPath);

            mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", GachaTime));
            currentGachaEventObj.transform.Find("VoltageButton").transform.Find("VoltagePoint").gameObject.GetComponent<Image>().sprite = mSprite;

            currentGachaEventObj.transform.Find("VoltageButton").transform.Find("VoltagePoint").gameObject.GetComponent<Image>().type = Image.Type.Sliced;
            currentGachaEventObj.transform.Find("VoltageButton").transform.Find("VoltagePoint").transform.Find("Text").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("possession")
                + "ボルテージポイント: " + Singleton<MC_GameMaster>.getInstance.nNowVoltagePoint + Singleton<MC_CommonText>.getInstance.Get("Unit_Expense");

            mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", mGachaEvent.BUTTON_ASSET_NAME));
            currentGachaEventObj.transform.Find("VoltageButton").transform.Find("01TimeVoltageGachaButton").GetComponent<Image>().sprite = mSprite;
            currentGachaEventObj.transform.Find("VoltageButton").transform.Find("01TimeVoltageGachaButton").GetComponent<Image>().type = Image.Type.Simple;
            currentGachaEventObj.transform.Find("VoltageButton").transform.Find("01TimeVoltageGachaButton").GetComponent<Image>().SetNativeSize();
            // Single draw only: the ten-draw voltage button is hidden, and the single button is
            // native-sized and centred.
            currentGachaEventObj.transform.Find("VoltageButton").transform.Find("10TimeVoltageGachaButton").gameObject.SetActive(false);

            currentGachaEventObj.transform.Find("VoltageButton").transform.Find("01TimeVoltageGachaButton").GetComponent<Button>().onClick.AddListener(delegate ()
            {
                _onClick(UnityEngine.GameObject.Find(gachaEventName).transform.Find("VoltageButton").transform.Find("01TimeVoltageGachaButton").gameObject);
            });

            currentGachaEventObj.transform.Find("VoltageButton").transform.Find("01TimeVoltageGachaButton").localPosition = new Vector2(0, currentGachaEventObj.transform.Find("VoltageButton").transform.Find("01TimeVoltageGachaButton").localPosition.y);

            GameObject gachaObj = new GameObject();
            gachaObj.name = mGachaEvent.GACHA_ID.ToString();
            gachaObj.transform.SetParent(currentGachaEventObj.transform.Find("VoltageButton").transform.Find("01TimeVoltageGachaButton").Find("GachaId"));
        }

        // A non-zero nGachaSpecial adds the sheet detail button, using art from the
        // SpecialGachaAssetPath bundle. It is routed to _onClick like the other buttons.
        if (nGachaSpecial != 0)
        {
            mAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(SpecialGachaAssetPath);
            mSprite = mAssetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "SpecialGachaSheetButton_Single"));
            currentGachaEventObj.transform.Find("SheetButton").transform.Find("SheetDetailButton").gameObject.GetComponent<Image>().sprite = mSprite;
            currentGachaEventObj.transform.Find("SheetButton").transform.Find("SheetDetailButton").GetComponent<Button>().onClick.AddListener(delegate ()
            {
                _onClick(UnityEngine.GameObject.Find(gachaEventName).transform.Find("SheetButton").transform.Find("SheetDetailButton").gameObject);
            });
        }
    }
}
