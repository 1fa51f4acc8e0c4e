/*
 * Waits for the key's first Animator layer to finish one playthrough, then calls the stage
 * select's unlock request, clears the loading filter and destroys the key.
 */
using UnityEngine;

/// <summary>
/// 鍵でイベントクエストを開ける演出 (ステージ選択が鍵に付ける): 鍵のアニメーションが終わったらサーバーに解放を伝え,
/// 入力を戻して鍵を消す
/// </summary>
public class MC_UnlockAnimation : MonoBehaviour
{
	private Animator anim;

	void Start()
	{
		anim = GetComponentInChildren<Animator>();
	}

	void Update()
	{
		// With no Animator found, it finishes on the first frame.
		if (null != anim && anim.GetCurrentAnimatorStateInfo(0).normalizedTime < 1f)
		{
			return;
		}
		// Disabled first so the request and filter change run once, since Destroy only takes
		// effect after this frame.
		enabled = false;
		GetComponentInParent<QuestStageSelect>().DoSetEventQuestUnlockAPI();
		Singleton<MC_Loading>.getInstance.changeFilter(false);
		Destroy(gameObject);
	}
}
