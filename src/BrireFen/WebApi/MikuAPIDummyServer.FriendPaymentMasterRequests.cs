/*
 * Defines the request objects for a group of dummy-server calls, each nested in MikuAPIDummyServer
 * and tied to its response type through IDummyRequest. Most classes carry the same three
 * identifying values (USERID, UUID, TRANSACTIONID) and add fields specific to their call. They
 * also hold two callbacks: Success, typed to the matching response, and Error, of type
 * RpcoderErrorHandler. Each ToString override builds one JSON-style object string. It renders
 * every data field with ToJson, puts a quoted key before it and joins the pairs with commas inside
 * braces. The callbacks are never included, so only data reaches that text.
 */
using System;

namespace BrireFen.WebApi
{
	public partial class MikuAPIDummyServer : MikuAPIInterface, IResponseRaiser
	{
		public partial class ApplyUserFriendAPIRequest : MikuAPIDummyServer.IDummyRequest<ApplyUserFriendAPIResponse>
		{
			/// <summary>
			/// Builds the text form of an apply-friend request from five values in a fixed order.
			/// Most keys add underscores to the property name (USERID becomes USER_ID, FRIENDID
			/// becomes FRIEND_ID, STATEID becomes STATE_ID), but UUID and TRANSACTIONID are written
			/// exactly as named.
			/// </summary>
			public override string ToString()
			{
				// Each entry is already a complete "key":value pair. The key is a quoted literal
				// and the value is whatever ToJson returns, so any quoting or escaping of string
				// values depends on ToJson, not on this method.
				string[] values = new string[] {
					"\"USER_ID\":" + this.USERID.ToJson(),
					"\"UUID\":" + this.UUID.ToJson(),
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson(),
					"\"FRIEND_ID\":" + this.FRIENDID.ToJson(),
					"\"STATE_ID\":" + this.STATEID.ToJson()
				};
				// Joining with a comma and wrapping the result in braces gives a single object
				// with no whitespace. The array always holds entries, so the output never starts
				// or ends with a stray comma. For the five pairs above that is four commas between
				// "{" and "}".
				return "{" + string.Join(",", values) + "}";
			}
		}

		/// <summary>
		/// Request for changing the favorite flag on one friend. The friend is chosen by FRIENDID
		/// and the new flag value is carried in FAVORITE.
		/// </summary>
		public class SetUserFriendFavoriteAPIRequest : MikuAPIDummyServer.IDummyRequest<SetUserFriendFavoriteAPIResponse>
		{
			public int USERID
			{
				get;
				set;
			}

			public string UUID
			{
				get;
				set;
			}

			public string TRANSACTIONID
			{
				get;
				set;
			}

			public int FRIENDID
			{
				get;
				set;
			}

			public int FAVORITE
			{
				get;
				set;
			}

			/// <summary>
			/// Callback that receives the typed response when the call succeeds. Like Error, it is
			/// not written into the ToString text.
			/// </summary>
			public Action<SetUserFriendFavoriteAPIResponse> Success
			{
				get;
				set;
			}

			/// <summary>
			/// Handler invoked when the call fails. It is a delegate of the RpcoderErrorHandler
			/// type, so its signature is defined with that type rather than here.
			/// </summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>
			/// Writes USER_ID, UUID, TRANSACTIONID, FRIEND_ID and FAVORITE in that order. Adding a
			/// property to this class does not change the output unless a matching pair is also
			/// added to this array.
			/// </summary>
			public override string ToString()
			{
				string[] values = new string[]
				{
					"\"USER_ID\":" + this.USERID.ToJson(),
					"\"UUID\":" + this.UUID.ToJson(),
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson(),
					"\"FRIEND_ID\":" + this.FRIENDID.ToJson(),
					"\"FAVORITE\":" + this.FAVORITE.ToJson()
				};
				return "{" + string.Join(",", values) + "}";
			}
		}

		/// <summary>
		/// Request that opens a payment for one product, identified by the string PRODUCTID.
		/// </summary>
		public class PayPrepareAPIRequest : MikuAPIDummyServer.IDummyRequest<PayPrepareAPIResponse>
		{
			public int USERID
			{
				get;
				set;
			}

			public string UUID
			{
				get;
				set;
			}

			public string TRANSACTIONID
			{
				get;
				set;
			}

			public string PRODUCTID
			{
				get;
				set;
			}

			public Action<PayPrepareAPIResponse> Success
			{
				get;
				set;
			}

			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>
			/// Serializes the three identifying values plus PRODUCT_ID. Key order follows the array
			/// order, so any receiver that depends on position must be kept in step with it.
			/// </summary>
			public override string ToString()
			{
				string[] values = new string[]
				{
					"\"USER_ID\":" + this.USERID.ToJson(),
					"\"UUID\":" + this.UUID.ToJson(),
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson(),
					"\"PRODUCT_ID\":" + this.PRODUCTID.ToJson()
				};
				return "{" + string.Join(",", values) + "}";
			}
		}

		/// <summary>
		/// Purchase request that carries product and payment identifiers together with store
		/// receipt data. It has separate fields for an iOS receipt and for Android signed data and
		/// signature.
		/// </summary>
		public class PayBuyingAPIRequest : MikuAPIDummyServer.IDummyRequest<PayBuyingAPIResponse>
		{
			public int USERID
			{
				get;
				set;
			}

			public string UUID
			{
				get;
				set;
			}

			public string TRANSACTIONID
			{
				get;
				set;
			}

			public string PRODUCTID
			{
				get;
				set;
			}

			/// <summary>
			/// PAYMENTID is an int, while PRODUCTID and RECEIPTID are strings. ToJson is called on
			/// each, so they follow the int and string renderings respectively.
			/// </summary>
			public int PAYMENTID
			{
				get;
				set;
			}

			public string RECEIPTID
			{
				get;
				set;
			}

			public string IOSRECEIPT
			{
				get;
				set;
			}

			public string ANDROIDSIGNEDDATA
			{
				get;
				set;
			}

			public string ANDROIDSIGNATURE
			{
				get;
				set;
			}

			public Action<PayBuyingAPIResponse> Success
			{
				get;
				set;
			}

			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>
			/// Builds nine pairs, the longest list in this group. All three receipt-related strings
			/// are always written, even when only one platform's fields are set; what an unset
			/// string becomes is decided by ToJson.
			/// </summary>
			public override string ToString()
			{
				string[] values = new string[]
				{
					"\"USER_ID\":" + this.USERID.ToJson(),
					"\"UUID\":" + this.UUID.ToJson(),
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson(),
					"\"PRODUCT_ID\":" + this.PRODUCTID.ToJson(),
					"\"PAYMENT_ID\":" + this.PAYMENTID.ToJson(),
					"\"RECEIPT_ID\":" + this.RECEIPTID.ToJson(),
					"\"IOS_RECEIPT\":" + this.IOSRECEIPT.ToJson(),
					"\"ANDROID_SIGNED_DATA\":" + this.ANDROIDSIGNEDDATA.ToJson(),
					"\"ANDROID_SIGNATURE\":" + this.ANDROIDSIGNATURE.ToJson()
				};
				return "{" + string.Join(",", values) + "}";
			}
		}

		/// <summary>
		/// Request that finishes a payment. It repeats the product, payment and receipt identifiers
		/// and adds the int PAY.
		/// </summary>
		public class PayCompleteAPIRequest : MikuAPIDummyServer.IDummyRequest<PayCompleteAPIResponse>
		{
			public int USERID
			{
				get;
				set;
			}

			public string UUID
			{
				get;
				set;
			}

			public string TRANSACTIONID
			{
				get;
				set;
			}

			public string PRODUCTID
			{
				get;
				set;
			}

			public int PAYMENTID
			{
				get;
				set;
			}

			public string RECEIPTID
			{
				get;
				set;
			}

			public int PAY
			{
				get;
				set;
			}

			public Action<PayCompleteAPIResponse> Success
			{
				get;
				set;
			}

			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>
			/// Writes seven pairs in the order USER_ID, UUID, TRANSACTIONID, PRODUCT_ID,
			/// PAYMENT_ID, RECEIPT_ID, PAY. The key spellings must stay exactly as written here for
			/// anything that reads this text to find them.
			/// </summary>
			public override string ToString()
			{
				string[] values = new string[]
				{
					"\"USER_ID\":" + this.USERID.ToJson(),
					"\"UUID\":" + this.UUID.ToJson(),
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson(),
					"\"PRODUCT_ID\":" + this.PRODUCTID.ToJson(),
					"\"PAYMENT_ID\":" + this.PAYMENTID.ToJson(),
					"\"RECEIPT_ID\":" + this.RECEIPTID.ToJson(),
					"\"PAY\":" + this.PAY.ToJson()
				};
				return "{" + string.Join(",", values) + "}";
			}
		}

		/// <summary>
		/// Request that carries a free-form log entry: API names the call and MESSAGE holds the
		/// text.
		/// </summary>
		public class LogAPIRequest : MikuAPIDummyServer.IDummyRequest<LogAPIResponse>
		{
			public int USERID
			{
				get;
				set;
			}

			public string UUID
			{
				get;
				set;
			}

			public string TRANSACTIONID
			{
				get;
				set;
			}

			public string API
			{
				get;
				set;
			}

			public string MESSAGE
			{
				get;
				set;
			}

			public Action<LogAPIResponse> Success
			{
				get;
				set;
			}

			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>
			/// Appends API and MESSAGE after the identifying triple. Because MESSAGE is arbitrary
			/// text, a correct JSON string in the result depends on ToJson escaping quotes and
			/// control characters.
			/// </summary>
			public override string ToString()
			{
				string[] values = new string[]
				{
					"\"USER_ID\":" + this.USERID.ToJson(),
					"\"UUID\":" + this.UUID.ToJson(),
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson(),
					"\"API\":" + this.API.ToJson(),
					"\"MESSAGE\":" + this.MESSAGE.ToJson()
				};
				return "{" + string.Join(",", values) + "}";
			}
		}

		/// <summary>
		/// Master-data request for payment entries, filtered by the int PLATFORMTYPE, which is
		/// written under the key PLATFORM_TYPE.
		/// </summary>
		public class GetMasterPaymentAPIRequest : MikuAPIDummyServer.IDummyRequest<GetMasterPaymentAPIResponse>
		{
			public int USERID
			{
				get;
				set;
			}

			public string UUID
			{
				get;
				set;
			}

			public string TRANSACTIONID
			{
				get;
				set;
			}

			public int PLATFORMTYPE
			{
				get;
				set;
			}

			public Action<GetMasterPaymentAPIResponse> Success
			{
				get;
				set;
			}

			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>
			/// Same pattern as the other master requests, with one extra pair for PLATFORM_TYPE as
			/// the fourth entry.
			/// </summary>
			public override string ToString()
			{
				string[] values = new string[]
				{
					"\"USER_ID\":" + this.USERID.ToJson(),
					"\"UUID\":" + this.UUID.ToJson(),
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson(),
					"\"PLATFORM_TYPE\":" + this.PLATFORMTYPE.ToJson()
				};
				return "{" + string.Join(",", values) + "}";
			}
		}

		/// <summary>
		/// Master-text request that needs only the three identifying values, so its text has
		/// exactly three pairs.
		/// </summary>
		public class GetMasterTextAPIRequest : MikuAPIDummyServer.IDummyRequest<GetMasterTextAPIResponse>
		{
			public int USERID
			{
				get;
				set;
			}

			public string UUID
			{
				get;
				set;
			}

			public string TRANSACTIONID
			{
				get;
				set;
			}

			public Action<GetMasterTextAPIResponse> Success
			{
				get;
				set;
			}

			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>
			/// Produces three pairs and so two commas between the braces. Many request classes
			/// below share this exact body.
			/// </summary>
			public override string ToString()
			{
				string[] values = new string[]
				{
					"\"USER_ID\":" + this.USERID.ToJson(),
					"\"UUID\":" + this.UUID.ToJson(),
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson()
				};
				return "{" + string.Join(",", values) + "}";
			}
		}

		/// <summary>
		/// Master-setting request. Its platform field is called PLATFORM and is written under the
		/// key PLATFORM, unlike the PLATFORM_TYPE key used by the payment master request.
		/// </summary>
		public class GetMasterSettingAPIRequest : MikuAPIDummyServer.IDummyRequest<GetMasterSettingAPIResponse>
		{
			public int USERID
			{
				get;
				set;
			}

			public string UUID
			{
				get;
				set;
			}

			public string TRANSACTIONID
			{
				get;
				set;
			}

			public int PLATFORM
			{
				get;
				set;
			}

			public Action<GetMasterSettingAPIResponse> Success
			{
				get;
				set;
			}

			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			public override string ToString()
			{
				string[] values = new string[]
				{
					"\"USER_ID\":" + this.USERID.ToJson(),
					"\"UUID\":" + this.UUID.ToJson(),
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson(),
					"\"PLATFORM\":" + this.PLATFORM.ToJson()
				};
				return "{" + string.Join(",", values) + "}";
			}
		}

		/// <summary>
		/// Master-management request with no call-specific fields; only the identifying triple is
		/// sent.
		/// </summary>
		public class GetMasterManagementAPIRequest : MikuAPIDummyServer.IDummyRequest<GetMasterManagementAPIResponse>
		{
			public int USERID
			{
				get;
				set;
			}

			public string UUID
			{
				get;
				set;
			}

			public string TRANSACTIONID
			{
				get;
				set;
			}

			public Action<GetMasterManagementAPIResponse> Success
			{
				get;
				set;
			}

			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			public override string ToString()
			{
				string[] values = new string[]
				{
					"\"USER_ID\":" + this.USERID.ToJson(),
					"\"UUID\":" + this.UUID.ToJson(),
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson()
				};
				return "{" + string.Join(",", values) + "}";
			}
		}

		/// <summary>
		/// User-management request. Its fields and output match the master-management request
		/// exactly; only the response type tied through IDummyRequest differs.
		/// </summary>
		public class GetUserManagementAPIRequest : MikuAPIDummyServer.IDummyRequest<GetUserManagementAPIResponse>
		{
			public int USERID
			{
				get;
				set;
			}

			public string UUID
			{
				get;
				set;
			}

			public string TRANSACTIONID
			{
				get;
				set;
			}

			public Action<GetUserManagementAPIResponse> Success
			{
				get;
				set;
			}

			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			public override string ToString()
			{
				string[] values = new string[]
				{
					"\"USER_ID\":" + this.USERID.ToJson(),
					"\"UUID\":" + this.UUID.ToJson(),
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson()
				};
				return "{" + string.Join(",", values) + "}";
			}
		}

		/// <summary>
		/// Master-skill request. Along with the skill-detail, skill-growth and skill-target
		/// requests that follow, it uses the three-pair ToString.
		/// </summary>
		public class GetMasterSkillAPIRequest : MikuAPIDummyServer.IDummyRequest<GetMasterSkillAPIResponse>
		{
			public int USERID
			{
				get;
				set;
			}

			public string UUID
			{
				get;
				set;
			}

			public string TRANSACTIONID
			{
				get;
				set;
			}

			public Action<GetMasterSkillAPIResponse> Success
			{
				get;
				set;
			}

			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			public override string ToString()
			{
				string[] values = new string[]
				{
					"\"USER_ID\":" + this.USERID.ToJson(),
					"\"UUID\":" + this.UUID.ToJson(),
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson()
				};
				return "{" + string.Join(",", values) + "}";
			}
		}

		public class GetMasterSkillDetailAPIRequest : MikuAPIDummyServer.IDummyRequest<GetMasterSkillDetailAPIResponse>
		{
			public int USERID
			{
				get;
				set;
			}

			public string UUID
			{
				get;
				set;
			}

			public string TRANSACTIONID
			{
				get;
				set;
			}

			public Action<GetMasterSkillDetailAPIResponse> Success
			{
				get;
				set;
			}

			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			public override string ToString()
			{
				string[] values = new string[]
				{
					"\"USER_ID\":" + this.USERID.ToJson(),
					"\"UUID\":" + this.UUID.ToJson(),
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson()
				};
				return "{" + string.Join(",", values) + "}";
			}
		}

		public class GetMasterSkillGrowthAPIRequest : MikuAPIDummyServer.IDummyRequest<GetMasterSkillGrowthAPIResponse>
		{
			public int USERID
			{
				get;
				set;
			}

			public string UUID
			{
				get;
				set;
			}

			public string TRANSACTIONID
			{
				get;
				set;
			}

			public Action<GetMasterSkillGrowthAPIResponse> Success
			{
				get;
				set;
			}

			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			public override string ToString()
			{
				string[] values = new string[]
				{
					"\"USER_ID\":" + this.USERID.ToJson(),
					"\"UUID\":" + this.UUID.ToJson(),
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson()
				};
				return "{" + string.Join(",", values) + "}";
			}
		}

		/// <summary>
		/// Skill-target request. Its serialization is the same as the other skill master requests,
		/// and the response type is what tells them apart.
		/// </summary>
		public class GetMasterSkillTargetAPIRequest : MikuAPIDummyServer.IDummyRequest<GetMasterSkillTargetAPIResponse>
		{
			public int USERID
			{
				get;
				set;
			}

			public string UUID
			{
				get;
				set;
			}

			public string TRANSACTIONID
			{
				get;
				set;
			}

			public Action<GetMasterSkillTargetAPIResponse> Success
			{
				get;
				set;
			}

			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			public override string ToString()
			{
				string[] values = new string[]
				{
					"\"USER_ID\":" + this.USERID.ToJson(),
					"\"UUID\":" + this.UUID.ToJson(),
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson()
				};
				return "{" + string.Join(",", values) + "}";
			}
		}

		/// <summary>
		/// Master avatar-item request with only the identifying triple.
		/// </summary>
		public class GetMasterAvatarItemAPIRequest : MikuAPIDummyServer.IDummyRequest<GetMasterAvatarItemAPIResponse>
		{
			public int USERID
			{
				get;
				set;
			}

			public string UUID
			{
				get;
				set;
			}

			public string TRANSACTIONID
			{
				get;
				set;
			}

			public Action<GetMasterAvatarItemAPIResponse> Success
			{
				get;
				set;
			}

			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			public override string ToString()
			{
				string[] values = new string[]
				{
					"\"USER_ID\":" + this.USERID.ToJson(),
					"\"UUID\":" + this.UUID.ToJson(),
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson()
				};
				return "{" + string.Join(",", values) + "}";
			}
		}

		/// <summary>
		/// Master request for avatar-item rank-up material items, again serialized as the
		/// three-pair form.
		/// </summary>
		public class GetMasterAvatarItemRankUpMaterialItemAPIRequest : MikuAPIDummyServer.IDummyRequest<GetMasterAvatarItemRankUpMaterialItemAPIResponse>
		{
			public int USERID
			{
				get;
				set;
			}

			public string UUID
			{
				get;
				set;
			}

			public string TRANSACTIONID
			{
				get;
				set;
			}

			public Action<GetMasterAvatarItemRankUpMaterialItemAPIResponse> Success
			{
				get;
				set;
			}

			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			public override string ToString()
			{
				string[] values = new string[]
				{
					"\"USER_ID\":" + this.USERID.ToJson(),
					"\"UUID\":" + this.UUID.ToJson(),
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson()
				};
				return "{" + string.Join(",", values) + "}";
			}
		}

		/// <summary>
		/// Rank-up material query for a single avatar item. It adds UITEMID, MAVATARITEMID and RANK
		/// to the usual identifiers.
		/// </summary>
		public class RequireRankUpMaterialListAPIRequest : MikuAPIDummyServer.IDummyRequest<RequireRankUpMaterialListAPIResponse>
		{
			public int USERID
			{
				get;
				set;
			}

			public int UITEMID
			{
				get;
				set;
			}

			public int MAVATARITEMID
			{
				get;
				set;
			}

			public int RANK
			{
				get;
				set;
			}

			public string UUID
			{
				get;
				set;
			}

			public string TRANSACTIONID
			{
				get;
				set;
			}

			public Action<RequireRankUpMaterialListAPIResponse> Success
			{
				get;
				set;
			}

			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>
			/// Unlike most requests here, the item and rank pairs come right after USER_ID and UUID
			/// and TRANSACTIONID come last. The keys split the names as U_ITEM_ID and
			/// M_AVATAR_ITEM_ID.
			/// </summary>
			public override string ToString()
			{
				string[] values = new string[]
				{
					"\"USER_ID\":" + this.USERID.ToJson(),
					"\"U_ITEM_ID\":" + this.UITEMID.ToJson(),
					"\"M_AVATAR_ITEM_ID\":" + this.MAVATARITEMID.ToJson(),
					"\"RANK\":" + this.RANK.ToJson(),
					"\"UUID\":" + this.UUID.ToJson(),
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson()
				};
				return "{" + string.Join(",", values) + "}";
			}
		}

		/// <summary>
		/// Master-sound request with the three-pair ToString; the battle-sound request further down
		/// is a separate type with the same shape.
		/// </summary>
		public class GetMasterSoundAPIRequest : MikuAPIDummyServer.IDummyRequest<GetMasterSoundAPIResponse>
		{
			public int USERID
			{
				get;
				set;
			}

			public string UUID
			{
				get;
				set;
			}

			public string TRANSACTIONID
			{
				get;
				set;
			}

			public Action<GetMasterSoundAPIResponse> Success
			{
				get;
				set;
			}

			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			public override string ToString()
			{
				string[] values = new string[]
				{
					"\"USER_ID\":" + this.USERID.ToJson(),
					"\"UUID\":" + this.UUID.ToJson(),
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson()
				};
				return "{" + string.Join(",", values) + "}";
			}
		}

		/// <summary>
		/// Master tutorial-navigation list request with no extra fields.
		/// </summary>
		public class GetMasterTutorialNaviListAPIRequest : MikuAPIDummyServer.IDummyRequest<GetMasterTutorialNaviListAPIResponse>
		{
			public int USERID
			{
				get;
				set;
			}

			public string UUID
			{
				get;
				set;
			}

			public string TRANSACTIONID
			{
				get;
				set;
			}

			public Action<GetMasterTutorialNaviListAPIResponse> Success
			{
				get;
				set;
			}

			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			public override string ToString()
			{
				string[] values = new string[]
				{
					"\"USER_ID\":" + this.USERID.ToJson(),
					"\"UUID\":" + this.UUID.ToJson(),
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson()
				};
				return "{" + string.Join(",", values) + "}";
			}
		}

		/// <summary>
		/// Master-attribute request with no extra fields.
		/// </summary>
		public class GetMasterAttributeAPIRequest : MikuAPIDummyServer.IDummyRequest<GetMasterAttributeAPIResponse>
		{
			public int USERID
			{
				get;
				set;
			}

			public string UUID
			{
				get;
				set;
			}

			public string TRANSACTIONID
			{
				get;
				set;
			}

			public Action<GetMasterAttributeAPIResponse> Success
			{
				get;
				set;
			}

			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			public override string ToString()
			{
				string[] values = new string[]
				{
					"\"USER_ID\":" + this.USERID.ToJson(),
					"\"UUID\":" + this.UUID.ToJson(),
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson()
				};
				return "{" + string.Join(",", values) + "}";
			}
		}

		/// <summary>
		/// Master-character request with no extra fields.
		/// </summary>
		public class GetMasterCharacterAPIRequest : MikuAPIDummyServer.IDummyRequest<GetMasterCharacterAPIResponse>
		{
			public int USERID
			{
				get;
				set;
			}

			public string UUID
			{
				get;
				set;
			}

			public string TRANSACTIONID
			{
				get;
				set;
			}

			public Action<GetMasterCharacterAPIResponse> Success
			{
				get;
				set;
			}

			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			public override string ToString()
			{
				string[] values = new string[]
				{
					"\"USER_ID\":" + this.USERID.ToJson(),
					"\"UUID\":" + this.UUID.ToJson(),
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson()
				};
				return "{" + string.Join(",", values) + "}";
			}
		}

		/// <summary>
		/// Master target-set request. It is distinct from the target request that follows only
		/// through its response type.
		/// </summary>
		public class GetMasterTargetSetAPIRequest : MikuAPIDummyServer.IDummyRequest<GetMasterTargetSetAPIResponse>
		{
			public int USERID
			{
				get;
				set;
			}

			public string UUID
			{
				get;
				set;
			}

			public string TRANSACTIONID
			{
				get;
				set;
			}

			public Action<GetMasterTargetSetAPIResponse> Success
			{
				get;
				set;
			}

			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			public override string ToString()
			{
				string[] values = new string[]
				{
					"\"USER_ID\":" + this.USERID.ToJson(),
					"\"UUID\":" + this.UUID.ToJson(),
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson()
				};
				return "{" + string.Join(",", values) + "}";
			}
		}

		public class GetMasterTargetAPIRequest : MikuAPIDummyServer.IDummyRequest<GetMasterTargetAPIResponse>
		{
			public int USERID
			{
				get;
				set;
			}

			public string UUID
			{
				get;
				set;
			}

			public string TRANSACTIONID
			{
				get;
				set;
			}

			public Action<GetMasterTargetAPIResponse> Success
			{
				get;
				set;
			}

			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			public override string ToString()
			{
				string[] values = new string[]
				{
					"\"USER_ID\":" + this.USERID.ToJson(),
					"\"UUID\":" + this.UUID.ToJson(),
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson()
				};
				return "{" + string.Join(",", values) + "}";
			}
		}

		/// <summary>
		/// Master battle-sound request with no extra fields.
		/// </summary>
		public class GetMasterBattleSoundAPIRequest : MikuAPIDummyServer.IDummyRequest<GetMasterBattleSoundAPIResponse>
		{
			public int USERID
			{
				get;
				set;
			}

			public string UUID
			{
				get;
				set;
			}

			public string TRANSACTIONID
			{
				get;
				set;
			}

			public Action<GetMasterBattleSoundAPIResponse> Success
			{
				get;
				set;
			}

			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			public override string ToString()
			{
				string[] values = new string[]
				{
					"\"USER_ID\":" + this.USERID.ToJson(),
					"\"UUID\":" + this.UUID.ToJson(),
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson()
				};
				return "{" + string.Join(",", values) + "}";
			}
		}

		/// <summary>
		/// Battle-continue request that adds the int STONECNT, written under the key STONE_CNT.
		/// </summary>
		public class ContinueBattleAPIRequest : MikuAPIDummyServer.IDummyRequest<ContinueBattleAPIResponse>
		{
			public int USERID
			{
				get;
				set;
			}

			public string UUID
			{
				get;
				set;
			}

			public string TRANSACTIONID
			{
				get;
				set;
			}

			public int STONECNT
			{
				get;
				set;
			}

			public Action<ContinueBattleAPIResponse> Success
			{
				get;
				set;
			}

			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>
			/// Writes four pairs, with STONE_CNT last. No check is made on the count, so zero or a
			/// negative value is rendered just as ToJson formats it.
			/// </summary>
			public override string ToString()
			{
				string[] values = new string[]
				{
					"\"USER_ID\":" + this.USERID.ToJson(),
					"\"UUID\":" + this.UUID.ToJson(),
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson(),
					"\"STONE_CNT\":" + this.STONECNT.ToJson()
				};
				return "{" + string.Join(",", values) + "}";
			}
		}

		/// <summary>
		/// Card-box expansion request that carries STONECNT, POSSESSIONLIMIT and OWNEDSTONE as
		/// plain ints alongside the identifiers.
		/// </summary>
		public class ExpandCardBoxAPIRequest : MikuAPIDummyServer.IDummyRequest<ExpandCardBoxAPIResponse>
		{
			public int USERID
			{
				get;
				set;
			}

			public string UUID
			{
				get;
				set;
			}

			public string TRANSACTIONID
			{
				get;
				set;
			}

			public int STONECNT
			{
				get;
				set;
			}

			public int POSSESSIONLIMIT
			{
				get;
				set;
			}

			public int OWNEDSTONE
			{
				get;
				set;
			}

			public Action<ExpandCardBoxAPIResponse> Success
			{
				get;
				set;
			}

			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>
			/// Six pairs in declaration order. The three numeric values are written independently,
			/// and no relation between them is enforced here.
			/// </summary>
			public override string ToString()
			{
				string[] values = new string[]
				{
					"\"USER_ID\":" + this.USERID.ToJson(),
					"\"UUID\":" + this.UUID.ToJson(),
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson(),
					"\"STONE_CNT\":" + this.STONECNT.ToJson(),
					"\"POSSESSION_LIMIT\":" + this.POSSESSIONLIMIT.ToJson(),
					"\"OWNED_STONE\":" + this.OWNEDSTONE.ToJson()
				};
				return "{" + string.Join(",", values) + "}";
			}
		}

		/// <summary>
		/// Costume-box expansion request. Its fields and key names are identical to the card-box
		/// expansion, and only the response type differs.
		/// </summary>
		public class ExpandCostumeBoxAPIRequest : MikuAPIDummyServer.IDummyRequest<ExpandCostumeBoxAPIResponse>
		{
			public int USERID
			{
				get;
				set;
			}

			public string UUID
			{
				get;
				set;
			}

			public string TRANSACTIONID
			{
				get;
				set;
			}

			public int STONECNT
			{
				get;
				set;
			}

			public int POSSESSIONLIMIT
			{
				get;
				set;
			}

			public int OWNEDSTONE
			{
				get;
				set;
			}

			public Action<ExpandCostumeBoxAPIResponse> Success
			{
				get;
				set;
			}

			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>
			/// Same six-pair layout as the card-box ToString, so changing one key name without the
			/// other makes the two requests diverge.
			/// </summary>
			public override string ToString()
			{
				string[] values = new string[]
				{
					"\"USER_ID\":" + this.USERID.ToJson(),
					"\"UUID\":" + this.UUID.ToJson(),
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson(),
					"\"STONE_CNT\":" + this.STONECNT.ToJson(),
					"\"POSSESSION_LIMIT\":" + this.POSSESSIONLIMIT.ToJson(),
					"\"OWNED_STONE\":" + this.OWNEDSTONE.ToJson()
				};
				return "{" + string.Join(",", values) + "}";
			}
		}

		/// <summary>
		/// Master-effect request with only the identifying triple.
		/// </summary>
		public class GetMasterEffectAPIRequest : MikuAPIDummyServer.IDummyRequest<GetMasterEffectAPIResponse>
		{
			public int USERID
			{
				get;
				set;
			}

			public string UUID
			{
				get;
				set;
			}

			public string TRANSACTIONID
			{
				get;
				set;
			}

			public Action<GetMasterEffectAPIResponse> Success
			{
				get;
				set;
			}

			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			public override string ToString()
			{
				string[] values = new string[]
				{
					"\"USER_ID\":" + this.USERID.ToJson(),
					"\"UUID\":" + this.UUID.ToJson(),
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson()
				};
				return "{" + string.Join(",", values) + "}";
			}
		}

		/// <summary>
		/// Favorite-flag request for a card. The card is chosen by ID and the flag is carried in
		/// FAVORITE, mirroring the friend-favorite request but with the key ID instead of
		/// FRIEND_ID.
		/// </summary>
		public class SetUserCardFavoriteAPIRequest : MikuAPIDummyServer.IDummyRequest<SetUserCardFavoriteAPIResponse>
		{
			public int USERID
			{
				get;
				set;
			}

			public string UUID
			{
				get;
				set;
			}

			public string TRANSACTIONID
			{
				get;
				set;
			}

			public int ID
			{
				get;
				set;
			}

			public int FAVORITE
			{
				get;
				set;
			}

			public Action<SetUserCardFavoriteAPIResponse> Success
			{
				get;
				set;
			}

			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>
			/// Writes ID and FAVORITE after the identifying triple, giving five pairs.
			/// </summary>
			public override string ToString()
			{
				string[] values = new string[]
				{
					"\"USER_ID\":" + this.USERID.ToJson(),
					"\"UUID\":" + this.UUID.ToJson(),
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson(),
					"\"ID\":" + this.ID.ToJson(),
					"\"FAVORITE\":" + this.FAVORITE.ToJson()
				};
				return "{" + string.Join(",", values) + "}";
			}
		}

		/// <summary>
		/// User-avatar request with no extra fields.
		/// </summary>
		public class GetUserAvatarAPIRequest : MikuAPIDummyServer.IDummyRequest<GetUserAvatarAPIResponse>
		{
			public int USERID
			{
				get;
				set;
			}

			public string UUID
			{
				get;
				set;
			}

			public string TRANSACTIONID
			{
				get;
				set;
			}

			public Action<GetUserAvatarAPIResponse> Success
			{
				get;
				set;
			}

			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			public override string ToString()
			{
				string[] values = new string[]
				{
					"\"USER_ID\":" + this.USERID.ToJson(),
					"\"UUID\":" + this.UUID.ToJson(),
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson()
				};
				return "{" + string.Join(",", values) + "}";
			}
		}

		/// <summary>
		/// User avatar-item request. Its fields and three-pair serialization are the same as the
		/// user-avatar request.
		/// </summary>
		public class GetUserAvatarItemAPIRequest : MikuAPIDummyServer.IDummyRequest<GetUserAvatarItemAPIResponse>
		{
			public int USERID
			{
				get;
				set;
			}

			public string UUID
			{
				get;
				set;
			}

			public string TRANSACTIONID
			{
				get;
				set;
			}

			public Action<GetUserAvatarItemAPIResponse> Success
			{
				get;
				set;
			}

			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			public override string ToString()
			{
				string[] values = new string[]
				{
					"\"USER_ID\":" + this.USERID.ToJson(),
					"\"UUID\":" + this.UUID.ToJson(),
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson()
				};
				return "{" + string.Join(",", values) + "}";
			}
		}

		public partial class GetUserAvatarMaterialAPIRequest : MikuAPIDummyServer.IDummyRequest<GetUserAvatarMaterialAPIResponse>
		{
			/// <summary>
			/// Holds the same identifying triple and callbacks as its sibling requests; no ToString
			/// is defined in this declaration.
			/// </summary>
			public int USERID
			{
				get;
				set;
			}

			public string UUID
			{
				get;
				set;
			}

			public string TRANSACTIONID
			{
				get;
				set;
			}

			public Action<GetUserAvatarMaterialAPIResponse> Success
			{
				get;
				set;
			}

			public RpcoderErrorHandler Error
			{
				get;
				set;
			}
		}
	}
}
