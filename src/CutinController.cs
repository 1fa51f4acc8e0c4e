/*
 * Tells BattleView to show the deck once the card-display effect ends, and can freeze the cut-in's
 * Animator until a short tap. After the tap, animation resumes and the object is deactivated one
 * second later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// カットインシーン用のコントローラー.
/// 全部のフェーズに挟まるカットインを繋げて
/// 演出に入る。
/// </summary>
public class CutinController : ArcMonoBehaviour
{
	/// <summary>
	/// BattleView
	/// </summary>
	public BattleView battleView;

	/// <summary>
	/// "TouchScreen"って文字.
	/// タップして次にいくまで表示される。
	/// </summary>
	public GameObject TouchMessageObject;

	/// <summary>
	/// カットイン用カード表示演出が終了したことを伝える.
	/// 技カットインがデッキを表示する。
	/// </summary>
	public void DeckEffectComplete() 
	{
		battleView.ShowDeck();
	}

	IEnumerator deleteCutin(GameObject obj, float wait)
	{
		yield return new WaitForSeconds(wait);
		obj.SetActive(false);
	}

	/// <summary>
	/// カットイン演出中にタップさせて、タップしたら次にいくオブジェクトを使う演出を止める
	/// すべてのカットインシーンが止まるように動いてる
	/// </summary>
	void pauseCutin()
	{
		// Speed 0 holds the Animator on its current frame rather than resetting it, so setting it
		// back to 1 resumes from that frame.
		Animator anime = GetComponent<Animator>();
		anime.speed = 0f;
		if(TouchMessageObject != null)
		{
			TouchMessageObject.SetActive(true);
		}
		//ショートタップしたら止めるのを解除
		Gesture.ShortTapHandler method = null;
		// The delegate is declared as null first so the lambda can refer to itself and
		// unsubscribe, which makes each pause answer a single tap.
		method = (pos) =>
		{
			if(TouchMessageObject != null)
			{
				TouchMessageObject.SetActive(false);
			}
			anime.speed = 1f;
			//オブジェクトの削除
			StartCoroutine(deleteCutin(gameObject,1f));
			//自分の解除
			Gesture.onShortTapE -= method;
		};
		Gesture.onShortTapE += method;
	}

}
