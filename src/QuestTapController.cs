/*
 * Turns a touch into an "upper" or "lower" callback. Each frame, while the scene flags allow
 * input, a ray is cast from the main camera through the first touch, and the callback for the
 * object whose collider was hit is invoked. This repeats every frame the touch stays on that
 * object.
 */
using UnityEngine;
/// <summary>
/// クエスト中のタップを制御する
/// </summary>
public class QuestTapController : ArcMonoBehaviour
{
	/// <summary>
	/// タップが検出できるオブジェクト
	/// 上部のオブジェクト
	/// </summary>
	private GameObject tapUpperObject;
	/// <summary>
	/// タップが検出できるオブジェクト
	/// 下部のオブジェクト
	/// </summary>
	private GameObject tapLowerObject;
	/// <summary>
	/// 上部をタップした際のイベント
	/// </summary>
	private System.Action onTapUpperDirectionEvent;
	/// <summary>
	/// 下部をタップした際のイベント
	/// </summary>
	private System.Action onTapLowerDirectionEvent;

	public void Init(GameObject tapUpperObj, System.Action onTapUpperEvent, GameObject tapLowerObj, System.Action onTapLowerEvent)
	{
		tapUpperObject = tapUpperObj;
		tapLowerObject = tapLowerObj;

		onTapUpperDirectionEvent = onTapUpperEvent;
		onTapLowerDirectionEvent = onTapLowerEvent;
	}

	void Update()
	{
		// Nothing happens until Init has supplied both objects.
		if (tapUpperObject != null && tapLowerObject != null)
		{
			if (QuestSceneController.IsUpdate && QuestSceneController.IsAllowInput)
			{
				if(Input.touchCount > 0 && Input.touches != null)
				{
					Ray ray = Camera.main.ScreenPointToRay(Input.touches[0].position);
					RaycastHit hit;
					if (Physics.Raycast(ray, out hit))
					{
						// Only an exact match with a registered object counts, so a hit on a child
						// collider triggers neither callback.
						if (hit.collider.gameObject == tapUpperObject)
						{
							if (onTapUpperDirectionEvent != null)
							{
								onTapUpperDirectionEvent();
							}
						}else if (hit.collider.gameObject == tapLowerObject) {
							if (onTapLowerDirectionEvent != null) {
								onTapLowerDirectionEvent();
							}
						}
					}
				}
			}
		}
	}
}
