/*
 * Each endpoint here runs as an IEnumerator coroutine. It builds a dictionary from its arguments,
 * serializes it with UnityORM.Json, passes the text through EncryptRJ256 and posts the result to
 * BaseUrl plus a fixed PHP path. Every endpoint except GetMasterTargetAPI has three chained
 * overloads: a params object[] form that casts slots by position, a success-only form that passes
 * null for the rest, and a full form that does the work. The full form yields every step of
 * PostTextFromWww and then either reports the captured error text or hands the response text to
 * ParseResponse with a typed Parse delegate. Calls share only the class members BaseUrl,
 * ErrorHandler and DefaultErrorMessage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace BrireFen.WebApi {
    public partial class MikuAPI : MikuAPIInterface, IResponseRaiser
    {
		//GetMasterTargetAPI
		public IEnumerator GetMasterTargetAPI(int uSERID , string uUID , string tRANSACTIONID , System.Action<GetMasterTargetAPIResponse> success , RpcoderErrorHandler error , System.Action throwIfCancelRequested , System.Action<float> reportProgress) {
            // The URL is built as BaseUrl + path with no separator handling. If BaseUrl ended in a
            // slash, the request would go to a path holding "//" before "target".
            string path = "/target/GetMasterTargetAPI.php";
			
			
            // Dictionary.Add throws ArgumentException on a repeated key. The keys in each method
            // are distinct string literals, so this cannot happen here. The int argument is stored
            // boxed in the object-valued dictionary.
            var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			
			EncryptDecrypt.EncryptDecrypt256 ED = new EncryptDecrypt.EncryptDecrypt256();
			// The whole dictionary becomes one JSON string before anything else happens. The
			// server therefore receives a single body, not separate form fields, and renaming a
			// key here changes what it has to read.
			string json = UnityORM.Json.Serialize(dic);	
			// json is overwritten with the EncryptRJ256 result. Every later use of json, including
			// the debug text in the failure branch, sees that output and never the plain JSON.
			json = ED.EncryptRJ256(json);
			
            // Both locals start null and change only through the two lambdas handed to
            // PostTextFromWww. The failure check below depends on errorText staying null when no
            // error is delivered.
            string responseText = null;
            string errorText = null;
            // Re-yielding every item from PostTextFromWww keeps this coroutine suspended until the
            // post completes, so whatever iterates this IEnumerator also drives the inner request.
            // The cancellation and progress delegates go straight through to it, still null when
            // the short overload was used.
            foreach(var _ in PostTextFromWww(BaseUrl + path , json , throwIfCancelRequested , reportProgress , x => responseText = x , x => errorText = x)) yield return _;
            // A null error argument is replaced by the class-level ErrorHandler here, after the
            // request. Both the failure branch and ParseResponse then receive the same handler,
            // which is non-null as long as ErrorHandler is set.
            if(error == null) error = ErrorHandler;
            if(errorText != null) {
                // Any non-null errorText is reported under the fixed code "TIMEOUT", whatever its
                // content. In a debug build the message also gets a newline, the URL, the payload
                // re-encoded by ToJson and the raw error text. In other builds it is
                // DefaultErrorMessage alone, and the third argument is null either way.
                error("TIMEOUT" , DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + json.ToJson() + "\n" + errorText) : string.Empty) , null);
                // yield break ends the coroutine on this path. ParseResponse is skipped and
                // success is not called after a request error.
                yield break;
            }
            // ParseResponse gets a label, the raw text and a delegate that turns parsed JSON into
            // GetMasterTargetAPIResponse. The delegate lets one shared routine serve every
            // response type, and it decides between success and error.
            ParseResponse("GetMasterTargetAPI" , responseText , jsonData => GetMasterTargetAPIResponse.Parse(jsonData) , success , error);
        }

		//GetMasterBattleSoundAPI
		public IEnumerator GetMasterBattleSoundAPI(System.Action<GetMasterBattleSoundAPIResponse> success , RpcoderErrorHandler error , System.Action throwIfCancelRequested , System.Action<float> reportProgress , params object[] paramaters) {
			// This forwarding overload is not an iterator, so the casts run when it is called, not
			// when the coroutine starts. Slot 0 must be a boxed int: a boxed long throws
			// InvalidCastException and a null throws NullReferenceException. An array shorter than
			// three throws IndexOutOfRangeException, and extra elements are ignored.
			return GetMasterBattleSoundAPI((int)paramaters[0] , (string)paramaters[1] , (string)paramaters[2] , success , error , throwIfCancelRequested , reportProgress);
		}

		public IEnumerator GetMasterBattleSoundAPI(int uSERID , string uUID , string tRANSACTIONID , System.Action<GetMasterBattleSoundAPIResponse> success) {
			// The short form passes null for error, cancellation and progress. The full form then
			// substitutes ErrorHandler for the missing error handler once the request finishes.
			return GetMasterBattleSoundAPI(uSERID , uUID , tRANSACTIONID , success , null , null , null);
		}
        /// <summary>
        /// Unlike the two forwarding overloads above, this one contains yield statements, so it is
        /// an iterator. Nothing in it, not even building the payload, runs until the returned
        /// IEnumerator is first advanced.
        /// </summary>
        public IEnumerator GetMasterBattleSoundAPI(int uSERID , string uUID , string tRANSACTIONID , System.Action<GetMasterBattleSoundAPIResponse> success , RpcoderErrorHandler error , System.Action throwIfCancelRequested , System.Action<float> reportProgress) {
            // Only this path and the response type used in ParseResponse tell this request apart
            // from the other three-field requests in this file. Their payloads are built the same
            // way.
            string path = "/battle/GetMasterBattleSoundAPI.php";
			
			
            var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			
			EncryptDecrypt.EncryptDecrypt256 ED = new EncryptDecrypt.EncryptDecrypt256();
			string json = UnityORM.Json.Serialize(dic);	
			json = ED.EncryptRJ256(json);
			
            string responseText = null;
            string errorText = null;
            foreach(var _ in PostTextFromWww(BaseUrl + path , json , throwIfCancelRequested , reportProgress , x => responseText = x , x => errorText = x)) yield return _;
            if(error == null) error = ErrorHandler;
            if(errorText != null) {
                // As in the other methods, "TIMEOUT" labels every transport error. The debug-only
                // suffix shows the transformed payload held in json, not the dictionary.
                error("TIMEOUT" , DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + json.ToJson() + "\n" + errorText) : string.Empty) , null);
                yield break;
            }
            // The label string passed here matches the method name. Adding an endpoint by copying
            // a block means updating this label, the path and the Parse type together.
            ParseResponse("GetMasterBattleSoundAPI" , responseText , jsonData => GetMasterBattleSoundAPIResponse.Parse(jsonData) , success , error);
        }

		//ContinueBattleAPI
		public IEnumerator ContinueBattleAPI(System.Action<ContinueBattleAPIResponse> success , RpcoderErrorHandler error , System.Action throwIfCancelRequested , System.Action<float> reportProgress , params object[] paramaters) {
			// Slot 3 becomes sTONECNT and is sent as STONE_CNT. For example, new object[]{ 7, "u",
			// "t", 2 } posts USER_ID 7, UUID "u", TRANSACTIONID "t" and STONE_CNT 2.
			return ContinueBattleAPI((int)paramaters[0] , (string)paramaters[1] , (string)paramaters[2] , (int)paramaters[3] , success , error , throwIfCancelRequested , reportProgress);
		}

		public IEnumerator ContinueBattleAPI(int uSERID , string uUID , string tRANSACTIONID , int sTONECNT , System.Action<ContinueBattleAPIResponse> success) {
			return ContinueBattleAPI(uSERID , uUID , tRANSACTIONID , sTONECNT , success , null , null , null);
		}
        public IEnumerator ContinueBattleAPI(int uSERID , string uUID , string tRANSACTIONID , int sTONECNT , System.Action<ContinueBattleAPIResponse> success , RpcoderErrorHandler error , System.Action throwIfCancelRequested , System.Action<float> reportProgress) {
            string path = "/battle/ContinueBattleAPI.php";
			
			
            var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			// STONE_CNT is the only field beyond the three common keys. The int is sent exactly as
			// given, with no range check on this side, so zero or a negative count reaches the
			// server unchanged.
			dic.Add("STONE_CNT", sTONECNT);
			
			EncryptDecrypt.EncryptDecrypt256 ED = new EncryptDecrypt.EncryptDecrypt256();
			string json = UnityORM.Json.Serialize(dic);	
			json = ED.EncryptRJ256(json);
			
            string responseText = null;
            string errorText = null;
            foreach(var _ in PostTextFromWww(BaseUrl + path , json , throwIfCancelRequested , reportProgress , x => responseText = x , x => errorText = x)) yield return _;
            if(error == null) error = ErrorHandler;
            if(errorText != null) {
                error("TIMEOUT" , DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + json.ToJson() + "\n" + errorText) : string.Empty) , null);
                yield break;
            }
            ParseResponse("ContinueBattleAPI" , responseText , jsonData => ContinueBattleAPIResponse.Parse(jsonData) , success , error);
        }

		//ExpandCardBoxAPI
		public IEnumerator ExpandCardBoxAPI(System.Action<ExpandCardBoxAPIResponse> success , RpcoderErrorHandler error , System.Action throwIfCancelRequested , System.Action<float> reportProgress , params object[] paramaters) {
			// Six slots map by position: 0 user id, 1 and 2 the two strings, 3 stone count, 4
			// possession limit and 5 owned stone. Slots 3 to 5 are all ints, so swapping them
			// compiles and runs but sends the values under the wrong keys.
			return ExpandCardBoxAPI((int)paramaters[0] , (string)paramaters[1] , (string)paramaters[2] , (int)paramaters[3] , (int)paramaters[4] , (int)paramaters[5] , success , error , throwIfCancelRequested , reportProgress);
		}

		public IEnumerator ExpandCardBoxAPI(int uSERID , string uUID , string tRANSACTIONID , int sTONECNT , int pOSSESSIONLIMIT , int oWNEDSTONE , System.Action<ExpandCardBoxAPIResponse> success) {
			return ExpandCardBoxAPI(uSERID , uUID , tRANSACTIONID , sTONECNT , pOSSESSIONLIMIT , oWNEDSTONE , success , null , null , null);
		}
        public IEnumerator ExpandCardBoxAPI(int uSERID , string uUID , string tRANSACTIONID , int sTONECNT , int pOSSESSIONLIMIT , int oWNEDSTONE , System.Action<ExpandCardBoxAPIResponse> success , RpcoderErrorHandler error , System.Action throwIfCancelRequested , System.Action<float> reportProgress) {
            string path = "/card/ExpandCardBoxAPI.php";
			
			
            var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			// The three extra ints are forwarded without comparison. For example, STONE_CNT 5 with
			// OWNED_STONE 3 is posted as given, and any check between them is left to the server's
			// reply.
			dic.Add("STONE_CNT", sTONECNT);
			dic.Add("POSSESSION_LIMIT", pOSSESSIONLIMIT);
			dic.Add("OWNED_STONE", oWNEDSTONE);
			
			EncryptDecrypt.EncryptDecrypt256 ED = new EncryptDecrypt.EncryptDecrypt256();
			string json = UnityORM.Json.Serialize(dic);	
			json = ED.EncryptRJ256(json);
			
            string responseText = null;
            string errorText = null;
            // The captured locals are read only after this loop ends. Reading responseText before
            // the inner request completes would see null.
            foreach(var _ in PostTextFromWww(BaseUrl + path , json , throwIfCancelRequested , reportProgress , x => responseText = x , x => errorText = x)) yield return _;
            if(error == null) error = ErrorHandler;
            if(errorText != null) {
                error("TIMEOUT" , DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + json.ToJson() + "\n" + errorText) : string.Empty) , null);
                yield break;
            }
            // ExpandCardBoxAPIResponse.Parse runs inside ParseResponse, not here, so a parse
            // failure goes through that shared path, not through the "TIMEOUT" branch.
            ParseResponse("ExpandCardBoxAPI" , responseText , jsonData => ExpandCardBoxAPIResponse.Parse(jsonData) , success , error);
        }

		//ExpandCostumeBoxAPI
		public IEnumerator ExpandCostumeBoxAPI(System.Action<ExpandCostumeBoxAPIResponse> success , RpcoderErrorHandler error , System.Action throwIfCancelRequested , System.Action<float> reportProgress , params object[] paramaters) {
			// This uses the same six-slot layout as ExpandCardBoxAPI, so one object[] built for
			// one request also fits the other. Only the URL and the response type differ.
			return ExpandCostumeBoxAPI((int)paramaters[0] , (string)paramaters[1] , (string)paramaters[2] , (int)paramaters[3] , (int)paramaters[4] , (int)paramaters[5] , success , error , throwIfCancelRequested , reportProgress);
		}

		public IEnumerator ExpandCostumeBoxAPI(int uSERID , string uUID , string tRANSACTIONID , int sTONECNT , int pOSSESSIONLIMIT , int oWNEDSTONE , System.Action<ExpandCostumeBoxAPIResponse> success) {
			return ExpandCostumeBoxAPI(uSERID , uUID , tRANSACTIONID , sTONECNT , pOSSESSIONLIMIT , oWNEDSTONE , success , null , null , null);
		}
        public IEnumerator ExpandCostumeBoxAPI(int uSERID , string uUID , string tRANSACTIONID , int sTONECNT , int pOSSESSIONLIMIT , int oWNEDSTONE , System.Action<ExpandCostumeBoxAPIResponse> success , RpcoderErrorHandler error , System.Action throwIfCancelRequested , System.Action<float> reportProgress) {
            // The dictionary built below matches the card-box request key for key. Only this path
            // under /avatar separates the two on the wire.
            string path = "/avatar/ExpandCostumeBoxAPI.php";
			
			
            var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			dic.Add("STONE_CNT", sTONECNT);
			dic.Add("POSSESSION_LIMIT", pOSSESSIONLIMIT);
			dic.Add("OWNED_STONE", oWNEDSTONE);
			
			EncryptDecrypt.EncryptDecrypt256 ED = new EncryptDecrypt.EncryptDecrypt256();
			string json = UnityORM.Json.Serialize(dic);	
			json = ED.EncryptRJ256(json);
			
            string responseText = null;
            string errorText = null;
            foreach(var _ in PostTextFromWww(BaseUrl + path , json , throwIfCancelRequested , reportProgress , x => responseText = x , x => errorText = x)) yield return _;
            if(error == null) error = ErrorHandler;
            if(errorText != null) {
                error("TIMEOUT" , DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + json.ToJson() + "\n" + errorText) : string.Empty) , null);
                yield break;
            }
            // The error handler passed here is already the defaulted one from the check above, so
            // a null error from the caller still ends up with ErrorHandler.
            ParseResponse("ExpandCostumeBoxAPI" , responseText , jsonData => ExpandCostumeBoxAPIResponse.Parse(jsonData) , success , error);
        }

		//GetMasterEffectAPI
		public IEnumerator GetMasterEffectAPI(System.Action<GetMasterEffectAPIResponse> success , RpcoderErrorHandler error , System.Action throwIfCancelRequested , System.Action<float> reportProgress , params object[] paramaters) {
			// Three slots are read: an int, then two strings. Passing the user id as a string
			// throws InvalidCastException at call time, before any request is made.
			return GetMasterEffectAPI((int)paramaters[0] , (string)paramaters[1] , (string)paramaters[2] , success , error , throwIfCancelRequested , reportProgress);
		}

		public IEnumerator GetMasterEffectAPI(int uSERID , string uUID , string tRANSACTIONID , System.Action<GetMasterEffectAPIResponse> success) {
			return GetMasterEffectAPI(uSERID , uUID , tRANSACTIONID , success , null , null , null);
		}
        public IEnumerator GetMasterEffectAPI(int uSERID , string uUID , string tRANSACTIONID , System.Action<GetMasterEffectAPIResponse> success , RpcoderErrorHandler error , System.Action throwIfCancelRequested , System.Action<float> reportProgress) {
            // This request sends only the common three fields under the /effect path.
            string path = "/effect/GetMasterEffectAPI.php";
			
			
            var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			
			EncryptDecrypt.EncryptDecrypt256 ED = new EncryptDecrypt.EncryptDecrypt256();
			string json = UnityORM.Json.Serialize(dic);	
			json = ED.EncryptRJ256(json);
			
            string responseText = null;
            string errorText = null;
            foreach(var _ in PostTextFromWww(BaseUrl + path , json , throwIfCancelRequested , reportProgress , x => responseText = x , x => errorText = x)) yield return _;
            if(error == null) error = ErrorHandler;
            if(errorText != null) {
                error("TIMEOUT" , DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + json.ToJson() + "\n" + errorText) : string.Empty) , null);
                yield break;
            }
            ParseResponse("GetMasterEffectAPI" , responseText , jsonData => GetMasterEffectAPIResponse.Parse(jsonData) , success , error);
        }

		//SetUserCardFavoriteAPI
		public IEnumerator SetUserCardFavoriteAPI(System.Action<SetUserCardFavoriteAPIResponse> success , RpcoderErrorHandler error , System.Action throwIfCancelRequested , System.Action<float> reportProgress , params object[] paramaters) {
			// Slots 3 and 4 become iD and fAVORITE, both unboxed as int. Passing a bool for the
			// favorite flag fails the cast with InvalidCastException.
			return SetUserCardFavoriteAPI((int)paramaters[0] , (string)paramaters[1] , (string)paramaters[2] , (int)paramaters[3] , (int)paramaters[4] , success , error , throwIfCancelRequested , reportProgress);
		}

		public IEnumerator SetUserCardFavoriteAPI(int uSERID , string uUID , string tRANSACTIONID , int iD , int fAVORITE , System.Action<SetUserCardFavoriteAPIResponse> success) {
			return SetUserCardFavoriteAPI(uSERID , uUID , tRANSACTIONID , iD , fAVORITE , success , null , null , null);
		}
        public IEnumerator SetUserCardFavoriteAPI(int uSERID , string uUID , string tRANSACTIONID , int iD , int fAVORITE , System.Action<SetUserCardFavoriteAPIResponse> success , RpcoderErrorHandler error , System.Action throwIfCancelRequested , System.Action<float> reportProgress) {
            string path = "/card/SetUserCardFavoriteAPI.php";
			
			
            var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			// ID and FAVORITE go out as plain ints. Nothing here limits FAVORITE to 0 or 1, so any
			// int the caller supplies reaches the server.
			dic.Add("ID", iD);
			dic.Add("FAVORITE", fAVORITE);
			
			EncryptDecrypt.EncryptDecrypt256 ED = new EncryptDecrypt.EncryptDecrypt256();
			string json = UnityORM.Json.Serialize(dic);	
			json = ED.EncryptRJ256(json);
			
            string responseText = null;
            string errorText = null;
            foreach(var _ in PostTextFromWww(BaseUrl + path , json , throwIfCancelRequested , reportProgress , x => responseText = x , x => errorText = x)) yield return _;
            if(error == null) error = ErrorHandler;
            if(errorText != null) {
                error("TIMEOUT" , DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + json.ToJson() + "\n" + errorText) : string.Empty) , null);
                yield break;
            }
            // Success is called only from within ParseResponse. This method never calls it
            // directly, so a caller waiting on success relies on that routine's choice.
            ParseResponse("SetUserCardFavoriteAPI" , responseText , jsonData => SetUserCardFavoriteAPIResponse.Parse(jsonData) , success , error);
        }

		//GetUserAvatarAPI
		public IEnumerator GetUserAvatarAPI(System.Action<GetUserAvatarAPIResponse> success , RpcoderErrorHandler error , System.Action throwIfCancelRequested , System.Action<float> reportProgress , params object[] paramaters) {
			// Same three-slot layout as GetMasterEffectAPI. The same array works for all the
			// three-field requests in this file.
			return GetUserAvatarAPI((int)paramaters[0] , (string)paramaters[1] , (string)paramaters[2] , success , error , throwIfCancelRequested , reportProgress);
		}

		public IEnumerator GetUserAvatarAPI(int uSERID , string uUID , string tRANSACTIONID , System.Action<GetUserAvatarAPIResponse> success) {
			return GetUserAvatarAPI(uSERID , uUID , tRANSACTIONID , success , null , null , null);
		}
        public IEnumerator GetUserAvatarAPI(int uSERID , string uUID , string tRANSACTIONID , System.Action<GetUserAvatarAPIResponse> success , RpcoderErrorHandler error , System.Action throwIfCancelRequested , System.Action<float> reportProgress) {
            // This request carries only the common three fields. The path alone selects what the
            // server returns in GetUserAvatarAPIResponse.
            string path = "/avatar/GetUserAvatarAPI.php";
			
			
            var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			
			EncryptDecrypt.EncryptDecrypt256 ED = new EncryptDecrypt.EncryptDecrypt256();
			string json = UnityORM.Json.Serialize(dic);	
			json = ED.EncryptRJ256(json);
			
            string responseText = null;
            string errorText = null;
            // Progress reporting, if any, happens only during this loop. Encryption and parsing
            // before and after it report nothing through reportProgress.
            foreach(var _ in PostTextFromWww(BaseUrl + path , json , throwIfCancelRequested , reportProgress , x => responseText = x , x => errorText = x)) yield return _;
            if(error == null) error = ErrorHandler;
            if(errorText != null) {
                error("TIMEOUT" , DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + json.ToJson() + "\n" + errorText) : string.Empty) , null);
                yield break;
            }
            // The typed Parse delegate is created per call as a lambda. It is used only once
            // ParseResponse has the response text.
            ParseResponse("GetUserAvatarAPI" , responseText , jsonData => GetUserAvatarAPIResponse.Parse(jsonData) , success , error);
        }

		//GetUserAvatarItemAPI
		public IEnumerator GetUserAvatarItemAPI(System.Action<GetUserAvatarItemAPIResponse> success , RpcoderErrorHandler error , System.Action throwIfCancelRequested , System.Action<float> reportProgress , params object[] paramaters) {
			// The casts happen before the iterator below is created. A bad array therefore throws
			// at the call site, not inside the running coroutine.
			return GetUserAvatarItemAPI((int)paramaters[0] , (string)paramaters[1] , (string)paramaters[2] , success , error , throwIfCancelRequested , reportProgress);
		}

		public IEnumerator GetUserAvatarItemAPI(int uSERID , string uUID , string tRANSACTIONID , System.Action<GetUserAvatarItemAPIResponse> success) {
			return GetUserAvatarItemAPI(uSERID , uUID , tRANSACTIONID , success , null , null , null);
		}
        public IEnumerator GetUserAvatarItemAPI(int uSERID , string uUID , string tRANSACTIONID , System.Action<GetUserAvatarItemAPIResponse> success , RpcoderErrorHandler error , System.Action throwIfCancelRequested , System.Action<float> reportProgress) {
            // Same payload as the other /avatar read requests. Only the path and the
            // GetUserAvatarItemAPIResponse type differ.
            string path = "/avatar/GetUserAvatarItemAPI.php";
			
			
            var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			
			EncryptDecrypt.EncryptDecrypt256 ED = new EncryptDecrypt.EncryptDecrypt256();
			string json = UnityORM.Json.Serialize(dic);	
			json = ED.EncryptRJ256(json);
			
            string responseText = null;
            string errorText = null;
            foreach(var _ in PostTextFromWww(BaseUrl + path , json , throwIfCancelRequested , reportProgress , x => responseText = x , x => errorText = x)) yield return _;
            if(error == null) error = ErrorHandler;
            if(errorText != null) {
                // The error branch and the parse step are exclusive: once errorText is set, this
                // call ends here.
                error("TIMEOUT" , DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + json.ToJson() + "\n" + errorText) : string.Empty) , null);
                yield break;
            }
            // ParseResponse receives responseText as captured. If the success callback of
            // PostTextFromWww never set it, the value passed is null.
            ParseResponse("GetUserAvatarItemAPI" , responseText , jsonData => GetUserAvatarItemAPIResponse.Parse(jsonData) , success , error);
        }

		//GetUserAvatarMaterialAPI
		public IEnumerator GetUserAvatarMaterialAPI(System.Action<GetUserAvatarMaterialAPIResponse> success , RpcoderErrorHandler error , System.Action throwIfCancelRequested , System.Action<float> reportProgress , params object[] paramaters) {
			// Three positional slots, as in the other read-only requests. Extra array elements are
			// ignored.
			return GetUserAvatarMaterialAPI((int)paramaters[0] , (string)paramaters[1] , (string)paramaters[2] , success , error , throwIfCancelRequested , reportProgress);
		}

		public IEnumerator GetUserAvatarMaterialAPI(int uSERID , string uUID , string tRANSACTIONID , System.Action<GetUserAvatarMaterialAPIResponse> success) {
			return GetUserAvatarMaterialAPI(uSERID , uUID , tRANSACTIONID , success , null , null , null);
		}
        public IEnumerator GetUserAvatarMaterialAPI(int uSERID , string uUID , string tRANSACTIONID , System.Action<GetUserAvatarMaterialAPIResponse> success , RpcoderErrorHandler error , System.Action throwIfCancelRequested , System.Action<float> reportProgress) {
            // This is a three-field request under /avatar, identical in body to the neighbouring
            // avatar reads.
            string path = "/avatar/GetUserAvatarMaterialAPI.php";
			
			
            var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			
			EncryptDecrypt.EncryptDecrypt256 ED = new EncryptDecrypt.EncryptDecrypt256();
			string json = UnityORM.Json.Serialize(dic);	
			json = ED.EncryptRJ256(json);
			
            string responseText = null;
            string errorText = null;
            foreach(var _ in PostTextFromWww(BaseUrl + path , json , throwIfCancelRequested , reportProgress , x => responseText = x , x => errorText = x)) yield return _;
            if(error == null) error = ErrorHandler;
            if(errorText != null) {
                error("TIMEOUT" , DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + json.ToJson() + "\n" + errorText) : string.Empty) , null);
                yield break;
            }
            // The label and Parse type here must stay paired with the path above for the response
            // to be handled as GetUserAvatarMaterialAPIResponse.
            ParseResponse("GetUserAvatarMaterialAPI" , responseText , jsonData => GetUserAvatarMaterialAPIResponse.Parse(jsonData) , success , error);
        }

		//GetUserAvatarBookAPI
		public IEnumerator GetUserAvatarBookAPI(System.Action<GetUserAvatarBookAPIResponse> success , RpcoderErrorHandler error , System.Action throwIfCancelRequested , System.Action<float> reportProgress , params object[] paramaters) {
			// Casting happens eagerly, as in every params overload in this file.
			return GetUserAvatarBookAPI((int)paramaters[0] , (string)paramaters[1] , (string)paramaters[2] , success , error , throwIfCancelRequested , reportProgress);
		}

		public IEnumerator GetUserAvatarBookAPI(int uSERID , string uUID , string tRANSACTIONID , System.Action<GetUserAvatarBookAPIResponse> success) {
			return GetUserAvatarBookAPI(uSERID , uUID , tRANSACTIONID , success , null , null , null);
		}
        public IEnumerator GetUserAvatarBookAPI(int uSERID , string uUID , string tRANSACTIONID , System.Action<GetUserAvatarBookAPIResponse> success , RpcoderErrorHandler error , System.Action throwIfCancelRequested , System.Action<float> reportProgress) {
            // The last endpoint follows the same three-field pattern, under /avatar.
            string path = "/avatar/GetUserAvatarBookAPI.php";
			
			
            var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			
			EncryptDecrypt.EncryptDecrypt256 ED = new EncryptDecrypt.EncryptDecrypt256();
			string json = UnityORM.Json.Serialize(dic);	
			json = ED.EncryptRJ256(json);
			
            string responseText = null;
            string errorText = null;
            // Each item from PostTextFromWww is passed upward unchanged. The caller sees the inner
            // request's yield values directly.
            foreach(var _ in PostTextFromWww(BaseUrl + path , json , throwIfCancelRequested , reportProgress , x => responseText = x , x => errorText = x)) yield return _;
            if(error == null) error = ErrorHandler;
            if(errorText != null) {
                error("TIMEOUT" , DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + json.ToJson() + "\n" + errorText) : string.Empty) , null);
                yield break;
            }
            // After a successful post, control ends with ParseResponse. Whether success or error
            // fires from here is decided entirely by that routine and
            // GetUserAvatarBookAPIResponse.Parse.
            ParseResponse("GetUserAvatarBookAPI" , responseText , jsonData => GetUserAvatarBookAPIResponse.Parse(jsonData) , success , error);
        }
	}
}
