/*
 * Sets up a settings screen with two quality sliders, one for the home screen and one for quests.
 * Awake finds the scroll view, both panels and their sliders by child name and caches them in
 * fields, so it must run before Init and the setters. Init starts a coroutine that fills in each
 * panel's title and sprites from asset bundles one panel after the other, then lays out the table.
 * Callers move the sliders through SetHomeSliderValue and SetQuestSliderValue.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using BrireFen.AssetBundleSystem;

public class PerformanceSettingView : ArcMonoBehaviour
{
	//画像を読み込むアセットバンドルの名前
	private const string UiAssetPath = "UIParts";
	private const string UiAsset2Path = "UIParts02";
	
	//画像データの名前
	private const string HomeQualityTitleText = "PerformanceSetting_HomeQualityTitle";
	private const string QuestQualityTitleText = "PerformanceSetting_QuestQualityTitle";
	private const string PanelBackgroundSpriteName = "Card_Deck_Formation_BackGround_info";
	private const string SliderThumbSpriteName = "SoundSetting_Arrow";
	private const string GraduationSpriteName = "PerformanceSetting_Graduation";
	/// <summary>
	/// These names are looked up under HomePanel and QuestPanel in Awake to find each UISlider.
	/// </summary>
	public const string HomeSliderName = "HomeSlider";
	public const string QuestSliderName = "QuestSlider";

	/// <summary>
	/// Anchored in Awake and laid out again at the end of initLoad; if it is null, both steps are
	/// skipped.
	/// </summary>
	GameObject scrollViewObj;

	GameObject questPanelObj;
	UISlider questSlider;

	GameObject homePanelObj;
	UISlider homeSlider;

	/// <summary>
	/// Any child that is not found leaves its field null, and the later methods skip work on null
	/// fields instead of failing.
	/// </summary>
	void Awake(){
		GameObject child;
		
		//ScrollViewタグをとる
		scrollViewObj = GameObjectExtensions.SearchChild( gameObject, "ScrollView" );
		
		if( scrollViewObj != null ){
			
			UIPanel panel = scrollViewObj.GetComponent<UIPanel>();
			
			if( panel != null ){
				// Pins the panel's bottom to the footer and its top to the navigation bar, so the
				// visible area fills the space between them.
				panel.SetBottomAnchor( SingletonMonoBehaviour<CommonRootView>.Instance.footer, 1f, 0f );
				panel.SetTopAnchor( SingletonMonoBehaviour<CommonRootView>.Instance.navigationBar, 0f, 0f );
			}
		}
		
		
		
		// Home
		homePanelObj = GameObjectExtensions.SearchChild( gameObject, "HomePanel" );

		if( homePanelObj != null ){
			
			//HomeSliderをとる
			child = GameObjectExtensions.SearchChild( homePanelObj, HomeSliderName );
			
			if( child != null ){
				homeSlider = child.GetComponent<UISlider>();
			}
		}

		// Quest
		questPanelObj = GameObjectExtensions.SearchChild( gameObject, "QuestPanel" );
		
		if( questPanelObj != null ){
			
			//QuestSliderをとる
			child = GameObjectExtensions.SearchChild( questPanelObj, QuestSliderName );
			
			if( child != null ){
				questSlider = child.GetComponent<UISlider>();
			}
		}
	}


	/// <summary>
	/// Reads the fields cached in Awake, so it should be called after Awake has run.
	/// </summary>
	public void Init(){
		StartCoroutine (initLoad ());
	}
	
	//グラフィックのロード、表示などやります
	private IEnumerator initLoad() {

		// The two panels are set up in turn, Home first, each waiting for all of its sprite loads.
		GameObject child = null;


        //Home
        yield return StartCoroutine( setupPanel( homePanelObj, homeSlider, CommonText.Get( HomeQualityTitleText ) ) );

        //Quest
        yield return StartCoroutine( setupPanel( questPanelObj, questSlider, CommonText.Get( QuestQualityTitleText ) ) );



		//画面位置を補正
		if( scrollViewObj != null ){
			
			//Tableをとる
			child = GameObjectExtensions.SearchChild( scrollViewObj, "Table" );
			
			if( child != null ){
				
				UITable table = child.GetComponent<UITable>();
				
				if( table != null ){
					// Runs only after both panels are filled, so the layout uses their final
					// content.
					table.Reposition();
				}
			}
			
			//今回、スクロールさせない
			UIScrollView scrollView = scrollViewObj.GetComponent<UIScrollView>();
			
			if( scrollView != null ){
				// Puts the view back at its starting position.
				scrollView.ResetPosition();
			}
		}
	}

	/// <summary>
	/// Loads are awaited one at a time, in this order: background, thumb, graduation. A null panel
	/// does nothing, and a null slider skips both slider sprites.
	/// </summary>
	private IEnumerator setupPanel( GameObject panel, UISlider slider, string title ){

		GameObject child = null;
		UI2DSprite ui2dSprite = null;

		if( panel != null ){
			
			//画面上の文言を設定
			child = GameObjectExtensions.SearchChild( panel, "TitleLabel" );
			
			if( child != null ){
				UILabel label = child.GetComponent<UILabel>();
				
				if( label != null ){
					label.text = title;
				}
			}

			
			//UI背景の画像をセット
			ui2dSprite = panel.GetComponent<UI2DSprite>();
			if( ui2dSprite != null ){
				
				yield return StartCoroutine( SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite( UiAssetPath, PanelBackgroundSpriteName, true, r => ui2dSprite.sprite2D = r ) );
			}
			
			
			//スライダーをセット
			if( slider != null ){
				
				//サムの画像をセットする
				child = GameObjectExtensions.SearchChild( slider.gameObject, "Thumb" );
				if( child != null ){
					
					ui2dSprite = child.GetComponent<UI2DSprite>();
					if( ui2dSprite != null ){
						yield return StartCoroutine( SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite( UiAssetPath, SliderThumbSpriteName, true, r => ui2dSprite.sprite2D = r ) );
					}
				}
				
				//スライダーの画像をセットする
				child = GameObjectExtensions.SearchChild( slider.gameObject, "Graduation" );
				if( child != null ){
					
					ui2dSprite = child.GetComponent<UI2DSprite>();
					if( ui2dSprite != null ){
						yield return StartCoroutine( SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite( UiAsset2Path, GraduationSpriteName, true, r => ui2dSprite.sprite2D = r ) );
					}
				}
			}
		}
	}


	/// <summary>
	/// Does nothing if Awake found no home slider. The value is passed to the slider as given.
	/// </summary>
	public void SetHomeSliderValue( float value ){
		if( homeSlider != null ){
			homeSlider.value = value;
		}
	}
	
	public void SetQuestSliderValue( float value ){
		if( questSlider != null ){
			questSlider.value = value;
		}
	}
	
}
