/*
 * Builds and sends encrypted POST requests for starting an event quest, listing and receiving
 * presents, changing costume or character, creating an avatar, recycling and ranking up avatar
 * items, running a gacha, editing a profile and listing missions. Each endpoint has up to three
 * overloads: a positional object[] form and a success-only form, both forwarding to a full form
 * that holds the request logic. The full form packs its arguments into a dictionary, serializes it
 * to JSON and encrypts it. It then relays the steps of PostTextFromWww so the caller's coroutine
 * drives the network wait. When the post ends, a transport error goes to the error callback, and
 * any other reply goes through ParseResponse into the endpoint's Parse method and then to success.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using LitJson;

namespace BrireFen.WebApi
{
    public partial class MikuAPI : MikuAPIInterface, IResponseRaiser
    {
        /// <summary>
        /// Positional entry point: paramaters must hold, in order, an int USER_ID, string UUID,
        /// string TRANSACTIONID, then EVENT_ID, EVENT_QUEST_ID, EVENT_QUEST_SUB_ID and IS_PLAYING
        /// as ints. Each (int) is an unboxing cast, so a boxed long throws InvalidCastException and
        /// a null element throws NullReferenceException. Fewer than seven elements throws
        /// IndexOutOfRangeException. This method is not an iterator, so these exceptions surface at
        /// the call itself, before any enumeration.
        /// </summary>
        public IEnumerator StartEventQuestAPI(Action<StartEventQuestAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
        {
            return StartEventQuestAPI((int)paramaters[0] , (string)paramaters[1] , (string)paramaters[2] , (int)paramaters[3] , (int)paramaters[4] , (int)paramaters[5] , (int)paramaters[6], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Success-only form: error, throwIfCancelRequested and reportProgress are forwarded as
        /// null, so a failure later falls back to ErrorHandler.
        /// </summary>
        public IEnumerator StartEventQuestAPI(int uSERID , string uUID , string tRANSACTIONID , int eVENTID , int eVENTQUESTID , int eVENTQUESTSUBID , int iSPLAYING , Action<StartEventQuestAPIResponse> success)
        {
            return StartEventQuestAPI(uSERID , uUID , tRANSACTIONID , eVENTID , eVENTQUESTID , eVENTQUESTSUBID , iSPLAYING , success, null, null, null);
        }

        /// <summary>
        /// @param int USER_ID
        /// @param string UUID
        /// @param string TRANSACTIONID
        /// @param int EVENT_ID
        /// @param int EVENT_QUEST_ID
        /// @param int EVENT_QUEST_SUB_ID
        /// @param int IS_PLAYING
        /// </summary>
        public IEnumerator StartEventQuestAPI(int uSERID , string uUID , string tRANSACTIONID , int eVENTID , int eVENTQUESTID , int eVENTQUESTSUBID , int iSPLAYING , Action<StartEventQuestAPIResponse> success , RpcoderErrorHandler error , Action throwIfCancelRequested , Action<float> reportProgress)
        {
            // The method contains yield, so none of its body runs until the returned enumerator is
            // first advanced. BaseUrl is read only when the post line executes.
            var path = @"/quest/StartEventQuestAPI.php";
            // Keys are literal field names, each added once, so Add never meets a duplicate key.
            // Values keep their CLR types until serialization.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("USER_ID" , uSERID);
            dic.Add("UUID" , uUID);
            dic.Add("TRANSACTIONID" , tRANSACTIONID);
            dic.Add("EVENT_ID" , eVENTID);
            dic.Add("EVENT_QUEST_ID" , eVENTQUESTID);
            dic.Add("EVENT_QUEST_SUB_ID" , eVENTQUESTSUBID);
            dic.Add("IS_PLAYING" , iSPLAYING);

            // A new encryptor is created for each request, so no encryptor instance is shared
            // between calls.
            var encryptDecrypt = new EncryptDecrypt.EncryptDecrypt256();
            #pragma warning disable
            var jsondata = UnityORM.Json.Serialize(dic);
            #pragma warning restore
            // The JSON text is replaced by the output of EncryptRJ256. That encrypted string is
            // both the POST body and what the debug error message later includes.
            jsondata = encryptDecrypt.EncryptRJ256(jsondata);

            // text and errorText start null and are set only by the two callbacks handed to
            // PostTextFromWww. The branch below treats any non-null errorText as failure, whatever
            // text holds.
            string text = null;
            string errorText = null;
            // Re-yielding each element lets the outer coroutine step the post. The code after this
            // loop runs only once the post's sequence ends, by which point the callbacks have had
            // their chance to fill the locals. throwIfCancelRequested and reportProgress pass
            // through unchanged.
            foreach(var _ in PostTextFromWww(BaseUrl + path , jsondata, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return _;
            // The default handler is chosen only after the request completes, so a null error from
            // the success-only overload still reports failures.
            if(error == null) error = ErrorHandler;
            // Any transport error is reported with the code TIMEOUT and DefaultErrorMessage, and
            // the third argument is null. Debug builds append the URL, the encrypted payload run
            // through ToJson, and the raw error text; release builds append nothing. Otherwise
            // ParseResponse gets the endpoint name and reply, and the Parse lambda casts the
            // decoded value with as object[], which gives null instead of throwing when it is not
            // an array.
            if (errorText != null) error("TIMEOUT", DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + jsondata.ToJson() + "\n" + errorText) : string.Empty), null);
            else this.ParseResponse(@"StartEventQuestAPI", text, jsonData => StartEventQuestAPIResponse.Parse(jsonData as object[]), x => success(x), error);
        }
        
        /// <summary>
        /// Expects three elements: int USER_ID, string UUID and string TRANSACTIONID. Extra
        /// elements are ignored, and a missing one throws IndexOutOfRangeException immediately.
        /// </summary>
        public IEnumerator GetPresentListAPI(Action<GetPresentListAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
        {
            return GetPresentListAPI((int)paramaters[0] , (string)paramaters[1] , (string)paramaters[2], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Forwards with null error, cancel and progress callbacks.
        /// </summary>
        public IEnumerator GetPresentListAPI(int uSERID , string uUID , string tRANSACTIONID , Action<GetPresentListAPIResponse> success)
        {
            return GetPresentListAPI(uSERID , uUID , tRANSACTIONID , success, null, null, null);
        }

        /// <summary>
        /// @param int USER_ID
        /// @param string UUID
        /// @param string TRANSACTIONID
        /// </summary>
        public IEnumerator GetPresentListAPI(int uSERID , string uUID , string tRANSACTIONID , Action<GetPresentListAPIResponse> success , RpcoderErrorHandler error , Action throwIfCancelRequested , Action<float> reportProgress)
        {
            // Only the three fields common to every request here are sent. The reply is turned
            // into a GetPresentListAPIResponse by its Parse method.
            var path = @"/present/GetPresentListAPI.php";
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("USER_ID" , uSERID);
            dic.Add("UUID" , uUID);
            dic.Add("TRANSACTIONID" , tRANSACTIONID);

            var encryptDecrypt = new EncryptDecrypt.EncryptDecrypt256();
            #pragma warning disable
            var jsondata = UnityORM.Json.Serialize(dic);
            #pragma warning restore
            // The server receives the output of EncryptRJ256, not the plain JSON produced on the
            // line above.
            jsondata = encryptDecrypt.EncryptRJ256(jsondata);

            string text = null;
            string errorText = null;
            // The caller's coroutine resumes here after each step until the post completes, and
            // only then does the error or parse branch run.
            foreach(var _ in PostTextFromWww(BaseUrl + path , jsondata, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return _;
            if(error == null) error = ErrorHandler;
            // In debug builds the failure message includes this endpoint's full URL, which helps
            // tell requests apart in logs.
            if (errorText != null) error("TIMEOUT", DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + jsondata.ToJson() + "\n" + errorText) : string.Empty), null);
            else this.ParseResponse(@"GetPresentListAPI", text, jsonData => GetPresentListAPIResponse.Parse(jsonData as object[]), x => success(x), error);
        }
        
        /// <summary>
        /// Element 3 must be a List&lt;int&gt; itself; an int[] or any other collection fails the
        /// cast with InvalidCastException. A null element casts to a null list without error.
        /// </summary>
        public IEnumerator ReceivePresentAPI(Action<ReceivePresentAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
        {
            return ReceivePresentAPI((int)paramaters[0] , (string)paramaters[1] , (string)paramaters[2] , (List<int>)paramaters[3], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Success-only form, forwarding the list reference as given.
        /// </summary>
        public IEnumerator ReceivePresentAPI(int uSERID , string uUID , string tRANSACTIONID , List<int> pRESENTIDLIST , Action<ReceivePresentAPIResponse> success)
        {
            return ReceivePresentAPI(uSERID , uUID , tRANSACTIONID , pRESENTIDLIST , success, null, null, null);
        }

        /// <summary>
        /// @param int USER_ID
        /// @param string UUID
        /// @param string TRANSACTIONID
        /// @param List`1 PRESENT_ID_LIST
        /// </summary>
        public IEnumerator ReceivePresentAPI(int uSERID , string uUID , string tRANSACTIONID , List<int> pRESENTIDLIST , Action<ReceivePresentAPIResponse> success , RpcoderErrorHandler error , Action throwIfCancelRequested , Action<float> reportProgress)
        {
            // The dictionary is built only when enumeration starts, not when the method is called.
            var path = @"/present/ReceivePresentAPI.php";
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("USER_ID" , uSERID);
            dic.Add("UUID" , uUID);
            dic.Add("TRANSACTIONID" , tRANSACTIONID);
            // The list is stored by reference. Any change the caller makes to pRESENTIDLIST before
            // the enumerator first advances is therefore included in the payload.
            dic.Add("PRESENT_ID_LIST" , pRESENTIDLIST);

            var encryptDecrypt = new EncryptDecrypt.EncryptDecrypt256();
            #pragma warning disable
            var jsondata = UnityORM.Json.Serialize(dic);
            #pragma warning restore
            jsondata = encryptDecrypt.EncryptRJ256(jsondata);

            string text = null;
            string errorText = null;
            // The post is driven by the caller's coroutine, exactly as in the other endpoints.
            foreach(var _ in PostTextFromWww(BaseUrl + path , jsondata, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return _;
            if(error == null) error = ErrorHandler;
            if (errorText != null) error("TIMEOUT", DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + jsondata.ToJson() + "\n" + errorText) : string.Empty), null);
            else this.ParseResponse(@"ReceivePresentAPI", text, jsonData => ReceivePresentAPIResponse.Parse(jsonData as object[]), x => success(x), error);
        }
        
        /// <summary>
        /// Elements 3 and 4 must be a List&lt;U_AVATAR&gt; and a List&lt;U_AVATAR_ITEM&gt; in that
        /// order. Swapping them throws InvalidCastException at the call.
        /// </summary>
        public IEnumerator ChangeCostumeAPI(Action<ChangeCostumeAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
        {
            return ChangeCostumeAPI((int)paramaters[0] , (string)paramaters[1] , (string)paramaters[2] , (List<U_AVATAR>)paramaters[3] , (List<U_AVATAR_ITEM>)paramaters[4], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Success-only form for the two-list costume request.
        /// </summary>
        public IEnumerator ChangeCostumeAPI(int uSERID , string uUID , string tRANSACTIONID , List<U_AVATAR> uAVATAR , List<U_AVATAR_ITEM> uAVATARITEM , Action<ChangeCostumeAPIResponse> success)
        {
            return ChangeCostumeAPI(uSERID , uUID , tRANSACTIONID , uAVATAR , uAVATARITEM , success, null, null, null);
        }

        /// <summary>
        /// @param int USER_ID
        /// @param string UUID
        /// @param string TRANSACTIONID
        /// @param List`1 U_AVATAR
        /// @param List`1 U_AVATAR_ITEM
        /// </summary>
        public IEnumerator ChangeCostumeAPI(int uSERID , string uUID , string tRANSACTIONID , List<U_AVATAR> uAVATAR , List<U_AVATAR_ITEM> uAVATARITEM , Action<ChangeCostumeAPIResponse> success , RpcoderErrorHandler error , Action throwIfCancelRequested , Action<float> reportProgress)
        {
            // This and the other avatar requests post under the /avatar path.
            var path = @"/avatar/ChangeCostumeAPI.php";
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("USER_ID" , uSERID);
            dic.Add("UUID" , uUID);
            dic.Add("TRANSACTIONID" , tRANSACTIONID);
            // Both lists go in under keys matching their element type names. Their serialized
            // shape is whatever UnityORM.Json produces for those objects.
            dic.Add("U_AVATAR" , uAVATAR);
            dic.Add("U_AVATAR_ITEM" , uAVATARITEM);

            var encryptDecrypt = new EncryptDecrypt.EncryptDecrypt256();
            #pragma warning disable
            var jsondata = UnityORM.Json.Serialize(dic);
            #pragma warning restore
            jsondata = encryptDecrypt.EncryptRJ256(jsondata);

            string text = null;
            string errorText = null;
            // The same lazy relay applies, so the lists are read for serialization before this
            // post begins.
            foreach(var _ in PostTextFromWww(BaseUrl + path , jsondata, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return _;
            if(error == null) error = ErrorHandler;
            if (errorText != null) error("TIMEOUT", DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + jsondata.ToJson() + "\n" + errorText) : string.Empty), null);
            else this.ParseResponse(@"ChangeCostumeAPI", text, jsonData => ChangeCostumeAPIResponse.Parse(jsonData as object[]), x => success(x), error);
        }
        
        /// <summary>
        /// Same positional layout as ChangeCostumeAPI without the U_AVATAR_ITEM list, making four
        /// elements in total.
        /// </summary>
        public IEnumerator ChangeCharacterAPI(Action<ChangeCharacterAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
        {
            return ChangeCharacterAPI((int)paramaters[0] , (string)paramaters[1] , (string)paramaters[2] , (List<U_AVATAR>)paramaters[3], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Success-only form with null error, cancel and progress.
        /// </summary>
        public IEnumerator ChangeCharacterAPI(int uSERID , string uUID , string tRANSACTIONID , List<U_AVATAR> uAVATAR , Action<ChangeCharacterAPIResponse> success)
        {
            return ChangeCharacterAPI(uSERID , uUID , tRANSACTIONID , uAVATAR , success, null, null, null);
        }

        /// <summary>
        /// @param int USER_ID
        /// @param string UUID
        /// @param string TRANSACTIONID
        /// @param List`1 U_AVATAR
        /// </summary>
        public IEnumerator ChangeCharacterAPI(int uSERID , string uUID , string tRANSACTIONID , List<U_AVATAR> uAVATAR , Action<ChangeCharacterAPIResponse> success , RpcoderErrorHandler error , Action throwIfCancelRequested , Action<float> reportProgress)
        {
            var path = @"/avatar/ChangeCharacterAPI.php";
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("USER_ID" , uSERID);
            dic.Add("UUID" , uUID);
            dic.Add("TRANSACTIONID" , tRANSACTIONID);
            // Unlike ChangeCostumeAPI, only the U_AVATAR list is sent; there is no U_AVATAR_ITEM
            // key.
            dic.Add("U_AVATAR" , uAVATAR);

            var encryptDecrypt = new EncryptDecrypt.EncryptDecrypt256();
            #pragma warning disable
            var jsondata = UnityORM.Json.Serialize(dic);
            #pragma warning restore
            jsondata = encryptDecrypt.EncryptRJ256(jsondata);

            string text = null;
            string errorText = null;
            foreach(var _ in PostTextFromWww(BaseUrl + path , jsondata, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return _;
            if(error == null) error = ErrorHandler;
            // A TIMEOUT report here carries this endpoint's path and payload in debug builds only.
            if (errorText != null) error("TIMEOUT", DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + jsondata.ToJson() + "\n" + errorText) : string.Empty), null);
            else this.ParseResponse(@"ChangeCharacterAPI", text, jsonData => ChangeCharacterAPIResponse.Parse(jsonData as object[]), x => success(x), error);
        }
        
        /// <summary>
        /// Element 3 is CHARACTER_ID and must be a boxed int.
        /// </summary>
        public IEnumerator CreateUserAvatarAPI(Action<CreateUserAvatarAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
        {
            return CreateUserAvatarAPI((int)paramaters[0] , (string)paramaters[1] , (string)paramaters[2] , (int)paramaters[3], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Success-only form taking the character id directly.
        /// </summary>
        public IEnumerator CreateUserAvatarAPI(int uSERID , string uUID , string tRANSACTIONID , int cHARACTERID , Action<CreateUserAvatarAPIResponse> success)
        {
            return CreateUserAvatarAPI(uSERID , uUID , tRANSACTIONID , cHARACTERID , success, null, null, null);
        }

        /// <summary>
        /// @param int USER_ID
        /// @param string UUID
        /// @param string TRANSACTIONID
        /// @param int CHARACTER_ID
        /// </summary>
        public IEnumerator CreateUserAvatarAPI(int uSERID , string uUID , string tRANSACTIONID , int cHARACTERID , Action<CreateUserAvatarAPIResponse> success , RpcoderErrorHandler error , Action throwIfCancelRequested , Action<float> reportProgress)
        {
            var path = @"/avatar/CreateUserAvatarAPI.php";
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("USER_ID" , uSERID);
            dic.Add("UUID" , uUID);
            dic.Add("TRANSACTIONID" , tRANSACTIONID);
            // The character id is the only field beyond the three common ones.
            dic.Add("CHARACTER_ID" , cHARACTERID);

            var encryptDecrypt = new EncryptDecrypt.EncryptDecrypt256();
            #pragma warning disable
            var jsondata = UnityORM.Json.Serialize(dic);
            #pragma warning restore
            jsondata = encryptDecrypt.EncryptRJ256(jsondata);

            string text = null;
            string errorText = null;
            foreach(var _ in PostTextFromWww(BaseUrl + path , jsondata, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return _;
            if(error == null) error = ErrorHandler;
            if (errorText != null) error("TIMEOUT", DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + jsondata.ToJson() + "\n" + errorText) : string.Empty), null);
            else this.ParseResponse(@"CreateUserAvatarAPI", text, jsonData => CreateUserAvatarAPIResponse.Parse(jsonData as object[]), x => success(x), error);
        }
        
        /// <summary>
        /// Element 3 must be a List&lt;int&gt;, sent under the key ID.
        /// </summary>
        public IEnumerator RecycleAvatarItemAPI(Action<RecycleAvatarItemAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
        {
            return RecycleAvatarItemAPI((int)paramaters[0] , (string)paramaters[1] , (string)paramaters[2] , (List<int>)paramaters[3], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// The list parameter is named iD and is forwarded unchanged.
        /// </summary>
        public IEnumerator RecycleAvatarItemAPI(int uSERID , string uUID , string tRANSACTIONID , List<int> iD , Action<RecycleAvatarItemAPIResponse> success)
        {
            return RecycleAvatarItemAPI(uSERID , uUID , tRANSACTIONID , iD , success, null, null, null);
        }

        /// <summary>
        /// @param int USER_ID
        /// @param string UUID
        /// @param string TRANSACTIONID
        /// @param List`1 ID
        /// </summary>
        public IEnumerator RecycleAvatarItemAPI(int uSERID , string uUID , string tRANSACTIONID , List<int> iD , Action<RecycleAvatarItemAPIResponse> success , RpcoderErrorHandler error , Action throwIfCancelRequested , Action<float> reportProgress)
        {
            var path = @"/avatar/RecycleAvatarItemAPI.php";
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("USER_ID" , uSERID);
            dic.Add("UUID" , uUID);
            dic.Add("TRANSACTIONID" , tRANSACTIONID);
            // The single key ID carries the whole list of ints, not one id.
            dic.Add("ID" , iD);

            var encryptDecrypt = new EncryptDecrypt.EncryptDecrypt256();
            #pragma warning disable
            var jsondata = UnityORM.Json.Serialize(dic);
            #pragma warning restore
            jsondata = encryptDecrypt.EncryptRJ256(jsondata);

            string text = null;
            string errorText = null;
            foreach(var _ in PostTextFromWww(BaseUrl + path , jsondata, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return _;
            if(error == null) error = ErrorHandler;
            if (errorText != null) error("TIMEOUT", DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + jsondata.ToJson() + "\n" + errorText) : string.Empty), null);
            else this.ParseResponse(@"RecycleAvatarItemAPI", text, jsonData => RecycleAvatarItemAPIResponse.Parse(jsonData as object[]), x => success(x), error);
        }
        
        /// <summary>
        /// Expects five elements, the last two being ints for U_AVATAR_ITEM_ID and RANK.
        /// </summary>
        public IEnumerator RankUpAvatarItemAPI(Action<RankUpAvatarItemAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
        {
            return RankUpAvatarItemAPI((int)paramaters[0] , (string)paramaters[1] , (string)paramaters[2] , (int)paramaters[3] , (int)paramaters[4], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Success-only form for the rank-up request.
        /// </summary>
        public IEnumerator RankUpAvatarItemAPI(int uSERID , string uUID , string tRANSACTIONID , int uAVATARITEMID , int rANK , Action<RankUpAvatarItemAPIResponse> success)
        {
            return RankUpAvatarItemAPI(uSERID , uUID , tRANSACTIONID , uAVATARITEMID , rANK , success, null, null, null);
        }

        /// <summary>
        /// @param int USER_ID
        /// @param string UUID
        /// @param string TRANSACTIONID
        /// @param int U_AVATAR_ITEM_ID
        /// @param int RANK
        /// </summary>
        public IEnumerator RankUpAvatarItemAPI(int uSERID , string uUID , string tRANSACTIONID , int uAVATARITEMID , int rANK , Action<RankUpAvatarItemAPIResponse> success , RpcoderErrorHandler error , Action throwIfCancelRequested , Action<float> reportProgress)
        {
            var path = @"/avatar/RankUpAvatarItemAPI.php";
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("USER_ID" , uSERID);
            dic.Add("UUID" , uUID);
            dic.Add("TRANSACTIONID" , tRANSACTIONID);
            dic.Add("U_AVATAR_ITEM_ID" , uAVATARITEMID);
            // The rank is sent exactly as given, with no range check on the client before posting.
            dic.Add("RANK" , rANK);

            var encryptDecrypt = new EncryptDecrypt.EncryptDecrypt256();
            #pragma warning disable
            var jsondata = UnityORM.Json.Serialize(dic);
            #pragma warning restore
            jsondata = encryptDecrypt.EncryptRJ256(jsondata);

            string text = null;
            string errorText = null;
            foreach(var _ in PostTextFromWww(BaseUrl + path , jsondata, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return _;
            if(error == null) error = ErrorHandler;
            if (errorText != null) error("TIMEOUT", DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + jsondata.ToJson() + "\n" + errorText) : string.Empty), null);
            else this.ParseResponse(@"RankUpAvatarItemAPI", text, jsonData => RankUpAvatarItemAPIResponse.Parse(jsonData as object[]), x => success(x), error);
        }
        
        /// <summary>
        /// Seven elements: the three common fields, then GACHA_ID, GIVEN_LIMIT, OWNED_POINT and
        /// OWNED_STONE, all as ints.
        /// </summary>
        public IEnumerator ExecGachaAPI(Action<ExecGachaAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
        {
            return ExecGachaAPI((int)paramaters[0] , (string)paramaters[1] , (string)paramaters[2] , (int)paramaters[3] , (int)paramaters[4] , (int)paramaters[5] , (int)paramaters[6], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Success-only form with null callbacks for error, cancel and progress.
        /// </summary>
        public IEnumerator ExecGachaAPI(int uSERID , string uUID , string tRANSACTIONID , int gACHAID , int gIVENLIMIT , int oWNEDPOINT , int oWNEDSTONE , Action<ExecGachaAPIResponse> success)
        {
            return ExecGachaAPI(uSERID , uUID , tRANSACTIONID , gACHAID , gIVENLIMIT , oWNEDPOINT , oWNEDSTONE , success, null, null, null);
        }

        /// <summary>
        /// @param int USER_ID
        /// @param string UUID
        /// @param string TRANSACTIONID
        /// @param int GACHA_ID
        /// @param int GIVEN_LIMIT
        /// @param int OWNED_POINT
        /// @param int OWNED_STONE
        /// </summary>
        public IEnumerator ExecGachaAPI(int uSERID , string uUID , string tRANSACTIONID , int gACHAID , int gIVENLIMIT , int oWNEDPOINT , int oWNEDSTONE , Action<ExecGachaAPIResponse> success , RpcoderErrorHandler error , Action throwIfCancelRequested , Action<float> reportProgress)
        {
            var path = @"/gacha/ExecGachaAPI.php";
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("USER_ID" , uSERID);
            dic.Add("UUID" , uUID);
            dic.Add("TRANSACTIONID" , tRANSACTIONID);
            dic.Add("GACHA_ID" , gACHAID);
            dic.Add("GIVEN_LIMIT" , gIVENLIMIT);
            // The owned point and stone counts are the caller's values as supplied. Nothing in
            // this method reads them from local state.
            dic.Add("OWNED_POINT" , oWNEDPOINT);
            dic.Add("OWNED_STONE" , oWNEDSTONE);

            var encryptDecrypt = new EncryptDecrypt.EncryptDecrypt256();
            #pragma warning disable
            var jsondata = UnityORM.Json.Serialize(dic);
            #pragma warning restore
            jsondata = encryptDecrypt.EncryptRJ256(jsondata);

            string text = null;
            string errorText = null;
            foreach(var _ in PostTextFromWww(BaseUrl + path , jsondata, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return _;
            if(error == null) error = ErrorHandler;
            if (errorText != null) error("TIMEOUT", DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + jsondata.ToJson() + "\n" + errorText) : string.Empty), null);
            else this.ParseResponse(@"ExecGachaAPI", text, jsonData => ExecGachaAPIResponse.Parse(jsonData as object[]), x => success(x), error);
        }
        
        /// <summary>
        /// The first element is an int and the other three are strings. Element 3 is the COMMENT
        /// text.
        /// </summary>
        public IEnumerator EditProfileAPI(Action<EditProfileAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
        {
            return EditProfileAPI((int)paramaters[0] , (string)paramaters[1] , (string)paramaters[2] , (string)paramaters[3], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Forwards the comment string unchanged.
        /// </summary>
        public IEnumerator EditProfileAPI(int uSERID , string uUID , string tRANSACTIONID , string cOMMENT , Action<EditProfileAPIResponse> success)
        {
            return EditProfileAPI(uSERID , uUID , tRANSACTIONID , cOMMENT , success, null, null, null);
        }

        /// <summary>
        /// @param int USER_ID
        /// @param string UUID
        /// @param string TRANSACTIONID
        /// @param string COMMENT
        /// </summary>
        public IEnumerator EditProfileAPI(int uSERID , string uUID , string tRANSACTIONID , string cOMMENT , Action<EditProfileAPIResponse> success , RpcoderErrorHandler error , Action throwIfCancelRequested , Action<float> reportProgress)
        {
            var path = @"/profile/EditProfileAPI.php";
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("USER_ID" , uSERID);
            dic.Add("UUID" , uUID);
            dic.Add("TRANSACTIONID" , tRANSACTIONID);
            // COMMENT is added even when null, because Dictionary accepts null values. How a null
            // is written then depends on UnityORM.Json.
            dic.Add("COMMENT" , cOMMENT);

            var encryptDecrypt = new EncryptDecrypt.EncryptDecrypt256();
            #pragma warning disable
            var jsondata = UnityORM.Json.Serialize(dic);
            #pragma warning restore
            jsondata = encryptDecrypt.EncryptRJ256(jsondata);

            string text = null;
            string errorText = null;
            // The request is relayed step by step to the caller's coroutine, like every other
            // endpoint in this class.
            foreach(var _ in PostTextFromWww(BaseUrl + path , jsondata, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return _;
            if(error == null) error = ErrorHandler;
            if (errorText != null) error("TIMEOUT", DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + jsondata.ToJson() + "\n" + errorText) : string.Empty), null);
            else this.ParseResponse(@"EditProfileAPI", text, jsonData => EditProfileAPIResponse.Parse(jsonData as object[]), x => success(x), error);
        }
        
        /// <summary>
        /// Five elements: int USER_ID, string UUID, string TRANSACTIONID, an int for lASTMISSIONID
        /// and a string for lASTUPDATEDATE. The date stays a string, so no parsing or format check
        /// happens here.
        /// </summary>
        public IEnumerator GetMissionListAPI(Action<GetMissionListAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
        {
            return GetMissionListAPI((int)paramaters[0] , (string)paramaters[1] , (string)paramaters[2] , (int)paramaters[3] , (string)paramaters[4], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Success-only form that passes nulls for error, cancel and progress.
        /// </summary>
        public IEnumerator GetMissionListAPI(int uSERID , string uUID , string tRANSACTIONID , int lASTMISSIONID , string lASTUPDATEDATE , Action<GetMissionListAPIResponse> success)
        {
            return GetMissionListAPI(uSERID , uUID , tRANSACTIONID , lASTMISSIONID , lASTUPDATEDATE , success, null, null, null);
        }
    }
}
