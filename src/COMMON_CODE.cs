/// <summary>
/// RESULT.CODE of the payment requests: done (as MC_ApiMng.E_SERVER_ERROR.NORMAL), no such payment on the server, or a
/// purchase the server wants restored.
/// </summary>
public enum COMMON_CODE
{
	CORRECT = 200,
	DBDATA_IS_NOT = 404,
	NEED_RESTORE = 410,
}
