/*
 * Routes each API call here either to a replaceable hook delegate or to the wrapped _api object.
 * The endpoints come as three overloads. A params object[] entry unpacks positional arguments by
 * index and casts them. A short overload passes null for error, cancel and progress. A full
 * overload does the routing: a non-null ...Logic property receives a request object holding the
 * arguments and wrapped callbacks, and its enumerator goes through RunWithCancellationToken;
 * otherwise the call goes to _api. On both paths a null error handler is replaced by ErrorHandler.
 */
#define GENERATOR_VERSION_7_UP
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BrireFen.WebApi {

	public partial class MikuAPIDummyServer : MikuAPIInterface, IResponseRaiser {

	/// <summary>
	/// Unpacks positional arguments by index: 0 is the int user id, 1 and 2 are strings, and 3 is
	/// the U_AVATAR_BOOK list, so (7, "u", "t", list) gives uSERID = 7. A wrong boxed type throws
	/// InvalidCastException, a null at index 0 throws on unboxing, and fewer than four entries
	/// throws IndexOutOfRangeException. A null list casts through as null.
	/// </summary>
	public IEnumerator SetUserAvatarBookAPI(Action<SetUserAvatarBookAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
	{
		return SetUserAvatarBookAPI((int)paramaters[0], (string)paramaters[1]
						 , (string)paramaters[2], (System.Collections.Generic.List<U_AVATAR_BOOK>)paramaters[3]
						 , success, error, throwIfCancelRequested, reportProgress);
	}

	/// <summary>
	/// Convenience overload: error, throwIfCancelRequested and reportProgress arrive as null, so
	/// the full overload falls back to ErrorHandler for errors.
	/// </summary>
	public IEnumerator SetUserAvatarBookAPI(
			int uSERID
		 , string uUID
		 , string tRANSACTIONID
		 , System.Collections.Generic.List<U_AVATAR_BOOK> uAVATARBOOK
		 , Action<SetUserAvatarBookAPIResponse> success
	)
	{
			return SetUserAvatarBookAPI(uSERID, uUID, tRANSACTIONID, uAVATARBOOK, success, null, null, null);
	}

	public IEnumerator SetUserAvatarBookAPI(
			int uSERID
		 , string uUID
		 , string tRANSACTIONID
		 , System.Collections.Generic.List<U_AVATAR_BOOK> uAVATARBOOK
		 , Action<SetUserAvatarBookAPIResponse> success
		 , RpcoderErrorHandler error
		 , Action throwIfCancelRequested
		 , Action<float> reportProgress
	)
	{
		// The hook is read on every call, so assigning or clearing SetUserAvatarBookAPILogic
		// changes the route of later calls only. A non-null hook means _api is not called at all
		// for this request.
		if(SetUserAvatarBookAPILogic != null)
		{
			// The hook delegate is invoked now, during this call, and receives the four arguments
			// plus Success and Error callbacks. This method never calls those callbacks itself, so
			// the caller gets a result only if the hook's enumerator invokes one of them.
			IEnumerator wait = SetUserAvatarBookAPILogic(new SetUserAvatarBookAPIRequest{
				USERID = uSERID
			 , UUID = uUID
			 , TRANSACTIONID = tRANSACTIONID
			 , UAVATARBOOK = uAVATARBOOK
			 , Success = (SetUserAvatarBookAPIResponse x)=> { 
					// The caller's callback runs first, and if it throws, RaiseResponded is not
					// reached. The response is then round-tripped through ToJson and LitJson's
					// JsonMapper.ToObject, so responders receive an untyped JsonData tree rather
					// than the typed response.
					success(x);
					((IResponseRaiser)this).RaiseResponded(LitJson.JsonMapper.ToObject(x.ToJson()));
			 }
			 , Error = error ?? ErrorHandler
			});
			// throwIfCancelRequested goes only to RunWithCancellationToken. reportProgress is not
			// handed to the hook, so callers get no progress reports on this path.
			return RunWithCancellationToken(wait, throwIfCancelRequested);
		}
		// Without a hook, every argument including reportProgress goes to _api. success is passed
		// unwrapped, so this method makes no RaiseResponded call for responses on this path.
		return _api.SetUserAvatarBookAPI(uSERID, uUID, tRANSACTIONID, uAVATARBOOK, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
	}

	/// <summary>
	/// Optional replacement for the _api call of ChangeUserAvatarAPI; while it is null, requests
	/// are forwarded to _api.
	/// </summary>
	public Func<ChangeUserAvatarAPIRequest, IEnumerator> ChangeUserAvatarAPILogic { get; set; }
	/// <summary>
	/// Same positional layout as the avatar-book entry, with index 3 cast to a U_AVATAR list.
	/// </summary>
	public IEnumerator ChangeUserAvatarAPI(Action<ChangeUserAvatarAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
	{
		return ChangeUserAvatarAPI((int)paramaters[0], (string)paramaters[1]
						 , (string)paramaters[2], (System.Collections.Generic.List<U_AVATAR>)paramaters[3]
						 , success, error, throwIfCancelRequested, reportProgress);
	}

	public IEnumerator ChangeUserAvatarAPI(
			int uSERID
		 , string uUID
		 , string tRANSACTIONID
		 , System.Collections.Generic.List<U_AVATAR> uAVATAR
		 , Action<ChangeUserAvatarAPIResponse> success
	)
	{
			// Nulls for error, cancel and progress; the full overload substitutes ErrorHandler for
			// the null error.
			return ChangeUserAvatarAPI(uSERID, uUID, tRANSACTIONID, uAVATAR, success, null, null, null);
	}

	public IEnumerator ChangeUserAvatarAPI(
			int uSERID
		 , string uUID
		 , string tRANSACTIONID
		 , System.Collections.Generic.List<U_AVATAR> uAVATAR
		 , Action<ChangeUserAvatarAPIResponse> success
		 , RpcoderErrorHandler error
		 , Action throwIfCancelRequested
		 , Action<float> reportProgress
	)
	{
		// Same hook-or-_api choice as the avatar-book endpoint, keyed on ChangeUserAvatarAPILogic.
		if(ChangeUserAvatarAPILogic != null)
		{
			IEnumerator wait = ChangeUserAvatarAPILogic(new ChangeUserAvatarAPIRequest{
				USERID = uSERID
			 , UUID = uUID
			 , TRANSACTIONID = tRANSACTIONID
			 , UAVATAR = uAVATAR
			 , Success = (ChangeUserAvatarAPIResponse x)=> { 
					// Because the raise comes after success, a responder sees the response only
					// after the caller's handler has run.
					success(x);
					((IResponseRaiser)this).RaiseResponded(LitJson.JsonMapper.ToObject(x.ToJson()));
			 }
			 , Error = error ?? ErrorHandler
			});
			// The cancel delegate is passed along here; progress is dropped on the hook path.
			return RunWithCancellationToken(wait, throwIfCancelRequested);
		}
		// The fallback passes the caller's own success callback, unwrapped.
		return _api.ChangeUserAvatarAPI(uSERID, uUID, tRANSACTIONID, uAVATAR, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
	}

	/// <summary>
	/// Optional hook for ChangeUserAvatarItemAPI; null means forward to _api.
	/// </summary>
	public Func<ChangeUserAvatarItemAPIRequest, IEnumerator> ChangeUserAvatarItemAPILogic { get; set; }
	public IEnumerator ChangeUserAvatarItemAPI(Action<ChangeUserAvatarItemAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
	{
		// Index 3 must be a List<U_AVATAR_ITEM>; a list of any other element type fails the cast.
		return ChangeUserAvatarItemAPI((int)paramaters[0], (string)paramaters[1]
						 , (string)paramaters[2], (System.Collections.Generic.List<U_AVATAR_ITEM>)paramaters[3]
						 , success, error, throwIfCancelRequested, reportProgress);
	}

	public IEnumerator ChangeUserAvatarItemAPI(
			int uSERID
		 , string uUID
		 , string tRANSACTIONID
		 , System.Collections.Generic.List<U_AVATAR_ITEM> uAVATARITEM
		 , Action<ChangeUserAvatarItemAPIResponse> success
	)
	{
			// Short overload; error, cancel and progress become null.
			return ChangeUserAvatarItemAPI(uSERID, uUID, tRANSACTIONID, uAVATARITEM, success, null, null, null);
	}

	public IEnumerator ChangeUserAvatarItemAPI(
			int uSERID
		 , string uUID
		 , string tRANSACTIONID
		 , System.Collections.Generic.List<U_AVATAR_ITEM> uAVATARITEM
		 , Action<ChangeUserAvatarItemAPIResponse> success
		 , RpcoderErrorHandler error
		 , Action throwIfCancelRequested
		 , Action<float> reportProgress
	)
	{
		// A hook set here takes over item changes entirely for this call.
		if(ChangeUserAvatarItemAPILogic != null)
		{
			IEnumerator wait = ChangeUserAvatarItemAPILogic(new ChangeUserAvatarItemAPIRequest{
				USERID = uSERID
			 , UUID = uUID
			 , TRANSACTIONID = tRANSACTIONID
			 , UAVATARITEM = uAVATARITEM
			 , Success = (ChangeUserAvatarItemAPIResponse x)=> { 
					// Same order as the other wrappers: caller's success first, then the JSON
					// round trip and raise.
					success(x);
					((IResponseRaiser)this).RaiseResponded(LitJson.JsonMapper.ToObject(x.ToJson()));
			 }
			 , Error = error ?? ErrorHandler
			});
			// The enumerator produced by the hook is wrapped; the hook itself has already been
			// called by this point.
			return RunWithCancellationToken(wait, throwIfCancelRequested);
		}
		return _api.ChangeUserAvatarItemAPI(uSERID, uUID, tRANSACTIONID, uAVATARITEM, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
	}

	/// <summary>
	/// Optional hook for ChangeUserAvatarMaterialAPI with the same null-means-_api rule.
	/// </summary>
	public Func<ChangeUserAvatarMaterialAPIRequest, IEnumerator> ChangeUserAvatarMaterialAPILogic { get; set; }
	public IEnumerator ChangeUserAvatarMaterialAPI(Action<ChangeUserAvatarMaterialAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
	{
		// Positional layout is 0 int, 1 and 2 strings, 3 a List<U_AVATAR_MATERIAL>.
		return ChangeUserAvatarMaterialAPI((int)paramaters[0]
						 , (string)paramaters[1]
						 , (string)paramaters[2]
						 , (System.Collections.Generic.List<U_AVATAR_MATERIAL>)paramaters[3]
						 , success, error, throwIfCancelRequested, reportProgress);
	}

	public IEnumerator ChangeUserAvatarMaterialAPI(
			int uSERID
		 , string uUID
		 , string tRANSACTIONID
		 , System.Collections.Generic.List<U_AVATAR_MATERIAL> uAVATARMATERIAL
		 , Action<ChangeUserAvatarMaterialAPIResponse> success
	)
	{
			// Short overload; error, cancel and progress become null.
			return ChangeUserAvatarMaterialAPI(uSERID, uUID, tRANSACTIONID, uAVATARMATERIAL, success, null, null, null);
	}

	public IEnumerator ChangeUserAvatarMaterialAPI(
			int uSERID
		 , string uUID
		 , string tRANSACTIONID
		 , System.Collections.Generic.List<U_AVATAR_MATERIAL> uAVATARMATERIAL
		 , Action<ChangeUserAvatarMaterialAPIResponse> success
		 , RpcoderErrorHandler error
		 , Action throwIfCancelRequested
		 , Action<float> reportProgress
	)
	{
		// Material requests take the hook path whenever this property is non-null.
		if(ChangeUserAvatarMaterialAPILogic != null)
		{
			IEnumerator wait = ChangeUserAvatarMaterialAPILogic(new ChangeUserAvatarMaterialAPIRequest{
				USERID = uSERID
			 , UUID = uUID
			 , TRANSACTIONID = tRANSACTIONID
			 , UAVATARMATERIAL = uAVATARMATERIAL
			 , Success = (ChangeUserAvatarMaterialAPIResponse x)=> { 
					success(x);
					((IResponseRaiser)this).RaiseResponded(LitJson.JsonMapper.ToObject(x.ToJson()));
			 }
			 , Error = error ?? ErrorHandler
			});
			return RunWithCancellationToken(wait, throwIfCancelRequested);
		}
		// On the _api path, a null error becomes ErrorHandler here, the same as on the hook path.
		return _api.ChangeUserAvatarMaterialAPI(uSERID, uUID, tRANSACTIONID, uAVATARMATERIAL, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
	}

	/// <summary>
	/// Optional hook for ChangeUserAvatarBookAPI; it takes the same U_AVATAR_BOOK list as
	/// SetUserAvatarBookAPI but uses its own request and response types.
	/// </summary>
	public Func<ChangeUserAvatarBookAPIRequest, IEnumerator> ChangeUserAvatarBookAPILogic { get; set; }
	public IEnumerator ChangeUserAvatarBookAPI(Action<ChangeUserAvatarBookAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
	{
		// Same cast layout as SetUserAvatarBookAPI's entry: index 3 is a U_AVATAR_BOOK list.
		return ChangeUserAvatarBookAPI((int)paramaters[0], (string)paramaters[1]
						 , (string)paramaters[2], (System.Collections.Generic.List<U_AVATAR_BOOK>)paramaters[3]
						 , success, error, throwIfCancelRequested, reportProgress);
	}

	public IEnumerator ChangeUserAvatarBookAPI(
			int uSERID
		 , string uUID
		 , string tRANSACTIONID
		 , System.Collections.Generic.List<U_AVATAR_BOOK> uAVATARBOOK
		 , Action<ChangeUserAvatarBookAPIResponse> success
	)
	{
			return ChangeUserAvatarBookAPI(uSERID, uUID, tRANSACTIONID, uAVATARBOOK, success, null, null, null);
	}

	public IEnumerator ChangeUserAvatarBookAPI(
			int uSERID
		 , string uUID
		 , string tRANSACTIONID
		 , System.Collections.Generic.List<U_AVATAR_BOOK> uAVATARBOOK
		 , Action<ChangeUserAvatarBookAPIResponse> success
		 , RpcoderErrorHandler error
		 , Action throwIfCancelRequested
		 , Action<float> reportProgress
	)
	{
		// Route choice for book changes, independent of the SetUserAvatarBookAPI hook.
		if(ChangeUserAvatarBookAPILogic != null)
		{
			IEnumerator wait = ChangeUserAvatarBookAPILogic(new ChangeUserAvatarBookAPIRequest{
				USERID = uSERID
			 , UUID = uUID
			 , TRANSACTIONID = tRANSACTIONID
			 , UAVATARBOOK = uAVATARBOOK
			 , Success = (ChangeUserAvatarBookAPIResponse x)=> { 
					// Responders raised here get the JsonData form of a
					// ChangeUserAvatarBookAPIResponse.
					success(x);
					((IResponseRaiser)this).RaiseResponded(LitJson.JsonMapper.ToObject(x.ToJson()));
			 }
			 , Error = error ?? ErrorHandler
			});
			return RunWithCancellationToken(wait, throwIfCancelRequested);
		}
		return _api.ChangeUserAvatarBookAPI(uSERID, uUID, tRANSACTIONID, uAVATARBOOK, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
	}

	/// <summary>
	/// Optional hook for GetMasterGachaListAPI; its request has no payload beyond the three ids.
	/// </summary>
	public Func<GetMasterGachaListAPIRequest, IEnumerator> GetMasterGachaListAPILogic { get; set; }
	public IEnumerator GetMasterGachaListAPI(Action<GetMasterGachaListAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
	{
		// Reads only indices 0 to 2, so extra entries are ignored and fewer than three throws
		// IndexOutOfRangeException.
		return GetMasterGachaListAPI((int)paramaters[0], (string)paramaters[1]
						 , (string)paramaters[2]
						 , success, error, throwIfCancelRequested, reportProgress);
	}

	public IEnumerator GetMasterGachaListAPI(
			int uSERID
		 , string uUID
		 , string tRANSACTIONID
		 , Action<GetMasterGachaListAPIResponse> success
	)
	{
			// Short overload; error, cancel and progress become null.
			return GetMasterGachaListAPI(uSERID, uUID, tRANSACTIONID, success, null, null, null);
	}

	public IEnumerator GetMasterGachaListAPI(
			int uSERID
		 , string uUID
		 , string tRANSACTIONID
		 , Action<GetMasterGachaListAPIResponse> success
		 , RpcoderErrorHandler error
		 , Action throwIfCancelRequested
		 , Action<float> reportProgress
	)
	{
		// A non-null GetMasterGachaListAPILogic answers the request in place of _api.
		if(GetMasterGachaListAPILogic != null)
		{
			// The request carries only the user id, UUID and transaction id, plus the wrapped
			// callbacks.
			IEnumerator wait = GetMasterGachaListAPILogic(new GetMasterGachaListAPIRequest{
				USERID = uSERID
			 , UUID = uUID
			 , TRANSACTIONID = tRANSACTIONID
			 , Success = (GetMasterGachaListAPIResponse x)=> { 
					success(x);
					((IResponseRaiser)this).RaiseResponded(LitJson.JsonMapper.ToObject(x.ToJson()));
			 }
			 , Error = error ?? ErrorHandler
			});
			return RunWithCancellationToken(wait, throwIfCancelRequested);
		}
		// Fallback passes seven arguments; unlike the list endpoints, there is no payload
		// argument.
		return _api.GetMasterGachaListAPI(uSERID, uUID, tRANSACTIONID, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
	}

	/// <summary>
	/// Optional hook for GetLocalGachaRateAPI, with the same three-id request shape as the gacha
	/// list.
	/// </summary>
	public Func<GetLocalGachaRateAPIRequest, IEnumerator> GetLocalGachaRateAPILogic { get; set; }
	public IEnumerator GetLocalGachaRateAPI(Action<GetLocalGachaRateAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
	{
		// Reads indices 0 to 2 only; anything beyond them is ignored.
		return GetLocalGachaRateAPI((int)paramaters[0], (string)paramaters[1]
						 , (string)paramaters[2]
						 , success, error, throwIfCancelRequested, reportProgress);
	}

	public IEnumerator GetLocalGachaRateAPI(
			int uSERID
		 , string uUID
		 , string tRANSACTIONID
		 , Action<GetLocalGachaRateAPIResponse> success
	)
	{
			return GetLocalGachaRateAPI(uSERID, uUID, tRANSACTIONID, success, null, null, null);
	}

	public IEnumerator GetLocalGachaRateAPI(
			int uSERID
		 , string uUID
		 , string tRANSACTIONID
		 , Action<GetLocalGachaRateAPIResponse> success
		 , RpcoderErrorHandler error
		 , Action throwIfCancelRequested
		 , Action<float> reportProgress
	)
	{
		// The hook is chosen over _api whenever it is non-null.
		if(GetLocalGachaRateAPILogic != null)
		{
			IEnumerator wait = GetLocalGachaRateAPILogic(new GetLocalGachaRateAPIRequest{
				USERID = uSERID
			 , UUID = uUID
			 , TRANSACTIONID = tRANSACTIONID
			 , Success = (GetLocalGachaRateAPIResponse x)=> { 
					success(x);
					((IResponseRaiser)this).RaiseResponded(LitJson.JsonMapper.ToObject(x.ToJson()));
			 }
			 , Error = error ?? ErrorHandler
			});
			return RunWithCancellationToken(wait, throwIfCancelRequested);
		}
		// The _api path keeps reportProgress, which the hook path drops.
		return _api.GetLocalGachaRateAPI(uSERID, uUID, tRANSACTIONID, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
	}

	/// <summary>
	/// Optional hook for SellCardAPI; null means forward to _api.
	/// </summary>
	public Func<SellCardAPIRequest, IEnumerator> SellCardAPILogic { get; set; }
	public IEnumerator SellCardAPI(Action<SellCardAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
	{
		// Index 3 is cast to List<int>, so a boxed int[] or another collection type throws
		// InvalidCastException.
		return SellCardAPI((int)paramaters[0], (string)paramaters[1]
						 , (string)paramaters[2], (System.Collections.Generic.List<System.Int32>)paramaters[3]
						 , success, error, throwIfCancelRequested, reportProgress);
	}

	public IEnumerator SellCardAPI(
			int uSERID
		 , string uUID
		 , string tRANSACTIONID
		 , System.Collections.Generic.List<System.Int32> cARDIDLIST
		 , Action<SellCardAPIResponse> success
	)
	{
			// Short overload; error, cancel and progress become null.
			return SellCardAPI(uSERID, uUID, tRANSACTIONID, cARDIDLIST, success, null, null, null);
	}

	public IEnumerator SellCardAPI(
			int uSERID
		 , string uUID
		 , string tRANSACTIONID
		 , System.Collections.Generic.List<System.Int32> cARDIDLIST
		 , Action<SellCardAPIResponse> success
		 , RpcoderErrorHandler error
		 , Action throwIfCancelRequested
		 , Action<float> reportProgress
	)
	{
		// Sell requests go to the hook whenever SellCardAPILogic is non-null.
		if(SellCardAPILogic != null)
		{
			// CARDIDLIST receives the list passed in by the caller.
			IEnumerator wait = SellCardAPILogic(new SellCardAPIRequest{
				USERID = uSERID
			 , UUID = uUID
			 , TRANSACTIONID = tRANSACTIONID
			 , CARDIDLIST = cARDIDLIST
			 , Success = (SellCardAPIResponse x)=> { 
					success(x);
					((IResponseRaiser)this).RaiseResponded(LitJson.JsonMapper.ToObject(x.ToJson()));
			 }
			 , Error = error ?? ErrorHandler
			});
			return RunWithCancellationToken(wait, throwIfCancelRequested);
		}
		return _api.SellCardAPI(uSERID, uUID, tRANSACTIONID, cARDIDLIST, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
	}

	/// <summary>
	/// Optional hook for MixUserCardAPI; null means forward to _api.
	/// </summary>
	public Func<MixUserCardAPIRequest, IEnumerator> MixUserCardAPILogic { get; set; }
	public IEnumerator MixUserCardAPI(Action<MixUserCardAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
	{
		// Five positional values: index 3 is unboxed to the int mix card id and index 4 is the
		// card id list, so (1, "u", "t", 10, list) gives mIXCARDID = 10.
		return MixUserCardAPI((int)paramaters[0], (string)paramaters[1]
						 , (string)paramaters[2]
						 , (int)paramaters[3], (System.Collections.Generic.List<System.Int32>)paramaters[4]
						 , success, error, throwIfCancelRequested, reportProgress);
	}

	public IEnumerator MixUserCardAPI(
			int uSERID
		 , string uUID
		 , string tRANSACTIONID
		 , int mIXCARDID
		 , System.Collections.Generic.List<System.Int32> cARDIDLIST
		 , Action<MixUserCardAPIResponse> success
	)
	{
			// Short overload; error, cancel and progress become null.
			return MixUserCardAPI(uSERID, uUID, tRANSACTIONID, mIXCARDID, cARDIDLIST, success, null, null, null);
	}

	public IEnumerator MixUserCardAPI(
			int uSERID
		 , string uUID
		 , string tRANSACTIONID
		 , int mIXCARDID
		 , System.Collections.Generic.List<System.Int32> cARDIDLIST
		 , Action<MixUserCardAPIResponse> success
		 , RpcoderErrorHandler error
		 , Action throwIfCancelRequested
		 , Action<float> reportProgress
	)
	{
		// A non-null MixUserCardAPILogic takes the whole call, and _api is skipped.
		if(MixUserCardAPILogic != null)
		{
			// The request carries both MIXCARDID and CARDIDLIST alongside the three ids.
			IEnumerator wait = MixUserCardAPILogic(new MixUserCardAPIRequest{
				USERID = uSERID
			 , UUID = uUID
			 , TRANSACTIONID = tRANSACTIONID
			 , MIXCARDID = mIXCARDID
			 , CARDIDLIST = cARDIDLIST
			 , Success = (MixUserCardAPIResponse x)=> { 
					success(x);
					((IResponseRaiser)this).RaiseResponded(LitJson.JsonMapper.ToObject(x.ToJson()));
			 }
			 , Error = error ?? ErrorHandler
			});
			return RunWithCancellationToken(wait, throwIfCancelRequested);
		}
		return _api.MixUserCardAPI(uSERID, uUID, tRANSACTIONID, mIXCARDID, cARDIDLIST, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
	}

	/// <summary>
	/// Optional hook for LimitBreakUserCardAPI, with the same argument shape as MixUserCardAPI.
	/// </summary>
	public Func<LimitBreakUserCardAPIRequest, IEnumerator> LimitBreakUserCardAPILogic { get; set; }
	public IEnumerator LimitBreakUserCardAPI(Action<LimitBreakUserCardAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
	{
		// Same cast layout as the mix entry: index 3 is an int and index 4 is a List<int>.
		return LimitBreakUserCardAPI((int)paramaters[0], (string)paramaters[1]
						 , (string)paramaters[2]
						 , (int)paramaters[3], (System.Collections.Generic.List<System.Int32>)paramaters[4]
						 , success, error, throwIfCancelRequested, reportProgress);
	}

	public IEnumerator LimitBreakUserCardAPI(
			int uSERID
		 , string uUID
		 , string tRANSACTIONID
		 , int mIXCARDID
		 , System.Collections.Generic.List<System.Int32> cARDIDLIST
		 , Action<LimitBreakUserCardAPIResponse> success
	)
	{
			// Short overload; error, cancel and progress become null.
			return LimitBreakUserCardAPI(uSERID, uUID, tRANSACTIONID, mIXCARDID, cARDIDLIST, success, null, null, null);
	}

	public IEnumerator LimitBreakUserCardAPI(
			int uSERID
		 , string uUID
		 , string tRANSACTIONID
		 , int mIXCARDID
		 , System.Collections.Generic.List<System.Int32> cARDIDLIST
		 , Action<LimitBreakUserCardAPIResponse> success
		 , RpcoderErrorHandler error
		 , Action throwIfCancelRequested
		 , Action<float> reportProgress
	)
	{
		// The hook replaces the _api call for this request when set.
		if(LimitBreakUserCardAPILogic != null)
		{
			// The int argument is stored in the field named MIXCARDID here as well.
			IEnumerator wait = LimitBreakUserCardAPILogic(new LimitBreakUserCardAPIRequest{
				USERID = uSERID
			 , UUID = uUID
			 , TRANSACTIONID = tRANSACTIONID
			 , MIXCARDID = mIXCARDID
			 , CARDIDLIST = cARDIDLIST
			 , Success = (LimitBreakUserCardAPIResponse x)=> { 
					success(x);
					((IResponseRaiser)this).RaiseResponded(LitJson.JsonMapper.ToObject(x.ToJson()));
			 }
			 , Error = error ?? ErrorHandler
			});
			return RunWithCancellationToken(wait, throwIfCancelRequested);
		}
		return _api.LimitBreakUserCardAPI(uSERID, uUID, tRANSACTIONID, mIXCARDID, cARDIDLIST, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
	}

	/// <summary>
	/// Optional hook for PublishUserTransferAPI; null means forward to _api.
	/// </summary>
	public Func<PublishUserTransferAPIRequest, IEnumerator> PublishUserTransferAPILogic { get; set; }
	public IEnumerator PublishUserTransferAPI(Action<PublishUserTransferAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
	{
		// Index 3 is cast to string and becomes the pASSWORD argument.
		return PublishUserTransferAPI((int)paramaters[0], (string)paramaters[1]
						 , (string)paramaters[2], (string)paramaters[3]
						 , success, error, throwIfCancelRequested, reportProgress);
	}

	public IEnumerator PublishUserTransferAPI(
			int uSERID
		 , string uUID
		 , string tRANSACTIONID
		 , string pASSWORD
		 , Action<PublishUserTransferAPIResponse> success
	)
	{
			// Short overload; error, cancel and progress become null.
			return PublishUserTransferAPI(uSERID, uUID, tRANSACTIONID, pASSWORD, success, null, null, null);
	}

	public IEnumerator PublishUserTransferAPI(
			int uSERID
		 , string uUID
		 , string tRANSACTIONID
		 , string pASSWORD
		 , Action<PublishUserTransferAPIResponse> success
		 , RpcoderErrorHandler error
		 , Action throwIfCancelRequested
		 , Action<float> reportProgress
	)
	{
		// A non-null PublishUserTransferAPILogic answers the request in place of _api.
		if(PublishUserTransferAPILogic != null)
		{
			IEnumerator wait = PublishUserTransferAPILogic(new PublishUserTransferAPIRequest{
				USERID = uSERID
			 , UUID = uUID
			 , TRANSACTIONID = tRANSACTIONID
			 , PASSWORD = pASSWORD
			 , Success = (PublishUserTransferAPIResponse x)=> { 
					success(x);
					((IResponseRaiser)this).RaiseResponded(LitJson.JsonMapper.ToObject(x.ToJson()));
			 }
			 , Error = error ?? ErrorHandler
			});
			return RunWithCancellationToken(wait, throwIfCancelRequested);
		}
		// Fallback forwards the password string together with the three ids.
		return _api.PublishUserTransferAPI(uSERID, uUID, tRANSACTIONID, pASSWORD, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
	}

	/// <summary>
	/// Optional hook for ConfirmUserTransferAPI; null means forward to _api.
	/// </summary>
	public Func<ConfirmUserTransferAPIRequest, IEnumerator> ConfirmUserTransferAPILogic { get; set; }
	public IEnumerator ConfirmUserTransferAPI(Action<ConfirmUserTransferAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
	{
		// Index 3 is the customer id and index 4 the password. Both are strings, so swapped
		// entries pass the casts without error.
		return ConfirmUserTransferAPI((int)paramaters[0], (string)paramaters[1]
						 , (string)paramaters[2], (string)paramaters[3], (string)paramaters[4]
						 , success, error, throwIfCancelRequested, reportProgress);
	}

	public IEnumerator ConfirmUserTransferAPI(
			int uSERID
		 , string uUID
		 , string tRANSACTIONID
		 , string cUSTOMERID
		 , string pASSWORD
		 , Action<ConfirmUserTransferAPIResponse> success
	)
	{
			// Short overload; error, cancel and progress become null.
			return ConfirmUserTransferAPI(uSERID, uUID, tRANSACTIONID, cUSTOMERID, pASSWORD, success, null, null, null);
	}

	public IEnumerator ConfirmUserTransferAPI(
			int uSERID
		 , string uUID
		 , string tRANSACTIONID
		 , string cUSTOMERID
		 , string pASSWORD
		 , Action<ConfirmUserTransferAPIResponse> success
		 , RpcoderErrorHandler error
		 , Action throwIfCancelRequested
		 , Action<float> reportProgress
	)
	{
		// Route choice for confirm requests, made fresh on each call.
		if(ConfirmUserTransferAPILogic != null)
		{
			IEnumerator wait = ConfirmUserTransferAPILogic(new ConfirmUserTransferAPIRequest{
				USERID = uSERID
			 , UUID = uUID
			 , TRANSACTIONID = tRANSACTIONID
			 , CUSTOMERID = cUSTOMERID
			 , PASSWORD = pASSWORD
			 , Success = (ConfirmUserTransferAPIResponse x)=> { 
					success(x);
					((IResponseRaiser)this).RaiseResponded(LitJson.JsonMapper.ToObject(x.ToJson()));
			 }
			 , Error = error ?? ErrorHandler
			});
			return RunWithCancellationToken(wait, throwIfCancelRequested);
		}
		return _api.ConfirmUserTransferAPI(uSERID, uUID, tRANSACTIONID, cUSTOMERID, pASSWORD, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
	}

	/// <summary>
	/// Optional hook for StartUserTransferAPI; null means forward to _api.
	/// </summary>
	public Func<StartUserTransferAPIRequest, IEnumerator> StartUserTransferAPILogic { get; set; }
	public IEnumerator StartUserTransferAPI(Action<StartUserTransferAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
	{
		// Seven positional values: 0 is an int, 1 to 5 are strings (UUID, transaction id, customer
		// id, password, app version), and 6 is the int platform type. A boxed non-int at index 6
		// throws InvalidCastException.
		return StartUserTransferAPI((int)paramaters[0], (string)paramaters[1]
						 , (string)paramaters[2], (string)paramaters[3]
						 , (string)paramaters[4], (string)paramaters[5]
						 , (int)paramaters[6]
						 , success, error, throwIfCancelRequested, reportProgress);
	}

	public IEnumerator StartUserTransferAPI(
			int uSERID
		 , string uUID
		 , string tRANSACTIONID
		 , string cUSTOMERID
		 , string pASSWORD
		 , string aPPVERSION
		 , int pLATFORMTYPE
		 , Action<StartUserTransferAPIResponse> success
	)
	{
			// Short overload; error, cancel and progress become null.
			return StartUserTransferAPI(uSERID, uUID, tRANSACTIONID, cUSTOMERID, pASSWORD, aPPVERSION, pLATFORMTYPE, success, null, null, null);
	}

	public IEnumerator StartUserTransferAPI(
			int uSERID
		 , string uUID
		 , string tRANSACTIONID
		 , string cUSTOMERID
		 , string pASSWORD
		 , string aPPVERSION
		 , int pLATFORMTYPE
		 , Action<StartUserTransferAPIResponse> success
		 , RpcoderErrorHandler error
		 , Action throwIfCancelRequested
		 , Action<float> reportProgress
	)
	{
		// When StartUserTransferAPILogic is set, _api.StartUserTransferAPI is not called.
		if(StartUserTransferAPILogic != null)
		{
			// All seven values are copied into the request fields under their matching names.
			IEnumerator wait = StartUserTransferAPILogic(new StartUserTransferAPIRequest{
				USERID = uSERID
			 , UUID = uUID
			 , TRANSACTIONID = tRANSACTIONID
			 , CUSTOMERID = cUSTOMERID
			 , PASSWORD = pASSWORD
			 , APPVERSION = aPPVERSION
			 , PLATFORMTYPE = pLATFORMTYPE
			 , Success = (StartUserTransferAPIResponse x)=> { 
					success(x);
					((IResponseRaiser)this).RaiseResponded(LitJson.JsonMapper.ToObject(x.ToJson()));
			 }
			 , Error = error ?? ErrorHandler
			});
			return RunWithCancellationToken(wait, throwIfCancelRequested);
		}
		// Fallback passes every argument, including reportProgress, to _api.
		return _api.StartUserTransferAPI(uSERID, uUID, tRANSACTIONID, cUSTOMERID, pASSWORD, aPPVERSION, pLATFORMTYPE, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
	}

	/// <summary>
	/// Settable hook with the same Func&lt;request, IEnumerator&gt; shape as the other ...Logic
	/// properties, taking a GetEventScheduleAPIRequest.
	/// </summary>
	public Func<GetEventScheduleAPIRequest, IEnumerator> GetEventScheduleAPILogic { get; set; }
}

}
