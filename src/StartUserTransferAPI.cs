/*
 * Sends an account-transfer request to the setting endpoint. The request carries the stored user
 * ID and UUID, a new transaction ID, the customer code, the password, the app version and a fixed
 * platform type. On a good response, it saves the returned transfer record locally and applies the
 * user status. If the locally loaded status holds a positive user ID, it writes that ID to the
 * "userid" preference before it calls back and marks completion.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;

public class StartUserTransferAPI : MC_ApiBase {
	/// <summary>
	/// 引継ぎスタートAPI
	/// </summary>
	/// <param name="sCustomerId">お客様コード</param>
	/// <param name="sPassword">パスワード</param>
	/// <param name="sAppVer">アプリバージョン</param>
	public StartUserTransferAPI(string sCustomerId, string sPassword, string sAppVer, OnSuccess onSuccess) {
		this.nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
		this.sUuid = Singleton<MC_Config>.getInstance.sUuId;
		this.onConnected = onSuccess;
		this.sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(this.nUserId, this.sUuid);
		this.wwwUnit.addParam("USER_ID", this.nUserId);
		this.wwwUnit.addParam("UUID", this.sUuid);
		this.wwwUnit.addParam("TRANSACTIONID", this.sTransactionId);
		this.wwwUnit.addParam("CUSTOMER_ID", sCustomerId);
		this.wwwUnit.addParam("PASSWORD", sPassword);
		this.wwwUnit.addParam("APP_VERSION", sAppVer);//clientVersion
		this.wwwUnit.addParam("PLATFORM_TYPE", 2);
		this.wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/setting" + this.phpName;
	}

	/// <summary>
	/// 接続完了時
	/// </summary>
	public override void onCompleted(WWW www) {
		if (isError(www, true)) {
			eApiState = MC_ApiMng.E_API_STATE.ERROR;
			return;
		}

		// The U_TRANSFER entry is cast straight to a dictionary, so the response must contain that
		// key as an object.
		Singleton<MC_GameData>.getInstance.setParam<U_TRANSFER>((Dictionary<string, object>)this.dicJson["U_TRANSFER"]);
		Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.cU_Transfer);

        MC_User.SetU_Status(dicJson);

        //引き継ぎ成功時にuserid Preferenceを上書きさせます
        var tmpValue = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>();

        // The preference is left unchanged when the loaded list is null or empty, or when its
        // first entry has a user ID of zero or less.
        if(tmpValue != null) 
        {
            if(tmpValue.Count>0) 
                
            {
                if (tmpValue[0].USER_ID > 0)
                {
                    PlayerPrefs.SetInt("userid", tmpValue[0].USER_ID);
                    PlayerPrefs.Save();
                }
            }
        }

        if (wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE) {
			this.onConnected(true);
		}
		else {
			this.onConnected(false);
		}

		eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
	}
	private int nUserId;
	private string sUuid = string.Empty;
}
