/*
 * Drives the debug menu scene. Start checks and initialises the local SQLite database, sends
 * non-debug builds to the Title scene, and requests the domain server when the static API URL
 * still equals the domain URL. ChangeDebugMenu and ReturnDebugMenu work as a pair: both switch on
 * the same MenuPopupList value, so the panel shown by one is the panel hidden by the other, while
 * the Menu and ReturnButton children swap visibility.
 */
using UnityEngine;
using BrireFen.WebApi;
using BrireFen.Package;

public class DebugController : ArcMonoBehaviour
{
	private void Start ()
	{
		// A failed integrity check is only logged; InitDB still runs on the same file.
		if (!LocalDataController.CheckDbFileIntegrity ()) { // DBファイルの破損チェック
			Debug.LogError("SQLiteのDBファイルが破損しています。");
		}
		
		LocalDataController.InitDB ();
		
		// Application.LoadLevel does not return early, so the rest of Start still runs in this
		// frame.
		if (!Debug.isDebugBuild) {
			// もし本番起動でこのシーンに着たらタイトルへNavigation
			Application.LoadLevel ("Title");
		}
		
		// URLを入れ替えたときは、オートでドメインを取得する
		if (WebApiController._ApiUrl == SingletonMonoBehaviour<WebApiController>.Instance.DomainUrl) {
			string appVersion = SingletonMonoBehaviour<WebApiController>.Instance.ClientAppVersion;
			GetDomainServerAPIController getDomainServerAPIController = new GetDomainServerAPIController (appVersion);
			// The callback is empty, so nothing in this class reacts to the domain response.
			getDomainServerAPIController.RequestMethod = () => {
			};
			SingletonMonoBehaviour<WebApiController>.Instance.StartApi (getDomainServerAPIController);
		}
	}
	
	public void ChangeDebugMenu()
	{
		GameObject BackButton = GameObjectExtensions.SearchChild(this.gameObject, "ReturnButton");
		string menu = GameObject.Find("MenuPopupList").GetComponent<UIPopupList>().value;
		
		GameObjectExtensions.SearchChild(this.gameObject, "Menu").SetActive(false);
		BackButton.SetActive(true);
		
		// The cases must equal the popup items exactly; any other value leaves no panel shown,
		// while Menu is already hidden and the back button visible.
		switch (menu)
		{
		case "接続先":
			GameObjectExtensions.SearchChild(this.gameObject, "DbConnection").SetActive(true);
			break;
		case "アセットバンドル":
			GameObjectExtensions.SearchChild(this.gameObject, "AssetBundle").SetActive(true);
			break;
		case "メモリ・FPS情報出力":
			GameObjectExtensions.SearchChild(this.gameObject, "OutputInfoSetting").SetActive(true);
			break;
		case "サウンド":
			GameObjectExtensions.SearchChild(this.gameObject, "Sound").SetActive(true);
			break;
		case "ステージセレクト解放":
			GameObjectExtensions.SearchChild(this.gameObject, "StageSelect").SetActive(true);
			// The start button is hidden while the stage select panel is open; ReturnDebugMenu
			// shows it again.
			GameObject StartButton = GameObjectExtensions.SearchChild(this.gameObject, "StartButton");
			StartButton.SetActive(false);
			break;
		case "アバター解放":
			GameObjectExtensions.SearchChild(this.gameObject, "AvatarReleaseMode").SetActive(true);
			break;
		case "ガチャ":
			GameObjectExtensions.SearchChild(this.gameObject, "Gacha").SetActive(true);
			break;
		default:
			break;
		}
	}
	
	public void ReturnDebugMenu()
	{
		GameObject contents = GameObject.Find("Contents(Scrollable)").gameObject;
		GameObject BackButton = GameObjectExtensions.SearchChild(this.gameObject, "ReturnButton");
		
		// Menu is reactivated before MenuPopupList is looked up, because GameObject.Find returns
		// only active objects.
		GameObjectExtensions.SearchChild(this.gameObject, "Menu").SetActive(true);
		BackButton.SetActive(false);
		string menu = GameObject.Find("MenuPopupList").GetComponent<UIPopupList>().value;
		
		// Relies on the popup value being unchanged since ChangeDebugMenu, so the panel that was
		// opened is the one closed.
		switch (menu)
		{
		case "接続先":
			GameObjectExtensions.SearchChild(this.gameObject, "DbConnection").SetActive(false);
			break;
		case "アセットバンドル":
			GameObjectExtensions.SearchChild(this.gameObject, "AssetBundle").SetActive(false);
			break;
		case "メモリ・FPS情報出力":
			GameObjectExtensions.SearchChild(this.gameObject, "OutputInfoSetting").SetActive(false);
			break;
		case "サウンド":
			GameObjectExtensions.SearchChild(this.gameObject, "Sound").SetActive(false);
			break;
		case "ステージセレクト解放":
			GameObject StartButton = GameObjectExtensions.SearchChild(this.gameObject, "StartButton");
			StartButton.SetActive(true);
			GameObjectExtensions.SearchChild(this.gameObject, "StageSelect").SetActive(false);
			break;
		case "アバター解放":
			GameObjectExtensions.SearchChild(this.gameObject, "AvatarReleaseMode").SetActive(false);
			break;
		case "ガチャ":
			GameObjectExtensions.SearchChild(this.gameObject, "Gacha").SetActive(false);
			break;
		default:
			break;
		}
	}
	
	public void EndDebugMenu()
	{
		// Leaves the debug scene for Title through the shared fade loader.
		SingletonMonoBehaviour<FadeSceneLoad>.Instance.LoadLevel("Title", 0.3f);
	}
}
