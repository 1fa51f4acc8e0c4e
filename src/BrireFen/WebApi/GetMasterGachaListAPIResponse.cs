/*
 * Holds the gacha master list reply: a user id, an array of M_GACHA_LIST rows and a RESULT. Text
 * is parsed by LitJson and the resulting tree is handed to Parse(JsonData) for construction.
 * Parse(object[]) copies the members of an instance taken from slot 0. ToString turns the three
 * members back into JSON text.
 */
using System.Collections.Generic;
using LitJson;


namespace BrireFen.WebApi
{
	/// <summary>
	/// APIレスポンスのクラス
	/// </summary>
	public class GetMasterGachaListAPIResponse
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public GetMasterGachaListAPIResponse()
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
		/// ガチャリスト
		/// </summary>
		public M_GACHA_LIST[] MGACHALIST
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
		/// GetMasterGachaListAPIResponse 文字列表現を返します
		/// </summary>
		/// <returns>GetMasterGachaListAPIResponse 文字列表現</returns>
		public override string ToString(){
			
			List<string> props = new List<string>();
				
				// Written first, under USER_ID with an underscore, although the property is
				// USERID.
				props.Add( "\"USER_ID\":" + this.USERID.ToJson() );

				// M_GACHA_LIST carries the list array. Its text form comes from the ToJson
				// extension applied to the whole array.
				props.Add( "\"M_GACHA_LIST\":" + this.MGACHALIST.ToJson() );

				props.Add( "\"RESULT\":" + this.RESULT.ToJson() );
						
			return "{" + string.Join("," , props.ToArray()) + "}";
			
		}

		public static GetMasterGachaListAPIResponse Parse(string json)
		{
			// JsonMapper.ToObject yields a generic JsonData tree, not a typed object, so the typed
			// instance is only produced in the next overload.
			return GetMasterGachaListAPIResponse.Parse(JsonMapper.ToObject(json));
		}
		public static GetMasterGachaListAPIResponse Parse(JsonData jsonData)
		{
			GetMasterGachaListAPIResponse ret = null;
			
			return jsonData.Create(ret);
		}

		/// <summary>
		/// object配列から、アプリケーション用のクラス定義にキャストして返却します
		/// </summary>
		/// <returns>instance</returns>
		/// <param name="objectData">ロードしたデータ</param>
		public static GetMasterGachaListAPIResponse Parse(object[] objectData)
		{
			// Only the first element is used. The array and RESULT references are shared with that
			// element, not duplicated.
			return new GetMasterGachaListAPIResponse()
			{

				USERID =  ( (GetMasterGachaListAPIResponse)objectData[0] ).USERID,
				
				MGACHALIST =  ( (GetMasterGachaListAPIResponse)objectData[0] ).MGACHALIST,
				
				RESULT =  ( (GetMasterGachaListAPIResponse)objectData[0] ).RESULT
				
			};
			
		}
	
	}
}
