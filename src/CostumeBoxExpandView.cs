/*
 * Costume-box counterpart of the card-box view: it maps an expansion result code to a one-button
 * dialog. After the player closes it, it refreshes the description with COSTUMEMAX from stored
 * status, clears the controller's button flag and reloads the main scene.
 */
using BrireFen.Dialog;
using BrireFen.WebApi;
using UnityEngine;
using System.Collections.Generic;

public class CostumeBoxExpandView : ArcMonoBehaviour {
    const int success = 1;
    const int failed = 0;
    const int gotLimit = 2;
    const int plzDoRetry = 3;
    const int unknownErr = 9; //system err

    //Call from Controller & manage all the response while the expand API faield or succeed
    //received parameter indicates -> the condition of API failure

    public void DisplayConfirmDialog(int SuccessOrFailure, List<BrireFen.WebApi.U_STATUS> _u_status) {
        // mes stays null for any code other than 0, 1, 2, 3 and 9. Codes 1 and 2 read COSTUMEMAX
        // from _u_status[0], so the list must be non-empty for them.
        string mes = null;
        switch (SuccessOrFailure) {
        default:
            break;
        case success:
            mes = CommonText.Get("CostumeBoxExpand_messageSuccess", _u_status[0].COSTUMEMAX.ToString());
            break;
        case failed:
            mes = CommonText.Get("CostumeBoxExpand_messageFailed");
            break;
        case gotLimit:
            mes = CommonText.Get("CostumeBoxExpand_messageLimitFull", _u_status[0].COSTUMEMAX.ToString());
            break;
        case plzDoRetry:
            mes = CommonText.Get("Message_PlzDoRetry");
            break;
        case unknownErr:
            mes = CommonText.Get("Gacha_SystemErr");
            break;
        }

        // The dialog title is fixed; only the body text varies with the code.
        CommonDialogs.CreateOneButtonDialogMedium(CommonText.Get("CostumeBoxExpand_dialogTitle"), mes, CommonText.Get("OK"),
           () => {
               ReloadStatus();
           });
    }

    private void ReloadStatus() {
        // The label is rebuilt from local status, so it shows whatever maximum is stored there
        // after the request, not the value passed in.
        List<BrireFen.WebApi.U_STATUS> _u_status = LocalDataController.GetData<BrireFen.WebApi.U_STATUS>();
        gameObject.SearchChild("DescriptionLabel").GetComponent<UILabel>().text = CommonText.Get("CostumeBoxExpand_messageBefore", _u_status[0].COSTUMEMAX.ToString());

        // Resetting isButtonPressed before ReloadScene lets the expand button be used again.
        gameObject.GetComponent<CostumeBoxExpandSceneController>().isButtonPressed = false;
        SingletonMonoBehaviour<MainSceneController>.Instance.ReloadScene();
    }

}
