/*
 * Makes a UIButton-based button play a click sound, briefly pulse its scale, and then block
 * further clicks either until re-enabled or for a set time. When scaling is on, the base click
 * handling runs only from the tween's completion callback, so click listeners fire after the
 * pulse. Without scaling, they fire at once. IsAllowClick is the shared gate: afterClick and the
 * interval coroutine set it, OnClick checks it, and OnEnable reopens it.
 */
using UnityEngine;
using System.Collections;


//ボタンを押したときボタンを揺らすコンポーネント
public class ButtonScaleComponent : UIButton
{
    private const float ClickTweenTime = 0.1f;
    private const float ClickTweenDelayTime = 0.05f;
    private const float ForceResetTime = 1.15f;
    
    private bool isClickTween = false;
    private float lastClickTime;

    public bool ScaleButton = true;
    public ClickSoundType ButtonClickSoundType = ClickSoundType.OK;
        
    public AfterClickControlType ButtonAfterClickControlType; 
    public float AfterClickInterval = 0.5f;
    public bool IsAllowClick = true;
    
    /// <summary>
    /// Deactivating the object stops its coroutines and can leave IsAllowClick false or a tween
    /// unfinished, so both flags are reset here.
    /// </summary>
    protected virtual void OnEnable() {
        isClickTween = false;
        
        IsAllowClick = true;
    }

    protected override void OnClick() {
        if (!IsAllowClick) {
            return;
        }

        // This runs before the sound and tween, so the current click still goes through and only
        // later clicks are blocked.
        afterClick();

        //押したときのアクション登録が無いオブジェクトの場合は、カチッ音を出さない。
        if(onClick != null && onClick.Count > 0) {
            ClickSoundManager.PlaySound(ButtonClickSoundType);
        }
        
        if(ScaleButton) {
            // A tween whose completion never arrived would leave isClickTween stuck. A click more
            // than ForceResetTime seconds of real time after the last pulse clears it; for
            // example, a click 1.2 s later starts a new pulse.
            if (isClickTween && Time.realtimeSinceStartup - lastClickTime > ForceResetTime) {
                isClickTween = false;
            }

            if (!isClickTween) {
                isClickTween = true;
                lastClickTime = Time.realtimeSinceStartup;

			    iTween.ScaleTo(gameObject, iTween.Hash("x", 1.1, "y", 1.1));
				iTween.ScaleTo(gameObject, iTween.Hash("x", 1d, "y", 1d, "delay", ClickTweenDelayTime, "time", ClickTweenTime, "oncomplete", "onClickTweenComplete"));
            }
        }else {
            base.OnClick();
        }
    }

    private void onClickTweenComplete() {
        isClickTween = false;
        base.OnClick();
    }
    private void afterClick()
    {
        switch (ButtonAfterClickControlType)
        {
            case AfterClickControlType.Disable:
                IsAllowClick = false;
                break;
            case AfterClickControlType.Interval:
                StartCoroutine(waitAfterClickInterval());
                break;
        }
    }

    private IEnumerator waitAfterClickInterval()
    {
        IsAllowClick = false;
        // WaitForSeconds counts scaled time, so with a time scale of 0 the button stays blocked.
        yield return new WaitForSeconds(AfterClickInterval);
        IsAllowClick = true;
    }
}
