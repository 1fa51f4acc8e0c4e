/*
 * Loads, shows and times the quest and battle telop prefabs, plus a skill-name caption and a
 * full-screen tap catcher. TELOP_INFO maps each E_TELOP value to an asset bundle and asset name.
 * load instantiates that asset hidden and stores it in dicTelop under the asset name, and play,
 * stop, pouse and the query methods look it up by the same key. The expected order is init, setup,
 * load for each telop used, then setParent. update is then polled to hide telops whose animation
 * has run once and to time out the caption.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MC_Telop
{

    private Quest cQuest;

    /// <summary>
    /// Transparent full-area button built in setup and hidden until drawTouth; a tap on it replays
    /// ePlayTelop through _onClick.
    /// </summary>
    GameObject goTouch = null;//テロップ消し用
    /// <summary>
    /// The telop last passed to play. update sets it back to NONE when any active telop's animation
    /// reaches its end, so getTelopID reads NONE once playback is over.
    /// </summary>
    public E_TELOP ePlayTelop;              //テロップコマ送り制御用
    /// <summary>
    /// Loaded telops keyed by their TELOP_INFO file name, so each E_TELOP can be loaded only once
    /// at a time. It is created in init, so every other method needs init to have run first.
    /// </summary>
    Dictionary<string, Telop> dicTelop = null;
    GameObject goTextSkill = null;
    /// <summary>
    /// Time.time when the current skill caption appeared; update measures the caption's lifetime
    /// from here.
    /// </summary>
    float fDrawStartTime;
    E_TEXT_STATE eTextState;
    /// <summary>
    /// Seconds the skill caption stays up: TIME_SKILL_TEXT_DRAW divided by the battle speed.
    /// </summary>
    float fSpd_TextDraw;
    /// <summary>
    /// Animator speed applied to a telop each time play starts it.
    /// </summary>
    float fSpd_Play;
    /// <summary>
    /// One instantiated telop: its root object, the first Animator found during load (null if
    /// none), and the bundle path. It also keeps the enum it was loaded for, which setParent uses
    /// to look up bScaleOne.
    /// </summary>
    private class Telop
    {
        public GameObject goTelop = null;
        public Animator anim = null;
        public string sPath;
        public E_TELOP eTelop;
    }

    /// <summary>
    /// bAnimEvent makes load add MC_QuestAnimEvent to the telop's animator object; bScaleOne makes
    /// setParent reset the telop's scale to 1.
    /// </summary>
    private class TelopInfo
    {
        public string sFilePath;
        public string sFileName;
        public bool bAnimEvent;
        public bool bScaleOne;
        public TelopInfo(string sFilePath, string sFileName, bool bAnimEvent, bool bScaleOne)
        {
            this.sFilePath = sFilePath;
            this.sFileName = sFileName;
            this.bAnimEvent = bAnimEvent;
            this.bScaleOne = bScaleOne;
        }
    }
    /// <summary>
    /// Indexed by (int)E_TELOP, so rows must stay in enum order; row 0 is the empty NONE entry and
    /// MAX has no row. Asset names double as dicTelop keys, so they must stay distinct.
    /// </summary>
    TelopInfo[] TELOP_INFO = new TelopInfo[]
    {
        new TelopInfo(string.Empty               , string.Empty                 , false, false),
        new TelopInfo("quest"                    , "start"                      , false, true),
        new TelopInfo("quest"                    , "clear"                      , false, true),
        new TelopInfo("quest"                    , "complete"                   , false, true),
        new TelopInfo("quest"                    , "gameover"                   , false, true),
        new TelopInfo("quest"                    , "friend", false, true),
        new TelopInfo("quest"                    , "music_levelup", false, true),
        new TelopInfo("quest"                    , "unlock_key"                 , false, false),
        new TelopInfo("battle_prefabs"           , "cutin_battlestart"          , false, false),
        new TelopInfo("battle_prefabs"           , "cutin_bossbattlestart"      , false, false),
        new TelopInfo("battle_prefabs"           , "deck_light_2"               , true , true),
        new TelopInfo("battle_prefabs"           , "cutin_carddeck_2"           , false, true),
        new TelopInfo("battle_prefabs"           , "cutinstartattack"           , false, false),
        new TelopInfo("battle_prefabs"           , "countdown_animation"        , false, false),
        new TelopInfo("battle_prefabs"           , "cutin_magicalskill"         , false, false),
        new TelopInfo("battle_prefabs"           , "cutin_friendskill"          , false, false),
        new TelopInfo("battle_prefabs"           , "skillcutin"                 , false, false),
        new TelopInfo("battle_prefabs"           , "PERFECT"                    , false, false),
        new TelopInfo("battle_prefabs"           , "cutin_winLose_win"          , false, false),
        new TelopInfo("battle_prefabs"           , "cutin_winLose_lose"         , true, false),
    };
    private const string TOUCH_FILE_NAME = "touchmessage";
    /// <summary>
    /// Base caption lifetime in seconds at speed 1.
    /// </summary>
    private const float TIME_SKILL_TEXT_DRAW = 1.4f;


    /// <summary>
    /// Button callback for goTouch. It replays ePlayTelop (play returns at once for NONE), then
    /// hides the catcher so one tap acts once.
    /// </summary>
    private void _onClick(GameObject go)
    {
        play(ePlayTelop);
        hideTouth();
    }
    /// <summary>
    /// Scales telop animation and caption timing together; e.g. fSpeed 2 gives animator speed 2 and
    /// a caption time of 1.4 / 2 = 0.7 s. Only telops started by play afterwards pick up the new
    /// animator speed. update reads the caption time each call, so a caption already showing is
    /// rescaled at once.
    /// </summary>
    public void switchBattleSpeed(float fSpeed)
    {
        fSpd_Play = 1f * fSpeed;
        fSpd_TextDraw = TIME_SKILL_TEXT_DRAW / fSpeed;
    }
    #region 基底
    //--------------------------------------------------------------------------
    // Function   : init
    // Description: 初期化
    //--------------------------------------------------------------------------
    public void init()
    {
        dicTelop = new Dictionary<string, Telop>();
        ePlayTelop = E_TELOP.NONE;
        eTextState = E_TEXT_STATE.HIDE;
        fSpd_Play = 1f;
        fSpd_TextDraw = TIME_SKILL_TEXT_DRAW;

        // Finds the scene object named Quest. load reads its fGraohucScaleGap for telop scale, so
        // init must run while that object exists.
        cQuest = GameObject.Find("Quest").GetComponent<Quest>();
    }

    //--------------------------------------------------------------------------
    // Function   : release
    // Description: 解放
    //--------------------------------------------------------------------------
    public void release()
    {
        // Destroys every loaded telop and empties the dictionary, so each must be loaded again
        // before play. goTouch and goTextSkill are left in place.
        foreach (KeyValuePair<string, Telop> data in dicTelop)
        {
            if (data.Value.goTelop)
            {
                GameObject.Destroy(data.Value.goTelop);
                data.Value.goTelop = null;
            }
            data.Value.anim = null;
        }
        dicTelop.Clear();
    }
    //--------------------------------------------------------------------------
    // Function   : update
    // Description: 更新
    //--------------------------------------------------------------------------
    public void update()
    {
        foreach (KeyValuePair<string, Telop> data in dicTelop)
        {
            if (data.Value.goTelop.activeInHierarchy)
            {
                // Layer-0 normalizedTime of 1 means the state has played once through. The telop
                // is then hidden and ePlayTelop cleared, whichever telop it is.
                if (1f <= data.Value.anim.GetCurrentAnimatorStateInfo(0).normalizedTime)
                {
                    data.Value.goTelop.SetActive(false);
                    ePlayTelop = E_TELOP.NONE;
                }
            }
        }
        switch (eTextState)
        {
            case E_TEXT_STATE.HIDE:
                break;
            case E_TEXT_STATE.DRAW:
                // Fraction of the caption time elapsed; e.g. at fSpd_TextDraw 1.4, 0.7 s after
                // play gives 0.5. At 1.4 s it reaches 1, and the caption is hidden and emptied.
                float fTime = (Time.time - fDrawStartTime) / fSpd_TextDraw;
                if (1f <= fTime)
                {
                    goTextSkill.SetActive(false);
                    goTextSkill.GetComponent<Text>().text = string.Empty;
                }
                break;
        }
    }
    #endregion

    public void setup(GameObject goParent)
    {
        // The image is created with no parent; setParent attaches it. Anchors 0 to 1 stretch it
        // over its parent and alpha 0 makes it invisible, so it catches taps on the whole area
        // without hiding what is under it.
        goTouch = GX_ugUtility.createImage(TOUCH_FILE_NAME,
                                          null,
                                          Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Common", "_Blank_Black"));
        goTouch.GetComponent<RectTransform>().localPosition = Vector3.zero;
        goTouch.GetComponent<RectTransform>().anchorMin = Vector2.zero;
        goTouch.GetComponent<RectTransform>().anchorMax = Vector2.one;
        goTouch.GetComponent<Image>().color = new Color(0f,0f,0f,0f);
        GX_ugUtility.addButton_None(goTouch,
                                    _onClick);
        //-------------------------------------------------------------------------
        GameObject go = GameObject.Instantiate(Singleton<AssetBundleMng>.getInstance.getAssetBundle("battle_prefabs").LoadAsset(TOUCH_FILE_NAME)) as GameObject;
        go.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
        go.GetComponent<SpriteRenderer>().sortingLayerName = "TELOP";
        go.GetComponent<SpriteRenderer>().material = SingletonMono<ResourceMng>.getInstance.getResource("SpriteDefault") as Material;
        go.transform.SetParent(goTouch.transform);
        goTouch.SetActive(false);

        // Skill-name caption under goParent, 112 units below its centre. Best fit shrinks long
        // names from size 46 down to 30 to keep them inside 600 by 80.
        goTextSkill = GX_ugUtility.createText("SkillName", goParent,
                        SingletonMono<ResourceMng>.getInstance.getResource("Font") as Font, string.Empty,
                        46, Color.white, 0);
        goTextSkill.transform.localPosition = new Vector3(0f, -112f, 0f);
        goTextSkill.GetComponent<RectTransform>().sizeDelta = new Vector2(600f, 80f);
        Text txTextAction = goTextSkill.GetComponent<Text>();
        txTextAction.resizeTextForBestFit = true;
        txTextAction.resizeTextMinSize = 30;
        txTextAction.resizeTextMaxSize = 46;
        // Two identical black outlines are added; each draws its own edge around the text.
        Outline ol0 = goTextSkill.AddComponent<Outline>();
        ol0.effectDistance = new Vector2(1, 1);
        ol0.effectColor = new Color(0f, 0f, 0f, 1f);
        Outline ol1 = goTextSkill.AddComponent<Outline>();
        ol1.effectDistance = new Vector2(1, 1);
        ol1.effectColor = new Color(0f, 0f, 0f, 1f);
        goTextSkill.SetActive(false);
    }
    //--------------------------------------------------------------------------
    // Function   : setParent
    // Description: 親の設定
    //--------------------------------------------------------------------------
    public void setParent(GameObject goParent)
    {
        // Re-parents only the telops loaded so far, so load must come first. UI telops are centred
        // on the new parent. bScaleOne telops get scale 1, replacing the fGraohucScaleGap scale
        // that load gave them.
        foreach (KeyValuePair<string, Telop> data in dicTelop)
        {
            data.Value.goTelop.transform.SetParent(goParent.transform);

            if (data.Value.goTelop.GetComponent<RectTransform>())
            {
                data.Value.goTelop.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
            }

            if (TELOP_INFO[(int)data.Value.eTelop].bScaleOne)
            {
                data.Value.goTelop.transform.localScale = Vector3.one;
            }

        }
        goTouch.transform.SetParent(goParent.transform);
        // With stretched anchors, a zero sizeDelta makes the catcher exactly fill goParent.
        goTouch.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
    }
    //--------------------------------------------------------------------------
    // Function   : テロップを読み込む
    // Description: 
    //--------------------------------------------------------------------------
    public void load(E_TELOP eTelop)
    {
        // NONE has no asset, so it loads nothing.
        if (E_TELOP.NONE == eTelop) return;

        // The asset name is both the bundle asset and the dictionary key. Loading an already
        // loaded telop makes Add throw on the duplicate key.
        string sKey               = TELOP_INFO[(int)eTelop].sFileName;
        string sPath              = TELOP_INFO[(int)eTelop].sFilePath;
        Telop _telop              = new Telop();
        _telop.sPath              = sPath;
        _telop.eTelop=eTelop;
        _telop.goTelop            = GameObject.Instantiate(Singleton<AssetBundleMng>.getInstance.getAssetBundle(sPath).LoadAsset(sKey)) as GameObject;
        // Uniform scale from the quest's fGraohucScaleGap; setParent later overrides it with 1 for
        // bScaleOne rows.
        _telop.goTelop.transform.localScale = new Vector3(cQuest.fGraohucScaleGap, cQuest.fGraohucScaleGap, cQuest.fGraohucScaleGap);
        // Callback for the objects MC_Master.setMaterial_Shader passes in. Particle and sprite
        // renderers go to the TELOP sorting layer. The first Animator met becomes the telop's anim
        // with root motion off, and gains MC_QuestAnimEvent when the row asks for it. If no object
        // has an Animator, anim stays null.
        MC_Master.setMaterial_Shader(_telop.goTelop,9, go =>
        {
            if (null != go.GetComponent<ParticleSystem>())
            {
                go.GetComponent<ParticleSystem>()
                    .GetComponent<ParticleSystemRenderer>().sortingLayerName = "TELOP";
            }
            if (null != go.GetComponent<SpriteRenderer>())
            {
                go.GetComponent<SpriteRenderer>().sortingLayerName = "TELOP";
            }

            if (null == _telop.anim)
            {
                if (go.GetComponent<Animator>())
                {
                    _telop.anim = go.GetComponent<Animator>();
                }
                if (null != _telop.anim)
                {
                    _telop.anim.applyRootMotion = false;
                    if (TELOP_INFO[(int)eTelop].bAnimEvent)
                    {
                        go.AddComponent<MC_QuestAnimEvent>();
                    }
                }
            }
            return true;
        });
        // Stored hidden; play activates it.
        _telop.goTelop.SetActive(false);
        dicTelop.Add(sKey, _telop);
    }
    //--------------------------------------------------------------------------
    // Function   : テロップを消す
    // Description: 
    //--------------------------------------------------------------------------
    public void delete(E_TELOP eTelop)
    {
        // The key is read before the NONE check; row 0 exists, so NONE still reaches the return.
        // Deleting a telop that was never loaded removes nothing.
        string sKey               = TELOP_INFO[(int)eTelop].sFileName;

        if (E_TELOP.NONE == eTelop) return;

        Telop _telop;
        if (dicTelop.TryGetValue(sKey, out _telop) && _telop.goTelop)
        {
            GameObject.Destroy(_telop.goTelop);
            _telop.goTelop = null;
        }
        dicTelop.Remove(sKey);
    }
    //--------------------------------------------------------------------------
    // Function   : play
    // Description: テロップ再生
    //--------------------------------------------------------------------------
    //テロップ制御
    public void play(E_TELOP eTelop, string sSkillName="")
    {
        // Any non-NONE telop must be loaded first, since the dictionary indexer throws on a
        // missing key.
        string sKey = TELOP_INFO[(int)eTelop].sFileName;

        if (E_TELOP.NONE == eTelop) return;

        ePlayTelop = eTelop;
        // Once active, the telop stays visible until update sees its animation end or stop hides
        // it.
        dicTelop[sKey].goTelop.SetActive(true);
        // anim is null when load found no Animator, and then the speed is left alone.
        if (dicTelop[sKey].anim)
        {
            dicTelop[sKey].anim.speed = fSpd_Play;
        }

        // An empty skill name clears and hides any earlier caption. A non-empty one starts a timed
        // display, which update ends after fSpd_TextDraw seconds.
        if (string.IsNullOrEmpty(sSkillName))
        {
            goTextSkill.GetComponent<Text>().text = string.Empty;
            goTextSkill.SetActive(false);
        }
        else
        {
            goTextSkill.GetComponent<Text>().text = sSkillName;
            goTextSkill.SetActive(true);
            fDrawStartTime = Time.time;     //表示始め時間取得
            eTextState = E_TEXT_STATE.DRAW;
        }
    }
    //--------------------------------------------------------------------------
    // Function   : play
    // Description: テロップ再生
    //--------------------------------------------------------------------------
    //テロップ制御
    public void play(E_TELOP eTelop
        , string sSpPath
        , Sprite sp
        , string sSkillName = ""
        )
    {
        // Unlike the other overload, NONE skips only the telop and still sets the caption below,
        // so NONE with a skill name shows the caption alone. For a real telop, sSpPath names a
        // child under the telop root whose SpriteRenderer gets sp; a missing child throws.
        string sKey = TELOP_INFO[(int)eTelop].sFileName;

        if (E_TELOP.NONE != eTelop)
        {
            ePlayTelop = eTelop;
            dicTelop[sKey].goTelop.SetActive(true);
            dicTelop[sKey].goTelop.transform.Find(sSpPath).GetComponent<SpriteRenderer>().sprite = sp;
            if (dicTelop[sKey].anim)
            {
                dicTelop[sKey].anim.speed = fSpd_Play;
            }
        }

        if (string.IsNullOrEmpty(sSkillName))
        {
            goTextSkill.GetComponent<Text>().text = string.Empty;
            goTextSkill.SetActive(false);
        }
        else
        {

            goTextSkill.GetComponent<Text>().text = sSkillName;

            goTextSkill.SetActive(true);
            fDrawStartTime = Time.time;     //表示始め時間取得
            eTextState = E_TEXT_STATE.DRAW;
        }
    }
    //--------------------------------------------------------------------------
    // Function   : stop
    // Description: テロップを停止する.
    //--------------------------------------------------------------------------
    public void stop(E_TELOP eTelop)
    {
        string sKey = TELOP_INFO[(int)eTelop].sFileName;

        if (E_TELOP.NONE == eTelop) return;

        // Hides the telop without touching ePlayTelop or the caption; the telop must be loaded.
        dicTelop[sKey].goTelop.SetActive(false);
    }
    //--------------------------------------------------------------------------
    // Function   : pouse
    // Description: テロップを一時停止する.
    //--------------------------------------------------------------------------
    public void pouse(E_TELOP eTelop)
    {
        string sKey = TELOP_INFO[(int)eTelop].sFileName;

        if (E_TELOP.NONE == eTelop) return;

        // Freezes the animator where it is; the next play resets its speed to fSpd_Play. This
        // needs an Animator to have been found on load.
        dicTelop[sKey].anim.speed = 0f;
    }
    //--------------------------------------------------------------------------
    // Function   : isPlay
    // Description: テロップが再生中か.
    //--------------------------------------------------------------------------
    public bool isPlay(E_TELOP eTelop)
    {
        string sKey = TELOP_INFO[(int)eTelop].sFileName;

        if (E_TELOP.NONE == eTelop) return false;

        // activeInHierarchy is also false while any parent is inactive, so a telop under a hidden
        // parent reads as not playing.
        return dicTelop[sKey].goTelop.activeInHierarchy;
    }
    //--------------------------------------------------------------------------
    // Function   : isAnimComplete
    // Description: テロックのアニメが完了したか.
    //--------------------------------------------------------------------------
    public bool isAnimComplete()
    {
        // True when no loaded telop is active, including when none is loaded.
        foreach (KeyValuePair<string, Telop> data in dicTelop)
        {
            if (data.Value.goTelop.activeInHierarchy) return false;
        }
        return true;
    }
    //--------------------------------------------------------------------------
    // Function   : isAnimComplete
    // Description: テロックのアニメが完了したか.
    //--------------------------------------------------------------------------
    public bool isAnimComplete(E_TELOP eTelop)
    {
        string sKey = TELOP_INFO[(int)eTelop].sFileName;

        // NONE and unloaded telops count as complete, so waiting on them ends at once.
        if (E_TELOP.NONE == eTelop || !dicTelop.ContainsKey(sKey)) return true;

        // normalizedTime passes 1 after the first full cycle and keeps growing while a looping
        // state repeats. So this stays true after the first pass.
        return (1f <= dicTelop[sKey].anim.GetCurrentAnimatorStateInfo(0).normalizedTime);
    }
    //--------------------------------------------------------------------------
    // Function   : getTelopID
    // Description: テロップを取得する.
    //--------------------------------------------------------------------------
    public E_TELOP getTelopID()
    {
        return ePlayTelop;
    }
    //--------------------------------------------------------------------------
    // Function   : setPos
    // Description: テロップの座標セット
    //--------------------------------------------------------------------------
    public void setPos(E_TELOP eTelop, Vector3 vecPos)
    {
        string sKey = TELOP_INFO[(int)eTelop].sFileName;

        // Silently ignored for telops that are not loaded.
        if (E_TELOP.NONE == eTelop || !dicTelop.ContainsKey(sKey)) return;

        // Local position, relative to the parent set by setParent.
        dicTelop[sKey].goTelop.transform.localPosition = vecPos;
    }
    //--------------------------------------------------------------------------
    // Function   : drawTouth
    // Description: タッチのオブジェクトを表示
    //--------------------------------------------------------------------------
    public void drawTouth()
    {
        goTouch.SetActive(true);
    }
    //--------------------------------------------------------------------------
    // Function   : hideTouth
    // Description: タッチのオブジェクトを隠す
    //--------------------------------------------------------------------------
    public void hideTouth()
    {
        goTouch.SetActive(false);
    }
    
    /// <summary>
    /// Values index TELOP_INFO, so inserting or moving one needs the same change in that table.
    /// </summary>
    public enum E_TELOP
    {
        NONE,
        QUEST_START,
        QUEST_CREAR,
        QUSET_COMPLETE,
        QUEST_GAMEOVER,
        QUEST_FRIEND_ENCOUNTER,
        QUEST_MUSIC_LV_UP,
        QUEST_UNLOCK_KEY,
        BATTLE_START,
        BATTLE_START_BOSS,
        BATTLE_DECK_LIGHT,
        BATTLE_SET_CARD,
        BATTLE_ATTACK,
        BATTLE_COUNT_DOWN,
        BATTLE_MAGICAL_SKILL,
        BATTLE_FRIEND_SKILL,
        BATTLE_CARD_CUTIN,
        BATTLE_PARFECT,
        BATTLE_WIN,
        BATTLE_LOSE,
        MAX
    }
    enum E_TEXT_STATE
    {
        HIDE,
        DRAW,
    }

}
