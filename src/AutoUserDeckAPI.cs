/// <summary>
/// デッキをおまかせで組む
/// </summary>
public class AutoUserDeckAPI : UserDeckAPI
{
	/// <summary>
	/// Adds only DECK_ID; the endpoint and reply handling come from UserDeckAPI.
	/// </summary>
	public AutoUserDeckAPI(int nDeckId, OnSuccess onSuccess) : base(onSuccess)
	{
		wwwUnit.addParam("DECK_ID", nDeckId);
	}
}
