/*
 * Defines, inside the partial MikuAPIDummyServer, one request class per call that the dummy server
 * takes. Each class holds a user id, a UUID, a transaction id, that call's own arguments and a
 * pair of callbacks. Every class implements IDummyRequest<T> with its matching response type, so a
 * handler can reach the Success action and the Error handler without knowing the concrete request.
 * ToString on each class builds JSON object text by joining fixed keys with the ToJson text of
 * each argument, in a fixed order. The callbacks are never written into that text, so only data
 * properties pass through ToString.
 */
namespace BrireFen.WebApi
{
    public partial class MikuAPIDummyServer
        : MikuAPIInterface
            , IResponseRaiser
    {
        public partial class CreateUserAvatarAPIRequest : IDummyRequest<CreateUserAvatarAPIResponse>
        {
            /// <summary>
            /// Writes four values under USER_ID, UUID, TRANSACTIONID and CHARACTER_ID, in that
            /// order. The key spelling is fixed in the literals, so renaming a property leaves the
            /// output keys unchanged. For example, USERID goes out under USER_ID with an
            /// underscore, while TRANSACTIONID keeps its name with none.
            /// </summary>
            public override string ToString()
            {
                // A comma ends every pair except the last. Adding a field means adding a comma to
                // the pair before it, or the text will not parse as JSON.
                return "{"

                    + "\"USER_ID\":" + (USERID).ToJson() + ","
                    + "\"UUID\":" + (UUID).ToJson() + ","
                    + "\"TRANSACTIONID\":" + (TRANSACTIONID).ToJson() + ","
                    + "\"CHARACTER_ID\":" + (CHARACTERID).ToJson()
                    
                    + "}";
            }
        }
        

        /// <summary>
        /// Request for RecycleAvatarItem. Besides the shared three values it carries a list of
        /// ints. Its Success action takes a RecycleAvatarItemAPIResponse, as fixed by the
        /// IDummyRequest type argument.
        /// </summary>
        public class RecycleAvatarItemAPIRequest : IDummyRequest<RecycleAvatarItemAPIResponse>
        {
            /// <summary>
            /// The empty constructor leaves every property at its default: the int is 0, and the
            /// strings, the list and both callbacks are null until a caller sets them.
            /// </summary>
            public RecycleAvatarItemAPIRequest()
            {
            }

            public int USERID { get; set; }
            
            public string UUID { get; set; }
            
            public string TRANSACTIONID { get; set; }
            
            /// <summary>
            /// Written out whole under the single key ID through ToJson, so the list's elements are
            /// not spread into separate keys.
            /// </summary>
            public System.Collections.Generic.List<int> ID { get; set; }
            
            /// <summary>
            /// Action to run with the response. It is part of IDummyRequest and is not included in
            /// ToString.
            /// </summary>
            public System.Action<RecycleAvatarItemAPIResponse> Success { get; set; }
            
            /// <summary>
            /// Error handler reached through IDummyRequest. Like Success, it is left out of the
            /// JSON text.
            /// </summary>
            public RpcoderErrorHandler Error { get; set; }

            /// <summary>
            /// Produces the keys USER_ID, UUID, TRANSACTIONID and ID. How each value is rendered,
            /// including a null UUID or list, is whatever ToJson returns for it.
            /// </summary>
            public override string ToString()
            {
                return "{"

                    + "\"USER_ID\":" + (USERID).ToJson() + ","
                    + "\"UUID\":" + (UUID).ToJson() + ","
                    + "\"TRANSACTIONID\":" + (TRANSACTIONID).ToJson() + ","
                    + "\"ID\":" + (ID).ToJson()
                    
                    + "}";
            }
        }


        /// <summary>
        /// Request for RankUpAvatarItem. It adds the item id and RANK, both ints, to the shared
        /// user, UUID and transaction values.
        /// </summary>
        public class RankUpAvatarItemAPIRequest : IDummyRequest<RankUpAvatarItemAPIResponse>
        {
            public RankUpAvatarItemAPIRequest()
            {
            }

            public int USERID { get; set; }
            
            public string UUID { get; set; }
            
            public string TRANSACTIONID { get; set; }
            
            public int UAVATARITEMID { get; set; }
            
            public int RANK { get; set; }
            
            public System.Action<RankUpAvatarItemAPIResponse> Success { get; set; }
            
            public RpcoderErrorHandler Error { get; set; }

            /// <summary>
            /// Adds U_AVATAR_ITEM_ID for UAVATARITEMID, then RANK, after the shared keys. If
            /// neither property is set, both ints go out as the ToJson text of 0.
            /// </summary>
            public override string ToString()
            {
                return "{"

                    + "\"USER_ID\":" + (USERID).ToJson() + ","
                    + "\"UUID\":" + (UUID).ToJson() + ","
                    + "\"TRANSACTIONID\":" + (TRANSACTIONID).ToJson() + ","
                    + "\"U_AVATAR_ITEM_ID\":" + (UAVATARITEMID).ToJson() + ","
                    + "\"RANK\":" + (RANK).ToJson()
                    
                    + "}";
            }
        }


        /// <summary>
        /// Request for ExecGacha, with more extra int arguments than any other request here:
        /// GACHAID, GIVENLIMIT, OWNEDPOINT and OWNEDSTONE follow the shared values.
        /// </summary>
        public class ExecGachaAPIRequest : IDummyRequest<ExecGachaAPIResponse>
        {
            public ExecGachaAPIRequest()
            {
            }

            public int USERID { get; set; }
            
            public string UUID { get; set; }
            
            public string TRANSACTIONID { get; set; }
            
            public int GACHAID { get; set; }
            
            public int GIVENLIMIT { get; set; }
            
            public int OWNEDPOINT { get; set; }
            
            public int OWNEDSTONE { get; set; }
            
            public System.Action<ExecGachaAPIResponse> Success { get; set; }
            
            public RpcoderErrorHandler Error { get; set; }

            /// <summary>
            /// Emits seven pairs in declaration order. Each underscored key is spelled out in its
            /// literal, so OWNEDSTONE goes out under OWNED_STONE, and the receiving side must match
            /// these exact spellings.
            /// </summary>
            public override string ToString()
            {
                return "{"

                    + "\"USER_ID\":" + (USERID).ToJson() + ","
                    + "\"UUID\":" + (UUID).ToJson() + ","
                    + "\"TRANSACTIONID\":" + (TRANSACTIONID).ToJson() + ","
                    + "\"GACHA_ID\":" + (GACHAID).ToJson() + ","
                    + "\"GIVEN_LIMIT\":" + (GIVENLIMIT).ToJson() + ","
                    + "\"OWNED_POINT\":" + (OWNEDPOINT).ToJson() + ","
                    + "\"OWNED_STONE\":" + (OWNEDSTONE).ToJson()
                    
                    + "}";
            }
        }


        /// <summary>
        /// Request for EditProfile, carrying one free-text COMMENT string.
        /// </summary>
        public class EditProfileAPIRequest : IDummyRequest<EditProfileAPIResponse>
        {
            public EditProfileAPIRequest()
            {
            }

            public int USERID { get; set; }
            
            public string UUID { get; set; }
            
            public string TRANSACTIONID { get; set; }
            
            public string COMMENT { get; set; }
            
            public System.Action<EditProfileAPIResponse> Success { get; set; }
            
            public RpcoderErrorHandler Error { get; set; }

            /// <summary>
            /// COMMENT is passed to ToJson unchanged; this class does no trimming or length check.
            /// </summary>
            public override string ToString()
            {
                return "{"

                    + "\"USER_ID\":" + (USERID).ToJson() + ","
                    + "\"UUID\":" + (UUID).ToJson() + ","
                    + "\"TRANSACTIONID\":" + (TRANSACTIONID).ToJson() + ","
                    + "\"COMMENT\":" + (COMMENT).ToJson()
                    
                    + "}";
            }
        }


        /// <summary>
        /// Request for GetMissionList. It carries an int LASTMISSIONID and LASTUPDATEDATE, which is
        /// held as a string rather than a date type.
        /// </summary>
        public class GetMissionListAPIRequest : IDummyRequest<GetMissionListAPIResponse>
        {
            public GetMissionListAPIRequest()
            {
            }

            public int USERID { get; set; }
            
            public string UUID { get; set; }
            
            public string TRANSACTIONID { get; set; }
            
            public int LASTMISSIONID { get; set; }
            
            /// <summary>
            /// Stored and written as a string, so no date parsing or format check happens here.
            /// Whatever text the caller sets goes straight to ToJson.
            /// </summary>
            public string LASTUPDATEDATE { get; set; }
            
            public System.Action<GetMissionListAPIResponse> Success { get; set; }
            
            public RpcoderErrorHandler Error { get; set; }

            /// <summary>
            /// Adds LAST_MISSION_ID and LAST_UPDATE_DATE. The same two keys appear again at the end
            /// of GetMainSceneDataAPIRequest's output.
            /// </summary>
            public override string ToString()
            {
                return "{"

                    + "\"USER_ID\":" + (USERID).ToJson() + ","
                    + "\"UUID\":" + (UUID).ToJson() + ","
                    + "\"TRANSACTIONID\":" + (TRANSACTIONID).ToJson() + ","
                    + "\"LAST_MISSION_ID\":" + (LASTMISSIONID).ToJson() + ","
                    + "\"LAST_UPDATE_DATE\":" + (LASTUPDATEDATE).ToJson()
                    
                    + "}";
            }
        }


        /// <summary>
        /// Request for ReceiveMissionReward, naming one mission by MISSIONID.
        /// </summary>
        public class ReceiveMissionRewardAPIRequest : IDummyRequest<ReceiveMissionRewardAPIResponse>
        {
            public ReceiveMissionRewardAPIRequest()
            {
            }

            public int USERID { get; set; }
            
            public string UUID { get; set; }
            
            public string TRANSACTIONID { get; set; }
            
            public int MISSIONID { get; set; }
            
            public System.Action<ReceiveMissionRewardAPIResponse> Success { get; set; }
            
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString()
            {
                return "{"

                    + "\"USER_ID\":" + (USERID).ToJson() + ","
                    + "\"UUID\":" + (UUID).ToJson() + ","
                    + "\"TRANSACTIONID\":" + (TRANSACTIONID).ToJson() + ","
                    + "\"MISSION_ID\":" + (MISSIONID).ToJson()
                    
                    + "}";
            }
        }


        /// <summary>
        /// Request for ClearMission. It names a mission by MISSIONID and MISSIONTYPE, together with
        /// PLATFORMTYPE.
        /// </summary>
        public class ClearMissionAPIRequest : IDummyRequest<ClearMissionAPIResponse>
        {
            public ClearMissionAPIRequest()
            {
            }

            public int USERID { get; set; }
            
            public string UUID { get; set; }
            
            public string TRANSACTIONID { get; set; }
            
            public int MISSIONID { get; set; }
            
            public int MISSIONTYPE { get; set; }
            
            public int PLATFORMTYPE { get; set; }
            
            public System.Action<ClearMissionAPIResponse> Success { get; set; }
            
            public RpcoderErrorHandler Error { get; set; }

            /// <summary>
            /// Writes PLATFORMTYPE under PLATFORM_TYPE. The master table requests below write their
            /// PLATFORM property under the key PLATFORM, and the two spellings are distinct keys.
            /// </summary>
            public override string ToString()
            {
                return "{"

                    + "\"USER_ID\":" + (USERID).ToJson() + ","
                    + "\"UUID\":" + (UUID).ToJson() + ","
                    + "\"TRANSACTIONID\":" + (TRANSACTIONID).ToJson() + ","
                    + "\"MISSION_ID\":" + (MISSIONID).ToJson() + ","
                    + "\"MISSION_TYPE\":" + (MISSIONTYPE).ToJson() + ","
                    + "\"PLATFORM_TYPE\":" + (PLATFORMTYPE).ToJson()
                    
                    + "}";
            }
        }


        /// <summary>
        /// Request for AcceptInvitation, carrying an INVITECODE string that is sent under
        /// INVITE_CODE.
        /// </summary>
        public class AcceptInvitationAPIRequest : IDummyRequest<AcceptInvitationAPIResponse>
        {
            public AcceptInvitationAPIRequest()
            {
            }

            public int USERID { get; set; }
            
            public string UUID { get; set; }
            
            public string TRANSACTIONID { get; set; }
            
            public string INVITECODE { get; set; }
            
            public System.Action<AcceptInvitationAPIResponse> Success { get; set; }
            
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString()
            {
                return "{"

                    + "\"USER_ID\":" + (USERID).ToJson() + ","
                    + "\"UUID\":" + (UUID).ToJson() + ","
                    + "\"TRANSACTIONID\":" + (TRANSACTIONID).ToJson() + ","
                    + "\"INVITE_CODE\":" + (INVITECODE).ToJson()
                    
                    + "}";
            }
        }


        /// <summary>
        /// Request for ReceiveCampaignReward, carrying a SERIALCODE string that is sent under
        /// SERIAL_CODE.
        /// </summary>
        public class ReceiveCampaignRewardAPIRequest : IDummyRequest<ReceiveCampaignRewardAPIResponse>
        {
            public ReceiveCampaignRewardAPIRequest()
            {
            }

            public int USERID { get; set; }
            
            public string UUID { get; set; }
            
            public string TRANSACTIONID { get; set; }
            
            public string SERIALCODE { get; set; }
            
            public System.Action<ReceiveCampaignRewardAPIResponse> Success { get; set; }
            
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString()
            {
                return "{"

                    + "\"USER_ID\":" + (USERID).ToJson() + ","
                    + "\"UUID\":" + (UUID).ToJson() + ","
                    + "\"TRANSACTIONID\":" + (TRANSACTIONID).ToJson() + ","
                    + "\"SERIAL_CODE\":" + (SERIALCODE).ToJson()
                    
                    + "}";
            }
        }


        /// <summary>
        /// Request for ChangeUserTutorial, carrying a list of U_TUTORIAL entries. Its fields and
        /// JSON output match SetUserTutorialAPIRequest exactly; only the response type bound
        /// through IDummyRequest differs.
        /// </summary>
        public class ChangeUserTutorialAPIRequest : IDummyRequest<ChangeUserTutorialAPIResponse>
        {
            public ChangeUserTutorialAPIRequest()
            {
            }

            public int USERID { get; set; }
            
            public string UUID { get; set; }
            
            public string TRANSACTIONID { get; set; }
            
            public System.Collections.Generic.List<U_TUTORIAL> UTUTORIAL { get; set; }
            
            public System.Action<ChangeUserTutorialAPIResponse> Success { get; set; }
            
            public RpcoderErrorHandler Error { get; set; }

            /// <summary>
            /// Writes the whole U_TUTORIAL list under one key through ToJson, so the shape of each
            /// entry depends on how ToJson renders a U_TUTORIAL.
            /// </summary>
            public override string ToString()
            {
                return "{"

                    + "\"USER_ID\":" + (USERID).ToJson() + ","
                    + "\"UUID\":" + (UUID).ToJson() + ","
                    + "\"TRANSACTIONID\":" + (TRANSACTIONID).ToJson() + ","
                    + "\"U_TUTORIAL\":" + (UTUTORIAL).ToJson()
                    
                    + "}";
            }
        }


        /// <summary>
        /// Request for SetUserTutorial. It has the same data and output as
        /// ChangeUserTutorialAPIRequest, but its Success action receives a
        /// SetUserTutorialAPIResponse.
        /// </summary>
        public class SetUserTutorialAPIRequest : IDummyRequest<SetUserTutorialAPIResponse>
        {
            public SetUserTutorialAPIRequest()
            {
            }

            public int USERID { get; set; }
            
            public string UUID { get; set; }
            
            public string TRANSACTIONID { get; set; }
            
            public System.Collections.Generic.List<U_TUTORIAL> UTUTORIAL { get; set; }
            
            public System.Action<SetUserTutorialAPIResponse> Success { get; set; }
            
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString()
            {
                return "{"

                    + "\"USER_ID\":" + (USERID).ToJson() + ","
                    + "\"UUID\":" + (UUID).ToJson() + ","
                    + "\"TRANSACTIONID\":" + (TRANSACTIONID).ToJson() + ","
                    + "\"U_TUTORIAL\":" + (UTUTORIAL).ToJson()
                    
                    + "}";
            }
        }


        /// <summary>
        /// Request for GetUserTutorial, carrying only the shared user id, UUID and transaction id.
        /// </summary>
        public class GetUserTutorialAPIRequest : IDummyRequest<GetUserTutorialAPIResponse>
        {
            public GetUserTutorialAPIRequest()
            {
            }

            public int USERID { get; set; }
            
            public string UUID { get; set; }
            
            public string TRANSACTIONID { get; set; }
            
            public System.Action<GetUserTutorialAPIResponse> Success { get; set; }
            
            public RpcoderErrorHandler Error { get; set; }

            /// <summary>
            /// With no extra arguments, the TRANSACTIONID pair comes last and has no trailing
            /// comma, for three pairs in total.
            /// </summary>
            public override string ToString()
            {
                return "{"

                    + "\"USER_ID\":" + (USERID).ToJson() + ","
                    + "\"UUID\":" + (UUID).ToJson() + ","
                    + "\"TRANSACTIONID\":" + (TRANSACTIONID).ToJson()
                    
                    + "}";
            }
        }


        /// <summary>
        /// Request for SetUserName, sending USERNAME under USER_NAME.
        /// </summary>
        public class SetUserNameAPIRequest : IDummyRequest<SetUserNameAPIResponse>
        {
            public SetUserNameAPIRequest()
            {
            }

            public int USERID { get; set; }
            
            public string UUID { get; set; }
            
            public string TRANSACTIONID { get; set; }
            
            public string USERNAME { get; set; }
            
            public System.Action<SetUserNameAPIResponse> Success { get; set; }
            
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString()
            {
                return "{"

                    + "\"USER_ID\":" + (USERID).ToJson() + ","
                    + "\"UUID\":" + (UUID).ToJson() + ","
                    + "\"TRANSACTIONID\":" + (TRANSACTIONID).ToJson() + ","
                    + "\"USER_NAME\":" + (USERNAME).ToJson()
                    
                    + "}";
            }
        }


        /// <summary>
        /// Request for RecoveryUserStamina, carrying one int STONECNT that is sent under STONE_CNT.
        /// </summary>
        public class RecoveryUserStaminaAPIRequest : IDummyRequest<RecoveryUserStaminaAPIResponse>
        {
            public RecoveryUserStaminaAPIRequest()
            {
            }

            public int USERID { get; set; }
            
            public string UUID { get; set; }
            
            public string TRANSACTIONID { get; set; }
            
            public int STONECNT { get; set; }
            
            public System.Action<RecoveryUserStaminaAPIResponse> Success { get; set; }
            
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString()
            {
                return "{"

                    + "\"USER_ID\":" + (USERID).ToJson() + ","
                    + "\"UUID\":" + (UUID).ToJson() + ","
                    + "\"TRANSACTIONID\":" + (TRANSACTIONID).ToJson() + ","
                    + "\"STONE_CNT\":" + (STONECNT).ToJson()
                    
                    + "}";
            }
        }


        /// <summary>
        /// Request for StartApp, carrying the APPVERSION string and the PLATFORMTYPE int.
        /// </summary>
        public class StartAppAPIRequest : IDummyRequest<StartAppAPIResponse>
        {
            public StartAppAPIRequest()
            {
            }

            public int USERID { get; set; }
            
            public string UUID { get; set; }
            
            public string TRANSACTIONID { get; set; }
            
            public string APPVERSION { get; set; }
            
            public int PLATFORMTYPE { get; set; }
            
            public System.Action<StartAppAPIResponse> Success { get; set; }
            
            public RpcoderErrorHandler Error { get; set; }

            /// <summary>
            /// APP_VERSION and PLATFORM_TYPE follow the shared three keys.
            /// GetMainSceneDataAPIRequest opens its output with the same five keys in the same
            /// order.
            /// </summary>
            public override string ToString()
            {
                return "{"

                    + "\"USER_ID\":" + (USERID).ToJson() + ","
                    + "\"UUID\":" + (UUID).ToJson() + ","
                    + "\"TRANSACTIONID\":" + (TRANSACTIONID).ToJson() + ","
                    + "\"APP_VERSION\":" + (APPVERSION).ToJson() + ","
                    + "\"PLATFORM_TYPE\":" + (PLATFORMTYPE).ToJson()
                    
                    + "}";
            }
        }


        /// <summary>
        /// Request for GetUserTable, naming a table by the string TABLEID.
        /// </summary>
        public class GetUserTableAPIRequest : IDummyRequest<GetUserTableAPIResponse>
        {
            public GetUserTableAPIRequest()
            {
            }

            public int USERID { get; set; }
            
            public string UUID { get; set; }
            
            public string TRANSACTIONID { get; set; }
            
            public string TABLEID { get; set; }
            
            public System.Action<GetUserTableAPIResponse> Success { get; set; }
            
            public RpcoderErrorHandler Error { get; set; }

            /// <summary>
            /// Unlike most multiword properties, TABLEID keeps its own name as the key, with no
            /// underscore added.
            /// </summary>
            public override string ToString()
            {
                return "{"

                    + "\"USER_ID\":" + (USERID).ToJson() + ","
                    + "\"UUID\":" + (UUID).ToJson() + ","
                    + "\"TRANSACTIONID\":" + (TRANSACTIONID).ToJson() + ","
                    + "\"TABLEID\":" + (TABLEID).ToJson()
                    
                    + "}";
            }
        }


        /// <summary>
        /// Request for GetMasterTable. It carries two strings, CATEGORY and TABLEID, plus two ints,
        /// PLATFORM and DOWNLOADCNT.
        /// </summary>
        public class GetMasterTableAPIRequest : IDummyRequest<GetMasterTableAPIResponse>
        {
            public GetMasterTableAPIRequest()
            {
            }

            public int USERID { get; set; }
            
            public string UUID { get; set; }
            
            public string TRANSACTIONID { get; set; }
            
            public string CATEGORY { get; set; }
            
            public string TABLEID { get; set; }
            
            public int PLATFORM { get; set; }
            
            public int DOWNLOADCNT { get; set; }
            
            public System.Action<GetMasterTableAPIResponse> Success { get; set; }
            
            public RpcoderErrorHandler Error { get; set; }

            /// <summary>
            /// Seven pairs. TABLEID and PLATFORM keep their names as keys, while DOWNLOADCNT is
            /// written as DOWNLOAD_CNT.
            /// </summary>
            public override string ToString()
            {
                return "{"

                    + "\"USER_ID\":" + (USERID).ToJson() + ","
                    + "\"UUID\":" + (UUID).ToJson() + ","
                    + "\"TRANSACTIONID\":" + (TRANSACTIONID).ToJson() + ","
                    + "\"CATEGORY\":" + (CATEGORY).ToJson() + ","
                    + "\"TABLEID\":" + (TABLEID).ToJson() + ","
                    + "\"PLATFORM\":" + (PLATFORM).ToJson() + ","
                    + "\"DOWNLOAD_CNT\":" + (DOWNLOADCNT).ToJson()
                    
                    + "}";
            }
        }


        /// <summary>
        /// Request for CheckMasterTable, sending only PLATFORM beside the shared values.
        /// </summary>
        public class CheckMasterTableAPIRequest : IDummyRequest<CheckMasterTableAPIResponse>
        {
            public CheckMasterTableAPIRequest()
            {
            }

            public int USERID { get; set; }
            
            public string UUID { get; set; }
            
            public string TRANSACTIONID { get; set; }
            
            public int PLATFORM { get; set; }
            
            public System.Action<CheckMasterTableAPIResponse> Success { get; set; }
            
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString()
            {
                return "{"

                    + "\"USER_ID\":" + (USERID).ToJson() + ","
                    + "\"UUID\":" + (UUID).ToJson() + ","
                    + "\"TRANSACTIONID\":" + (TRANSACTIONID).ToJson() + ","
                    + "\"PLATFORM\":" + (PLATFORM).ToJson()
                    
                    + "}";
            }
        }
        
        
        /// <summary>
        /// Request for GetMainSceneData, which combines the StartApp arguments and the
        /// GetMissionList arguments into one call.
        /// </summary>
        public class GetMainSceneDataAPIRequest : IDummyRequest<GetMainSceneDataAPIResponse>
        {
            public GetMainSceneDataAPIRequest()
            {
            }

            public int USERID { get; set; }
            
            public string UUID { get; set; }
            
            public string TRANSACTIONID { get; set; }
            
            public string APPVERSION { get; set; }
            
            public int PLATFORMTYPE { get; set; }
            
            public int LASTMISSIONID { get; set; }
            
            public string LASTUPDATEDATE { get; set; }
            
            public System.Action<GetMainSceneDataAPIResponse> Success { get; set; }
            
            public RpcoderErrorHandler Error { get; set; }

            /// <summary>
            /// Output is the five StartApp keys followed by LAST_MISSION_ID and LAST_UPDATE_DATE,
            /// seven pairs in all. If PLATFORMTYPE and LASTMISSIONID are left unset, both go out as
            /// the ToJson text of 0.
            /// </summary>
            public override string ToString()
            {
                return "{"

                    + "\"USER_ID\":" + (USERID).ToJson() + ","
                    + "\"UUID\":" + (UUID).ToJson() + ","
                    + "\"TRANSACTIONID\":" + (TRANSACTIONID).ToJson() + ","
                    + "\"APP_VERSION\":" + (APPVERSION).ToJson() + ","
                    + "\"PLATFORM_TYPE\":" + (PLATFORMTYPE).ToJson() + ","
                    + "\"LAST_MISSION_ID\":" + (LASTMISSIONID).ToJson() + ","
                    + "\"LAST_UPDATE_DATE\":" + (LASTUPDATEDATE).ToJson()
                    
                    + "}";
            }
        }


        /// <summary>
        /// Request for DebugStageSelect, carrying three ints: AREAID, STAGEID and QUESTID.
        /// </summary>
        public class DebugStageSelectAPIRequest : IDummyRequest<DebugStageSelectAPIResponse>
        {
            public DebugStageSelectAPIRequest()
            {
            }

            public int USERID { get; set; }
            
            public string UUID { get; set; }
            
            public string TRANSACTIONID { get; set; }
            
            public int AREAID { get; set; }
            
            public int STAGEID { get; set; }
            
            public int QUESTID { get; set; }
            
            public System.Action<DebugStageSelectAPIResponse> Success { get; set; }
            
            public RpcoderErrorHandler Error { get; set; }

            /// <summary>
            /// Writes AREA_ID, STAGE_ID and QUEST_ID after the shared keys, in that order.
            /// </summary>
            public override string ToString()
            {
                return "{"

                    + "\"USER_ID\":" + (USERID).ToJson() + ","
                    + "\"UUID\":" + (UUID).ToJson() + ","
                    + "\"TRANSACTIONID\":" + (TRANSACTIONID).ToJson() + ","
                    + "\"AREA_ID\":" + (AREAID).ToJson() + ","
                    + "\"STAGE_ID\":" + (STAGEID).ToJson() + ","
                    + "\"QUEST_ID\":" + (QUESTID).ToJson()
                    
                    + "}";
            }
        }


        /// <summary>
        /// Binds each request class to its response type T. Code holding an IDummyRequest&lt;T&gt;
        /// can then call Success with a T, or pass failures to Error, without knowing which request
        /// it holds.
        /// </summary>
        public interface IDummyRequest<T>
        {
            /// <summary>
            /// Action taking the typed response. Every implementing class must expose it as a
            /// settable property.
            /// </summary>
            System.Action<T> Success { get; set; }

            /// <summary>
            /// Error handler used by every request. Unlike Success, its type does not vary with the
            /// response type.
            /// </summary>
            RpcoderErrorHandler Error { get; set; }
        }
    }
}
