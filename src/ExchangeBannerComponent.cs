/*
 * Shows one exchange event banner and turns a click on it into a list change in the parent
 * Exchange. Init keeps the event group, loads its sprite from the "exchange_banner" asset bundle
 * and shows or hides the end-date text. OnExchangeButtonClick uses that stored group, so a click
 * before Init with a non-null group does nothing. onWindowClick closes the error window.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ExchangeBannerComponent : MonoBehaviour
{
    private L_EXCHANGE_EVENT_GROUP lExchangeBanner = null;

    private const string BannerAssetPath = "exchange_banner";

    void Awake()
    {
        // Clears the placeholder text before Init runs.
        gameObject.transform.Find(@"RemainTime").transform.Find(@"Text").gameObject.GetComponent<Text>().text = string.Empty;
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    void OnDestroy()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void setRemainText(string remainTimeText)
    {
        GameObject objRemainTime = gameObject.transform.Find(@"RemainTime").gameObject;
        Text textRemainTime = objRemainTime.transform.Find(@"Text").gameObject.GetComponent<Text>();

        // A null or empty end date hides the whole RemainTime object instead of showing a blank
        // label.
        if (string.IsNullOrEmpty(remainTimeText))
        {
            textRemainTime.text = string.Empty;
            objRemainTime.SetActive(false);
        }
        else
        {
            // The date is parsed with the current culture and formatted with a pattern taken from
            // the common text table. A string that cannot be parsed throws here.
            textRemainTime.text = DateTime.Parse(remainTimeText).ToString(MC_CommonText.getInstance.Get(@"ExchangeBanner_LimitTimeText"));
            objRemainTime.SetActive(true);
        }
    }

    public void Init(L_EXCHANGE_EVENT_GROUP exchangeBanner)
    {
        // A null group leaves the banner unchanged and keeps clicks inert.
        if (exchangeBanner != null)
        {
            lExchangeBanner = exchangeBanner;

            AssetBundle bundle = null;
            Sprite sprite = null;

            bundle = AssetBundleMng.getInstance.getAssetBundle(BannerAssetPath);

            Image ImgBanner = gameObject.transform.Find(@"BannerImg").gameObject.GetComponent<Image>();
            // The lookup name is the asset name in lower case plus ".png", so "Event01" loads
            // "event01.png".
            sprite = bundle.LoadAsset("" + lExchangeBanner.ASSET_NAME.ToLower() + ".png", typeof(Sprite)) as Sprite;
            // If no sprite is found, the image keeps its current sprite.
            if (sprite != null)
            {
                ImgBanner.sprite = sprite;
            }

            string endDate = lExchangeBanner.END_DATE;

            setRemainText(endDate);
        }
    }

    public void OnExchangeButtonClick()
    {
        bool CanTransition = true;
        GameObject ExchangeObject = this.gameObject.transform.parent.parent.parent.gameObject;
        if (ExchangeObject != null)
        {
            // The Exchange component sits three levels up. When its isDraw returns false, the
            // click is ignored.
            CanTransition = this.gameObject.transform.parent.parent.parent.gameObject.GetComponent<Exchange>().isDraw();
        }

        if (!CanTransition) return;

        if (lExchangeBanner != null)
        {
            MC_Sound.getInstance.loadPlaySE("ClickSound_OK");
            // The banner id is stored in the game master before changeListType is called.
            MC_GameMaster.getInstance.nExchangeBannerId = lExchangeBanner.ID;
            this.gameObject.GetComponentInParent<Exchange>().changeListType();
        }
    }

    public void onWindowClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType)
    {
        // Only a window named Win_Error is closed here.
        if (go.name == "Win_Error")
        {
            MC_Sound.getInstance.loadPlaySE("ClickSound_OK");
            MC_WindowMng.getInstance.closeWindow(0);
        }
    }
}
