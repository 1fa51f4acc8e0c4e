/*
 * Implementers receive a LitJson.JsonData value through RaiseResponded, their only member.
 */
namespace BrireFen.WebApi
{
	public interface IResponseRaiser
	{
		void RaiseResponded(LitJson.JsonData jsonData);
	}
}
