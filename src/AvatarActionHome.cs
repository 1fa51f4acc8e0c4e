/*
 * Drives an avatar's idle animations by setting Animator bool parameters named in animatorClips.
 * playAnimator picks a clip at random or resets the avatar, and the AnimatorCheck coroutine
 * repeats that every ten seconds once the current bool clears. stopAnimator disables the Animator
 * and ends the loop. Every entry point fetches the Animator lazily, so it can be called before
 * Start.
 */
using System.Collections;
using UnityEngine;
using System;
using System.Collections.Generic;

public class AvatarActionHome : ArcMonoBehaviour
{
    private const string STAND_ANIMATION_CLIP = "AvatarStand";
    private const float ANIMATION_WAIT_SECONDS = 10.0f;

    private const string MOVE_SCENE_animator = "Jump";
    
    /// <summary>
    /// Names of Animator bool parameters, not clip assets. The list includes the Jump entry, so
    /// random picks can choose it.
    /// </summary>
    private List<string> animatorClips = new List<string>();
    private Animator anim;
    private bool isStop;

    /// <summary>
    /// Name of the bool most recently set by a random pick. It starts empty and is not updated by
    /// MovingAvatar.
    /// </summary>
    private string isPlayingAnimator = string.Empty;
    /// <summary>
    /// Remembers the last isRandom value so that AnimatorCheck repeats the same mode.
    /// </summary>
    private bool randomFlg;

	public AvatarAnimatorReset avatarAnimator;

	void Awake() {

        animatorClips.Add (MOVE_SCENE_animator);
        animatorClips.Add ("Confusion");
        animatorClips.Add ("QuestStart");
        animatorClips.Add ("WalkLong");
        animatorClips.Add ("WaveHand");
        animatorClips.Add ("Excitement");
        animatorClips.Add ("GoodHumor");
        animatorClips.Add ("Panic");
    }

	void Start () {
        anim = this.gameObject.GetComponent<Animator>();
	}

	// Update is called once per frame
	void Update () {
	
	}

    public IEnumerator AnimatorCheck()
    {
        while (!isStop)
        {
            if (anim == null)
            {
                anim = this.gameObject.GetComponent<Animator>();
            }


            // Polls each frame until the playing bool is cleared elsewhere, then waits ten more
            // seconds before the next pick.
            while (anim.GetBool(isPlayingAnimator))
            {
                // ジャンプ終了を待つ
                yield return null;
            }
            
            yield return new WaitForSeconds(ANIMATION_WAIT_SECONDS);
            playAnimator(randomFlg);
        }
    }

    public void stopAnimator()
    {
        if (anim == null)
        {
            anim = this.gameObject.GetComponent<Animator>();
        }

        this.gameObject.GetComponent<AvatarAnimatorReset>().Reset();

		Log4u.Log("Stop Animator");
        anim.enabled = false;
        // isStop ends the AnimatorCheck loop at its next check. StopCoroutine by name stops it at
        // once only if it was started by name.
        isStop = true;
        StopCoroutine("AnimatorCheck");
    }

    /// <summary>
    /// Sets the jump flag and waits for the jump flag to clear before calling back.
    /// </summary>
    public IEnumerator playAnimatorMoveScene(Action callback)
    {
        if (anim == null)
        {
            anim = this.gameObject.GetComponent<Animator>();
        }

        // The caller's callback runs only after something else sets Jump back to false.
        anim.SetBool(MOVE_SCENE_animator, true);
        while (anim.GetBool(MOVE_SCENE_animator))
        {
            // ジャンプ終了を待つ
            yield return null;
        }

        callback();
    }

    public bool playAnimator(bool isRandom)
    {
        isStop = false;

        if (anim == null)
        {
            anim = this.gameObject.GetComponent<Animator>();
        }

        anim.enabled = true;

        // A new pick happens only when nothing has been picked yet or the previous bool has
        // cleared, so an animation in progress is not interrupted.
        if (isPlayingAnimator == string.Empty || !anim.GetBool(isPlayingAnimator))
        {
            if (isRandom)
            {
                // The integer Random.Range excludes its upper bound, so indices 0 to 7 cover all
                // eight names.
                int clipIndex = UnityEngine.Random.Range(0, animatorClips.Count);
				Log4u.Log ("@@@@__ Random : " + clipIndex);
                isPlayingAnimator = animatorClips[clipIndex];

                anim.SetBool(isPlayingAnimator, true);
            }
            else
            {
                 this.gameObject.GetComponent<AvatarAnimatorReset>().Reset();
            }
        }

        randomFlg = isRandom;

        return true;
    }

    public void MovingAvatar()
    {
        isStop = false;

        if (anim == null)
        {
            anim = this.gameObject.GetComponent<Animator>();
        }
        anim.enabled = true;

        this.gameObject.GetComponent<AvatarAnimatorReset>().Reset();

        // randomFlg is set to true below, so the next AnimatorCheck pass picks randomly.
        anim.SetBool("WalkLong", true);

        randomFlg = true;
    }

    public void OnTapAvatar()
    {
        // Taps are ignored while the current bool is set. This needs anim to be already assigned
        // by Start or an earlier call.
        if (anim.GetBool(isPlayingAnimator))
        {
            return;
        }

        playAnimator(true);
    }
}
