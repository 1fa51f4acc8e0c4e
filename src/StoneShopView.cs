/*
 * Shows the stone shop's dialogs for payment results, the age check, recovery, connection and
 * duplicate purchase presses. The age dialogs update the isInitEnd flag on the StoneShopController
 * attached to the same object. messegeDialog holds the most recently opened message dialog so that
 * the close methods can dismiss it.
 */
using BrireFen.Dialog;
using UnityEngine;
using System.Collections;

public class StoneShopView : ArcMonoBehaviour {

    private GameObject WidgetObj;
    private BasicDialogController messegeDialog;
    private StoneShopController stoneShopControllerInstance;



    public void Dialog(DialogType type) {
        Log4u.Log("@@_ShopDialog");
        string text = string.Empty;

        // Error, and any type without its own case, falls through to the default payment error
        // message.
        switch (type) {
            case DialogType.Error:
            default:
                text = CommonText.Get("Message_Payment_Error");
                break;
            case DialogType.NoSupport:
                text = CommonText.Get("Message_Payment_NoSupport");
                break;
            case DialogType.Cancel:
                text = CommonText.Get("Message_Payment_Cancel");
                break;
            case DialogType.Success:
                text = CommonText.Get("Message_Payment_Success");
                break;
            case DialogType.NoPayment:

                text = CommonText.Get("Message_Payment_NoPayment");
                break;
        }
        // Dismissing any payment result dialog moves the main scene back one step in its history.
        CommonDialogs.CreateOneButtonDialogMedium(string.Empty, text, CommonText.Get("OK"), () => {
            SingletonMonoBehaviour<MainSceneController>.Instance.HistoryBack();
        });
    }

    public void AgeVerifiDialog(DialogType type) {
        // The cover is turned on before the dialog is chosen, including for the default case that
        // shows the error dialog.
        SingletonMonoBehaviour<MainSceneController>.Instance.TurnOnCover();
        string forAgeVerification;
        string forAgeVerificationDescription;
        string forNoButton = CommonText.Get("No");
        string forYesButton = CommonText.Get("Yes");

        switch (type) {
            default:
                Dialog(DialogType.Error);
                break;
            case DialogType.ageVerification:
                forAgeVerification = CommonText.Get("StoneShop_ageVerifi_Title");
                forAgeVerificationDescription = CommonText.Get("StoneShop_ageVerifi_Desc");
                // The first callback follows the No label and opens the under-20 question. The
                // second marks the shop as initialised.
                CommonDialogs.CreateDoubleButtonDialogMedium(forAgeVerification, forAgeVerificationDescription
                    , forNoButton, forYesButton
                    , () => {
                        AgeVerifiDialog(DialogType.forUnder20);
                    }
                    , () => {
                        switchIsInitEndFlg(true);
                    });
                break;
            case DialogType.forUnder20:
                forAgeVerification = CommonText.Get("StoneShop_forUnder20_Title");
                forAgeVerificationDescription = CommonText.Get("StoneShop_forUnder20_Desc");
                CommonDialogs.CreateDoubleButtonDialogMedium(forAgeVerification, forAgeVerificationDescription
                    , forNoButton, forYesButton
                    , () => {
                        // Declining the under-20 question leaves the shop and returns to gacha
                        // type selection.
                        StartCoroutine(sendBackSceneToGacha());
                    }
                    , () => {
                        switchIsInitEndFlg(true);
                    });
                break;
        }
    }

    private IEnumerator sendBackSceneToGacha()
    {
        // The shop widget is hidden and the flag is set before the delay, so the shop is gone when
        // the scene changes.
        WidgetObj = gameObject.SearchChild("Widget");
        WidgetObj.SetActive(false);
        switchIsInitEndFlg(true);

        // The scene changes only after the current frame has finished and a further 0.3 s has
        // passed.
        yield return new WaitForEndOfFrame();
        yield return new WaitForSeconds(0.3f);
        SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("GachaTypeSelection");
    }

    private void switchIsInitEndFlg(bool makeEnable) {
        // The controller is looked up again on every call, not cached, and it must be on the same
        // GameObject.
        stoneShopControllerInstance = gameObject.GetComponent<StoneShopController>();
        stoneShopControllerInstance.isInitEnd = makeEnable;
    }

    public void NowRecoveryDialog() {
        messegeDialog = CommonDialogs.CreateMessageDialogMedium(string.Empty, CommonText.Get("Message_Payment_Recover"));
    }

    public void NowRecoveryDialogClose() {
        // The field keeps its reference after closing. The same close is done by
        // ConnectionDialogClose.
        if (messegeDialog != null) {
            messegeDialog.CloseDialog();
        }
    }

    public void RecoveryDialog() {
        CommonDialogs.CreateOneButtonDialogMedium(string.Empty, "完了しました。", CommonText.Get("OK"), () => {
            SingletonMonoBehaviour<MainSceneController>.Instance.HistoryBack();
        });
    } 

    public void ConnectionDialog() {
        // A dialog is created, and the cover turned on, only while no dialog is held in
        // messegeDialog.
        if (messegeDialog == null) {
            messegeDialog = CommonDialogs.CreateMessageDialogMedium(string.Empty, "通信中です･･･　\n\n※通信状況の良いところでプレイしてください。データが破損する可能性がございます。※", true);
            SingletonMonoBehaviour<MainSceneController>.Instance.TurnOnCover();
        }
    }

    public void ConnectionDialogClose() {
        if (messegeDialog != null) {
            messegeDialog.CloseDialog();
        }
    }

    public void ServerError() {
        string text = "通信が切断されました。\n\nタイトルに戻ります。";
        CommonDialogs.CreateOneButtonDialogMedium(string.Empty, text, CommonText.Get("OK"), () => {
            // Any server error ends at the Title scene.
            Application.LoadLevel("Title");
        });
    }

    //同じものを購入した時
    public IEnumerator PressedAtTheSameTime() {
        // Waits 0.5 s, then shows the warning only if no one-button dialog already exists under
        // the DialogManager, so repeated presses do not stack dialogs.
        yield return new WaitForSeconds(0.5f);
        string text = "購入ボタンはひとつずつ\n押してください。";

        if (SingletonMonoBehaviour<DialogManager>.Instance.gameObject.SearchChild("BasicDialog(OneButton)") == null) {
            messegeDialog = CommonDialogs.CreateOneButtonDialogMedium(string.Empty, text, CommonText.Get("OK"), () => {
                closeDialogAndReloadIt();
            });
        }
    }

    public void closeDialogAndReloadIt() {
        SingletonMonoBehaviour<MainSceneController>.Instance.HistoryBack();
        // The main scene goes back first, then the dialog held in messegeDialog is closed.
        messegeDialog.CloseDialog();
    }

    public enum DialogType {
        Error,
        NoSupport,
        Cancel,
        Success,
        NoPayment,
        ageVerification,
        forUnder20
    }
}
