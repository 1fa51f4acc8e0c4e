/*
 * Manages the three rotating timing circles on the quest battle screen. setup builds the circles
 * from symbol data and reads bonus tuning from MC_CommonSetting. drawBattleCircle gives each
 * circle a random symbol, size and speed and starts it spinning, and update turns every spinning
 * circle once per frame during the battle phase. stopRot halts one circle, grades it by how far
 * its angle lies from 0 and stores that level in nJustLv, then plays a sound and effects and
 * counts GREAT stops. getSkillBonus, getAtkBonus and getAtkBoost turn the stored level, symbol
 * size, card selection time and GREAT count into bonus values, so they read the result of the last
 * stopRot for the same index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//==============================================================================
//
//      クエスト画面戦闘の円クラス [MC_BattleCircle.cs]
//
//==============================================================================
public class MC_BattleCircle
{
    #region enum
    public enum E_BONUS_TYPE
	{
        NORMAL,
        ATK,
        HEAL,
	}
    private enum E_STATE
    {
        ROT,
        STOP,
    }
    /// <summary>
    /// The numeric value of each grade indexes JUST_BEAT_EFFECT, and stopRot shows effects only for
    /// grades above MISS, which is 0.
    /// </summary>
    private enum E_JUST_BEAT
	{
        MISS,
        OK,
        NICE,
        GREAT,
        MAX,
	}
    #endregion

    #region class
    /// <summary>
    /// State of one circle; listCircle holds these in creation order, so a list index equals the
    /// slot index 0 to 2 that the public methods take.
    /// </summary>
    private class Circle
    {
        public int                  nId;                // ID
        public E_STATE              eState;             // 状態
        public int                  nCircleIdx;         // 管理番号
        /// <summary>
        /// Rotation in degrees, kept in [0, 360) by update for positive speeds; 0 is the point that
        /// stopRot measures timing distance from.
        /// </summary>
        public float                fCircleAngle;       // 角度
        public GameObject           goCircle;           // ゲームオブジェクト
        public GameObject           goTrail;
        public GameObject           goSymbol;
        public GameObject           goHitEffect;
        public L_TEMP_BATTLE_SYMBOL cLBattleSymbol;
        /// <summary>
        /// Grade index into JUST_BEAT_INFO, written by stopRot and read by the bonus methods; it
        /// keeps its value until the next stopRot on this circle.
        /// </summary>
        public int                  nJustLv;            // ジャストビートのLv

        public Circle()
		{

		}
    }
    /// <summary>
    /// One grading threshold: a stop earns this entry when the circle's distance from angle 0,
    /// folded into 0 to 180 degrees, is at least fDir.
    /// </summary>
    private class JUST_BEAT
	{
        public int              nLv;
        public float            fDir;
        public E_JUST_BEAT      eJust;

        public JUST_BEAT(int nLv, float fDir, E_JUST_BEAT eJust)
		{
            this.nLv    = nLv;
            this.fDir   = fDir;
            this.eJust  = eJust;
		}
	}
    #endregion

    #region params
    /// <summary>
    /// Number of JUST_BEAT_INFO entries that stopRot scans; it matches the table's eight entries.
    /// </summary>
    private float                       JUST_BEAT_MAX               = 8.0f;                             // ジャストビートの使用回数の閾値

    private Quest                       cQuest;
    private List<Circle>                listCircle;                                                     // 円リスト
    /// <summary>
    /// IDs handed out by _createId and still in use; listEnpty holds released IDs waiting to be
    /// reused first-in first-out.
    /// </summary>
    private List<int>                   listEntry;                                                      // 登録ID
    private List<int>                   listEnpty;                                                      // 解除ID

    private int                         nBpm;                                                           // BPM
    private int                         nDelaySamplingRate;                                             // サンプリングレートの遅れ
    private int                         nOneBeatSecond;                                                 // ビートの長さ

    private int[]                       nBonusSymbolRatio;                                              // シンボル配置割合
    private int[]                       nSymbolVolumeRatio;                                             // 大中小割合

    /// <summary>
    /// Per-level increments computed in setup, so level 0 gives the minimum and level
    /// CIRCLE_JUDGE_LV_MAX - 1 gives the maximum; statusBonusPitch spans 0 to 100 percent.
    /// </summary>
    private float                       circleBonusPitch;
    private float                       fAtkBonusPitch;
    private float                       statusBonusPitch;

    /// <summary>
    /// GREAT stops since the last drawBattleCircle; once this reaches MC_QuestDef.CIRCLE_NUM, the
    /// perfect telop plays and the perfect bonus applies to later bonus calls.
    /// </summary>
    private int                         nPerfectCount;                                                  // THE PERFECT カウント

    /// <summary>
    /// Slot n is placed at BASE + OFFSET * n, so slots 0, 1 and 2 sit at x = -200, 0 and 200.
    /// </summary>
    private Vector3                     BASE_POS_CIRCLE             = new Vector3(-200.0f, 0.0f, 0.0f); // 円配置基準位置
    private Vector3                     OFFSET_POS_CIRCLE           = new Vector3( 200.0f, 0.0f, 0.0f); // 円配置オフセット位置

    private float                       fSetCardTime = 0f;                                              // クイックタイム用（カードを選択した時間）
    private float                       fRotSpeedMin = 0f;
    private float                       fRotSpeedMax = 0f;

    private int                         nBaseSkillPointBonusMin                                         // 基本スキルポイントの増加ボーナス最少値
                                                               = 0;
    private int                         nBaseSkillPointBonusMax                                         // 基本スキルポイントの増加ボーナス最大値
                                                               = 0;
    private int                         nBaseAtkPointBonusMin                                           // 基本攻撃ポイントの増加ボーナス最少値
                                                               = 0;
    private int                         nBaseAtkPointBonusMax                                           // 基本攻撃ポイントの増加ボーナス最大値
                                                               = 0;

    /// <summary>
    /// Ordered from the largest distance to the smallest, so the first match in stopRot is the best
    /// grade reached. Example: a stop 40 degrees from 0 fails 150 through 45 and matches 30, which
    /// is level 5, NICE.
    /// </summary>
    private JUST_BEAT[]                 JUST_BEAT_INFO                                                  // ジャストビート用の情報
                                                               = new JUST_BEAT[]
                                                                   {
                                                                       new JUST_BEAT( 0, 150.0f, E_JUST_BEAT.MISS ),
                                                                       new JUST_BEAT( 1, 120.0f, E_JUST_BEAT.MISS ),
                                                                       new JUST_BEAT( 2,  90.0f, E_JUST_BEAT.MISS ),
                                                                       new JUST_BEAT( 3,  60.0f, E_JUST_BEAT.OK  ),
                                                                       new JUST_BEAT( 4,  45.0f, E_JUST_BEAT.OK  ),
                                                                       new JUST_BEAT( 5,  30.0f, E_JUST_BEAT.NICE  ),
                                                                       new JUST_BEAT( 6,  20.0f, E_JUST_BEAT.NICE  ),
                                                                       new JUST_BEAT( 7,   0.0f, E_JUST_BEAT.GREAT  ),
                                                                   };

    /// <summary>
    /// Indexed by E_JUST_BEAT value. Element 0 names the gauge effect asset, and element 1 is the
    /// size suffix added to the symbol name for the burst effect; stopRot never loads the MISS row.
    /// </summary>
    private string[][]                  JUST_BEAT_EFFECT                                                // エフェクト名
                                                               = new string[][]
                                                                   { 
                                                                       new string[]{ string.Empty, string.Empty },
                                                                       new string[]{ "TrailGauge_OK", "_S" },
                                                                       new string[]{ "TrailGauge_NICE", "_M" },
                                                                       new string[]{ "TrailGauge_PERFECT", "_L" }
                                                                   };

    private const string                ASSETBUNDLE_NAME            = "BattleCircle";
    private const string                ASSETBUNDLE_PASH            = "Graphics/Battle/Prefab/";

    private const string                ASSET_NAME_BASE             = "Battle_Circle_0";
    private const string                SP_NAME_SYMBOL              = "Battle_CircleSymbol_Root_";

    private const string                OBJ_NAME_BASE               = "Base";
    private const string                OBJ_NAME_ANIM               = "AnimEffect";
    private const string                OBJ_NAME_TRAIL              = "Trail";
    private const string                OBJ_NAME_SYMBOLPOS          = "SymbolPos";
    private const string                OBJ_NAME_SYMBOL             = "Symbol";
    /// <summary>
    /// Indexed by the circle's SYMBOL value, so SYMBOL must be 0 to 2; only index 0 earns the
    /// symbol bonus in getSkillBonus.
    /// </summary>
    private string[]                    JUST_BEAT_SYMBOL            = new string[] { "Star", "Note", "Heart" };
    /// <summary>
    /// Indexed by VOLUME, which must be 0 to 2, the same range as MC_QuestDef.CIRCLE_SYMBOL_BONUS.
    /// </summary>
    private string[]                    SP_NAME_SYMBOL_VOLUME       = new string[] { "_N", "_S", "_SS" };
    private const int                   BPM_POPPIPPO                = 150;
    #endregion

    //==============================================================================
    // @brief   初期化
    //==============================================================================
    public MC_BattleCircle()
    {
        listCircle = new List<Circle>();
        listEntry = new List<int>();
        listEnpty = new List<int>();
    }
    ~MC_BattleCircle(){
        listCircle = null;
        listEntry = null;
        listEnpty = null;
    }
    /// <summary>
    /// Returns a released ID if one exists, otherwise the count of live IDs plus one, so the first
    /// three circles receive 1, 2 and 3.
    /// </summary>
    private int _createId()
    {
        int id;
        if (this.listEnpty.Count == 0) id = this.listEntry.Count + 1;
        else
        {
            id = this.listEnpty[0];
            this.listEnpty.RemoveAt(0);
        }
        this.listEntry.Add(id);
        return id;
    }
    /// <summary>
    /// Releases an ID, so the next _createId returns it before making a new one.
    /// </summary>
    private void _removeId(int nId){
        this.listEntry.Remove(nId);
        this.listEnpty.Add(nId);
    }

    //==============================================================================
    // @brief   生成
    //==============================================================================
    public void init()
    {
        // Must run before update, drawBattleCircle, stopRot or getSkillBonus, because they all use
        // cQuest.
        cQuest = GameObject.Find("Quest").GetComponent<Quest>();
    }

    //==============================================================================
    // @brief   構築
    //==============================================================================
    public void setup(List<L_TEMP_BATTLE_SYMBOL> cLBattleSymbol)
	{
        // Always builds three circles. A missing entry passes null, which addCreate replaces with
        // a default record, and entries beyond the third are ignored.
        for (int i = 0; i < 3; i++)
		{
            if( i < cLBattleSymbol.Count){
                addCreate( i, cLBattleSymbol[i] );
            } else {
                addCreate( i, null );
            }
		}

        // Fills the shared MC_QuestDef.CIRCLE_SYMBOL_BONUS array, indexed by symbol volume; a
        // missing or non-numeric setting makes TryParse store 0.
        int.TryParse(Singleton<MC_CommonSetting>.getInstance.Get("BATTLE_BONUS_VLOUME_VALUE_MINOR", new string[0]), out MC_QuestDef.CIRCLE_SYMBOL_BONUS[0]);
        int.TryParse(Singleton<MC_CommonSetting>.getInstance.Get("BATTLE_BONUS_VLOUME_VALUE_MIDDLE", new string[0]), out MC_QuestDef.CIRCLE_SYMBOL_BONUS[1]);
        int.TryParse(Singleton<MC_CommonSetting>.getInstance.Get("BATTLE_BONUS_VLOUME_VALUE_LARGE", new string[0]), out MC_QuestDef.CIRCLE_SYMBOL_BONUS[2]);
        // Speed is degrees added per frame, and 360 / targetFrameRate is integer division. At 60
        // fps the range is 4.5 to 9 degrees, which is one lap every 80 to 40 frames.
        fRotSpeedMin = 360 / Application.targetFrameRate * 0.75f;
        fRotSpeedMax = 360 / Application.targetFrameRate * 1.5f;
        
        int.TryParse(Singleton<MC_CommonSetting>.getInstance.Get("BATTLE_BASE_SKILL_POINT_BONUS_MIN", new string[0]), out nBaseSkillPointBonusMin);
        int.TryParse(Singleton<MC_CommonSetting>.getInstance.Get("BATTLE_BASE_SKILL_POINT_BONUS_MAX", new string[0]), out nBaseSkillPointBonusMax);
        // Example: with min 10, max 31 and CIRCLE_JUDGE_LV_MAX 8, the pitch is 21 / 7 = 3, so
        // level 7 gives 10 + ceil(21) = 31.
        circleBonusPitch = (float)(nBaseSkillPointBonusMax - nBaseSkillPointBonusMin) / (float)(MC_QuestDef.CIRCLE_JUDGE_LV_MAX - 1);

        int.TryParse(Singleton<MC_CommonSetting>.getInstance.Get("BATTLE_BASE_ATK_POINT_BONUS_MIN", new string[0]), out nBaseAtkPointBonusMin);
        int.TryParse(Singleton<MC_CommonSetting>.getInstance.Get("BATTLE_BASE_ATK_POINT_BONUS_MAX", new string[0]), out nBaseAtkPointBonusMax);
        fAtkBonusPitch = (float)(nBaseAtkPointBonusMax - nBaseAtkPointBonusMin) / (float)(MC_QuestDef.CIRCLE_JUDGE_LV_MAX - 1);

        // Percent per level, used by getAtkBonus; with CIRCLE_JUDGE_LV_MAX 8 it is about 14.29.
        statusBonusPitch = 100f / (MC_QuestDef.CIRCLE_JUDGE_LV_MAX - 1);

        // Centres the container that addCreate parents every circle under: anchored at 52% height
        // with no offset and no rotation.
        GameObject backdrop = GameObject.Find( "Battle_UI/PlayerArea/CircleArea" );
        backdrop.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.52f);
        backdrop.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.52f);
        backdrop.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        backdrop.GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
	}
	
    //==============================================================================
    // @brief   生成
    //==============================================================================
    public void addCreate(int nCircleNum, L_TEMP_BATTLE_SYMBOL cLBattleSymbol)
	{
        Circle              cCircle = new Circle();
        UnityEngine.Object  oAss;
		// The prefab comes from the quest bundle; ResourceMng.unload for the same name runs only
		// at the end, after instantiation.
		oAss = Singleton<AssetBundleMng>.getInstance.getAssetBundle("quest").LoadAsset(ASSETBUNDLE_NAME);

        cCircle.nId             = _createId();
        cCircle.eState          = E_STATE.STOP;
        cCircle.nCircleIdx      = nCircleNum;
        cCircle.fCircleAngle    = 0.0f;
        cCircle.goCircle        = (GameObject)GameObject.Instantiate(oAss);
        // Slot n uses the sprite named Battle_Circle_0 plus n + 1, so slot 0 loads
        // Battle_Circle_01.png.
        cCircle.goCircle.transform.Find(OBJ_NAME_BASE).GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Quest", ASSET_NAME_BASE + (nCircleNum + 1) + ".png");
        cCircle.goTrail         = cCircle.goCircle.transform.Find(OBJ_NAME_TRAIL).gameObject;
        cCircle.goHitEffect     = cCircle.goCircle.transform.Find(OBJ_NAME_ANIM).gameObject;
        cCircle.goHitEffect.SetActive(false);
        cCircle.goCircle.transform.SetParent( GameObject.Find( "Battle_UI/PlayerArea/CircleArea" ).transform );
        cCircle.goSymbol        = cCircle.goCircle.transform.Find(OBJ_NAME_SYMBOL).gameObject;
        cCircle.cLBattleSymbol  = cLBattleSymbol;

        // A null record is replaced so that update and drawBattleCircle can always read and write
        // SYMBOL, VOLUME and SPEED; the default takes this circle's ID.
        if (cCircle.cLBattleSymbol == null)
        {
            cCircle.cLBattleSymbol = new L_TEMP_BATTLE_SYMBOL();
            cCircle.cLBattleSymbol.CIRCLE_ID = cCircle.nId;
        }

        cCircle.goCircle.transform.localPosition    = BASE_POS_CIRCLE + OFFSET_POS_CIRCLE * (float)cCircle.nCircleIdx;
        cCircle.goCircle.transform.localScale       = Vector3.one;
        // The delegate puts any child named Particle System on sorting layer FG at order 0, and it
        // returns true for every object.
        MC_Master.setMaterial_Shader(cCircle.goCircle, 9, delegate(GameObject go)
            {
                if ("Particle System" == go.name)
                {
                    go.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = "FG";
                    go.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 0;
                }

                return true;
            }
        );

        // Circles stay hidden and stopped until drawBattleCircle.
        cCircle.goCircle.SetActive(false);
        cCircle.goHitEffect.SetActive(false);

        listCircle.Add(cCircle);

        SingletonMono<ResourceMng>.getInstance.unload(ASSETBUNDLE_NAME);
	}

    //==============================================================================
    // @brief 更新
    //==============================================================================
    public void update()
	{
        // Outside the battle phase nothing moves, so angles and effects hold where they are.
        if (!cQuest.isBattlePhase())
        {
            return;
        }

		foreach (Circle cCircle in listCircle)
		{
            switch (cCircle.eState)
            {
                //--------------------------------------
                // ぐるぐるーん
                //--------------------------------------
                case E_STATE.ROT:
                    // Adds this circle's per-frame SPEED and wraps into [0, 360); for example 357
                    // + 6 gives 3.
                    cCircle.fCircleAngle            = (cCircle.fCircleAngle + cCircle.cLBattleSymbol.SPEED) % 360.0f;
                    // The trail turns by the negative angle, and the symbol is moved to the
                    // trail's SymbolPos child each frame so it rides along the circle.
                    cCircle.goTrail.transform.localRotation = Quaternion.Euler(0, 0, -cCircle.fCircleAngle);
                    cCircle.goSymbol.transform.position     = cCircle.goTrail.transform.Find(OBJ_NAME_SYMBOLPOS).position;
                    // アニメーション再生
                    if (!cCircle.goHitEffect.activeInHierarchy && 330.0f < cCircle.fCircleAngle)
                    {
                        // Shown once the angle passes 330, the last 30 degrees before the wrap to
                        // 0.
                        cCircle.goHitEffect.SetActive(true);
                    }
                    if (cCircle.goHitEffect.activeInHierarchy)
					{
                        // Hidden after its animation has played through (normalizedTime 1 or
                        // more), or at the latest when the next lap enters 270 to 330, so it can
                        // fire again each lap.
                        if (1 <= cCircle.goHitEffect.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime ||
                            270 < cCircle.fCircleAngle && cCircle.fCircleAngle < 330)
						{
                            cCircle.goHitEffect.SetActive(false);
						}
					}
                    break;

                //---------------------------
                // ぐるぐるストップ！
                //---------------------------
                case E_STATE.STOP:
                // A stopped circle keeps its angle so that stopRot grades it and the next draw
                // resumes from it.
                break;
            }
		}
	}

    //==============================================================================
    // @brief   円情報の取得
    //==============================================================================
    public L_TEMP_BATTLE_SYMBOL getSymbolData(int nIdx)
	{
        // nIdx is the slot index 0 to 2 in creation order.
        return( listCircle[nIdx].cLBattleSymbol );
	}

    //==============================================================================
    // @brief   円の描画
    //==============================================================================
    public void drawBattleCircle()
	{
		foreach (Circle cCircle in listCircle)
		{
            // Each draw gives a new symbol, size and speed. The angle is not reset, so rotation
            // resumes from the previous stop.
            cCircle.cLBattleSymbol.SYMBOL   = cQuest.getBonusSymbol();
            cCircle.cLBattleSymbol.VOLUME   = cQuest.getBonusVolume();
            cCircle.cLBattleSymbol.SPEED    = Random.Range(fRotSpeedMin, fRotSpeedMax );

            cCircle.goSymbol.transform.position = cCircle.goTrail.transform.Find(OBJ_NAME_SYMBOLPOS).position;

            // The sprite name is SP_NAME_SYMBOL + symbol name + size suffix; for example SYMBOL 1
            // and VOLUME 2 give Battle_CircleSymbol_Root_Note_SS.png.
            cCircle.goSymbol.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.
                getSprite("MC_SP_Quest"
                , SP_NAME_SYMBOL + JUST_BEAT_SYMBOL[cCircle.cLBattleSymbol.SYMBOL] + SP_NAME_SYMBOL_VOLUME[cCircle.cLBattleSymbol.VOLUME] + ".png");

            cCircle.goSymbol.GetComponent<Image>().SetNativeSize();
            cCircle.eState          = E_STATE.ROT;
            cCircle.goCircle.SetActive(true);
		}

        // Starts a new round: the GREAT count restarts, and the quick-time check sees 1.0 until
        // setQuickTime stores a real selection time.
        nPerfectCount = 0;
        fSetCardTime = 1.0f;
	}

    //==============================================================================
    // @brief   円の非表示
    //==============================================================================
    public void hideBattleCircle()
    {
		foreach (Circle cCircle in listCircle)
		{
            cCircle.goCircle.SetActive(false);
		}
    }

    //==============================================================================
    // @brief   円の回転を止める
    //==============================================================================
    public void stopBattleCircle()
    {
		// Stops every circle without grading, so unlike stopRot there is no sound, no effect and
		// no change to nJustLv.
		foreach (Circle cCircle in listCircle)
		{
            if (cCircle.eState == E_STATE.STOP)
            {
                continue;
            }
            cCircle.eState      = E_STATE.STOP;
		}
    }

    //==============================================================================
    // @brief   ワールド座標を取得
    //==============================================================================
    public Vector3 getWorldPos(int nAttackPoint)
	{
        // nAttackPoint is used as the slot index into listCircle.
        return( listCircle[nAttackPoint].goCircle.transform.position );
	}

    //==============================================================================
    // @brief   クイックタイム用（カードを選択した時間をセットする）
    //==============================================================================
    public void setQuickTime(float fTime)
	{
        // Read by getSkillBonus and getAtkBonus; a value below MC_QuestDef.CIRCLE_QUICK_TIME earns
        // the quick bonus.
        fSetCardTime = fTime;
	}

    //==============================================================================
    // @brief   円の回転を止める
    //==============================================================================
    public void stopRot(int nIdx)
	{
        Circle              cCircle = listCircle[nIdx];
        UnityEngine.Object  oAss;
        GameObject          goObj;
        AssetBundle         cBundle;
        float               fAngle;

        cBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("battle_prefabs");
        // The state is set first so update stops moving the angle that is graded below.
        cCircle.eState  = E_STATE.STOP;

        //------------------------------------------
        // ジャストビートかどうかをチェック
        //------------------------------------------
        fAngle = cCircle.fCircleAngle;
        // Folds the angle into a distance from 0 in either direction, from 0 to 180: 350 becomes
        // 10, and 100 stays 100.
        if (180 < cCircle.fCircleAngle)
        {
            fAngle = (360.0f - fAngle);
       }

        // The first threshold not above the distance wins. At 10 degrees, entries 150 down to 20
        // fail and 0 matches, giving level 7, GREAT; the 0 threshold catches any non-negative
        // distance.
        for (int i = 0; i < JUST_BEAT_MAX; ++i)
        {
            if (JUST_BEAT_INFO[i].fDir <= fAngle)
            {
                cCircle.nJustLv = i;
                break;
            }
        }

        // The sound enum is offset by the level, so E_BATTLE_SE must hold consecutive entries
        // starting at S_ATTACKER_LV_0, one per JUST_BEAT_INFO level.
        cQuest.playBattleSE((MC_QuestDef.E_BATTLE_SE)((int)MC_QuestDef.E_BATTLE_SE.S_ATTACKER_LV_0 + (int)JUST_BEAT_INFO[cCircle.nJustLv].nLv));

        //------------------------------------------
        // 演出を表示
        //------------------------------------------
        if (0 < (int)JUST_BEAT_INFO[cCircle.nJustLv].eJust)
        {
            // Gauge effect named by the grade, placed 150 units above the circle centre, scaled by
            // fGraohucScaleGap and destroyed after 2 seconds.
            oAss    = cBundle.LoadAsset(JUST_BEAT_EFFECT[(int)JUST_BEAT_INFO[cCircle.nJustLv].eJust][0]);
            goObj   = (GameObject)GameObject.Instantiate(oAss);
            goObj.transform.localScale  = new Vector3(cQuest.fGraohucScaleGap, cQuest.fGraohucScaleGap, cQuest.fGraohucScaleGap);
            goObj.transform.SetParent(cCircle.goCircle.transform);
            goObj.transform.localPosition   = new Vector3(0.0f, 150.0f, 0.0f);

            // This pass and the shader pass both put every object with a Renderer on sorting layer
            // FG, so the effect draws on that layer.
            MC_Master.actAllGameObject(goObj, delegate(GameObject go)
                {
                    if (go.GetComponent<Renderer>())
                    {
                        go.GetComponent<Renderer>().sortingLayerName = "FG";
                    }

                    return;
                }
                ,true
            );

            MC_Master.setMaterial_Shader(goObj, 9, delegate(GameObject go)
                {
                    if (go.GetComponent<Renderer>())
                    {
                        go.GetComponent<Renderer>().sortingLayerName = "FG";
                    }

                    return true;
                }
            );
            GameObject.Destroy(goObj, 2.0f);

            // Burst effect named by symbol plus size suffix, for example Star_M for a NICE stop on
            // symbol 0; it is centred on the circle and destroyed after 1 second.
            oAss    = cBundle.LoadAsset(JUST_BEAT_SYMBOL[cCircle.cLBattleSymbol.SYMBOL] + JUST_BEAT_EFFECT[(int)JUST_BEAT_INFO[cCircle.nJustLv].eJust][1]);
            goObj   = (GameObject)GameObject.Instantiate(oAss);
            goObj.transform.localScale  = new Vector3(cQuest.fGraohucScaleGap, cQuest.fGraohucScaleGap, cQuest.fGraohucScaleGap);
            goObj.transform.SetParent(cCircle.goCircle.transform);
            goObj.transform.localPosition = Vector3.zero;
            MC_Master.setMaterial_Shader(goObj, 9, delegate(GameObject go)
                {
                    if (go.GetComponent<Renderer>())
                    {
                        go.GetComponent<Renderer>().sortingLayerName = "FG";
                    }

                    return true;
                }
            );

            GameObject.Destroy(goObj, 1.0f);

            //------------------------------------------
            // パーフェクトを表示
            //------------------------------------------
            if (E_JUST_BEAT.GREAT == JUST_BEAT_INFO[cCircle.nJustLv].eJust)
            {
                nPerfectCount++;
                // Plays the perfect telop and sound when the count reaches CIRCLE_NUM, and again
                // on each further GREAT stop in the same round.
                if (MC_QuestDef.CIRCLE_NUM <= nPerfectCount)
                {
                    cQuest.cTelop.play(MC_Telop.E_TELOP.BATTLE_PARFECT, string.Empty);
                    cQuest.playBattleSE(MC_QuestDef.E_BATTLE_SE.S_PERFECT);
                }
            }
        }

        listCircle[nIdx] = cCircle;
    }

    //==============================================================================
    // @brief   スキル発動時のボーナスを取得
    //==============================================================================
    public int getSkillBonus(int nIdx)
	{
        int         nValue  = 0;

        float fBaseBonus;  // 基本加算値
        float percent;     // パーセンテージ(速度ボーナスとPERFECTボーナスが加算されていく)
        int   perfectbonus;

        Circle cCircle = listCircle[nIdx];

        // The base value grows with grade: the min setting plus ceil(pitch * level).
        fBaseBonus  = nBaseSkillPointBonusMin + Mathf.CeilToInt(circleBonusPitch * cCircle.nJustLv);
        percent     = 0;

        // シンボルボーナス
        if (cCircle.cLBattleSymbol.SYMBOL == 0)
        {
            // Only symbol 0 adds the percentage for its size from CIRCLE_SYMBOL_BONUS.
            percent += MC_QuestDef.CIRCLE_SYMBOL_BONUS[cCircle.cLBattleSymbol.VOLUME];
        }
        // クイックタイム
        if (fSetCardTime < MC_QuestDef.CIRCLE_QUICK_TIME)
        {
            percent += MC_QuestDef.CIRCLE_QUICK_BONUS;
        }

        if (MC_QuestDef.CIRCLE_NUM <= nPerfectCount)
        {
            // Read fresh on each call; a missing or non-numeric setting adds 0.
            int.TryParse(Singleton<MC_CommonSetting>.getInstance.Get("BATTLE_PERFECT_BONUS_VALUE", new string[0]), out perfectbonus);
            percent += perfectbonus;
        }

        // percent scales the base and the result is truncated: a base of 31 with percent 20 gives
        // 31 + 6.2, which becomes 37.
        nValue = (int)(fBaseBonus + (fBaseBonus * percent / 100));

        // デバッグメニュー
        if (cQuest.bDebugMode[2])
        {
            // Debug flag 2 adds a flat 200 after scaling.
            nValue += 200;
        }
        
        return nValue;
	}

    //==============================================================================
    // @brief   攻撃時のボーナスを取得
    //==============================================================================
    public int getAtkBonus(int nIdx, int nBaseValue)
	{
        int         nValue  = 0;
        float       fBaseBonus;
        float       percent;
        int         perfectbonus;

        Circle cCircle = listCircle[nIdx];
        // percent here holds an amount: nBaseValue scaled by the size bonus for any symbol and
        // rounded up, so 200 at 10 gives 20.
        percent = Mathf.CeilToInt(nBaseValue * (MC_QuestDef.CIRCLE_SYMBOL_BONUS[cCircle.cLBattleSymbol.VOLUME] / 100.0f));

        // ボーナス計算
        fBaseBonus  = Mathf.CeilToInt(statusBonusPitch * cCircle.nJustLv);

        // クイックタイム
        if (fSetCardTime < MC_QuestDef.CIRCLE_QUICK_TIME)
        {
            fBaseBonus += MC_QuestDef.CIRCLE_QUICK_BONUS;
        }

        if (MC_QuestDef.CIRCLE_NUM <= nPerfectCount)
        {
            // Read fresh on each call; a missing or non-numeric setting adds 0.
            int.TryParse(Singleton<MC_CommonSetting>.getInstance.Get("BATTLE_PERFECT_BONUS_VALUE", new string[0]), out perfectbonus);
            fBaseBonus += perfectbonus;
        }
    
        // fBaseBonus is a percentage made of the grade share plus the quick and perfect bonuses.
        // Example: level 3 with a pitch of about 14.29 gives ceil(42.86) = 43, so an amount of 20
        // becomes 20 + 8.6, truncated to 28.
        nValue = (int)(percent + (percent * fBaseBonus / 100));

        return nValue;
	}


    //==============================================================================
    // @brief   攻撃時のボーナスを取得
    //==============================================================================
    public int getAtkBoost(int nIdx, int nAtk)
	{
        int         nValue  = 0;
        float fBaseBonus;

        Circle cCircle = listCircle[nIdx];
        // A percentage that rises from the min setting by fAtkBonusPitch per level. The method
        // returns only that share of nAtk: min 5, pitch 2 and level 4 give 13 percent, and nAtk
        // 250 yields ceil(32.5) = 33.
        fBaseBonus  = nBaseAtkPointBonusMin + Mathf.CeilToInt(fAtkBonusPitch * cCircle.nJustLv);
        nValue      = Mathf.CeilToInt(nAtk * fBaseBonus / 100);

        return nValue;
	}
};
