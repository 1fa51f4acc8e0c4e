/*
 * Holds the reply to a limit break on a card: the strengthened L_CARD, ID_LIST and U_DECK_STATUS
 * arrays, the user's U_STATUS, an int SUCCESS flag and a RESULT. It has the same six members as
 * MixUserCardAPIResponse. JSON text goes through LitJson into Parse(JsonData), and Parse(object[])
 * copies an instance from slot 0. ToString writes all six back as one JSON object.
 */
using System.Collections.Generic;
using LitJson;


namespace BrireFen.WebApi
{
	/// <summary>
	/// APIレスポンスのクラス
	/// </summary>
	public class LimitBreakUserCardAPIResponse
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public LimitBreakUserCardAPIResponse()
		{


		}

		/// <summary>
		/// 限界突破権利用後の強化されたカード
		/// </summary>
		public L_CARD LCARD
		{
			get;
			set;
		}	

		/// <summary>
		/// 限界突破権利用したID情報
		/// </summary>
		public ID_LIST[] IDLIST
		{
			get;
			set;
		}	

		/// <summary>
		/// 限界突破権利用した選択リスト
		/// </summary>
		public U_DECK_STATUS[] UDECKSTATUS
		{
			get;
			set;
		}	

		/// <summary>
		/// 限界突破権利用したユーザ側のステータス
		/// </summary>
		public U_STATUS USTATUS
		{
			get;
			set;
		}	

		/// <summary>
		/// 成功した場合1
		/// </summary>
		public int SUCCESS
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
		/// LimitBreakUserCardAPIResponse 文字列表現を返します
		/// </summary>
		/// <returns>LimitBreakUserCardAPIResponse 文字列表現</returns>
		public override string ToString(){
			
			List<string> props = new List<string>();
				
				// The single card object is written first under L_CARD, followed by the two
				// arrays.
				props.Add( "\"L_CARD\":" + this.LCARD.ToJson() );

				props.Add( "\"ID_LIST\":" + this.IDLIST.ToJson() );

				props.Add( "\"U_DECK_STATUS\":" + this.UDECKSTATUS.ToJson() );

				props.Add( "\"U_STATUS\":" + this.USTATUS.ToJson() );

				// SUCCESS is written exactly as stored. ToString does not check or translate it.
				props.Add( "\"SUCCESS\":" + this.SUCCESS.ToJson() );

				props.Add( "\"RESULT\":" + this.RESULT.ToJson() );
						
			return "{" + string.Join("," , props.ToArray()) + "}";
			
		}

		public static LimitBreakUserCardAPIResponse Parse(string json)
		{
			// Malformed JSON throws inside LitJson, so a failed parse never returns a half-filled
			// response.
			return LimitBreakUserCardAPIResponse.Parse(JsonMapper.ToObject(json));
		}
		public static LimitBreakUserCardAPIResponse Parse(JsonData jsonData)
		{
			LimitBreakUserCardAPIResponse ret = null;
			
			return jsonData.Create(ret);
		}

		/// <summary>
		/// object配列から、アプリケーション用のクラス定義にキャストして返却します
		/// </summary>
		/// <returns>instance</returns>
		/// <param name="objectData">ロードしたデータ</param>
		public static LimitBreakUserCardAPIResponse Parse(object[] objectData)
		{
			// Six members are copied from objectData[0]. A new member must be added here and in
			// ToString by hand, because neither lists members automatically.
			return new LimitBreakUserCardAPIResponse()
			{

				LCARD =  ( (LimitBreakUserCardAPIResponse)objectData[0] ).LCARD,
				
				IDLIST =  ( (LimitBreakUserCardAPIResponse)objectData[0] ).IDLIST,
				
				UDECKSTATUS =  ( (LimitBreakUserCardAPIResponse)objectData[0] ).UDECKSTATUS,
				
				USTATUS =  ( (LimitBreakUserCardAPIResponse)objectData[0] ).USTATUS,
				
				SUCCESS =  ( (LimitBreakUserCardAPIResponse)objectData[0] ).SUCCESS,
				
				RESULT =  ( (LimitBreakUserCardAPIResponse)objectData[0] ).RESULT
				
			};
			
		}
	
	}
}
