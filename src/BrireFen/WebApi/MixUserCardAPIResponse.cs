/*
 * Holds the reply to a card merge: the resulting L_CARD, the ID_LIST and U_DECK_STATUS arrays, the
 * user's U_STATUS, an int SUCCESS and a RESULT. JSON text is parsed by LitJson and turned into an
 * instance by Parse(JsonData) through Create. Parse(object[]) copies an instance held in slot 0.
 * ToString emits the six members as JSON.
 */
using System.Collections.Generic;
using LitJson;


namespace BrireFen.WebApi
{
	/// <summary>
	/// APIレスポンスのクラス
	/// </summary>
	public class MixUserCardAPIResponse
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MixUserCardAPIResponse()
		{


		}

		/// <summary>
		/// 合成後のカード
		/// </summary>
		public L_CARD LCARD
		{
			get;
			set;
		}	

		/// <summary>
		/// 使用したID情報
		/// </summary>
		public ID_LIST[] IDLIST
		{
			get;
			set;
		}	

		/// <summary>
		/// 使用した選択リスト
		/// </summary>
		public U_DECK_STATUS[] UDECKSTATUS
		{
			get;
			set;
		}	

		/// <summary>
		/// 使用したユーザ側のステータス
		/// </summary>
		public U_STATUS USTATUS
		{
			get;
			set;
		}	

		/// <summary>
		/// 合成成功の場合１(そのほかは失敗)
		/// </summary>
		public int SUCCESS
		{
			get;
			set;
		}	

		/// <summary>
		/// RESULT is undocumented here. It is handled in the same way as in the other responses:
		/// last in ToString and copied in Parse(object[]).
		/// </summary>
		public RESULT RESULT
		{
			get;
			set;
		}	

		/// <summary>
		/// MixUserCardAPIResponse 文字列表現を返します
		/// </summary>
		/// <returns>MixUserCardAPIResponse 文字列表現</returns>
		public override string ToString(){
			
			List<string> props = new List<string>();
				
				props.Add( "\"L_CARD\":" + this.LCARD.ToJson() );

				// ID_LIST and U_DECK_STATUS are arrays, and each goes out under its underscored
				// key.
				props.Add( "\"ID_LIST\":" + this.IDLIST.ToJson() );

				props.Add( "\"U_DECK_STATUS\":" + this.UDECKSTATUS.ToJson() );

				props.Add( "\"U_STATUS\":" + this.USTATUS.ToJson() );

				props.Add( "\"SUCCESS\":" + this.SUCCESS.ToJson() );

				props.Add( "\"RESULT\":" + this.RESULT.ToJson() );
						
			// Six pairs joined by five commas inside the braces, with no whitespace added.
			return "{" + string.Join("," , props.ToArray()) + "}";
			
		}

		public static MixUserCardAPIResponse Parse(string json)
		{
			return MixUserCardAPIResponse.Parse(JsonMapper.ToObject(json));
		}
		public static MixUserCardAPIResponse Parse(JsonData jsonData)
		{
			MixUserCardAPIResponse ret = null;
			
			// The returned value is whatever Create produces, and ret contributes only a null
			// argument.
			return jsonData.Create(ret);
		}

		/// <summary>
		/// object配列から、アプリケーション用のクラス定義にキャストして返却します
		/// </summary>
		/// <returns>instance</returns>
		/// <param name="objectData">ロードしたデータ</param>
		public static MixUserCardAPIResponse Parse(object[] objectData)
		{
			// An empty array throws IndexOutOfRangeException, and an element of any other type
			// throws InvalidCastException on the first cast.
			return new MixUserCardAPIResponse()
			{

				LCARD =  ( (MixUserCardAPIResponse)objectData[0] ).LCARD,
				
				IDLIST =  ( (MixUserCardAPIResponse)objectData[0] ).IDLIST,
				
				UDECKSTATUS =  ( (MixUserCardAPIResponse)objectData[0] ).UDECKSTATUS,
				
				USTATUS =  ( (MixUserCardAPIResponse)objectData[0] ).USTATUS,
				
				SUCCESS =  ( (MixUserCardAPIResponse)objectData[0] ).SUCCESS,
				
				RESULT =  ( (MixUserCardAPIResponse)objectData[0] ).RESULT
				
			};
			
		}
	
	}
}
