/*
 * Damage tile driven by a row in cQuest.cLTempDamageEffect. setup finds the row by tile index and
 * may spawn an effect prefab whose Anim child plays on contact. playGimmick restarts that
 * animation and registers it with Quest under DamageEffect plus the tile index. It also shakes the
 * camera and deals flat or percentage damage from the row. Update unregisters the same key once
 * the animation has played through.
 */
using UnityEngine;

public class MC_TileDamageEffect : MC_TileBase {
    const string GIMMICK_NAME = "DamageEffect";
	void Awake () {
		
	}

    void Start ()
    {

    }


    void OnDestroy()
    {

    }


    void Update()
    {
        //ギミックのアクション
        if (null != goAnim && goAnim.activeInHierarchy)
        {
            // Layer-0 normalizedTime of 1 marks one full play; e.g. tile 12 removes key
            // DamageEffect12, the key that playGimmick added.
            if (1f <= goAnim.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime)
            {
                goAnim.SetActive(false);
                cQuest.deletePlayGimmick(GIMMICK_NAME + nTileIdx);
            }
        }
    }

    public override void setup(MC_Map.E_TYPE eType, int nIdx, GameObject goGimmick, Vector3 vecPos, bool bPass, Quest cQuest)
    {
        base.setup(eType, nIdx, goGimmick, vecPos, bPass, cQuest);

        // Defaults to Count, meaning no row, until a row with ID equal to nIdx is found.
        nDbIdx = cQuest.cLTempDamageEffect.Count;
        if (null != cQuest.cLTempDamageEffect)
        {
            for (int i = 0; i < cQuest.cLTempDamageEffect.Count; i++)
            {
                if (nIdx == cQuest.cLTempDamageEffect[i].ID)
                {
                    nDbIdx = i;
                    break;
                }
            }
        }

        if (cQuest.cLTempDamageEffect.Count <= nDbIdx)
            return;
        if (string.IsNullOrEmpty(cQuest.cLTempDamageEffect[nDbIdx].EFFECT_ASSET_PATH)) { cQuest.cLTempDamageEffect[nDbIdx].EFFECT_ASSET_PATH = cQuest.cLTempStage.RESOURCES_PATH; }

        // An empty EFFECT_ASSET_NAME means no effect object. goAnim then stays null, so
        // playGimmick skips the animation but still deals damage.
        if (!string.IsNullOrEmpty(cQuest.cLTempDamageEffect[nDbIdx].EFFECT_ASSET_NAME))
        {
            this.goGimmick = GameObject.Instantiate(Singleton<AssetBundleMng>.getInstance.getAssetBundle(cQuest.cLTempDamageEffect[nDbIdx].EFFECT_ASSET_PATH.ToLower()).LoadAsset(cQuest.cLTempDamageEffect[nDbIdx].EFFECT_ASSET_NAME)) as GameObject;
            this.goGimmick.transform.SetParent(transform);
            this.goGimmick.transform.localPosition = new Vector3(0f, 0f, -0.1f);
            if (this.goGimmick.transform.Find("Anim"))
            {
                goAnim = this.goGimmick.transform.Find("Anim").gameObject;
                // Hidden until the tile is stepped on.
                goAnim.SetActive(false);
                if (!goAnim.GetComponent<MC_QuestAnimEvent>())
                {
                    goAnim.AddComponent<MC_QuestAnimEvent>();
                }
            }
        }

    }

    public override void remove()
    {
    }

    public override void playGimmick()
    {
        if (null != goAnim)
        {
            // Turning it off and on again restarts the animation from its beginning even if it is
            // still running.
            goAnim.SetActive(false);
            goAnim.SetActive(true);
            cQuest.addPlayGimmick(GIMMICK_NAME + nTileIdx);
            cQuest.bStopFeet = true;
        }

        {
            //カメラシェイク追加
            if (MC_Map.E_TYPE.DAMAGE_S == eTile)
            {
                cQuest.shakeCamera(0.6f, 0.5f);
                cQuest.playStageSE("Sound_SmallDamage");
            }
            else
            {
                cQuest.shakeCamera(0.6f, 1.0f);
                cQuest.playStageSE("Sound_LargeDamage");
            }
            // The shake and sound happen even without a row; the character action and damage need
            // one.
            if (cQuest.cLTempDamageEffect.Count <= nDbIdx)
            {
                Debug.Log("情報がありません : " + eTile + " : " + nTileIdx);
                return;
            }

            cQuest.cChara.playAction_forTile(cQuest.nPlayerId, eTile);

            // IS_FIXED_VALUE other than 0 deals DAMAGE as a flat amount; 0 reads DAMAGE as a percent,
            // e.g. 25 gives a rate of 0.25.
            if (0 != cQuest.cLTempDamageEffect[nDbIdx].IS_FIXED_VALUE)
            {
                cQuest.damagePlayer(0, 0, (int)cQuest.cLTempDamageEffect[nDbIdx].DAMAGE, MC_QuestDef.E_ATK_TYPE.GIMMICK, 0f, false, true);
            }
            else
            {
                cQuest.damagePlayer_rate(0, 0, cQuest.cLTempDamageEffect[nDbIdx].DAMAGE / 100f, false, true);
            }
        }
    }
    public void playDamage()
    {
        if (cQuest.cLTempDamageEffect.Count <= nDbIdx)
        {
            Debug.Log("情報がありません : " + eTile + " : " + nTileIdx);
            return;
        }

    }
}
