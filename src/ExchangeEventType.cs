/// <summary>
/// Which exchange list is shown, numbered as the list-type buttons send them (0 daily, 1 event, 2 normal).
/// </summary>
public enum ExchangeEventType
{
	Daily = 0,
	Event = 1,
	Normal = 2,
}
