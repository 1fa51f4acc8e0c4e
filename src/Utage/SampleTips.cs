/*
 * Example click handler that logs the argument of the clicked text hit area.
 */
using UnityEngine;

namespace Utage
{
	/// <summary>
	/// ヒットエリアクリック時に、ログ出すだけのサンプル
	/// </summary>
	[AddComponentMenu("Utage/ADV/Examples/Tips")]
	public class SampleTips : MonoBehaviour
	{
		public void OnClickTips(UguiNovelTextHitArea hit)
		{
			Debug.Log(hit.Arg);
		}
	}
}
