/*
 * Defines the response types for the web API. Each type holds a fixed set of properties and can be
 * built in three ways: from JSON text, from a LitJson JsonData tree, or by copying the first
 * element of an object array. Each type can also be written back out as a JSON object string. Text
 * goes through JsonMapper.ToObject, and the resulting JsonData is passed to JsonExtensions.Create.
 * ToString reverses this by hand, calling a ToJson extension on each property and joining the
 * resulting fragments. The types share no state and do not call one another, so each can be
 * changed on its own.
 */
namespace BrireFen.WebApi
{
    using LitJson;
    /// <summary>
    /// フレンド検索APIレスポンスクラス
    /// </summary>
    public class SearchUserFriendAPIResponse
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SearchUserFriendAPIResponse ()
        {
        }
        /// <summary>
        /// LFRIEND is written under the key "L_FRIEND". The C# name drops the underscore, so the
        /// serialized key and the property name differ. The same mapping recurs for the underscored
        /// keys throughout this file.
        /// </summary>
        public L_FRIEND[] LFRIEND { get; set; }
        /// <summary>
        /// Every response type here has a RESULT property, and every ToString writes it as the last
        /// key.
        /// </summary>
        public RESULT     RESULT  { get; set; }
        /// <summary>
        /// Builds the JSON text by hand rather than through JsonMapper. Each property becomes a
        /// "key":value fragment through its ToJson extension, and the fragments are joined into one
        /// object.
        /// </summary>
        public override string ToString()
        {
            // The order of fragments in this array is the order of keys in the output. A new
            // property needs its own fragment here too, or it will be missing from the string
            // without any error.
            string[] json = new string[] {
                "\"L_FRIEND\":" + LFRIEND.ToJson<L_FRIEND>(),
                "\"RESULT\":"   + RESULT.ToJson()
            };
            // For example, the fragments "\"L_FRIEND\":X" and "\"RESULT\":Y" become
            // {"L_FRIEND":X,"RESULT":Y}. Nothing is escaped or checked at this step, so the result
            // is only as well formed as the ToJson outputs.
            return "{" + string.Join( ",", json ) + "}";
        }
        /// <summary>
        /// JSON文字列からパース
        /// </summary>
        public static SearchUserFriendAPIResponse Parse( string json )
        {
            // LitJson first parses the text into a JsonData tree, which is then handed to the
            // JsonData overload. Malformed text fails inside JsonMapper.ToObject, before Create is
            // ever reached.
            return Parse( JsonMapper.ToObject( json ) );
        }
        /// <summary>
        /// JsonDataからパース
        /// </summary>
        public static SearchUserFriendAPIResponse Parse( JsonData jsonData )
        {
            // default(...) of a class type is null, so no existing instance is passed in. Create
            // receives only a null typed as this class, and the object returned comes from Create
            // itself.
            return JsonExtensions.Create( jsonData, default( SearchUserFriendAPIResponse ) );
        }
        /// <summary>
        /// bind クエリからパース
        /// </summary>
        public static SearchUserFriendAPIResponse Parse( object[] objectData )
        {
            // Only objectData[0] is read, and it must already be an instance of this class.
            // Another type throws InvalidCastException, an empty array throws
            // IndexOutOfRangeException, and a null element throws NullReferenceException on the
            // first property read. Later elements are ignored. The copy is shallow: the new object
            // shares the same LFRIEND array as the source.
            return new SearchUserFriendAPIResponse() {
                LFRIEND  = ((SearchUserFriendAPIResponse)objectData[ 0 ]).LFRIEND,
                RESULT   = ((SearchUserFriendAPIResponse)objectData[ 0 ]).RESULT
            };
        }
    }
    /// <summary>
    /// フレンド申請APIレスポンスクラス
    /// </summary>
    public class ApplyUserFriendAPIResponse
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ApplyUserFriendAPIResponse ()
        {
        }
        /// <summary>
        /// USTATUS is serialized first, under the key "U_STATUS".
        /// </summary>
        public U_STATUS   USTATUS { get; set; }
        public L_FRIEND[] LFRIEND { get; set; }
        /// <summary>
        /// STATUS is a plain int. If nothing assigns it, it stays 0, and ToString still writes that
        /// 0 through the int ToJson extension.
        /// </summary>
        public int        STATUS  { get; set; }
        public RESULT     RESULT  { get; set; }
        public override string ToString()
        {
            // Four fragments in the order U_STATUS, L_FRIEND, STATUS, RESULT, which matches the
            // order in which the properties are declared above.
            string[] json = new string[] {
                "\"U_STATUS\":" +           USTATUS.ToJson(),
                "\"L_FRIEND\":" +           LFRIEND.ToJson<L_FRIEND>(),
                "\"STATUS\":" +             STATUS.ToJson(),
                "\"RESULT\":" +           RESULT.ToJson()
            };
            // With four fragments, string.Join inserts three commas, giving
            // {"U_STATUS":..,"L_FRIEND":..,"STATUS":..,"RESULT":..}.
            return "{" + string.Join( ",", json ) + "}";
        }
        /// <summary>
        /// JSON文字列からパース
        /// </summary>
        public static ApplyUserFriendAPIResponse Parse( string json )
        {
            // Same path as the other string overloads: parse to JsonData, then delegate.
            return Parse( JsonMapper.ToObject( json ) );
        }
        /// <summary>
        /// JsonDataからパース
        /// </summary>
        public static ApplyUserFriendAPIResponse Parse( JsonData jsonData )
        {
            return JsonExtensions.Create( jsonData, default( ApplyUserFriendAPIResponse ) );
        }
        /// <summary>
        /// bind クエリからパース
        /// </summary>
        public static ApplyUserFriendAPIResponse Parse( object[] objectData )
        {
            // All four values come from the same element 0. STATUS is copied as an int value,
            // while the L_FRIEND array reference is shared with the source object.
            return new ApplyUserFriendAPIResponse() {
                USTATUS = ((ApplyUserFriendAPIResponse)objectData[ 0 ]).USTATUS,
                LFRIEND = ((ApplyUserFriendAPIResponse)objectData[ 0 ]).LFRIEND,
                STATUS  = ((ApplyUserFriendAPIResponse)objectData[ 0 ]).STATUS,
                RESULT  = ((ApplyUserFriendAPIResponse)objectData[ 0 ]).RESULT
            };
        }
    }
    /// <summary>
    /// お気に入りフレンド登録APIレスポンスクラス
    /// </summary>
    public class SetUserFriendFavoriteAPIResponse
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SetUserFriendFavoriteAPIResponse ()
        {
        }
        /// <summary>
        /// Same two properties and the same two output keys as SearchUserFriendAPIResponse. Only
        /// the class type differs, and that type is what Create and the cast in Parse(object[])
        /// depend on.
        /// </summary>
        public L_FRIEND[] LFRIEND { get; set; }
        public RESULT     RESULT  { get; set; }
        public override string ToString()
        {
            // The fragment order is L_FRIEND then RESULT, as in the search response.
            string[] json = new string[] {
                "\"L_FRIEND\":" + LFRIEND.ToJson<L_FRIEND>(),
                "\"RESULT\":"   + RESULT.ToJson()
            };
            return "{" + string.Join( ",", json ) + "}";
        }
        /// <summary>
        /// JSON文字列からパース
        /// </summary>
        public static SetUserFriendFavoriteAPIResponse Parse( string json )
        {
            return Parse( JsonMapper.ToObject( json ) );
        }
        /// <summary>
        /// JsonDataからパース
        /// </summary>
        public static SetUserFriendFavoriteAPIResponse Parse( JsonData jsonData )
        {
            // The typed null picks this class for Create. Passing another class's default here
            // would change which type Create is handed.
            return JsonExtensions.Create( jsonData, default( SetUserFriendFavoriteAPIResponse ) );
        }
        /// <summary>
        /// bind クエリからパース
        /// </summary>
        public static SetUserFriendFavoriteAPIResponse Parse( object[] objectData )
        {
            // Casts element 0 to this class. A SearchUserFriendAPIResponse with identical fields
            // would still throw InvalidCastException here, because the cast checks the type, not
            // the shape.
            return new SetUserFriendFavoriteAPIResponse() {
                LFRIEND  = ((SetUserFriendFavoriteAPIResponse)objectData[ 0 ]).LFRIEND,
                RESULT   = ((SetUserFriendFavoriteAPIResponse)objectData[ 0 ]).RESULT
            };
        }
    }
    /// <summary>
    /// 課金準備APIレスポンスクラス
    /// </summary>
    public class PayPrepareAPIResponse
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PayPrepareAPIResponse ()
        {
        }
        /// <summary>
        /// LPAYMENT is a single L_PAYMENT rather than an array, so ToString calls the non-generic
        /// ToJson instead of ToJson&lt;T&gt;.
        /// </summary>
        public L_PAYMENT  LPAYMENT { get; set; }
        public RESULT     RESULT   { get; set; }
        public override string ToString()
        {
            // The key "L_PAYMENT" keeps its underscore in the output, while the property is
            // LPAYMENT.
            string[] json = new string[] {
                "\"L_PAYMENT\":" + LPAYMENT.ToJson(),
                "\"RESULT\":"     + RESULT.ToJson()
            };
            // Two fragments give one comma: {"L_PAYMENT":X,"RESULT":Y}.
            return "{" + string.Join( ",", json ) + "}";
        }
        /// <summary>
        /// JSON文字列からパース
        /// </summary>
        public static PayPrepareAPIResponse Parse( string json )
        {
            return Parse( JsonMapper.ToObject( json ) );
        }
        /// <summary>
        /// JsonDataからパース
        /// </summary>
        public static PayPrepareAPIResponse Parse( JsonData jsonData )
        {
            // The typed null selects PayPrepareAPIResponse. The three payment responses differ
            // only by this type.
            return JsonExtensions.Create( jsonData, default( PayPrepareAPIResponse ) );
        }
        /// <summary>
        /// bind クエリからパース
        /// </summary>
        public static PayPrepareAPIResponse Parse( object[] objectData )
        {
            // Copies LPAYMENT and RESULT from element 0 by reference assignment. Whether that
            // shares or copies the underlying data depends on how L_PAYMENT and RESULT are
            // declared.
            return new PayPrepareAPIResponse() {
                LPAYMENT  = ((PayPrepareAPIResponse)objectData[ 0 ]).LPAYMENT,
                RESULT    = ((PayPrepareAPIResponse)objectData[ 0 ]).RESULT
            };
        }
    }
    /// <summary>
    /// 課金完了APIレスポンスクラス
    /// </summary>
    public class PayBuyingAPIResponse
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PayBuyingAPIResponse ()
        {
        }
        /// <summary>
        /// Same properties and output keys as PayPrepareAPIResponse and PayCompleteAPIResponse.
        /// </summary>
        public L_PAYMENT  LPAYMENT { get; set; }
        public RESULT     RESULT   { get; set; }
        public override string ToString()
        {
            // Writes L_PAYMENT before RESULT, matching the other payment responses.
            string[] json = new string[] {
                "\"L_PAYMENT\":" + LPAYMENT.ToJson(),
                "\"RESULT\":"     + RESULT.ToJson()
            };
            return "{" + string.Join( ",", json ) + "}";
        }
        /// <summary>
        /// JSON文字列からパース
        /// </summary>
        public static PayBuyingAPIResponse Parse( string json )
        {
            return Parse( JsonMapper.ToObject( json ) );
        }
        /// <summary>
        /// JsonDataからパース
        /// </summary>
        public static PayBuyingAPIResponse Parse( JsonData jsonData )
        {
            // The typed null selects PayBuyingAPIResponse for Create.
            return JsonExtensions.Create( jsonData, default( PayBuyingAPIResponse ) );
        }
        /// <summary>
        /// bind クエリからパース
        /// </summary>
        public static PayBuyingAPIResponse Parse( object[] objectData )
        {
            // Element 0 must be a PayBuyingAPIResponse. A prepare or complete response in that
            // slot throws InvalidCastException.
            return new PayBuyingAPIResponse() {
                LPAYMENT  = ((PayBuyingAPIResponse)objectData[ 0 ]).LPAYMENT,
                RESULT    = ((PayBuyingAPIResponse)objectData[ 0 ]).RESULT
            };
        }
    }
    /// <summary>
    /// 課金完了APIレスポンスクラス
    /// </summary>
    public class PayCompleteAPIResponse
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PayCompleteAPIResponse ()
        {
        }
        /// <summary>
        /// Holds the same two properties as the buying and preparing responses.
        /// </summary>
        public L_PAYMENT  LPAYMENT { get; set; }
        public RESULT     RESULT   { get; set; }
        public override string ToString()
        {
            // Same fragment layout as the other payment responses.
            string[] json = new string[] {
                "\"L_PAYMENT\":" + LPAYMENT.ToJson(),
                "\"RESULT\":"     + RESULT.ToJson()
            };
            return "{" + string.Join( ",", json ) + "}";
        }
        /// <summary>
        /// JSON文字列からパース
        /// </summary>
        public static PayCompleteAPIResponse Parse( string json )
        {
            return Parse( JsonMapper.ToObject( json ) );
        }
        /// <summary>
        /// JsonDataからパース
        /// </summary>
        public static PayCompleteAPIResponse Parse( JsonData jsonData )
        {
            // The typed null selects PayCompleteAPIResponse for Create.
            return JsonExtensions.Create( jsonData, default( PayCompleteAPIResponse ) );
        }
        /// <summary>
        /// bind クエリからパース
        /// </summary>
        public static PayCompleteAPIResponse Parse( object[] objectData )
        {
            // Reads only element 0, cast to PayCompleteAPIResponse. Any further elements are
            // ignored.
            return new PayCompleteAPIResponse() {
                LPAYMENT  = ((PayCompleteAPIResponse)objectData[ 0 ]).LPAYMENT,
                RESULT    = ((PayCompleteAPIResponse)objectData[ 0 ]).RESULT
            };
        }
    }
    /// <summary>
    /// Response type with RESULT as its only property.
    /// </summary>
    public class LogAPIResponse
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LogAPIResponse ()
        {
        }
        public RESULT RESULT { get; set; }
        public override string ToString()
        {
            // With a single fragment, string.Join adds no comma, so the output is {"RESULT":Y}.
            string[] json = new string[] {
                "\"RESULT\":"     + RESULT.ToJson()
            };
            return "{" + string.Join( ",", json ) + "}";
        }
        /// <summary>
        /// JSON文字列からパース
        /// </summary>
        public static LogAPIResponse Parse( string json )
        {
            return Parse( JsonMapper.ToObject( json ) );
        }
        /// <summary>
        /// JsonDataからパース
        /// </summary>
        public static LogAPIResponse Parse( JsonData jsonData )
        {
            // Create is given a null typed as LogAPIResponse.
            return JsonExtensions.Create( jsonData, default( LogAPIResponse ) );
        }
        /// <summary>
        /// bind クエリからパース
        /// </summary>
        public static LogAPIResponse Parse( object[] objectData )
        {
            // Copies the one property from element 0. An empty array throws
            // IndexOutOfRangeException before any object is built.
            return new LogAPIResponse() {
                RESULT    = ((LogAPIResponse)objectData[ 0 ]).RESULT
            };
        }
    }
    /// <summary>
    /// GetMasterPayment(支払いアイテムのマスターを参照する)APIレスポンスクラス
    /// </summary>
    public class GetMasterPaymentAPIResponse
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GetMasterPaymentAPIResponse ()
        {
        }
        /// <summary>
        /// LPAYMENTITEM is an array of L_PAYMENT_ITEM, written under "L_PAYMENT_ITEM" with the
        /// generic array ToJson.
        /// </summary>
        public L_PAYMENT_ITEM[] LPAYMENTITEM { get; set; }
        /// <summary>
        /// LICENSEKEY is a string written with the string ToJson extension under "LICENSE_KEY". How
        /// a null key is written depends on that extension, not on this class.
        /// </summary>
        public string           LICENSEKEY   { get; set; }
        public RESULT           RESULT       { get; set; }
        public override string ToString()
        {
            // Three fragments, in the order L_PAYMENT_ITEM, LICENSE_KEY, RESULT.
            string[] json = new string[] {
                "\"L_PAYMENT_ITEM\":" + LPAYMENTITEM.ToJson<L_PAYMENT_ITEM>(),
                "\"LICENSE_KEY\":"    + LICENSEKEY.ToJson(),
                "\"RESULT\":"          + RESULT.ToJson()
            };
            // Gives {"L_PAYMENT_ITEM":..,"LICENSE_KEY":..,"RESULT":..}, with two commas.
            return "{" + string.Join( ",", json ) + "}";
        }
        /// <summary>
        /// JSON文字列からパース
        /// </summary>
        public static GetMasterPaymentAPIResponse Parse( string json )
        {
            return Parse( JsonMapper.ToObject( json ) );
        }
        /// <summary>
        /// JsonDataからパース
        /// </summary>
        public static GetMasterPaymentAPIResponse Parse( JsonData jsonData )
        {
            // The typed null selects GetMasterPaymentAPIResponse for Create.
            return JsonExtensions.Create( jsonData, default( GetMasterPaymentAPIResponse ) );
        }
        /// <summary>
        /// bind クエリからパース
        /// </summary>
        public static GetMasterPaymentAPIResponse Parse( object[] objectData )
        {
            // The string and the item array are taken by reference from element 0. Strings are
            // immutable, so only the shared array can later change under both objects.
            return new GetMasterPaymentAPIResponse() {
                LPAYMENTITEM = ((GetMasterPaymentAPIResponse)objectData[ 0 ]).LPAYMENTITEM,
                LICENSEKEY   = ((GetMasterPaymentAPIResponse)objectData[ 0 ]).LICENSEKEY,
                RESULT       = ((GetMasterPaymentAPIResponse)objectData[ 0 ]).RESULT
            };
        }
    }
    /// <summary>
    /// GetMasterText(各言語のテキスト内容を参照する)APIレスポンスクラス
    /// </summary>
    public class GetMasterTextAPIResponse
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GetMasterTextAPIResponse ()
        {
        }
        /// <summary>
        /// MTEXT holds M_TEXT entries and is written under "M_TEXT".
        /// </summary>
        public M_TEXT[]   MTEXT  { get; set; }
        public RESULT     RESULT { get; set; }
        public override string ToString()
        {
            // M_TEXT comes first, then RESULT.
            string[] json = new string[] {
                "\"M_TEXT\":" + MTEXT.ToJson<M_TEXT>(),
                "\"RESULT\":"  + RESULT.ToJson()
            };
            return "{" + string.Join( ",", json ) + "}";
        }
        /// <summary>
        /// JSON文字列からパース
        /// </summary>
        public static GetMasterTextAPIResponse Parse( string json )
        {
            return Parse( JsonMapper.ToObject( json ) );
        }
        /// <summary>
        /// JsonDataからパース
        /// </summary>
        public static GetMasterTextAPIResponse Parse( JsonData jsonData )
        {
            // Create is given a null typed as GetMasterTextAPIResponse.
            return JsonExtensions.Create( jsonData, default( GetMasterTextAPIResponse ) );
        }
        /// <summary>
        /// bind クエリからパース
        /// </summary>
        public static GetMasterTextAPIResponse Parse( object[] objectData )
        {
            // Copies MTEXT and RESULT from element 0, and the MTEXT array is shared with the
            // source.
            return new GetMasterTextAPIResponse() {
                MTEXT  = ((GetMasterTextAPIResponse)objectData[ 0 ]).MTEXT,
                RESULT = ((GetMasterTextAPIResponse)objectData[ 0 ]).RESULT
            };
        }
    }
    /// <summary>
    /// GetMasterSetting(各管理マスターバージョン)APIレスポンスクラス
    /// </summary>
    public class GetMasterSettingAPIResponse
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GetMasterSettingAPIResponse ()
        {
        }
        /// <summary>
        /// MSETTING holds M_SETTING entries and is written under "M_SETTING".
        /// </summary>
        public M_SETTING[] MSETTING { get; set; }
        public RESULT      RESULT   { get; set; }
        public override string ToString()
        {
            // Uses the generic ToJson<M_SETTING>, so the element type given here must match the
            // array's element type.
            string[] json = new string[] {
                "\"M_SETTING\":" + MSETTING.ToJson<M_SETTING>(),
                "\"RESULT\":"  + RESULT.ToJson()
            };
            return "{" + string.Join( ",", json ) + "}";
        }
        /// <summary>
        /// JSON文字列からパース
        /// </summary>
        public static GetMasterSettingAPIResponse Parse( string json )
        {
            return Parse( JsonMapper.ToObject( json ) );
        }
        /// <summary>
        /// JsonDataからパース
        /// </summary>
        public static GetMasterSettingAPIResponse Parse( JsonData jsonData )
        {
            // The typed null selects GetMasterSettingAPIResponse for Create.
            return JsonExtensions.Create( jsonData, default( GetMasterSettingAPIResponse ) );
        }
        /// <summary>
        /// bind クエリからパース
        /// </summary>
        public static GetMasterSettingAPIResponse Parse( object[] objectData )
        {
            // Element 0 must be a GetMasterSettingAPIResponse, and null in that slot throws
            // NullReferenceException.
            return new GetMasterSettingAPIResponse() {
                MSETTING  = ((GetMasterSettingAPIResponse)objectData[ 0 ]).MSETTING,
                RESULT    = ((GetMasterSettingAPIResponse)objectData[ 0 ]).RESULT
            };
        }
    }
    /// <summary>
    /// Response type carrying an M_MASTER_MANAGEMENT array plus RESULT.
    /// </summary>
    public class GetMasterManagementAPIResponse
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GetMasterManagementAPIResponse ()
        {
        }
        public M_MASTER_MANAGEMENT[] MMASTERMANAGEMENT { get; set; }
        public RESULT                RESULT            { get; set; }
        public override string ToString()
        {
            // Writes the array under "M_MASTER_MANAGEMENT", then RESULT.
            string[] json = new string[] {
                "\"M_MASTER_MANAGEMENT\":" + MMASTERMANAGEMENT.ToJson<M_MASTER_MANAGEMENT>(),
                "\"RESULT\":"  + RESULT.ToJson()
            };
            return "{" + string.Join( ",", json ) + "}";
        }
        /// <summary>
        /// JSON文字列からパース
        /// </summary>
        public static GetMasterManagementAPIResponse Parse( string json )
        {
            return Parse( JsonMapper.ToObject( json ) );
        }
        /// <summary>
        /// JsonDataからパース
        /// </summary>
        public static GetMasterManagementAPIResponse Parse( JsonData jsonData )
        {
            // Create is given a null typed as GetMasterManagementAPIResponse.
            return JsonExtensions.Create( jsonData, default( GetMasterManagementAPIResponse ) );
        }
        /// <summary>
        /// bind クエリからパース
        /// </summary>
        public static GetMasterManagementAPIResponse Parse( object[] objectData )
        {
            // Shallow copy from element 0: the M_MASTER_MANAGEMENT array is shared.
            return new GetMasterManagementAPIResponse() {
                MMASTERMANAGEMENT  = ((GetMasterManagementAPIResponse)objectData[ 0 ]).MMASTERMANAGEMENT,
                RESULT             = ((GetMasterManagementAPIResponse)objectData[ 0 ]).RESULT
            };
        }
    }
    /// <summary>
    /// Response type carrying an M_USER_MANAGEMENT array plus RESULT.
    /// </summary>
    public class GetUserManagementAPIResponse
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GetUserManagementAPIResponse ()
        {
        }
        public M_USER_MANAGEMENT[] MUSERMANAGEMENT { get; set; }
        public RESULT              RESULT          { get; set; }
        public override string ToString()
        {
            // Writes the array under "M_USER_MANAGEMENT", then RESULT.
            string[] json = new string[] {
                "\"M_USER_MANAGEMENT\":" + MUSERMANAGEMENT.ToJson<M_USER_MANAGEMENT>(),
                "\"RESULT\":"  + RESULT.ToJson()
            };
            return "{" + string.Join( ",", json ) + "}";
        }
        /// <summary>
        /// JSON文字列からパース
        /// </summary>
        public static GetUserManagementAPIResponse Parse( string json )
        {
            return Parse( JsonMapper.ToObject( json ) );
        }
        /// <summary>
        /// JsonDataからパース
        /// </summary>
        public static GetUserManagementAPIResponse Parse( JsonData jsonData )
        {
            // Create is given a null typed as GetUserManagementAPIResponse.
            return JsonExtensions.Create( jsonData, default( GetUserManagementAPIResponse ) );
        }
        /// <summary>
        /// bind クエリからパース
        /// </summary>
        public static GetUserManagementAPIResponse Parse( object[] objectData )
        {
            // Shallow copy of both properties from element 0.
            return new GetUserManagementAPIResponse() {
                MUSERMANAGEMENT  = ((GetUserManagementAPIResponse)objectData[ 0 ]).MUSERMANAGEMENT,
                RESULT           = ((GetUserManagementAPIResponse)objectData[ 0 ]).RESULT
            };
        }
    }
	/// <summary>
	/// GetMasterSkill(スキルとスキルレベルを取得する)APIレスポンスクラス
	/// </summary>
	public class GetMasterSkillAPIResponse
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public GetMasterSkillAPIResponse ()
		{
		}
		/// <summary>
		/// USERID is an int written under "USER_ID". It defaults to 0 when unset, and the output
		/// still contains that 0.
		/// </summary>
		public int       USERID  { get; set; }
		public M_SKILL[] MSKILL { get; set; }
		public RESULT    RESULT  { get; set; }
		public override string ToString()
		{
			// USER_ID is written first, then M_SKILL, then RESULT. The skill, sound, navigation
			// and attribute responses below follow this same three-key layout.
			string[] json = new string[] {
                "\"USER_ID\":" + USERID.ToJson(),
				"\"M_SKILL\":" + MSKILL.ToJson<M_SKILL>(),
				"\"RESULT\":"  + RESULT.ToJson()
			};
			return "{" + string.Join( ",", json ) + "}";
		}
		/// <summary>
		/// JSON文字列からパース
		/// </summary>
		public static GetMasterSkillAPIResponse Parse( string json )
		{
			return Parse( JsonMapper.ToObject( json ) );
		}
		/// <summary>
		/// JsonDataからパース
		/// </summary>
		public static GetMasterSkillAPIResponse Parse( JsonData jsonData )
		{
			// Create is given a null typed as GetMasterSkillAPIResponse.
			return JsonExtensions.Create( jsonData, default( GetMasterSkillAPIResponse ) );
		}
		/// <summary>
		/// bind クエリからパース
		/// </summary>
		public static GetMasterSkillAPIResponse Parse( object[] objectData )
		{
			// USERID is copied as a value, while the MSKILL array is shared with element 0.
			return new GetMasterSkillAPIResponse() {
                USERID  = ((GetMasterSkillAPIResponse)objectData[ 0 ]).USERID,
                MSKILL  = ((GetMasterSkillAPIResponse)objectData[ 0 ]).MSKILL,
                RESULT  = ((GetMasterSkillAPIResponse)objectData[ 0 ]).RESULT
			};
		}
	}
	/// <summary>
	/// GetMasterSkillDetail(スキルの詳細を取得する) APIレスポンスクラス
	/// </summary>
	public class GetMasterSkillDetailAPIResponse
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public GetMasterSkillDetailAPIResponse ()
		{
		}
		/// <summary>
		/// MSKILLDETAIL is written under "M_SKILL_DETAIL".
		/// </summary>
		public int               USERID   { get; set; }
		public M_SKILL_DETAIL[]  MSKILLDETAIL { get; set; }
		public RESULT            RESULT   { get; set; }
		public override string ToString()
		{
			// Three fragments: USER_ID, M_SKILL_DETAIL, RESULT.
			string[] json = new string[] {
                "\"USER_ID\":"        + USERID.ToJson(),
				"\"M_SKILL_DETAIL\":" + MSKILLDETAIL.ToJson<M_SKILL_DETAIL>(),
				"\"RESULT\":"       + RESULT.ToJson()
			};
			return "{" + string.Join( ",", json ) + "}";
		}
		/// <summary>
		/// JSON文字列からパース
		/// </summary>
		public static GetMasterSkillDetailAPIResponse Parse( string json )
		{
			return Parse( JsonMapper.ToObject( json ) );
		}
		/// <summary>
		/// JsonDataからパース
		/// </summary>
		public static GetMasterSkillDetailAPIResponse Parse( JsonData jsonData )
		{
			// Create is given a null typed as GetMasterSkillDetailAPIResponse.
			return JsonExtensions.Create( jsonData, default( GetMasterSkillDetailAPIResponse ) );
		}
		/// <summary>
		/// bind クエリからパース
		/// </summary>
		public static GetMasterSkillDetailAPIResponse Parse( object[] objectData )
		{
			// Element 0 must be a GetMasterSkillDetailAPIResponse. A GetMasterSkillAPIResponse
			// there throws InvalidCastException.
			return new GetMasterSkillDetailAPIResponse() {
                USERID = ((GetMasterSkillDetailAPIResponse)objectData[ 0 ]).USERID,
                MSKILLDETAIL = ((GetMasterSkillDetailAPIResponse)objectData[ 0 ]).MSKILLDETAIL,
                RESULT = ((GetMasterSkillDetailAPIResponse)objectData[ 0 ]).RESULT
			};
		}
	}
	/// <summary>
	/// GetMasterSkillGrowth(スキルの上昇値を取得する) APIレスポンスクラス
	/// </summary>
	public class GetMasterSkillGrowthAPIResponse
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public GetMasterSkillGrowthAPIResponse ()
		{
		}
		/// <summary>
		/// MSKILLGROWTH is written under "M_SKILL_GROWTH".
		/// </summary>
		public int                USERID        { get; set; }
		public M_SKILL_GROWTH[]   MSKILLGROWTH { get; set; }
		public RESULT             RESULT        { get; set; }
		public override string ToString()
		{
			// USER_ID, then M_SKILL_GROWTH, then RESULT.
			string[] json = new string[] {
                "\"USER_ID\":"        + USERID.ToJson(),
				"\"M_SKILL_GROWTH\":" + MSKILLGROWTH.ToJson<M_SKILL_GROWTH>(),
				"\"RESULT\":"       + RESULT.ToJson()
			};
			return "{" + string.Join( ",", json ) + "}";
		}
		/// <summary>
		/// JSON文字列からパース
		/// </summary>
		public static GetMasterSkillGrowthAPIResponse Parse( string json )
		{
			return Parse( JsonMapper.ToObject( json ) );
		}
		/// <summary>
		/// JsonDataからパース
		/// </summary>
		public static GetMasterSkillGrowthAPIResponse Parse( JsonData jsonData )
		{
			// Create is given a null typed as GetMasterSkillGrowthAPIResponse.
			return JsonExtensions.Create( jsonData, default( GetMasterSkillGrowthAPIResponse ) );
		}
		/// <summary>
		/// bind クエリからパース
		/// </summary>
		public static GetMasterSkillGrowthAPIResponse Parse( object[] objectData )
		{
			// Copies all three properties from element 0, and the array is shared.
			return new GetMasterSkillGrowthAPIResponse() {
                USERID = ((GetMasterSkillGrowthAPIResponse)objectData[ 0 ]).USERID,
                MSKILLGROWTH = ((GetMasterSkillGrowthAPIResponse)objectData[ 0 ]).MSKILLGROWTH,
                RESULT = ((GetMasterSkillGrowthAPIResponse)objectData[ 0 ]).RESULT
			};
		}
	}
	/// <summary>
	/// GetMasterSkillTarget(スキル発動条件を取得する) APIレスポンスクラス
	/// </summary>
	public class GetMasterSkillTargetAPIResponse
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public GetMasterSkillTargetAPIResponse ()
		{
		}
		/// <summary>
		/// MSKILLTARGET is written under "M_SKILL_TARGET".
		/// </summary>
		public int                USERID       { get; set; }
		public M_SKILL_TARGET[]   MSKILLTARGET { get; set; }
		public RESULT             RESULT       { get; set; }
		public override string ToString()
		{
			// Same three-key layout as the other skill responses, with M_SKILL_TARGET in the
			// middle.
			string[] json = new string[] {
                "\"USER_ID\":"        + USERID.ToJson(),
				"\"M_SKILL_TARGET\":" + MSKILLTARGET.ToJson<M_SKILL_TARGET>(),
				"\"RESULT\":"       + RESULT.ToJson()
			};
			return "{" + string.Join( ",", json ) + "}";
		}
		/// <summary>
		/// JSON文字列からパース
		/// </summary>
		public static GetMasterSkillTargetAPIResponse Parse( string json )
		{
			return Parse( JsonMapper.ToObject( json ) );
		}
		/// <summary>
		/// JsonDataからパース
		/// </summary>
		public static GetMasterSkillTargetAPIResponse Parse( JsonData jsonData )
		{
			// Create is given a null typed as GetMasterSkillTargetAPIResponse.
			return JsonExtensions.Create( jsonData, default( GetMasterSkillTargetAPIResponse ) );
		}
		/// <summary>
		/// bind クエリからパース
		/// </summary>
		public static GetMasterSkillTargetAPIResponse Parse( object[] objectData )
		{
			// Shallow copy from element 0. Elements after the first are never read.
			return new GetMasterSkillTargetAPIResponse() {
                USERID       = ((GetMasterSkillTargetAPIResponse)objectData[ 0 ]).USERID,
                MSKILLTARGET = ((GetMasterSkillTargetAPIResponse)objectData[ 0 ]).MSKILLTARGET,
                RESULT       = ((GetMasterSkillTargetAPIResponse)objectData[ 0 ]).RESULT
			};
		}
	}
	/// <summary>
	/// Response type carrying a user id, an M_AVATAR_ITEM array and RESULT.
	/// </summary>
	public class GetMasterAvatarItemAPIResponse
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public GetMasterAvatarItemAPIResponse ()
		{
		}
		public int                 USERID       { get; set; }
		public M_AVATAR_ITEM[]     MAVATARITEM { get; set; }
		public RESULT              RESULT       { get; set; }
		public override string ToString()
		{
			// USER_ID, then M_AVATAR_ITEM, then RESULT.
			string[] json = new string[] {
                "\"USER_ID\":"         + USERID.ToJson(),
				"\"M_AVATAR_ITEM\":" + MAVATARITEM.ToJson<M_AVATAR_ITEM>(),
				"\"RESULT\":"        + RESULT.ToJson()
			};
			return "{" + string.Join( ",", json ) + "}";
		}
		/// <summary>
		/// JSON文字列からパース
		/// </summary>
		public static GetMasterAvatarItemAPIResponse Parse( string json )
		{
			return Parse( JsonMapper.ToObject( json ) );
		}
		/// <summary>
		/// JsonDataからパース
		/// </summary>
		public static GetMasterAvatarItemAPIResponse Parse( JsonData jsonData )
		{
			// Create is given a null typed as GetMasterAvatarItemAPIResponse.
			return JsonExtensions.Create( jsonData, default( GetMasterAvatarItemAPIResponse ) );
		}
		/// <summary>
		/// bind クエリからパース
		/// </summary>
		public static GetMasterAvatarItemAPIResponse Parse( object[] objectData )
		{
			// USERID is copied by value, and the avatar item array is shared with element 0.
			return new GetMasterAvatarItemAPIResponse() {
                USERID       = ((GetMasterAvatarItemAPIResponse)objectData[ 0 ]).USERID,
				MAVATARITEM = ((GetMasterAvatarItemAPIResponse)objectData[ 0 ]).MAVATARITEM,
				RESULT       = ((GetMasterAvatarItemAPIResponse)objectData[ 0 ]).RESULT
			};
		}
	}
	/// <summary>
	/// GetMasterAvatarItemRankUpMaterialItem(ランクアップ時に必要なアイテムの情報を取得する)APIレスポンスクラス
	/// </summary>
	public class GetMasterAvatarItemRankUpMaterialItemAPIResponse
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public GetMasterAvatarItemRankUpMaterialItemAPIResponse ()
		{
		}
		/// <summary>
		/// Holds the same three properties that RequireRankUpMaterialListAPIResponse has, apart
		/// from ERRCODE.
		/// </summary>
		public int                                      USERID                         { get; set; }
		public M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM[]    MAVATARITEMRANKUPMATERIALITEM { get; set; }
		public RESULT                                   RESULT                         { get; set; }
		public override string ToString()
		{
			// The array is written under "M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM" with the matching
			// generic ToJson.
			string[] json = new string[] {
                "\"USER_ID\":"                                  + USERID.ToJson(),
				"\"M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM\":" + MAVATARITEMRANKUPMATERIALITEM.ToJson<M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM>(),
				"\"RESULT\":"                           + RESULT.ToJson()
			};
			return "{" + string.Join( ",", json ) + "}";
		}
		/// <summary>
		/// JSON文字列からパース
		/// </summary>
		public static GetMasterAvatarItemRankUpMaterialItemAPIResponse Parse( string json )
		{
			return Parse( JsonMapper.ToObject( json ) );
		}
        /// <summary>
        /// JsonDataからパース
        /// </summary>
        public static GetMasterAvatarItemRankUpMaterialItemAPIResponse Parse( JsonData jsonData )
		{
			// Create is given a null typed as GetMasterAvatarItemRankUpMaterialItemAPIResponse.
			return JsonExtensions.Create( jsonData, default( GetMasterAvatarItemRankUpMaterialItemAPIResponse ) );
		}
		/// <summary>
		/// bind クエリからパース
		/// </summary>
		public static GetMasterAvatarItemRankUpMaterialItemAPIResponse Parse( object[] objectData )
		{
			// Element 0 must be of exactly this class. A RequireRankUpMaterialListAPIResponse
			// there throws InvalidCastException despite the overlapping properties.
			return new GetMasterAvatarItemRankUpMaterialItemAPIResponse() {
                USERID                          = ((GetMasterAvatarItemRankUpMaterialItemAPIResponse)objectData[ 0 ]).USERID,
				MAVATARITEMRANKUPMATERIALITEM = ((GetMasterAvatarItemRankUpMaterialItemAPIResponse)objectData[ 0 ]).MAVATARITEMRANKUPMATERIALITEM,
				RESULT                          = ((GetMasterAvatarItemRankUpMaterialItemAPIResponse)objectData[ 0 ]).RESULT
			};
		}
	}
	/// <summary>
	/// Response type carrying a user id, the rank-up material array, an int error code and RESULT.
	/// </summary>
	public class RequireRankUpMaterialListAPIResponse
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public RequireRankUpMaterialListAPIResponse ()
		{
		}
		public int                                      USERID                         { get; set; }
		public M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM[]    MAVATARITEMRANKUPMATERIALITEM  { get; set; }
		/// <summary>
		/// ERRCODE is an int written under "ERR_CODE". It is 0 unless something assigns it.
		/// </summary>
		public int                                      ERRCODE                        { get; set; }
		public RESULT                                   RESULT                         { get; set; }
		public override string ToString()
		{
			// Four fragments: USER_ID, M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM, ERR_CODE, RESULT.
			string[] json = new string[] {
                "\"USER_ID\":"                                  + USERID.ToJson(),
				"\"M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM\":"      + MAVATARITEMRANKUPMATERIALITEM.ToJson<M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM>(),
                "\"ERR_CODE\":"                                 + ERRCODE.ToJson(),
				"\"RESULT\":"                                   + RESULT.ToJson()
			};
			// Four fragments give three commas inside the braces.
			return "{" + string.Join( ",", json ) + "}";
		}
		/// <summary>
		/// JSON文字列からパース
		/// </summary>
		public static RequireRankUpMaterialListAPIResponse Parse( string json )
		{
			return Parse( JsonMapper.ToObject( json ) );
		}
        /// <summary>
        /// JsonDataからパース
        /// </summary>
        public static RequireRankUpMaterialListAPIResponse Parse( JsonData jsonData )
		{
			// Create is given a null typed as RequireRankUpMaterialListAPIResponse.
			return JsonExtensions.Create( jsonData, default( RequireRankUpMaterialListAPIResponse ) );
		}
		/// <summary>
		/// bind クエリからパース
		/// </summary>
		public static RequireRankUpMaterialListAPIResponse Parse( object[] objectData )
		{
			// Copies all four properties from element 0. The two ints are copied by value, and the
			// array is shared.
			return new RequireRankUpMaterialListAPIResponse() {
                USERID                          = ((RequireRankUpMaterialListAPIResponse)objectData[ 0 ]).USERID,
				MAVATARITEMRANKUPMATERIALITEM = ((RequireRankUpMaterialListAPIResponse)objectData[ 0 ]).MAVATARITEMRANKUPMATERIALITEM,
                ERRCODE                         = ((RequireRankUpMaterialListAPIResponse)objectData[ 0 ]).ERRCODE,
				RESULT                          = ((RequireRankUpMaterialListAPIResponse)objectData[ 0 ]).RESULT
			};
		}
	}
    /// <summary>
    /// GetMasterSound(ユーザーユニークのBGMとJingleを取得する) APIレスポンスクラス
    /// </summary>
    public class GetMasterSoundAPIResponse
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GetMasterSoundAPIResponse ()
        {
        }
        /// <summary>
        /// MSOUND is written under "M_SOUND".
        /// </summary>
        public int            USERID  { get; set; }
        public M_SOUND[]      MSOUND  { get; set; }
        public RESULT         RESULT  { get; set; }
        public override string ToString()
        {
            // USER_ID, then M_SOUND, then RESULT.
            string[] json = new string[] {
                "\"USER_ID\":"        + USERID.ToJson(),
                "\"M_SOUND\":" + MSOUND.ToJson<M_SOUND>(),
                "\"RESULT\":"       + RESULT.ToJson()
            };
            return "{" + string.Join( ",", json ) + "}";
        }
        /// <summary>
        /// JSON文字列からパース
        /// </summary>
        public static GetMasterSoundAPIResponse Parse( string json )
        {
            return Parse( JsonMapper.ToObject( json ) );
        }
        /// <summary>
        /// JsonDataからパース
        /// </summary>
        public static GetMasterSoundAPIResponse Parse( JsonData jsonData )
        {
            // Create is given a null typed as GetMasterSoundAPIResponse.
            return JsonExtensions.Create( jsonData, default( GetMasterSoundAPIResponse ) );
        }
        /// <summary>
        /// bind クエリからパース
        /// </summary>
        public static GetMasterSoundAPIResponse Parse( object[] objectData )
        {
            // Shallow copy from element 0, which must be a GetMasterSoundAPIResponse.
            return new GetMasterSoundAPIResponse() {
                USERID  = ((GetMasterSoundAPIResponse)objectData[ 0 ]).USERID,
                MSOUND  = ((GetMasterSoundAPIResponse)objectData[ 0 ]).MSOUND,
                RESULT  = ((GetMasterSoundAPIResponse)objectData[ 0 ]).RESULT
            };
        }
    }
    /// <summary>
    /// GetMasterTutorialNaviList(ナビゲーションメッセージリストを取得する) APIレスポンスクラス
    /// </summary>
    public class GetMasterTutorialNaviListAPIResponse
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GetMasterTutorialNaviListAPIResponse ()
        {
        }
        /// <summary>
        /// MTUTORIALNAVILIST is written under "M_TUTORIAL_NAVI_LIST".
        /// </summary>
        public int                     USERID         { get; set; }
        public M_TUTORIAL_NAVI_LIST[]  MTUTORIALNAVILIST  { get; set; }
        public RESULT                  RESULT         { get; set; }
        public override string ToString()
        {
            // USER_ID, then M_TUTORIAL_NAVI_LIST, then RESULT.
            string[] json = new string[] {
                "\"USER_ID\":"        + USERID.ToJson(),
                "\"M_TUTORIAL_NAVI_LIST\":" + MTUTORIALNAVILIST.ToJson<M_TUTORIAL_NAVI_LIST>(),
                "\"RESULT\":"       + RESULT.ToJson()
            };
            return "{" + string.Join( ",", json ) + "}";
        }
        /// <summary>
        /// JSON文字列からパース
        /// </summary>
        public static GetMasterTutorialNaviListAPIResponse Parse( string json )
        {
            return Parse( JsonMapper.ToObject( json ) );
        }
        /// <summary>
        /// JsonDataからパース
        /// </summary>
        public static GetMasterTutorialNaviListAPIResponse Parse( JsonData jsonData )
        {
            // Create is given a null typed as GetMasterTutorialNaviListAPIResponse.
            return JsonExtensions.Create( jsonData, default( GetMasterTutorialNaviListAPIResponse ) );
        }
        /// <summary>
        /// bind クエリからパース
        /// </summary>
        public static GetMasterTutorialNaviListAPIResponse Parse( object[] objectData )
        {
            // Copies the three properties from element 0, and the navigation list array is shared.
            return new GetMasterTutorialNaviListAPIResponse() {
                USERID  = ((GetMasterTutorialNaviListAPIResponse)objectData[ 0 ]).USERID,
                MTUTORIALNAVILIST = ((GetMasterTutorialNaviListAPIResponse)objectData[ 0 ]).MTUTORIALNAVILIST,
                RESULT  = ((GetMasterTutorialNaviListAPIResponse)objectData[ 0 ]).RESULT
            };
        }
    }

	/// <summary>
    /// GetMasterAttribute(属性値を取得する)APIレスポンスクラス
	/// </summary>
    public class GetMasterAttributeAPIResponse
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GetMasterAttributeAPIResponse ()
        {
        }
        /// <summary>
        /// USERID defaults to 0 and is written under "USER_ID".
        /// </summary>
        public int            USERID  { get; set; }
        /// <summary>
        /// MATTRIBUTE is written under "M_ATTRIBUTE".
        /// </summary>
        public M_ATTRIBUTE[]      MATTRIBUTE  { get; set; }
        public RESULT         RESULT  { get; set; }
        public override string ToString()
        {
            // USER_ID, then M_ATTRIBUTE, then RESULT.
            string[] json = new string[] {
                "\"USER_ID\":"        + USERID.ToJson(),
                "\"M_ATTRIBUTE\":" + MATTRIBUTE.ToJson<M_ATTRIBUTE>(),
                "\"RESULT\":"       + RESULT.ToJson()
            };
            // Gives {"USER_ID":..,"M_ATTRIBUTE":..,"RESULT":..}.
            return "{" + string.Join( ",", json ) + "}";
        }
        /// <summary>
        /// JSON文字列からパース
        /// </summary>
        public static GetMasterAttributeAPIResponse Parse( string json )
        {
            // Parses the text with LitJson, then delegates to the JsonData overload.
            return Parse( JsonMapper.ToObject( json ) );
        }
        /// <summary>
        /// JsonDataからパース
        /// </summary>
        public static GetMasterAttributeAPIResponse Parse( JsonData jsonData )
        {
            // Create is given a null typed as GetMasterAttributeAPIResponse.
            return JsonExtensions.Create( jsonData, default( GetMasterAttributeAPIResponse ) );
        }
        /// <summary>
        /// bind クエリからパース
        /// </summary>
        public static GetMasterAttributeAPIResponse Parse( object[] objectData )
        {
            // Reads only element 0, cast to GetMasterAttributeAPIResponse. A wrong type, an empty
            // array or a null element throws before the new object is returned.
            return new GetMasterAttributeAPIResponse() {
                USERID  = ((GetMasterAttributeAPIResponse)objectData[ 0 ]).USERID,
                MATTRIBUTE  = ((GetMasterAttributeAPIResponse)objectData[ 0 ]).MATTRIBUTE,
                RESULT  = ((GetMasterAttributeAPIResponse)objectData[ 0 ]).RESULT
            };
        }
    }
}
