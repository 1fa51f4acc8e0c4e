/*
 * Sends a payment-preparation request with the user, device UUID, a new transaction ID and the
 * chosen product ID. It then stores the returned L_PAYMENT rows in game data and local storage
 * before reporting the outcome through the callback.
 */
using UnityEngine;
using System.Collections.Generic;


// // 課金準備
public class PayPrepareAPI : MC_ApiBase {
    private int     nUserId     = 0; 
	private string	sUuid		= string.Empty;
    private string  nProductId  = string.Empty;

    public PayPrepareAPI(string nProductId, MC_ApiBase.OnSuccess onSuccess)
	{
        // int.Parse throws a FormatException if the stored user ID is not a whole number, so the
        // request is never built.
        nUserId                     = int.Parse(MC_Config.getInstance.sUserId);
		sUuid						= MC_Config.getInstance.sUuId;
        this.nProductId             = nProductId;
		onConnected					= onSuccess;

		this.sTransactionId = MC_ApiMng.getInstance.createTransactionID(this.nUserId, this.sUuid);
		
		this.wwwUnit.addParam("USER_ID", this.nUserId);
        this.wwwUnit.addParam("UUID", this.sUuid);
        this.wwwUnit.addParam("TRANSACTIONID", this.sTransactionId);
		this.wwwUnit.addParam("PRODUCT_ID", this.nProductId);

        wwwUnit.sUrl = MC_Config.getInstance.sApiUrl + "/payment/" + this.phpName;
    }

	public override void onCompleted(WWW www)
	{
		if(this.isError(www, true)) {
            this.eApiState = MC_ApiMng.E_API_STATE.ERROR;
			return;
		}

        // Runs only after isError passes. A missing L_PAYMENT key, or a value that is not a
        // dictionary, throws before the callback runs.
        MC_GameData.getInstance.setParams<L_PAYMENT>((Dictionary<string, object>)this.dicJson["L_PAYMENT"]);
        MC_LocalData.getInstance.saveData<L_PAYMENT>(MC_GameData.getInstance.listL_Payment);

		if(this.wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE) {
            this.onConnected(true);
		}
		else {
            this.onConnected(false);
		}

		this.eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
	}
}
