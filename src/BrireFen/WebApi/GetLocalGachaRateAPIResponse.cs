/*
 * Holds the local gacha-rate reply: a user id, an array of L_GACHA_RATE rows and a RESULT.
 * Parse(string) parses the text with LitJson and forwards the tree to Parse(JsonData).
 * Parse(object[]) copies an instance stored in the first slot of an array. ToString writes the
 * three members back as a JSON object.
 */
using System.Collections.Generic;
using LitJson;


namespace BrireFen.WebApi
{
	/// <summary>
	/// APIレスポンスのクラス
	/// </summary>
	public class GetLocalGachaRateAPIResponse
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public GetLocalGachaRateAPIResponse()
		{


		}

		/// <summary>
		/// ユーザーID
		/// </summary>
		public int USERID
		{
			get;
			set;
		}	

		/// <summary>
		/// ガチャ割合
		/// </summary>
		public L_GACHA_RATE[] LGACHARATE
		{
			get;
			set;
		}	

		/// <summary>
		/// リザルト
		/// </summary>
		public RESULT RESULT
		{
			get;
			set;
		}	

		/// <summary>
		/// GetLocalGachaRateAPIResponse 文字列表現を返します
		/// </summary>
		/// <returns>GetLocalGachaRateAPIResponse 文字列表現</returns>
		public override string ToString(){
			
			List<string> props = new List<string>();
				
				// USERID is an int, so it is written even when never set, as its default 0.
				props.Add( "\"USER_ID\":" + this.USERID.ToJson() );

				// The rate array goes out under L_GACHA_RATE, and it is the same array object that
				// the instance holds.
				props.Add( "\"L_GACHA_RATE\":" + this.LGACHARATE.ToJson() );

				props.Add( "\"RESULT\":" + this.RESULT.ToJson() );
						
			return "{" + string.Join("," , props.ToArray()) + "}";
			
		}

		public static GetLocalGachaRateAPIResponse Parse(string json)
		{
			return GetLocalGachaRateAPIResponse.Parse(JsonMapper.ToObject(json));
		}
		/// <summary>
		/// Overload used by Parse(string). It can also be called directly with a JsonData already
		/// taken from a larger document.
		/// </summary>
		public static GetLocalGachaRateAPIResponse Parse(JsonData jsonData)
		{
			GetLocalGachaRateAPIResponse ret = null;
			
			return jsonData.Create(ret);
		}

		/// <summary>
		/// object配列から、アプリケーション用のクラス定義にキャストして返却します
		/// </summary>
		/// <returns>instance</returns>
		/// <param name="objectData">ロードしたデータ</param>
		public static GetLocalGachaRateAPIResponse Parse(object[] objectData)
		{
			// If objectData[0] is null the cast succeeds, but reading USERID then throws
			// NullReferenceException.
			return new GetLocalGachaRateAPIResponse()
			{

				USERID =  ( (GetLocalGachaRateAPIResponse)objectData[0] ).USERID,
				
				LGACHARATE =  ( (GetLocalGachaRateAPIResponse)objectData[0] ).LGACHARATE,
				
				RESULT =  ( (GetLocalGachaRateAPIResponse)objectData[0] ).RESULT
				
			};
			
		}
	
	}
}
