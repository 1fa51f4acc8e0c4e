/*
 * Sends the user's avatar, avatar item, material and book data and two gacha queries to a web
 * server as enumerator coroutines. Each endpoint has three overloads: an untyped one that casts a
 * params array, a short typed one, and a full typed one that does the work. The full overload
 * builds a dictionary of user ID, UUID, transaction ID and any list, serializes it to JSON,
 * encrypts it with EncryptRJ256, and posts it to BaseUrl plus a fixed path through
 * PostTextFromWww, passing each yielded value up to whoever drives the enumerator. When the
 * transfer ends, any error text goes to the error callback under the code "TIMEOUT"; otherwise the
 * reply goes to ParseResponse with the endpoint name and the response type's Parse. The methods
 * share only the class members BaseUrl, ErrorHandler and DefaultErrorMessage, and build fresh
 * locals on each call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrireFen.WebApi;
using UnityORM;

namespace BrireFen.WebApi {
    public partial class MikuAPI : MikuAPIInterface, IResponseRaiser {
        /// <summary>
        /// Untyped entry point: the array must hold, in order, an int user ID, a string UUID, a
        /// string transaction ID and a List&lt;U_AVATAR&gt;. This method is not itself an iterator,
        /// so the casts run as soon as it is called. A wrong type throws InvalidCastException and
        /// fewer than four elements throw IndexOutOfRangeException, both before any request exists.
        /// Extra elements are ignored.
        /// </summary>
        public IEnumerator SetUserAvatarAPI ( Action<SetUserAvatarAPIResponse> success, RpcoderErrorHandler error,
                               Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters ) {
            return SetUserAvatarAPI ( (int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(List<U_AVATAR>)paramaters[3], success, error, throwIfCancelRequested, reportProgress );
        }
        //次回ログイン時に表示するキャラクター情報を設定する
        public IEnumerator SetUserAvatarAPI ( int uSERID,string uUID,string tRANSACTIONID,List<U_AVATAR> uAVATAR, Action<SetUserAvatarAPIResponse> success) {
            // Passes null for error, cancellation and progress; the null error is later replaced
            // by ErrorHandler, while the two other nulls go on to PostTextFromWww unchanged.
            return SetUserAvatarAPI ( uSERID,uUID,tRANSACTIONID,uAVATAR, success, null, null, null );
        }
		//次回ログイン時に表示するキャラクター情報を設定する
        public IEnumerator SetUserAvatarAPI ( int uSERID,string uUID,string tRANSACTIONID,List<U_AVATAR> uAVATAR, Action<SetUserAvatarAPIResponse> success, RpcoderErrorHandler error,Action throwIfCancelRequested, Action<float> reportProgress ) {
            // The URL is built by plain concatenation with BaseUrl, so a trailing slash on BaseUrl
            // would give a doubled slash in the request.
            string path = "/avatar/SetUserAvatarAPI.php";
			// Because the full overload is an iterator, none of this body runs until the returned
			// enumerator is first advanced; creating it alone sends nothing.
			var dic = new Dictionary<string, object> ();
            dic.Add ( "USER_ID", uSERID );
            dic.Add ( "UUID", uUID );
            dic.Add ( "TRANSACTIONID", tRANSACTIONID );
            // The list is stored as an object, so Json.Serialize decides how its elements are
            // written; each key is added once, so Add cannot hit a duplicate.
            dic.Add ( "U_AVATAR", uAVATAR );
			// Order matters: the dictionary is serialized first and the JSON string is then
			// encrypted, so the body sent is the encrypted text, not readable JSON.
			var crypt = new EncryptDecrypt.EncryptDecrypt256 ();
			var args = Json.Serialize(dic);
			args = crypt.EncryptRJ256(args);
		
            string text = null;
            string errorText = null;
            // Each value PostTextFromWww yields is yielded again, so the caller waits out the
            // whole transfer. The two lambdas capture the locals: a reply lands in text, a failure
            // in errorText.
            foreach ( var value in PostTextFromWww ( BaseUrl + path, args, throwIfCancelRequested, reportProgress, t => { text = t; }, t => { errorText = t; } ) ) {
                yield return value;
            }
            // The fallback is chosen after the transfer, so ErrorHandler is read at that moment,
            // not when the method was called.
            if ( error == null ) {
                error = ErrorHandler;
            }
            // Any non-null errorText is reported under "TIMEOUT", whatever the failure was; text
            // is not looked at in this branch and success is not called.
            if ( errorText != null ) {
                // Debug builds append the URL, the encrypted body via ToJson and the raw error
                // text to DefaultErrorMessage; other builds get DefaultErrorMessage alone. The
                // third argument is always null here.
                error ( "TIMEOUT", DefaultErrorMessage + ( UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty ), null );
            } else {
                // The name string matches the method name and is handed to ParseResponse along
                // with the raw text. The first lambda turns parsed JSON into the response type,
                // the second forwards it to success, and error receives parse failures. success is
                // called without a null check, so it must be supplied.
                ParseResponse<SetUserAvatarAPIResponse> ( "SetUserAvatarAPI", text, ( jsonData ) => {
					return SetUserAvatarAPIResponse.Parse ( jsonData );
                }, ( ret ) => {
					success ( ret );
                }, error );
            }

            // Nothing is yielded after the transfer, so by the time enumeration finishes either
            // error or ParseResponse has already been called.
            yield break;
        }



        /// <summary>
        /// Same positional contract as the avatar version, except the fourth element must be a
        /// List&lt;U_AVATAR_ITEM&gt;.
        /// </summary>
        public IEnumerator SetUserAvatarItemAPI ( Action<SetUserAvatarItemAPIResponse> success, RpcoderErrorHandler error,
                               Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters ) {
            return SetUserAvatarItemAPI ( (int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(List<U_AVATAR_ITEM>)paramaters[3], success, error, throwIfCancelRequested, reportProgress );
        }
        //次回ログイン時に表示するキャラクター情報を設定する
        public IEnumerator SetUserAvatarItemAPI ( int uSERID,string uUID,string tRANSACTIONID,List<U_AVATAR_ITEM> uAVATARITEM, Action<SetUserAvatarItemAPIResponse> success) {
            return SetUserAvatarItemAPI ( uSERID,uUID,tRANSACTIONID,uAVATARITEM, success, null, null, null );
        }
		//次回ログイン時に表示するキャラクター情報を設定する
        public IEnumerator SetUserAvatarItemAPI ( int uSERID,string uUID,string tRANSACTIONID,List<U_AVATAR_ITEM> uAVATARITEM, Action<SetUserAvatarItemAPIResponse> success, RpcoderErrorHandler error,Action throwIfCancelRequested, Action<float> reportProgress ) {
            // This body differs from SetUserAvatarAPI only in path, payload key, list type and
            // response type, so a change to the shared steps has to be repeated in every copy in
            // this file.
            string path = "/avatar/SetUserAvatarItemAPI.php";
			var dic = new Dictionary<string, object> ();
            dic.Add ( "USER_ID", uSERID );
            dic.Add ( "UUID", uUID );
            dic.Add ( "TRANSACTIONID", tRANSACTIONID );
            // The key name is what the server reads; it matches the list type's name.
            dic.Add ( "U_AVATAR_ITEM", uAVATARITEM );
			var crypt = new EncryptDecrypt.EncryptDecrypt256 ();
			var args = Json.Serialize(dic);
			args = crypt.EncryptRJ256(args);
		
            string text = null;
            string errorText = null;
            foreach ( var value in PostTextFromWww ( BaseUrl + path, args, throwIfCancelRequested, reportProgress, t => { text = t; }, t => { errorText = t; } ) ) {
                yield return value;
            }
            if ( error == null ) {
                error = ErrorHandler;
            }
            if ( errorText != null ) {
                // Same "TIMEOUT" reporting as the other endpoints: any transport error text
                // reaches error, and success never runs.
                error ( "TIMEOUT", DefaultErrorMessage + ( UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty ), null );
            } else {
                // The string passed here has to stay in step with the endpoint, since it is the
                // only name ParseResponse is given for this call.
                ParseResponse<SetUserAvatarItemAPIResponse> ( "SetUserAvatarItemAPI", text, ( jsonData ) => {
					return SetUserAvatarItemAPIResponse.Parse ( jsonData );
                }, ( ret ) => {
					success ( ret );
                }, error );
            }

            yield break;
        }



        public IEnumerator SetUserAvatarMaterialAPI ( Action<SetUserAvatarMaterialAPIResponse> success, RpcoderErrorHandler error,
                               Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters ) {
            // The fourth array element must be a List<U_AVATAR_MATERIAL>; a null element passes
            // the cast and is sent as the list value.
            return SetUserAvatarMaterialAPI ( (int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(List<U_AVATAR_MATERIAL>)paramaters[3], success, error, throwIfCancelRequested, reportProgress );
        }
        //次回ログイン時に表示するキャラクター情報を設定する
        public IEnumerator SetUserAvatarMaterialAPI ( int uSERID,string uUID,string tRANSACTIONID,List<U_AVATAR_MATERIAL> uAVATARMATERIAL, Action<SetUserAvatarMaterialAPIResponse> success) {
            return SetUserAvatarMaterialAPI ( uSERID,uUID,tRANSACTIONID,uAVATARMATERIAL, success, null, null, null );
        }
		//次回ログイン時に表示するキャラクター情報を設定する
        public IEnumerator SetUserAvatarMaterialAPI ( int uSERID,string uUID,string tRANSACTIONID,List<U_AVATAR_MATERIAL> uAVATARMATERIAL, Action<SetUserAvatarMaterialAPIResponse> success, RpcoderErrorHandler error,Action throwIfCancelRequested, Action<float> reportProgress ) {
            // Material data goes to its own endpoint; the payload shape matches the other Set
            // calls, with one list under its own key.
            string path = "/avatar/SetUserAvatarMaterialAPI.php";
			var dic = new Dictionary<string, object> ();
            dic.Add ( "USER_ID", uSERID );
            dic.Add ( "UUID", uUID );
            dic.Add ( "TRANSACTIONID", tRANSACTIONID );
            dic.Add ( "U_AVATAR_MATERIAL", uAVATARMATERIAL );
			var crypt = new EncryptDecrypt.EncryptDecrypt256 ();
			var args = Json.Serialize(dic);
			// A new EncryptDecrypt256 is made per call, so concurrent requests share no encryptor
			// object.
			args = crypt.EncryptRJ256(args);
		
            string text = null;
            string errorText = null;
            foreach ( var value in PostTextFromWww ( BaseUrl + path, args, throwIfCancelRequested, reportProgress, t => { text = t; }, t => { errorText = t; } ) ) {
                yield return value;
            }
            if ( error == null ) {
                error = ErrorHandler;
            }
            if ( errorText != null ) {
                // In release builds the message carries no URL or body, so the error text is
                // visible only in debug builds.
                error ( "TIMEOUT", DefaultErrorMessage + ( UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty ), null );
            } else {
                ParseResponse<SetUserAvatarMaterialAPIResponse> ( "SetUserAvatarMaterialAPI", text, ( jsonData ) => {
					return SetUserAvatarMaterialAPIResponse.Parse ( jsonData );
                }, ( ret ) => {
					success ( ret );
                }, error );
            }

            yield break;
        }



        public IEnumerator SetUserAvatarBookAPI ( Action<SetUserAvatarBookAPIResponse> success, RpcoderErrorHandler error,
                               Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters ) {
            // The fourth array element must be a List<U_AVATAR_BOOK>.
            return SetUserAvatarBookAPI ( (int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(List<U_AVATAR_BOOK>)paramaters[3], success, error, throwIfCancelRequested, reportProgress );
        }
        //次回ログイン時に表示するキャラクター情報を設定する
        public IEnumerator SetUserAvatarBookAPI ( int uSERID,string uUID,string tRANSACTIONID,List<U_AVATAR_BOOK> uAVATARBOOK, Action<SetUserAvatarBookAPIResponse> success) {
            return SetUserAvatarBookAPI ( uSERID,uUID,tRANSACTIONID,uAVATARBOOK, success, null, null, null );
        }
		//次回ログイン時に表示するキャラクター情報を設定する
        public IEnumerator SetUserAvatarBookAPI ( int uSERID,string uUID,string tRANSACTIONID,List<U_AVATAR_BOOK> uAVATARBOOK, Action<SetUserAvatarBookAPIResponse> success, RpcoderErrorHandler error,Action throwIfCancelRequested, Action<float> reportProgress ) {
            // Book data is posted to its own path with the same three identifying fields as every
            // other request in this file.
            string path = "/avatar/SetUserAvatarBookAPI.php";
			var dic = new Dictionary<string, object> ();
            dic.Add ( "USER_ID", uSERID );
            dic.Add ( "UUID", uUID );
            dic.Add ( "TRANSACTIONID", tRANSACTIONID );
            // This is the only place the book list enters the request; it reaches the server only
            // as part of the encrypted string.
            dic.Add ( "U_AVATAR_BOOK", uAVATARBOOK );
			var crypt = new EncryptDecrypt.EncryptDecrypt256 ();
			var args = Json.Serialize(dic);
			args = crypt.EncryptRJ256(args);
		
            string text = null;
            string errorText = null;
            foreach ( var value in PostTextFromWww ( BaseUrl + path, args, throwIfCancelRequested, reportProgress, t => { text = t; }, t => { errorText = t; } ) ) {
                yield return value;
            }
            if ( error == null ) {
                error = ErrorHandler;
            }
            if ( errorText != null ) {
                error ( "TIMEOUT", DefaultErrorMessage + ( UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty ), null );
            } else {
                ParseResponse<SetUserAvatarBookAPIResponse> ( "SetUserAvatarBookAPI", text, ( jsonData ) => {
					return SetUserAvatarBookAPIResponse.Parse ( jsonData );
                }, ( ret ) => {
					success ( ret );
                }, error );
            }

            yield break;
        }



        /// <summary>
        /// Positional contract is identical to SetUserAvatarAPI: int, string, string,
        /// List&lt;U_AVATAR&gt;.
        /// </summary>
        public IEnumerator ChangeUserAvatarAPI ( Action<ChangeUserAvatarAPIResponse> success, RpcoderErrorHandler error,
                               Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters ) {
            return ChangeUserAvatarAPI ( (int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(List<U_AVATAR>)paramaters[3], success, error, throwIfCancelRequested, reportProgress );
        }
        //キャラクター情報を変更をし、状態を持つものは初期化。
        public IEnumerator ChangeUserAvatarAPI ( int uSERID,string uUID,string tRANSACTIONID,List<U_AVATAR> uAVATAR, Action<ChangeUserAvatarAPIResponse> success) {
            return ChangeUserAvatarAPI ( uSERID,uUID,tRANSACTIONID,uAVATAR, success, null, null, null );
        }
		//キャラクター情報を変更をし、状態を持つものは初期化。
        public IEnumerator ChangeUserAvatarAPI ( int uSERID,string uUID,string tRANSACTIONID,List<U_AVATAR> uAVATAR, Action<ChangeUserAvatarAPIResponse> success, RpcoderErrorHandler error,Action throwIfCancelRequested, Action<float> reportProgress ) {
            // The payload is built exactly as in SetUserAvatarAPI; only the path and the response
            // type differ, so the server decides what separates a change from a set.
            string path = "/avatar/ChangeUserAvatarAPI.php";
			var dic = new Dictionary<string, object> ();
            dic.Add ( "USER_ID", uSERID );
            dic.Add ( "UUID", uUID );
            dic.Add ( "TRANSACTIONID", tRANSACTIONID );
            dic.Add ( "U_AVATAR", uAVATAR );
			var crypt = new EncryptDecrypt.EncryptDecrypt256 ();
			var args = Json.Serialize(dic);
			args = crypt.EncryptRJ256(args);
		
            string text = null;
            string errorText = null;
            foreach ( var value in PostTextFromWww ( BaseUrl + path, args, throwIfCancelRequested, reportProgress, t => { text = t; }, t => { errorText = t; } ) ) {
                yield return value;
            }
            if ( error == null ) {
                error = ErrorHandler;
            }
            if ( errorText != null ) {
                error ( "TIMEOUT", DefaultErrorMessage + ( UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty ), null );
            } else {
                // The response is parsed as ChangeUserAvatarAPIResponse, so success receives that
                // type, not the Set response.
                ParseResponse<ChangeUserAvatarAPIResponse> ( "ChangeUserAvatarAPI", text, ( jsonData ) => {
					return ChangeUserAvatarAPIResponse.Parse ( jsonData );
                }, ( ret ) => {
					success ( ret );
                }, error );
            }

            yield break;
        }



        /// <summary>
        /// The fourth array element must be a List&lt;U_AVATAR_ITEM&gt;, the same type as
        /// SetUserAvatarItemAPI takes.
        /// </summary>
        public IEnumerator ChangeUserAvatarItemAPI ( Action<ChangeUserAvatarItemAPIResponse> success, RpcoderErrorHandler error,
                               Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters ) {
            return ChangeUserAvatarItemAPI ( (int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(List<U_AVATAR_ITEM>)paramaters[3], success, error, throwIfCancelRequested, reportProgress );
        }
        //キャラクター情報を変更をし、状態を持つものは初期化。
        public IEnumerator ChangeUserAvatarItemAPI ( int uSERID,string uUID,string tRANSACTIONID,List<U_AVATAR_ITEM> uAVATARITEM, Action<ChangeUserAvatarItemAPIResponse> success) {
            return ChangeUserAvatarItemAPI ( uSERID,uUID,tRANSACTIONID,uAVATARITEM, success, null, null, null );
        }
		//キャラクター情報を変更をし、状態を持つものは初期化。
        public IEnumerator ChangeUserAvatarItemAPI ( int uSERID,string uUID,string tRANSACTIONID,List<U_AVATAR_ITEM> uAVATARITEM, Action<ChangeUserAvatarItemAPIResponse> success, RpcoderErrorHandler error,Action throwIfCancelRequested, Action<float> reportProgress ) {
            // Only the path and response type separate this from SetUserAvatarItemAPI.
            string path = "/avatar/ChangeUserAvatarItemAPI.php";
			var dic = new Dictionary<string, object> ();
            dic.Add ( "USER_ID", uSERID );
            dic.Add ( "UUID", uUID );
            dic.Add ( "TRANSACTIONID", tRANSACTIONID );
            dic.Add ( "U_AVATAR_ITEM", uAVATARITEM );
			var crypt = new EncryptDecrypt.EncryptDecrypt256 ();
			var args = Json.Serialize(dic);
			args = crypt.EncryptRJ256(args);
		
            string text = null;
            string errorText = null;
            foreach ( var value in PostTextFromWww ( BaseUrl + path, args, throwIfCancelRequested, reportProgress, t => { text = t; }, t => { errorText = t; } ) ) {
                yield return value;
            }
            if ( error == null ) {
                error = ErrorHandler;
            }
            if ( errorText != null ) {
                error ( "TIMEOUT", DefaultErrorMessage + ( UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty ), null );
            } else {
                ParseResponse<ChangeUserAvatarItemAPIResponse> ( "ChangeUserAvatarItemAPI", text, ( jsonData ) => {
					return ChangeUserAvatarItemAPIResponse.Parse ( jsonData );
                }, ( ret ) => {
					success ( ret );
                }, error );
            }

            yield break;
        }



        /// <summary>
        /// The fourth array element must be a List&lt;U_AVATAR_MATERIAL&gt;.
        /// </summary>
        public IEnumerator ChangeUserAvatarMaterialAPI ( Action<ChangeUserAvatarMaterialAPIResponse> success, RpcoderErrorHandler error,
                               Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters ) {
            return ChangeUserAvatarMaterialAPI ( (int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(List<U_AVATAR_MATERIAL>)paramaters[3], success, error, throwIfCancelRequested, reportProgress );
        }
        //キャラクター情報を変更をし、状態を持つものは初期化。
        public IEnumerator ChangeUserAvatarMaterialAPI ( int uSERID,string uUID,string tRANSACTIONID,List<U_AVATAR_MATERIAL> uAVATARMATERIAL, Action<ChangeUserAvatarMaterialAPIResponse> success) {
            return ChangeUserAvatarMaterialAPI ( uSERID,uUID,tRANSACTIONID,uAVATARMATERIAL, success, null, null, null );
        }
		//キャラクター情報を変更をし、状態を持つものは初期化。
        public IEnumerator ChangeUserAvatarMaterialAPI ( int uSERID,string uUID,string tRANSACTIONID,List<U_AVATAR_MATERIAL> uAVATARMATERIAL, Action<ChangeUserAvatarMaterialAPIResponse> success, RpcoderErrorHandler error,Action throwIfCancelRequested, Action<float> reportProgress ) {
            // Only the path and response type separate this from SetUserAvatarMaterialAPI.
            string path = "/avatar/ChangeUserAvatarMaterialAPI.php";
			var dic = new Dictionary<string, object> ();
            dic.Add ( "USER_ID", uSERID );
            dic.Add ( "UUID", uUID );
            dic.Add ( "TRANSACTIONID", tRANSACTIONID );
            dic.Add ( "U_AVATAR_MATERIAL", uAVATARMATERIAL );
			var crypt = new EncryptDecrypt.EncryptDecrypt256 ();
			var args = Json.Serialize(dic);
			args = crypt.EncryptRJ256(args);
		
            string text = null;
            string errorText = null;
            foreach ( var value in PostTextFromWww ( BaseUrl + path, args, throwIfCancelRequested, reportProgress, t => { text = t; }, t => { errorText = t; } ) ) {
                yield return value;
            }
            if ( error == null ) {
                error = ErrorHandler;
            }
            if ( errorText != null ) {
                error ( "TIMEOUT", DefaultErrorMessage + ( UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty ), null );
            } else {
                ParseResponse<ChangeUserAvatarMaterialAPIResponse> ( "ChangeUserAvatarMaterialAPI", text, ( jsonData ) => {
					return ChangeUserAvatarMaterialAPIResponse.Parse ( jsonData );
                }, ( ret ) => {
					success ( ret );
                }, error );
            }

            yield break;
        }



        /// <summary>
        /// The fourth array element must be a List&lt;U_AVATAR_BOOK&gt;.
        /// </summary>
        public IEnumerator ChangeUserAvatarBookAPI ( Action<ChangeUserAvatarBookAPIResponse> success, RpcoderErrorHandler error,
                               Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters ) {
            return ChangeUserAvatarBookAPI ( (int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(List<U_AVATAR_BOOK>)paramaters[3], success, error, throwIfCancelRequested, reportProgress );
        }
        //次回ログイン時に表示するキャラクター情報を設定する
        public IEnumerator ChangeUserAvatarBookAPI ( int uSERID,string uUID,string tRANSACTIONID,List<U_AVATAR_BOOK> uAVATARBOOK, Action<ChangeUserAvatarBookAPIResponse> success) {
            return ChangeUserAvatarBookAPI ( uSERID,uUID,tRANSACTIONID,uAVATARBOOK, success, null, null, null );
        }
		//次回ログイン時に表示するキャラクター情報を設定する
        public IEnumerator ChangeUserAvatarBookAPI ( int uSERID,string uUID,string tRANSACTIONID,List<U_AVATAR_BOOK> uAVATARBOOK, Action<ChangeUserAvatarBookAPIResponse> success, RpcoderErrorHandler error,Action throwIfCancelRequested, Action<float> reportProgress ) {
            // Only the path and response type separate this from SetUserAvatarBookAPI.
            string path = "/avatar/ChangeUserAvatarBookAPI.php";
			var dic = new Dictionary<string, object> ();
            dic.Add ( "USER_ID", uSERID );
            dic.Add ( "UUID", uUID );
            dic.Add ( "TRANSACTIONID", tRANSACTIONID );
            dic.Add ( "U_AVATAR_BOOK", uAVATARBOOK );
			var crypt = new EncryptDecrypt.EncryptDecrypt256 ();
			var args = Json.Serialize(dic);
			args = crypt.EncryptRJ256(args);
		
            string text = null;
            string errorText = null;
            foreach ( var value in PostTextFromWww ( BaseUrl + path, args, throwIfCancelRequested, reportProgress, t => { text = t; }, t => { errorText = t; } ) ) {
                yield return value;
            }
            if ( error == null ) {
                error = ErrorHandler;
            }
            if ( errorText != null ) {
                error ( "TIMEOUT", DefaultErrorMessage + ( UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty ), null );
            } else {
                ParseResponse<ChangeUserAvatarBookAPIResponse> ( "ChangeUserAvatarBookAPI", text, ( jsonData ) => {
					return ChangeUserAvatarBookAPIResponse.Parse ( jsonData );
                }, ( ret ) => {
					success ( ret );
                }, error );
            }

            yield break;
        }


        /// <summary>
        /// Gacha calls take just three array elements: int user ID, string UUID, string transaction
        /// ID; any further elements are ignored.
        /// </summary>
        public IEnumerator GetMasterGachaListAPI ( Action<GetMasterGachaListAPIResponse> success, RpcoderErrorHandler error,
		                                        Action throwIfCancelRequested, Action<float> reportProgress, params object [] paramaters ) {
			return GetMasterGachaListAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], success, error, throwIfCancelRequested, reportProgress );
		}
		//メニューからガチャ画面を開くたびに呼び出す
		public IEnumerator GetMasterGachaListAPI ( int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterGachaListAPIResponse> success) {
			return GetMasterGachaListAPI ( uSERID, uUID, tRANSACTIONID, success, null, null, null );
		}
		//メニューからガチャ画面を開くたびに呼び出す
		public IEnumerator GetMasterGachaListAPI ( int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterGachaListAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress ) {
			// The payload holds only the three identifying fields, with no list.
			string path = "/gacha/GetMasterGachaListAPI.php";
			var dic = new Dictionary<string, object> ();
			dic.Add ( "USER_ID", uSERID );
			dic.Add ( "UUID", uUID );
			dic.Add ( "TRANSACTIONID", tRANSACTIONID );
			var crypt = new EncryptDecrypt.EncryptDecrypt256 ();
			var args = Json.Serialize(dic);
			args = crypt.EncryptRJ256(args);
			
			string text = null;
			string errorText = null;
			// The transfer is relayed the same way as in the avatar calls, so the caller waits for
			// the full request.
			foreach ( var value in PostTextFromWww ( BaseUrl + path, args, throwIfCancelRequested, reportProgress, t => { text = t; }, t => { errorText = t; } ) ) {
				yield return value;
			}

			if ( error == null ) {
				error = ErrorHandler;
			}
			if ( errorText != null ) {
				// Transport errors here are reported under "TIMEOUT" too, with the same debug-only
				// detail.
				error ( "TIMEOUT", DefaultErrorMessage + ( UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty ), null );
			} else {
				ParseResponse<GetMasterGachaListAPIResponse> ( "GetMasterGachaListAPI", text, ( jsonData ) => {
					return GetMasterGachaListAPIResponse.Parse ( jsonData );
				}, ( ret ) => {
					success ( ret );
				}, error );
			}
			
			// As elsewhere, error or ParseResponse has been called before enumeration ends.
			yield break;
		}
	

		/// <summary>
		/// Same three-element positional contract as GetMasterGachaListAPI.
		/// </summary>
		public IEnumerator GetLocalGachaRateAPI ( Action<GetLocalGachaRateAPIResponse> success, RpcoderErrorHandler error,
		                                        Action throwIfCancelRequested, Action<float> reportProgress, params object [] paramaters ) {
			return GetLocalGachaRateAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], success, error, throwIfCancelRequested, reportProgress );
		}
		//デフォルトのガチャ画面を開くたびに呼び出す
		public IEnumerator GetLocalGachaRateAPI ( int uSERID, string uUID, string tRANSACTIONID, Action<GetLocalGachaRateAPIResponse> success) {
			return GetLocalGachaRateAPI ( uSERID, uUID, tRANSACTIONID, success, null, null, null );
		}
		//デフォルトのガチャ画面を開くたびに呼び出す
		public IEnumerator GetLocalGachaRateAPI ( int uSERID, string uUID, string tRANSACTIONID, Action<GetLocalGachaRateAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress ) {
			// Only the path and response type separate this from GetMasterGachaListAPI; the
			// payload is the same three fields.
			string path = "/gacha/GetLocalGachaRateAPI.php";
			var dic = new Dictionary<string, object> ();
			dic.Add ( "USER_ID", uSERID );
			dic.Add ( "UUID", uUID );
			dic.Add ( "TRANSACTIONID", tRANSACTIONID );
			var crypt = new EncryptDecrypt.EncryptDecrypt256 ();
			var args = Json.Serialize(dic);
			args = crypt.EncryptRJ256(args);
			
			string text = null;
			string errorText = null;
			foreach ( var value in PostTextFromWww ( BaseUrl + path, args, throwIfCancelRequested, reportProgress, t => { text = t; }, t => { errorText = t; } ) ) {
				yield return value;
			}

			if ( error == null ) {
				error = ErrorHandler;
			}
			if ( errorText != null ) {
				error ( "TIMEOUT", DefaultErrorMessage + ( UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty ), null );
			} else {
				// The reply is parsed as GetLocalGachaRateAPIResponse before success gets it.
				ParseResponse<GetLocalGachaRateAPIResponse> ( "GetLocalGachaRateAPI", text, ( jsonData ) => {
					return GetLocalGachaRateAPIResponse.Parse ( jsonData );
				}, ( ret ) => {
					success ( ret );
				}, error );
			}
			
			yield break;
		}
	

		/// <summary>
		/// The array must hold an int, two strings and a List&lt;int&gt; in that order; the casts
		/// run at call time, so a bad array throws before any request is built.
		/// </summary>
		public IEnumerator SellCardAPI ( Action<SellCardAPIResponse> success, RpcoderErrorHandler error,
		                                        Action throwIfCancelRequested, Action<float> reportProgress, params object [] paramaters ) {
			// Forwards the four cast values together with success, error, cancellation and
			// progress to the typed SellCardAPI overload, which is where the request is built.
			return SellCardAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (List<int>)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
		}
    }
}
