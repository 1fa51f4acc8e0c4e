using UnityEngine;

/// <summary>
/// Shows the tutorial's asset download: the bar and label follow LoadProgressValue (0 to 100),
/// read every frame.
/// </summary>
public class TutorialAssetLoadView : ArcMonoBehaviour
{
	public float LoadProgressValue { get; set; }

	private UIProgressBar uiProgressBar;
	private UILabel uiProgressLabel;

	void Start()
	{
		GameObject progressBar = gameObject.SearchChild("Progress Bar");
		GameObject progressLabel = gameObject.SearchChild("ProgressLabel");
		uiProgressBar = progressBar != null ? progressBar.GetComponent<UIProgressBar>() : null;
		uiProgressLabel = progressLabel != null ? progressLabel.GetComponent<UILabel>() : null;
	}

	void Update()
	{
		if (uiProgressBar != null)
		{
			uiProgressBar.value = LoadProgressValue / 100f;
		}
		if (uiProgressLabel != null)
		{
			uiProgressLabel.text = Mathf.RoundToInt(LoadProgressValue).ToString();
		}
	}
}
