/*
 * Caches the Animator on the same GameObject in Awake, and Reset sets a fixed list of that
 * Animator's bool parameters back to false.
 */
using UnityEngine;

public class AvatarAnimatorReset : MonoBehaviour {
    Animator anim;

	void Awake () {
        // GetComponent returns null when no Animator is attached, and Reset would then throw a
        // NullReferenceException; Reset also depends on Awake having run first.
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Each name must match a controller parameter exactly; for a name the controller lacks, Unity
    /// only logs a warning and nothing else changes.
    /// </summary>
    public void Reset()
    {
        anim.SetBool("Jump", false);
        anim.SetBool("Damage", false);
        anim.SetBool("Confusion", false);
        anim.SetBool("QuestStart", false);
        anim.SetBool("JumpLarge", false);
        anim.SetBool("MoveTile", false);
        anim.SetBool("WalkLong", false);
        anim.SetBool("WaveHand", false);
        anim.SetBool("Excitement", false);
        anim.SetBool("GoodHumor", false);
        anim.SetBool("JumpShort", false);
        anim.SetBool("Skate", false);
        anim.SetBool("QuestGoal", false);
        anim.SetBool("Reverse", false);
        anim.SetBool("FriendEncounter", false);
        anim.SetBool("Panic", false);
        anim.SetBool("Onedari", false);
        anim.SetBool("Sing", false);
        anim.SetBool("Skip", false);
        anim.SetBool("CostumeChange", false);
        anim.SetBool("Guts", false);
        anim.SetBool("CostumeChange2", false);
    }
}
