/*
 * Shows a visual effect on a tile and replays it when the tile's gimmick fires. At setup, the tile
 * finds its effect record in the quest's list by matching ID, and fills in the stage's resource
 * path when the record has none. It then instantiates the named asset as a child of the tile and
 * hides its "Effect" and "Anim" children. playGimmick sets the quest's bStopFeet flag, plays the
 * optional avatar motion and sound, and reactivates those children. Update hides them again once
 * they finish. setup must run before playGimmick because it sets nDbIdx, which holds the list
 * count when no record matches.
 */
using System;
using UnityEngine;

/// <summary>
/// エフェクトタイル.
/// </summary>
public class MC_TileEffect : MC_TileBase
{
    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake() {}

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start(){}

    /// <summary>
    /// Raises the destroy event.
    /// </summary>
    void OnDestroy() {}

    /// <summary>
    /// Update this instance.
    /// </summary>
    void Update()
    {

        // エフェクトチェック.
        if ((this.goAnim != null) && (this.goAnim.activeInHierarchy == true) && (this.goAnim.GetComponent<Animator>() != null))
        {
            // normalizedTime counts plays of the current layer 0 state, so a value of 1 or more
            // (for example 1.2) means the clip has run through at least once.
            if (1 <= this.goAnim.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime)
            {
                this.goAnim.SetActive(false);
            }
        }
        // エフェクトチェック.
        if ((this.goEffect != null) && (this.goEffect.activeInHierarchy == true) && (this.goEffect.GetComponent<ParticleSystem>() != null) && (this.goEffect.GetComponent<ParticleSystem>().isPlaying == false))
        {
            // The effect is hidden only after its particle system stops, which leaves it inactive
            // for playGimmick to enable again.
            this.goEffect.SetActive(false);
        }
    }

    /// <summary>
    /// Setup the specified eType, nIdx, goGimmick, vecPos and bPass.
    /// </summary>
    /// <param name="eType">E type.</param>
    /// <param name="nIdx">N index.</param>
    /// <param name="goGimmick">Go gimmick.</param>
    /// <param name="vecPos">Vec position.</param>
    /// <param name="bPass">If set to <c>true</c> b pass.</param>
    public override void setup(MC_Map.E_TYPE eType, int nIdx, GameObject goGimmick, Vector3 vecPos, bool bPass, Quest cQuest)
    {
        base.setup(eType, nIdx, goGimmick, vecPos, bPass, cQuest);
        
        // 指定されたIDのTEMPを探してdbIdxを保持する.
        this.nDbIdx = this.cQuest.cLTempEffectTile.Count;

        if (this.cQuest.cLTempEffectTile != null)
        {
            // This is a linear search where the first match wins, so duplicate IDs resolve to the
            // lowest index. With no match, nDbIdx stays at the count, for example 3 for a
            // three-record list, one past the end.
            for (int i = 0; i < this.cQuest.cLTempEffectTile.Count; i++)
            {
                if (nIdx == this.cQuest.cLTempEffectTile[i].ID)
                {
                    nDbIdx = i;
                    break;
                }
            }
        }
        
        // With no record, goGimmick, goEffect and goAnim stay unset, so Update skips both checks
        // and playGimmick returns early.
        if (this.cQuest.cLTempEffectTile.Count <= nDbIdx)
        {
            // 存在しない.
            return;
        }

        // The default is written back into the shared record, so later reads of that record see
        // the stage path.
        if (string.IsNullOrEmpty(this.cQuest.cLTempEffectTile[nDbIdx].EFFECT_ASSET_PATH))
        {
            // パスが設定されていない場合はデフォルトのパスを設定する.
            this.cQuest.cLTempEffectTile[nDbIdx].EFFECT_ASSET_PATH = this.cQuest.cLTempStage.RESOURCES_PATH;
        }
        // Without an asset name nothing is instantiated, and playGimmick only plays the motion and
        // the sound.
        if (string.IsNullOrEmpty(this.cQuest.cLTempEffectTile[nDbIdx].EFFECT_ASSET_NAME) == false)
        {
            // The bundle is looked up by the lowercased path.
            this.goGimmick = (GameObject)Instantiate(Singleton<AssetBundleMng>.getInstance.getAssetBundle(this.cQuest.cLTempEffectTile[nDbIdx].EFFECT_ASSET_PATH.ToLower()).LoadAsset(this.cQuest.cLTempEffectTile[nDbIdx].EFFECT_ASSET_NAME));
            // The effect is centred on the tile at unit scale.
            this.goGimmick.transform.SetParent(this.transform);
            this.goGimmick.transform.localPosition = Vector3.zero;
            this.goGimmick.transform.localScale = Vector3.one;

            Transform cTransform = this.goGimmick.transform.Find("Effect");
            if (cTransform != null)
            {
                this.goEffect = this.goGimmick.transform.Find("Effect").gameObject;
                // Children start hidden and appear only when playGimmick activates them.
                this.goEffect.SetActive(false);
            }

            cTransform = this.goGimmick.transform.Find("Anim");
            if (cTransform != null)
            {
                this.goAnim = this.goGimmick.transform.Find("Anim").gameObject;
                this.goAnim.SetActive(false);

                // The component is added only when the instantiated asset lacks one.
                if (this.goGimmick.GetComponent<MC_QuestAnimEvent>() == null)
                {
                    this.goGimmick.AddComponent<MC_QuestAnimEvent>();
                }

            }
        }
    }

    /// <summary>
    /// Remove this instance.
    /// </summary>
    public override void remove(){}

    /// <summary>
    /// Plays the gimmick.
    /// </summary>
    public override void playGimmick()
    {
        if (this.cQuest.cLTempEffectTile.Count <= nDbIdx)
        {
            Debug.Log("情報がありません : " + this.eTile + " : " + this.nTileIdx);
            return;
        }

        // 再生中は停止.
        this.cQuest.bStopFeet = true;

        // エフェクト再生.
        if (string.IsNullOrEmpty(this.cQuest.cLTempEffectTile[nDbIdx].AVATAR_MOTION_NAME) == false)
        {
            this.cQuest.cChara.setAnim(this.cQuest.nPlayerId, this.cQuest.cLTempEffectTile[nDbIdx].AVATAR_MOTION_NAME);
        }
        if (string.IsNullOrEmpty(this.cQuest.cLTempEffectTile[nDbIdx].SOUND_ASSET_NAME) == false)
        {
            this.cQuest.playStageSE(this.cQuest.cLTempEffectTile[nDbIdx].SOUND_ASSET_NAME);
        }

        // エフェクト生成.
        if (this.goEffect != null)
        {
            // Turning the object off and on makes it go through enabling again, even if it is
            // still active from an earlier play.
            this.goEffect.SetActive(false);
            this.goEffect.SetActive(true);
        }
        if (this.goAnim != null)
        {
            this.goAnim.SetActive(false);
            this.goAnim.SetActive(true);
        }
    }

}
