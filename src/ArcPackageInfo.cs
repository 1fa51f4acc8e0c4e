using UnityEngine;

namespace BrireFen.Package
{
	/// <summary>
	/// Information on the installed app package.
	/// </summary>
	public static class ArcPackageInfo
	{
		/// <summary>
		/// The app's version name, such as "1.2.3"; WebApiController puts it into the API URL.
		/// </summary>
		public static string GetVersionName()
		{
			return Application.version;
		}
	}
}
