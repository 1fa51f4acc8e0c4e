/*
 * Declares a class in the AssemblyCSharp namespace that has no members.
 */
namespace AssemblyCSharp
{
	public class Maintenance
	{
	}
}
