/// <summary>
/// Values follow HTTP-style status codes; EMERGENCY_MAINTENANCE follows MAINTENANCE as 901.
/// </summary>
public enum ApiResultType
{
	NORMAL = 200,
	LOGICERROR = 300,
	PARAMETERERROR = 400,
	AUTHENTICATIONERROR = 401,
	SERVERERROR = 500,
	MAINTENANCE = 900,
	EMERGENCY_MAINTENANCE,
	APP_VERSION_UP = 1000,
	CHEAT_ERROR = 2000,
}
