/*
 * Clears the Animator on the same object back to neutral parameter values.
 */
using UnityEngine;

public class MC_AvatarReset : MonoBehaviour {
    void Awake() {

    }

    void Update() {

    }

    //リセット
    public void Reset()
    {
        var avatarAnimator = GetComponent<Animator>();

        if (null == avatarAnimator)
        {
            return;
        }

        // Sets int parameters to 0 and bools to false; float and trigger parameters stay
        // unchanged.
        for (int i = 0; i < avatarAnimator.parameters.Length; i++)
        {
            switch (avatarAnimator.parameters[i].type)
            {
                case AnimatorControllerParameterType.Int:
                    {
                        avatarAnimator.SetInteger(avatarAnimator.parameters[i].name, 0);
                    }
                    break;
                case AnimatorControllerParameterType.Bool:
                    {
                        avatarAnimator.SetBool(avatarAnimator.parameters[i].name, false);
                    }
                    break;
            }
        }

        // A zero-length update applies the cleared values at once without advancing time.
        avatarAnimator.Update(0.0f);
    }
}
