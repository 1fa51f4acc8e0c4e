/*
 * Holds up to three effect entries, flash, trail and explosion, each with an effect name, an SE
 * value and a path, filled by list position from M_EFFECT records.
 */
using UnityEngine;
using System.Collections.Generic;
using BrireFen.WebApi;

public class EffectSet
{
	public EffectSet()
	{
	}

	public EffectSet(List<BrireFen.WebApi.M_EFFECT> mEffect)
	{
		setEffects(mEffect);
	}

	public string Flash { get; set; }
	public string Trail { get; set; }
	public string Explosion { get; set;}
	public string FlashPath { get; set; }
	public string TrailPath { get; set; }
	public string ExplosionPath { get; set; }
	public string FlashSE { get; set; }
	public string TrailSE { get; set; }
	public string ExplosionSE { get; set; }
	private void setEffects(List<BrireFen.WebApi.M_EFFECT> mEffect)
	{
		// cnt is the 1-based position. The first entry fills the Flash properties, the second the
		// Trail ones and the third the Explosion ones. A fourth or later entry matches no case and
		// is ignored. With fewer than three entries, the remaining properties keep their null
		// default.
		int cnt = 0;
		foreach (BrireFen.WebApi.M_EFFECT effect in mEffect)
		{
			cnt++;
			switch (cnt)
			{
				case 1:
					Flash = effect.EFFECT;
					FlashSE = effect.SE;
					FlashPath = effect.EFFECTPATH;
                    break;
				case 2:
					Trail = effect.EFFECT;
					TrailSE = effect.SE;
					TrailPath = effect.EFFECTPATH;
                    break;
				case 3:
					Explosion = effect.EFFECT;
					ExplosionSE = effect.SE;
					ExplosionPath = effect.EFFECTPATH;
					break;
			}
		}
	}
}
