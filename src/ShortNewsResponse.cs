using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using BrireFen.WebApi;

/// <summary>
///短いニュースAPIレスポンス格納クラス
/// </summary>
public class ShortNewsResponse
{
	/// <summary>
	/// short newsリスト
	/// </summary>
    public BrireFen.WebApi.L_SHORT_NEWS[] LSHORTNEWS { get; set; }
	/// <summary>
	/// オブジェクト情報を文字列で返す
	/// </summary>
	/// <returns>The string.</returns>
	public override string ToString()
	{
		List<string> keyValues = new List<string> {
			"\"L_SHORT_NEWS\":" + BrireFen.WebApi.JsonExtensions.ToJson(this.LSHORTNEWS)
		};
		return "{" + string.Join(",", keyValues.ToArray()) + "}";
	}

	/// <summary>
	/// jsonの文字列からこのクラスにマップする
	/// </summary>
	/// <param name="json">Json.</param>
	public static ShortNewsResponse Parse(string json)
	{
		// Parses the text with LitJson, then maps it through the JsonData overload.
		return ShortNewsResponse.Parse(JsonMapper.ToObject(json));
	}
	/// <summary>
	/// JsonDataからこのクラスにマップする
	/// </summary>
	/// <param name="jsonData">Json data.</param>
	public static ShortNewsResponse Parse(JsonData jsonData)
	{
		// Create returns null for null input or for JSON that is not an object.
		return JsonExtensions.Create(jsonData, null);
	}
	/// <summary>
	/// WebAPIレスポンスのキャッシュ情報からこのクラスにマップする
	/// </summary>
	/// <param name="objectData">Object data.</param>
	public static ShortNewsResponse Parse(object[] objectData)
	{
		// Expects objectData[0] to be a ShortNewsResponse; any other type throws
		// InvalidCastException.
		return new ShortNewsResponse()
		{
			LSHORTNEWS = ((ShortNewsResponse)objectData[0]).LSHORTNEWS,
		};
	}
}

/// <summary>
///短いニュースAPIレスポンスの拡張クラス
/// </summary>
public static class JsonExtensions
{
	/// <summary>
	/// This object info convert to string
	/// </summary>
	/// <returns>The string.</returns>
	public static String ToJson(this ShortNewsResponse item)
	{
		return (item != null) ? item.ToString() : "null";
	}

	/// <summary>
	/// JsonDataから短いニュースResponseに変換する
	/// </summary>
	/// <param name="jsonData">Json data.</param>
	public static ShortNewsResponse Create(this JsonData jsonData, ShortNewsResponse dummy)
	{
		if (jsonData == null || !jsonData.IsObject)
		{
			return null;
		}

		return new ShortNewsResponse
		{
			LSHORTNEWS      = jsonData.GetValueOrDefault("L_SHORT_NEWS").Create((List<BrireFen.WebApi.L_SHORT_NEWS>)null).ToArray(),
		};
	}
}
