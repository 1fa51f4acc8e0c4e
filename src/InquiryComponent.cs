using UnityEngine;

/// <summary>
/// お問い合わせ画面のURLを作る.
/// </summary>
public class InquiryComponent
{
	/// <summary>
	/// お問い合わせURL(表示時のWebサーバで組み立てる)
	/// </summary>
	public string getInquiryUrl()
	{
		return string.Format(CommonSetting.Get("InquiryURL"), SingletonMonoBehaviour<WebApiController>.Instance.WebUrl);
	}
}
