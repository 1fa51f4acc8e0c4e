/*
 * Fetches payment master data. The request carries a fixed PLATFORM_TYPE of 2 along with the user
 * id, UUID and transaction id. When isError passes, onCompleted stores LICENSE_KEY in MC_Config,
 * loads and saves the payment item list, and loads and saves the payment banners only if that key
 * is present. It then sets the login bonus flag in MC_GameMaster, calls the callback and marks the
 * call COMPLETE.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// マスター情報(課金)を取得する
/// </summary>
public class GetMasterPaymentAPI : MC_ApiBase {
    private int nUserId;
    private string sUuid = string.Empty;

    public GetMasterPaymentAPI(OnSuccess onSuccess) {
        nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
        sUuid = Singleton<MC_Config>.getInstance.sUuId;
        onConnected = onSuccess;

        sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID((int)nUserId, sUuid);
        wwwUnit.addParam("USER_ID",       (int)nUserId);
        wwwUnit.addParam("UUID",          sUuid);
        wwwUnit.addParam("TRANSACTIONID", sTransactionId);
        wwwUnit.addParam("PLATFORM_TYPE", 2);
        wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/payment" + phpName;
    }

    /// <summary>
    /// 正常時の処理
    /// </summary>
    public override void onCompleted(WWW www) {
        if (isError(www, true)) {
            this.eApiState = MC_ApiMng.E_API_STATE.ERROR;
            return;
        }

        // The (string) cast throws InvalidCastException for a non-string value. A null value
        // simply stores null in sLicenseKey.
        Singleton<MC_Config>.getInstance.sLicenseKey = (string)dicJson["LICENSE_KEY"];

        //dicJson["L_PAYMENT_ITEM"]を Singleton<MC_GameData>.getInstance.listL_PaymentItemに保存する
        Singleton<MC_GameData>.getInstance.setParams<L_PAYMENT_ITEM>((Dictionary<string, object>)dicJson["L_PAYMENT_ITEM"]);
        Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.listL_PaymentItem);

        // When M_PAYMENT_BANNER is absent, listM_PaymentBanner is neither reloaded nor re-saved,
        // so it keeps its earlier contents.
        if (dicJson.ContainsKey("M_PAYMENT_BANNER")) {
            //dicJson["M_PAYMENT_BANNER"]を Singleton<MC_GameData>.getInstance.listM_PaymentBannerに保存する
            Singleton<MC_GameData>.getInstance.setParams<M_PAYMENT_BANNER>((Dictionary<string, object>)dicJson["M_PAYMENT_BANNER"]);
            Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.listM_PaymentBanner);
        }

        // Loginボーナスの有効フラグをSetting
        if (dicJson.ContainsKey("PAYMENT_LOGIN_BONUS_ENABLED") && dicJson["PAYMENT_LOGIN_BONUS_ENABLED"] != null) {
            // The value is converted through its text: 1 becomes "1" and then 1. A value whose
            // text is not an integer, such as true, makes int.Parse throw FormatException.
            Singleton<MC_GameMaster>.getInstance.nLoginBonusEnabled = int.Parse(dicJson["PAYMENT_LOGIN_BONUS_ENABLED"].ToString());
        } else {
            // A missing or null PAYMENT_LOGIN_BONUS_ENABLED resets the flag to 0, so it never
            // keeps a value from an earlier response.
            Singleton<MC_GameMaster>.getInstance.nLoginBonusEnabled = 0;
        }

        // onConnected gets true for the DONE state and false for any other state.
        if (wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE)
        {
            this.onConnected(true);
        }
        else {
            this.onConnected(false);
        }

        this.eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
    }
}
