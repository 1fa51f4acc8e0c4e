/*
 * Switches the web API address. Awake appends the version name and "/api/" to a template, and
 * DbConnectionChange fills its {0} slot with the chosen popup value, writing the result to both
 * the singleton's ApiUrl and the static _ApiUrl.
 */
using UnityEngine;
using BrireFen.Package;

public class DbConnectionDebug : MonoBehaviour
{
	private string BaseApiUrl = "http://d-api.example/~{0}/app/";
	
	void Awake() {
		BaseApiUrl = BaseApiUrl + ArcPackageInfo.GetVersionName() + "/api/";
	}
	
	public void DbConnectionChange()
	{
		string DbConnection = GameObject.Find("DbConnectionPopupList").GetComponent<UIPopupList>().value;
		
		// The carriage return is removed before formatting so that it does not end up inside the
		// URL.
		DbConnection =  DbConnection.Replace("\r", "");
		string apiurl = string.Format(BaseApiUrl, DbConnection);
		
		SingletonMonoBehaviour<WebApiController>.Instance.ApiUrl = apiurl;
		WebApiController._ApiUrl = apiurl;
	}
}
