/*
 * Holds the reply to an avatar-book change: a user id, an array of L_USER_AVATAR_BOOK rows and a
 * RESULT. JSON text goes through Parse(string) into a LitJson tree and then into Parse(JsonData).
 * Parse(object[]) instead copies an already built instance. ToString writes the three values back
 * out as one JSON object.
 */
using System.Collections.Generic;
using LitJson;


namespace BrireFen.WebApi
{
	/// <summary>
	/// APIレスポンスのクラス
	/// </summary>
	public class ChangeUserAvatarBookAPIResponse
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ChangeUserAvatarBookAPIResponse()
		{


		}

		/// <summary>
		/// USER_ID
		/// </summary>
		public int USERID
		{
			get;
			set;
		}	

		/// <summary>
		/// リモートデータ
		/// </summary>
		public L_USER_AVATAR_BOOK[] LUSERAVATARBOOK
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
		/// ChangeUserAvatarBookAPIResponse 文字列表現を返します
		/// </summary>
		/// <returns>ChangeUserAvatarBookAPIResponse 文字列表現</returns>
		public override string ToString(){
			
			List<string> props = new List<string>();
				
				// Keys keep the underscores (USER_ID, L_USER_AVATAR_BOOK) that the property names
				// drop. The order is fixed as id, rows, result.
				props.Add( "\"USER_ID\":" + this.USERID.ToJson() );

				props.Add( "\"L_USER_AVATAR_BOOK\":" + this.LUSERAVATARBOOK.ToJson() );

				props.Add( "\"RESULT\":" + this.RESULT.ToJson() );
						
			// Pairs are joined by commas with no spaces, so three pairs p1, p2, p3 become
			// {p1,p2,p3}.
			return "{" + string.Join("," , props.ToArray()) + "}";
			
		}

		public static ChangeUserAvatarBookAPIResponse Parse(string json)
		{
			return ChangeUserAvatarBookAPIResponse.Parse(JsonMapper.ToObject(json));
		}
		public static ChangeUserAvatarBookAPIResponse Parse(JsonData jsonData)
		{
			ChangeUserAvatarBookAPIResponse ret = null;
			
			// ret is still null when it is handed to Create, so the returned instance is whatever
			// Create builds from jsonData.
			return jsonData.Create(ret);
		}

		/// <summary>
		/// object配列から、アプリケーション用のクラス定義にキャストして返却します
		/// </summary>
		/// <returns>instance</returns>
		/// <param name="objectData">ロードしたデータ</param>
		public static ChangeUserAvatarBookAPIResponse Parse(object[] objectData)
		{
			return new ChangeUserAvatarBookAPIResponse()
			{

				USERID =  ( (ChangeUserAvatarBookAPIResponse)objectData[0] ).USERID,
				
				LUSERAVATARBOOK =  ( (ChangeUserAvatarBookAPIResponse)objectData[0] ).LUSERAVATARBOOK,
				
				RESULT =  ( (ChangeUserAvatarBookAPIResponse)objectData[0] ).RESULT
				
			};
			
		}
	
	}
}
