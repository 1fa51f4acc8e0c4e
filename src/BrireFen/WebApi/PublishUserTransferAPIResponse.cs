/*
 * Holds the reply to publishing a transfer: level, user name, the U_TRANSFER record and a RESULT.
 * These are the same four members as ConfirmUserTransferAPIResponse. Text is parsed by LitJson and
 * passed to Parse(JsonData). Parse(object[]) copies an instance from slot 0, and ToString writes
 * the four members back as a JSON object.
 */
using System.Collections.Generic;
using LitJson;


namespace BrireFen.WebApi
{
	/// <summary>
	/// APIレスポンスのクラス
	/// </summary>
	public class PublishUserTransferAPIResponse
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public PublishUserTransferAPIResponse()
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
		/// RESULT carries no doc comment. ToString writes it under RESULT after the transfer
		/// record.
		/// </summary>
		public RESULT RESULT
		{
			get;
			set;
		}	

		/// <summary>
		/// PublishUserTransferAPIResponse 文字列表現を返します
		/// </summary>
		/// <returns>PublishUserTransferAPIResponse 文字列表現</returns>
		public override string ToString(){
			
			List<string> props = new List<string>();
				
				props.Add( "\"LV\":" + this.LV.ToJson() );

				// USERNAME goes out under USER_NAME. Unlike the int LV, it is a reference and may
				// be null if never set.
				props.Add( "\"USER_NAME\":" + this.USERNAME.ToJson() );

				props.Add( "\"U_TRANSFER\":" + this.UTRANSFER.ToJson() );

				props.Add( "\"RESULT\":" + this.RESULT.ToJson() );
						
			return "{" + string.Join("," , props.ToArray()) + "}";
			
		}

		public static PublishUserTransferAPIResponse Parse(string json)
		{
			// Text is turned into a LitJson tree first, so the same result can be had by calling
			// Parse(JsonData) on a tree parsed elsewhere.
			return PublishUserTransferAPIResponse.Parse(JsonMapper.ToObject(json));
		}
		public static PublishUserTransferAPIResponse Parse(JsonData jsonData)
		{
			PublishUserTransferAPIResponse ret = null;
			
			return jsonData.Create(ret);
		}

		/// <summary>
		/// object配列から、アプリケーション用のクラス定義にキャストして返却します
		/// </summary>
		/// <returns>instance</returns>
		/// <param name="objectData">ロードしたデータ</param>
		public static PublishUserTransferAPIResponse Parse(object[] objectData)
		{
			// The copy shares the U_TRANSFER and RESULT objects with objectData[0] rather than
			// duplicating them.
			return new PublishUserTransferAPIResponse()
			{

				LV =  ( (PublishUserTransferAPIResponse)objectData[0] ).LV,
				
				USERNAME =  ( (PublishUserTransferAPIResponse)objectData[0] ).USERNAME,
				
				UTRANSFER =  ( (PublishUserTransferAPIResponse)objectData[0] ).UTRANSFER,
				
				RESULT =  ( (PublishUserTransferAPIResponse)objectData[0] ).RESULT
				
			};
			
		}
	
	}
}
