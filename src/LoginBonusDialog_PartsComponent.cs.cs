/*
 * One day cell of the login bonus sheet: write-only properties set its count text, icon and stamp
 * sprite, each skipped when that part is missing. PushStamp enables the stamp Animator and waits
 * while layer 0 is in LoginStamp_Push. It then sets the stamp alpha to 1, revealing a stamp that
 * SetBonusIcons hid at alpha 0.
 */
using System.Collections;

public class LoginBonusDialog_PartsComponent : ArcMonoBehaviour
{
	public UI2DSprite BonusIconSprite;
	public UI2DSprite StampSprite;
	public UILabel BonusCountLabel;
	public UnityEngine.Animator StampAnimation;

	public UnityEngine.Sprite BonusIcon { set {
			if(BonusIconSprite != null)
				BonusIconSprite.sprite2D = value;
		}
	}
	public int BonusCount { set {
			if(BonusCountLabel != null)
				BonusCountLabel.text = value.ToString();
		}
	}
	public UnityEngine.Sprite BonusStamp { set {
			if(StampSprite != null)
				StampSprite.sprite2D = value;
		}
	}

	public IEnumerator PushStamp(){
		yield return null;
		if(StampSprite != null){
			StampAnimation.enabled = true;
			StampAnimation.SetInteger ("LoginAchieved", 0);
			var stateInfo = StampAnimation.GetCurrentAnimatorStateInfo (0);
			while (stateInfo.IsName ("LoginStamp_Push")) {
				yield return null;
				stateInfo = StampAnimation.GetCurrentAnimatorStateInfo (0);
			}
			StampSprite.alpha = 1;
			yield return null;
		}
	}
}
