/*
 * Drives the gacha breaking-news display: a banner of fixed report slots that auto-scrolls, and a
 * list dialog built on demand. Start must run first, because it caches the "GachaReport" scroll
 * area in ObjReportArea, and Update, Setup and the dialog flow all use it. Setup and
 * OnGachaReportButtonClick both read L_BREAKING_NEWS records from MC_LocalData and fill in the
 * user name, card name and a relative date from CalcDate. Update moves the banner's
 * HorizontalScrollSnap on every five seconds. The dialog path ends by starting SetScrollValue to
 * move its scrollbar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public class GachaReport : MonoBehaviour
{
    /// <summary>
    /// Seconds counted since the banner last advanced; Update resets it to zero on every page
    /// change.
    /// </summary>
    float scrollTimer = 0.0f;
    /// <summary>
    /// Scroll area found by name in Start; it stays null until Start has run.
    /// </summary>
    GameObject ObjReportArea;

    private const string ReportPath = "Graphics/Gacha/Prefab/ReportContent";
    /// <summary>
    /// Resources path of the row prefab, instantiated once for each dialog entry.
    /// </summary>
    private const string ReportListPath = "Graphics/Gacha/Prefab/ReportListContent";

    /// <summary>
    /// The dialog is loaded through MC_WindowMng under this prefab name and then found again with
    /// GameObject.Find, so the instance must keep this name.
    /// </summary>
    private const string ReportObj = "Win_GachaReport";
    private const string uipartsName = "uiparts";
    private const string ReportTimeName = "gacha_time_icon";
    private const string ReportTimeIconName = "icon_gacha_time_close";
    private const string ReportBackName = "gachainfo_bg";
    private const string ReportBackSubName = "gachainfo_sub_bg";

    /*一覧上限数*/
    private int listCnt = 29;
    /*報告上限数*/
    private int reportCnt = 4;

    // Use this for initialization
    void Start()
    {
        AssetBundle assetBundle;
        Sprite sprite;

        // Sprites for both the banner and the dialog come from the uiparts asset bundle, which
        // AssetBundleMng must already have loaded.
        assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(uipartsName);
        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ReportBackName));
        // GameObject.Find only sees active objects, so the "GachaReport" object must be active
        // when Start runs.
        ObjReportArea = GameObject.Find("GachaReport").gameObject;

        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ReportTimeName));
        // Gives the report button its icon from the same bundle.
        GameObject.Find("ReportButton").GetComponent<Image>().sprite = sprite;



    }

    // Update is called once per frame
    void Update()
    {
        // Time.deltaTime adds each frame's length, so the banner advances about every five seconds
        // at any frame rate.
        scrollTimer += Time.deltaTime;
        if (scrollTimer > 5.0f)
        {
            scrollTimer = 0.0f;
            // NextScreen moves the HorizontalScrollSnap to its next page; that component must sit
            // on ObjReportArea.
            ObjReportArea.GetComponent<HorizontalScrollSnap>().NextScreen();
        }
    }

    /// <summary>
    /// ガチャ報告設定
    /// </summary>
    public void Setup()
    {
        AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(uipartsName);

        GameObject obj;

        Sprite sprite = null;

        // Reads the breaking-news records from MC_LocalData; each one supplies the user, card,
        // character and insertion time.
        List<L_BREAKING_NEWS> list = Singleton<MC_LocalData>.getInstance.loadData<L_BREAKING_NEWS>(null);
        // The banner slots are existing children of Content; none are instantiated here.
        GameObject Content = ObjReportArea.transform.Find("Content").gameObject;

        /*リストが存在しなければ終了*/
        if (list == null) return;

        for (int i = 0; i < list.Count; i++)
        {
            // Slots are matched by name (ReportContent1, ReportContent2 and so on), so record i
            // fills slot i+1; if a slot is missing, that record is skipped.
            Transform report = Content.transform.Find("ReportContent" + (i + 1));
            if (report != null)
            {
                // CHARACTER_ID values 1 to 6 each pick a costume icon; other values leave sprite
                // as it was.
                switch (list[i].CHARACTER_ID)
                {
                    case 1:
                        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Miku"));
                        break;
                    case 2:
                        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Rin"));
                        break;
                    case 3:
                        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Len"));
                        break;
                    case 4:
                        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Luka"));
                        break;
                    case 5:
                        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Kaito"));
                        break;
                    case 6:
                        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Meiko"));
                        break;
                    default:
                        break;
                }

                obj = report.Find("UserName").gameObject;
                obj.GetComponent<Text>().text = list[i].USER_NAME;
                obj = report.Find("CardName").gameObject;
                obj.GetComponent<Text>().text = list[i].CARD_NAME + "ゲット!";
                obj = report.Find("Date").gameObject;
                // CalcDate turns INS_DATE into text relative to the server time.
                obj.GetComponent<Text>().text = CalcDate(list[i].INS_DATE);

                // Once renamed to the user ID, this slot can no longer be found as ReportContentN
                // by a later Setup call.
                report.name = list[i].USER_ID.ToString();
                // With reportCnt at 4 the loop stops after index 4, so at most five slots are
                // filled; the check sits inside the null test, so skipped slots do not count
                // toward it.
                if (i >= reportCnt)
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// ガチャ報告一覧を開く
    /// </summary>
    public void OnGachaReportButtonClick()
    {
        // Opens the dialog in CHANGE mode from the common prefab folder with empty parameters; the
        // dialog is then looked up by name.
        Singleton<MC_WindowMng>.getInstance.addLoadPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, ReportObj, "Graphics/Common/Prefab/", new Dictionary<string, string>(), null, null, null, null);
        GameObject gachaReportDialog = GameObject.Find(ReportObj);

        // If the dialog is not found, no rows are built and no scroll coroutine starts.
        if (gachaReportDialog != null)
        {

            AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(uipartsName);

            Sprite sprite = null;

            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ReportBackName));
            gachaReportDialog.transform.Find("BG").GetComponent<Image>().sprite = sprite;

            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ReportTimeIconName));
            gachaReportDialog.transform.Find("CloseButton").GetComponent<Image>().sprite = sprite;

            List<L_BREAKING_NEWS> list = Singleton<MC_LocalData>.getInstance.loadData<L_BREAKING_NEWS>(null);

            // As in Setup, a null list means no rows are created.
            for (int i = 0; list != null && i < list.Count; i++)
            {
                // Each record gets a new row from Resources; this method does not remove rows
                // already under Content.
                GameObject obj = (GameObject)GameObject.Instantiate(Resources.Load(ReportListPath));
                obj.transform.SetParent(gachaReportDialog.transform.Find("Scroll View").transform.Find("Content").transform);
                // SetParent keeps the world position by default, which can change the local scale,
                // so the scale is set back to one afterwards.
                obj.transform.localScale = Vector3.one;
                switch (list[i].CHARACTER_ID)
                {
                    case 1:
                        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Miku"));
                        break;
                    case 2:
                        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Rin"));
                        break;
                    case 3:
                        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Len"));
                        break;
                    case 4:
                        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Luka"));
                        break;
                    case 5:
                        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Kaito"));
                        break;
                    case 6:
                        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Meiko"));
                        break;
                    default:
                        break;
                }
                obj.transform.Find("Character").GetComponent<Image>().sprite = sprite;

                obj.transform.Find("UserName").GetComponent<Text>().text = list[i].USER_NAME;

                // The small card image and its attribute icon are built from CARD_ID and
                // CARD_ATTRIBUTE_TYPE; MC_Card and MC_Master do the drawing.
                obj.transform.Find("Card").GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_S, list[i].CARD_ID);
                MC_Master.createAttributeIcon(list[i].CARD_ATTRIBUTE_TYPE, "s", obj.transform.Find("Card").gameObject, SpriteAlignment.TopLeft, 0, 0, 26.0f);
                obj.transform.Find("CardName").GetComponent<Text>().text = list[i].CARD_NAME + "ゲット!";

                sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ReportBackSubName));
                obj.transform.Find("CardNameImage").GetComponent<Image>().sprite = sprite;

                obj.transform.Find("Date").GetComponent<Text>().text = CalcDate(list[i].INS_DATE);
                obj.name = list[i].USER_ID.ToString();
                // listCnt is 29, so at most thirty rows are created (indices 0 to 29).
                if (i >= listCnt)
                {
                    break;
                }
            }
            // Started on this component, so the coroutine stops if this object is disabled or
            // destroyed.
            StartCoroutine(SetScrollValue());
        }
    }

    IEnumerator SetScrollValue()
    {
        // Waits 0.2 seconds before touching the scrollbar, then finds the dialog again by name.
        yield return new WaitForSeconds(0.2f);
        GameObject gachaReportDialog = GameObject.Find(ReportObj);
        // A value of 1 moves the vertical scrollbar to its maximum end.
        gachaReportDialog.transform.Find("Scroll View").transform.Find("Scrollbar Vertical").GetComponent<Scrollbar>().value = 1;
    }

    /// <summary>
    /// Returns an empty string for null or empty input; DateTime.Parse throws a FormatException on
    /// text it cannot read.
    /// </summary>
    private string CalcDate(string endtime)
    {
        string result = string.Empty;
        if (!string.IsNullOrEmpty(endtime))
        {
            DateTime serverTime = MC_Clock.getServerTime();
            DateTime eventEndTime = DateTime.Parse(endtime);

            // Time since the record was inserted, measured against the server clock rather than
            // the device clock.
            TimeSpan datedayTimeSpan = serverTime - eventEndTime;
            // Example: a gap of 2 days 5 hours gives 2日前, 3 hours 20 minutes gives 3時間前, and 45
            // minutes gives 45分前.
            if (60 > datedayTimeSpan.Days && datedayTimeSpan.Days >= 1)
            {
                result = "" + datedayTimeSpan.Days + "日前";
            }
            else if (1 > datedayTimeSpan.Days && datedayTimeSpan.Hours > 0)
            {
                result = "" + datedayTimeSpan.Hours + "時間前";
            }
            else if (1 > datedayTimeSpan.Hours)
            {
                result = "" + datedayTimeSpan.Minutes + "分前";
            }
            else
            {
                result = "" + datedayTimeSpan.Minutes + "分前";
            }

        }
        return result;
    }
}
