/*
 * Declares the contract for a web API client: settings shared by all calls (a base URL, a logger,
 * a default error handler, a string validator and key/value parameters kept under string keys)
 * plus a pair of request methods for each endpoint. Every request method returns a plain
 * IEnumerator, which carries no typed result, so the typed response object reaches the caller only
 * through the success callback. In each pair the longer overload adds a per-call error handler, a
 * cancellation hook and a float progress reporter after success. The Responded event hands
 * subscribers a LitJson JsonData value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;

namespace BrireFen.WebApi{
    /// <summary>
    /// A class implementing this must supply both overloads of every endpoint as well as the event
    /// and properties. Adding or changing an endpoint therefore means editing two members here and
    /// the matching pair in each implementation, or the build fails.
    /// </summary>
    public interface MikuAPIInterface {
        /// <summary>
        /// As an event, outside code can only subscribe or unsubscribe with += and -=; only the
        /// implementing class can raise it. Subscribers get LitJson JsonData rather than a typed
        /// response, so they must read fields by key and handle missing keys themselves.
        /// </summary>
        event Action<JsonData> Responded;
        /// <summary>
        /// Both readable and writable, so the base address can be swapped at run time, for example
        /// between environments. The contract fixes no format, so whether a trailing slash is
        /// expected depends on how an implementation joins it with endpoint paths.
        /// </summary>
        string BaseUrl { get; set; }
        /// <summary>
        /// A settable Action&lt;string&gt;, so callers can route messages to any sink or assign
        /// null. The type allows null, so a caller that depends on log output should set this
        /// before issuing requests.
        /// </summary>
        Action<string> Logger { get; set; }
        /// <summary>
        /// Stores a string value under a string key; RemoveCommonParameter takes the same key to
        /// undo it. The signature sets no rule for adding a key that is already present, so callers
        /// that need to replace a value may want to remove it first.
        /// </summary>
        void AddCommonParameter(string key, string value);
        /// <summary>
        /// Counterpart of AddCommonParameter, keyed by the same string. It returns a string rather
        /// than void, so callers can read back a value tied to the removal; the signature alone
        /// does not say what is returned when the key was never added.
        /// </summary>
        string RemoveCommonParameter(string key);
        /// <summary>
        /// Has the same delegate type as the error parameter of every long overload, so one handler
        /// instance can be stored here and also passed to a single call. The short overloads take
        /// no error parameter, so for them this property is the only error hook a caller can supply
        /// through this contract.
        /// </summary>
        RpcoderErrorHandler ErrorHandler { get; set; }
        /// <summary>
        /// A Func&lt;string, string&gt;: it takes one string and gives back one string. It is
        /// settable and nullable by type, so callers should not assume a validator is present
        /// unless they assign one.
        /// </summary>
        Func<string, string> CustomValidator { get; set; }

        /// <summary>
        /// Short form of each endpoint pair: request fields first, then only the success callback.
        /// The same pattern holds for every pair below, and a call that passes only success binds
        /// to this overload.
        /// </summary>
        IEnumerator GetDomainServerAPI(int uSERID, string uUID, string tRANSACTIONID, string aPPVERSION, Action<GetDomainServerAPIResponse> success);
        /// <summary>
        /// Long form of each endpoint pair: the same request fields and success, then an error
        /// handler, a parameterless Action for cancellation and an Action&lt;float&gt; for
        /// progress. The cancellation Action takes no arguments and returns nothing, so it can
        /// affect the request only through its side effects or by throwing.
        /// </summary>
        IEnumerator GetDomainServerAPI(int uSERID, string uUID, string tRANSACTIONID, string aPPVERSION, Action<GetDomainServerAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Uses the name pLATFORM where GetDomainServerAPI's neighbours such as CreateUserAPI use
        /// pLATFORMTYPE; both are int. Callers using named arguments must spell the name as
        /// declared on each method, since mixing them up does not compile.
        /// </summary>
        IEnumerator GetMasterAssetBundleAPI(int uSERID, string uUID, string tRANSACTIONID, int pLATFORM, int dOWNLOADTYPE, Action<GetMasterAssetBundleAPIResponse> success);
        /// <summary>
        /// Besides pLATFORM this takes dOWNLOADTYPE, another int right after it; both sit side by
        /// side, so swapping them in a positional call compiles silently.
        /// </summary>
        IEnumerator GetMasterAssetBundleAPI(int uSERID, string uUID, string tRANSACTIONID, int pLATFORM, int dOWNLOADTYPE, Action<GetMasterAssetBundleAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes only the three leading fields shared by nearly every endpoint: uSERID, uUID and
        /// tRANSACTIONID.
        /// </summary>
        IEnumerator GetUserInfoAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserInfoAPIResponse> success);
        IEnumerator GetUserInfoAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserInfoAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes ten ints in a row before the lists, from aREAID through fRIENDID. Any two of them
        /// can be swapped in a positional call without a compile error; for example passing eXP and
        /// gP in reverse order still builds, so named arguments are the way to keep such a call
        /// readable.
        /// </summary>
        IEnumerator ClearUserQuestAPI(int uSERID, string uUID, string tRANSACTIONID, int aREAID, int sTAGEID, int qUESTID, int eXP, int gP, int nOTECOUNT, int tREASURECOUNT, int mIKUCOINCOUNT, int fRIENDID, List<int> cARDIDLIST, List<int> aVATARIDLIST, List<int> mATERIALIDLIST, List<L_TEMP_TREASURE> lTEMPTREASURE, List<U_TUTORIAL> uTUTORIAL, Action<ClearUserQuestAPIResponse> success);
        IEnumerator ClearUserQuestAPI(int uSERID, string uUID, string tRANSACTIONID, int aREAID, int sTAGEID, int qUESTID, int eXP, int gP, int nOTECOUNT, int tREASURECOUNT, int mIKUCOINCOUNT, int fRIENDID, List<int> cARDIDLIST, List<int> aVATARIDLIST, List<int> mATERIALIDLIST, List<L_TEMP_TREASURE> lTEMPTREASURE, List<U_TUTORIAL> uTUTORIAL, Action<ClearUserQuestAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Mirrors ClearUserQuestAPI but replaces aREAID, sTAGEID and qUESTID with eVENTID,
        /// eVENTQUESTID and eVENTQUESTSUBID, and inserts cONTINUECOUNT after mATERIALIDLIST. Code
        /// copied from a ClearUserQuestAPI call must add that int before lTEMPTREASURE, or the
        /// lists shift position and the call no longer compiles.
        /// </summary>
        IEnumerator ClearUserEventQuestAPI(int uSERID, string uUID, string tRANSACTIONID, int eVENTID, int eVENTQUESTID, int eVENTQUESTSUBID, int eXP, int gP, int nOTECOUNT, int tREASURECOUNT, int mIKUCOINCOUNT, int fRIENDID, List<int> cARDIDLIST, List<int> aVATARIDLIST, List<int> mATERIALIDLIST, int cONTINUECOUNT, List<L_TEMP_TREASURE> lTEMPTREASURE, List<U_TUTORIAL> uTUTORIAL, Action<ClearUserEventQuestAPIResponse> success);
        IEnumerator ClearUserEventQuestAPI(int uSERID, string uUID, string tRANSACTIONID, int eVENTID, int eVENTQUESTID, int eVENTQUESTSUBID, int eXP, int gP, int nOTECOUNT, int tREASURECOUNT, int mIKUCOINCOUNT, int fRIENDID, List<int> cARDIDLIST, List<int> aVATARIDLIST, List<int> mATERIALIDLIST, int cONTINUECOUNT, List<L_TEMP_TREASURE> lTEMPTREASURE, List<U_TUTORIAL> uTUTORIAL, Action<ClearUserEventQuestAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Its request fields after the leading three are aPPVERSION and pLATFORMTYPE, the same
        /// tail that StartAppAPI takes.
        /// </summary>
        IEnumerator CreateUserAPI(int uSERID, string uUID, string tRANSACTIONID, string aPPVERSION, int pLATFORMTYPE, Action<CreateUserAPIResponse> success);
        IEnumerator CreateUserAPI(int uSERID, string uUID, string tRANSACTIONID, string aPPVERSION, int pLATFORMTYPE, Action<CreateUserAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a single deck number, mAINDECKID, on top of the leading fields.
        /// </summary>
        IEnumerator ChangeDeckAPI(int uSERID, string uUID, string tRANSACTIONID, int mAINDECKID, Action<ChangeDeckAPIResponse> success);
        IEnumerator ChangeDeckAPI(int uSERID, string uUID, string tRANSACTIONID, int mAINDECKID, Action<ChangeDeckAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes two triples of the same shape, deck id, deck order and card id, first for the
        /// before state and then for the after state. All six are ints, so a before value passed in
        /// an after slot compiles silently.
        /// </summary>
        IEnumerator SetUserDeckAPI(int uSERID, string uUID, string tRANSACTIONID, int bEFOREDECKID, int bEFOREDECKORDER, int bEFOREUCARDID, int aFTERDECKID, int aFTERDECKORDER, int aFTERUCARDID, Action<SetUserDeckAPIResponse> success);
        IEnumerator SetUserDeckAPI(int uSERID, string uUID, string tRANSACTIONID, int bEFOREDECKID, int bEFOREDECKORDER, int bEFOREUCARDID, int aFTERDECKID, int aFTERDECKORDER, int aFTERUCARDID, Action<SetUserDeckAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes one deck id and a list of card ids, unlike SetUserDeckAPI which takes one position
        /// at a time.
        /// </summary>
        IEnumerator SetUserDeckMultiAPI(int uSERID, string uUID, string tRANSACTIONID, int dECKID, List<int> cARDIDLIST, Action<SetUserDeckMultiAPIResponse> success);
        IEnumerator SetUserDeckMultiAPI(int uSERID, string uUID, string tRANSACTIONID, int dECKID, List<int> cARDIDLIST, Action<SetUserDeckMultiAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes only a deck id after the leading fields, with no card list.
        /// </summary>
        IEnumerator AutoUserDeckAPI(int uSERID, string uUID, string tRANSACTIONID, int dECKID, Action<AutoUserDeckAPIResponse> success);
        IEnumerator AutoUserDeckAPI(int uSERID, string uUID, string tRANSACTIONID, int dECKID, Action<AutoUserDeckAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes only the leading fields.
        /// </summary>
        IEnumerator GetUserFriendAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserFriendAPIResponse> success);
        IEnumerator GetUserFriendAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserFriendAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        IEnumerator GetUserFriendQuestAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserFriendQuestAPIResponse> success);
        IEnumerator GetUserFriendQuestAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserFriendQuestAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a List&lt;int&gt; of friend ids, so several can be sent in one call;
        /// RefuseUserFriendAPI has the same signature apart from its response type.
        /// </summary>
        IEnumerator PermitUserFriendAPI(int uSERID, string uUID, string tRANSACTIONID, List<int> fRIENDIDLIST, Action<PermitUserFriendAPIResponse> success);
        IEnumerator PermitUserFriendAPI(int uSERID, string uUID, string tRANSACTIONID, List<int> fRIENDIDLIST, Action<PermitUserFriendAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Same parameter list as PermitUserFriendAPI; only the method name and response type tell
        /// them apart, so a call to the wrong one still compiles if the success lambda does not
        /// name its parameter type.
        /// </summary>
        IEnumerator RefuseUserFriendAPI(int uSERID, string uUID, string tRANSACTIONID, List<int> fRIENDIDLIST, Action<RefuseUserFriendAPIResponse> success);
        IEnumerator RefuseUserFriendAPI(int uSERID, string uUID, string tRANSACTIONID, List<int> fRIENDIDLIST, Action<RefuseUserFriendAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes one fRIENDID, unlike the list taken by PermitUserFriendAPI and
        /// RefuseUserFriendAPI.
        /// </summary>
        IEnumerator SearchUserFriendAPI(int uSERID, string uUID, string tRANSACTIONID, int fRIENDID, Action<SearchUserFriendAPIResponse> success);
        IEnumerator SearchUserFriendAPI(int uSERID, string uUID, string tRANSACTIONID, int fRIENDID, Action<SearchUserFriendAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes fRIENDID followed by sTATEID, both ints.
        /// </summary>
        IEnumerator ApplyUserFriendAPI(int uSERID, string uUID, string tRANSACTIONID, int fRIENDID, int sTATEID, Action<ApplyUserFriendAPIResponse> success);
        IEnumerator ApplyUserFriendAPI(int uSERID, string uUID, string tRANSACTIONID, int fRIENDID, int sTATEID, Action<ApplyUserFriendAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes fRIENDID and fAVORITE as ints, the same shape as SetUserCardFavoriteAPI with its
        /// iD parameter.
        /// </summary>
        IEnumerator SetUserFriendFavoriteAPI(int uSERID, string uUID, string tRANSACTIONID, int fRIENDID, int fAVORITE, Action<SetUserFriendFavoriteAPIResponse> success);
        IEnumerator SetUserFriendFavoriteAPI(int uSERID, string uUID, string tRANSACTIONID, int fRIENDID, int fAVORITE, Action<SetUserFriendFavoriteAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes only a product id string after the leading fields.
        /// </summary>
        IEnumerator PayPrepareAPI(int uSERID, string uUID, string tRANSACTIONID, string pRODUCTID, Action<PayPrepareAPIResponse> success);
        IEnumerator PayPrepareAPI(int uSERID, string uUID, string tRANSACTIONID, string pRODUCTID, Action<PayPrepareAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Carries pRODUCTID, an int pAYMENTID and a string rECEIPTID, then three separate strings
        /// for iOSRECEIPT, aNDROIDSIGNEDDATA and aNDROIDSIGNATURE. All of them are in the
        /// signature, so every caller passes a value for each, even for the platform it is not
        /// running on.
        /// </summary>
        IEnumerator PayBuyingAPI(int uSERID, string uUID, string tRANSACTIONID, string pRODUCTID, int pAYMENTID, string rECEIPTID, string iOSRECEIPT, string aNDROIDSIGNEDDATA, string aNDROIDSIGNATURE, Action<PayBuyingAPIResponse> success);
        IEnumerator PayBuyingAPI(int uSERID, string uUID, string tRANSACTIONID, string pRODUCTID, int pAYMENTID, string rECEIPTID, string iOSRECEIPT, string aNDROIDSIGNEDDATA, string aNDROIDSIGNATURE, Action<PayBuyingAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Shares pRODUCTID, pAYMENTID and rECEIPTID, with the same types and order, with
        /// PayBuyingAPI, then adds an int pAY.
        /// </summary>
        IEnumerator PayCompleteAPI(int uSERID, string uUID, string tRANSACTIONID, string pRODUCTID, int pAYMENTID, string rECEIPTID, int pAY, Action<PayCompleteAPIResponse> success);
        IEnumerator PayCompleteAPI(int uSERID, string uUID, string tRANSACTIONID, string pRODUCTID, int pAYMENTID, string rECEIPTID, int pAY, Action<PayCompleteAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes two strings, aPI and mESSAGE, after the leading fields; both are plain strings, so
        /// they can be swapped in a positional call without a compile error.
        /// </summary>
        IEnumerator LogAPI(int uSERID, string uUID, string tRANSACTIONID, string aPI, string mESSAGE, Action<LogAPIResponse> success);
        IEnumerator LogAPI(int uSERID, string uUID, string tRANSACTIONID, string aPI, string mESSAGE, Action<LogAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes pLATFORMTYPE, unlike GetMasterSettingAPI and CheckMasterTableAPI, which take
        /// pLATFORM.
        /// </summary>
        IEnumerator GetMasterPaymentAPI(int uSERID, string uUID, string tRANSACTIONID, int pLATFORMTYPE, Action<GetMasterPaymentAPIResponse> success);
        IEnumerator GetMasterPaymentAPI(int uSERID, string uUID, string tRANSACTIONID, int pLATFORMTYPE, Action<GetMasterPaymentAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Like the other master getters that follow, it takes only the three leading fields and
        /// differs only in its response type.
        /// </summary>
        IEnumerator GetMasterTextAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterTextAPIResponse> success);
        IEnumerator GetMasterTextAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterTextAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes pLATFORM as its only extra field.
        /// </summary>
        IEnumerator GetMasterSettingAPI(int uSERID, string uUID, string tRANSACTIONID, int pLATFORM, Action<GetMasterSettingAPIResponse> success);
        IEnumerator GetMasterSettingAPI(int uSERID, string uUID, string tRANSACTIONID, int pLATFORM, Action<GetMasterSettingAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes only the leading fields.
        /// </summary>
        IEnumerator GetMasterManagementAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterManagementAPIResponse> success);
        IEnumerator GetMasterManagementAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterManagementAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        IEnumerator GetUserManagementAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserManagementAPIResponse> success);
        IEnumerator GetUserManagementAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserManagementAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        IEnumerator GetMasterSkillAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterSkillAPIResponse> success);
        IEnumerator GetMasterSkillAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterSkillAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        IEnumerator GetMasterSkillDetailAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterSkillDetailAPIResponse> success);
        IEnumerator GetMasterSkillDetailAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterSkillDetailAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        IEnumerator GetMasterSkillGrowthAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterSkillGrowthAPIResponse> success);
        IEnumerator GetMasterSkillGrowthAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterSkillGrowthAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        IEnumerator GetMasterSkillTargetAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterSkillTargetAPIResponse> success);
        IEnumerator GetMasterSkillTargetAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterSkillTargetAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes only the leading fields; GetMasterAvatarItemRankUpMaterialItemAPI below has the
        /// same parameters with a different response type.
        /// </summary>
        IEnumerator GetMasterAvatarItemAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterAvatarItemAPIResponse> success);
        IEnumerator GetMasterAvatarItemAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterAvatarItemAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        IEnumerator GetMasterAvatarItemRankUpMaterialItemAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterAvatarItemRankUpMaterialItemAPIResponse> success);
        IEnumerator GetMasterAvatarItemRankUpMaterialItemAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterAvatarItemRankUpMaterialItemAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Breaks the common field order: uSERID is followed by uITEMID, mAVATARITEMID and rANK,
        /// and only then uUID and tRANSACTIONID. A positional call written after the usual pattern
        /// of an int and then two strings will not compile here, so check the order when adding or
        /// moving parameters.
        /// </summary>
        IEnumerator RequireRankUpMaterialListAPI(int uSERID, int uITEMID, int mAVATARITEMID, int rANK, string uUID, string tRANSACTIONID, Action<RequireRankUpMaterialListAPIResponse> success);
        IEnumerator RequireRankUpMaterialListAPI(int uSERID, int uITEMID, int mAVATARITEMID, int rANK, string uUID, string tRANSACTIONID, Action<RequireRankUpMaterialListAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        IEnumerator GetMasterSoundAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterSoundAPIResponse> success);
        IEnumerator GetMasterSoundAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterSoundAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        IEnumerator GetMasterTutorialNaviListAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterTutorialNaviListAPIResponse> success);
        IEnumerator GetMasterTutorialNaviListAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterTutorialNaviListAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        IEnumerator GetMasterAttributeAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterAttributeAPIResponse> success);
        IEnumerator GetMasterAttributeAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterAttributeAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        IEnumerator GetMasterCharacterAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterCharacterAPIResponse> success);
        IEnumerator GetMasterCharacterAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterCharacterAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        IEnumerator GetMasterTargetSetAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterTargetSetAPIResponse> success);
        IEnumerator GetMasterTargetSetAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterTargetSetAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        IEnumerator GetMasterTargetAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterTargetAPIResponse> success);
        IEnumerator GetMasterTargetAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterTargetAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        IEnumerator GetMasterBattleSoundAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterBattleSoundAPIResponse> success);
        IEnumerator GetMasterBattleSoundAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterBattleSoundAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a stone count as its only extra int; RecoveryUserStaminaAPI has the same parameter
        /// list.
        /// </summary>
        IEnumerator ContinueBattleAPI(int uSERID, string uUID, string tRANSACTIONID, int sTONECNT, Action<ContinueBattleAPIResponse> success);
        IEnumerator ContinueBattleAPI(int uSERID, string uUID, string tRANSACTIONID, int sTONECNT, Action<ContinueBattleAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes sTONECNT, pOSSESSIONLIMIT and oWNEDSTONE as three ints in a row;
        /// ExpandCostumeBoxAPI has the identical list, so only the method name tells the two calls
        /// apart.
        /// </summary>
        IEnumerator ExpandCardBoxAPI(int uSERID, string uUID, string tRANSACTIONID, int sTONECNT, int pOSSESSIONLIMIT, int oWNEDSTONE, Action<ExpandCardBoxAPIResponse> success);
        IEnumerator ExpandCardBoxAPI(int uSERID, string uUID, string tRANSACTIONID, int sTONECNT, int pOSSESSIONLIMIT, int oWNEDSTONE, Action<ExpandCardBoxAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Same parameter list as ExpandCardBoxAPI.
        /// </summary>
        IEnumerator ExpandCostumeBoxAPI(int uSERID, string uUID, string tRANSACTIONID, int sTONECNT, int pOSSESSIONLIMIT, int oWNEDSTONE, Action<ExpandCostumeBoxAPIResponse> success);
        IEnumerator ExpandCostumeBoxAPI(int uSERID, string uUID, string tRANSACTIONID, int sTONECNT, int pOSSESSIONLIMIT, int oWNEDSTONE, Action<ExpandCostumeBoxAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        IEnumerator GetMasterEffectAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterEffectAPIResponse> success);
        IEnumerator GetMasterEffectAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterEffectAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes iD and fAVORITE as ints; here iD is a single int, while RecycleAvatarItemAPI uses
        /// the same name for a List&lt;int&gt;.
        /// </summary>
        IEnumerator SetUserCardFavoriteAPI(int uSERID, string uUID, string tRANSACTIONID, int iD, int fAVORITE, Action<SetUserCardFavoriteAPIResponse> success);
        IEnumerator SetUserCardFavoriteAPI(int uSERID, string uUID, string tRANSACTIONID, int iD, int fAVORITE, Action<SetUserCardFavoriteAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// This and the next three getters take only the leading fields, matching the four setters
        /// that follow.
        /// </summary>
        IEnumerator GetUserAvatarAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserAvatarAPIResponse> success);
        IEnumerator GetUserAvatarAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserAvatarAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        IEnumerator GetUserAvatarItemAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserAvatarItemAPIResponse> success);
        IEnumerator GetUserAvatarItemAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserAvatarItemAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        IEnumerator GetUserAvatarMaterialAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserAvatarMaterialAPIResponse> success);
        IEnumerator GetUserAvatarMaterialAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserAvatarMaterialAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        IEnumerator GetUserAvatarBookAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserAvatarBookAPIResponse> success);
        IEnumerator GetUserAvatarBookAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserAvatarBookAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a List&lt;U_AVATAR&gt;; ChangeUserAvatarAPI and ChangeCharacterAPI take the very
        /// same list type, so the compiler cannot catch a call made to the wrong one of the three.
        /// </summary>
        IEnumerator SetUserAvatarAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR> uAVATAR, Action<SetUserAvatarAPIResponse> success);
        IEnumerator SetUserAvatarAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR> uAVATAR, Action<SetUserAvatarAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a List&lt;U_AVATAR_ITEM&gt;, the same type ChangeUserAvatarItemAPI takes.
        /// </summary>
        IEnumerator SetUserAvatarItemAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR_ITEM> uAVATARITEM, Action<SetUserAvatarItemAPIResponse> success);
        IEnumerator SetUserAvatarItemAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR_ITEM> uAVATARITEM, Action<SetUserAvatarItemAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a List&lt;U_AVATAR_MATERIAL&gt;, the same type ChangeUserAvatarMaterialAPI takes.
        /// </summary>
        IEnumerator SetUserAvatarMaterialAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR_MATERIAL> uAVATARMATERIAL, Action<SetUserAvatarMaterialAPIResponse> success);
        IEnumerator SetUserAvatarMaterialAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR_MATERIAL> uAVATARMATERIAL, Action<SetUserAvatarMaterialAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a List&lt;U_AVATAR_BOOK&gt;, the same type ChangeUserAvatarBookAPI takes.
        /// </summary>
        IEnumerator SetUserAvatarBookAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR_BOOK> uAVATARBOOK, Action<SetUserAvatarBookAPIResponse> success);
        IEnumerator SetUserAvatarBookAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR_BOOK> uAVATARBOOK, Action<SetUserAvatarBookAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Same parameter list as SetUserAvatarAPI; only the name and response type differ.
        /// </summary>
        IEnumerator ChangeUserAvatarAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR> uAVATAR, Action<ChangeUserAvatarAPIResponse> success);
        IEnumerator ChangeUserAvatarAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR> uAVATAR, Action<ChangeUserAvatarAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        IEnumerator ChangeUserAvatarItemAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR_ITEM> uAVATARITEM, Action<ChangeUserAvatarItemAPIResponse> success);
        IEnumerator ChangeUserAvatarItemAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR_ITEM> uAVATARITEM, Action<ChangeUserAvatarItemAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        IEnumerator ChangeUserAvatarMaterialAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR_MATERIAL> uAVATARMATERIAL, Action<ChangeUserAvatarMaterialAPIResponse> success);
        IEnumerator ChangeUserAvatarMaterialAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR_MATERIAL> uAVATARMATERIAL, Action<ChangeUserAvatarMaterialAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        IEnumerator ChangeUserAvatarBookAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR_BOOK> uAVATARBOOK, Action<ChangeUserAvatarBookAPIResponse> success);
        IEnumerator ChangeUserAvatarBookAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR_BOOK> uAVATARBOOK, Action<ChangeUserAvatarBookAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes only the leading fields; GetLocalGachaRateAPI below has the same parameters.
        /// </summary>
        IEnumerator GetMasterGachaListAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterGachaListAPIResponse> success);
        IEnumerator GetMasterGachaListAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterGachaListAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        IEnumerator GetLocalGachaRateAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetLocalGachaRateAPIResponse> success);
        IEnumerator GetLocalGachaRateAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetLocalGachaRateAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a list of card ids, so several cards go in one call.
        /// </summary>
        IEnumerator SellCardAPI(int uSERID, string uUID, string tRANSACTIONID, List<int> cARDIDLIST, Action<SellCardAPIResponse> success);
        IEnumerator SellCardAPI(int uSERID, string uUID, string tRANSACTIONID, List<int> cARDIDLIST, Action<SellCardAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes one card id, mIXCARDID, plus a list of card ids; LimitBreakUserCardAPI has the
        /// same parameter list.
        /// </summary>
        IEnumerator MixUserCardAPI(int uSERID, string uUID, string tRANSACTIONID, int mIXCARDID, List<int> cARDIDLIST, Action<MixUserCardAPIResponse> success);
        IEnumerator MixUserCardAPI(int uSERID, string uUID, string tRANSACTIONID, int mIXCARDID, List<int> cARDIDLIST, Action<MixUserCardAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Same parameter list as MixUserCardAPI, including the name mIXCARDID.
        /// </summary>
        IEnumerator LimitBreakUserCardAPI(int uSERID, string uUID, string tRANSACTIONID, int mIXCARDID, List<int> cARDIDLIST, Action<LimitBreakUserCardAPIResponse> success);
        IEnumerator LimitBreakUserCardAPI(int uSERID, string uUID, string tRANSACTIONID, int mIXCARDID, List<int> cARDIDLIST, Action<LimitBreakUserCardAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a password string on top of the leading fields.
        /// </summary>
        IEnumerator PublishUserTransferAPI(int uSERID, string uUID, string tRANSACTIONID, string pASSWORD, Action<PublishUserTransferAPIResponse> success);
        IEnumerator PublishUserTransferAPI(int uSERID, string uUID, string tRANSACTIONID, string pASSWORD, Action<PublishUserTransferAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes cUSTOMERID and pASSWORD, both strings, so swapping them in a positional call
        /// compiles silently.
        /// </summary>
        IEnumerator ConfirmUserTransferAPI(int uSERID, string uUID, string tRANSACTIONID, string cUSTOMERID, string pASSWORD, Action<ConfirmUserTransferAPIResponse> success);
        IEnumerator ConfirmUserTransferAPI(int uSERID, string uUID, string tRANSACTIONID, string cUSTOMERID, string pASSWORD, Action<ConfirmUserTransferAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Adds aPPVERSION and pLATFORMTYPE after the cUSTOMERID and pASSWORD pair taken by
        /// ConfirmUserTransferAPI.
        /// </summary>
        IEnumerator StartUserTransferAPI(int uSERID, string uUID, string tRANSACTIONID, string cUSTOMERID, string pASSWORD, string aPPVERSION, int pLATFORMTYPE, Action<StartUserTransferAPIResponse> success);
        IEnumerator StartUserTransferAPI(int uSERID, string uUID, string tRANSACTIONID, string cUSTOMERID, string pASSWORD, string aPPVERSION, int pLATFORMTYPE, Action<StartUserTransferAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        IEnumerator GetEventScheduleAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetEventScheduleAPIResponse> success);
        IEnumerator GetEventScheduleAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetEventScheduleAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes aREAID, sTAGEID and qUESTID, then dECKID, fRIENDID and iSPLAYING, six ints in a
        /// row.
        /// </summary>
        IEnumerator PrepareQuestAPI(int uSERID, string uUID, string tRANSACTIONID, int aREAID, int sTAGEID, int qUESTID, int dECKID, int fRIENDID, int iSPLAYING, Action<PrepareQuestAPIResponse> success);
        IEnumerator PrepareQuestAPI(int uSERID, string uUID, string tRANSACTIONID, int aREAID, int sTAGEID, int qUESTID, int dECKID, int fRIENDID, int iSPLAYING, Action<PrepareQuestAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Mirrors PrepareQuestAPI with eVENTID, eVENTQUESTID and eVENTQUESTSUBID in place of the
        /// area, stage and quest ids.
        /// </summary>
        IEnumerator PrepareEventQuestAPI(int uSERID, string uUID, string tRANSACTIONID, int eVENTID, int eVENTQUESTID, int eVENTQUESTSUBID, int dECKID, int fRIENDID, int iSPLAYING, Action<PrepareEventQuestAPIResponse> success);
        IEnumerator PrepareEventQuestAPI(int uSERID, string uUID, string tRANSACTIONID, int eVENTID, int eVENTQUESTID, int eVENTQUESTSUBID, int dECKID, int fRIENDID, int iSPLAYING, Action<PrepareEventQuestAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes the same area, stage and quest triple as PrepareQuestAPI plus iSPLAYING, but no
        /// deck or friend id.
        /// </summary>
        IEnumerator StartQuestAPI(int uSERID, string uUID, string tRANSACTIONID, int aREAID, int sTAGEID, int qUESTID, int iSPLAYING, Action<StartQuestAPIResponse> success);
        IEnumerator StartQuestAPI(int uSERID, string uUID, string tRANSACTIONID, int aREAID, int sTAGEID, int qUESTID, int iSPLAYING, Action<StartQuestAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes the event triple used by PrepareEventQuestAPI plus iSPLAYING.
        /// </summary>
        IEnumerator StartEventQuestAPI(int uSERID, string uUID, string tRANSACTIONID, int eVENTID, int eVENTQUESTID, int eVENTQUESTSUBID, int iSPLAYING, Action<StartEventQuestAPIResponse> success);
        IEnumerator StartEventQuestAPI(int uSERID, string uUID, string tRANSACTIONID, int eVENTID, int eVENTQUESTID, int eVENTQUESTSUBID, int iSPLAYING, Action<StartEventQuestAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes only the leading fields.
        /// </summary>
        IEnumerator GetPresentListAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetPresentListAPIResponse> success);
        IEnumerator GetPresentListAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetPresentListAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a list of present ids, so several can be sent in one call.
        /// </summary>
        IEnumerator ReceivePresentAPI(int uSERID, string uUID, string tRANSACTIONID, List<int> pRESENTIDLIST, Action<ReceivePresentAPIResponse> success);
        IEnumerator ReceivePresentAPI(int uSERID, string uUID, string tRANSACTIONID, List<int> pRESENTIDLIST, Action<ReceivePresentAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes two lists, a List&lt;U_AVATAR&gt; and then a List&lt;U_AVATAR_ITEM&gt;; because
        /// their types differ, passing them in the wrong order does not compile.
        /// </summary>
        IEnumerator ChangeCostumeAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR> uAVATAR, List<U_AVATAR_ITEM> uAVATARITEM, Action<ChangeCostumeAPIResponse> success);
        IEnumerator ChangeCostumeAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR> uAVATAR, List<U_AVATAR_ITEM> uAVATARITEM, Action<ChangeCostumeAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Same parameter list as SetUserAvatarAPI and ChangeUserAvatarAPI.
        /// </summary>
        IEnumerator ChangeCharacterAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR> uAVATAR, Action<ChangeCharacterAPIResponse> success);
        IEnumerator ChangeCharacterAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR> uAVATAR, Action<ChangeCharacterAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a single cHARACTERID int.
        /// </summary>
        IEnumerator CreateUserAvatarAPI(int uSERID, string uUID, string tRANSACTIONID, int cHARACTERID, Action<CreateUserAvatarAPIResponse> success);
        IEnumerator CreateUserAvatarAPI(int uSERID, string uUID, string tRANSACTIONID, int cHARACTERID, Action<CreateUserAvatarAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Here iD is a List&lt;int&gt;, not the single int of SetUserCardFavoriteAPI.
        /// </summary>
        IEnumerator RecycleAvatarItemAPI(int uSERID, string uUID, string tRANSACTIONID, List<int> iD, Action<RecycleAvatarItemAPIResponse> success);
        IEnumerator RecycleAvatarItemAPI(int uSERID, string uUID, string tRANSACTIONID, List<int> iD, Action<RecycleAvatarItemAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes uAVATARITEMID and rANK; RequireRankUpMaterialListAPI takes a similar pair but
        /// names its item parameter uITEMID and places it before uUID.
        /// </summary>
        IEnumerator RankUpAvatarItemAPI(int uSERID, string uUID, string tRANSACTIONID, int uAVATARITEMID, int rANK, Action<RankUpAvatarItemAPIResponse> success);
        IEnumerator RankUpAvatarItemAPI(int uSERID, string uUID, string tRANSACTIONID, int uAVATARITEMID, int rANK, Action<RankUpAvatarItemAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes gACHAID, gIVENLIMIT, oWNEDPOINT and oWNEDSTONE, four ints in a row that can be
        /// swapped in a positional call without a compile error.
        /// </summary>
        IEnumerator ExecGachaAPI(int uSERID, string uUID, string tRANSACTIONID, int gACHAID, int gIVENLIMIT, int oWNEDPOINT, int oWNEDSTONE, Action<ExecGachaAPIResponse> success);
        IEnumerator ExecGachaAPI(int uSERID, string uUID, string tRANSACTIONID, int gACHAID, int gIVENLIMIT, int oWNEDPOINT, int oWNEDSTONE, Action<ExecGachaAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes one comment string.
        /// </summary>
        IEnumerator EditProfileAPI(int uSERID, string uUID, string tRANSACTIONID, string cOMMENT, Action<EditProfileAPIResponse> success);
        IEnumerator EditProfileAPI(int uSERID, string uUID, string tRANSACTIONID, string cOMMENT, Action<EditProfileAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes lASTMISSIONID as an int and lASTUPDATEDATE as a string; GetMainSceneDataAPI takes
        /// the same two fields with the same types.
        /// </summary>
        IEnumerator GetMissionListAPI(int uSERID, string uUID, string tRANSACTIONID, int lASTMISSIONID, string lASTUPDATEDATE, Action<GetMissionListAPIResponse> success);
        IEnumerator GetMissionListAPI(int uSERID, string uUID, string tRANSACTIONID, int lASTMISSIONID, string lASTUPDATEDATE, Action<GetMissionListAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes one mission id.
        /// </summary>
        IEnumerator ReceiveMissionRewardAPI(int uSERID, string uUID, string tRANSACTIONID, int mISSIONID, Action<ReceiveMissionRewardAPIResponse> success);
        IEnumerator ReceiveMissionRewardAPI(int uSERID, string uUID, string tRANSACTIONID, int mISSIONID, Action<ReceiveMissionRewardAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes mISSIONID, mISSIONTYPE and pLATFORMTYPE, three ints in a row.
        /// </summary>
        IEnumerator ClearMissionAPI(int uSERID, string uUID, string tRANSACTIONID, int mISSIONID, int mISSIONTYPE, int pLATFORMTYPE, Action<ClearMissionAPIResponse> success);
        IEnumerator ClearMissionAPI(int uSERID, string uUID, string tRANSACTIONID, int mISSIONID, int mISSIONTYPE, int pLATFORMTYPE, Action<ClearMissionAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes one invite code string.
        /// </summary>
        IEnumerator AcceptInvitationAPI(int uSERID, string uUID, string tRANSACTIONID, string iNVITECODE, Action<AcceptInvitationAPIResponse> success);
        IEnumerator AcceptInvitationAPI(int uSERID, string uUID, string tRANSACTIONID, string iNVITECODE, Action<AcceptInvitationAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes one serial code string.
        /// </summary>
        IEnumerator ReceiveCampaignRewardAPI(int uSERID, string uUID, string tRANSACTIONID, string sERIALCODE, Action<ReceiveCampaignRewardAPIResponse> success);
        IEnumerator ReceiveCampaignRewardAPI(int uSERID, string uUID, string tRANSACTIONID, string sERIALCODE, Action<ReceiveCampaignRewardAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes a List&lt;U_TUTORIAL&gt;, the same type as SetUserTutorialAPI and as the uTUTORIAL
        /// parameter of the quest clear methods.
        /// </summary>
        IEnumerator ChangeUserTutorialAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_TUTORIAL> uTUTORIAL, Action<ChangeUserTutorialAPIResponse> success);
        IEnumerator ChangeUserTutorialAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_TUTORIAL> uTUTORIAL, Action<ChangeUserTutorialAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Same parameter list as ChangeUserTutorialAPI.
        /// </summary>
        IEnumerator SetUserTutorialAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_TUTORIAL> uTUTORIAL, Action<SetUserTutorialAPIResponse> success);
        IEnumerator SetUserTutorialAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_TUTORIAL> uTUTORIAL, Action<SetUserTutorialAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        IEnumerator GetUserTutorialAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserTutorialAPIResponse> success);
        IEnumerator GetUserTutorialAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserTutorialAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        IEnumerator SetUserNameAPI(int uSERID, string uUID, string tRANSACTIONID, string uSERNAME, Action<SetUserNameAPIResponse> success);
        IEnumerator SetUserNameAPI(int uSERID, string uUID, string tRANSACTIONID, string uSERNAME, Action<SetUserNameAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Same parameter list as ContinueBattleAPI, with sTONECNT as the only extra field.
        /// </summary>
        IEnumerator RecoveryUserStaminaAPI(int uSERID, string uUID, string tRANSACTIONID, int sTONECNT, Action<RecoveryUserStaminaAPIResponse> success);
        IEnumerator RecoveryUserStaminaAPI(int uSERID, string uUID, string tRANSACTIONID, int sTONECNT, Action<RecoveryUserStaminaAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes aPPVERSION and pLATFORMTYPE, the same tail as CreateUserAPI.
        /// </summary>
        IEnumerator StartAppAPI(int uSERID, string uUID, string tRANSACTIONID, string aPPVERSION, int pLATFORMTYPE, Action<StartAppAPIResponse> success);
        IEnumerator StartAppAPI(int uSERID, string uUID, string tRANSACTIONID, string aPPVERSION, int pLATFORMTYPE, Action<StartAppAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes tABLEID as a string.
        /// </summary>
        IEnumerator GetUserTableAPI(int uSERID, string uUID, string tRANSACTIONID, string tABLEID, Action<GetUserTableAPIResponse> success);
        IEnumerator GetUserTableAPI(int uSERID, string uUID, string tRANSACTIONID, string tABLEID, Action<GetUserTableAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes cATEGORY and tABLEID as strings, then pLATFORM and dOWNLOADCNT as ints; each
        /// adjacent pair has a single type, so swapping within a pair compiles silently.
        /// </summary>
        IEnumerator GetMasterTableAPI(int uSERID, string uUID, string tRANSACTIONID, string cATEGORY, string tABLEID, int pLATFORM, int dOWNLOADCNT, Action<GetMasterTableAPIResponse> success);
        IEnumerator GetMasterTableAPI(int uSERID, string uUID, string tRANSACTIONID, string cATEGORY, string tABLEID, int pLATFORM, int dOWNLOADCNT, Action<GetMasterTableAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes only pLATFORM after the leading fields.
        /// </summary>
        IEnumerator CheckMasterTableAPI(int uSERID, string uUID, string tRANSACTIONID, int pLATFORM, Action<CheckMasterTableAPIResponse> success);
        IEnumerator CheckMasterTableAPI(int uSERID, string uUID, string tRANSACTIONID, int pLATFORM, Action<CheckMasterTableAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Combines the aPPVERSION and pLATFORMTYPE pair of StartAppAPI with the lASTMISSIONID and
        /// lASTUPDATEDATE pair of GetMissionListAPI, in that order.
        /// </summary>
        IEnumerator GetMainSceneDataAPI(int uSERID, string uUID, string tRANSACTIONID, string aPPVERSION, int pLATFORMTYPE, int lASTMISSIONID, string lASTUPDATEDATE, Action<GetMainSceneDataAPIResponse> success);
        IEnumerator GetMainSceneDataAPI(int uSERID, string uUID, string tRANSACTIONID, string aPPVERSION, int pLATFORMTYPE, int lASTMISSIONID, string lASTUPDATEDATE, Action<GetMainSceneDataAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        /// <summary>
        /// Takes the same aREAID, sTAGEID and qUESTID triple as StartQuestAPI, with no iSPLAYING.
        /// </summary>
        IEnumerator DebugStageSelectAPI(int uSERID, string uUID, string tRANSACTIONID, int aREAID, int sTAGEID, int qUESTID, Action<DebugStageSelectAPIResponse> success);
        IEnumerator DebugStageSelectAPI(int uSERID, string uUID, string tRANSACTIONID, int aREAID, int sTAGEID, int qUESTID, Action<DebugStageSelectAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
    }
}
