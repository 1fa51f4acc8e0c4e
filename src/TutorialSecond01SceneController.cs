/*
 * Plays the "TutorialSecond01" navigation, whose completion is saved only on the device, then
 * opens the user name edit page and destroys this screen.
 */
using UnityEngine;
using BrireFen.WebApi;
using BrireFen.AssetBundleSystem;
using BrireFen.Dialog;
using BrireFen.Sound;

public class TutorialSecond01SceneController : ArcMonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        InitLoad();
    }

    private void InitLoad()
    {
        NavigationController.Instance.NavigateSceneForFirst("TutorialSecond01", () =>
        {
            TutorialSecondSceneController.Instance.NextPage("UserNameEdit");
            Destroy(this.gameObject);
        }
        );
    }
}
