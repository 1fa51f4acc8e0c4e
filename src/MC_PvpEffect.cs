/*
 * Plays master-defined PvP attack effects that fly from one start point to one or more targets and
 * then trigger a character action. create looks up every M_EFFECT row whose EFFECT_NAME matches
 * the key, instantiates the start, move and end prefabs inactive under the parent made by setup,
 * and queues an EffectInfo. update must be called every frame: it steps each queued effect through
 * INIT, MOVE, ACTION and END, driving positions and waits from Time.time and the durations held by
 * PvpCardBattle. isAnimComplete reports true once every queued effect has finished its END wait
 * and been dropped from the list.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class MC_PvpEffect
{
    // CardBattleクラス
    private PvpCardBattle cCardBattle;
    // エフェクト管理用
    public enum E_STATE
    {
        /// <summary>
        /// The integer values (START 1, MOVE 2, END 3, ACTION 4) are also matched against
        /// M_EFFECT.EFFECT_ORDER in create, so a row's order decides which prefab slot it fills.
        /// </summary>
        INIT,   // 初期化前
        START,  // 発射前
        MOVE,   // 移動中
        END,    // 到達後
        /// <summary>
        /// Although declared after END, ACTION runs before END in update; END is the final wait
        /// before the entry is removed.
        /// </summary>
        ACTION, // キャラアクション
        MAX
    }
    // エフェクト情報
    private class EffectInfo
    {
        // ターゲット数
        public int nTargetCount;
        // 状態
        public E_STATE eState;
        // 状態切り替え時の時間用変数
        public float fEndTime;
        // エフェクトのGameObject
        public GameObject goEffectStart;
        // エフェクトのGameObject
        public List<GameObject> listEffectMove;
        // エフェクトのGameObject
        public List<GameObject> listEffectEnd;
        // サウンド管理
        public bool bPlaySE;                // bool値
        public string sEffectStartSE;       // 開始時のサウンド
        public string sEffectMoveSE;        // 移動時のサウンド
        public string sEffectEndSE;         // 消滅時のサウンド
        // 開始位置、終了地点
        public Vector3 vecPosSt;
        /// <summary>
        /// Current position of each target's move effect; it starts at vecPosSt, and only x and y
        /// are rewritten during MOVE, so z keeps the start value.
        /// </summary>
        public List<Vector3> listPos;
        /// <summary>
        /// One end position per target, copied from the list given to create, so its count equals
        /// nTargetCount.
        /// </summary>
        public List<Vector3> listPosEd;
        // ゆれる系は今のところ各カードに対して１つなので・・・
        public GameObject goShake;

        // 行動させるコールバック
        public OnCharaAction onAction;
        // 攻撃作成するキャラ（Grupオブジェクト）
        public MC_PvpDeckGroup group;
    }
    // エフェクトクラスを持たせておく
    private List<EffectInfo> listEffect;
    // エフェクト生成先
    private GameObject goParent;

    // パレットＮＯからエフェクト取得・・・で重複とかしないように・・・
    private List<M_EFFECT> list_mEffect;


    // 行動させるコールバック
    public delegate void OnCharaAction(MC_PvpDeckGroup group);

    // ファイナライザ
    ~MC_PvpEffect()
    {
        // The finalizer only empties and drops both lists; GameObjects still referenced by pending
        // effects are not destroyed here.
        this.listEffect.Clear();
        this.listEffect = null;

        this.list_mEffect.Clear();
        this.list_mEffect = null;
    }

    // コンストラクタ
    public MC_PvpEffect(PvpCardBattle cCardBattle)
    {
        this.listEffect = new List<EffectInfo>();
        this.cCardBattle = cCardBattle;

        // エフェクトマスタ読み込んで検索しやすく
        this.list_mEffect = Singleton<MC_LocalData>.getInstance.loadData<M_EFFECT>(null);
    }

    // セットアップ
    public void setup(GameObject goParent)
    {
        // Every clone made by create is parented to this "Effect" object, so setup has to run
        // before the first create.
        this.goParent = GX_ugUtility.createGo("Effect", goParent);
    }

    // 更新
    public void update()
    {
        // エフェクトを更新
        if (this.listEffect == null || this.listEffect.Count == 0)
        {
            // Nothing is queued, which is also the state isAnimComplete treats as finished.
            return;
        }
        // The count is re-read on every pass because the END case removes an entry from this list
        // and then returns at once.
        for (int nLoop1 = 0; nLoop1 < this.listEffect.Count; ++nLoop1)
        {
            EffectInfo info = this.listEffect[nLoop1];
            switch (info.eState)
            {
                // INIT takes one of three paths depending on which prefabs the master rows
                // provided: a start prefab, or failing that move prefabs, leads to MOVE; with
                // neither, the end prefabs are shown at the targets immediately and the entry
                // jumps to ACTION.
                case E_STATE.INIT:
                    // 終了時間にとりあえず設定
                    info.fEndTime = Time.time;

                    // 開始コンポネントがあるときは発射エフェクト再生
                    if (this.listEffect[nLoop1].goEffectStart != null)
                    {
                        info.goEffectStart.SetActive(true);
                        // The start effect is destroyed after fTimeEffectMove seconds, the same
                        // length as the flight it launches.
                        GameObject.Destroy(info.goEffectStart, this.cCardBattle.fTimeEffectMove);

                        // When bPlaySE is set, the start and move sounds both play in this same
                        // frame.
                        if(info.bPlaySE == true)
                        {
                            // サウンド
                            Singleton<MC_Sound>.getInstance.loadPlaySE(info.sEffectStartSE);
                        }

                        // ロックオンエフェクトを表示
                        for (int nLoop2 = 0; nLoop2 < info.nTargetCount; ++nLoop2)
                        {
                            info.listEffectMove[nLoop2].SetActive(true);
                        }

                        if (info.bPlaySE == true)
                        {
                            // サウンド
                            Singleton<MC_Sound>.getInstance.loadPlaySE(info.sEffectMoveSE);
                        }

                        // 移動中へ
                        info.eState = E_STATE.MOVE;
                    }
                    // 開始コンポネントが無いときは移動エフェクトがあるか
                    else if (this.listEffect[nLoop1].listEffectMove != null && 0 < this.listEffect[nLoop1].listEffectMove.Count)
                    {
                        // ロックオンエフェクトを表示
                        for (int nLoop2 = 0; nLoop2 < info.nTargetCount; ++nLoop2)
                        {
                            // This path also tolerates a null slot in listEffectMove.
                            if (info.listEffectMove[nLoop2] != null)
                            {
                                info.listEffectMove[nLoop2].SetActive(true);
                            }
                        }

                        if (info.bPlaySE == true)
                        {
                            // サウンド
                            Singleton<MC_Sound>.getInstance.loadPlaySE(info.sEffectMoveSE);
                        }

                        // 移動中へ
                        info.eState = E_STATE.MOVE;
                    }
                    else
                    {
                        // Without a move stage, fEndTime keeps the INIT time, so the END wait is
                        // measured from the moment the end effects appeared.
                        for (int nLoop2 = 0; nLoop2 < info.nTargetCount; ++nLoop2)
                        {
                            // エフェクト終了側があるときは表示
                            if (info.listEffectEnd != null && info.listEffectEnd[nLoop2] != null)
                            {
                                info.listEffectEnd[nLoop2].SetActive(true);

                                if (info.bPlaySE == true)
                                {
                                    // サウンド
                                    Singleton<MC_Sound>.getInstance.loadPlaySE(info.sEffectEndSE);
                                }

                                // End effects are destroyed after fTimeEffectMove seconds, so they
                                // outlive the END wait only by the frames spent in ACTION.
                                GameObject.Destroy(info.listEffectEnd[nLoop2], this.cCardBattle.fTimeEffectMove);
                            }
                        }
                        // アクション状態へ移行
                        info.eState = E_STATE.ACTION;
                    }
                    break;
                // Progress is elapsed time divided by fTimeEffectMove: with fTimeEffectMove 0.5
                // and 0.25 s since INIT, fValue2 is 0.5.
                case E_STATE.MOVE:
                    // 経過時間からポイント位置を計算
                    float fValue2 = (Time.time - info.fEndTime) / this.cCardBattle.fTimeEffectMove;
                    // エフェクトコンポネントが移動中の時
                    for (int nLoop2 = 0; nLoop2 < info.nTargetCount; ++nLoop2)
                    {
                        // x passes the start as the middle control value and y passes the end, so
                        // the two axes are driven with different control points and the path need
                        // not be a straight line.
                        info.listPos[nLoop2] = MC_Master.setVector(
                            MC_Math.getBezPoint(info.vecPosSt.x, info.vecPosSt.x, info.listPosEd[nLoop2].x, fValue2),
                            MC_Math.getBezPoint(info.vecPosSt.y, info.listPosEd[nLoop2].y, info.listPosEd[nLoop2].y, fValue2),
                            info.listPos[nLoop2].z);
                        // エフェクトを移動
                        info.listEffectMove[nLoop2].transform.position = info.listPos[nLoop2];
                    }
                    // 位置に着いたら
                    if (this.cCardBattle.fTimeRatioMax <= fValue2)
                    {
                        // ロックオンエフェクトを非表示にして
                        for (int nLoop2 = 0; nLoop2 < info.nTargetCount; ++nLoop2)
                        {
                            // Every index of listEffectMove holds its own clone, one per target.
                            info.listEffectMove[nLoop2].SetActive(false);
                            // The move clone is removed as soon as its target is reached.
                            GameObject.Destroy(info.listEffectMove[nLoop2]);

                            // エフェクト終了側になるときは表示
                            if (info.listEffectEnd != null && info.listEffectEnd[nLoop2] != null)
                            {
                                // The end effect for the same index appears at its target in the
                                // frame the move effect is destroyed.
                                info.listEffectEnd[nLoop2].SetActive(true);

                                if (info.bPlaySE == true)
                                {
                                    // サウンド
                                    Singleton<MC_Sound>.getInstance.loadPlaySE(info.sEffectEndSE);
                                }

                                GameObject.Destroy(info.listEffectEnd[nLoop2], this.cCardBattle.fTimeEffectMove);
                            }
                        }

                        // 経過時間をセットしておく
                        info.fEndTime = Time.time;

                        // アクションへ移行
                        info.eState = E_STATE.ACTION;
                    }
                    // Until fValue2 reaches fTimeRatioMax the entry stays in MOVE and is
                    // re-positioned on every call.
                    break;
                // ACTION lasts a single update call: it starts the shake, fires the callback, and
                // then moves on to END.
                case E_STATE.ACTION:
                    if (info.goShake != null)
                    {   // ゆれるエフェクト
                        // setup is called again each time an effect reaches ACTION, so a later hit
                        // on the same object restarts its shake with fresh parameters.
                        info.goShake.GetComponent<MC_ShakeObject>().setup(
                            this.cCardBattle.fTimeDamageShake, 40f, MC_ShakeObject.E_SHAKE_TYPE.ALL);
                        info.goShake.GetComponent<MC_ShakeObject>().shake();
                    }

                    // ダメージ表示アクションへ
                    if (info.onAction != null)
                    {   // 行動指示
                        // The callback receives the group that was passed to create.
                        info.onAction(info.group);
                    }

                    info.eState = E_STATE.END;
                    break;
                // The entry lingers for a further fTimeEffectMove seconds after fEndTime before it
                // is removed.
                case E_STATE.END:
                    // 終了もう少し待って終了だね
                    if (this.cCardBattle.fTimeEffectMove <= (Time.time - info.fEndTime))
                    {
                        // Removal shifts later indices, so the method returns rather than
                        // continuing the loop; entries after this one are not updated until the
                        // next call.
                        this.listEffect.Remove(info);
                        return;
                    }
                    break;
            }
        }
    }

    // エフェクトを作成・・・・・
    public void create(string sKey,
                        Vector3 vecPosSt, Vector3 vecPosEd,
                        MC_PvpDeckGroup group,
                        OnCharaAction onAction,
                        GameObject goShake = null)
    {
        // リスト作成
        List<Vector3> listPosEd = new List<Vector3>();
        // Wraps a single end point in a list so it runs through the multi-target overload, with
        // sound enabled.
        listPosEd.Add(vecPosEd);

        this.create(sKey, vecPosSt, listPosEd, group, true, onAction, goShake);
    }

    // エフェクトを作成・・・・・
    public void create(string sKey, 
                        Vector3 vecPosSt, List<Vector3> listPosEd,
                        MC_PvpDeckGroup group, bool bPlaySE,
                        OnCharaAction onAction,
                        GameObject goShake = null)
    {
        // 一時的なmasterdataのカラム
        List<M_EFFECT> tmp_mEffectList = new List<M_EFFECT>();
        // Several master rows can share one EFFECT_NAME, one row per stage; rows with other names
        // are ignored.
        for (int nLoop = 0; nLoop < list_mEffect.Count; ++nLoop)
        {
            if (sKey == list_mEffect[nLoop].EFFECT_NAME)
            {
                tmp_mEffectList.Add(list_mEffect[nLoop]);
            }
        }

        EffectInfo info = new EffectInfo();
        info.eState = E_STATE.INIT;
        // An empty listPosEd gives zero targets, so every per-target loop in create and update
        // does nothing.
        info.nTargetCount = listPosEd.Count;
        info.vecPosSt = vecPosSt;
        info.listPos = new List<Vector3>();
        info.listPosEd = new List<Vector3>();
        info.group = group;

        // サウンドフラグをセット
        info.bPlaySE = bPlaySE;

        // コールバック登録
        info.onAction = onAction;

        // リストを作る
        for (int nLoop = 0; nLoop < info.nTargetCount; ++nLoop)
        {
            // Each target starts at the shared start point.
            info.listPos.Add(vecPosSt);
            info.listPosEd.Add(listPosEd[nLoop]);
        }

        // カラムに入っているエフェクトプレハブを取得
        for (int nLoop2 = 1; nLoop2 < (int)E_STATE.MAX; ++nLoop2)
        {
            // The outer loop goes over stage numbers 1 to 4, so matching rows are instantiated in
            // stage order rather than in the order of the master list.
            foreach(M_EFFECT list in tmp_mEffectList)
            {
                // 空チェック
                if (string.IsNullOrEmpty(list.EFFECT) == true)
                {
                    // Rows without a prefab name are skipped, so that stage is left empty and INIT
                    // picks another path.
                    continue;
                }
                // パターンタイプ一致チェック
                if (nLoop2 != list.EFFECT_ORDER)
                {
                    // Rows whose EFFECT_ORDER is outside 1 to 4 never match and are never loaded.
                    continue;
                }

                //  アセットバンドル経由で取得
                UnityEngine.Object asset = Singleton<AssetBundleMng>.getInstance.getAssetBundle(list.EFFECT_PATH.ToLower()).LoadAsset(list.EFFECT);
                // The asset bundle name is the lower-cased EFFECT_PATH, and EFFECT holds the asset
                // name inside that bundle.
                GameObject clone = (GameObject)GameObject.Instantiate(asset);
                clone.transform.SetParent(this.goParent.transform);
                // Clones stay hidden until update activates them in INIT or MOVE.
                clone.SetActive(false);

                // レイヤーを調整する
                MC_Master.setMaterial_Shader(clone, 5,
                    (GameObject go) => {
                        // The callback moves each visited Renderer, including a particle system's,
                        // to the "FG" sorting layer and returns true.
                        if (go.GetComponent<Renderer>() != null)
                        {
                            go.GetComponent<Renderer>().sortingLayerName = "FG";
                        }
                        if (go.GetComponent<ParticleSystem>() != null)
                        {
                            go.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = "FG";
                        }
                        return true;
                    }
                );

                // 状態で分岐
                switch ((E_STATE)list.EFFECT_ORDER)
                {
                    // Only one start prefab is kept, placed at the launch point.
                    case E_STATE.START:
                        // エフェクトが始まる開始位置に
                        clone.transform.position = info.vecPosSt;
                        info.goEffectStart = clone;
                        // サウンドセット
                        info.sEffectStartSE = list.SE;
                        break;
                    // The loaded clone is reused for target 0 and copied for every further target,
                    // giving one move object per target.
                    case E_STATE.MOVE:
                        // エフェクトが進む移動プレハブは複数作成
                        info.listEffectMove = new List<GameObject>();
                        for (int nLoop3 = 0; nLoop3 < info.nTargetCount; ++nLoop3)
                        {
                            GameObject goMove = (nLoop3 == 0) ? clone : (GameObject)GameObject.Instantiate(clone);
                            goMove.transform.SetParent(this.goParent.transform);
                            goMove.transform.position = info.vecPosSt;
                            info.listEffectMove.Add(goMove);
                        }
                        // サウンドセット
                        info.sEffectMoveSE = list.SE;
                        break;
                    // As with MOVE, one end object per target is placed at that target's end
                    // position.
                    case E_STATE.END:
                        // エフェクトが終わる終了位置に
                        info.listEffectEnd = new List<GameObject>();
                        for (int nLoop3 = 0; nLoop3 < info.nTargetCount; ++nLoop3)
                        {
                            GameObject goEnd = (nLoop3 == 0) ? clone : (GameObject)GameObject.Instantiate(clone);
                            goEnd.transform.SetParent(this.goParent.transform);
                            goEnd.transform.position = info.listPosEd[nLoop3];
                            info.listEffectEnd.Add(goEnd);
                        }
                        // サウンドセット
                        info.sEffectEndSE = list.SE;
                        break;
                }
            }

        }

        // ゆれるGameObjectが指定されていたら設定
        if (goShake != null)
        {
            // The shake object is stored only when one is supplied; without it, ACTION skips the
            // shake.
            info.goShake = goShake;

            // ゆれるコンポネントを入れておく（情報もこの時いれちゃう）
            if (info.goShake.GetComponent<MC_ShakeObject>() == false)
            {
                // The comparison with false uses Unity's Object-to-bool conversion, so the
                // component is added only when it is missing.
                info.goShake.AddComponent<MC_ShakeObject>();
            }

            // アニメ中でなければ初期化しとく
            if (info.goShake.GetComponent<MC_ShakeObject>().isShake() == false)
            {
                // The origin is recorded only while no shake is running, so an object already
                // shaking keeps the origin it had.
                info.goShake.GetComponent<MC_ShakeObject>().setPos_origin(info.goShake.transform.localPosition);
            }
        }

        // 生成したエフェクトを登録しておく
        this.listEffect.Add(info);
    }

    // エフェクトが終わったかをチェックするバイナリを返却
    public bool isAnimComplete()
    {
        // 空チェック
        if (0 == listEffect.Count)
        {
            // Entries leave the list only through the END case in update, so this turns true only
            // after every queued effect has finished its END wait.
            return true;
        }

        return false;
    }
}
