/*
 * Runs the how-to-play screen and routes banner taps. InitializeScene creates a CommunityBridge
 * and starts the view's setup with OnClickInfoBanner as the banner handler. A tap reads the
 * banner's InfoBannerParameterComponent and either opens moveValue as a URL or opens the
 * community, which ignores moveValue.
 */
using UnityEngine;
using BrireFen.WebApi;

/// <summary>
/// ゲームの進め方のシーンコントローラー
/// </summary>
public class WalkThroughSceneController : SceneController {
	/// <summary>
	/// ゲームの進め方のViewクラス
	/// このクラスはInitializeScene前に生成されています
	/// </summary>
	public WalkThroughView WalkThroughViewInstance;
	
	/// <summary>
	/// 広告バナーからの遷移種類
	/// </summary>
	private enum InfoBannerMoveType {
		/// <summary>
		/// Numbers match InfoBannerParameterComponent.moveType; other values only log a warning.
		/// </summary>
		browser = 1,// WEB画面
		lobi = 2,// コミュニティ
	}

	/// <summary>
	/// コミュニティを開くためのクラス
	/// </summary>
	private CommunityBridge communityBridge;

	/// <summary>
	/// 戻るボタンが押されたか否か
	/// </summary>
	private bool isBackButton = false;
	
	/// <summary>
	/// シーン初期化処理
	/// </summary>
	public override void InitializeScene()
	{
		//コミュニティ開く用のクラスをセットしておく
		this.communityBridge = new CommunityBridge();

		//初期化処理開始。次のボタンイベントをセットして渡しておく
		base.StartCoroutine(this.WalkThroughViewInstance.InitView(this.OnClickInfoBanner));
	}
	
	/// <summary>
	/// シーン終了処理
	/// </summary>
	public override void FinalizeScene()
	{
	}
	
	/// <summary>
	/// 戻るボタンイベント
	/// </summary>
	public override void OnBackButtonClick()
	{
		// 戻る処理
		if ( this.isBackButton == false ) {
			this.isBackButton = true;
			// The flag stops repeated scene changes from extra taps and is cleared if ChangeScene
			// refuses.
			if (SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("EtcMenu") == false) {
				this.isBackButton = false;
			}
		}
	}

	/// <summary>
	/// バナークリックのイベント
	/// </summary>
	private void OnClickInfoBanner() {
		// UIButton.current is the button whose click is being handled, so each banner needs its
		// own parameter component.
		var bannerScript = UIButton.current.GetComponent<InfoBannerParameterComponent>();
		if ( bannerScript == null ) {
			Debug.LogError("bannerParamがnullです");
			return;
		}
		switch ( bannerScript.moveType ) {
			case (int)InfoBannerMoveType.browser:
				Application.OpenURL(bannerScript.moveValue);
				break;
			case (int)InfoBannerMoveType.lobi:
				this.communityBridge.officialCommunityHandler();
				break;
			default:
				Debug.LogWarning("想定されていないMoveTypeです. : " + bannerScript.moveType);
				break;
		}
	}
}
