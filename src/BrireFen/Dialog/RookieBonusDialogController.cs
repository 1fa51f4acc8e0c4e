

/*
 * Same controller as the login bonus one, but its Awake binds a RookieBonusDialogView, which the
 * inherited field accepts.
 */
namespace BrireFen.Dialog
{
    public class RookieBonusDialogController : LoginBonusDialogController
    {
        void Awake()
        {
            var loginBonusView = gameObject.GetComponent<RookieBonusDialogView>();
            loginBonusDialogView = loginBonusView;
            gameObject.transform.localScale = new UnityEngine.Vector3(0.1f, 0.1f, 1);
        }

    }
}
