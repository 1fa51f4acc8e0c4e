/*
 * Holds an integer ID, an integer FAVORITE and a RESULT, and converts them to and from JSON.
 * Parse(string) turns the text into LitJson JsonData, which JsonExtensions.Create maps onto this
 * type.
 */
using System;

namespace BrireFen.WebApi
{
	public class SetUserCardFavoriteAPIResponse
	{
		public SetUserCardFavoriteAPIResponse()
		{
		}

		public Int32 ID { get; set; }
		public Int32 FAVORITE { get; set; }
		public RESULT RESULT { get; set; }

		public override string ToString()
		{
			// Unlike the other responses, these keys match the property names exactly: ID,
			// FAVORITE and RESULT.
			string[] chanks = {
				"\"ID\":" + ID.ToJson(),
				"\"FAVORITE\":" + FAVORITE.ToJson(),
				"\"RESULT\":" + RESULT.ToJson()
			};

			return "{" + String.Join(",", chanks) + "}";
		}

		public static SetUserCardFavoriteAPIResponse Parse(string json)
		{
			return Parse(LitJson.JsonMapper.ToObject(json));
		}

		public static SetUserCardFavoriteAPIResponse Parse(LitJson.JsonData jsonData)
		{
			SetUserCardFavoriteAPIResponse data = JsonExtensions.Create(jsonData, (SetUserCardFavoriteAPIResponse)null);
			return data;
		}

		public static SetUserCardFavoriteAPIResponse Parse(object[] objectData)
		{
			// Every field is taken from objectData[0], which must be this type.
			return new SetUserCardFavoriteAPIResponse()
            {
                ID = ((SetUserCardFavoriteAPIResponse)objectData[0]).ID,
                FAVORITE = ((SetUserCardFavoriteAPIResponse)objectData[0]).FAVORITE,
                RESULT = ((SetUserCardFavoriteAPIResponse)objectData[0]).RESULT}
            ;
		}
	}
}
