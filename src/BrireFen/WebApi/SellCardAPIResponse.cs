/*
 * Holds the reply to selling cards: a user id, an ID_LIST array, the user's U_STATUS, an int
 * STATUS and a RESULT. Parse(string) parses with LitJson and forwards the tree to Parse(JsonData),
 * which leaves construction to Create. Parse(object[]) copies an instance from slot 0. ToString
 * writes the five members back as one JSON object.
 */
using System.Collections.Generic;
using LitJson;


namespace BrireFen.WebApi
{
	/// <summary>
	/// APIレスポンスのクラス
	/// </summary>
	public class SellCardAPIResponse
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SellCardAPIResponse()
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
		/// IDリスト
		/// </summary>
		public ID_LIST[] IDLIST
		{
			get;
			set;
		}	

		/// <summary>
		/// ユーザーステータス
		/// </summary>
		public U_STATUS USTATUS
		{
			get;
			set;
		}	

		/// <summary>
		/// ステータス
		/// </summary>
		public int STATUS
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
		/// SellCardAPIResponse 文字列表現を返します
		/// </summary>
		/// <returns>SellCardAPIResponse 文字列表現</returns>
		public override string ToString(){
			
			List<string> props = new List<string>();
				
				// USERID and STATUS are ints and always produce a pair. The reference members are
				// written as they are, whatever ToJson makes of them.
				props.Add( "\"USER_ID\":" + this.USERID.ToJson() );

				props.Add( "\"ID_LIST\":" + this.IDLIST.ToJson() );

				props.Add( "\"U_STATUS\":" + this.USTATUS.ToJson() );

				// STATUS is a separate int from the U_STATUS object written just before it, each
				// under its own key.
				props.Add( "\"STATUS\":" + this.STATUS.ToJson() );

				props.Add( "\"RESULT\":" + this.RESULT.ToJson() );
						
			// Five pairs joined by four commas, for example {p1,p2,p3,p4,p5}.
			return "{" + string.Join("," , props.ToArray()) + "}";
			
		}

		public static SellCardAPIResponse Parse(string json)
		{
			return SellCardAPIResponse.Parse(JsonMapper.ToObject(json));
		}
		public static SellCardAPIResponse Parse(JsonData jsonData)
		{
			SellCardAPIResponse ret = null;
			
			// Construction is left entirely to Create, because the null ret carries no values.
			return jsonData.Create(ret);
		}

		/// <summary>
		/// object配列から、アプリケーション用のクラス定義にキャストして返却します
		/// </summary>
		/// <returns>instance</returns>
		/// <param name="objectData">ロードしたデータ</param>
		public static SellCardAPIResponse Parse(object[] objectData)
		{
			// An empty array throws IndexOutOfRangeException, and an element of another type
			// throws InvalidCastException. Elements after the first are not read.
			return new SellCardAPIResponse()
			{

				USERID =  ( (SellCardAPIResponse)objectData[0] ).USERID,
				
				IDLIST =  ( (SellCardAPIResponse)objectData[0] ).IDLIST,
				
				USTATUS =  ( (SellCardAPIResponse)objectData[0] ).USTATUS,
				
				STATUS =  ( (SellCardAPIResponse)objectData[0] ).STATUS,
				
				RESULT =  ( (SellCardAPIResponse)objectData[0] ).RESULT
				
			};
			
		}
	
	}
}
