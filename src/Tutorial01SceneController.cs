/*
 * Plays the "Tutorial01" navigation, then opens the tutorial quest page and destroys this screen.
 */
using UnityEngine;
using BrireFen.WebApi;
using BrireFen.AssetBundleSystem;
using BrireFen.Dialog;
using BrireFen.Sound;

public class Tutorial01SceneController : ArcMonoBehaviour
{

	void Start()
    {
		InitLoad();
	}
	
	void InitLoad()
	{
		SoundPlayer.Instance.BgmStop();
        NavigationController.Instance.NavigateSceneForFirst("Tutorial01", () =>
        {
            TutorialSceneController.Instance.NextPage("TutorialQuest");
            Destroy(this.gameObject);
        }
        );
	}
}
