using System;
using UnityEngine;

/// <summary>
/// ローカルプッシュ通知 (オブジェクト "PushMng" に付く). 通知はプッシュのライブラリ (FelloPushComponent) に id をタグにして頼む.
/// </summary>
public class PushMng : MonoBehaviour
{
	/// <summary>
	/// fDelay 後に通知する. 同じ id の通知は置き換わる.
	/// </summary>
	public void OnLocalNotification(int nId, string sTitle, string sMessage, TimeSpan fDelay)
	{
		_push().setLocalPushNotification(sTitle + "\n" + sMessage, DateTime.UtcNow + fDelay, nId.ToString());
	}

	public void OnLocalNotificationCancel(int nId)
	{
		_push().cancelLocalPushNotification(nId.ToString());
	}

	private FelloPushComponent _push()
	{
		return GetComponent<FelloPushComponent>() ?? gameObject.AddComponent<FelloPushComponent>();
	}
}
