/*
 * Holds three server URLs and a result block. Parse reads them from JSON text or JsonData, and
 * ToString writes them back under the underscored key names.
 */
using System.Linq;
using LitJson;

namespace BrireFen.WebApi {
	/// <summary>データモデル定義クラス</summary>
	public class GetDomainServerAPIResponse {
		/// <summary>APIサーバのURL</summary>
		public string APIURL { get; set; }
		/// <summary>AssetBundleダウンロード用のURL</summary>
		public string ASSETBUNDLEURL { get; set; }
		/// <summary>WebビューモードのURL</summary>
		public string WEBURL { get; set; }
		public RESULT RESULT { get; set; }

		public override string ToString() {
			string[] objects = {
				"\"API_URL\":" + APIURL.ToJson(),
				"\"ASSET_BUNDLE_URL\":" + ASSETBUNDLEURL.ToJson(),
				"\"WEB_URL\":" + WEBURL.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};
			// Each piece already carries its quoted key, so the braces and commas added here are
			// all that is needed to form the object.
			return "{" + string.Join(",", objects) + "}";
		}

		public static GetDomainServerAPIResponse Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		public static GetDomainServerAPIResponse Parse(JsonData jsonData) {
			return JsonExtensions.Create(jsonData, (GetDomainServerAPIResponse)null);
		}

		/// <summary>
		/// Copies the three strings and the result reference from objectData[0]. Any other elements
		/// are ignored.
		/// </summary>
		public static GetDomainServerAPIResponse Parse(object[] objectData) {
			return new GetDomainServerAPIResponse {
				APIURL = ((GetDomainServerAPIResponse)objectData[0]).APIURL,
				ASSETBUNDLEURL = ((GetDomainServerAPIResponse)objectData[0]).ASSETBUNDLEURL,
				WEBURL = ((GetDomainServerAPIResponse)objectData[0]).WEBURL,
				RESULT = ((GetDomainServerAPIResponse)objectData[0]).RESULT
			};
		}
	}
}
