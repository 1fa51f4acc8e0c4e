/*
 * Shows the outcome of a card-box expansion request in a one-button dialog. Closing it refreshes
 * the description from stored status, re-enables the expand button and reloads the main scene.
 */
using BrireFen.Dialog;
using UnityEngine;
using System.Collections.Generic;
using BrireFen.WebApi;

public class CardBoxExpandView : ArcMonoBehaviour {
    const int success = 1;
    const int failed = 0;
    const int gotLimit = 2;
    const int plzDoRetry = 3;
    const int unknownErr = 9; //system err

    /// <summary>
    /// The message depends on the result code. Codes 1 and 2 format CARDMAX from the first status
    /// entry, so the list must have at least one entry then. Any code not listed leaves the message
    /// null.
    /// </summary>
    public void DisplayConfirmDialog(int SuccessOrFailure, List<BrireFen.WebApi.U_STATUS> _u_status) {
        string mes = null;
        switch (SuccessOrFailure) {
        default:
            break;
        case success:
            mes = CommonText.Get("CardBoxExpand_messageSuccess", _u_status[0].CARDMAX.ToString());
            break;
        case failed:
            mes = CommonText.Get("CardBoxExpand_messageFailed");
            break;
        case gotLimit:
            mes = CommonText.Get("CardBoxExpand_messageLimitFull", _u_status[0].CARDMAX.ToString());
            break;
        case plzDoRetry:
            mes = CommonText.Get("Message_PlzDoRetry");
            break;
        case unknownErr:
            mes = CommonText.Get("Gacha_SystemErr");
            break;
        }

        // The OK callback runs ReloadStatus, so the refresh happens only once the player has
        // dismissed the dialog.
        CommonDialogs.CreateOneButtonDialogMedium(CommonText.Get("CardBoxExpand_dialogTitle"), mes, CommonText.Get("OK"),
           () => {
               ReloadStatus();
           });
    }

    private void ReloadStatus() {
        // Status is read again from local data instead of using the list passed to
        // DisplayConfirmDialog.
        List<BrireFen.WebApi.U_STATUS> _u_status = LocalDataController.GetData<BrireFen.WebApi.U_STATUS>();
        gameObject.SearchChild("DescriptionLabel").GetComponent<UILabel>().text = CommonText.Get("CardBoxExpand_messageBefore", _u_status[0].CARDMAX.ToString());

        // Clearing isButtonPressed on the sibling scene controller allows another expansion
        // request.
        gameObject.GetComponent<CardBoxExpandSceneController>().isButtonPressed = false;
        SingletonMonoBehaviour<MainSceneController>.Instance.ReloadScene();
    }

}
