/*
 * Shows one mission event banner in a mission list. Awake blanks the remaining-time text, and Init
 * keeps the given event group, sets the banner image from the "exchange_banner" bundle and shows
 * or hides the end-time label. A tap goes through only while the MissionList three parents up
 * reports it is drawing. It then stores the banner ID in MC_GameMaster and asks the enclosing
 * MissionList to change its list type. onWindowClick closes the window named "Win_Error".
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MissionBannerComponent : MonoBehaviour {

	L_MISSION_EVENT_GROUP	lMissionBanner;
	const string BannerAssetPath = "exchange_banner";

	// Use this for initialization
	void Awake () {

		// The label starts empty so nothing stale shows before Init runs.
		GameObject rt = transform.Find ( "RemainTime" ).transform.Find ( "Text" ).gameObject;
		rt.GetComponent<Text>().text = string.Empty;
		
	}
	
	void Start () {}
	
	void OnDestroy () {}

	void Update () {
	
	}

	/// <summary>
	/// 残り時間表示の設定
	/// </summary>
	/// <param name="remainTimeText">Remain time text.</param>
	void setRemainText ( string remainTimeText )
	{
		GameObject gologo = transform.Find ( "RemainTime" ).gameObject;

		Text txt = gologo.transform.Find ( "Text" ).gameObject.GetComponent<Text>();

		// A null or empty end date hides the whole RemainTime object, not just its text.
		if ( string.IsNullOrEmpty ( remainTimeText ) ) {
			txt.text = string.Empty;
			gologo.SetActive ( false );
		} else {
			// The end date is parsed with DateTime.Parse, then formatted with a custom format
			// string taken from the common-text table.
			txt.text = DateTime.Parse ( remainTimeText ).ToString ( Singleton<MC_CommonText>.getInstance.Get ( "MissionBanner_LimitTimeText" ) );
			gologo.SetActive ( true );
		}
	}

	/// <summary>
	/// Init the specified Banner.
	/// </summary>
	/// <param name="missionBanner">Banner.</param>
	public void	Init( L_MISSION_EVENT_GROUP missionBanner ) {

		// A null argument leaves lMissionBanner null, and OnMissionButtonClick then does nothing
		// after its draw check.
		if ( missionBanner != null ){
			
			AssetBundle ab = null;
			Sprite sprite = null;

			lMissionBanner = missionBanner;

			ab = Singleton<AssetBundleMng> .getInstance.getAssetBundle ( BannerAssetPath );
			
			Image bimg = transform.Find ( "BannerImg" ).gameObject.GetComponent<Image>();

			// The sprite name is ASSET_NAME lowercased plus ".png"; if it is missing, the prefab's
			// banner image stays.
			sprite = ab.LoadAsset<Sprite> ( string.Format ( "{0}.png", lMissionBanner.ASSET_NAME.ToLower() ) );
			
			if ( sprite != null ) {
				bimg.sprite = sprite;
			}

			string end_time = lMissionBanner.END_DATE;

			setRemainText ( end_time );

		}
	}

	/// <summary>
	/// Raises the missionButton click event.
	/// </summary>
	public void	OnMissionButtonClick() {

		//ボタンチェック
		bool	bIsButtonClick = true;

		//ボタンチェック

		GameObject go = transform.parent.parent.parent.gameObject;

		// bIsButtonClick starts true but is replaced by the MissionList's isDraw, so taps only go
		// through while that list is drawing.
		if ( go != null ) 
			bIsButtonClick = transform.parent.parent.parent.gameObject.GetComponent<MissionList>().isDraw();

		//描画中ではない時だけ
		if ( ! bIsButtonClick ) { return; }

		if ( lMissionBanner != null ){
		
			Singleton<MC_Sound>.getInstance.loadPlaySE ( "ClickSound_OK", string.Empty );

			// The chosen ID is written to the shared game master before the list type changes.
			Singleton<MC_GameMaster>.getInstance.nMissionBannerId = lMissionBanner.ID;
			gameObject.GetComponentInParent<MissionList>().changeListType();
		}
	}
	
	/// <summary>
	/// Raises the window click event.
	/// </summary>
	/// <param name="go">Go.</param>
	/// <param name="eBtnType">E button type.</param>
	public void	onWindowClick ( GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType ) {
		switch ( go.name ) {
			case "Win_Error" :
				
				Singleton<MC_Sound>.getInstance.loadPlaySE ( "ClickSound_OK", string.Empty );
				// Window 0 is closed after the OK sound plays.
				Singleton<MC_WindowMng>.getInstance.closeWindow ( 0 );
				
				break;
			default :
				break;
		}
	}
}
