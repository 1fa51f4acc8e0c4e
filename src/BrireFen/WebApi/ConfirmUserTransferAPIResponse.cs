/*
 * Holds the reply to a transfer confirmation: level, user name, the U_TRANSFER record and a
 * RESULT. Text input is parsed by LitJson and passed on to Parse(JsonData). Parse(object[]) builds
 * a copy from the first array element. ToString rebuilds a JSON object from the four values.
 */
using System.Collections.Generic;
using LitJson;


namespace BrireFen.WebApi
{
	/// <summary>
	/// APIレスポンスのクラス
	/// </summary>
	public class ConfirmUserTransferAPIResponse
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ConfirmUserTransferAPIResponse()
		{


		}

		/// <summary>
		/// LV
		/// </summary>
		public int LV
		{
			get;
			set;
		}	

		/// <summary>
		/// ユーザ名
		/// </summary>
		public string USERNAME
		{
			get;
			set;
		}	

		/// <summary>
		/// 引き継ぎ情報
		/// </summary>
		public U_TRANSFER UTRANSFER
		{
			get;
			set;
		}	

		/// <summary>
		/// RESULT has no doc comment of its own. ToString writes it last under the key RESULT, and
		/// Parse(object[]) copies it like the other members.
		/// </summary>
		public RESULT RESULT
		{
			get;
			set;
		}	

		/// <summary>
		/// ConfirmUserTransferAPIResponse 文字列表現を返します
		/// </summary>
		/// <returns>ConfirmUserTransferAPIResponse 文字列表現</returns>
		public override string ToString(){
			
			List<string> props = new List<string>();
				
				props.Add( "\"LV\":" + this.LV.ToJson() );

				// The key is USER_NAME while the property is USERNAME, so JSON key names and
				// property names cannot be matched one to one.
				props.Add( "\"USER_NAME\":" + this.USERNAME.ToJson() );

				props.Add( "\"U_TRANSFER\":" + this.UTRANSFER.ToJson() );

				props.Add( "\"RESULT\":" + this.RESULT.ToJson() );
						
			return "{" + string.Join("," , props.ToArray()) + "}";
			
		}

		public static ConfirmUserTransferAPIResponse Parse(string json)
		{
			// Malformed text makes JsonMapper.ToObject throw, and in that case Parse(JsonData) is
			// never reached.
			return ConfirmUserTransferAPIResponse.Parse(JsonMapper.ToObject(json));
		}
		public static ConfirmUserTransferAPIResponse Parse(JsonData jsonData)
		{
			ConfirmUserTransferAPIResponse ret = null;
			
			return jsonData.Create(ret);
		}

		/// <summary>
		/// object配列から、アプリケーション用のクラス定義にキャストして返却します
		/// </summary>
		/// <returns>instance</returns>
		/// <param name="objectData">ロードしたデータ</param>
		public static ConfirmUserTransferAPIResponse Parse(object[] objectData)
		{
			// Every member is read from objectData[0] and later elements are ignored. An empty
			// array throws IndexOutOfRangeException, and an element of another type throws
			// InvalidCastException.
			return new ConfirmUserTransferAPIResponse()
			{

				LV =  ( (ConfirmUserTransferAPIResponse)objectData[0] ).LV,
				
				USERNAME =  ( (ConfirmUserTransferAPIResponse)objectData[0] ).USERNAME,
				
				UTRANSFER =  ( (ConfirmUserTransferAPIResponse)objectData[0] ).UTRANSFER,
				
				RESULT =  ( (ConfirmUserTransferAPIResponse)objectData[0] ).RESULT
				
			};
			
		}
	
	}
}
