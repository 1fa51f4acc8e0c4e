/*
 * Asks a fixed domain server which API, asset bundle and web base URLs to use, and writes them
 * into config. It sends user id 0 and an empty UUID instead of config values, so it does not
 * depend on a parsed user id.
 */
using UnityEngine;


public class GetDomainServerAPI : MC_ApiBase {

  public GetDomainServerAPI(string sAppVer, OnSuccess onSuccess) {
    this.onConnected     = onSuccess;

    this.sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(0, string.Empty);
    this.wwwUnit.addParam("USER_ID", 0);
    this.wwwUnit.addParam("UUID", string.Empty);
    this.wwwUnit.addParam("TRANSACTIONID", this.sTransactionId);
    this.wwwUnit.addParam("APP_VERSION", sAppVer);

    this.wwwUnit.sUrl = "https://api.domain-server.example/" + this.phpName;
  }

  public override void onCompleted(WWW www) {
    if(this.isError(www)) {
      this.eApiState = MC_ApiMng.E_API_STATE.ERROR;
      return;
    }
    // Requests built before this runs keep the sApiUrl they read in their constructors.
    Singleton<MC_Config>.getInstance.setApiUrl((string) this.dicJson["API_URL"]);
    Singleton<MC_Config>.getInstance.setAssetBundleUrl((string) this.dicJson["ASSET_BUNDLE_URL"]);
    Singleton<MC_Config>.getInstance.setWebUrl((string) this.dicJson["WEB_URL"]);

    if (this.wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE) {
      this.onConnected(true);
    } else {
      this.onConnected(false);
    }
    this.eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
  }
}
