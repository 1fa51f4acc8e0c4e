/// <summary>
/// Store platforms (PLATFORM of M_PAYMENT_BANNER); Android is 2 as in E_TERMINAL_TYPE.
/// </summary>
public enum PAYMENT_PLATFORM
{
	IOS = 1,
	ANDROID = 2,
}
