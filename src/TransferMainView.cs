using UnityEngine;

/// <summary>
/// 引継ぎメインのView. Like MainView, a shown screen sits at x 0 and a hidden one at x 2; the
/// hidden screen is finalized and the shown one becomes the current scene and is initialized.
/// </summary>
public class TransferMainView : ArcMonoBehaviour {
	public void InitView(GameObject initSceneObj)
	{
		initSceneObj.transform.position = new Vector3(2, 0, 0);
	}

	public void FirstView(GameObject nextSceneObj)
	{
		ChangeView(nextSceneObj, null, false);
	}

	public void ReloadView(GameObject reloadSceneObj, bool isScreenChangeEffect)
	{
		ChangeView(reloadSceneObj, reloadSceneObj, isScreenChangeEffect);
	}

	public void ChangeView(GameObject nextSceneObj, GameObject hideSceneObj, bool isScreenChangeEffect)
	{
		if (hideSceneObj != null)
		{
			hideSceneObj.GetComponent<SceneController>().FinalizeScene();
			InitView(hideSceneObj);
		}
		if (nextSceneObj != null)
		{
			SceneController nextSceneController = nextSceneObj.GetComponent<SceneController>();
			SingletonMonoBehaviour<TransferMainSceneController>.Instance.CurrentSceneName = nextSceneObj.name;
			nextSceneController.InitializeScene();
			nextSceneObj.transform.position = Vector3.zero;
			nextSceneController.isTransitioning = false;
		}
	}
}
