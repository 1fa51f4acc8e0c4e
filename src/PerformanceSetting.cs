/*
 * Lets the player pick home and quest performance levels on two sliders, stores both in
 * PlayerPrefs and applies the home level as the application's target frame rate. Awake finds each
 * panel's slider, and Start registers MC_DrawStyle children as hidden page parts. Update steps
 * through ACT_IN, WAIT and DRAW, running InitializeScene once in WAIT. InitializeScene skins the
 * navigation bar, wires the back button and starts the coroutine that skins both panels. It also
 * restores the saved slider values, or 2 when nothing is saved. The values are written back and
 * the frame rate set only in OnDestroy, so moving a slider has no effect until the page is
 * destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class PerformanceSetting : PageBase {

    #region メンバー変数
    /// <summary>
    /// Set by OnBackButtonClick and cleared by InitializeScene; the HIDE step returns to MY_PAGE
    /// only when it is true.
    /// </summary>
    private bool isBackButton; // 戻るボタン

    private GameObject questPanelObj; //!< クエスト描画設定
    private Slider questSlider; //!< クエスト描画設定
    private GameObject homePanelObj; //!< ホーム描画設定
    private Slider homeSlider; //!< ホーム描画設定

    /// <summary>
    /// PlayerPrefs keys written in OnDestroy and read in InitializeScene; as public constants,
    /// other classes can read the same stored values.
    /// </summary>
    public const string HomePerformanceKey = "HomePerformanceValue"; //!< ホーム描画設定セーブキー
    public const string QuestPerformanceKey = "QuestPerformanceValue"; //!< クエスト描画設定セーブキー

    #endregion //メンバー変数

    #region 定数
    /// <summary>
    /// uiparts supplies the bar, panel background and handle sprites, and uiparts02 supplies only
    /// the graduation sprite.
    /// </summary>
    private const string UIAssetPath = "uiparts";
    private const string UIAsset2Path = "uiparts02";

    /// <summary>
    /// Text keys passed to MC_CommonText to get each panel's title.
    /// </summary>
    private const string HomeQualityTitleText = "PerformanceSetting_HomeQualityTitle";
    private const string QuestQualityTitleText = "PerformanceSetting_QuestQualityTitle";

    private const string PanelBackgroundSpriteName = "Card_Deck_Formation_BackGround_info";
    private const string SliderThumbSpriteName = "SoundSetting_Arrow";
    private const string GraduationSpriteName = "PerformanceSetting_Graduation";

    /// <summary>
    /// Both names are the same because each slider is searched for only under its own panel.
    /// </summary>
    public const string HomeSliderName = "Slider"; //!< ホームのスライダーの名前
    public const string QuestSliderName = "Slider"; //!< クエストのスライダーの名前
    #endregion //定数

    #region MonoBehaviour

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake()
    {
        GameObject sliderObj = null;

        homePanelObj = transform.Find("HomePanel").gameObject;
        if( homePanelObj != null ) {
            sliderObj = homePanelObj.transform.Find(HomeSliderName).gameObject;
            if( sliderObj != null ) {
                // The field stays null if the object has no Slider component, and the matching
                // setter then does nothing.
                homeSlider = sliderObj.GetComponent<Slider>();
            }
        }

        questPanelObj = transform.Find("QuestPanel").gameObject;
        if( questPanelObj != null ) {
            sliderObj = questPanelObj.transform.Find(QuestSliderName).gameObject;
            if( sliderObj != null ) {
                questSlider = sliderObj.GetComponent<Slider>();
            }
        }
    }

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start()
    {
        if (listUiParts == null)
        {
            listUiParts = new List<GameObject>();
        }

        // Every child with MC_DrawStyle is registered as a page part and deactivated; the first
        // Update then runs ACT_IN.
        MC_Master.actAllGameObject(
            gameObject,
            (_go) => {
                if (_go.GetComponent<MC_DrawStyle>() == false)
                    return;

                addParts(_go);
                _go.SetActive(false);
            });

        ePhase = PageBase.E_PHASE.ACT_IN;
    }

    /// <summary>
    /// デストロイ
    /// </summary>
    void OnDestroy()
    {
        // Both values are saved each time the page is destroyed, however it was left, and Save
        // writes the preferences to storage at once.
        PlayerPrefs.SetFloat(PerformanceSetting.HomePerformanceKey, homeSlider.value);
        PlayerPrefs.SetFloat(PerformanceSetting.QuestPerformanceKey, questSlider.value);
        PlayerPrefs.Save();

        int fps;
        // Only the home slider sets the frame rate: 1 gives FPS_LV2, 0 gives FPS_LV1, and any
        // other value, including the default 2, gives FPS_LV3. The comparison is exact, so only
        // exactly 0 or 1 selects LV1 or LV2.
        if( homeSlider.value == 1f ) {
            fps = MC_Def.FPS_LV2;
        }else if( homeSlider.value == 0f ) {
            fps = MC_Def.FPS_LV1;
        }else{
            fps = MC_Def.FPS_LV3;
        }

        // Sets the frame rate the engine aims for from here on.
        Application.targetFrameRate = fps;
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    void Update()
    {
        switch (ePhase)
        {
            case PageBase.E_PHASE.ACT_IN:
                updateActIn();

                ePhase = PageBase.E_PHASE.WAIT;
                break;

            case PageBase.E_PHASE.WAIT:
                // Moving to DRAW before InitializeScene keeps the setup and listener registration
                // to a single run.
                ePhase = PageBase.E_PHASE.DRAW;

                InitializeScene();
                gameObject.GetComponent<CanvasGroup>().alpha = 1.0f;

                break;

            case PageBase.E_PHASE.DRAW:
                break;

            case PageBase.E_PHASE.ACT_OUT:
                updateActOut();
                break;

            case PageBase.E_PHASE.HIDE:
                if (isPartsAnimComplete())
                {
                    // NONE stops this block from repeating once the parts finish; only an exit
                    // started by the back button switches to MY_PAGE.
                    ePhase = PageBase.E_PHASE.NONE;

                    if (isBackButton == true)
                    {
                        Home mHome = GetComponentInParent<Home>();
                        mHome.changePage(Home.E_PAGE.MY_PAGE); // 戻るボタン
                    }
                }
                break;
        }
    }

    #endregion //MonoBehaviour

    #region Events
    public void onClick(GameObject go)
    {

    }
    #endregion // Events

    #region 初期化
    /// <summary>
    /// Initializes the scene.
    /// </summary>
    public void InitializeScene()
    {
        // From here on, HIDE switches pages only if the back button is clicked after this point.
        isBackButton = false;

		AssetBundle _assetBundle;
		
		//上部バー
		GameObject topObj = transform.Find("NavigationBar").gameObject;
		
		// The bar and back button images are replaced with uiparts sprites only when those sprites
		// are found.
		_assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
		var TitleBackground = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Background"));
		if (TitleBackground != null)
		{
			topObj.GetComponent<Image>().sprite = TitleBackground;
		}
		
		//戻るボタン
		GameObject btnObj = topObj.transform.Find("BackButton").gameObject;
		
		_assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
		Sprite paramTitleButtonBack = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_Back"));
		if (paramTitleButtonBack != null)
		{
			btnObj.GetComponent<Image>().sprite = paramTitleButtonBack;
		}

        // Clicking the back button runs OnBackButtonClick.
        UnityEngine.Events.UnityAction action = delegate {
            this.OnBackButtonClick();
        };
        btnObj.GetComponent<Button>().onClick.AddListener(action);

        // Init only starts the panel coroutine. The home panel is skinned in this frame and the
        // quest panel after the home setup's one-frame yield, while the slider values below are
        // set straight away.
        Init();

        // A saved value is restored as it is; with no saved key, the slider is set to 2.
        if( PlayerPrefs.HasKey(PerformanceSetting.HomePerformanceKey) ) {
            SetHomeSliderValue(PlayerPrefs.GetFloat(PerformanceSetting.HomePerformanceKey));
        }else{
            SetHomeSliderValue(2);
        }

        if( PlayerPrefs.HasKey(PerformanceSetting.QuestPerformanceKey) ) {
            SetQuestSliderValue(PlayerPrefs.GetFloat(PerformanceSetting.QuestPerformanceKey));
        }else{
            SetQuestSliderValue(2);
        }
    }


    /// <summary>
    /// 設定の画質クリックイベント
    /// </summary>
    public void OnSliderValueChange(GameObject _go)
    {

    }

    public void Init(){
        StartCoroutine(initLoad());
    }

    /// <summary>
    /// Sets up the two panels one after the other, each with its own localized title.
    /// </summary>
    IEnumerator initLoad(){
        yield return StartCoroutine(setupPanel(homePanelObj,homeSlider, Singleton<MC_CommonText>.getInstance.Get(HomeQualityTitleText)));
        yield return StartCoroutine(setupPanel(questPanelObj,questSlider, Singleton<MC_CommonText>.getInstance.Get(QuestQualityTitleText)));        
    }

    /// <summary>
    /// Sets the panel's Text child to the title and applies its background sprite. Then, only when
    /// a slider exists, it applies the slider handle sprite and the panel's Graduation sprite.
    /// </summary>
    IEnumerator setupPanel(GameObject panel,Slider slider,string title){
        GameObject obj = null;
        Image ui2dSprite = null;

        AssetBundle _assetBundle = null;
        if( panel != null ) {
            obj = panel.transform.Find("Text").gameObject;
            if (obj != null)
            {
                var text = obj.GetComponent<Text>();
                if (text != null)
                {
                    text.text = title;
                }
            }
            
            // The panel background and slider handle sprites come from uiparts.
            _assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
            ui2dSprite = panel.GetComponent<Image>();
            if (ui2dSprite != null)
            {
                ui2dSprite.sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", PanelBackgroundSpriteName));
            }

            if( slider != null ) {
                obj = slider.gameObject.transform.Find("Handle Slide Area").gameObject.transform.Find("Handle").gameObject;
                if (obj != null)
                {
                    ui2dSprite = obj.GetComponent<Image>();
                    if (ui2dSprite != null)
                    {
                        ui2dSprite.sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", SliderThumbSpriteName));
                    }
                }

                // Switches to uiparts02, which is used only for the graduation image.
                _assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAsset2Path);
                obj = panel.gameObject.transform.Find("Graduation").gameObject;
                if (obj != null)
                {
                    ui2dSprite = obj.GetComponent<Image>();
                    if (ui2dSprite != null)
                    {
                        ui2dSprite.sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", GraduationSpriteName));
                    }
                }
            }
        }
        // Finishes one frame later, which delays the next panel's setup by a frame.
        yield return null;
    }

    public void SetHomeSliderValue(float value) {
        if( homeSlider != null ) {
            // Unity's Slider clamps the assigned value to its min and max, and rounds it when
            // whole numbers are enabled, so the stored value can differ from the argument.
            homeSlider.value = value;
        }
    }

    public void SetQuestSliderValue(float value) {
        if( questSlider != null ) {
            questSlider.value = value;
        }
    }

    #endregion //初期化

    #region Events

    /// <summary>
    /// 戻るボタン (Event)
    /// </summary>
    public void OnBackButtonClick()
    {
        // Marks a back-button exit, plays the OK sound and starts ACT_OUT; Update's HIDE step then
        // switches to MY_PAGE.
        isBackButton = true;
        Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
        ePhase = PageBase.E_PHASE.ACT_OUT;
    }
    #endregion // Events
}
