/*
 * Asks the server to accept friend requests for a list of friend IDs. It then applies the returned
 * user status, friend record and STATUS code to the shared singletons and reports the outcome
 * through the callback.
 */
using UnityEngine;
using System.Collections.Generic;


// // ユーザーの友達申請を許可
public class PermitUserFriendAPI : MC_ApiBase {
	private int         nUserId         = 0;
	private string      sUuid           = string.Empty;
    private List<int>   listFriendId    = new List<int>();

	public PermitUserFriendAPI(List<int> listFriendId, MC_ApiBase.OnSuccess onSuccess)
	{
        nUserId                         = int.Parse(MC_Config.getInstance.sUserId);
		sUuid  					        = MC_Config.getInstance.sUuId;
        this.listFriendId               = listFriendId;
		onConnected					    = onSuccess;

		this.sTransactionId = MC_ApiMng.getInstance.createTransactionID(this.nUserId, this.sUuid);
		
		this.wwwUnit.addParam("USER_ID", this.nUserId);
		this.wwwUnit.addParam("UUID", this.sUuid);
		this.wwwUnit.addParam("TRANSACTIONID", this.sTransactionId);
		this.wwwUnit.addParam("FRIEND_ID_LIST", this.listFriendId);

		this.wwwUnit.sUrl = MC_Config.getInstance.sApiUrl + "/friend/" + this.phpName;
	}

	public override void onCompleted(WWW www)
	{
		if(this.isError(www, true)) {
            this.eApiState = MC_ApiMng.E_API_STATE.ERROR;
			return;
		}
        
		// None of this runs when isError reports a failure, and onConnected is never called on
		// that path.
		MC_User.SetU_Status(this.dicJson);

        MC_GameData.getInstance.setParam<L_FRIEND>((Dictionary<string, object>)this.dicJson["L_FRIEND"]);

        // The double cast unboxes a JSON integer that must arrive as a long; any other boxed type
        // throws InvalidCastException.
        MC_Config.getInstance.STATUS = (int)(long)this.dicJson["STATUS"];

		if(this.wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE) {
            this.onConnected(true);
		}
		else {
            this.onConnected(false);
		}

		this.eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
	}
}
