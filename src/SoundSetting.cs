/*
 * Drives a sound settings page. Each frame it steps a small phase machine, and it dresses the BGM,
 * SE and stamina panels with sprites from the "uiparts" asset bundle. It keeps two volume sliders
 * and a stamina notification slider in step with stored values. Volume slider callbacks read the
 * slider, update the numeric label, push the volume to AudioMng and to the AdvEngine's AdvConfig,
 * and persist it through MC_PlayerPrefs, while the stamina value goes to Unity PlayerPrefs
 * instead. InitializeScene must run before any slider method, since it looks up the slider and
 * label objects those methods use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Utage;

/// <summary>
/// Page built on PageBase, whose ePhase, listUiParts, addParts, updateActIn, updateActOut and
/// isPartsAnimComplete it uses.
/// </summary>
public class SoundSetting : PageBase
{
    // 戻るボタンを押しているかどうか
    private bool isBackButton = false;
    // SEサンプル再生中かどうか
    private bool IsSampleSEPlay = false;
    // 初期化が終わったか
    private bool IsInit = false;

    // スタミナ消費超過通知設定スライダー
    private Slider staminaSlider = null;
    // BGMスライドバーオブジェクト
    private GameObject bgmVolumeSlider = null;
    // SEスライドバーオブジェクト
    private GameObject seVolumeSlider = null;
    // 現在のBGM再生音量
    public float CurrentBGMVolume = 0f;
    // 現在のSE再生音量
    public float CurrentSEVolume = 0f;
    // BGM Volume
    private GameObject bgmVolumeValue = null;
    // SE Volume
    private GameObject seVolumeValue = null;
    // ADVエンジン
    public AdvEngine engine;

    private const string StaminaSettingTitleText = "StaminaPushSetting_StaminaPushTitle";
    // 背景画像スプライト名
    private const string PanelBackgroundSpriteName = "Card_Deck_Formation_BackGround_info";
    // スライダーのつまみスプライト名
    private const string SliderThumbSpriteName = "SoundSetting_Arrow";
    // 目盛りのスプライト名
    private const string GraduationSpriteName = "PerformanceSetting_Graduation";
    // スタミナバーのGameObjectName
    public const string StaminaSliderName = "StaminaSlider";
    /// <summary>
    /// Unity PlayerPrefs key for the stamina notification value; InitializeScene reads it with a
    /// default of 0 when absent, and OnSliderValueChange writes it.
    /// </summary>
    public const string StaminaSettingKey = "StaminaPushSetting";
    /// <summary>
    /// Asset bundle name passed to AssetBundleMng; every sprite set in InitializeScene comes from
    /// this bundle.
    /// </summary>
    private const string UIAssetPath = "uiparts";
    private const string UIAssetPath02 = "uiparts02";

    /// <summary>
    /// Read-only access to the AdvEngine found in Awake; both volume setters dereference it, so an
    /// AdvEngine must exist in the scene when they run.
    /// </summary>
    private AdvEngine Engine
    {
        get { return engine; }
    }

    void Awake()
    {
        // Searches the loaded scene once at startup; if no active AdvEngine is found, engine stays
        // null.
        engine = FindObjectOfType<AdvEngine>();
    }

    //-----------------------------------------------
    // Use this for initialization
    void Start()
    {
        if (listUiParts == null)
            listUiParts = new List<GameObject>();
        // Registers every descendant carrying MC_DrawStyle as an animated part and hides it, so
        // the parts are known before updateActIn runs on the first ACT_IN frame.
        MC_Master.actAllGameObject(gameObject, (GameObject go) =>
        {
            if (!go.GetComponent<MC_DrawStyle>())
                return;

            addParts(go);
            go.SetActive(false);
        }, true);

        ePhase = E_PHASE.ACT_IN;
    }

    void OnDestroy()
    {
        // Flushes Unity PlayerPrefs to disk, which commits the stamina value written by
        // OnSliderValueChange.
        PlayerPrefs.Save();
    }

    // Update is called once per frame
    void Update()
    {
        // Phase order: ACT_IN runs updateActIn for one frame, WAIT builds the UI and shows the
        // CanvasGroup, DRAW idles while the user interacts, ACT_OUT runs updateActOut each frame,
        // and HIDE waits for the part animations to finish.
        switch (ePhase)
        {
            case E_PHASE.ACT_IN:
                updateActIn();
                ePhase = E_PHASE.WAIT;
                break;
            case E_PHASE.WAIT:
                // Moving to DRAW before calling InitializeScene means this path builds the UI
                // once, on the second Update.
                ePhase = E_PHASE.DRAW;
                InitializeScene();
                // The page becomes visible only after the sprites and stored values are in place.
                gameObject.GetComponent<CanvasGroup>().alpha = 1f;
                break;
            case E_PHASE.DRAW:
                break;
            case E_PHASE.ACT_OUT:
                updateActOut();
                break;
            case E_PHASE.HIDE:
                if (isPartsAnimComplete())
                {
                    // Moving to NONE stops further HIDE checks, so the page change below fires
                    // once.
                    ePhase = E_PHASE.NONE;

                    // Only a back press leads to MY_PAGE; otherwise the page stays in NONE without
                    // changing pages.
                    if (isBackButton)
                    {
                        Home home = GetComponentInParent<Home>();
                        home.changePage(Home.E_PAGE.MY_PAGE);
                    }
                }
                break;
        }
    }

    /*****************************************************************
      関数名：setBGMSlideBarValue
      概要：UIデータ登録関数　BGMスライドバー値設定
      引数：なし
      返り値：なし
    *****************************************************************/
    private void setBGMSlideBarValue()
    {
        bgmVolumeSlider.GetComponent<Slider>().value = CurrentBGMVolume;
        // The label shows the volume as a whole percentage rounded down, e.g. 0.756 × 100 = 75.6,
        // floored to 75.
        bgmVolumeValue.GetComponent<Text>().text = Mathf.FloorToInt(CurrentBGMVolume * 100).ToString();
    }

    /*****************************************************************
      関数名：setSESlideBarValue
      概要：UIデータ登録関数　SEスライドバー値設定
      引数：なし
      返り値：なし
    *****************************************************************/
    private void setSESlideBarValue()
    {
        seVolumeSlider.GetComponent<Slider>().value = CurrentSEVolume;
        // Same percentage rule as the BGM label.
        seVolumeValue.GetComponent<Text>().text = Mathf.FloorToInt(CurrentSEVolume * 100).ToString();
    }

    /*****************************************************************
      関数名：setCurrentBGMValue
      概要：UIデータ登録関数　スライドバーの数値を取得する関数
      引数：なし
      返り値：なし
    *****************************************************************/
    public void setCurrentBGMValue()
    {
        // Reads the slider instead of taking a parameter, so it can be hooked straight to a slider
        // event; it needs the slider and label found by InitializeScene.
        CurrentBGMVolume = bgmVolumeSlider.GetComponent<Slider>().value;
        bgmVolumeValue.GetComponent<Text>().text = Mathf.FloorToInt(CurrentBGMVolume * 100).ToString();
        // Applies the new value to the audio systems and persists it.
        ChangeBGMVolume(CurrentBGMVolume);
    }

    /*****************************************************************
      関数名：setCurrentSEValue
      概要：　UIデータ登録関数　スライドバーの数値を取得する関数
      引数：なし
      返り値：なし
    *****************************************************************/
    public void setCurrentSEValue()
    {
        CurrentSEVolume = seVolumeSlider.GetComponent<Slider>().value;
        seVolumeValue.GetComponent<Text>().text = Mathf.FloorToInt(CurrentSEVolume * 100).ToString();
        // May also queue the sample sound; see ChangeSEVolume.
        ChangeSEVolume(CurrentSEVolume);
    }


    /// <summary>
    /// Waits half a second, then plays a sample sound. Calls that arrive while one is pending are
    /// dropped by the flag, so a drag yields at most one sample per half second.
    /// </summary>
    private IEnumerator SamplePlay()
    {
        // すでに再生中なら終了
        if (IsSampleSEPlay) yield break;

        IsSampleSEPlay = true;
        yield return new WaitForSeconds(0.5f);
        Singleton<MC_Sound>.getInstance.loadPlaySE("jump_small_yuki");
        // Cleared only after playing, so the guard covers the whole wait.
        IsSampleSEPlay = false;
    }

    /*****************************************************************
     * 関数名：InitializeScene
     * 概要：データ表示・UIオブジェクトの初期化処理
     * 引数：void
     * 作成日：2019/05/19
     *****************************************************************/
    public void InitializeScene()
    {
        // Resets the back flag so HIDE will not navigate until the button is pressed again.
        isBackButton = false;

        AssetBundle assetBundle = null;
        Sprite sprite = null;

        // Every LoadAsset below uses this bundle, so it must already be loaded in AssetBundleMng.
        assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);

        // ナビゲーションバーページタイトルの背景画像更新
        GameObject navBar = gameObject.transform.Find("NavigationBar").gameObject;
        // Asset names are the sprite name plus ".png", e.g. "_UI_Title_Background.png"; the bar
        // and back button keep their current sprite when the load returns null.
        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Background"));
        if( sprite != null )
        {
            navBar.GetComponent<Image>().sprite = sprite;
        }
        
        // 戻るボタンの画像を更新
        GameObject backBtn = navBar.transform.Find("BackButton").gameObject;
        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_Back"));
        if( sprite != null )
        {
            backBtn.GetComponent<Image>().sprite = sprite;
        }
        
        // 戻るボタンを押した時の処理を追加
        UnityEngine.Events.UnityAction action = () =>
        {
            OnBackButtonClick();
        };
        // This listener is what sets isBackButton and starts ACT_OUT, via OnBackButtonClick.
        backBtn.GetComponent<Button>().onClick.AddListener(action);
      
        // BGMパネルとSEパネルのUI設定
        GameObject BGMPanel = gameObject.transform.Find("BGMPanel").gameObject;
        GameObject SEPanel = gameObject.transform.Find("SEPanel").gameObject;
        GameObject StaminaPanel = gameObject.transform.Find("StaminaPanel").gameObject;
        // The BGM and SE panels share one background sprite, and the same asset is loaded again
        // for the stamina panel.
        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", PanelBackgroundSpriteName));
        BGMPanel.gameObject.GetComponent<Image>().sprite = sprite;
        SEPanel.gameObject.GetComponent<Image>().sprite = sprite;
        sprite = null;
        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", PanelBackgroundSpriteName));
        StaminaPanel.gameObject.GetComponent<Image>().sprite = sprite;

        // スライドバー
        bgmVolumeSlider = BGMPanel.transform.Find("Slider").gameObject;
        // Cached in fields so the slider and label setters can reach them after initialization.
        seVolumeSlider = SEPanel.transform.Find("Slider").gameObject;

        // 音量表記
        bgmVolumeValue = BGMPanel.transform.Find("Value").gameObject;
        seVolumeValue = SEPanel.transform.Find("Value").gameObject;
        // スライドバーの背景
        sprite = null;
        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "SoundSetting_Gauge_Back"));
        bgmVolumeSlider.transform.Find("Background").gameObject.GetComponent<Image>().sprite = sprite;
        seVolumeSlider.transform.Find("Background").gameObject.GetComponent<Image>().sprite = sprite;

        // スライドバーのゲージ
        sprite = null;
        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "SoundSetting_Gauge"));
        // The sliders are expected to have the child paths Background, Fill Area/Fill and Handle
        // Slide Area/Handle.
        bgmVolumeSlider.transform.Find("Fill Area").gameObject.transform.Find("Fill").gameObject.GetComponent<Image>().sprite = sprite;
        seVolumeSlider.transform.Find("Fill Area").gameObject.transform.Find("Fill").gameObject.GetComponent<Image>().sprite = sprite;

        // スライドバーのつまみ
        sprite = null;
        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", SliderThumbSpriteName));
        bgmVolumeSlider.transform.Find("Handle Slide Area").gameObject.transform.Find("Handle").gameObject.GetComponent<Image>().sprite = sprite;
        seVolumeSlider.transform.Find("Handle Slide Area").gameObject.transform.Find("Handle").gameObject.GetComponent<Image>().sprite = sprite;

        // スタミナ消費通知スライドバーのつまみ
        sprite = null;
        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", SliderThumbSpriteName));
        // Only the stamina slider's handle is restyled; its background and fill keep their scene
        // sprites.
        StaminaPanel.transform.Find("Slider").gameObject.transform.Find("Handle Slide Area").gameObject.transform.Find("Handle").gameObject.GetComponent<Image>().sprite = sprite;

        // 目盛りの設定
        sprite = null;
        sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "SoundSetting_Graduation"));
        BGMPanel.transform.Find("Graduation").gameObject.GetComponent<Image>().sprite = sprite;
        SEPanel.transform.Find("Graduation").gameObject.GetComponent<Image>().sprite = sprite;
        sprite = null;

        // タイトルの文字を記録する
        BGMPanel.transform.Find("Title").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("BGM");
        // Titles come from MC_CommonText by key; the stamina title uses StaminaSettingTitleText.
        SEPanel.transform.Find("Title").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("SE");
        StaminaPanel.transform.Find("Title").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get(StaminaSettingTitleText);
        // 再生音量を取得し、スライドバーの表示を更新する
        CurrentBGMVolume = (float)Singleton<MC_PlayerPrefs>.getInstance.getData(MC_PlayerPrefs.E_KEY.CONFIG_BGM_VOLUME);
        // Stored volumes are loaded into the fields first; the two setters then copy them to the
        // sliders and labels.
        CurrentSEVolume = (float)Singleton<MC_PlayerPrefs>.getInstance.getData(MC_PlayerPrefs.E_KEY.CONFIG_SE_VOLUME);
        setBGMSlideBarValue();
        setSESlideBarValue();

        // スタミナ消費超過通知設定値取得
        staminaSlider = StaminaPanel.transform.Find("Slider").gameObject.GetComponent<Slider>();
        // The stamina value lives in Unity PlayerPrefs rather than MC_PlayerPrefs, and reads as 0
        // on first use.
        float staminaNoticeValue = PlayerPrefs.GetFloat(StaminaSettingKey, 0);
        SetStaminaSliderValue(staminaNoticeValue);

        // Set last, so ChangeSEVolume plays no sample for any call made during the setup above.
        IsInit = true;
    }


    /*****************************************************************
      関数名：ChangeSEVolume
      概要：スライドバー変動中、SEの再生レベルを変動させる
      引数：float 再生音量
      返り値：なし
    *****************************************************************/
    public void ChangeSEVolume(float value)
    {
        // 保存して、オーディオマネージャで読み込みを行う
        Singleton<AudioMng>.getInstance.setVolumeSe(value);
        // Persisted on every change, including each step of a drag.
        Singleton<MC_PlayerPrefs>.getInstance.setData(MC_PlayerPrefs.E_KEY.CONFIG_SE_VOLUME, value);
        // One SE value also drives the ADV engine's sound effect, ambience and voice volumes.
        Engine.gameObject.GetComponent<AdvConfig>().SeVolume = value;
        Engine.gameObject.GetComponent<AdvConfig>().AmbienceVolume = value;
        Engine.gameObject.GetComponent<AdvConfig>().VoiceVolume = value;

        // 初期化が終わってなければReturn
        if (!IsInit || value <= 0) return;

        // SEをならす。
        StartCoroutine(SamplePlay());
    }
    /// <summary>
    /// Music counterpart of ChangeSEVolume: it applies the value to AudioMng, persists it, and sets
    /// the ADV BGM volume, with no sample sound.
    /// </summary>
    public void ChangeBGMVolume(float value)
    {
        // 保存して、オーディオマネージャで読み込みを行う
        Singleton<AudioMng>.getInstance.setVolumeBgm(value);
        Singleton<MC_PlayerPrefs>.getInstance.setData(MC_PlayerPrefs.E_KEY.CONFIG_BGM_VOLUME, value);
        Engine.gameObject.GetComponent<AdvConfig>().BgmVolume = value;
    }

    /// <summary>
    /// Null-guarded because staminaSlider is assigned only in InitializeScene; before that the call
    /// does nothing.
    /// </summary>
    public void SetStaminaSliderValue(float value)
    {
        if (staminaSlider != null)
        {
            staminaSlider.value = value;
        }
    }

    /// <summary>
    /// Takes the slider's GameObject so a scene event can pass it. It copies the value to the
    /// cached stamina slider and stores it under StaminaSettingKey, which OnDestroy flushes.
    /// </summary>
    public void OnSliderValueChange(GameObject _go)
    {
        Slider _slider = _go.GetComponent<Slider>();
        float value = _slider.value;

        SetStaminaSliderValue(value);
        PlayerPrefs.SetFloat(StaminaSettingKey, value);
    }

    /*****************************************************************
     * 関数名：OnBackButtonClick
     * 概要：戻るボタンを押した時の処理
     * 引数：なし
     * 作成日：2019/05/19
     *****************************************************************/
    public void OnBackButtonClick()
    {
        // HIDE reads this flag to return to MY_PAGE once the exit animations finish.
        isBackButton = true;

        //決定音を鳴らす。
        Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");

        // アクションフェーズ終了へ
        ePhase = E_PHASE.ACT_OUT;
    }
}
