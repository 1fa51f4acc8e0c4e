/*
 * Runs the maintenance screen: on start it instantiates the web API controller prefab under the
 * GameRoot child. When the OK button is pressed, it calls the start-app API, and once that
 * request's handler runs it shows a one-button dialog whose OK loads the Title scene.
 */
using UnityEngine;
using BrireFen;
using BrireFen.Dialog;

public class MaintenanceController : ArcMonoBehaviour {

	//ゲームルートオブジェクト
	private GameObject gameRootObj;

	private void Awake()
	{
		// Awake runs before Start, so the parent used when instantiating the web controller is
		// already set when Start runs.
		gameRootObj = gameObject.SearchChild("GameRoot");
	}

	private void Start () 
	{
		// Web通信に必要なコンポーネントを生成
		var webController = Resources.Load("Common/Prefabs/Data/WebApiController") as GameObject;
		Instantiate(webController, gameRootObj);
	}

	public void OnClickOKButton()
	{
		var api = new BrireFen.WebApi.StartAppAPIController(WebApiController.Instance.ClientAppVersion, WebApiController.Instance.PlatformType);
		api.RequestMethod = () => {
			this.onResultStartAppApi();
		};
		WebApiController.Instance.StartApi<BrireFen.WebApi.StartAppAPIResponse>(api);
	}

	private void onResultStartAppApi() {
		// メンテナンス終了のため、タイトルに強制遷移する
		CommonDialogs.CreateOneButtonDialogMedium(
			"",
			CommonText.Get("Maintenance_End_DialogMessage"),
			CommonText.Get("OK"),
			() => {
				//タイトルシーンに遷移
				Application.LoadLevel("Title");
			});
	}


}
