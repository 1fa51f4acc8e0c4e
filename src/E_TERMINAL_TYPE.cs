/// <summary>
/// 端末の種類 (サーバーへの PLATFORM). Android は 2 (WebApiController.PlatformType と同じ).
/// </summary>
public enum E_TERMINAL_TYPE
{
	ANDROID = 2,
}
