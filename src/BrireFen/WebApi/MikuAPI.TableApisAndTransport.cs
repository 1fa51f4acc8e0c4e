/*
 * Client-side request methods for several server endpoints, plus the transport and reply handling
 * they share. Each full-signature method puts its arguments into a dictionary under fixed
 * upper-case keys, serialises it to JSON and encrypts it with EncryptRJ256. It then iterates
 * PostTextFromWww, which adds the instance's commonParameterList entries, posts the body, polls
 * the WWW once per frame, and reports the outcome through two string callbacks captured into
 * locals. After the transfer, a transport failure goes to the error handler as "TIMEOUT";
 * otherwise ParseResponse decrypts, validates and maps the reply and hands its first element to
 * success. Shorter overloads forward to the full one, either with null callbacks or with a
 * positionally cast params array.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

namespace BrireFen.WebApi {
    public partial class MikuAPI: MikuAPIInterface, IResponseRaiser
    {
        // <summary>
        // アプリ起動通知
        // </summary>
        public IEnumerator StartAppAPI (
            int uSERID, 
            string uUID, 
            string tRANSACTIONID, 
            string aPPVERSION, 
            int pLATFORMTYPE, 
            Action<StartAppAPIResponse> success, 
            RpcoderErrorHandler error, 
            Action throwIfCancelRequested, 
            Action<float> reportProgress) {
            var path = "/StartAppAPI.php";

            // The key names are the wire format the server reads, and Dictionary.Add throws on a
            // duplicate key, so each key can be added only once.
            var dic = new Dictionary <string, object> ();

            dic.Add("USER_ID", uSERID);
            dic.Add("UUID", uUID);
            dic.Add("TRANSACTIONID", tRANSACTIONID);
            dic.Add ("APP_VERSION", aPPVERSION);
            dic.Add ("PLATFORM_TYPE", pLATFORMTYPE);

            // The JSON text is encrypted before sending; the reply is decrypted later in
            // ParseResponse with a separate EncryptDecrypt256 instance.
            var req = new EncryptDecrypt.EncryptDecrypt256();
            string args = UnityORM.Json.Serialize(dic);
            args = req.EncryptRJ256(args);
            // Both locals stay null until PostTextFromWww invokes one of its callbacks. At most
            // one is set per run, because the transport stops right after calling either of them.
            string jsonResult = null;
            string errorResult = null;
            // The cast wraps the encrypted string as a JsonData value so it can pass through the
            // shared POST transport.
            var n = this.PostTextFromWww (BaseUrl + path, (JsonData)args, throwIfCancelRequested, reportProgress, response => jsonResult = response, 
                          response => errorResult = response);

            // Re-yielding each item keeps this coroutine suspended frame by frame while the
            // transport polls. By the time the loop ends, whichever callback ran has filled its
            // local.
            foreach (var x in n)
                yield return x;
            // The fallback handler is chosen only after the transfer, so a null error argument
            // passed in by a shorter overload still ends up calling ErrorHandler.
            if(error == null) {
                error = this.ErrorHandler;
            }
            // Every transport failure is reported with the code "TIMEOUT". For example, an
            // unreachable network makes the transport pass "RELOAD", and a CancelException makes
            // it pass "throwIfCancelRequested"; both arrive here as errorResult. Debug builds
            // append the URL, the serialised payload and that raw text to DefaultErrorMessage.
            if(errorResult != null) {
                //通信エラーの場合
                error("TIMEOUT", this.DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorResult : string.Empty), null);
                // The yield break keeps ParseResponse from running on a null jsonResult after an
                // error has already been reported.
                yield break;
            }

            //データのパース
            this.ParseResponse<StartAppAPIResponse>(
                "StartAppAPI", 
                jsonResult, 
                dic2 => StartAppAPIResponse.Parse(dic2), 
                (result) => success(result), 
                error);
        }
        /// <summary>
        /// In this positional form, paramaters must hold USER_ID (int), UUID, TRANSACTIONID and
        /// TABLEID (strings) in that order. Because this method is not itself an iterator, the
        /// casts run at call time: a boxed long at index 0 throws InvalidCastException, and fewer
        /// than four items throws IndexOutOfRangeException, both before any request is built.
        /// </summary>
        public IEnumerator GetUserTableAPI(Action<GetUserTableAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters) {
            return this.GetUserTableAPI((int)paramaters[0],
                                        (string)paramaters[1],
                                        (string)paramaters[2],
                                        (string)paramaters[3],
                                        (Action<GetUserTableAPIResponse>)success,
                                        error,
                                        throwIfCancelRequested,
                                        reportProgress);
        }
        public IEnumerator GetUserTableAPI(
            int uSERID, 
            string uUID, 
            string tRANSACTIONID, 
            string tABLEID, 
            Action<GetUserTableAPIResponse> success)
        {
            // Passes null error, cancel and progress callbacks. The full overload then falls back
            // to ErrorHandler and skips both the cancel check and progress reporting.
            return this.GetUserTableAPI(uSERID, uUID, tRANSACTIONID, tABLEID, success, (RpcoderErrorHandler) null, (Action) null, (Action<float>) null);
        }
        public IEnumerator GetUserTableAPI(
            int uSERID, 
            string uUID, 
            string tRANSACTIONID, 
            string tABLEID, 
            Action<GetUserTableAPIResponse> success, 
            RpcoderErrorHandler error, 
            Action throwIfCancelRequested, 
            Action<float> reportProgress)
        {
            string path = "/setting/GetUserTableAPI.php";
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("USER_ID", uSERID);
            dic.Add("UUID", uUID);
            dic.Add("TRANSACTIONID", tRANSACTIONID);
            dic.Add("TABLEID", tABLEID);
            EncryptDecrypt.EncryptDecrypt256 encryptDecrypt256 = new EncryptDecrypt.EncryptDecrypt256();
            string data = UnityORM.Json.Serialize(dic);
            data = encryptDecrypt256.EncryptRJ256(data);

            // Same flow as StartAppAPI, except that it branches with else instead of yield break.
            // The effect is the same, because nothing follows the if/else.
            string result = (string) null;
            string errorResult = (string) null;
            foreach (object obj in this.PostTextFromWww(BaseUrl + path, (JsonData) data, throwIfCancelRequested, reportProgress, (Action<string>) (response => result = response), (Action<string>) (response => errorResult = response)))
                yield return obj;
            if (error == null)
                error = ErrorHandler;
            if (errorResult != null)
                error("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + data.ToJson() + "\n" + errorResult : string.Empty), null);
            else
                this.ParseResponse<GetUserTableAPIResponse>("GetUserTableAPI", result, (Func<object[], GetUserTableAPIResponse>) (jsonData => GetUserTableAPIResponse.Parse(jsonData)), success, error);
        }

        /// <summary>
        /// The items are read in the order USER_ID, UUID, TRANSACTIONID, CATEGORY, TABLEID,
        /// PLATFORM, DOWNLOAD_CNT. Indexes 0, 5 and 6 must be boxed ints and the rest strings, so a
        /// string "3" at index 6 fails the (int) cast.
        /// </summary>
        public IEnumerator GetMasterTableAPI(Action<GetMasterTableAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters) {
            return this.GetMasterTableAPI((int)paramaters[0],
                                        (string)paramaters[1],
                                        (string)paramaters[2],
                                        (string)paramaters[3],
                                        (string)paramaters[4],
                                        (int)paramaters[5],
                                        (int)paramaters[6],
                                        (Action<GetMasterTableAPIResponse>)success,
                                        error,
                                        throwIfCancelRequested,
                                        reportProgress);
        }
        public IEnumerator GetMasterTableAPI(
            int uSERID, 
            string uUID, 
            string tRANSACTIONID, 
            string cATEGORY, 
            string tABLEID,
            int pLATFORM, 
            int dOWNLOADCNT, 
            Action<GetMasterTableAPIResponse> success)
        {
            return this.GetMasterTableAPI(uSERID, uUID, tRANSACTIONID, cATEGORY, tABLEID, pLATFORM, dOWNLOADCNT, success, (RpcoderErrorHandler) null, (Action) null, (Action<float>) null);
        }
        public IEnumerator GetMasterTableAPI(
            int uSERID, 
            string uUID, 
            string tRANSACTIONID, 
            string cATEGORY, 
            string tABLEID,
            int pLATFORM, 
            int dOWNLOADCNT,             
            Action<GetMasterTableAPIResponse> success, 
            RpcoderErrorHandler error, 
            Action throwIfCancelRequested, 
            Action<float> reportProgress)
        {
            string path = "/GetMasterTableAPI.php";
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("USER_ID", uSERID);
            dic.Add("UUID", uUID);
            dic.Add("TRANSACTIONID", tRANSACTIONID);
            dic.Add("CATEGORY", cATEGORY);
            dic.Add("TABLEID", tABLEID);
            dic.Add("PLATFORM", pLATFORM);
            // DOWNLOAD_CNT is sent exactly as given; no range check is made here, so zero or
            // negative counts reach the server unchanged.
            dic.Add("DOWNLOAD_CNT", dOWNLOADCNT);
            EncryptDecrypt.EncryptDecrypt256 encryptDecrypt256 = new EncryptDecrypt.EncryptDecrypt256();
            string data = UnityORM.Json.Serialize(dic);
            data = encryptDecrypt256.EncryptRJ256(data);
            string result = (string) null;
            string errorResult = (string) null;
            foreach (object obj in this.PostTextFromWww(BaseUrl + path, (JsonData) data, throwIfCancelRequested, reportProgress, (Action<string>) (response => result = response), (Action<string>) (response => errorResult = response)))
                yield return obj;
            if (error == null)
                error = ErrorHandler;
            if (errorResult != null)
                error("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + data.ToJson() + "\n" + errorResult : string.Empty), null);
            else
                this.ParseResponse<GetMasterTableAPIResponse>("GetMasterTableAPI", result, (Func<object[], GetMasterTableAPIResponse>) (jsonData => GetMasterTableAPIResponse.Parse(jsonData)), success, error);
        }


        /// <summary>
        /// Expects four items: int, string, string, int. If paramaters is empty, reading the first
        /// index throws before any request is made.
        /// </summary>
        public IEnumerator CheckMasterTableAPI(Action<CheckMasterTableAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters) {
            return this.CheckMasterTableAPI((int)paramaters[0],
                                        (string)paramaters[1],
                                        (string)paramaters[2],
                                        (int)paramaters[3],
                                        (Action<CheckMasterTableAPIResponse>)success,
                                        error,
                                        throwIfCancelRequested,
                                        reportProgress);
        }
        public IEnumerator CheckMasterTableAPI(
            int uSERID, 
            string uUID, 
            string tRANSACTIONID, 
            int pLATFORM, 
            Action<CheckMasterTableAPIResponse> success)
        {
            return this.CheckMasterTableAPI(uSERID, uUID, tRANSACTIONID, pLATFORM, success, (RpcoderErrorHandler) null, (Action) null, (Action<float>) null);
        }    
        public IEnumerator CheckMasterTableAPI(
            int uSERID, 
            string uUID, 
            string tRANSACTIONID, 
            int pLATFORM, 
            Action<CheckMasterTableAPIResponse> success, 
            RpcoderErrorHandler error, 
            Action throwIfCancelRequested, 
            Action<float> reportProgress)
        {
            string path = "/CheckMasterTableAPI.php";
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("USER_ID", uSERID);
            dic.Add("UUID", uUID);
            dic.Add("TRANSACTIONID", tRANSACTIONID);
            dic.Add("PLATFORM", pLATFORM);
            EncryptDecrypt.EncryptDecrypt256 encryptDecrypt256 = new EncryptDecrypt.EncryptDecrypt256();
            string data = UnityORM.Json.Serialize(dic);
            data = encryptDecrypt256.EncryptRJ256(data);
            string result = (string) null;
            string errorResult = (string) null;
            foreach (object obj in this.PostTextFromWww(BaseUrl + path, (JsonData) data, throwIfCancelRequested, reportProgress, (Action<string>) (response => result = response), (Action<string>) (response => errorResult = response)))
                yield return obj;
            if (error == null)
                error = ErrorHandler;
            if (errorResult != null)
                error("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + data.ToJson() + "\n" + errorResult : string.Empty), null);
            else
                this.ParseResponse<CheckMasterTableAPIResponse>("CheckMasterTableAPI", result, (Func<object[], CheckMasterTableAPIResponse>) (jsonData => CheckMasterTableAPIResponse.Parse(jsonData)), success, error);
        }

        // <summary>
        // メイン画面データ取得
        // </summary>
        public IEnumerator GetMainSceneDataAPI (Action<GetMainSceneDataAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters) {
            // The seven items map in order to USER_ID, UUID, TRANSACTIONID, APP_VERSION,
            // PLATFORM_TYPE, LAST_MISSION_ID and LAST_UPDATE_DATE. Indexes 4 and 5 are ints and
            // the others strings.
            return this.GetMainSceneDataAPI ((int)paramaters[0], (string)paramaters[1], (string)paramaters[2], (string)paramaters[3], (int)paramaters[4], (int)paramaters[5], 
                                                (string)paramaters[6], (Action<GetMainSceneDataAPIResponse>)success, error, throwIfCancelRequested, reportProgress);
        }
        public IEnumerator GetMainSceneDataAPI (
            int uSERID, 
            string uUID, 
            string tRANSACTIONID, 
            string aPPVERSION, 
            int pLATFORMTYPE, 
            int lASTMISSIONID, 
            string lASTUPDATEDATE, 
            Action<GetMainSceneDataAPIResponse> success )
        {
            // The bare nulls resolve to the eleven-parameter overload, since the params overload's
            // first parameter is an Action and cannot take uSERID.
            return this.GetMainSceneDataAPI (uSERID, uUID, tRANSACTIONID, aPPVERSION, pLATFORMTYPE, lASTMISSIONID, lASTUPDATEDATE, success, null, null, null);
        }
        public IEnumerator GetMainSceneDataAPI (
            int uSERID, 
            string uUID, 
            string tRANSACTIONID, 
            string aPPVERSION, 
            int pLATFORMTYPE, 
            int lASTMISSIONID, 
            string lASTUPDATEDATE, 
            Action<GetMainSceneDataAPIResponse> success, 
            RpcoderErrorHandler error, 
            Action throwIfCancelRequested, 
            Action<float> reportProgress)
        {
            var path = "/GetMainSceneDataAPI.php";

            var dic = new Dictionary <string, object> ();

            dic.Add("USER_ID", uSERID);
            dic.Add("UUID", uUID);
            dic.Add("TRANSACTIONID", tRANSACTIONID);
            dic.Add ("APP_VERSION", aPPVERSION);
            dic.Add ("PLATFORM_TYPE", pLATFORMTYPE);
            dic.Add ("LAST_MISSION_ID", lASTMISSIONID);
            // LAST_UPDATE_DATE is sent as the caller's string, with no parsing or formatting here.
            dic.Add ("LAST_UPDATE_DATE", lASTUPDATEDATE);

            var req = new EncryptDecrypt.EncryptDecrypt256();
            string args = UnityORM.Json.Serialize(dic);
            args = req.EncryptRJ256(args);
            string jsonResult = null;
            string errorResult = null;
            var n = this.PostTextFromWww (BaseUrl + path, (JsonData)args, throwIfCancelRequested, reportProgress, response => jsonResult = response, 
                          response => errorResult = response);

            foreach (var x in n)
                yield return x;
            if(error == null) {
                error = this.ErrorHandler;
            }
            if(errorResult != null) {
                //通信エラーの場合
                error("TIMEOUT", this.DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorResult : string.Empty), null);
                yield break;
            }

            //データのパース
            this.ParseResponse<GetMainSceneDataAPIResponse>(
                "GetMainSceneDataAPI", 
                jsonResult, 
                dic2 => GetMainSceneDataAPIResponse.Parse(dic2), 
                (result) => success(result), 
                error);
        }
        // <summary>
        // ステージ選択デバック
        // </summary>
        public IEnumerator DebugStageSelectAPI (Action<DebugStageSelectAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters) {
            // Expects six items: USER_ID as an int, UUID and TRANSACTIONID as strings, then
            // AREA_ID, STAGE_ID and QUEST_ID as ints.
            return this.DebugStageSelectAPI ((int)paramaters[0], (string)paramaters[1], (string)paramaters[2], (int)paramaters[3], (int)paramaters[4], (int)paramaters[5], 
                                                (Action<DebugStageSelectAPIResponse>)success, error, throwIfCancelRequested, reportProgress);
        }
        public IEnumerator DebugStageSelectAPI (
            int uSERID, 
            string uUID, 
            string tRANSACTIONID, 
            int aREAID, 
            int sTAGEID, 
            int qUESTID, 
            Action<DebugStageSelectAPIResponse> success )
        {
            return this.DebugStageSelectAPI (uSERID, uUID, tRANSACTIONID, aREAID, sTAGEID, qUESTID, success, null, null, null);
        }
        public IEnumerator DebugStageSelectAPI (
            int uSERID, 
            string uUID, 
            string tRANSACTIONID, 
            int aREAID, 
            int sTAGEID, 
            int qUESTID, 
            Action<DebugStageSelectAPIResponse> success, 
            RpcoderErrorHandler error, 
            Action throwIfCancelRequested, 
            Action<float> reportProgress)
        {
            // Requests from this method go to the debug quest script under /quest.
            var path = "/quest/DebugUserQuestAPI.php";

            var dic = new Dictionary <string, object> ();

            dic.Add("USER_ID", uSERID);
            dic.Add("UUID", uUID);
            dic.Add("TRANSACTIONID", tRANSACTIONID);
            dic.Add ("AREA_ID", aREAID);
            dic.Add ("STAGE_ID", sTAGEID);
            dic.Add ("QUEST_ID", qUESTID);

            var req = new EncryptDecrypt.EncryptDecrypt256();
            string args = UnityORM.Json.Serialize(dic);
            args = req.EncryptRJ256(args);
            string jsonResult = null;
            string errorResult = null;
            var n = this.PostTextFromWww (BaseUrl + path, (JsonData)args, throwIfCancelRequested, reportProgress, response => jsonResult = response, 
                          response => errorResult = response);

            foreach (var x in n)
                yield return x;
            if(error == null) {
                error = this.ErrorHandler;
            }
            if(errorResult != null) {
                //通信エラーの場合
                error("TIMEOUT", this.DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorResult : string.Empty), null);
                yield break;
            }

            //データのパース
            this.ParseResponse<DebugStageSelectAPIResponse>(
                "DebugStageSelectAPI", 
                jsonResult, 
                dic2 => DebugStageSelectAPIResponse.Parse(dic2), 
                (result) => success(result), 
                error);
        }

        /// <summary>
        /// Shared reply handling. It logs the raw, still-encrypted text, then decrypts it, passes
        /// it through Validate and maps it with DefaultJsonMapper, giving only the first mapped
        /// element to success. Because success runs inside the try, an exception thrown by the
        /// caller's own callback is also caught and turned into a "RESTART" error.
        /// </summary>
        private void ParseResponse<T>(string methodName, string jsonText, Func<object[], T> parser, Action<T> success, RpcoderErrorHandler error) {
            // jsonText is inserted unquoted, so the logged line is valid JSON only when the reply
            // text itself is.
            Log("{ \"key\": \"" + methodName + "\", \"respond\": " + jsonText + "}");
            try {
                EncryptDecrypt.EncryptDecrypt256 req = new EncryptDecrypt.EncryptDecrypt256();
                string decryptText = req.DecryptRJ256(jsonText);
                decryptText = Validate(decryptText);
                var results = UnityORM.JSONMapper.DefaultJsonMapper.Read<T>(decryptText);
                // Only the first mapped element is delivered. Any exception at this point,
                // including one raised by success, falls through to the catches below.
                success(results[0]);
            } catch(JsonException) {
                // JsonException gets its own message carrying the raw reply text, which keeps
                // parse failures apart from all other failures; those carry only the word
                // "Exception".
                error("RESTART", "Json parse Error\n" + jsonText, null);
                return;
            } catch(Exception) {
                error("RESTART", "Exception", null);
                return;
            }
        }

        /// <summary>
        /// GET counterpart of PostTextFromWww, with the same callback contract. It writes the
        /// common parameters into the caller's dictionary, overwriting any same-named keys, so the
        /// caller's object is changed. It then builds the query string as escaped key=value pairs,
        /// each preceded by whatever AddQueryDelimiter returns for the string built so far.
        /// </summary>
        private IEnumerable GetTextFromWww(string url, IDictionary<string, object> data, Action throwIfCancelRequested, Action<float> reportProgress, Action<string> success, Action<string> error) {
            //全通信共通のパラメータ代入
            foreach(string key in commonParameterList.Keys) {
                data[key] = this.commonParameterList[key];
            }

            //Get通信
            string argsPath = string.Empty;
            foreach(KeyValuePair<string, object> arg in data) {
                argsPath = AddQueryDelimiter(argsPath);
                // A null value in data makes ToString throw here, before any request is made.
                argsPath += WWW.EscapeURL(arg.Key) + "=" + WWW.EscapeURL(arg.Value.ToString());
            }
            string fullPath = (string)(url + argsPath);
            this.Log("request " + fullPath);
            // The using block disposes the WWW on every exit, including the yield break below and
            // a consumer that stops iterating early.
            using (WWW www = new WWW(fullPath)) {
                bool canceled = false;
                // Polls once per frame until the download completes. Unlike the POST path, an
                // exception from throwIfCancelRequested is not caught here; it propagates to
                // whoever iterates this sequence, and neither callback runs.
                while (!www.isDone && !canceled) {
                    //ネット切断チェック
                    if(Application.internetReachability == NetworkReachability.NotReachable) {
                        error("RELOAD");
                        yield break;
                    }
                    if (throwIfCancelRequested != null)
                        throwIfCancelRequested();
                    if (reportProgress != null)
                        reportProgress(www.progress);
                    
                    
                        
                    yield return null;
                }
                
                // After a finished transfer exactly one callback fires: error with WWW's message,
                // or success with the body text.
                if (www.error != null) {
                    error(www.error);
                } else {
                    success(www.text);
                }
            }            
        }
        private IEnumerable PostTextFromWww(string url, JsonData data, Action throwIfCancelRequested, Action<float> reportProgress, Action<string> success, Action<string> error) {
            //全通信共通のパラメータ代入
            foreach(string key in this.commonParameterList.Keys) {
                data[key] = this.commonParameterList[key];
            }
            
            //Post通信
            var json = data.ToJson();

            // An empty serialisation is replaced by a single space, so the POST body is never a
            // zero-length byte array.
            var byteArray = System.Text.Encoding.UTF8.GetBytes(json == string.Empty ? " " : json);
            Log("request " + url + " " + json);

            using(var www = new WWW(url, byteArray)) {
                bool canceled = false;
                
                while (!www.isDone && !canceled) {
                    // The try covers only the checks. C# forbids yield return inside a try block
                    // that has a catch clause, so the per-frame yield sits after the try; yield
                    // break is allowed inside it.
                    try {
                        //ネット切断チェック
                        if(Application.internetReachability == NetworkReachability.NotReachable) {
                            error("RELOAD");
                            yield break;
                        }
                        if (throwIfCancelRequested != null)
                            throwIfCancelRequested();
                        if(reportProgress != null)
                            reportProgress(www.progress);
                        
                    } catch (CancelException) {
                        // 強制終了した場合は何も特別な処理をせず終了させる
                        error("throwIfCancelRequested");
                        yield break;
                    }
                    
                    yield return null;
                }
                // As in the GET path, only one of the two callbacks fires once isDone is reached.
                if (www.error != null) {
                    error(www.error);
                } else {
                    success(www.text);
                }
            }
        }


        /// <summary>
        /// Looks for an rpcoderError object that carries an errorType. If either is missing it
        /// returns false without calling error. Otherwise it calls error once with the type, the
        /// message (empty when absent) and targetScene (null when absent), then returns true; for
        /// example, {"rpcoderError":{"errorType":"X"}} leads to error("X", "", null).
        /// </summary>
        public static bool HandleError(JsonData jsonData, RpcoderErrorHandler error) {
            JsonData rpcoderError;
            if(!jsonData.TryGetValue("rpcoderError", out rpcoderError)) {
                return false;
            }
            JsonData type;
            if(!rpcoderError.TryGetValue("errorType", out type)) {
                return false;
            }

            var et = (string)type;
            var em = string.Empty;
            JsonData message;
            if(rpcoderError.TryGetValue("message", out message)) {
                em = (string)message;
            }
            JsonData ts;
            string t = null;
            if(rpcoderError.TryGetValue("targetScene", out ts)) {
                t = (string)ts;
            }
            error(et, em, t);
            return true;
        }
        /// <summary>
        /// Forwards debugMessage to logger when it is present, and does nothing otherwise.
        /// </summary>
        public static void HandleDebugMessage(JsonData jsonData, Action<string> logger) {
            JsonData message;
            if(jsonData.TryGetValue("debugMessage", out message)) {
                logger((string)message);
            }
        }
        /// <summary>
        /// Each of these helpers widens an int by implicit conversion, so 3 becomes 3.0 or a
        /// non-null int? holding 3; none of them can return null.
        /// </summary>
        private static double? ToNullableDouble(int i) {
            return i;
        }
        private static double ToDouble(int i) {
            return i;
        }
        private static int? ToNullableInt(int i) {
            return i;
        }
    }
}
