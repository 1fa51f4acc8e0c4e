/*
 * Manages the PvP start and finish telop prefabs: it instantiates them from asset bundles, keeps
 * them hidden until played, and turns them off again once their animation ends. TELOP_INFO maps
 * each E_TELOP value to a bundle path, an asset name and flags, and dicTelop holds the loaded
 * instances keyed by that asset name. The usual order is setup to create the holder object, load
 * or loadAll, then setParent to attach the instances to it. After that, play, stop, pouse and the
 * isPlay and isAnimComplete checks drive each telop, and update must run every frame so finished
 * telops are hidden. release destroys every loaded instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class MC_PvpTelop
{
    //===============================================================================
    //! サブクラス
    //===============================================================================
    private class Telop //テロップ
    {
        /// <summary>
        /// Created inactive by load, so a telop only shows after play activates it.
        /// </summary>
        public GameObject goTelop; //!< テロップゲームオブジェクト.
        /// <summary>
        /// Set from the first object handed to the setMaterial_Shader callback that has an
        /// Animator. It stays null if none does, and pouse and isAnimComplete(eTelop) then fail on
        /// it.
        /// </summary>
        public Animator anim; //!< テロップゲームオブジェクトのアニメーション情報.
        public string sPath; //!<テロップのパス
        /// <summary>
        /// Kept so setParent can look its flags up in TELOP_INFO again.
        /// </summary>
        public E_TELOP eTelop; //!<テロップ
    }

    private class TelopInfo
    {
        public string sFilePath = string.Empty; //ファイルパス
        public string sFileName = string.Empty; //ファイル名

        /// <summary>
        /// When true, load adds MC_QuestAnimEvent to the object that holds the Animator.
        /// </summary>
        public bool bAnimEvent = false; //アニメーションイベント
        /// <summary>
        /// When true, setParent resets the local scale to 1, overriding the fixed scale that load
        /// applies.
        /// </summary>
        public bool bScaleOne = false; //スケール1を設定するか

        //! コンストラクタ.
        public TelopInfo(string sFilePath, string sFileName, bool bAnimEvent, bool bScaleOne)
        {
            this.sFilePath = sFilePath;
            this.sFileName = sFileName;
            this.bAnimEvent = bAnimEvent;
            this.bScaleOne = bScaleOne;
        }
    }
    /// <summary>
    /// Indexed by casting an E_TELOP to int, so the entries must stay in enum order and the array
    /// needs exactly MAX entries. The NONE entry has an empty name and is never loaded.
    /// </summary>
    private TelopInfo[] TELOP_INFO = new TelopInfo[(int)MC_PvpTelop.E_TELOP.MAX]
    {
        new TelopInfo(string.Empty,string.Empty,false,false),
        new TelopInfo("pvp","Cutin_PvpStart",false,true),
        new TelopInfo("pvp","Cutin_PvpFinish",false,true),
    };

    //! テロップデータ.
    private Dictionary<string, Telop> dicTelop;

    //===============================================================================
    //! Public変数
    //===============================================================================
    public GameObject goParent = null; //!< テロップ保持用ゲームオブジェクト.
    /// <summary>
    /// Set by play and reset to NONE by update when any active telop finishes. release leaves it
    /// unchanged.
    /// </summary>
    public E_TELOP ePlayTelop = E_TELOP.NONE; //!< 再生中テロップ.

    //===============================================================================
    //! Private変数
    //===============================================================================
    private float fSpd_Play = 1.0f; //!< 再生スピード.

    //=====================================================================================
    //! テロップ共通定義.
    //=====================================================================================
    public enum E_TELOP
    {
        NONE = 0,
        START,
        FINISH,

        MAX
    }

    //! コンストラクタ.
    public MC_PvpTelop()
    {
        dicTelop = new Dictionary<string, Telop>();
        ePlayTelop = E_TELOP.NONE;
        fSpd_Play = 1.0f;
    }

    //! デストラクタ.
    ~MC_PvpTelop()
    {
    }

    //! 再生スピード切替.
    public void switchBattleSpeed(float fSpeed)
    {
        // Only read by play, so a telop already running keeps its old speed. For example,
        // switchBattleSpeed(2) makes the next play run its animation at 2.0.
        fSpd_Play = 1.0f * fSpeed;
    }

    /** テロップ初期化
    @param goParent 親ゲームオブジェクト
    @retval なし */
    public void setup(GameObject goParent)
    {
        this.goParent = GX_ugUtility.createGo("Telop", goParent);
    }

    /** テロップの開放
    @param なし
    @retval なし */
    public void release()
    {
        // Entries are cleared after the loop because a Dictionary must not change while it is
        // being enumerated.
        foreach (KeyValuePair<string, Telop> data in dicTelop)
        {
            if (data.Value.goTelop)
            {
                Object.Destroy(data.Value.goTelop);
                data.Value.goTelop = null;
            }
            data.Value.anim = null;
        }
        dicTelop.Clear();
    }

    /** 更新処理
    @param なし
    @retval なし */
    public void update()
    {
        foreach (KeyValuePair<string, Telop> data in dicTelop)
        {
            // Each loaded telop must still have goTelop and anim, or this check fails.
            if (data.Value.goTelop.activeInHierarchy)
            {
                // Normalized time 1.0 on layer 0 means one full pass of the current state, so the
                // telop is hidden at that point.
                if (1.0f <= data.Value.anim.GetCurrentAnimatorStateInfo(0).normalizedTime)
                {
                    data.Value.goTelop.SetActive(false);
                    ePlayTelop = E_TELOP.NONE;
                }
            }
        }
    }

    /** テロップオブジェクトの親をテロップ保持用ゲームオブジェクトに設定
    @param なし
    @retval なし */
    public void setParent()
    {
        foreach (KeyValuePair<string, Telop> data in dicTelop)
        {
            data.Value.goTelop.transform.SetParent(goParent.transform);
            // Needs setup to have run first so goParent exists. Telops loaded after this call are
            // not reparented until it runs again.
            if (TELOP_INFO[(int)(data.Value.eTelop)].bScaleOne)
            {
                data.Value.goTelop.transform.localScale = Vector3.one;
            }
        }
    }

    /** 指定したテロップを読み込む
    @param なし
    @retval なし */
    public void load(E_TELOP eTelop)
    {
        // NONE has no asset, so loadAll skips it here.
        if (eTelop == E_TELOP.NONE) return;

        string sFileName = TELOP_INFO[(int)eTelop].sFileName;
        string sPath = TELOP_INFO[(int)eTelop].sFilePath;

        Telop _telop = new Telop();
        _telop.sPath = sPath;
        _telop.eTelop = eTelop;
        // The asset bundle for sPath must already be available through AssetBundleMng.
        _telop.goTelop = (GameObject)Object.Instantiate(Singleton<AssetBundleMng>.getInstance.getAssetBundle(sPath).LoadAsset(sFileName));
        _telop.goTelop.transform.localScale = new Vector3(0.457746f, 0.457746f, 0.457746f);
        // The callback puts particle and sprite renderers on the "TELOP" sorting layer and takes
        // the Animator for _telop.
        MC_Master.setMaterial_Shader(_telop.goTelop, 9, delegate(GameObject go)
        {
            if (null != go.GetComponent<ParticleSystem>())
            {
                go.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = "TELOP";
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
                        // Both shown telops have bAnimEvent false, so this only applies if a new
                        // entry turns it on.
                        go.AddComponent<MC_QuestAnimEvent>();
                    }
                }
            }

            return true;
        });
        _telop.goTelop.SetActive(false);

        // Dictionary.Add throws on a duplicate key, so loading the same telop twice without delete
        // raises an exception.
        dicTelop.Add(sFileName, _telop);
    }

    /** 全テロップを読み込む
    @param なし
    @retval なし */
    public void loadAll()
    {
        for (int i = 0; i < (int)E_TELOP.MAX; i++)
        {
            load((E_TELOP)i);
        }
    }

    /** 個別テロップを削除する
    @param なし
    @retval なし */
    public void delete(E_TELOP eTelop)
    {
        // Reading the table before the NONE check is harmless because index 0 exists.
        string sFileName = TELOP_INFO[(int)eTelop].sFileName;

        if (eTelop == E_TELOP.NONE) return;

        Telop _telop;
        if (dicTelop.TryGetValue(sFileName, out _telop) && _telop.goTelop)
        {
            Object.Destroy(_telop.goTelop);
            _telop.goTelop = null;
        }
        // Runs even when the key is missing; Remove then just returns false.
        dicTelop.Remove(sFileName);
    }

    /** テロップ再生
    @param なし
    @retval なし */
    public void play(E_TELOP eTelop)
    {
        string sFileName = TELOP_INFO[(int)eTelop].sFileName;

        if (eTelop == E_TELOP.NONE) return;

        ePlayTelop = eTelop;
        // The indexer throws KeyNotFoundException if this telop was not loaded.
        dicTelop[sFileName].goTelop.SetActive(true);
        if (dicTelop[sFileName].anim)
        {
            // Restores the current speed, which also resumes a telop halted by pouse.
            dicTelop[sFileName].anim.speed = fSpd_Play;
        }
    }

    /** テロップ再生
    @param なし
    @retval なし */
    public void play(E_TELOP eTelop, string sSpPath, Sprite sp)
    {
        string sFileName = TELOP_INFO[(int)eTelop].sFileName;

        if (eTelop == E_TELOP.NONE) return;

        ePlayTelop = eTelop;
        dicTelop[sFileName].goTelop.SetActive(true);
        // sSpPath is a child path under the telop root, and that child must carry a
        // SpriteRenderer.
        dicTelop[sFileName].goTelop.transform.Find(sSpPath).GetComponent<SpriteRenderer>().sprite = sp;
        if (dicTelop[sFileName].anim)
        {
            dicTelop[sFileName].anim.speed = fSpd_Play;
        }
    }

    /** テロップ停止
    @param なし
    @retval なし */
    public void stop(E_TELOP eTelop)
    {
        string sFileName = TELOP_INFO[(int)eTelop].sFileName;

        if (eTelop == E_TELOP.NONE) return;

        // Leaves ePlayTelop as it was.
        dicTelop[sFileName].goTelop.SetActive(false);
    }

    /** テロップ一時停止
    @param なし
    @retval なし */
    public void pouse(E_TELOP eTelop)
    {
        string sFileName = TELOP_INFO[(int)eTelop].sFileName;

        if (eTelop == E_TELOP.NONE) return;

        // Freezes the animation but keeps the object active, so isPlay still returns true.
        dicTelop[sFileName].anim.speed = 0.0f;
    }

    /** テロップ再生中かどうか
    @param なし
    @retval テロップ再生状態 */
    public bool isPlay(E_TELOP eTelop)
    {
        string sFileName = TELOP_INFO[(int)eTelop].sFileName;

        if (eTelop == E_TELOP.NONE) return false;

        return dicTelop[sFileName].goTelop.activeInHierarchy;
    }

    /** 全テロップのアニメーション完了判定
    @param なし
    @retval アニメーション完了状態 */
    public bool isAnimComplete()
    {
        // Returns true when no telop is active, and also when none are loaded.
        foreach (KeyValuePair<string, Telop> data in dicTelop)
        {
            if (data.Value.goTelop.activeInHierarchy)
            {
                return false;
            }
        }
        return true;
    }

    /** 指定テロップのアニメーション完了判定
    @param なし
    @retval アニメーション完了状態 */
    public bool isAnimComplete(E_TELOP eTelop)
    {
        string sFileName = TELOP_INFO[(int)eTelop].sFileName;

        // Telops that are NONE or not loaded count as complete, so callers waiting on them do not
        // block.
        if (eTelop == E_TELOP.NONE || !dicTelop.ContainsKey(sFileName))
        {
            return true;
        }

        // Reads the Animator directly, so a stopped telop reports whatever point its animation had
        // reached.
        return 1.0f <= dicTelop[sFileName].anim.GetCurrentAnimatorStateInfo(0).normalizedTime;
    }

    /** テロップのID
    @param なし
    @retval テロップのID */
    public E_TELOP getTelopID()
    {
        return ePlayTelop;
    }

    /** テロップ位置設定
    @param テロップ位置 */
    public void setPos(E_TELOP eTelop, Vector3 vecPos)
    {
        string sFileName = TELOP_INFO[(int)eTelop].sFileName;

        if (eTelop == E_TELOP.NONE || !dicTelop.ContainsKey(sFileName))
        {
            return;
        }

        // Sets a local position, so it depends on the parent set by setParent.
        dicTelop[sFileName].goTelop.transform.localPosition = vecPos;
    }
}
