namespace BrireFen.WebApi {
	/// <summary>
	/// The normal (non-event) exchange list: the event list's request and reply, sent to GetExchangeListAPI.
	/// </summary>
	public class GetExchangeListAPIController : GetEventExchangeListAPIController {
		public GetExchangeListAPIController() {
			ApiMethod = GetExchangeListAPI;
		}
	}
}
