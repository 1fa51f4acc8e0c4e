/*
 * Holds the reply to starting a transfer: the user's U_STATUS, the U_TRANSFER record and a RESULT.
 * JSON text is parsed by LitJson and handed to Parse(JsonData). Parse(object[]) copies the three
 * members from an instance in slot 0. ToString writes them back as a JSON object.
 */
using System.Collections.Generic;
using LitJson;


namespace BrireFen.WebApi
{
	/// <summary>
	/// APIレスポンスのクラス
	/// </summary>
	public class StartUserTransferAPIResponse
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public StartUserTransferAPIResponse()
		{


		}

		/// <summary>
		/// ユーザステータス
		/// </summary>
		public U_STATUS USTATUS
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
		/// RESULT has no doc comment. It is written last by ToString and copied by Parse(object[]).
		/// </summary>
		public RESULT RESULT
		{
			get;
			set;
		}	

		/// <summary>
		/// StartUserTransferAPIResponse 文字列表現を返します
		/// </summary>
		/// <returns>StartUserTransferAPIResponse 文字列表現</returns>
		public override string ToString(){
			
			List<string> props = new List<string>();
				
				props.Add( "\"U_STATUS\":" + this.USTATUS.ToJson() );

				// The transfer record goes out under U_TRANSFER, the same key used by the confirm
				// and publish responses.
				props.Add( "\"U_TRANSFER\":" + this.UTRANSFER.ToJson() );

				props.Add( "\"RESULT\":" + this.RESULT.ToJson() );
						
			return "{" + string.Join("," , props.ToArray()) + "}";
			
		}

		public static StartUserTransferAPIResponse Parse(string json)
		{
			return StartUserTransferAPIResponse.Parse(JsonMapper.ToObject(json));
		}
		public static StartUserTransferAPIResponse Parse(JsonData jsonData)
		{
			StartUserTransferAPIResponse ret = null;
			
			// The result comes from Create alone, since ret is null when it is passed in.
			return jsonData.Create(ret);
		}

		/// <summary>
		/// object配列から、アプリケーション用のクラス定義にキャストして返却します
		/// </summary>
		/// <returns>instance</returns>
		/// <param name="objectData">ロードしたデータ</param>
		public static StartUserTransferAPIResponse Parse(object[] objectData)
		{
			// Only objectData[0] is used, and its U_STATUS, U_TRANSFER and RESULT references are
			// shared with the new instance.
			return new StartUserTransferAPIResponse()
			{

				USTATUS =  ( (StartUserTransferAPIResponse)objectData[0] ).USTATUS,
				
				UTRANSFER =  ( (StartUserTransferAPIResponse)objectData[0] ).UTRANSFER,
				
				RESULT =  ( (StartUserTransferAPIResponse)objectData[0] ).RESULT
				
			};
			
		}
	
	}
}
