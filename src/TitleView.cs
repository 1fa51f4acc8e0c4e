using UnityEngine;

/// <summary>
/// タイトル画面のView. InitView makes the title's buttons usable once startup has gone through;
/// DisableView turns them off when startup stops (forced update or data sync).
/// </summary>
public class TitleView : ArcMonoBehaviour
{
	public void InitView()
	{
		setButtonsEnabled(true);
	}

	public void DisableView()
	{
		setButtonsEnabled(false);
	}

	private void setButtonsEnabled(bool isEnabled)
	{
		foreach (UIButton button in gameObject.GetComponentsInChildren<UIButton>(true))
		{
			button.enabled = isEnabled;
		}
	}
}
