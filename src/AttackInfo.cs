/*
 * Collects, per cast component, the visual and sound effects to play for attacks. AddData resolves
 * a CastModel to its component and appends an EffectSet built from the effect master rows, where
 * the first three rows fill the flash, trail and explosion slots in order. Clear resets the map,
 * the counter cast and the temporary effect name so the same instance can be reused for the next
 * attack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrireFen.WebApi;

/// <summary>
/// 攻撃情報を保持するクラスを提供します
/// </summary>
public class AttackInfo
{
    /// <summary>
    /// Groups one attack's three effect slots, each holding an effect name, an asset path and a
    /// sound effect name. The parameterless constructor leaves every slot null.
    /// </summary>
    public class EffectSet
    {
        public EffectSet()
        {
        }

        public EffectSet(List<BrireFen.WebApi.M_EFFECT> mEffect)
        {
            //まずは、全てのデータをセットする
            setEffects(mEffect);
        }

        /// <summary>
        /// 閃光
        /// </summary>
        public string Flash { get; set; }
        /// <summary>
        /// 軌道
        /// </summary>
        public string Trail { get; set; }
        /// <summary>
        /// 爆発
        /// </summary>
        public string Explosion { get; set; }

        /// <summary>
        /// 閃光エフェクトパス
        /// </summary>
        public string FlashPath { get; set; }

        /// <summary>
        /// 軌道エフェクトパス
        /// </summary>
        public string TrailPath { get; set; }

        /// <summary>
        /// 爆発エフェクトパス
        /// </summary>
        public string ExplosionPath { get; set; }

        /// <summary>
        /// 閃光SE
        /// </summary>
        public string FlashSE { get; set; }

        /// <summary>
        /// 軌道SE
        /// </summary>
        public string TrailSE { get; set; }

        /// <summary>
        /// 爆発SE
        /// </summary>
        public string ExplosionSE { get; set; }


        /// <summary>
        /// Fills the slots by list position: the first row goes to flash, the second to trail, the
        /// third to explosion, and any later rows match no case and are skipped. With two rows, for
        /// example, all three explosion fields stay null.
        /// </summary>
        private void setEffects(List<BrireFen.WebApi.M_EFFECT> mEffect)
        {
            // Counts rows from 1 so the counter lines up with the case labels.
            int i = 0;
            foreach (BrireFen.WebApi.M_EFFECT effect in mEffect)
            {
                i++;
                switch (i)
                {
                    case 1:
                        // 閃光
                        this.Flash = effect.EFFECT;
                        this.FlashSE = effect.SE;
                        this.FlashPath = effect.EFFECTPATH;
                        break;

                    case 2:
                        // 軌道
                        this.Trail = effect.EFFECT;
                        this.TrailSE = effect.SE;
                        this.TrailPath = effect.EFFECTPATH;
                        break;

                    case 3:
                        // 爆発
                        this.Explosion = effect.EFFECT;
                        this.ExplosionSE = effect.SE;
                        this.ExplosionPath = effect.EFFECTPATH;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Each component keeps a list, so several AddData calls for the same component accumulate
    /// effect sets in call order.
    /// </summary>
    public Dictionary<CastComponent, List<EffectSet>> Datas = new Dictionary<CastComponent, List<EffectSet>>();   
    public CastModel CounterCast = null;

    public AttackInfo()
    {
        this.Datas = new Dictionary<CastComponent, List<EffectSet>>();
        this.CounterCast = null;
        this.TempEffectName = string.Empty;
    }

    public string TempEffectName { get; set; }

    public void AddData(CastModel castModel ,List<BrireFen.WebApi.M_EFFECT> effects)
    {
        // 攻撃時EffectSetをDictionaryに保持
        CastComponent component = castModel.ReturnComponent();

        // The first set for a component creates its list; later ones append to the existing list.
        if (this.Datas.ContainsKey(component))
        {
            Datas[component].Add(getEffect(effects));
        }
        else
        {
            List<EffectSet> effect = new List<EffectSet>();
            effect.Add(getEffect(effects));
            this.Datas.Add(component, effect);
           
        }
    }

    public void Clear()
    {
        Datas.Clear();
        CounterCast = null;
        this.TempEffectName = string.Empty;
    }

    /// <summary>
    /// Returns true only when the two names differ; equal names, including two nulls, give false.
    /// </summary>
    public bool IsNotPlayBefore(string beforeDataName, string tempDataName)
    {
        if (beforeDataName != tempDataName)
        {
            beforeDataName = tempDataName;
            return true;
        }
        return false;
    }

    private EffectSet getEffect(List<BrireFen.WebApi.M_EFFECT> effects)
    {
        // An empty list yields an EffectSet with every field null instead of running the slot
        // mapping.
        if (0 < effects.Count)
        {
            return new EffectSet(effects);
        }
        return new EffectSet();
    }
}
