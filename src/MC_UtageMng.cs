/*
 * Plays dialogue scenes on the Utage ADV engine. drawUtage looks up a talk id in the game-data
 * talk master and then runs a chain of steps: the common asset bundle, then the part bundle picked
 * by scene type, then a one-time reskin of the message UI from the common bundle, then the
 * scenario bundle, and finally camera setup and playback through MC_UtageComponent. Each loading
 * step either asks MC_ApiAssetMng for the bundle and continues from its callback, or moves
 * straight on when AssetBundleMng already holds it. bDrawFlag marks a scene in progress, and
 * onFinished holds the caller's callback until OnFinishedCallback or the SetUserTalkAPI reply ends
 * the scene. init must run before drawUtage, because it finds the engine and creates the label
 * dictionary.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using Utage;

/// <summary>
/// Singleton controller that owns one scene at a time; the fields below carry the names and bundle
/// paths of the current talk between the asynchronous loading steps.
/// </summary>
public class MC_UtageMng : Singleton<MC_UtageMng>
{
    // コールバック用の型宣言
    public delegate void OnSuccess(bool bError);
    /// <summary>
    /// Caller's completion callback, kept from drawUtage until the scene ends; a later drawUtage on
    /// an idle manager replaces it.
    /// </summary>
    OnSuccess onFinished = null;

    // フェーズ定義
    enum E_PHASE
    {
        WAIT,
        LOAD,
        DRAW,
        ERROR,
        END
    }

    // DL処理用フェーズ定義
    enum E_SUB_PHASE_DATADL
    {
        WAIT,       // 準備中
        SETUP,      // DL開始
        API_GET_ASSET_BUNDLE_UTAGE_COMMON,
        API_GET_ASSET_BUNDLE_UTAGE_PART,
        API_GET_ASSET_BUNDLE_UTAGE_SCENARIOS,
        END         // DL終了
    }

    /// <summary>
    /// Set by each loading step as the chain advances; the methods below write it but do not branch
    /// on it.
    /// </summary>
    E_PHASE ePhase;
    /// <summary>
    /// Names the download the chain is waiting on, from API_GET_ASSET_BUNDLE_UTAGE_COMMON through
    /// API_GET_ASSET_BUNDLE_UTAGE_SCENARIOS, and END once playback starts.
    /// </summary>
    E_SUB_PHASE_DATADL eSubPhaseDataDL;

    public AdvEngine engine;                                                // advエンジンオブジェクト保持
    /// <summary>
    /// Bundle list keyed by asset path; each load step copies it from MC_GameData only when that
    /// dictionary has entries, and otherwise keeps the reference it already had.
    /// </summary>
    Dictionary<string, M_ASSET_BUNDLE_LIST_2> dicM_AssetBundleList2;
    /// <summary>
    /// Labels already booted into the engine; only the keys are used, and every value is stored as
    /// null.
    /// </summary>
    Dictionary<string, AdvImportScenarios> dicScenarios;
    /// <summary>
    /// Scenario asset name without its extension; _drawUtage appends SCENARIOS_EXTENSION to load
    /// it.
    /// </summary>
    string sScenarioName;
    string sSheetName;
    /// <summary>
    /// Label passed to the engine for playback; it falls back to the sheet name when the talk entry
    /// has no label.
    /// </summary>
    string sLabelName;
    public string sAssetPathCommon;
    /// <summary>
    /// Part bundle path chosen by _setAssetPathPart from the talk's scene type and area.
    /// </summary>
    public string sAssetPathPart;
    public string sAssetPathScenarios;

    /// <summary>
    /// Appended to sScenarioName, so a scenario name "x" loads the asset "x.scenarios" from the
    /// scenario bundle.
    /// </summary>
    const string SCENARIOS_EXTENSION = ".scenarios";
    //明示的に使っているassetbudbleのpath(varationつき)
    const string UTAGE_ASSET_PATH_COMMON = "utagecommon";
    /// <summary>
    /// Quest and event paths get a three-digit area suffix in _setAssetPathPart; the other paths
    /// are used as they stand.
    /// </summary>
    const string UTAGE_ASSET_PATH_QUEST = "utagequest";
    const string UTAGE_ASSET_PATH_EVENT = "utageevent";
    const string UTAGE_ASSET_PATH_HOME = "utagehome";
    const string UTAGE_ASSET_PATH_GACHA = "utagegacha";
    const string UTAGE_ASSET_PATH_EXT = "utageext";
    /// <summary>
    /// Scene-type codes read from M_TALK.SCENE_TYPE; _setAssetPathPart maps each one to a part
    /// bundle path.
    /// </summary>
    const int TALK_SCENE_TYPE_HOME = 1;
    const int TALK_SCENE_TYPE_AREA = 2;
    const int TALK_SCENE_TYPE_STAGE = 3;
    const int TALK_SCENE_TYPE_QUEST = 4;
    const int TALK_SCENE_TYPE_GACHA = 5;
    const int TALK_SCENE_TYPE_EXT = 6;
    const int TALK_SCENE_TYPE_EVENT_AREA = 12;
    const int TALK_SCENE_TYPE_EVENT_STAGE = 13;
    const int TALK_SCENE_TYPE_EVENT_QUEST = 14;
    /// <summary>
    /// Layer objects under the graphic manager whose children startUtagePhase keeps when it clears
    /// the stage.
    /// </summary>
    const string EXCEPT_DESTROY_BG = "Bg Default";
    const string EXCEPT_DESTROY_SPRITE = "Sprite Default";

    GameObject WinTalkMenu; // 会話メニューウィンドウ
    /// <summary>
    /// Public so other code can hand over an object; changeCamera(false) reactivates it and then
    /// drops the reference.
    /// </summary>
    public GameObject avatarObj;  // アバターの表示状態の保持
    /// <summary>
    /// Skip toggle found under the engine's message window in init; it stays null when init has not
    /// run, and the hide and draw methods then do nothing.
    /// </summary>
    Toggle toggleSkipBtn = null;

    /// <summary>
    /// Set once by skipUtage; while it is true, later skipUtage calls return at once.
    /// </summary>
    public bool bIsSkip = false;
    /// <summary>
    /// True from the start of a drawUtage load until endUtagePhase; isDraw reports it, and
    /// drawUtage refuses new scenes while it is set.
    /// </summary>
    bool bDrawFlag;
    /// <summary>
    /// Copied from drawUtage; it decides whether OnFinishedCallback reports the talk to the server
    /// before ending.
    /// </summary>
    bool bRecordFlag;
    /// <summary>
    /// Makes the sprite and animation swap in _setUiParts run only once for the life of this
    /// instance.
    /// </summary>
    bool bSetUiPartsFlag;
    /// <summary>
    /// Guards OnFinishedCallback against running twice per scene; drawUtage clears it when a new
    /// scene starts.
    /// </summary>
    bool bFinishedCallbackFlag;

    /// <summary>
    /// Talk id sent with SetUserTalkAPI when the scene was started with bRecord set.
    /// </summary>
    int nCurrentTalkId;

    //-----------------------------------------------------
    // プロパティ定義

    // Advエンジンオブジェクトの保持
    AdvEngine Engine { get { return engine; } }
    
    //-----------------------------------------------------
    // public

    // 初期化処理
    public void init()
    {
        // 状態変更
        ePhase = E_PHASE.WAIT;
        // Both phases go back to idle here, so init also resets any half-finished load state.
        eSubPhaseDataDL = E_SUB_PHASE_DATADL.WAIT;

        // 処理変数の初期化
        engine = GameObject.FindObjectOfType<AdvEngine>();
        sAssetPathCommon = UTAGE_ASSET_PATH_COMMON;
        // A fresh dictionary means every label is booted again, unless the engine's data manager
        // already knows it.
        dicScenarios = new Dictionary<string, AdvImportScenarios>();

        // The path must match the engine's UI hierarchy; if any node along it is missing, the
        // chained Find calls will not reach the toggle.
        toggleSkipBtn = Engine.gameObject.transform.Find("UI/MessageWindowManager/MessageBackground/SkipButton").gameObject.GetComponent<Toggle>();
        // The skip button starts hidden; drawSkipButton is the only method here that shows it.
        hideSkipButton();

        //UTAGE内で音量設定につかっているかもしれないのでデフォルトに戻さない
        float fBgmVolume = (float)Singleton<MC_PlayerPrefs>.getInstance.getData(MC_PlayerPrefs.E_KEY.CONFIG_BGM_VOLUME);
        // All four AdvConfig channels get the stored BGM volume, so SE, ambience and voice follow
        // the same saved setting.
        Engine.gameObject.GetComponent<AdvConfig>().BgmVolume = fBgmVolume;
        Engine.gameObject.GetComponent<AdvConfig>().SeVolume = fBgmVolume;
        Engine.gameObject.GetComponent<AdvConfig>().AmbienceVolume = fBgmVolume;
        Engine.gameObject.GetComponent<AdvConfig>().VoiceVolume = fBgmVolume;
    }

    // 解放処理
    public void remove()
    {
    }

    // 更新
    public void update()
    {
    }

    /// <summary>
    /// Starts a talk scene. A busy manager drops the request, a talk id missing from dicM_Talk
    /// reports true through onSuccess, and a valid id stores the names and paths and starts the
    /// download chain. bRecord makes the end of the scene send SetUserTalkAPI before the callback
    /// runs.
    /// </summary>
    public void drawUtage(int nTalkId, OnSuccess onSuccess = null, bool bRecord = false)
    {
        if (bDrawFlag)
        {
            // While a scene is playing, a known id gets no callback at all; the request is simply
            // ignored.
            if (!Singleton<MC_GameData>.getInstance.dicM_Talk.ContainsKey(nTalkId.ToString()) && null != onSuccess)
            {
                onSuccess(true);
            }
            return;
        }

        // Stored before the id check, so the unknown-id branch below calls this same callback.
        onFinished = onSuccess;

        // An unknown id reports true at once, even while another scene is playing.
        if (Singleton<MC_GameData>.getInstance.dicM_Talk.ContainsKey(nTalkId.ToString()))
        {
            // Ids are looked up as strings, so talk 15 is read from the entry keyed "15".
            sScenarioName = Singleton<MC_GameData>.getInstance.dicM_Talk[nTalkId.ToString()].SCENARIOS_NAME;
            sSheetName = Singleton<MC_GameData>.getInstance.dicM_Talk[nTalkId.ToString()].SHEET_NAME;
            sLabelName = Singleton<MC_GameData>.getInstance.dicM_Talk[nTalkId.ToString()].LABEL_NAME;
            // An empty or null LABEL_NAME falls back to the sheet name; sheet "ch1" with no label
            // plays label "ch1".
            if (string.IsNullOrEmpty(sLabelName))
            {
                sLabelName = sSheetName;
            }

            // Reads the talk master through MC_LocalData to pick the part bundle; this has to
            // happen before _loadUtageCommon, which later loads that path.
            _setAssetPathPart(nTalkId);

            // Scenario bundle path comes from the talk entry itself rather than from the scene
            // type.
            sAssetPathScenarios = Singleton<MC_GameData>.getInstance.dicM_Talk[nTalkId.ToString()].ASSET_PATH;
        }
        else
        {
            if (null != onFinished)
            {
                onFinished(true);
            }

            return;
        }

        // A second draw while one is active returns before this point without loading anything.
        if (bDrawFlag)
        {
            return;
        }

        // Set before any loading begins, so a drawUtage made during the asynchronous downloads is
        // turned away by the first check.
        bDrawFlag = true;

        hideSkipButton();
        // Shows the connection icon for the loading period; releaseForced hides it.
        Singleton<MC_IconConnect>.getInstance.draw();

        bRecordFlag = bRecord;
        // Cleared for each new scene so the new scene's OnFinishedCallback can run once.
        bFinishedCallbackFlag = false;
        nCurrentTalkId = nTalkId;

        // The first step of the chain; control then passes through callbacks until
        // startUtagePhase.
        _loadUtageCommon();
    }

    /// <summary>
    /// Aborts whatever is in progress: it resets both phases, hides the connection icon and, if a
    /// scene is active, runs endUtagePhase. It does not call onFinished.
    /// </summary>
    public void releaseForced()
    {
        ePhase = E_PHASE.WAIT;
        eSubPhaseDataDL = E_SUB_PHASE_DATADL.WAIT;

        Singleton<MC_IconConnect>.getInstance.hide(false);

        // A pending download callback can still arrive after this, since only the phase fields and
        // the flag are reset.
        if (isDraw())
        {
            endUtagePhase();
        }
    }

    /// <summary>
    /// Called when the scenario ends; bError goes straight to onFinished on the unrecorded path.
    /// </summary>
    public void OnFinishedCallback(bool bError)
    {
        //MEMO:ADVCommandRPCOnClick関数経由でコールされると、同じ処理が2回呼ばれてしまうので、初回のみ呼ぶようにする
        if (bFinishedCallbackFlag)
        {
            return;
        }

        // Set before any work, so a second call, including one made while the SetUserTalkAPI
        // request is in flight, returns at the guard above.
        bFinishedCallbackFlag = true;

        // Recorded scenes wait for the server reply; _onSetUserTalkAPI then ends the scene and
        // calls onFinished.
        if (bRecordFlag)
        {
            // The current time makes the API key differ between requests, so each record call gets
            // its own entry in MC_ApiMng.
            string sRequestDateTime = System.DateTime.Now.ToString();
            SetUserTalkAPI setUserTalkAPI = new SetUserTalkAPI(nCurrentTalkId, UserSelectQuestInfo.SelectAreaId, Singleton<MC_GameMaster>.getInstance.nNoteLv, _onSetUserTalkAPI);
            Singleton<MC_ApiMng>.getInstance.createApi("SetUserTalkAPI " + sRequestDateTime, setUserTalkAPI);
            Singleton<MC_ApiMng>.getInstance.request("SetUserTalkAPI " + sRequestDateTime);
        }
        else
        {
            // Cameras and the skip state are restored before the caller hears about the end, so
            // the callback sees the normal scene.
            endUtagePhase();

            if (null != onFinished)
            {
                onFinished(bError);
            }
        }
    }

    //-----------------------------------------------------
    // private

    //commonとbundle系で2回DLするとError
    //commonとbundleの2つは事実上、常に取れなければ動かないのでAPI失敗時はエラー表示するべき
    private void _loadUtageCommon()
    {
        // 状態変更
        ePhase = E_PHASE.LOAD;
        // Marks the wait for the common bundle even when it is already cached and the chain moves
        // on at once.
        eSubPhaseDataDL = E_SUB_PHASE_DATADL.API_GET_ASSET_BUNDLE_UTAGE_COMMON;

        //全モジュールを読み込み終わっているならスキップ
        if (Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2.Count > 0)
        {
            // The shared list is needed below to build GetAssetBundleAPI requests by path.
            dicM_AssetBundleList2 = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2;
        }

        string sAssetPath = sAssetPathCommon;

        // ADV演出共通のCommonデータ取得
        if (!Singleton<AssetBundleMng>.getInstance.isAssetBundle(sAssetPath))
        {
            // Uses the bundle entry keyed by the path, so sAssetPathCommon must have an entry in
            // the bundle list when the bundle is not cached.
            GetAssetBundleAPI request = new GetAssetBundleAPI(dicM_AssetBundleList2[sAssetPath], _onGetAssetBundleUtageCommon);
            Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_" + sAssetPath, request);
            Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_" + sAssetPath);
        }
        else
        {
            // Common bundle already loaded, so the next step runs in the same call.
            _loadUtagePart();
        }
    }
    /// <summary>
    /// Second step: fetches the part bundle chosen by _setAssetPathPart, then continues to
    /// _setUiParts.
    /// </summary>
    private void _loadUtagePart()
    {
        // 状態変更
        ePhase = E_PHASE.LOAD;
        eSubPhaseDataDL = E_SUB_PHASE_DATADL.API_GET_ASSET_BUNDLE_UTAGE_PART;

        //全モジュールを読み込み終わっているならスキップ
        if (Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2.Count > 0)
        {
            dicM_AssetBundleList2 = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2;
        }

        // For scene types with no mapping this is the common path, which is then usually already
        // cached and skipped.
        string sAssetPath = sAssetPathPart;

        // ADV演出のパートデータ取得
        if (!Singleton<AssetBundleMng>.getInstance.isAssetBundle(sAssetPath))
        {
            // On success the API calls _onGetAssetBundleUtagePart, which continues the chain.
            GetAssetBundleAPI request = new GetAssetBundleAPI(dicM_AssetBundleList2[sAssetPath], _onGetAssetBundleUtagePart);
            Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_" + sAssetPath, request);
            Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_" + sAssetPath);
        }
        else
        {
            _setUiParts();
        }
    }

    /// <summary>
    /// Swaps the message window, button and backlog graphics for assets from the common bundle,
    /// then moves on to the scenario load. Every Find path below must exist in the engine's UI, and
    /// the flag keeps the swap to one run.
    /// </summary>
    private void _setUiParts()
    {
        //UGUIのSpriteの差し替え
        if (!bSetUiPartsFlag)
        {
            AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(sAssetPathCommon);

            //MessageWindowManager
            GameObject advObject = Engine.gameObject.transform.Find("UI/MessageWindowManager").gameObject;
            // Assets are loaded by file name with extension, such as "skip_btn.png", from the
            // common bundle found by path.
            Sprite sprite;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "skip_btn"));
            advObject.transform.Find("MessageBackground/SkipButton/Background").GetComponent<Image>().sprite = sprite;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "auto_btn"));
            advObject.transform.Find("Buttons/AutoButton/Background").GetComponent<Image>().sprite = sprite;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "auto_btn_on"));
            advObject.transform.Find("Buttons/AutoButton/Background/Checkmark").GetComponent<Image>().sprite = sprite;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "log_btn"));
            advObject.transform.Find("Buttons/BackLogButton").GetComponent<Image>().sprite = sprite;

            //MessageWindow
            GameObject mwObject = advObject.transform.Find("MessageWindow/RootChildren").gameObject;
            // Each message window variant repeats the same five assignments: window image,
            // page-break mark, next mark, page-break animation and name plate. Only the window and
            // arrow images differ between variants.
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "txt_area_base"));
            mwObject.transform.Find("MessageWindowCanvas/Image").GetComponent<Image>().sprite = sprite;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "txt_mark"));
            mwObject.transform.Find("MessageTexts/MessageText/IconRoot/IconBrPage").GetComponent<Image>().sprite = sprite;
            mwObject.transform.Find("MessageTexts/MessageText/IconNext/IconNext").GetComponent<Image>().sprite = sprite;
            AnimationClip anim = assetBundle.LoadAsset<AnimationClip>(string.Format("{0}.anim", "IconBrPage"));
            mwObject.transform.Find("MessageTexts/MessageText/IconRoot/IconBrPage").GetComponent<Animation>().clip = anim;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "circle"));
            mwObject.transform.Find("MessageTexts/Name").GetComponent<Image>().sprite = sprite;

            //MW_DP
            mwObject = advObject.transform.Find("MW_DP/RootChildren").gameObject;
            // MW_DP uses the same base window image as the standard MessageWindow.
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "txt_area_base"));
            mwObject.transform.Find("MessageWindowCanvas/Image").GetComponent<Image>().sprite = sprite;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "txt_mark"));
            mwObject.transform.Find("MessageTexts/MessageText/IconRoot/IconBrPage").GetComponent<Image>().sprite = sprite;
            mwObject.transform.Find("MessageTexts/MessageText/IconNext/IconNext").GetComponent<Image>().sprite = sprite;
            anim = assetBundle.LoadAsset<AnimationClip>(string.Format("{0}.anim", "IconBrPage"));
            mwObject.transform.Find("MessageTexts/MessageText/IconRoot/IconBrPage").GetComponent<Animation>().clip = anim;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "circle"));
            mwObject.transform.Find("MessageTexts/Name").GetComponent<Image>().sprite = sprite;

            //MW_CS_L
            mwObject = advObject.transform.Find("MW_CS_L/RootChildren").gameObject;
            // The MW_CS windows add a speech arrow: the left and right ones use txt_area_fuki, and
            // the centre one uses txt_area_fuki2.
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "txt_area"));
            mwObject.transform.Find("MessageWindowCanvas/Image").GetComponent<Image>().sprite = sprite;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "txt_area_fuki"));
            mwObject.transform.Find("MessageWindowCanvas/MessageWindowArrow").GetComponent<Image>().sprite = sprite;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "txt_mark"));
            mwObject.transform.Find("MessageTexts/MessageText/IconRoot/IconBrPage").GetComponent<Image>().sprite = sprite;
            mwObject.transform.Find("MessageTexts/MessageText/IconNext/IconNext").GetComponent<Image>().sprite = sprite;
            anim = assetBundle.LoadAsset<AnimationClip>(string.Format("{0}.anim", "IconBrPage"));
            mwObject.transform.Find("MessageTexts/MessageText/IconRoot/IconBrPage").GetComponent<Animation>().clip = anim;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "circle"));
            mwObject.transform.Find("MessageTexts/Name").GetComponent<Image>().sprite = sprite;

            //MW_CS_R
            mwObject = advObject.transform.Find("MW_CS_R/RootChildren").gameObject;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "txt_area"));
            mwObject.transform.Find("MessageWindowCanvas/Image").GetComponent<Image>().sprite = sprite;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "txt_area_fuki"));
            mwObject.transform.Find("MessageWindowCanvas/MessageWindowArrow").GetComponent<Image>().sprite = sprite;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "txt_mark"));
            mwObject.transform.Find("MessageTexts/MessageText/IconRoot/IconBrPage").GetComponent<Image>().sprite = sprite;
            mwObject.transform.Find("MessageTexts/MessageText/IconNext/IconNext").GetComponent<Image>().sprite = sprite;
            anim = assetBundle.LoadAsset<AnimationClip>(string.Format("{0}.anim", "IconBrPage"));
            mwObject.transform.Find("MessageTexts/MessageText/IconRoot/IconBrPage").GetComponent<Animation>().clip = anim;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "circle"));
            mwObject.transform.Find("MessageTexts/Name").GetComponent<Image>().sprite = sprite;

            //MW_CS_C
            mwObject = advObject.transform.Find("MW_CS_C/RootChildren").gameObject;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "txt_area"));
            mwObject.transform.Find("MessageWindowCanvas/Image").GetComponent<Image>().sprite = sprite;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "txt_area_fuki2"));
            mwObject.transform.Find("MessageWindowCanvas/MessageWindowArrow").GetComponent<Image>().sprite = sprite;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "txt_mark"));
            mwObject.transform.Find("MessageTexts/MessageText/IconRoot/IconBrPage").GetComponent<Image>().sprite = sprite;
            mwObject.transform.Find("MessageTexts/MessageText/IconNext/IconNext").GetComponent<Image>().sprite = sprite;
            anim = assetBundle.LoadAsset<AnimationClip>(string.Format("{0}.anim", "IconBrPage"));
            mwObject.transform.Find("MessageTexts/MessageText/IconRoot/IconBrPage").GetComponent<Animation>().clip = anim;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "circle"));
            mwObject.transform.Find("MessageTexts/Name").GetComponent<Image>().sprite = sprite;

            //MW_CSN_L
            mwObject = advObject.transform.Find("MW_CSN_L/RootChildren").gameObject;
            // The MW_CSN windows have no arrow; left and right share txt_area_hari1, and centre
            // uses txt_area_hari2.
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "txt_area_hari1"));
            mwObject.transform.Find("MessageWindowCanvas/Image").GetComponent<Image>().sprite = sprite;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "txt_mark"));
            mwObject.transform.Find("MessageTexts/MessageText/IconRoot/IconBrPage").GetComponent<Image>().sprite = sprite;
            mwObject.transform.Find("MessageTexts/MessageText/IconNext/IconNext").GetComponent<Image>().sprite = sprite;
            anim = assetBundle.LoadAsset<AnimationClip>(string.Format("{0}.anim", "IconBrPage"));
            mwObject.transform.Find("MessageTexts/MessageText/IconRoot/IconBrPage").GetComponent<Animation>().clip = anim;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "circle"));
            mwObject.transform.Find("MessageTexts/Name").GetComponent<Image>().sprite = sprite;

            //MW_CSN_R
            mwObject = advObject.transform.Find("MW_CSN_R/RootChildren").gameObject;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "txt_area_hari1"));
            mwObject.transform.Find("MessageWindowCanvas/Image").GetComponent<Image>().sprite = sprite;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "txt_mark"));
            mwObject.transform.Find("MessageTexts/MessageText/IconRoot/IconBrPage").GetComponent<Image>().sprite = sprite;
            mwObject.transform.Find("MessageTexts/MessageText/IconNext/IconNext").GetComponent<Image>().sprite = sprite;
            anim = assetBundle.LoadAsset<AnimationClip>(string.Format("{0}.anim", "IconBrPage"));
            mwObject.transform.Find("MessageTexts/MessageText/IconRoot/IconBrPage").GetComponent<Animation>().clip = anim;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "circle"));
            mwObject.transform.Find("MessageTexts/Name").GetComponent<Image>().sprite = sprite;

            //MW_CSN_C
            mwObject = advObject.transform.Find("MW_CSN_C/RootChildren").gameObject;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "txt_area_hari2"));
            mwObject.transform.Find("MessageWindowCanvas/Image").GetComponent<Image>().sprite = sprite;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "txt_mark"));
            mwObject.transform.Find("MessageTexts/MessageText/IconRoot/IconBrPage").GetComponent<Image>().sprite = sprite;
            mwObject.transform.Find("MessageTexts/MessageText/IconNext/IconNext").GetComponent<Image>().sprite = sprite;
            anim = assetBundle.LoadAsset<AnimationClip>(string.Format("{0}.anim", "IconBrPage"));
            mwObject.transform.Find("MessageTexts/MessageText/IconRoot/IconBrPage").GetComponent<Animation>().clip = anim;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "circle"));
            mwObject.transform.Find("MessageTexts/Name").GetComponent<Image>().sprite = sprite;

            //MW_CST_L
            mwObject = advObject.transform.Find("MW_CST_L/RootChildren").gameObject;
            // MW_CST_L uses txt_area_dream1, while the right and centre windows share
            // txt_area_dream2.
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "txt_area_dream1"));
            mwObject.transform.Find("MessageWindowCanvas/Image").GetComponent<Image>().sprite = sprite;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "txt_mark"));
            mwObject.transform.Find("MessageTexts/MessageText/IconRoot/IconBrPage").GetComponent<Image>().sprite = sprite;
            mwObject.transform.Find("MessageTexts/MessageText/IconNext/IconNext").GetComponent<Image>().sprite = sprite;
            anim = assetBundle.LoadAsset<AnimationClip>(string.Format("{0}.anim", "IconBrPage"));
            mwObject.transform.Find("MessageTexts/MessageText/IconRoot/IconBrPage").GetComponent<Animation>().clip = anim;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "circle"));
            mwObject.transform.Find("MessageTexts/Name").GetComponent<Image>().sprite = sprite;

            //MW_CST_R
            mwObject = advObject.transform.Find("MW_CST_R/RootChildren").gameObject;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "txt_area_dream2"));
            mwObject.transform.Find("MessageWindowCanvas/Image").GetComponent<Image>().sprite = sprite;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "txt_mark"));
            mwObject.transform.Find("MessageTexts/MessageText/IconRoot/IconBrPage").GetComponent<Image>().sprite = sprite;
            mwObject.transform.Find("MessageTexts/MessageText/IconNext/IconNext").GetComponent<Image>().sprite = sprite;
            anim = assetBundle.LoadAsset<AnimationClip>(string.Format("{0}.anim", "IconBrPage"));
            mwObject.transform.Find("MessageTexts/MessageText/IconRoot/IconBrPage").GetComponent<Animation>().clip = anim;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "circle"));
            mwObject.transform.Find("MessageTexts/Name").GetComponent<Image>().sprite = sprite;

            //MW_CST_C
            mwObject = advObject.transform.Find("MW_CST_C/RootChildren").gameObject;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "txt_area_dream2"));
            mwObject.transform.Find("MessageWindowCanvas/Image").GetComponent<Image>().sprite = sprite;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "txt_mark"));
            mwObject.transform.Find("MessageTexts/MessageText/IconRoot/IconBrPage").GetComponent<Image>().sprite = sprite;
            mwObject.transform.Find("MessageTexts/MessageText/IconNext/IconNext").GetComponent<Image>().sprite = sprite;
            anim = assetBundle.LoadAsset<AnimationClip>(string.Format("{0}.anim", "IconBrPage"));
            mwObject.transform.Find("MessageTexts/MessageText/IconRoot/IconBrPage").GetComponent<Animation>().clip = anim;
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "circle"));
            mwObject.transform.Find("MessageTexts/Name").GetComponent<Image>().sprite = sprite;

            //BackLog
            GameObject blObject = Engine.gameObject.transform.Find("UI/BackLog").gameObject;
            // The backlog close button is the last swap; the flag is set only after every
            // assignment has gone through.
            sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "back_btn"));
            blObject.transform.Find("CloseButton").GetComponent<Image>().sprite = sprite;

            bSetUiPartsFlag = true;
        }

        // Runs on every scene, whether or not the swap above happened.
        _loadUtageScenarios();
    }

    /// <summary>
    /// Third step: fetches the scenario bundle named by the talk entry, then starts playback
    /// through startUtagePhase.
    /// </summary>
    private void _loadUtageScenarios()
    {
        // 状態変更
        ePhase = E_PHASE.LOAD;
        eSubPhaseDataDL = E_SUB_PHASE_DATADL.API_GET_ASSET_BUNDLE_UTAGE_SCENARIOS;

        string sAssetPath = sAssetPathScenarios;

        // ADV演出DL
        if (!Singleton<AssetBundleMng>.getInstance.isAssetBundle(sAssetPath))
        {
            // Scenario paths must also be keys in dicM_AssetBundleList2 whenever the bundle is not
            // cached.
            GetAssetBundleAPI request = new GetAssetBundleAPI(dicM_AssetBundleList2[sAssetPath], _onGetAssetBundleUtageScenarios);
            Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_" + sAssetPath, request);
            Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_" + sAssetPath);
        }
        else
        {
            startUtagePhase();
        }
    }

    /// <summary>
    /// Boots the scenario data into the engine when the label is new, then starts playback of
    /// sLabelName through MC_UtageComponent.coTalk.
    /// </summary>
    private void _drawUtage()
    {
        // 状態変更
        ePhase = E_PHASE.DRAW;
        eSubPhaseDataDL = E_SUB_PHASE_DATADL.END;

        // A label is booted only once: it is skipped when dicScenarios already holds it or when
        // the engine's data manager can already find the label.
        if (!dicScenarios.ContainsKey(sLabelName) && engine.DataManager.FindScenarioLabelData(sLabelName) == null)
        {
            // AB取得
            AssetBundle assetBundle = null;
            assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(sAssetPathScenarios);

            // The cast gives null when the asset is missing or of another type, and then no boot
            // happens.
            AdvImportScenarios importData = (assetBundle.LoadAsset(sScenarioName + SCENARIOS_EXTENSION) as AdvImportScenarios);

            //AdvDataManager.cs内のEngine.DataManager.AddScenarioDataの引数が同じLabelで2回、別のscenariosをADDすると、エラー出すので、対策
            //同じLabelのcontainerが増殖してメモリリークになるっぽかったのでそれも対策

            //シートが存在しなくなった場合
            if (importData != null)
            {
                // Recorded before booting, so the same label is not added to the engine again on
                // later scenes.
                dicScenarios.Add(sLabelName, null);

                // Sets the file manager's load type to Server before booting the exported scenario
                // data.
                AssetFileManager.InitLoadTypeSetting(AssetFileManagerSettings.LoadType.Server);
                //scenariosのバイナリデータと、シナリオをここでリンクしている
                Engine.BootFromExportData(importData, string.Empty);
            }
        }

        //会話の描画
        Engine.gameObject.GetComponent<MC_UtageComponent>().coTalk(sLabelName);
    }

    /// <summary>
    /// Picks sAssetPathPart from the talk's SCENE_TYPE and AREA_ID. Scene type 2 with area 7 gives
    /// "utagequest007", type 13 with area 12 gives "utageevent012", and an unmapped type gives the
    /// common path.
    /// </summary>
    private void _setAssetPathPart(int nTalkId)
    {
        int nSceneType = 0;
        int nAreaId = 0;

        //IDから呼ばれるシーン情報を取得
        Dictionary<string, object> dicWhere = new Dictionary<string, object>();
        dicWhere.Add("TALK_ID", nTalkId);
        // Only the first row is used, so the talk id must exist in the local M_TALK data or
        // lstM_Talk[0] has no row to read.
        List<M_TALK> lstM_Talk = Singleton<MC_LocalData>.getInstance.loadData<M_TALK>(dicWhere, MC_LocalData.E_CONDITION.AND);
        nSceneType = lstM_Talk[0].SCENE_TYPE;
        nAreaId = lstM_Talk[0].AREA_ID;

        switch (nSceneType)
        {
            case TALK_SCENE_TYPE_HOME:
                sAssetPathPart = UTAGE_ASSET_PATH_HOME;
                break;
            case TALK_SCENE_TYPE_AREA:
            case TALK_SCENE_TYPE_STAGE:
            case TALK_SCENE_TYPE_QUEST:
                // The "000" format pads to at least three digits; area 1234 stays
                // "utagequest1234".
                sAssetPathPart = UTAGE_ASSET_PATH_QUEST + string.Format("{0:000}", nAreaId);
                break;
            case TALK_SCENE_TYPE_GACHA:
                sAssetPathPart = UTAGE_ASSET_PATH_GACHA;
                break;
            case TALK_SCENE_TYPE_EXT:
                sAssetPathPart = UTAGE_ASSET_PATH_EXT;
                break;
            case TALK_SCENE_TYPE_EVENT_AREA:
            case TALK_SCENE_TYPE_EVENT_STAGE:
            case TALK_SCENE_TYPE_EVENT_QUEST:
                sAssetPathPart = UTAGE_ASSET_PATH_EVENT + string.Format("{0:000}", nAreaId);
                break;
            default:
                //未定義はコモンを
                sAssetPathPart = UTAGE_ASSET_PATH_COMMON;
                break;
        }
    }

    /// <summary>
    /// Continues to the part bundle only when a bundle came back; on null it returns, and the chain
    /// does not go on from this step.
    /// </summary>
    private void _onGetAssetBundleUtageCommon(string sKey, AssetBundle assetBundle)
    {
        // アセットバンドルChk
        if (null == assetBundle)
        {
            // bDrawFlag stays set here, so isDraw keeps reporting true until releaseForced or
            // endUtagePhase clears it.
            return;
        }

        _loadUtagePart();
    }
    /// <summary>
    /// Continues to the UI swap once the part bundle is loaded; a null bundle stops the chain.
    /// </summary>
    private void _onGetAssetBundleUtagePart(string sKey, AssetBundle assetBundle)
    {
        // アセットバンドルChk
        if (null == assetBundle)
        {
            return;
        }

        _setUiParts();
    }
    /// <summary>
    /// Continues to playback once the scenario bundle is loaded; a null bundle stops the chain.
    /// </summary>
    private void _onGetAssetBundleUtageScenarios(string sKey, AssetBundle assetBundle)
    {
        // アセットバンドルChk
        if (null == assetBundle)
        {
            return;
        }

        startUtagePhase();
    }

    /// <summary>
    /// Reply handler for SetUserTalkAPI; a failed connection returns without ending the scene or
    /// calling onFinished.
    /// </summary>
    private void _onSetUserTalkAPI(bool bConnect)
    {
        // 通信チェック
        if (!bConnect)
        {
            return;
        }

        // スタック解除
        Singleton<MC_GameMaster>.getInstance.nNoteLv = 0;

        // Ends the scene only after the server accepted the record, then reports true to the
        // caller whatever bError was.
        endUtagePhase();

        if (null != onFinished)
        {
            onFinished(true);
        }
    }

    //-----------------------------------------------------
    // 汎用
    public void startUtagePhase()
    {
        // バウンダリ処理で重くなっているかもしれないので演出開始前にスプライトとバックグラウンドレイヤーを全破棄
        GameObject BoundaryLayerObject = Engine.GraphicManager.gameObject;
        // Clears every layer under the graphic manager except the two default layers, so leftover
        // sprites from a previous scene do not show in the new one.
        foreach (Transform child in BoundaryLayerObject.transform)
        {
            //スプライトとバックグラウンドレイヤーのデフォルト以外を破棄
            if(child.gameObject.name == EXCEPT_DESTROY_BG || child.gameObject.name == EXCEPT_DESTROY_SPRITE)
            {
                continue;
            }

            foreach (Transform layerChild in child.gameObject.transform)
            {
                // Destroy is deferred by Unity until the end of the frame, so removing children
                // while iterating this transform does not change the loop.
                Component.Destroy(layerChild.gameObject);
            }
        }

        // UTAGEカメラのアクティブ化
        engine.gameObject.GetComponent<MC_UtageComponent>().ChangeActiveUtageCameras(true);

        // 演出開始
        _drawUtage();
    }
    /// <summary>
    /// Ends playback: it puts the cameras back behind the main scene, forces the scenario past its
    /// skip point, hides the skip button, deactivates the Utage cameras and clears bDrawFlag so
    /// drawUtage accepts a new scene.
    /// </summary>
    public void endUtagePhase()
    {
        // カメラの切り替え
        changeCamera();

        // 強制的にスキップポイントを通過して、演出ファイルの再生を終了させる
        Engine.transform.Find("UI/MessageWindowManager").gameObject.GetComponent<MC_UtageUgui>().ForceSkipInvalid();
        hideSkipButton();

        // UTAGEカメラのアクティブ化を解除
        engine.gameObject.GetComponent<MC_UtageComponent>().ChangeActiveUtageCameras(false);

        // Cleared last, after all teardown steps have run.
        bDrawFlag = false;
    }

    /// <summary>
    /// Switches camera order between ADV and game. A camera with a higher depth renders later and
    /// so on top. With true, the Utage cameras sit at 3 to 5 and Front_Camera at 12, above them.
    /// With false, Front_Camera goes to 2 and the Utage cameras below zero, behind the game view.
    /// </summary>
    public void changeCamera(bool bDrawUtage = false)
    {
        if (bDrawUtage)
        {
            Singleton<MC_WindowMng>.getInstance.closeWindow((int)MC_WindowMng.E_WINDOW_LIST.DEF);

            //ウィンドウフィルター
            GameObject WindowFilter = GameObject.Find("WindowFilter");
            if (WindowFilter != null)
            {
                // The filter image is tinted black with alpha 32 of 255, a light darkening.
                WindowFilter.GetComponent<Image>().color = new Color32(0, 0, 0, 32);
            }

            //ADVカメラの深度変更
            GameObject.Find("UtageClearCamera").GetComponent<Camera>().depth = 3;
            GameObject.Find("UtageSpriteCamera").GetComponent<Camera>().depth = 4;
            GameObject.Find("UtageUICamera").GetComponent<Camera>().depth = 5;

            //Front_Cameraの深度変更
            GameObject.Find("Front_Camera").GetComponent<Camera>().depth = 12;

        }
        else
        {
            // Both branches close the default window before changing depths.
            Singleton<MC_WindowMng>.getInstance.closeWindow((int)MC_WindowMng.E_WINDOW_LIST.DEF);

            //Front_Cameraの深度変更
            GameObject.Find("Front_Camera").GetComponent<Camera>().depth = 2;

            //ADVカメラの深度変更
            GameObject.Find("UtageClearCamera").GetComponent<Camera>().depth = -10;
            GameObject.Find("UtageSpriteCamera").GetComponent<Camera>().depth = -4;
            GameObject.Find("UtageUICamera").GetComponent<Camera>().depth = -5;

            //非表示にしてたキャラを再表示
            if(avatarObj != null)
            {
                // The reference is cleared after reactivation, so a later call does not show the
                // object again.
                avatarObj.SetActive(true);
                avatarObj = null;
            }
        }
    }
    /// <summary>
    /// True while a scene is loading or playing, from drawUtage until endUtagePhase.
    /// </summary>
    public bool isDraw()
    {
        return bDrawFlag;
    }

    /// <summary>
    /// Moves the Utage cameras behind Front_Camera with the same depths as changeCamera(false) and
    /// turns on the engine's skip mode. Unlike endUtagePhase, it leaves bDrawFlag set and does not
    /// close windows or restore the avatar object.
    /// </summary>
    public void skipUtage()
    {
        //すでにスキップ状態
        if (bIsSkip)
        {
            return;
        }
        bIsSkip = true;

        GameObject.Find("UtageClearCamera").GetComponent<Camera>().depth = -10;
        GameObject.Find("Front_Camera").GetComponent<Camera>().depth = 2;
        GameObject.Find("UtageSpriteCamera").GetComponent<Camera>().depth = -4;
        GameObject.Find("UtageUICamera").GetComponent<Camera>().depth = -5;
        // Engine skip mode lets the scenario run to its end; OnFinishedCallback then runs the
        // normal teardown.
        Engine.Config.IsSkip = true;

        return;
    }

    /// <summary>
    /// Safe to call before init, because the null check returns when the toggle was never found.
    /// </summary>
    public void hideSkipButton()
    {
        if (toggleSkipBtn == null)
        {
            return;
        }

        toggleSkipBtn.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the skip toggle; callers decide when skipping is allowed, since nothing in this class
    /// calls it.
    /// </summary>
    public void drawSkipButton()
    {
        if (toggleSkipBtn == null)
        {
            return;
        }

        toggleSkipBtn.gameObject.SetActive(true);
    }
}
