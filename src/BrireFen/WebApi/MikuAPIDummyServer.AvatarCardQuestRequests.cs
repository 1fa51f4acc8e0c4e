/*
 * Declares one nested request type per call the dummy server accepts, covering avatars, cards,
 * gacha, user transfer, events, quests and presents. Each type holds the caller's USERID, UUID and
 * TRANSACTIONID, any payload for that call, a Success callback typed to the matching response, and
 * an Error handler. Most types override ToString to turn their fields into JSON object text. Each
 * field becomes a "KEY":value piece whose value comes from that field's ToJson, and the pieces are
 * joined with commas inside braces. The keys are fixed upper-case literals that mostly differ from
 * the property names by added underscores, so renaming a property leaves its key unchanged.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System.Linq;

namespace BrireFen.WebApi
{
    public partial class MikuAPIDummyServer : MikuAPIInterface, IResponseRaiser
    {
        //MikuAPI用のパターン
        #region APIリクエスト
        public partial class GetUserAvatarMaterialAPIRequest : IDummyRequest<GetUserAvatarMaterialAPIResponse>
        {
            /// <summary>
            /// Builds the JSON text from the three identifying fields only, in the order USER_ID,
            /// UUID, TRANSACTIONID, which is the shape shared by every plain read request in this
            /// region.
            /// </summary>
            public override string ToString()
            {
                // The order of this list sets the key order in the output. The comma after the
                // last entry is allowed by the C# collection initializer and adds no element, so
                // no trailing comma reaches the joined text.
                var s = new List<string> {
							"\"USER_ID\":" + USERID.ToJson () , 
							"\"UUID\":" + UUID.ToJson () , 
							"\"TRANSACTIONID\":" + TRANSACTIONID.ToJson (), 
						};
                // Joins the pieces with commas and wraps them in braces: pieces a, b and c give
                // "{a,b,c}". The list always has at least three entries, so the object is never
                // empty. Nothing is escaped here, so each value must already be well-formed JSON
                // as returned by ToJson.
                return "{" + string.Join(",", s.ToArray()) + "}";
            }
        }

        /// <summary>
        /// Avatar book read request, sending only the identifying fields, like the material read
        /// above.
        /// </summary>
        public class GetUserAvatarBookAPIRequest : IDummyRequest<GetUserAvatarBookAPIResponse>
        {
            /// <summary>
            /// Sent under the key USER_ID. As an int it is 0 when never set, and that 0 is written
            /// into the text like any other value.
            /// </summary>
            public int USERID { get; set; }
            /// <summary>
            /// Sent under the key UUID, the only key here that matches its property name exactly.
            /// </summary>
            public string UUID { get; set; }
            /// <summary>
            /// Sent under the key TRANSACTIONID, which is spelled without an underscore, unlike
            /// USER_ID and the other multi-word keys.
            /// </summary>
            public string TRANSACTIONID { get; set; }
            /// <summary>
            /// Callback taking a GetUserAvatarBookAPIResponse; its type argument matches the one
            /// given to IDummyRequest. ToString never reads it.
            /// </summary>
            public System.Action<GetUserAvatarBookAPIResponse> Success { get; set; }
            /// <summary>
            /// Error handler of type RpcoderErrorHandler; like Success it stays out of the JSON
            /// text.
            /// </summary>
            public RpcoderErrorHandler Error { get; set; }
            public override string ToString()
            {
                // Same three pieces as the material read, so both requests produce identical text
                // for equal field values; only the class tells them apart.
                var s = new List<string> {
							"\"USER_ID\":" + USERID.ToJson () , 
							"\"UUID\":" + UUID.ToJson () , 
							"\"TRANSACTIONID\":" + TRANSACTIONID.ToJson (), 
						};
                // With values x, y and z from ToJson, the result is
                // {"USER_ID":x,"UUID":y,"TRANSACTIONID":z}.
                return "{" + string.Join(",", s.ToArray()) + "}";
            }
        }
        /// <summary>
        /// Avatar set request: the identifying fields plus a list of U_AVATAR records.
        /// </summary>
        public class SetUserAvatarAPIRequest : IDummyRequest<SetUserAvatarAPIResponse>
        {
            public int USERID { get; set; }
            public string UUID { get; set; }
            public string TRANSACTIONID { get; set; }
            /// <summary>
            /// Sent under the key U_AVATAR. The whole list goes to a single ToJson call, which
            /// decides how its elements are rendered.
            /// </summary>
            public List<U_AVATAR> UAVATAR { get; set; }
            public System.Action<SetUserAvatarAPIResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }
            public override string ToString()
            {
                // The avatar list is the fourth piece, after the three identifying ones.
                var s = new List<string> {
							"\"USER_ID\":" + USERID.ToJson () , 
							"\"UUID\":" + UUID.ToJson () , 
							"\"TRANSACTIONID\":" + TRANSACTIONID.ToJson (), 
							"\"U_AVATAR\":" + UAVATAR.ToJson (), 
						};
                return "{" + string.Join(",", s.ToArray()) + "}";
            }
        }
        /// <summary>
        /// Avatar item set request: same shape as the avatar set request, but with a U_AVATAR_ITEM
        /// list.
        /// </summary>
        public class SetUserAvatarItemAPIRequest : IDummyRequest<SetUserAvatarItemAPIResponse>
        {
            public int USERID { get; set; }
            public string UUID { get; set; }
            public string TRANSACTIONID { get; set; }
            /// <summary>
            /// Sent under U_AVATAR_ITEM; the property name drops the underscores that the key
            /// keeps.
            /// </summary>
            public List<U_AVATAR_ITEM> UAVATARITEM { get; set; }
            public System.Action<SetUserAvatarItemAPIResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }
            public override string ToString()
            {
                // Four pieces, with the item list last.
                var s = new List<string> {
							"\"USER_ID\":" + USERID.ToJson () , 
							"\"UUID\":" + UUID.ToJson () , 
							"\"TRANSACTIONID\":" + TRANSACTIONID.ToJson (), 
							"\"U_AVATAR_ITEM\":" + UAVATARITEM.ToJson (), 
						};
                return "{" + string.Join(",", s.ToArray()) + "}";
            }
        }
        /// <summary>
        /// Avatar material set request, carrying a U_AVATAR_MATERIAL list.
        /// </summary>
        public class SetUserAvatarMaterialAPIRequest : IDummyRequest<SetUserAvatarMaterialAPIResponse>
        {
            public int USERID { get; set; }
            public string UUID { get; set; }
            public string TRANSACTIONID { get; set; }
            /// <summary>
            /// Sent under the key U_AVATAR_MATERIAL as one ToJson call over the whole list.
            /// </summary>
            public List<U_AVATAR_MATERIAL> UAVATARMATERIAL { get; set; }
            public System.Action<SetUserAvatarMaterialAPIResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }
            public override string ToString()
            {
                // The key is always written, whatever the list holds, because the piece is added
                // unconditionally.
                var s = new List<string> {
							"\"USER_ID\":" + USERID.ToJson () , 
							"\"UUID\":" + UUID.ToJson () , 
							"\"TRANSACTIONID\":" + TRANSACTIONID.ToJson (), 
							"\"U_AVATAR_MATERIAL\":" + UAVATARMATERIAL.ToJson (), 
						};
                return "{" + string.Join(",", s.ToArray()) + "}";
            }
        }
        /// <summary>
        /// Avatar book set request, carrying a U_AVATAR_BOOK list.
        /// </summary>
        public class SetUserAvatarBookAPIRequest : IDummyRequest<SetUserAvatarBookAPIResponse>
        {
            public int USERID { get; set; }
            public string UUID { get; set; }
            public string TRANSACTIONID { get; set; }
            /// <summary>
            /// Sent under the key U_AVATAR_BOOK.
            /// </summary>
            public List<U_AVATAR_BOOK> UAVATARBOOK { get; set; }
            public System.Action<SetUserAvatarBookAPIResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }
            public override string ToString()
            {
                // Same four-piece layout as the other set requests, with the book list last.
                var s = new List<string> {
							"\"USER_ID\":" + USERID.ToJson () , 
							"\"UUID\":" + UUID.ToJson () , 
							"\"TRANSACTIONID\":" + TRANSACTIONID.ToJson (), 
							"\"U_AVATAR_BOOK\":" + UAVATARBOOK.ToJson (), 
						};
                return "{" + string.Join(",", s.ToArray()) + "}";
            }
        }
        /// <summary>
        /// Avatar change request. Its fields and JSON text match SetUserAvatarAPIRequest exactly,
        /// so only the class and its response type differ.
        /// </summary>
        public class ChangeUserAvatarAPIRequest : IDummyRequest<ChangeUserAvatarAPIResponse>
        {
            public int USERID { get; set; }
            public string UUID { get; set; }
            public string TRANSACTIONID { get; set; }
            public List<U_AVATAR> UAVATAR { get; set; }
            public System.Action<ChangeUserAvatarAPIResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }
            public override string ToString()
            {
                // Identical key list to the avatar set request, so equal values give identical
                // text.
                var s = new List<string> {
							"\"USER_ID\":" + USERID.ToJson () , 
							"\"UUID\":" + UUID.ToJson () , 
							"\"TRANSACTIONID\":" + TRANSACTIONID.ToJson (), 
							"\"U_AVATAR\":" + UAVATAR.ToJson (), 
						};
                return "{" + string.Join(",", s.ToArray()) + "}";
            }
        }
        /// <summary>
        /// Avatar item change request, mirroring SetUserAvatarItemAPIRequest field for field.
        /// </summary>
        public class ChangeUserAvatarItemAPIRequest : IDummyRequest<ChangeUserAvatarItemAPIResponse>
        {
            public int USERID { get; set; }
            public string UUID { get; set; }
            public string TRANSACTIONID { get; set; }
            public List<U_AVATAR_ITEM> UAVATARITEM { get; set; }
            public System.Action<ChangeUserAvatarItemAPIResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }
            public override string ToString()
            {
                // Same pieces and order as the item set request.
                var s = new List<string> {
							"\"USER_ID\":" + USERID.ToJson () , 
							"\"UUID\":" + UUID.ToJson () , 
							"\"TRANSACTIONID\":" + TRANSACTIONID.ToJson (), 
							"\"U_AVATAR_ITEM\":" + UAVATARITEM.ToJson (), 
						};
                return "{" + string.Join(",", s.ToArray()) + "}";
            }
        }
        /// <summary>
        /// Material change request, mirroring SetUserAvatarMaterialAPIRequest.
        /// </summary>
        public class ChangeUserAvatarMaterialAPIRequest : IDummyRequest<ChangeUserAvatarMaterialAPIResponse>
        {
            public int USERID { get; set; }
            public string UUID { get; set; }
            public string TRANSACTIONID { get; set; }
            public List<U_AVATAR_MATERIAL> UAVATARMATERIAL { get; set; }
            public System.Action<ChangeUserAvatarMaterialAPIResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }
            public override string ToString()
            {
                // Same pieces and order as the material set request.
                var s = new List<string> {
							"\"USER_ID\":" + USERID.ToJson () , 
							"\"UUID\":" + UUID.ToJson () , 
							"\"TRANSACTIONID\":" + TRANSACTIONID.ToJson (), 
							"\"U_AVATAR_MATERIAL\":" + UAVATARMATERIAL.ToJson (), 
						};
                return "{" + string.Join(",", s.ToArray()) + "}";
            }
        }
        /// <summary>
        /// Book change request, mirroring SetUserAvatarBookAPIRequest.
        /// </summary>
        public class ChangeUserAvatarBookAPIRequest : IDummyRequest<ChangeUserAvatarBookAPIResponse>
        {
            public int USERID { get; set; }
            public string UUID { get; set; }
            public string TRANSACTIONID { get; set; }
            public List<U_AVATAR_BOOK> UAVATARBOOK { get; set; }
            public System.Action<ChangeUserAvatarBookAPIResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }
            public override string ToString()
            {
                // Same pieces and order as the book set request.
                var s = new List<string> {
							"\"USER_ID\":" + USERID.ToJson () , 
							"\"UUID\":" + UUID.ToJson () , 
							"\"TRANSACTIONID\":" + TRANSACTIONID.ToJson (), 
							"\"U_AVATAR_BOOK\":" + UAVATARBOOK.ToJson (), 
						};
                return "{" + string.Join(",", s.ToArray()) + "}";
            }
        }
        /// <summary>
        /// Gacha list read request: identifying fields only.
        /// </summary>
        public class GetMasterGachaListAPIRequest : IDummyRequest<GetMasterGachaListAPIResponse>
        {
            public int USERID { get; set; }
            public string UUID { get; set; }
            public string TRANSACTIONID { get; set; }
            public System.Action<GetMasterGachaListAPIResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }
            public override string ToString()
            {
                // Three pieces, identical to the other plain reads.
                var s = new List<string> {
							"\"USER_ID\":" + USERID.ToJson () , 
							"\"UUID\":" + UUID.ToJson () , 
							"\"TRANSACTIONID\":" + TRANSACTIONID.ToJson (), 
						};
                return "{" + string.Join(",", s.ToArray()) + "}";
            }
        }
        /// <summary>
        /// Local gacha rate read request, with the same three keys as the gacha list read.
        /// </summary>
        public class GetLocalGachaRateAPIRequest : IDummyRequest<GetLocalGachaRateAPIResponse>
        {
            public int USERID { get; set; }
            public string UUID { get; set; }
            public string TRANSACTIONID { get; set; }
            public System.Action<GetLocalGachaRateAPIResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }
            public override string ToString()
            {
                var s = new List<string> {
							"\"USER_ID\":" + USERID.ToJson () , 
							"\"UUID\":" + UUID.ToJson () , 
							"\"TRANSACTIONID\":" + TRANSACTIONID.ToJson (), 
						};
                return "{" + string.Join(",", s.ToArray()) + "}";
            }
        }
        /// <summary>
        /// Card sell request carrying a list of int card ids.
        /// </summary>
        public class SellCardAPIRequest : IDummyRequest<SellCardAPIResponse>
        {
            public int USERID { get; set; }
            public string UUID { get; set; }
            public string TRANSACTIONID { get; set; }
            /// <summary>
            /// Sent under CARD_ID_LIST as one ToJson call on the whole list. The key is written
            /// even when the list is empty.
            /// </summary>
            public List<int> CARDIDLIST { get; set; }
            public System.Action<SellCardAPIResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }
            public override string ToString()
            {
                // Four pieces: the identifying fields, then the card id list.
                var s = new List<string> {
							"\"USER_ID\":" + USERID.ToJson () , 
							"\"UUID\":" + UUID.ToJson () , 
							"\"TRANSACTIONID\":" + TRANSACTIONID.ToJson (), 
							"\"CARD_ID_LIST\":" + CARDIDLIST.ToJson (), 
						};
                return "{" + string.Join(",", s.ToArray()) + "}";
            }
        }
        /// <summary>
        /// Card mix request: a single MIXCARDID plus a list of other card ids.
        /// </summary>
        public class MixUserCardAPIRequest : IDummyRequest<MixUserCardAPIResponse>
        {
            public int USERID { get; set; }
            public string UUID { get; set; }
            public string TRANSACTIONID { get; set; }
            /// <summary>
            /// Sent under MIX_CARD_ID. Being an int, it is written even when left at 0.
            /// </summary>
            public int MIXCARDID { get; set; }
            public List<int> CARDIDLIST { get; set; }
            public System.Action<MixUserCardAPIResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }
            public override string ToString()
            {
                // Five pieces, with MIX_CARD_ID placed before CARD_ID_LIST.
                var s = new List<string> {
							"\"USER_ID\":" + USERID.ToJson () , 
							"\"UUID\":" + UUID.ToJson () , 
							"\"TRANSACTIONID\":" + TRANSACTIONID.ToJson (), 
							"\"MIX_CARD_ID\":" + MIXCARDID.ToJson (), 
							"\"CARD_ID_LIST\":" + CARDIDLIST.ToJson (), 
						};
                return "{" + string.Join(",", s.ToArray()) + "}";
            }
        }
        /// <summary>
        /// Limit-break request. Its fields and keys are the same as the mix request, including
        /// MIX_CARD_ID, so the two produce identical text for equal values.
        /// </summary>
        public class LimitBreakUserCardAPIRequest : IDummyRequest<LimitBreakUserCardAPIResponse>
        {
            public int USERID { get; set; }
            public string UUID { get; set; }
            public string TRANSACTIONID { get; set; }
            public int MIXCARDID { get; set; }
            public List<int> CARDIDLIST { get; set; }
            public System.Action<LimitBreakUserCardAPIResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }
            public override string ToString()
            {
                // Same five pieces and order as the mix request.
                var s = new List<string> {
							"\"USER_ID\":" + USERID.ToJson () , 
							"\"UUID\":" + UUID.ToJson () , 
							"\"TRANSACTIONID\":" + TRANSACTIONID.ToJson (), 
							"\"MIX_CARD_ID\":" + MIXCARDID.ToJson (), 
							"\"CARD_ID_LIST\":" + CARDIDLIST.ToJson (), 
						};
                return "{" + string.Join(",", s.ToArray()) + "}";
            }
        }
        /// <summary>
        /// Transfer publish request carrying a PASSWORD string.
        /// </summary>
        public class PublishUserTransferAPIRequest : IDummyRequest<PublishUserTransferAPIResponse>
        {
            public int USERID { get; set; }
            public string UUID { get; set; }
            public string TRANSACTIONID { get; set; }
            /// <summary>
            /// Sent under the key PASSWORD exactly as given; the text returned by ToString contains
            /// this value.
            /// </summary>
            public string PASSWORD { get; set; }
            public System.Action<PublishUserTransferAPIResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }
            public override string ToString()
            {
                // Four pieces, with PASSWORD last.
                var s = new List<string> {
							"\"USER_ID\":" + USERID.ToJson () , 
							"\"UUID\":" + UUID.ToJson () , 
							"\"TRANSACTIONID\":" + TRANSACTIONID.ToJson (), 
							"\"PASSWORD\":" + PASSWORD.ToJson (), 
						};
                return "{" + string.Join(",", s.ToArray()) + "}";
            }
        }
        /// <summary>
        /// Transfer confirm request: adds CUSTOMERID and PASSWORD to the identifying fields.
        /// </summary>
        public class ConfirmUserTransferAPIRequest : IDummyRequest<ConfirmUserTransferAPIResponse>
        {
            public int USERID { get; set; }
            public string UUID { get; set; }
            public string TRANSACTIONID { get; set; }
            /// <summary>
            /// Sent under CUSTOMER_ID as a string.
            /// </summary>
            public string CUSTOMERID { get; set; }
            public string PASSWORD { get; set; }
            public System.Action<ConfirmUserTransferAPIResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }
            public override string ToString()
            {
                // Order is the identifying fields, then CUSTOMER_ID, then PASSWORD.
                var s = new List<string> {
							"\"USER_ID\":" + USERID.ToJson () , 
							"\"UUID\":" + UUID.ToJson () , 
							"\"TRANSACTIONID\":" + TRANSACTIONID.ToJson (), 
							"\"CUSTOMER_ID\":" + CUSTOMERID.ToJson (), 
							"\"PASSWORD\":" + PASSWORD.ToJson (), 
						};
                return "{" + string.Join(",", s.ToArray()) + "}";
            }
        }
        /// <summary>
        /// Transfer start request: the confirm fields plus an app version string and a platform
        /// type int.
        /// </summary>
        public class StartUserTransferAPIRequest : IDummyRequest<StartUserTransferAPIResponse>
        {
            public int USERID { get; set; }
            public string UUID { get; set; }
            public string TRANSACTIONID { get; set; }
            public string CUSTOMERID { get; set; }
            public string PASSWORD { get; set; }
            /// <summary>
            /// Sent under APP_VERSION as a string; its format is not checked here.
            /// </summary>
            public string APPVERSION { get; set; }
            /// <summary>
            /// Sent under PLATFORM_TYPE. Any int passes into the text unchecked, including 0 when
            /// never set.
            /// </summary>
            public int PLATFORMTYPE { get; set; }
            public System.Action<StartUserTransferAPIResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }
            public override string ToString()
            {
                // Seven pieces, the most of the transfer requests, with APP_VERSION and
                // PLATFORM_TYPE after PASSWORD.
                var s = new List<string> {
							"\"USER_ID\":" + USERID.ToJson () , 
							"\"UUID\":" + UUID.ToJson () , 
							"\"TRANSACTIONID\":" + TRANSACTIONID.ToJson (), 
							"\"CUSTOMER_ID\":" + CUSTOMERID.ToJson (), 
							"\"PASSWORD\":" + PASSWORD.ToJson (), 
							"\"APP_VERSION\":" + APPVERSION.ToJson (), 
							"\"PLATFORM_TYPE\":" + PLATFORMTYPE.ToJson (), 
						};
                return "{" + string.Join(",", s.ToArray()) + "}";
            }
        }
        /// <summary>
        /// Event schedule read request: identifying fields only.
        /// </summary>
        public class GetEventScheduleAPIRequest : IDummyRequest<GetEventScheduleAPIResponse>
        {
            public int USERID { get; set; }
            public string UUID { get; set; }
            public string TRANSACTIONID { get; set; }
            public System.Action<GetEventScheduleAPIResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }
            public override string ToString()
            {
                // Three pieces, the same as every plain read.
                var s = new List<string> {
							"\"USER_ID\":" + USERID.ToJson () , 
							"\"UUID\":" + UUID.ToJson () , 
							"\"TRANSACTIONID\":" + TRANSACTIONID.ToJson (), 
						};
                return "{" + string.Join(",", s.ToArray()) + "}";
            }
        }
        /// <summary>
        /// Quest prepare request: location ids (area, stage, quest), plus a deck id, a friend id
        /// and a playing flag.
        /// </summary>
        public class PrepareQuestAPIRequest : IDummyRequest<PrepareQuestAPIResponse>
        {
            public int USERID { get; set; }
            public string UUID { get; set; }
            public string TRANSACTIONID { get; set; }
            public int AREAID { get; set; }
            public int STAGEID { get; set; }
            public int QUESTID { get; set; }
            public int DECKID { get; set; }
            public int FRIENDID { get; set; }
            /// <summary>
            /// Held as an int rather than a bool, so any int value, not just 0 or 1, passes into
            /// the text under IS_PLAYING.
            /// </summary>
            public int ISPLAYING { get; set; }
            public System.Action<PrepareQuestAPIResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }
            public override string ToString()
            {
                // Nine pieces in the order USER_ID, UUID, TRANSACTIONID, AREA_ID, STAGE_ID,
                // QUEST_ID, DECK_ID, FRIEND_ID, IS_PLAYING.
                var s = new List<string> {
							"\"USER_ID\":" + USERID.ToJson () , 
							"\"UUID\":" + UUID.ToJson () , 
							"\"TRANSACTIONID\":" + TRANSACTIONID.ToJson (), 
							"\"AREA_ID\":" + AREAID.ToJson (), 
							"\"STAGE_ID\":" + STAGEID.ToJson (), 
							"\"QUEST_ID\":" + QUESTID.ToJson (), 
							"\"DECK_ID\":" + DECKID.ToJson (), 
							"\"FRIEND_ID\":" + FRIENDID.ToJson (), 
							"\"IS_PLAYING\":" + ISPLAYING.ToJson (), 
						};
                return "{" + string.Join(",", s.ToArray()) + "}";
            }
        }
        /// <summary>
        /// Event quest prepare request: event id, event quest id and sub id take the place of area,
        /// stage and quest, while the deck, friend and playing fields stay the same.
        /// </summary>
        public class PrepareEventQuestAPIRequest : IDummyRequest<PrepareEventQuestAPIResponse>
        {
            public int USERID { get; set; }
            public string UUID { get; set; }
            public string TRANSACTIONID { get; set; }
            public int EVENTID { get; set; }
            public int EVENTQUESTID { get; set; }
            /// <summary>
            /// Sent under EVENT_QUEST_SUB_ID; as an int it is written even when left at 0.
            /// </summary>
            public int EVENTQUESTSUBID { get; set; }
            public int DECKID { get; set; }
            public int FRIENDID { get; set; }
            public int ISPLAYING { get; set; }
            public System.Action<PrepareEventQuestAPIResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }
            public override string ToString()
            {
                // Nine pieces, with the three event ids placed where the quest prepare request
                // puts its area, stage and quest ids.
                var s = new List<string> {
							"\"USER_ID\":" + USERID.ToJson () , 
							"\"UUID\":" + UUID.ToJson () , 
							"\"TRANSACTIONID\":" + TRANSACTIONID.ToJson (), 
							"\"EVENT_ID\":" + EVENTID.ToJson (), 
							"\"EVENT_QUEST_ID\":" + EVENTQUESTID.ToJson (), 
							"\"EVENT_QUEST_SUB_ID\":" + EVENTQUESTSUBID.ToJson (), 
							"\"DECK_ID\":" + DECKID.ToJson (), 
							"\"FRIEND_ID\":" + FRIENDID.ToJson (), 
							"\"IS_PLAYING\":" + ISPLAYING.ToJson (), 
						};
                return "{" + string.Join(",", s.ToArray()) + "}";
            }
        }
        /// <summary>
        /// Quest start request: the quest prepare location ids and IS_PLAYING, without DECK_ID and
        /// FRIEND_ID.
        /// </summary>
        public class StartQuestAPIRequest : IDummyRequest<StartQuestAPIResponse>
        {
            public int USERID { get; set; }
            public string UUID { get; set; }
            public string TRANSACTIONID { get; set; }
            public int AREAID { get; set; }
            public int STAGEID { get; set; }
            public int QUESTID { get; set; }
            public int ISPLAYING { get; set; }
            public System.Action<StartQuestAPIResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }
            public override string ToString()
            {
                // Seven pieces, in the same relative order as the quest prepare request.
                var s = new List<string> {
							"\"USER_ID\":" + USERID.ToJson () , 
							"\"UUID\":" + UUID.ToJson () , 
							"\"TRANSACTIONID\":" + TRANSACTIONID.ToJson (), 
							"\"AREA_ID\":" + AREAID.ToJson (), 
							"\"STAGE_ID\":" + STAGEID.ToJson (), 
							"\"QUEST_ID\":" + QUESTID.ToJson (), 
							"\"IS_PLAYING\":" + ISPLAYING.ToJson (), 
						};
                return "{" + string.Join(",", s.ToArray()) + "}";
            }
        }
        /// <summary>
        /// Event quest start request: the event prepare ids and IS_PLAYING, without deck and
        /// friend.
        /// </summary>
        public class StartEventQuestAPIRequest : IDummyRequest<StartEventQuestAPIResponse>
        {
            public int USERID { get; set; }
            public string UUID { get; set; }
            public string TRANSACTIONID { get; set; }
            public int EVENTID { get; set; }
            public int EVENTQUESTID { get; set; }
            public int EVENTQUESTSUBID { get; set; }
            public int ISPLAYING { get; set; }
            public System.Action<StartEventQuestAPIResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }
            public override string ToString()
            {
                // Seven pieces, ordered like the event prepare request minus its deck and friend
                // entries.
                var s = new List<string> {
							"\"USER_ID\":" + USERID.ToJson () , 
							"\"UUID\":" + UUID.ToJson () , 
							"\"TRANSACTIONID\":" + TRANSACTIONID.ToJson (), 
							"\"EVENT_ID\":" + EVENTID.ToJson (), 
							"\"EVENT_QUEST_ID\":" + EVENTQUESTID.ToJson (), 
							"\"EVENT_QUEST_SUB_ID\":" + EVENTQUESTSUBID.ToJson (), 
							"\"IS_PLAYING\":" + ISPLAYING.ToJson (), 
						};
                return "{" + string.Join(",", s.ToArray()) + "}";
            }
        }
        /// <summary>
        /// Present list read request: identifying fields only.
        /// </summary>
        public class GetPresentListAPIRequest : IDummyRequest<GetPresentListAPIResponse>
        {
            public int USERID { get; set; }
            public string UUID { get; set; }
            public string TRANSACTIONID { get; set; }
            public System.Action<GetPresentListAPIResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }
            public override string ToString()
            {
                // Three pieces, identical to the other plain reads.
                var s = new List<string> {
							"\"USER_ID\":" + USERID.ToJson () , 
							"\"UUID\":" + UUID.ToJson () , 
							"\"TRANSACTIONID\":" + TRANSACTIONID.ToJson (), 
						};
                return "{" + string.Join(",", s.ToArray()) + "}";
            }
        }
        /// <summary>
        /// Present receive request carrying a list of int present ids.
        /// </summary>
        public class ReceivePresentAPIRequest : IDummyRequest<ReceivePresentAPIResponse>
        {
            public int USERID { get; set; }
            public string UUID { get; set; }
            public string TRANSACTIONID { get; set; }
            /// <summary>
            /// Sent under PRESENT_ID_LIST as one ToJson call on the whole list.
            /// </summary>
            public List<int> PRESENTIDLIST { get; set; }
            public System.Action<ReceivePresentAPIResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }
            public override string ToString()
            {
                // Four pieces, with the present id list last.
                var s = new List<string> {
							"\"USER_ID\":" + USERID.ToJson () , 
							"\"UUID\":" + UUID.ToJson () , 
							"\"TRANSACTIONID\":" + TRANSACTIONID.ToJson (), 
							"\"PRESENT_ID_LIST\":" + PRESENTIDLIST.ToJson (), 
						};
                return "{" + string.Join(",", s.ToArray()) + "}";
            }
        }
        /// <summary>
        /// Costume change request carrying both an avatar list and an avatar item list.
        /// </summary>
        public class ChangeCostumeAPIRequest : IDummyRequest<ChangeCostumeAPIResponse>
        {
            public int USERID { get; set; }
            public string UUID { get; set; }
            public string TRANSACTIONID { get; set; }
            /// <summary>
            /// Sent under U_AVATAR.
            /// </summary>
            public List<U_AVATAR> UAVATAR { get; set; }
            /// <summary>
            /// Sent under U_AVATAR_ITEM.
            /// </summary>
            public List<U_AVATAR_ITEM> UAVATARITEM { get; set; }
            public System.Action<ChangeCostumeAPIResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }
            public override string ToString()
            {
                // Five pieces, with U_AVATAR before U_AVATAR_ITEM.
                var s = new List<string> {
							"\"USER_ID\":" + USERID.ToJson () , 
							"\"UUID\":" + UUID.ToJson () , 
							"\"TRANSACTIONID\":" + TRANSACTIONID.ToJson (), 
							"\"U_AVATAR\":" + UAVATAR.ToJson (), 
							"\"U_AVATAR_ITEM\":" + UAVATARITEM.ToJson (), 
						};
                return "{" + string.Join(",", s.ToArray()) + "}";
            }
        }
        /// <summary>
        /// Character change request. Its fields and text match the avatar set and change requests,
        /// so equal values give identical JSON across all three.
        /// </summary>
        public class ChangeCharacterAPIRequest : IDummyRequest<ChangeCharacterAPIResponse>
        {
            public int USERID { get; set; }
            public string UUID { get; set; }
            public string TRANSACTIONID { get; set; }
            public List<U_AVATAR> UAVATAR { get; set; }
            public System.Action<ChangeCharacterAPIResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }
            public override string ToString()
            {
                // Four pieces, with the avatar list last.
                var s = new List<string> {
							"\"USER_ID\":" + USERID.ToJson () , 
							"\"UUID\":" + UUID.ToJson () , 
							"\"TRANSACTIONID\":" + TRANSACTIONID.ToJson (), 
							"\"U_AVATAR\":" + UAVATAR.ToJson (), 
						};
                return "{" + string.Join(",", s.ToArray()) + "}";
            }
        }
        public partial class CreateUserAvatarAPIRequest : IDummyRequest<CreateUserAvatarAPIResponse>
        {
            /// <summary>
            /// Identifying fields as in the other requests, followed by a character id.
            /// </summary>
            public int USERID { get; set; }
            public string UUID { get; set; }
            public string TRANSACTIONID { get; set; }
            /// <summary>
            /// Character id int, which defaults to 0 when never set.
            /// </summary>
            public int CHARACTERID { get; set; }
            /// <summary>
            /// Callback taking a CreateUserAvatarAPIResponse, matching the type argument given to
            /// IDummyRequest.
            /// </summary>
            public System.Action<CreateUserAvatarAPIResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }
        }
        #endregion
    }
}
