/*
 * Wraps a list of asset bundle entries and a result block. Parse builds it from JSON text or
 * JsonData, and ToString writes both keys back.
 */
using System.Linq;
using LitJson;

namespace BrireFen.WebApi {
	/// <summary>データモデル定義クラス</summary>
	public class GetMasterAssetBundleAPIResponse {
		public L_ASSET_BUNDLE_LIST[] LASSETBUNDLELIST { get; set; }
		public RESULT RESULT { get; set; }

		public override string ToString() {
			string[] objects = {
				"\"L_ASSET_BUNDLE_LIST\":" + LASSETBUNDLELIST.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};
			return "{" + string.Join(",", objects) + "}";
		}

		public static GetMasterAssetBundleAPIResponse Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		public static GetMasterAssetBundleAPIResponse Parse(JsonData jsonData) {
			return JsonExtensions.Create(jsonData, (GetMasterAssetBundleAPIResponse)null);
		}

		/// <summary>
		/// Only objectData[0] is read; the new instance shares its list array rather than getting a
		/// copy.
		/// </summary>
		public static GetMasterAssetBundleAPIResponse Parse(object[] objectData) {
			return new GetMasterAssetBundleAPIResponse {
				LASSETBUNDLELIST = ((GetMasterAssetBundleAPIResponse)objectData[0]).LASSETBUNDLELIST,
				RESULT = ((GetMasterAssetBundleAPIResponse)objectData[0]).RESULT
			};
		}
	}
}
