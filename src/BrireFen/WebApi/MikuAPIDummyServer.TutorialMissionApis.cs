/*
 * Each web API call here goes either to a replaceable logic delegate or, when none is set, to the
 * wrapped _api object. Every endpoint has three overloads. A params object[] form casts its
 * positional arguments, a short form passes null for error, cancellation and progress, and a full
 * form does the dispatch. On the delegate path, the delegate receives a request object holding the
 * arguments, a Success wrapper and an error handler. The Success wrapper calls the caller's
 * callback and then raises a Responded notification carrying the response as parsed JSON. On both
 * paths a null error handler falls back to the shared ErrorHandler.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace BrireFen.WebApi
{
	// API実装のダミーサーバです。
	public partial class MikuAPIDummyServer : MikuAPIInterface, IResponseRaiser
	{
		// ガチャTicket実行
		public IEnumerator ExecGachaAPI (int USERID, string UUID, string TRANSACTIONID, int GACHAID, int GIVENLIMIT, int OWNEDPOINT, int OWNEDSTONE, System.Action<ExecGachaAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			// Once ExecGachaAPILogic is assigned, this call never reaches _api. The delegate fully
			// replaces the forwarded call, so its request handler must eventually invoke Success
			// or Error itself.
			if (ExecGachaAPILogic != null)
			{
				// The delegate is called immediately, when ExecGachaAPI itself is called. Any work
				// it does before returning its IEnumerator happens now, not when the caller
				// iterates.
				var _e = ExecGachaAPILogic (
					new ExecGachaAPIRequest {
						USERID = USERID,
						UUID = UUID,
						TRANSACTIONID = TRANSACTIONID,
						GACHAID = GACHAID,
						GIVENLIMIT = GIVENLIMIT,
						OWNEDPOINT = OWNEDPOINT,
						OWNEDSTONE = OWNEDSTONE,
						Success = x => {
							// The caller's callback runs first, then RaiseResponded fires. If
							// success throws, the exception propagates out of the lambda and
							// RaiseResponded is skipped. The response goes through x.ToJson() and
							// then LitJson's JsonMapper.ToObject, so listeners get a JsonData tree
							// rather than the typed response.
							success(x);
							(this as global::BrireFen.WebApi.IResponseRaiser).RaiseResponded(LitJson.JsonMapper.ToObject (x.ToJson ()));
						},
						Error = error ?? ErrorHandler
					}
				);
				// throwIfCancelRequested is passed on as given. When the short overload was used
				// it is null, and RunWithCancellationToken receives that null.
				return RunWithCancellationToken (_e, throwIfCancelRequested);
			}
			// Only this path receives reportProgress. A null error resolves to ErrorHandler, so
			// with the short overload _api sees the class-level handler and never a null one.
			return _api.ExecGachaAPI (USERID, UUID, TRANSACTIONID, GACHAID, GIVENLIMIT, OWNEDPOINT, OWNEDSTONE, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
		}
		// Executorの指定が可能です。
		public Func<EditProfileAPIRequest, IEnumerator> EditProfileAPILogic { get; set; }

		// プロフィールの編集
		public IEnumerator EditProfileAPI (System.Action<EditProfileAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
		{
			// The positional order is USERID, UUID, TRANSACTIONID, COMMENT. Element 0 must be a
			// boxed int, so a boxed long or short throws InvalidCastException on unboxing. Fewer
			// than four elements throws IndexOutOfRangeException, extra elements are ignored, and
			// a null in a string slot passes through as null.
			return EditProfileAPI ((int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (string)paramaters [3], success, error, throwIfCancelRequested, reportProgress);
		}
		// プロフィールの編集
		public IEnumerator EditProfileAPI (int USERID, string UUID, string TRANSACTIONID, string COMMENT, System.Action<EditProfileAPIResponse> success)
		{
			// The casts on the nulls pick the full overload unambiguously. Inside it, the null
			// error becomes ErrorHandler, while cancellation and progress stay null.
			return EditProfileAPI (USERID, UUID, TRANSACTIONID, COMMENT, success, (RpcoderErrorHandler)null, (System.Action)null, (System.Action<float>)null);
		}

		/// <summary>
		/// This full overload is the one both shorter forms funnel into, and it alone chooses
		/// between EditProfileAPILogic and _api.
		/// </summary>
		public IEnumerator EditProfileAPI (int USERID, string UUID, string TRANSACTIONID, string COMMENT, System.Action<EditProfileAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			// The delegate is read once here and then invoked. Assigning null to
			// EditProfileAPILogic restores forwarding to _api for later calls.
			if (EditProfileAPILogic != null)
			{
				// COMMENT is copied into the request unchanged. Null or empty strings reach the
				// delegate as they are, with no validation at this layer.
				var _e = EditProfileAPILogic (
					new EditProfileAPIRequest {
						USERID = USERID,
						UUID = UUID,
						TRANSACTIONID = TRANSACTIONID,
						COMMENT = COMMENT,
						Success = x => {
							// The success callback here is the one the caller supplied. It is not
							// null-checked, so passing a null success makes this line throw when
							// the delegate reports success.
							success(x);
							(this as global::BrireFen.WebApi.IResponseRaiser).RaiseResponded(LitJson.JsonMapper.ToObject (x.ToJson ()));
						},
						Error = error ?? ErrorHandler
					}
				);
				// The enumerator handed back is the wrapped one, not _e itself. Callers iterate
				// the wrapper, which gets the cancellation callback.
				return RunWithCancellationToken (_e, throwIfCancelRequested);
			}
			// Arguments go to _api in the same order they arrived, with only the error handler
			// substituted when it is null.
			return _api.EditProfileAPI (USERID, UUID, TRANSACTIONID, COMMENT, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
		}
		// Executorの指定が可能です。
		public Func<GetMissionListAPIRequest, IEnumerator> GetMissionListAPILogic { get; set; }

		// ミッション一覧の取得
		public IEnumerator GetMissionListAPI (System.Action<GetMissionListAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
		{
			// This endpoint takes five positional values, for example {7, "uuid", "tx", 120,
			// "2000-01-01"}. Indices 0 and 3 unbox as int and indices 1, 2 and 4 cast as string.
			// Passing 120 as a string at index 3 throws InvalidCastException.
			return GetMissionListAPI ((int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], (string)paramaters [4], success, error, throwIfCancelRequested, reportProgress);
		}
		// ミッション一覧の取得
		public IEnumerator GetMissionListAPI (int USERID, string UUID, string TRANSACTIONID, int LASTMISSIONID, string LASTUPDATEDATE, System.Action<GetMissionListAPIResponse> success)
		{
			// The short form gives no way to observe cancellation or progress, and its errors go
			// to ErrorHandler.
			return GetMissionListAPI (USERID, UUID, TRANSACTIONID, LASTMISSIONID, LASTUPDATEDATE, success, (RpcoderErrorHandler)null, (System.Action)null, (System.Action<float>)null);
		}

		public IEnumerator GetMissionListAPI (int USERID, string UUID, string TRANSACTIONID, int LASTMISSIONID, string LASTUPDATEDATE, System.Action<GetMissionListAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			// When GetMissionListAPILogic is set, LASTMISSIONID and LASTUPDATEDATE are delivered
			// only to the delegate through the request object.
			if (GetMissionListAPILogic != null)
			{
				var _e = GetMissionListAPILogic (
					new GetMissionListAPIRequest {
						USERID = USERID,
						UUID = UUID,
						TRANSACTIONID = TRANSACTIONID,
						LASTMISSIONID = LASTMISSIONID,
						LASTUPDATEDATE = LASTUPDATEDATE,
						Success = x => {
							// Responded is raised only when the delegate calls Success. A delegate
							// that calls Error instead produces no Responded notification from
							// this lambda.
							success(x);
							(this as global::BrireFen.WebApi.IResponseRaiser).RaiseResponded(LitJson.JsonMapper.ToObject (x.ToJson ()));
						},
						Error = error ?? ErrorHandler
					}
				);
				// The cancellation callback is attached to the delegate's enumerator here, after
				// the request object has already been built and handed over.
				return RunWithCancellationToken (_e, throwIfCancelRequested);
			}
			// The forwarding call keeps the caller's reportProgress, which the request object has
			// no slot for.
			return _api.GetMissionListAPI (USERID, UUID, TRANSACTIONID, LASTMISSIONID, LASTUPDATEDATE, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
		}
		// Executorの指定が可能です。
		public Func<ReceiveMissionRewardAPIRequest, IEnumerator> ReceiveMissionRewardAPILogic { get; set; }

		// ミッション報酬の受け取り
		public IEnumerator ReceiveMissionRewardAPI (System.Action<ReceiveMissionRewardAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
		{
			// The layout is int, string, string, int, with MISSIONID at index 3. For example {7,
			// "uuid", "tx", 42} calls the full overload with MISSIONID 42.
			return ReceiveMissionRewardAPI ((int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], success, error, throwIfCancelRequested, reportProgress);
		}
		// ミッション報酬の受け取り
		public IEnumerator ReceiveMissionRewardAPI (int USERID, string UUID, string TRANSACTIONID, int MISSIONID, System.Action<ReceiveMissionRewardAPIResponse> success)
		{
			// This overload funnels into the full overload like the others, so the
			// logic-or-forward choice is made in one place only.
			return ReceiveMissionRewardAPI (USERID, UUID, TRANSACTIONID, MISSIONID, success, (RpcoderErrorHandler)null, (System.Action)null, (System.Action<float>)null);
		}

		public IEnumerator ReceiveMissionRewardAPI (int USERID, string UUID, string TRANSACTIONID, int MISSIONID, System.Action<ReceiveMissionRewardAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			// Each endpoint has its own delegate property. Setting ReceiveMissionRewardAPILogic
			// affects only this endpoint, and the others keep forwarding.
			if (ReceiveMissionRewardAPILogic != null)
			{
				var _e = ReceiveMissionRewardAPILogic (
					new ReceiveMissionRewardAPIRequest {
						USERID = USERID,
						UUID = UUID,
						TRANSACTIONID = TRANSACTIONID,
						MISSIONID = MISSIONID,
						Success = x => {
							success(x);
							(this as global::BrireFen.WebApi.IResponseRaiser).RaiseResponded(LitJson.JsonMapper.ToObject (x.ToJson ()));
						},
						Error = error ?? ErrorHandler
					}
				);
				// The wrapper returned here is what the caller yields on. The delegate's own
				// enumerator is not exposed directly.
				return RunWithCancellationToken (_e, throwIfCancelRequested);
			}
			return _api.ReceiveMissionRewardAPI (USERID, UUID, TRANSACTIONID, MISSIONID, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
		}
		// Executorの指定が可能です。
		public Func<ClearMissionAPIRequest, IEnumerator> ClearMissionAPILogic { get; set; }

		// ミッションクリアの送信
		public IEnumerator ClearMissionAPI (System.Action<ClearMissionAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
		{
			// Six positional values are expected. Indices 0, 3, 4 and 5 are ints (USERID,
			// MISSIONID, MISSIONTYPE, PLATFORMTYPE) and 1 and 2 are strings. For example {7, "u",
			// "t", 10, 2, 1} maps MISSIONID 10, MISSIONTYPE 2, PLATFORMTYPE 1. Swapping a string
			// into an int slot throws on unboxing.
			return ClearMissionAPI ((int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], (int)paramaters [4], (int)paramaters [5], success, error, throwIfCancelRequested, reportProgress);
		}
		// ミッションクリアの送信
		public IEnumerator ClearMissionAPI (int USERID, string UUID, string TRANSACTIONID, int MISSIONID, int MISSIONTYPE, int PLATFORMTYPE, System.Action<ClearMissionAPIResponse> success)
		{
			// MISSIONTYPE and PLATFORMTYPE are plain ints passed through without range checks, so
			// any int value reaches the delegate or _api.
			return ClearMissionAPI (USERID, UUID, TRANSACTIONID, MISSIONID, MISSIONTYPE, PLATFORMTYPE, success, (RpcoderErrorHandler)null, (System.Action)null, (System.Action<float>)null);
		}

		public IEnumerator ClearMissionAPI (int USERID, string UUID, string TRANSACTIONID, int MISSIONID, int MISSIONTYPE, int PLATFORMTYPE, System.Action<ClearMissionAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if (ClearMissionAPILogic != null)
			{
				var _e = ClearMissionAPILogic (
					new ClearMissionAPIRequest {
						USERID = USERID,
						UUID = UUID,
						TRANSACTIONID = TRANSACTIONID,
						MISSIONID = MISSIONID,
						MISSIONTYPE = MISSIONTYPE,
						PLATFORMTYPE = PLATFORMTYPE,
						Success = x => {
							// The JSON round-trip serializes the whole ClearMissionAPIResponse.
							// Whatever ToJson emits is exactly what Responded listeners see.
							success(x);
							(this as global::BrireFen.WebApi.IResponseRaiser).RaiseResponded(LitJson.JsonMapper.ToObject (x.ToJson ()));
						},
						Error = error ?? ErrorHandler
					}
				);
				return RunWithCancellationToken (_e, throwIfCancelRequested);
			}
			// As on the other endpoints, the two extra int fields are forwarded positionally after
			// MISSIONID.
			return _api.ClearMissionAPI (USERID, UUID, TRANSACTIONID, MISSIONID, MISSIONTYPE, PLATFORMTYPE, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
		}
		// Executorの指定が可能です。
		public Func<AcceptInvitationAPIRequest, IEnumerator> AcceptInvitationAPILogic { get; set; }

		// 承認APIリクエスト
		public IEnumerator AcceptInvitationAPI (System.Action<AcceptInvitationAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
		{
			// INVITECODE sits at index 3 and must be a string or null. A non-string object there
			// throws InvalidCastException.
			return AcceptInvitationAPI ((int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (string)paramaters [3], success, error, throwIfCancelRequested, reportProgress);
		}
		// 承認APIリクエスト
		public IEnumerator AcceptInvitationAPI (int USERID, string UUID, string TRANSACTIONID, string INVITECODE, System.Action<AcceptInvitationAPIResponse> success)
		{
			return AcceptInvitationAPI (USERID, UUID, TRANSACTIONID, INVITECODE, success, (RpcoderErrorHandler)null, (System.Action)null, (System.Action<float>)null);
		}

		public IEnumerator AcceptInvitationAPI (int USERID, string UUID, string TRANSACTIONID, string INVITECODE, System.Action<AcceptInvitationAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			// A test can assign AcceptInvitationAPILogic to feed canned invitation results without
			// touching _api.
			if (AcceptInvitationAPILogic != null)
			{
				var _e = AcceptInvitationAPILogic (
					new AcceptInvitationAPIRequest {
						USERID = USERID,
						UUID = UUID,
						TRANSACTIONID = TRANSACTIONID,
						INVITECODE = INVITECODE,
						Success = x => {
							// Because the notification is built from the serialized response,
							// listeners are decoupled from the concrete
							// AcceptInvitationAPIResponse type.
							success(x);
							(this as global::BrireFen.WebApi.IResponseRaiser).RaiseResponded(LitJson.JsonMapper.ToObject (x.ToJson ()));
						},
						Error = error ?? ErrorHandler
					}
				);
				return RunWithCancellationToken (_e, throwIfCancelRequested);
			}
			// The forwarding line is identical in shape to the other endpoints, differing only in
			// the endpoint-specific INVITECODE argument.
			return _api.AcceptInvitationAPI (USERID, UUID, TRANSACTIONID, INVITECODE, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
		}
		// Executorの指定が可能です。
		public Func<ReceiveCampaignRewardAPIRequest, IEnumerator> ReceiveCampaignRewardAPILogic { get; set; }

		// シリアルキャンペーンRewardAPI
		public IEnumerator ReceiveCampaignRewardAPI (System.Action<ReceiveCampaignRewardAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
		{
			// SERIALCODE is read from index 3 as a string. The first three slots follow the same
			// int, string, string order used throughout this class.
			return ReceiveCampaignRewardAPI ((int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (string)paramaters [3], success, error, throwIfCancelRequested, reportProgress);
		}
		// シリアルキャンペーンRewardAPI
		public IEnumerator ReceiveCampaignRewardAPI (int USERID, string UUID, string TRANSACTIONID, string SERIALCODE, System.Action<ReceiveCampaignRewardAPIResponse> success)
		{
			return ReceiveCampaignRewardAPI (USERID, UUID, TRANSACTIONID, SERIALCODE, success, (RpcoderErrorHandler)null, (System.Action)null, (System.Action<float>)null);
		}

		public IEnumerator ReceiveCampaignRewardAPI (int USERID, string UUID, string TRANSACTIONID, string SERIALCODE, System.Action<ReceiveCampaignRewardAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			// Both branches return an IEnumerator without iterating it. Nothing happens on the
			// _api side until the caller drives the returned enumerator, as far as this code is
			// concerned.
			if (ReceiveCampaignRewardAPILogic != null)
			{
				var _e = ReceiveCampaignRewardAPILogic (
					new ReceiveCampaignRewardAPIRequest {
						USERID = USERID,
						UUID = UUID,
						TRANSACTIONID = TRANSACTIONID,
						SERIALCODE = SERIALCODE,
						Success = x => {
							// The callback receives the typed ReceiveCampaignRewardAPIResponse
							// object x, while Responded gets the JSON form of the same object.
							success(x);
							(this as global::BrireFen.WebApi.IResponseRaiser).RaiseResponded(LitJson.JsonMapper.ToObject (x.ToJson ()));
						},
						Error = error ?? ErrorHandler
					}
				);
				return RunWithCancellationToken (_e, throwIfCancelRequested);
			}
			return _api.ReceiveCampaignRewardAPI (USERID, UUID, TRANSACTIONID, SERIALCODE, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
		}
		// Executorの指定が可能です。
		public Func<ChangeUserTutorialAPIRequest, IEnumerator> ChangeUserTutorialAPILogic { get; set; }

		// チュートリアル値更新API
		public IEnumerator ChangeUserTutorialAPI (System.Action<ChangeUserTutorialAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
		{
			// Index 3 must be exactly a List<U_TUTORIAL> or null. An array or another list type of
			// the same elements throws InvalidCastException, since a reference cast does not
			// convert collections.
			return ChangeUserTutorialAPI ((int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (System.Collections.Generic.List<U_TUTORIAL>)paramaters [3], success, error, throwIfCancelRequested, reportProgress);
		}
		// チュートリアル値更新API
		public IEnumerator ChangeUserTutorialAPI (int USERID, string UUID, string TRANSACTIONID, System.Collections.Generic.List<U_TUTORIAL> UTUTORIAL, System.Action<ChangeUserTutorialAPIResponse> success)
		{
			return ChangeUserTutorialAPI (USERID, UUID, TRANSACTIONID, UTUTORIAL, success, (RpcoderErrorHandler)null, (System.Action)null, (System.Action<float>)null);
		}

		public IEnumerator ChangeUserTutorialAPI (int USERID, string UUID, string TRANSACTIONID, System.Collections.Generic.List<U_TUTORIAL> UTUTORIAL, System.Action<ChangeUserTutorialAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if (ChangeUserTutorialAPILogic != null)
			{
				// UTUTORIAL is assigned by reference into the request. The delegate sees the
				// caller's own list, and changes it makes to that list are visible to the caller.
				var _e = ChangeUserTutorialAPILogic (
					new ChangeUserTutorialAPIRequest {
						USERID = USERID,
						UUID = UUID,
						TRANSACTIONID = TRANSACTIONID,
						UTUTORIAL = UTUTORIAL,
						Success = x => {
							// The response is serialized after the caller's callback has run. Any
							// change the callback makes to x therefore shows up in the Responded
							// payload.
							success(x);
							(this as global::BrireFen.WebApi.IResponseRaiser).RaiseResponded(LitJson.JsonMapper.ToObject (x.ToJson ()));
						},
						Error = error ?? ErrorHandler
					}
				);
				// The tutorial list is passed by reference on this path, and the same reference
				// goes to _api on the other path.
				return RunWithCancellationToken (_e, throwIfCancelRequested);
			}
			return _api.ChangeUserTutorialAPI (USERID, UUID, TRANSACTIONID, UTUTORIAL, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
		}
		// Executorの指定が可能です。
		public Func<SetUserTutorialAPIRequest, IEnumerator> SetUserTutorialAPILogic { get; set; }

		// チュートリアル値更新API
		public IEnumerator SetUserTutorialAPI (System.Action<SetUserTutorialAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
		{
			// This overload takes the same positional layout as ChangeUserTutorialAPI, a
			// List<U_TUTORIAL> at index 3. Mixing up the two endpoints still compiles and runs
			// because their parameter shapes match.
			return SetUserTutorialAPI ((int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (System.Collections.Generic.List<U_TUTORIAL>)paramaters [3], success, error, throwIfCancelRequested, reportProgress);
		}
		// チュートリアル値更新API
		public IEnumerator SetUserTutorialAPI (int USERID, string UUID, string TRANSACTIONID, System.Collections.Generic.List<U_TUTORIAL> UTUTORIAL, System.Action<SetUserTutorialAPIResponse> success)
		{
			return SetUserTutorialAPI (USERID, UUID, TRANSACTIONID, UTUTORIAL, success, (RpcoderErrorHandler)null, (System.Action)null, (System.Action<float>)null);
		}

		public IEnumerator SetUserTutorialAPI (int USERID, string UUID, string TRANSACTIONID, System.Collections.Generic.List<U_TUTORIAL> UTUTORIAL, System.Action<SetUserTutorialAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			// SetUserTutorialAPILogic is independent of ChangeUserTutorialAPILogic. Overriding one
			// leaves the other endpoint forwarding to _api.
			if (SetUserTutorialAPILogic != null)
			{
				var _e = SetUserTutorialAPILogic (
					new SetUserTutorialAPIRequest {
						USERID = USERID,
						UUID = UUID,
						TRANSACTIONID = TRANSACTIONID,
						UTUTORIAL = UTUTORIAL,
						Success = x => {
							// An empty list and a null list are both passed on as they are. This
							// wrapper only relays what the delegate reports as success.
							success(x);
							(this as global::BrireFen.WebApi.IResponseRaiser).RaiseResponded(LitJson.JsonMapper.ToObject (x.ToJson ()));
						},
						Error = error ?? ErrorHandler
					}
				);
				return RunWithCancellationToken (_e, throwIfCancelRequested);
			}
			// The error handler default here works the same way: a null error becomes ErrorHandler
			// before _api sees it.
			return _api.SetUserTutorialAPI (USERID, UUID, TRANSACTIONID, UTUTORIAL, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
		}
		// Executorの指定が可能です。
		public Func<GetUserTutorialAPIRequest, IEnumerator> GetUserTutorialAPILogic { get; set; }

		// チュートリアル値取得API
		public IEnumerator GetUserTutorialAPI (System.Action<GetUserTutorialAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
		{
			// Only three positional values are read, USERID, UUID and TRANSACTIONID. Additional
			// elements in paramaters are ignored.
			return GetUserTutorialAPI ((int)paramaters [0], (string)paramaters [1], (string)paramaters [2], success, error, throwIfCancelRequested, reportProgress);
		}
		// チュートリアル値取得API
		public IEnumerator GetUserTutorialAPI (int USERID, string UUID, string TRANSACTIONID, System.Action<GetUserTutorialAPIResponse> success)
		{
			// With no endpoint-specific argument, this short form is the minimal call shape among
			// these endpoints.
			return GetUserTutorialAPI (USERID, UUID, TRANSACTIONID, success, (RpcoderErrorHandler)null, (System.Action)null, (System.Action<float>)null);
		}

		public IEnumerator GetUserTutorialAPI (int USERID, string UUID, string TRANSACTIONID, System.Action<GetUserTutorialAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			// The request carries only the three common identifiers plus the Success and Error
			// callbacks.
			if (GetUserTutorialAPILogic != null)
			{
				var _e = GetUserTutorialAPILogic (
					new GetUserTutorialAPIRequest {
						USERID = USERID,
						UUID = UUID,
						TRANSACTIONID = TRANSACTIONID,
						Success = x => {
							// The same success-then-notify order applies. Listeners attached
							// through IResponseRaiser observe the response only after the caller
							// has processed it.
							success(x);
							(this as global::BrireFen.WebApi.IResponseRaiser).RaiseResponded(LitJson.JsonMapper.ToObject (x.ToJson ()));
						},
						Error = error ?? ErrorHandler
					}
				);
				return RunWithCancellationToken (_e, throwIfCancelRequested);
			}
			// Cancellation on this path is delegated to _api through throwIfCancelRequested.
			// RunWithCancellationToken is not involved.
			return _api.GetUserTutorialAPI (USERID, UUID, TRANSACTIONID, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
		}
		// Executorの指定が可能です。
		public Func<SetUserNameAPIRequest, IEnumerator> SetUserNameAPILogic { get; set; }

		// ユーザー名称を突っ込むAPI
		public IEnumerator SetUserNameAPI (System.Action<SetUserNameAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
		{
			// USERNAME comes from index 3 as a string. Null or empty values pass through unchecked
			// to the delegate or _api.
			return SetUserNameAPI ((int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (string)paramaters [3], success, error, throwIfCancelRequested, reportProgress);
		}
		// ユーザー名称を突っ込むAPI
		public IEnumerator SetUserNameAPI (int USERID, string UUID, string TRANSACTIONID, string USERNAME, System.Action<SetUserNameAPIResponse> success)
		{
			return SetUserNameAPI (USERID, UUID, TRANSACTIONID, USERNAME, success, (RpcoderErrorHandler)null, (System.Action)null, (System.Action<float>)null);
		}

		public IEnumerator SetUserNameAPI (int USERID, string UUID, string TRANSACTIONID, string USERNAME, System.Action<SetUserNameAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			// When SetUserNameAPILogic is set, USERNAME reaches only the delegate through the
			// request object and is not sent to _api.
			if (SetUserNameAPILogic != null)
			{
				var _e = SetUserNameAPILogic (
					new SetUserNameAPIRequest {
						USERID = USERID,
						UUID = UUID,
						TRANSACTIONID = TRANSACTIONID,
						USERNAME = USERNAME,
						Success = x => {
							success(x);
							(this as global::BrireFen.WebApi.IResponseRaiser).RaiseResponded(LitJson.JsonMapper.ToObject (x.ToJson ()));
						},
						Error = error ?? ErrorHandler
					}
				);
				// The returned enumerator wraps the delegate's one with the caller's cancellation
				// callback, which may be null.
				return RunWithCancellationToken (_e, throwIfCancelRequested);
			}
			return _api.SetUserNameAPI (USERID, UUID, TRANSACTIONID, USERNAME, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
		}
		// Executorの指定が可能です。
		public Func<RecoveryUserStaminaAPIRequest, IEnumerator> RecoveryUserStaminaAPILogic { get; set; }

		// スタミナ回復API
		public IEnumerator RecoveryUserStaminaAPI (System.Action<RecoveryUserStaminaAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
		{
			// STONECNT is unboxed from index 3 as an int. For example {7, "u", "t", 1} requests a
			// STONECNT of 1, while a boxed long 1L there throws InvalidCastException.
			return RecoveryUserStaminaAPI ((int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], success, error, throwIfCancelRequested, reportProgress);
		}
		// スタミナ回復API
		public IEnumerator RecoveryUserStaminaAPI (int USERID, string UUID, string TRANSACTIONID, int STONECNT, System.Action<RecoveryUserStaminaAPIResponse> success)
		{
			return RecoveryUserStaminaAPI (USERID, UUID, TRANSACTIONID, STONECNT, success, (RpcoderErrorHandler)null, (System.Action)null, (System.Action<float>)null);
		}

		public IEnumerator RecoveryUserStaminaAPI (int USERID, string UUID, string TRANSACTIONID, int STONECNT, System.Action<RecoveryUserStaminaAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			// No bounds are placed on STONECNT here. Zero or negative counts are passed through
			// exactly as given.
			if (RecoveryUserStaminaAPILogic != null)
			{
				var _e = RecoveryUserStaminaAPILogic (
					new RecoveryUserStaminaAPIRequest {
						USERID = USERID,
						UUID = UUID,
						TRANSACTIONID = TRANSACTIONID,
						STONECNT = STONECNT,
						Success = x => {
							// Responded fires only when the delegate calls Success. A delegate
							// that calls Error produces no Responded notification from this
							// lambda.
							success(x);
							(this as global::BrireFen.WebApi.IResponseRaiser).RaiseResponded(LitJson.JsonMapper.ToObject (x.ToJson ()));
						},
						Error = error ?? ErrorHandler
					}
				);
				return RunWithCancellationToken (_e, throwIfCancelRequested);
			}
			return _api.RecoveryUserStaminaAPI (USERID, UUID, TRANSACTIONID, STONECNT, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
		}
		// Executorの指定が可能です。
		public Func<StartAppAPIRequest, IEnumerator> StartAppAPILogic { get; set; }

		// スタートアップAPI
		public IEnumerator StartAppAPI (System.Action<StartAppAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
		{
			// Five positional values are expected: int, string, string, string APPVERSION, and int
			// PLATFORMTYPE at index 4. For example {0, "u", "t", "1.0", 2} gives APPVERSION "1.0"
			// and PLATFORMTYPE 2.
			return StartAppAPI ((int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (string)paramaters [3], (int)paramaters [4], success, error, throwIfCancelRequested, reportProgress);
		}
		// スタートアップAPI
		public IEnumerator StartAppAPI (int USERID, string UUID, string TRANSACTIONID, string APPVERSION, int PLATFORMTYPE, System.Action<StartAppAPIResponse> success)
		{
			return StartAppAPI (USERID, UUID, TRANSACTIONID, APPVERSION, PLATFORMTYPE, success, (RpcoderErrorHandler)null, (System.Action)null, (System.Action<float>)null);
		}

		public IEnumerator StartAppAPI (int USERID, string UUID, string TRANSACTIONID, string APPVERSION, int PLATFORMTYPE, System.Action<StartAppAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			// Assigning StartAppAPILogic fully replaces the start-up call, and the delegate
			// decides what StartAppAPIResponse the caller receives.
			if (StartAppAPILogic != null)
			{
				var _e = StartAppAPILogic (
					new StartAppAPIRequest {
						USERID = USERID,
						UUID = UUID,
						TRANSACTIONID = TRANSACTIONID,
						APPVERSION = APPVERSION,
						PLATFORMTYPE = PLATFORMTYPE,
						Success = x => {
							// The JSON tree given to RaiseResponded is built fresh for every
							// response, so listeners do not share the typed object with the
							// caller.
							success(x);
							(this as global::BrireFen.WebApi.IResponseRaiser).RaiseResponded(LitJson.JsonMapper.ToObject (x.ToJson ()));
						},
						Error = error ?? ErrorHandler
					}
				);
				return RunWithCancellationToken (_e, throwIfCancelRequested);
			}
			// APPVERSION and PLATFORMTYPE are forwarded positionally after TRANSACTIONID, matching
			// the order of the full overload's parameters.
			return _api.StartAppAPI (USERID, UUID, TRANSACTIONID, APPVERSION, PLATFORMTYPE, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
		}
		// Executorの指定が可能です。
		public Func<GetUserTableAPIRequest, IEnumerator> GetUserTableAPILogic { get; set; }

		// 自分のユーザーテーブルを取得
		public IEnumerator GetUserTableAPI (System.Action<GetUserTableAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
		{
			// TABLEID is read from index 3 as a string, not an int, so a numeric id must be boxed
			// as a string here.
			return GetUserTableAPI ((int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (string)paramaters [3], success, error, throwIfCancelRequested, reportProgress);
		}
		// 自分のユーザーテーブルを取得
		public IEnumerator GetUserTableAPI (int USERID, string UUID, string TRANSACTIONID, string TABLEID, System.Action<GetUserTableAPIResponse> success)
		{
			return GetUserTableAPI (USERID, UUID, TRANSACTIONID, TABLEID, success, (RpcoderErrorHandler)null, (System.Action)null, (System.Action<float>)null);
		}

		public IEnumerator GetUserTableAPI (int USERID, string UUID, string TRANSACTIONID, string TABLEID, System.Action<GetUserTableAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			// GetUserTableAPILogic follows the same logic-or-forward switch. Reading it once per
			// call means a change between calls takes effect on the next call.
			if (GetUserTableAPILogic != null)
			{
				var _e = GetUserTableAPILogic (
					new GetUserTableAPIRequest {
						USERID = USERID,
						UUID = UUID,
						TRANSACTIONID = TRANSACTIONID,
						TABLEID = TABLEID,
						Success = x => {
							// The caller's callback is invoked without a null check. A null
							// success passed to any overload therefore fails here when the
							// delegate reports success.
							success(x);
							(this as global::BrireFen.WebApi.IResponseRaiser).RaiseResponded(LitJson.JsonMapper.ToObject (x.ToJson ()));
						},
						Error = error ?? ErrorHandler
					}
				);
				return RunWithCancellationToken (_e, throwIfCancelRequested);
			}
			// The forwarding path passes success, the resolved error handler, cancellation and
			// progress to _api in that order.
			return _api.GetUserTableAPI (USERID, UUID, TRANSACTIONID, TABLEID, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
		}
		// Executorの指定が可能です。
		public Func<GetMasterTableAPIRequest, IEnumerator> GetMasterTableAPILogic { get; set; }
	}
}
