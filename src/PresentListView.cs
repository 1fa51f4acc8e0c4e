/*
 * Builds the present list screen. InitView caches the item template, the count label and the
 * configured list maximum, then waits for InitloadSprite to load the shared sprites. The caller
 * fills each row with InitReceiveItemObject, or shows an empty-list panel with
 * InitNothingMessageObj. SetPresentNumLabelText sets the running count and
 * UpdatePresentNumLabelText lowers it as presents are received. Both need InitView to have run,
 * because they rely on presentNumLabel and PresentListMax.
 */
using BrireFen.AssetBundleSystem;
using System.Collections;
using UnityEngine;

public class PresentListView : ArcMonoBehaviour {
    GameObject receiveItemBaseObj;
    GameObject pageInfoAreaObj;
    UILabel presentNumLabel;

    int PresentListNowCount;
    /// <summary>
    /// PresentListMax keeps the maximum as text; its length sets the padding width of the count
    /// display.
    /// </summary>
    string PresentListMax = "0";

    public IEnumerator InitView() {
        SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();

        receiveItemBaseObj = gameObject.SearchChild("0_ReceiveItemBaseObj");
        GameObject receiveBaseButtonObj = receiveItemBaseObj.SearchChild("ReceiveButton");
        UILabel receiveButtonLabel = receiveBaseButtonObj.SearchChild("Label").GetComponent<UILabel>();
        receiveButtonLabel.text = CommonText.Get("Receive");

        pageInfoAreaObj = gameObject.SearchChild("PageInfoArea");

        presentNumLabel = gameObject.SearchChild("PresentCountLabel").GetComponent<UILabel>();
        // If the "PRESENT_LIST_GET_MAX" setting is missing, "???" is displayed as the maximum,
        // which gives a padding width of 3.
        if (null == (PresentListMax = CommonSetting.Get("PRESENT_LIST_GET_MAX"))) {
            PresentListMax = "???";
        }

        SingletonMonoBehaviour<CommonRootController>.Instance.SetLavelOnOpitonButton(CommonText.Get("All_Receive"));

        // Yielding on the sprite coroutine means InitView finishes only after all four sprites
        // have been assigned.
        yield return StartCoroutine(InitloadSprite());
    }

    IEnumerator InitloadSprite() {
        Sprite tempSprite = null;

        // Each load is started without yielding on it. The loop below polls each frame until the
        // callback supplies a non-null sprite.
        StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_Number_Background", x => {
            tempSprite = x;
        }));
        while (tempSprite == null) {
            yield return null;
        }
        receiveItemBaseObj.SearchChild("Background").GetComponent<UI2DSprite>().sprite2D = tempSprite;
        // tempSprite is reset before the next load so the next polling loop waits for the new
        // sprite instead of passing straight through.
        tempSprite = null;

        StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_WhitePanel_Short", x => {
            tempSprite = x;
        }));
        while (tempSprite == null) {
            yield return null;
        }
        // This writes to the same Background as the first load, so this sprite is the one that
        // remains.
        receiveItemBaseObj.SearchChild("Background").GetComponent<UI2DSprite>().sprite2D = tempSprite;
        tempSprite = null;

        StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_Title_Button", x => {
            tempSprite = x;
        }));
        while (tempSprite == null) {
            yield return null;
        }
        receiveItemBaseObj.SearchChild("ReceiveButton").GetComponent<UI2DSprite>().sprite2D = tempSprite;
        tempSprite = null;

        StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_Number_Background", x => {
            tempSprite = x;
        }));
        while (tempSprite == null) {
            yield return null;
        }
        gameObject.SearchChild("PresentCount").GetComponent<UI2DSprite>().sprite2D = tempSprite;
        tempSprite = null;    
    }

    public IEnumerator InitNothingMessageObj(GameObject nothingMessageObj) {
        // A null panel ends the coroutine at once, and no sprite is loaded.
        if (nothingMessageObj == null) {
            yield break;
        }

        Sprite tempSprite = null;

        StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_Dialog_S_Background", x => {
            tempSprite = x;
        }));
        while (tempSprite == null) {
            yield return null;
        }
        nothingMessageObj.SearchChild("NothingBackground").GetComponent<UI2DSprite>().sprite2D = tempSprite;
        tempSprite = null;

        nothingMessageObj.SearchChild("NothingMessagelabel").GetComponent<UILabel>().text = CommonText.Get("Message_Present_Nothing");
    }

    public IEnumerator InitReceiveItemObject(GameObject receiveItemObj, BrireFen.WebApi.L_PRESENT lPRESENT) {
        receiveItemObj.SearchChild("TitleLabel").GetComponent<UILabel>().text = lPRESENT.ITEMNAME;
        receiveItemObj.SearchChild("MessageLabel").GetComponent<UILabel>().text = lPRESENT.PRESENTMESSAGE;
        // The present ID is stored on the receive button's component so that a press can identify
        // which present to claim.
        receiveItemObj.SearchChild("ReceiveButton").GetComponent<ReceiveItemInfoComponent>().presentId = lPRESENT.ID;

        // The icon is loaded only when both the asset path and the asset name are set. Otherwise
        // the row keeps its existing image.
        if (lPRESENT.ASSETPATH != null && lPRESENT.ASSETNAME != null) {
            Sprite tempSprite = null;
            yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(lPRESENT.ASSETPATH, lPRESENT.ASSETNAME, x => {
                tempSprite = x;
            }));
            receiveItemObj.SearchChild("ReceiveItemImage").GetComponent<UI2DSprite>().sprite2D = tempSprite;
            tempSprite = null;
        }
    }

    //プレゼント個数側セッター
    public void SetPresentNumLabelText(int nowNum) {
        string myMAX = PresentListMax.ToString();
        PresentListNowCount = nowNum;
        // The count is left-padded with spaces to the width of the maximum text. For example, a
        // maximum of "100" and a count of 5 give "  5", so the label width stays fixed.
        presentNumLabel.text = CommonText.Get("PresentNumText", PresentListNowCount.ToString().PadLeft(myMAX.Length, ' '), myMAX);
    }

    //プレゼント受取側のプレゼント個数減少分
    public void UpdatePresentNumLabelText(int receivedNum) {
        string myMAX = PresentListMax.ToString();
        // Subtracts from the count last set by SetPresentNumLabelText or by earlier calls to this
        // method.
        PresentListNowCount -= receivedNum;

        // The count is clamped at zero. For example, a count of 3 with 5 received shows 0.
        if (PresentListNowCount < 0) {
            PresentListNowCount = 0;
        }
        presentNumLabel.text = CommonText.Get("PresentNumText", PresentListNowCount.ToString().PadLeft(myMAX.Length, ' '), myMAX);
    }

}
