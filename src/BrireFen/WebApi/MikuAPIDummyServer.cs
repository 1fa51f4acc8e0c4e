using System.Collections;
using System.Collections.Generic;
using LitJson;

namespace BrireFen.WebApi
{
    /// <summary>
    /// DummyServer.
    /// </summary>
    public partial class MikuAPIDummyServer : MikuAPIInterface, IResponseRaiser
    {
        /// <summary>
        /// Requests user friend information.
        /// </summary>
        /// <returns>The user friend API.</returns>
        /// <param name="uSERID">User identifier.</param>
        /// <param name="uUID">User identifier.</param>
        /// <param name="tRANSACTIONID">identifier.</param>
        /// <param name="success">Success.</param>
        /// <param name="error">Error.</param>
        public IEnumerator GetUserFriendAPI(int uSERID, string uUID, string tRANSACTIONID, System.Action<GetUserFriendAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // The handler property is read once per call, so replacing or clearing it later only
            // affects calls made after that. A null property sends the request on to the wrapped
            // client unchanged.
            if(GetUserFriendAPILogic != null)
            {
                // The handler is invoked right here, when this method is called, not when the
                // returned enumerator is first stepped. Any work it does before its own first
                // yield happens at call time. The wrapped Success always calls the caller's
                // callback first and only then raises Responded. If that callback throws, or is
                // null, no listener sees the response. The response is written to JSON and parsed
                // back with LitJson, so listeners receive a separate JsonData tree and editing it
                // does not change the response object. A null error falls back to ErrorHandler, so
                // the handler can always call Error without a null check.
                var ie = GetUserFriendAPILogic(new GetUserFriendAPIRequest() {
                    USERID = uSERID, 
                    UUID = uUID, 
                    TRANSACTIONID = tRANSACTIONID, 
                        Success = (response) => {success(response);((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(response.ToJson()));}, 
                        Error = error != null ? error : ErrorHandler});
                {
                     // The handler's enumerator is wrapped so that throwIfCancelRequested is
                     // observed while it runs. reportProgress is not given to the handler path, so
                     // a caller never gets progress reports from a local handler.
                     return RunWithCancellationToken(ie, throwIfCancelRequested);
                }
            }
            else
            {
                // Without a handler, every argument, including cancellation and progress, goes to
                // the real client. The same ErrorHandler fallback applies, so both paths report
                // errors the same way.
                return _api.GetUserFriendAPI(uSERID, uUID, tRANSACTIONID, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Gets or sets the get user friend quest API logic.
        /// </summary>
        /// <value>The get user friend quest API logic.</value>
        public System.Func<GetUserFriendQuestAPIRequest,IEnumerator> GetUserFriendQuestAPILogic { get; set; }

        /// <summary>
        /// Requests the user to get friend application information.
        /// </summary>
        /// <returns>The user friend quest API.</returns>
        /// <param name="success">Success.</param>
        /// <param name="error">Error.</param>
        /// <param name="paramaters">Paramaters.</param>
        public IEnumerator GetUserFriendQuestAPI( System.Action<GetUserFriendQuestAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
        {
            // The parameter array is read by position: user id as int, then uuid and transaction
            // id as strings. A shorter array throws IndexOutOfRangeException. An element of
            // another type throws InvalidCastException. The int slot must hold a boxed int, so a
            // boxed long or a null there throws even though a string slot accepts null.
            return GetUserFriendQuestAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Requests the user to get friend application information.
        /// </summary>
        /// <returns>The user friend quest API.</returns>
        /// <param name="uSERID">User identifier.</param>
        /// <param name="uUID">User identifier.</param>
        /// <param name="tRANSACTIONID">identifier.</param>
        /// <param name="success">Success.</param>
        public IEnumerator GetUserFriendQuestAPI(int uSERID, string uUID, string tRANSACTIONID, System.Action<GetUserFriendQuestAPIResponse> success)
        {
            // Passing null for error, cancellation and progress makes the full overload use
            // ErrorHandler and adds no cancellation check and no progress reports.
            return GetUserFriendQuestAPI(uSERID,uUID,tRANSACTIONID, success, null, null, null);
        }

        /// <summary>
        /// Requests the user to get friend application information.
        /// </summary>
        /// <returns>The user friend quest API.</returns>
        /// <param name="uSERID">User identifier.</param>
        /// <param name="uUID">User identifier.</param>
        /// <param name="tRANSACTIONID">identifier.</param>
        /// <param name="success">Success.</param>
        /// <param name="error">Error.</param>
        public IEnumerator GetUserFriendQuestAPI(int uSERID, string uUID, string tRANSACTIONID, System.Action<GetUserFriendQuestAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // A handler set here takes over this request entirely, and the real client is not
            // contacted for it.
            if(GetUserFriendQuestAPILogic != null)
            {
                // The caller's success runs before the Responded broadcast, so listeners only see
                // the response after the caller has handled it. The JSON round trip gives
                // listeners their own copy of the response.
                var ie = GetUserFriendQuestAPILogic(new GetUserFriendQuestAPIRequest() {
                    USERID = uSERID, 
                    UUID = uUID, 
                    TRANSACTIONID = tRANSACTIONID, 
                        Success = (response) => {success(response);((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(response.ToJson()));}, 
                        Error = error != null ? error : ErrorHandler});
                {
                     // Cancellation is checked around the handler's enumerator, and no progress is
                     // reported on this path.
                     return RunWithCancellationToken(ie, throwIfCancelRequested);
                }
            }
            else
            {
                // Without a handler, the call goes straight to the real client with the error
                // fallback applied.
                return _api.GetUserFriendQuestAPI(uSERID, uUID, tRANSACTIONID, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Gets or sets the permit user friend API logic.
        /// </summary>
        /// <value>The permit user friend API logic.</value>
        public System.Func<PermitUserFriendAPIRequest,IEnumerator> PermitUserFriendAPILogic { get; set; }

        /// <summary>
        /// Requests is an application to be a friend acceptance.
        /// </summary>
        /// <returns>The user friend API.</returns>
        /// <param name="success">Success.</param>
        /// <param name="error">Error.</param>
        /// <param name="paramaters">Paramaters.</param>
        public IEnumerator PermitUserFriendAPI( System.Action<PermitUserFriendAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
        {
            // Positions: int user id, string uuid, string transaction id, then index 3 must be a
            // List<int>. Any other collection type, such as an int array, throws
            // InvalidCastException. A null at index 3 passes through as a null list.
            return PermitUserFriendAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(List<int>)paramaters[3], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Requests is an application to be a friend acceptance.
        /// </summary>
        /// <returns>The user friend API.</returns>
        /// <param name="uSERID">User identifier.</param>
        /// <param name="uUID">User identifier.</param>
        /// <param name="tRANSACTIONID">identifier.</param>
        /// <param name="fRIENDIDLIST">Friend identifier list.</param>
        /// <param name="success">Success.</param>
        public IEnumerator PermitUserFriendAPI(int uSERID, string uUID, string tRANSACTIONID, List<int> fRIENDIDLIST, System.Action<PermitUserFriendAPIResponse> success)
        {
            // Null error, cancellation and progress give the defaults of the full overload.
            return PermitUserFriendAPI(uSERID,uUID,tRANSACTIONID,fRIENDIDLIST, success, null, null, null);
        }

        /// <summary>
        /// Requests is an application to be a friend acceptance.
        /// </summary>
        /// <returns>The user friend API.</returns>
        /// <param name="uSERID">User identifier.</param>
        /// <param name="uUID">User identifier.</param>
        /// <param name="tRANSACTIONID">identifier.</param>
        /// <param name="fRIENDIDLIST">Friend identifier list.</param>
        /// <param name="success">Success.</param>
        /// <param name="error">Error.</param>
        public IEnumerator PermitUserFriendAPI(int uSERID, string uUID, string tRANSACTIONID, List<int> fRIENDIDLIST, System.Action<PermitUserFriendAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // The handler is chosen at call time. If none is set, the real client is used.
            if(PermitUserFriendAPILogic != null)
            {
                // The friend id list is passed by reference, not copied, so a handler that changes
                // it changes the caller's list as well. The wrapped Success calls the caller first
                // and then broadcasts the JSON copy.
                var ie = PermitUserFriendAPILogic(new PermitUserFriendAPIRequest() {
                    USERID = uSERID, 
                    UUID = uUID, 
                    TRANSACTIONID = tRANSACTIONID, 
                    FRIENDIDLIST=fRIENDIDLIST,
                        Success = (response) => {success(response);((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(response.ToJson()));}, 
                        Error = error != null ? error : ErrorHandler});
                {
                     // Cancellation applies to the handler's enumerator, and progress is not
                     // reported.
                     return RunWithCancellationToken(ie, throwIfCancelRequested);
                }
            }
            else
            {
                // The real client receives the same list instance and the error fallback.
                return _api.PermitUserFriendAPI(uSERID, uUID, tRANSACTIONID, fRIENDIDLIST, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Gets or sets the refuse user friend API logic.
        /// </summary>
        /// <value>The refuse user friend API logic.</value>
        public System.Func<RefuseUserFriendAPIRequest,IEnumerator> RefuseUserFriendAPILogic { get; set; }

        /// <summary>
        /// Requests is an application to be friends to reject.
        /// </summary>
        /// <returns>The user friend API.</returns>
        /// <param name="success">Success.</param>
        /// <param name="error">Error.</param>
        /// <param name="paramaters">Paramaters.</param>
        public IEnumerator RefuseUserFriendAPI( System.Action<RefuseUserFriendAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
        {
            // The layout matches PermitUserFriendAPI: index 3 must be a List<int>, and the first
            // three slots are int, string, string.
            return RefuseUserFriendAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(List<int>)paramaters[3], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Requests is an application to be friends to reject.
        /// </summary>
        /// <returns>The user friend API.</returns>
        /// <param name="uSERID">User identifier.</param>
        /// <param name="uUID">User identifier.</param>
        /// <param name="tRANSACTIONID">identifier.</param>
        /// <param name="fRIENDIDLIST">Friend identifier list.</param>
        /// <param name="success">Success.</param>
        public IEnumerator RefuseUserFriendAPI(int uSERID, string uUID, string tRANSACTIONID, List<int> fRIENDIDLIST, System.Action<RefuseUserFriendAPIResponse> success)
        {
            // Null optional arguments mean the ErrorHandler fallback, no cancellation and no
            // progress.
            return RefuseUserFriendAPI(uSERID,uUID,tRANSACTIONID,fRIENDIDLIST, success, null, null, null);
        }

        /// <summary>
        /// Requests is an application to be friends to reject.
        /// </summary>
        /// <returns>The user friend API.</returns>
        /// <param name="uSERID">User identifier.</param>
        /// <param name="uUID">User identifier.</param>
        /// <param name="tRANSACTIONID">identifier.</param>
        /// <param name="fRIENDIDLIST">Friend identifier list.</param>
        /// <param name="success">Success.</param>
        /// <param name="error">Error.</param>
        public IEnumerator RefuseUserFriendAPI(int uSERID, string uUID, string tRANSACTIONID, List<int> fRIENDIDLIST, System.Action<RefuseUserFriendAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // The handler is read once here, and the real client is used when it is null.
            if(RefuseUserFriendAPILogic != null)
            {
                // The list is shared with the caller, not copied. Success runs the caller's
                // callback before raising Responded.
                var ie = RefuseUserFriendAPILogic(new RefuseUserFriendAPIRequest() {
                    USERID = uSERID, 
                    UUID = uUID, 
                    TRANSACTIONID = tRANSACTIONID, 
                    FRIENDIDLIST=fRIENDIDLIST,
                        Success = (response) => {success(response);((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(response.ToJson()));}, 
                        Error = error != null ? error : ErrorHandler});
                {
                     // Cancellation wraps the handler path, and progress reports are not
                     // forwarded.
                     return RunWithCancellationToken(ie, throwIfCancelRequested);
                }
            }
            else
            {
                // The fallback path passes everything through to the real client.
                return _api.RefuseUserFriendAPI(uSERID, uUID, tRANSACTIONID, fRIENDIDLIST, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Gets or sets the search user friend API logic.
        /// </summary>
        /// <value>The search user friend API logic.</value>
        public System.Func<SearchUserFriendAPIRequest,IEnumerator> SearchUserFriendAPILogic { get; set; }

        /// <summary>
        /// Return to all other users can search and see the data of the user.
        /// </summary>
        /// <returns>The user friend API.</returns>
        /// <param name="success">Success.</param>
        /// <param name="error">Error.</param>
        /// <param name="paramaters">Paramaters.</param>
        public IEnumerator SearchUserFriendAPI( System.Action<SearchUserFriendAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
        {
            // Index 3 is the friend id and must be a boxed int. Null or a boxed long throws here,
            // before any handler or client is reached.
            return SearchUserFriendAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(int)paramaters[3], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Return to all other users can search and see the data of the user.
        /// </summary>
        /// <returns>The user friend API.</returns>
        /// <param name="uSERID">User identifier.</param>
        /// <param name="uUID">User identifier.</param>
        /// <param name="tRANSACTIONID">identifier.</param>
        /// <param name="fRIENDID">Friend identifier.</param>
        /// <param name="success">Success.</param>
        public IEnumerator SearchUserFriendAPI(int uSERID, string uUID, string tRANSACTIONID, int fRIENDID, System.Action<SearchUserFriendAPIResponse> success)
        {
            // Null optional arguments select the defaults of the full overload.
            return SearchUserFriendAPI(uSERID,uUID,tRANSACTIONID,fRIENDID, success, null, null, null);
        }

        /// <summary>
        /// Return to all other users can search and see the data of the user.
        /// </summary>
        /// <returns>The user friend API.</returns>
        /// <param name="uSERID">User identifier.</param>
        /// <param name="uUID">User identifier.</param>
        /// <param name="tRANSACTIONID">identifier.</param>
        /// <param name="fRIENDID">Friend identifier.</param>
        /// <param name="success">Success.</param>
        /// <param name="error">Error.</param>
        public IEnumerator SearchUserFriendAPI(int uSERID, string uUID, string tRANSACTIONID, int fRIENDID, System.Action<SearchUserFriendAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // The handler is checked at call time.
            if(SearchUserFriendAPILogic != null)
            {
                // If the caller's success callback throws, the Responded broadcast is skipped for
                // this response.
                var ie = SearchUserFriendAPILogic(new SearchUserFriendAPIRequest() {
                    USERID = uSERID, 
                    UUID = uUID, 
                    TRANSACTIONID = tRANSACTIONID, 
                    FRIENDID=fRIENDID,
                        Success = (response) => {success(response);((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(response.ToJson()));}, 
                        Error = error != null ? error : ErrorHandler});
                {
                     // The handler's enumerator runs under the cancellation check, with no
                     // progress reports.
                     return RunWithCancellationToken(ie, throwIfCancelRequested);
                }
            }
            else
            {
                // Without a handler, the request goes to the real client with the error fallback.
                return _api.SearchUserFriendAPI(uSERID, uUID, tRANSACTIONID, fRIENDID, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Gets or sets the apply user friend API logic.
        /// </summary>
        /// <value>The apply user friend API logic.</value>
        public System.Func<ApplyUserFriendAPIRequest,IEnumerator> ApplyUserFriendAPILogic { get; set; }

        /// <summary>
        /// Requests to friend of the user application.
        /// </summary>
        /// <returns>The user friend API.</returns>
        /// <param name="success">Success.</param>
        /// <param name="error">Error.</param>
        /// <param name="paramaters">Paramaters.</param>
        public IEnumerator ApplyUserFriendAPI( System.Action<ApplyUserFriendAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
        {
            // Five positional values: int, string, string, then two ints at indexes 3 and 4. Each
            // int slot must hold a boxed int.
            return ApplyUserFriendAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(int)paramaters[3],(int)paramaters[4], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Requests to friend of the user application.
        /// </summary>
        /// <returns>The user friend API.</returns>
        /// <param name="uSERID">User identifier.</param>
        /// <param name="uUID">User identifier.</param>
        /// <param name="tRANSACTIONID">identifier.</param>
        /// <param name="fRIENDID">Friend identifier.</param>
        /// <param name="sTATEID">State identifier.</param>
        /// <param name="success">Success.</param>
        public IEnumerator ApplyUserFriendAPI(int uSERID, string uUID, string tRANSACTIONID, int fRIENDID, int sTATEID, System.Action<ApplyUserFriendAPIResponse> success)
        {
            // Null optional arguments give ErrorHandler, no cancellation and no progress.
            return ApplyUserFriendAPI(uSERID,uUID,tRANSACTIONID,fRIENDID,sTATEID, success, null, null, null);
        }

        /// <summary>
        /// Requests to friend of the user application.
        /// </summary>
        /// <returns>The user friend API.</returns>
        /// <param name="uSERID">User identifier.</param>
        /// <param name="uUID">User identifier.</param>
        /// <param name="tRANSACTIONID">identifier.</param>
        /// <param name="fRIENDID">Friend identifier.</param>
        /// <param name="sTATEID">State identifier.</param>
        /// <param name="success">Success.</param>
        /// <param name="error">Error.</param>
        public IEnumerator ApplyUserFriendAPI(int uSERID, string uUID, string tRANSACTIONID, int fRIENDID, int sTATEID, System.Action<ApplyUserFriendAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // The handler is read once per call.
            if(ApplyUserFriendAPILogic != null)
            {
                // Both int fields are copied into the request. Success calls the caller's callback
                // and then broadcasts the JSON copy.
                var ie = ApplyUserFriendAPILogic(new ApplyUserFriendAPIRequest() {
                    USERID = uSERID, 
                    UUID = uUID, 
                    TRANSACTIONID = tRANSACTIONID, 
                    FRIENDID=fRIENDID,
                    STATEID=sTATEID,
                        Success = (response) => {success(response);((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(response.ToJson()));}, 
                        Error = error != null ? error : ErrorHandler});
                {
                     // Cancellation is applied to the handler's enumerator.
                     return RunWithCancellationToken(ie, throwIfCancelRequested);
                }
            }
            else
            {
                // The real client path uses the same error fallback.
                return _api.ApplyUserFriendAPI(uSERID, uUID, tRANSACTIONID, fRIENDID, sTATEID, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Gets or sets the set user friend favorite API logic.
        /// </summary>
        /// <value>The set user friend favorite API logic.</value>
        public System.Func<SetUserFriendFavoriteAPIRequest,IEnumerator> SetUserFriendFavoriteAPILogic { get; set; }

        /// <summary>
        /// Sets the favorite flag of a friend.
        /// </summary>
        /// <returns>The user friend favorite API.</returns>
        /// <param name="success">Success.</param>
        /// <param name="error">Error.</param>
        /// <param name="paramaters">Paramaters.</param>
        public IEnumerator SetUserFriendFavoriteAPI( System.Action<SetUserFriendFavoriteAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
        {
            // Indexes 3 and 4 are both int slots, so a bool passed at index 4 throws
            // InvalidCastException.
            return SetUserFriendFavoriteAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(int)paramaters[3],(int)paramaters[4], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Sets the favorite flag of a friend.
        /// </summary>
        /// <returns>The user friend favorite API.</returns>
        /// <param name="uSERID">User identifier.</param>
        /// <param name="uUID">User identifier.</param>
        /// <param name="tRANSACTIONID">identifier.</param>
        /// <param name="fRIENDID">Friend identifier.</param>
        /// <param name="fAVORITE">Favorite.</param>
        /// <param name="success">Success.</param>
        public IEnumerator SetUserFriendFavoriteAPI(int uSERID, string uUID, string tRANSACTIONID, int fRIENDID, int fAVORITE, System.Action<SetUserFriendFavoriteAPIResponse> success)
        {
            // Null optional arguments select the defaults.
            return SetUserFriendFavoriteAPI(uSERID,uUID,tRANSACTIONID,fRIENDID,fAVORITE, success, null, null, null);
        }

        /// <summary>
        /// Sets the favorite flag of a friend.
        /// </summary>
        /// <returns>The user friend favorite API.</returns>
        /// <param name="uSERID">User identifier.</param>
        /// <param name="uUID">User identifier.</param>
        /// <param name="tRANSACTIONID">identifier.</param>
        /// <param name="fRIENDID">Friend identifier.</param>
        /// <param name="fAVORITE">Favorite.</param>
        /// <param name="success">Success.</param>
        /// <param name="error">Error.</param>
        public IEnumerator SetUserFriendFavoriteAPI(int uSERID, string uUID, string tRANSACTIONID, int fRIENDID, int fAVORITE, System.Action<SetUserFriendFavoriteAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // The handler is chosen at call time. If none is set, the real client is used.
            if(SetUserFriendFavoriteAPILogic != null)
            {
                // The caller's success callback runs first, and listeners then receive a JSON copy
                // of the response.
                var ie = SetUserFriendFavoriteAPILogic(new SetUserFriendFavoriteAPIRequest() {
                    USERID = uSERID, 
                    UUID = uUID, 
                    TRANSACTIONID = tRANSACTIONID, 
                    FRIENDID=fRIENDID,
                    FAVORITE=fAVORITE,
                        Success = (response) => {success(response);((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(response.ToJson()));}, 
                        Error = error != null ? error : ErrorHandler});
                {
                     // The handler path runs under the cancellation check and reports no progress.
                     return RunWithCancellationToken(ie, throwIfCancelRequested);
                }
            }
            else
            {
                // Everything is forwarded to the real client, with the error fallback.
                return _api.SetUserFriendFavoriteAPI(uSERID, uUID, tRANSACTIONID, fRIENDID, fAVORITE, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Gets or sets the pay prepare API logic.
        /// </summary>
        /// <value>The pay prepare API logic.</value>
        public System.Func<PayPrepareAPIRequest,IEnumerator> PayPrepareAPILogic { get; set; }

        /// <summary>
        /// Starts the preparation of a payment.
        /// </summary>
        /// <returns>The pay prepare API.</returns>
        /// <param name="success">Success.</param>
        /// <param name="error">Error.</param>
        /// <param name="paramaters">Paramaters.</param>
        public IEnumerator PayPrepareAPI( System.Action<PayPrepareAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
        {
            // Positions: int, string, string, then the product id as a string at index 3.
            return PayPrepareAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(string)paramaters[3], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Starts the preparation of a payment.
        /// </summary>
        /// <returns>The pay prepare API.</returns>
        /// <param name="uSERID">User identifier.</param>
        /// <param name="uUID">User identifier.</param>
        /// <param name="tRANSACTIONID">identifier.</param>
        /// <param name="pRODUCTID">Product identifier.</param>
        /// <param name="success">Success.</param>
        public IEnumerator PayPrepareAPI(int uSERID, string uUID, string tRANSACTIONID, string pRODUCTID, System.Action<PayPrepareAPIResponse> success)
        {
            // Null optional arguments give the full overload's defaults.
            return PayPrepareAPI(uSERID,uUID,tRANSACTIONID,pRODUCTID, success, null, null, null);
        }

        /// <summary>
        /// Starts the preparation of a payment.
        /// </summary>
        /// <returns>The pay prepare API.</returns>
        /// <param name="uSERID">User identifier.</param>
        /// <param name="uUID">User identifier.</param>
        /// <param name="tRANSACTIONID">identifier.</param>
        /// <param name="pRODUCTID">Product identifier.</param>
        /// <param name="success">Success.</param>
        /// <param name="error">Error.</param>
        public IEnumerator PayPrepareAPI(int uSERID, string uUID, string tRANSACTIONID, string pRODUCTID, System.Action<PayPrepareAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // When a handler is set, this payment step is answered locally and never reaches the
            // real client.
            if(PayPrepareAPILogic != null)
            {
                // Success calls the caller's callback and then broadcasts the response as JSON.
                var ie = PayPrepareAPILogic(new PayPrepareAPIRequest() {
                    USERID = uSERID, 
                    UUID = uUID, 
                    TRANSACTIONID = tRANSACTIONID, 
                    PRODUCTID=pRODUCTID,
                        Success = (response) => {success(response);((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(response.ToJson()));}, 
                        Error = error != null ? error : ErrorHandler});
                {
                     // Cancellation applies to the handler's enumerator, and progress is not
                     // reported.
                     return RunWithCancellationToken(ie, throwIfCancelRequested);
                }
            }
            else
            {
                // Without a handler, the request goes to the real client with the error fallback.
                return _api.PayPrepareAPI(uSERID, uUID, tRANSACTIONID, pRODUCTID, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Gets or sets the pay buying API logic.
        /// </summary>
        /// <value>The pay buying API logic.</value>
        public System.Func<PayBuyingAPIRequest,IEnumerator> PayBuyingAPILogic { get; set; }

        /// <summary>
        /// Issue payment notification.
        /// </summary>
        /// <returns>The pay buying API.</returns>
        /// <param name="success">Success.</param>
        /// <param name="error">Error.</param>
        /// <param name="paramaters">Paramaters.</param>
        public IEnumerator PayBuyingAPI( System.Action<PayBuyingAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
        {
            // Nine positional values. Index 4 is an int and all the other slots after the user id
            // are strings. A null in a string slot is accepted, but a null at index 0 or 4 throws.
            return PayBuyingAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(string)paramaters[3],(int)paramaters[4],(string)paramaters[5],(string)paramaters[6],(string)paramaters[7],(string)paramaters[8], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Issue payment notification.
        /// </summary>
        /// <returns>The pay buying API.</returns>
        /// <param name="uSERID">User identifier.</param>
        /// <param name="uUID">User identifier.</param>
        /// <param name="tRANSACTIONID">identifier.</param>
        /// <param name="pRODUCTID">Product identifier.</param>
        /// <param name="pAYMENTID">Payment identifier.</param>
        /// <param name="rECEIPTID">Receiptidentifier.</param>
        /// <param name="iOSRECEIPT">Ios receipt.</param>
        /// <param name="aNDROIDSIGNEDDATA">Android signed data.</param>
        /// <param name="aNDROIDSIGNATURE">Android signature.</param>
        /// <param name="success">Success.</param>
        public IEnumerator PayBuyingAPI(int uSERID, string uUID, string tRANSACTIONID, string pRODUCTID, int pAYMENTID, string rECEIPTID, string iOSRECEIPT, string aNDROIDSIGNEDDATA, string aNDROIDSIGNATURE, System.Action<PayBuyingAPIResponse> success)
        {
            // Null optional arguments select ErrorHandler, no cancellation and no progress.
            return PayBuyingAPI(uSERID,uUID,tRANSACTIONID,pRODUCTID,pAYMENTID,rECEIPTID,iOSRECEIPT,aNDROIDSIGNEDDATA,aNDROIDSIGNATURE, success, null, null, null);
        }

        /// <summary>
        /// Issue payment notification.
        /// </summary>
        /// <returns>The pay buying API.</returns>
        /// <param name="uSERID">User identifier.</param>
        /// <param name="uUID">User identifier.</param>
        /// <param name="tRANSACTIONID">identifier.</param>
        /// <param name="pRODUCTID">Product identifier.</param>
        /// <param name="pAYMENTID">Payment identifier.</param>
        /// <param name="rECEIPTID">Receiptidentifier.</param>
        /// <param name="iOSRECEIPT">Ios receipt.</param>
        /// <param name="aNDROIDSIGNEDDATA">Android signed data.</param>
        /// <param name="aNDROIDSIGNATURE">Android signature.</param>
        /// <param name="success">Success.</param>
        /// <param name="error">Error.</param>
        public IEnumerator PayBuyingAPI(int uSERID, string uUID, string tRANSACTIONID, string pRODUCTID, int pAYMENTID, string rECEIPTID, string iOSRECEIPT, string aNDROIDSIGNEDDATA, string aNDROIDSIGNATURE, System.Action<PayBuyingAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // The handler is read once per call.
            if(PayBuyingAPILogic != null)
            {
                // All receipt fields are copied into the request as given. Success calls the
                // caller's callback, then broadcasts the JSON copy.
                var ie = PayBuyingAPILogic(new PayBuyingAPIRequest() {
                    USERID = uSERID, 
                    UUID = uUID, 
                    TRANSACTIONID = tRANSACTIONID, 
                    PRODUCTID=pRODUCTID,
                    PAYMENTID=pAYMENTID,
                    RECEIPTID=rECEIPTID,
                    IOSRECEIPT=iOSRECEIPT,
                    ANDROIDSIGNEDDATA=aNDROIDSIGNEDDATA,
                    ANDROIDSIGNATURE=aNDROIDSIGNATURE,
                        Success = (response) => {success(response);((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(response.ToJson()));}, 
                        Error = error != null ? error : ErrorHandler});
                {
                     // The handler's enumerator is wrapped for cancellation and gets no progress
                     // callback.
                     return RunWithCancellationToken(ie, throwIfCancelRequested);
                }
            }
            else
            {
                // The real client receives all nine values and the error fallback.
                return _api.PayBuyingAPI(uSERID, uUID, tRANSACTIONID, pRODUCTID, pAYMENTID, rECEIPTID, iOSRECEIPT, aNDROIDSIGNEDDATA, aNDROIDSIGNATURE, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Gets or sets the pay complete API logic.
        /// </summary>
        /// <value>The pay complete API logic.</value>
        public System.Func<PayCompleteAPIRequest,IEnumerator> PayCompleteAPILogic { get; set; }

        /// <summary>
        /// Processing to grant was completed settlement.
        /// </summary>
        /// <returns>The pay complete API.</returns>
        /// <param name="success">Success.</param>
        /// <param name="error">Error.</param>
        /// <param name="paramaters">Paramaters.</param>
        public IEnumerator PayCompleteAPI( System.Action<PayCompleteAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
        {
            // Seven positional values. Indexes 0, 4 and 6 are ints, and the rest are strings.
            return PayCompleteAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(string)paramaters[3],(int)paramaters[4],(string)paramaters[5],(int)paramaters[6], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Processing to grant was completed settlement.
        /// </summary>
        /// <returns>The pay complete API.</returns>
        /// <param name="uSERID">User identifier.</param>
        /// <param name="uUID">User identifier.</param>
        /// <param name="tRANSACTIONID">identifier.</param>
        /// <param name="pRODUCTID">Product identifier.</param>
        /// <param name="pAYMENTID">Payment identifier.</param>
        /// <param name="rECEIPTID">Receiptidentifier.</param>
        /// <param name="pAY">Payment.</param>
        /// <param name="success">Success.</param>
        public IEnumerator PayCompleteAPI(int uSERID, string uUID, string tRANSACTIONID, string pRODUCTID, int pAYMENTID, string rECEIPTID, int pAY, System.Action<PayCompleteAPIResponse> success)
        {
            // Null optional arguments give the defaults.
            return PayCompleteAPI(uSERID,uUID,tRANSACTIONID,pRODUCTID,pAYMENTID,rECEIPTID,pAY, success, null, null, null);
        }

        /// <summary>
        /// Processing to grant was completed settlement.
        /// </summary>
        /// <returns>The pay complete API.</returns>
        /// <param name="uSERID">User identifier.</param>
        /// <param name="uUID">User identifier.</param>
        /// <param name="tRANSACTIONID">identifier.</param>
        /// <param name="pRODUCTID">Product identifier.</param>
        /// <param name="pAYMENTID">Payment identifier.</param>
        /// <param name="rECEIPTID">Receiptidentifier.</param>
        /// <param name="pAY">Payment.</param>
        /// <param name="success">Success.</param>
        /// <param name="error">Error.</param>
        public IEnumerator PayCompleteAPI(int uSERID, string uUID, string tRANSACTIONID, string pRODUCTID, int pAYMENTID, string rECEIPTID, int pAY, System.Action<PayCompleteAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // The handler is chosen at call time.
            if(PayCompleteAPILogic != null)
            {
                // The caller's success callback runs before listeners get the JSON copy of the
                // response.
                var ie = PayCompleteAPILogic(new PayCompleteAPIRequest() {
                    USERID = uSERID, 
                    UUID = uUID, 
                    TRANSACTIONID = tRANSACTIONID, 
                    PRODUCTID=pRODUCTID,
                    PAYMENTID=pAYMENTID,
                    RECEIPTID=rECEIPTID,
                    PAY=pAY,
                        Success = (response) => {success(response);((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(response.ToJson()));}, 
                        Error = error != null ? error : ErrorHandler});
                {
                     // Cancellation is observed around the handler path.
                     return RunWithCancellationToken(ie, throwIfCancelRequested);
                }
            }
            else
            {
                // The fallback forwards all arguments and the error fallback to the real client.
                return _api.PayCompleteAPI(uSERID, uUID, tRANSACTIONID, pRODUCTID, pAYMENTID, rECEIPTID, pAY, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Gets or sets the log API logic.
        /// </summary>
        /// <value>The log API logic.</value>
        public System.Func<LogAPIRequest,IEnumerator> LogAPILogic { get; set; }

        /// <summary>
        /// storing client logs.
        /// </summary>
        /// <returns>The log API.</returns>
        /// <param name="success">Success.</param>
        /// <param name="error">Error.</param>
        /// <param name="paramaters">Paramaters.</param>
        public IEnumerator LogAPI( System.Action<LogAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
        {
            // Positions: int, then four strings, with the API name at index 3 and the message at
            // index 4.
            return LogAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(string)paramaters[3],(string)paramaters[4], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// storing client logs.
        /// </summary>
        /// <returns>The log API.</returns>
        /// <param name="uSERID">User identifier.</param>
        /// <param name="uUID">User identifier.</param>
        /// <param name="tRANSACTIONID">identifier.</param>
        /// <param name="aPI">API name.</param>
        /// <param name="mESSAGE">Message.</param>
        /// <param name="success">Success.</param>
        public IEnumerator LogAPI(int uSERID, string uUID, string tRANSACTIONID, string aPI, string mESSAGE, System.Action<LogAPIResponse> success)
        {
            // Null optional arguments select the defaults.
            return LogAPI(uSERID,uUID,tRANSACTIONID,aPI,mESSAGE, success, null, null, null);
        }

        /// <summary>
        /// storing client logs.
        /// </summary>
        /// <returns>The log API.</returns>
        /// <param name="uSERID">User identifier.</param>
        /// <param name="uUID">User identifier.</param>
        /// <param name="tRANSACTIONID">identifier.</param>
        /// <param name="aPI">API name.</param>
        /// <param name="mESSAGE">Message.</param>
        /// <param name="success">Success.</param>
        /// <param name="error">Error.</param>
        public IEnumerator LogAPI(int uSERID, string uUID, string tRANSACTIONID, string aPI, string mESSAGE, System.Action<LogAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // When a handler is set, log requests stay local and never reach the real client.
            if(LogAPILogic != null)
            {
                // Even a log response is broadcast as JSON after the caller's success callback.
                var ie = LogAPILogic(new LogAPIRequest() {
                    USERID = uSERID, 
                    UUID = uUID, 
                    TRANSACTIONID = tRANSACTIONID, 
                    API=aPI,
                    MESSAGE=mESSAGE,
                        Success = (response) => {success(response);((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(response.ToJson()));}, 
                        Error = error != null ? error : ErrorHandler});
                {
                     // The handler path runs under the cancellation check, with no progress
                     // reports.
                     return RunWithCancellationToken(ie, throwIfCancelRequested);
                }
            }
            else
            {
                // Without a handler, the log request goes to the real client with the error
                // fallback.
                return _api.LogAPI(uSERID, uUID, tRANSACTIONID, aPI, mESSAGE, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Gets or sets the get master payment API logic.
        /// </summary>
        /// <value>The get master payment API logic.</value>
        public System.Func<GetMasterPaymentAPIRequest,IEnumerator> GetMasterPaymentAPILogic { get; set; }

        /// <summary>
        /// Gets a list available on the platform.
        /// </summary>
        /// <returns>The master payment API.</returns>
        /// <param name="success">Success.</param>
        /// <param name="error">Error.</param>
        /// <param name="paramaters">Paramaters.</param>
        public IEnumerator GetMasterPaymentAPI( System.Action<GetMasterPaymentAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
        {
            // Index 3 is the platform type and must be a boxed int.
            return GetMasterPaymentAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(int)paramaters[3], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Gets a list available on the platform.
        /// </summary>
        /// <returns>The master payment API.</returns>
        /// <param name="uSERID">User identifier.</param>
        /// <param name="uUID">User identifier.</param>
        /// <param name="tRANSACTIONID">identifier.</param>
        /// <param name="pLATFORMTYPE">Platform type.</param>
        /// <param name="success">Success.</param>
        public IEnumerator GetMasterPaymentAPI(int uSERID, string uUID, string tRANSACTIONID, int pLATFORMTYPE, System.Action<GetMasterPaymentAPIResponse> success)
        {
            // Null optional arguments give the defaults.
            return GetMasterPaymentAPI(uSERID,uUID,tRANSACTIONID,pLATFORMTYPE, success, null, null, null);
        }

        /// <summary>
        /// Gets a list available on the platform.
        /// </summary>
        /// <returns>The master payment API.</returns>
        /// <param name="uSERID">User identifier.</param>
        /// <param name="uUID">User identifier.</param>
        /// <param name="tRANSACTIONID">identifier.</param>
        /// <param name="pLATFORMTYPE">Platform type.</param>
        /// <param name="success">Success.</param>
        /// <param name="error">Error.</param>
        public IEnumerator GetMasterPaymentAPI(int uSERID, string uUID, string tRANSACTIONID, int pLATFORMTYPE, System.Action<GetMasterPaymentAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // The handler is read once per call.
            if(GetMasterPaymentAPILogic != null)
            {
                // Success calls the caller's callback and then broadcasts the JSON copy.
                var ie = GetMasterPaymentAPILogic(new GetMasterPaymentAPIRequest() {
                    USERID = uSERID, 
                    UUID = uUID, 
                    TRANSACTIONID = tRANSACTIONID, 
                    PLATFORMTYPE=pLATFORMTYPE,
                        Success = (response) => {success(response);((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(response.ToJson()));}, 
                        Error = error != null ? error : ErrorHandler});
                {
                     // Cancellation is applied to the handler's enumerator.
                     return RunWithCancellationToken(ie, throwIfCancelRequested);
                }
            }
            else
            {
                // The real client path uses the same error fallback.
                return _api.GetMasterPaymentAPI(uSERID, uUID, tRANSACTIONID, pLATFORMTYPE, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Gets or sets the get master text API logic.
        /// </summary>
        /// <value>The get master text API logic.</value>
        public System.Func<GetMasterTextAPIRequest,IEnumerator> GetMasterTextAPILogic { get; set; }

        /// <summary>
        /// Gets the master text.
        /// </summary>
        /// <returns>The master text API.</returns>
        /// <param name="success">Success.</param>
        /// <param name="error">Error.</param>
        /// <param name="paramaters">Paramaters.</param>
        public IEnumerator GetMasterTextAPI( System.Action<GetMasterTextAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
        {
            // Only three positional values are read. Extra elements in the array are ignored.
            return GetMasterTextAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Gets the master text.
        /// </summary>
        /// <returns>The master text API.</returns>
        /// <param name="uSERID">User identifier.</param>
        /// <param name="uUID">User identifier.</param>
        /// <param name="tRANSACTIONID">identifier.</param>
        /// <param name="success">Success.</param>
        public IEnumerator GetMasterTextAPI(int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterTextAPIResponse> success)
        {
            // Null optional arguments select the defaults.
            return GetMasterTextAPI(uSERID,uUID,tRANSACTIONID, success, null, null, null);
        }

        /// <summary>
        /// Gets the master text.
        /// </summary>
        /// <returns>The master text API.</returns>
        /// <param name="uSERID">User identifier.</param>
        /// <param name="uUID">User identifier.</param>
        /// <param name="tRANSACTIONID">identifier.</param>
        /// <param name="success">Success.</param>
        /// <param name="error">Error.</param>
        public IEnumerator GetMasterTextAPI(int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterTextAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // The handler is chosen at call time.
            if(GetMasterTextAPILogic != null)
            {
                // The caller's success callback runs before the Responded broadcast.
                var ie = GetMasterTextAPILogic(new GetMasterTextAPIRequest() {
                    USERID = uSERID, 
                    UUID = uUID, 
                    TRANSACTIONID = tRANSACTIONID, 
                        Success = (response) => {success(response);((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(response.ToJson()));}, 
                        Error = error != null ? error : ErrorHandler});
                {
                     // The handler path runs under the cancellation check and reports no progress.
                     return RunWithCancellationToken(ie, throwIfCancelRequested);
                }
            }
            else
            {
                // Without a handler, the request goes to the real client with the error fallback.
                return _api.GetMasterTextAPI(uSERID, uUID, tRANSACTIONID, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Gets or sets the get master setting API logic.
        /// </summary>
        /// <value>The get master setting API logic.</value>
        public System.Func<GetMasterSettingAPIRequest,IEnumerator> GetMasterSettingAPILogic { get; set; }

        /// <summary>
        /// Gets the dictionary information.
        /// </summary>
        /// <returns>The master setting API.</returns>
        /// <param name="success">Success.</param>
        /// <param name="error">Error.</param>
        /// <param name="paramaters">Paramaters.</param>
        public IEnumerator GetMasterSettingAPI( System.Action<GetMasterSettingAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
        {
            // Index 3 is the platform value and must be a boxed int.
            return GetMasterSettingAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(int)paramaters[3], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Gets the dictionary information.
        /// </summary>
        /// <returns>The master setting API.</returns>
        /// <param name="uSERID">User identifier.</param>
        /// <param name="uUID">User identifier.</param>
        /// <param name="tRANSACTIONID">identifier.</param>
        /// <param name="pLATFORM">Platform.</param>
        /// <param name="success">Success.</param>
        public IEnumerator GetMasterSettingAPI(int uSERID, string uUID, string tRANSACTIONID, int pLATFORM, System.Action<GetMasterSettingAPIResponse> success)
        {
            // Null optional arguments give the defaults.
            return GetMasterSettingAPI(uSERID,uUID,tRANSACTIONID,pLATFORM, success, null, null, null);
        }

        /// <summary>
        /// Gets the dictionary information.
        /// </summary>
        /// <returns>The master setting API.</returns>
        /// <param name="uSERID">User identifier.</param>
        /// <param name="uUID">User identifier.</param>
        /// <param name="tRANSACTIONID">identifier.</param>
        /// <param name="pLATFORM">Platform.</param>
        /// <param name="success">Success.</param>
        /// <param name="error">Error.</param>
        public IEnumerator GetMasterSettingAPI(int uSERID, string uUID, string tRANSACTIONID, int pLATFORM, System.Action<GetMasterSettingAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // The handler is read once per call.
            if(GetMasterSettingAPILogic != null)
            {
                // Success calls the caller's callback, then broadcasts the JSON copy.
                var ie = GetMasterSettingAPILogic(new GetMasterSettingAPIRequest() {
                    USERID = uSERID, 
                    UUID = uUID, 
                    TRANSACTIONID = tRANSACTIONID, 
                    PLATFORM=pLATFORM,
                        Success = (response) => {success(response);((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(response.ToJson()));}, 
                        Error = error != null ? error : ErrorHandler});
                {
                     // Cancellation applies to the handler's enumerator.
                     return RunWithCancellationToken(ie, throwIfCancelRequested);
                }
            }
            else
            {
                // The fallback forwards everything to the real client with the error fallback.
                return _api.GetMasterSettingAPI(uSERID, uUID, tRANSACTIONID, pLATFORM, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Gets or sets the get master management API logic.
        /// </summary>
        /// <value>The get master management API logic.</value>
        public System.Func<GetMasterManagementAPIRequest,IEnumerator> GetMasterManagementAPILogic { get; set; }
    }
}
