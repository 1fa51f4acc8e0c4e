/*
 * Holds the event schedule reply: event master rows, event quest master rows, the user's event
 * progress, event detail rows and a RESULT. Parse(string) hands LitJson's parsed tree to
 * Parse(JsonData), which delegates construction to Create. Parse(object[]) copies the members of
 * an instance already held in slot 0. ToString serialises all five members back into one JSON
 * object.
 */
using System.Collections.Generic;
using LitJson;


namespace BrireFen.WebApi
{
	/// <summary>
	/// APIレスポンスのクラス
	/// </summary>
	public class GetEventScheduleAPIResponse
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public GetEventScheduleAPIResponse()
		{


		}

		/// <summary>
		/// イベントマスター
		/// </summary>
		public M_EVENT[] MEVENT
		{
			get;
			set;
		}	

		/// <summary>
		/// イベントクエストマスター
		/// </summary>
		public M_EVENT_QUEST[] MEVENTQUEST
		{
			get;
			set;
		}	

		/// <summary>
		/// ユーザーイベント進捗状況
		/// </summary>
		public U_EVENT[] UEVENT
		{
			get;
			set;
		}	

		/// <summary>
		/// ユーザーイベント詳細
		/// </summary>
		public U_EVENT_DETAIL[] UEVENTDETAIL
		{
			get;
			set;
		}	

		/// <summary>
		/// 実行結果
		/// </summary>
		public RESULT RESULT
		{
			get;
			set;
		}	

		/// <summary>
		/// GetEventScheduleAPIResponse 文字列表現を返します
		/// </summary>
		/// <returns>GetEventScheduleAPIResponse 文字列表現</returns>
		public override string ToString(){
			
			List<string> props = new List<string>();
				
				// Five keys are written in the order M_EVENT, M_EVENT_QUEST, U_EVENT,
				// U_EVENT_DETAIL, RESULT, each using the underscored name rather than the property
				// name.
				props.Add( "\"M_EVENT\":" + this.MEVENT.ToJson() );

				props.Add( "\"M_EVENT_QUEST\":" + this.MEVENTQUEST.ToJson() );

				props.Add( "\"U_EVENT\":" + this.UEVENT.ToJson() );

				props.Add( "\"U_EVENT_DETAIL\":" + this.UEVENTDETAIL.ToJson() );

				props.Add( "\"RESULT\":" + this.RESULT.ToJson() );
						
			// The braces are added by hand around the comma-joined pairs, so no pair may carry its
			// own outer braces.
			return "{" + string.Join("," , props.ToArray()) + "}";
			
		}

		public static GetEventScheduleAPIResponse Parse(string json)
		{
			return GetEventScheduleAPIResponse.Parse(JsonMapper.ToObject(json));
		}
		public static GetEventScheduleAPIResponse Parse(JsonData jsonData)
		{
			// The null local only supplies an argument for Create, and the result comes entirely
			// from jsonData.
			GetEventScheduleAPIResponse ret = null;
			
			return jsonData.Create(ret);
		}

		/// <summary>
		/// object配列から、アプリケーション用のクラス定義にキャストして返却します
		/// </summary>
		/// <returns>instance</returns>
		/// <param name="objectData">ロードしたデータ</param>
		public static GetEventScheduleAPIResponse Parse(object[] objectData)
		{
			// The copy shares the four arrays with objectData[0], because arrays are assigned by
			// reference. Changing an element through either instance therefore shows in the other.
			return new GetEventScheduleAPIResponse()
			{

				MEVENT =  ( (GetEventScheduleAPIResponse)objectData[0] ).MEVENT,
				
				MEVENTQUEST =  ( (GetEventScheduleAPIResponse)objectData[0] ).MEVENTQUEST,
				
				UEVENT =  ( (GetEventScheduleAPIResponse)objectData[0] ).UEVENT,
				
				UEVENTDETAIL =  ( (GetEventScheduleAPIResponse)objectData[0] ).UEVENTDETAIL,
				
				RESULT =  ( (GetEventScheduleAPIResponse)objectData[0] ).RESULT
				
			};
			
		}
	
	}
}
